/*
 * Writes a script defining DbCommonConditionsScriptManageVue, which patches a Vue options object
 * in place before the caller builds the app. It wraps the existing data function to add comparison
 * and value-type option lists. It also attaches computed helpers and methods that add, delete,
 * move and validate rows in formData.conditions. vobj.computed and vobj.methods must already be
 * objects, because properties are assigned onto them. allTableValues, columnToOptions and
 * findColumnByName must come from the caller.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System;
    using System.Threading.Tasks;
    using System.Web;

    /// <summary>
    /// Untyped Razor view whose only output is the script block written by ExecuteAsync.
    /// </summary>
    public class FlowDefine_DbCommonConditionsScript : RazorViewBase<dynamic>
    {
        public FlowDefine_DbCommonConditionsScript()
        {
        }
        /// <summary>
        /// The wrapped data function builds the option lists, then Object.assign copies the
        /// caller's data over them, so caller keys win on a clash. If vobj.data is absent, only the
        /// option lists are returned. valueTypeOptionData drops the code option when isDbSql is
        /// true, leaving const and param.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // No layout, so the script is emitted as a fragment to include in a page that builds
            // its own Vue options.
            Layout = null;
            // The move guards take the row index. With three rows, index 0 cannot move up and
            // index 2 cannot move down. doConditionUp on index 2 removes that row and reinserts it
            // at 1. Field changes copy column entries 3 to 6 into dataType, l, p and s only when
            // the table and column are found. New rows take formData.table as their table.
            // checkSaveConditions numbers rows from 1 and passes an empty or missing list. Every
            // row needs a field, but a value is required only for valueType code.
            WriteLiteral(@"    <script type=""text/javascript"">
    function DbCommonConditionsScriptManageVue(vobj) { 

        var datafun=vobj.data;
        vobj.data = function() {

            var dataprop = {
                comparisonOptionData: [{
                    key: '==',
                    label: ""等于""
                }, {
                    key: '!=',
                    label: ""不等于""
                },
                {
                    key: '>',
                    label: ""大于""
                }, {
                    key: '>=',
                    label: ""大于等于""
                }, {
                    key: '<',
                    label: ""小于""
                }, {
                    key: '<=',
                    label: ""小于等于""
                }, {
                    key: 'isNull',
                    label: ""为空""
                }, {
                    key: 'isNotNull',
                    label: ""不为空""
                }],
                valueTypeOptionFieldData: [{
                    key: ""const"",
                    label: ""常量""
                }, {
                    key: ""code"",
                    label: ""变量""
                }],
            };
            if (datafun) {
                var datap = datafun();
                dataprop = Object.assign(dataprop, datap);
            }
            return dataprop;
        };
         vobj.computed.valueTypeOptionData = function() {
            var that = this;
            if(that.isDbSql){
                 return [{
                    key: ""const"",
                    label: ""常量""
                }, {
                    key: ""param"",
                    label: ""参数""
                }];
            }
            else{
             return [{
                    key: ""const"",
                    label: ""常量""
                },{
                    key: ""code"",
                    label: ""变量""
                }, {
                    key: ""param"",
                    label: ""参数""
                }];
            }
           
        };
        vobj.computed.conditionCanNotMoveUp = function() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        };

          vobj.computed.conditionCanNotMoveDown = function() {
              var that = this;
            return function(row, index) {
                var curLen = that.formData.conditions.length;
                return (curLen - 1) == index;
            };
        };

        vobj.computed.conditionList = function() {
            var that = this;
            return function(row) {
                var onTable = row[""table""];
                if (that.allTableValues[onTable]) {
                    var table = that.allTableValues[onTable];
                    return that.columnToOptions(table);
                }
                return [];
            };
        };


        vobj.methods.doConditionDelete = function(row, index) {

            var that = this;
            that.formData.conditions.splice(index, 1);
        };
        vobj.methods.doConditionUp = function(row, index) {
            var that = this;
            var deleteArray = that.formData.conditions.splice(index, 1);
            that.formData.conditions.splice(index - 1, 0, deleteArray[0]);
        };
        vobj.methods.doConditionDown = function(row, index) {
            var that = this;
            var deleteArray = that.formData.conditions.splice(index, 1);
            that.formData.conditions.splice(index + 1, 0, deleteArray[0]);
        };

       vobj.methods.conditionfieldNameSelectChanged= function(row, index) {
        var that = this;
        var fieldName = row[""field""];
        var onTable = row[""table""];
        if (that.allTableValues[onTable]) {
            var table = that.allTableValues[onTable];
            var col= that.findColumnByName(table,fieldName);
            if (col) {
                row[""dataType""] = col[""3""];
                row[""l""] = col[""4""];
                row[""p""] = col[""5""];
                row[""s""] = col[""6""];
                console.log(row[""dataType""]);
            }
        }
        };

        
        vobj.methods.newConditionItem = function() {
            var that = this;
            var newItem = {
                comparison: ""=="",
                valueType: ""const"",
                value: """",
                table: that.formData.table,
                field: """",
                dataType: ""NA"",
                l: 0,
                p: 0,
                s: 0,
            };
            return newItem;
        };
        vobj.methods.checkSaveConditions = function() {
                var that = this;
            if (that.formData.conditions && that.formData.conditions.length > 0) {
                var rowNumber = 0;
                for (var condition of that.formData.conditions) {
                    rowNumber++;
                    if (!condition[""field""]) {
                        that.$message(""字段不能为空！字段->行"" + rowNumber);
                        return false;
                    }
                    
                    if ((!condition[""value""])&&condition[""valueType""]==""code"") {
                        that.$message(""值不能为空！字段->行"" + rowNumber);
                        return false;
                    }
                }
            }
            return true;
        };
        vobj.methods.doConditionAdd = function() {
            var that = this;
            var newItem = that.newConditionItem();
            that.formData.conditions.push(newItem);
        };
    }
    </script>
");
        }
    }
}
#pragma warning restore 1591
