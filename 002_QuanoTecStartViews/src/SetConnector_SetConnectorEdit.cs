/*
 * Renders the connector edit page. It writes HTML and JavaScript that run a single client-side
 * form object, and the C# side only fills in values taken from ViewData. The "Scripts" section
 * writes the shared editor partials first and then a script that builds the component from three
 * things: its initial data, its validation rules, and its methods, which load, validate and post
 * the record. Dialogs are iframes that talk to this page through window.frameReady and
 * window.frameReturnData, matched by numeric keys. The page body writes a tabbed form, save and
 * cancel button bars, and five dialog shells bound to the component's Src/Active fields.
 */
using System;
using System.Text;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.Sys;
using QuanoTec.Util;
using QuanoTec.Sys.Resources;
using Global = QuanoTec.Sys.Global;


namespace QuanoTec.StartViews
{
 /// <summary>
 /// ExecuteAsync writes the response top to bottom. Layout is assigned before any output, so the
 /// body is placed inside the management layout. The Scripts section is registered before the body
 /// is written, and its output appears wherever the layout renders that section.
 /// </summary>
 public class SetConnector_SetConnectorEdit  : RazorViewBase<object> { public override async Task ExecuteAsync()
{
// The "as string" cast yields null when the entry is missing. The client side then treats null or
// empty as "add" (see the edtype write further down). The server-side detail checks still compare
// against the raw value.
string edtype = ViewData["edtype"] as string;
 // A null id becomes an empty billId on the client, which is the normal state in add mode.
 string id = ViewData["id"] as string;
 // This is a direct unboxing cast, so the caller must set issys to a bool. A missing entry or any
 // other type throws here, before anything is written.
 bool issys = (bool)ViewData["issys"];
      

 // The title is derived from the edit type plus a fixed label. The same edtype later decides
 // whether the save buttons are shown.
 ViewData["Title"] = Html.MakeTitleByEditType(edtype, "连接器");
 ViewData["MenuKey"] = "SetConnector";
 Layout = "../Shared/_Manage.cshtml";
 // CultureTag is passed to every Lang.GetString call below. These calls produce the localized
 // field labels and the text of the validation messages.
 string CultureTag=ViewData["CultureTag"] as string;

WriteLiteral("\r\n");

// The lambda runs when the layout renders the Scripts section. Everything it writes, including the
// component script, appears at that spot rather than where the body is written.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n\t\t\t\r\n\t\t    \r\n");

            // The shared editor partials are written ahead of the page script. Anything they
            // declare is therefore already loaded when this script builds the component and when
            // the form uses tags such as class-script-editor.
            PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n    ");

            PartialView(new Shared_FlowEditor());

WriteLiteral("\r\n    ");

            PartialView(new Shared_ClassEditor());

WriteLiteral("\r\n    ");

            PartialView(new Shared_PackageCommonScript());

WriteLiteral("\r\n    ");

            PartialView(new Shared_NamePackageEditor());

WriteLiteral("\r\n    ");

