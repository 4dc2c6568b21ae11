/*
 * Renders a popup page for editing the settings of one data processing group, and is meant to run
 * inside an iframe that a parent window hosts. ExecuteAsync sets the page values and the layout,
 * registers a Scripts section, and then writes the form markup as the page body. The Scripts
 * section writes popupID, isCreate and name from ViewData into an inline script. That script reads
 * the group data and option lists from globals on window.parent and binds them to a Vue instance
 * built by ManageVue. Saving runs the other way: the parent calls window.saveIsOk, which returns
 * formData through window.parent.frameReturnData.
 */
using System;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using QuanoTec;
using System.Web;
using QuanoTec.WebApp;
namespace QuanoTec.StartViews
{
	/// <summary>
	/// The model type is System.Object and Model is never read, so the page's only inputs are the
	/// three ViewData values written into the script and the objects the script finds on the parent
	/// window.
	/// </summary>
	public class FreeController_dataProcessGroup : RazorViewBase<System.Object>
	{
	    /// <summary>
		/// Action视图执行
		/// </summary>
		/// <returns></returns>

		public override async System.Threading.Tasks.Task ExecuteAsync()
		{
		// Title and MenuKey are placed in ViewData before the Scripts section is defined and
		// before the body is written, so both are already set when the layout renders.
		ViewData["Title"] = "数据处理组";
		ViewData["MenuKey"] = "CustomFonts";
		// The path is relative to this view's folder. The body written at the end and the Scripts
		// section defined below are both handed to this shared layout, which places them.
		Layout = "../Shared/_Manage.cshtml";
	var cultureTag = ViewData["CultureTag"];
		// DefineSection only stores the delegate. Its body runs when the layout renders the
		// "Scripts" section, which is after ExecuteAsync has written the markup below, so the
		// ViewData reads inside it happen at that later point.
		DefineSection("Scripts", async () =>
		{
			WriteLiteral("\r\n    ");
			 // Both editor partials are written ahead of the inline script in the same section, so
			 // anything they define is already in place when ManageVue is called further down.
			 PartialView(new StartViews.Shared_ScriptEditor()); 
			WriteLiteral("\r\n    ");
			 PartialView(new StartViews.Shared_FlowEditor()); 
			// Opens the inline script. popupID is written with no quotes around it, so the
			// ViewData value must be text that reads as a JavaScript number.
			WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
			// If the popupID entry is missing, nothing is written after the equals sign. The
			// statement would then not parse, and none of the later code in this script block
			// would run.
			Write(ViewData["popupID"]);
			WriteLiteral(";\r\n        var isCreate = ");
			// isCreate is also written bare, so its text has to be a valid JavaScript expression,
			// such as true or false. It is stored in the Vue data, but none of the shown markup or
			// methods read it.
			Write(ViewData["isCreate"]);
			WriteLiteral(";\r\n        var name = '");
			// name lands between single quotes, so it becomes a JavaScript string. The form's name
			// input binds formData.name, not this value.
			Write(ViewData["name"]);
			// The parent window must already define _dataProcessConfig, _dataProcessGroupData,
			// _dataDefineList, _DataSourceList (capital D), _allMainDataList and
			// _dataFieldOptions. formData is set to the _dataProcessGroupData object. isInIframe
			// multiplies popupID by 1, so popupID 3 gives true and 0 gives false. This literal
			// stops in the middle of allMainDataList, and the next literal finishes the word, so
			// the two chunks must stay next to each other.
			WriteLiteral("';\r\n        var dataProcessConfig = window.parent._dataProcessConfig;\r\n        var dataProcessGroupData = window.parent._dataProcessGroupData;\r\n        var dataDefineList = window.parent._dataDefineList;\r\n        var dataSourceList = window.parent._DataSourceList;\r\n        var allMainDataList = window.parent._allMainDataList;\r\n        var dataFieldOptions = window.parent._dataFieldOptions;\r\n        console.log(dataSourceList);\r\n        console.log(dataDefineList);\r\n        console.log(dataProcessGroupData);\r\n        console.log(allMainDataList);\r\n        console.log(dataFieldOptions);\r\n\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n                    isCreate: isCreate,\r\n                    name: name,\r\n                    activeTabName :\"id_base\",\r\n                    dataSourceList: dataSourceList,\r\n                    dataDefineList: dataDefineList,\r\n                    allMainDataList: allMainD");
			// typeData lists seven processing types for the read-only type select. isDataDefine is
			// true only when formData.type equals "dataDefine", and it gates the delete and save
			// tabs. dataSourceOptionData starts with an empty entry, then adds each source whose
			// methodtype is not "fun", labelled with note, a space, then name. For example,
			// {name:"saveUser", note:"Save", methodtype:"sql"} gives value "saveUser" and label
			// "Save saveUser". Inside a frame, mounted hides the surrounding frame parts and
			// passes this window to window.parent.frameReady.
			WriteLiteral(@"ataList,
                    dataProcessConfig: dataProcessConfig,
                    formData: dataProcessGroupData,
                    dataFieldOptions: dataFieldOptions,
                    typeData: [{
                        key: ""default"",
                        label: ""默认""
                    }, {
                        key: ""form"",
                        label: ""表单""
                    }, {
                        key: ""formSearch"",
                        label: ""表单搜索""
                    }, {
                        key: ""report"",
                        label: ""报表""
                    }, {
                        key: ""reportSearch"",
                        label: ""报表搜索""
                    }, {
                        key: ""dataDefine"",
                        label: ""数据定义""
                    }, {
                        key: ""dataDefineSearch"",
                        label: ""数据定义搜索""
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
            }
            }, 
            
            computed: {
                isDataDefine: function () {
                    var that = this;
                    return that.formData.type == ""dataDefine"";
                },
                dataSourceOptionData: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        value: """",
                        content: """",
                    });
                    if (that.dataSourceList && that.dataSourceList.length > 0) {
                        for (var item of that.dataSourceList) {
                            if (item.methodtype != ""fun"") {
                                list.push({
                                    value: item.name,
                                    content: item.note + "" "" + item.name
                                });
                            }
                        }
                    }
                    return list;
                },
                dataNameOption: function () {
                    var that = this;
                    var list = [];
                    list.push({
                        value: """",
                        content: """",
                    });
                    if (that.dataDefineList && that.dataDefineList.length > 0) {
                        for (var item of that.dataDefineList) {
                            list.push({
                                value: item.name,
                                content: item.name
                      ");
			// This literal begins by closing the push call left open in the previous chunk.
			// dataNameOption opens with an empty entry, then appends each dataDefineList item by
			// its lowercase name and each allMainDataList item by its capitalised Name. Nothing
			// removes duplicates, so a name found in both lists appears twice. typeKey is the
			// fixed "SysSetForm" given to every script editor. parametersList returns a function
			// that yields an empty array for any field key.
			WriteLiteral(@"      });
                        }
                    }
                    if (that.allMainDataList && that.allMainDataList.length > 0) {
                        for (var item of that.allMainDataList) {
                            list.push({
                                value: item.Name,
                                content: item.Name
                            });
                        }
                    }
                    return list;
                },
    typeKey: function () { 
                    return ""SysSetForm"";
    },
                // 控制显示的内容
                parametersList: function () {
                    return function (value) {
                        return [];
                    }
                }
            },
    methods: {
        checkSave: function() {
             var that = this;
            //if (that.formData.defaultGen == """") {
            //    that.$message(""名称不能为空！"");
            //    return false;
            //}
            // if (that.formData.type == """") {
            //    that.$message(""类型没有选择！"");
            //    return false;
            //}

");
			// Every check in checkSave is commented out, so it always returns true. As a result,
			// saveIsOkInner always builds {result:"ok", data: formData}, passes it with popupID to
			// window.parent.frameReturnData, and returns true. Any check added to checkSave
			// decides whether the parent receives the data at all. This chunk ends inside the if
			// block, and the next literal closes it.
			WriteLiteral(@"            //  if (that.formData.beforeGetData == """") {
            //    that.$message(""动作不能为空！"");
            //    return false;
            //}
            //else if (!zmutil.checkIsKey(that.formData.beforeGetData)) { 
            //     that.$message(""动作不规范！"");
            //    return false;
            //}
            

            //    if (1 * that.formData.checkValueScript <= 0) { 
            //        that.$message(""刷新时间需要大于0的整数！"");
            //    return false;
            //    }
            //}
            
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                //that.formData.url = that.requestUrl;
                //if (!that.formData.getDataScript) { 
                //    that.formData.getDataScript = {};
                //}
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
     ");
			// window.saveIsOk is the global that the parent calls on the window it received
			// through frameReady. It passes on saveIsOkInner's boolean, so the parent can tell
			// whether data was sent. The rest of this literal ends the Vue options and the script
			// and adds the icons_container flex style.
			WriteLiteral(@"       }
            return false;
        },
    }
});
  window.saveIsOk = function () {
      return myVue.saveIsOkInner();
       };



</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }

</style>
");
		});
			// The body is one el-form bound to formData, with tabs switched by activeTabName and
			// starting on id_base. In the base tab, name, type and dataName are disabled, so they
			// show the parent's values and cannot be edited here. Most script fields pair a
			// checkbox flag with a flow-js-editor that shows only while the flag is true, and each
			// editor gets the shared typeKey plus its own subkey. The deleteAction and saveAction
			// selects use dataSourceOptionData. rowNumberField uses dataFieldOptions and shows
			// only when hasRowNumber is set. Many tabs and items also need notSupportFieldShow to
			// be truthy.
			WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\">\r\n            <el-tab-pane name=\"id_base\" label=\"基本\">\r\n        <el-form-item class=\"form-group\" label=\"名称\" prop=\"name\">\r\n            <el-input v-model=\"formData.name\" :disabled=\"true\" id=\"id_name\" type=\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"处理类型\" prop=\"type\">\r\n                    <el-select v-model='formData.type' :disabled=\"true\" class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in typeData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"数据定义\"  prop=\"dataName\">\r\n                    <el-select v-model=\"formData.dataName\" id='id_dataName' :disabled=\"true\" class='zm-form-select-control '>\r\n                <el-option v-for=\"item in dataNameOption\"\r\n                           :key=\"item.value\"\r\n                           :label=\"item. content\"\r\n                           :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>\r\n            </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用所有脚本\" prop=\"allGen\">\r\n                    <el-checkbox v-model=\"formData.allGen\" id=\"id_pageDisabled\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n\r\n" +
"            <el-tab-pane name=\"id_change\" label=\"数据改变\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"改变前\" prop=\"beforeSetData\">\r\n                    <el-checkbox v-model=\"formData.beforeSetData\" id=\"id_beforeSetData\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变前动作\" v-if=\"formData.beforeSetData\" prop=\"beforeSetDataScript\">\r\n                    <flow-js-editor sname=\"改变前动作\" id='id_beforeSetDataScript' v-model=\"formData.beforeSetDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('beforeSetDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"beforeSetDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变后\" prop=\"afterSetData\">\r\n                    <el-checkbox v-model=\"formData.afterSetData\" id=\"id_afterSetData\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变后动作\" v-if=\"formData.afterSetData\" prop=\"afterSetDataScript\">\r\n                    <flow-js-editor sname=\"改变后动作\" id='id_afterSetDataScript' v-model=\"formData.afterSetDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('afterSetDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"afterSetDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n            </el-tab-pane>\r\n" +
"            <el-tab-pane name=\"id_delete\" v-if=\"isDataDefine\" label=\"删除\">\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"改变前\" prop=\"mutiDeleteData\">\r\n                    <el-checkbox v-model=\"formData.mutiDeleteData\" id=\"id_mutiDeleteData\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变前动作\" v-if=\"notSupportFieldShow&&formData.mutiDeleteData\" prop=\"mutiDeleteDataScript\">\r\n                    <flow-js-editor sname=\"改变前动作\" id='id_mutiDeleteDataScript' v-model=\"formData.mutiDeleteDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('mutiDeleteDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"mutiDeleteDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"改变后\" prop=\"mutiEditData\">\r\n                    <el-checkbox v-model=\"formData.mutiEditData\" id=\"id_mutiEditData\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变后动作\" v-if=\"notSupportFieldShow&&formData.mutiEditData\" prop=\"mutiEditDataScript\">\r\n                    <flow-js-editor sname=\"改变后动作\" id='id_mutiEditDataScript' v-model=\"formData.mutiEditDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('mutiEditDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"mutiEditDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"改变前\" prop=\"deleteIndexData\">\r\n                    <el-checkbox v-model=\"formData.deleteIndexData\" id=\"id_deleteIndexData\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变前动作\" v-if=\"notSupportFieldShow&&formData.deleteIndexData\" prop=\"deleteIndexScript\">\r\n                    <flow-js-editor sname=\"改变前动作\" id='id_deleteIndexScript' v-model=\"formData.deleteIndexScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('deleteIndexScript')\" v-bind:typekey=\"typeKey\" subkey=\"deleteIndexScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"改变后\" prop=\"editData\">\r\n                    <el-checkbox v-model=\"formData.editData\" id=\"id_editData\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"改变后动作\" v-if=\"notSupportFieldShow&&formData.editData\" prop=\"editDataScript\">\r\n                    <flow-js-editor sname=\"改变后动作\" id='id_editDataScript' v-model=\"formData.editDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('editDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"editDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"删除动作\" prop=\"deleteAction\">\r\n                    <el-select v-model='formData.deleteAction' class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in dataSourceOptionData\" :value=\"item.value\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n" +
"            <el-tab-pane name=\"id_script2\" v-if=\"isDataDefine\" label=\"保存\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"保存动作\" prop=\"saveAction\">\r\n                    <el-select v-model='formData.saveAction' class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in dataSourceOptionData\" :value=\"item.value\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n                    </el-select>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"生成默认值脚本\" prop=\"defaultDataGen\">\r\n                    <el-checkbox v-model=\"formData.defaultDataGen\" id=\"id_defaultDataGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加默认值脚本\" v-if=\"notSupportFieldShow&&formData.defaultDataGen\" prop=\"defaultDataScript\">\r\n                    <flow-js-editor sname=\"附加默认值脚本\" id='id_defaultDataScript' v-model=\"formData.defaultDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('defaultDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"defaultDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"生成加载数据脚本\" prop=\"loadDataGen\">\r\n                    <el-checkbox v-model=\"formData.loadDataGen\" id=\"id_loadDataGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow&&formData.loadDataGen\" label=\"附加加载数据脚本\" prop=\"loadDataScript\">\r\n                    <flow-js-editor sname=\"附加加载数据脚本\" id='id_loadDataScript' v-model=\"formData.loadDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('loadDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"loadDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"生成保存数据脚本\" prop=\"saveDataGen\">\r\n                    <el-checkbox v-model=\"formData.saveDataGen\" id=\"id_saveDataGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加保存数据脚本\" v-if=\"notSupportFieldShow&&formData.saveDataGen\" prop=\"saveDataScript\">\r\n                    <flow-js-editor sname=\"附加保存数据脚本\" id='id_saveDataScript' v-model=\"formData.saveDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('saveDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"saveDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"生成列表脚本\" prop=\"listDataGen\">\r\n                    <el-checkbox v-model=\"formData.listDataGen\" id=\"id_listDataGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加列表脚本\" v-if=\"notSupportFieldShow&&formData.listDataGen\" prop=\"listDataScript\">\r\n                    <flow-js-editor sname=\"附加列表脚本\" id='id_listDataScript' v-model=\"formData.listDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('listDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"listDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n\r\n            </el-tab-pane>\r\n\r\n\r\n" +
"            <el-tab-pane name=\"id_edit\" v-if=\"notSupportFieldShow\" label=\"编辑\">\r\n                <el-form-item class=\"form-group\" label=\"启用编辑方法\" prop=\"editGen\">\r\n                    <el-checkbox v-model=\"formData.editGen\" id=\"id_editGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"编辑方法\" prop=\"editScript\">\r\n                    <flow-js-editor sname=\"编辑方法\" id='id_editScript' v-model=\"formData.editScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('editScript')\" v-bind:typekey=\"typeKey\" subkey=\"editScript\"></flow-js-editor>\r\n\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"启用按行编辑\" prop=\"editIndexGen\">\r\n                    <el-checkbox v-model=\"formData.editIndexGen\" id=\"id_editIndexGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"按行编辑方法\" prop=\"editIndexScript\">\r\n                    <flow-js-editor sname=\"按行编辑方法\" id='id_editIndexScript' v-model=\"formData.editIndexScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('editIndexScript')\" v-bind:typekey=\"typeKey\" subkey=\"editIndexScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n\r\n            </el-tab-pane>\r\n           \r\n" +
"            <el-tab-pane name=\"id_check2\" v-if=\"notSupportFieldShow\" label=\"校验\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"生成校验脚本\" prop=\"checkDataGen\">\r\n                    <el-checkbox v-model=\"formData.checkDataGen\" id=\"id_checkDataGen\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加校验脚本\" v-if=\"formData.checkDataGen\" prop=\"checkDataScript\">\r\n                    <flow-js-editor sname=\"附加校验脚本\" id='id_checkDataScript' v-model=\"formData.checkDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('checkDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"checkDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n\r\n" +
"            <el-tab-pane name=\"id_sort\" label=\"排序\">\r\n                <el-form-item class=\"form-group\" label=\"排序行号\" prop=\"hasRowNumber\">\r\n                    <el-checkbox v-model=\"formData.hasRowNumber\" id=\"id_hasRowNumber\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"行号字段\" v-if=\"formData.hasRowNumber\" prop=\"rowNumberField\">\r\n                    <el-select v-model='formData.rowNumberField' class=\"zm-form-select-control\">\r\n                        <el-option v-for=\"item in dataFieldOptions\" :value=\"item.value\" :key=\"item.value\" :label=\"item.content\"></el-option>\r\n                    </el-select>\r\n               </el-form-item>\r\n            </el-tab-pane>\r\n          \r\n     \r\n" +
"            <el-tab-pane name=\"id_check\" v-if=\"notSupportFieldShow\" label=\"检验\">\r\n\r\n <el-form-item class=\"form-group\"      label=\"生成校验脚本\"   prop=\"checkValueGen\">\r\n    <el-checkbox v-model=\"formData.checkValueGen\"  id=\"id_checkValueGen\" type=\"text\" class=\"zm-form-input-control\">是</el-checkbox>\r\n</el-form-item> \r\n<el-form-item  class=\"form-group\"   label=\"附加校验脚本\"   v-if=\"formData.checkValueGen\"  prop=\"checkValueScript\">\r\n            <flow-js-editor sname=\"附加校验脚本\" id='id_checkValueScript' v-model=\"formData.checkValueScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('checkValueScript')\" v-bind:typekey=\"typeKey\" subkey=\"checkValueScript\"></flow-js-editor>\r\n</el-form-item>\r\n            </el-tab-pane>\r\n" +
"            <el-tab-pane name=\"id_script\" v-if=\"notSupportFieldShow\" label=\"脚本\">\r\n<el-form-item class=\"form-group\"      label=\"生成默认值脚本\"  prop=\"defaultGen\">\r\n      <el-checkbox v-model=\"formData.defaultGen\" id=\"id_defaultGen\"  class=\"zm-form-check-control\">是</el-checkbox>\r\n</el-form-item> \r\n <el-form-item  class=\"form-group\"   label=\"附加默认值脚本\"  v-if=\"formData.defaultGen\"    prop=\"defaultScript\">\r\n            <flow-js-editor sname=\"附加默认值脚本\" id='id_defaultScript' v-model=\"formData.defaultScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('defaultScript')\" v-bind:typekey=\"typeKey\" subkey=\"defaultScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n<el-form-item  class=\"form-group\"  label=\"生成加载数据脚本\"  prop=\"loadGen\">\r\n<el-checkbox v-model=\"formData.loadGen\" id=\"id_loadGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\t\r\n</el-form-item>\r\n<el-form-item  class=\"form-group\"  v-if=\"formData.loadGen\"   label=\"附加加载数据脚本\"  prop=\"loadScript\">\r\n            <flow-js-editor sname=\"附加加载数据脚本\" id='id_loadScript' v-model=\"formData.loadScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('loadScript')\" v-bind:typekey=\"typeKey\" subkey=\"loadScript\"></flow-js-editor>\r\n</el-form-item> \r\n\r\n <el-form-item  class=\"form-group\"   label=\"生成保存数据脚本\"  prop=\"saveGen\">\r\n<el-checkbox v-model=\"formData.saveGen\" id=\"id_saveGen\"  class=\"zm-form-check-control\">是</el-checkbox>\r\n</el-form-item> \r\n<el-form-item  class=\"form-group\"   label=\"附加保存数据脚本\"   v-if=\"formData.saveGen\"    prop=\"saveScript\">\r\n            <flow-js-editor sname=\"附加保存数据脚本\" id='id_saveScript' v-model=\"formData.saveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('saveScript')\" v-bind:typekey=\"typeKey\" subkey=\"saveScript\"></flow-js-editor>\r\n</el-form-item> \r\n <el-form-item  class=\"form-group\"  label=\"生成列表脚本\"  prop=\"listGen\">\r\n         <el-checkbox v-model=\"formData.listGen\" id=\"id_listGen\"  class=\"zm-form-check-control\">是</el-checkbox>\t\r\n    </el-form-item>\r\n<el-form-item  class=\"form-group\"   label=\"附加列表脚本\"  v-if=\"formData.listGen\"    prop=\"listScript\">\r\n            <flow-js-editor sname=\"附加列表脚本\" id='id_listScript' v-model=\"formData.listScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('listScript')\" v-bind:typekey=\"typeKey\" subkey=\"listScript\"></flow-js-editor>\r\n</el-form-item>\r\n\r\n      \r\n            </el-tab-pane>\r\n\r\n\r\n\r\n" +
"            <el-tab-pane name=\"id_control\" v-if=\"notSupportFieldShow\" label=\"控制\">\r\n            </el-tab-pane>\r\n\r\n            <el-tab-pane name=\"id_scriptreserve\" v-if=\"notSupportFieldShow\" label=\"保留\">\r\n                <el-form-item class=\"form-group\" label=\"生成默认值脚本\" prop=\"defaultReserveGen\">\r\n                    <el-checkbox v-model=\"formData.defaultReserveGen\" id=\"id_defaultReserveGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加默认值脚本\" v-if=\"formData.defaultReserveGen\" prop=\"defaultReserveScript\">\r\n                    <flow-js-editor sname=\"附加默认值脚本\" id='id_defaultReserveScript' v-model=\"formData.defaultReserveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('defaultReserveScript')\" v-bind:typekey=\"typeKey\" subkey=\"defaultReserveScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"生成加载数据脚本\" prop=\"loadReserveGen\">\r\n                    <el-checkbox v-model=\"formData.loadReserveGen\" id=\"id_loadReserveGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"formData.loadReserveGen\" label=\"附加加载数据脚本\" prop=\"loadReserveScript\">\r\n                    <flow-js-editor sname=\"附加加载数据脚本\" id='id_loadReserveScript' v-model=\"formData.loadReserveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('loadReserveScript')\" v-bind:typekey=\"typeKey\" subkey=\"loadReserveScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" label=\"生成保存数据脚本\" prop=\"saveReserveGen\">\r\n                    <el-checkbox v-model=\"formData.saveReserveGen\" id=\"id_saveReserveGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加保存数据脚本\" v-if=\"formData.saveReserveGen\" prop=\"saveReserveScript\">\r\n                    <flow-js-editor sname=\"附加保存数据脚本\" id='id_saveReserveScript' v-model=\"formData.saveReserveScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('saveReserveScript')\" v-bind:typekey=\"typeKey\" subkey=\"saveReserveScript\"></flow-js-editor>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"生成列表脚本\" prop=\"cancelDataGen\">\r\n                    <el-checkbox v-model=\"formData.cancelDataGen\" id=\"id_cancelDataGen\" class=\"zm-form-check-control\">是</el-checkbox>\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"附加列表脚本\" v-if=\"formData.cancelDataGen\" prop=\"cancelDataScript\">\r\n                    <flow-js-editor sname=\"附加列表脚本\" id='id_cancelDataScript' v-model=\"formData.cancelDataScript\" class='script-edit zm-form-script-control ' v-bind:parameters=\"parametersList('cancelDataScript')\" v-bind:typekey=\"typeKey\" subkey=\"cancelDataScript\"></flow-js-editor>\r\n                </el-form-item>\r\n\r\n\r\n            </el-tab-pane>\r\n\r\n\r\n\r\n\r\n        </el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
		}
	}
}
