/*
 * Renders the batch column editor page for a table, form or global settings record. ExecuteAsync
 * sets the page title, menu key and layout, then copies the ViewData entries into locals. It
 * registers a Scripts section that writes two partial editors, page CSS and a script, with the
 * server values embedded as JavaScript literals and Vue data. It then writes the markup: a
 * toolbar, a table bound to itemList, and dialogs for default fields, more settings, picklists and
 * five import modes. The Vue instance owns all row state; doSaveCore validates the filled rows and
 * posts them to an endpoint chosen by type and stype.
 */
using QuanoTec.StartViews;
using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The view uses no model: every value it needs arrives through ViewData, and all output is
    /// written inside ExecuteAsync.
    /// </summary>
    public class Database_ColumnMutiEdit : RazorViewBase<object>
    {


		/// <summary>
		/// Builds the page in a fixed order. Layout settings come first, then the ViewData reads,
		/// then the Scripts section, then the body markup. The lambda passed to DefineSection reads
		/// the locals declared here, so every one of them is assigned before that call.
		/// </summary>
		public override async System.Threading.Tasks.Task ExecuteAsync()
		{
			 

#line 4 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
 
				// Title and MenuKey go into ViewData, so the _Manage layout set just below can
				// read them.
				ViewData["Title"] = "字段";
	            ViewData["MenuKey"] = "Table";
	            // The layout path is relative to this view's folder.
	            Layout = "../Shared/_Manage.cshtml";
	        
#line default
#line hidden

#line 9 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
 var cultureTag = ViewData["CultureTag"]; 

#line default
#line hidden

#line 15 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
 
	// Each `as string` read yields null when the key is missing or holds a value of another type.
	// Only pid, userPickSno and PackageNo are replaced with an empty string before they reach the
	// script. The others are written as they are.
	string pid = ViewData["pid"] as string;
	// billtype becomes the script's `type`. "table" and "global" pick the return page in doback
	// and set the isGlobal branch. "form" sets isForm. Any other value is handled like form by
	// doback but like table by doSaveCore.
	string billtype = ViewData["type"] as string;
	// stype changes the save path. "append" and "copy" lead to the append form commands. "copy" on
	// a table goes to copySaveData. "copy", "exceldata" and "excelschema" keep the rows dirty
	// after initData.
	string stype = ViewData["stype"] as string;
	// fid is sent as FormSNO when appending to a form and as `id` in every import request.
	string fid = ViewData["fid"] as string;
	string sid = ViewData["sid"] as string;
	string AppNO = ViewData["AppNO"] as string;
	 string Category = ViewData["Category"] as string;
	 string DbSNO = ViewData["DbSNO"] as string;
	 // FormAppNO, FormCategory, MasterNO, AddMenuType and AddMenuParent are used only in the
	 // createtableform query string. AddMenuType also chooses which import dialog opens on load
	 // inside an iframe.
	 string FormAppNO = ViewData["FormAppNO"] as string;
	 string FormCategory = ViewData["FormCategory"] as string;
	 string MasterNO = ViewData["MasterNO"] as string;
	 string Name = ViewData["Name"] as string;
	 string Alias = ViewData["Alias"] as string;
	 string AddMenuType = ViewData["AddMenuType"] as string;
	 string AddMenuParent = ViewData["AddMenuParent"] as string;
	 // PackageNo is replaced with an empty string when null or empty, so the quoted script value
	 // is always a plain string.
	 string PackageNo = ViewData["PackageNo"] as string;
	  if (string.IsNullOrEmpty(PackageNo))
      {
          PackageNo = "";
      }
	 // HasAppKey is written into the script without quotes, so its text becomes a JavaScript
	 // expression, such as true or false. The save prompt checks it.
	 string HasAppKey = ViewData["HasAppKey"] as string;
	 string AppKeyName = ViewData["AppKeyName"] as string;
	 // primaryKeyType picks the data type of the CreateUser and ModifyUser default fields.
	 // IntIdentity gives INT, LongIdentity gives BIGINT, and any other value gives VARCHAR(100).
	 string primaryKeyType = ViewData["primaryKeyType"] as string;
	 // userPickSno becomes the RefNo of the CreateUser and ModifyUser default fields, which link
	 // those columns to a dynamic picklist.
	 string userPickSno = ViewData["userPickSno"] as string;
	 // yesNoPickListSNO becomes the RefNo of the BillStatus default field.
	 string yesNoPickListSNO = ViewData["yesNoPickListSNO"] as string;
	 // aiInfo is inserted raw as the object returned by getAiInfo. The script reads its useAi and
	 // multimodal properties to show the AI import options.
	 string aiInfo = ViewData["aiInfo"] as string;
	 // listData holds the stored columns. It is serialised into the itemDataList script variable,
	 // which seeds the Vue itemList.
	 List<SysSetColumn> listData = ViewData["listData"] as List<SysSetColumn>;
	 string sbrMsg = ViewData["sbrMsg"] as string;

#line default
#line hidden

// Everything up to the closing of this lambda goes into the layout's Scripts section: the two
// partials, the CSS and the page script.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n    ");

#line 42 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
// Both partials are written ahead of the style and script blocks in the same section.
PartialView(new Shared_ExcelImportEditor());

#line default
#line hidden

WriteLiteral("\r\n    ");

#line 43 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
PartialView(new Shared_SelectFilterEditor());

#line default
#line hidden

// Starts the inline CSS and the page script. typeKey names the entity type that doDelete passes to
// zmutil.deleteData.
WriteLiteral("\r\n    <style type=\"text/css\">\r\n            .operate556 {\r\n                background-color: #fff;\r\n                margin: 1px;\r\n                line-height: 22px;\r\n                height: 22px;\r\n                color: #135294;\r\n            }\r\n            .data-type-cell-item{\r\n                 display:inline-block;\r\n            }\r\n            .data-type-cell-input{\r\n                width:30px;\r\n            }\r\n            .cell-inline-block{\r\n                  display:inline-block;\r\n            }\r\n            .select-key-type{\r\n                width:100px;\r\n            }\r\n            .frame-min-select{\r\n                height:25px;\r\n                line-height:25px;\r\n            }\r\n\r\n        .zm-dropdown{\r\n            float: left;\r\n            margin-left: 10px;\r\n            margin-right: 10px;\r\n        }\r\n\r\n        .el-button-group > .zm-dropdown > .el-button {\r\n            border-left-color: #DCDFE6;\r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var typeKey=\"SysSetColumn\";\r\nvar itemDataList=");

#line 81 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
// The JSON is written through Html.Raw, so it lands unescaped as an array literal. The same array
// object later becomes the Vue itemList.
Write(Html.Raw(Html.GetModelListJson<QuanoTec.Sys.Model.SysSetColumn>(listData)));

#line default
#line hidden

WriteLiteral(";\r\n        var userPickSno = \"");

// A null userPickSno becomes an empty JavaScript string instead of leaving the quotes empty by
// omission.
Write(string.IsNullOrEmpty(userPickSno) ? "" : userPickSno);

WriteLiteral("\";\r\nvar pid =\"");

#line 83 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
      // This global pid is the one the page-level helpers and handleItemTitleInputBlur send to the
      // server. The Vue instance also keeps its own copy.
      Write(string.IsNullOrEmpty(pid) ? "" : pid);

#line default
#line hidden

WriteLiteral("\";\r\nvar billtype = \"");

#line 84 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
   // billtype is written into a quoted literal without a null check. doback compares this global
   // with "table" and "global".
   Write(billtype);

#line default
#line hidden

// Closes the billtype literal and opens getAiInfo, whose body is the raw aiInfo text.
WriteLiteral(@""";
        function getAiInfo() {
            var cfg = ");

// The text must be a valid JavaScript expression, because it is the right-hand side of `var cfg
// =`.
Write(Html.Raw(aiInfo));

// Page-level helpers outside Vue. getCurId reads the sno attribute two parents up from the clicked
// element. doEdit, doAdd and doback navigate. doDelete confirms first, then deletes and reloads.
// plDlgData keeps the picklist dialog state under key 95. frameReady is the handshake the picklist
// iframe calls on its parent: with key 95 it stores the child window and returns true, and with
// any other key it returns false. ManageVue's data object starts at the end of this literal.
WriteLiteral(@";
            return cfg;
        }
        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href=""ColumnEdit.aspx?edtype=""+edtype+""&id=""+billId;
        }
        function doAdd(){

 location.href=""ColumnEdit.aspx?edtype=add&pid=""+pid;

           
        }
         function doback(){
             if (billtype == ""table"") {
                 location.href = ""Table.aspx"";
             }
             else if (billtype == ""global"") {
                 location.href = ""SysGlobalEdit.aspx"";
             }
             else 
             {
                 //form
             location.href = ""Form.aspx"";
         }
           
         }
        
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,""detail"");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,""update"");
        }
          function doDelete(obj){
              zmutil.confirm(""确定要删除当前数据吗？"",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }

            function doFetchColumnFromDb() {
                zmutil.getJson('SysSetTable', ""fetchColumnFromDb"", { pid: pid }, function (obj) {
                    location.reload();
                });
            }
           function doColumnClear () {
               zmutil.confirm(""确定要清除所有字段吗？"", function () {
                   zmutil.getJson('SysSetTable', ""deleteDataByTableId"", { pid: pid }, function (obj) {
                        location.reload();
                    });
                });
            }

        var plDlgData = {
            key: 95
        };

        window.frameReady = function (key, window) {
            if (key == plDlgData.key) {
                plDlgData.dlgWindow = window;
                return true;
            }
            return false;
        };
        var myVue = ManageVue({
            data() {
                return {
                    plAllEntitys: ");

#line 193 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                           // The server's string[,] of entities becomes a list of objects with
                           // value and label properties. The entity select in the property type
                           // column reads them.
                           Write(Html.Raw(Html.GetDataValueLabelList((string[,])  ViewData["PlAllEntitys"]  )));

#line default
#line hidden
WriteLiteral(@",
                    popupID: ");

#line 194 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                        // popupID is written unquoted, so it must be numeric text. isInIframe
                        // treats any value above zero as "opened inside an iframe".
                        Write(ViewData["popupID"]);

#line default
#line hidden
WriteLiteral(@",
                    plAllPickLists: ");

#line 195 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                               // Picklist labels have the form "Alias--Name". checkPlDuplicate
                               // splits them on "--", and bindPickListOption builds labels the
                               // same way.
                               Write(Html.Raw(Html.GetDataValueLabelList((string[,])  ViewData["PlAllPickLists"]  )));

#line default
#line hidden
WriteLiteral(",\r\n                    plHasExistColList: ");

#line 196 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                                  // Columns that already exist in the target.
                                  // checkHasExistByHasExistColList treats a match of value with
                                  // Name, or of label with Alias, as a duplicate.
                                  Write(Html.Raw(Html.GetDataValueLabelList((string[,])  ViewData["plHasExistColList"]  )));

#line default
#line hidden
// Each pair is [label, value]. The value is what a row stores in CustomField and what
// CustomFieldSelectChanged and checkRow switch on. The 'picklist' entry is commented out of the
// list, but both switches still have a case for it.
WriteLiteral(@",
                    ControlTypeData: [
                        ['文本', 'inputtext'],
                        ['数字', 'inputnumber'],
                        ['日期', 'ctrdate'],
                        ['日期时间', 'ctrdatetime'],
                        ['密码', 'inputpassword'],
                        ['静态字典', 'staticpicklist'],
                        ['动态字典', 'tablepicklist'],
                        // ['字典', 'picklist'],
                        ['图片上传', 'ctrimage'],
                        ['文件上传', 'ctrfile'],
                        ['视频上传', 'ctrvideo'],
                        ['虚拟字段', 'vdata'],
                        ['多行文本', 'textarea'],
                        ['超文本', 'richeditor']
                    ],
                    pid: pid,
                    userPickSno: userPickSno,
                    formData: {},
                    type: """);

#line 216 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                      // type drives the computed isForm and isGlobal, and it is sent as edtype in
                      // import requests.
                      Write(billtype);

#line default
#line hidden
WriteLiteral(@""",
                    stype: """);

#line 217 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                      // stype is compared in initData, in doSaveCore and in the import parameters.
                      Write(stype);

#line default
#line hidden
WriteLiteral(@""",
                    fid: """);

#line 218 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                     Write(fid);

#line default
#line hidden
WriteLiteral(@""",
                    sid: """);

#line 219 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                     Write(sid);

#line default
#line hidden
WriteLiteral(@""",
                    primaryKeyType: """);

#line 220 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                              // primaryKeyType reaches setDefaultFieldUser through this data
                              // property.
                              Write(primaryKeyType);

#line default
#line hidden
WriteLiteral(@""",
                    yesNoPickListSNO: """);

#line 221 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                                 // yesNoPickListSNO is used as RefNo when the BillStatus default
                                 // field is built.
                                 Write(yesNoPickListSNO);

#line default
#line hidden
WriteLiteral(@""",
                    AppNO: """);

#line 222 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                      // AppNO, Category, DbSNO, Name, Alias and PackageNo are copied onto
                      // tableData when a form is saved. Alias also gates the AI button and seeds
                      // the AI prompt.
                      Write(AppNO);

#line default
#line hidden
WriteLiteral(@""",
                    Category: """);

#line 223 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                         Write(Category);

#line default
#line hidden
WriteLiteral(@""",
                    DbSNO: """);

#line 224 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                       Write(DbSNO);

#line default
#line hidden
WriteLiteral(@""",
                    FormAppNO: """);

#line 225 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                           Write(FormAppNO);

#line default
#line hidden
WriteLiteral(@""",
                    FormCategory: """);

#line 226 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                             Write(FormCategory);

#line default
#line hidden
WriteLiteral(@""",
                    MasterNO: """);

#line 227 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                         Write(MasterNO);

#line default
#line hidden
WriteLiteral(@""",
                    Name: """);

#line 228 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                     Write(Name);

#line default
#line hidden
WriteLiteral(@""",
                    Alias: """);

#line 229 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                      Write(Alias);

#line default
#line hidden
WriteLiteral(@""",
                    AddMenuType: """);

#line 230 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                         Write(AddMenuType);

#line default
#line hidden
WriteLiteral(@""",
                    AddMenuParent: """);

#line 231 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                           Write(AddMenuParent);

#line default
#line hidden
WriteLiteral(@""",
                    PackageNo: """);

#line 232 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                        Write(PackageNo);

#line default
#line hidden
WriteLiteral(@""",
                    HasAppKey: ");

#line 233 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                         // HasAppKey is unquoted, unlike its neighbours, so it arrives as a
                         // boolean or whatever expression the server text forms.
                         Write(HasAppKey);

#line default
#line hidden
WriteLiteral(@",
                    AppKeyName: """);

#line 234 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                          Write(AppKeyName);

#line default
#line hidden
// preId is the prefix of the RefPropNo select ids in the markup. For example, row 3 gets
// id_RefPropNo3, and SelectTableChanged fills that element by id. isDirty enables the Save button.
// Each dialog has a visible flag and, where it has help text, a "more" flag. excelImportDataType
// is passed to the Excel editor and to the template link.
WriteLiteral(@""",
                    preId: ""id_"",
                    isDirty: false,
                    plDlgActive: false,
                    plDlgSrc: """",
                    plchangekey: false,
                    dialogMoreSetVisible: false,

                    dialogExcelImportVisible: false,
                    excelImportDataOk: false,
                    //excelData  excelSchema
                    excelImportDataType: ""excelData"",

                    dialogJsonImportVisible: false,
                    dialogJsonImportMore: false,
                    jsonImportContent: """",

                    dialogAimsgImportVisible: false,
                    dialogAimsgImportMore: false,
                    aiMsgImportContent: """",

                    dialogAiImgImportVisible: false,
                    dialogAiImgImportMore: false,
                    aiImgImportContent: """",


                    dialogTxtImportVisible: false,
                    dialogTxtImportMore: false,
                   ");

// curFunPageInfo is filled from the parent window only inside an iframe. funPagePicklist holds
// picklists created or edited on this page and is saved as PagePickList. itemList is the same
// array as itemDataList. deleteItemList gathers stored rows that were removed, so a table save can
// send them with IsDelete set.
WriteLiteral(@" txtImportContent: """",

                    dialogExcelImportMore: false,
                    //jsonData  jsonSchema
                    jsonImportDataType: ""jsonData"",
                    curFunPageInfo: {},
                    dialogDefaultFieldVisible: false,
                    defaultFieldDataList: [],
                    multipleSelectionDefaultField: [],
                    funPagePicklist: [],
                    itemList: itemDataList,
                    deleteItemList: []
                }
            },

            computed: {
                showAiButton: function () {
                    var that = this;
                    if (!that.Alias) {
                        return false;
                    }
                    var aiInfo = getAiInfo();
                    return aiInfo.useAi;
                },
                showAiImg: function () {
                    var that = this;
                    if (!that.showAiButton) {
                        return false;
  ");

// showAiImg needs showAiButton (a non-empty Alias plus aiInfo.useAi) and also aiInfo.multimodal.
// showAiMsg needs only showAiButton.
WriteLiteral(@"                  }
                    var aiInfo = getAiInfo();
                    return aiInfo.multimodal;
                },
                showAiMsg: function () {
                    var that = this;
                    if (!that.showAiButton) {
                        return false;
                    }
                    return true;
                },
                bindPickListOption: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        label: that.plchangekey ? ""--无--"" : ""--空--"",
                        value: """"
                    });
                    for (var plitem of that.plAllPickLists) {
                        var hasFind = false;
                        for (var item of that.funPagePicklist) {
                            if (item.SNO == plitem.value) {
                                hasFind = true;
                                break;
                            }
  ");

// bindPickListOption starts with a blank option whose label depends on plchangekey. It then lists
// the server picklists not shadowed by a local entry with the same SNO, then every local entry.
// For example, with server items A and B and a local edit of B, the result is blank, A, then the
// local B labelled Alias--Name. A local copy therefore replaces its server entry in the select.
WriteLiteral(@"                      }
                        if (!hasFind) {
                            list.push({
                                label: plitem.label,
                                value: plitem.value
                            });
                        }
                    }
                    for (var item of that.funPagePicklist) {
                        list.push({
                            label: item.Alias + ""--"" + item.Name,
                            value: item.SNO
                        });
                    }
                    return list;
                },
                isForm: function () {
                    var that = this;
                    return that.type == ""form"";
                },
                isGlobal: function () {
                    var that = this;
                    return that.type == ""global"";
                },
                tabCanNotMoveUp() {
                    var that = this;
                    return function (ro");

// The move-button computeds return functions, so the markup can call them with each row's index.
// Up is disabled on index 0, and down on the last index of itemList.
WriteLiteral(@"w, index) {
                        return index == 0;
                    };
                },
                tabCanNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.itemList.length;
                        return (curLen - 1) == index;
                    };
                },
                isInIframe: function () {
                    var that = this;
                    return (1 * that.popupID) > 0;
                },
                showOperatorType: function () {
                    var that = this;
                    return !that.isInIframe;
                },
            },


            mounted() {


                var that = this;
                var readyList = """";

                if (that.isInIframe) {
                    //隐藏框架的上 左 下
                    that.hideFrameDiv();
                    window.parent.frameReady(that.popupID, window);
                    th");

// Inside an iframe, the page registers its window with the parent under popupID and copies the
// parent's _curFunPageInfo. initData runs one second later through setTimeout, not at once. The
// methods follow; plDlgClose clears plDlgSrc so the iframe content is dropped when the dialog
// closes.
WriteLiteral(@"at.curFunPageInfo = window.parent._curFunPageInfo;
                }

                setTimeout(function () {
                    that.initData();
                }, 1000);

            }
            ,




            methods: {

                plDlgClose: function () {
                    var that = this;
                    that.plDlgSrc = """";
                    that.plDlgActive = false;
                },
                //判断字典名称或者标题是否重复
                checkPlDuplicate: function (isName, val, isCreate, dataindex) {
                    var that = this;
                    var modifyItem = null;
                    if (!isCreate) {
                        modifyItem = dataindex >= 0 ? that.funPagePicklist[dataindex] : plDlgData.indata;
                    }
                    for (var plitem of that.plAllPickLists) {
                        if ((!isCreate) && modifyItem.SNO == plitem.value) {
                            continue;
                        }
                        //""--"" item.Alias+""--""+ item.");

WriteLiteral(@"Name
                        var aliasNames = plitem.label.split(""--"");
                        if (isName) {
                            if (val == aliasNames[1]) {
                                return true;
                            }
                        }
                        else {
                            if (val == aliasNames[0]) {
                                return true;
                            }
                        }
                    }
                    for (var item of that.funPagePicklist) {
                        if ((!isCreate) && modifyItem.SNO == item.SNO) {
                            continue;
                        }
                        if (isName) {
                            if (item.Name == val) {
                                return true;
                            }
                        }
                        else {
                            if (item.Alias == val) {
                                return true;
    ");

// plDlgOk acts only when the child window defines saveIsOkAsyn. Nothing happens unless that
// callback reports success. It then rejects a duplicate Name first and a duplicate Alias second,
// reading the row, index and create flag saved in plDlgData when the dialog opened.
WriteLiteral(@"                        }
                        }
                    }

                    return false;
                },
                plDlgOk: function () {
                    var that = this;
                    var childWin = plDlgData.dlgWindow;
                    if (childWin.saveIsOkAsyn) {
                        childWin.saveIsOkAsyn(function (result, data) {
                            if (!result) {
                                return;
                            }
                            console.log(data);
                            var indata = plDlgData.indata;
                            var row = plDlgData.row;
                            var index = plDlgData.index;
                            var dataindex = plDlgData.dataindex;
                            var isCreate = plDlgData.isCreate;

                            if (that.checkPlDuplicate(true, data.Name, isCreate, dataindex)) {
                                alert(""存在相同名称的字典："" + data.Name);
  ");

// A new picklist gets a fresh id from window.$guid when it has none. It is handed with
// funPagePicklist to zmutil.setDataChangeTypeCreate; this branch does not push it itself. Setting
// the row's RefNo to the new SNO makes the row's select show it.
WriteLiteral(@"                              return;
                            }
                            if (that.checkPlDuplicate(false, data.Alias, isCreate, dataindex)) {
                                alert(""存在相同标题的字典："" + data.Alias);
                                return;
                            }

                            if (isCreate) {
                                if (!data.SNO) {
                                    data.SNO = window.$guid(false);
                                }
                                zmutil.setDataChangeTypeCreate(data, that.funPagePicklist);
                                row[""RefNo""] = data.SNO;
                                that.setRowDirty(row, index);
                            }
                            else {
                                zmutil.setDataChangeTypeModify(data);
                                console.log(dataindex);
                                if (dataindex >= 0) {
                                    Vue.set(that.fun");

// An edited picklist already in funPagePicklist is replaced through Vue.set so the select
// recomputes. An edited server picklist is pushed as a new local entry, which then shadows the
// server one in bindPickListOption.
WriteLiteral(@"PagePicklist, dataindex, data);
                                    console.log(that.funPagePicklist[dataindex]);
                                } else {
                                    that.funPagePicklist.push(data);
                                }
                                that.setRowDirty(row, index);
                            }

                            that.plDlgClose();
                        });
                    }
                },
                addormodifyPickLists: function (row, index) {
                    var that = this;
                    console.log(row[""RefNo""]);
                    var picklist = row[""RefNo""];
                    var isCreate = !picklist;
                    var indata = {
                        PickListType: row[""PropType""] == ""RefNameValues"" ? ""Table"" : ""Static"",
                        Name: zmutil.firstLower(row[""Name""]),
                        Alias: row[""Alias""],
                        SNO: picklist
                   ");

// A row with no RefNo opens the dialog in create mode, with a draft built from the row.
// RefNameValues rows get Table picklists and all others get Static ones, and the Name is passed
// through zmutil.firstLower. If the RefNo matches a local picklist, a deep clone of it is edited
// and loadtype becomes framedata, so the dialog loads the local copy. When several local entries
// share the SNO, the last match wins. The draft goes on window._picklistEditData, and plDlgData
// keeps what plDlgOk needs.
WriteLiteral(@" };

                    var dataindex = -1;
                    var loadtype = ""framedb"";
                    if (picklist) {
                        var pindex = -1;
                        for (var item of that.funPagePicklist) {
                            pindex++;
                            if (item.SNO == picklist) {
                                indata = zmutil.deepClone(item);
                                dataindex = pindex;
                                loadtype = ""framedata"";
                            }
                        }
                    }
                    window._picklistEditData = indata;
                    window._allSysPicklist = [];
                    plDlgData.indata = indata;
                    plDlgData.row = row;
                    plDlgData.index = index;
                    plDlgData.dataindex = dataindex;
                    plDlgData.isCreate = isCreate;
                    that.plDlgSrc = ""/ConfigTime/PickListEdit.aspx?popupID="" + plDl");

// The dialog URL carries the frame key, the id, the mode and the load type. For example, a new
// picklist gives PickListEdit.aspx?popupID=95&id=&edtype=add&loadtype=framedb&level=2. Setting
// plDlgActive shows the iframe.
WriteLiteral(@"gData.key + ""&id="" + (isCreate ? """" : indata.SNO) + ""&edtype="" + (isCreate ? ""add"" : ""update"") + ""&loadtype="" + loadtype + ""&level=2"";
                    that.plDlgActive = true;



                },
                toggleSelectionDefaultField(rows) {
                    if (rows) {
                        rows.forEach(row => {
                            this.$refs.multipleTableDefaultField.toggleRowSelection(row);
                        });
                    } else {
                        this.$refs.multipleTableDefaultField.clearSelection();
                    }
                },
                toggleAllSelection: function () {
                    this.$refs.multipleTableDefaultField.toggleAllSelection();
                },
                handleSelectionChangeDefaultField(val) {
                    this.multipleSelectionDefaultField = val;
                    console.log(""handleSelectionChangeDefaultField"");
                },
                checkHasExistByHasExistColList:");

// Returns true when a server-side column has the same Name (value) or the same Alias (label).
// Either match alone is enough.
WriteLiteral(@" function (name, alias) {
                    var that = this;
                    for (var item of that.plHasExistColList) {
                        if (item.value == name || item.label == alias) {
                            return true
                        }
                    }
                    if (that.isInIframe) {
                        var curFunPageInfo = that.curFunPageInfo;
                        var colList = curFunPageInfo.JoinTable.ColumnList;
                        for (var item of that.plHasExistColList) {
                            if (item.Name == name || item.Alias == alias) {
                                return true
                            }
                        }
                    }
                    return false
                },
                checkHasExistByitemList: function (name, alias) {
                    var that = this;
                    for (var item of that.itemList) {
                        if (item.Name == name || item.Alia");

// checkHasExistByitemList applies the same either-match rule to the rows on the page.
// AddDefaultField spaces its candidates by 10. For example, with a highest RNO of 50 the first
// candidate gets 60 and the second 70. A candidate whose Name or Alias already exists is returned
// but not added to addList, so later changes by the caller touch a detached object.
WriteLiteral(@"s == alias) {
                            return true
                        }
                    }
                    return false
                },
                AddDefaultField: function (addList, Name, Alias, CustomField, DataType, ShowType, DisabledType) {
                    var that = this;
                    var newItem = that.createDefaultItem();
                    newItem.Name = Name;
                    newItem.Alias = Alias;
                    newItem.CustomField = CustomField;
                    newItem.DataType = DataType;
                    newItem.ShowType = ShowType;
                    newItem.DisabledType = DisabledType;
                    newItem.RNO = 10 * addList.length + newItem.RNO;
                    if (that.checkHasExistByitemList(newItem.Name, newItem.Alias)) {
                        return newItem;
                    }
                    if (that.checkHasExistByHasExistColList(newItem.Name, newItem.Alias)) {
                        return newIte");

// setDefaultFieldUser turns a candidate into a dynamic picklist pointing at the user picklist,
// with a data type matching the primary key type. For example, LongIdentity gives BIGINT and any
// other unlisted value gives VARCHAR(100). dialogDefaultFieldAddCore then builds the fixed
// candidate list.
WriteLiteral(@"m;
                    }
                    addList.push(newItem);
                    return newItem;
                },
                setDefaultFieldUser: function (newItem) {
                    var that = this;
                    newItem.PropType = 'RefNameValues';
                    newItem.RefNo = that.userPickSno;
                    if (that.primaryKeyType == ""IntIdentity"") {
                        newItem.DataType = ""INT"";
                    }
                    else if (that.primaryKeyType == ""LongIdentity"") {
                        newItem.DataType = ""BIGINT"";
                    }
                    else {//guid
                        newItem.DataType = ""VARCHAR"";
                        newItem.L = 100;
                    }
                },
                dialogDefaultFieldAddCore: function (dyFields) {
                    var that = this;
                    var addList = [];
                    that.AddDefaultField(addList, ""CreateTime"", ""创建时间"", ""ctrdatetim");

// Each call passes ShowType "notcreate" and DisabledType "yes". The trailing "none" has no
// matching parameter in AddDefaultField and is ignored. CreateUser and ModifyUser are then retyped
// by setDefaultFieldUser. BillStatus becomes a static picklist on the yes/no list, and BillCode
// becomes VARCHAR(100).
WriteLiteral(@"e"", ""DATETIME"", ""notcreate"", ""yes"", ""none"");
                    that.AddDefaultField(addList, ""ModifyTime"", ""修改时间"", ""ctrdatetime"", ""DATETIME"", ""notcreate"", ""yes"", ""none"");
                    var newItem = that.AddDefaultField(addList, ""CreateUser"", ""创建人"", ""tablepicklist"", ""INT"", ""notcreate"", ""yes"", ""none"");
                    that.setDefaultFieldUser(newItem);
                    newItem = that.AddDefaultField(addList, ""ModifyUser"", ""修改人"", ""tablepicklist"", ""INT"", ""notcreate"", ""yes"", ""none"");
                    that.setDefaultFieldUser(newItem);
                    newItem = that.AddDefaultField(addList, ""BillStatus"", ""单据状态"", ""staticpicklist"", ""INT"", ""notcreate"", ""yes"", ""none"");
                    newItem.PropType = 'NameValues';
                    newItem.RefNo = that.yesNoPickListSNO;
                    newItem = that.AddDefaultField(addList, ""BillCode"", ""单据编号"", ""inputtext"", ""VARCHAR"", ""yes"", ""yes"", ""none"");
                    newItem.L = 100;
                    console.log(dyFields);
  ");

// Dynamic fields from the server are added with ShowType "yes" and DisabledType "no". Their own
// PropType, RefNo, DataType and L then override the template values. The candidates are shown in
// the selection dialog, and nothing is added to itemList until OK.
WriteLiteral(@"                  if (dyFields && dyFields.length > 0) {
                        for (var col of dyFields) {
                            newItem = that.AddDefaultField(addList, col.Name, col.Alias, col.CustomField, col.DataType, ""yes"", ""no"", ""none"");
                            newItem.PropType = col.PropType;
                            newItem.RefNo = col.RefNo;
                            newItem.DataType = col.DataType;
                            newItem.L = col.L;
                        }
                    }
                    that.defaultFieldDataList = addList;
                    that.dialogDefaultFieldVisible = true;
                },
                dialogDefaultFieldAdd: function () {
                    var that = this;
                    zmutil.getJson(""SysSetTable"", ""getDefaultDyFields"", {}, function (rnobj) {
                        var list = rnobj.list;
                        that.dialogDefaultFieldAddCore(list);

                    });
                }
         ");

// dialogDefaultFieldAdd fetches those dynamic fields first and passes rnobj.list to the core
// method. The OK handler inserts the selected fields before the first row missing a Name or an
// Alias. Such rows are the blank ones added by addFiveRow.
WriteLiteral(@"       ,
                dialogDefaultFieldClose: function () {
                    var that = this;
                    that.dialogDefaultFieldVisible = false;
                }
                ,
                dialogDefaultFieldOk: function () {

                    var that = this;
                    if (!that.multipleSelectionDefaultField) {
                        alert(""最少选择一条数据！"");
                        return;
                    }

                    //list.splice(1, 0, 'Steve')
                    var spliceIndex = -1;
                    for (var index = 0; index < that.itemList.length; index = index + 1) {
                        var item = that.itemList[index];
                        if ((!item.Name) || (!item.Alias)) {
                            spliceIndex = index;
                            break;
                        }
                    }

                    for (var item of that.multipleSelectionDefaultField) {
                        if (spliceIndex < ");

// The selection keeps its order. For example, rows [A, B, blank, blank] with X and Y selected
// become [A, B, X, Y, blank, blank]. If there is no blank row, the selection is appended.
// doMoreSetShow copies six settings into formData and remembers the row index for dialogMoreSetOk.
WriteLiteral(@"0) {
                            that.itemList.push(item);
                        }
                        else {
                            that.itemList.splice(spliceIndex, 0, item);
                            spliceIndex = spliceIndex + 1;
                        }

                    }



                    that.dialogDefaultFieldVisible = false;

                }
                ,

                doMoreSetShow: function (row, index) {
                    var that = this;
                    that.curTabEditIndex = index;
                    that.formData = {
                        ShowType: row.ShowType,
                        DisabledType: row.DisabledType,
                        OperatorType: row.OperatorType,
                        GroupName: row.GroupName,
                        ListShow: row.ListShow,
                        Remark: row.Remark
                    };
                    that.dialogMoreSetVisible = true;
                }
                ,
  ");

// dialogMoreSetOk writes the six values back to the row stored in curTabEditIndex. initData runs
// after the one-second delay: each Collection row loads its foreign key options, and an empty list
// calls createDefault instead.
WriteLiteral(@"              dialogMoreSetClose: function () {
                    var that = this;
                    that.dialogMoreSetVisible = false;
                }
                ,
                dialogMoreSetOk: function () {
                    var that = this;
                    var row = that.itemList[that.curTabEditIndex];
                    row.ShowType = that.formData.ShowType;
                    row.DisabledType = that.formData.DisabledType;
                    row.OperatorType = that.formData.OperatorType;
                    row.GroupName = that.formData.GroupName;
                    row.ListShow = that.formData.ListShow;
                    row.Remark = that.formData.Remark;
                    that.dialogMoreSetVisible = false;

                }
                ,

                initData: function () {
                    var that = this;
                    if (that.itemList && that.itemList.length > 0) {
                        var curLen = that.itemList.length;
        ");

// Five blank rows are always appended, so there is room to type at once. isDirty is then reset,
// except for copy, exceldata and excelschema pages, whose rows are not yet saved. Inside an
// iframe, AddMenuType opens the AI prompt, AI image or text import dialog.
WriteLiteral(@"                for (var index = 0; index < curLen; index = index + 1) {
                            var item = that.itemList[index];
                            if (item.PropType == 'Collection') {
                                that.RefNoEntitySelectChanged(item, index);
                            }
                        }
                    }
                    else {
                        that.createDefault();
                    }
                    that.addFiveRow();
                    if (that.stype != ""copy"" && that.stype != ""exceldata"" && that.stype != ""excelschema"") {
                        that.isDirty = false;
                    }

                    //test
                    if (that.isInIframe) {
                        var command = that.AddMenuType;
                        if (command == ""aimsg"") {
                            that.dialogAimsgImportAdd();
                        }
                        else if (command == ""aiimg"") {
                        ");

// addFiveRow calls doItemAdd five times, so each new row gets an RNO 10 above the previous
// highest. RefNoEntitySelectChanged loads the key options only when the row already refers to an
// entity.
WriteLiteral(@"    that.dialogAiImgImportAdd();
                        }
                        else if (command == ""txt"") {
                            that.dialogTxtImportAdd();
                        }
                        else {
                            // that.jsonImportContent = '[{ ""nameValue"": ""张三"", ""age"": 18, ""cardNo"": ""60254125425"" }, { ""nameValue"": ""李四"", ""age"": 24, ""cardNo"": ""83654125427"" }]';
                            // that.dialogJsonImportOk();
                        }
                    }

                },

                addFiveRow: function () {
                    var that = this;
                    for (var index = 0; index < 5; index++) {
                        that.doItemAdd();
                    }
                },
                RefNoEntitySelectChanged: function (row, index) {
                    var that = this;
                    var RefNo = row[""RefNo""];
                    var RefPropNo = row[""RefPropNo""];
                    console.log(RefNo);
    ");

// SelectTableChanged fetches the referenced table. Each entry of rnobj.Columns is read as [key,
// text1, text2]. The option value is the key and the text is the two parts joined. For example,
// ["c1","Name","名称"] gives an option valued c1 with text "Name名称". The options are pushed into the
// select with id preId + "RefPropNo" + index, and propNo is preselected.
WriteLiteral(@"                console.log(RefPropNo);
                    if (RefNo) {
                        that.SelectTableChanged(RefNo, RefPropNo, that.preId, index);
                    }
                },
                SelectTableChanged: function (tableSno, propNo, type, index) {
                    var that = this;
                    zmutil.getJson(""SysSetTable"", ""getData"", { id: tableSno }, function (rnobj) {
                        var keys = [];
                        var values = []
                        var columns = rnobj.Columns;
                        for (var colindex in columns) {
                            var col = columns[colindex];
                            var txt = col[1] + col[2];
                            var key = col[0];
                            keys.push(key);
                            values.push(txt);
                        }
                        zmutil.selectResetOption(type + 'RefPropNo' + index, [keys, values], propNo);
                    });
  ");

// The expand flags are set through Vue.set because rows arrive without them, so a plain assignment
// would not re-render. Opening a Collection row's panel reloads its key options.
WriteLiteral(@"              },
                PropTypeExpandChanged: function (row, index) {
                    var that = this;
                    var ff_PropTypeExpand = row[""ff_PropTypeExpand""];
                    if (ff_PropTypeExpand) {
                        Vue.set(row, ""ff_PropTypeExpand"", false);
                    }
                    else {
                        Vue.set(row, ""ff_PropTypeExpand"", true);
                        if (row.PropType == 'Collection') {
                            that.RefNoEntitySelectChanged(row, index);
                        }
                    }
                    console.log(row[""ff_PropTypeExpand""]);
                },
                DataTypeExpandChanged: function (row, index) {
                    var that = this;
                    var ff_DataTypeExpand = row[""ff_DataTypeExpand""];
                    if (ff_DataTypeExpand) {
                        Vue.set(row, ""ff_DataTypeExpand"", false);
                    }
                    else {
   ");

// KeyTypeExpandChanged toggles the identity settings panel. KeyTypeChanged opens that panel when
// the key type becomes 1, the value for which the markup shows the identity start and step inputs.
WriteLiteral(@"                     Vue.set(row, ""ff_DataTypeExpand"", true);
                    }
                    console.log(row[""ff_DataTypeExpand""]);
                },
                KeyTypeExpandChanged: function (row, index) {
                    var that = this;
                    var ff_KeyTypeExpand = row[""ff_KeyTypeExpand""];
                    if (ff_KeyTypeExpand) {

                        //row[""ff_KeyTypeExpand""] = false;
                        Vue.set(row, ""ff_KeyTypeExpand"", false);
                    }
                    else {
                        // row[""ff_KeyTypeExpand""] = true;
                        Vue.set(row, ""ff_KeyTypeExpand"", true);


                    }
                    console.log(row[""ff_KeyTypeExpand""]);
                },
                KeyTypeChanged: function (row, index) {
                    var that = this;
                    var KeyType = row[""KeyType""];
                    if (KeyType == 1) {
                        Vue.set(row, ""ff_KeyTy");

// DataTypeChanged clears L, P and S to 0 first, then sets the defaults for sized types. VARCHAR
// and CHAR get L 50; NUMERIC gets P 9 and S 2; DECIMAL gets P 18 and S 4. For example, switching
// from VARCHAR(200) to DECIMAL leaves L 0, P 18, S 4. Sized types also open the size panel.
WriteLiteral(@"peExpand"", true);
                    }
                    else {
                    }
                    that.setRowDirty(row, index);
                },
                DataTypeChanged: function (row, index) {
                    var that = this;
                    var DataType = row[""DataType""];
                    row[""L""] = 0;
                    row[""P""] = 0;
                    row[""S""] = 0;
                    if (DataType == 'VARCHAR' || DataType == 'CHAR' || DataType == 'NUMERIC' || DataType == 'DECIMAL') {
                        if (DataType == 'VARCHAR' || DataType == 'CHAR') {
                            Vue.set(row, ""L"", 50);
                        }
                        else if (DataType == 'NUMERIC') {
                            Vue.set(row, ""P"", 9);
                            Vue.set(row, ""S"", 2);
                        }
                        else {
                            Vue.set(row, ""P"", 18);
                            Vue.set(row, ""S"", 4);
      ");

// PropTypeChanged opens the panel for the six property types that have extra settings.
// doItemDelete removes the row at once. A row with an SNO, that is one already stored, is flagged
// IsDelete and queued in deleteItemList. A row without one is simply dropped.
WriteLiteral(@"                  }
                        Vue.set(row, ""ff_DataTypeExpand"", true);
                    }
                    that.setRowDirty(row, index);
                },

                PropTypeChanged: function (row, index) {
                    var that = this;
                    var PropType = row[""PropType""];
                    var scope = {
                        row: row
                    }
                    if (scope.row['PropType'] == 'Reference' || scope.row['PropType'] == 'NameValues' || scope.row['PropType'] == 'RefNameValues'
                        || scope.row['PropType'] == 'Inherit' || scope.row['PropType'] == 'Collection' || scope.row['PropType'] == 'VirtualObject') {
                        Vue.set(row, ""ff_PropTypeExpand"", true);
                    }
                    that.setRowDirty(row, index);
                },
                doItemDelete: function (row, index) {
                    var that = this;
                    var deleteArray = that.itemLi");

// Moving a row first swaps the two RNO values, so the order numbers follow the new positions, then
// moves the row with two splices. For example, moving [10:A, 20:B] up at index 1 gives [10:B,
// 20:A]. afterSwapItems then reloads Collection options, because the key select ids depend on the
// row index.
WriteLiteral(@"st.splice(index, 1);
                    that.isDirty = true;
                    console.log(deleteArray);
                    deleteArray.forEach(function (item) {
                        if (item.SNO) {
                            item.IsDelete = true;
                            that.deleteItemList.push(item);
                        }
                    });
                    console.log(that.deleteItemList);
                },
                doItemUp: function (row, index) {
                    var that = this;
                    that.swapItems(index, index - 1, true);
                    var deleteArray = that.itemList.splice(index, 1);
                    that.itemList.splice(index - 1, 0, deleteArray[0]);
                    that.afterSwapItems(index, index - 1);
                },
                doItemDown: function (row, index) {
                    var that = this;
                    that.swapItems(index, index + 1, true);
                    var deleteArray = that.itemL");

// doItemDown mirrors doItemUp with the row below. The markup disables it on the last row, so index
// + 1 always exists.
WriteLiteral(@"ist.splice(index, 1);
                    that.itemList.splice(index + 1, 0, deleteArray[0]);
                    that.afterSwapItems(index, index + 1);
                },
                afterSwapItems: function (indexOne, indexTwo) {
                    var that = this;
                    if (that.itemList[indexOne].PropType == 'Collection') {
                        that.RefNoEntitySelectChanged(that.itemList[indexOne], indexOne);
                    }

                    if (that.itemList[indexTwo].PropType == 'Collection') {
                        that.RefNoEntitySelectChanged(that.itemList[indexTwo], indexTwo);
                    }
                },
                swapItems: function (indexOne, indexTwo, modifyRno) {
                    var that = this;
                    if (modifyRno) {
                        var tmpRNO = that.itemList[indexOne].RNO;
                        that.itemList[indexOne].RNO = that.itemList[indexTwo].RNO;
                        that.itemList[index");

// Both swapped rows are marked dirty even when their RNO is kept. getMaxRowNum returns 0 for an
// empty list or one with no positive RNO, so the first new row gets RNO 10.
WriteLiteral(@"Two].RNO = tmpRNO;

                    }

                    that.setRowDirty(that.itemList[indexOne], indexOne);
                    that.setRowDirty(that.itemList[indexTwo], indexTwo);
                },
                getMaxRowNum: function () {
                    var that = this;
                    var curLen = that.itemList.length;
                    var RNO = 0;
                    for (var item of that.itemList) {
                        if (item.RNO > RNO) {
                            RNO = item.RNO;
                        }
                    }
                    return RNO;
                },
                createDefault: function () {
                    var that = this;
                    //var idItem=  that.doItemAdd();
                    // idItem.DataType = ""INT"";
                    // idItem.L = 0;
                    // idItem.CustomField = ""vdata"";
                    // idItem.KeyType = 1;
                    // idItem.Name = ""Id"";
                   ");

// createDefault has no statements that run. createDefaultItem builds a new row as a VARCHAR(50)
// text input, with single property type, no key, not nullable, shown and enabled. Its RNO is 10
// above the current highest, so a highest of 30 gives 40. TableSNO is set to the page pid.
WriteLiteral(@" // idItem.Alias = ""编号"";

                    //var nameItem=  that.doItemAdd();
                    // nameItem.Name = ""Name"";
                    // nameItem.Alias = ""名称"";
                }, createDefaultItem: function () {
                    var that = this;
                    var rno = that.getMaxRowNum();
                    var newItem = {
                        ""Name"": """",
                        ""Alias"": """",
                        ""DataType"": ""VARCHAR"",
                        ""L"": 50,
                        ""P"": 0,
                        ""S"": 0,
                        ""Remark"": """",
                        ""TableSNO"": that.pid,
                        ""PropType"": ""Single"",
                        ""PyName"": """",
                        ""RefNo"": """",
                        ""RefPropNo"": """",
                        ""CustomName"": """",
                        ""ColKey"": """",
                        ""ColVal"": """",
                        ""BusinessType"": """",
                        ");

// Identity start and step default to 1. A new row starts with IsDirty true and IsDelete false, so
// it is included on save once it has a Name and an Alias.
WriteLiteral(@"""CanNull"": 0,
                        ""DefaultValue"": """",
                        ""KeyType"": 0,
                        ""RNO"": (10 + rno),
                        ""ColKey2"": """",
                        ""ColVal2"": """",

                        ""ColKey3"": """",
                        ""ColVal3"": """",

                        ""ColKey4"": """",
                        ""ColVal4"": """",

                        ""ColKey5"": """",
                        ""ColVal5"": """",
                        ""CustomType"": ""None"",
                        ""IdentityStart"": 1,
                        ""IdentityStep"": 1,
                        ""CustomField"": ""inputtext"",
                        ""ShowType"": ""yes"",
                        ""DisabledType"": ""no"",
                        ""OperatorType"": ""none"",
                        ""GroupName"": """",
                        ""ListShow"": ""None"",
                        ""IsDirty"": true,
                        ""IsDelete"": false
                    };
                    return new");

// addExcelColumnList merges imported columns. Key columns (KeyType above 0) are skipped, as is any
// column whose Name or Alias already exists on the page or in the table. Each accepted column is
// tied to this table and marked dirty.
WriteLiteral(@"Item;
                }, addExcelColumnList: function (collist) {
                    var that = this;
                    console.log(collist);
                    for (var newItem of collist) {

                        if (newItem.KeyType > 0) {
                            continue;
                        }
                        if (that.checkHasExistByitemList(newItem.Name, newItem.Alias)) {
                            continue;
                        }
                        if (that.checkHasExistByHasExistColList(newItem.Name, newItem.Alias)) {
                            continue;
                        }


                        newItem.TableSNO = that.pid;
                        newItem.IsDirty = true;
                        newItem.IsDelete = false;

                        var spliceIndex = -1;
                        var spliceRNO = -1;
                        for (var index = 0; index < that.itemList.length; index = index + 1) {
                            var item");

// An accepted column takes the place of the first blank row and inherits its RNO. Without a blank
// row, it is appended 10 above the highest RNO. One blank row is added after the loop, so a row
// stays free for input.
WriteLiteral(@" = that.itemList[index];
                            if ((!item.Name) || (!item.Alias)) {
                                spliceIndex = index;
                                spliceRNO = item.RNO;
                                break;
                            }
                        }
                        if (spliceIndex < 0) {
                            var rno = that.getMaxRowNum();
                            newItem.RNO = (10 + rno);
                            that.itemList.push(newItem);
                        }
                        else {
                            newItem.RNO = spliceRNO;
                            Vue.set(that.itemList, spliceIndex, newItem);
                        }
                    }
                    that.doItemAdd();
                },
                doItemAdd: function () {
                    var that = this;
                    var newItem = that.createDefaultItem();
                    that.itemList.push(newItem);
                ");

// handleItemTitleInputBlur fills an empty Name from a non-empty Alias. It asks the server's
// textToCode with the global pid and sets Name when the reply arrives. A Name already typed is
// never overwritten.
WriteLiteral(@"    that.isDirty = true;
                    return newItem;
                },
                handleItemTitleInputBlur: function (row, index) {
                    var that = this;
                    if ((!(row.Name)) && (row.Alias)) {
                        zmutil.getJson('SysSetTable', ""textToCode"", { pid: pid, txt: row.Alias, type: 0 }, function (obj) {
                            console.log(obj);
                            Vue.set(row, ""Name"", obj.Name);

                        });
                    }
                },
                handleItemRNOBlur: function (row, index) {
                    var that = this;
                    var RNO = row[""RNO""];
                    for (var i = 0; i < that.itemList.length; i++) {
                        var item = that.itemList[i];
                        if (item.RNO > RNO) {
                            break;
                        }
                    }
                    if (i > 0) {
                        i = i - 1;
    ");

// Repositions a row after its RNO is edited. The row goes before the first row with a higher RNO,
// one step back because it is still in the list. For example, RNOs [35, 20, 30, 40] with index 0
// edited give i = 2, and the result is [20, 30, 35, 40]. When no row is higher, it moves to the
// end. RNO values are not swapped here.
WriteLiteral(@"                }
                    if (index != i) {
                        that.swapItems(index, i, false);
                        var deleteArray = that.itemList.splice(index, 1);
                        that.itemList.splice(i, 0, deleteArray[0]);
                        that.afterSwapItems(index, i);
                    }
                    else {
                        that.setRowDirty(row, index);
                    }
                },
                CustomFieldSelectChanged: function (row, index) {
                    var that = this;
                    var ctrType = row.CustomField;
                    var DataType = row.DataType;
                    var PropType = row.PropType;
                    switch (ctrType) {
                        case 'inputtext':
                        case 'inputpassword':
                            if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                Vue.set(row, ""DataType"", ""VARCHAR"");
");

// CustomFieldSelectChanged brings DataType and PropType in line with the chosen control. The
// checkRow rules for forms match these. Text and password inputs keep any string type and
// otherwise become VARCHAR(50); their PropType is forced to Single.
WriteLiteral(@"                                Vue.set(row, ""L"", 50);
                                Vue.set(row, ""ff_DataTypeExpand"", true);
                            }
                            if (PropType != ""Single"") {
                                Vue.set(row, ""PropType"", ""Single"");
                                Vue.set(row, ""ff_PropTypeExpand"", false);
                            }
                            // Vue.set(row, ""ListShow"", true);
                            break;
                        case 'inputnumber':
                            if (DataType != ""INT"" && DataType != ""BIGINT"" && DataType != ""NUMERIC"" && DataType != ""DECIMAL"") {
                                Vue.set(row, ""DataType"", ""INT"");
                                Vue.set(row, ""L"", 0);
                                Vue.set(row, ""P"", 0);
                                Vue.set(row, ""S"", 0);
                                Vue.set(row, ""ff_DataTypeExpand"", false);
                            }
                     ");

// A number input keeps INT, BIGINT, NUMERIC or DECIMAL. Any other type becomes INT with sizes
// cleared. The date control forces DATE.
WriteLiteral(@"       if (PropType != ""Single"") {
                                Vue.set(row, ""PropType"", ""Single"");
                                Vue.set(row, ""ff_PropTypeExpand"", false);
                            }
                            //Vue.set(row, ""ListShow"", true);
                            break;
                        case 'ctrdate':
                            if (DataType != ""DATE"") {
                                Vue.set(row, ""DataType"", ""DATE"");
                                Vue.set(row, ""L"", 0);
                                Vue.set(row, ""P"", 0);
                                Vue.set(row, ""S"", 0);
                                Vue.set(row, ""ff_DataTypeExpand"", false);
                            }
                            if (PropType != ""Single"") {
                                Vue.set(row, ""PropType"", ""Single"");
                                Vue.set(row, ""ff_PropTypeExpand"", false);
                            }
                            //  Vue.set(row, ""Li");

// Date-time forces DATETIME. A static picklist forces INT and NameValues, and opens the property
// panel so a picklist can be chosen.
WriteLiteral(@"stShow"", true);
                            break;
                        case 'ctrdatetime':
                            if (DataType != ""DATETIME"") {
                                Vue.set(row, ""DataType"", ""DATETIME"");
                                Vue.set(row, ""L"", 0);
                                Vue.set(row, ""P"", 0);
                                Vue.set(row, ""S"", 0);
                                Vue.set(row, ""ff_DataTypeExpand"", false);
                            }
                            if (PropType != ""Single"") {
                                Vue.set(row, ""PropType"", ""Single"");
                                Vue.set(row, ""ff_PropTypeExpand"", false);
                            }
                            //   Vue.set(row, ""ListShow"", true);
                            break;
                        case 'staticpicklist':
                            if (DataType != ""INT"") {
                                Vue.set(row, ""DataType"", ""INT"");
                       ");

// A dynamic picklist takes its data type from the global config KeyType. 2 keeps or sets a string
// type (VARCHAR(50)), 1 forces BIGINT, and any other value forces INT.
WriteLiteral(@"         Vue.set(row, ""L"", 0);
                                Vue.set(row, ""P"", 0);
                                Vue.set(row, ""S"", 0);
                                Vue.set(row, ""ff_DataTypeExpand"", false);
                            }
                            if (PropType != ""NameValues"") {
                                Vue.set(row, ""PropType"", ""NameValues"");
                                Vue.set(row, ""ff_PropTypeExpand"", true);
                            }
                            //  Vue.set(row, ""ListShow"", true);
                            break;
                        case 'tablepicklist':
                            var keytype = getCurGlobalConfig().KeyType;
                            if (keytype == 2) {
                                if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                    Vue.set(row, ""DataType"", ""VARCHAR"");
                                    Vue.set(row, ""L"", 50);
                           ");

// The dynamic picklist's property type is always RefNameValues, with its panel opened for choosing
// the list.
WriteLiteral(@"         Vue.set(row, ""ff_DataTypeExpand"", true);
                                }
                            }
                            else if (keytype == 1) {
                                if (DataType != ""BIGINT"") {
                                    Vue.set(row, ""DataType"", ""BIGINT"");
                                    Vue.set(row, ""L"", 0);
                                    Vue.set(row, ""P"", 0);
                                    Vue.set(row, ""S"", 0);
                                    Vue.set(row, ""ff_DataTypeExpand"", false);
                                }
                            } else {
                                if (DataType != ""INT"") {
                                    Vue.set(row, ""DataType"", ""INT"");
                                    Vue.set(row, ""L"", 0);
                                    Vue.set(row, ""P"", 0);
                                    Vue.set(row, ""S"", 0);
                                    Vue.set(row, ""ff_DataTypeExpand"", false);
      ");

// The 'picklist' control accepts either picklist property type and otherwise falls back to
// NameValues, with a string data type.
WriteLiteral(@"                          }
                            }

                            if (PropType != ""RefNameValues"") {
                                Vue.set(row, ""PropType"", ""RefNameValues"");
                                Vue.set(row, ""ff_PropTypeExpand"", true);
                            }
                            //  Vue.set(row, ""ListShow"", true);
                            break;
                        case 'picklist':
                            if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                Vue.set(row, ""DataType"", ""VARCHAR"");
                                Vue.set(row, ""L"", 50);
                                Vue.set(row, ""ff_DataTypeExpand"", true);
                            }
                            if (PropType != ""NameValues"" && PropType != ""RefNameValues"") {
                                Vue.set(row, ""PropType"", ""NameValues"");
                                Vue.set(row, ""ff_PropTypeExpand"", true);
  ");

// Upload controls need a string column of at least 256 characters. A non-string type becomes
// VARCHAR(300), and a shorter VARCHAR or CHAR is raised to 300. For example, VARCHAR(50) becomes
// VARCHAR(300), while TEXT keeps its length. The property type becomes ValueText.
WriteLiteral(@"                          }
                            //  Vue.set(row, ""ListShow"", true);
                            break;
                        case 'ctrimage':
                        case 'ctrfile':
                        case 'ctrvideo':
                            if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                Vue.set(row, ""DataType"", ""VARCHAR"");
                                Vue.set(row, ""L"", 300);
                                Vue.set(row, ""ff_DataTypeExpand"", true);
                            }
                            if (DataType == ""VARCHAR"" || DataType == ""CHAR"") {
                                if (row.L < 256) {
                                    Vue.set(row, ""L"", 300);
                                    Vue.set(row, ""ff_DataTypeExpand"", true);
                                }
                            }

                            if (PropType != ""ValueText"") {
                                Vue.");

// vdata changes nothing. Multi-line and rich text become TEXT(500) when the type is not a string
// type. A string type shorter than 500 is raised to 500.
WriteLiteral(@"set(row, ""PropType"", ""ValueText"");
                                Vue.set(row, ""ff_PropTypeExpand"", false);
                            }
                            // Vue.set(row, ""ListShow"", false);
                            break;
                        case 'vdata':
                            // Vue.set(row, ""ListShow"", false);
                            break;
                        case 'textarea':
                        case 'richeditor':
                            if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                Vue.set(row, ""DataType"", ""TEXT"");
                                Vue.set(row, ""L"", 500);
                                Vue.set(row, ""ff_DataTypeExpand"", false);
                            }
                            else {
                                if ((1 * row[""L""]) < 500) {
                                    Vue.set(row, ""L"", 500);
                                }
                            }");

// The row is marked dirty on every control change, even when no field was changed. setRowDirty
// sets both the row's own IsDirty and the page-wide isDirty that enables Save. checkRow returns
// false at the first failed rule and alerts with the 1-based row number.
WriteLiteral(@"
                            if (PropType != ""Single"") {
                                Vue.set(row, ""PropType"", ""Single"");
                                Vue.set(row, ""ff_PropTypeExpand"", false);
                            }
                            //  Vue.set(row, ""ListShow"", false);
                            break;
                    }
                    that.setRowDirty(row, index);
                },
                setRowDirty: function (row, index) {
                    var that = this;
                    row[""IsDirty""] = true;
                    that.isDirty = true;
                    console.log(row[""IsDirty""]);

                },

                checkRow: function (row, index) {
                    var that = this;
                    var hasError = false;
                    var msg = ""第"" + (index + 1) + ""行"";
                    if (!(row.Name)) {
                        alert(msg + "" 字段名不能为空！"");
                        return false;
                    }
  ");

// Name must be present and at most 50 characters. It then passes through
// zmutil.keyStrUpperFirstValidator. hasError is read right after that call, so only a callback
// that runs during the call can stop the row here.
WriteLiteral(@"                  if (row.Name.length > 50) {
                        alert(msg + "" 字段名长度不能大于50！"");
                        return false;
                    }
                    zmutil.keyStrUpperFirstValidator(null, row.Name, function (ex) {
                        if (ex) {
                            alert(msg + "" 字段名 "" + ex.message);
                            hasError = true;
                        }

                    });
                    if (hasError) {
                        return false;
                    }


                    if (!(row.Alias)) {
                        alert(msg + "" 显示名不能为空！"");
                        return false;
                    }
                    if (row.Alias.length > 50) {
                        alert(msg + "" 显示名长度不能大于50！"");
                        return false;
                    }
                    // if (zmutil.hasSpecialCharacter(row.Alias)) { 
                    //      alert(msg+"" 显示名长度不能包含特殊字符！"");
                    //");

// Alias has the same 50-character limit; Remark is checked only when present. The control-to-type
// rules below apply only to forms and global settings, because tables have no control column.
WriteLiteral(@"      return false;
                    // }


                    if (row.Remark) {
                        if (row.Remark.length > 50) {
                            alert(msg + "" 备注长度不能大于50！"");
                            return false;
                        }
                    }
                    if (that.isForm || that.isGlobal) {
                        var ctrType = row.CustomField;
                        var DataType = row.DataType;
                        var PropType = row.PropType;
                        switch (ctrType) {
                            case 'inputtext':
                            case 'inputpassword':
                                if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                    alert(msg + "" 输入框组件对应的数据类型应该为字符型的数据！"");
                                    return false;
                                }
                                if (PropType != ""Single"") {
                                   ");

// Number inputs need a numeric data type and the Single property type.
WriteLiteral(@" alert(msg + "" 输入框组件对应的属性类型应该为基本类型！"");
                                    return false;
                                }
                                break;
                            case 'inputnumber':
                                if (DataType != ""INT"" && DataType != ""BIGINT"" && DataType != ""NUMERIC"" && DataType != ""DECIMAL"") {
                                    alert(msg + "" 数字输入框组件对应的数据类型应该为数值型！"");
                                    return false;
                                }
                                if (PropType != ""Single"") {
                                    alert(msg + "" 数字输入框组件对应的属性类型应该为基本类型！"");
                                    return false;
                                }
                                break;
                            case 'ctrdate':
                            case 'ctrdatetime':
                                if (DataType != ""DATE"" && DataType != ""DATETIME"") {
                                    alert(msg + "" 日期组件对应的数据类型应该为日期或日期时间类");

// The date control accepts DATE or DATETIME here, unlike CustomFieldSelectChanged, which forces
// one of them. A static picklist needs NameValues and a chosen RefNo.
WriteLiteral(@"型！"");
                                    return false;
                                }
                                if (PropType != ""Single"") {
                                    alert(msg + "" 日期组件对应的属性类型应该为基本类型！"");
                                    return false;
                                }
                                break;
                            case 'staticpicklist':
                                if (PropType != ""NameValues"") {
                                    alert(msg + "" 静态字典选择框组件对应的属性类型应该为静态字典！"");
                                    return false;
                                }
                                if (!row.RefNo) {
                                    alert(msg + "" 静态字典选择框组件对应的字典不能为空！"");
                                    return false;
                                }

                                break;
                            case 'tablepicklist':
                                if (PropType != ""RefNameValues"") {
                ");

// A dynamic picklist needs RefNameValues and a RefNo. The 'picklist' control needs either picklist
// property type, with no RefNo check.
WriteLiteral(@"                    alert(msg + "" 动态字典选择框组件对应的属性类型应该为动态字典！"");
                                    return false;
                                }
                                if (!row.RefNo) {
                                    alert(msg + "" 动态字典选择框组件对应的字典不能为空！"");
                                    return false;
                                }
                                break;
                            case 'picklist':
                                if (PropType != ""NameValues"" && PropType != ""RefNameValues"") {
                                    alert(msg + "" 字典选择框组件对应的属性类型应该为静态字典或者动态字典！"");
                                    return false;
                                }
                                break;
                            case 'ctrimage':
                            case 'ctrfile':
                            case 'ctrvideo':
                                if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                              ");

// Uploads need a string type, a length of at least 256 when sized, and ValueText. A control not
// listed, such as vdata, passes without checks.
WriteLiteral(@"      alert(msg + "" 图片/文件/视频上传组件对应的数据类型应该为字符类数据！"");
                                    return false;

                                }
                                if (DataType == ""VARCHAR"" || DataType == ""CHAR"") {
                                    if (row.L < 256) {
                                        alert(msg + "" 图片/文件/视频上传组件对应的数据类型的长度应不小于256！"");
                                        return false;
                                    }
                                }
                                if (PropType != ""ValueText"") {
                                    alert(msg + "" 图片/文件/视频上传组件对应的属性类型应该为文本显示！"");
                                    return false;
                                }
                                break;
                            case 'textarea':
                            case 'richeditor':
                                if (DataType != ""VARCHAR"" && DataType != ""TEXT"" && DataType != ""CHAR"") {
                                    alert(msg + "" 多行文");

// Multi-line and rich text need a string type and Single. showAppKeyMsgTip asks for confirmation
// only when showAppKeyTip is true, and otherwise runs the callback at once. Declining just logs
// and leaves the page unchanged.
WriteLiteral(@"本/超文本组件对应的数据类型应该为字符型的数据！"");
                                    return false;
                                }
                                if (PropType != ""Single"") {
                                    alert(msg + "" 多行文本/超文本组件对应的属性类型应该为基本类型！"");
                                    return false;
                                }
                                break;
                        }

                    }
                    return true;

                },
                showAppKeyMsgTip: function (showAppKeyTip, callback) {

                    if (showAppKeyTip) {
                        this.$confirm('字段中不包含当前角色终端字段，是否继续保存?', '提示', {
                            confirmButtonText: '是',
                            cancelButtonText: '否',
                            type: 'warning'
                        }).then(() => {
                            callback();

                        }).catch(() => {
                            console.log(""不再继续保存"");
                 ");

// doSaveAll saves with no callback. The parent window calls doSaveCore with one through
// saveIsOkAsyn. tableData carries the table id and the local picklists. Deleted stored columns are
// sent only for plain tables, as forms and global settings never receive them.
WriteLiteral(@"       });;
                    }
                    else {
                        callback();
                    }
                }, doSaveAll: function () {
                    var that = this;
                    return that.doSaveCore(null);
                }
                ,
                doSaveCore: function (callback) {
                    var that = this;
                    var isForm = that.isForm;
                    var isGlobal = that.isGlobal;
                    var tableData = {
                        SNO: that.pid,
                        PagePickList: that.funPagePicklist
                    };
                    tableData.ColumnList = [];

                    if ((!isForm) && (!isGlobal)) {
                        that.deleteItemList.forEach(function (item) {
                            tableData.ColumnList.push(item);
                        });
                    }
                    var hasAppKeyName = false;
                    for (var index = 0; in");

// Only rows with both Name and Alias are saved, so the blank trailing rows are skipped. The first
// failing row stops the whole save with nothing sent. The app key prompt is needed when HasAppKey
// is set and no saved row has AppKeyName as its Name.
WriteLiteral(@"dex < that.itemList.length; index++) {
                        var item = that.itemList[index];
                        var msg = """";
                        if (item.Name && item.Alias) {
                            if (!that.checkRow(item, index)) {
                                return;
                            }
                            if (that.checkHasExistByHasExistColList(item.Name, item.Alias)) {
                                alert(msg + ""表中已经存在显示名为："" + item.Alias + ""或字段名为："" + item.Name + ""的字段，不能重复添加！"");
                                return;
                            }
                            if (that.HasAppKey && that.AppKeyName == item.Name) {
                                hasAppKeyName = true;
                            }
                            tableData.ColumnList.push(item);
                        }
                    };


                    var showAppKeyTip = that.HasAppKey && (!hasAppKeyName);
                    if (isForm) {
                 ");

// A form save is posted as form data to page_op.aspx. Its command depends on stype and on whether
// a callback was given. Append or copy with a callback sends designappendtableform plus a small
// formjson (SNO and Name) and the parent's JoinTable. Append or copy without one sends
// appendtableform.
WriteLiteral(@"       tableData.AppNO = that.AppNO;
                        tableData.Category = that.Category;
                        tableData.DbSNO = that.DbSNO;
                        tableData.Name = that.Name;
                        tableData.Alias = that.Alias;
                        tableData.PackageNo = that.PackageNo;
                        var str = JSON.stringify(tableData);
                        var cmdstr = ""createtableform""
                        var t = """";
                        if (that.stype == ""append"" || that.stype == ""copy"") {
                            if (callback) {
                                t = ""cmd=designappendtableform&FormSNO="" + that.fid + ""&json="" + encodeURIComponent(str);
                                var curFunPageInfo = that.curFunPageInfo;
                                //传递整个表单有时候json嵌套会报错
                                //t = t + ""&formjson="" + JSON.stringify(curFunPageInfo.maindata);
                                t = t + ""&formjson="" + encodeURIComponent(JSON.stringify({
                ");

WriteLiteral(@"                    SNO: curFunPageInfo.maindata.SNO,
                                    Name: curFunPageInfo.maindata.Name
                                }));
                                t = t + ""&tablejson="" + encodeURIComponent(JSON.stringify(curFunPageInfo.JoinTable));
                            }
                            else {
                                t = ""cmd=appendtableform&FormSNO="" + that.fid + ""&json="" + encodeURIComponent(str);
                            }
                        }
                        else {
                            t = ""cmd=createtableform&FormAppNO="" + that.FormAppNO + ""&FormCategory="" + that.FormCategory + ""&MasterNO="" + that.MasterNO + ""&AddMenuType="" + that.AddMenuType + ""&AddMenuParent="" + that.AddMenuParent + ""&json="" + encodeURIComponent(str);
                        }
                        that.showAppKeyMsgTip(showAppKeyTip, function () {
                            $.ajax({
                                type: ""post"",
                                url: ""/dsn/page_op.aspx"",
           ");

// In any other stype, a new form is made with createtableform, which carries the menu and category
// values. The reply text is parsed as JSON.
WriteLiteral(@"                     data: t,
                                error: function () {
                                    alert(""快速创建表单失败"");
                                },
                                success: function (t) {
                                    var strt = JSON.parse(t);
                                    console.log(strt);
                                    if (callback) {
                                        if (strt.success) {
                                            var tableDataCopy = JSON.parse(str);
                                            strt.PagePickList = tableDataCopy.PagePickList;
                                            callback(true, strt);
                                        }
                                        else {
                                            alert(strt.msg);
                                        }
                                    }
                                    else {
                                    ");

// With a callback, a successful reply gets back the PagePickList that was sent, copied from the
// posted JSON, and is passed on. A failure only alerts. Without a callback, the message is shown
// and doback runs on success. Global settings post to saveMutiFieldData with no app key prompt.
WriteLiteral(@"    alert(strt.msg);
                                        if (strt.success) {
                                            //location.reload();
                                            doback();
                                        }
                                    }
                                }
                            });
                        });

                    }
                    else if (isGlobal) {
                        zmutil.postJson(""SysGlobal"", ""saveMutiFieldData"", {}, tableData, function () {
                            doback();
                        });
                    }
                    else {
                        if (that.stype == ""copy"") {
                            zmutil.postJson(""SysSetTable"", ""copySaveData"", {}, tableData, function () {
                                location.href = ""Column.aspx?pid="" + that.pid;
                            })
                        }
                        else {
                      ");

// Table saves end on Column.aspx for the same pid. copySaveData skips the app key prompt, while
// batchSaveData asks first. The Excel dialog methods follow.
WriteLiteral(@"      that.showAppKeyMsgTip(showAppKeyTip, function () {

                                zmutil.postJson(""SysSetTable"", ""batchSaveData"", {}, tableData, function () {
                                    location.href = ""Column.aspx?pid="" + that.pid;
                                })

                            });
                        }

                    }
                }
                ,
                dialogExcelImportAdd: function () {
                    var that = this;
                    that.dialogExcelImportVisible = true;
                }
                ,
                dialogExcelImportOpenCloseMore: function () {
                    var that = this;
                    if (that.dialogExcelImportMore) {
                        that.dialogExcelImportMore = false;
                    }
                    else {
                        that.dialogExcelImportMore = true;
                    }
                },
                dialogExcelImportClose: function (");

// The Excel dialog's OK only closes it after an upload has succeeded. The upload handler passes
// the response to processCommonImportRetData, which merges the columns and closes the dialog.
WriteLiteral(@") {
                    var that = this;
                    that.dialogExcelImportVisible = false;
                }
                ,
                dialogExcelImportOk: function () {
                    var that = this;
                    if (!that.excelImportDataOk) {
                        alert(""请先导入Excel！"");
                        return;
                    }
                    that.dialogExcelImportVisible = false;

                },

                uploadchangeExcelFile: function (res) {
                    var that = this;
                    console.log(res);
                    var title = ""Excel"";
                    var importType = ""importExcel"";
                    that.processCommonImportRetData(res, importType, title, function () {
                        that.excelImportDataOk = true;
                        that.dialogExcelImportVisible = false;
                    });
                }


                ,
                dialogJsonImportAdd: function ()");

// JSON import refuses empty text. It posts the raw text with the form id, page type, stype and the
// chosen jsontype.
WriteLiteral(@" {
                    var that = this;
                    that.dialogJsonImportVisible = true;
                }
                ,
                dialogJsonImportClose: function () {
                    var that = this;
                    that.dialogJsonImportVisible = false;
                },
                dialogJsonImportOpenCloseMore: function () {
                    var that = this;
                    if (that.dialogJsonImportMore) {
                        that.dialogJsonImportMore = false;
                    }
                    else {
                        that.dialogJsonImportMore = true;
                    }
                },
                dialogJsonImportOk: function () {
                    var that = this;
                    var jsonImportContent = that.jsonImportContent;
                    if (!jsonImportContent) {
                        alert(""请先输入Json内容！"");
                        return;
                    }
                    var title = ""Json"";");

// The import result goes through the same merge as the other imports. A failed request is only
// logged, and the dialog stays open.
WriteLiteral(@"
                    var importType = ""importJson"";
                    zmutil.postRawText(""CodeTask"", importType, {
                        id: that.fid,
                        edtype: that.type,
                        stype: that.stype,
                        jsontype: that.jsonImportDataType
                    }, ""json"", jsonImportContent, function (res) {


                        that.processCommonImportRetData(res, importType, title, function () {
                            that.dialogJsonImportVisible = false;
                        });
                    }, function (res) {
                        console.log(res);
                    });


                }

                ,
                dialogTxtImportAdd: function () {
                    var that = this;
                    that.dialogTxtImportVisible = true;
                }
                ,
                dialogTxtImportClose: function () {
                    var that = this;
                    tha");

// Text import sends the common parameters, which include Alias. It is merged like the others.
WriteLiteral(@"t.dialogTxtImportVisible = false;
                },
                dialogTxtImportOpenCloseMore: function () {
                    var that = this;
                    if (that.dialogTxtImportMore) {
                        that.dialogTxtImportMore = false;
                    }
                    else {
                        that.dialogTxtImportMore = true;
                    }
                },
                dialogTxtImportOk: function () {
                    var that = this;
                    var txtImportContent = that.txtImportContent;
                    if (!txtImportContent) {
                        alert(""请先输入文本内容！"");
                        return;
                    }
                    var importType = ""importTxt"";
                    var sparams = that.getCommonImportParams(importType);
                    zmutil.postRawText(""CodeTask"", importType, sparams, ""json"", txtImportContent, function (res) {
                        that.processCommonImportRetData(res, i");

// The AI prompt is prefilled only when empty, using Alias and whether this is a form or a table.
// Text the user typed is kept when the dialog is reopened.
WriteLiteral(@"mportType, ""文本智能导入"", function () {
                            that.dialogTxtImportVisible = false;
                        });
                    }, function (res) {
                        console.log(res);
                    });
                }
                ,
                dialogAimsgImportAdd: function () {
                    var that = this;
                    if (!that.aiMsgImportContent) {
                        var dsType = that.type == ""form"" ? ""表单"" : ""表"";
                        that.aiMsgImportContent = ""帮我设计 "" + that.Alias + "" 这个"" + dsType + ""的字段信息 "";
                    }
                    that.dialogAimsgImportVisible = true;
                }
                ,
                dialogAimsgImportClose: function () {
                    var that = this;
                    that.dialogAimsgImportVisible = false;
                },
                dialogAimsgImportOpenCloseMore: function () {
                    var that = this;
                    if (that.dialog");

// getNotPlDuplicate appends a suffix until no clash remains: "dp" for names, a fixed word for
// aliases. For example, "gender" taken once becomes "genderdp", and taken again "genderdpdp". It
// checks in create mode, so no entry is skipped.
WriteLiteral(@"AimsgImportMore) {
                        that.dialogAimsgImportMore = false;
                    }
                    else {
                        that.dialogAimsgImportMore = true;
                    }
                },
                getNotPlDuplicate: function (isName, val){
                    var that = this;
                    var newVal = val;
                    while(that.checkPlDuplicate(isName, newVal, true, -1)) {
                        if (isName) {
                            newVal = newVal + ""dp"";
                        }
                        else {
                            newVal = newVal + ""重复"";
                        }
                    }
                    return newVal;
                },
                processCommonImportRetData: function (res,importType,title,callback) {
                    var that = this;
                    console.log(res);
                    if (res.msgStatus == ""ok"") {
                        if (res.hastable && res.t");

// An import is merged only when the reply has msgStatus "ok", hastable, a table and at least one
// column. Each imported picklist has its package cleared and is renamed clear of existing ones.
// Its constants and itself are marked as created, so they are saved with the table.
WriteLiteral(@"able && res.table.ColumnList.length > 0) {
                            if (res.table.PagePickList && res.table.PagePickList.length > 0) {
                                for (var pl of res.table.PagePickList) {
                                    pl.PackageNo = """";
                                    //对相同名称或者标题的字典进行重命名
                                    pl.Name = that.getNotPlDuplicate(true, pl.Name);
                                    pl.Alias = that.getNotPlDuplicate(false, pl.Alias);
                                    if (pl.PickListConsts && pl.PickListConsts.length > 0) {
                                        //只有修改了这个变化 才能保存进去
                                        for (var constItem of pl.PickListConsts) {
                                            constItem[""ChangeType""] = ""create"";
                                        }
                                    }
                                    zmutil.setDataChangeTypeCreate(pl, that.funPagePicklist);

                        ");

// The columns then go through addExcelColumnList, and the caller's callback runs only after a
// successful merge. Both failure paths alert with the import's title.
WriteLiteral(@"        }
                            }
                            that.addExcelColumnList(res.table.ColumnList);
                            if (callback) {
                                callback();
                            }
                        }
                        else {
                            alert(""没有获取到"" + title + ""数据 "");
                            return;
                        }
                    }
                    else {
                        alert(""导入"" + title + ""出错 "" + res.msgContent);
                        return;
                    }
                },
                dialogAimsgImportOk: function () {
                    var that = this;
                    var aiMsgImportContent = that.aiMsgImportContent;
                    if (!aiMsgImportContent) {
                        alert(""请先输入提示词！"");
                        return;
                    }
                    var importType = ""importAiMsg"";
                    var sparams = that.ge");

// The AI prompt always goes to the server, since isTest is false.
WriteLiteral(@"tCommonImportParams(importType);
                    var isTest = false;
                    if (isTest) {
                        // that.processCommonImportRetData(aiJsonData.obj, importType, ""Ai提示词"", function () {
                        //     that.dialogAimsgImportVisible = false;
                        // });
                    }
                    else {
                        zmutil.postRawText(""CodeTask"", importType, sparams, ""json"", aiMsgImportContent, function (res) {
                            that.processCommonImportRetData(res, importType, ""Ai提示词"", function () {
                                that.dialogAimsgImportVisible = false;
                            });

                        }, function (res) {
                            console.log(res);
                        });
                    }
                        

                },
                dialogAiImgImportAdd: function () {
                    var that = this;
                    that.dialogAiImg");

// getCommonImportParams sends the same four values for every import type. Its importType argument
// is not read.
WriteLiteral(@"ImportVisible = true;
                }
                ,
                dialogAiImgImportClose: function () {
                    var that = this;
                    that.dialogAiImgImportVisible = false;
                },
                dialogAiImgImportOpenCloseMore: function () {
                    var that = this;
                    if (that.dialogAiImgImportMore) {
                        that.dialogAiImgImportMore = false;
                    }
                    else {
                        that.dialogAiImgImportMore = true;
                    }
                },
                getCommonImportParams: function (importType) {
                    var that = this;
                    return {
                        id: that.fid,
                        edtype: that.type,
                        stype: that.stype,
                        alias: that.Alias
                    };
                },
                dialogAiImgFileToUploadChange: function (params) {
     ");

// The chosen image is checked before upload. The size must be under 2 MB, counted as bytes / 1024
// / 1024. For example, 3,145,728 bytes gives 3 and is rejected. The MIME type must contain
// "image". A rejected file is removed from uploadFiles, so the one-file limit allows another try.
WriteLiteral(@"               console.log(params);
                    var that = this;
                    var self = this,
                        file = params.file,
                        fileType = file.type,
                        file_url = self.$refs.dialog_ai_img_import_upload.uploadFiles[0].url;

                        var isImage = fileType.indexOf('image') != -1;
                        var isLt2M = file.size / 1024 / 1024 < 2;
                        if (!isLt2M) {
                            that.$message('上传图片或视频大小不能超过 2MB!', '提示', {
                                type: 'error'
                            });
                            self.$refs.dialog_ai_img_import_upload.uploadFiles = [];
                            return;
                        }
                        if (!isImage) {
                            that.$message('请选择图片!', '提示', {
                                type: 'error'
                            });
                            self.$refs.dialog_ai_img_impor");

// The file goes to CodeTask importAiImg. On success or failure, the upload list is cleared so the
// next image can be chosen.
WriteLiteral(@"t_upload.uploadFiles = [];
                            return;
                        }
                    console.log(file);
                    var importType = ""importAiImg"";
                    var sparams = that.getCommonImportParams(importType);
                    zmutil.uploadFile(""CodeTask"", importType, sparams, file, function (res) {
                        that.processCommonImportRetData(res, importType, ""Ai图片理解"", function () {
                            that.$message(""处理成功"");
                            self.$refs.dialog_ai_img_import_upload.uploadFiles = [];
                            that.dialogAiImgImportVisible = false;
                        });
                    }, function () {
                        self.$refs.dialog_ai_img_import_upload.uploadFiles = [];
                        that.$message(""上传失败"");
                    });
                },
            
                handleInportCommand: function (command) {
                     var that = this;
           ");

// Any command other than excel, json, aimsg or aiimg opens text import. window.saveIsOkAsyn lets a
// parent page trigger doSaveCore with its callback. The call is made as a method of myVue, so
// `this` inside it is that instance.
WriteLiteral(@"         console.log(command);
                    if (command == ""excel"") {
                        that.dialogExcelImportAdd();
                    }
                    else if (command == ""json"") {
                        that.dialogJsonImportAdd();
                    }
                    else if (command == ""aimsg"") {
                        that.dialogAimsgImportAdd();
                    }
                    else if (command == ""aiimg"") {
                        that.dialogAiImgImportAdd();
                    }
                    else {
                        that.dialogTxtImportAdd();
                    }   
                }
    }
});

        window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
        };

    </script>
");
}
);

// The toolbar. Save and Return appear only outside an iframe, and Save stays disabled until
// isDirty is set. The AI import entries depend on showAiMsg and showAiImg.
WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                            <el-button   class=\"btn\" v-on:click=\"doItemAdd\">\r\n                                添加行\r\n                            </el-button>\r\n            <el-button class=\"btn\" v-on:click=\"dialogDefaultFieldAdd\">\r\n                添加默认字段\r\n            </el-button>\r\n            <el-dropdown  v-on:command=\"handleInportCommand\" class=\"zm-dropdown\">\r\n                <el-button class=\"btn\">\r\n                    导入<i class=\"el-icon-arrow-down el-icon--right\"></i>\r\n                </el-button>\r\n                <el-dropdown-menu slot=\"dropdown\">\r\n                    <el-dropdown-item command=\"excel\">Excel导入</el-dropdown-item>\r\n                    <el-dropdown-item command=\"json\">Json导入</el-dropdown-item>\r\n                    <el-dropdown-item v-if=\"showAiMsg\" command=\"aimsg\">AI提示词导入</el-dropdown-item>\r\n                    <el-dropdown-item v-if=\"showAiImg\" command=\"aiimg\">AI图片理解导入</el-dropdown-item>\r\n   ");
// Alias runs handleItemTitleInputBlur on blur and on Enter, so a Name can be filled from it. Each
// input marks its row dirty as it changes.
WriteLiteral(@"                 <el-dropdown-item command=""txt"">文本智能导入</el-dropdown-item>
                </el-dropdown-menu>
            </el-dropdown>
            <el-button v-if=""!isInIframe"" :disabled=""!isDirty"" type=""primary"" class=""btn"" v-on:click=""doSaveAll"">
                                保存
                            </el-button>
            <el-button v-if=""!isInIframe"" class=""btn btn-default "" onclick=""doback()"">
                              返回
                          </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
      <el-table :data=""itemList"" style=""width:100%"">
                 <el-table-column
                    label=""显示名""
                    width=""120"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['Alias']"" maxlength=""300"" 
                           placeholder='请输入显示名' 
");
// The control type column appears only for forms and global settings, matching the part of
// checkRow that validates it.
WriteLiteral(@"                           size=""mini"" 
                           
                            v-on:input=""setRowDirty(scope.row,scope.$index)""
                                  v-on:blur=""handleItemTitleInputBlur(scope.row,scope.$index)"" v-on:keydown.enter.native=""handleItemTitleInputBlur(scope.row,scope.$index)"" />
                  </template>
                  </el-table-column>
                   <el-table-column
                    label=""字段名""
                    width=""120"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['Name']"" maxlength=""300"" 
                           placeholder='请输入字段名' 
                           size=""mini"" 
                             v-on:input=""setRowDirty(scope.row,scope.$index)""
                           v-on:blur=""handleItemTitleInputBlur(scope.row,scope.$index)""/>
                  </template>
                  </el-table-column>
                  <el-table-column
                    v-if=""isForm||isGlobal""
                    label=""组件类型""
                    width=""100"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['CustomField']""  class='zm-form-select-control frame-select frame-min-select' v-on:change=""CustomFieldSelectChanged(scope.row,scope.$index)"" >
                                 <option
                                  v-for=""item in ControlTypeData""
                                  :key=""item[1]""
                                  :label=""item[0]""
                                  :value=""item[1]"">
                                  {{item[0]}}
                                </option>
                            </select>
                  </template>
                  </el-table-column>
                  <el-table-column
                    label=""数据类型""
                    width=""140"">
                     <template v-slot=""scope"">
                         <div class=""cell-inline-block"">
                      ");

#line 346 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                 // The data type select is bound to the row's DataType and calls DataTypeChanged
                 // when changed.
                 Write(Html.ElSelect("", QuanoTec.Util.PickListUtil.Sys_DataType, "scope.row['DataType']", "select-key-type", "DataTypeChanged(scope.row,scope.$index)", false, " size=\"mini\" "));

#line default
#line hidden
// The size toggle appears for VARCHAR, CHAR, NUMERIC and DECIMAL. The panel shows L for string
// types, and P and S for decimal types. Their edits mark the row dirty but are not otherwise
// checked here.
WriteLiteral(" \r\n                        <i  v-if=\"scope.row[\'DataType\']==\'VARCHAR\'||scope.row[\'DataType\']==\'CHAR\'||scope.row[\'DataType\']==\'NUMERIC\'||scope.row[\'DataType\']==\'DECIMAL\'\" \r\n                        class=\"expand-icon\" v-bind:class=\"[scope.row[\'ff_DataTypeExpand\']?\'el-icon-arrow-up\':\'el-icon-arrow-down\']\" v-on:click=\"DataTypeExpandChanged(scope.row,scope.$index)\"></i>\r\n                        </div>\r\n                      <div v-if=\"scope.row[\'ff_DataTypeExpand\']&&(scope.row[\'DataType\']==\'VARCHAR\'||scope.row[\'DataType\']==\'CHAR\')\" class=\"data-type-cell-item \">\r\n                      <span class=\"data-type-cell-span\">长度:</span>\r\n                      <input v-model=\"scope.row[\'L\']\"   v-on:change=\"setRowDirty(scope.row,scope.$index)\"   type=\"text\" class=\"zm-form-input-control data-type-cell-input data-type-cell-s\"/>\r\n                       </div>\r\n                       <div v-if=\"scope.row[\'ff_DataTypeExpand\']&&(scope.row[\'DataType\']==\'NUMERIC\'||scope.row[\'DataType\']==\'DECIMAL\')\" class=\"data-type-cell-item \">\r\n   ");
WriteLiteral(@"                   <span class=""data-type-cell-span"">精度:</span>
                      <input v-model=""scope.row['P']""  v-on:change=""setRowDirty(scope.row,scope.$index)""     type=""text"" class=""zm-form-input-control data-type-cell-input data-type-cell-s""/>
                       </div>
                        <div v-if=""scope.row['ff_DataTypeExpand']&&(scope.row['DataType']=='NUMERIC'||scope.row['DataType']=='DECIMAL')"" class=""data-type-cell-item"">
                            <span class=""data-type-cell-span"">小数位:</span>
                            <input v-model=""scope.row['S']"" v-on:change=""setRowDirty(scope.row,scope.$index)""     type=""text"" class=""zm-form-input-control data-type-cell-input data-type-cell-s""/>
                      </div>
                    
                  </template>
                  </el-table-column>
                   <el-table-column
                    label=""属性类型""
                    width=""140"">
                     <template v-slot=""scope"">
                       ");

// The property type column; its select calls PropTypeChanged.
WriteLiteral("   <div class=\"cell-inline-block\">\r\n                       ");

#line 374 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                  Write(Html.ElSelect("", QuanoTec.Util.PickListUtil.EntityPropType, "scope.row['PropType']", "select-key-type", "PropTypeChanged(scope.row,scope.$index)", false, " size=\"mini\" "));

#line default
#line hidden
// The panel shows a picklist chooser for Reference, NameValues and RefNameValues. Its link opens
// the picklist dialog through addormodifyPickLists, and its options come from bindPickListOption.
WriteLiteral(@"
                         <i  v-if=""scope.row['PropType']=='Reference'||scope.row['PropType']=='NameValues'||scope.row['PropType']=='RefNameValues'||scope.row['PropType']=='Inherit'||scope.row['PropType']=='Collection'||scope.row['PropType']=='VirtualObject'"" class=""expand-icon"" v-bind:class=""[scope.row['ff_PropTypeExpand']?'el-icon-arrow-up':'el-icon-arrow-down']"" v-on:click=""PropTypeExpandChanged(scope.row,scope.$index)""></i>
                        </div>
                         <div v-if=""scope.row['ff_PropTypeExpand']&&(scope.row['PropType']=='Reference'||scope.row['PropType']=='NameValues'||scope.row['PropType']=='RefNameValues')"" class=""data-type-cell-item data-type-cell-item-l"">
                            <el-link icon=""el-icon-edit"" class=""data-type-cell-span"" v-on:click=""addormodifyPickLists(scope.row,scope.$index)"" type=""primary"">关联字典:</el-link>
                            <select-filter-editor :options=""bindPickListOption"" size=""mini"" v-model=""scope.row['RefNo']"" class='zm-form-select-contr");
// Inherit, Collection and VirtualObject rows choose an entity from plAllEntitys instead of a
// picklist.
WriteLiteral(@"ol ' v-on:change=""setRowDirty(scope.row,scope.$index)""></select-filter-editor>
                         </div>
                        <div v-if=""scope.row['ff_PropTypeExpand']&&(scope.row['PropType']=='Inherit'||scope.row['PropType']=='Collection'||scope.row['PropType']=='VirtualObject')""  class=""data-type-cell-item data-type-cell-item-s"">
                            <span class=""data-type-cell-span"">关联实体:</span><select  v-on:change=""setRowDirty(scope.row,scope.$index)""     v-model=""scope.row['RefNo']""  class='zm-form-select-control frame-select frame-min-select' v-on:change=""RefNoEntitySelectChanged(scope.row,scope.$index)"" >
                                 <option
                                  v-for=""item in plAllEntitys""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                  {{item.label}}
                                </option>
                     ");
// The foreign key select for Collection rows has no options in the template. Its id matches what
// SelectTableChanged fills by element id.
WriteLiteral("       </select>\r\n                         </div>\r\n                        <div v-if=\"scope.row['ff_PropTypeExpand']&&(scope.row['PropType']=='Collection')\" class=\"data-type-cell-item data-type-cell-item-s\">\r\n                            <span class=\"data-type-cell-span\">关联外键:</span>\r\n                        <select  v-model=\"scope.row['RefPropNo']\"   v-on:change=\"setRowDirty(scope.row,scope.$index)\"    :id=\"'id_RefPropNo'+scope.$index\" class='zm-form-select-control frame-select  frame-min-select'  ></select>\t\t\t\t\r\n                        </div>\r\n                  </template>\r\n                  </el-table-column>\r\n\r\n                  <el-table-column\r\n                    label=\"主键\"\r\n                    width=\"140\">\r\n                     <template v-slot=\"scope\">\r\n                       <div class=\"cell-inline-block\">\r\n                       ");

#line 407 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                  // Key type 1 shows an expand icon. Its panel edits the identity start and step.
                  Write(Html.ElNumSelect("", QuanoTec.Util.PickListUtil.Sys_TableKeyType, "scope.row['KeyType']", "select-key-type", "KeyTypeChanged(scope.row,scope.$index)", " size=\"mini\" "));

#line default
#line hidden
WriteLiteral(@"
                       <i  v-if=""scope.row['KeyType']==1"" class=""expand-icon"" v-bind:class=""[scope.row['ff_KeyTypeExpand']?'el-icon-arrow-up':'el-icon-arrow-down']"" v-on:click=""KeyTypeExpandChanged(scope.row,scope.$index)""></i>
                       </div>
                       <div v-if=""scope.row['KeyType']==1&&scope.row['ff_KeyTypeExpand']"" class=""data-type-cell-item data-type-cell-item-l"">
                          <span class=""data-type-cell-span"">自增列起始值:</span>
                          <el-input v-model=""scope.row['IdentityStart']""  size=""mini""    v-on:input=""setRowDirty(scope.row,scope.$index)""  type=""text"" class=""zm-form-input-control""/>
                      </div>
                       <div  v-if=""scope.row['KeyType']==1&&scope.row['ff_KeyTypeExpand']"" class=""data-type-cell-item data-type-cell-item-l"">
                          <span class=""data-type-cell-span"">自增列步长:</span>
                          <el-input v-model=""scope.row['IdentityStep']""  size=""mini""    v-on:input=""setRowDirty(");

WriteLiteral("scope.row,scope.$index)\"  type=\"text\" class=\"zm-form-input-control\"/>\r\n                      </div>\r\n                  </template>\r\n                  </el-table-column>\r\n\r\n                   <el-table-column\r\n                    label=\"可空\"\r\n                    width=\"80\">\r\n                    <template v-slot=\"scope\">\r\n                        ");

#line 417 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
                   // CanNull uses a numeric yes/no select and marks the row dirty when changed.
                   Write(Html.ElNumSelect("", QuanoTec.Util.PickListUtil.Sys_YesNo, "scope.row['CanNull']", null, "setRowDirty(scope.row,scope.$index)", " size=\"mini\" "));

#line default
#line hidden
// The order input reorders the row on blur through handleItemRNOBlur. The action column opens more
// settings, deletes, or moves the row.
WriteLiteral(@"
                  </template>
                  </el-table-column>
                   <el-table-column
                    label=""顺序""
                    width=""70"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['RNO']"" maxlength=""300"" 
                           placeholder='请输入顺序号' 
                           size=""mini"" 
                            v-on:input=""setRowDirty(scope.row,scope.$index)""
                           v-on:blur=""handleItemRNOBlur(scope.row,scope.$index)""/>
                  </template>
                  </el-table-column>
                 <el-table-column
                  fixed=""right""
                  label=""操作""
                  align=""center""
                  header-align=""center""
                  min-width=""100"">
                  <template v-slot=""scope"">
                        <el-button type=""text"" v-on:click=""doMoreSetShow(scope.row,scope.$index)"">更多</el-button>
                     <el-button ty");

// The move buttons call the functions that tabCanNotMoveUp and tabCanNotMoveDown return. The
// default field table's ref and selection-change event feed multipleSelectionDefaultField.
WriteLiteral(@"pe=""text""   v-on:click=""doItemDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""tabCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doItemUp(scope.row,scope.$index)"">上移</el-button>
                     <el-button type=""text"" :disabled=""tabCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doItemDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            
            </el-table>
    </div>
       </div>
    
    </div>


<el-dialog title=""添加默认字段""
           :visible.sync=""dialogDefaultFieldVisible""
           width=""96%""
           :before-close=""dialogDefaultFieldClose"">
    <el-table ref=""multipleTableDefaultField""
              :data=""defaultFieldDataList""
              tooltip-effect=""dark""
              style=""width:96%;""
              max-height=""280""
              v-on:selection-change=""handleSelectionChangeDefaultField"">
        <el-table-column type=""selection""
   ");
// Calling toggleSelectionDefaultField with no argument clears the selection, and
// toggleAllSelection flips all rows.
WriteLiteral(@"                      width=""55"">
        </el-table-column>
        <el-table-column prop=""Alias""
                        label=""显示名""
                         width=""120"">
        </el-table-column>
        <el-table-column prop=""Name""
                         label=""字段名""
                         width=""120"">
        </el-table-column>
        <el-table-column prop=""Remark""
                         label=""备注""
                         show-overflow-tooltip>
        </el-table-column>
    </el-table>
    <div style=""margin-top:10px"">
        <el-button size=""mini"" v-on:click=""toggleAllSelection()"">切换选择</el-button>
        <el-button size=""mini"" v-on:click=""toggleSelectionDefaultField()"">取消选择</el-button>
    </div>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""dialogDefaultFieldOk"">确 定</el-button>
        <el-button v-on:click=""dialogDefaultFieldClose"">取 消</el-button>
    </span>
</el-dialog>








<el-dialog title=""更多设置""
           :");

// The more settings dialog edits formData. Nothing reaches the row until dialogMoreSetOk.
WriteLiteral(@"visible.sync=""dialogMoreSetVisible""
           width=""96%""
           :before-close=""dialogMoreSetClose"">

    <div class=""zm-form-wrapper"" style=""max-height:300px;overflow:auto;"">

        <el-form ref=""formData"" :model=""formData""  label-width=""120px"" class=""zm-form"">
           
            <el-form-item class=""form-group"" label=""字段显示"" prop=""ShowType"">
                ");

#line 496 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
           Write(Html.ElSelect("id_ShowType", QuanoTec.Util.PickListUtil.Sys_Field_ShowType, "formData.ShowType", null, null, false, ""));

#line default
#line hidden
WriteLiteral("\r\n            </el-form-item>\r\n            <el-form-item class=\"form-group\" label=\"字段禁用\" prop=\"DisabledType\">\r\n                ");

#line 499 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
           Write(Html.ElSelect("id_DisabledType", QuanoTec.Util.PickListUtil.Sys_Field_DisabledType, "formData.DisabledType", null, null, false, ""));

#line default
#line hidden
WriteLiteral("\r\n            </el-form-item>\r\n            <el-form-item class=\"form-group\" label=\"列表显示\" prop=\"ListShow\">\r\n                ");

#line 502 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
           Write(Html.ElSelect("id_ListShow", QuanoTec.Util.PickListUtil.Sys_DefaultYesNo, "formData.ListShow", null, null, false, ""));

#line default
#line hidden
WriteLiteral("\r\n            </el-form-item>\r\n            <el-form-item class=\"form-group\" label=\"分组名称\" prop=\"GroupName\">\r\n                <el-input v-model=\"formData.GroupName\" id=\"id_GroupName\" class=\"zm-form-input-control zm-form-input-control-width\" />\r\n            </el-form-item>\r\n            <el-form-item v-if=\"showOperatorType\" class=\"form-group\" label=\"字段操作\" prop=\"OperatorType\">\r\n                ");

#line 507 "..\..\StartView\Database_ColumnMutiEdit.cshtml"
           // OperatorType can be edited only outside an iframe, but it is still copied back into
           // the row on OK either way.
           Write(Html.ElSelect("id_OperatorType", QuanoTec.Util.PickListUtil.Sys_Field_OperatorType, "formData.OperatorType", null, null, false, ""));

#line default
#line hidden
// The picklist dialog hosts plDlgSrc in an iframe. Its OK runs plDlgOk, which depends on the
// iframe having registered through frameReady.
WriteLiteral("\r\n            </el-form-item>\r\n            <el-form-item class=\"form-group\" label=\"备注\" prop=\"Remark\">\r\n                <el-input v-model=\"formData.Remark\" id=\"id_Remark\"  class=\"zm-form-input-control\" />\r\n            </el-form-item>\r\n\r\n        </el-form>\r\n\r\n    </div>\r\n    <span slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button type=\"primary\" v-on:click=\"dialogMoreSetOk\">确 定</el-button>\r\n        <el-button v-on:click=\"dialogMoreSetClose\">取 消</el-button>\r\n    </span>\r\n</el-dialog>\r\n\r\n<el-dialog title=\"字典\" width=\"96%\" :visible.sync=\"plDlgActive\" :before-close=\"plDlgClose\" center>\r\n    <iframe :src=\"plDlgSrc\" frameborder=\"0\" width=\"100%\" height=\"350px\"></iframe>\r\n    <span slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button type=\"primary\" v-on:click=\"plDlgOk\">确 定</el-button>\r\n        <el-button v-on:click=\"plDlgClose\">取 消</el-button>\r\n    </span>\r\n</el-dialog>\r\n\r\n\r\n\r\n<el-dialog title=\"Excel格式导入\"\r\n           :visible.sync=\"dialogExcelImportVisible\"\r\n           width=\"96%\"\r\n           :before-close=\"di");

WriteLiteral(@"alogExcelImportClose"">
    <div class=""zm-form-wrapper"" style=""max-height:300px;overflow:auto;"">

        <el-form ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form"">
");

// The Excel editor receives the form id, type, stype and import type. Its uploadchange event goes
// to uploadchangeExcelFile. The template link passes excelImportDataType as edtype.
WriteLiteral(@"            <el-form-item class=""form-group"" label=""Excel文件"" prop=""ExcelFile"">
                <excel-import-editor id='id_ExcelFile' :bill-id=""fid"" :edtype=""type"" :stype=""stype"" :exceltype=""excelImportDataType""  v-on:uploadchange=""uploadchangeExcelFile""></excel-import-editor>
            </el-form-item>
            <el-form-item class=""form-group"" label-width=""0"" prop=""namedivider"">
                <el-divider content-position=""right""><el-link v-on:click=""dialogExcelImportOpenCloseMore"" type=""primary"">导入说明</el-link></el-divider>
            </el-form-item>
            <el-form-item v-if=""dialogExcelImportMore"" class=""form-group"" label=""导入说明"" prop=""JsonNotes"">
                <p>excel里面最少要有两条数据</p>
                <p>系统会根据excel内容判断数据类型 比如下方excel中age字段会被判断为数字等</p>
                <p>下方是一个excel模板</p>
                <a :href=""'/ConfigTime/exportTemplate.aspx?edtype='+excelImportDataType"" alt=""excel模板"">下载excel模板</a>
            </el-form-item>
        </el-form>
    </div>
    <span slot=""footer"" c");
WriteLiteral(@"lass=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""dialogExcelImportOk"">确 定</el-button>
        <el-button v-on:click=""dialogExcelImportClose"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""Json导入""
           :visible.sync=""dialogJsonImportVisible""
           width=""96%""
           :before-close=""dialogJsonImportClose"">
    <div class=""zm-form-wrapper"" style=""max-height:300px;overflow:auto;"">

        <el-form ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form"">
");

// The JSON dialog binds jsonImportContent. Its help text shows the expected array of objects.
WriteLiteral(@"            <el-form-item class=""form-group"" label=""Json内容"" prop=""JsonFile"">
                <el-input id='id_JsonFile' type=""textarea""
                          :rows=""5""
                          placeholder=""请输入Json内容""
                          v-model=""jsonImportContent"">
                </el-input>
            </el-form-item>
            <el-form-item class=""form-group"" label-width=""0"" prop=""namedivider"">
                <el-divider content-position=""right""><el-link v-on:click=""dialogJsonImportOpenCloseMore"" type=""primary"">导入说明</el-link></el-divider>
            </el-form-item>
            <el-form-item v-if=""dialogJsonImportMore"" class=""form-group"" label=""导入说明"" prop=""JsonNotes"">
                <p>json内容应该为一个数组/表格 数组里面最少要有两条数据</p>
                <p>系统会根据json内容判断数据类型 比如下方age字段会被判断为数字等</p>
                <p>下方是一段json导入示例</p>
                <p>
                    [
                        {
                            ""name"": ""张三"",
                            ""age"": 18,
             ");

WriteLiteral(@"               ""cardNo"": ""60254125425""
                        },
                        {
                            ""name"": ""李四"",
                            ""age"": 24,
                            ""cardNo"": ""83654125427""
                        }
                    ]
                </p>
            </el-form-item>
        </el-form>
    </div>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""dialogJsonImportOk"">确 定</el-button>
        <el-button v-on:click=""dialogJsonImportClose"">取 消</el-button>
    </span>
</el-dialog>



<el-dialog title=""AI提示词导入""
           :visible.sync=""dialogAimsgImportVisible""
           width=""96%""
           :before-close=""dialogAimsgImportClose"">
    <div class=""zm-form-wrapper"" style=""max-height:300px;overflow:auto;"">
        <el-form ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form"">
            <el-form-item class=""form-group"" label=""提示词"" prop=""AimsgFile"">
                <el-input id=");

// The AI prompt dialog binds aiMsgImportContent, which dialogAimsgImportAdd may have prefilled.
WriteLiteral(@"'id_AimsgFile' type=""textarea""
                          :rows=""5""
                          placeholder=""请输入提示词""
                          v-model=""aiMsgImportContent"">
                </el-input>
            </el-form-item>
            <el-form-item class=""form-group"" label-width=""0"" prop=""namedivider"">
                <el-divider content-position=""right""><el-link v-on:click=""dialogAimsgImportOpenCloseMore"" type=""primary"">导入说明</el-link></el-divider>
            </el-form-item>
            <el-form-item v-if=""dialogAimsgImportMore"" class=""form-group"" label=""导入说明"" prop=""AimsgNotes"">
                <p>系统会根据提示词问ai，然后把ai回答的结果展示成字段形式</p>
                <p>提示词需要简明扼要</p>
            </el-form-item>
        </el-form>
    </div>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""dialogAimsgImportOk"">确 定</el-button>
        <el-button v-on:click=""dialogAimsgImportClose"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""Ai图片理解导入""
           :v");

// http-request swaps the component's own upload for dialogAiImgFileToUploadChange, so the image
// goes through that handler. With a limit of 1, the handler clears the list after each attempt.
// The dialog has no OK button, because a successful upload closes it.
WriteLiteral(@"isible.sync=""dialogAiImgImportVisible""
           width=""96%""
           :before-close=""dialogAiImgImportClose"">
    <div class=""zm-form-wrapper"" style=""max-height:300px;overflow:auto;"">
        <el-form ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form"">
            <el-form-item class=""form-group"" label=""图片"" prop=""AiImgFile"">
                <el-upload ref=""dialog_ai_img_import_upload"" drag
                           class=""resource-upload-file upload-demo""
                        action=""/test""
                        :show-file-list=""false""
                        :http-request=""dialogAiImgFileToUploadChange""
                      :limit=""1""
                     >
                    <i class=""el-icon-upload""></i>
                    <div class=""el-upload__text"">将文件拖到此处，或<em>点击上传</em></div>
                    <div class=""el-upload__tip"" slot=""tip"">只能上传jpg/png文件，且不超过2mb</div>
                </el-upload>
            </el-form-item>
            <el-form-item class=""form-");
WriteLiteral(@"group"" label-width=""0"" prop=""namedivider"">
                <el-divider content-position=""right""><el-link v-on:click=""dialogAiImgImportOpenCloseMore"" type=""primary"">导入说明</el-link></el-divider>
            </el-form-item>
            <el-form-item v-if=""dialogAiImgImportMore"" class=""form-group"" label=""导入说明"" prop=""AiImgNotes"">
                <p>需要上传表单编辑的图片，图片有表单 文本框 下拉框等</p>
                <p>如果是主从表 比如有订单和订单商品明细的 创建订单表单的时候 这里截图上传订单部分信息，在创建订单商品明细表单的时候再把商品明细的录入界面上传</p>
            </el-form-item>
        </el-form>
    </div>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button v-on:click=""dialogAiImgImportClose"">取 消</el-button>
    </span>
</el-dialog>

<el-dialog title=""文本智能导入""
           :visible.sync=""dialogTxtImportVisible""
           width=""96%""
           :before-close=""dialogTxtImportClose"">
    <div class=""zm-form-wrapper"" style=""max-height:300px;overflow:auto;"">
        <el-form ref=""formData"" :model=""formData"" label-width=""120px"" class=""zm-form"">
            <el-form-i");
// The text import dialog binds txtImportContent. Its help text describes one field per line,
// comma-separated, with prefixed options.
WriteLiteral(@"tem class=""form-group"" label=""文本内容"" prop=""TxtFile"">
                <el-input id='id_TxtFile' type=""textarea""
                          :rows=""5""
                          placeholder=""请输入文本内容，一行一个字段，逗号分割，参见下方导入说明""
                          v-model=""txtImportContent"">
                </el-input>
            </el-form-item>
            <el-form-item class=""form-group"" label-width=""0"" prop=""namedivider"">
                <el-divider content-position=""right""><el-link v-on:click=""dialogTxtImportOpenCloseMore"" type=""primary"">导入说明</el-link></el-divider>
            </el-form-item>
            <el-form-item v-if=""dialogTxtImportMore"" class=""form-group"" label=""导入说明"" prop=""TxtNotes"">
                <p>可以一次导入单条或者多条数据，一行一个字段</p>
                <p>字段的内容以逗号分割</p>
                <p>下面对于每一个行做如下说明</p>
                <p>第一项文本代表显示名称，必须录入，每项间以逗号分割</p>
                <p>其余项的格式是 前缀加内容的形式 比如这是一个日期时间的组件类型 为 c:日期时间 </p>
                <p>每个前缀意义如下 前缀:前缀说明:默认值:说明  c:组件类型:文本:支持的类型为页面下拉框的这些，f:字段名:默认自动翻译/拼音结果，d:数据类型:");

WriteLiteral(@"默认字符串长度50:支持的类型为页面下拉框的这些，p:字典名称或者标题:无默认值，e:可空:默认否</p>
                <p>示例1：</p>
                <p>员工头像,c:图片上传,e:是</p>
                <p>结果为 显示名：员工头像，字段名：StaffPhoto(自动翻译/拼音的结果)，组件类型：图片上传，数据类型：字符串 长度300(根据组件规则自动生成的)，属性类型：文本显示(根据组件规则自动生成的)，主键：都是非主键，可空：是</p>
                <p>示例2：</p>
                <p>年龄,f:Age,d:整数</p>
                <p>结果为 显示名：年龄，字段名：Age，组件类型：数字(根据数据类型自动产生的)，数据类型：整数，属性类型：基本，主键：都是非主键，可空：否</p>
                <p>示例3：</p>
                <p>姓名</p>
                <p>只有姓名其它都是默认值结果为 显示名：姓名，字段名：Name(自动翻译/拼音的结果)，组件类型：文本，数据类型：字符串长度50，属性类型：基本，主键：都是非主键，可空：否</p>
                <p>示例4：</p>
                <p>男生,p:是否</p>
                <p>显示名：男生，字段名：Boys(自动翻译/拼音的结果)，组件类型：静态字典，数据类型：整数，属性类型：静态字典，主键：都是非主键，可空：否，关联字典：是否</p>
                <p>d:数据类型是支持长度精度的，如：字符串(200) 代表200长度的字符串 没有括号200默认就是50的长度。又比如高精度小数(18|5),18d代表数据支持的最大长度，5代表小数部分长度，这两项中间用|分割 不能用逗号分割 </p>
                <p>示例5：</p>
                <p>体重,d:小数(6|2)</p>
                <p> 显示名：体重，字段名：Weight(自动翻译/拼音的结果)，组件类型：数字，数据类型：小数(6");

WriteLiteral(@"|2)，属性类型：基本，主键：都是非主键，可空：否</p>
                <p>示例6：</p>
                <p>简介,c:多行文本,d:字符串(500)</p>
                <p> 显示名：简介，字段名：Notes(自动翻译/拼音的结果)，组件类型：多行文本，数据类型：字符串(500)，属性类型：基本，主键：都是非主键，可空：否</p>
            </el-form-item>
        </el-form>
    </div>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""dialogTxtImportOk"">确 定</el-button>
        <el-button v-on:click=""dialogTxtImportClose"">取 消</el-button>
    </span>
</el-dialog>");

        }
    }
}