            PartialView(new Shared_RawCodeEditor());

// Each dialog object has a fixed key, and the same key goes into the iframe URL as popupID.
// frameReady(key, window) stores the calling window on the matching object and returns the
// frontData prepared before the dialog opened; an unknown key gets undefined. Example: the auth
// dialog uses key 5, so its src carries popupID=5. A call to frameReady(5, w) sets
// httpAuthDlgData.dlgWindow to w and returns httpAuthDlgData.frontData.
WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n        var" +
" httpSubRequestDlgData = {\r\n            key: 13\r\n        };\r\n        var httpSubAut" +
"hDlgData = {\r\n            key: 15\r\n        };\r\n\r\n        var httpRequestDlgData" +
" = {\r\n            key: 3\r\n        };\r\n\r\n\r\n        var httpAuthDlgData = {\r\n    " +
"        key: 5\r\n        };\r\n        var httpDebugDlgData = {\r\n            key:" +
" 30\r\n        };\r\n\r\n        window.frameReady = function (key, window) {\r\n        " +
"    if (key == httpRequestDlgData.key) {\r\n                httpRequestDlgData.dlgWin" +
"dow = window;\r\n                return httpRequestDlgData.frontData;\r\n            " +
"}\r\n            else if (key == httpDebugDlgData.key) {\r\n                httpDebug" +
"DlgData.dlgWindow = window;\r\n                return httpDebugDlgData.frontData;\r\n" +
"            }\r\n            else if (key == httpAuthDlgData.key) {\r\n                " +
"httpAuthDlgData.dlgWindow = window;\r\n                return httpAuthDlgData.fron" +
"tData;\r\n            }\r\n            else if (key == httpSubAuthDlgData.key) {\r\n    " +
"            httpSubAuthDlgData.dlgWindow = window;\r\n                return httpSubA" +
"uthDlgData.frontData;\r\n            }\r\n            else if (key == httpSubRequestD" +
"lgData.key) {\r\n                httpSubRequestDlgData.dlgWindow = window;\r\n       " +
"         return httpSubRequestDlgData.frontData;\r\n            }\r\n        };\r\n    " +
"    window.frameReturnData = function (key, data) {\r\n            if (key == httpR" +
"equestDlgData.key) {\r\n                httpRequestDlgData.dlgRetData = data;\r\n    " +
"        }\r\n            else if (key == httpDebugDlgData.key) {\r");

// frameReturnData keeps the data sent back by a framed page in dlgRetData, and the matching Ok
// handler later passes it on. The component returned by ManageVue is stored in mainres.myVue. The
// global functions at the end of the script reach the form through that variable, so it must be
// assigned before they are called.
WriteLiteral(@"
                httpDebugDlgData.dlgRetData = data;
            }
            else if (key == httpAuthDlgData.key) {
                httpAuthDlgData.dlgRetData = data;
            }
            else if (key == httpSubAuthDlgData.key) {
                httpSubAuthDlgData.dlgRetData = data;
            }
            else if (key == httpSubRequestDlgData.key) {
                httpSubRequestDlgData.dlgRetData = data;
            }
        };
        var mainres = {};
        mainres.myVue = ManageVue(PackageCommon({
  data() {
    return {
                    issys: ");

// Writes a JavaScript literal explicitly. A C# bool written directly would come out as True or
// False, which the script could not parse.
Write(issys?"true":"false");

WriteLiteral("\r\n                    ,\r\n\t\t\tscriptSupportTypes:");

// Html.Raw keeps the label list unencoded so it is emitted as a JavaScript literal. HTML encoding
// would turn its quotes into entities and break the script.
Write(Html.Raw( Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.ScriptSupportTypes)));

WriteLiteral(",\r\n\t\t\t edtype:\"");

// A null or empty edtype becomes "add" on the client. That value drives isNotAdd, the branch taken
// in mounted, and the reload-or-redirect choice after saving.
Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

WriteLiteral("\",\r\n         billId:\"");

// billId stays empty in add mode. doSave still copies it into SNO, and the server response
// provides the new SNO.
Write( string.IsNullOrEmpty(id) ? "" : id);

// dlgId starts at 1 and each dialog opening increments it before it is put into the iframe URL.
// This gives every opening a src different from the previous one, so the iframe loads again even
// with identical settings. formData is replaced in mounted. replaceData holds the search and
// replacement strings for doreplace. Each dialog has a Src and an Active field bound to its
// el-dialog shell.
WriteLiteral("\",\r\n         preId:\"id_\",\r\n                    dlgId: 1,\r\n                    " +
"formData: {}, replaceData: {\r\n                        bstr: \"\",\r\n                  " +
"      astr: \"\",\r\n                    },\r\n                    httpRequestDlgSrc:" +
" \"\",\r\n                    httpRequestDlgActive: false,\r\n                    http" +
"DebugDlgSrc: \"\",\r\n                    httpDebugDlgActive: false,\r\n                " +
"    httpAuthDlgSrc: \"\",\r\n                    httpAuthDlgActive: false,\r\n          " +
"          httpSubAuthDlgSrc: \"\",\r\n                    httpSubAuthDlgActive: false,\r" +
"\n                    httpSubRequestDlgSrc: \"\",\r\n                    httpSubRequest" +
"DlgActive: false,\r\n          multipleFieldSelection: [],\r\nauthScriptList: [],\r\nfo" +
"rmRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");

// The localized Name label is inserted into a single-quoted JavaScript string inside the
// required-field message.
Write(Lang.GetString(CultureTag, "_Name"));

// Name runs three checks on blur: required, zmutil.keyStrValidator, and a maximum of 50
// characters. The prop names in the form must match these rule keys for the checks to apply.
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigg" +
"er: \'blur\', max:50, message:\'");

Write(Lang.GetString(CultureTag, "_Name"));

// RNO must pass zmutil.intValidator. AppNO is limited to 50 characters and NamePackage to 1000.
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValida" +
"tor}],\r\n\t\t\t\t\tAppNO:[{ trigger: \'blur\', max:50, message:\' 长度不能大于50\' }],\r\n\t" +
"\t\t\tNamePackage:[{ trigger: \'blur\', max:1000, message:\'NamePackage 长度不能大于100" +
"0\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:500, message:\'");

Write(Lang.GetString(CultureTag, "_Remark"));

// isNotAdd is true for every edtype except "add". So detail and update both load the record in
// mounted, show the script tabs and get the plain save caption. Add mode instead seeds formData
// through setPackageDataCommon with defaults such as RNO 1, Acv true and UseBaseUrl 0. execdebug
// requires the item's name and content, validates, opens the debug dialog, and copies its
// DebugInfo back. checkName("getUserApi","get","Api") passes because lastIndexOf gives 7 and 7+3
// equals the length, 10. doreplace applies bstr as a global regular expression to three script
// fields and then saves.
WriteLiteral(" 长度不能大于250\' }]},\r\n                     activeTabName :\"id_base\",\r\n  " +
"                   typeKey:\"SysSetConnector\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n  computed: {" +
"\r\n\r\n       isNotAdd() {\r\n        var that=this;\r\n        return that.edtype!=" +
"\"add\";\r\n      } \r\n      ,\r\n   saveBtnTitle:function(){\r\n           var that" +
"=this;\r\n           if(that.isNotAdd){\r\n               return \"保存\";\r\n           " +
"}\r\n           else{\r\n               return \"保存并下一步\";\r\n           }\r\n      " +
"}\r\n  }\r\n      ,\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t" +
"\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.f" +
"illData(that.billId);\r\n            }\r\n\t\t\telse{\r\n\r\n                 this.formD" +
"ata = that.setPackageDataCommon({\r\n    \"Name\": \"\",\r\n    \"ReserveData\": \"\",\r\n    " +
"\"AuthScript\": \"\",\r\n    \"Alias\": \"\",\r\n    \"Acv\": true,\r\n    \"ReserveInt\":0,\r\n   " +
" \"SubType\": \"None\",\r\n                        \"ScriptType\": \"None\",\r\n    \"AppNO\": " +
"\"\",\r\n    \"Catagory\": \"\",\r\n    \"ConnectorScript\": \"\",\r\n    \"ReserveString\": \"" +
"\",\r\n    \"AttachScript\": \"\",\r\n    \"NamePackage\": \"\",\r\n    \"ScriptString\": \"\",\r\n " +
"   \"RNO\": 1,\r\n\r\n                        \"BaseUrl\": \'\',\r\n                        \"Use" +
"BaseUrl\": 0,\r\n                        \"IsSystem\": false,\r\n                        \"" +
"DebugInfo\": \'\',\r\n                        \"CurInfo\": \'\',\r\n                        \"" +
"CurScript\": \'\',\r\n                        \"SelfScript\": \'\',\r\n                  " +
"      \"ReserveType\": 0,\r\n                        \"NativeScript\": \"\",\r\n    \"Remark\": \"\"\r\n                   " +
" });\r\n\r\n\r\n                    //ReserveInt 使用baseurl\r\n                    //Reser" +
"veData baseurl字符串\r\n                    //AttachScript 全局变量\r\n\r\n\t\t\t\tthat.setCtr" +
"Status();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n              \r\n\r\n\r\n\r\n}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r" +
"\n\r\n\r\n\r\n\t\tmethods: {\r\n                execdebug: function (e) {\r\n\r\n                 " +
"   var that = this;\r\n                    console.log(e);\r\n                var it" +
"em = e.item;\r\n                    var funname = item.name;\r\n                    v" +
"ar content = item.content;\r\n                if (funname && content) {\r\n            " +
"        that.doSaveCore(function (data) {\r\n                           // alert(\"doSav" +
"eCore\");\r\n                            that.httpDebugDlgSelectShow(e.item, e.index, f" +
"alse, function (callbackdata) {\r\n                                console.log(callbac" +
"kdata);\r\n                                that.formData.DebugInfo = callbackdata.data.De" +
"bugInfo;\r\n                                console.log(that.formData.DebugInfo);\r\n       " +
"                     }, {\r\n                                fundata: item,\r\n          " +
"                      formData: data\r\n                            })\r\n              " +
"          });\r\n                }\r\n                else {\r\n                    alert(\"需要完善完动作/方法后再调试\");\r\n                }\r\n\r\n          " +
"      },\r\n                onAliasBlur: function (e) {\r\n                    var th" +
"at = this;\r\n                    if (that.formData.Alias && (!that.formData.Name)) {\r" +
"\n\r\n                        zmutil.textToCode(that.formData.Alias, {}, function (ret" +
"Obj) {\r\n                            that.formData.Name = zmutil.firstLower(retObj.Nam" +
"e);\r\n                        });\r\n                    }\r\n                }\r\n     " +
"           ,\r\n             getColumnDataList:function(){\r\n                \r\n     " +
"           var that=this;\r\n\r\n\r\n            },\r\n   \r\n            selectTableFiel" +
"d:function(){\r\n\r\n                var that=this;\r\n\r\n                that.$nextTick(() " +
"=> {\r\n\r\n                    var list=that.authScriptList;\r\n                var s" +
"electStr=that.formData.AuthScript;\r\n                if(list.length>0&&selectStr&&" +
"selectStr!=\"\"){\r\n\r\n                    var selectList=selectStr.split(\"-\");\r\n      " +
"               for(var index=0;index<list.length;index++){\r\n\r\n                      " +
"   var row=list[index];\r\n                         if(selectList.indexOf(row.sno)>" +
"-1)\r\n                         {\r\n                             that.$refs.multipleT" +
"able.toggleRowSelection(row,true);\r\n\r\n                         }\r\n                " +
"          \r\n                     }\r\n\r\n\r\n                }\r\n\r\n      });\r\n         " +
"   \r\n            \r\n            },\r\n\r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar tha" +
"t=this;\r\n\r\n\r\n\t\t\t\t\t\t\r\n\t\t\t\r\n            location.href=\"SetConnector.aspx\";\r" +
"\n        }\r\n,\r\n            showSysConnector: function() {\r\n                var " +
"that = this;\r\n                location.href = \"SetConnectorEdit.aspx?issys=true&ed" +
"type=detail&id=\" + that.billId;\r\n            }\r\n        ,\r\ncheckAppName:function(" +
"){\r\n    var that=this;\r\n    var name=that.formData.AppNO;\r\n    if((!name)||name=" +
"=\"\"){\r\n        that.$message(\"角色终端不能为空！\")\r\n        return false;\r\n    }\r\n" +
"    return true;\r\n},\r\ncheckCataName:function(){\r\n    var that=this;\r\n    var na" +
"me=that.formData.Catagory;\r\n    if((!name)||name==\"\"){\r\n        that.$message(\"业" +
"务类别不能为空！\")\r\n        return false;\r\n    }\r\n    return true;\r\n},\r\ncheckName" +
":function(name,start,end){\r\n    var that=this;\r\n    if((!name)||name==\"\"){\r\n     " +
"   that.$message(\"名称不能为空！\")\r\n        return false;\r\n    }\r\n\r\n    var lastind" +
"ex=name.lastIndexOf(end);\r\n    if(lastindex<0||(lastindex+end.length)!=name.lengt" +
"h){\r\n\r\n        that.$message(\"名称要以\"+end+\"结尾！\")\r\n        return false;\r\n\r\n    }" +
"\r\n     if(start||start!=\"\"){\r\n         var index=name.indexOf(start);\r\n         if" +
"(index!=0){\r\n              that.$message(\"名称要以\"+start+\"开头！\")\r\n              r" +
"eturn false;\r\n         }\r\n    }\r\n\r\n    return true;\r\n},\r\n                doreplac" +
"e: function () {\r\n                    var that = this;\r\n                    var r" +
"eplaceData = that.replaceData;\r\n                    if (replaceData.bstr && replac" +
"eData.astr) {\r\n                        this.$confirm(\'此操作将\' + replaceData.bstr + \'替" +
"换\' + replaceData.astr + \', 是否继续?\', \'提示\', {\r\n                            conf" +
"irmButtonText: \'确定\',\r\n                            cancelButtonText: \'取消\',\r\n     " +
"                       type: \'warning\'\r\n                        }).then(() => {\r\n\r" +
"\n                            if (that.formData.ConnectorScript) {\r\n                " +
"                that.formData.ConnectorScript = that.formData.ConnectorScript.replace" +
"(new RegExp(replaceData.bstr, \'g\'), replaceData.astr);\r\n                            " +
"}\r\n                            if (that.formData.AuthScript) {\r\n                   " +
"             that.formData.AuthScript = that.formData.AuthScript.replace(new RegExp" +
"(replaceData.bstr, \'g\'), replaceData.astr);\r\n                            }\r\n         " +
"                   if (that.formData.ScriptString) {\r\n                               " +
" that.formData.ScriptString = that.formData.ScriptString.replace(new RegExp(replace" +
"Data.bstr, \'g\'), replaceData.astr);\r\n                            }\r\n\r\n               " +
"             that.doSave();\r\n                          \r\n                        })." +
"catch(() => {\r\n                            this.$message({\r\n                       " +
"         type: \'info\',\r\n                                message: \'已取消替换\'\r\n        " +
"                    });\r\n                        });\r\n                    }else {\r" +
"\n                        this.$message({\r\n                            type: \'info" +
"\',\r\n                            message: \'替换设置不能为空\'\r\n                        });\r" +
"\n                    }\r\n                },\r\n                doSave: function () {\r" +
"\n                    var that = this;\r\n                    that.doSaveCore(function" +
" (data) {\r\n                        data[\"SNO\"] = that.billId;\r\n                     " +
"   this.loading = true;\r\n                        zmutil.doSave(that.typeKey, that.e" +
"dtype, data, function (rdata) {\r\n                            this.loading = false;\r" +
"\n                            if (that.edtype != \"add\") {\r\n                        " +
"        location.reload();\r\n                            }\r\n                        " +
"    else {\r\n                                console.log(rdata);\r\n                   " +
"             var SNO = rdata.SNO;\r\n                                location.href = \"/" +
"ConfigTime/SetConnectorEdit.aspx?edtype=update&id=\" + SNO;\r\n                        " +
"    }\r\n                        });\r\n                    });\r\n                },\r\n" +
"                doSaveCore: function (callback) {\r\n             var that=this;\r\n\t\t\t" +
"\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        i" +
"f (valid) {\r\n\r\n          \r\n            var data=that.formData;\r\n            ");

// doSaveCore runs the form validation and, only when it passes, hands the live formData object
// (not a copy) to its callback. On failure it shows the errors and the callback never runs. doSave
// and execdebug both go through doSaveCore, so neither posts nor opens the debug dialog with
// invalid fields. doSave then sets SNO, posts through zmutil.doSave, and either reloads the page
// (update) or redirects to update mode using the SNO from the response (add).
WriteLiteral(@"callback(data);
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				

		}
        ,
      handleSelectionChange(val) {
        this.multipleFieldSelection = val;
      }
,
handleCustomFieldDelete:function(index,row){

     var that=this;

},
handleCustomFieldAdd:function(){

    var that=this;

                },
                httpAuthDlgSelectShow: function (row, index, isCreate, callBackFun, fr");

// Each SelectShow method does four things in order. It stores the callback and frontData on its
// dialog object, increments dlgId, builds the src with popupID equal to that object's key, and
// opens the dialog. Storing first means frameReady finds the data when the framed page calls it.
// Each dialog kind holds one callback, and reopening it overwrites the previous one. Example: the
// first opening on a fresh page makes dlgId 2.
WriteLiteral(@"ontData) {
                    var that = this;
                    httpAuthDlgData.callBackFun = callBackFun;
                    httpAuthDlgData.frontData = frontData;
                    that.dlgId = that.dlgId+1;
                    that.httpAuthDlgSrc = ""/ConfigTime/HttpRequestAuth.aspx?popupID="" + httpAuthDlgData.key + ""&level=0&isConnector=1&rowIndex=0&isCreate="" + isCreate + ""&dlgId="" + that.dlgId;
                    that.httpAuthDlgActive = true;
                }
                ,
                httpAuthDlgClose: function () {
                    var that = this;
                    that.httpAuthDlgActive = false;
                }
                ,
                httpAuthDlgOk: function () {

                    var that = this;
                    var childWin = httpAuthDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {
                            var callbackData = httpAuthDlgData.dlgRetData;
                            console.log(callbackData);
                            if (httpAuthDlgData.callBackFun) {
                                httpAuthDlgData.callBackFun(callbackData);
                            }
                            that.httpAuthDlgClose();
                        }
                    }

                }
                ,
                httpRequestDlgSelectShow: function (row, index, isCreate, callBackFun, frontData) {
                    var that = this;
                    httpRequestDlgData.callBackFun = callBackFun;
                    httpRequestDlgData.frontData = frontData;
                    that.dlgId = that.dlgId + 1;
                    that.httpRequestDlgSrc = ""/ConfigTime/HttpRequestSet.aspx?popupID="" + httpRequestDlgData.key + ""&level=0&isConnector=1&rowIndex=0&isCreate="" + isCreate + ""&dlgId="" + that.dlgId;
                    that.httpRequestDlgActive = true;

                }
                ,
                httpRequestDlgClose: function () {
                    var that = this;
                    that.httpRequestDlgActive = false;
                }
                ,
                httpRequestDlgOk: function () {
                    var that = this;
                    var childWin = httpRequestDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {

                            var callbackData = httpRequestDlgData.dlgRetData;
                            console.log(callbackData);
                            if (httpRequestDlgData.callBackFun) {
                                httpRequestDlgData.callBackFun(callbackData);
                            }
                            that.httpRequestDlgClose();
                        }
                    }
                },
                httpDebugDlgSelectShow: function (row, index, isCreate, callBackFun, frontData) {
                    var that = this;
                    httpDebugDlgData.callBackFun = callBackFun;
                    httpDebugDlgData.frontData = frontData;
                    that.dlgId = that.dlgId + 1;
                    that.httpDebugDlgSrc = ""/ConfigTime/SetConnectorDebug.aspx?popupID="" + httpDebugDlgData.key + ""&level=0&isConnector=1&rowIndex=0&isCreate="" + isCreate + ""&dlgId="" + that.dlgId;
                    that.httpDebugDlgActive = true;

                }
                ,
                httpDebugDlgClose: function () {
                    var that = this;
                    that.httpDebugDlgActive = false;
                }
                ,
                httpDebugDlgOk: function () {
                    var that = this;
                    var childWin = httpDebugDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {

                            var callbackData = httpDebugDlgData.dlgRetData;
                            console.log(callbackData);
                            if (httpDebugDlgData.callBackFun) {
                                httpDebugDlgData.callBackFun(callbackData);
                            }
");

// An Ok handler first asks the framed window's saveIsOk. Only when that function exists and
// returns true does it pass dlgRetData to the stored callback and close; otherwise the dialog
// stays open. The two sub dialogs take their level, isConnector and isCreate values from the
// caller instead of the fixed level=0 and isConnector=1. They use their own keys (15 and 13) and
// their own Src/Active fields, so they can open while a top-level dialog is still showing.
WriteLiteral(@"                            that.httpDebugDlgClose();
                        }
                    }
                },
                httpSubAuthDlgSelectShow: function (level, urlParams, callBackFun, frontData) {
                    var that = this;
                    httpSubAuthDlgData.callBackFun = callBackFun;
                    httpSubAuthDlgData.frontData = frontData;
                    that.dlgId = that.dlgId + 1;
                    that.httpSubAuthDlgSrc = ""/ConfigTime/HttpRequestAuth.aspx?popupID="" + httpSubAuthDlgData.key + ""&level="" + level + ""&isConnector="" + urlParams.isConnector + ""&rowIndex=0&isCreate="" + urlParams.isCreate + ""&dlgId="" + that.dlgId;
                    that.httpSubAuthDlgActive = true;
                }
                ,
                httpSubAuthDlgClose: function () {
                    var that = this;
                    that.httpSubAuthDlgActive = false;
                }
                ,
                httpSubAuthDlgOk: function () {
                    var that = this;
                    var childWin = httpSubAuthDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {
                            var callbackData = httpSubAuthDlgData.dlgRetData;
                            console.log(callbackData);
                            if (httpSubAuthDlgData.callBackFun) {
                                httpSubAuthDlgData.callBackFun(callbackData);
                            }
                            that.httpSubAuthDlgClose();
                        }
                    }
                }
                ,
                httpSubRequestDlgSelectShow: function (level, urlParams, callBackFun, frontData) {
                    var that = this;
                    httpSubRequestDlgData.frontData = frontData;
                    httpSubRequestDlgData.callBackFun = callBackFun;
                    that.dlgId = that.dlgId + 1;
                    that.httpSubRequestDlgSrc = ""/ConfigTime/HttpRequestSet.aspx?popupID="" + httpSubRequestDlgData.key + ""&level="" + level + ""&isConnector="" + urlParams.isConnector + ""&rowIndex=0&isCreate="" + urlParams.isCreate + ""&dlgId="" + that.dlgId;
                    that.httpSubRequestDlgActive = true;
                }
                ,
                httpSubRequestDlgClose: function () {
                    var that = this;
                    that.httpSubRequestDlgActive = false;
                }
                ,
                httpSubRequestDlgOk: function () {

                    var that = this;
                    var childWin = httpSubRequestDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {
                            var callbackData = httpSubRequestDlgData.dlgRetData;
                            console.log(callbackData);
                            if (httpSubRequestDlgData.callBackFun) {
                                httpSubRequestDlgData.callBackFun(callbackData);
                            }
                            that.httpSubRequestDlgClose();
                        }
                    }

                }
                ,
         fillData:function(billId) {
");

// fillData is called from mounted in every mode except add, with the id written from the server.
WriteLiteral("\t\t\tvar that=this;\r\n");

// fillData requests the record with its id and the issys flag, replaces formData wholesale with
// the result, and then refreshes the dependent lists and control state. getFormData returns the
// live form object. rootShowHttpDialog splits the stored string on "|_|__|_|" and takes the part
// at index 3 as the design config, which matches the four-part layout written after saving. If the
// split yields more than six parts, it rebuilds the config from the first part containing both the
// "authType" and "authBeginScript" keys plus the last part.
WriteLiteral(@"                zmutil.getJson(that.typeKey, ""getData"", { id: billId, issys:that.issys }, function (obj) {

				that.formData=obj;



                that.getColumnDataList();


				that.setCtrStatus();
            });
                },
                getFormData: function () {
                    var that = this;
                    return that.formData;
                },
                getAuthScript: function () {
                    var that = this;
                    var authScript= that.formData.AuthScript;
                    return authScript;
                }

  }
        }));

        window.rootShowHttpDialog = function (methodType, scriptType, item, index, str, parameters, callBackFun) {
            var splitStr=""|_|__|_|"";
            var isCreate=1;
            var frontData = {};
            frontData.dataStr = str;
            frontData.scriptType = scriptType;
            frontData.parameters = parameters;
            var splitAry =[];
            if (str && str.indexOf(splitStr)>=0)
            {
                splitAry = str.split(splitStr);
                var dconfig = splitAry[3];
                                 console.log(dconfig);
                        if(splitAry.length>6){
                                    //出错状态
                                        for(var itemStr of splitAry){
                                                        if(itemStr.indexOf(""\""authType\"""")>0&&itemStr.indexOf(""\""authBeginScript\"""")>0){
                                                                var endstr=splitAry[splitAry.length-1]

                                                                         dconfig=itemStr+endstr;
                                                                                 console.log(dconfig);
                                                                        break;
                                                        }

                                        }
                        }
                                 console.log(dconfig);
                if (dconfig && dconfig.length>10){
                    isCreate=0;
                    frontData.formData = dconfig;
                }
            }
            var authScript = mainres.myVue.getAuthScript();
            frontData.authList=[];
            var clsMethodSplitStr= ""||____||"";
            if (authScript && authScript.indexOf(clsMethodSplitStr) >= 0) {
                splitAry = authScript.split(clsMethodSplitStr);
                var dconfig = splitAry[3];
        ");

// A config longer than 10 characters switches isCreate to 0 and is handed to the dialog as
// formData. The auth script is split on "||____||", and part 3 is parsed only when it is longer
// than 10 characters and contains "}". JSON.parse throws on malformed text, which ends the call
// before any dialog opens. The JSON round trip gives a detached copy, so the edits below never
// reach the live form. A methodType of "httpAuth" opens the auth dialog; any other value opens the
// request dialog.
WriteLiteral(@"        if (dconfig && dconfig.length > 10 && dconfig.indexOf('}') > 0) {
                    var info = JSON.parse(dconfig);
                    frontData.authList = info.methods;
                }
            }

            var connectorData = mainres.myVue.getFormData();
            var formData = JSON.parse(JSON.stringify(connectorData));
            frontData.connectorData = formData;

            console.log(frontData);
            var callMethod = (methodType == ""httpAuth"") ? mainres.myVue.httpAuthDlgSelectShow:mainres.myVue.httpRequestDlgSelectShow;
            callMethod(item, index, isCreate, function (callbackData) {
                var rawdata = callbackData.data;

                var DesignConfig = JSON.stringify(rawdata)

                console.log(""DesignConfig"");
                console.log(DesignConfig);
                var editType = ""flow"";
                var ScriptString = """";
                var NamePackage = """";
                // clone formData;
              

                formData.ScriptString = DesignConfig;
                //去掉不需要的大对象
                formData.ConnectorScript=");

// When the dialog is confirmed, the returned data is stringified as DesignConfig and placed in the
// copy's ScriptString, and ConnectorScript is cleared on the copy only. After the post returns,
// the caller receives ScriptString, NamePackage, "flow" and DesignConfig joined by the same
// separator, so index 3 is again the design config. rootShowDialogWinByLevel sends
// "httpRequestAuth" to the sub auth dialog and every other winType to the sub request dialog.
WriteLiteral("\"\";\r\n\r\n                zmutil.postJson(\"SysFlowDefine\", \"toHttpScriptData\", {\r\n" +
"                    scriptType: scriptType,\r\n                    methodType: method" +
"Type\r\n                }, formData, function (rdata) {\r\n\r\n                    con" +
"sole.log(rdata);\r\n                    ScriptString = rdata.ScriptString;\r\n          " +
"          console.log(ScriptString);\r\n\r\n                    NamePackage = rdata.Nam" +
"ePackage;\r\n                    var saveStr = ScriptString + splitStr + NamePackage " +
"+ splitStr + editType + splitStr + DesignConfig;\r\n                    if (callBackFun)" +
" {\r\n                        callBackFun(saveStr);\r\n                    }\r\n               " +
" });\r\n\r\n\r\n\r\n              \r\n             \r\n            }, frontData);\r\n        };\r\n\r" +
"\n        window.rootShowDialogWinByLevel = function (level, winType, urlParams, call" +
"BackFun, frontData) {\r\n            if (winType == \"httpRequestAuth\") {\r\n             " +
"   mainres.myVue.httpSubAuthDlgSelectShow(level, urlParams, callBackFun, frontData);" +
"\r\n            }\r\n            else {\r\n                //httpRequestSet\r\n          " +
"      mainres.myVue.httpSubRequestDlgSelectShow(level, urlParams, callBackFun, front" +
"Data);\r\n            }\r\n        };\r\n\r\n    </script>\r\n");

});

// Top button bar. The bottom bar further down repeats the same buttons and the same detail check.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-" +
"button-list-right\">\r\n\r\n");

