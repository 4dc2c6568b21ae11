/*
 * Renders a popup page where a list of conditions is edited, each pairing database types with a
 * comparison and an SQL script; it runs inside a parent frame. The server sets the title and
 * layout, then writes the popupID, isCreate, rowIndex, stype and field request values into the
 * Scripts section as JavaScript literals. On mount, the client builds a new starter entry or reads
 * the parent's window._initMutiDbSqls object, turning each "|"-joined databaseTypes string into an
 * array. On save, it joins the arrays back with "|" and returns the result through a callback on
 * window.parent.
 */
namespace QuanoTec.StartViews
{
    using System;
    using System.Text;
    using System.Threading.Tasks;
    using System.Collections.Concurrent;
    using System.Globalization;
    using CultureInfo = System.Globalization.CultureInfo;
    using System.Text.Encodings.Web;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec;
    using QuanoTec.Sys.Resources;
    using QuanoTec.Util;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys;

    public  class Database_MutiDbSqlEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Turns a ViewData value into a JavaScript literal for a script assignment, trying the
        /// types in order: integer, then finite double, then boolean, then quoted string. For
        /// example, "42" becomes 42, "1e3" fails the integer parse and becomes 1000, "True" becomes
        /// true, and "abc" becomes "abc" in quotes. A null value becomes "" in quotes.
        /// </summary>
        private static string ToScriptValue(object value)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            // Integers are tried first, so a plain whole number is written in integer form rather
            // than through the double path.
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // "NaN" and "Infinity" parse as doubles but are rejected here, so they fall through
            // and are written as quoted strings.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var real) && !double.IsNaN(real) && !double.IsInfinity(real))
            {
                // "R" round-trip formatting keeps every digit, so the value the script sees equals
                // the parsed double.
                return real.ToString("R", CultureInfo.InvariantCulture);
            }
            if (bool.TryParse(text, out var flag))
            {
                return flag ? "true" : "false";
            }
            // The text is escaped with JavaScriptEncoder, so quotes and markup in the value cannot
            // end the string literal.
            return "\"" + JavaScriptEncoder.Default.Encode(text) + "\"";
        }

        /// <inheritdoc />
        public override async Task ExecuteAsync()
        {
            // The title, menu key and _Manage layout are set before any output; the layout reads
            // them when it renders.
            this.ViewData["Title"] = "多数据库条件Sql编辑";
            this.ViewData["MenuKey"] = "CustomFonts";
            this.Layout = "../Shared/_Manage.cshtml";
#pragma warning disable SA1005 // Single line comments should begin with single space
#pragma warning disable SA1512 // Single-line comments should not be followed by blank line
            // Each of these is null if the ViewData entry is missing or is not a string.
            var by =  ViewData["CultureTag"] as string;
            var field =  ViewData["field"] as string;
            var stype =  ViewData["stype"] as string;
            // The section body runs when the layout renders "Scripts", not at this point in
            // ExecuteAsync.
            this.DefineSection("Scripts", async () => {
// The script opens with a JavaScript block comment showing a parent-side caller that sets
// window._initMutiDbSqls and opens this page with popupID, isCreate, rowIndex, field and stype=bc;
// the browser ignores it.
WriteLiteral(@"
   
    <script type=""text/javascript"">
                 /*
   

              boolConditionDlgSelectShow: function (cdata, index, create) {
                  var that = this;
                  var context = {
                      allVariableList:[],
                  };
                  that.$emit(""setvariable"", context, function (context) {
                      console.log(""setvariable result"");
                      console.log(context);
                      window._allVariableList = context.allVariableList;
                      window._initMutiDbSqls = cdata;
                      that.boolConditionDlgData.cdata = cdata;
                      that.boolConditionDlgData.index = index;
                      that.boolConditionDlgData.create = create;
                      that.boolConditionDlgSrc = ""/ConfigTime/MutiDbSqlEdit.aspx?popupID="" + that.boolConditionDlgData.key + ""&isCreate="" + create + ""&rowIndex="" + index + ""&field="" + that.field + ""&stype=bc"";
                      that.");
WriteLiteral("boolConditionDlgActive = true;\r\n                  });\r\n\r\n              },\r\n          , {\r\n                      type: \"mutiDbSqlEdit\", title: \"多数据库条件Sql编辑\", url: \"/ConfigTime/MutiDbSqlEdit.aspx\"\r\n          }\r\n            */\r\n        var popupID=");
// popupID is numeric when possible, so isInIframe's 1*popupID>0 works. A quoted non-numeric value
// gives NaN and makes isInIframe false.
WriteLiteral(ToScriptValue(ViewData["popupID"]));
WriteLiteral(";\r\n        var isCreate=");
WriteLiteral(ToScriptValue(ViewData["isCreate"]));
WriteLiteral(";\r\n        var rowIndex=");
WriteLiteral(ToScriptValue(ViewData["rowIndex"]));
WriteLiteral(";\r\n        var stype = \'");
// stype and field sit inside single quotes; the encoder escapes any quote, and null becomes an
// empty string.
WriteLiteral(JavaScriptEncoder.Default.Encode(stype ?? string.Empty));
WriteLiteral("\';\r\n        var field = \'");
// An empty field makes the handshake and save code fall back to window.parent.frameReady and
// frameReturnData instead of the field-prefixed callbacks.
WriteLiteral(JavaScriptEncoder.Default.Encode(field ?? string.Empty));
// isCreate==1 is a loose comparison, so 1 and the true that ToScriptValue writes for "true" both
// select the create branch.
WriteLiteral("\';\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\n\r\n\r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          rowIndex:rowIndex,\r\n          stype: stype,//来源类型  flow   edit\r\n          isCreate:(isCreate==1),\r\n          formData:{},               \r\n            comparisonOptionData: [{\r\n                key:\'==\',\r\n               label:\"等于\"\r\n           },{\r\n               key:\'!=\',\r\n               label:\"不等于\"\r\n           }\r\n        ]\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n                     if (that.isCreate) {\r\n                         var testItems=[];\r\n                                 testItems.push({\r\n                                         databaseTypeArray:[],\r\n                                        databaseTypes:\"\",\r\n                                        sqlScript: \"hello\",\r\n                                        comparison: \"==\",\r\n                                 });\r\n\r\n                        t");
// In create mode, formData gets a fresh sno and the name "分支" plus rowIndex+1; for example,
// rowIndex 0 gives 分支1. It also gets one starter item.
WriteLiteral(@"hat.formData = {
                            sno: window.$guid(false),
                            //0 标准条件 1 特殊公式 9 否则
                            ctype: 0,
                            // 0 and  1 or 2 zidingyi
                            ruleType: 0,
                            name: ""分支"" + (that.rowIndex + 1),
                            code: """",
                                    items: testItems
                        }
                                  console.log(that.formData);
                    }
                    else {
                                var outData=window.parent._initMutiDbSqls;
                                                        if(outData.items&&outData.items.length>0){
                                                                    for(var item of outData.items){
                                                                                var databaseTypeArray=[];
                                                                                if(i");
// In edit mode, the parent's own object is changed in place: databaseTypes "A|B" becomes
// databaseTypeArray ["A","B"], and a missing value gives []. This array is what the multi-select
// binds to.
WriteLiteral(@"tem.databaseTypes){
                                                                                     databaseTypeArray=item.databaseTypes.split(""|"");
                                                                                }
                                                                                item.databaseTypeArray=databaseTypeArray;
                                                                    }
                                                        }
                                that.formData = outData;
                                console.log(that.formData);
                    }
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
},
");
// isConditionType is true only for stype "design" or "bc". itemComparisonArray returns a function
// that is true only for index 0.
WriteLiteral(@" computed: {
         isConditionType: function () {
                        var that = this;
                        return that.stype == ""design"" || that.stype == ""bc"";
         },
         itemComparisonArray() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        }
 },
    methods: {
        doItemDelete: function(row, index) {
            var that = this;
            var curLen = that.formData.items.length;
            that.formData.items.splice(index, 1);
        },
        doItemAdd: function() {
            var that = this;
            var curLen = that.formData.items.length;
            var newItem = {
                         databaseTypeArray:[],
             databaseTypes:"""",
             sqlScript: """",
             comparison: ""==""
            };
            that.formData.items.push(newItem);
        },
        checkSave: function() {
              var that = this;
            if (!that.isC");
// The save proceeds only when checkSave returns true. Each item is rebuilt with just
// databaseTypes, sqlScript and comparison, so the array and any other formData fields stay out of
// the returned data.
WriteLiteral(@"onditionType) { 
            }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {

                var saveData={
                      items: []
                };
                                var outData=that.formData;
                            if(outData.items&&outData.items.length>0){
                                             for(var item of outData.items){
                                                         var newItem={
                                                                           databaseTypes:"""",
                                                                           sqlScript:item.sqlScript,
                                                                            comparison: item.comparison,
                                                         };
                                                         if(item.databaseTypeArray&&item.databaseTypeArray.length>0){");
// ["A","B"] is saved as "A|B". An empty or missing array leaves databaseTypes as "".
WriteLiteral(@"
                                                             newItem.databaseTypes=item.databaseTypeArray.join(""|"");
                                                         }
                                                         saveData.items.push(newItem);
                                                 
                                             }
                                 }

                                         console.log(saveData);
                var citem = {
                    result: ""ok"",
                            data: saveData,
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
        }
    }
});


  window.saveIsOk = fun");
