/*
 * Renders a page for editing one data-change action: its script, function name, optional alias and
 * the data-process keys it reacts to. ExecuteAsync sets the title, menu key and layout, registers
 * a Scripts section holding two editor partials and a Vue app, then writes the form markup. The
 * Vue app reads its edit target, the action list and the data-process options from globals on
 * window.parent. Script edits post the flow design to the server to pre-select data processes and
 * propose a function name. Saving validates the name and returns the form through
 * window.parent.frameReturnData.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Threading.Tasks;
    using System.Web;

    public class FlowDefine_ChangeActionEdit : RazorViewBase<dynamic>
    {
        public FlowDefine_ChangeActionEdit()
        {
        }
        /// <summary>
        /// ViewData entries and Layout are set before the Scripts section is registered and before
        /// the body markup is written, so the layout named here has them when it renders the page.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            var CultureTag = ViewData["CultureTag"];
            ViewData["Title"] = "数据变化执行动作";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";

            // The section is a deferred callback; the script and flow editor partials are written
            // in that order, ahead of the inline script block that follows them.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                PartialView(new Shared_ScriptEditor());
                WriteLiteral("\r\n    ");
                PartialView(new Shared_FlowEditor());
                // ViewData values are spliced into JavaScript source: popupID and isCreate as bare
                // expressions, name, convertType and typepre inside double quotes. isInIframe
                // multiplies popupID by 1, so a popupID of 0 means standalone and 5 means popup.
                WriteLiteral(@"
    <script type=""text/javascript"">
        var popupID=");
               Write(ViewData["popupID"]);
                WriteLiteral(";\r\n        var isCreate=");
                Write(ViewData["isCreate"]);
                WriteLiteral(";\r\n        var nameEdit=\"");
                 Write(ViewData["name"]);
                WriteLiteral("\";\r\n        var hasobj=0;\r\n        var convertType=\"");
                     Write(ViewData["convertType"]);
                WriteLiteral("\";\r\n        var typepre = \"");
                   Write(ViewData["typepre"]);
                // The edit target, all actions, every data-process option and the selected keys
                // come from window.parent globals. The data isCreate becomes a boolean, but
                // mounted tests the raw number. The typeData keys flow, formula and setvalformula
                // feed the type select.
                WriteLiteral(@""";
        var changeActionEdit = window.parent._changeActionEdit;
        var allchangeAction = window.parent._allchangeAction;
        var allDataProcessList = window.parent._changeActionAllDataProcessList;
        var selectedDataProcessKeyArray = window.parent._changeActionSelectedDataProcessKeyArray;

        function isInIframe(){
            return (1*popupID)>0;
        }
var myVue = ManageVue({
    data() {
        return {
            popupID: popupID,
            isCreate: (isCreate == 1),
            allchangeAction: allchangeAction,
            allDataProcessList: allDataProcessList,
            selectedDataProcessKeyArray: selectedDataProcessKeyArray,
            oldFunName: """",
            oldScript: """",
            typeData: [{
                key: ""flow"",
                label: ""码流脚本""
            }, {
                key: ""formula"",
                label: ""公式""
            }, {
                key: ""setvalformula"",
                label: ""赋值公式""
            }],
    ");
                // formData defaults to type flow with empty fields. mounted runs only inside a
                // popup: it hides the frame chrome and calls frameReady. In edit mode it adopts
                // the parent's changeActionEdit object as formData and stores its funName and
                // script, which checkSave and scriptChanged later compare against.
                WriteLiteral(@"        formData: {
                type: ""flow"",
                funName: """",
                alias: """",
                setName: """",
                script: """",
                formula: """"
            },
            baseactiveTabName: ""id_base_info""
        };
    },
    mounted() {
        var that = this;
        if (isInIframe()) {
            //隐藏框架的上 左 下
            that.hideFrameDiv();
            window.parent.frameReady(popupID, window);

            if (isCreate) {

            } else {
                that.formData = changeActionEdit;
                that.oldFunName = changeActionEdit.funName;
                that.oldScript = changeActionEdit.script;

            }
        }
    },
    computed: {
        typeKey: function () {
            return ""SysSetForm"";
        },
        // 控制显示的内容
        parametersList: function () {
            return function (value) {
                return [];
            }
        },
        isTypeFlow: function () {
          ");
                // findAllDataProcessListByKey returns the first entry whose key matches, or null.
                // scriptChangedGetDataList skips names that are already selected and names with no
                // matching entry. Example: selected keys ["a"], names a and b, and an entry keyed
                // b give ["a","b"].
                WriteLiteral(@"  var that = this;
            return that.formData.type == ""flow""
        }
    },
    methods: {
                findAllDataProcessListByKey:function(key){
                    var that = this;
                     for(var item of that.allDataProcessList){
                        if(item.key==key){
                             return item;
                        }
                    }
                    return null;
                },
                scriptChangedGetDataList: function (dataList){ 
                    var that = this;
                    for(var item of dataList){
                        var name=item.name;
                        if(that.selectedDataProcessKeyArray.indexOf(name)>=0){
                            continue;
                        }
                        var dataItem=that.findAllDataProcessListByKey(name);
                        if(dataItem&&dataItem.key){
                            that.selectedDataProcessKeyArray.push(dataItem.key);
            ");
                // scriptChangedSetDataList only fills an empty funName. It takes the last item's
                // name, passes it through zmutil.underScoreToCamelCase and appends ChangeAction.
                // The caller only invokes it with a non-empty list. scriptChanged ignores a value
                // equal to oldScript and acts only when the third split segment is flow.
                WriteLiteral(@"            }
                    }
                    console.log(that.selectedDataProcessKeyArray);
                },
            scriptChangedSetDataList: function (dataList){
                  var that = this;
                  if(!that.formData.funName)
                  {
                    var name=dataList[dataList.length-1].name;
                    var fname= zmutil.underScoreToCamelCase(name)+""ChangeAction"";
                    that.formData.funName=fname;
                  }
            },
                scriptChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (that.oldScript != val) {
                        var splitStr = zmutil.getMethodSplitStr();
                        if (val && val.indexOf(splitStr) >= 0) {
                            var ary = val.split(splitStr);
                            if (ary[2] == ""flow"") {
                                var design = ary[3];
                        ");
                // The fourth segment is posted as DesignConfig. The two result lists are handled
                // independently, each only when non-empty. oldScript is updated at once rather
                // than in the callback, so the same text arriving again posts nothing.
                WriteLiteral(@"        console.log(design);
                                zmutil.postJson('SysFlowDefine', ""scriptGetSetDatas"", {}, {
                                    DesignConfig: design
                                }, function (rdata) {
                                    console.log(rdata);
                                    if (rdata && rdata.getDataList && rdata.getDataList.length > 0) {
                                        that.scriptChangedGetDataList(rdata.getDataList);
                                    }

                                    if (rdata && rdata.setDataList && rdata.setDataList.length > 0) {
                            that.scriptChangedSetDataList(rdata.setDataList);
                                    }
                                });
                            }
                        }
                        that.oldScript = val;
                    }
                },
                checkSave: function() {
                    var that = this;
           ");
                // checkSave requires a script first. In edit mode an unchanged funName returns
                // true before any name rule runs. Otherwise the name must be non-empty, longer
                // than 3 characters ("abc" fails, "abcd" passes) and accepted by
                // zmutil.checkIsKey.
                WriteLiteral(@"         
                    var formData = that.formData;
                    if (!formData.script) {
                        that.$message(""变化动作不能为空！"");
                        return false;
                    }
                    var isCreate = that.isCreate;
                    if (!isCreate) {
                        if (formData.funName == that.oldFunName) {
                            //动作名称没有修改
                            return true;
                        }
                    }
                    if (!formData.funName) {
                        that.$message(""动作名称不能为空！"");
                        return false;
                    }
                    if (formData.funName.length<=3) {
                        that.$message(""动作名称太短，需要大于3个字符！"");
                        return false;
                    }
                    if (!zmutil.checkIsKey(formData.funName)) {
                        that.$message(""动作名称不符合要求，需要字母数字下划线的组合！"");
                        return false;
    ");
                // After the reserved-word test, the name is compared exactly with every method
                // name in the parent Root's client schema, and any match blocks saving; the
                // schema's data list is only logged.
                WriteLiteral(@"                }
                    if (zmutil.checkIsKeyWord(formData.funName)) {
                        that.$message(""动作名称不能是系统保留关键字！"");
                        return false;
                    }
                    var clientSchemaData = window.parent.Root.getClientSchemaData();
                    console.log(clientSchemaData);
                    var dataList = clientSchemaData.data;
                    console.log(dataList);
                    var methodList = clientSchemaData.method;
                    console.log(methodList);
                    for (var method of methodList) {
                        if (method.name == formData.funName) {
                                    that.$message(""动作名称不能是已经存在的方法或者事件名称，请修改动作名称！"");
                                    return false;
                        }
                    }
                    return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
            ");
                // On a valid form, formData and the selected keys go to the parent under popupID
                // with result ok. window.saveIsOk exposes this as a global that returns true or
                // false. The style widens both transfer panels to 360px.
                WriteLiteral(@"    var citem = {
                    result: ""ok"",
                    data: {
                        formData:that.formData,
                        selectedDataProcessKeyArray: that.selectedDataProcessKeyArray
                    }
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
                },
                doRefresh: function (e) {
                    console.log(e);

                },

                doClear: function (e) {
                    console.log(e);

                },
                typeChanged: function (e) {
                    console.log(e);

        }
    }
});


  window.saveIsOk = function () {
      return myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">

        .condition_div .el-transfer .el-transfer-panel {
            width:360px;
        }

</style>
");
            }

            );
            // The type select and the refresh and clear buttons show only when type is not flow,
            // so they stay hidden under the default type. The transfer binds
            // selectedDataProcessKeyArray directly, so keys picked by hand and keys added from
            // script analysis end up in one array.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">

        <el-tabs class=""zm-nav-tabs"" v-model=""baseactiveTabName"">

            <el-tab-pane name=""id_base_info"" label=""执行动作"">
        <el-form-item v-if=""formData.type!='flow'"" class=""form-group"" label=""类型"" prop=""type"">
            <el-select v-model='formData.type' v-on:change=""typeChanged"" class=""zm-form-select-control"">
                <el-option v-for=""item in typeData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
            </el-select>
             </el-form-item>
                    <el-form-item class=""form-group"" label=""变化动作"" prop=""script"">
                        <flow-js-editor sname=""变化动作"" id='id_script' v-model=""formData.script"" v-on:changed=""scriptChanged"" class='script-edit zm-form-script-control ' v-bind:parameters=""parametersList('script')"" v-bind:typekey=""typeKey"" subkey=""changeActionScript""></flow-js-editor>
                    </el-form-item>
                <el-form-item class=""form-group"" label=""动作名称"" prop=""funName"">
             <el-input v-model=""formData.funName"" id=""id_funName"" placeholder=""动作英文名称，必须输入"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
                <el-form-item class=""form-group"" label=""动作说明"" prop=""alias"">
            <el-input v-model=""formData.alias"" id=""id_alias"" placeholder=""动作中文注释说明，可空""  type=""text"" class=""zm-form-input-control"" />
        </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_base_change"" label=""数据变化"">
                <el-form-item class=""form-group"" v-if=""formData.type!='flow'"" label-width=""0"" prop=""hasobjbtns"">
                    <el-button v-on:click=""doRefresh"" type=""text"" size=""small"">刷新</el-button>
                    <el-button v-on:click=""doClear"" type=""text"" size=""small"">清空</el-button>
                </el-form-item>
                <el-form-item class=""form-group"" label-width=""0"" prop=""selectedDataProcessKeyArray"">
                    <div class=""condition_div"">
                        <el-transfer v-model=""selectedDataProcessKeyArray"" :data=""allDataProcessList"" :titles=""['待选择的', '选中的数据处理']""></el-transfer>
                    </div>
                </el-form-item>

            </el-tab-pane>

        </el-tabs>
 </el-form>
    
    </div>
");
        }
    }
}
#pragma warning restore 1591
