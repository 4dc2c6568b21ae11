/*
 * Renders the edit page for one settings record by writing HTML and an inline Vue script. The
 * server side reads the edit type, record id, culture tag, CSS path list and several pick lists
 * from ViewData. It then writes a Scripts section of stylesheet links, shared editor partials and
 * the mainVueObj options object, followed by a tabbed form bound to that object. On the client,
 * mounted either loads the record through zmutil.fillData or seeds a default formData. doSave
 * validates the form, serializes the OAuth rows, package functions and register settings back into
 * formData, and posts it with zmutil.doSave. Each card's selects stay disabled until its "manual"
 * flag is switched on, and switching it on needs a confirmation.
 */
using QuanoTec.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace QuanoTec.StartViews
{
    using Encoding = System.Text.Encoding;
    
    using QuanoTec.StartViews;
    
    
    using QuanoTec.Util;
    
    using System.Data;
    
    using System.Text;
    
    using System.Web;
    
    using QuanoTec.Sys.Resources;

    using System.Text.Json;
    
    
    
    using QuanoTec.Toolkit;
    
    /// <summary>
    /// The model type is object, so every input this view uses arrives through ViewData entries,
    /// not through a typed model.
    /// </summary>
    public class Setting_SettingEdit : RazorViewBase<object> {

    /// <summary>
    /// The page is produced in one pass: each WriteLiteral and Write call appends output in order,
    /// so moving a call moves its markup. Client-side bindings in the markup depend on names
    /// declared in the Scripts section.
    /// </summary>
    public override async System.Threading.Tasks.Task ExecuteAsync()
    {

            // Both values are read with "as string", so a missing or non-string entry becomes
            // null. A null edtype is not equal to "detail", so the save buttons still render, and
            // the script turns it into "add".
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;

    // The page title is built from the edit type plus a fixed caption, so add, edit and detail
    // pages get different titles from the same helper.
    ViewData["Title"] =Html.MakeTitleByEditType(edtype,"角色终端");
    ViewData["MenuKey"] ="Setting";
    // Relative layout path: the management layout wraps this output and receives the Scripts
    // section defined below.
    Layout = "../Shared/_Manage.cshtml";
    // CultureTag selects the language for the Lang.GetString lookups that label the Title and
    // Remark fields and their length messages.
    string CultureTag = ViewData["CultureTag"] as string;



    // pathNames must be present. The foreach in the Scripts section iterates it directly, so a
    // missing entry would throw while the section is written.
    List<string> pathNames = ViewData["pathNames"] as List<string>;

WriteLiteral("\r\n");

// Everything written inside this lambda forms the "Scripts" section rather than the page body. The
// stylesheet links, the editor partials and the mainVueObj script are all emitted together there.
DefineSection("Scripts",async() => {

WriteLiteral("\r\n\r\n");

            // One stylesheet link is written per path name, in list order. For example, a path
            // "setting" yields href "/css/setting.css". An empty list writes no links.
            foreach (string path in pathNames) {

WriteLiteral("        <link href=\"/css/");

                       Write(path);

WriteLiteral(".css\" rel=\"stylesheet\" type=\"text/css\" />\r\n");

            }

WriteLiteral("\r\n");

       // The script, flow and class editor partials come first in the section. The markup below
       // uses custom tags such as script-editor and class-script-editor, and those must exist
       // before ManageVue mounts the page.
       PartialView(new Shared_ScriptEditor());

WriteLiteral("\r\n");

       PartialView(new Shared_FlowEditor());

WriteLiteral("\r\n\r\n");

       PartialView(new Shared_ClassEditor());

WriteLiteral("\r\n\r\n    ");

// These partials are written ahead of the inline script. That script calls
// ThirdOauthEditorScriptManageVue, PackageCommon and ManageVue, and the form uses
// name-package-editor, raw-code-editor and package-fun-editor.
PartialView(new Shared_ThirdOauthEditorScript());

WriteLiteral("\r\n    ");

PartialView(new Shared_PackageCommonScript());

WriteLiteral("\r\n    ");

PartialView(new Shared_NamePackageEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_RawCodeEditor());

WriteLiteral("\r\n    ");

PartialView(new Shared_PackageFunEditor());

// The font, resource and link dialog objects each carry a distinct key. frameReady and
// frameReturnData route by that key, so a call with key 3 stores its window or data on
// resourceDlgData, and any other key is ignored. fontDlgOk and resourceDlgOk later read dlgWindow
// and dlgRetData from these objects, so they depend on these globals having been called first. The
// same keys travel as the popupID parameter in the dialog iframe URLs.
WriteLiteral(@"
		<style type=""text/css"">
        .left-value-box, .right-value-box {
            display: flex;
            flex-direction: row;
        }

        .right-value-box-input {
            width: 193px;
        }

    </style>
    <script type=""text/javascript"">

        var fontDlgData = {
            key: 2
        };

        var resourceDlgData = {
            key: 3
        };


        var linkDlgData = {
            key: 5
        };


        window.frameReady = function (key, window) {
            if (key == fontDlgData.key) {
                fontDlgData.dlgWindow = window;
            }
            else if (key == resourceDlgData.key) {
                resourceDlgData.dlgWindow = window;
            }
            else if (key == linkDlgData.key) {
                linkDlgData.dlgWindow = window;
            }
        };
        window.frameReturnData = function (key, data) {
            if (key == fontDlgData.key) {
                fontDlgData.dlgRetData = data;
            }
            else if (key == resourceDlgData.key) {
                resourceDlgData.dlgRetData = data;
            }
            else if (key == linkDlgData.key) {
                linkDlgData.dlgRetData");
// The data() function returns fresh state per Vue instance. Several server values are spliced into
// it directly as JavaScript literals, so each must render as a valid expression or the whole
// script fails to parse.
WriteLiteral(@" = data;
            }
        };

var mainVueObj={
  data() {
    return {
             plSetConnectorList: ");

      // PlSetConnectorList must be a String[,] or null for this cast. The helper's output is
      // inserted unescaped as the value of plSetConnectorList.
      Write(Html.Raw(Html.GetDataValueLabelList((String[,])ViewData["PlSetConnectorList"])));

WriteLiteral(",\r\n\t\t\t edtype:\"");

             // A null or empty edtype becomes "add". This one string drives mounted (load versus
             // defaults), renameMsg, the disabled state of the Name input and doSave's choice
             // between reloading and returning to the list.
             Write(string.IsNullOrEmpty(edtype)?"add":edtype);

WriteLiteral("\",\r\n         billId:\"");

            // billId is empty when adding. doSave copies it into data.SNO, addFunctionCore sends
            // it as appno, and the package-fun-editor receives it as parentid.
            Write(string.IsNullOrEmpty(id)?"":id);

WriteLiteral("\",\r\n                    packageFunConfig: ");

                          // The packageFunConfig entry is written raw as the pfcfg property for
                          // package-fun-editor, so it must already hold JSON or another JavaScript
                          // literal.
                          Write(Html.Raw(ViewData["packageFunConfig"]));

// ftypes gives the package-fun-editor five groups, each pairing an stype with an ftype and
// starting with an empty items list. Every manual* flag starts false, so every select guarded by
// ":disabled='!manualX'" is locked when the page opens.
WriteLiteral(@",
                    ftypes: [ {
                        title: ""控制器脚本"",
                        stype: ""ServerScriptMethods"",
                        ftype: ""ScriptMethods"",
                        items: []
                    }, {
                        title: ""工作流脚本"",
                        stype: ""ServerClassMethods"",
                        ftype: ""ScriptMethods"",
                        items: []
                    }, {
                        title: ""切入操作开始"",
                        stype: ""ServerCutInStartScript"",
                        ftype: ""ScriptFlow"",
                        items: []
                    }, {
                        title: ""后台切入操作"",
                        stype: ""ServerCutInScript"",
                        ftype: ""ScriptFlow"",
                        items: []
                    }, {
                        title: ""切入操作结束"",
                        stype: ""ServerCutInEndScript"",
                        ftype: ""ScriptFlow"",
                        items: []
                    }
                    ],
         preId:""id_"",
         manualDepartment:false,
          manualRole:false,
           manualFlow:false,
                    manualSy");
// The dialog fields hold the state shared between a "show" method and its matching "Ok" method.
// registerConfigSetIndex stays -1 until doRegisterConfigAddSet sets it. registerConfigListEdit
// stays false until queryRegisterConfig returns rows, and checkSaveRegisterConfig rewrites
// RegisterConfig only while it is true.
WriteLiteral(@"nAddressBook: false,
            manualMessage:false,
            manualUser:false,
                    manualRegister: false,
                    manualUserInAccount: false,
                    manualPointApp: false,
                    manualBillCodeType: false,
                    manualSysParam: false,
            messageTableCols:[],
                    thirdOauths: [],
                    curTabEditType: """",
                    fontDlgSrc: """",
                    fontDlgActive: false,
                    curTabEditIndex: 0,
                    resourceDlgSrc: """",
                    resourceDlgActive: false,
                    curTabIconkey: 'icon',
             departUserTableCols:[],
                    AccountTableCols: [],
                    registerConfigIsAdd:false,
                    dialogRegisterConfigVisible: false,
                    registerConfigSetIndex:-1,
                    registerConfigDataList: [],
                    registerConfigAddTable:"""",
                    registerConfigListEdit:false,
                    registerConfigList: ");
// formRules keys must match the prop attributes on the el-form-items. Name is required, passes
// zmutil.keyStrValidator and is limited to 50 characters. Title is required and limited to 100.
// Remark is optional but limited to 1800. All of them are checked on blur and again by validate in
// doSave.
WriteLiteral(@"[],
		 formData:{},
                   

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'App名称(Code) 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'App英文名称(Code) 长度不能大于50' }],
					Title:[{ required: true, trigger: 'blur', message:'App标题不能为空' },
                    { trigger: 'blur', max:100, message:'");

                                                    // The localized Title label is spliced into the
                                                    // JavaScript string literal of the length message,
                                                    // so the message follows CultureTag.
                                                    Write(Lang.GetString(CultureTag, "_System_Title"));

WriteLiteral(@" 长度不能大于100' }]

                    ,
                    					Remark:[{ trigger: 'blur', max:1800, message:'");

                                                                        // The Remark length message uses the localized
                                                                        // Remark label, the same key that labels the Remark
                                                                        // field in the base tab.
                                                                        Write(Lang.GetString(CultureTag, "_Remark"));

// activeTabName must equal the name of an el-tab-pane; "id_base" opens the base tab first. typeKey
// is the first argument of every zmutil.getJson, doSave and fillData call here, and it is also
// passed to the script editors as typekey.
WriteLiteral(@" 长度不能大于1800' }]
                                    
                                    },
 activeTabName :""id_base"",

         typeKey:""SysSetting""



    }

            }, computed: {
                //stype: stype,//来源类型  flow   bc   design
                rtypeOptionData: function () {
                    var that = this;
                    var rtypeOptionData = [
                        {
                            key: ""none"",
                            label: ""不处理""
                        }, {
                            key: ""default"",
                            label: ""默认处理""
                        }, {
                            key: ""const"",
                            label: ""常量值""
                        }, {
                            key: ""var"",
                            label: ""变量值""
                        }
                    ];
                    return rtypeOptionData;
                },
                rtypeIsInput() {
                    var that = this;
                    return function (row, index) {
                        return row[""CustomField""] == ""const"" || row[""CustomF");
// rtypeOptionData feeds the value-type select in the register dialog. rtypeIsInput returns a
// function so the template can test each row: the value input appears only for "const" or "var".
// pointAppSubShow reveals the category, type and level rows when manual editing is on or
// HasPointApp is above 0. renameMsg gives the Name tooltip text, which differs between add and
// other edit types.
WriteLiteral(@"ield""] == ""var"";
                    };
                },
                pointAppSubShow: function () {
                            var that = this;
                            return that.manualPointApp || that.formData.HasPointApp > 0;
                },
                renameMsg: function () {
                    var that = this;
                    if (that.edtype != ""add"") {
                        return ""不能在此处修改名称，如需修改，请到客户端 实用工具-》改名 里面进行修改"";
                    }
                    else {
                        return ""如果想后续对该名称进行修改，名称不能太简单，不能是系统关键词"";
                    }
                },
                tabImageIconSrc() {
                    var that = this;
                    return function (row, iconkey) {
                        var that = this;
                        return row[iconkey];
                    };
                },
                tabClassIconFile() {
                    var that = this;
                    return function (row) {
  ");
// tabClassIconFile builds a class list for an OAuth row. It always starts with "spanIconFile" and
// adds fontname and iconfont only when they are non-empty; for fontname "f" and an empty iconfont
// it returns ["spanIconFile","f"]. fontDlgOk writes those two keys. mounted loads the record for
// any edit type other than "add". For "add" it passes a full default record through
// setPackageDataCommon and keeps the returned object as formData.
WriteLiteral(@"                      var that = this;
                        var clsArray = [];
                        clsArray.push(""spanIconFile"");
                        if (row.fontname) {
                            clsArray.push(row.fontname);
                        }
                        if (row.iconfont) {
                            clsArray.push(row.iconfont);
                        }
                        return clsArray;
                    };
                },
            },


						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                    this.formData = that.setPackageDataCommon({
    ""Acv"": true,
    ""Name"": """",
    ""RNO"": 0,
    ""SupportFun"": 1,
    ""MasterNO"": """",
    ""SysLevel"":""Common"",
    ""AppScript"": """",
    ""AppStyle"": """",
    ""FlowPackage"": """",
    ""AfterLogout"": """",
    ""AfterLogin"": """",
    ""SysDomain"": """",
     ""Remark"": """",
                        ""NativeScript"": """",
    ""ControllerScript"": """",
    ""IgnoreName"": false,
    ""NamePac");
// The defaults list every field the form binds, so each v-model has a key from the start. "Has*"
// flags driven by Sys_Bool lists are booleans tested for truth. Count-style flags driven by
// Sys_YesNo lists are numbers compared with >0 or <1 in the markup.
WriteLiteral(@"kage"": """",
    ""Title"": """",
     ""UserPickSno"": """",
    ""HasRole"":false,
    ""RolePickSno"" : """",
    ""RoleUserColSno"": """",
    ""HasDepartment"": false,
    ""DepartmentPickSno"": """",
    ""DepartUserColSno"": """",

      ""HasUser"": false,
    ""MessageFuserColSno"": """",
    ""MessageRuserColSno"": """",
                        ""HasSynAddressBook"": false,
                        ""ThirdOauthConfigs"": '',
                        ""SynAddressBookScript"": '',
                        ""IsType"": 0,
                        ""ReserveStr"": '',
                        ""CurInfo"": '',
                        ""CurScript"": '',
                        ""SelfScript"": '',
                        ""ReserveType"": 0,
                        ""DefaultType"": 0,
                        ""ReserveSno"": ''");
// SysLevel defaults to "Common", which is one of the two levels that show the AppKey field.
// KeyType "IntIdentity" and GenerateType "Inherit" are the initial choices a new record carries.
WriteLiteral(@",
    ""HasMessage"":false,
    ""MessageTableSno"": """",
    ""HasFlow"":false,
    ""FlowScript"": """",
    ""WfInstanceListColSno"": """",
    ""WfCatePickSno"": """",
    ""WfFormFlowPageSno"": """",
    ""IntType"": 0,
    ""AppKey"": """",
     ""KeyType"": ""IntIdentity"",
    ""GenerateType"": ""Inherit"",
                        ""RoleAuthRef"": '',
                        ""UserInAccount"": 0,
                        ""AccountIsUserRef"": '',
                        ""AccountUserRef"": '',
                        ""HasPointApp"": 0,
                        ""PointAppRef"": '',
                        ""HasBillCodeType"": 0,
                        ""BillCodeRef"": '',
                        ""SerialNumberRef"": '',
                        ""MainSettingType"": 0,
                        ""SysParamType"": 0,
                        ""SysParamNo"": '',
                        ""ComplicatedType"": 0,
                        ""TypeDataType"": 0,
                        ""CategoryDataType"": 0,
                        ""LevelDataType"": 0,
      ");
// RegisterConfig and ThirdOauthConfigs start as empty strings. setCtrStatus and
// queryRegisterConfig parse them only when they contain "}" past the first character, so an empty
// value leaves thirdOauths and the register list empty instead of failing to parse.
WriteLiteral(@"                  ""TypeDataNo"": '',
                        ""CategoryDataNo"": '',
                        ""LevelDataNo"": '',
                        ""UcHomeType"": 0,
                        ""ModifyPwdType"": 0,
                        ""RegisterType"": 0,
                        ""RegisterConfig"": '',
                        ""RegisterScript"": '',
                        ""LoginCacheType"": 0,
                        ""LoginCacheConfig"": '',
                        ""LoginCacheScript"": ''
  }); 
				that.setCtrStatus();
			}




			

						}
						,
					

			

		methods: {

                onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {

                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = zmutil.firstLower(retObj.Name);
                        });
                    }
                }
                ,
                resourceDlgSelectShow: function (etype, row, index, iconkey) {
                var that = this;
                    that.curTabEditType = etype;
                that.curTabEditIndex = index;
                that.curTabIconkey = iconkey;
                that.resourceDlgSrc = ""/ConfigTime/Resource.aspx?popupID="" + resourceDlgData.key + ""&muti=0&type=image"";
        ");
WriteLiteral(@"        that.resourceDlgActive = true;

            }
            ,
            resourceDlgClose: function () {
                var that = this;
                that.resourceDlgActive = false;
            }
            ,
            resourceDlgOk: function () {
                var that = this;
                var childWin = resourceDlgData.dlgWindow;
                if (childWin.saveIsOk) {
                    if (childWin.saveIsOk()) {

                        var callbackData = resourceDlgData.dlgRetData;
                        if (callbackData && callbackData.length > 0) {
                            var t = callbackData[0];
                            console.log(t);
                            //obj.title.lpid = t.fileId;
                            //obj.title.lp = t.filePath;
                            //obj.title.lw = t.fileWidth;
                            //obj.title.lh = t.fileHeight;

                                that.thirdOauths[that.curTabEditIndex][that.curTabIconkey] = t.fil");
// resourceDlgOk requires frameReady to have stored the dialog window, and saves only when that
// window's saveIsOk exists and returns true. It takes the first returned item and writes its
// filePath into the thirdOauths row and key recorded by resourceDlgSelectShow. The dialog closes
// only on that success path; otherwise it stays open.
WriteLiteral(@"ePath;
                            console.log(t.filePath);
                        }
                        that.resourceDlgClose();
                     }
                    }
                },
                fontDlgSelectShow: function (etype, row, index) {
                    var that = this;
                    that.curTabEditType = etype;
                    that.curTabEditIndex = index;
                    that.fontDlgSrc = ""/ConfigTime/IconSelect.aspx?popupID="" + fontDlgData.key + ""&language=html&fromp=menu"";
                    that.fontDlgActive = true;

                }
                ,
                fontDlgClose: function () {
                    var that = this;
                    that.fontDlgActive = false;
                }
                ,
                fontDlgOk: function () {

                    var that = this;
                    var childWin = fontDlgData.dlgWindow;
                    if (childWin.saveIsOk) {
                        if (childWin.saveIsOk()) {

                            var fdata = fontDlgData.dlgRet");
// fontDlgOk copies fontName, cls and ucode from the returned data into the fontname, iconfont and
// iconunicode keys of the selected thirdOauths row. tabClassIconFile reads those same keys, and
// doSave serializes them into ThirdOauthConfigs.
WriteLiteral(@"Data;
                            console.log(fdata);

                            that.thirdOauths[that.curTabEditIndex][""fontname""] = fdata.fontName;
                            that.thirdOauths[that.curTabEditIndex][""iconfont""] = fdata.cls;
                            that.thirdOauths[that.curTabEditIndex][""iconunicode""] = fdata.ucode;

                            that.fontDlgClose();
                        }
                    }

                }
                ,
            manualClick: function(callback) {
                var that = this;
                this.$confirm('手动编辑需要清楚表结构关系, 是否继续?', '提示', {
                    confirmButtonText: '是',
                    cancelButtonText: '否',
                    type: 'warning'
                }).then(() => {
                    callback();
                }).catch(() => {
                    console.log(""不再继续编辑"");
                });
            },
            manualDepartmentClick: function() {
                var that=this;
                if (that.manualDepartment) {//已经在编辑
                    that.manualDepartment = false;
                }
                else");
// Every manual*Click follows one pattern. Turning a flag off happens at once. Turning it on goes
// through manualClick, which runs the callback only when the user confirms; cancelling leaves the
// flag false and the selects locked.
WriteLiteral(@" {
                    that.manualClick(function() {
                        that.manualDepartment = true;
                    });
                }
            },
            manualRoleClick: function() {
                var that=this;
                if (that.manualRole) {//已经在编辑
                    that.manualRole = false;
                }
                else {
                    that.manualClick(function() {
                        that.manualRole = true;
                    });
                }
            },
               manualFlowClick: function() {
                var that=this;
                if (that.manualFlow) {//已经在编辑
                    that.manualFlow = false;
                }
                else {
                    that.manualClick(function() {
                        that.manualFlow = true;
                    });
                }
            },
                manualSynAddressBookClick: function () {
                    var that = this;
                    if (that.manualSynAdd");
WriteLiteral(@"ressBook) {//已经在编辑
                        that.manualSynAddressBook = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualSynAddressBook = true;
                        });
                    }
                },
              manualMessageClick: function() {
                var that=this;
                if (that.manualMessage) {//已经在编辑
                    that.manualMessage = false;
                }
                else {
                    that.manualClick(function() {
                        that.manualMessage = true;
                    });
                }
            },
              manualUserClick: function() {
                var that=this;
                if (that.manualUser) {//已经在编辑
                    that.manualUser = false;
                }
                else {
                    that.manualClick(function() {
                        that.manualUser = true;
                    });
                }
            },
                manualRegisterClick: function () {
                    var that = this;
                    if (that.manualRegister) {//已经在编辑
                        that.manualRegister = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.queryRegisterConfig();
                            that.manualRegister = true");
// manualRegisterClick also runs queryRegisterConfig inside the confirmed callback, before the flag
// is set. The register table is then filled from the server rather than from the raw
// RegisterConfig string.
WriteLiteral(@";
                        });
                    }
                },
                manualUserInAccountClick: function () {
                    var that = this;
                    if (that.manualUserInAccount) {//已经在编辑
                        that.manualUserInAccount = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualUserInAccount = true;
                        });
                    }
                },
                manualPointAppClick: function () {
                    var that = this;
                    if (that.manualPointApp) {//已经在编辑
                        that.manualPointApp = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualPointApp = true;
                        });
                    }
                },
                manualBillCodeTypeClick: function () {
                    var that = this;
                    if (that.manualBillCodeType) {//已经在编辑
                        that.manualBillCodeType = false;");
// The delete actions send formData.SNO to the server under typeKey, then alert and reload the
// page. Any unsaved changes in the form are discarded.
WriteLiteral(@"
                    }
                    else {
                        that.manualClick(function () {
                            that.manualBillCodeType = true;
                        });
                    }
                },
                manualSysParamClick: function () {
                    var that = this;
                    if (that.manualSysParam) {//已经在编辑
                        that.manualSysParam = false;
                    }
                    else {
                        that.manualClick(function () {
                            that.manualSysParam = true;
                        });
                    }
                },
            deleteWorkFlow: function() {
                var that=this;
                   zmutil.getJson(that.typeKey, ""deleteWorkFlow"", {
                    id: that.formData.SNO
                }, function(rdata) {
                      console.log(rdata);
                       alert(""删除成功！"");
                       location.reload();
                });
            },
                deleteBillCode: function () {
                    var that = this;
                    zmutil.getJson(that.typeKey, ""deleteBillCode"", {
                        id: that.formData.SNO
  ");
// addFunctionCore leaves this page for AddFunction.aspx. addRole, for example, produces
// "AddFunction.aspx?funtype=Role&appno=" followed by billId and "&ccapp=0". On an unsaved new
// record, billId and therefore appno are empty.
WriteLiteral(@"                  }, function (rdata) {
                        console.log(rdata);
                        alert(""删除成功！"");
                        location.reload();
                    });
                },
                deleteSysParam: function () {
                    var that = this;
                    zmutil.getJson(that.typeKey, ""deleteSysParam"", {
                        id: that.formData.SNO
                    }, function (rdata) {
                        console.log(rdata);
                        alert(""删除成功！"");
                        location.reload();
                    });
                },
                addFunctionCore: function (funtype, canChangeApp) {
                    var that = this;
                    location.href = ""AddFunction.aspx?funtype="" + funtype + ""&appno="" + that.billId + ""&ccapp="" + canChangeApp;
                },
            addFunction: function(funtype) {
                var that=this;
                    that.addFunctionCore(funtype,0);
            },
             addRole: function() {
                 var that=this;
                 that.addFunction(""Role"");
            },
                addSysParam: function () {
                    var that = this;
                    that.addFunction(""SysParam"");
                },
                addBillCodeType: f");
// addWorkSynAddressBook only shows a notice and does not navigate; the integration rows are edited
// in place through the OAuth editor. doCancel always returns to Setting.aspx.
WriteLiteral(@"unction () {
                    var that = this;
                    that.addFunction(""BillCodeType"");
                },
             addWorkFlow: function() {
                var that=this;
                    that.addFunction(""WorkFlow"");
            },
                addWorkSynAddressBook: function () {
                    var that = this;
                    alert(""需要到连接器里面开通钉钉/企业微信/飞书相关连接器 然后添加在这里即可"");
                    //that.addFunction(""WorkFlow"");
                },
            addDepartment: function() {
                var that=this;
              that.addFunction(""Department"");
            },
             addMessage: function() {
                var that=this;
                    that.addFunction(""Message"");
             },
			 doCancel:function(){
				var that=this;
            location.href=""Setting.aspx"";
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {

                            if(!that.checkSavethirdOauths())
                            {
                                return false
                            }
                            that.formData.ThirdOauthConfigs = JSON.stringify(that.thirdOauths);
                this.loading = true;
                var data=that.formData;
                data[""SNO""]=that.billId;

            if (that.$refs.packageFun && that.$refs.packageFun.saveToData) {
                if (!that.$refs.packageFun.saveToData(data)) {
                    return false;");
// doSave runs its steps in this order: form validation, checkSavethirdOauths, serializing
// thirdOauths into ThirdOauthConfigs, setting SNO, packageFun.saveToData, checkSaveRegisterConfig,
// then zmutil.doSave. Any step returning false stops the save before the request. data is the same
// object as formData, so every write here also changes the bound form. After saving, an edit
// reloads the page and an add returns to the list.
WriteLiteral(@"
                }
            }
                            if (!that.checkSaveRegisterConfig()) {
                                return false
                            }
                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCancel();
                    }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
                    if (that.formData.ThirdOauthConfigs && that.formData.ThirdOauthConfigs.indexOf('}')>0) {
                        that.thirdOauths = JSON.parse(that.formData.ThirdOauthConfigs);
                    }
         }
            , 
            
            messageTableChanged: function(val) {
                var that=this;
                console.log(val);
                if (!val) {
                    return;
                }
                  zmutil.getJson(""SysSetTable"", ""getData"", { id: val }, function (objData) {
                     
                      console.log(objData);

                      that.messageTableCols = objData.Columns;

               
                 });
            }
,
            departUserTableChanged: function(val) {
                var that=this;
                console.log(val);
                if (!val) {
                    return;
                }
                  zmutil.getJson(""SysSetTable"", ""getDataByCol"", { id: val }, function (objData) {
                     
                      console.log(objData");
// setCtrStatus parses ThirdOauthConfigs only when it contains "}" after the first character. "[]"
// leaves thirdOauths unchanged, while '[{"k":1}]' replaces it. The *TableChanged handlers ignore
// an empty value and otherwise load the column list for the chosen id. messageTableChanged uses
// getData, while departUserTableChanged and accountTableChanged use getDataByCol.
WriteLiteral(@");

                      that.departUserTableCols = objData.Columns;

               
                 });
            }
,
                accountTableChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (!val) {
                        return;
                    }
                    zmutil.getJson(""SysSetTable"", ""getDataByCol"", { id: val }, function (objData) {

                        console.log(objData);
                        that.AccountTableCols = objData.Columns;

                    });
                },
                checkSaveRegisterConfig: function () {
                    var that = this;
                    if (that.registerConfigListEdit) {
                        if (that.formData.RegisterType == 1) {
                            var RegisterConfig = that.formData.RegisterConfig;
                            var listRegisterConfig = that.registerConfigList;
                            var saveListRegisterConfig = [];
                            for (var item of listRegisterConfig) {
                                var saveCfg = {
                ");
// checkSaveRegisterConfig acts only after queryRegisterConfig has set registerConfigListEdit. When
// RegisterType == 1, each table becomes {sno, sys, cols}, and cols keeps only columns whose
// CustomField is set and is not "default". A column with "const" and GroupName "x" saves as {sno,
// rtype:"const", rval:"x"}, while "none" is kept and "default" is dropped.
WriteLiteral(@"                    sno: item.SNO,
                                    sys: item.IsSystem,
                                    cols: []
                                };
                                for (var col of item.ColumnList) {
                                    if (col.CustomField && col.CustomField != ""default"") {
                                        saveCfg.cols.push({
                                            sno: col.SNO,
                                            rtype: col.CustomField,
                                            rval: col.GroupName
                                        });
                                    }
                                }
                                saveListRegisterConfig.push(saveCfg);
                            }
                            console.log(saveListRegisterConfig);
                            that.formData.RegisterConfig = JSON.stringify(saveListRegisterConfig);
                            return true;
                        }
                        else {
                            that.formData.RegisterConfi");
// When registration is turned off, RegisterConfig is cleared. checkSaveRegisterConfig returns true
// on every path, so it never stops doSave. queryRegisterConfig sends the current SysLevel,
// UserPickSno and PointAppRef together with the parsed saved list. Only a non-empty reply replaces
// registerConfigList and turns on list editing.
WriteLiteral(@"g = """";
                        }
                    }
                    return true;
                }
                ,
                queryRegisterConfig: function () {
                    var that = this;
                    var RegisterConfig = that.formData.RegisterConfig;
                    var listRegisterConfig = [];
                    if (RegisterConfig.indexOf('}') > 0) {
                        listRegisterConfig = JSON.parse(RegisterConfig);
                    }
                    zmutil.postJson(that.typeKey, ""queryRegisterConfig"", {
                        SysLevel: that.formData.SysLevel,
                        UserPickSno: that.formData.UserPickSno,
                        PointAppRef: that.formData.PointAppRef
                    }, listRegisterConfig, function (rdata) {
                        console.log(rdata);
                        if (rdata && rdata.length > 0) {
                            that.registerConfigListEdit = true;
                            that.registerConfigList = rdata;
                        }
                    });
                },
                doRegisterConfigAddDelete: function (row, index) {
                    var that = this;
                    that.registerConfigList.splice(index, 1");
// dialogRegisterConfigOk writes the edited column list back to the row at registerConfigSetIndex.
// doRegisterConfigAddSet deep-clones the row first, so edits made in the dialog change nothing if
// it is closed without OK.
WriteLiteral(@");
                },
                dialogRegisterConfigClose: function () {
                    var that = this;
                    that.dialogRegisterConfigVisible = false;
                }
                ,
                dialogRegisterConfigOk: function () {
                    var that = this;
                    if (!that.registerConfigDataList) {
                        alert(""最少选择一条数据！"");
                        return;
                    }
                    that.registerConfigList[that.registerConfigSetIndex].ColumnList = that.registerConfigDataList;
                    that.dialogRegisterConfigVisible = false;
                },
                doRegisterConfigAddSet: function (row, index) {
                    var that = this;
                    var cloneData= zmutil.deepClone(row);
                    that.registerConfigSetIndex = index;
                    that.registerConfigDataList = cloneData.ColumnList;
                    that.dialogRegisterConfigVisible = true;
                },
                doRegisterConfigAdd: function () {
                    var that = this;
                    that.registerConfigIsAdd=true;
                },
                registerCon");
// registerConfigAddConfirm rejects an empty choice and any table whose SNO is already in
// registerConfigList. Otherwise it fetches that table's setup with queryRegisterConfigOne and
// appends it, so each table appears at most once when added this way.
WriteLiteral(@"figAddConfirm: function () {
                    var that = this;
                    var registerConfigList = that.registerConfigList;
                    var registerConfigAddTable = that.registerConfigAddTable;
                    if (!registerConfigAddTable) { 
                        that.$message(""需要先选择要添加的表"");
                        return;
                    }
                    for (var item of registerConfigList) {
                        if (item.SNO == registerConfigAddTable) {
                            that.$message(""选择了列表中已经存在的表"");
                            return;
                        }
                    }
                    zmutil.getJson(that.typeKey, ""queryRegisterConfigOne"", { id: registerConfigAddTable }, function (objData) {
                        console.log(objData);
                        that.registerConfigList.push(objData);
                    });
                },

         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;

                that.messageTableChanged(that.");
// fillData replaces formData with the loaded object, then refreshes the message and department
// column lists so their selects show the saved values. It then loads PackageFuns into the package
// editor and parses the OAuth rows. ThirdOauthEditorScriptManageVue receives mainVueObj first, and
// PackageCommon's return value is what ManageVue mounts.
WriteLiteral(@"formData.MessageTableSno);

                that.departUserTableChanged(that.formData.DepartUserColSno);


                       // that.accountTableChanged(that.formData.DepartUserColSno);
                if (that.$refs.packageFun && that.$refs.packageFun.loadData) {
                    that.$refs.packageFun.loadData(obj.PackageFuns);
                }
				that.setCtrStatus();
            });
        }

  }
};
        ThirdOauthEditorScriptManageVue(mainVueObj);
        ManageVue(PackageCommon(mainVueObj)); 

    </script>
");
}

            );

// The top button bar duplicates the bottom one; both buttons call the same doSave and doCancel.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button" +
"-list-right\">\r\n\r\n");

           // The save button is omitted only for the exact edit type "detail". Cancel is always
           // written.
           if (edtype != "detail") {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n       " +
"                     </el-button>\r\n");

            }

// ref="formData" is the handle doSave validates through, and :rules binds formRules. The Name
// input is disabled for every edit type except "add", matching renameMsg. AppKey is shown only
// when SysLevel is "Common" or "Leaf".
WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCan" +
"cel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n     " +
"              </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div cl" +
"ass=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"for" +
"mData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-tabs clas" +
"s=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n    \r\n    <el-tab-pane  name=\"id_base\" " +
"label=\"基本\">\r\n\r\n        <el-form-item class=\"form-group\"      label=\"App标题\"  pr" +
"op=\"Title\">\r\n\r\n                    <el-input v-model=\"formData.Title\" id=\"id_Ti" +
"tle\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" place" +
"holder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAlias" +
"Blur\" />\r\n\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label=\"名" +
"称(Code)\"  prop=\"Name\">\r\n                    <template slot=\"label\">\r\n      " +
"                  <span>\r\n                            名称(Code)\r\n           " +
"               <el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\r\n       " +
"                         <i class=\"el-icon-question\"></i>\r\n                   " +
"             <div slot=\"content\">\r\n                                    <p>{{r" +
"enameMsg}}</p>\r\n                                </div>\r\n                      " +
"      </el-tooltip>\r\n                        </span>\r\n                    </t" +
"emplate>\r\n                    <el-input v-model=\"formData.Name\" id=\"id_Name\" t" +
"ype=\"text\" :disabled=\"edtype!=\'add\'\" class=\"zm-form-input-control zm-form-input" +
"-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item>\r\n\r\n\r\n\r\n<el-fo" +
"rm-item class=\"form-group\"      label=\"忽略名称\"  prop=\"IgnoreName\">\r\n\r\n");

       // ElNumSelect takes the element id, a pick list, the v-model path, two further arguments
       // and a final string of extra attributes. IgnoreName uses the Sys_Bool list, like the other
       // boolean flags.
       Write(Html.ElNumSelect("id_IgnoreName",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.IgnoreName",null,null,""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label" +
"=\"默认页面类型\"  prop=\"GenerateType\">\r\n\r\n");

       Write(Html.ElSelect("id_GenerateType",QuanoTec.Util.PickListUtil.GenerateType,"formData.GenerateType",null,null,false,""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label" +
"=\"默认母板\"  prop=\"MasterNO\">\r\n\r\n");

       // MasterNO's options come from a string in ViewData, unlike the String[,] pick lists used
       // elsewhere.
       Write(Html.ElSelect("id_MasterNO",(String)ViewData["MasterDataValueString"],"formData.MasterNO",null,null,""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label" +
"=\"支持按钮权限\"  prop=\"SupportFun\">\r\n\r\n");

       // SupportFun uses the Sys_YesNo list, and a new record starts at 1.
       Write(Html.ElNumSelect("id_SupportFun",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.SupportFun",null,null,""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"      label" +
"=\"终端级别\"  prop=\"SysLevel\">\r\n\r\n");

       // The SysLevel value chosen here decides whether the AppKey field just below is shown.
       Write(Html.ElSelect("id_SysLevel",QuanoTec.Util.PickListUtil.ProjectLevelType,"formData.SysLevel",null,null,false,""));

WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"   v-if=" +
"\"formData.SysLevel==\'Common\'||formData.SysLevel==\'Leaf\'\"   label=\"终端字段\"  prop=" +
"\"AppKey\">\r\n\r\n<el-input v-model=\"formData.AppKey\"  id=\"id_AppKey\"  type=\"text\" cla" +
"ss=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n                ");

           // The shared package-common fields are written inside the base tab, between the level
           // settings and Remark.
           PartialView(new Shared_PackageCommon());

WriteLiteral("\r\n<el-form-item class=\"form-group\"      label=\"");

              // The Remark label uses the same localized text as its length message in formRules.
              Write(Lang.GetString(CultureTag, "_Remark"));

// The plain fields below render only when notSupportFieldShow is true. They give direct text
// access to formData keys that the defaults and loaded records carry.
WriteLiteral(@"""  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark""  type=""textarea"" :rows=""5"" class=""zm-form-input-control""/>

</el-form-item>


            





                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""IsType"" prop=""IsType"">
                    <el-input v-model=""formData.IsType"" id=""id_IsType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveStr"" prop=""ReserveStr"">
                    <el-input v-model=""formData.ReserveStr"" id=""id_ReserveStr"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""CurInfo"" prop=""CurInfo"">
                    <el-input v-model=""formData.CurInfo"" id=""id_CurInfo"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""CurScript"" prop=""CurScript"">
                    <el-input v-model=""formData.CurScript"" id=""id_CurScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""SelfScript"" prop=""SelfScript"">
                    <el-input v-model=""formData.SelfScript"" id=""id_SelfScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DefaultType"" prop=""DefaultType"">
                    <el-input v-model=""formData.DefaultType"" id=""id_DefaultType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""MainSettingType"" prop=""MainSettingType"">
                    <el-input v-model=""formData.MainSettingType"" id=""id_MainSettingType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ComplicatedType"" prop=""ComplicatedType"">
                    <el-input v-model=""formData.ComplicatedType"" id=""id_ComplicatedType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""UcHomeType"" prop=""UcHomeType"">
                    <el-input v-model=""formData.UcHomeType"" id=""id_UcHomeType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ModifyPwdType"" prop=""ModifyPwdType"">
                    <el-input v-model=""formData.ModifyPwdType"" id=""id_ModifyPwdType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

           

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""RegisterScript"" prop=""RegisterScript"">
                    <el-input v-model=""formData.RegisterScript"" id=""id_RegisterScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""LoginCacheType"" prop=""LoginCacheType"">
                    <el-input v-model=""formData.LoginCacheType"" id=""id_LoginCacheType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""LoginCacheConfig"" prop=""LoginCacheConfig"">
                    <el-input v-model=""formData.LoginCacheConfig"" id=""id_LoginCacheConfig"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""LoginCacheScript"" prop=""LoginCacheScript"">
                    <el-input v-model=""formData.LoginCacheScript"" id=""id_LoginCacheScript"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



            </el-tab-pane>
<el-tab-pane  name=""id_tbcontroller"" label=""控制器脚本"">
<el-form-item class=""form-group""     label-width=""0""  prop=""ControllerScript"">
                    <class-script-editor id='id_GlobalVariables' v-bind:has-methods=""true"" v-bind:has-fields=""true"" v-bind:has-props=""true"" v-model=""formData.ControllerScript"" v-bind:typekey=""typeKey"" subkey=""ControllerScript"" class='script-edit zm-form-script-control '></class-script-editor>
</el-form-item>

<el-form-item class=""form-group""      label=""命名空间/包""  prop=""NamePackage"">

                    <name-package-editor id='id_NamePackage' v-model=""formData.NamePackage"" class='script-edit zm-form-script-control ' field=""fieldNamePackage""></name-package-editor>
</el-form-item>
");

            // Whether the native code editor appears is decided on the server from ViewData. When
            // it is absent, NativeScript keeps whatever value formData holds.
            if (Html.SupportNativeScript(ViewData)) {

WriteLiteral("                    <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"Native" +
"Script\">\r\n                        <raw-code-editor id=\'id_NativeScript\' v-mo" +
"del=\"formData.NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n   " +
"                 </el-form-item>\r\n");

            }

// The flow tab uses v-show on HasFlow, so its editors stay in the page while hidden. The App
// script, style and event tabs use v-if on notSupportFieldShow. The add-function tab groups one
// card per feature, and each card's "manual edit" button toggles its flag.
WriteLiteral("</el-tab-pane>\r\n<el-tab-pane  name=\"id_tbflow\"   label=\"工作流脚本\">\r\n<el-fo" +
"rm-item class=\"form-group\" v-show=\"formData.HasFlow\"      label-width=\"0\"  prop=\"F" +
"lowScript\">\r\n                    <class-script-editor id=\'id_FlowScript\' v-bi" +
"nd:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-model=" +
"\"formData.FlowScript\" v-bind:typekey=\"typeKey\" subkey=\"FlowScript\" class=\'script" +
"-edit zm-form-script-control \'></class-script-editor>\r\n</el-form-item>\r\n\r\n<el-" +
"form-item class=\"form-group\"  v-show=\"formData.HasFlow\"      label=\"命名空间/包\"  pro" +
"p=\"FlowPackage\">\r\n\r\n<script-editor   id=\'id_ClientStart\'  v-model=\"formData.Fl" +
"owPackage\"  class=\'script-edit zm-form-script-control \'></script-editor>\r\n</el-f" +
"orm-item>\r\n\r\n</el-tab-pane>\r\n\r\n<el-tab-pane v-if=\"notSupportFieldShow\"   name=\"" +
"id_appjs\" label=\"App脚本\">\r\n<el-form-item class=\"form-group\"     label-width=\"0\" " +
" prop=\"AppScript\">\r\n\r\n<js-editor id=\'id_AppScript\'  v-model=\"formData.AppScript" +
"\"  class=\'script-edit zm-form-script-control script-edit-big\'></js-editor>\r\n</el-" +
"form-item>\r\n</el-tab-pane>\r\n<el-tab-pane  name=\"id_appstyle\" v-if=\"notSupportFie" +
"ldShow\"   label=\"App样式\">\r\n<el-form-item class=\"form-group\"     label-width=\"0\"  pr" +
"op=\"AppStyle\">\r\n\r\n<css-editor id=\'id_AppStyle\'  v-model=\"formData.AppStyle\"  cl" +
"ass=\'script-edit zm-form-script-control script-edit-big\'></css-editor>\r\n</el-for" +
"m-item>\r\n</el-tab-pane>\r\n<el-tab-pane  v-if=\"notSupportFieldShow\"  name=\"id_scrip" +
"tevent\" label=\"事件脚本\">\r\n\r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFi" +
"eldShow\"     label=\"Service脚本\"  prop=\"AfterLogin\">\r\n\r\n<script-editor id=\'id_Aft" +
"erLogin\'  v-model=\"formData.AfterLogin\"  class=\'script-edit zm-form-script-control " +
"\'></script-editor>\r\n</el-form-item>\r\n\r\n\r\n\r\n\r\n</el-tab-pane>\r\n\r\n\r\n<el-tab-pane  " +
"name=\"id_addfun\"  label=\"添加功能\">\r\n\r\n           \r\n\r\n            \r\n              " +
"  <el-card class=\"box-card\">\r\n                    <div slot=\"header\" class=\"cle" +
"arfix\">\r\n                        <span>终端应用（公司）设置</span>\r\n               " +
"         <el-button style=\"float: right; padding: 3px 0\" type=\"text\" v-on:click=\"" +
"manualPointAppClick\">手动编辑</el-button>\r\n                    </div>\r\n         " +
"           <div class=\"text item\">\r\n                        <el-form-item class=" +
"\"form-group\" label=\"有终端应用表\" prop=\"HasPointApp\">\r\n                        " +
"    ");

   // The trailing attribute string locks the select until manualPointApp is true. The same
   // pattern, with each card's own flag, repeats for every feature select below.
   Write(Html.ElNumSelect("id_HasPointApp",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.HasPointApp","",""," :disabled=\'!manualPointApp\'"));

WriteLiteral("\t");

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualPointApp||formData.HasPointApp>0"" label=""终端应用表"" prop=""PointAppRef"">
                            ");

       // The point-app table row appears when manual editing is on or HasPointApp is above 0.
       Write(Html.ElSelect("id_PointAppRef",(String[,])ViewData["PlAllEntitys"],"formData.PointAppRef","",null,false," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""pointAppSubShow"" label=""启用分类"" prop=""CategoryDataType"">
                            ");

       // Category, type and level each pair an on/off select with a dictionary select. The
       // dictionary row appears only when pointAppSubShow is true and its own flag is above 0.
       Write(Html.ElNumSelect("id_CategoryDataType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CategoryDataType","",""," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""pointAppSubShow&&formData.CategoryDataType>0"" label=""分类字典"" prop=""CategoryDataNo"">
                            ");

       Write(Html.ElSelect("id_CategoryDataNo",(String[,])ViewData["PlAllTablePickList"],"formData.CategoryDataNo","",null,false," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""pointAppSubShow"" label=""启用类型"" prop=""TypeDataType"">
                            ");

       Write(Html.ElNumSelect("id_TypeDataType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.TypeDataType","",""," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""pointAppSubShow&&formData.TypeDataType>0"" label=""类型字典"" prop=""TypeDataNo"">
                            ");

       // The type dictionary draws from the static pick lists, while category and level draw from
       // the table pick lists.
       Write(Html.ElSelect("id_TypeDataNo",(String[,])ViewData["PlAllStaticPickList"],"formData.TypeDataNo","",null,false," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>

                        <el-form-item class=""form-group"" v-if=""pointAppSubShow"" label=""启用等级"" prop=""LevelDataType"">
                            ");

       Write(Html.ElNumSelect("id_LevelDataType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.LevelDataType","",""," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""pointAppSubShow&&formData.LevelDataType>0"" label=""等级字典"" prop=""LevelDataNo"">
                            ");

       Write(Html.ElSelect("id_LevelDataNo",(String[,])ViewData["PlAllTablePickList"],"formData.LevelDataNo","",null,false," :disabled=\'!manualPointApp\'"));

WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>


          
<el-card class=""box-card"">
      <div slot=""header"" class=""clearfix"">
        <span>用户</span>
        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualUserClick"">手动编辑</el-button>
      </div>
      <div  class=""text item"">
           <el-form-item class=""form-group""      label=""是否已经添加""  prop=""HasUser"">
        ");

   // HasUser uses Sys_Bool, so the user dictionary row below tests it for truth, not with ">0".
   Write(Html.ElNumSelect("id_HasUser",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.HasUser","",""," :disabled=\'!manualUser\'"));

WriteLiteral("\t");

WriteLiteral("\t\t\t\t\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if" +
"=\"manualUser||formData.HasUser\"      label=\"用户字典\"  prop=\"UserPickSno\">\r\n      " +
"  ");

   // UserPickSno is also sent to the server by queryRegisterConfig, so changing it changes what
   // register tables are proposed.
   Write(Html.ElSelect("id_UserPickSno",(String[,])ViewData["PlAllTablePickList"],"formData.UserPickSno","","",false," :disabled=\'!manualUser\'"));

WriteLiteral(@"
        </el-form-item> 
      </div>
</el-card>

                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>帐号表关联用户设置</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualUserInAccountClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否关联用户"" prop=""UserInAccount"">
                            ");

       // Both account-link column selects below appear when manual editing is on or UserInAccount
       // is above 0, and both take their options from PlAccountColumns.
       Write(Html.ElNumSelect("id_UserInAccount",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.UserInAccount","",""," :disabled=\'!manualUserInAccount\'"));

WriteLiteral("\t");

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualUserInAccount||formData.UserInAccount>0"" label=""用户管理员列"" prop=""AccountIsUserRef"">
                            ");

       Write(Html.ElSelect("id_AccountIsUserRef",(String[,])ViewData["PlAccountColumns"],"formData.AccountIsUserRef","",null,false," :disabled=\'!manualUserInAccount\'"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualUserInAccount||formData.UserInAccount>0"" label=""关联用户列"" prop=""AccountUserRef"">
                            ");

       Write(Html.ElSelect("id_AccountUserRef",(String[,])ViewData["PlAccountColumns"],"formData.AccountUserRef","",null,false," :disabled=\'!manualUserInAccount\'"));

WriteLiteral(@"
                          </el-form-item>
                    </div>
                </el-card>


                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>注册数据</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualRegisterClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""当前终端注册"" prop=""RegisterType"">
                            ");

       // RegisterType is the value checkSaveRegisterConfig compares with 1 when deciding whether
       // to keep or clear RegisterConfig.
       Write(Html.ElNumSelect("id_RegisterType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.RegisterType","",""," :disabled=\'!manualRegister\'"));

WriteLiteral("\t");

// The register table is shown only when manualRegister is on and RegisterType is truthy. The "add"
// header button reveals the table chooser by setting registerConfigIsAdd.
WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualRegister&&formData.RegisterType"" label=""注册设置"" prop=""RegisterConfig"">
                            <div class=""query_div"">
                                <div class=""register-config-add-row"" v-if=""registerConfigIsAdd"">
                                    <span class=""register-config-add-row-title"">选择要添加的表:</span>
                                    ");

               // This select binds registerConfigAddTable rather than a formData key, so the
               // choice only feeds registerConfigAddConfirm and is never saved.
               Write(Html.ElSelect("id_RegisterConfigAddTable",(String[,])ViewData["PlAllEntitys"],"registerConfigAddTable","",null,false," size=\'mini\' "));

WriteLiteral(@"
                                    <el-button type=""primary"" size=""mini"" v-on:click=""registerConfigAddConfirm"">确定添加</el-button>
                                </div>
                                <el-table :data=""registerConfigList"" style=""width:100%"">
                                    <el-table-column label=""表名称"" prop=""Name"" width=""150""></el-table-column>
                                    <el-table-column label=""表显示名"" prop=""Alias"" width=""150""></el-table-column>
                                    <el-table-column fixed=""right""
                                                     label=""操作""
                                                     align=""center""
                                                     header-align=""center""
                                                     min-width=""100"">
                                        <template slot=""header"" slot-scope=""scope"">
                                            <el-button v-on:click=""doRegisterConfigAdd"" type=""text"" size=""small"">添加</el-button>
                                        </templat");

// "Settings" opens the column dialog for that row. "Delete" is rendered only for rows whose
// IsSystem is false.
WriteLiteral(@"e>
                                        <template v-slot=""scope"">
                                            <el-button type=""text"" v-on:click=""doRegisterConfigAddSet(scope.row,scope.$index)"">设置</el-button>

                                            <el-button v-if=""!scope.row.IsSystem"" type=""text"" v-on:click=""doRegisterConfigAddDelete(scope.row,scope.$index)"">删除</el-button>
                                        </template>
                                    </el-table-column>
                                </el-table>
                            </div>
                        </el-form-item>
                    </div>
                </el-card>

<el-card class=""box-card"">
  <div slot=""header"" class=""clearfix"">
    <span>角色用户</span>
    <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualRoleClick"">手动编辑</el-button>
  </div>
  <div  class=""text item"">
   <el-form-item class=""form-group"" ");

WriteLiteral("     label=\"是否已经添加\"  prop=\"HasRole\">\r\n    ");

   // The "add role" button shows only while HasRole is false. The role dictionary, user column and
   // permission column rows appear once HasRole is true or manual editing is on.
   Write(Html.ElNumSelect("id_HasRole",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.HasRole","",""," :disabled=\'!manualRole\'"));

WriteLiteral("\t<el-button type=\"primary\"   v-if=\"!(formData.HasRole)\"  v-on:click=\"ad" +
"dRole\">添加角色用户</el-button>\t\t\t\t\r\n    </el-form-item>\r\n    <el-form-item cl" +
"ass=\"form-group\"  v-if=\"manualRole||formData.HasRole\"    label=\"角色字典\"  prop=\"Ro" +
"lePickSno\">\r\n    ");

   Write(Html.ElSelect("id_RolePickSno",(String[,])ViewData["PlAllTablePickList"],"formData.RolePickSno","","",false," :disabled=\'!manualRole\'"));

WriteLiteral("\r\n    </el-form-item> \r\n     <el-form-item class=\"form-group\"   v-if=\"ma" +
"nualRole||formData.HasRole\"     label=\"用户关联列\"  prop=\"RoleUserColSno\">\r\n    " +
"");

   Write(Html.ElSelect("id_RoleUserColSno",(String[,])ViewData["PlAllPickColumns"],"formData.RoleUserColSno","","",false," :disabled=\'!manualRole\'"));

WriteLiteral("\r\n    </el-form-item>\r\n     <el-form-item class=\"form-group\" v-if=\"manual" +
"Role||formData.HasRole\" label=\"权限关联列\" prop=\"RoleAuthRef\">\r\n            ");

       // RoleAuthRef and RoleUserColSno both choose from the same PlAllPickColumns list.
       Write(Html.ElSelect("id_RoleAuthRef",(String[,])ViewData["PlAllPickColumns"],"formData.RoleAuthRef","","",false," :disabled=\'!manualRole\'"));

WriteLiteral(@"
      </el-form-item>
  </div>
</el-card>

<el-card class=""box-card"">
  <div slot=""header"" class=""clearfix"">
    <span>机构部门</span>
    <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualDepartmentClick"">手动编辑</el-button>
  </div>
  <div  class=""text item"">
   <el-form-item class=""form-group""      label=""是否已经添加""  prop=""HasDepartment"">
    ");

   // HasDepartment follows the same pattern as HasRole: an add button while it is false, and the
   // detail rows once it is true or manual editing is on.
   Write(Html.ElNumSelect("id_HasDepartment",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.HasDepartment","",""," :disabled=\'!manualDepartment\'"));

WriteLiteral("\t<el-button type=\"primary\"   v-if=\"!(formData.HasDepartment)\"  v-on:clic" +
"k=\"addDepartment\">添加机构部门</el-button>\t\t\t\t\r\n    </el-form-item>\r\n    <el-for" +
"m-item class=\"form-group\"  v-if=\"manualDepartment||formData.HasDepartment\"    la" +
"bel=\"部门字典\"  prop=\"DepartmentPickSno\">\r\n    ");

   Write(Html.ElSelect("id_DepartmentPickSno",(String[,])ViewData["PlAllTablePickList"],"formData.DepartmentPickSno","","",false," :disabled=\'!manualDepartment\'"));

WriteLiteral("\r\n    </el-form-item> \r\n     <el-form-item class=\"form-group\"   v-if=\"ma" +
"nualDepartment||formData.HasDepartment\"     label=\"用户关联列\"  prop=\"DepartUserCol" +
"Sno\">\r\n    ");

   // The fifth argument names departUserTableChanged, the method that loads departUserTableCols
   // for the chosen value.
   Write(Html.ElSelect("id_DepartUserColSno",(String[,])ViewData["PlAllPickColumns"],"formData.DepartUserColSno","","departUserTableChanged",false," :disabled=\'!manualDepartment\'"));

// The department-manager select has no server-side options. It lists departUserTableCols, using
// item['0'] as the value and item['1'] and item['2'] as the label, so it is empty until
// departUserTableChanged or fillData has run.
WriteLiteral(@"
    </el-form-item> 
    <el-form-item class=""form-group""  v-if=""manualDepartment||formData.HasDepartment""    label=""部门管理者列""  prop=""SysDomain"">
        <el-select  v-model=""formData.SysDomain""  class=""zm-form-select-control""  :disabled='!manualDepartment'>
                 <el-option v-for=""item in departUserTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
         </el-select>	
    </el-form-item> 
  </div>
</el-card>


<el-card class=""box-card"">
  <div slot=""header"" class=""clearfix"">
    <span>系统消息</span>
    <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualMessageClick"">手动编辑</el-button>
  </div>
  <div  class=""text item"">
   <el-form-item class=""form-group""      label=""是否已经添加""  prop=""HasMessage"">
    ");

   // HasMessage gates the message table and the sender and receiver column rows the same way.
   Write(Html.ElNumSelect("id_HasMessage",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.HasMessage","",""," :disabled=\'!manualMessage\'"));

WriteLiteral("\t<el-button type=\"primary\"   v-if=\"!(formData.HasMessage)\"  v-on:click=\"" +
"addMessage\">添加系统消息</el-button>\t\t\t\t\r\n    </el-form-item>\r\n    <el-form-it" +
"em class=\"form-group\"  v-if=\"manualMessage||formData.HasMessage\"    label=\"系统消" +
"息表\"  prop=\"MessageTableSno\">\r\n    ");

   // Choosing a message table runs messageTableChanged, which refills messageTableCols for the two
   // column selects below.
   Write(Html.ElSelect("id_MessageTableSno",(String[,])ViewData["PlAllEntitys"],"formData.MessageTableSno","","messageTableChanged",false," :disabled=\'!manualMessage\'"));

// The sender and receiver selects share messageTableCols, so both change whenever the message
// table changes.
WriteLiteral(@"
    </el-form-item> 
    <el-form-item class=""form-group""  v-if=""manualMessage||formData.HasMessage""    label=""消息发送人列""  prop=""MessageFuserColSno"">
        <el-select  v-model=""formData.MessageFuserColSno""  class=""zm-form-select-control""  :disabled='!manualMessage'>
                 <el-option v-for=""item in messageTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
         </el-select>	
    </el-form-item> 

    <el-form-item class=""form-group""  v-if=""manualMessage||formData.HasMessage""    label=""消息接收人列""  prop=""MessageRuserColSno"">
        <el-select  v-model=""formData.MessageRuserColSno""  class=""zm-form-select-control""  :disabled='!manualMessage'>
                 <el-option v-for=""item in messageTableCols"" :value=""item['0']"" :key=""item['0']"" :label=""item['1']+' '+item['2']""></el-option>
         </el-select>	
    </el-form-item> 

  </div>
</el-card>
                <el-card class=""box-c");

WriteLiteral(@"ard"">
                    <div slot=""header"" class=""clearfix"">
                        <span>系统参数</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualSysParamClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否已添加"" prop=""SysParamType"">
                            ");

       // SysParamType is numeric. Exactly one of the add or delete buttons below shows, depending
       // on whether it is below 1 or above 0.
       Write(Html.ElNumSelect("id_SysParamType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.SysParamType","",""," :disabled=\'!manualSysParam\'"));

WriteLiteral(@"
                            <el-button type=""primary"" v-if=""formData.SysParamType<1"" v-on:click=""addSysParam"">添加系统参数</el-button>
                            <el-button type=""primary"" v-if=""formData.SysParamType>0"" v-on:click=""deleteSysParam"">删除系统参数</el-button>
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualSysParam||formData.SysParamType>0"" label=""系统参数表"" prop=""SysParamNo"">
                            ");

       // The parameter table row appears when manual editing is on or SysParamType is above 0.
       Write(Html.ElSelect("id_SysParamNo",(String[,])ViewData["PlAllEntitys"],"formData.SysParamNo","",null,false," :disabled=\'!manualSysParam\'"));

WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>


                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>单据自动编号</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualBillCodeTypeClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否自动编号"" prop=""HasBillCodeType"">
                            ");

       // HasBillCodeType switches the add and delete buttons the same way SysParamType does.
       Write(Html.ElNumSelect("id_HasBillCodeType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.HasBillCodeType","",""," :disabled=\'!manualBillCodeType\'"));

WriteLiteral(@"
                            <el-button type=""primary"" v-if=""formData.HasBillCodeType<1"" v-on:click=""addBillCodeType"">添加编号</el-button>
                            <el-button type=""primary"" v-if=""formData.HasBillCodeType>0"" v-on:click=""deleteBillCode"">删除编号</el-button>
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualBillCodeType||formData.HasBillCodeType>0"" label=""编号设置表"" prop=""BillCodeRef"">
                            ");

       // The numbering table and the serial number table both choose from the entity list.
       Write(Html.ElSelect("id_BillCodeRef",(String[,])ViewData["PlAllEntitys"],"formData.BillCodeRef","",null,false," :disabled=\'!manualBillCodeType\'"));

WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-if=""manualBillCodeType||formData.HasBillCodeType>0"" label=""序列号表"" prop=""SerialNumberRef"">
                            ");

       Write(Html.ElSelect("id_SerialNumberRef",(String[,])ViewData["PlAllEntitys"],"formData.SerialNumberRef","",null,false," :disabled=\'!manualBillCodeType\'"));

WriteLiteral(@"
                        </el-form-item>
                    </div>
                </el-card>

<el-card class=""box-card"">
  <div slot=""header"" class=""clearfix"">
    <span>工作流</span>
    <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualFlowClick"">手动编辑</el-button>
  </div>
  <div  class=""text item"">
   <el-form-item class=""form-group""      label=""是否已经添加""  prop=""HasFlow"">
    ");

   // HasFlow also controls whether the flow tab's editors are visible.
   Write(Html.ElNumSelect("id_HasFlow",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.HasFlow","",""," :disabled=\'!manualFlow\'"));

// Exactly one of "add workflow" or "delete workflow" shows, based on HasFlow. Deleting reloads the
// page.
WriteLiteral("\t<el-button type=\"primary\"   v-if=\"!(formData.HasFlow)\"  v-on:click=\"add" +
"WorkFlow\">添加工作流</el-button>\t<el-button type=\"primary\"   v-if=\"(formData.HasFlow)\" " +
" v-on:click=\"deleteWorkFlow\">删除工作流</el-button>\t\t\t\r\n    </el-form-item>\r\n    " +
"<el-form-item class=\"form-group\"  v-if=\"manualFlow||formData.HasFlow\"    label=\"工作" +
"流分类字典\"  prop=\"WfCatePickSno\">\r\n    ");

   Write(Html.ElSelect("id_WfCatePickSno",(String[,])ViewData["PlAllStaticPickList"],"formData.WfCatePickSno","","",false," :disabled=\'!manualFlow\'"));

WriteLiteral("\r\n    </el-form-item> \r\n     <el-form-item class=\"form-group\"   v-if=\"ma" +
"nualFlow||formData.HasFlow\"     label=\"流程步骤集合列\"  prop=\"WfInstanceListColSno" +
"\">\r\n    ");

   // The three workflow selects draw on three different server lists: static pick lists,
   // collection columns and free pages.
   Write(Html.ElSelect("id_WfInstanceListColSno",(String[,])ViewData["PlAllCollectionColumns"],"formData.WfInstanceListColSno","","",false," :disabled=\'!manualFlow\'"));

WriteLiteral("\r\n    </el-form-item> \r\n     <el-form-item class=\"form-group\"   v-if=\"ma" +
"nualFlow||formData.HasFlow\"     label=\"流程显示组件\"  prop=\"WfFormFlowPageSno\">\r\n   " +
" ");

   Write(Html.ElSelect("id_WfFormFlowPageSno",(String[,])ViewData["PlAllFreePageList"],"formData.WfFormFlowPageSno","","",false," :disabled=\'!manualFlow\'"));

WriteLiteral(@"
    </el-form-item> 
  </div>
</el-card>




                <el-card class=""box-card"">
                    <div slot=""header"" class=""clearfix"">
                        <span>钉钉/企业微信/飞书集成</span>
                        <el-button style=""float: right; padding: 3px 0"" type=""text"" v-on:click=""manualSynAddressBookClick"">手动编辑</el-button>
                    </div>
                    <div class=""text item"">
                        <el-form-item class=""form-group"" label=""是否已经添加"" prop=""HasSynAddressBook"">
                            ");

       Write(Html.ElNumSelect("id_HasSynAddressBook",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.HasSynAddressBook","",""," :disabled=\'!manualSynAddressBook\'"));

// The "add integration" button needs both notSupportFieldShow and a false HasSynAddressBook.
WriteLiteral("\t<el-button type=\"primary\" v-if=\"notSupportFieldShow&&!(formData.HasSynAddress" +
"Book)\" v-on:click=\"addWorkSynAddressBook\">添加集成</el-button>\r\n                  " +
"      </el-form-item>\r\n                        <el-form-item class=\"form-group" +
"\" v-show=\"formData.HasSynAddressBook\" label-width=\"0\" prop=\"ThirdOauthConfigs\">\r\n  " +
"                          ");

                       // The OAuth editor partial sits inside a v-show container, so thirdOauths
                       // stays loaded when hidden and doSave still serializes it.
                       PartialView(new Shared_ThirdOauthEditor());

// SynAddressBookScript is edited with the same class-script-editor used for the controller and
// flow scripts, under its own subkey.
WriteLiteral(@"
                        </el-form-item>
                        <el-form-item class=""form-group"" v-show=""formData.HasSynAddressBook"" label=""自定义"" prop=""SynAddressBookScript"">
                            <class-script-editor id='id_SynAddressBookScript' v-bind:has-methods=""true"" v-bind:has-fields=""true"" v-bind:has-props=""true"" v-model=""formData.SynAddressBookScript"" v-bind:typekey=""typeKey"" subkey=""SynAddressBookScript"" class='script-edit zm-form-script-control '></class-script-editor>
                        </el-form-item>
                    </div>
                </el-card>


</el-tab-pane>

 ");

// ref="packageFun" is the handle doSave and fillData use for saveToData and loadData. The editor
// receives ftypes, packageFunConfig and billId as its parent id.
WriteLiteral(@"           <el-tab-pane name=""id_package_fun"" label=""功能扩展"">
                <el-form-item class=""form-group"" label-width=""0"" prop="" ftypes"">

                    <package-fun-editor id='id_package-fun' ref=""packageFun"" :ftypes=""ftypes"" :pfcfg=""packageFunConfig""
                                        parenttype=""settingData"" v-bind:parentid=""billId""
                                        v-bind:has-methods=""true"" v-bind:has-fields=""true""
                                        v-bind:has-props=""true"" page-type=""controller""
                                        v-bind:typekey=""typeKey"" subkey=""PackageFun""
                                        class='script-edit zm-form-script-control '></package-fun-editor>

                </el-form-item>


            </el-tab-pane>

</el-tabs>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");

           // The bottom save button uses the same "detail" test as the top one.
           if (edtype != "detail") {

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n       " +
"                     </el-button>\r\n");

            }

// Each dialog's iframe loads the URL built by its show method. Closing runs the matching close
// method, and OK runs the matching Ok method. In the register dialog, each row's select writes
// CustomField and the text input writes GroupName. checkSaveRegisterConfig saves these two values
// as rtype and rval, and the input accepts at most 300 characters.
WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>



<el-dialog title=""选择文字图标"" width=""96%"" :visible.sync=""fontDlgActive"" :before-close=""fontDlgClose"" center>
    <iframe :src=""fontDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""fontDlgOk"">确 定</el-button>
        <el-button v-on:click=""fontDlgClose"">取 消</el-button>
    </span>
</el-dialog>
<el-dialog title=""选择图片"" width=""96%"" :visible.sync=""resourceDlgActive"" :before-close=""resourceDlgClose"" center>
    <iframe :src=""resourceDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""resourceDlgOk"">确 定</el-button>
        <el-button v-on:click=""resourceDlgClose"">取 消</el-button>
    </span>
</el-dialog>



<el-dialog title=""添加默认字段""
           :visible.sync=""dialogRegisterConfigVisible""
           width=""96%""
           :before-close=""dialogRegisterConfigClose"">
    <el-table ref=""setmultipleTableRegisterConfig""
              :data=""registerConfigDataList""
              tooltip-effect=""dark""
              style=""width:96%;""
              max-height=""280"">
        <el-table-column prop=""Alias""
                         label=""显示名""
                         width=""120"">
        </el-table-column>
        <el-table-column prop=""Name""
                         label=""字段名""
                         width=""120"">
        </el-table-column>
        <el-table-column min-width=""300"" label=""设置值"">
            <template v-slot=""scope"">
                <div class=""right-value-box"">
                    <el-select size=""mini"" v-model=""scope.row['CustomField']""
                               class=""zm-form-grid-select-control"">
                        <el-option v-for=""item in rtypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                    </el-select>
                    <el-input v-model=""scope.row['GroupName']"" class=""right-value-box-input"" maxlength=""300"" v-show=""rtypeIsInput(scope.row,scope.$index)""
                              placeholder='请输入值'
                              size=""mini""></el-input>
                </div>
            </template>
        </el-table-column>
    </el-table>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""dialogRegisterConfigOk"">确 定</el-button>
        <el-button v-on:click=""dialogRegisterConfigClose"">取 消</el-button>
    </span>
</el-dialog>
");

        }
    }
}