// The save is exposed on window as saveIsOk; it returns whatever saveIsOkInner returns, true after
// the data is sent to the parent and false otherwise.
WriteLiteral(@"ction () {
      return sres.myVue.saveIsOkInner();
       };
</script>

    <style type=""text/css"">
        .box-card{
            margin:10px;
            
        }
     </style>
");
                // This return only ends the section callback; the body markup below is still
                // written by ExecuteAsync.
                return;
            #pragma warning restore SA1005 // Single line comments should begin with single space
            #pragma warning restore SA1512 // Single-line comments should not be followed by blank line
            });

// v-for keys each card by its position, so deleting an item shifts the cards after it to new keys.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item v-if=\"notSupportFieldShow\" class=\"form-group\" label=\"名称\" prop=\"name\">\r\n                <el-input v-model=\"formData.name\"  id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item> \r\n            <el-card v-for=\"(item, index) in formData.items\" :key=\"index\" class=\"box-card\">\r\n                <div slot=\"header\" class=\"clearfix\">\r\n                    <span>如果当前数据库类型</span>\r\n                     <el-select size=\"mini\" v-model=\"item[\'comparison\']\" class=\"zm-form-grid-select-control\">\r\n                        <el-option v-for=\"item in comparisonOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n                    </el-select>\r\n                ");

