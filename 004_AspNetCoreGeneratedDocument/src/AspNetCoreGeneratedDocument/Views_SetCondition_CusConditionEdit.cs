/*
 * Renders an edit page for one branch condition; the C# side only sets view data and the layout,
 * then writes a script section and a Vue form whose behaviour lives in the embedded JavaScript.
 * popupID, isCreate and rowIndex reach the script as number literals, while stype and field arrive
 * as JSON strings. On mount the script builds formData and reads the variable and type lists from
 * the parent window. If it runs in a frame, it also calls the parent's ready callback with its own
 * window. The parent later calls window.saveIsOk, which validates formData and returns it through
 * a parent callback chosen by field.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Globalization;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Razor;

#line hidden
    /// <summary>
    /// Ties this page class to the view path /Views/SetCondition/CusConditionEdit.cshtml, which is
    /// the identifier the view engine looks up.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetCondition/CusConditionEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetCondition_CusConditionEdit : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #line hidden
        /// <summary>
        /// The injected helpers have private setters and are filled in by the framework before
        /// ExecuteAsync runs; of these, only Json is used, to serialize stype and field.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }

        #pragma warning disable 1998
        /// <summary>
        /// Sets view data and the layout, registers the Scripts section, then writes the body
        /// markup. The section lambda only runs when the layout renders that section, so the body
        /// text still reaches the output first within this method.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Page title handed to the layout through ViewData.
            ViewData["Title"] = "条件编辑";
            
            ViewData["MenuKey"] = "CustomFonts";
            // Relative path, resolved against this view's folder, so the page is wrapped by the
            // management layout.
            Layout = "../Shared/_Manage.cshtml";
            var CultureTag = ViewData["CultureTag"] as string;
            // "as string" yields null when the key is missing or holds a non-string; the script
            // later receives "" in that case, which is falsy in JavaScript, so the generic parent
            // callbacks are used instead of the field-specific ones.
            var field = ViewData["field"] as string;
            var stype = ViewData["stype"] as string;

            // The section holds the whole client script and style block; the layout decides where
            // it appears, typically after the body markup that the Vue instance binds to.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                // A missing or non-numeric popupID becomes the literal null; then 1*popupID is 0
                // and isInIframe() is false, so no parent notifications happen on mount.
                WriteLiteral(ToScriptNumber(ViewData["popupID"]));
                WriteLiteral(";\r\n        var isCreate=");
                // isCreate is compared with == 1 in data(), so 1 or "1" selects create mode, while
                // null or 0 loads the parent's existing condition instead.
                WriteLiteral(ToScriptNumber(ViewData["isCreate"]));
                WriteLiteral(";\r\n        var rowIndex=");
                // rowIndex only feeds the default name in create mode; for rowIndex 2 the new
                // branch is named 分支3.
                WriteLiteral(ToScriptNumber(ViewData["rowIndex"]));
                WriteLiteral(";\r\n        var stype = ");
                // Json.Serialize returns HTML content that is written unencoded, so stype becomes
                // a quoted JavaScript string literal; a null stype is sent as "".
                Write(Json.Serialize(stype ?? ""));
                WriteLiteral(";\r\n        var field = ");
                Write(Json.Serialize(field ?? ""));
                // isInIframe treats any positive popupID as framed. data() holds the static option
                // lists used by the selects: left operand kinds, comparison operators, and the
                // relation and bracket choices, each starting with an empty key so a row can leave
                // them blank.
                WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};


sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          rowIndex:rowIndex,
                    stype: stype,//来源类型  flow   bc   design
          isCreate:(isCreate==1),
          formData:{},

           ltypeOptionData:[{
                            key: ""variable"",
                            label: ""已有变量""
                        }, {
                            key: ""varProp"",
                            label: ""变量属性""
                        }
                    ],
               
            comparisonOptionData: [{
                key:'==',
               label:""等于""
           },{
               key:'!=',
               label:""不等于""
           },
           {
                key:'>',
               label:""大于""
           },{
               key:'>=',
               label:""大于等于""
           },{
                key:'<',
               lab");
                // The last four comparison keys, isNull, isNotNull, isTrue and isNotTrue, take no
                // right operand; the rtype, rval and rprop predicates and checkSave all test for
                // exactly these four.
                WriteLiteral(@"el:""小于""
           },{
               key:'<=',
               label:""小于等于""
           },{
                key:'isNull',
               label:""为空""
           },{
                key:'isNotNull',
               label:""不为空""
           }
                        , {
                        key: 'isTrue',
                        label: ""为真""
                    }, {
                        key: 'isNotTrue',
                        label: ""不为真""
                    }
       ],
           relationOptionData: [{
                key:'',
               label:""""
           },{
               key:'and',
               label:""and""
           },{
                key:'or',
               label:""or""
           }],
          leftBracketOptionData: [{
               key:'',
               label:""""
           },{
               key:'(',
               label:""(""
           },{
               key:'((',
               label:""((""
           },{
               key:'(((',
               label:""((");
                // mounted runs initConditions first so formData exists before anything else, then
                // copies _allVariableList and allTypesData from the parent window, which the
                // autocomplete and property lookups read. The frame callback name is field +
                // "DlgFrameReady" when field is non-empty, otherwise frameReady, and it receives
                // popupID and this window.
                WriteLiteral(@"(""
           }],
            rightBracketOptionData: [{
               key:'',
               label:""""
           },{
               key:')',
               label:"")""
           },{
               key:'))',
               label:""))""
           },{
               key:')))',
               label:"")))""
           }],
      
           ruleTypeOptionData: [{
               key:0,
               label:""并且""
           },{
               key:1,
               label:""或者""
           }
           /*
           自定义表格字段还不会自动隐藏 有bug 先隐藏
           ,{
               key:9,
               label:""自定义""
           }
           */
           
           ],
           allVariableLst:[]
       };
  },
