#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;

    #line default
    #line hidden
    #nullable restore
    #line 1 "M:\QuanoTec.Net.Core\WebStart.QuanoTec\Views\FreeController\DataDefineEdit.cshtml"
    using QuanoTec.WebStart;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 2 "M:\QuanoTec.Net.Core\WebStart.QuanoTec\Views\FreeController\DataDefineEdit.cshtml"
    using QuanoTec.WebStart.Helpers;

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 3 "M:\QuanoTec.Net.Core\WebStart.QuanoTec\Views\FreeController\DataDefineEdit.cshtml"

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 4 "M:\QuanoTec.Net.Core\WebStart.QuanoTec\Views\FreeController\DataDefineEdit.cshtml"

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 5 "M:\QuanoTec.Net.Core\WebStart.QuanoTec\Views\FreeController\DataDefineEdit.cshtml"

    #line default
    #line hidden
    #nullable disable
    #nullable restore
    #line 6 "M:\QuanoTec.Net.Core\WebStart.QuanoTec\Views\FreeController\DataDefineEdit.cshtml"
    using System.ComponentModel.DataAnnotations;

    #line default
    #line hidden
    #nullable disable
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/DataDefineEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_DataDefineEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/ScriptEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/FlowEditor", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "设置数据定义";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";
            string o = ViewData["CultureTag"] as string;
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4b12d890a2ec3fb9f2c0652b88d1cd27b526dd483fde2d5b50c56029fcab17b95206", async() => {
                    return;
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    ");
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4b12d890a2ec3fb9f2c0652b88d1cd27b526dd483fde2d5b50c56029fcab17b96879", async() => {
                    return;
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=Number(");
                Write(Json.Serialize(ViewData["popupID"]));
                WriteLiteral(");\r\n        var isCreate=Number(");
                Write(Json.Serialize(ViewData["isCreate"]));
                WriteLiteral(");\r\n        var nameEdit=");
                Write(Json.Serialize(Convert.ToString(ViewData["name"])));
                WriteLiteral(";\r\n        var hasobj=0;\r\n        var convertType=");
                Write(Json.Serialize(Convert.ToString(ViewData["convertType"])));
                WriteLiteral(";\r\n        var typepre = ");
                Write(Json.Serialize(Convert.ToString(ViewData["typepre"])));
                WriteLiteral(";\r\n        var convertScript=window.parent._dataSourceEditConvertScript;\r\n        var dataDefineEdit = window.parent._dataDefineEdit;\r\n        var alldataDefine = window.parent._alldataDefine;\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\n\r\n\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          isCreate:(isCreate==1),\r\n                    alldataDefine: alldataDefine,\r\n                    dtypeData: [{\r\n                        key: \"main\",\r\n                        label: \"主数据\"\r\n                    }, {\r\n                        key: \"sub\",\r\n                        label: \"子数据\"\r\n                    }, {\r\n                        key: \"list\",\r\n                        label: \"列表数据\"\r\n                    }, {\r\n                        key: \"listedit\",\r\n                        label: \"列表和编辑数据\"\r\n                    }],\r\n                    edittypeData: [{\r\n                        key: \"one\",\r\n                        label: \"单条数据编辑\"\r\n           " +
                     "         }, {\r\n                        key: \"win\",\r\n                        label: \"弹窗编辑\"\r\n                    }, {\r\n                        key: \"row\",\r\n                        label: \"行编辑\"\r\n                    }, {\r\n                        key: \"cell\",\r\n                        label: \"单元格编辑\"\r\n                    }, {\r\n                        key: \"pcRowMobiWin\",\r\n                        label: \"电脑端行编辑移动弹窗编辑\"\r\n                    }, {\r\n                        key: \"pcCellMobiWin\",\r\n                        label: \"电脑单元格编辑移动弹窗编辑\"\r\n                    }],\r\n          formData:{\r\n                        //数据类型 main 主数据 sub 子数据  list 列表数据  listedit 列表和编辑数据\r\n                        dtype: \"main\",\r\n                        //编辑类型  one 单条数据编辑  win 弹窗编辑  row 行编辑  cell 单元格编辑   pcRowMobiWin PC行编辑移动弹窗编辑  pcCellMobiWin PC单元格编辑移动弹窗编辑\r\n                        edittype: \"one\",\r\n                        dataWinShowName: \"\",\r\n                        dataEditIndex: \"\",\r\n                        dataEditCol: \"\",\r\n                  " +
                     "      supportSearch: 0,\r\n                        supportPaged: 0,\r\n                        supportOrder: 0,\r\n              type:\"default\",\r\n                        typepre: typepre,\r\n              typedata:\"\",\r\n                        haslist:0,\r\n                        hassub: 0,\r\n                        entityname: \"\",\r\n                        pyname: \"\",\r\n                        alias: \"\",\r\n                        note: \"\",\r\n                        name: nameEdit,\r\n             hasobj:hasobj,\r\n             convertType:convertType,\r\n              convertScript:convertScript,\r\n             data:\"\",\r\n                        items: [],\r\n                        jtables: []\r\n          },\r\n                    tablerelaDataColOptions:[],\r\n                    tablerelaDialogVisible: false,\r\n                    tablerelaData: {\r\n                        refNo: \"\",\r\n                        note: \"\",\r\n                        keyType: 0,\r\n                        relas: [],\r\n                        svals: []\r\n           " +
                     "         },\r\n                    senioractiveTabName: \"id_senior_base\",\r\n                    baseactiveTabName: \"id_base_info\",\r\n                    seniorDialogVisible:false,\r\n                       seniorData: {\r\n                        refNo: \"\",\r\n                            note:\"\",\r\n                        econtent: \"\",\r\n                        keyType: 0,\r\n\r\n                        itype: \"\",\r\n                        pyname: \"\",\r\n                        pytablename: \"\",\r\n                       fullname: \"\",\r\n                       notNull:false,\r\n                        propType: \"\",\r\n                        dataType: \"\",\r\n                        alias: \"\",\r\n                        l: 0,\r\n                        p: 0,\r\n                        s: 0,\r\n         \r\n\r\n                        relas: [],\r\n                        svals: []\r\n                       },\r\n                    allTableValues: {},\r\n                    allDbValues: {},\r\n                    tableViewListOptions: [],\r\n                    t");
                WriteLiteral("ypeData: [{\r\n                        key: \"default\",\r\n                        label: \"默认\"\r\n                    }, {\r\n                        key: \"entity\",\r\n                        label: \"表实体\"\r\n                    }, {\r\n                        key: \"table\",\r\n                        label: \"物理表\"\r\n                    }, {\r\n                        key: \"obj\",\r\n                        label: \"对象\"\r\n                    }],\r\n           convertTypeData: [{\r\n               key:\"default\",\r\n               label:\"默认\"\r\n           },{\r\n               key:\"custom\",\r\n               label:\"自定义\"\r\n           },{\r\n               key:\"all\",\r\n               label:\"全部\"\r\n           }],\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n\r\n                    \r\n                if(isCreate){\r\n\r\n                }else{\r\n                   that.formData= dataDefineE");
                WriteLiteral(@"dit;
                }
                
            }
    that.refreshTableViews();
  
},
 computed: {
                showEcontent: function () {
                    var that = this;
                    return that.isList && that.formData.supportSearch > 0
                },
                isMutiEdit: function () {
                    var that = this;
                    return that.formData.dtype == ""sub"" || that.formData.dtype == ""listedit""
                },
                isList: function () {
                    var that = this;
                    return that.formData.dtype == ""list"" || that.formData.dtype == ""listedit""
                },
                alldataDefineOptions: function () {
                    var that = this;
                    return that.alldataDefine.filter(function (item) {
                        return item.name != that.formData.name;
                    });
                },
                subcolsOptions: function () {
                    var that" +
                    @" = this;
                    var subdata= that.alldataDefine.filter(function (item) {
                        return item.name == that.seniorData.refNo;
                    });
                    if (subdata && subdata.length > 0) {
                        return subdata[0].items
                    }
                    return [];
                },
                maincolsOptions: function () {
                    var that = this;
                    return that.formData.items;
                },
                hasobjmodel: {
                    get: function () {
                        var that = this;
                        return that.formData.hasobj ? true : false;
                    },
                    set: function (t) {
                        var that = this;
                        that.formData.hasobj = t ? 1 : 0;
                    }
                },
                haslistmodel: {
                    get: function () {
                        var that = this;");
                WriteLiteral(@"
                        return that.formData.haslist ? true : false;
                    },
                    set: function (t) {
                        var that = this;
                        that.formData.haslist = t ? 1 : 0;
                    }
                },
                hassubmodel: {
                    get: function () {
                        var that = this;
                        return that.formData.hassub ? true : false;
                    },
                    set: function (t) {
                        var that = this;
                        that.formData.hassub = t ? 1 : 0;
                    }
                },
                typeKey: function () {
                    return ""SysSetForm"";
                },
                // 控制显示的内容
                parametersList: function () {
                    return function (value) {
                        return [];
                    }
                }, " +
                    @"
                formDataItemsCanNotMoveUp : function () {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },

                formDataItemsCanNotMoveDown : function () {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.formData.items.length;
                        return (curLen - 1) == index;
                    };
                },
                formDataJtablesCanNotMoveUp: function () {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },

                formDataJtablesCanNotMoveDown: function () {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.formData.jtables.length;
                        return (curLen - 1) == index;
 " +
                    @"                   };
                }
 },
    methods: {
                DataTypeChanged: function (value) {
                    var that = this;
                    switch (value) {
                        case 'VARCHAR':
                        case 'CHAR':
                            $s('fg_L');
                            $h('fg_P');
                            $h('fg_S');
                            break;
                        case 'NUMERIC':
                        case 'DECIMAL':
                            $h('fg_L');
                            $s('fg_P');
                            $s('fg_S');
                            break;
                        case 'TEXT':
                        case 'LOB':
                        case 'INT':
                        case 'DATE':
                        case 'DATETIME':
                        default:
                            $h('fg_L');
                            $h('fg_P');
                            $h('fg_S');
        " +
                    @"                break;
                    }
                },
                PropTypeChanged: function (value) {
                    var that = this;
                    //Single,Virtual, Inherit, Reference,NameValues,Collection
                    //ce_fg_RefNo_entity ce_fg_RefNo_picklist
                    switch (value) {
                        case 'Inherit':
                        case 'Collection':
                        case 'VirtualObject':
                            $s('fg_RefNo_entity');
                            $h('fg_RefNo_picklist');
                            break;
                        case 'Reference':
                        case 'NameValues':
                        case 'RefNameValues':
                            $s('fg_RefNo_picklist');
                            $h('fg_RefNo_entity');
                            break;
                        default:
                            $h('fg_RefNo_entity');
                            $h('fg_RefNo_" +
                    @"picklist');
                            break;
                    }
                    if (value == 'Collection') {
                        $s('fg_RefPropNo');
                    }
                    else {
                        $h('fg_RefPropNo');
                    }
                },
                doformDataJtablesClear: function (e) {
                    var that = this;
                    that.formData.jtables = [];
                },
              
              
                findformDataJoinItemByName: function (name) {
                    var that = this;
                    if (that.formData.jtables && that.formData.jtables.length > 0) {
                        for (var condition of that.formData.jtables) {
                            if (condition[""name""] == name) {
                                return condition;
                            }

                        }
                    }
                    return null;
                }, 
             " +
                    @"   getDatatabledata: function (formDatatype, formDatatypedata, formDatatypepre,callback) {
                    var that = this;
                    var tableKey = """";
                    var funname = ""getData"";
                    var querys = {};
                    if (formDatatype == ""table"") {
                        funname = ""getDataByPyName"";
                        tableKey = formDatatypedata + ""__"" + formDatatypepre;
                        querys = { pyname: formDatatypedata, dbsno: formDatatypepre };
                    }
                    else {
                        tableKey = formDatatypedata;
                        querys = { id: formDatatypedata };
                    }


                    if (that.allTableValues[tableKey]) {
                        if (callback) {
                            callback(that.allTableValues[tableKey]);
                        }
                    }
                    else {

                        zmutil.getJson(""SysSetTable"", fu");
                WriteLiteral(@"nname, querys, function (objData) {
                            that.allTableValues[tableKey] = objData;
                            if (callback) {
                                callback(objData);
                            }

                        });
                    }

                },
                refreshTableViews: function () {
                    var that = this;
                    if (that.formData.typepre) {
                        that.getAllTableAndViewsByDb(that.formData.typepre, function (list) {
                            that.tableViewListOptions = list;
                        });
                    }
                },
                getAllTableAndViewsByDb: function (db, callback) {
                    var that = this;
                    var funname = ""getAllTableAndViewsByDb"";
                    var querys = { db: db };
                    if (that.allDbValues[db]) {
                        if (callback) {
                            callback(that");
                WriteLiteral(@".allDbValues[db]);
                        }
                    }
                    else {
                        zmutil.getJson(""SysSetTable"", funname, querys, function (objData) {
                            console.log(objData);
                            that.allDbValues[db] = objData.list;
                            if (callback) {
                                callback(objData.list);
                            }

                        });
                    }

                },
                getDataBytypedata: function (callback) {
                    var that = this;
                    that.getDatatabledata(that.formData.type, that.formData.typedata, that.formData.typepre, callback);
                },
                tablerelaDialogOk: function (e) {
                    var that = this;
                    if (!that.checkSaveJoinRelass()) {
                        return;
                    }
                    if (!that.checkSaveSvalss()) {
                 " +
                    @"       return;
                    }
                    that.tablerelaData.row.note = that.tablerelaData.note;
                    that.tablerelaData.row.name = that.tablerelaData.name;
                    
                    that.tablerelaData.row.relas = that.tablerelaData.relas;
               
                    that.tablerelaDialogVisible = false;
                },
                dotablerelaData: function (row, index) {
                    var that = this;
                    that.tablerelaData.row = row;
                    that.tablerelaData.index = index;
                    that.tablerelaData.note = row.note;
                    that.tablerelaData.name = row.name;
                    that.tablerelaData.relas = row.relas;
                    console.log(row);
                    that.getDatatabledata(""table"", row.name, that.formData.typepre, function (rdata) {
                        console.log(rdata);
                        that.tablerelaDataColOptions = rdata.Columns;
" +
                    "                        that.tablerelaDialogVisible = true;\r\n                    });\r\n                    \r\n                },\r\n                doformDataJtablesDelete: function (row, index) {\r\n                    var that = this;\r\n                    that.formData.jtables.splice(index, 1);\r\n                },\r\n                doformDataJtablesUp: function (row, index) {\r\n                    var that = this;\r\n                    var deleteArray = that.formData.jtables.splice(index, 1);\r\n                    that.formData.jtables.splice(index - 1, 0, deleteArray[0]);\r\n\r\n                },\r\n                doformDataJtablesDown: function (row, index) {\r\n                    var that = this;\r\n                    var deleteArray = that.formData.jtables.splice(index, 1);\r\n                    that.formData.jtables.splice(index + 1, 0, deleteArray[0]);\r\n                },\r\n\r\n                setJtablesDirty: function (row, index) {\r\n                    var that = this;\r\n\r\n\r\n                }\r\n                ,\r\n           " +
                    @"     newformDataJtables: function () {
                    var that = this;
                    var newItem = {
                        name: """",
                        note: """",
                        alias: """",
                        relas: []
                    };
                    return newItem;
                },
                checkSaveformDataJtables: function () {
                    var that = this;
                    if (that.formData.jtables && that.formData.jtables.length > 0) {
                        var rowNumber = 0;
                        for (var condition of that.formData.jtables) {
                            rowNumber++;
                            if (!condition[""name""]) {
                                that.$message(""显示名称不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                            if (!condition[""content""]) {
                                that.$message(""内部值不能为空！字段->行"" + rowNumber);
  " +
                    @"                              return false;
                            }
                        }
                    }
                    else {
                        that.$message(""表格中最少要有一条数据"");
                        return false;
                    }
                    return true;
                },
                doformDataJtablesAdd: function () {
                    var that = this;
                    var newItem = that.newformDataJtables();
                    that.formData.jtables.push(newItem);
                },
                doJoinRelasDelete: function (row, index) {
                    var that = this;
                    that.tablerelaData.relas.splice(index, 1);
                },
                newJoinRelasItem: function () {
                    var that = this;
                    var newItem = {
                        ""m"": """",
                        ""s"": """"
                    };
                    return newItem;
                },
              " +
                    @"  checkSaveJoinRelass: function () {
                    var that = this;
                    if (that.tablerelaData.relas && that.tablerelaData.relas.length > 0) {
                        var rowNumber = 0;
                        for (var condition of that.tablerelaData.relas) {
                            rowNumber++;
                            if (!condition[""m""]) {
                                that.$message(""关联信息中主字段不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                            if (!condition[""s""]) {
                                that.$message(""关联信息中子字段不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                        }
                    }
                    return true;
                },
                doJoinRelasAdd: function () {
                    var that = this;
                    var newItem = that.newJoinRelasItem();
                    th" +
                    @"at.tablerelaData.relas.push(newItem);
                },
                doformDataItemsClear: function (e) {
                    var that = this;
            that.formData.items = [];
                },
                refreshJoinTables: function () {
                    var that = this;
                    for (let row of that.formData.jtables) {
                        if (row.name) {
                            that.getDatatabledata(""table"", row.name, that.formData.typepre, function (rdata) {
                                console.log(rdata);
                                that.refreshColumnList(rdata, true, row);
                            });
                        }
                    }
                },
                refreshColumnList: function (rdata, isJoinTable, rowData) {
                    var that = this;
                    var DisplayText = ""Text"";
                    var colums = [];
                    for (var col of rdata.Columns) {
                        va" +
                    @"r CustomName = col[""8""];
                        var Alias = col[""2""];
                        var Name = col[""1""];
                        var DataType = col[""3""];

                        var l = col[""4""];
                        var p = col[""5""];
                        var s = col[""6""];


                        var KeyType = col[""9""];
                        var PropType = col[""10""];
                        var CanNull = col[""11""];
                        var RefNo = col[""12""];
                        var label = """";
                        if (Alias) {
                            label = label + Alias;
                        } else {
                            label = label + Name;
                        }
                        var itype = that.formData.type;
                        var bname = zmutil.firstLower(Name);;
                        var bingnameVal = ""''"";
                        var pytablename = that.formData.pyname;
                        if (isJoinTable) {
 " +
                    @"                           pytablename = rowData.name;
                        }
                        if (PropType == ""Collection"") {
                            bingnameVal = ""[]"";

                            that.addformDataItem(colums, bname, bingnameVal, ""Array"", label, KeyType,
                                PropType, DataType, l, p, s, CanNull, RefNo, itype, pytablename, CustomName);
                        }
                        else {
                            if (DataType == ""INT""
                                || DataType == ""BIGINT""
                                || DataType == ""NUMERIC""
                                || DataType == ""DECIMAL""
                            ) {
                                bingnameVal = ""0"";
                                that.addformDataItem(colums, bname, bingnameVal, ""Number"", label, KeyType,
                                    PropType, DataType, l, p, s, CanNull, RefNo, itype, pytablename, CustomName);
                            " +
                    @"}
                            else if (DataType == ""BOOL"") {
                                bingnameVal = ""false"";
                                that.addformDataItem(colums, bname, bingnameVal, ""Boolean"", label, KeyType,
                                    PropType, DataType, l, p, s, CanNull, RefNo, itype, pytablename, CustomName);
                            }
                            else if (DataType == ""DATETIME"" || DataType == ""DATE"") {
                                bingnameVal = ""null"";
                                that.addformDataItem(colums, bname, bingnameVal, ""String"", label, KeyType,
                                    PropType, DataType, l, p, s, CanNull, RefNo, itype, pytablename, CustomName);
                            }
                            else {
                                bingnameVal = ""''"";
                                that.addformDataItem(colums, bname, bingnameVal, ""String"", label, KeyType,
                                    PropType, DataType, l," +
                    @" p, s, CanNull, RefNo, itype, pytablename, CustomName);
                            }
                        }
                        if (PropType == ""ValueText"" || PropType == ""NameValues"" || PropType == ""RefNameValues"") {
                            that.addformDataItem(colums, bname + DisplayText, ""''"", ""String"", label + ""Text"", 0);
                        }
                    }
                    console.log(colums);
                    that.refreshDataByDbs(colums, isJoinTable, rowData);
                },
        doformDataItemsRefresh: function (e) {
            var that = this;
            var DisplayText = ""Text"";
            var objname = that.formData.name;
            if (that.formData.type == ""table""||that.formData.type == ""entity"") {
                that.getDataBytypedata(function (rdata) {
                    console.log(rdata);
                            that.refreshColumnList(rdata, false, that.formData);
                            that.refreshJoinTables();
          " +
                    @"      });
            }
        },
               findformDataItemByName: function(name) {
                    var that = this;
                    if (that.formData.items && that.formData.items.length > 0) {
                        for (var condition of that.formData.items) {
                            if (condition[""name""] == name) {
                                return condition;
                            }
                           
                        }
                    }
                    return null;
                },
                refreshDataByDbs: function (colums, isJoinTable, rowData) {
                            var that = this;
                            var objname = that.formData.name;
                            for (var col of colums) {
                                var existName = that.findformDataItemByName(col.name);
                                if (existName) {
                                    if (isJoinTable && rowData.alias && existName.pytablename != row" +
                    @"Data.name) {
                                        //重新名称
                                        while (existName && existName.pytablename != rowData.name) {
                                            col.name = col.name + rowData.alias;
                                            existName = that.findformDataItemByName(col.name);
                                        }
                                        if (!existName) {
                                            col.fullname = zmutil.dataFieldNameGen(objname, col.name);
                                            that.formData.items.push(col);
                                        }
                                    }
                                }
                                else {
                                        col.fullname = zmutil.dataFieldNameGen(objname, col.name);
                                        that.formData.items.push(col);
                                }
                            }
        
                },
                refreshFullName: function () {
                    var that = this;
                    var objname = that" +
                    @".formData.name;
                    for (var item of that.formData.items) {
                        item.fullname = zmutil.dataFieldNameGen(objname, item.name);
                    }
                    console.log(that.formData);
                },
                addformDataItem: function (colums, bname, bingnameVal, type, note, KeyType, PropType,
                    DataType, l, p, s, CanNull, refNo, itype, pytablename, pyname) {
                    var that = this;
                    var newItem = that.newformDataItems();
                    newItem.name = bname;
                    newItem.content = bingnameVal;
                    newItem.type = type;
                    newItem.note = note;
                    newItem.keyType = KeyType;


                    newItem.itype = itype;
                    newItem.pytablename = pytablename;
                    newItem.pyname = pyname;



                    newItem.dataType = DataType;
                    newItem.l = l;
            " +
                    @"        newItem.p = p;
                    newItem.s = s;

                    newItem.propType = PropType;

                    newItem.notNull = 1*CanNull<1;
                    newItem.refNo = refNo;
                    //

                    colums.push(newItem);
                    return newItem;
        },
        getDataBytypedata: function (callback) {
            var that = this;
            var tableKey = """";
            var funname = ""getData"";
            var querys = {};
            if (that.formData.type == ""table"") {
                funname = ""getDataByPyName"";
                 tableKey = that.formData.typedata + ""__"" + that.formData.typepre;
                querys = { pyname: that.formData.typedata, dbsno: that.formData.typepre };
            }
            else {
                tableKey = that.formData.typedata;
                querys = { id: that.formData.typedata };
            }


            if (that.allTableValues[tableKey]) {
                if (callback) " +
                    "{\r\n                    callback(that.allTableValues[tableKey]);\r\n                }\r\n            }\r\n            else {\r\n\r\n                zmutil.getJson(\"SysSetTable\", funname, querys, function (objData) {\r\n                    that.allTableValues[tableKey] = objData;\r\n                    if (callback) {\r\n                        callback(objData);\r\n                    }\r\n\r\n                });\r\n            }\r\n\r\n        },\r\n                seniorDialogOk: function (e) {\r\n                    var that = this;\r\n                    if (!that.checkSaveRelass()) { \r\n                        return;\r\n                    }\r\n                    if (!that.checkSaveSvalss()) {\r\n                        return;\r\n                    }\r\n                    that.seniorData.row.note = that.seniorData.note;\r\n                    that.seniorData.row.econtent = that.seniorData.econtent;\r\n                    \r\n                    that.seniorData.row.refNo = that.seniorData.refNo;\r\n                    that.seniorData.row.keyType = that." +
                    @"seniorData.keyType;
                    that.seniorData.row.relas = that.seniorData.relas;
                    that.seniorData.row.svals = that.seniorData.svals;
                    that.seniorData.row.itype = that.seniorData.itype;
                    that.seniorData.row.pyname = that.seniorData.pyname;
                    that.seniorData.row.pytablename = that.seniorData.pytablename;
                    that.seniorData.row.fullname = that.seniorData.fullname;
                    that.seniorData.row.notNull = that.seniorData.notNull;
                    that.seniorData.row.propType = that.seniorData.propType;
                    that.seniorData.row.dataType = that.seniorData.dataType;
                    that.seniorData.row.l = that.seniorData.l;
                    that.seniorData.row.p = that.seniorData.p;
                    that.seniorData.row.s = that.seniorData.s;
                    that.seniorDialogVisible = false;
                },
                doseniorData: function (row, index) " +
                    @"{
                    var that = this;
                    that.seniorData.row = row;
                    that.seniorData.index = index;
                    that.seniorData.note = row.note;
                    that.seniorData.econtent = row.econtent;

                    that.seniorData.refNo = row.refNo;
                    that.seniorData.itype = row.itype;
                    that.seniorData.pyname = row.pyname;
                    that.seniorData.pytablename = row.pytablename;
                    that.seniorData.fullname = row.fullname;
                    that.seniorData.notNull = row.notNull;
                    that.seniorData.propType = row.propType;
                    that.seniorData.dataType = row.dataType;
                    that.seniorData.l = row.l;
                    that.seniorData.p = row.p;
                    that.seniorData.s = row.s;
                    that.seniorData.keyType = row.keyType;
                    that.seniorData.relas = row.relas;
                    t" +
                    @"hat.seniorData.svals = row.svals;

                    that.PropTypeChanged(that.seniorData.propType);
                    that.DataTypeChanged(that.seniorData.dataType);
                    
                    that.seniorDialogVisible = true;
                },
         doformDataItemsDelete : function (row, index) {
              var that = this;
            that.formData.items.splice(index, 1);
                 },
                doformDataItemsUp : function (row, index) {
                   var that = this;
            var deleteArray = that.formData.items.splice(index, 1);
            that.formData.items.splice(index - 1, 0, deleteArray[0]);
    
                 },
                doformDataItemsDown : function (row, index) {
                  var that = this;
            var deleteArray = that.formData.items.splice(index, 1);
            that.formData.items.splice(index + 1, 0, deleteArray[0]);
                 },
               
                setRowDirty: function (row, index" +
                    @") {
                    var that = this;

                   
                }
                ,
                newformDataItems : function () {
                    var that = this;
                    var newItem = {
                        name: """",
                        type: """",
                        //itype 定义项类型   普通字段 common  就是手动添加的/或者对象类型生成的    实体字段 entity     表字段 table
                        itype: ""common"",
                        note: """",
                        pyname: """",
                        pytablename: """",
                        content: """",
                        econtent: """",
                        refNo: """",
                        keyType: 0,
                        isSearch: 0,
                        fullname: """",
                        notNull: false,
                        propType: """",
                        dataType: """",
                        alias: """",
                        l: 0,
                        p: 0,
                        " +
                    @"s: 0,
                        relas: [],
                        svals: []
                    };
                    return newItem;
                 },
                checkSaveformDataItems : function () {
                    var that = this;
                    if (that.formData.items && that.formData.items.length > 0) {
                        var rowNumber = 0;
                        for (var condition of that.formData.items) {
                            rowNumber++;
                            if (!condition[""name""]) {
                                that.$message(""显示名称不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                            if (!condition[""content""]) {
                                that.$message(""内部值不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                        }
                    }
                    else {
                      that.$me" +
                    @"ssage(""表格中最少要有一条数据"");
                            return false;
                    }
                    return true;
                 },
                doformDataItemsAdd : function () {
                   var that = this;
            var newItem = that.newformDataItems();
            that.formData.items.push(newItem);
                 },
                setJtablesNameChanged: function (row,index) {
                    var that = this;
                    console.log(row);
                    that.getDatatabledata(""table"", row.name, that.formData.typepre,function (rdata) {
                        console.log(rdata);
                        // that.formData.name = rdata.Name;
                        // that.formData.pyname = rdata.CustomName;
                        row.alias = that.genJoinTableAlias(row.name, index);
                        row.note = rdata.Alias;
                    });
                },
                genArrayAlias: function (joinIndex) {
                    var t" +
                    @"hat = this;
                    var arrayAlias = [];
                    if (that.formData.alias) {
                        arrayAlias.push(that.formData.alias);
                    }
                    var joins = that.formData.jtables;
                    if (joins && joins.length > 0) {
                        for (var index = 0; index < joins.length; index++) {
                            if (index != joinIndex) {
                                var join = joins[index];
                                if (join[""alias""]) {
                                    arrayAlias.push(join[""alias""]);
                                }
                            }
                        }
                    }
                    return arrayAlias;
                },
                genJoinTableAlias: function (tableName, joinIndex) {
                    var that = this;
                    var arrayAlias = that.genArrayAlias(joinIndex);
                    var alias = """" + tableName[0];
      " +
                    @"              if (arrayAlias.indexOf(alias) < 0) {
                        return alias;
                    }
                    if (tableName.indexOf(""_"")) {
                        var arr = tableName.split(""_"");
                        for (var index = 1; index < arr.length; index++) {
                            alias = alias + arr[index][0];
                            if (arrayAlias.indexOf(alias) < 0) {
                                return alias;
                            }
                        }
                    }
                    var intIndex = 1;
                    while (intIndex < 1000) {
                        alias = alias + intIndex;
                        if (arrayAlias.indexOf(alias) < 0) {
                            return alias;
                        }
                        intIndex++;
                    }
                    return alias;
                },
                //名称改变了
                onNameBlur: function (e) {
                   " +
                    @" var that = this;
                    that.refreshFullName();
                },
                refreshEditNames: function (e) {
                    var that = this;
                    var formData = that.formData;
                    if (that.formData.name) {
                        formData.dataWinShowName = formData.name + ""Visiable"";
                        formData.dataEditIndex = formData.name + ""EditIndex"";
                        formData.dataEditCol = formData.name + ""EditCol"";
                    }
                },

                dtypeChanged: function (e) {
                    var that = this;
                    console.log(e);
                    that.refreshEditNames();
                },
                edittypeChanged: function (e) {
                    var that = this;
                    console.log(e);
                    that.refreshEditNames();
                },
                refreshNameByEntityname:function(){
                     var that = this;
      " +
                    "               that.formData.name = that.formData.entityname;           \r\n                },\r\n                //数据库变化\r\n                typepreChanged: function (e) {\r\n                    var that = this;\r\n                    console.log(e);\r\n                    that.refreshTableViews();\r\n                },\r\n       tableChanged: function(e) {\r\n           var that = this;\r\n           console.log(e);\r\n           that.getDataBytypedata(function (rdata) {\r\n                        console.log(rdata);\r\n\r\n                        that.formData.entityname = zmutil.firstLower(rdata.Name);\r\n                       that.refreshNameByEntityname();\r\n                        that.formData.pyname = rdata.CustomName;\r\n                        that.formData.note = rdata.Alias;\r\n                          that.refreshEditNames();\r\n           });\r\n        },\r\n        entityChanged: function (e) {\r\n                    var that = this;\r\n                    console.log(e);\r\n                    that.getDataBytypedata(function (rdata) {\r\n" +
                    "                        console.log(rdata);\r\n                        that.formData.entityname = zmutil.firstLower(rdata.Name);\r\n                        that.refreshNameByEntityname();\r\n                        that.formData.pyname = rdata.CustomName;\r\n                        that.formData.note = rdata.Alias;\r\n                          that.refreshEditNames();\r\n                    });\r\n        },\r\n        checkSave: function() {\r\n            //that.$message(\"没有选中的图标！\");\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n                doSvalsDelete: function (row, index) {\r\n                    var that = this;\r\n                    that.seniorData.sv" +
                    @"als.splice(index, 1);
                },
                newSvalsItem: function () {
                    var that = this;
                    var newItem = {
                        ""m"": """",
                        ""s"": """"
                    };
                    return newItem;
                },
                checkSaveSvalss: function () {
                    var that = this;
                    if (that.seniorData.svals && that.seniorData.svals.length > 0) {
                        var rowNumber = 0;
                        for (var condition of that.seniorData.svals) {
                            rowNumber++;
                            if (!condition[""m""]) {
                                that.$message(""代值信息中主字段不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                            if (!condition[""s""]) {
                                that.$message(""代值信息中子字段不能为空！字段->行"" + rowNumber);
                                retur" +
                    @"n false;
                            }
                        }
                    }
                    return true;
                },
                doSvalsAdd: function () {
                    var that = this;
                    var newItem = that.newSvalsItem();
                    that.seniorData.svals.push(newItem);
                },
                doRelasDelete: function (row, index) {
                    var that = this;
                    that.seniorData.relas.splice(index, 1);
                },
                newRelasItem: function () {
                    var that = this;
                    var newItem = {
                        ""m"": """",
                        ""s"": """"
                    };
                    return newItem;
                },
                checkSaveRelass: function () {
                    var that = this;
                    if (that.seniorData.relas && that.seniorData.relas.length > 0) {
                        var rowNumber = 0;
     " +
                    @"                   for (var condition of that.seniorData.relas) {
                            rowNumber++;
                            if (!condition[""m""]) {
                                that.$message(""关联信息中主字段不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                            if (!condition[""s""]) {
                                that.$message(""关联信息中子字段不能为空！字段->行"" + rowNumber);
                                return false;
                            }
                        }
                    }
                    return true;
                },
                doRelasAdd: function () {
                    var that = this;
                    var newItem = that.newRelasItem();
                    that.seniorData.relas.push(newItem);
                },
        ctypeChanged: function() {

        }
    }
});


  window.saveIsOk = function () {
      return myVue.saveIsOkInner();
       };
</script>
<style type=""" +
                    "text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");
            }
            );
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"baseactiveTabName\">\r\n            <el-tab-pane name=\"id_base_info\" label=\"基本\">\r\n        <el-form-item class=\"form-group\" label=\"数据类型\" prop=\"dtype\">\r\n            <el-select v-model=\'formData.dtype\' v-on:change=\"dtypeChanged\" class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in dtypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"编辑类型\" v-on:change=\"edittypeChanged\" v-if=\"formData.dtype!=\'list\'\" prop=\"edittype\">\r\n            <el-select v-model=\'formData.edittype\' class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in edittypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n\r\n        <el-form-it");
            WriteLiteral("em class=\"form-group\" label=\"数据源类型\" prop=\"type\">\r\n            <el-select v-model=\'formData.type\' class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in typeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.type==\'entity\'\" label=\"表实体\" prop=\"TableSNOtypedata\">\r\n            ");
            Write(HtmlHelperExt.ElSelect(Html, "id_TableSNOtypedata", (string[,])ViewData["PlAllEntitys"], "formData.typedata", null, "entityChanged", false, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.type==\'table\'\"");
            BeginWriteAttribute("label", " label=\"", 47501, "\"", 47592, 1);
            WriteAttributeValue("", 47509, QuanoTec.Sys.Resources.Lang.GetString(o, "_Database"), 47509, 83, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"typepre\">\r\n            ");
            Write(HtmlHelperExt.ElSelect(Html, "id_typepre", (string[,])ViewData["PlAllDatabases"], "formData.typepre", null, "typepreChanged", false, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.type==\'table\'\" label=\"表/视图\" prop=\"tabletypedata\">\r\n            <el-select v-model=\'formData.typedata\' v-on:change=\"tableChanged\" class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in tableViewListOptions\" :value=\"item.value\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"名称\" prop=\"name\">\r\n            <el-input v-model=\"formData.name\" id=\"id_Name\" v-on:blur=\"onNameBlur\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"显示名\" prop=\"note\">\r\n            <el-input v-model=\"formData.note\" id=\"id_note\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n       \r\n  \r\n        <el-form-item class=\"form-group\" label=\"表实体名称\" prop=\"entityname\">\r\n            <el-input v-model=\"formData.entityname\" id=\"id_entityname\" type=\"text\" :di");
            WriteLiteral("sabled=\"true\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"物理表名称\" prop=\"pyname\">\r\n                    <el-input v-model=\"formData.pyname\" id=\"id_pyname\" type=\"text\" :disabled=\"true\"  class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"窗口显示名称\" v-if=\"isMutiEdit\" prop=\"dataWinShowName\">\r\n            <el-input v-model=\"formData.dataWinShowName\" id=\"id_dataWinShowName\"  type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"编辑行名称\" v-if=\"isMutiEdit&&(formData.edittype==\'row\'||formData.edittype==\'pcRowMobiWin\'||formData.edittype==\'cell\'||formData.edittype==\'pcCellMobiWin\')\" prop=\"dataEditIndex\">\r\n            <el-input v-model=\"formData.dataEditIndex\" id=\"id_dataEditIndex\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"编辑列名称\" v-if=\"isMutiEdit&&(formData.edittype==\'cell");
            WriteLiteral("'||formData.edittype==\'pcCellMobiWin\')\" prop=\"dataEditCol\">\r\n            <el-input v-model=\"formData.dataEditCol\" id=\"id_dataEditCol\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用搜索\" v-if=\"isList\" prop=\"supportSearch\">\r\n            ");
            Write(HtmlHelperExt.ElNumSelect(Html, "id_supportSearch", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.supportSearch", null, null, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用分页\" v-if=\"isList\" prop=\"supportPaged\">\r\n            ");
            Write(HtmlHelperExt.ElNumSelect(Html, "id_supportPaged", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.supportPaged", null, null, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用排序\" v-if=\"isList\" prop=\"supportOrder\">\r\n            ");
            Write(HtmlHelperExt.ElNumSelect(Html, "id_supportOrder", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.supportOrder", null, null, ""));
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"数据转换类型\" v-if=\"notSupportFieldShow\" prop=\"convertType\">\r\n  <el-select  v-model=\'formData.convertType\'   class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in convertTypeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"数据转换脚本\" prop=\"convertScript\">\r\n");
            WriteLiteral("            <flow-js-editor sname=\"数据转换脚本\" id=\'id_convertScript\' v-model=\"formData.convertScript\" class=\'script-edit zm-form-script-control \' v-bind:parameters=\"parametersList(\'convertScript\')\" v-bind:typekey=\"typeKey\" subkey=\"convertScript\"></flow-js-editor>");
            WriteLiteral("\r\n</el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_base_relas\" v-if=\"notSupportFieldShow\" label=\"关联表\">\r\n                <el-form-item class=\"form-group\" label-width=\"0\" v-show=\"formData.type==\'table\'\" prop=\"AppScriptformDataJtables\">\r\n                    <div class=\"condition_div\">\r\n                        <div class=\"title-label\"><span>关联表：</span></div>\r\n                        <el-table :data=\"formData.jtables\" style=\"width:100%\">\r\n                            <el-table-column label=\"表/视图\">\r\n                                <template v-slot=\"scope\">\r\n                                    <el-select v-model=\"scope.row[\'name\']\" v-on:change=\"setJtablesNameChanged(scope.row,scope.$index)\" size=\'mini\' class=\"zm-form-select-control\">\r\n                                        <el-option v-for=\"item in tableViewListOptions\" :value=\"item.value\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n                                    </el-select>\r\n                                </template>\r\n                            </el-table-column>\r\n                            <el-table-column label=\"描述\">\r\n                                <template v-slot=\"scope\">\r\n                                    <el-input v-model=\"scope.row[\'note\']\" maxlength=\"300\"\r\n                   ");
            WriteLiteral(@"                           placeholder='请输入描述'
                                              v-on:input=""setJtablesDirty(scope.row,scope.$index)""
                                              size=""mini"" />
                                </template>
                            </el-table-column>

                            <el-table-column label=""表别名"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['alias']"" maxlength=""300""
                                              placeholder='请输入内部值'
                                              v-on:input=""setJtablesDirty(scope.row,scope.$index)""
                                              size=""mini"" />
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
      ");
            WriteLiteral(@"                                       header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doformDataJtablesAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""dotablerelaData(scope.row,scope.$index)"">关联设置</el-button>
                                    <el-button type=""text"" v-on:click=""doformDataJtablesDelete(scope.row,scope.$index)"">删除</el-button>
                                    <el-button type=""text"" :disabled=""formDataJtablesCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doformDataJtablesUp(scope.row,scope.$index)"">上移</el-button>
                                    <el-button type=""text"" :disabled=""formDataJtablesCanNotMoveDown(scope.row,scope.$index)"" v-on:click");
            WriteLiteral(@"=""doformDataJtablesDown(scope.row,scope.$index)"">下移</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>



            </el-tab-pane>
            <el-tab-pane name=""id_base_fields"" label=""字段"">
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""内容"" prop=""hasobj"">
                    <el-checkbox v-model=""hasobjmodel"">数据对象</el-checkbox>
                    <el-checkbox v-model=""haslistmodel"">数据列表</el-checkbox>
                    <el-checkbox v-model=""hassubmodel"">子数据</el-checkbox> 
                </el-form-item>
                <el-form-item class=""form-group"" label-width=""0"" prop=""hasobjbtns"">
                    <el-button v-on:click=""doformDataItemsRefresh"" type=""text"" size=""small"">刷新</el-button>
                    <el-button v-on:click=""doformDataItemsClear"" type=""text"" size=""small"">清空</el-button>
            ");
            WriteLiteral(@"    </el-form-item>
  
                <el-form-item class=""form-group"" label-width=""0"" prop=""AppScriptformDataItems"">
                    <div class=""condition_div"">
                        <el-table :data=""formData.items"" style=""width:100%"">
                            <el-table-column label=""描述"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['note']"" maxlength=""300""
                                              placeholder='请输入描述'
                                              v-on:input=""setRowDirty(scope.row,scope.$index)""
                                              size=""mini"" />
                                </template>
                            </el-table-column>
                            <el-table-column label=""字段"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['name']"" maxlength=""300""
                                         ");
            WriteLiteral(@"     placeholder='请输入字段名称'
                                              v-on:input=""setRowDirty(scope.row,scope.$index)""
                                              size=""mini"" />
                                </template>
                            </el-table-column>
                            <el-table-column label=""类型"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['type']"" maxlength=""300""
                                              placeholder='请输入类型名称'
                                              v-on:input=""setRowDirty(scope.row,scope.$index)""
                                              size=""mini"" />
                                </template>
                            </el-table-column>

                            <el-table-column label=""值"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['content']"" maxlength=""300""
     ");
            WriteLiteral("                                         placeholder=\'请输入内部值\'\r\n                                              v-on:input=\"setRowDirty(scope.row,scope.$index)\"\r\n                                              size=\"mini\" />\r\n                                </template>\r\n                            </el-table-column>\r\n\r\n                            <el-table-column v-if=\"isList&&formData.supportSearch>0\" label=\"可搜索\">\r\n                                <template v-slot=\"scope\">\r\n                                    ");
            Write(HtmlHelperExt.ElNumSelect(Html, "", QuanoTec.Util.PickListUtil.Sys_YesNo, "scope.row[\'isSearch\']", null, "setRowDirty(scope.row,scope.$index)", " size=\"mini\" "));
            WriteLiteral("\r\n                                </template>\r\n                            </el-table-column>\r\n\r\n                            <el-table-column fixed=\"right\"\r\n                                             label=\"操作\"\r\n                                             align=\"center\"\r\n                                             header-align=\"center\"\r\n                                             min-width=\"100\">\r\n                                <template slot=\"header\" slot-scope=\"scope\">\r\n                                    <el-button v-on:click=\"doformDataItemsAdd\" type=\"text\" size=\"small\">添加</el-button>\r\n                                </template>\r\n                                <template v-slot=\"scope\">\r\n                                    <el-button type=\"text\" v-on:click=\"doseniorData(scope.row,scope.$index)\">高级</el-button>\r\n                                    <el-button type=\"text\" v-on:click=\"doformDataItemsDelete(scope.row,scope.$index)\">删除</el-button>\r\n                                    <el-button type=\"text\"");
            WriteLiteral(" :disabled=\"formDataItemsCanNotMoveUp(scope.row,scope.$index)\" v-on:click=\"doformDataItemsUp(scope.row,scope.$index)\">上移</el-button>\r\n                                    <el-button type=\"text\" :disabled=\"formDataItemsCanNotMoveDown(scope.row,scope.$index)\" v-on:click=\"doformDataItemsDown(scope.row,scope.$index)\">下移</el-button>\r\n                                </template>\r\n                            </el-table-column>\r\n                        </el-table>\r\n                    </div>\r\n                </el-form-item>\r\n\r\n            </el-tab-pane>\r\n\r\n        </el-tabs>\r\n </el-form>\r\n    \r\n    </div>\r\n\r\n<el-dialog title=\"高级设置\"\r\n           :visible.sync=\"seniorDialogVisible\"\r\n           width=\"80%\"\r\n           center>\r\n    <el-form ref=\"seniorData\" :model=\"seniorData\" label-width=\"120px\" class=\"zm-form\">\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"senioractiveTabName\">\r\n            <el-tab-pane name=\"id_senior_base\" label=\"基本\">\r\n        <el-form-item class=\"form-group\" label=\"名称\" prop=\"note\">\r\n                  ");
            WriteLiteral("  <el-input v-model=\"seniorData.note\" id=\"id_note\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"showEcontent\" label=\"搜索结束值\" prop=\"econtent\">\r\n                    <el-input v-model=\"seniorData.econtent\" id=\"id_econtent\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"主键\" prop=\"KeyType\">\r\n                    ");
            Write(HtmlHelperExt.ElNumSelect(Html, "id_KeyType", QuanoTec.Util.PickListUtil.Sys_TableKeyType, "seniorData.keyType", null, null, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"属性类型\" prop=\"propType\">\r\n                    ");
            Write(HtmlHelperExt.ElSelect(Html, "id_PropType", QuanoTec.Util.PickListUtil.EntityPropType, "seniorData.propType", "", "PropTypeChanged", false, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_RefNo_picklist\" style=\"display:none;\" label=\"关联字典\" prop=\"refNo\">\r\n                    ");
            Write(HtmlHelperExt.ElSelectFilterClear(Html, "id_RefNo_picklist", (string[,])ViewData["PlAllPickLists"], "seniorData.refNo", null, null, false, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", " label=\"", 61670, "\"", 61762, 1);
            WriteAttributeValue("", 61678, QuanoTec.Sys.Resources.Lang.GetString(o, "_Data_Type"), 61678, 84, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"dataType\">\r\n\r\n                    ");
            Write(HtmlHelperExt.ElSelect(Html, "id_DataType", QuanoTec.Util.PickListUtil.Sys_DataType, "seniorData.dataType", "", "DataTypeChanged", false, ""));
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_L\"");
            BeginWriteAttribute("label", " label=\"", 61999, "\"", 62088, 1);
            WriteAttributeValue("", 62007, QuanoTec.Sys.Resources.Lang.GetString(o, "_Length"), 62007, 81, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"l\">\r\n\r\n                    <el-input v-model=\"seniorData.l\" id=\"id_L\" type=\"text\" class=\"zm-form-input-control\" />\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_P\"");
            BeginWriteAttribute("label", " label=\"", 62305, "\"", 62397, 1);
            WriteAttributeValue("", 62313, QuanoTec.Sys.Resources.Lang.GetString(o, "_Precision"), 62313, 84, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"p\">\r\n\r\n                    <el-input v-model=\"seniorData.p\" id=\"id_P\" type=\"text\" class=\"zm-form-input-control\" />\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_S\"");
            BeginWriteAttribute("label", " label=\"", 62614, "\"", 62702, 1);
            WriteAttributeValue("", 62622, QuanoTec.Sys.Resources.Lang.GetString(o, "_Scale"), 62622, 80, false);
            EndWriteAttribute();
            WriteLiteral(" prop=\"s\">\r\n                    <el-input v-model=\"seniorData.s\" id=\"id_S\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"不为空\" prop=\"notNull\">\r\n                    <el-checkbox v-model=\"seniorData.notNull\" id=\"id_notNull\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"子数据\" prop=\"type\">\r\n                <el-select v-model=\'seniorData.refNo\' class=\"zm-form-select-control\">\r\n                <el-option v-for=\"item in alldataDefineOptions\" :value=\"item.name\" :key=\"item.name\" :label=\"item.name\"></el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"全名\" prop=\"fullname\">\r\n                    <el-input v-model=\"seniorData.fullname\" id=\"id_fullname\" :disabled=\"true\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-");
            WriteLiteral("item class=\"form-group\" label=\"表名\" prop=\"pytablename\">\r\n                    <el-input v-model=\"seniorData.pytablename\" id=\"id_pytablename\" :disabled=\"true\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"列名\" prop=\"pyname\">\r\n                    <el-input v-model=\"seniorData.pyname\" id=\"id_pyname\" :disabled=\"true\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"字段类型\" prop=\"itype\">\r\n                    <el-select v-model=\'seniorData.itype\' class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in typeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_senior_relas\" label=\"关联信息\">\r\n                <el-form-item class=\"form-group\" label-width=\"0\" prop=\"AppScriptRelass\">\r\n");
            WriteLiteral(@"                    <div class=""condition_div"">
                        <el-table :data=""seniorData.relas"" style=""width:100%"">

                            <el-table-column label=""主字段"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['m']"" size=""mini"" class=""zm-form-select-control"">
                                        <el-option v-for=""item in maincolsOptions"" :value=""item.name"" :key=""item.name"" :label=""item.name""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>

                            <el-table-column label=""子字段"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['s']"" size=""mini"" class=""zm-form-select-control"">
                                        <el-option v-for=""item in subcolsOptions"" :value=""item.name"" :key=""item.name"" :label=""");
            WriteLiteral(@"item.name""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doRelasAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doRelasDelete(scope.row,scope.$index)"">删除</el-button>
                                </template>
                            </el-table-column>
                        </el-tabl");
            WriteLiteral(@"e>
                    </div>
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_senior_svals"" label=""带值信息"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""AppScriptSvalss"">
                    <div class=""condition_div"">
                        <el-table :data=""seniorData.svals"" style=""width:100%"">

                            <el-table-column label=""主字段"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['m']"" size=""mini"" class=""zm-form-select-control"">
                                        <el-option v-for=""item in maincolsOptions"" :value=""item.name"" :key=""item.name"" :label=""item.name""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>

                            <el-table-column label=""子字段"">
                                <template v-slot=""scope""");
            WriteLiteral(@">
                                    <el-select v-model=""scope.row['s']"" size=""mini"" class=""zm-form-select-control"">
                                        <el-option v-for=""item in subcolsOptions"" :value=""item.name"" :key=""item.name"" :label=""item.name""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doSvalsAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
      ");
            WriteLiteral(@"                              <el-button type=""text"" v-on:click=""doSvalsDelete(scope.row,scope.$index)"">删除</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>
            </el-tab-pane>

        </el-tabs>
    </el-form>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button v-on:click=""seniorDialogVisible = false"">取 消</el-button>
        <el-button type=""primary"" v-on:click=""seniorDialogOk"">确 定</el-button>
    </span>
</el-dialog>




<el-dialog title=""关联设置""
           :visible.sync=""tablerelaDialogVisible""
           width=""80%""
           center>
    <el-form ref=""tablerelaData"" :model=""tablerelaData"" label-width=""120px"" class=""zm-form"">
        
                <el-form-item class=""form-group"" label=""名称"" prop=""othername"">
                    <el-input v-model=""tablerelaData.name"" id=""id_othername"" type=""text"" class=""zm-form-i");
            WriteLiteral(@"nput-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" label-width=""0"" prop=""AppScriptJoinRelass"">
                    <div class=""condition_div"">
                        <el-table :data=""tablerelaData.relas"" style=""width:100%"">

                            <el-table-column label=""主字段"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['m']"" size=""mini"" class=""zm-form-select-control"">
                                <el-option v-for=""item in maincolsOptions"" :value=""item.pyname"" :key=""item.pyname"" :label=""item.pyname""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>

                            <el-table-column label=""子字段"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['s']"" size=""mini"" class=""zm-for");
            WriteLiteral(@"m-select-control"">
                                <el-option v-for=""item in tablerelaDataColOptions"" :value=""item['8']"" :key=""item['8']"" :label=""item['8']""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doJoinRelasAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doJoinRelasDelete(scope.row,sc");
            WriteLiteral(@"ope.$index)"">删除</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>
            
    </el-form>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button v-on:click=""tablerelaDialogVisible = false"">取 消</el-button>
        <el-button type=""primary"" v-on:click=""tablerelaDialogOk"">确 定</el-button>
    </span>
</el-dialog>");
        }
        #pragma warning restore 1998
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
    }
}
#pragma warning restore 1591
