/*
 * Three views render admin pages under the shared _Manage layout: a background task table, a
 * business category table and a category add/update/detail form. Each ExecuteAsync first sets
 * Title, MenuKey and Layout, then reads everything else from ViewData keys that the controller
 * must fill: CultureTag, the list data, sbrMsg, edtype and id. It registers a "Scripts" section
 * whose inline JavaScript starts ManageVue, then writes the page body with WriteLiteral and Write.
 * Column headers and field labels come from Lang.GetString keyed by CultureTag. In the category
 * pages, row actions, loading, saving and deleting run in the browser through zmutil helpers keyed
 * by typeKey "SysCategory".
 */
namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web;
    using System.Text.Encodings.Web;
    using QuanoTec.StartViews;
    using QuanoTec.Util;
    using System.Text;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.WebStart;
    using QuanoTec.StartViews;
    using com.jalvanix.ixritec.appcom.common.framework;
    
    /// <summary>
    /// Builds the background task table from a ZmHashList in ViewData["taskList"]; the view has no
    /// typed model.
    /// </summary>
    public class Code_TaskList : RazorViewBase<object>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    
    ViewData["Title"] = "后台任务";
    ViewData["MenuKey"] = "TaskList";
    Layout = "../Shared/_Manage.cshtml";

    // CultureTag is null when the controller did not set it, and it is passed to every
    // Lang.GetString call in that state.
    var CultureTag = ViewData["CultureTag"] as string;

    // The as-cast gives null when "taskList" is absent or of another type. Null selects the else
    // branch, which shows sbrMsg. An empty list instead renders only the header row.
    ZmHashList dataList = ViewData["taskList"] as ZmHashList;
    var sbrMsg = ViewData["sbrMsg"] as string;

WriteLiteral("\r\n\r\n");

            
// The section body is a deferred lambda that writes only an empty ManageVue app with no data or
// methods. Nothing on this page adds client behaviour beyond it.
DefineSection("Scripts",async() => {
WriteLiteral("   \r\n <script type=\"text/javascript\">\r\n  ManageVue({\r\n  data() {\r\n    return {\t\t\r\n    }\r\n  },\r\nmounted(){\r\n},\r\nmethods: {\r\n    \r\n  }\r\n});\r\n    </script>\r\n");
});

            
// The header row defines seven columns: number, type, name, state, message, creation time and
// operation. Name and operation get localized text, and the rest are fixed literals.
WriteLiteral("\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n            <tr class=\"R_Grid_Head\">\r\n                <td style=\"width: 5%\">\r\n                    编号\r\n                </td>\r\n                <td style=\"width:10%\">\r\n                    类型\r\n                </td>\r\n                <td style=\"width: 30%\">\r\n                    ");
            
               Write(Lang.GetString(CultureTag, "_Name"));

            