mounted(){ 
    var that = this;
            that.initConditions();

             that.allVariableLst = window.parent._allVariableList;
                console.log(""allVariableLst"");
                console.log(that.allVariableLst);
             that.allTypesData= window.parent.allTypesData;
              console.log(""allTypesData"");
            console.log(that.allTypesData);

            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                    if (field) {
                        window.parent[field + ""DlgFrameReady""](popupID, window);
                    }
                    else {
                        window.parent.frameReady(popupID, window);
                    }
            }
    if (isActionFlowPromptInput()) {
        driver({ animate: false }).highlight({
            element: ""#id_formData_ctype_group"",
            popover: {
                title: ""类型"",
                description:
                    ""字典类型选择为动态字典"",
                align: ""start"",
                side: ""top"",
            },
        });
    }
},
 comp");
                // rtypeOptionData is rebuilt from stype. In condition mode (design or bc) the
                // second entry's key changes from str to sqstr, so saved rows then carry sqstr;
                // the other six keys stay the same.
                WriteLiteral(@"uted: {
                //stype: stype,//来源类型  flow   bc   design
     rtypeOptionData: function () {
                    var that = this;
         var rtypeOptionData = [{
             key: ""num"",
             label: ""数值常量""
         }, {
             key: ""str"",
             label: ""字符串常量""
         }, {
             key: ""code"",
             label: ""公式""
         }, {
             key: ""variable"",
             label: ""已有变量""
         }, {
             key: ""varProp"",
             label: ""变量属性""
         }, {
             key: ""booltrue"",
             label: ""布尔真值""
         }
             , {
             key: ""boolfalse"",
             label: ""布尔假值""
         }
         ];
         if (that.isConditionType) {
                        //single quotation str 单引号的字符串
                        rtypeOptionData[1].key = ""sqstr"";
                        rtypeOptionData[1].label = ""字符常量"";

             // rtypeOptionData.push(
             //                {
             //                    key: ""sqstr"",
             //                    label: ""单引号字符常量""
             //                }
            // );
         }
         return rtypeOptionData;
     },
");
                // ctypeOptionData offers 0 (standard) and 1 (formula) always, and adds 9 (否则) only
                // outside condition mode, so design and bc sources cannot pick the fallback
                // branch.
                WriteLiteral(@"         isstypebc: function () {
                var that = this;
                return that.stype == ""bc"";
         },
                isstypedesign: function () {
                    var that = this;
                    return that.stype == ""design"";
                },
     isConditionType: function () {
                    var that = this;
                    return that.stype == ""design"" || that.stype == ""bc"";
     },
                ctypeOptionData: function () {
                    var that = this;
                    var options = [{
                        key: 0,
                        label: ""标准条件""
                    }, {
                        key: 1,
                        label: ""特殊公式""
                    }];
                    if (!that.isConditionType) {
                        options.push({
                            key: 9,
                            label: ""否则""
                        });
                    }
                    return options;
       ");
                // Each querySearch* computed value returns a function of (row, index) that returns
                // the fetch-suggestions callback, so every table row gets a closure bound to its
                // own row. Left-name suggestions come from allVariableLst, or an empty list when
                // that is unset; an empty query returns the full list.
                WriteLiteral(@"         },
       querySearchLnameAsync() {
            var that = this;
            return function(row, index) {
                return function(queryString, cb) { 
                    var restaurants = [];
                    if (that.allVariableLst) 
                    {
                        restaurants = that.allVariableLst;
                    }
                    var results = queryString ? restaurants.filter(that.createFilter(queryString)) : restaurants;
                    // 调用 callback 返回建议列表的数据
                    cb(results);
                };
            };
        },
    
        querySearchLpropAsync() {
            var that = this;
            return function(row, index) {
                return function(queryString, cb) { 
                    var restaurants = that.getPropByName(row[""lname""]);
                    var results = queryString ? restaurants.filter(that.createFilter(queryString)) : restaurants;
                    // 调用 callback 返回建议列表的数据
           ");
                // Right-property suggestions look up properties by row.rval, because in varProp
                // mode the right value field holds the variable name. The move-up and move-down
                // guards compare the index with the first and last positions of formData.items.
                WriteLiteral(@"         cb(results);
                };
            };
        },
                querySearchRpropAsync() {
                    var that = this;
                    return function (row, index) {
                        return function (queryString, cb) {
                            var restaurants = that.getPropByName(row[""rval""]);
                            var results = queryString ? restaurants.filter(that.createFilter(queryString)) : restaurants;
                            // 调用 callback 返回建议列表的数据
                            cb(results);
                        };
                    };
                },
        itemCanNotMoveUp() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        },
        itemCanNotMoveDown() {
            var that = this;
            return function(row, index) {
                var curLen = that.formData.items.length;
                return (curLen - 1) == index;
           ");
                // The right property input is shown only for rtype varProp with a binary
                // comparison, and the left property input only for ltype varProp. rvalDisabled
                // also hides the value field for the booltrue and boolfalse constants.
                WriteLiteral(@" };
        },
        rpropDisabled() {
            var that = this;
            return function(row, index) {
                        return row[""rtype""] != ""varProp"" || row[""comparison""] == ""isNull"" 
                        || row[""comparison""] == ""isNotNull"" || row[""comparison""] == ""isTrue"" 
                        || row[""comparison""] == ""isNotTrue"";
            };
        },
          lpropDisabled() {
            var that = this;
            return function(row, index) {
                return row[""ltype""]!=""varProp"";
            };
        },
                rvalDisabled() {
                    var that = this;
                    return function (row, index) {
                        return row[""comparison""] == ""isNull"" || row[""comparison""] == ""isNotNull""
                            || row[""comparison""] == ""isTrue"" || row[""comparison""] == ""isNotTrue"" || row[""rtype""] == ""booltrue"" || row[""rtype""] == ""boolfalse"";
                    };
                },
                rtypeIsVa");
                // getPropByName maps a variable name to its entry in allVariableLst, then its
                // vtype to an entry in allTypesData, and returns that type's funs whose isfun is
                // falsy, that is, properties rather than functions. Any missing step yields an
                // empty array, so the autocomplete simply shows nothing.
                WriteLiteral(@"rOrProp() {
                    var that = this;
                    return function (row, index) {
                        return row[""rtype""] == ""variable"" || row[""rtype""] == ""varProp"";
                    };
                },
          rtypeDisabled() {
            var that = this;
            return function(row, index) {
                        return row[""comparison""] == ""isNull"" || row[""comparison""] == ""isNotNull"" 
                        || row[""comparison""] == ""isTrue"" || row[""comparison""] == ""isNotTrue"";
            };
        },
 },
    methods: {
         getPropByName: function(name) { 
             var that = this;
            var vitem = that.getVariableByValue(name);
            if (vitem && vitem.vtype) {
                var cls = that.getTypesDataValue(vitem.vtype);
                if (cls && cls.funs) {
                    var list = [];
                    for (var fun of cls.funs) {

                        if (!fun.isfun) {
                            list.push(");
                // Both lookups scan linearly with loose ==, return the first item whose value
                // matches, and return null when the list is unset or has no match.
                WriteLiteral(@"fun);
                        }
                    }
                    return list;
                }
            }
            return [];     
         },
        getTypesDataValue: function(val) {
             var that = this;
            if (that.allTypesData) {
                for (var item of that.allTypesData) {
                    if (val == item.value) {
                        return item;
                    }
                }

            }
            return null;
        },
         
        getVariableByValue: function(val) {
             var that = this;
            if (that.allVariableLst) {
                for (var item of that.allVariableLst) {
                    if (val == item.value) {
                        return item;
                    }
                }

            }

            return null;

        },
           createFilter(queryString) {
                    return (restaurant) => {
                        return restaurant.value&&(res");
                // createFilter keeps entries whose value starts with the query, ignoring case;
                // with the query "ab", "Abc" matches but "cab" does not, and entries without a
                // value are dropped. doItemUp removes the row at index and reinserts it one
                // earlier: in [a,b,c], index 2 gives [a,c,b]. doItemDown mirrors this. The UI
                // disables the buttons at the ends.
                WriteLiteral(@"taurant.value.toLowerCase().indexOf(queryString.toLowerCase()) === 0);
                    };
                },
        doItemDelete: function(row, index) {
            var that = this;
            var curLen = that.formData.items.length;
            that.formData.items.splice(index, 1);
        },
        doItemUp: function(row, index) {
            var that = this;
            var deleteArray = that.formData.items.splice(index, 1);
            that.formData.items.splice(index - 1, 0, deleteArray[0]);
        },
        doItemDown: function(row, index) {
            var that = this;
            var deleteArray = that.formData.items.splice(index, 1);
            that.formData.items.splice(index + 1, 0, deleteArray[0]);
        },
        doItemAdd: function() {
            var that = this;
            var curLen = that.formData.items.length;
            var newItem = {
                leftBracket: """",
                 relation: """",
                 ltype: ""variable"",");
                // A new row defaults to ltype variable, comparison ==, rtype num and empty strings
                // elsewhere. checkSave then reports the first failing rule with $message and
                // returns false, naming rows from 1.
                WriteLiteral(@"
                    lname: """",
                    lprop: """",
                    vtype: """",
                comparison: ""==""
                        , rtype: ""num""
                , rval: """"
                 , rprop: """",
                    ntype: """"
                , rightBracket: """"
        };
            that.formData.items.push(newItem);
        },
        checkSave: function() {
              var that = this;
            if (!that.isConditionType) { 
                if (!that.formData.name) {
                    that.$message(""名称不能为空！"");
                    return false;
                }
            }
            if (that.formData.ctype == 0) {//标准条件
                if ((!that.formData.items) || that.formData.items.length < 1) {
                    that.$message(""条件表格中最少要有一个条件！"");
                    return false;
                }
                for (var index = 0; index < that.formData.items.length; index++) {
                    var item = that.formData.items[index];
                    ");
                // Every row needs a left name, and a varProp row also needs its property. The
                // right value and right property are checked only when the comparison is not one
                // of the four unary ones, and the right value not for a boolean constant. ctype 9 (否则) passes with no checks at all. The name is
                // required only outside condition mode.
                WriteLiteral(@"if (!item.lname) {
                        that.$message(""左值不能为空 行:"" + (index + 1));
                        return false;
                    }
                    if (item.ltype == ""varProp"" && (!item.lprop)) {
                        that.$message(""左值属性不能为空 行:"" + (index + 1));
                        return false;
                    }
                            if (item.comparison != ""isNull"" && item.comparison != ""isNotNull"" && item.comparison != ""isTrue"" && item.comparison != ""isNotTrue"") {

                        if (!item.rval && item.rtype != ""booltrue"" && item.rtype != ""boolfalse"") {
                            that.$message(""右值不能为空 行:"" + (index + 1));
                            return false;
                        }
                        if (item.rtype == ""varProp"" && (!item.rprop)) {
                            that.$message(""右值属性不能为空 行:"" + (index + 1));
                            return false;
                        }
                    }
                }
            }
            else if (that.formData.ctype == 1) { //特殊");
                // A formula condition needs only a non-empty code. saveIsOkInner sends {result:
                // "ok", data: formData} through field + "DlgFrameReturnData" or frameReturnData,
                // and returns false without sending anything when validation fails. For ctype 9
                // the only check is the name.
                WriteLiteral(@"公式
                if (!that.formData.code) {
                    that.$message(""公式代码不能为空！"");
                    return false;
                }
            }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                        if (field) {
                            window.parent[field + ""DlgFrameReturnData""](popupID, citem);
                        }
                        else {
                            window.parent.frameReturnData(popupID, citem);
                        }
         
                return true;
            }
            return false;
        },
        ctypeChanged: function() {
        },
        initConditions: function() {
            var that = this;
            if (that.isCreate) {
                that.formData = {
                  ");
                // A new condition gets a fresh sno from window.$guid and an empty items list. In
                // edit mode formData is the parent's _initConditions object itself, not a copy, so
                // edits change the parent's object even before saving. window.saveIsOk is the
                // entry point the parent calls to validate and collect the result.
                WriteLiteral(@"  sno: window.$guid(false),
                    //0 标准条件 1 特殊公式 9 否则
                    ctype: 0,
                    // 0 and  1 or 2 zidingyi
                    ruleType: 0,
                    name: ""分支"" + (that.rowIndex + 1),
                    code: """",
                    items: []
                }
            }
            else {
                that.formData = window.parent._initConditions;
                        console.log(that.formData);
            }

        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }

        .left-value-box, .right-value-box {
            display: flex;
            flex-direction: column;
        }

        #id_formData_ctype_groupBak{
            height:200px;
        }
</style>
");
            }
            );
            // The type select drives the rest of the form. The name field shows only outside
            // condition mode, the relation (and/or) select and the items table only for ctype 0,
            // and the formula input only for ctype 1.
            WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"类型\" prop=\"ctype\" id=\"id_formData_ctype_group\">\r\n  <el-select isfixed maxdropheight=\"120\" v-model=\'formData.ctype\'  v-on:change=\"ctypeChanged\" class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in ctypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"!isConditionType\" label=\"名称\" prop=\"name\">\r\n<el-input v-model=\"formData.name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n\r\n\r\n <el-form-item v-if=\"formData.ctype==0\" class=\"form-group\"  label=\"关系\"  prop=\"ruleType\">\r\n  <el-select isfixed maxdropheight=\"120\" v-model=\'formData.ruleType\'   class=\"zm-form-select-control\">\r\n       <el-option v-for=\"item in ruleTypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\">");
            // The relation, left-bracket and right-bracket columns render only when ruleType is 9,
            // a value that ruleTypeOptionData does not offer; with 0 or 1 they stay hidden.
            WriteLiteral("</el-option>\r\n  </el-select>\t\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item v-if=\"formData.ctype==1\" class=\"form-group\" label=\"公式代码\" prop=\"code\">\r\n\r\n<el-input v-model=\"formData.code\"  id=\"id_code\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item v-if=\"formData.ctype==0\"  class=\"form-group\"  label-width=\"0\"  prop=\"items\">\r\n      <el-table :data=\"formData.items\" style=\"width:100%\">\r\n\r\n             <el-table-column\r\n                   v-if=\"formData.ruleType==9\" \r\n                    label=\"关系\"\r\n                    width=\"100\">\r\n                     <template v-slot=\"scope\">\r\n       <el-select  v-model=\"scope.row[\'relation\']\"    class=\"zm-form-grid-select-control\">\r\n                           <el-option v-for=\"item in relationOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                      </el-select>\t\r\n                    </template>\r\n                  </el-table-column>\r\n\r\n                  <el-table-column\r\n                   v-if=\"formD");
            // The left value cell stacks the operand kind, a variable-name autocomplete fed by
            // allVariableLst, and the property autocomplete, which stays hidden unless ltype is
            // varProp.
            WriteLiteral("ata.ruleType==9\" \r\n                    label=\"左括号\"\r\n                    width=\"100\">\r\n                     <template v-slot=\"scope\">\r\n                         <el-select  v-model=\"scope.row[\'leftBracket\']\"   class=\"zm-form-grid-select-control\">\r\n                           <el-option v-for=\"item in leftBracketOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                      </el-select>\t\r\n                  </template>\r\n                  </el-table-column>\r\n                <el-table-column min-width=\"300\" label=\"左值\">\r\n                      <template v-slot=\"scope\">\r\n                        <div class=\"left-value-box\">\r\n                            <el-select v-model=\"scope.row[\'ltype\']\" size=\"mini\" class=\"zm-form-grid-select-control\">\r\n                                <el-option v-for=\"item in ltypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                            </el-select>\r\n                            <el-autocomplete  v-model=\"scope");
            WriteLiteral(".row[\'lname\']\" :maxlength=\"300\"\r\n                           :fetch-suggestions=\"querySearchLnameAsync(scope.row,scope.$index)\" placeholder=\"请输入左值\" size=\"mini\">\r\n                                <template slot-scope=\"{ item }\">\r\n                                    <span class=\"name\">{{ item.value }}</span>\r\n                                    <span class=\"note\">{{ item.note }}</span>\r\n                                </template>\r\n                       </el-autocomplete>\r\n                            <el-autocomplete v-model=\"scope.row[\'lprop\']\" :maxlength=\"300\" v-show=\"!lpropDisabled(scope.row,scope.$index)\"\r\n                                             :fetch-suggestions=\"querySearchLpropAsync(scope.row,scope.$index)\" placeholder=\"请输入左值属性\" size=\"mini\"></el-autocomplete>\r\n                        </div>\r\n                     </template>\r\n                  </el-table-column>\r\n                       <el-table-column\r\n                    label=\"比较\"\r\n                    width=\"100\">\r\n                     <template v-");
            // The rtype select is disabled for the four unary comparisons, although its value
            // stays in the row.
            WriteLiteral("slot=\"scope\">\r\n                        <el-select size=\"mini\" v-model=\"scope.row[\'comparison\']\" class=\"zm-form-grid-select-control\">\r\n                           <el-option v-for=\"item in comparisonOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                      </el-select>\t\r\n                    </template>\r\n                  </el-table-column>\r\n\r\n                   <el-table-column min-width=\"300\" label=\"右值\">\r\n                     <template v-slot=\"scope\">\r\n                        <div class=\"right-value-box\">\r\n\r\n                         <el-select size=\"mini\" v-model=\"scope.row[\'rtype\']\" :disabled=\"rtypeDisabled(scope.row,scope.$index)\"\r\n                                       class=\"zm-form-grid-select-control\">\r\n                                <el-option v-for=\"item in rtypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                        </el-select>\r\n                            <el-input v-model=\"scope.row[\'rval\']\" maxlength=\"300\"");
            // Two controls share row.rval. A plain input is used for constants and formulas, and
            // an autocomplete over the variable list for variable or varProp; both hide when
            // rvalDisabled is true. The property autocomplete reads its suggestions from the
            // variable named in rval.
            WriteLiteral(" v-show=\"(!rtypeIsVarOrProp(scope.row,scope.$index))&& !rvalDisabled(scope.row,scope.$index)\"\r\n                           placeholder=\'请输入值\'\r\n                                      size=\"mini\"></el-input>\r\n                            <el-autocomplete v-model=\"scope.row[\'rval\']\" :maxlength=\"300\" v-show=\"(rtypeIsVarOrProp(scope.row,scope.$index))&& !rvalDisabled(scope.row,scope.$index)\"\r\n                                             :fetch-suggestions=\"querySearchLnameAsync(scope.row,scope.$index)\" placeholder=\"请输入值\" size=\"mini\"></el-autocomplete>\r\n\r\n                            <el-autocomplete v-model=\"scope.row[\'rprop\']\" :maxlength=\"300\" v-show=\"!rpropDisabled(scope.row,scope.$index)\"\r\n                                             :fetch-suggestions=\"querySearchRpropAsync(scope.row,scope.$index)\" placeholder=\"请输入值属性\" size=\"mini\"></el-autocomplete>\r\n                        </div>\r\n                  </template>\r\n\r\n                  </el-table-column>\r\n\r\n\r\n                    <el-table-column\r\n                     ");
            // The add button sits in the header of the operations column, so rows can be added
            // even when the table is empty.
            WriteLiteral("v-if=\"formData.ruleType==9\" \r\n                    label=\"右括号\"\r\n                    width=\"100\">\r\n                     <template v-slot=\"scope\">\r\n                         <el-select  v-model=\"scope.row[\'rightBracket\']\"  class=\"zm-form-grid-select-control\">\r\n                           <el-option v-for=\"item in rightBracketOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                      </el-select>\t\r\n                  </template>\r\n                  </el-table-column>\r\n\r\n                     <el-table-column label=\"操作\">\r\n                     <template slot=\"header\" slot-scope=\"scope\">\r\n                            <el-button v-on:click=\"doItemAdd\" type=\"text\" size=\"small\">添加</el-button>\r\n                     </template>\r\n                  <template v-slot=\"scope\">\r\n                     <el-button type=\"text\"   v-on:click=\"doItemDelete(scope.row,scope.$index)\">删除</el-button>\r\n                     <el-button type=\"text\" :disabled=\"itemCanNotMoveUp(scope.row,scope.$index)\" v-on:c");
            // Up and down use the row's $index, so they move the row within formData.items; the
            // row order is the order that is saved.
            WriteLiteral("lick=\"doItemUp(scope.row,scope.$index)\">上移</el-button>\r\n                     <el-button type=\"text\" :disabled=\"itemCanNotMoveDown(scope.row,scope.$index)\" v-on:click=\"doItemDown(scope.row,scope.$index)\">下移</el-button>\r\n                  </template>\r\n               </el-table-column>\r\n            \r\n            </el-table>\r\n\r\n</el-form-item>\r\n\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
        #pragma warning restore 1998

        /// <summary>
        /// Turns a view-data value into text that can be placed directly in script as a number,
        /// falling back to the literal null. For example, 3 gives "3", "2.5" gives "2.5", and
        /// "12abc", "1,000" or null give "null".
        /// </summary>
        private static string ToScriptNumber(object value)
        {
            // The value is stringified and parsed with the invariant culture, and the Float style
            // allows no thousands separators, so a result never depends on the server's locale.
            // The IsFinite check rejects NaN and infinities, which have no valid JavaScript number
            // literal form here.
            if (value != null
                && double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                && double.IsFinite(number))
            {
                // The round-trip format with the invariant culture always uses "." as the decimal
                // separator, so the output parses back to the same double in the browser.
                return number.ToString("R", CultureInfo.InvariantCulture);
            }
            // An unquoted null keeps the generated script valid JavaScript instead of emitting an
            // empty or quoted value.
            return "null";
        }
    }
}
#pragma warning restore 1591
