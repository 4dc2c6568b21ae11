/*
 * Renders a management list of SysFreePage records as an HTML table inside the manage layout, with
 * a "Scripts" section that wires each row's links to client-side navigation and JSON calls.
 * ExecuteAsync reads the culture tag, pid, record list and a message from ViewData, defines the
 * script section, then writes a button bar, a header row and one row per record. Each row carries
 * its SNO in an sno attribute, and the script's getCurId reads it back from the clicked link,
 * which ties the link markup to the td/tr nesting. Which links a row gets depends on IsSystem,
 * FreeType and DesignType.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.Sys.Model;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Resources;


namespace QuanoTec.StartViews
{
    /// <summary>
    /// The model type is object, so every input arrives through ViewData, and the as casts below
    /// give null, not an exception, when an entry is missing or of another type.
    /// </summary>
    public class FreePage_FreePage : RazorViewBase<object>
    {
        /// <summary>
        /// Title, MenuKey and Layout are assigned before any output so the layout can use them when
        /// it wraps this body.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "自由页面";
            ViewData["MenuKey"] = "FreeController";
            Layout = "../Shared/_Manage.cshtml";
            // The culture tag is passed to every Lang.GetString call below to pick the language of
            // the labels.
            string by = ViewData["CultureTag"] as string;
            // pid is written into the script and used by doAdd and as the id in the controller
            // edit link of doNavControllerPage.
            string pid = ViewData["pid"] as string;
            // A null list takes the message branch at the end, while an empty list gives only the
            // header row.
            List<SysFreePage> listData = ViewData["listData"] as List<SysFreePage>;
            string sbrMsg = ViewData["sbrMsg"] as string;
            // The section body is not written here; the layout emits it wherever it renders the
            // "Scripts" section.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral(@"
    <style type=""text/css"">


    </style>
    <script type=""text/javascript"">
        var typeKey=""SysFreePage"";

var pid =""");
                // JavaScriptStringEncode escapes pid for use inside the double-quoted JS literal,
                // and null or empty becomes an empty string, so doAdd then builds a URL ending in
                // "pid=".
                WriteLiteral(HttpUtility.JavaScriptStringEncode(string.IsNullOrEmpty(pid) ? "" : pid));
                // getCurId climbs two parents from the clicked anchor (anchor, td, tr) to read
                // sno. doDesignRun posts id and isrun and follows obj.url only when status is
                // "ok", otherwise it shows obj.msg. doCopy adds SNO and ALIAS to the copy dialog's
                // data before posting copyData.
                WriteLiteral(@""";

        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""FreePageEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""FreePageEdit.aspx?edtype=add&pid=""+pid;

           
        }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }

          //按钮
        function doOperate(obj) {
            var billId = getCurId(obj);
            location.href = ""Operate.aspx?ptype=free&pid="" + billId;
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }
        function doDesignRun(obj, isrun) {
                var billId = getCurId(obj);
                 zmutil.getJson(typeKey, ""doDesignRun"", { id: billId, isrun: isrun }, function (obj) {
                    if (obj.status == ""ok"") {
                        location.href = obj.url;
                    }
                    else {
                        alert(obj.msg);
                    }
                    
                });
        }
        function doDesign(obj) {
            doDesignRun(obj,false);
        }
        function doRun(obj) {
            doDesignRun(obj, true);
        }

			  function doCopy(obj) {
                var billId = getCurId(obj);
                zmutil.showCopyWin(function (retdata) {
                    var data = retdata;
                    data[""SNO""] = billId;
                    data[""ALIAS""] = retdata[""Remark""];
                    zmutil.postJson(typeKey, ""copyData"", { }, data, function (obj) {
                        location.reload();
                    });
                });
            }

ManageVue({
  data() {
    return {
			
    }

  },


						mounted(){
							
			

			

						}
						,
				



		methods: {
       doNavControllerPage:function(){
				var that=this;
            location.href=""/ConfigTime/FreeControllerEdit.aspx?edtype=update&id=""+pid;
        }
,

			 doCancel:function(){
				var that=this;
            location.href=""FreeController.aspx"";
        }
  }
});

    </script>
");
            });
            // The add button uses a plain onclick that calls the global doAdd, while the other two
            // buttons use v-on:click and so need the methods that the script's ManageVue call
            // registers.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">


                        <el-button type=""primary"" class=""do-add"" onclick=""doAdd()"">
                        ");
            Write(Lang.GetString(by, "_Add_New"));
            WriteLiteral(@"
                        </el-button>
                    <el-button   class=""btn"" v-on:click=""doNavControllerPage"">
                        编辑控制器
                    </el-button>
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        自由控制器
                    </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
  <tr>
           
 <td style=""width:30% "">
				");
            Write(Lang.GetString(by, "_Operate"));
            WriteLiteral(@"
			</td> 
 <td style=""width:20% "">
				");
            Write(Lang.GetString(by, "_Name"));
            WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
            Write(Lang.GetString(by, "_Alias"));
            WriteLiteral(@"
			</td> 
 <td style=""width:10% "">
				类型
			</td> 
 <td style=""width:10% "">
				");
            Write(Lang.GetString(by, "_System"));
            WriteLiteral(@"
			</td> 
 <td style=""width:15% "">
				");
            Write(Lang.GetString(by, "_Update_Time"));
            WriteLiteral(@"
			</td> 

        </tr>
");
            // Only a null list shows sbrMsg.
            if (listData != null)
            {
                foreach (SysFreePage row in listData)
                {
                    // The sno attribute on each tr is the only place the row id is stored for the
                    // script's action functions.
                    WriteLiteral("                                <tr");
                    BeginWriteAttribute("sno", " sno='", 4980, "'", 4999, 1);
                    WriteAttributeValue("", 4986, row.SNO, 4986, 13, false);
                    EndWriteAttribute();
                    WriteLiteral(@">
                                   
                                <td>
                                 <a href=""javascript:void(0)"" onclick=""doView(this)"">
                                                    详情
                                </a>
");
                    // Rows flagged IsSystem get only read-only and non-destructive links, with no
                    // edit or delete.
                    if (!row.IsSystem)
                    {
                        WriteLiteral(@"                                                    <span>|</span>  <a href=""javascript:void(0)"" onclick=""doUpdate(this)"">
                                                        ");
                        Write(Lang.GetString(by, "_Edit"));
                        WriteLiteral(@"
                                                    </a>
                                                    <span>|</span> <a href=""javascript:void(0)"" onclick=""doDelete(this)"">
                                                        ");
                        Write(Lang.GetString(by, "_Delete"));
                        WriteLiteral(@"
                                                    </a>
");
                    }
                    // Only FreeType 0 rows get the link to the Operate page with ptype=free.
                    if (row.FreeType == 0)
                    {
                        WriteLiteral(@"                                <span>|</span><a href=""javascript:void(0)"" onclick=""doOperate(this)"">
                                            按钮
                                        </a>
");
                    }
                    WriteLiteral(@"                                | <a href=""javascript:void(0)"" onclick=""doCopy(this)"">
                                复制
                                                </a>
");
                    // FreeType 1 rows, labelled as components in the type column, get no design or
                    // run link. Other rows always get run, and design only when DesignType is
                    // OnLine. For example, a non-system FreeType 0 OnLine row shows detail, edit,
                    // delete, button, copy, design and run.
                    if (row.FreeType != 1)
                    {
                        if (row.DesignType == QuanoTec.Sys.Model.DesignTypeEnum.OnLine)
                        {
                            WriteLiteral(@"                                                    <span>|</span>  <a href=""javascript:void(0)"" onclick=""doDesign(this)"">
                                                        设计
                                                    </a>
");
                        }
                        WriteLiteral(@"                                                    <span>|</span> <a href=""javascript:void(0)"" onclick=""doRun(this)"">
                                                        运行
                                                    </a>
");
                    }
                    WriteLiteral(@"                            </td> 
             <td>
                            ");
                    Write(row.Name);
                    WriteLiteral(@"
                        </td> 
             <td>
                            ");
                    // Alias is HTML-encoded before it is written.
                    Write(HttpUtility.HtmlEncode(row.Alias));
                    WriteLiteral(@"
                        </td> 
             <td>
                            ");
                    // Only FreeType 1 gets the first label. Every other value, 0 included, is
                    // shown with the second.
                    Write(row.FreeType == 1 ? "组件" : "页面");
                    WriteLiteral(@"
                        </td> 
             <td>
                            ");
                    // The system column shows one fixed label for true and another for false.
                    Write(row.IsSystem ? "是" : "否");
                    WriteLiteral(@"
                        </td> 
             <td>
                            ");
                    // EDT is written without an explicit format, so its text comes from Write's
                    // default conversion.
                    Write(row.EDT);
                    WriteLiteral(@"
                        </td> 

                                </tr>
");
                }
            }
            else
            {
                // colspan 20 is wider than the six header columns, so the message cell spans the
                // whole table.
                WriteLiteral(@"                            <tr>
                                <td colspan=""20"">
                                    ");
                Write(sbrMsg);
                WriteLiteral(@"
                                </td>
                            </tr>
");
            }
            // Closes the table and the three wrapper divs opened after the button bar.
            WriteLiteral(@"
</table>
    </div>
       </div>
    
    </div>
");
        }
    }
}
