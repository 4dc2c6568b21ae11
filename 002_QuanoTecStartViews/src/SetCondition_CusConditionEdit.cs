/*
 * Renders a condition editor that a parent window opens as a popup, usually in an iframe. The
 * server side sets the title, menu key and layout. It then writes popupID, isCreate, rowIndex,
 * stype and field from ViewData into a script section, followed by Element UI form markup. The
 * script builds a Vue instance through ManageVue whose formData is either a fresh record or
 * window.parent._initConditions, and it reads the variable and type lists from the parent. The
 * parent saves by calling window.saveIsOk, which validates and then passes {result:"ok",
 * data:formData} to a parent callback chosen by field. stype decides which condition types,
 * right-value kinds and fields are offered.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// The model type is object and nothing reads Model, so every input arrives through ViewData.
    /// </summary>
    public class SetCondition_CusConditionEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Registers the "Scripts" section first and then writes the body markup; the _Manage
        /// layout decides where each of them lands in the final page.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            
            ViewData["Title"] = "条件编辑";
            ViewData["MenuKey"]="CustomFonts";
             // The layout path is relative to this view's folder.
             Layout = "../Shared/_Manage.cshtml";

            var CultureTag = ViewData["CultureTag"];
            // With "as string", a missing or non-string entry gives null. Write(null) emits
            // nothing, so the script gets '' and the later "if (field)" checks fall back to the
            // plain frameReady and frameReturnData callbacks.
            string field = ViewData["field"] as string;
            string stype = ViewData["stype"] as string;
            // The lambda runs only when the layout renders the section, so the locals captured
            // above must already be set by then.
            DefineSection("Scripts", async () =>
            {
            // popupID, isCreate and rowIndex are written without quotes, so they become JavaScript
            // number literals and must be numeric in ViewData. isCreate is later compared with 1,
            // and rowIndex is added to 1.
            WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
            Write(ViewData["popupID"]);
            WriteLiteral(";\r\n        var isCreate=");
            Write(ViewData["isCreate"]);
            WriteLiteral(";\r\n        var rowIndex=");
            Write(ViewData["rowIndex"]);
            // stype and field are wrapped in single quotes, so they arrive as JavaScript strings.
            WriteLiteral(";\r\n        var stype = '");
            Write(stype);
            WriteLiteral("';\r\n        var field = \'");
            Write(field);
              // isInIframe multiplies popupID by 1, so a value of 0 or "0" gives false and 3 gives
              // true. data() then starts the fixed option lists. The left side offers only
              // "variable" and "varProp", so a constant can never be a left value.
              WriteLiteral(@"';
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
              // The last four comparison keys (isNull, isNotNull, isTrue, isNotTrue) take no right
              // value: rvalDisabled, rtypeDisabled, rpropDisabled and checkSave all skip the right
              // side for them. The relation and bracket lists start with an empty key, which means
              // none.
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
              // ruleTypeOptionData offers only keys 0 and 1, while the relation and bracket
              // columns in the table appear only when ruleType is 9. allVariableLst starts empty
              // so the autocompletes have an array before mounted replaces it.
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
             that.allTypesData= window.parent.allTypesData");
              // initConditions runs before the parent's lists are read, so formData exists first.
              // The readiness callback is looked up by name: field "cond" calls
              // window.parent.condDlgFrameReady(popupID, window), and an empty field calls
              // window.parent.frameReady. The tour highlight runs only when the page-level
              // isActionFlowPromptInput() returns true, and it targets the type form item by its
              // id.
              WriteLiteral(@";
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
 computed: {
                //stype: stype,//来源类型  flow   bc   design
     rtypeOptionData: function () {
                    var that = this;
         var rtypeOptionData = [{
  ");
              // Seven right-value kinds are offered. For the bc and design sources, the second
              // entry's key becomes "sqstr" with a new label, so the count stays seven. The array
              // is rebuilt on every evaluation, so this change never carries into a later result.
              WriteLiteral(@"           key: ""num"",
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
              // ctypeOptionData adds key 9 only when stype is neither "bc" nor "design", for
              // example "flow". For the other two only standard conditions (0) and special
              // formulas (1) can be picked.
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
              // Each querySearch* computed returns a curried function. The template calls it with
              // (row, index) to get the (queryString, cb) fetcher that el-autocomplete expects.
              // For lname the row is ignored: an empty query returns every variable, otherwise
              // createFilter keeps prefix matches.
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
              // querySearchRpropAsync treats the row's rval as the variable name, the same way
              // lprop uses lname. itemCanNotMoveDown compares with the current length: with 3 rows
              // only index 2 is disabled, and itemCanNotMoveUp disables only index 0.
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
              // rpropDisabled hides the right property unless rtype is "varProp" and the
              // comparison takes a right value. rvalDisabled also hides the right value for the
              // two boolean kinds, because their value is implied by the kind itself.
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
              // rtypeIsVarOrProp chooses between the variable autocomplete and the plain input for
              // rval. getPropByName goes from a variable name to its entry, then to that entry's
              // vtype in allTypesData, and keeps the funs entries whose isfun is falsy. Any
              // missing link gives an empty array, so the autocomplete simply offers nothing.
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
              // Both lookups scan linearly with loose ==, return the first match, and return null
              // when the list is missing or nothing matches. createFilter matches
              // case-insensitively on a prefix of value: "Ab" keeps "abc" but not "cab", and
              // entries with no value are dropped.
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
              // Moving a row removes it with splice and reinserts it one place away: moving index
              // 2 up in [A,B,C] gives [A,C,B]. The move buttons are disabled at the ends, which
              // keeps index - 1 and index + 1 inside the array.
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
                 ltype: ""variable"",
                ");
              // A new row defaults to a variable left side, "==" and a numeric right side. Its
              // text fields are empty, so checkSave rejects the row until lname and rval are
              // filled.
              WriteLiteral(@"    lname: """",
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
              // Validation stops at the first failure and shows its message with a 1-based row
              // number. A name is required only outside bc and design. ctype 0 needs at least one
              // row, each with lname, plus lprop when ltype is varProp. The right side is checked
              // only for comparisons that take one, and rval may stay empty for the boolean kinds.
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
              // ctype 1 needs only code, and ctype 9 passes once the name check does. On success
              // the formData object itself is handed to window.parent[field +
              // "DlgFrameReturnData"], or to frameReturnData when field is empty, and true is
              // returned to the caller of saveIsOk.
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
              // A new record gets an sno from window.$guid(false) and a default name built from
              // rowIndex: rowIndex 2 gives "分支3". In edit mode the parent's _initConditions object
              // is used directly, so edits are made on that object. window.saveIsOk is set on the
              // global window, where the parent window can call it to trigger validation and the
              // return.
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
            // The async lambda awaits nothing, so the section is written in one synchronous pass.
            return;
            } );
            // The form binds to formData. The type select is always shown, the name only outside
            // bc and design, the relation select and row table only for ctype 0, and the formula
            // code only for ctype 1. When ctype is 9 only the type and name remain.
            WriteLiteral(@"


<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">

        <el-form-item class=""form-group"" label=""类型"" prop=""ctype"" id=""id_formData_ctype_group"">
  <el-select isfixed maxdropheight=""120"" v-model='formData.ctype'  v-on:change=""ctypeChanged"" class=""zm-form-select-control"">
       <el-option v-for=""item in ctypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>

        <el-form-item class=""form-group"" v-if=""!isConditionType"" label=""名称"" prop=""name"">
<el-input v-model=""formData.name""  id=""id_Name"" type=""text"" class=""zm-form-input-control""/>
</el-form-item> 


 <el-form-item v-if=""formData.ctype==0"" class=""form-group""  label=""关系""  prop=""ruleType"">
  <el-select isfixed maxdropheight=""120"" v-model='formData.ruleType'   class=""zm-form-select-control"">
       <el-option v-for=""item in ruleTypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label"">");
            // The relation column is added only when ruleType is 9, as are both bracket columns.
            WriteLiteral(@"</el-option>
  </el-select>				
</el-form-item>

        <el-form-item v-if=""formData.ctype==1"" class=""form-group"" label=""公式代码"" prop=""code"">

<el-input v-model=""formData.code""  id=""id_code"" type=""text"" class=""zm-form-input-control""/>


</el-form-item> 


<el-form-item v-if=""formData.ctype==0""  class=""form-group""  label-width=""0""  prop=""items"">
      <el-table :data=""formData.items"" style=""width:100%"">

             <el-table-column
                   v-if=""formData.ruleType==9"" 
                    label=""关系""
                    width=""100"">
                     <template v-slot=""scope"">
       <el-select  v-model=""scope.row['relation']""    class=""zm-form-grid-select-control"">
                           <el-option v-for=""item in relationOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                    </template>
                  </el-table-column>

                  <el-table-column
                   v-if=""formD");
            // The left-value cell stacks the ltype select, an lname autocomplete over all
            // variables and an lprop autocomplete. lprop is only hidden with v-show, so a value
            // typed before ltype changes stays in the row.
            WriteLiteral(@"ata.ruleType==9"" 
                    label=""左括号""
                    width=""100"">
                     <template v-slot=""scope"">
                         <el-select  v-model=""scope.row['leftBracket']""   class=""zm-form-grid-select-control"">
                           <el-option v-for=""item in leftBracketOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                  </template>
                  </el-table-column>
                <el-table-column min-width=""300"" label=""左值"">
                      <template v-slot=""scope"">
                        <div class=""left-value-box"">
                            <el-select v-model=""scope.row['ltype']"" size=""mini"" class=""zm-form-grid-select-control"">
                                <el-option v-for=""item in ltypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                            </el-select>
                            <el-autocomplete  v-model=""scope");
            // Each suggestion shows the variable's value and its note. The lprop autocomplete gets
            // its list from the property lookup on the row's current lname.
            WriteLiteral(@".row['lname']"" :maxlength=""300""
                           :fetch-suggestions=""querySearchLnameAsync(scope.row,scope.$index)"" placeholder=""请输入左值"" size=""mini"">
                                <template slot-scope=""{ item }"">
                                    <span class=""name"">{{ item.value }}</span>
                                    <span class=""note"">{{ item.note }}</span>
                                </template>
                       </el-autocomplete>
                            <el-autocomplete v-model=""scope.row['lprop']"" :maxlength=""300"" v-show=""!lpropDisabled(scope.row,scope.$index)""
                                             :fetch-suggestions=""querySearchLpropAsync(scope.row,scope.$index)"" placeholder=""请输入左值属性"" size=""mini""></el-autocomplete>
                        </div>
                     </template>
                  </el-table-column>
                       <el-table-column
                    label=""比较""
                    width=""100"">
                     <template v-");
            // The right-value cell locks its rtype select for unary comparisons through
            // rtypeDisabled.
            WriteLiteral(@"slot=""scope"">
                        <el-select size=""mini"" v-model=""scope.row['comparison']"" class=""zm-form-grid-select-control"">
                           <el-option v-for=""item in comparisonOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                    </template>
                  </el-table-column>

                   <el-table-column min-width=""300"" label=""右值"">
                     <template v-slot=""scope"">
                        <div class=""right-value-box"">

                         <el-select size=""mini"" v-model=""scope.row['rtype']"" :disabled=""rtypeDisabled(scope.row,scope.$index)""
                                       class=""zm-form-grid-select-control"">
                                <el-option v-for=""item in rtypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                        </el-select>
                            <el-input v-model=""scope.row['rval']"" maxlength=""300""");
            // Two widgets bind to the same rval field and at most one of them is visible: a plain
            // input for constants and formulas, or a variable autocomplete for variable and
            // varProp. Both are hidden whenever rvalDisabled is true.
            WriteLiteral(@" v-show=""(!rtypeIsVarOrProp(scope.row,scope.$index))&& !rvalDisabled(scope.row,scope.$index)""
                           placeholder='请输入值'
                                      size=""mini""></el-input>
                            <el-autocomplete v-model=""scope.row['rval']"" :maxlength=""300"" v-show=""(rtypeIsVarOrProp(scope.row,scope.$index))&& !rvalDisabled(scope.row,scope.$index)""
                                             :fetch-suggestions=""querySearchLnameAsync(scope.row,scope.$index)"" placeholder=""请输入值"" size=""mini""></el-autocomplete>

                            <el-autocomplete v-model=""scope.row['rprop']"" :maxlength=""300"" v-show=""!rpropDisabled(scope.row,scope.$index)""
                                             :fetch-suggestions=""querySearchRpropAsync(scope.row,scope.$index)"" placeholder=""请输入值属性"" size=""mini""></el-autocomplete>
                        </div>
                  </template>

                  </el-table-column>


                    <el-table-column
                     ");
            // The right-bracket column follows the same ruleType 9 rule. The operations column
            // puts the Add button in its header, so rows can be added even when the table is
            // empty.
            WriteLiteral(@"v-if=""formData.ruleType==9"" 
                    label=""右括号""
                    width=""100"">
                     <template v-slot=""scope"">
                         <el-select  v-model=""scope.row['rightBracket']""  class=""zm-form-grid-select-control"">
                           <el-option v-for=""item in rightBracketOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                  </template>
                  </el-table-column>

                     <el-table-column label=""操作"">
                     <template slot=""header"" slot-scope=""scope"">
                            <el-button v-on:click=""doItemAdd"" type=""text"" size=""small"">添加</el-button>
                     </template>
                  <template v-slot=""scope"">
                     <el-button type=""text""   v-on:click=""doItemDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""itemCanNotMoveUp(scope.row,scope.$index)"" v-on:c");
            // The Move buttons use the end-of-list checks, so the splice indexes in doItemUp and
            // doItemDown stay within the array.
            WriteLiteral(@"lick=""doItemUp(scope.row,scope.$index)"">上移</el-button>
                     <el-button type=""text"" :disabled=""itemCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doItemDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            
            </el-table>

</el-form-item>


    </el-form>
    
    </div>
    
");
        }
    }
}