// This check runs on the server against the raw edtype. A missing edtype, which the client treats
// as add, still gets the save button.
if(edtype!="detail") { 
// The caption comes from saveBtnTitle, so it changes with add versus edit mode without a server
// round trip.
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-" +
"on:click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n               " +
"             </el-button>\r\n");
}
// Cancel always navigates back to the list. The form's ref name is what doSaveCore validates
// through $refs. Blur or Enter on the title field runs onAliasBlur, which fills Name from the
// title only while Name is still empty.
WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

 <div class=""zm-form-wrapper"">
              
<el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">


 <el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">

<el-tab-pane  name=""id_base"" label=""基本"">
                <el-form-item class=""form-group"" label=""标题"" prop=""Alias"">

                    <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur""  :d");

// Title and code inputs are disabled whenever the loaded record is flagged as system.
WriteLiteral("isabled=\'formData.IsSystem\' />\r\n\r\n                </el-form-item>\r\n<el-form-" +
"item class=\"form-group\"      label=\"标识code\"  prop=\"Name\">\r\n\r\n                    <e" +
"l-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control" +
" zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" :disabled=\'formData.IsSys" +
"tem\' />\r\n\r\n</el-form-item>\r\n\r\n               \r\n\r\n               \r\n  <el-form-item" +
" class=\"form-group\"  label=\"类型\" prop=\"ScriptType\">\r\n                    ");

