/*
 * Renders a formula editor page inside the management layout. It sets the title, a menu key and
 * the layout, then fills a Scripts section with styles, two recursive Vue components and a page
 * Vue instance. After that it writes the page markup, which is bound to that instance. Server
 * values from ViewData are written straight into the script as JavaScript variables. Clicks on
 * formula items travel up through itemselected events, and the root component sends a fresh cfg
 * object back down. When hosted in a popup iframe, the page reports readiness to the parent window
 * and later returns its result when the parent calls window.saveIsOk.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::Microsoft.AspNetCore.Razor.Hosting;
    using global::Microsoft.AspNetCore.Http;
    using global::Microsoft.AspNetCore.Http.Extensions;
#line hidden
#nullable restore
#nullable restore
#nullable disable

    // The Identifier metadata ties this class to the view path
    // /Views/FlowDefine/FormulaEdit.cshtml, so view lookups by that path resolve to this page; the
    // model type is dynamic, so no typed model is bound.
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/FormulaEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    #nullable restore
    internal sealed class Views_FlowDefine_FormulaEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the page in document order: ViewData setup first, then the registration of the
        /// Scripts section, then the body markup. Nothing here awaits, so the whole page is written
        /// synchronously into the Razor output buffer.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
    // ViewData is filled before any output is written, so the layout can still read these values
    // when it renders after this body.
    ViewData["Title"] = "公式编辑器";
    ViewData["MenuKey"] = "CustomFonts";
    // A relative layout path, resolved from this view's folder to Views/Shared/_Manage.cshtml;
    // setting it here makes the layout wrap everything written below.
    Layout = "../Shared/_Manage.cshtml";

            // Emits only a line break into the body before the section is defined.
            WriteLiteral("\r\n");
            // The lambda is stored, not run here; its content appears wherever the layout renders
            // the Scripts section, and not at this point of the body.
            DefineSection("Scripts", async() => {
                // Styles for the formula tree: each kind of item (var, str, number, error, fun)
                // gets its own colour class, and function items use flex rows with wrapping so
                // nested calls flow inline and break across lines.
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n        .visualformula-item {\r\n            display: flex;\r\n            flex-direction: row;\r\n            flex-wrap: wrap;\r\n            align-items: center;\r\n            color: #666;\r\n        }\r\n\r\n        .visualformula-item-selected {\r\n            background-color: indianred;\r\n            border: 1px solid indianred;\r\n        }\r\n\r\n        .visualformula-item-single {\r\n            display: flex;\r\n            flex-direction: row;\r\n            flex-wrap: wrap;\r\n            align-items: center;\r\n            color: #666;\r\n        }\r\n\r\n        .visualformula-item-var {\r\n            color: #1E90FF;\r\n        }\r\n\r\n        .visualformula-item-str {\r\n            color: #FF9F43;\r\n        }\r\n\r\n        .visualformula-item-number {\r\n            color: #FF9FF3;\r\n        }\r\n\r\n        .visualformula-item-error {\r\n            color: red;\r\n        }\r\n\r\n        .visualformula-item-fun {\r\n            display: flex;\r\n            flex-direction: row;\r\n            flex-wrap: wrap;\r\n            align-ite");
                // Function colours follow nesting depth: the fun template adds
                // 'visualformula-item-fun-level' plus the level, so a function at level 1 gets
                // visualformula-item-fun-level1 (#2ED573). Level 0 maps to a class with no rule,
                // so a top-level function keeps the base #10AC84.
                WriteLiteral(@"ms: center;
            color: #10AC84;
        }

        .visualformula-item-fun-level1 {
            color: #2ED573;
        }

        .visualformula-item-fun-level2 {
            color: #4ECDC4;
        }

        .visualformula-item-fun-level3 {
            color: #96CEB4
        }

        .visualformula-item-fun-level4 {
            color: #a1d3bc;
        }

        .visualformula-item-fun-level5 {
            color: #cbe7da
        }

        .visualformula-item-fun-params {
            display: flex;
            flex-direction: row;
            flex-wrap: wrap;
            align-items: center;
        }

        .visualformula-item-fun-params-item {
            display: flex;
            flex-direction: row;
            flex-wrap: wrap;
            align-items: center;
        }

        .visualformula-item-fun-parentheses {
            margin-left: 3px;
            margin-right: 3px;
        }

        .visualformula-item-fun-params-split {
            m");
                // The second style block lays out the whole tree box, with a border and a grey
                // bottom bar that is shown only while an item is selected; the script after it
                // registers the recursive item component.
                WriteLiteral(@"argin-left: 3px;
            margin-right: 3px;
        }

        .visualformula-item-fun-name {
            cursor: pointer;
        }

        .visualformula-item-single {
            cursor: pointer;
        }
    </style>
    <style type=""text/css"">
        .visualformula{
            display: flex;
            flex-direction:column;
            border: 1px solid #d7d9dc;
        }
        .visualformula-itemlist{
            margin:10px;
        }

        .visualformula-bottom{
            border-top: 1px solid #d7d9dc;
            margin-top: 10px;
            background-color: #f7f7f7;
        }

        .visualformula-bottom-info{
            margin: 10px;
        }
        </style>
    <script type=""text/javascript"">

        Vue.component(""visualformulaitem"", {
            name: 'visualformulaitem',
            props: {
                fdata: {
                    type: Object,
                    default: function () {
                        return {
    ");
                // fdata defaults to a var item so the template always has an ftype and name to
                // show; cfg carries the shared selection (selectLevel, selectItem) given by the
                // root, and level is this item's nesting depth, starting at 0.
                WriteLiteral(@"                        ftype: ""var"",
                            name: ""无内容""
                        };
                    }
                },
                cfg: {
                    type: Object,
                    default: function () {
                        return {};
                    }
                },
                level: {
                    type: Number,
                    default: 0
                }
            },
            data() {
                return {
                    stype: ''
                }
            },
            computed: {
                isSelected: function () {
                    var that = this;
                    var cfg = that.cfg;
                    if (cfg && cfg.selectLevel == that.level
                        && cfg.selectItem) {
                        if (cfg.selectItem.ftype == that.fdata.ftype
                            && cfg.selectItem.name == that.fdata.name) {
                            return true;
        ");
                // An item is highlighted only when the selection level equals its own level and
                // selectItem has the same ftype and name. Because the match is by value, not by
                // object, two equal items at the same depth are highlighted together.
                WriteLiteral(@"                }
                    }
                    return false;
                },
                rootCls: function () {
                    var that = this;
                    var list = [];
                    if (that.isSelected) {
                        list.push(""visualformula-item-selected"");
                    }
                    return list;
                }
            },
            template: '<div class=""visualformula-item"" :class=""rootCls"">\
                                            <div v-if=""fdata.ftype==\'var\'"" v-on:click=""selectItemClick"" class=""visualformula-item-single visualformula-item-var"">\
                                        {{fdata.name}}\
                                    </div>\
                                            <div v-else-if=""fdata.ftype==\'fun\'"" class=""visualformula-item-fun"" :class=""\'visualformula-item-fun-level\'+level"">\
                                                          <div class=""visualformula-item-fun-name"" v-on");
                // Only the var and fun branches render. A function renders its name, '(' and then
                // each parameter's val (not the param wrapper) through this same component with
                // level+1, with a comma before every parameter after the first, and finally ')'.
                // Items at any depth therefore receive the same cfg.
                WriteLiteral(@":click=""selectItemClick"">{{fdata.name}}</div> \
                                                          <div class=""visualformula-item-fun-parentheses"">(</div> \
                                              <div v-for=""(pitem, index) in fdata.params"" :key=""index"" class=""visualformula-item-fun-params"">\
                                                <span v-if=""index>0"" class=""visualformula-item-fun-params-split"">,</span> \
                                                                                                               <visualformulaitem :fdata=""pitem.val"" :level=""level+1"" :cfg=""cfg"" v-on:itemselected=""onItemSelected"" class=""visualformula-item-fun-params-item""></visualformulaitem>\
                                        </div> \
                                                                  <div class=""visualformula-item-fun-parentheses"">)</div> \
                                    </div>\
                             </div>',
            methods: {
                selectItemCl");
                // A click emits the item's data, its level and whether it was already selected.
                // onItemSelected passes a child's event up unchanged, so a click at any depth
                // reaches the root visualformula component as the original payload.
                WriteLiteral(@"ick: function (e) {
                    var that = this;
                    console.log(""onItemSelected"");
                    console.log(e);
                    that.$emit('itemselected', { fdata: that.fdata, level: that.level, isSelected: that.isSelected });
                },
                onItemSelected: function (e) {
                    var that = this;
                    console.log(""onItemSelected"");
                    console.log(e);
                    that.$emit('itemselected',e);
                },
            }
        });

        Vue.component(""visualformula"", {
            name: 'visualformula',
            props: {
                fcfg: {
                    type: Object,
                    default: function () {
                        return {};
                    }
                },
                formulars: {
                    type: Array,
                    default: function () {
                        return [];
                    }
          ");
                // The root keeps its own cfg in data and hands it to every item. It starts as {},
                // so selectLevel is undefined, 'undefined > -1' is false, and the info bar stays
                // hidden until the first click.
                WriteLiteral(@"      }
            },
            data() {
                return {
                    level:0,
                    cfg: {}
                }
            },
            computed: {
                isSelected: function () {
                    var that = this;
                    return that.cfg && that.cfg.selectLevel > -1;
                },
                infoText: function () {
                    var that = this;
                    if (that.isSelected && that.cfg.selectItem) {
                        var item = that.cfg.selectItem;
                        return item.name + "" "" + item.ftype;
                    }
                    return """";
                },
            },
            template: '<div class=""visualformula"">\
                              <div v-for=""(pitem, index) in formulars"" :key=""index"" class=""visualformula-itemlist"">\
                                             <visualformulaitem :fdata=""pitem"" :level=""level"" :cfg=""cfg""  v-on:itemselected=""onItemSelect");
                // infoText shows the selected item's name and ftype, for example 'SUM fun'. Each
                // top-level formula is rendered at level 0 and wired to onItemSelected, and the
                // bottom bar appears only while isSelected is true.
                WriteLiteral(@"ed""  class=""visualformula-itemlist-item""></visualformulaitem>\
                                     </div>\
                                    <div  class=""visualformula-bottom"" v-show=""isSelected"">\
                                      <div  class=""visualformula-bottom-info"">\
                                                     <span class=""visualformula-bottom-span"">{{infoText}}</span>\
                                      </div>\
                              </div>\
                       </div>',
            methods: {
                onItemSelected: function (e) {
                    var that = this;
                    console.log(""onItemSelected PARENT"");
                    console.log(e);
                    var selectCfg = e;
                    if (!selectCfg.isSelected) {
                        that.cfg = {
                            selectLevel: selectCfg.level,
                            selectItem: selectCfg.fdata
                        };
                    }
    ");
                // Clicking an unselected item selects it, and clicking the selected item again
                // clears the selection (level -1, item null), so the click toggles. cfg is
                // replaced as a whole object rather than changed field by field, and every item
                // recomputes its isSelected from the new prop.
                WriteLiteral(@"                else { 
                        that.cfg = {
                            selectLevel: -1,
                            selectItem:null
                        };
                    }
                    console.log(that.cfg);
                },
                searchtxtEnter: function (e) {
                    var that = this;

                }
            }
        });

        var popupID=");
                // ViewData values are written raw into the script: popupID, isCreate, rowIndex and
                // level as bare JavaScript expressions, and scriptType and resultType inside
                // double quotes. The first four must therefore render as valid numeric literals.
                Write(ViewData["popupID"]);
                WriteLiteral(";\r\n        var isCreate=");
                Write(ViewData["isCreate"]);
                WriteLiteral(";\r\n        var rowIndex=");
                Write(ViewData["rowIndex"]);
                WriteLiteral(";\r\n        var scriptType = \"");
                Write(ViewData["scriptType"]);
                WriteLiteral("\";\r\n        var resultType = \"");
                Write(ViewData["resultType"]);
                WriteLiteral("\";\r\n        var level = ");
                Write(ViewData["level"]);
                // isInIframe multiplies popupID by 1 to make it a number, so 0 means standalone
                // and, for example, 3 means popup 3. dataConfig is read from the parent window,
                // which is the page itself when it is not framed. isCreate becomes a boolean only
                // when it equals 1.
                WriteLiteral(";\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\n        var dataConfig = window.parent._dataConfigFormulaEdit;\r\n\r\n        sres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          rowIndex:rowIndex,\r\n                    scriptType: scriptType,\r\n                    level: level,\r\n          isCreate:(isCreate==1),\r\n          typeKey: \'SysFlowDefine\',\r\n           fcfg: {\r\n           },\r\n                    formulars:[\r\n                        {\r\n                            ftype: \"fun\",\r\n                            name: \"Add\",\r\n                            params: [\r\n                                {\r\n                                    ftype: \"param\",\r\n                                    name: \"param1\",\r\n                                    val: {\r\n                                        ftype: \"var\",\r\n                                        name: \"数量\"\r\n                                    ");
                // The sample formula tree is Add(var, SUM(var), var): each params entry is a
                // 'param' wrapper whose val holds the real item, and the nested SUM is what the
                // template renders at level 1.
                WriteLiteral(@"}
                                }, {
                                    ftype: ""param"",
                                    name: ""param1"",
                                    val: {
                                        ftype: ""fun"",
                                        name: ""SUM"",
                                        params: [
                                            {
                                                ftype: ""param"",
                                                name: ""param1"",
                                                val: {
                                                    ftype: ""var"",
                                                    name: ""进货数量""
                                                }
                                            }
                                        ]
                                    }
                                },
                                {
                                    ftype: ""param"",
                                    na");
                // formulaList feeds the function tree. Category nodes have a name and children,
                // while leaf nodes carry code, tip, example and usage; code is the tree's node key
                // and what nodeClick needs to highlight a node.
                WriteLiteral(@"me: ""param2"",
                                    val: {
                                        ftype: ""var"",
                                        name: ""金额""
                                    }
                                }
                            ]
                        }
                    ],
                    formulaList: [{
                        ""name"": ""常用函数"",
                        children: [
                            {
                                ""name"": ""CONCATENATE"",
                                ""code"": ""CONCATENATE"",
                                ""tip"": ""合并多个文本"",
                                ""example"": ""CONCATENATE(\""Hello\"",\""World\"") = \""HelloWorld\"""",
");
                // Leaf entries supply the text shown in the description panel: tip as the summary,
                // usage and example under their own labels.
                WriteLiteral(@"                                ""usage"": ""CONCATENATE(文本1,文本2,...)。""
                            },
                            {
                                ""name"": ""SUM"",
                                ""code"": ""SUM"",
                                ""tip"": ""求和"",
                                ""example"": ""SUM(数学成绩,语文成绩,英语成绩,...) = 各科总成绩"",
                                ""usage"": ""SUM(数值1,数值2,...)。""
                            },
                            {
                                ""name"": ""DATE"",
                                ""code"": ""DATE"",
                                ""tip"": ""返回特定日期"",
                                ""example"": ""DATE(2021,1,1)"",
                                ""usage"": ""DATE(year,month,day)。""
                            },
                            {
                                ""name"": ""IF"",
                                ""code"": ""IF"",
                                ""tip"": ""条件判断"",
    ");
                WriteLiteral(@"                            ""example"": ""IF(成绩>60,'及格','不及格')"",
                                ""usage"": ""IF(逻辑语句,真值,假值)。""
                            }
                        ]
                    }
                        ,
                    {
                        ""name"": ""数学函数"",
                        children: [{
                            ""name"": ""ABS"",
                            ""code"": ""ABS"",
                            ""tip"": ""获取绝对值"",
                            ""example"": ""ABS(-3) = 3"",
                            ""usage"": ""ABS(数字)。""
                        },
                        {
                            ""name"": ""AVERAGE"",
                            ""code"": ""AVERAGE"",
                            ""tip"": ""求平均值"",
                            ""example"": ""AVERAGE(1,2,3) = 2"",
                            ""usage"": ""AVERAGE(数字1,数字2,...)。""
    ");
                // Category nodes carry no code, so the tree cannot mark them as the current node;
                // nodeClick also returns early for them because they have children.
                WriteLiteral(@"                    },
                        {
                            ""name"": ""CEILING"",
                            ""code"": ""CEILING"",
                            ""tip"": ""增大到指定因数倍数"",
                            ""example"": ""CEILING(7,6)返回12，因为12比7大的同时，也是6的倍数中最接近7的数字。"",
                            ""usage"": ""CEILING(数字,因数)。""
                        },
                        {
                            ""name"": ""COUNT"",
                            ""code"": ""COUNT"",
                            ""tip"": ""统计个数"",
                            ""example"": ""COUNT(1,2,3,4) = 4"",
                            ""usage"": ""COUNT(数字1,数字2,...)。""
                        }
                        ]
                    }],
                    formulaConf: {},
                    fieldList: [
                        {
   ");
                // Each field's value is a type key: it picks the label from the type map below and
                // sets the field-type attribute that colours the tag in the variable list.
                WriteLiteral(@"                         fullName: '名称',
                            value: 'string',
                            code: 'name',
                        },
                        {
                            fullName: '描述',
                            value: 'string',
                            code: 'desc',
                        },
                    ],
                    treeProps: {
                        children: 'children',
                        label: 'name',
                    },
                    // 选中的节点
                    currentKeyNode: {},
                    type: {
                        string: '字符串',
                        number: '数字',
                        array: '数组',
   ");
                // editorCore, code, currentFormula and validInfo hold the editor state. code is
                // bound with v-model to the input, currentFormula drives the description panel,
                // and a non-empty validInfo switches the status bar to its error style. options is
                // passed as-is to the input component.
                WriteLiteral(@"                 },
                    editorCore: null,
                    code: '',
                    currentFormula: null,
                    validInfo: '',
                    options: {
                        autofocus: true,
                        line: true,
                        height: 200,
                        theme: '3024-day', // 主题
                        tabSize: 4, // 制表符的宽度
                        readOnly: false, // 只读
                        autorefresh: false,
                        smartIndent: true, // 上下文缩进
                        lineNumbers: false, // 是否显示行号
                        styleActiveLine: true, // 高亮选中行
                        showCursorWhenSelecting: true, // 当选择处于活动状态时是否应绘制游标
                    },
          formData:{
  ");
                // formData keeps the resultType and dataConfig received on entry. On mount inside
                // an iframe, the frame chrome is hidden before frameReady is called, so the parent
                // is told only once the page is in its popup form.
                WriteLiteral(@"                      resultType: resultType,
                        dataConfig: dataConfig
                    }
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
                nodes() {
                    var that = this;
                    return that.formulaList || []
                }
 },
    methods: {
                getFormulaEditor: function () {
                    var that = this;
                    return that.ref;
                },
                nodeClick(o) {
                    var that = this;
                    const currentKeyNode = that.currentKeyNode
                    // 目录情况
                    if (o.formula || o.children) {
                        if (currentKeyNode && currentKeyNode.code) {
 ");
                // Entries with children or formula are treated as folders: clicking one clears the
                // highlighted key and inserts nothing. Hovering a function shows its description,
                // and leaving the tree switches the panel back to the last clicked function.
                WriteLiteral(@"                           that.currentKeyNode = {}
                        }
                        return
                    }
                    that.currentKeyNode = o
                    that.onFormulaClick(o)
                },
                enterInfo(data) {
                    var that = this;
                    if (data.formula) return
                    that.onEnterInfo(data)
                },
                leaveTree() {
                    var that = this;
                    if (that.currentKeyNode && that.currentKeyNode.code) {
                        that.onEnterInfo(that.currentKeyNode)
                    }
                },
                /*end FormulaList*----------------------------- */
                reset() {
                    var that = this;
                    that.currentFormula = null
                    that.getFormulaEditor().reset()
                },
                getData() {
                    var that = this;
                    return that.getFormulaEditor().getData()
                },
                onEditReady(codedata) {
   ");
                // Editor setup must follow this order: initReady first receives the code data and
                // the function list, then registerListen attaches listeners, then renderData draws
                // formulaConf. Every editor call in this object goes through getFormulaEditor, and
                // clicking a function or a field inserts it at the editor through the same
                // accessor.
                WriteLiteral(@"                 var that = this;
                    that.getFormulaEditor().initReady(
                        codedata,
                     '',
                        that.formulaList
                    )
                    that.getFormulaEditor().registerListen()
                    that.getFormulaEditor().renderData(that.formulaConf)
                },

                onFormulaClick(formula) {
                    var that = this;
                    that.currentFormula = formula
                    that.getFormulaEditor().insertFunction(formula);
                },
                onFieldSelect(field) {
                    var that = this;
                    that.getFormulaEditor().insertVariable(field);
                },
                onEnterInfo(fumulaInfo) {
                    var that = this;
                    that.currentFormula = fumulaInfo
                },
        checkSave: function() {
            var that = this;
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.c");
                // On save, an unsuccessful saveConfigData returns false and sends nothing to the
                // parent. On success, isArray selects 'HashList' rather than 'Hash', the json
                // becomes dataConfig, and frameReturnData receives popupID with the result.
                // window.saveIsOk exposes this to the host frame as its only entry point.
                WriteLiteral(@"heckSave()) {
                var jsonConfigData = this.$refs.jsoneditor.saveConfigData();
                if (!jsonConfigData.result) {
                    return false;
                }
                console.log(jsonConfigData);

                var citem = {
                    result: ""ok"",
                    data: {
                           resultType: jsonConfigData.isArray ? ""HashList"" : ""Hash"",
                         dataConfig: jsonConfigData.json
                    },
                };
               console.log(citem);
               window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
        .edformula .edformula-content {
            padding: 0 6px;
            background-color: #faeeee;
            color: #8d3030;
            display: flex;
            height: 40px;
            align-items: ");
                // The status bar's data-error attribute holds the string from `${validInfo !=
                // ''}`: an empty validInfo gives 'false' and the grey #f7f7f7 background, while
                // any message gives 'true' and keeps the red styling.
                WriteLiteral(@"center;
        }

            .edformula .edformula-content[data-error='false'] {
                background-color: #f7f7f7;
            }

        .edformula .edformula-bottom {
            display: flex;
            flex: 1;
            overflow: hidden;
        }

            .edformula .edformula-bottom .variablelist {
                height: 100%;
                width: 250px;
            }

            .edformula .edformula-bottom .funlist {
                height: 100%;
                width: 220px;
            }

            .edformula .edformula-bottom .show-fun-desc {
                flex: 1;
                display: flex;
                flex-direction: column;
                padding: 6px;
            }

                .edformula .edformula-bottom .show-fun-desc .info-text {
                    font-size: 12px;
                    color: #6b7280;
                    margin: 6px 0;
                }

        .edformula {
            border: 1px solid #d7d9dc;
            height: fit-content;
            margin-top: 10px;
            border-radius: 4px;
            display: flex;
            fl");
                // Two height rules apply to .edformula; the later height of 500px overrides
                // fit-content, and the bottom area takes the remaining space with flex: 1 and
                // clips its overflow.
                WriteLiteral(@"ex-direction: column;
            height: 500px;
        }
        /* variablelist---------------------------------------------------------------------------------------------*/
        .variablelist {
            max-width: 255px;
            padding: 10px;
            overflow: auto;
            height: 100%;
            border-right: 1px solid #d7d9dc;
        }

            .variablelist .variablelist-item {
                display: flex;
                justify-content: space-between;
                align-items: center;
                margin-bottom: 10px;
                cursor: pointer;
                padding: 8px;
                user-select: none;
            }

                .variablelist .variablelist-item:hover {
                    background-color: #f0f1f4;
                }

                .variablelist .variablelist-item .text-tag {
                    padding: 2px 6px;
                    border-radius: 4px;
                    color: #fff;
                }

                    .variablelist .variablelist-item .text-tag[field-type='string'] {
                        color: #40");
                // Tag colours are chosen by the field-type attribute, so only 'string', 'number'
                // and 'array' fields get coloured tags; any other value falls back to white text.
                WriteLiteral(@"9eff;
                        background-color: #ecf5ff;
                    }

                    .variablelist .variablelist-item .text-tag[field-type='number'] {
                        color: #67c23a;
                        background-color: #f0f9eb;
                    }

                    .variablelist .variablelist-item .text-tag[field-type='array'] {
                        color: #e6a23c;
                        background-color: #fdf6ec;
                    }

        /* funlist---------------------------------------------------------------------------------------------*/
        .funlist {
            padding: 0 10px;
            overflow: auto;
            height: 100%;
            border-right: 1px solid #d7d9dc;
        }

            .funlist .info-container {
                width: 100%;
                display: flex;
                flex-direction: column;
            }

            .funlist ::v-deep .el-tree-node__content {
                height: 100%;
                padding: 6px 0;
                user-select: none;
            }

            .funlist .tip {
                font-size: 12px;
                color: #999;
                margin-top: 1px;
                line-height: 1.2;
    ");
                // Closes the last style block and ends the Scripts section content.
                WriteLiteral(@"        }


</style>
");
            }
            );
            // The body stacks the visual formula tree, the code input, the status bar and a bottom
            // row of fields, functions and description. The input's ready event triggers
            // onEditReady, which is the point where the editor is set up.
            WriteLiteral(@"
<div class=""zm-form-wrapper"">
    <div class=""edformula"">
        <visualformula :formulars=""formulars"" :fcfg=""fcfg"" class=""visualformula-wrap""></visualformula>
        <el-input type=""textarea""
                  :rows=""2""
                  placeholder=""请输入内容""
                  v-on:ready=""onEditReady"" v-model=""code"" :options=""options"">
        </el-input>
        <div class=""edformula-content"" :data-error=""`${validInfo != ''}`"">
            <span v-if=""validInfo"">公式错误：{{ validInfo }}</span>
        </div>
        <div class=""edformula-bottom"">
            <div class=""variablelist"">
                <div class=""variablelist-item""
                     v-on:click=""onFieldSelect(item)""
                     v-for=""item in fieldList""
                     :key=""item.code"">
                    <span>{{ item.fullName }}</span>
                    <span :field-type=""item.value"" class=""text-tag"">
                        {{ type[item.value] }}
                    </span>
                </div>
  ");
            // The tree highlights the node whose code matches currentKeyNode.code. Leaving the
            // list restores the last clicked function's description, and hovering a node shows its
            // tip below the name when it has one.
            WriteLiteral(@"          </div>
            <div class=""funlist"">
                <div class=""funlist-content"" v-on:mouseleave=""leaveTree"">
                    <el-tree :data=""nodes""
                          :default-expanded-keys=""['frequentlyUse']""
                          :props=""treeProps""
                          :current-node-key=""currentKeyNode.code""
                          node-key=""code""
                          v-on:node-click=""nodeClick""
                          highlight-current>
                        <span class=""info-container"" v-on:mouseenter=""enterInfo(data)"" slot-scope=""{ data }"">
                            <span>{{ data.name }}</span>
                            <span v-if=""data.tip"" class=""tip"">
                                {{ data.tip }}
                            </span>
                        </span>
                    </el-tree>
                </div>
            </div>
            <div v-if=""currentFormula"" class=""show-fun-desc"">
                <div class=""info-text"">{{ curren");
            // The description panel renders only while currentFormula is set, showing its tip,
            // usage and example; hovering or clicking a function sets currentFormula and reset
            // clears it.
            WriteLiteral("tFormula.tip }}</div>\r\n                <div class=\"info-text\">用法：{{ currentFormula.usage }}</div>\r\n                <div class=\"info-text\">示例：{{ currentFormula.example }}</div>\r\n            </div>\r\n        </div>\r\n    </div>\r\n</div>\r\n");
            WriteLiteral("    \r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The five injected helpers are assigned by MVC when the page is activated; default! only
        /// satisfies the nullable initialiser until then, and this page's code itself reads none of
        /// them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