WriteLiteral("\r\n                </td>\r\n                <td style=\"width:10%\">\r\n                    状态\r\n                </td>\r\n                <td style=\"width:25%\">\r\n                    消息\r\n                </td>\r\n                <td style=\"width: 10%\">\r\n                   创建时间\r\n                </td>\r\n                <td style=\"width: 10%\">\r\n                    ");
            
               Write(Lang.GetString(CultureTag, "_Operate"));

            
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
            
             // Each ZmHash is one task. Every cell reads its value by string key through
             // GetStringValue, so keys missing from the row come straight from ZmHash's own
             // handling.
             int rno = 0; if (dataList != null) { foreach (ZmHash row in dataList) { rno++;

WriteLiteral("                         <tr");
            
// The row's sno attribute carries the same taskId that the first cell displays.
BeginWriteAttribute("sno", " sno='", 1892, "'", 1932, 1);
            
WriteAttributeValue("", 1898, row.GetStringValue("taskId"), 1898, 34, false);

            
EndWriteAttribute();
WriteLiteral(">\r\n                             <td class=\"t_c\">\r\n                                 ");
            
                            Write(row.GetStringValue("taskId"));

            
WriteLiteral("\r\n                             </td>\r\n                             <td>\r\n                                 ");
            
                            Write(row.GetStringValue("taskTypeText"));

            
WriteLiteral("\r\n                             </td>\r\n                             <td>\r\n                                 ");
            
                            Write(row.GetStringValue("name"));

            
WriteLiteral("\r\n                             </td>\r\n                             <td class=\"t_c\">\r\n                                 ");
            
                            Write(row.GetStringValue("taskStateText"));

            
WriteLiteral("\r\n                             </td>\r\n                             <td class=\"t_c \">\r\n                                 ");
            
                            Write(row.GetStringValue("taskMsg"));

            
WriteLiteral("\r\n                             </td>\r\n                             <td class=\"t_c \">\r\n                                 ");
            
                            Write(row.GetStringValue("createTime"));

            
WriteLiteral("\r\n                             </td>\r\n                             <td class=\"t_c \">\r\n");
            
                                  // The download link appears only when taskState and taskType
                                  // both read as 9 through GetIntValue. For example, taskState 9
                                  // with taskType 3 leaves the operation cell empty.
                                  if (row.GetIntValue("taskState")==9&&row.GetIntValue("taskType")==9) {

WriteLiteral("                                        <a");
            
BeginWriteAttribute("href", " href=\"", 3094, "\"", 3138, 1);
            
// The link's href is otherData taken as-is from the row. target="_blank" in the next literal opens
// it in a new tab.
WriteAttributeValue("", 3101, row.GetStringValue("otherData"), 3101, 37, false);

            
EndWriteAttribute();
WriteLiteral(" target=\"_blank\">下载代码</a>\r\n");
            
                                  }

            
WriteLiteral("                              </td>\r\n                         </tr>\r\n");
            
}} else { 
            
// colspan 20 exceeds the seven header columns, so the single sbrMsg cell stretches across the
// whole table.
WriteLiteral("            <tr>\r\n                <td colspan=\"20\">\r\n                    ");
            
               Write(sbrMsg);

            
WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
            
} 

WriteLiteral("</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n    \r\n\r\n");
        }
        #pragma warning restore 1998
    }
}
namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web;
    using System.Text.Encodings.Web;
    using QuanoTec.StartViews;
    using QuanoTec.Util;
    using System.Text;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.WebStart.Controllers;
    using System.Web;
    using QuanoTec.WebStart.Models;
    
    /// <summary>
    /// Lists SysCategory records. Per-row action markup comes from
    /// ConfigTimeController.CategoryGetOperate, and client functions in the Scripts section act on
    /// the row's sno.
    /// </summary>
    public class ConfigTime_Category : RazorViewBase<object>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    ViewData["Title"] = "业务类别";
    ViewData["MenuKey"] = "Category";
    Layout = "../Shared/_Manage.cshtml";

    var CultureTag = ViewData["CultureTag"] as string;


    // The list comes from "listData" as a List<SysCategory>. A missing or wrongly typed value
    // becomes null, and the page shows sbrMsg instead of rows.
    List<SysCategory> dataList = ViewData["listData"] as List<SysCategory>;
    var sbrMsg = ViewData["sbrMsg"] as string;


            
DefineSection("Scripts",async() => {
// getCurId climbs two parents from the clicked element and reads sno. doEdit navigates to
// CategoryEdit.aspx with edtype and id, and doAdd passes an empty id with "add". doDelete asks for
// confirmation, then calls zmutil.deleteData with typeKey and the row id, and reloads the page in
// its callback.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysCategory\";\r\n\r\n\r\n        function getCurId(obj) {\r\n            return $(obj).parent().parent().attr(\'sno\');\r\n        };\r\n        function doEdit(billId,edtype){\r\n            location.href=\"CategoryEdit.aspx?edtype=\"+edtype+\"&id=\"+billId;\r\n        }\r\n        function doAdd(){\r\n\r\n doEdit(\"\",\"add\");\r\n\r\n           \r\n        }\r\n          function doView(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"detail\");\r\n        }\r\n          function doUpdate(obj){\r\n              var billId=getCurId(obj);\r\n            doEdit(billId,\"update\");\r\n        }\r\n          function doDelete(obj){\r\n              zmutil.confirm(\"确定要删除当前数据吗？\",function(){\r\n               var billId=getCurId(obj);\r\n               zmutil.deleteData(typeKey,billId,function(obj){\r\n                   location.reload();\r\n               });\r\n              });\r\n          }\r\nManageVue({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n    }\r\n\r\n ");
WriteLiteral(" },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n  }\r\n});\r\n\r\n    </script>\r\n");
});

            
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n\r\n                        <el-button type=\"primary\" class=\"do-add\" onclick=\"doAdd()\">\r\n                        ");
            
                        // The localized add button calls doAdd, which opens the edit page in "add"
                        // mode with no id.
                        Write(Lang.GetString(CultureTag, "_Add_New"));

            