// The extra attribute string passed to ElSelect carries the same system-record disable binding
// used on the text inputs.
Write(Html.ElSelect("id_ScriptType", QuanoTec.Util.PickListUtil.Sys_ConnectorType, "formData.ScriptType", "", "", false, ":disabled=\'formData.IsSystem\'"));

// The items guarded by notSupportFieldShow render only when that flag is truthy in the component.
WriteLiteral("\r\n                </el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\" v-if=\"no" +
"tSupportFieldShow\"  label=\"设计类型\" prop=\"SubType\">\r\n");

Write(Html.ElSelect("id_SubType", QuanoTec.Util.PickListUtil.ScriptCatagory, "formData.SubType"));

WriteLiteral("\t\t\t\t\t\r\n</el-form-item>\r\n\r\n <el-form-item class=\"form-group\" v-if=\"notSuppo" +
"rtFieldShow\"  label=\"角色终端\" prop=\"AppNO\">\r\n    ");

// AppNO options come from a ViewData string. The direct cast turns a missing entry into null and
// throws if the entry is not a string.
Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO"));

WriteLiteral("\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"not" +
"SupportFieldShow\" label=\"业务类别\" prop=\"Catagory\">\r\n\r\n    ");

// Category options are supplied the same way, from the CategoryStringList entry.
Write(Html.ElSelect("id_Catagory", (string)ViewData["CategoryStringList"], "formData.Catagory"));

