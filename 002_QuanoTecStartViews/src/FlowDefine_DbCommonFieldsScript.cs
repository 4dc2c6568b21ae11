/*
 * Emits, as one literal block, the browser script that adds field editing to a Vue-style page
 * definition. DbCommonFieldsScriptExtData seeds the data object with a closed senior dialog and a
 * default seniorData. DbCommonFieldsScriptManageVue attaches methods and computed properties onto
 * vobj.methods and vobj.computed. These members read page state they do not create, such as
 * formData.fields, allTableValues, isDbSql, isDbEdit, columnToOptions and findColumnByName. Both
 * functions only change the objects passed in, so they must run on vobj before it is used, as
 * DbCommonManageVue does.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// The senior dialog edits a copy of a row. doseniorData keeps the row and its index in
    /// seniorData, copies the row's properties in and opens the dialog. seniorDialogOk writes them
    /// back and closes the dialog only if checkSeniorFieldsSave returns true, so until then the row
    /// is untouched. order and group are not copied either way. The function-type list puts a
    /// serverUrl entry at index 3, between isnullZero and staticPickList, only when isDbSql is
    /// false. showSeniorDyField shows the dyone to dyfour inputs for concat, convertConcat, or an
    /// entry whose paramc is above 1, so one-argument types such as SqlTrim never show them.
    /// </summary>
    public class FlowDefine_DbCommonFieldsScript : RazorViewBase<object>
    {
        /// <summary>
        /// The grid helpers work on formData.fields by index. doFieldUp and doFieldDown splice a
        /// row out and reinsert it one place earlier or later, and fieldCanNotMoveUp and
        /// fieldCanNotMoveDown flag index 0 and the last index. Writing modelfieldCheckAll sets use
        /// on every field. checkSaveFields numbers rows from 1 in its messages and requires a name
        /// on each row. When isDbEdit is set, it also requires a value on rows whose valueType is
        /// code. An empty list passes only when formData.tag is dbdelete. fieldNameSelectChanged
        /// copies entries 3 to 6 of the matching column into dataType, l, p and s.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // Layout is set to null, so no layout is named for this view.
            Layout = null;
            // checkSeniorFieldsSave applies one rule chosen by fieldType. Pick-list types need a
            // refNo, and concat types need at least one of dyone to dyfour. Other types showing
            // those inputs, except SqlRound, must match paramc exactly. The count takes the
            // non-empty values of dyone, dytwo, fieldType, dythree and dyfour; fieldType is always
            // set here and stands for the field itself. For SqlIsNull, paramc is 2: filling only
            // dyone gives 2 and passes, while filling dyone and dytwo gives 3 and alerts. SqlRound
            // skips the count.
            WriteLiteral("""
    <script type="text/javascript">
    function DbCommonFieldsScriptExtData(datas) {
        datas.seniorDialogVisible = false;
        datas.senioractiveTabName = "id_senior_adv";
        datas.seniorData = {
            fieldType: "common",
            order: "none",
            alias: "",
            group: 0,
            table: "",
            name: "",
            valueType: "code",
            value: "",
            dataType: "NA",
            l: 0,
            p: 0,
            s: 0,
            use: true,
            refNo: "",
            dyone: "",
            dytwo: "",
            dythree: "",
            dyfour: ""
        };
    }
function DbCommonFieldsScriptManageVue(vobj) {

        vobj.methods.checkSeniorFieldsSave = function () {
            var that = this;
            var seniorData = that.seniorData;
            var fieldType = seniorData.fieldType;
            if (fieldType == "staticPickList" || fieldType == "tablePickList") {
                if (!seniorData.refNo) {
                    alert("字典不能为空！");
                    return false;
                } 
            }
            else if (fieldType == "concat" || fieldType == "convertConcat") {
                if (seniorData.dyone || seniorData.dytwo || seniorData.dythree || seniorData.dyfour) {
                    //success
                }
                else {
                    alert("前1前2或者后1和2四个字段必须至少填写一个！");
                    return false;
                }
            }
             else if(that.showSeniorDyField&&(fieldType != "SqlRound")){
                 //可以显示动态参数的 判断参数数量
                         var funAddNotEmpty=function(concatList, val){
                             if (val !== null && val !== undefined && val !== '') {
                                                   concatList.push(val);
                                 }

                         };
                    var concatList = [];
                    funAddNotEmpty(concatList, seniorData.dyone);
                        funAddNotEmpty(concatList, seniorData.dytwo);
                        funAddNotEmpty(concatList, fieldType);
                        funAddNotEmpty(concatList, seniorData.dythree);
                        funAddNotEmpty(concatList, seniorData.dyfour);
                            console.log(concatList);
                                     var option=that.getBbSelectFieldTypeOptionsByKey(fieldType);
                                        if(option&&option.paramc>1){
                                            if(option.paramc!=concatList.length){
                                                  alert("函数参数数量不正确，函数【"+option.label+"】需要【"+option.paramc+"】个参数，目前提供了【"+concatList.length+"】个参数,默认字段算一个参数！");
                                                    return false;
                                            }
                                        }

                }
            return true;
        };
        vobj.methods.seniorDialogOk = function (e) {
            var that = this;
            if (!that.checkSeniorFieldsSave()) {
                return;
            }
            that.seniorData.row.name = that.seniorData.name;
            that.seniorData.row.dyfour = that.seniorData.dyfour;
            that.seniorData.row.refNo = that.seniorData.refNo;
            that.seniorData.row.valueType = that.seniorData.valueType;
            that.seniorData.row.table = that.seniorData.table;
            that.seniorData.row.use = that.seniorData.use;
            that.seniorData.row.fieldType = that.seniorData.fieldType;
            that.seniorData.row.dyone = that.seniorData.dyone;
            that.seniorData.row.dytwo = that.seniorData.dytwo;
            that.seniorData.row.dythree = that.seniorData.dythree;
            that.seniorData.row.alias = that.seniorData.alias;
            that.seniorData.row.value = that.seniorData.value;
            that.seniorData.row.dataType = that.seniorData.dataType;
            that.seniorData.row.l = that.seniorData.l;
            that.seniorData.row.p = that.seniorData.p;
            that.seniorData.row.s = that.seniorData.s;
            that.seniorDialogVisible = false;
        };
        vobj.methods.doseniorData = function (row, index) {
            var that = this;
            that.seniorData.row = row;
            that.seniorData.index = index;
            that.seniorData.name = row.name;
            that.seniorData.dyfour = row.dyfour;
            that.seniorData.refNo = row.refNo;
            that.seniorData.fieldType = row.fieldType;
            that.seniorData.dyone = row.dyone;
            that.seniorData.dytwo = row.dytwo;
            that.seniorData.dythree = row.dythree;
            that.seniorData.alias = row.alias;
            that.seniorData.value = row.value;
            that.seniorData.dataType = row.dataType;
            that.seniorData.l = row.l;
            that.seniorData.p = row.p;
            that.seniorData.s = row.s;
            that.seniorData.valueType = row.valueType;
            that.seniorData.table = row.table;
            that.seniorData.use = row.use;
            that.seniorDialogVisible = true;
        };
           vobj.methods.getBbSelectFieldTypeOptionsByKey = function (key) {
                var that = this;
                     var options=that.dbSelectFieldTypeOptions;
                     for(var option of options){
                        if(option.key==key){
                            return option;
                        }
                     }
                     return null;
            };
        vobj.computed.showSeniorDyField = function () {
            var that = this;
                        var option=that.getBbSelectFieldTypeOptionsByKey(that.seniorData.fieldType);
                                    if(option&&option.paramc>1){
                                        return true
                                    }
            return that.seniorData.fieldType == "concat" || that.seniorData.fieldType == "convertConcat";
        };
         vobj.computed.dbSelectFieldTypeOptions = function () {
                var that = this;
                    var list= [
      {
        "key": "common",
        "label": "普通",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
     
      {
        "key": "isnullEmpty",
        "label": "为空时空字符",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "isnullZero",
        "label": "为空时0",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "staticPickList",
        "label": "静态字典",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "tablePickList",
        "label": "动态字典",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "concat",
        "label": "字符串连接",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "convertConcat",
        "label": "转换字符串并连接",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "sum",
        "label": "统计sum",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "min",
        "label": "统计min",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "max",
        "label": "统计max",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "count",
        "label": "统计count",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "avg",
        "label": "统计avg",
        "note": "",
        "checkp": false,
        "paramc": -1
      },
      {
        "key": "SqlIsNull",
        "label": "为空判断",
        "note": "拼接判空的字符串 判空函数用于判断第一个表达式是否为 NULL，如果为 NULL 则返回第二个参数的值，如果不为 NULL 则返回第一个参数的值",
        "checkp": true,
        "paramc": 2
              }, {
        "key": "SqlFormat",
        "label": "格式化日期format",
        "note": "拼接sql函数format的sql片段,format函数的作用式格式化日期",
        "checkp": true,
        "paramc": 2
      },
      {
        "key": "SqlDateFormat",
        "label": "格式化日期date_format",
        "note": "拼接sql函数date_format的sql片段,date_format函数的作用式格式化日期",
        "checkp": true,
        "paramc": 2
      },
      {
        "key": "SqlStrftime",
            "label": "格式化日期strftime",
        "note": "拼接sql函数strftime的sql片段,strftime函数的作用式格式化日期",
        "checkp": true,
        "paramc": 2
      },
      {
        "key": "SqlTrim",
        "label": "去掉字符串两边的空白",
        "note": "拼接sql函数trim的sql片段",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlYear",
        "label": "年",
        "note": "获取日期年",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlMonth",
        "label": "月",
        "note": "获取日期月",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlDay",
        "label": "日",
        "note": "获取日期日",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlLength",
        "label": "求字符串的长度",
        "note": "拼接函数len的sql片段",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlCeil",
        "label": "最小整数",
        "note": "用于返回大于指定数的最小整数",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlRand",
        "label": "生成随机数",
        "note": "用于生成随机数",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "SqlRound",
        "label": "用于将指定数四舍五入到指定小数位数",
        "note": "用于将指定数四舍五入到指定小数位数，sqlserver不支持一个参数 但是支持三个参数的 第三个参数是舍入方式",
        "checkp": false,
        "paramc": 3
      },
      {
        "key": "SqlConvertDate",
        "label": "日期与类型转换",
        "note": "目前仅支持日期转换 如CONVERT(varchar(100), GETDATE(), 120) 类型转换请用cast",
        "checkp": true,
        "paramc": 3
      },
      {
        "key": "SqlCast",
        "label": "类型转换",
        "note": "拼接cast函数的sql片段 cast函数作用为类型转换，把参数1转换成参数2的类型",
        "checkp": true,
        "paramc": 2
      },
      {
        "key": "SqlLeft",
        "label": "取左侧多少个字符串",
        "note": "Sql Server和mysql支持 sqlite不支持用substr替代 ",
        "checkp": true,
        "paramc": 2
      },
      {
        "key": "SqlRight",
        "label": "取右侧多少个字符串",
        "note": "Sql Server和mysql支持 sqlite不支持用substr替代 ",
        "checkp": true,
        "paramc": 2
      },
      {
        "key": "SqlDatediff",
        "label": "两个日期时间的差值",
        "note": "Sql Server函数  mysql用timestampdiff替代 sqlite round((JULIANDAY(date('2023-10-15 12:00:12'))-JULIANDAY(date('2023-10-10')))*1)替代 ",
        "checkp": true,
        "paramc": 3
      },
      {
        "key": "SqlTimestampdiff",
        "label": "求两个日期时间的差值",
        "note": "mysql支持 Sql Server用datediff， sqlite round((JULIANDAY(date('2023-10-15 12:00:12'))-JULIANDAY(date('2023-10-10')))*1)替代",
        "checkp": true,
        "paramc": 3
          },
      {
        "key": "abs",
        "label": "求绝对值",
        "note": "用于返回指定数的绝对值",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "upper",
        "label": "转大写",
        "note": "用于将指定字符串转换为大写字母",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "lower",
        "label": "转小写",
        "note": "用于将指定字符串转换为小写字母",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "floor",
        "label": "求最大整数",
        "note": "用于返回小于指定数的最大整数",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "substring",
        "label": "截取字符串",
        "note": "用于返回指定字符串的子字符串 从1开始 截取多少格字符",
        "checkp": true,
        "paramc": 3
      },
      {
        "key": "ltrim",
        "label": "去掉左边空格",
        "note": "去掉字符串左边的空格",
        "checkp": true,
        "paramc": 1
      },
      {
        "key": "rtrim",
        "label": "去掉右边空格",
        "note": "去掉字符串右边的空格",
        "checkp": true,
        "paramc": 1
      }
    ];
                    if(!that.isDbSql)
                    {
                        list.splice(3,0, {
                                    "key": "serverUrl",
                                    "label": "添加服务地址",
                                    "note": "",
                                    "checkp": false,
                                    "paramc": -1
                        });
                    }
                     return list;
            };

    vobj.computed.fieldCanNotMoveUp = function() {
        var that = this;
        return function(row, index) {
            return index == 0;
        };
    };

    vobj.computed.fieldCanNotMoveDown = function() {
        var that = this;
        return function(row, index) {
            var curLen = that.formData.fields.length;
            return (curLen - 1) == index;
        };
    };

    vobj.computed.fieldList = function() {
        var that = this;
        return function(row) {
            var onTable = row["table"];
            if (that.allTableValues[onTable]) {
                var table = that.allTableValues[onTable];
                return that.columnToOptions(table);
            }
            return [];
        };
    };

    vobj.computed.modelfieldCheckAll = {
        get: function() {
            return this.fieldCheckAll;
        },
        set: function(val) {
            this.fieldCheckAll = val;
            for (var field of this.formData.fields) { 
                field.use = val;
            }
        }
    };
    vobj.methods.doFieldDelete = function(row, index) {

        var that = this;
        that.formData.fields.splice(index, 1);
    };
    vobj.methods.doFieldUp = function(row, index) {
        var that = this;
        var deleteArray = that.formData.fields.splice(index, 1);
        that.formData.fields.splice(index - 1, 0, deleteArray[0]);
    };
    vobj.methods.doFieldDown = function(row, index) {
        var that = this;
        var deleteArray = that.formData.fields.splice(index, 1);
        that.formData.fields.splice(index + 1, 0, deleteArray[0]);
    };
       vobj.methods.checkSaveFields = function() {
               var that = this;
           if (that.formData.fields && that.formData.fields.length > 0) {
               var rowNumber = 0;
               for (var field of that.formData.fields) {
                   rowNumber++;
                   if (!field["name"]) {
                       that.$message("字段不能为空！条件->行" + rowNumber);
                       return false;
                   }
                   if (that.isDbEdit) {
                        if ((!field["value"]) && field["valueType"] == "code") {
                           that.$message("值不能为空！行" + rowNumber);
                           return false;
                       }
                   }
               }
           }
           else { 
               if (that.formData.tag != "dbdelete") { 

                       that.$message("字段最少要有一行");
                       return false;
               }
           }
            return true;
        };
    vobj.methods.newField = function() { 
        var that = this;
     var newItem = {
            fieldType: "common",
            order: "none",
            alias: "",
            group: 0,
            table: that.formData.table,
            name: "",
            valueType: "code",
            value: "",
            dataType: "NA",
            l: 0,
            p: 0,
            s: 0,
            use:true,
                refNo: "",
                dyone: "",
                dytwo: "",
                dythree: "",
                dyfour: ""
        };
        return newItem;
    };
    vobj.methods.doFieldAdd = function() {
        var that = this;
        var newItem = that.newField();
        that.formData.fields.push(newItem);
        
    };
    vobj.methods.fieldNameSelectChanged= function(row, index) {
        var that = this;
        var fieldName = row["name"];
        var onTable = row["table"];
        if (that.allTableValues[onTable]) {
            var table = that.allTableValues[onTable];
            var col= that.findColumnByName(table,fieldName);
            if (col) {
                row["dataType"] = col["3"];
                row["l"] = col["4"];
                row["p"] = col["5"];
                row["s"] = col["6"];
                 console.log(row["dataType"]);
            }
        }
    };
      //
}
    </script>

""");
        }

        /// <summary>
        /// Takes no arguments and sets nothing; all output comes from ExecuteAsync.
        /// </summary>
        public FlowDefine_DbCommonFieldsScript()
        {
        }
    }
}