WriteLiteral("\r\n                        </el-button>\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n<div class=\"row wrapper wrapper-content\">  \r\n    <div  class=\"ibox-content form-horizontal\">\r\n    <div class=\"table-responsive\">\r\n    <table  class=\"table table-bordered table-hover\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\">\r\n  <tr>\r\n           \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            
           Write(Lang.GetString(CultureTag, "_Operate"));

            
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            
           Write(Lang.GetString(CultureTag, "_Name"));

            
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:20% \">\r\n\t\t\t\t");
            
           Write(Lang.GetString(CultureTag, "_Alias"));

            
WriteLiteral("\r\n\t\t\t</td> \r\n <td style=\"width:15% \">\r\n\t\t\t\t");
            
           Write(Lang.GetString(CultureTag, "_Update_Time"));

            
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n        </tr>\r\n");
            
          // Each SysCategory becomes one row whose cells are action markup, Name, Alias and EDT,
          // matching the four header columns above.
          if (dataList != null) { foreach (SysCategory row in dataList) {

WriteLiteral("                    <tr");
            
// getCurId reads this sno value, so every row action depends on SNO being written here on the tr.
BeginWriteAttribute("sno", " sno='", 2851, "'", 2870, 1);
            
WriteAttributeValue("", 2857, row.SNO, 2857, 13, false);

            
EndWriteAttribute();
WriteLiteral(">\r\n                       \r\n <td>\r\n\t\t\t\t");
            
           // The operation HTML goes out unencoded through Html.Raw. Its clickable elements must
           // sit directly inside this td, so that getCurId's two parent() hops reach the tr
           // (element → td → tr).
           Write(Html.Raw(ConfigTimeController.CategoryGetOperate(CultureTag,row)));

            
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            
           Write(row.Name);

            
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            
           // Alias passes through HttpUtility.HtmlEncode before being written.
           Write(HttpUtility.HtmlEncode(row.Alias));

            
WriteLiteral("\r\n\t\t\t</td> \r\n <td>\r\n\t\t\t\t");
            
           Write(row.EDT);

            
WriteLiteral("\r\n\t\t\t</td> \r\n\r\n                    </tr>\r\n");
            
        }} else { 
            
// This branch runs only when dataList is null, never for an empty list.
WriteLiteral("                <tr>\r\n                    <td colspan=\"20\">\r\n                        ");
            
                   Write(sbrMsg);

            
WriteLiteral("\r\n                    </td>\r\n                </tr>\r\n");
            
        } 

WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
        #pragma warning restore 1998
    }
}
namespace QuanoTec.StartViews
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Web;
    using System.Text.Encodings.Web;
    using QuanoTec.StartViews;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    
    /// <summary>
    /// One form serves add, update and detail, chosen by ViewData["edtype"]. The record id arrives
    /// in ViewData["id"].
    /// </summary>
    public class ConfigTime_CategoryEdit : RazorViewBase<object>
    {
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    
        // Both values are read with as-casts, so a missing key yields null.
        // Html.MakeTitleByEditType then builds the title from edtype and the fixed category label.
        string edtype = ViewData["edtype"] as string;
        string id=ViewData["id"] as string;
    ViewData["Title"] =Html.MakeTitleByEditType(edtype,"业务类别") ;
    ViewData["MenuKey"] = "Category";
    Layout = "../Shared/_Manage.cshtml";
        var CultureTag = ViewData["CultureTag"] as string;

WriteLiteral("\r\n");

            
// The shared package script partial is written into the section before the inline script that
// wraps the Vue options in PackageCommon.
DefineSection("Scripts",async() => {
WriteLiteral("\r\n\r\n\r\n\r\n    ");
            
PartialView(new Shared_PackageCommonScript());

            
WriteLiteral("\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n        ManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
            
    // A null or empty edtype becomes "add" on the client, and a null id becomes "". For example,
    // edtype null with id null gives edtype:"add" and billId:"", so mounted builds an empty form
    // instead of loading data.
    Write((string.IsNullOrEmpty(edtype))?"add":edtype);

            
WriteLiteral("\",\r\n         billId:\"");
            
    Write((string.IsNullOrEmpty(id))?"":id);

            
// Validation rules: Name is required, must pass zmutil.keyStrValidator and may be at most 50
// characters. Alias may be at most 25 and Remark at most 250. Each message is prefixed with the
// localized field name.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, " +
"trigger: \'blur\', message:\'");
            
     Write(Lang.GetString(CultureTag, "_Name"));

            
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max" +
":50, message:\'");
            
                       Write(Lang.GetString(CultureTag, "_Name"));

            
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tAlias:[{ trigger: \'blur\', max:25, message:\'");
            
                                               Write(Lang.GetString(CultureTag, "_Alias"));

            
WriteLiteral(" 长度不能大于25\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
            
                                                   Write(Lang.GetString(CultureTag, "_Remark"));

            
// renameMsg feeds the tooltip next to Name and returns one text for "add" and another for every
// other edtype, matching the Name input being disabled outside add mode.
WriteLiteral(" 长度不能大于250\' }]},\r\n\r\n         typeKey:\"SysCategory\"\r\n\r\n\r\n\r\n    }\r\n\r\n  }\r\n    " +
"      , computed: {\r\n                renameMsg: function () {\r\n                    var " +
"that = this;\r\n                      if (that.edtype != \"add\") {\r\n                      " +
"    return \"不能在此处修改名称，如需修改，请到客户端 实用工具-》改名 里面进行修改\";\r\n                      }\r\n            " +
"          else {\r\n                          return \"如果想后续对该名称进行修改，名称不能太简单，不能是系统关键词\";\r\n                      }\r\n   " +
"             }\r\n            }\r\n            ,\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar " +
"that=this;\r\n\t\t\t\r\n");
// When edtype is not "add", mounted loads the record through fillData(billId). Otherwise it seeds
// formData from setPackageDataCommon with defaults and calls setCtrStatus.
WriteLiteral("\t\t\t\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.bi" +
"llId);\r\n            }\r\n\t\t\telse{\r\n                    this.formData = that.setPackageData" +
"Common({\r\n                        \"IgnoreName\": false,\r\n                        ");
// The defaults are IgnoreName false, Acv true and RNO 1, with empty strings elsewhere. onAliasBlur
// fills Name only when Alias is non-empty and Name is empty: it converts Alias with
// zmutil.textToCode and lower-cases the first letter. A Name the user typed is never overwritten.
WriteLiteral("\"Alias\": \"\",\r\n                        \"AppNO\": \"\",\r\n                        " +
"\"Remark\": \"\",\r\n                        \"Acv\": true,\r\n                        \"SNO\": \"\"" +
",\r\n                        \"Name\": \"\",\r\n                        \"RNO\": 1,\r\n" +
"                    });\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n\r\n\r\n\r\n\r\n\t\t\t\t\t\t" +
"}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                onAliasBlur: functio" +
"n (e) {\r\n                    var that = this;\r\n                    if (that.formData.Al" +
"ias && (!that.formData.Name)) {\r\n\r\n                        zmutil.textToCode(that.formD" +
"ata.Alias, {}, function (retObj) {\r\n                            that.formData.Name = zm" +
"util.firstLower(retObj.Name);\r\n                        });\r\n                    }\r\n  " +
"              }\r\n                ,\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n");
// doSave validates through the formData ref. When the form is valid, it writes billId into SNO on
// the same object as formData and calls zmutil.doSave; afterwards an update reloads the page and
// an add returns to Category.aspx through doCancel. When invalid, validatorShowError displays the
// failed rules. fillData replaces formData wholesale before calling setCtrStatus.
WriteLiteral("\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"Category.aspx\";\r\n        }\r\n,\r\n " +
"        doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate" +
"(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;" +
"\r\n            var data=that.formData;\r\n                data[\"SNO\"]=that.billId;\r" +
"\n\r\n\r\n                zmutil.doSave(that.typeKey,that.edtype,data, function () {\r\n\t\t\t" +
"\t\tthis.loading = false;\r\n                    if(that.edtype!=\"add\"){\r\n      " +
"                  location.reload();\r\n                    }\r\n                    el" +
"se\r\n                    {\r\n                        that.doCancel();\r\n                " +
"    }\r\n                 });\r\n\t\t\t}else {\r\n\t\t\t\t  zmutil.validatorShowError(that,errorR" +
"ules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:func" +
"tion() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n" +
"\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (o" +
"bj) {\r\n\t\t\t\tthat.formData=obj;\r\n\r\n\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n  " +
"      }\r\n\r\n  }\r\n}));\r\n\r\n    </script>\r\n");
});

            
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm" +
"-button-list-right\">\r\n\r\n");
            
                          // The server compares the raw edtype, so null or any value other than
                          // "detail" shows Save. The client's "add" default never reaches this
                          // check.
                          if (edtype != "detail") {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=" +
"\"doSave\">\r\n                               保存\r\n                            </el-" +
"button>\r\n");
            
              }

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n     " +
"                   取消\r\n                    </el-button>\r\n\r\n                   </el-" +
"button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n\r\n  " +
"  \r\n\r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px" +
"\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\"");
BeginWriteAttribute("label", " label=\"", 4849, "\"", 4937, 1);
            