WriteLiteral("\r\n\r\n</el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" lab" +
"el=\"使用baseUrl\" prop=\"UseBaseUrl\">\r\n                    ");

// ElNumSelect is used here so the stored value can be compared with 1 in the BaseUrl condition
// below.
Write(Html.ElNumSelect("id_UseBaseUrl", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.UseBaseUrl", "", "", " :disabled=\'formData.IsSystem\'"));

// The BaseUrl input appears only while UseBaseUrl loosely equals 1. The loose comparison means a
// string "1" from loaded data also shows it.
WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""formData.UseBaseUrl==1"" label=""baseUrl值"" prop=""BaseUrl"">
                    <el-input v-model=""formData.BaseUrl"" id=""id_BaseUrl"" type=""text"" placeholder=""请求url前面部分,如 http://xxx.com/xx"" class=""zm-form-input-control"" :disabled='formData.IsSystem' />
                </el-form-item>


                <el-form-item class=""form-group"" label=""系统连接器"" prop=""IsSystem"">
                    ");

// The system flag is always disabled and display only; no control on this page edits it.
Write(Html.ElNumSelect("id_IsSystem", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.IsSystem", "", "", " :disabled=\'true\'"));

// The view button shows only for a system record opened outside system mode. showSysConnector
// reopens the same billId with issys=true in detail mode, where the save buttons are hidden.
WriteLiteral("  <el-button v-if=\"formData.IsSystem&&!issys\" v-on:click=\"showSysConnector\">查看系" +
"统连接器</el-button>\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form" +
"-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"DebugInfo\" prop=\"DebugInf" +
"o\">\r\n                    <el-input v-model=\"formData.DebugInfo\" id=\"id_DebugInfo\" ty" +
"pe=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r" +
"\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=" +
"\"CurInfo\" prop=\"CurInfo\">\r\n                    <el-input v-model=\"formData.CurInfo\" " +
"id=\"id_CurInfo\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-" +
"form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFi" +
"eldShow\" label=\"CurScript\" prop=\"CurScript\">\r\n                    <el-input v-model" +
"=\"formData.CurScript\" id=\"id_CurScript\" type=\"text\" class=\"zm-form-input-control\" /" +
">\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el-form-item class=\"form-" +
"group\" v-if=\"notSupportFieldShow\" label=\"SelfScript\" prop=\"SelfScript\">\r\n            " +
"        <el-input v-model=\"formData.SelfScript\" id=\"id_SelfScript\" type=\"text\" class=\"" +
"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n\r\n                <el" +
"-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveType\" prop=\"Rese" +
"rveType\">\r\n                    <el-input v-model=\"formData.ReserveType\" id=\"id_ReserveTy" +
"pe\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r" +
"\n                <el-form-item class=\"form-group\"");

// The RNO label is written as a localized attribute value taken from the CultureTag lookup.
BeginWriteAttribute("label", "      label=\"", 30860, "\"", 30951, 1);
            WriteAttributeValue("", 30873, Lang.GetString(CultureTag, "_RNO"), 30873, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" cl" +
"ass=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group" +
"\"  v-if=\"notSupportFieldShow\"");

BeginWriteAttribute("label", "   label=\"", 31140, "\"", 31228, 1);
            WriteAttributeValue("", 31150, Lang.GetString(CultureTag, "_ACV"), 31150, 78, false);
EndWriteAttribute();
WriteLiteral("  prop=\"Acv\">\r\n\r\n");

// Acv is bound as a numeric Yes/No style select, while add mode seeds it with true.
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n                ");

            // The shared package partial writes its own form items inside the base tab, between
            // Acv and Remark.
            PartialView(new Shared_PackageCommon());

WriteLiteral("\r\n<el-form-item class=\"form-group\"");

BeginWriteAttribute("label", "      label=\"", 31452, "\"", 31546, 1);
            WriteAttributeValue("", 31465, Lang.GetString(CultureTag, "_Remark"), 31465, 81, false);
EndWriteAttribute();
// The script tabs appear only when isNotAdd. A new connector therefore has to be saved first, and
// the redirect to update mode exposes them. The action editor's custom debug operation calls
// execdebug. The auth editor is marked with method type httpAuth, which is the value
// rootShowHttpDialog uses to choose the auth dialog.
WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"" +
"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n\r\n</el-ta" +
"b-pane>\r\n\r\n            <el-tab-pane v-if=\"isNotAdd\" name=\"id_tab_ConnectorScript\" la" +
"bel=\"动作设置\">\r\n\r\n                <class-script-editor id=\'id_ConnectorScript\' ref" +
"=\'refConnectorScript\' v-model=\"formData.ConnectorScript\" v-bind:has-methods=\"true\"\r\n" +
"                                     v-bind:hide-tab=\"true\" v-bind:has-fields=\"false\"" +
" v-bind:has-props=\"false\"\r\n                                     method-type=\"httpRe" +
"quest\" v-bind:ext-data=\"formData\"\r\n                                     v-bind:fu" +
"ll-class=\"false\" v-bind:typekey=\"typeKey\" \r\n                subkey=\"ConnectorScript" +
"\" cusopname=\"execdebug\" cusoptxt=\"调试\" v-on:cusopclk=\"execdebug\" \r\n                cla" +
"ss=\'script-edit zm-form-script-control \'></class-script-editor>\r\n            </el-ta" +
"b-pane>\r\n\r\n<el-tab-pane v-if=\"isNotAdd\"  name=\"id_auth_script\" label=\"鉴权设置\">\r\n   " +
"             <class-script-editor id=\'id_AuthScript\' ref=\'refAuthScript\' v-model=\"fo" +
"rmData.AuthScript\" method-type=\"httpAuth\" v-bind:ext-data=\"formData\" v-bind:has-met" +
"hods=\"true\" v-bind:has-fields=\"false\" v-bind:has-props" +
"=\"false\" v-bind:full-class=\"false\" v-bind:typekey=\"typeKey\" subkey=\"Auth" +
"Script\" class=\'script-edit zm-form-script-control \'></class-script-editor>\r\n");

// The bulk replace row is written only when the server runs in debug mode. The check happens at
// render time, so other environments never receive the markup.
if (Global.AppEnvironment.IsDebug)
                { 
WriteLiteral(@"                    <el-row>
                        <el-col :span=""2"">将
                        </el-col>
                        <el-col :span=""2"">
                            <el-input size=""mini"" v-model=""replaceData.bstr"" type=""text"" />
                        </el-col>
                        <el-col :span=""2"">
                            替换为
                        </el-col>
                        <el-col :span=""2"">
                            <el-input size=""mini"" v-model=""replaceData.astr"" type=""text"" />
                        </el-col>
                        <el-col :span=""2"">
                            <el-button size=""mini"" class=""btn  do-cancel"" v-on:click=""doreplace"">
                                替换
                            </el-button>
                        </el-col>
                    </el-row>
");
}
// Global parameters are edited in the AttachScript field, shown only when notSupportFieldShow is
// truthy. The additional script tab, like the other script tabs, needs isNotAdd.
WriteLiteral(@"            </el-tab-pane>


            <el-tab-pane v-if=""notSupportFieldShow""  name=""id_add_script"" label=""全局参数"">


<el-form-item class=""form-group""     label-width=""0""  prop=""AttachScript"">
<script-editor id='id_ValueKey'  v-model=""formData.AttachScript""  class='script-edit zm-form-script-control script-edit-big'></script-editor>
</el-form-item> 






</el-tab-pane>


            <el-tab-pane v-if=""isNotAdd"" name=""id_script"" label=""附加脚本"">
    <el-form-item class=""form-group""     label-width=""0""  prop=""ScriptString"">
                    <class-script-editor id='id_ScriptString' ref='refScriptString' v-model=""formData.ScriptString"" v-bind:has-methods=""true"" v-bind:has-fields=""true"" v-bind:has-props=""true"" v-bind:full-class=""false"" v-bind:typekey=""typeKey"" subkey=""ScriptString"" cusopname=""execdebug"" cusoptxt=""调试"" v-on:cusopclk=""execdebug"" class='script-edit zm-form-script-control '></class-script-editor>
</el-form-item> 

<el-form-item class=""form-group""      label=""命名空间/包""  prop=""NamePackage"">
                    <name-package-editor id='id_InterName' ");

WriteLiteral("v-model=\"formData.NamePackage\" class=\'script-edit zm-form-script-control\' fie" +
"ld=\"fieldNamePackage\"></name-package-editor>\r\n</el-form-item>\r\n");

                // The native code editor is written only when Html.SupportNativeScript approves
                // the current ViewData. Otherwise NativeScript stays at whatever value was loaded
                // or seeded.
                if (Html.SupportNativeScript(ViewData))
                { 
WriteLiteral("                    <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"Nativ" +
"eScript\">\r\n                        <raw-code-editor id=\'id_NativeScript\' v-model=\"fo" +
"rmData.NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n                " +
"    </el-form-item>\r\n");

                }
// Closes the tabs and the form, then repeats the button bar at the bottom.
WriteLiteral(@"</el-tab-pane>

</el-tabs>
    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");

// Same server-side detail check as the top bar, applied to the bottom save button.
if(edtype!="detail") { 
WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-" +
"on:click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n               " +
"             </el-button>\r\n");
}
// Each dialog's visibility is bound to its Active field and its iframe to its Src field. Closing
// through before-close or Cancel only clears Active and never calls the stored callback. The debug
// dialog has the highest z-index, so it stacks above the others.
WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>



<el-dialog title=""网络http请求"" width=""96%"" :visible.sync=""httpRequestDlgActive"" :before-close=""httpRequestDlgClose"" :z-index=""1202"" center>
    <iframe :src=""httpRequestDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""httpRequestDlgOk"">确 定</el-button>
        <el-button v-on:click=""httpRequestDlgClose"">取 消</el-button>
    </span>
</el-dialog>
<el-dialog title=""Http调试"" width=""96%"" :visible.sync=""httpDebugDlgActive"" :before-close=""httpDebugDlgClose"" :z-index=""1502"" center>
    <iframe :src=""httpDebugDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-foote");

// The debug dialog's buttons go through httpDebugDlgOk, whose callback writes DebugInfo back into
// the form.
WriteLiteral(@"r"">
        <el-button type=""primary"" v-on:click=""httpDebugDlgOk"">确 定</el-button>
        <el-button v-on:click=""httpDebugDlgClose"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""http请求鉴权"" width=""96%"" :visible.sync=""httpAuthDlgActive"" :before-close=""httpAuthDlgClose"" :z-index=""1203"" center>
    <iframe :src=""httpAuthDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""httpAuthDlgOk"">确 定</el-button>
        <el-button v-on:click=""httpAuthDlgClose"">取 消</el-button>
    </span>
</el-dialog>


<el-dialog title=""子http请求鉴权"" width=""96%"" :visible.sync=""httpSubAuthDlgActive"" :before-close=""httpSubAuthDlgClose"" :z-index=""1302"" center>
    <iframe :src=""httpSubAuthDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""httpSubAuthDlgOk"">确 定</el-button>
        <el-button v-on:click=""httpSubAuthDlgClose"">取 消</el-button>
    </span>
</el-d");

// Sub request dialog shell; it is opened only through rootShowDialogWinByLevel.
WriteLiteral("ialog>\r\n\r\n<el-dialog title=\"子网络http请求\" width=\"96%\" :visible.sync=\"httpSubReq" +
"uestDlgActive\" :before-close=\"httpSubRequestDlgClose\" :z-index=\"1303\" center>\r\n    <i" +
"frame :src=\"httpSubRequestDlgSrc\" frameborder=\"0\" width=\"100%\" height=\"350px\"></ifra" +
"me>\r\n    <span slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button type=\"prim" +
"ary\" v-on:click=\"httpSubRequestDlgOk\">确 定</el-button>\r\n        <el-button v-on:cl" +
"ick=\"httpSubRequestDlgClose\">取 消</el-button>\r\n    </span>\r\n</el-dialog>\r\n");

        }
    }
}
