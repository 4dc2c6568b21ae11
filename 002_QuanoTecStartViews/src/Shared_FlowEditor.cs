/*
 * Renders a view that emits one inline script block and one style block with no layout, giving
 * host pages a full-screen flow design dialog and Vue editor components that open it. The global
 * flowDesignDlg object holds the state of the open dialog. showDlg stores the caller's arguments
 * and callback and appends an overlay whose iframe hosts the designer, and frameReady returns the
 * parsed initial data for the window it is given. btn_save asks that window for its result, joins
 * it into one separator-delimited string and passes it to the callback before removing the
 * overlay. The registered components keep that delimited string as their value and display only
 * its first segment, while two free helper functions convert between the string and an object
 * form.
 */
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    ///Shared_FlowEditor
    /// </summary>
    public class Shared_FlowEditor:RazorViewBase<object>
    {
        /// <summary>
        /// Writes the whole output through consecutive WriteLiteral calls and awaits nothing. The
        /// chunks split inside JavaScript tokens, for example a block type name is cut across two
        /// calls, so they must stay in this order and none may be dropped, or the emitted script
        /// will not parse.
        /// </summary>
        public override async Task ExecuteAsync()
        {

            // With Layout null no layout page wraps the output, so the response is only this
            // script and style fragment.
            Layout = null;
            // flowDesignDlg is a single global object, so it holds one dialog's state at a time:
            // showDlg overwrites dataStr, Name, scriptType, the lists and dataCallBack, and
            // frameReady reads them later. splitStr separates the segments of the stored string,
            // which in order are script text, name package, edit type, design config, script
            // config and typed script. frameReady stores the window it receives as iframeWin,
            // which btn_save and btn_switch call into, and starts initData with editType flow and
            // empty strings.
            WriteLiteral("    <script type=\"text/javascript\">\r\n\r\n     window.flowDesignDlg = {\r\n        iframeWin: null,\r\n        splitStr: \"|_|__|_|\",\r\n        dataStr: \"\",\r\n        Name: \"\",\r\n        typekey: \"\",\r\n        subkey: \"\",\r\n        cuskey: \"\",\r\n        scriptType:\"script\",\r\n        parameters:[],\r\n        //数据列表  前台指的是data 后台指的是当前this的字段 field\r\n        datalist: [],\r\n        //属性列表 前台指的是prop 后台指的是当前this的属性 prop\r\n        proplist: [],\r\n        dataCallBack: null,\r\n        frameReady: function (window) {\r\n            var that = this;\r\n            that.iframeWin = window;\r\n            console.log(that.iframeWin);\r\n            var initData = {\r\n                DesignConfig: \"\",\r\n                editType: \"flow\",\r\n                ScriptString: \"\",\r\n                NamePackage: \"\",\r\n                ScriptConfig: \"\",\r\n                scriptType: that.scriptType,\r\n                Name: that.Name,\r\n                parameters: that.parameters,\r\n                datalist: that.datalist,\r\n                proplist: that.proplist\r\n   ");
            // The stored string is split only when it contains the separator; otherwise a
            // non-empty value is treated as plain script text with editType script. Example: a, b,
            // flow and {} joined by the separator split into four parts, giving ScriptString a,
            // NamePackage b, editType flow and DesignConfig {}, while ScriptConfig stays empty
            // because a fifth part is read only when present. A sixth segment is ignored here.
            // With no DesignConfig, a default diagram object is built holding one note block at
            // 50, 50 and no variables.
            WriteLiteral(@"         };
            var splitStr = that.splitStr;
            var dataStr = that.dataStr;
            if (dataStr && dataStr.indexOf(splitStr) >= 0) {
                var arry = dataStr.split(splitStr);
                initData.ScriptString = arry[0];
                initData.NamePackage = arry[1];
                initData.editType = arry[2];
                initData.DesignConfig = arry[3];
                if (arry.length > 4) {
                    initData.ScriptConfig = arry[4];
                }
            }
            else if (dataStr) {
                initData.ScriptString = dataStr;
                initData.editType = ""script"";
            }
            console.log(initData.DesignConfig);
            if (!initData.DesignConfig) {//没有图形的时候 默认最简单的图形

                var designDefaultJson = {
                    blocks: {
                        languageVersion: 0,
                        blocks: [
                            {
                                type: 'note_sing");
            // For the da script type the default becomes a cell graph instead of a block
            // workspace: a source cell with a bottom port, an output cell with a top port, a code
            // join cell with top and bottom ports, and two edges. The cells sit in one column at x
            // 100, at y 30 for source, 230 for join and 450 for output, and zIndex numbers cells
            // and edges from 1 to 5.
            WriteLiteral(@"leline',
                                x: 50,
                                y: 50,
                                fields: {
                                    note: ""拖拽组件添加到此处"",
                                }
                            },
                        ],
                    },
                    variables: [],
                };
                if (that.scriptType == ""da"") {
                    designDefaultJson = {
                        ""cells"": [{
                            ""tag"": ""source"",
                            ""id"": ""bbf3f246-90f1-4db7-a0fb-806ff8895af7"",
                            ""zIndex"": 1,
                            ""position"": {
                                ""x"": 100,
                                ""y"": 30
                            },
                            ""portItems"": [{
                                ""group"": ""bottom"",
                                ""id"": ""78b4f05a-9b3b-4727-a946-e624223cd78a""
                            }],
 ");
            // The join cell carries etype code and an empty code string; its two port ids are the
            // ones the edges below attach to, so they must match the edge endpoints.
            WriteLiteral(@"                           ""body"": {},
                            ""text"": {}
                        }, {
                            ""tag"": ""output"",
                            ""id"": ""f5ac0c16-b42f-4624-bfdf-cbb11cc5c82d"",
                            ""zIndex"": 2,
                            ""position"": {
                                ""x"": 100,
                                ""y"": 450
                            },
                            ""portItems"": [{
                                ""group"": ""top"",
                                ""id"": ""4c4c6a72-052a-42fa-b9ce-d2d5c9a31d9a""
                            }],
                            ""body"": {},
                            ""text"": {}
                        }, {
                            ""tag"": ""join"",
                            ""etype"": ""code"",
                            ""code"": """",
                            ""id"": ""e54978dc-be4c-47d5-85db-6d2c9a5a2383"",
                            ""zIndex"": 3,
                 ");
            // Edges refer to cells and ports by id rather than nesting them: this first edge runs
            // from the source cell's bottom port to the join cell's top port.
            WriteLiteral(@"           ""position"": {
                                ""x"": 100,
                                ""y"": 230
                            },
                            ""portItems"": [{
                                ""group"": ""top"",
                                ""id"": ""0c686168-1d11-4c55-9315-8f47f8b54831""
                            }, {
                                ""group"": ""bottom"",
                                ""id"": ""3f023c5d-e073-4930-bab7-b04cd5ec7b4c""
                            }],
                            ""body"": {},
                            ""text"": {}
                        }, {
                            ""tag"": ""edge"",
                            ""etype"": ""edge"",
                            ""ekey"": """",
                            ""text"": {},
                            ""id"": ""d202a454-15e0-4fc9-a224-78abfd618089"",
                            ""zIndex"": 4,
                            ""source"": {
                                ""cell"": ""bbf3f246-90f1-4db7-a0fb-806ff8895af7"",
    ");
            // The second edge runs from the join cell's bottom port to the output cell's top port,
            // completing a source to join to output chain.
            WriteLiteral(@"                            ""port"": ""78b4f05a-9b3b-4727-a946-e624223cd78a""
                            },
                            ""target"": {
                                ""cell"": ""e54978dc-be4c-47d5-85db-6d2c9a5a2383"",
                                ""port"": ""0c686168-1d11-4c55-9315-8f47f8b54831""
                            },
                            ""line"": {},
                            ""connector"": {}
                        }, {
                            ""tag"": ""edge"",
                            ""etype"": ""edge"",
                            ""ekey"": """",
                            ""text"": {},
                            ""id"": ""fced1f9d-7381-435d-91cf-92fbbeee3054"",
                            ""zIndex"": 5,
                            ""source"": {
                                ""cell"": ""e54978dc-be4c-47d5-85db-6d2c9a5a2383"",
                                ""port"": ""3f023c5d-e073-4930-bab7-b04cd5ec7b4c""
                            },
                            ""target"": {
  ");
            // After parsing, any edit type other than flow relabels the dialog's switch button,
            // since the overlay markup creates it with edtype flow. switchEditType performs the
            // same relabelling for a given type without calling into the iframe.
            WriteLiteral(@"                              ""cell"": ""f5ac0c16-b42f-4624-bfdf-cbb11cc5c82d"",
                                ""port"": ""4c4c6a72-052a-42fa-b9ce-d2d5c9a31d9a""
                            },
                            ""line"": {},
                            ""connector"": {}
                        }]
                    };
                }
            }
            if (initData.editType != ""flow"") {
                var btnSwitch = $("".flow_design_dlg"").find("".flow_design_dlg_top_btn_switch"");
                that.refreshSwitchView(btnSwitch, initData.editType);
            }
            console.log(initData);
            return initData;
        },
        switchEditType: function (editType) {
            var that = this;
            var btnSwitch = $("".flow_design_dlg"").find("".flow_design_dlg_top_btn_switch"");
            that.refreshSwitchView(btnSwitch, editType);
        },
        refreshSwitchView: function (btnSwitch, editType) {
            btnSwitch.attr(""edtype"", editType);
    ");
            // refreshSwitchView writes the type into the button's edtype attribute, which
            // btn_switch reads back, and shows one label for flow and another for every other
            // type. btn_save passes the iframe a callback, and nothing happens unless that
            // callback reports isOk. A missing NamePackage or ScriptConfig becomes an empty string
            // so the joined string keeps its segment positions.
            WriteLiteral(@"        if (editType == ""flow"") {
                btnSwitch.html(""代码"");
            }
            else {
                btnSwitch.html(""码流"");
            }
        },
        btn_save: function (window) {
            var that = this;
            var iframeWin=that.iframeWin;
            iframeWin.saveFlowIsOk(function (isOk, retData) {

                if (isOk) {
                    console.log(retData);
                    var DesignConfig = retData.DesignConfig;
                    var editType = retData.editType;
                    var ScriptString = retData.ScriptString;
                    var NamePackage=retData.NamePackage;
                    if (!NamePackage) 
                    {
                        NamePackage = """";
                    }

                    var ScriptConfig = retData.ScriptConfig;
                    if (!ScriptConfig) {
                        ScriptConfig = """";
                    }

                    var typedScript = """";

              ");
            // The saved string always has six segments, the last being an empty typed script.
            // dataCallBack receives it before btn_cancel removes the overlay. btn_switch toggles
            // between two types only: an edtype of script becomes flow, and any other value, flow
            // included, becomes script; the iframe is told first and the button is relabelled
            // after.
            WriteLiteral(@"      var saveStr = ScriptString + that.splitStr + NamePackage + that.splitStr + editType + that.splitStr + DesignConfig + that.splitStr + ScriptConfig + that.splitStr + typedScript;
                   
                    if (that.dataCallBack) {
                        that.dataCallBack(saveStr);
                    }
                    that.btn_cancel();
                }
            });
        },
        btn_switch: function (window) {
            var that = this;
            var btnSwitch = $("".flow_design_dlg"").find("".flow_design_dlg_top_btn_switch"");
            var editType = btnSwitch.attr(""edtype"") == ""script"" ? ""flow"" : ""script"";
            var iframeWin = that.iframeWin;
            iframeWin.switchFlowEditType(editType);
            that.refreshSwitchView(btnSwitch, editType);
        },
        btn_cancel: function (window) {
            var that = this;
            var flow_design_dlg = $("".flow_design_dlg"");
            that.iframeWin = null;
            flow_design_dl");
            // btn_cancel drops the iframe reference and removes every element with the overlay
            // class. showDlg stores all its arguments on the shared object before creating markup,
            // because frameReady reads them when it is called; null or undefined lists become
            // empty arrays through the ?? operator. The ft query value is cf unless scriptType is
            // da, and a falsy cuskey is sent as an empty string.
            WriteLiteral(@"g.remove();
        },
        showDlg: function (name, scriptType, str, parameters, datalist, proplist, typekey, subkey, cuskey, callback) {
            var that = this;
            that.dataStr = str;
            that.Name = name;
            that.scriptType = scriptType;
            that.parameters = parameters;
            that.datalist = datalist??[];
            that.proplist = proplist??[];
            that.dataCallBack = callback;

            that.typekey = typekey;
            that.subkey = subkey;
            that.cuskey = cuskey;

            var ft = ""cf"";
            var flowPage = ""FlowDesign"";
            flowPage = ""CfDesign"";
            if (scriptType == ""da"") {
                ft = scriptType;
            }
            var newcuskey = cuskey;
            if (!cuskey) { 
                newcuskey = """";
            }
            var dlg = '\
                    <div class=""flow_design_dlg"">\
                       <div  class=""flow_design_dlg_top"">\
           ");
            // The header's switch button starts with edtype flow, matching frameReady's default
            // type. The iframe loads CfDesign under /ConfigTime and receives ft, the script type
            // and the three keys as query parameters.
            WriteLiteral(@"                 <div  class=""flow_design_dlg_top_left"">\
                                    <span   class=""flow_design_dlg_top_left_title"">流设计器<span>\
                            </div>\
                            <div  class=""flow_design_dlg_top_right"">\
                                    <span edtype=""flow"" class=""flow_design_dlg_top_btn flow_design_dlg_top_btn_switch"">代码</span>\
                                    <span class=""flow_design_dlg_top_btn flow_design_dlg_top_btn_save"">确定</span>\
                                    <span class=""flow_design_dlg_top_btn flow_design_dlg_top_btn_cancel"">取消</span>\
                            </div>\
                      </div>\
                          <iframe src=""/ConfigTime/'+ flowPage + '.aspx?ft=' + ft + '&scripttype=' + scriptType + '&typekey=' + typekey + '&subkey=' + subkey + '&cuskey=' + newcuskey + '&id=b734d95ca11d431c9c2cad2c0e4453a0"" frameborder=0  class=""flow_design_dlg_content""></iframe>\
                </div>\
        '
            $(d");
            // The overlay is appended to the body, then its three buttons are found by class and
            // bound to btn_switch, btn_save and btn_cancel. splitStrToFlowScriptData parses the
            // same format as frameReady into camel-cased keys and also reads a sixth segment as
            // typedScript. Empty input returns an empty object, and input without the separator
            // returns only scriptString and editType script.
            WriteLiteral(@"ocument.body).append(dlg);

            var flow_design_dlg = $("".flow_design_dlg"");

            flow_design_dlg.find("".flow_design_dlg_top_btn_switch"").click(function () {
                that.btn_switch();
            });
            flow_design_dlg.find("".flow_design_dlg_top_btn_save"").click(function () {
                that.btn_save();
            });
            flow_design_dlg.find("".flow_design_dlg_top_btn_cancel"").click(function () {
                that.btn_cancel();
            });

        }

    };

              function splitStrToFlowScriptData(dataStr){
                    var splitStr = ""|_|__|_|"";
                    var initData={};
                    if (dataStr && dataStr.indexOf(splitStr) >= 0) {
                        var arry = dataStr.split(splitStr);
                        initData.scriptString = arry[0];
                        initData.namePackage = arry[1];
                        initData.editType = arry[2];
                        initData.designCon");
            // The nested length checks mean scriptConfig is set only when there are at least five
            // segments and typedScript only when there are six. flowScriptDataToSplitStr is the
            // inverse: falsy input yields an empty string and a string is returned unchanged, so
            // values that are already joined pass straight through.
            WriteLiteral(@"fig = arry[3];
                        if (arry.length > 4) {
                            initData.scriptConfig = arry[4];
                                  if (arry.length > 5) {
                                    initData.typedScript = arry[5];
                            }
                        }
                    }
                    else if (dataStr) {
                        initData.scriptString = dataStr;
                        initData.editType = ""script"";
                    }
                   return initData;
            }
                function flowScriptDataToSplitStr(retData){
                         console.log(retData);
                             var splitStr = ""|_|__|_|"";
                                 if(!retData){
                                     return """";
                                 }
                                             if(typeof retData === ""string"" || retData instanceof String){
                                                    re");
            // A missing namePackage, scriptConfig or typedScript defaults to an empty string,
            // while scriptString, editType and designConfig are concatenated as they are. Example:
            // scriptString x, editType flow and designConfig d yield x, an empty segment, flow, d
            // and two empty segments, joined into six parts that splitStrToFlowScriptData reads
            // back into the same fields.
            WriteLiteral(@"turn retData;
                                             }
                          var designConfig = retData.designConfig;
                        var editType = retData.editType;
                                var scriptString = retData.scriptString;
                                var namePackage=retData.namePackage;
                        if (!namePackage)
                        {
                                namePackage = """";
                        }

                      var scriptConfig = retData.scriptConfig;
                         if (!scriptConfig) {
                                scriptConfig = """";
                        }
                                      var typedScript = retData.typedScript;
                                 if (!typedScript) {
                                        typedScript = """";
                            }
                        var saveStr = scriptString + splitStr + namePackage + splitStr + editType + splitStr + designConfig + spl");
            // createFlowScriptEditor builds one Vue component definition per script type. value
            // holds the joined string described above. sname, parameters, datalist, proplist and
            // the three keys are handed unchanged to showDlg, and notparent, when true, keeps the
            // dialog in the current window instead of the parent's.
            WriteLiteral(@"itStr + scriptConfig + splitStr + typedScript;
                      return saveStr;

            }



function createFlowScriptEditor(scriptType) {
    var flowScriptEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
            sname: {
                type: String,
                value: """"
            },

                typekey: {
                    type: String,
                    value: """"
                },
                subkey: {
                    type: String,
                    value: """"
                },
                cuskey: {
                    type: String,
                    value: """"
                },

            //自动弹出父页面的编辑窗口如果存在的话
                notparent: {
                    type: Boolean,
                    value:false 
                },
            parameters: {
                type: Array,
                value:[]
    ");
            // scriptType comes from the factory argument rather than a prop, so each registered
            // component is fixed to one type. emitScriptChanged emits input first, which updates a
            // v-model binding, and emits changed on the next tick.
            WriteLiteral(@"            },
                //数据列表  前台指的是data 后台指的是当前this的字段 field 
                datalist: {
                    type: Array,
                    value: []
                },
                //属性列表 前台指的是prop 后台指的是当前this的属性 prop
                proplist: {
                    type: Array,
                    value: []
                }
        },
        data: function() {
            return {
                scriptType: scriptType,
            }
        },
        mounted: function() {
            var that = this;
            that.initEditor();
        },
        /**
         * 组件的方法列表
         */
        methods: {
            initEditor: function() {
                var that = this;
            },
                emitScriptChanged: function (val) {
                    var that = this;
                    that.$emit('input', val);
                    that.$nextTick(function () {
                        that.$emit('changed', val);
                    });
               ");
            // doClearData asks for confirmation and emits an empty string only when it is
            // confirmed; a cancel is caught and does nothing. Copy and paste pass zmutil a copy
            // type made of scriptType plus codeflow, for example jscodeflow for the js editor, and
            // copy hands over the full joined value rather than only the displayed script.
            WriteLiteral(@" },
              //清空数据
                doClearData: function () {
                    var that = this;
                    this.$confirm('确定要清空内容吗?', '提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        type: 'warning'
                    }).then(() => {
                        that.emitScriptChanged("""");
                        // this.$message({
                        //     type: 'success',
                        //     message: '清空成功!'
                        // });
                    }).catch(() => {
                        // this.$message({
                        //     type: 'info',
                        //     message: '已取消清空'
                        // });
                    });
                   
                },
                doCopyData: function () {
                    var that = this;
                    var copytype = that.scriptType + ""codeflow"";
                    zmutil.doCopy");
            // A pasted value is applied only when it is non-empty, so pasting nothing keeps the
            // current value. doEditDataScript uses the parent window's flowDesignDlg when
            // notparent is false and the parent exposes showDlg, so the overlay covers the outer
            // page when this editor sits in a frame; otherwise the local dialog is used.
            WriteLiteral(@"(that, copytype, that.value);

                },
                doPasteData: function () {
                    var that = this;
                    var copytype = that.scriptType + ""codeflow"";
                    zmutil.doPaste(that, copytype, function (copyValue) {
                        if (copyValue && copyValue.length > 0) {
                            console.log(copyValue);
                            that.emitScriptChanged(copyValue);
                        }
                    });
                },
             doEditDataScript: function () {
                var that = this;
                    var dlg = window.flowDesignDlg;
                      //  自动弹出父页面的编辑窗口如果存在的话
                    if ((!that.notparent) && window.parent && window.parent.flowDesignDlg && window.parent.flowDesignDlg.showDlg) {
                        dlg = window.parent.flowDesignDlg;
                    }
                    dlg.showDlg(that.sname, that.scriptType, that.value, that.parameters, that.dat");
            // The callback passed to showDlg emits the saved string, which is how btn_save's
            // result reaches the bound value. showScript shows only the first segment, the script
            // text: a value without the separator is shown whole, and an empty value shows
            // nothing. It reads splitStr from the local flowDesignDlg, not the parent's.
            WriteLiteral(@"alist, that.proplist,

                        that.typekey, that.subkey, that.cuskey, function (str) {
                    console.log(str);
                            that.emitScriptChanged(str);
                });

            }
        },
        computed: {
            showScript: function() {
                var that = this;
                var val = that.value;
                if (!val) {
                    return """";
                }
                if (val.indexOf(window.flowDesignDlg.splitStr) >= 0) {
                     var arry = val.split(window.flowDesignDlg.splitStr);
                    return arry[0];
                }
                return val;
            }
        },
        template: '\
                    <div class=""flow-edit-wrap"">\
                      <span  class=""flow-edit-text"">{{showScript}}</span>\
                              <el-button  type=""primary"" size=""mini""  class=""flow-edit-btn"" v-on:click=""doEditDataScript"">编辑</el-button><el-button typ");
            // The clear and copy buttons render only when value is non-empty, while edit and paste
            // always show. Each component is registered globally as flow-<type>-editor, so the
            // three calls below register flow-js-editor, flow-script-editor and flow-da-editor.
            // The overlay style fixes it over the whole viewport at z-index 2000 and stacks the
            // 50px header above the content in a flex column.
            WriteLiteral(@"e=""button"" size=""mini"" v-if=""value""  v-on:click=""doClearData"" >清空</el-button><el-button type=""button"" size=""mini"" v-if=""value""  v-on:click=""doCopyData"" >复制</el-button><el-button type=""button"" size=""mini""  v-on:click=""doPasteData"" >粘贴</el-button>\
                </div>\
        '
    };
    Vue.component(""flow-"" + scriptType + ""-editor"", flowScriptEditor);

}

 createFlowScriptEditor(""js"");
 createFlowScriptEditor(""script"");
  createFlowScriptEditor(""da"");

    </script>
    <style type=""text/css"">             
.flow_design_dlg{
   z-index: 2000;
    position: fixed;
    top: 0;
    left: 0;
  width: 100%;
  height: 100%;
  background-color:#fff;
  display:flex;
  flex-direction:column;
}

.flow_design_dlg_top{
  width: 100%;
  height:50px;
    display:flex;
  flex-direction:row;
  justify-content:space-between;
}
.flow_design_dlg_top_left{
    margin-left:20px;
}
.flow_design_dlg_top_right{
    margin-right:20px;
}
.flow_design_dlg_top_left_title{
    color: #03b8cc;
");
            // The header buttons are floated blocks with the same fill colour as the title text,
            // and the iframe is sized to 100% of the overlay's width and height.
            WriteLiteral(@"   font-weight: bold;
    margin: 10px;
    display: block;
    font-size: 16px;
}
.flow_design_dlg_top_btn{
    margin-left:8px;
    cursor:pointer;
    border: 1px solid transparent;
    border-radius: 2px;
    margin-right: 8px;
    padding:6px 6px;
    background-color: #03b8cc;
    color: #fff;
    display: block;
    float: left;
    margin-top: 5px;
}

.flow_design_dlg_content{
  width: 100%;
  height: 100%;
}
        </style>
");
        }
    }
}
