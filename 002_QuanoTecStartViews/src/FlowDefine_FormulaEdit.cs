
/*
 * Renders the formula editor management page as a single view: it sets page settings, registers a
 * "Scripts" section of CSS and JavaScript, then writes the body markup. The script defines a
 * recursive visualformulaitem component that draws a formula tree node by node, and a
 * visualformula wrapper that owns the selection state shared by every node. It then builds the
 * page's ManageVue instance, seeding it with values taken from ViewData, with a sample formula
 * tree and with a catalogue of functions. The body markup binds to that instance's data and
 * methods, and the page returns its result to an enclosing frame through window.saveIsOk.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Typed over object, so the page has no model and takes all its inputs from ViewData.
    /// </summary>
    public class FlowDefine_FormulaEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Output is produced only by appending text in order: the view settings, then the deferred
        /// Scripts section, then the body literals.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "公式编辑器";
            ViewData["MenuKey"] = "CustomFonts";
            // The view's output is placed inside the shared _Manage layout, so the Scripts section
            // below appears only where that layout renders it.
            Layout = "../Shared/_Manage.cshtml";
            var	  CultureTag = ViewData["CultureTag"];
            WriteLiteral("\r\n");
            // The lambda is stored under the name "Scripts" and runs when the layout asks for that
            // section, not at this point in ExecuteAsync.
            DefineSection("Scripts",async() => {
                // Node styling for the formula tree: variables blue, strings orange, numbers pink,
                // errors red, functions green, and an indianred background marks the selected
                // node. This literal ends in the middle of a property and the next one completes
                // it, so the chunks must keep their order.
                WriteLiteral("\r\n    <style type=\"text/css\">\r\n        .visualformula-item {\r\n            display: flex;\r\n            flex-direction: row;\r\n            flex-wrap: wrap;\r\n            align-items: center;\r\n            color: #666;\r\n        }\r\n\r\n        .visualformula-item-selected {\r\n            background-color: indianred;\r\n            border: 1px solid indianred;\r\n        }\r\n\r\n        .visualformula-item-single {\r\n            display: flex;\r\n            flex-direction: row;\r\n            flex-wrap: wrap;\r\n            align-items: center;\r\n            color: #666;\r\n        }\r\n\r\n        .visualformula-item-var {\r\n            color: #1E90FF;\r\n        }\r\n\r\n        .visualformula-item-str {\r\n            color: #FF9F43;\r\n        }\r\n\r\n        .visualformula-item-number {\r\n            color: #FF9FF3;\r\n        }\r\n\r\n        .visualformula-item-error {\r\n            color: red;\r\n        }\r\n\r\n        .visualformula-item-fun {\r\n            display: flex;\r\n            flex-direction: row;\r\n            flex-wrap: wrap;\r\n            align-ite");
                // The colour of a function name depends on its nesting depth. The component builds
                // the class name as "visualformula-item-fun-level" plus its level, so a root
                // function (level 0) and functions deeper than level 5 match no rule here and keep
                // the base #10AC84.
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
                // Besides the remaining node styles, this chunk holds the bordered column
                // container and the grey info bar under it. It then opens the script, where the
                // default fdata is a placeholder var node so an item given no data still shows a
                // name.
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
                // A node counts as selected only when the shared cfg has its level and its
                // selected item matches this node on both ftype and name. The match is by value,
                // not identity: selecting a var "X" at level 1 also highlights any other level-1
                // var named "X".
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
                // Only two ftypes are drawn. A var shows its name, and a fun shows its name,
                // parentheses and comma-separated parameters. Any other ftype renders only the
                // empty wrapper div. Each parameter's val is drawn by a nested visualformulaitem
                // at level+1 that receives the same cfg object.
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
                // Only the var element and the function name carry click handlers; parentheses and
                // commas do not. Each nested item's itemselected event is caught here and
                // forwarded.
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
                // The emitted payload holds this node's data, its level and whether it was already
                // selected. A parent only re-emits the payload unchanged, so a click at any depth
                // reaches the root component carrying the clicked node's own level. The
                // visualformula component that follows takes the node list through formulars,
                // which defaults to an empty array.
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
          ");
                // Selection lives in the wrapper's own cfg and is passed down to every item,
                // starting at level 0. With the initial empty cfg, undefined > -1 is false, so the
                // info bar stays hidden until the first click. infoText joins the selected node's
                // name and ftype, for example "SUM fun".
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
                // Clicking works as a toggle. An unselected node replaces cfg with its level and
                // data, and a node that was already selected resets selectLevel to -1, which
                // clears the highlight and hides the bar. cfg is replaced with a whole new object
                // rather than changed key by key, because selectLevel and selectItem are absent
                // from the initial empty cfg and keys added afterwards would not be reactive.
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
                // Written without quotes, so popupID, isCreate, rowIndex and level must already be
                // valid JavaScript values, such as numbers.
                Write(ViewData["popupID"]);
                WriteLiteral(";\r\n        var isCreate=");
                Write(ViewData["isCreate"]);
                WriteLiteral(";\r\n        var rowIndex=");
                Write(ViewData["rowIndex"]);
                // scriptType and resultType are placed inside quotes, so the script receives them
                // as strings.
                WriteLiteral(";\r\n        var scriptType = \"");
                Write(ViewData["scriptType"]);
                WriteLiteral("\";\r\n        var resultType = \"");
                Write(ViewData["resultType"]);
                WriteLiteral("\";\r\n        var level = ");
                Write(ViewData["level"]);
                // isInIframe multiplies popupID by 1 to force a number and treats any positive
                // value as embedded: popupID 3 gives true, 0 gives false. dataConfig is read from
                // the parent window; on a top-level page window.parent is the page itself.
                // isCreate becomes a boolean only when it equals 1.
                WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var dataConfig = window.parent._dataConfigFormulaEdit;

        sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
                    scriptType: scriptType,
                    level: level,
          isCreate:(isCreate==1),
          typeKey: 'SysFlowDefine',
           fcfg: {
           },
                    formulars:[
                        {
                            ftype: ""fun"",
                            name: ""Add"",
                            params: [
                                {
                                    ftype: ""param"",
                                    name: ""param1"",
                                    val: {
                                        ftype: ""var"",
                                        name: ""数量""
                                    }
                                ");
                // In the sample tree every function argument is a "param" node, and its val holds
                // the real var or fun node. The renderer reads only pitem.val, so a param's own
                // name is never shown. The nested SUM is drawn at level 1 and its argument at
                // level 2.
                WriteLiteral(@"}, {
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
                // formulaList feeds the el-tree. Group entries have children and no code, while
                // leaf entries carry a code that serves as the tree's node key, so leaf codes
                // should differ from one another.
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
                                ""usage"": ""CONCATENATE(文本1,文本2,...)。""
                            },
                            {
                                ""name"": ""SUM"",
                                ""code"": ""SUM"",
                                ""tip"": ""求和"",
                      ");
                // tip, usage and example are the three texts shown in the description pane when a
                // function is hovered or clicked.
                WriteLiteral(@"          ""example"": ""SUM(数学成绩,语文成绩,英语成绩,...) = 各科总成绩"",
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
                                ""example"": ""IF(成绩>60,'及格','不及格')"",
                                ""usage"": ""IF(逻辑语句,真值,假值)。""
                            }
                        ]
                    }
                        ,
                    {
                        ""name"": ""数学函数"",
                        children: [{
                       ");
                // The maths group uses the same leaf shape. nodeClick treats only entries with
                // children (or a formula field) as folders.
                WriteLiteral(@"     ""name"": ""ABS"",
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
                        },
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
 ");
                // formulaConf is handed to the editor's renderData in onEditReady. Each fieldList
                // entry's value is a type key that picks both the label from the type map and the
                // colour of the tag through the field-type attribute.
                WriteLiteral(@"                           ""tip"": ""统计个数"",
                            ""example"": ""COUNT(1,2,3,4) = 4"",
                            ""usage"": ""COUNT(数字1,数字2,...)。""
                        }
                        ]
                    }],
                    formulaConf: {},
                    fieldList: [
                        {
                            fullName: '名称',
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
                     ");
                // A non-empty validInfo switches the bar under the editor to its error text.
                // options is bound onto the el-input as editor settings. formData carries the
                // resultType and dataConfig received at load.
                WriteLiteral(@"   number: '数字',
                        array: '数组',
                    },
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
                        resultType: resultType,
                        dataConfig: dataConfig
                    }
       };
  },
mounted(){ 
            var th");
                // When the page is embedded, it hides the surrounding frame parts and passes its
                // own window to parent.frameReady with popupID, which is how the parent can later
                // call saveIsOk. nodes falls back to an empty array so the tree never gets
                // undefined. Every editor call below goes through the object that getFormulaEditor
                // returns. In nodeClick, a folder click only clears the current highlight and
                // returns, while a leaf becomes currentKeyNode and is inserted into the editor.
                WriteLiteral(@"at = this;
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
                            that.currentKeyNode = {}
                        }
                        return
                    }
                    that.currentKeyNode = o
                    that.onFormulaClick(o)
      ");
                // Hovering a leaf shows its description. When the pointer leaves the tree,
                // leaveTree shows the last clicked function again, if there is one, so the pane
                // does not stay on whatever was hovered last. reset clears the description pane
                // before resetting the editor.
                WriteLiteral(@"          },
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
                    var that = this;
                    that.getFormulaEditor().initReady(
                        codedata,
   ");
                // Editor set-up runs in a fixed order: initReady receives the code data and the
                // function catalogue, then registerListen, then renderData with formulaConf.
                // onFormulaClick records the function for the description pane before inserting
                // it. checkSave always returns true, so saveIsOkInner goes straight to collecting
                // the data.
                WriteLiteral(@"                     '',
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
            if (that.checkSave()) {
                var jsonCon");
                // saveConfigData on the jsoneditor ref supplies the result. A falsy result returns
                // false and nothing is sent to the parent. Otherwise the parent's frameReturnData
                // receives popupID and an object whose resultType is "HashList" when isArray is
                // set and "Hash" when it is not, together with the JSON, and the call returns
                // true. window.saveIsOk exposes this globally for the parent frame.
                WriteLiteral(@"figData = this.$refs.jsoneditor.saveConfigData();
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
                // The status bar is red by default. data-error is bound to the text "true" or
                // "false", so only a blank validInfo, which gives 'false', turns it grey. The
                // bottom area lays out the variable list, the function list and the description
                // pane side by side.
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
            border: 1px solid #d7d9dc;");
                // Two height declarations appear in this rule, and the later 500px overrides
                // fit-content. The variable list scrolls on its own within that height.
                WriteLiteral(@"
            height: fit-content;
            margin-top: 10px;
            border-radius: 4px;
            display: flex;
            flex-direction: column;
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

                .variablelist .variablelist-item .te");
                // Tag colours follow the field-type attribute, which carries each fieldList value:
                // string is blue, number is green and array is orange. A field of any other type
                // gets only the white text from the base rule.
                WriteLiteral(@"xt-tag {
                    padding: 2px 6px;
                    border-radius: 4px;
                    color: #fff;
                }

                    .variablelist .variablelist-item .text-tag[field-type='string'] {
                        color: #409eff;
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
            border-right: 1px solid #d7d9dc;");
                // The function list scrolls on its own, and the styles for the tree rows and the
                // grey tip text close the Scripts section.
                WriteLiteral(@"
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
            }


</style>
");
            }
            );
            // The body binds the visualformula component to the sample formulars, and the
            // textarea's ready event triggers onEditReady. The status bar under the editor shows
            // validInfo.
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
            // The tree's highlighted node follows currentKeyNode.code, which nodeClick updates.
            // mouseenter on each row calls enterInfo, and mouseleave on the container calls
            // leaveTree.
            WriteLiteral(@"         </div>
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
                <div class=""info-tex");
            // The pane is shown only while currentFormula is set, so reset() hides it.
            WriteLiteral(@"t"">{{ currentFormula.tip }}</div>
                <div class=""info-text"">用法：{{ currentFormula.usage }}</div>
                <div class=""info-text"">示例：{{ currentFormula.example }}</div>
            </div>
        </div>
    </div>
</div>
    
");
        }
    }
}
