/*
 * Renders the editing page for one data definition, a form meant to run inside a popup frame and
 * hand its result back to the parent window. ExecuteAsync sets the title, menu key and layout,
 * registers a Scripts section holding two editor partials and the page script, and then writes the
 * form and two dialogs whose markup binds to the Vue instance that script creates. ViewData values
 * (popup id, create flag, default name, convert type, database key and several option tables) are
 * spliced straight into the script text and into server-built select controls. In the script,
 * formData starts from defaults or from the parent's definition on mount, is filled with fields
 * and join tables from metadata fetched through zmutil.getJson and cached per key, is edited row
 * by row through dialogs that copy a row into a working object and back, and leaves through
 * window.saveIsOk.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
	/// <summary>
	/// Page type with an Object model and no fields of its own; its output comes from ExecuteAsync,
	/// which reads only ViewData and the culture tag.
	/// </summary>
	public class FreeController_DataDefineEdit : RazorViewBase<Object>
	{
		/// <summary>
		/// Writes in two stages: the Scripts section goes to DefineSection as an async delegate,
		/// then the body markup is written directly. The body and the section refer to the same
		/// names (formData, seniorData, tablerelaData and the handler methods), so renaming one
		/// side means renaming the other.
		/// </summary>
		public override async Task ExecuteAsync()
		{
			// The title and the menu key are only stored in ViewData here; nothing else in this
			// page reads them back.
			ViewData["Title"] = "设置数据定义";
			ViewData["MenuKey"] = "CustomFonts";
			this.Layout = "../Shared/_Manage.cshtml";
			// The as-cast yields null when CultureTag is missing or not a string; the value is
			// only passed to Lang.GetString for the database, data type, length, precision and
			// scale labels.
			var cultureTag = ViewData["CultureTag"] as string;
			// Everything written inside this delegate becomes the Scripts section: the script
			// editor and flow editor partials, the page script that creates the Vue instance, and
			// a short style block.
			DefineSection("Scripts", async () =>
			{
				WriteLiteral(@"

    ");

				// The two editor partials are written ahead of the page script, inside the same
				// section.
				PartialView(new QuanoTec.StartViews.Shared_ScriptEditor());

				WriteLiteral("\r\n    ");

				PartialView(new QuanoTec.StartViews.Shared_FlowEditor());

				// From here the page script is built by splicing ViewData values into JavaScript
				// source. popupID and isCreate are written without quotes, so they must render as
				// numeric literals for the script to parse; name, convertType and typepre are
				// written inside double quotes and become string literals.
				WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");

				// isInIframe multiplies popupID by 1 and compares it with zero, so a popup id of 5
				// makes the page act as a framed popup while 0 leaves it standalone.
				Write(ViewData["popupID"]);

				WriteLiteral(";\r\n        var isCreate=");

				// isCreate is used twice: data() stores isCreate==1 as a boolean, and mounted
				// tests the raw global, where 1 keeps the defaults and 0 loads the parent's
				// definition instead.
				Write(ViewData["isCreate"]);

				WriteLiteral(";\r\n        var nameEdit=\"");

				// Becomes formData.name only for a new definition; when an existing one is edited,
				// mounted replaces formData as a whole, so this default is overwritten.
				Write(ViewData["name"]);

				WriteLiteral("\";\r\n        var hasobj=0;\r\n        var convertType=\"");

				// Default for formData.convertType, matched against the keys in convertTypeData by
				// the convert type select in the form.
				Write(ViewData["convertType"]);

				WriteLiteral("\";\r\n        var typepre = \"");

				// Database key copied into formData.typepre; when it is non-empty, mounted lists
				// that database's tables and views through refreshTableViews.
				Write(ViewData["typepre"]);

				// Three objects come from the parent window: the convert script, the definition to
				// edit and the array of definitions, whose entries are read here by name and
				// items. ManageVue receives the component options and its result is kept in myVue
				// for window.saveIsOk. dtypeData and edittypeData pair the stored keys with their
				// labels for the two selects at the top of the form.
				WriteLiteral(@""";
        var convertScript=window.parent._dataSourceEditConvertScript;
        var dataDefineEdit = window.parent._dataDefineEdit;
        var alldataDefine = window.parent._alldataDefine;
        function isInIframe(){
            return (1*popupID)>0;
        }



var myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          isCreate:(isCreate==1),
                    alldataDefine: alldataDefine,
                    dtypeData: [{
                        key: ""main"",
                        label: ""主数据""
                    }, {
                        key: ""sub"",
                        label: ""子数据""
                    }, {
                        key: ""list"",
                        label: ""列表数据""
                    }, {
                        key: ""listedit"",
                        label: ""列表和编辑数据""
                    }],
                    edittypeData: [{
                        key: ""one"",
                        label: ""单条数据编辑""
           ");

				// formData is the object handed to the parent on save. dtype and edittype decide
				// which edit-name inputs are shown, and dataWinShowName, dataEditIndex and
				// dataEditCol are filled from the name by refreshEditNames.
				WriteLiteral(@"         }, {
                        key: ""win"",
                        label: ""弹窗编辑""
                    }, {
                        key: ""row"",
                        label: ""行编辑""
                    }, {
                        key: ""cell"",
                        label: ""单元格编辑""
                    }, {
                        key: ""pcRowMobiWin"",
                        label: ""电脑端行编辑移动弹窗编辑""
                    }, {
                        key: ""pcCellMobiWin"",
                        label: ""电脑单元格编辑移动弹窗编辑""
                    }],
          formData:{
                        //数据类型 main 主数据 sub 子数据  list 列表数据  listedit 列表和编辑数据
                        dtype: ""main"",
                        //编辑类型  one 单条数据编辑  win 弹窗编辑  row 行编辑  cell 单元格编辑   pcRowMobiWin PC行编辑移动弹窗编辑  pcCellMobiWin PC单元格编辑移动弹窗编辑
                        edittype: ""one"",
                        dataWinShowName: """",
                        dataEditIndex: """",
                        dataEditCol: """",
                  ");

				// supportSearch, supportPaged and supportOrder hold 0 or 1 as numbers, since they
				// are bound to ElNumSelect controls, and showEcontent tests supportSearch > 0.
				// hasobj, haslist and hassub are also stored as 0/1 and reach the checkboxes only
				// through the hasobjmodel, haslistmodel and hassubmodel computed pairs. items is
				// the field list and jtables the join table list. tablerelaData is the working
				// copy used by the join relation dialog.
				WriteLiteral(@"      supportSearch: 0,
                        supportPaged: 0,
                        supportOrder: 0,
              type:""default"",
                        typepre: typepre,
              typedata:"""",
                        haslist:0,
                        hassub: 0,
                        entityname: """",
                        pyname: """",
                        alias: """",
                        note: """",
                        name: nameEdit,
             hasobj:hasobj,
             convertType:convertType,
              convertScript:convertScript,
             data:"""",
                        items: [],
                        jtables: []
          },
                    tablerelaDataColOptions:[],
                    tablerelaDialogVisible: false,
                    tablerelaData: {
                        refNo: """",
                        note: """",
                        keyType: 0,
                        relas: [],
                        svals: []
           ");

				// seniorData is the working copy for the advanced field dialog, filled by
				// doseniorData and written back by seniorDialogOk. allTableValues caches table or
				// entity metadata by table key and allDbValues caches table and view lists by
				// database key, so choosing the same table or database again reuses the earlier
				// response instead of requesting it. tableViewListOptions feeds both table
				// selects.
				WriteLiteral(@"         },
                    senioractiveTabName: ""id_senior_base"",
                    baseactiveTabName: ""id_base_info"",
                    seniorDialogVisible:false,
                       seniorData: {
                        refNo: """",
                            note:"""",
                        econtent: """",
                        keyType: 0,

                        itype: """",
                        pyname: """",
                        pytablename: """",
                       fullname: """",
                       notNull:false,
                        propType: """",
                        dataType: """",
                        alias: """",
                        l: 0,
                        p: 0,
                        s: 0,
         

                        relas: [],
                        svals: []
                       },
                    allTableValues: {},
                    allDbValues: {},
                    tableViewListOptions: [],
                    t");

				// typeData lists the data source kinds; only table and entity lead to metadata
				// loading in doformDataItemsRefresh. In mounted, a framed page first calls
				// hideFrameDiv and then frameReady with its popup id and window, and only when
				// editing replaces formData with the parent's object.
				WriteLiteral(@"ypeData: [{
                        key: ""default"",
                        label: ""默认""
                    }, {
                        key: ""entity"",
                        label: ""表实体""
                    }, {
                        key: ""table"",
                        label: ""物理表""
                    }, {
                        key: ""obj"",
                        label: ""对象""
                    }],
           convertTypeData: [{
               key:""default"",
               label:""默认""
           },{
               key:""custom"",
               label:""自定义""
           },{
               key:""all"",
               label:""全部""
           }],
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);

                    
                if(isCreate){

                }else{
                   that.formData= dataDefineE");

				// refreshTableViews runs whether or not the page is framed and after the possible
				// replacement, so the table list follows the typepre of a loaded definition rather
				// than the ViewData default. isMutiEdit is true for sub and listedit, isList for
				// list and listedit, so listedit satisfies both. alldataDefineOptions leaves out
				// the entry whose name equals formData.name, so a definition cannot pick itself as
				// sub data.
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
                    var that");

				// subcolsOptions returns the items of the first definition whose name matches
				// seniorData.refNo, or an empty array when none matches; it feeds the s columns of
				// the relas and svals tables. maincolsOptions is the current field list itself.
				// The model pairs turn stored numbers into checkbox booleans and back: hasobj 1
				// reads as true, and unchecking stores 0.
				WriteLiteral(@" = this;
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

				// typeKey is the fixed string passed to the script editor as typekey.
				// parametersList returns a function rather than an array so the template can call
				// parametersList('convertScript'); that function returns an empty array for every
				// key.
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
                }, 
                formDataItemsCanNotMoveUp : fun");

				// The move predicates return functions of row and index for the buttons' disabled
				// binding. With three items, up is disabled at index 0 and down at index 2, which
				// keeps the splice-based moves inside the array.
				WriteLiteral(@"ction () {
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
 ");

				// Decides, from the chosen data type, which of the form items fg_L, fg_P and fg_S
				// receive $s and which receive $h. VARCHAR and CHAR give $s to fg_L alone, NUMERIC
				// and DECIMAL give it to fg_P and fg_S, and every other value, listed or not,
				// gives $h to all three. The ids are those of the form items around the l, p and s
				// inputs in the advanced dialog.
				WriteLiteral(@"                   };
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
    ");

				// Same pattern for the property type: Inherit, Collection and VirtualObject give
				// $s to fg_RefNo_entity and $h to fg_RefNo_picklist, Reference, NameValues and
				// RefNameValues reverse the two, and any other value gives $h to both.
				WriteLiteral(@"                        break;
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
                            $h('fg_RefNo_");

				// fg_RefPropNo gets $s only for Collection. doformDataJtablesClear empties the
				// join list without touching items already merged from those tables.
				// findformDataJoinItemByName returns the first join row whose name equals the
				// argument, or null when none does or the list is empty.
				WriteLiteral(@"picklist');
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
             ");

				// Fetches metadata for a table or entity, choosing the cache key and request by
				// type. For type "table", typedata "orders" and typepre "db1", the key is
				// "orders__db1" and getDataByPyName gets pyname and dbsno; for any other type the
				// key is the typedata itself and getData gets it as id. Keying tables by name plus
				// database keeps the same table name in two databases apart.
				WriteLiteral(@"   getDatatabledata: function (formDatatype, formDatatypedata, formDatatypepre,callback) {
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

				// The response is stored under its key before the callback runs, so a callback
				// that looks up the same key again already finds it cached. refreshTableViews does
				// nothing while typepre is empty, leaving the previous options in place.
				// getAllTableAndViewsByDb follows the same cache-then-fetch pattern keyed by
				// database.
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

				// Unlike allTableValues, allDbValues stores objData.list rather than the whole
				// response, and the callback receives that list too, so cached and fresh calls
				// hand back the same shape. tablerelaDialogOk runs its checks in order and returns
				// at the first failure, which keeps the dialog open with the message shown.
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
                 ");

				// On success only note, name and relas go back to the join row. dotablerelaData
				// keeps the row and index, copies note and name, and takes relas by reference, so
				// rows added or removed in the dialog act on row.relas at once. The joined table's
				// columns are fetched as type "table" under the form's typepre before the dialog
				// opens.
				WriteLiteral(@"       return;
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
    ");

				// The dialog becomes visible only inside the callback, so the s select already has
				// tablerelaDataColOptions when it appears. The delete, up and down handlers splice
				// formData.jtables in place; up on index 1 of [a, b, c] removes b and inserts it
				// at 0, giving [b, a, c].
				WriteLiteral(@"                    that.tablerelaDialogVisible = true;
                    });
                    
                },
                doformDataJtablesDelete: function (row, index) {
                    var that = this;
                    that.formData.jtables.splice(index, 1);
                },
                doformDataJtablesUp: function (row, index) {
                    var that = this;
                    var deleteArray = that.formData.jtables.splice(index, 1);
                    that.formData.jtables.splice(index - 1, 0, deleteArray[0]);

                },
                doformDataJtablesDown: function (row, index) {
                    var that = this;
                    var deleteArray = that.formData.jtables.splice(index, 1);
                    that.formData.jtables.splice(index + 1, 0, deleteArray[0]);
                },

                setJtablesDirty: function (row, index) {
                    var that = this;


                }
                ,
           ");

				// A new join row starts with empty name, note, alias and relas;
				// setJtablesNameChanged fills alias and note once a table is picked.
				// checkSaveformDataJtables needs at least one row and reports the first row,
				// counted from 1, whose name or content is empty.
				WriteLiteral(@"     newformDataJtables: function () {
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
  ");

				// doJoinRelasDelete splices tablerelaData.relas, which after dotablerelaData is
				// the same array as the join row's relas. newJoinRelasItem gives an m and s pair
				// of empty strings, which checkSaveJoinRelass rejects until both are chosen.
				WriteLiteral(@"                              return false;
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
              ");

				// Unlike the field and join checks, an empty or missing relas list passes; only
				// rows that exist must have both m and s, and the message names the first failing
				// row counted from 1.
				WriteLiteral(@"  checkSaveJoinRelass: function () {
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
                    th");

				// doformDataItemsClear drops all fields. refreshJoinTables fetches each named join
				// row's table and merges its columns with isJoinTable true; rows without a name
				// are skipped. The loop uses let, so each callback sees its own row even when
				// responses arrive later; with var they would all see the last row.
				WriteLiteral(@"at.tablerelaData.relas.push(newItem);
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
                        va");

				// Each column record is read by numeric string keys: "8" feeds pyname, "2" the
				// alias, "1" the name, "3" the data type, "4" to "6" l, p and s, "9" the key type,
				// "10" the property type, "11" the null flag and "12" refNo. The label is the
				// alias when set and the name otherwise, and the field name is the name passed
				// through zmutil.firstLower. pytablename starts as the form's pyname.
				WriteLiteral(@"r CustomName = col[""8""];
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
 ");

				// For a join table the row's own table name becomes pytablename instead. A
				// Collection property becomes an Array item with content "[]" whatever its data
				// type. Otherwise INT, BIGINT, NUMERIC and DECIMAL become Number items with
				// content "0"; these contents are JavaScript source text rather than values.
				WriteLiteral(@"                           pytablename = rowData.name;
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
                            ");

				// BOOL becomes a Boolean item with content "false", DATE and DATETIME become
				// String items with content "null", and every other type becomes a String item
				// whose content is the two characters ''. A VARCHAR column therefore yields type
				// String and content ''. Because no branch leaves content empty, generated items
				// pass checkSaveformDataItems.
				WriteLiteral(@"}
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
                                    PropType, DataType, l,");

				// ValueText, NameValues and RefNameValues also get a second String item with a
				// Text suffix, so a field status adds statusText, labelled with the label plus
				// Text. That call passes only six arguments, so itype, the table and column names,
				// property and data types, l, p, s and refNo come out undefined and notNull works
				// out false. doformDataItemsRefresh acts only for types table and entity; it
				// merges the main table first and only then starts the join refreshes, so main
				// columns claim their names before any join column is checked for a clash.
				WriteLiteral(@" p, s, CanNull, RefNo, itype, pytablename, CustomName);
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
          ");

				// Merges fetched columns into formData.items by name. A new name is appended at
				// the end, and its fullname is built from the current form name. When a main-table
				// column's name already exists, the column is dropped, so existing items keep
				// their order and any hand edits. When the name exists and the branch below
				// applies, the row alias is appended until the name is free. For example, "id"
				// with alias "o" becomes "ido", then "idoo" if that is taken too. A name that
				// this join row added on an earlier refresh is not added again.
				WriteLiteral(@"      });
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
                                    if (isJoinTable && rowData.alias && existName.pytablename != row");

				// The while loop stops either when the suffixed name is free or when the item
				// found belongs to this same join table. refreshFullName rebuilds fullname for
				// every item from the current formData.name with zmutil.dataFieldNameGen.
				WriteLiteral(@"Data.name) {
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
                    var objname = that");

				// Runs on blur of the name input, so fullnames follow a rename; merged items
				// already got a fullname as they were added. addformDataItem starts from
				// newformDataItems so any field it does not set keeps that default, sets the rest
				// from its positional arguments, appends the item to the given colums list and
				// returns it; the item reaches formData.items only through refreshDataByDbs.
				WriteLiteral(@".formData.name;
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
            ");

				// notNull is 1*CanNull < 1, so a null flag of "0" or 0 gives true and "1" gives
				// false. This getDataBytypedata builds the key and request from formData the same
				// way getDatatabledata does from its arguments and shares the allTableValues
				// cache, so with type table the form's own table is reused when the same table is
				// later joined under the same database.
				WriteLiteral(@"        newItem.p = p;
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
                if (callback) ");

				// seniorDialogOk checks relas and then svals with the m and s rules and returns at
				// the first failure, leaving the dialog open.
				WriteLiteral(@"{
                    callback(that.allTableValues[tableKey]);
                }
            }
            else {

                zmutil.getJson(""SysSetTable"", funname, querys, function (objData) {
                    that.allTableValues[tableKey] = objData;
                    if (callback) {
                        callback(objData);
                    }

                });
            }

        },
                seniorDialogOk: function (e) {
                    var that = this;
                    if (!that.checkSaveRelass()) { 
                        return;
                    }
                    if (!that.checkSaveSvalss()) {
                        return;
                    }
                    that.seniorData.row.note = that.seniorData.note;
                    that.seniorData.row.econtent = that.seniorData.econtent;
                    
                    that.seniorData.row.refNo = that.seniorData.refNo;
                    that.seniorData.row.keyType = that.");

				// Every field the dialog edits is written back onto the stored row here; a field
				// added to seniorData and the dialog must also be copied in doseniorData and in
				// this list, or its edits never reach the row. Closing with the cancel button
				// skips this copy.
				WriteLiteral(@"seniorData.keyType;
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
                doseniorData: function (row, index) ");

				// doseniorData remembers the row and its index, then copies the row's values into
				// seniorData. Scalar values are copies, so cancelling leaves them as they were on
				// the row, while relas and svals are assigned by reference, so rows added or
				// removed in those tables change the stored row immediately.
				WriteLiteral(@"{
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
                    t");

				// PropTypeChanged and DataTypeChanged run before the dialog opens because
				// otherwise they run only when a select changes, and the shown inputs would still
				// match the previously opened row. The item delete, up and down handlers splice
				// formData.items in place, as the join list handlers do.
				WriteLiteral(@"hat.seniorData.svals = row.svals;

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
               
                setRowDirty: function (row, index");

				// These defaults are the base of both hand-added and generated items. notNull
				// starts false and keyType, isSearch, l, p and s start at 0; content starts empty,
				// so a hand-added item fails checkSaveformDataItems until a content value is
				// typed.
				WriteLiteral(@") {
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
                        ");

				// checkSaveformDataItems needs at least one item and reports the first, counted
				// from 1, whose name or content is empty; with [{name:"id", content:"0"},
				// {name:"", content:"''"}] it reports row 2.
				WriteLiteral(@"s: 0,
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
                      that.$me");

				// doformDataItemsAdd appends a default item at the end. setJtablesNameChanged
				// fetches the picked table, then sets the row's alias through genJoinTableAlias
				// and its note from the metadata's Alias, so choosing another table replaces both.
				// genArrayAlias gathers the aliases in use: the form's alias when set, then each
				// other join row's alias.
				WriteLiteral(@"ssage(""表格中最少要有一条数据"");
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
                    var t");

				// The row at joinIndex is left out, so re-picking a table for the same row does
				// not count its own old alias as taken. With form alias "o" and joins aliased "c"
				// and "p", asking for index 1 returns ["o", "c"].
				WriteLiteral(@"hat = this;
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
      ");

				// genJoinTableAlias first tries the table's first letter, then adds the first
				// letter of each later underscore-separated part, then appends counters. For
				// "order_item" with "o" in use, "o" fails and "oi" is returned. Counters
				// accumulate on the last candidate: for "orders" with "o" and "o1" in use, the
				// tries run "o1", then "o12", which is returned. If no candidate up to the counter
				// 999 is free, the last one is returned unchecked.
				WriteLiteral(@"              if (arrayAlias.indexOf(alias) < 0) {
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
                   ");

				// refreshEditNames derives the three edit names from the name, so order gives
				// orderVisiable, orderEditIndex and orderEditCol; with an empty name it leaves
				// them unchanged. dtypeChanged and edittypeChanged call it, as do the table and
				// entity handlers, so the names follow the definition's name and overwrite
				// anything typed into those inputs.
				WriteLiteral(@" var that = this;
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
      ");

				// refreshNameByEntityname sets the definition's name to the entity name, replacing
				// any name typed earlier. typepreChanged reloads the table and view options for
				// the new database. tableChanged fetches the chosen table's metadata, sets
				// entityname from Name through zmutil.firstLower, copies it into name, and takes
				// pyname from CustomName and note from Alias; refreshEditNames comes last so the
				// derived names use the new name.
				WriteLiteral(@"               that.formData.name = that.formData.entityname;           
                },
                //数据库变化
                typepreChanged: function (e) {
                    var that = this;
                    console.log(e);
                    that.refreshTableViews();
                },
       tableChanged: function(e) {
           var that = this;
           console.log(e);
           that.getDataBytypedata(function (rdata) {
                        console.log(rdata);

                        that.formData.entityname = zmutil.firstLower(rdata.Name);
                       that.refreshNameByEntityname();
                        that.formData.pyname = rdata.CustomName;
                        that.formData.note = rdata.Alias;
                          that.refreshEditNames();
           });
        },
        entityChanged: function (e) {
                    var that = this;
                    console.log(e);
                    that.getDataBytypedata(function (rdata) {
");

				// entityChanged does the same for an entity; the request differs only through the
				// key and query getDataBytypedata builds from the type. checkSave returns true, so
				// saveIsOkInner posts {result: "ok", data: formData} to the parent through
				// frameReturnData with the popup id and reports true.
				WriteLiteral(@"                        console.log(rdata);
                        that.formData.entityname = zmutil.firstLower(rdata.Name);
                        that.refreshNameByEntityname();
                        that.formData.pyname = rdata.CustomName;
                        that.formData.note = rdata.Alias;
                          that.refreshEditNames();
                    });
        },
        checkSave: function() {
            //that.$message(""没有选中的图标！"");
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
                doSvalsDelete: function (row, index) {
                    var that = this;
                    that.seniorData.sv");

				// doSvalsDelete and doSvalsAdd act on seniorData.svals, which is the open row's
				// own array. checkSaveSvalss lets an empty list through and, like the relation
				// check, reports the first row counted from 1 whose m or s is empty.
				WriteLiteral(@"als.splice(index, 1);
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
                                retur");

				// doRelasDelete and doRelasAdd work on seniorData.relas in the same way, and
				// newRelasItem starts each pair empty so checkSaveRelass rejects it until both
				// selects are set.
				WriteLiteral(@"n false;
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
     ");

				// window.saveIsOk exposes the save to code outside the Vue instance by delegating
				// to myVue.saveIsOkInner, so its true or false result reaches the caller.
				WriteLiteral(@"                   for (var condition of that.seniorData.relas) {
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
<style type=""");

				// Style for elements with the icons_container class: children lie in a row and
				// wrap onto further rows.
				WriteLiteral(@"text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }

</style>
");
				return;
			});

			// Body markup: one form bound to formData with three tabs (basic, join tables,
			// fields), then the advanced field dialog and the join relation dialog. The data type
			// select calls dtypeChanged, and the edit type select is hidden while dtype is list.
			WriteLiteral(@"


<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">

        <el-tabs class=""zm-nav-tabs"" v-model=""baseactiveTabName"">
            <el-tab-pane name=""id_base_info"" label=""基本"">
        <el-form-item class=""form-group"" label=""数据类型"" prop=""dtype"">
            <el-select v-model='formData.dtype' v-on:change=""dtypeChanged"" class=""zm-form-select-control"">
                <el-option v-for=""item in dtypeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
            </el-select>
        </el-form-item>
        <el-form-item class=""form-group"" label=""编辑类型"" v-on:change=""edittypeChanged"" v-if=""formData.dtype!='list'"" prop=""edittype"">
            <el-select v-model='formData.edittype' class=""zm-form-select-control"">
                <el-option v-for=""item in edittypeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
            </el-select>
        </el-form-item>

        <el-form-it");

			// The data source type select decides which source inputs show: the entity select for
			// entity, the database and table selects for table.
			WriteLiteral(@"em class=""form-group"" label=""数据源类型"" prop=""type"">
            <el-select v-model='formData.type' class=""zm-form-select-control"">
                <el-option v-for=""item in typeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
            </el-select>
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.type=='entity'"" label=""表实体"" prop=""TableSNOtypedata"">
            ");

			// Server-built select over the PlAllEntitys table, bound to formData.typedata and
			// calling entityChanged; the cast to string[,] throws if ViewData holds another type
			// there.
			Write(Html.ElSelect("id_TableSNOtypedata", (string[,])ViewData["PlAllEntitys"], "formData.typedata", null, "entityChanged", false, ""));

			WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.type=='table'\" label=\"");

			// Database label text from Lang.GetString with the culture tag.
			Write(Lang.GetString(cultureTag, "_Database"));

			WriteLiteral("\" prop=\"typepre\">\r\n            ");

			// Database select over PlAllDatabases, bound to formData.typepre, calling
			// typepreChanged, which reloads the table list.
			Write(Html.ElSelect("id_typepre", (string[,])ViewData["PlAllDatabases"], "formData.typepre", null, "typepreChanged", false, ""));

			// The table select lists tableViewListOptions by value and content and calls
			// tableChanged, which can overwrite name, note, entityname, pyname and the edit names.
			// Leaving the name input runs onNameBlur so each field's fullname follows the new
			// name. entityname is read-only because tableChanged and entityChanged fill it.
			WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.type=='table'"" label=""表/视图"" prop=""tabletypedata"">
            <el-select v-model='formData.typedata' v-on:change=""tableChanged"" class=""zm-form-select-control"">
                <el-option v-for=""item in tableViewListOptions"" :value=""item.value"" :key=""item.value"" :label=""item.content""></el-option>
            </el-select>
        </el-form-item>
        <el-form-item class=""form-group"" label=""名称"" prop=""name"">
            <el-input v-model=""formData.name"" id=""id_Name"" v-on:blur=""onNameBlur"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" label=""显示名"" prop=""note"">
            <el-input v-model=""formData.note"" id=""id_note"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
       
  
        <el-form-item class=""form-group"" label=""表实体名称"" prop=""entityname"">
            <el-input v-model=""formData.entityname"" id=""id_entityname"" type=""text"" :di");

			// pyname is likewise filled from metadata only. The window name shows for sub and
			// listedit; the edit row name also needs a row or cell edit type, and the edit column
			// name needs a cell type.
			WriteLiteral(@"sabled=""true"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" label=""物理表名称"" prop=""pyname"">
                    <el-input v-model=""formData.pyname"" id=""id_pyname"" type=""text"" :disabled=""true""  class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" label=""窗口显示名称"" v-if=""isMutiEdit"" prop=""dataWinShowName"">
            <el-input v-model=""formData.dataWinShowName"" id=""id_dataWinShowName""  type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" label=""编辑行名称"" v-if=""isMutiEdit&&(formData.edittype=='row'||formData.edittype=='pcRowMobiWin'||formData.edittype=='cell'||formData.edittype=='pcCellMobiWin')"" prop=""dataEditIndex"">
            <el-input v-model=""formData.dataEditIndex"" id=""id_dataEditIndex"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" label=""编辑列名称"" v-if=""isMutiEdit&&(formData.edittype=='cell");

			// The search, paging and order switches appear only for list and listedit.
			WriteLiteral("'||formData.edittype=='pcCellMobiWin')\" prop=\"dataEditCol\">\r\n            <el-input v-model=\"formData.dataEditCol\" id=\"id_dataEditCol\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用搜索\" v-if=\"isList\" prop=\"supportSearch\">\r\n            ");

			// Sys_YesNo numeric selects; the stored numbers are what showEcontent and the
			// searchable column test with > 0.
			Write(Html.ElNumSelect("id_supportSearch", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.supportSearch", null, null, ""));

			WriteLiteral("\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用分页\" v-if=\"isList\" prop=\"supportPaged\">\r\n            ");

			Write(Html.ElNumSelect("id_supportPaged", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.supportPaged", null, null, ""));

			WriteLiteral("\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用排序\" v-if=\"isList\" prop=\"supportOrder\">\r\n            ");

			Write(Html.ElNumSelect("id_supportOrder", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.supportOrder", null, null, ""));

			// The convert type select and the convert script editor, which receives
			// parametersList('convertScript') and typeKey. The next tab holds the join tables,
			// shown when the source type is table.
			WriteLiteral(@"
        </el-form-item>

                <el-form-item class=""form-group"" label=""数据转换类型"" v-if=""notSupportFieldShow"" prop=""convertType"">
  <el-select  v-model='formData.convertType'   class=""zm-form-select-control"">
       <el-option v-for=""item in convertTypeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""数据转换脚本"" prop=""convertScript"">
            <flow-js-editor sname=""数据转换脚本"" id='id_convertScript' v-model=""formData.convertScript"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('convertScript')"" v-bind:typekey=""typeKey"" subkey=""convertScript""></flow-js-editor>
</el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_base_relas"" v-if=""notSupportFieldShow"" label=""关联表"">
                <el-form-item class=""form-group"" label-width=""0"" v-show=""formData.type=='table'"" prop=""AppScriptformDataJtables"">
          ");

			// Join table list: picking a table in a row runs setJtablesNameChanged with that row
			// and index, which fills alias and note.
			WriteLiteral(@"          <div class=""condition_div"">
                        <div class=""title-label""><span>关联表：</span></div>
                        <el-table :data=""formData.jtables"" style=""width:100%"">
                            <el-table-column label=""表/视图"">
                                <template v-slot=""scope"">
                                    <el-select v-model=""scope.row['name']"" v-on:change=""setJtablesNameChanged(scope.row,scope.$index)"" size='mini' class=""zm-form-select-control"">
                                        <el-option v-for=""item in tableViewListOptions"" :value=""item.value"" :key=""item.value"" :label=""item.content""></el-option>
                                    </el-select>
                                </template>
                            </el-table-column>
                            <el-table-column label=""描述"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['note']"" maxlength=""300""
                   ");

			// The alias typed here is what genArrayAlias reads when other rows pick tables, and
			// what refreshDataByDbs appends when a join column's name clashes.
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

			// The header button adds a join row; each row can open the relation dialog, be
			// deleted, or move up or down, with the moves disabled at the ends by the predicates.
			WriteLiteral(@"                                       header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doformDataJtablesAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""dotablerelaData(scope.row,scope.$index)"">关联设置</el-button>
                                    <el-button type=""text"" v-on:click=""doformDataJtablesDelete(scope.row,scope.$index)"">删除</el-button>
                                    <el-button type=""text"" :disabled=""formDataJtablesCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doformDataJtablesUp(scope.row,scope.$index)"">上移</el-button>
                                    <el-button type=""text"" :disabled=""formDataJtablesCanNotMoveDown(scope.row,scope.$index)"" v-on:clic");

			// The fields tab: three checkboxes bound to the 0/1 model pairs, then the refresh
			// button, which merges fields from metadata, and the clear button.
			WriteLiteral(@"k=""doformDataJtablesDown(scope.row,scope.$index)"">下移</el-button>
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

			// Field list table; note, name, type and content are edited in place on each row.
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

			// The searchable column appears only when the list can be searched.
			WriteLiteral("                                         placeholder='请输入内部值'\r\n                                              v-on:input=\"setRowDirty(scope.row,scope.$index)\"\r\n                                              size=\"mini\" />\r\n                                </template>\r\n                            </el-table-column>\r\n\r\n                            <el-table-column v-if=\"isList&&formData.supportSearch>0\" label=\"可搜索\">\r\n                                <template v-slot=\"scope\">\r\n                                    ");

			// Numeric yes/no select per row, with an empty id, bound to that row's isSearch.
			Write(Html.ElNumSelect("", QuanoTec.Util.PickListUtil.Sys_YesNo, "scope.row['isSearch']", null, "setRowDirty(scope.row,scope.$index)", " size=\"mini\" "));

			// The advanced button runs doseniorData on that row; the others delete it or move it,
			// with moves disabled at the ends.
			WriteLiteral(@"
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template slot=""header"" slot-scope=""scope"">
                                    <el-button v-on:click=""doformDataItemsAdd"" type=""text"" size=""small"">添加</el-button>
                                </template>
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doseniorData(scope.row,scope.$index)"">高级</el-button>
                                    <el-button type=""text"" v-on:click=""doformDataItemsDelete(scope.row,scope.$index)"">删除</el-button>
                                    <el-button type=""text""");

			// Advanced field dialog, shown through seniorDialogVisible and bound to seniorData
			// rather than the row, so scalar edits reach the row only through seniorDialogOk.
			WriteLiteral(@" :disabled=""formDataItemsCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doformDataItemsUp(scope.row,scope.$index)"">上移</el-button>
                                    <el-button type=""text"" :disabled=""formDataItemsCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doformDataItemsDown(scope.row,scope.$index)"">下移</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>

            </el-tab-pane>

        </el-tabs>
 </el-form>
    
    </div>

<el-dialog title=""高级设置""
           :visible.sync=""seniorDialogVisible""
           width=""80%""
           center>
    <el-form ref=""seniorData"" :model=""seniorData"" label-width=""120px"" class=""zm-form"">
        <el-tabs class=""zm-nav-tabs"" v-model=""senioractiveTabName"">
            <el-tab-pane name=""id_senior_base"" label=""基本"">
        <el-form-item class=""form-group"" label=""名称"" prop=""note"">
                  ");

			// The end search value field shows only for a searchable list.
			WriteLiteral(@"  <el-input v-model=""seniorData.note"" id=""id_note"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

                <el-form-item class=""form-group"" v-if=""showEcontent"" label=""搜索结束值"" prop=""econtent"">
                    <el-input v-model=""seniorData.econtent"" id=""id_econtent"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" label=""主键"" prop=""KeyType"">
                    ");

			// Key type select over Sys_TableKeyType.
			Write(Html.ElNumSelect("id_KeyType", QuanoTec.Util.PickListUtil.Sys_TableKeyType, "seniorData.keyType", null, null, ""));

			WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"属性类型\" prop=\"propType\">\r\n                    ");

			// Property type select; a change runs PropTypeChanged.
			Write(Html.ElSelect("id_PropType", QuanoTec.Util.PickListUtil.EntityPropType, "seniorData.propType", "", "PropTypeChanged", false, ""));

			// The dictionary item starts with display:none, so it stays out of view until
			// PropTypeChanged picks a Reference-style type.
			WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_RefNo_picklist\" style=\"display:none;\" label=\"关联字典\" prop=\"refNo\">\r\n                    ");

			// Dictionary select over PlAllPickLists bound to seniorData.refNo; the sub data select
			// further down binds the same refNo, so choosing in one changes the other and what
			// subcolsOptions offers.
			Write(Html.ElSelectFilterClear("id_RefNo_picklist", (string[,])ViewData["PlAllPickLists"], "seniorData.refNo", null, null, false, ""));

			WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"");

			Write(Lang.GetString(cultureTag, "_Data_Type"));

			WriteLiteral("\" prop=\"dataType\">\r\n\r\n                    ");

			// Data type select; a change runs DataTypeChanged.
			Write(Html.ElSelect("id_DataType", QuanoTec.Util.PickListUtil.Sys_DataType, "seniorData.dataType", "", "DataTypeChanged", false, ""));

			WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_L\" label=\"");

			// Form item fg_L with a localized label, one of the three ids DataTypeChanged targets
			// along with fg_P and fg_S below.
			Write(Lang.GetString(cultureTag, "_Length"));

			WriteLiteral("\" prop=\"l\">\r\n\r\n                    <el-input v-model=\"seniorData.l\" id=\"id_L\" type=\"text\" class=\"zm-form-input-control\" />\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_P\" label=\"");

			Write(Lang.GetString(cultureTag, "_Precision"));

			WriteLiteral("\" prop=\"p\">\r\n\r\n                    <el-input v-model=\"seniorData.p\" id=\"id_P\" type=\"text\" class=\"zm-form-input-control\" />\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" id=\"fg_S\" label=\"");

			Write(Lang.GetString(cultureTag, "_Scale"));

			// The sub data select lists other definitions by name; its value picks the items
			// subcolsOptions offers in the relas and svals tables.
			WriteLiteral(@""" prop=""s"">
                    <el-input v-model=""seniorData.s"" id=""id_S"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" label=""不为空"" prop=""notNull"">
                    <el-checkbox v-model=""seniorData.notNull"" id=""id_notNull"" type=""text"" class=""zm-form-input-control"">是</el-checkbox>
                </el-form-item>
                <el-form-item class=""form-group"" label=""子数据"" prop=""type"">
                <el-select v-model='seniorData.refNo' class=""zm-form-select-control"">
                <el-option v-for=""item in alldataDefineOptions"" :value=""item.name"" :key=""item.name"" :label=""item.name""></el-option>
            </el-select>
        </el-form-item>
                <el-form-item class=""form-group"" label=""全名"" prop=""fullname"">
                    <el-input v-model=""seniorData.fullname"" id=""id_fullname"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-");

			// Table and column names are read-only here; itype is chosen from the same typeData
			// list as the form's source type.
			WriteLiteral(@"item class=""form-group"" label=""表名"" prop=""pytablename"">
                    <el-input v-model=""seniorData.pytablename"" id=""id_pytablename"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" label=""列名"" prop=""pyname"">
                    <el-input v-model=""seniorData.pyname"" id=""id_pyname"" :disabled=""true"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" label=""字段类型"" prop=""itype"">
                    <el-select v-model='seniorData.itype' class=""zm-form-select-control"">
                        <el-option v-for=""item in typeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                    </el-select>
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_senior_relas"" label=""关联信息"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""AppScriptRelass"">
");

			// relas rows pick m from the current form's field names and s from the sub
			// definition's field names.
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

			// svals rows use the same two option lists as relas.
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

			// Cancel only hides the dialog, so the row keeps its scalar values; OK runs
			// seniorDialogOk.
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

			// Join relation dialog: m is chosen from the form fields' pyname values.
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

			// s is chosen from the joined table's column records by their "8" entry, the same
			// entry refreshColumnList stores as pyname.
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

			// Cancel only closes the dialog; OK runs tablerelaDialogOk.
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

	}
}