WriteAttributeValue("", 4857, Lang.GetString(CultureTag, "_Alias"), 4857, 80, false);

            
EndWriteAttribute();
// Both blur and Enter on Alias trigger onAliasBlur, so a code name can be derived without leaving
// the field.
WriteLiteral(" prop=\"Alias\">\r\n\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\" />\r\n\r\n        </el-form-item>\r\n\r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 5240, "\"", 5332, 1);
            
WriteAttributeValue("", 5253, Lang.GetString(CultureTag, "_Name"), 5253, 79, false);

            
EndWriteAttribute();
WriteLiteral("  prop=\"Name\">\r\n            <template slot=\"label\">\r\n                <span>\r\n                    ");
            
               Write(Lang.GetString(CultureTag, "_Name"));

            
// The Name input is disabled unless the client-side edtype is "add", so a name is only entered
// when creating a record.
WriteLiteral("\r\n                    <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n                        <i class=\"el-icon-question\"></i>\r\n                        <div slot=\"content\">\r\n                            <p>{{renameMsg}}</p>\r\n                        </div>\r\n                    </el-tooltip>\r\n                </span>\r\n            </template>\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" :disabled=\"edtype!='add'\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\"");
BeginWriteAttribute("label", " label=\"", 6130, "\"", 6216, 1);
            
WriteAttributeValue("", 6138, Lang.GetString(CultureTag, "_ACV"), 6138, 78, false);

            
EndWriteAttribute();
WriteLiteral(" prop=\"Acv\">\r\n\r\n");
            
// Acv is bound to formData.Acv through a numeric select whose options come from
// PickListUtil.Sys_Bool.
Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv"));

            
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n\r\n");
            
// The direct (string) cast accepts null but throws InvalidCastException if the controller stored a
// non-string under SysSettingKeyValueStr.
Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO"));

            
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"忽略名称\"  prop=\"IgnoreName\">\r\n\r\n");
            
// IgnoreName uses the same Sys_Bool numeric select as Acv, bound to formData.IgnoreName.
Write(Html.ElNumSelect("id_IgnoreName", PickListUtil.Sys_Bool, "formData.IgnoreName"));

            
WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n        ");
            
   // The shared package fields partial is rendered inside the el-form, between IgnoreName and
   // Remark, so its inputs sit in the same form layout.
   PartialView(new Shared_PackageCommon());

            
WriteLiteral("\r\n<el-form-item class=\"form-group\"");
BeginWriteAttribute("label", "      label=\"", 6797, "\"", 6891, 1);
            
WriteAttributeValue("", 6810, Lang.GetString(CultureTag, "_Remark"), 6810, 81, false);

            
EndWriteAttribute();
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textare" +
"a\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n    </el-form>\r\n    " +
"\r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-butto" +
"n-list zm-button-list-center\">\r\n\r\n");
            
                          // The bottom button row repeats the top one, with the same "detail"
                          // check on the raw edtype.
                          if (edtype != "detail") {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=" +
"\"doSave\">\r\n                               保存\r\n                            </el-" +
"button>\r\n");
            
              }

WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n     " +
"                   取消\r\n                    </el-button>\r\n\r\n    </el-button-group>" +
"\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
