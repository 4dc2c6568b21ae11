/*
 * Renders the add, edit and detail page for one app package record as el-* markup plus an inline
 * Vue app that loads, edits and saves that record. ExecuteAsync reads the edit type and id from
 * ViewData and sets the title, menu key and layout. It then registers a Scripts section holding
 * three shared editor partials and a script whose data block has server values spliced between
 * literal fragments: edit type, id, pick-list options and localized field names. The body it
 * writes afterwards binds to that data through a button bar, a tabbed form and two dialogs. In the
 * browser, mounted builds the fixed script flow, then either loads the record through fillData or
 * seeds defaults; doSave packs file rows and bill overrides into JSON string fields before passing
 * the record to zmutil.doSave.
 */
using QuanoTec.Util;
using QuanoTec.Sys.Resources;
using QuanoTec.Toolkit;
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// View with an untyped model; all of its output comes from ExecuteAsync, and the class keeps
    /// no fields of its own.
    /// </summary>
    public class AppPackage_AppPackageEdit : RazorViewBase<object>
    {

        /// <summary>
        /// Writes are order-sensitive: each Write sits between two literal fragments that open and
        /// close the surrounding HTML or JavaScript token, so moving or dropping one breaks the
        /// emitted text. The Scripts section is registered as a callback rather than written at
        /// once, and the body markup follows it.
        /// </summary>
        public override async Task ExecuteAsync()
        {

            // Read with as string, so a missing key or a non-string value gives null; the script
            // block turns null or empty into "add" instead of failing.
            string edtype = ViewData["edtype"] as string;
            // The id becomes billId in the script. When it is empty, no record is loaded, and the
            // dependency buttons stay hidden because notSysOrDefault is falsy.
            string id = ViewData["id"] as string;

            // Title is built from the edit type plus the fixed entity label, so one view serves
            // add, edit and detail.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "功能模板");
            ViewData["MenuKey"] = "AppPackage";
            // The body and the Scripts section defined below are placed inside this shared
            // management layout.
            Layout = "../Shared/_Manage.cshtml";
            // Culture tag used for every Lang.GetString lookup below, both in the validation
            // messages and in the form labels; a null value is passed on as is.
            string CultureTag = ViewData["CultureTag"] as string;

            WriteLiteral("\r\n");
            // Section content is written only when this callback runs. The partials come first, so
            // their output precedes the inline script within the section.
            DefineSection("Scripts", async () =>
            {
                WriteLiteral(@"

    ");

                PartialView(new Shared_ScriptEditor());


                WriteLiteral("\r\n    ");

                PartialView(new Shared_FlowEditor());


                WriteLiteral("\r\n    ");

                // initListFixFlow in the script below builds a linear node chain for the advanced
                // flow tab: start, shared load environment, an edit node for BeforeScript, core
                // processing, an edit node for EndScript, then finish. Each edit node made by
                // setCommonFixFlowEditNode reads its script from formData[field] only when
                // getParamsConfig is called. It offers the fixed parameters isImport, cfgDb and
                // context, and tags the node with typeKey and the field name. Edits are written
                // back with Vue.set so the reactive form sees them and doSave sends them.
                PartialView(new Shared_FixFlowEditor());


                // Sets compact selects for table cells and the handshake with the picker iframe.
                // The iframe page calls the global frameReady and frameReturnData with its key,
                // and only calls with key 3 are kept, storing its window and its returned data.
                // resourceDlgOk then calls that window's saveIsOk. Only when saveIsOk exists and
                // returns true is each returned item's filePath appended as a "static" file row
                // and the dialog closed; otherwise the dialog stays open. The literal ends inside
                // an open edtype string that the next Write fills.
                WriteLiteral(@"


    <style type=""text/css"">
        .frame-min-select {
            height: 25px;
            line-height: 25px;
        }

    </style>
    <script type=""text/javascript"">

        var resourceDlgData = {
            key: 3
        };

        window.frameReady = function (key, window) {
            if (key == resourceDlgData.key) {
                resourceDlgData.dlgWindow = window;
            }
        };
        window.frameReturnData = function (key, data) {
            if (key == resourceDlgData.key) {
                resourceDlgData.dlgRetData = data;
            }
        };


ManageVue({
  data() {
    return {
			
			 edtype:""");


                // A null or empty edit type becomes "add", which makes mounted seed blank defaults
                // rather than call fillData.
                Write(string.IsNullOrEmpty(edtype)?"add":edtype);


                WriteLiteral(@""",
         billId:""");


                // A null id is written as an empty string, so billId is a string in every case and
                // is sent as the record id by the zmutil calls.
                Write(string.IsNullOrEmpty(id)? "" : id);


                // Closes the billId string. The option lists that follow are written as bare array
                // literals, not as quoted strings.
                WriteLiteral("\",\r\n          appPackageBillTypeOptions: ");


                // Emitted through Html.Raw as a JavaScript array literal.
                // getPackageBillTypeOptionsLabel looks up tab labels in it by value and returns an
                // empty label when a bill type has no entry.
                Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_App_Package_Bill_Type)));


                WriteLiteral(",\r\n                    packageFunTypeOptions: ");


                // Used by fillData to turn each function row's package_fun_type_enum into
                // package_fun_type_text; an unmatched value gives empty text.
                Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.Sys_PackageFunType)));


                // otypeOptions gives each bill row an import mode, "create" or "override", and
                // only non-create rows are saved. ptypeList holds bill rows grouped by type,
                // packageFileList holds the editable file rows, and packageFileObj is the wrapper
                // whose fileList is serialized into PackageFileInfo. curTabEditIndex records the
                // row a resource pick targets, with -1 for a new row. The literal stops inside the
                // Name required message so the localized field name can be inserted.
                WriteLiteral(@",
                    otypeOptions: [{
                        ""value"": ""create"",
                        ""label"": ""添加""
                    },
                    {
                        ""value"": ""override"",
                        ""label"": ""覆盖""
                    }],
         preId:""id_"",
		 formData:{},
                    listNodeConfig: {},
                    resourceDlgActive: false,
        packageFileObj: {
                        fileList:[]
        },
                    packageFileList: [],
                    curTabEditIndex:-1,
                    dependencyRefDialogVisible: false,
                    //是否是被引用
                    dependencyIsRef: false,
                    dependencyRefDataList: [],
                    packageFunList: [],
                    parametersBeforeScript: [],
                    resourceDlgSrc: """",
                    ptypeList:[],
formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");


                // The localized Name label starts each Name message, and the literal after it
                // supplies the fixed suffix, so the message reads label plus suffix.
                Write(Lang.GetString(CultureTag,"_Name"));


                // On blur, Name is required, is checked by zmutil.keyStrValidator, and is capped
                // at 50 characters.
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");


                Write(Lang.GetString(CultureTag, "_Name"));


                // Alias is optional but capped at 25 characters.
                WriteLiteral(@" 长度不能大于50' }],
					Alias:[{ trigger: 'blur', max:25, message:'");


                Write(Lang.GetString(CultureTag,"_Alias"));


                // Remark is optional but capped at 250 characters.
                WriteLiteral(@" 长度不能大于25' }],
					Remark:[{ trigger: 'blur', max:250, message:'");


                Write(Lang.GetString(CultureTag, "_Remark"));


                // The fixed flow is built in mounted before any data arrives. doSave proceeds only
                // after the form validates; otherwise zmutil.validatorShowError reports the failed
                // rules. It sets SNO to billId, serializes {fileList} into PackageFileInfo, and
                // collects every ptypeList row whose otype is not "create" into billListParams.
                // With one override row of sno "a", PackageParams becomes
                // {"billListParams":[{"sno":"a","otype":"override","ovalue":""}]}; with none, it
                // is "". On success, edit mode reloads the page and add mode returns to the list
                // page.
                WriteLiteral(@" 长度不能大于250' }]},
                    activeTabName: ""id_base"",
                    editPtypeListValue:"""",
         typeKey:""SysAppPackage""




    }

  },
            computed: {
                dependencyRefDialogTitle: function () {
                    var that = this;
                    return that.dependencyIsRef ? ""功能模板被引用详情"" : ""功能模板引用详情"";
                },
                packageFileTypeOption: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        label: ""静态文件static"",
                        value: ""static""
                    });
                    list.push({
                        label: ""动态文件store"",
                        value: ""store""
                    });
                    list.push({
                        label: ""其它文件other"",
                        value: ""other""
                    });
                    return list;
                },
                notSysOrDefault: function () {
                    var that = this;
                    var billId = that.billId;
                    return billId && billId != ""sys"" && billId != ""default"";
                
                },
                rowAlias:function() {
                    var that = this;
                    return function (row, index) {
                        var txt = """";
                        if (row[""alias""] && (!(row[""alias""] instanceof Object))) {
                            txt = txt + row[""alias""];
                        }
                        return txt;
                    };
                },
                rowAppText: function () {
                    var that = this;
                    return function (row, index) {
                        var txt = """";
                        if (row[""appname""] && (!(row[""appname""]  instanceof Object))) {
                            txt = txt + row[""appname""];
                        }
                        if (row[""apptitle""] && (!(row[""apptitle""] instanceof Object))) {
                            txt = txt + row[""apptitle""];
                        }
                        return txt;
                    };
                }
            },

						mounted(){
							

		var that=this;


                            that.initListFixFlow();
			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                    that.formData = {
                        ""Name"": """",
                        ""Alias"": """",
                        ""Acv"": true,
                        ""Remark"": """",
                        ""RNO"": 0,
                        ""DependentType"":0,
                        ""PackageType"": 0,
                        ""SubType"": 0,
                        ""BusinessType"": 0,
                        ""IconType"": 0,
                        ""RefId"": '',
                        ""AppInfo"": '',
                        ""PackageParams"": '',
                        ""PackageContent"": '',
                        ""PackageInfo"": '',
                        ""PackageIcon"": '',
                        ""AppAttach"": '',
                        ""PackageAttach"": '',
                        ""OtherAttach"": '',
                        ""ReserveInt"": 0,
                        ""ReserveType"": 0,
                        ""ReserveString"": '1.1',
                        ""PackageFileInfo"": '',
                        ""InitScript"": '',
                        ""BeforeScript"": '',
                        ""EndScript"": '',
                        ""ReserveText"": '',
                        ""ReserveData"": ''
                       
                    };
				that.setCtrStatus();
			}

						}
						,
				
		methods: {
                doPackageFileDelete: function (row, index) {
                    var that = this;
                    var curLen = that.packageFileList.length;
                    that.packageFileList.splice(index, 1);
                },
                doPackageFileAdd: function () {
                    var that = this;
                    that.packageFileList.push({
                        fileType:""static"",
                        filePath: """",
                    });
                },
                doPackageFileAddStatic: function () {
                    var that = this;
                    that.resourceDlgSelectShow(-1);
                },
                resourceDlgSelectShow: function (index) {
                    var that = this;
                    that.curTabEditIndex = index;
                    that.resourceDlgSrc = ""/ConfigTime/Resource.aspx?popupID="" + resourceDlgData.key + ""&muti=1&type=image"";
                    that.resourceDlgActive = true;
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
                                for (var t of callbackData) {
                                    console.log(t.filePath);
                                    that.packageFileList.push({
                                        fileType: ""static"",
                                        filePath: t.filePath,
                                    });
                                }
                            }
                            that.resourceDlgClose();
                        }
                    }
                }

                ,
                initListFixFlow : function () {
                    var that = this;
                    var fixFlowType = ""script"";

                    var nodeConfig = fixFlowCreateStartNode(""导入/删除开始"", ""当用户导入或者删除该功能模板"");

                    var commonOperatornode = fixFlowAddChildPointNode(nodeConfig, ""系统统一加载环境"", ""系统统一加载导入/删除环境"");


                    // var sysprenode = that.setCommonFixFlowEditNode(commonOperatornode, ""数据初始化"", ""数据初始化"", ""InitScript"", fixFlowType);


                    // var requestBeforeSearchDatanode = fixFlowAddChildPointNode(sysprenode, ""系统数据预处理"", ""系统对导入/删除数据进行预处理"");

                    var OnListDataStart = that.setCommonFixFlowEditNode(commonOperatornode, ""开始正式处理前"", ""开始正式处理前"", ""BeforeScript"", fixFlowType);

                    var sysListCorenode = fixFlowAddChildPointNode(OnListDataStart, ""系统正式处理"", ""系统正式数据处理，导入时把包内容导入系统，删除时删除掉包数据"");


                    var OnListDataEnd = that.setCommonFixFlowEditNode(sysListCorenode, ""开始正式处理后"", ""开始正式处理后"", ""EndScript"", fixFlowType);


                    var sysfinishnode = fixFlowAddChildPointNode(OnListDataEnd, ""系统处理完成"", ""系统处理完成"");

                    console.log(nodeConfig);
                    that.listNodeConfig = nodeConfig;

                },
                setCommonFixFlowEditNode : function (parentNode, nodeName, nodeNote, field, fixFlowType) {
                    var that = this;
                    var curnode = fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);
                    curnode.getParamsConfig = function (paramItem) {
                        paramItem.scriptType = ""script"";
                        paramItem.content = that.formData[field];
                        paramItem.parameters = [{
                            name: ""isImport"",
                            note: ""当前是否为导入，否则为删除"",
                            type: ""Boolean""
                        }, {
                            name: ""cfgDb"",
                            note: ""配置数据库提供者"",
                            type: ""BaseProvider""
                        }
                         ,
                        {
                            name: ""context"",
                            note: ""导入删除的上下文数据"",
                            type: ""ZmHash""
                        }
                        ];
                        paramItem.typekey = that.typeKey;
                        paramItem.subkey = field;
                        paramItem.cuskey = fixFlowType;
                    };
                    curnode.setResultValue = function (content) {
                        Vue.set(that.formData, field, content);
                    };
                    return curnode;
                },

                onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {

                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = zmutil.firstLower(retObj.Name);
                        });
                    }
                }
                ,

			 doCancel:function(){
				var that=this;
            location.href=""AppPackage.aspx"";
        }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;

            var packageFileObj = that.packageFileObj;
            packageFileObj.fileList = that.packageFileList;
            data.PackageFileInfo = JSON.stringify(packageFileObj);

                            var billListParams = [];
                           
                            if (that.ptypeList && that.ptypeList.length > 0) {
                                for (var typeitem of that.ptypeList) {
                                    for (var item of typeitem.list) {
                                        if (item.otype != ""create"") { 
                                            billListParams.push({
                                                sno: item.sno,
                                                otype: item.otype,
                                                ovalue: item.ovalue
                                            });
                                        }
                                    }
                                }
                            }
            if (billListParams.length > 0) {
                var packageParams = {
                    billListParams: billListParams
                };
                data.PackageParams = JSON.stringify(packageParams);
            }
            else {
                data.PackageParams = """";
            }
                            console.log(data.PackageParams);

                           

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
		},
            getPackageBillTypeOptionsLabel: function (ptype) {
                    var that = this;
                var appPackageBillTypeOptions = that.appPackageBillTypeOptions;
                for (var item of appPackageBillTypeOptions) {
                        if (item.value == ptype) {
                            return item.label;
                        }
                }
                return """";
            },
                setItemByBillListParams: function (item, billListParams) {
                    var that = this;
                    var sno = item.sno;
                    var hasFind = false;
                    for (var pitem of billListParams) {
                        if (pitem.sno == sno) {
                            item.otype = pitem.otype;
                            item.ovalue = pitem.ovalue;
                            hasFind = true;
                            break;
                        }
                    }
                    if (!hasFind) {
                        item.otype = ""create"";
                        item.ovalue = """";
                    }
                }
                ,
            addToPtypeList: function (item, ptypeList, billListParams) {
                    var that = this;
                var ptype = item.ptype;
                var hasFind = false;
                for (var pitem of ptypeList) {
                    if (pitem.value == ptype) { 
                        pitem.list.push(item);
                        hasFind = true;
                        break;
                    }
                }
                if (!hasFind) {
                    ptypeList.push({
                            value: ptype,
                            label: that.getPackageBillTypeOptionsLabel(ptype),
                                    list: [item]
                    });
                } 
            }
,
                otypeSelectChanged: function (row, index) {
                    var that = this;
                },
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;
                var packageFileInfo = obj.PackageFileInfo;
                if (packageFileInfo && packageFileInfo.indexOf(""}"") > 0) {
                            var packageFileObj = JSON.parse(packageFileInfo);
                            that.packageFileObj = packageFileObj;
                             that.packageFileList = packageFileObj.fileList;
                }

                        zmutil.getJson(that.typeKey, ""getBillData"", { id: billId }, function (billobj) {
                            console.log(billobj);
                            if (billobj && billobj.length > 0) {
                                var billlist = billobj;
                                //变成按照类型划分的数据
                                var ptypeList = [];
                                var packageParams = {};
                                var billListParams = [];
                                var strPackageParams = obj.PackageParams;
                                if (strPackageParams && strPackageParams.indexOf('}') > 0) {
                                    packageParams = JSON.parse(strPackageParams);
                                    if (packageParams.billListParams) {
                                        billListParams = packageParams.billListParams;
                                    }
                                }
                                for (var item of billlist) {
                                    that.setItemByBillListParams(item,billListParams);
                                    that.addToPtypeList(item, ptypeList, billListParams);
                                }
                                console.log(ptypeList);
                                that.ptypeList = ptypeList;
                                if (ptypeList.length>0) {
                                    that.editPtypeListValue = ptypeList[0].value;
                                }
                            }
                        });

                        zmutil.getJson(that.typeKey, ""getPackageFunData"", { id: billId }, function (billobj) {
                            console.log(billobj);
                            if (billobj && billobj.length > 0) {
                                var packageFunTypeOptions = that.packageFunTypeOptions;
                                var get_package_fun_type_text = function (val) {
                                    for (var pitem of packageFunTypeOptions) { 
                                        if (pitem.value == val) {
                                            return pitem.label;
                                        }
                                    }
                                    return """";
                                };
                                for (var item of billobj) {
                                    item.package_fun_type_text = get_package_fun_type_text(item.package_fun_type_enum);
                                    if (!item.alias) {
                                        item.alias = """";
                                    }
                                    if (item.alias instanceof Object) {
                                        item.alias = """";
                                    }
                                }
                                that.packageFunList = billobj;
                            }
                        });

				that.setCtrStatus();
            });
                },
                //功能被引用
                getRefDependencyPackage: function () {
                    var that = this;
                    var billId = that.billId;
                    zmutil.getJson(that.typeKey, ""getRefDependencyPackage"", { id: billId }, function (billList) {
                        console.log(billList);
                        that.dependencyRefDataList = billList;
                        that.dependencyIsRef = true;
                        that.dependencyRefDialogVisible = true;
                    });
                }
                ,
                getDependencyRefPackage: function () {
                    var that = this;
                    var billId = that.billId;
                    zmutil.getJson(that.typeKey, ""getDependencyRefPackage"", { id: billId }, function (billList) {
                        console.log(billList);
                        that.dependencyRefDataList = billList;
                        that.dependencyIsRef = false;
                        that.dependencyRefDialogVisible = true;
                    });
                }
        ,
                     doFormDependency: function () {
                    var that = this;
                    var billId = that.billId;
                    location.href = ""SetDependency.aspx?ptype=appPackage&pid="" + billId;
                }

  }
});

    </script>
");

            });



            // Top button bar. Which buttons appear is decided on the server from edtype, not by
            // Vue.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");

// Detail mode replaces Save with the dependency actions; any other edit type, including an empty
// one, shows Save.
if (edtype != "detail")
{

                WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    保存\r\n                </el-button>\r\n");

}
else
{

                // Shown only when notSysOrDefault holds, meaning billId is non-empty and is
                // neither "sys" nor "default". It navigates to the dependency page with
                // ptype=appPackage and the record id as pid.
                WriteLiteral("                <el-button class=\"btn  \" v-if=\"notSysOrDefault\" v-on:click=\"doFormDependency\">\r\n                    设置依赖\r\n                </el-button>\r\n");


                // getDependencyRefPackage fetches what this package references and sets
                // dependencyIsRef to false, so the dialog gets the references title.
                WriteLiteral("                <el-button class=\"btn  \" v-if=\"notSysOrDefault\" v-on:click=\"getDependencyRefPackage\">\r\n                    功能引用\r\n                </el-button>\r\n");


                // getRefDependencyPackage fetches what references this package and sets
                // dependencyIsRef to true. Both calls fill the shared dependencyRefDataList and
                // open the same dialog only after the response arrives.
                WriteLiteral("                <el-button class=\"btn  \" v-if=\"notSysOrDefault\" v-on:click=\"getRefDependencyPackage\">\r\n                    功能被引用\r\n                </el-button>\r\n");

}

            // Cancel leaves for the list page without saving. The form's ref name formData is what
            // doSave validates, formRules applies by each item's prop, and the tabs start on
            // id_base through activeTabName.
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
            <el-tab-pane name=""id_base"" label=""基本"">
        <el-form-item class=""form-group""");


            // The label text is the localized Alias name, the same lookup used in the Alias length
            // message.
            BeginWriteAttribute("label", " label=\"", 23047, "\"", 23135, 1);

            WriteAttributeValue("", 23055, Lang.GetString(CultureTag, "_Alias"), 23055, 80, false);

            EndWriteAttribute();

            // Leaving Alias or pressing Enter runs onAliasBlur. Only when Alias is set and Name is
            // still empty is Name filled, asynchronously, from zmutil.textToCode's Name passed
            // through zmutil.firstLower; an existing Name is never overwritten.
            WriteLiteral(" prop=\"Alias\">\r\n\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\"  />\r\n\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\"");


            BeginWriteAttribute("label", "      label=\"", 23447, "\"", 23539, 1);

            WriteAttributeValue("", 23460, Lang.GetString(CultureTag, "_Name"), 23460, 79, false);

            EndWriteAttribute();

            // Name carries the required, key-string and 50-character rules through prop Name.
            WriteLiteral("  prop=\"Name\">\r\n\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" />\r\n\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" label=\"包类型\" prop=\"PackageType\">\r\n            ");


            // The numeric selects bind to formData fields; in add mode they start from the 0
            // defaults seeded in mounted.
            Write(Html.ElNumSelect("id_PackageType", QuanoTec.Util.PickListUtil.Sys_AppPackageType, "formData.PackageType", null, null, ""));


            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"图标类型\" prop=\"IconType\">\r\n            ");


            // IconType controls the PackageIcon field below through v-if.
            Write(Html.ElNumSelect("id_IconType", QuanoTec.Util.PickListUtil.Sys_AppIconType, "formData.IconType", null, null, ""));


            // PackageIcon appears only when IconType is above 0. With the default 0 it is hidden,
            // but its value stays in formData and is still saved.
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.IconType>0\" label=\"PackageIcon\" prop=\"PackageIcon\">\r\n            <el-input v-model=\"formData.PackageIcon\" id=\"id_PackageIcon\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"依赖类型\"  prop=\"DependentType\">\r\n\r\n            ");


            Write(Html.ElNumSelect("id_DependentType", QuanoTec.Util.PickListUtil.Sys_AppDependentType, "formData.DependentType", null, null, ""));


            // DependentNo shows for any DependentType above 0, while BusinessType and SubType show
            // only when DependentType is exactly 4.
            WriteLiteral(@"
				
</el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.DependentType>0"" label=""依赖名称"" prop=""DependentNo"">
            <el-input v-model=""formData.DependentNo"" id=""id_DependentNo"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""formData.DependentType==4"" label=""业务类型"" prop=""BusinessType"">
            ");


            Write(Html.ElNumSelect("id_BusinessType", QuanoTec.Util.PickListUtil.Sys_BusinessType, "formData.BusinessType", null, null, ""));


            WriteLiteral(@"
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""formData.DependentType==4"" label=""运营类型"" prop=""SubType"">
            ");


            Write(Html.ElNumSelect("id_SubType", QuanoTec.Util.PickListUtil.Sys_MsgSubType, "formData.SubType", null, null, ""));


            // RefId needs both DependentType 4 and SubType 0. ReserveString and RNO are shown as
            // version and priority; in add mode they start as "1.1" and 0.
            WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""formData.DependentType==4&&formData.SubType==0"" label=""包编号"" prop=""RefId"">
            <el-input v-model=""formData.RefId"" id=""id_RefId"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""包参数"" prop=""PackageParams"">
            <el-input v-model=""formData.PackageParams"" id=""id_PackageParams"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""包内容"" prop=""PackageContent"">
            <el-input v-model=""formData.PackageContent"" id=""id_PackageContent"" type=""textarea"" :rows=""5"" class=""zm-form-input-control"" />
        </el-form-item>

 


        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""PackageInfo"" prop=""PackageInfo"">
            <el-input v-model=""formData.PackageInfo"" id=""id_PackageInfo"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""AppAttach"" prop=""AppAttach"">
            <el-input v-model=""formData.AppAttach"" id=""id_AppAttach"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""PackageAttach"" prop=""PackageAttach"">
            <el-input v-model=""formData.PackageAttach"" id=""id_PackageAttach"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""AppInfo"" prop=""AppInfo"">
            <el-input v-model=""formData.AppInfo"" id=""id_AppInfo"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""OtherAttach"" prop=""OtherAttach"">
            <el-input v-model=""formData.OtherAttach"" id=""id_OtherAttach"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveInt"" prop=""ReserveInt"">
            <el-input v-model=""formData.ReserveInt"" id=""id_ReserveInt"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveType"" prop=""ReserveType"">
            <el-input v-model=""formData.ReserveType"" id=""id_ReserveType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group""  label=""版本号"" prop=""ReserveString"">
            <el-input v-model=""formData.ReserveString"" id=""id_ReserveString"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

                <el-form-item class=""form-group""  label=""优先级"" prop=""RNO"">
                    <el-input v-model=""formData.RNO"" id=""id_RNO"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveText"" prop=""ReserveText"">
            <el-input v-model=""formData.ReserveText"" id=""id_ReserveText"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""PackageFileInfo"" prop=""PackageFileInfo"">
                    <el-input v-model=""formData.PackageFileInfo"" id=""id_PackageFileInfo"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""notSupportFieldShow""");


            BeginWriteAttribute("label", " label=\"", 28953, "\"", 29039, 1);

            WriteAttributeValue("", 28961, Lang.GetString(CultureTag,"_ACV"), 28961, 78, false);

            EndWriteAttribute();

            WriteLiteral(" prop=\"Acv\">\r\n\r\n            ");


            // Acv uses the boolean pick list, and add mode seeds it as true.
            Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv", null, null, ""));


            WriteLiteral("\r\n\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\"");


            BeginWriteAttribute("label", "      label=\"", 29206, "\"", 29300, 1);

            // The Remark label is localized; the field is a five-row textarea limited to 250
            // characters by formRules.
            WriteAttributeValue("", 29219, Lang.GetString(CultureTag, "_Remark"), 29219, 81, false);

            EndWriteAttribute();

            // The tabs come from fillData. Each getBillData row takes otype and ovalue from the
            // saved PackageParams entry with the same sno, or "create" and "" when none matches,
            // and rows are grouped by ptype into {value, label, list} in arrival order. For rows
            // of types A, B, A, the result is two groups, A with two rows and B with one, and
            // editPtypeListValue selects A. Saved JSON is parsed only when it contains "}" after
            // its first character, so "" leaves billListParams empty.
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n            </el-tab-pane>\r\n\r\n       \r\n            <el-tab-pane name=\"id_view_detail\" label=\"详细\">\r\n\r\n                <el-tabs v-model=\"editPtypeListValue\" type=\"card\">\r\n                    <el-tab-pane v-for=\"(item, index) in ptypeList\"\r\n                                 :key=\"item.value\"\r\n                                 :label=\"item.label\"\r\n                                 :name=\"item.value\">\r\n                        <el-table :data=\"item.list\"\r\n                                  style=\"width: 100%\">\r\n");

            // rowAlias and rowAppText skip values that are objects, so such cells show nothing,
            // and app name and title are joined with no separator. Changing a row's otype select
            // updates that row inside ptypeList, which doSave reads. The functions tab lists
            // packageFunList from getPackageFunData, with alias blanked when it is missing or an
            // object. The files tab edits packageFileList: Add appends a static row with an empty
            // path, the static-file button opens the picker with index -1, and Delete removes the
            // row at its index.
            WriteLiteral(@"                            <el-table-column prop=""name""
                                             label=""名称""
                                             width=""180"">
                            </el-table-column>
                            <el-table-column label=""显示名/备注"">
                                <template v-slot=""scope"">
                                    <span>{{rowAlias(scope.row,scope.$index)}}</span>
                                </template>
                            </el-table-column>
                            <el-table-column label=""角色终端"">
                                <template v-slot=""scope"">
                                    <span>{{rowAppText(scope.row,scope.$index)}}</span>
                                </template>
                            </el-table-column>
                            <el-table-column 
                                             label=""导入类型""
                                             width=""200"">
                                <template v-slot=""scope"">
                                    <select v-model=""scope.row['otype']"" class='zm-form-select-control frame-select frame-min-select' v-on:change=""otypeSelectChanged(scope.row,scope.$index)"">
                                        <option v-for=""item in otypeOptions""
                                                :key=""item.value""
                                                :label=""item.label""
                                                :value=""item.value"">
                                            {{item.label}}
                                        </option>
                                    </select>
                                </template>
                            </el-table-column>
                        </el-table>
                    </el-tab-pane>
                </el-tabs>

            </el-tab-pane>
            <el-tab-pane name=""id_view_fun"" label=""功能"">
                <el-table :data=""packageFunList"" style=""width:100%"">
                    <el-table-column label=""名称"">
                        <template v-slot=""scope"">
                            <span>{{scope.row['name']}}</span>
                            <span>{{scope.row['alias']}}</span>
                        </template>
                    </el-table-column>
                    <el-table-column label=""父类型"" prop=""ptype""></el-table-column>
                    <el-table-column label=""父名称"">
                        <template v-slot=""scope"">
                            <div>
                                <div>
                                    <span>{{scope.row['pname']}}</span>
                                    <span>{{scope.row['palias']}}</span>
                                </div>
                            </div>
                        </template>
                    </el-table-column>
                    <el-table-column label=""类型"" prop=""package_fun_type_text""></el-table-column>
                </el-table>
            </el-tab-pane>


            <el-tab-pane name=""id_view_files"" label=""文件"">
                <el-form-item class=""form-group"" label-width=""0"" prop=""PackageFileInfo"">
                    <div class=""tab_bottom_div"">
                        <el-button-group class=""zm-button-list zm-button-list-right"">
                            <el-button size=""mini"" type=""primary"" class=""btn"" v-on:click=""doPackageFileAdd"">
                                添加
                            </el-button>
                            <el-button size=""mini"" class=""btn  do-cancel"" v-on:click=""doPackageFileAddStatic"">
                                添加静态文件
                            </el-button>
                        </el-button-group>
                        <el-table :data=""packageFileList"" style=""width:100%"">

                            <el-table-column label=""文件类型"">
                                <template v-slot=""scope"">
                                    <select v-model=""scope.row['fileType']"" class='zm-form-select-control frame-select frame-min-select'>
                                        <option v-for=""item in packageFileTypeOption""
                                                :key=""item.value""
                                                :label=""item.label""
                                                :value=""item.value"">
                                            {{item.label}}
                                        </option>
                                    </select>
                                </template>
                            </el-table-column>
                            <el-table-column label=""相对路径"">
                                <template v-slot=""scope"">
                                    <el-input v-model=""scope.row['filePath']"" maxlength=""500""
                                              placeholder='请输入相对路径'
                                              size=""mini"" />
                                </template>
                            </el-table-column>

                            <el-table-column fixed=""right""
                                             label=""操作""
                                             align=""center""
                                             header-align=""center""
                                             min-width=""100"">
                                <template v-slot=""scope"">
                                    <el-button type=""text"" v-on:click=""doPackageFileDelete(scope.row,scope.$index)"">删除</el-button>
                                </template>
                            </el-table-column>
                        </el-table>
                    </div>
                </el-form-item>
            </el-tab-pane>

            <el-tab-pane name=""id_view_adv"" label=""高级流程"">
                <fix-flow-editor :value=""listNodeConfig""></fix-flow-editor>
            </el-tab-pane>
        </el-tabs>
    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");

// The bottom Save follows the same rule as the top bar and is hidden only in detail mode; Cancel
// is written unconditionally.
if (edtype != "detail")
{

                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");

}

            // The dependency dialog lists dependencyRefDataList. Its source column puts tname and
            // talias with an arrow before the source only when has_parent is 1. The picker dialog
            // loads resourceDlgSrc, whose popupID is the same key the global frame callbacks
            // check, and closing it by any route goes through resourceDlgClose.
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>


<el-dialog :title=""dependencyRefDialogTitle""
           :visible.sync=""dependencyRefDialogVisible""
           width=""80%""
           center>
    <el-table :data=""dependencyRefDataList"" style=""width:100%"">
        <el-table-column label=""引用功能"">
            <template v-slot=""scope"">
                <span>{{scope.row['pname']}}</span>
                <span>{{scope.row['palias']}}</span>
            </template>
        </el-table-column>
        <el-table-column label=""引用类型"" prop=""ptype""></el-table-column>
                    <el-table-column label=""名称标题"">
                        <template v-slot=""scope"">
                            <span>{{scope.row['name']}}</span>
                            <span>{{scope.row['alias']}}</span>
                        </template>
                    </el-table-column>
        <el-table-column label=""来源类型"" prop=""stype""></el-table-column>
        <el-table-column label=""来源名称"">
            <template v-slot=""scope"">
                <div>
                    <div v-if=""scope.row['has_parent']==1"">
                        <span>{{scope.row['tname']}}</span>
                        <span>{{scope.row['talias']}}</span>
                        <span>=></span>
                    </div>
                    <div>
                        <span>{{scope.row['sname']}}</span>
                        <span>{{scope.row['salias']}}</span>
                    </div>
                </div>
            </template>
        </el-table-column>
                </el-table>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button v-on:click=""dependencyRefDialogVisible = false"">取 消</el-button>
    </span>
</el-dialog>


<el-dialog title=""选择图片"" width=""96%"" :visible.sync=""resourceDlgActive"" :before-close=""resourceDlgClose"" center>
    <iframe :src=""resourceDlgSrc"" frameborder=""0"" width=""100%"" height=""350px""></iframe>
    <span slot=""footer"" class=""dialog-footer"">
        <el-button type=""primary"" v-on:click=""resourceDlgOk"">确 定</el-button>
        <el-button v-on:click=""resourceDlgClose"">取 消</el-button>
    </span>
</el-dialog>");



        }
    }

}
