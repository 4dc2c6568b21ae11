/*
 * Renders the add, edit and detail page for one pick list record and embeds the Vue script that
 * drives it in the browser. ExecuteAsync reads the edit type, record id and load type from
 * ViewData, sets the title, menu key and layout, and fills the "Scripts" section with shared
 * partials and a Vue instance built by ManageVue(PackageCommon({...})). It then writes the form
 * markup, whose bindings, v-if conditions and click handlers name that instance's data, computed
 * properties and methods, so a name changed on one side must change on the other. In the browser,
 * the mounted hook loads the record from the parent frame, from the server, or from defaults.
 * Saving runs through doSaveCore, which either posts with zmutil.doSave or hands the data to a
 * parent-frame callback through window.saveIsOkAsyn.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Threading.Tasks;
using QuanoTec.Sys;
using QuanoTec.Toolkit;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// View with an object model that builds its whole output through the WriteLiteral, Write and
    /// PartialView calls in ExecuteAsync, in the order they run, so moving a call moves its HTML.
    /// </summary>
    public class PickList_PickListEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Server-side output only fixes the initial state. Everything after mounted happens in the
        /// browser, against the emitted script and markup.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Null when the entry is missing or is not a string. The script turns null or empty
            // into "add", but the button conditions below compare the raw value, so null counts as
            // neither "detail" nor "add" there.
            String edtype = ViewData["edtype"] as String;
            // Becomes billId in the script. It is sent as the id for reference queries and record
            // loads, and copied into SNO on save and into PickListSNO on new constant rows.
            String id=ViewData["id"] as String;
            // Decides how an edit in a frame gets its data: "framedb" forces a full server load.
            // When empty, the script receives "db".
            String loadtype = ViewData["loadtype"] as String;
            // The page title comes from the edit type, through the helper, combined with the fixed
            // label passed here.
            ViewData["Title"] =Html.MakeTitleByEditType(edtype,"字典列表");
            ViewData["MenuKey"] = "PickList"; //加入父级菜单 方便定位


            // A relative layout path, resolved from this view's folder. The layout decides where
            // the "Scripts" section is placed.
            Layout = "../Shared/_Manage.cshtml";
            // Passed to every Lang.GetString call below, both in validation messages inside the
            // script and in form labels.
            string CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");
            // The section body is emitted wherever the layout renders "Scripts". The partials go
            // out first, in this order, and the inline script with the Vue instance comes after
            // them.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n   \r\n    ");
                //公共 脚本编辑器
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                //公共 流程编辑器
                PartialView(new Shared_FlowEditor());
                WriteLiteral("\r\n    ");
                //公共 类扩展编辑器
                PartialView(new Shared_ClassEditor());
                WriteLiteral("\r\n    ");
                //公共 相关信息
                PartialView(new Shared_PackageCommonScript());
                WriteLiteral("\r\n    ");
                // A further shared partial, written between the other partials and the inline
                // script.
                PartialView(new Shared_NamePackageEditor());
                WriteLiteral("\r\n    ");
                // The last partial before the inline style block and script.
                PartialView(new Shared_RawCodeEditor());
                // The database value is placed inside a double-quoted script string. It becomes
                // the dbsno data field and the default DbSno of a new record.
                WriteLiteral("\r\n\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\n        var dbsno = \"");
                Write(ViewData["dbsno"]);
                // Written without quotes, so it has to render as a number. isInIframe evaluates 1
                // * popupID > 0: for example, 3 switches on frame mode and 0 leaves the page
                // standalone.
                WriteLiteral("\";\r\n        var myVue=ManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n                    popupID: ");
                Write(ViewData["popupID"]);
                WriteLiteral(",\r\n                    loadtype: \"");
                // An empty or missing load type is sent as "db". Only "framedb" is tested later.
                Write(string.IsNullOrEmpty(loadtype) ? "db" : loadtype);
                WriteLiteral("\",\r\n\t\t\t edtype:\"");
                // Defaults to "add". mounted treats every other value as an existing record, and
                // the save callback uses it to choose between reloading the page and returning to
                // the previous one.
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n         billId:\"");
                // A missing id becomes an empty string, so new records are saved with an empty
                // SNO.
                Write(string.IsNullOrEmpty(id) ? "" : id);
                // The rest of data: activeTabName opens the "id_base" tab, formData starts empty
                // until mounted fills it, and seniorData holds the working copy for the per-row
                // colour dialog. In formRules, Name is required, checked by keyStrValidator and
                // limited to 50 characters; ValueColumnEnable must pass intValidator; IconUrl is
                // limited to 100 characters, and its message is completed by the localized text
                // written next.
                WriteLiteral("""
",
         preId:"id_",
                    activeTabName: "id_base",

                    dbsno: dbsno,
         tableCols:[],
                    allSysPicklist:[],
		 formData:{},
                    seniorDialogVisible: false,
                    seniorData: {
                        Color: "",
                        BackgroundColor: "",
                        Remark: ""
                    },

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'代码不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'代码长度不能大于50' }],
					ValueColumnEnable:[{ trigger: 'blur', validator:zmutil.intValidator}],
					IconUrl:[{ trigger: 'blur', max:100, message:'
""");
                // The localized icon-url label goes into the middle of a single-quoted script
                // string, so the message reads as that label followed by the fixed length text.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Icon_Url"));
                // Remark is limited to 1800 characters, and Alias is required with a limit of 25,
                // again with a localized label in front of the message.
                WriteLiteral("""
 长度不能大于100' }],
					Remark:[{ trigger: 'blur', max:1800, message:'名称长度不能大于1800' }],
                   Alias:[{ required: true, trigger: 'blur', message:'别名(标题)不能为空' },
                   { trigger: 'blur', max:25, message:'
""");
                // The localized alias label is written into the Alias length message in the same
                // way.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Alias"));
                // typeKey "SysPickList" is the key passed to zmutil for loading, saving and
                // reference queries, and to the script editors. allTableValues caches column data
                // by the key "MainTable__DbSno", and allDbValues caches table and view lists by
                // database, so each combination is fetched once per page. parametersLoadListScript
                // declares the four parameters, conditions, sorter, retMsg and pager, that the
                // list-query script editor receives. The two other parameter arrays are empty.
                WriteLiteral("""
 长度不能大于25' }
                   ]},
                    typeKey: "SysPickList",
                    allTableValues: {},
                    allDbValues: {},
                    tableViewListOptions: [],
                    pyColumns: [],
                    parametersLoadListScript: [{
                        name: "conditions",
                        type: "ZmQueryConditionList"
                    }, {
                        name: "sorter",
                        type: "ZmSorter"
                    }
                        , {
                        name: "retMsg",
                        type: "ZmPageData<ZmHash>"
                    }
                        ,
                    {
                        name: "pager",
                        type: "ZmPager"
                    }
                    ],
                    parametersFilterScript: [],

                    parametersLoadOneScript: []



    }

  },


						mounted(){
							

		var that=this;


                if (that.isInIframe) {
                    //隐藏框架的上 左 下
                    that.hideFrameDiv();
                    window.parent.frameReady(that.popupID, window);
                    that.allSysPicklist = window.parent._allSysPicklist;
                }
			
            if(that.edtype!="add"){
                    if (that.isInIframe) {
                        var obj = window.parent._picklistEditData;
                        console.log("isInIframe");
                        console.log(obj);
                        that.formData = obj;
                        if (that.loadtype == "framedb") { 
                            //普通页面的修改状态 这个时候并没有数据进来
                            that.fillData(that.billId, false);
                        }
                        else if (obj.HasLoadSubData < 1 && obj.PickListType == "Static") {
                            that.fillData(that.billId,true);
                        }
                        else {

                            that.setCtrStatus();
                        }
                       
                    } else {
                        that.fillData(that.billId,false);
                    }
            }
			else{
                 
                this.formData = that.setPackageDataCommon({
		"Name": "",
		"PickListType": "Static",
		"TableSNO": "",
		"IconColumnSNO": "",
		"TextColumnSNO": "",
		"ValueColumnEnable": true,
		"ValueColumnSNO": "",
		"MultiLevelEnable": false,
		"ParentColumnSNO": "",
		"IconUrl": "",
                        "ColorType": 0,
                        "ViewType": "none",
                        "ExtTextColumnType": "none",
                        "ExtTextColumnSnoOne": '',
                        "ExtTextColumnNameOne": '',
                        "ExtTextColumnSnoTwo": '',
                        "ExtTextColumnNameTwo": '',
                        "ExtTextColumnSplitType": "whiteSpace",
                        "ForeignColumnSno": '',
                        "HasParent": 0,
                        "ParentSno": '',
                        "DbSno": that.dbsno,
                        "MainTable": '',
                        "ReserveText": '',
                        "ReserveString": '',
                        "DynamicType": "Table",
                        "LoadAllType": 0,
                        "PageNamePackage": '',
                        "ValueColumnName": 'value',
                        "TextColumnName": 'name',
                        "IconColumnName": '',
                        "ForeignColumnName": '',
                        "ControllerScript": '',
                        "FilterScript": '',
                        "LoadOneScript": '',
                        "LoadListScript": '',
                        "ReserveScript": '',
                        "ParentColumnName": '',
                        "ParentColumnType": "VARCHAR",
                        "ForeignColumnType": "VARCHAR",
                        "NamePackage": '',
                        "NativeScript": "",
         "Alias": "",
		"Acv": true,
                    PickListConsts: [],
		"Remark": ""
                    });
                    if (that.isInIframe) {
                        var obj = window.parent._picklistEditData;
                        console.log("isInIframe");
                        console.log(obj);
                        if (obj) {
                            if (obj.PickListType) {
                                that.formData.PickListType = obj.PickListType;
                            }
                             if (obj.Name) {
                                that.formData.Name = obj.Name;
                            }
                            if (obj.Alias ){
                                that.formData.Alias = obj.Alias;
                            }
                            if (that.formData.PickListType == "Static") {

                                if (obj.PickListConsts && obj.PickListConsts.length > 0) {
                                    that.formData.PickListConsts = obj.PickListConsts;
                                }
                            }
                        }

                    }
				that.setCtrStatus();
			}




			




						}
						,
				   computed: {
                isInIframe: function () {
                    var that = this;
                    return (1 * that.popupID) > 0;
                },
                pickListConstList: function () {
                    var that = this;
                           if (that.formData.PickListConsts) {

                         
                    var filterlist = that.formData.PickListConsts.filter(function (item) {
                               return item.ChangeType != "delete";
                           });
                           return filterlist.sort(function (a, b) {
                               return a.RNO - b.RNO;
                           });
                    }
                           return [];
                },
      isTypeTable:function() {
        var that=this;
        return that.formData.PickListType=="Table";
      },
       isTempHideField:function() {
        var that=this;
        return false;
      },
                viewTypeHasParent: function () {
                    var that = this;
                    return that.formData.ViewType == "catetree"
                        || that.formData.ViewType == "leftright"
                        || that.formData.ViewType == "topbottom"
                        || that.formData.ViewType == "tabsearch";
                },
             isCustomScript: function () {
                    var that = this;
                    return that.formData.DynamicType == "CusEntity" || that.formData.DynamicType == "CusHash" || that.formData.DynamicType == "CusEntityHash";
                },
                isTypeTableOrCusEntity: function () {
                    var that = this;
                    return that.isTypeTable && (that.formData.DynamicType == "CusEntity" || that.formData.DynamicType == "Table");
                },
                isCusHash: function () {
                    var that = this;
                    return that.isTypeTable &&( that.formData.DynamicType == "CusHash" || that.formData.DynamicType == "CusEntityHash");
                },
                isCuspytable: function () {
                    var that = this;
                    return that.isTypeTable && (that.formData.DynamicType == "PyTable");
                },
                positionorTablelabel: function () {
                    var that = this;
                    return that.isCusHash ? "参考位置" : "表实体";
                }, 
                pickListConstCanNotMoveUp : function () {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },

                pickListConstCanNotMoveDown : function () {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.pickListConstList.length;
                        return (curLen - 1) == index;
                    };
                }
    }, 
    
		methods: {
                seniorDialogOk: function (e) {
                    var that = this;
                    // if (!that.checkSaveRelass()) {
                    //     return;
                    // }
                    that.seniorData.row.Color = that.seniorData.Color;
                    that.seniorData.row.BackgroundColor = that.seniorData.BackgroundColor;
                    that.seniorData.row.Remark = that.seniorData.Remark;
                that.setRowDirty(that.seniorData.row, that.seniorData.index);
                    that.seniorDialogVisible = false;
                },
                doseniorData: function (row, index) {
                    var that = this;
                    that.seniorData.row = row;
                    that.seniorData.index = index;
                    that.seniorData.Color = row.Color;
                    that.seniorData.BackgroundColor = row.BackgroundColor;
                    that.seniorData.Remark = row.Remark;
                    that.seniorDialogVisible = true;
                },
                doQueryReference: function () {
                    var that = this;
                    zmutil.getJson(that.typeKey, "doQueryReference", { id: that.billId }, function (resObj) {
                        console.log(resObj);
                        alert(resObj.msgContent);
                    });
                },
                //查找原始列表中的索引
                findOrgIndex: function (sno) {
                    var that = this;
                    var operateList = that.formData.PickListConsts;
                    for (var index = 0; index < operateList.length; index++) {
                        var op = operateList[index]
                        if (op.SNO == sno) {
                            return index;
                        }
                    }
                    return -1;
                },
                doPickListConstDelete : function (row, index) {

                    var that = this;
                    var index = that.findOrgIndex(row.SNO);
                    zmutil.setDataChangeTypeDelete(row, that.formData.PickListConsts, index);
                 },
                doPickListConstUp : function (row, index) {
                    var that = this;
                    var pre = that.pickListConstList[index - 1];
                    that.changeRno(pre, row);
    
                 },
                doPickListConstDown : function (row, index) {
                    var that = this;
                    that.changeRno(row, that.pickListConstList[index + 1]);
                 },
                changeRno: function (pre, next) {
                    var that = this;
                    if (pre.RNO >= next.RNO) {
                        // 本身行号有问题 重写设置rno为索引+1
                        for (var index = 0; index < that.formData.PickListConsts.length; index++) {
                            that.formData.PickListConsts[index].RNO = index + 1;
                            zmutil.setDataChangeTypeModify(that.formData.PickListConsts[index]);
                        }
                    }
                    var tmp = pre.RNO;
                    pre.RNO= next.RNO
                    next.RNO = tmp;
                    zmutil.setDataChangeTypeModify(pre);
                    zmutil.setDataChangeTypeModify(next);
                },
                setRowDirty: function (row, index) {
                    var that = this;

                    console.log(row["ChangeType"]);
                    zmutil.setDataChangeTypeModify(row);
                },


                newConditionItem : function () {
                    var that = this;
                    var newItem = {
                        "Name": "",
                        "PickListSNO": that.billId,
                        "Value": "0",
                        "Color": "",
                        "BackgroundColor": "",
                        "Remark": "",
                        "IconSNO": "",
                        "ParentSNO": "00000000000000000000000000000000",
                        "TextColumnSNO": "",
                        "Acv": true,
                        "RNO": 1
                    };
                    return newItem;
                 },
                checkSaveConditions : function () {
                    var that = this;
                    if (that.formData.PickListConsts && that.formData.PickListConsts.length > 0) {
                        var rowNumber = 0;
                        for (var condition of that.formData.PickListConsts) {
                            rowNumber++;
                            if (!condition["Name"]) {
                                that.$message("显示名称不能为空！字段->行" + rowNumber);
                                return false;
                            }
                            if (!condition["Value"]) {
                                that.$message("内部值不能为空！字段->行" + rowNumber);
                                return false;
                            }
                        }
                    }
                    else {
                        if (that.formData.PickListType == "Static") {
                            that.$message("静态字典表格中最少要有一条数据");
                            return false;
                        }
                    }
                    return true;
                 },
                doPickListConstAdd : function () {
                    var that = this;
                    var newItem = that.newConditionItem(); var maxRNO = 1;
                    var maxValue = 0;
                    if (that.formData.PickListConsts && that.formData.PickListConsts.length > 0) {
                        var rowNumber = 0;
                        maxValue = 2 * that.formData.PickListConsts.length;
                        for (var condition of that.formData.PickListConsts) {
                            rowNumber++;
                            var RNO = condition["RNO"];
                            if (RNO > maxRNO) {
                                maxRNO = RNO;
                            }
                        }
                    }
                    newItem.RNO = 1 + maxRNO;
                    newItem.Value = ""+ maxValue;
                    zmutil.setDataChangeTypeCreate(newItem, that.formData.PickListConsts);
                 },
            tableChangedFetchData: function(tableSNO, isChanged) {
                var that = this;
                zmutil.postJson("SysSetColumn", "getDataList", { labalvalue: 1 }, {
                    TableSNO: tableSNO
                }, function(cobj) {

                    console.log(cobj);
                    that.tableCols = cobj.data;
                    if (isChanged) {//选择改变的时候处理  加载的时候不处理
                        for (var col of cobj.data) {
                            if (col.keyType > 0) {
                                that.formData.ValueColumnSNO = col.sno;
                                break;
                            }
                        }
                        for (var col of cobj.data) {
                            if (col.dataType == "VARCHAR") {
                                that.formData.TextColumnSNO = col.sno;
                                break;
                            }
                        }
                    }

                });

            },
            pickListTypeChanged:function(e){
            },
                dynamicTypeChanged: function (e) {
                },
             TableSNOChanged:function(e){
                 var that=this;
                 that.tableChangedFetchData(that.formData.TableSNO,true);
            },
			 doCancel:function(){
				var that=this;

                    window.history.back();
						
			
           // location.href="PickList.aspx";
        }
,
                doSave: function (callback) {
                    var that = this;
                    return that.doSaveCore(null);
                },
                checkFormData: function (data) {
                    var that = this;
                    if (that.isTypeTable) {
                        //校验扩展显示列 如果选择了两个扩展显示列 必须两个都输出
                        var extTextColumnType = data.ExtTextColumnType;
                        //"none", "one", "two"
                        var oneName = "";
                        var twoName = "";
                        if (that.isTypeTableOrCusEntity) {
                            oneName = data.ExtTextColumnSnoOne;
                            twoName = data.ExtTextColumnSnoTwo;
                        }
                        else if (that.isCusHash || that.isCuspytable) {
                            oneName = data.ExtTextColumnSnoOne;
                            twoName = data.ExtTextColumnSnoTwo;
                        }
                        if ((!oneName) && (extTextColumnType == 'one' || extTextColumnType == 'two')) {
                            that.$message("扩展显示列1必须输入！");
                            return false;
                        }
                        if ((!twoName) && (extTextColumnType == 'two')) {
                            that.$message("扩展显示列2必须输入！");
                            return false;
                        }
                    }
                    return true;
                }
                ,
                doSaveCore: function (callback) {
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          
            var data=that.formData;
                            if (!that.checkFormData(data)) {
                                return false
                            }
                data["SNO"]=that.billId;
            if (!that.checkSaveConditions()) {
                                return false
            }
                            data.HasLoadSubData = 1;
                            if (callback) {
                                //iframe status
                                callback(true, data);
                            } else {
                            this.loading = true;
                            zmutil.doSave(that.typeKey,that.edtype,data, function () {
					            this.loading = false;
                                if(that.edtype!="add"){
                                    location.reload();
                                }
                                else
                                {
                                        //后退并刷新页面
                                        window.location.href = document.referrer;
                                }
                             });
                            }
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
				if(that.formData.TableSNO){
                    that.tableChangedFetchData(that.formData.TableSNO,false);
                }
                    if (that.formData.DbSno) {
                        that.refreshTableViews( false);
                        if (that.formData.MainTable) {
                            that.getDatatabledata(that.formData.MainTable, that.formData.DbSno, false);
                        }
                    }

             if (isActionFlowPromptInput()) {
                 // driver({ animate: false, allowClose: false}).highlight({
                 //     element: "#id_Alias",
                 //     popover: {
                 //         title: "driver.js",
                 //         description:
                 //             "Highlight anything, anywhere on the page. Yes, literally anything including SVG portions, scrollable items etc.",
                 //         align: "start",
                 //         side: "top",
                 //     },
                 // });


                 driver({ animate: false }).highlight({
                     element: "#id_PickListType_Group",
                     popover: {
                         title: "字典类型",
                         description:
                             "字典类型选择为动态字典",
                         align: "start",
                         side: "top",
                     },
                 });
             }

                    //

                }, onAliasBlur: function (e) {
                    var that = this;
                    console.log("onAliasBlur");
                    if (that.formData.Alias && (!that.formData.Name)) {

                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name =zmutil.firstLower( retObj.Name);
                        });
                    }
                }
,
                viewTypeChanged: function (e) {
                    var that = this;
                    console.log(e);
                },

                //数据库变化
                DbSnoChanged: function (e) {
                    var that = this;
                    console.log(e);
                    that.refreshTableViews();
                },
                tableChanged: function (e) {
                    var that = this;
                    console.log(e);
                    that.getDatatabledata(that.formData.MainTable, that.formData.DbSno,true);
                }, refreshTableViews: function () {
                    var that = this;
                    if (that.formData.DbSno) {
                        that.getAllTableAndViewsByDb(that.formData.DbSno, function (list) {
                            that.tableViewListOptions = list;
                        });
                    }
                },
                getAllTableAndViewsByDb: function (db, callback) {
                    var that = this;
                    var funname = "getAllTableAndViewsByDbName";
                    var querys = { dbName: db };
                    if (that.allDbValues[db]) {
                        if (callback) {
                            callback(that.allDbValues[db]);
                        }
                    }
                    else {
                        zmutil.getJson("SysSetTable", funname, querys, function (objData) {
                            console.log(objData);
                            that.allDbValues[db] = objData.list;
                            if (callback) {
                                callback(objData.list);
                            }

                        });
                    }

                },

                getDatatabledata: function (formDataMainTable, formDataDbSno, isedit) {
                    var that = this;
                    var tableKey = formDataMainTable + "__" + formDataDbSno;;
                    var funname = "getDataByPyNameDbName";
                    var querys = { pyname: formDataMainTable, dbsno: formDataDbSno };

                    var callback = function (rdata) {
                        console.log(rdata);
                        var colums = [];
                        for (var col of rdata.Columns) {
                            var CustomName = col["8"];
                            var Alias = col["2"];
                            var Name = col["1"];
                            var DataType = col["3"];
                            var KeyType = col["9"];
                            var PropType = col["10"];
                            var CanNull = col["11"];
                            var RefNo = col["12"];
                            var label = "";
                            if (Alias) {
                                label = label + Alias;
                            }
                            label = label + CustomName;
                            
                            colums.push({
                                label: label,
                                value: CustomName
                            });
                        }
                        for (var col of rdata.Columns) {
                            var CustomName = col["8"];
                            var DataType = col["3"];
                            var KeyType = col["9"];
                            if (KeyType > 0) {
                                that.formData.ValueColumnName = CustomName;
                                break;
                            }
                        } for (var col of rdata.Columns) {
                            var CustomName = col["8"];
                            var DataType = col["3"];
                            var KeyType = col["9"];
                            if (DataType == "VARCHAR") {
                                that.formData.TextColumnName = CustomName;
                                break;
                            }
                        }
                        console.log(colums);
                        that.pyColumns = colums;
                    };
        
                    if (that.allTableValues[tableKey]) {
                        if (callback) {
                            callback(that.allTableValues[tableKey]);
                        }
                    }
                    else {

                        zmutil.getJson("SysSetTable", funname, querys, function (objData) {
                            that.allTableValues[tableKey] = objData;
                            if (callback) {
                                callback(objData);
                            }

                        });
                    }

                },
            onAliasInput: function (val) {
                    var that = this;
                    console.log(val);
                if (isActionFlowPromptInput()) {
                    if (val == "工单类型56") {
                        Vue.nextTick(function () {
                            driver().destroy();
                            // DOM 更新了
                            console.log("next tick");

                            // driver({ animate: false, allowClose: false }).highlight({
                            //     element: "#id_Name",
                            //     popover: {
                            //         title: "输入名称(code)",
                            //         description:
                            //             "Highlight anything, anywhere on the page. Yes, literally anything including SVG portions, scrollable items etc.",
                            //         align: "start",
                            //         side: "top",
                            //     },
                            // });

                        })
                    }
                }
            },
         fillData:function(billId,fillSubData) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {

                if (fillSubData) {
                            that.formData.PickListConsts = obj.PickListConsts;
                    that.formData.HasLoadSubData = 1;
                }
                else {
                            that.formData = obj;
                }

			



				that.setCtrStatus();
            });
        }

  }
        }));

        window.saveIsOkAsyn = function (callback) {
            myVue.doSaveCore(callback);
        };

    </script>

""");
            });
            // The top toolbar, rendered only while the Vue instance's hasFrame is truthy.
            WriteLiteral("<el-row v-if=\"hasFrame\">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");

            // Decided on the server: a detail page never contains a Save button, so the client
            // cannot bring it back.
            if(edtype!="detail")
            {
                WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存\r\n                </el-button>\r\n");
            }
            WriteLiteral("\r\n");

            // Reference query sends billId, so the button appears only when the page is not in add
            // mode.
            if(edtype!="add")
            {
                WriteLiteral("                <el-button class=\"btn  do-save\" v-on:click=\"doQueryReference\">\r\n                    引用查询\r\n                </el-button>\r\n");
            }
            // The form's ref "formData" is what doSaveCore validates through $refs.formData,
            // against formRules. The Alias input sends both blur and Enter to onAliasBlur, which
            // fills an empty Name, and each keystroke to onAliasInput, which only acts during a
            // guided flow.
            WriteLiteral("""

                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class="zm-form-wrapper">
              
    <el-form ref="formData" :model="formData" :rules="formRules"  label-width="120px"  class="zm-form">
        <el-tabs class="zm-nav-tabs" v-model="activeTabName">
            <el-tab-pane name="id_base" label="基本">
        <el-form-item class="form-group" label="别名(标题)" prop="Alias">
                    <el-input v-model="formData.Alias" id="id_Alias" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="中文标题/中文名称" v-on:input="onAliasInput" v-on:blur="onAliasBlur" v-on:keydown.enter.native="onAliasBlur" />
        </el-form-item>

<el-form-item class="form-group"      label="名称(code)"  prop="Name">
            <el-input v-model="formData.Name" id="id_Name" type="text" class="zm-form-input-control zm-form-input-control-width" placeholder="英文名称/代码名称" />
</el-form-item>


                <el-form-item class="form-group" label="字典类型" prop="PickListType" id="id_PickListType_Group">

""");
            // The type selector. Its value is compared with "Static" and "Table" throughout the
            // script, and that decides whether the constants table or the dynamic-source fields
            // appear below.
            Write(Html.ElSelect("id_PickListType",QuanoTec.Util.PickListUtil.SysPickListUnitType, "formData.PickListType",null,"pickListTypeChanged",false,""));
            // The constants table appears only for non-Table types. It lists pickListConstList, so
            // scope.$index is a position in the filtered, sorted list. Editing a name or value
            // marks the row modified, the header button appends a row, and the row buttons open
            // the colour dialog, mark a row deleted or swap its order.
            WriteLiteral("""

</el-form-item>

                <el-form-item class="form-group" v-if="!isTypeTable" label-width="0" prop="AppScriptConditions">
                    <div class="condition_div">
                        <el-table :data="pickListConstList" style="width:100%">

                            <el-table-column label="显示名称"
                                             >
                                <template v-slot="scope">
                                    <el-input v-model="scope.row['Name']" maxlength="300"
                                              placeholder='请输入显示名称'
                                              v-on:input="setRowDirty(scope.row,scope.$index)"
                                              size="mini" />
                                </template>
                            </el-table-column>

                            <el-table-column label="内部值"
                                            >
                                <template v-slot="scope">
                                    <el-input v-model="scope.row['Value']" maxlength="300"
                                              placeholder='请输入内部值'
                                              v-on:input="setRowDirty(scope.row,scope.$index)"
                                              size="mini" />
                                </template>
                            </el-table-column>

                            <el-table-column fixed="right"
                                             label="操作"
                                             align="center"
                                             header-align="center"
                                             min-width="100">
                                <template slot="header" slot-scope="scope">
                                    <el-button v-on:click="doPickListConstAdd" type="text" size="small">添加</el-button>
                                </template>
                                <template v-slot="scope">
                                    <el-button type="text" v-on:click="doseniorData(scope.row,scope.$index)">高级</el-button>
                                    <el-button type="text" v-on:click="doPickListConstDelete(scope.row,scope.$index)">删除</el-button>
                                    <el-button type="text" :disabled="pickListConstCanNotMoveUp(scope.row,scope.$index)" v-on:click="doPickListConstUp(scope.row,scope.$index)">上移</el-button>
                                    <el-button type="text" :disabled="pickListConstCanNotMoveDown(scope.row,scope.$index)" v-on:click="doPickListConstDown(scope.row,scope.$index)">下移</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>

  <el-form-item class="form-group" v-if="isTypeTable" label="动态类型" prop="DynamicType">

""");
            // The DynamicType choice feeds the computed predicates, which decide the fields
            // written next.
            Write(Html.ElSelect("id_DynamicType",QuanoTec.Util.PickListUtil.SysPickListDynamicType, "formData.DynamicType",null,"dynamicTypeChanged",false,""));
            // The database and table fields exist only for the "PyTable" dynamic type.
            WriteLiteral("\r\n</el-form-item>\r\n\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"isTypeTable&&isCuspytable\"");
            WriteLiteral(" label=\"");
            // The database label is localized with the page's culture tag.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database"));
            WriteLiteral("\"");
            WriteLiteral(" prop=\"DbSno\">\r\n                    ");
            // The cast throws InvalidCastException if the entry holds anything other than a
            // two-dimensional string array. Changing the database refreshes the table and view
            // options through refreshTableViews.
            Write(Html.ElSelect("id_DbSno",(string[,])ViewData["PlAllDatabases"],"formData.DbSno",null,"DbSnoChanged",false,""));
            // Picking a table loads its columns into pyColumns and resets the value and text
            // column names. For "PyTable" those names are chosen from pyColumns; for the hash
            // types they are typed in.
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" v-if="isTypeTable&&isCuspytable" label="表/视图" prop="tableMainTable">
                    <el-select v-model='formData.MainTable' v-on:change="tableChanged" class="zm-form-select-control">
                        <el-option v-for="item in tableViewListOptions" :value="item.value" :key="item.value" :label="item.content"></el-option>
                    </el-select>
                </el-form-item>



                <el-form-item class="form-group" v-if="isTypeTable&&(isCusHash||isCuspytable)" label="值字段名" prop="ValueColumnName">
                    <el-select v-if="isCuspytable" v-model="formData.ValueColumnName" id='id_ValueColumnNames' class='zm-form-select-control '>
                        <el-option v-for="item in pyColumns"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
            <el-input v-else v-model="formData.ValueColumnName" id="id_ValueColumnName" type="text" class="zm-form-input-control" />
        </el-form-item>



                <el-form-item class="form-group" v-if="isTypeTable&&(isCusHash||isCuspytable)" label="显示字段名" prop="TextColumnName">
                    <el-select v-if="isCuspytable" v-model="formData.TextColumnName" id='id_TextColumnName' class='zm-form-select-control '>
                        <el-option v-for="item in pyColumns"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
                    <el-input v-else v-model="formData.TextColumnName" id="id_TextColumnName" type="text" class="zm-form-input-control" />
        </el-form-item>





        <el-form-item class="form-group" :label="positionorTablelabel" prop="TableSNO" v-if=" isTypeTable">

""");
            // Entity choices come from PlAllEntitys with the same cast rule. A change refetches
            // the columns and overwrites the value and text column selections, while the initial
            // load in setCtrStatus keeps them.
            Write(Html.ElSelect("id_TableSNO",(string[,])ViewData["PlAllEntitys"],"formData.TableSNO",null,"TableSNOChanged",false,""));
            // The text column is picked from tableCols for the entity-based types. The
            // custom-value switch after it is gated by isTempHideField, so it is never shown.
            WriteLiteral("""

</el-form-item>
        <el-form-item class="form-group" label="显示文本字段" prop="TextColumnSNO" v-if="isTypeTableOrCusEntity">
     <el-select v-model="formData.TextColumnSNO"  id='id_TextColumnSNO' class='zm-form-select-control ' >
         <el-option
      v-for="item in tableCols"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
     </el-select>

</el-form-item> 
<el-form-item class="form-group"      label="启用自定义值"  prop="ValueColumnEnable" v-if="isTempHideField">

""");
            // Still rendered into the page but hidden, because isTempHideField returns false.
            Write(Html.ElNumSelect("id_ValueColumnEnable",QuanoTec.Util.PickListUtil.Sys_Bool, "formData.ValueColumnEnable",null,null,""));
            // The value column is picked from the same tableCols list as the text column.
            WriteLiteral("""

</el-form-item>
        <el-form-item class="form-group" label="值列" prop="ValueColumnSNO" v-if="isTypeTableOrCusEntity">
     <el-select v-model="formData.ValueColumnSNO"  id='id_ValueColumnSNO' class='zm-form-select-control ' >
         <el-option
      v-for="item in tableCols"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
     </el-select>
</el-form-item>

               



                <el-form-item class="form-group" label="启用多级嵌套" prop="MultiLevelEnable" v-if=" isTypeTable">

""");
            // Switching multi-level on reveals the parent column selector further down, which
            // reads formData.MultiLevelEnable directly.
            Write(Html.ElNumSelect("id_MultiLevelEnable",QuanoTec.Util.PickListUtil.Sys_Bool, "formData.MultiLevelEnable",null,null,""));
            WriteLiteral("\r\n</el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"isTypeTable\" label=\"展示类型\" prop=\"ViewType\">\r\n                    ");
            // The view types "catetree", "leftright", "topbottom" and "tabsearch" reveal the
            // parent pick list and parent link column fields.
            Write(Html.ElSelect("id_ViewType",QuanoTec.Util.PickListUtil.SysPickListViewType, "formData.ViewType",null,"viewTypeChanged",false,""));
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"isTypeTable&&viewTypeHasParent\" label=\"父字典\" prop=\"ParentSno\">\r\n                    ");
            // Parent pick list choices come from PlPickLists, cast to the same array shape.
            Write(Html.ElSelect("id_ParentSno",(string[,])ViewData["PlPickLists"],"formData.ParentSno",null,null,false,""));
            // The parent link and parent column selectors use tableCols. The query-script editors
            // appear only for the Cus dynamic types, and the list editor receives
            // parametersLoadListScript. The class and package editors use v-show, so they stay
            // mounted while hidden.
            WriteLiteral("""

                </el-form-item>


                <el-form-item class="form-group" v-if="isTypeTable&&viewTypeHasParent" label="父关联列" prop="ForeignColumnSno">
                    <el-select v-model="formData.ForeignColumnSno" id='id_ForeignColumnSno' class='zm-form-select-control '>
                        <el-option v-for="item in tableCols"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
                </el-form-item>

                <el-form-item class="form-group" v-if="notSupportFieldShow" label="HasParent" prop="HasParent">
                    <el-input v-model="formData.HasParent" id="id_HasParent" type="text" class="zm-form-input-control" />
                </el-form-item>


                <el-form-item class="form-group" label="父级字段" prop="ParentColumnSNO" v-if="isTypeTable&&formData.MultiLevelEnable">
<el-select v-model="formData.ParentColumnSNO"  id='id_ParentColumnSNO' class='zm-form-select-control ' >
         <el-option
      v-for="item in tableCols"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
     </el-select>

</el-form-item> 
<el-form-item class="form-group"      label="图标"  prop="IconUrl" v-if="isTempHideField">

<el-input v-model="formData.IconUrl"  id="id_IconUrl" type="text" class="zm-form-input-control"/>

</el-form-item>
        <el-form-item class="form-group" label="图标字段" prop="IconColumnSNO" v-if="isTempHideField&& isTypeTableOrCusEntity">
<el-select v-model="formData.IconColumnSNO"  id='id_IconColumnSNO' class='zm-form-select-control ' >
         <el-option
      v-for="item in tableCols"
      :key="item.value"
      :label="item.label"
      :value="item.value">
    </el-option>
     </el-select>
</el-form-item> 
        <el-form-item class="form-group" v-if="notSupportFieldShow" label="图标字段名" prop="IconColumnName">
            <el-input v-model="formData.IconColumnName" id="id_IconColumnName" type="text" class="zm-form-input-control" />
        </el-form-item>
        <el-form-item class="form-group" v-if="notSupportFieldShow" label="外键字段名" prop="ForeignColumnName">
            <el-input v-model="formData.ForeignColumnName" id="id_ForeignColumnName" type="text" class="zm-form-input-control" />
        </el-form-item>

      
        <el-form-item class="form-group" v-if="isTypeTable&&isCustomScript" label="单条查询" prop="LoadOneScript">
            <flow-script-editor sname="单条查询" id='id_LoadOneScript' v-bind:parameters="parametersLoadOneScript" v-model="formData.LoadOneScript" v-bind:typekey="typeKey" subkey="LoadOneScript" class='script-edit zm-form-script-control '></flow-script-editor>
        </el-form-item>

        <el-form-item class="form-group" v-if="isTypeTable&&isCustomScript" label="多条查询" prop="LoadListScript">
            <flow-script-editor sname="单条查询" id='id_LoadListScript' v-bind:parameters="parametersLoadListScript" v-model="formData.LoadListScript" v-bind:typekey="typeKey" subkey="LoadListScript" class='script-edit zm-form-script-control '></flow-script-editor>
        </el-form-item>

        <el-form-item class="form-group" v-show="isTypeTable&&isCustomScript" label="类扩展" prop="ControllerScript">
            <class-script-editor id='id_ControllerScript' v-bind:has-methods="true" v-bind:has-fields="true" v-bind:has-props="true" page-type="picklist" v-model="formData.ControllerScript" v-bind:typekey="typeKey" subkey="ControllerScript" class='script-edit zm-form-script-control '></class-script-editor>
        </el-form-item>


        <el-form-item class="form-group" v-if="notSupportFieldShow" label="父字段名" prop="ParentColumnName">
            <el-input v-model="formData.ParentColumnName" id="id_ParentColumnName" type="text" class="zm-form-input-control" />
        </el-form-item>
        <el-form-item class="form-group" v-if="notSupportFieldShow" label="父字段类型" prop="ParentColumnType">
            <el-input v-model="formData.ParentColumnType" id="id_ParentColumnType" type="text" class="zm-form-input-control" />
        </el-form-item>
                <el-form-item class="form-group" v-if="notSupportFieldShow" label="ForeignColumnType" prop="ForeignColumnType">
                    <el-input v-model="formData.ForeignColumnType" id="id_ForeignColumnType" type="text" class="zm-form-input-control" />
                </el-form-item>

                <el-form-item class="form-group" v-show="isTypeTable&&isCustomScript" label="命名空间/包名" prop="NamePackage">
            <name-package-editor id='id_NamePackage' v-model="formData.NamePackage" field="fieldNamePackage"></name-package-editor>
        </el-form-item>

""");
            // The native-code editor is written only when the helper approves it for this view
            // data. Otherwise NativeScript can only keep its loaded or default value.
            if(Html.SupportNativeScript(ViewData)){
                WriteLiteral("""
                    <el-form-item class="form-group" v-show="isTypeTable&&isCustomScript" label="原生代码" prop="NativeScript">
                        <raw-code-editor id='id_NativeScript' v-model="formData.NativeScript" field="fieldNativeScript"></raw-code-editor>
                    </el-form-item>

""");
            }
            // After the remark box the base tab closes and the "高级" tab begins with the extension
            // display column settings for Table types.
            WriteLiteral("""
       
      
<el-form-item class="form-group"      label="备注"  prop="Remark">

<el-input v-model="formData.Remark"  id="id_Remark" type="textarea" :rows="5"  class="zm-form-input-control"/>

</el-form-item>
            </el-tab-pane>
            <el-tab-pane  name="id_script" label="高级">
                <el-form-item class="form-group" v-if="isTypeTable" label="扩展显示列" prop="ExtTextColumnType">

""");
            // The options decide how many extension columns are required. checkFormData treats
            // "one" and "two" as needing them.
            Write(Html.ElSelect("id_ExtTextColumnType",QuanoTec.Util.PickListUtil.SysPickListExtTextColumnType, "formData.ExtTextColumnType",null,null,false,""));
            // The entity-based types pick extension columns by SNO from tableCols; the hash and
            // PyTable types use names. checkFormData checks only the SNO fields, for every
            // Table-type list.
            WriteLiteral("""

                </el-form-item>

                <el-form-item class="form-group" v-if="isTypeTableOrCusEntity&&(formData.ExtTextColumnType=='one'||formData.ExtTextColumnType=='two')" label="扩展列1" prop="ExtTextColumnSnoOne">
                    <el-select v-model="formData.ExtTextColumnSnoOne" id='id_ExtTextColumnSnoOne' class='zm-form-select-control '>
                        <el-option v-for="item in tableCols"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
                </el-form-item>


                <el-form-item class="form-group" v-if="isTypeTable&&(isCusHash||isCuspytable)&&(formData.ExtTextColumnType=='one'||formData.ExtTextColumnType=='two')" label="扩展列名1" prop="ExtTextColumnNameOne">
                    <el-select v-if="isCuspytable" v-model="formData.ExtTextColumnNameOne" id='id_ExtTextColumnNameOne' class='zm-form-select-control '>
                        <el-option v-for="item in pyColumns"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
                    <el-input v-else v-model="formData.ExtTextColumnNameOne" id="id_ExtTextColumnNameOne" type="text" class="zm-form-input-control" />
                </el-form-item>

                <el-form-item class="form-group" v-if="isTypeTableOrCusEntity&&formData.ExtTextColumnType=='two'" label="扩展列2" prop="ExtTextColumnSnoTwo">
                    <el-select v-model="formData.ExtTextColumnSnoTwo" id='id_ExtTextColumnSnoTwo' class='zm-form-select-control '>
                        <el-option v-for="item in tableCols"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
                </el-form-item>

                <el-form-item class="form-group" v-if="isTypeTable&&(isCusHash||isCuspytable)&&formData.ExtTextColumnType=='two'" label="扩展列名2" prop="ExtTextColumnNameTwo">
                    <el-select v-if="isCuspytable" v-model="formData.ExtTextColumnNameTwo" id='id_ExtTextColumnNameTwo' class='zm-form-select-control '>
                        <el-option v-for="item in pyColumns"
                                   :key="item.value"
                                   :label="item.label"
                                   :value="item.value">
                        </el-option>
                    </el-select>
                    <el-input v-else v-model="formData.ExtTextColumnNameTwo" id="id_ExtTextColumnNameTwo" type="text" class="zm-form-input-control" />
                </el-form-item>



                <el-form-item class="form-group" v-if="isTypeTable&&(formData.ExtTextColumnType=='one'||formData.ExtTextColumnType=='two')" label="分割类型" prop="ExtTextColumnSplitType">

""");
            // The split type appears only when at least one extension column is in use.
            Write(Html.ElSelect("id_ExtTextColumnSplitType",QuanoTec.Util.PickListUtil.SysPickListExtTextColumnSplitType, "formData.ExtTextColumnSplitType",null,null,false,""));
            // The filter script and its package are offered for every Table-type list. Acv is
            // shown only when notSupportFieldShow is truthy.
            WriteLiteral("""

                </el-form-item>
                <el-form-item class="form-group" v-if="isTypeTable" label="查询过滤" prop="FilterScript">
                    <flow-script-editor sname="过滤脚本" id='id_FilterScript' v-bind:parameters="parametersFilterScript" v-model="formData.FilterScript" v-bind:typekey="typeKey" subkey="FilterScript" class='script-edit zm-form-script-control '></flow-script-editor>
                </el-form-item>

                <el-form-item class="form-group" v-show="isTypeTable" label="过滤包名" prop="PageNamePackage">
                    <name-package-editor id='id_PageNamePackage' v-model="formData.PageNamePackage" field="fieldPageNamePackage"></name-package-editor>
                </el-form-item>

                <el-form-item class="form-group" v-if="notSupportFieldShow"
""");
            WriteLiteral(" label=\"");
            // Localized label for the Acv field, following the same pattern as the database label.
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"));
            WriteLiteral("\"");
            WriteLiteral(" prop=\"Acv\">\r\n                    ");
            Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv",null,null,""));
            // Colour type applies only to static lists, matching the per-row colours edited in the
            // dialog.
            WriteLiteral("\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"!isTypeTable\" label=\"显示颜色类型\" prop=\"ColorType\">\r\n                    ");
            Write(Html.ElNumSelect("id_ColorType",QuanoTec.Util.PickListUtil.Sys_PickListColorType, "formData.ColorType",null,null,""));
            // The load-all choice appears only for Table-type lists.
            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"isTypeTable\" label=\"加载全部数据\" prop=\"LoadAllType\">\r\n                    ");
            Write(Html.ElNumSelect("id_LoadAllType",QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.LoadAllType",null,null,""));
            WriteLiteral("\r\n                </el-form-item>\r\n                ");
            // The shared package fields are placed at the end of the advanced tab, inside the same
            // form, so they go through the same validation.
            PartialView(new Shared_PackageCommon());
            // The bottom toolbar repeats the top one, except for the reference-query button.
            WriteLiteral("""

            </el-tab-pane>
        </el-tabs>

    </el-form>
    
    </div>

<el-row v-if="hasFrame">
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-center">


""");

            // As at the top, Save is omitted only in detail mode.
            if(edtype!="detail")
            {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
            }
            // The colour dialog edits copies held in seniorData. OK writes them back to the row
            // and marks it modified; cancel only closes the dialog, leaving the row unchanged.
            WriteLiteral("""

                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>

<el-dialog title="高级设置"
           :visible.sync="seniorDialogVisible"
           width="80%"
           center>
    <el-form ref="seniorData" :model="seniorData" label-width="120px" class="zm-form">
        <el-form-item class="form-group" label="颜色" prop="Color">
            <el-input v-model="seniorData.Color" id="id_Color" type="text" class="zm-form-input-control zm-form-input-control-width">
                <template slot="append"><el-color-picker class="cus_form_item_val" v-model="seniorData.Color" size="mini"></el-color-picker></template>
            </el-input>
        </el-form-item>
        <el-form-item class="form-group" label="背景色" prop="BackgroundColor">
            <el-input v-model="seniorData.BackgroundColor" id="id_BackgroundColor" ype="text" class="zm-form-input-control zm-form-input-control-width">
                <template slot="append"><el-color-picker class="cus_form_item_val" v-model="seniorData.BackgroundColor" size="mini"></el-color-picker></template>
            </el-input>
        </el-form-item>
        <el-form-item class="form-group" label="备注" prop="Remark">
            <el-input v-model="seniorData.Remark" id="id_sRemark" type="text" class="zm-form-input-control" />
        </el-form-item>
    </el-form>
    <span slot="footer" class="dialog-footer">
        <el-button v-on:click="seniorDialogVisible = false">取 消</el-button>
        <el-button type="primary" v-on:click="seniorDialogOk">确 定</el-button>
    </span>
</el-dialog>

""");
        }
    }
}
