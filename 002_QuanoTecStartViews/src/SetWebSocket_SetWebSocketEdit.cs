/*
 * Renders the add, update and detail page for one WebSocket setting as an Element UI form driven
 * by a Vue instance built by ManageVue(PackageCommon(...)). Server-side values are written into
 * the Vue data as literals: edit type, id, default app and category numbers, active tab, localized
 * labels and a pick list. In mounted, the browser either loads the record through fillData or
 * fills defaults for a new one. The base tab holds naming and scheduling fields; the action tab
 * with message, start, end and class scripts exists only for a record that is not being added.
 * doSave validates, lets the class script editor save first when editing, posts through
 * zmutil.doSave, and after an add reopens the page in update mode on the action tab.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    public class SetWebSocket_SetWebSocketEdit : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            // Both values may be null; further down, an empty edtype is written to the client as
            // add and an empty id as an empty billId.
            var edtype = ViewData["edtype"] as string;
            var id = ViewData["id"] as string;
            // The title is built from the edit type. MenuKey matches the one the list page sets.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "WebSocket");
            ViewData["MenuKey"] = "SetWebSocket";
            // tab is written into activeTabName. The add flow redirects with tab=id_job, which
            // selects the action pane once the page reloads in update mode.
            var tab = ViewData["tab"] as string;
            Layout = "../Shared/_Manage.cshtml";
            var CultureTag = ViewData["CultureTag"] as string;
            // These two reach the client only as the DefaultAppNo and DefaultCategoryNo data
            // fields, kept apart from formData.
            var DefaultAppNo = ViewData["DefaultAppNo"] as string;
            var DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            WriteLiteral("\r\n");

            // The editor partials are written into the same Scripts section ahead of the ManageVue
            // call, so their output comes before the code that builds the Vue instance.
            DefineSection("Scripts", new Func<Task>(() =>
            {
                WriteLiteral("\r\n\r\n");
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n");
                PartialView(new Shared_FlowEditor());
                WriteLiteral("\r\n");
                PartialView(new Shared_ClassEditor());
                WriteLiteral("\r\n    ");
                // The PackageCommonScript partial is emitted before the script that wraps the Vue
                // options in PackageCommon.
                PartialView(new Shared_PackageCommonScript());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_NamePackageEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_RawCodeEditor());
                WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n");
                // Start-date shortcuts pick today, one day back (3600*1000*24 = 86,400,000 ms) or
                // seven days back (604,800,000 ms). Each one emits a Date to the picker.
                WriteLiteral("ManageVue(PackageCommon({\r\n"
                    + "  data() {\r\n"
                    + "    return {\r\n"
                    + "        pickerOptions: {\r\n"
                    + "          shortcuts: [{\r\n"
                    + "            text: '今天',\r\n"
                    + "            onClick(picker) {\r\n"
                    + "              picker.$emit('pick', new Date());\r\n"
                    + "            }\r\n"
                    + "          }, {\r\n"
                    + "            text: '昨天',\r\n"
                    + "            onClick(picker) {\r\n"
                    + "              const date = new Date();\r\n"
                    + "              date.setTime(date.getTime() - 3600 * 1000 * 24);\r\n"
                    + "              picker.$emit('pick', date);\r\n"
                    + "            }\r\n"
                    + "          }, {\r\n"
                    + "            text: '一周前',\r\n"
                    + "            onClick(picker) {\r\n"
                    + "              const date = new Date();\r\n"
                    + "              date.setTime(date.getTime() - 3600 * 1000 * 24 * 7);\r\n"
                    + "              picker.$emit('pick', date);\r\n"
                    + "            }\r\n"
                    + "          }]\r\n"
                    + "        },\r\n");
                // End-date shortcuts move forward: one day, seven days, and a far date of 365*1000
                // days. That last one is 3600*1000*24*365*1000 = 31,536,000,000,000 ms, roughly a
                // thousand years ahead.
                WriteLiteral("         pickerEndOptions: {\r\n"
                    + "          shortcuts: [ {\r\n"
                    + "            text: '明天',\r\n"
                    + "            onClick(picker) {\r\n"
                    + "              const date = new Date();\r\n"
                    + "              date.setTime(date.getTime() + 3600 * 1000 * 24);\r\n"
                    + "              picker.$emit('pick', date);\r\n"
                    + "            }\r\n"
                    + "          }, {\r\n"
                    + "            text: '一周后',\r\n"
                    + "            onClick(picker) {\r\n"
                    + "              const date = new Date();\r\n"
                    + "              date.setTime(date.getTime() + 3600 * 1000 * 24 * 7);\r\n"
                    + "              picker.$emit('pick', date);\r\n"
                    + "            }\r\n"
                    + "          }, {\r\n"
                    + "            text: '很久',\r\n"
                    + "            onClick(picker) {\r\n"
                    + "              const date = new Date();\r\n"
                    + "              date.setTime(date.getTime() + 3600 * 1000 * 24 * 365*1000);\r\n"
                    + "              picker.$emit('pick', date);\r\n"
                    + "            }\r\n"
                    + "          }]\r\n"
                    + "        },\r\n"
                    + "\t\t\tscriptSupportTypes:");
                // Wrapped in Html.Raw so the value/label list goes into the script as a literal
                // rather than as encoded text.
                Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.ScriptSupportTypes)));
                WriteLiteral(",\r\n\t\t\t edtype:\"");
                // Null or empty edtype becomes add on the client. The server-side checks on edtype
                // further down still treat it as not detail, so the save buttons appear.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n         billId:\"");
                Write(string.IsNullOrEmpty(id) ? "" : id);
                WriteLiteral("\",\r\n           DefaultAppNo:\"");
                Write(string.IsNullOrEmpty(DefaultAppNo) ? "" : DefaultAppNo);
                WriteLiteral("\",\r\n             DefaultCategoryNo:\"");
                Write(string.IsNullOrEmpty(DefaultCategoryNo) ? "" : DefaultCategoryNo);
                // Name is required, must pass keyStrValidator and is capped at 50 characters. RNO
                // must pass intValidator. AppNO is capped at 50 and Remark at 500. Alias is
                // required and capped at 25. Field labels inside the messages come from Lang.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n          multipleFieldSelection: [],\r\ntableFieldList: [],\r\ncustomFieldList:[],\r\n\r\n"
                    + "formRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tRNO:[{ trigger: 'blur', validator:zmutil.intValidator}],\r\n"
                    + "\t\t\t\t\tAppNO:[{ trigger: 'blur', max:50, message:' 长度不能大于50' }],\r\n"
                    + "\t\t\t\t\tRemark:[{ trigger: 'blur', max:500, message:'");
                Write(Lang.GetString(CultureTag, "_Remark"));
                WriteLiteral(" 长度不能大于250' }],\r\n                    Alias:[{ required: true, trigger: 'blur', message:'别名(标题)不能为空' },{ trigger: 'blur', max:25, message:'");
                Write(Lang.GetString(CultureTag, "_Alias"));
                // A tab value equal to a pane name, id_base or id_job, selects that pane. typeKey
                // SysSetWebSocket is the key every zmutil call on this page passes, the same as on
                // the list page.
                WriteLiteral(" 长度不能大于25' }]},\r\n                     activeTabName :\"");
                Write(tab);
                WriteLiteral("\",\r\n                     typeKey:\"SysSetWebSocket\"\r\n\r\n    }\r\n\r\n  },\r\n");
                // startStatusText, isNotAdd and saveBtnTitle all hinge on edtype: any value other
                // than add counts as an existing record and gets the other status text, the save
                // title and the delete button. isExecTypePeriod is true only when ExecType equals
                // Period, and the period field's v-show depends on it.
                WriteLiteral("  computed: {\r\n"
                    + "                startStatusText() {\r\n"
                    + "                    var that = this;\r\n"
                    + "                    return that.edtype != \"add\"?\"已开通\":\"未开通\";\r\n"
                    + "                }\r\n"
                    + "                ,\r\n"
                    + "       isNotAdd() {\r\n"
                    + "        var that=this;\r\n"
                    + "        return that.edtype!=\"add\";\r\n"
                    + "      } \r\n"
                    + "      ,\r\n\r\n"
                    + "       isExecTypePeriod() {\r\n\r\n"
                    + "        var that=this;\r\n"
                    + "        return that.formData.ExecType==\"Period\";\r\n\r\n"
                    + "      } ,\r\n"
                    + "   saveBtnTitle:function(){\r\n"
                    + "           var that=this;\r\n"
                    + "           if(that.isNotAdd){\r\n"
                    + "               return \"保存\";\r\n"
                    + "           }\r\n"
                    + "           else{\r\n"
                    + "                        return \"开通WebSocket\";\r\n"
                    + "           }\r\n"
                    + "      }\r\n"
                    + "  }\r\n"
                    + "      ,\r\n\r\n");
                // mounted loads the record by billId for every edtype except add. For add it
                // builds formData from fixed defaults through setPackageDataCommon, then calls
                // setCtrStatus. With ExecType Ones the period field starts hidden; ExecSocket
                // starts at 1 with ExecSocketType Second, Acv true, WebSocketStatus NotExec and
                // Name AppWebSocket.
                WriteLiteral("\t\t\t\t\t\tmounted(){\r\n\r\n"
                    + "\t\tvar that=this;\r\n\r\n"
                    + "            if(that.edtype!=\"add\"){\r\n"
                    + "                that.fillData(that.billId);\r\n"
                    + "            }\r\n"
                    + "\t\t\telse{\r\n\r\n"
                    + "                 this.formData = that.setPackageDataCommon({\r\n"
                    + "      \"Name\": \"AppWebSocket\",\r\n"
                    + "    \"StartScript\":null,\r\n"
                    + "    \"EndScript\": null,\r\n"
                    + "    \"ExecSocket\":1,\r\n"
                    + "    \"Acv\": true,\r\n"
                    + "    \"SchedulerType\": \"None\",\r\n"
                    + "    \"ExecType\": \"Ones\",\r\n"
                    + "    \"ExecSocketType\": \"Second\",\r\n"
                    + "    \"AppNO\": \"\",\r\n"
                    + "    \"Catagory\": \"\",\r\n"
                    + "     \"Alias\": \"应用WebSocket\",\r\n"
                    + "    \"MessageScript\": \"\",\r\n"
                    + "    \"SocketStr\": \"\",\r\n"
                    + "    \"WebSocketStatus\":  \"NotExec\",\r\n"
                    + "    \"ClassScript\":null,\r\n"
                    + "    \"ConfigInfo\":null,\r\n\r\n"
                    + "                        \"MainScript\": '',\r\n"
                    + "                        \"NamePackage\": '',\r\n"
                    + "                        \"BaseClass\": '',\r\n"
                    + "                        \"BaseInterfaces\": '',\r\n"
                    + "                        \"ClsAnnotation\": '',\r\n"
                    + "                        \"ReserveInt\": 0,\r\n"
                    + "                        \"ReserveString\": '',\r\n"
                    + "                        \"ReserveData\": '',\r\n"
                    + "                        \"NativeScript\": \"\",\r\n"
                    + "    \"RNO\": 1,\r\n"
                    + "    \"Remark\": \"\"\r\n"
                    + "                    });\r\n\r\n"
                    + "\t\t\t\tthat.setCtrStatus();\r\n"
                    + "\t\t\t}\r\n\r\n"
                    + "}\r\n"
                    + "\t\t\t\t\t\t,\r\n\r\n");
                // onAliasBlur only acts when Alias has text and Name is still empty. It sends the
                // alias to zmutil.textToCode and passes the returned Name through
                // zmutil.firstLower, so an existing Name is never overwritten. doCancel steps back
                // in browser history.
                WriteLiteral("\t\tmethods: {\r\n"
                    + "                onAliasBlur: function (e) {\r\n"
                    + "                    var that = this;\r\n"
                    + "                    if (that.formData.Alias && (!that.formData.Name)) {\r\n\r\n"
                    + "                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {\r\n"
                    + "                            that.formData.Name = zmutil.firstLower(retObj.Name);\r\n"
                    + "                        });\r\n"
                    + "                    }\r\n"
                    + "                }\r\n"
                    + "                ,\r\n"
                    + "\t\t\t doCancel:function(){\r\n"
                    + "\t\t\t\tvar that=this;\r\n"
                    + "                    window.history.back();\r\n"
                    + "        }\r\n"
                    + ",\r\n\r\n");
                // checkName rejects an empty name, then requires it to end with end:
                // lastIndexOf(end) + end.length must equal name.length. For AppWebSocket with end
                // Socket that is 6 + 6 = 12, the full length, so it passes. It then checks that
                // start sits at index 0. Each failure shows a message and returns false.
                WriteLiteral("checkName:function(name,start,end){\r\n"
                    + "    var that=this;\r\n"
                    + "    if((!name)||name==\"\"){\r\n"
                    + "        that.$message(\"名称不能为空！\")\r\n"
                    + "        return false;\r\n"
                    + "    }\r\n\r\n"
                    + "    var lastindex=name.lastIndexOf(end);\r\n"
                    + "    if(lastindex<0||(lastindex+end.length)!=name.length){\r\n\r\n"
                    + "        that.$message(\"名称要以\"+end+\"结尾！\")\r\n"
                    + "        return false;\r\n\r\n"
                    + "    }\r\n"
                    + "     if(start||start!=\"\"){\r\n"
                    + "         var index=name.indexOf(start);\r\n"
                    + "         if(index!=0){\r\n"
                    + "              that.$message(\"名称要以\"+start+\"开头！\")\r\n"
                    + "              return false;\r\n"
                    + "         }\r\n"
                    + "    }\r\n\r\n"
                    + "    return true;\r\n"
                    + "},\r\n");
                // The Element form is validated first; on failure validatorShowError reports the
                // failing rules. For an existing record, refSnoScript.checkAndSaveData must
                // succeed before posting, and that ref only exists then because its tab is v-if
                // isNotAdd. data is formData itself, so setting SNO changes the form model too. On
                // success an update reloads the page, while an add takes SNO from the reply and
                // opens the update URL on tab id_job.
                WriteLiteral("         doSave:function(){\r\n"
                    + "             var that=this;\r\n"
                    + "           this.$refs.formData.validate(function(valid,errorRules){\r\n"
                    + "        if (valid) {\r\n\r\n"
                    + "            if (that.isNotAdd) { \r\n"
                    + "              if (!that.$refs.refSnoScript.checkAndSaveData()) { \r\n"
                    + "                   return false;\r\n"
                    + "               }\r\n"
                    + "            }\r\n\r\n"
                    + "            var scriptType=that.formData.ExecSocketType;\r\n"
                    + "            var name=that.formData.Name;\r\n"
                    + "          this.loading = true;\r\n"
                    + "            var data=that.formData;\r\n"
                    + "                data[\"SNO\"]=that.billId;\r\n\r\n\r\n"
                    + "                zmutil.doSave(that.typeKey,that.edtype,data, function (rdata) {\r\n"
                    + "\t\t\t\t\tthis.loading = false;\r\n"
                    + "                    if(that.edtype!=\"add\"){\r\n"
                    + "                        location.reload();\r\n"
                    + "                    }\r\n"
                    + "                    else\r\n"
                    + "                    {\r\n"
                    + "                       console.log(rdata);\r\n"
                    + "\t\t\t\t\t\tvar SNO=rdata.SNO;\r\n"
                    + "\t\t\t\t\t\tlocation.href=\"/ConfigTime/SetWebSocketEdit.aspx?tab=id_job&edtype=update&id=\"+SNO;\r\n"
                    + "                    }\r\n"
                    + "                 });\r\n"
                    + "\t\t\t}else {\r\n"
                    + "\t\t\t\t  zmutil.validatorShowError(that,errorRules);\r\n"
                    + "\t\t\t\t  return false\r\n"
                    + "\t\t\t\t}\r\n"
                    + "\t\t\t  });\r\n"
                    + "        }\r\n"
                    + ",\r\n");
                // setCtrStatus has an empty body but is called after fillData and after the add
                // defaults, so anything placed there runs once formData is set on either path.
                // doDelete confirms, deletes by billId and then goes to the edit page URL without
                // a query. fillData replaces formData wholesale with the loaded object.
                WriteLiteral("\t\t setCtrStatus:function() {\r\n"
                    + "\t\t\tvar that=this;\r\n\r\n"
                    + "\t\t},\r\n"
                    + "                doDelete: function () {\r\n"
                    + "                    var that = this;\r\n"
                    + "                    zmutil.confirm(\"确定要删除当前数据吗？\", function () {\r\n"
                    + "                        var billId = that.billId;\r\n"
                    + "                        zmutil.deleteData(that.typeKey, billId, function (obj) {\r\n"
                    + "                            location.href = \"/ConfigTime/SetWebSocketEdit.aspx\";\r\n"
                    + "                        });\r\n"
                    + "                    });\r\n"
                    + "                }\r\n"
                    + "        ,\r\n"
                    + "         fillData:function(billId) {\r\n"
                    + "\t\t\tvar that=this;\r\n"
                    + "            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\r\n"
                    + "\t\t\t\tthat.formData=obj;\r\n"
                    + "\t\t\t\tthat.setCtrStatus();\r\n"
                    + "            });\r\n"
                    + "        }\r\n\r\n"
                    + "  }\r\n"
                    + "        }));\r\n\r\n"
                    + "    </script>\r\n");
                return Task.CompletedTask;
            }));

            // Decided on the server: the save button is left out only when edtype is exactly
            // detail, so null and every other value still get it.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n"
                    + "                                {{saveBtnTitle}}\r\n"
                    + "                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n"
                + "                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n <div class=\"zm-form-wrapper\">\r\n              \r\n");
            // The form's ref formData is what doSave validates against formRules, and each prop
            // names the rule it is checked by. The Name input is disabled, so it is not typed
            // here; in add mode it starts as AppWebSocket.
            WriteLiteral("<el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n\r\n"
                + " <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n     \r\n"
                + "     <el-tab-pane  name=\"id_base\" label=\"基本\">\r\n\r\n"
                + "         <el-form-item class=\"form-group\"      label=\"别名(标题)\"  prop=\"Alias\">\r\n"
                + "                    <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\"/>\r\n\r\n"
                + "</el-form-item>\r\n\r\n"
                + "<el-form-item class=\"form-group\"      label=\"名称(code)\"  prop=\"Name\">\r\n"
                + "                    <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" disabled=\"disabled\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n"
                + "</el-form-item>\r\n\r\n\r\n");
            // The delete button appears only for an existing record. The ExecType item is shown
            // only when notSupportFieldShow is truthy.
            WriteLiteral("                <el-form-item class=\"form-group\" label=\"开通状态\"  prop=\"startStatus\">\r\n"
                + "                    <el-tag>{{startStatusText}}</el-tag><el-button style=\"margin-left:100px\" v-if=\"isNotAdd\" v-on:click=\"doDelete\" size=\"mini\">删除</el-button>\r\n\r\n"
                + "                </el-form-item>\r\n\r\n\r\n\r\n"
                + "                <el-form-item class=\"form-group\" label=\"执行类型\" v-if=\"notSupportFieldShow\" prop=\"ExecType\">\r\n");
            // ElSelect builds the options from Sys_WebSocketExecType and binds them to
            // formData.ExecType; choosing Period makes isExecTypePeriod true.
            Write(Html.ElSelect("id_ExecType", PickListUtil.Sys_WebSocketExecType, "formData.ExecType", null, null, false, ""));
            // The period field uses v-show, not v-if, so it stays in the DOM while hidden and
            // keeps its bound value.
            WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n"
                + "<el-form-item class=\"form-group\"  v-show=\"isExecTypePeriod\"    label=\"执行周期\"  prop=\"ExecSocket\">\r\n"
                + "  <el-input placeholder=\"请输入周期\" v-model=\"formData.ExecSocket\" class=\"zm-form-input-control\"/>\t\t\t\t\r\n"
                + "</el-form-item> \r\n\r\n");
            // The base class, interface, annotation and reserve fields are all v-if on
            // notSupportFieldShow, so none of them is rendered unless that flag is truthy.
            WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseClass\" prop=\"BaseClass\">\r\n"
                + "                    <el-input v-model=\"formData.BaseClass\" id=\"id_BaseClass\" type=\"text\" class=\"zm-form-input-control\" />\r\n"
                + "                </el-form-item>\r\n"
                + "                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseInterfaces\" prop=\"BaseInterfaces\">\r\n"
                + "                    <el-input v-model=\"formData.BaseInterfaces\" id=\"id_BaseInterfaces\" type=\"text\" class=\"zm-form-input-control\" />\r\n"
                + "                </el-form-item>\r\n"
                + "                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ClsAnnotation\" prop=\"ClsAnnotation\">\r\n"
                + "                    <el-input v-model=\"formData.ClsAnnotation\" id=\"id_ClsAnnotation\" type=\"text\" class=\"zm-form-input-control\" />\r\n"
                + "                </el-form-item>\r\n"
                + "                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n"
                + "                    <el-input v-model=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\" />\r\n"
                + "                </el-form-item>\r\n\r\n"
                + "                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveString\" prop=\"ReserveString\">\r\n"
                + "                    <el-input v-model=\"formData.ReserveString\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\" />\r\n"
                + "                </el-form-item>\r\n"
                + "                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveData\" prop=\"ReserveData\">\r\n"
                + "                    <el-input v-model=\"formData.ReserveData\" id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\" />\r\n"
                + "                </el-form-item>\r\n\r\n\r\n");
            WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"");
            Write(Lang.GetString(CultureTag, "_RNO"));
            WriteLiteral("\" prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n"
                + "<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"   label=\"");
            Write(Lang.GetString(CultureTag, "_ACV"));
            WriteLiteral("\"  prop=\"Acv\">\r\n\r\n");
            // Acv is bound through ElNumSelect over Sys_Bool rather than ElSelect; add mode starts
            // it as true.
            Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n");
            // Remark is the only field in this block without a v-if, so it shows in every edit
            // mode.
            WriteLiteral("\r\n<el-form-item class=\"form-group\"      label=\"");
            Write(Lang.GetString(CultureTag, "_Remark"));
            WriteLiteral("\"  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n</el-tab-pane>\r\n\r\n");
            // The whole action pane is v-if isNotAdd, so during add none of these editors exist,
            // refSnoScript included. Each script editor gets typeKey plus a subkey naming its own
            // formData field.
            WriteLiteral("            <el-tab-pane v-if=\"isNotAdd\" name=\"id_job\" label=\"动作处理\">\r\n\r\n"
                + "                <el-form-item class=\"form-group\" label=\"消息处理\" prop=\"MessageScript\">\r\n"
                + "                    <flow-script-editor sname=\"消息处理动作\" id='id_MessageScript' v-model=\"formData.MessageScript\" v-bind:typekey=\"typeKey\" subkey=\"MessageScript\" class='script-edit zm-form-script-control '></flow-script-editor>\r\n"
                + "                </el-form-item>\r\n\r\n"
                + "                 <el-form-item class=\"form-group\" label=\"连接开始\" prop=\"StartScript\">\r\n"
                + "                    <flow-script-editor sname=\"连接开始动作\" id='id_StartScript' v-model=\"formData.StartScript\" v-bind:typekey=\"typeKey\" subkey=\"StartScript\" class='script-edit zm-form-script-control '></flow-script-editor>\r\n"
                + "                </el-form-item>\r\n\r\n"
                + "                <el-form-item class=\"form-group\" label=\"连接结束\" prop=\"EndScript\">\r\n"
                + "                    <flow-script-editor sname=\"连接结束动作\" id='id_EndScript' v-model=\"formData.EndScript\" v-bind:typekey=\"typeKey\" subkey=\"EndScript\" class='script-edit zm-form-script-control '></flow-script-editor>\r\n"
                + "                </el-form-item>\r\n\r\n"
                + "                <el-form-item class=\"form-group\" label-width=\"0\" prop=\"ClassScript\">\r\n"
                + "                    <class-script-editor id='id_ClassScript' ref='refSnoScript' v-model=\"formData.ClassScript\" v-bind:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-bind:full-class=\"false\" v-bind:typekey=\"typeKey\" subkey=\"ClassScript\" class='script-edit zm-form-script-control '></class-script-editor>\r\n"
                + "</el-form-item>\r\n\r\n\r\n"
                + "                <el-form-item class=\"form-group\" label=\"命名空间/包\" prop=\"NamePackage\">\r\n"
                + "                    <name-package-editor id='id_NamePackage' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n"
                + "                </el-form-item>\r\n");
            // The native code editor is only written when Html.SupportNativeScript accepts the
            // current ViewData. Otherwise nothing on the page edits NativeScript, and it keeps its
            // loaded or default value.
            if (Html.SupportNativeScript(ViewData))
            {
                WriteLiteral("                    <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"NativeScript\">\r\n"
                    + "                        <raw-code-editor id='id_NativeScript' v-model=\"formData.NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n"
                    + "                    </el-form-item>\r\n");
            }
            WriteLiteral("</el-tab-pane>\r\n\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n"
                + " <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
            // The bottom button row repeats the top one with the same detail rule, centred instead
            // of right-aligned.
            if (edtype != "detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n"
                    + "                                {{saveBtnTitle}}\r\n"
                    + "                            </el-button>\r\n");
            }
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n"
                + "    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }

        public SetWebSocket_SetWebSocketEdit()
        {
        }
    }
}