// Renders a select with options from PickListUtil.Sys_DatabaseType, bound to the current card's
// item.databaseTypeArray; the extra attribute string adds "multiple" and a mini size.
Write(Html.ElSelect("", PickListUtil.Sys_DatabaseType, "item.databaseTypeArray", null, "",false," multiple  size='mini' "));

WriteLiteral("\r\n\r\n                <el-button size=\"mini\" style=\"float: right; padding: 3px 0\" type=\"text\" v-on:click=\"doItemDelete(item,index)\">删除当前条件</el-button>\r\n                </div>\r\n                <div class=\"text item\">\r\n                    <el-form-item class=\"form-group\"" +
"  label=\"");

// The label is looked up with the culture tag read into "by"; if that tag is missing, null is
// passed.
Write(Lang.GetString(by,"_SQL_Script"));

// The last card's body is hidden, so only its header shows, with the button that appends an empty
// "==" item through doItemAdd.
WriteLiteral("\" prop=\"SqlScript\">\r\n                        <el-input :rows=\"5\" v-model=\"item.sqlScript\" type=\"textarea\" class=\"zm-form-input-control\" />\r\n                    </el-form-item>\r\n                </div>\r\n            </el-card>\r\n\r\n        <el-card class=\"box-card\" body-style=\"display:none;\">\r\n            <div slot=\"header\" class=\"clearfix\">\r\n                <span>否则使用默认的sql</span>\r\n                <el-button size=\"mini\" style=\"float: right; padding: 3px 0\" type=\"text\" v-on:click=\"doItemAdd\">添加如果条件</el-button>\r\n            </div>\r\n            <div class=\"text item\" style=\"display:none;\">\r\n\r\n            </div>\r\n        </el-card>\r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
    }
}
