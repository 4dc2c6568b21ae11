/*
 * Renders, with no layout, one script block that defines two global JavaScript functions for
 * editing a list of query fields in a Vue component. DbCommonFieldsScriptExtData seeds a data
 * object with a closed dialog, its tab name and a default seniorData record.
 * DbCommonFieldsScriptManageVue then assigns methods and computed properties onto an options
 * object, so that object's methods and computed members must already exist as objects or the
 * assignments throw. Rows live in formData.fields; doseniorData copies a row into seniorData and
 * opens the dialog, and seniorDialogOk validates through checkSeniorFieldsSave before writing the
 * values back into that same row and closing it. Field type options come from
 * dbSelectFieldTypeOptions and are looked up by key.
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
#nullable restore
#line 1 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "E:\gitstore\quanotec\pages\web\Views\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The Identifier metadata ties this class to the view path it is found by, and on a metadata
    /// update the runtime builds a new type instead of patching this one.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FlowDefine/DbCommonFieldsScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FlowDefine_DbCommonFieldsScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Only sets Layout and writes fixed text; nothing is awaited, which is why warning 1998 is
        /// silenced around it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
#line 1 "E:\gitstore\quanotec\pages\web\Views\FlowDefine\DbCommonFieldsScript.cshtml"
  
    // With no layout the response holds just the script block below.
    Layout = null;

#line default
#line hidden
#nullable disable
            // The WriteLiteral calls run in order and their text is joined into one script, so a
            // split in the middle of a word or a string has no effect on the output. The
            // seniorData defaults written here match the object newField builds, except that
            // newField takes its table from formData.table.
            WriteLiteral("    <script type=\"text/javascript\">\r\n    function DbCommonFieldsScriptExtData(datas) {\r\n        datas.seniorDialogVisible = false;\r\n        datas.senioractiveTabName = \"id_senior_adv\";\r\n        datas.seniorData = {\r\n            fieldType: \"common\",\r\n            order: \"none\",\r\n            alias: \"\",\r\n            group: 0,\r\n            table: \"\",\r\n            name: \"\",\r\n            valueType: \"code\",\r\n            value: \"\",\r\n            dataType: \"NA\",\r\n            l: 0,\r\n            p: 0,\r\n            s: 0,\r\n            use: true,\r\n            refNo: \"\",\r\n            dyone: \"\",\r\n            dytwo: \"\",\r\n            dythree: \"\",\r\n            dyfour: \"\"\r\n        };\r\n    }\r\nfunction DbCommonFieldsScriptManageVue(vobj) {\r\n\r\n        vobj.methods.checkSeniorFieldsSave = function () {\r\n            var that = this;\r\n            var seniorData = that.seniorData;\r\n            var fieldType = seniorData.fieldType;\r\n            if (fieldType == \"staticPickList\" || fieldType == \"tablePickList\") {\r\n                if (!seni");
            // The branches are tried in order and only the first match is checked. Pick-list types
            // need a refNo. concat and convertConcat pass if any of the four dy fields is
            // non-empty, so those two never reach the count check below.
            WriteLiteral(@"orData.refNo) {
                    alert(""字典不能为空！"");
                    return false;
                } 
            }
            else if (fieldType == ""concat"" || fieldType == ""convertConcat"") {
                if (seniorData.dyone || seniorData.dytwo || seniorData.dythree || seniorData.dyfour) {
                    //success
                }
                else {
                    alert(""前1前2或者后1和2四个字段必须至少填写一个！"");
                    return false;
                }
            }
             else if(that.showSeniorDyField&&(fieldType != ""SqlRound"")){
                 //可以显示动态参数的 判断参数数量
                         var funAddNotEmpty=function(concatList, val){
                             if (val !== null && val !== undefined && val !== '') {
                                                   concatList.push(val);
                                 }

                         };
                    var concatList = [];
                    funAddNotEmpty(concatList, seniorData.dyone);
");
            // Only the count is compared, not which slots are filled, and the field type itself
            // always counts as one value. Example: SqlCast has paramc 2; with dyone "a" and the
            // other dy fields empty, the list is ["a","SqlCast"], its length 2 matches, and the
            // check returns true. Options with paramc 1 or -1 skip the check, and so does an
            // unknown key, because the lookup then returns null.
            WriteLiteral(@"                        funAddNotEmpty(concatList, seniorData.dytwo);
                        funAddNotEmpty(concatList, fieldType);
                        funAddNotEmpty(concatList, seniorData.dythree);
                        funAddNotEmpty(concatList, seniorData.dyfour);
                            console.log(concatList);
                                     var option=that.getBbSelectFieldTypeOptionsByKey(fieldType);
                                        if(option&&option.paramc>1){
                                            if(option.paramc!=concatList.length){
                                                  alert(""函数参数数量不正确，函数【""+option.label+""】需要【""+option.paramc+""】个参数，目前提供了【""+concatList.length+""】个参数,默认字段算一个参数！"");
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
  ");
            // seniorDialogOk writes back into seniorData.row, which doseniorData sets to the row
            // object itself, so accepted edits change that entry in formData.fields in place. If
            // validation fails the row stays as it was and the dialog stays open. order and group
            // are copied in neither direction, so the dialog leaves them unchanged.
            WriteLiteral(@"          that.seniorData.row.p = that.seniorData.p;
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
      ");
            // The lookup walks the options in order with loose equality and returns the first
            // match, or null when no key matches. showSeniorDyField is true for any option with
            // paramc above 1, and also for concat and convertConcat, which have paramc -1.
            WriteLiteral(@"      that.seniorData.table = row.table;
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
            return that.seniorData.fieldType == ""concat"" || that.seniorData.fieldType == ""convertConcat"";
        ");
            // paramc is the number of values a type takes, counting the field itself; -1 marks
            // types that take no extra values. As a computed property the list is rebuilt whenever
            // isDbSql changes.
            WriteLiteral(@"};
         vobj.computed.dbSelectFieldTypeOptions = function () {
                var that = this;
                    var list= [
      {
        ""key"": ""common"",
        ""label"": ""普通"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
     
      {
        ""key"": ""isnullEmpty"",
        ""label"": ""为空时空字符"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""isnullZero"",
        ""label"": ""为空时0"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""staticPickList"",
        ""label"": ""静态字典"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""tablePickList"",
        ""label"": ""动态字典"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""concat"",
        ""label"": ""字符串连接"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
       ");
            WriteLiteral(@" ""key"": ""convertConcat"",
        ""label"": ""转换字符串并连接"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""sum"",
        ""label"": ""统计sum"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""min"",
        ""label"": ""统计min"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""max"",
        ""label"": ""统计max"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""count"",
        ""label"": ""统计count"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""avg"",
        ""label"": ""统计avg"",
        ""note"": """",
        ""checkp"": false,
        ""paramc"": -1
      },
      {
        ""key"": ""SqlIsNull"",
        ""label"": ""为空判断"",
        ""note"": ""拼接判空的字符串 判空函数用于判断第一个表达式是否为 NULL，如果为 NULL 则返回第二个参数的值，如果不为 NULL 则返回第一个参数的值"",
        ""checkp"": true,
   ");
            WriteLiteral(@"     ""paramc"": 2
              }, {
        ""key"": ""SqlFormat"",
        ""label"": ""格式化日期format"",
        ""note"": ""拼接sql函数format的sql片段,format函数的作用式格式化日期"",
        ""checkp"": true,
        ""paramc"": 2
      },
      {
        ""key"": ""SqlDateFormat"",
        ""label"": ""格式化日期date_format"",
        ""note"": ""拼接sql函数date_format的sql片段,date_format函数的作用式格式化日期"",
        ""checkp"": true,
        ""paramc"": 2
      },
      {
        ""key"": ""SqlStrftime"",
            ""label"": ""格式化日期strftime"",
        ""note"": ""拼接sql函数strftime的sql片段,strftime函数的作用式格式化日期"",
        ""checkp"": true,
        ""paramc"": 2
      },
      {
        ""key"": ""SqlTrim"",
        ""label"": ""去掉字符串两边的空白"",
        ""note"": ""拼接sql函数trim的sql片段"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlYear"",
        ""label"": ""年"",
        ""note"": ""获取日期年"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlMonth"",
        ""label"": ""月"",
        ""note"": ""获取日期月"",
        ""checkp"": tr");
            // SqlRound has paramc 3, so its dy fields are shown, but checkSeniorFieldsSave leaves
            // it out of the count check, so it saves with any number of values.
            WriteLiteral(@"ue,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlDay"",
        ""label"": ""日"",
        ""note"": ""获取日期日"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlLength"",
        ""label"": ""求字符串的长度"",
        ""note"": ""拼接函数len的sql片段"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlCeil"",
        ""label"": ""最小整数"",
        ""note"": ""用于返回大于指定数的最小整数"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlRand"",
        ""label"": ""生成随机数"",
        ""note"": ""用于生成随机数"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""SqlRound"",
        ""label"": ""用于将指定数四舍五入到指定小数位数"",
        ""note"": ""用于将指定数四舍五入到指定小数位数，sqlserver不支持一个参数 但是支持三个参数的 第三个参数是舍入方式"",
        ""checkp"": false,
        ""paramc"": 3
      },
      {
        ""key"": ""SqlConvertDate"",
        ""label"": ""日期与类型转换"",
        ""note"": ""目前仅支持日期转换 如CONVERT(varchar(100), GETDATE(), 120) 类型转换请用cast"",
        ""checkp"": true,
");
            WriteLiteral(@"        ""paramc"": 3
      },
      {
        ""key"": ""SqlCast"",
        ""label"": ""类型转换"",
        ""note"": ""拼接cast函数的sql片段 cast函数作用为类型转换，把参数1转换成参数2的类型"",
        ""checkp"": true,
        ""paramc"": 2
      },
      {
        ""key"": ""SqlLeft"",
        ""label"": ""取左侧多少个字符串"",
        ""note"": ""Sql Server和mysql支持 sqlite不支持用substr替代 "",
        ""checkp"": true,
        ""paramc"": 2
      },
      {
        ""key"": ""SqlRight"",
        ""label"": ""取右侧多少个字符串"",
        ""note"": ""Sql Server和mysql支持 sqlite不支持用substr替代 "",
        ""checkp"": true,
        ""paramc"": 2
      },
      {
        ""key"": ""SqlDatediff"",
        ""label"": ""两个日期时间的差值"",
        ""note"": ""Sql Server函数  mysql用timestampdiff替代 sqlite round((JULIANDAY(date('2023-10-15 12:00:12'))-JULIANDAY(date('2023-10-10')))*1)替代 "",
        ""checkp"": true,
        ""paramc"": 3
      },
      {
        ""key"": ""SqlTimestampdiff"",
        ""label"": ""求两个日期时间的差值"",
        ""note"": ""mysql支持 Sql Server用datediff， sqlite round((JULIAND");
            WriteLiteral(@"AY(date('2023-10-15 12:00:12'))-JULIANDAY(date('2023-10-10')))*1)替代"",
        ""checkp"": true,
        ""paramc"": 3
          },
      {
        ""key"": ""abs"",
        ""label"": ""求绝对值"",
        ""note"": ""用于返回指定数的绝对值"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""upper"",
        ""label"": ""转大写"",
        ""note"": ""用于将指定字符串转换为大写字母"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""lower"",
        ""label"": ""转小写"",
        ""note"": ""用于将指定字符串转换为小写字母"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""floor"",
        ""label"": ""求最大整数"",
        ""note"": ""用于返回小于指定数的最大整数"",
        ""checkp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""substring"",
        ""label"": ""截取字符串"",
        ""note"": ""用于返回指定字符串的子字符串 从1开始 截取多少格字符"",
        ""checkp"": true,
        ""paramc"": 3
      },
      {
        ""key"": ""ltrim"",
        ""label"": ""去掉左边空格"",
        ""note"": ""去掉字符串左边的空格"",
        ""ch");
            // When isDbSql is false, serverUrl is inserted at index 3, after common, isnullEmpty
            // and isnullZero and before staticPickList. Because the list is rebuilt each time, the
            // entry is added only once per build.
            WriteLiteral(@"eckp"": true,
        ""paramc"": 1
      },
      {
        ""key"": ""rtrim"",
        ""label"": ""去掉右边空格"",
        ""note"": ""去掉字符串右边的空格"",
        ""checkp"": true,
        ""paramc"": 1
      }
    ];
                    if(!that.isDbSql)
                    {
                        list.splice(3,0, {
                                    ""key"": ""serverUrl"",
                                    ""label"": ""添加服务地址"",
                                    ""note"": """",
                                    ""checkp"": false,
                                    ""paramc"": -1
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
 ");
            // Both move guards return functions so a template can call them with the row and its
            // index. Example: with three fields, index 2 cannot move down and index 0 cannot move
            // up. fieldList gives an empty list when row.table is not a key of allTableValues.
            // Setting modelfieldCheckAll stores the flag and sets use on every field to the same
            // value.
            WriteLiteral(@"           return (curLen - 1) == index;
        };
    };

    vobj.computed.fieldList = function() {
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
        var deleteArray = that.formData.fields.splice(index, ");
            // A move removes the row with splice and inserts it one place away. Example: from
            // [A,B,C], moving index 2 up removes C to give [A,B], then inserts it at 1 to give
            // [A,C,B]; moving index 0 down removes A to give [B,C], then inserts it at 1 to give
            // [B,A,C].
            WriteLiteral(@"1);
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
                   if (!field[""name""]) {
                       that.$message(""字段不能为空！条件->行"" + rowNumber);
                       return false;
                   }
                   if (that.isDbEdit) {
                        if ((!field[""value""]) && field[""valueType""] == ""code"") {
                           that.$message(""值不能为空！行"" + rowNumber);
                           return false;
                       }
        ");
            // rowNumber counts from 1, so the message names the row as the user sees it. A value
            // is required only when isDbEdit is set and valueType is "code". An empty or missing
            // field list fails unless formData.tag is "dbdelete". newField builds a new object on
            // each call, so added rows never share state.
            WriteLiteral(@"           }
               }
           }
           else { 
               if (that.formData.tag != ""dbdelete"") { 

                       that.$message(""字段最少要有一行"");
                       return false;
               }
           }
            return true;
        };
    vobj.methods.newField = function() { 
        var that = this;
     var newItem = {
            fieldType: ""common"",
            order: ""none"",
            alias: """",
            group: 0,
            table: that.formData.table,
            name: """",
            valueType: ""code"",
            value: """",
            dataType: ""NA"",
            l: 0,
            p: 0,
            s: 0,
            use:true,
                refNo: """",
                dyone: """",
                dytwo: """",
                dythree: """",
                dyfour: """"
        };
        return newItem;
    };
    vobj.methods.doFieldAdd = function() {
        var that = this;
        var newItem = that.newField();
        that.fo");
            // Once a column name is chosen, the entries keyed "3" to "6" of the matching column
            // are copied into dataType, l, p and s. If the table or the column is not found, the
            // row is left unchanged.
            WriteLiteral(@"rmData.fields.push(newItem);
        
    };
    vobj.methods.fieldNameSelectChanged= function(row, index) {
        var that = this;
        var fieldName = row[""name""];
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
      //
}
    </script>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// These properties are filled in by the Razor activator before the page runs.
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
