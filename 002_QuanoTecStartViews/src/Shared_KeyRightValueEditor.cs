#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.WebStart;
using QuanoTec.WebStart.Helpers;

namespace QuanoTec.StartViews
{
    public class Shared_KeyRightValueEditor : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
  
    // With no layout the page emits only its script and style blocks. That lets it sit inside a
    // host page, which must have loaded Vue and Element UI before this script runs.
    Layout = null;

#line default
#line hidden
            // key-right-value edits the caller's field object directly. The position select writes
            // field.ptype, the name input writes field.key, and right-value receives the same
            // field, so the parent sees changes without any event. curValue holds the last value
            // passed through, so the value watcher can skip a prop that equals it.
            WriteLiteral("<script type=\"text/javascript\">\r\n    (function createkeyRightValue() {\r\n        var keyRightValue = {\r\n            /**\r\n           * 组件的属性列表\r\n           */\r\n            props: {\r\n                value: {\r\n                    type: String,\r\n                    value: \"\"\r\n                },\r\n                field: {\r\n                    type: Object,\r\n                    value: {}\r\n                },\r\n                rightValueTypes: {\r\n                    type: Array,\r\n                    value: []\r\n                },\r\n                hasPosition: {\r\n                    type: Boolean,\r\n                    value: false\r\n                }\r\n                ,\r\n                positionTypes: {\r\n                    type: Array,\r\n                    value: []\r\n                },\r\n               \r\n            },\r\n            data: function () {\r\n                return {\r\n                    dom: {},\r\n                    language: \"\",\r\n                    curValue: '',//内容变化的时候防止一直更新 相同时不在做更新\r\n                }\r\n      ");
            // valuechange sets curValue before emitting. When the parent feeds the same string
            // back through v-model, the watcher then returns at its equality check. The changed
            // event carries the new value under value, currentTarget.value and detail.value, so a
            // listener reading any of those gets it.
            WriteLiteral(@"      },
            mounted: function () {
                var that = this;
                that.initControl();
            },
            /**
             * 组件的方法列表
             */
            methods: {
                initControl: function () {
                    var that = this;
                },

                valuechange: function (newVal) {
                    var that = this;
                    var e = {
                        value: newVal,
                        currentTarget: {
                            value: newVal
                        },
                        detail: {
                            value: newVal
                        }
                    }
                    that.curValue = newVal;


                    that.$emit('input', newVal);
                    that.$emit('changed', e);
                }
                ,
                getSaveValue: function () {
                    var that = this;
                    return """";
      ");
            // In key-right-value, showFieldName hides the key input when ptype is authBearer or
            // authBasic, and the position select appears only when hasPosition is set.
            // key-right-value-table changes the dataList prop in place with splice and push, so
            // the caller's array changes directly. A move removes the row and then reinserts it
            // one step away. For [A,B,C], up on index 2 gives [A,B] then [A,C,B], and down on
            // index 0 gives [B,C] then [B,A,C]. canNotMoveUp and canNotMoveDown disable those
            // buttons on the first and last row, so the buttons cannot move a row past either end.
            // doTableAdd appends a row with ptype none, rtype str and every other field empty.
            // checkDataSave stops at the first row whose key or rval is empty, null or undefined.
            // It shows the title with a 1-based row number and returns false. An empty or missing
            // list passes.
            WriteLiteral(@"          }
            },
            watch: {
                value: function (newVal) {
                    var that = this;
                    if (newVal == that.curValue) {
                        return;
                    }
                    if (newVal != null) {
                        that.curValue = newVal;
                    }
                }
            },
            computed: {
                showFieldName() {
                    var that = this;
                    return that.field.ptype != 'authBearer' && that.field.ptype != 'authBasic';
                },
                showFieldValue() {
                    var that = this;
                    return true
                },
            },
            template: ""<div class='key-right-value-box'>\
                                       <div class='key-right-value-item' v-if='hasPosition'><span  class='key-right-value-item-key'>字段位置：</span>\
                                                                            <el-select v-model='field.ptype' class='zm-form-grid-select-control  right-value-item-rtype'>\
                                                                         <el-option v-for='item in positionTypes' :value='item.value' :key='item.value' :label='item.label'></el-option>\
                                                             </el-select>\
                                       </div>\
                                           <div class='key-right-value-item'  v-if='showFieldName'><span  class='key-right-value-item-key'>字段名：</span><el-input v-model='field.key' type='text' class='zm-form-input-control key-right-value-item-val'/></div>\
                                           <div class='key-right-value-item'  v-if='showFieldValue'><span  class='key-right-value-item-key'>字段值：</span><right-value :field='field' :right-value-types='rightValueTypes'  class=' key-right-value-item-val'/></div>\
                               </div>""
        };
        Vue.component(""key-right-value"", keyRightValue);
    })();
</script>
<style type=""text/css"">
    .key-right-value-item {
        display: flex;
        flex-direction: row;
        margin-bottom: 10px;
    }

    .key-right-value-item-key {
        color: #333
    }

    .key-right-value-item-val {
        width: 50%;
    }
</style>



<script type=""text/javascript"">

    (function createkeyRightValueTable() {
        var keyRightValueTable = {
            /**
           * 组件的属性列表
           */
            props: {
                value: {
                    type: String,
                    value: """"
                },
                field: {
                    type: Object,
                    value: {}
                },
                rightValueTypes: {
                    type: Array,
                    value: []
                },
                hidbtns: {
                    type: Boolean,
                    value: false
                }
                ,
                hasPosition: {
                    type: Boolean,
                    value: false
                }
                ,
                positionTypes: {
                    type: Array,
                    value: []
                },
                dataList: {
                    type: Array,
                    value: []
                },
                emptyText: {
                    type: String,
                    value: """"
                },
            },
            data: function () {
                return {
                    dom: {},
                    language: """",
                    curValue: '',//内容变化的时候防止一直更新 相同时不在做更新
                }
            },
            mounted: function () {
                var that = this;
                that.initControl();
            },
            /**
             * 组件的方法列表
             */
            methods: {
                initControl: function () {
                    var that = this;
                },

                valuechange: function (newVal) {
                    var that = this;
                    var e = {
                        value: newVal,
                        currentTarget: {
                            value: newVal
                        },
                        detail: {
                            value: newVal
                        }
                    }
                    that.curValue = newVal;


                    that.$emit('input', newVal);
                    that.$emit('changed', e);
                }
                ,
                doTableDelete: function (row, index) {

                    var that = this;
                    that.dataList.splice(index, 1);
                },
                doTableUp: function (row, index) {
                    var that = this;
                    var deleteArray = that.dataList.splice(index, 1);
                    that.dataList.splice(index - 1, 0, deleteArray[0]);
                },
                doTableDown: function (row, index) {
                    var that = this;
                    var deleteArray = that.dataList.splice(index, 1);
                    that.dataList.splice(index + 1, 0, deleteArray[0]);
                },
                doTableAdd: function () {
                    var that = this;
                    var newItem = {
                        key: """",
                        title: """",
                        note: """",
                        ptype: ""none"",
                        rtype: ""str"",
                        rval: """",
                        rprop: """",
                        rpackage: """",
                        ntype: """",
                    };
                    that.dataList.push(newItem);
                },
                checkDataSave: function (curTitle) {
                    var that = this;
                    if (that.dataList && that.dataList.length > 0) {
                        var rowNumber = 0;
                        for (var query of that.dataList) {
                            rowNumber++;
                            if (!query[""key""]) {
                                that.$message(curTitle + "" 字段名key不能为空！行"" + rowNumber);
                                return false;
                            }
                            if (!query[""rval""]) {
                                that.$message(curTitle + "" 字段值不能为空！行"" + rowNumber);
                                return false;
                            }
                        }
                    }
                    return true;
                }
            },
            watch: {
                value: function (newVal) {
                    var that = this;
                    if (newVal == that.curValue) {
                        return;
                    }
                    if (newVal != null) {
                        that.curValue = newVal;
                    }
                }
            },
            computed: {
                canNotMoveUp() {
                    var that = this;
                    return function (row, index) {
                        return index == 0;
                    };
                },
                canNotMoveDown() {
                    var that = this;
                    return function (row, index) {
                        var curLen = that.dataList.length;
                        return (curLen - 1) == index;
                    };
                },
            },
            template: ""<el-table :data='dataList' :empty-text='emptyText' style='width:100%'> \
                                    <el-table-column  label='字段名key'  width='120'> \
                                         <template v-slot='scope'>\
                                                    <el-input v-model=\""scope.row['key']\"" placeholder='请输入参数名' size='mini'/> \
                                          </template> \
                                      </el-table-column> \
                                                        <el-table-column v-if='hasPosition' label='字段位置'  width='150'> \
                                                 <template v-slot='scope'>\
                                                                  <el-select  v-model=\""scope.row['ptype']\""  size='mini' class='zm-form-grid-select-control  right-value-item-rtype'>\
                                                                             <el-option v-for='item in positionTypes' :value='item.value' :key='item.value' :label='item.label'></el-option>\
                                                                 </el-select>\
                                                  </template> \
                                         </el-table-column> \
                                        <el-table-column label='值类型' \
                                                                         width='220'> \
                                                            <template v-slot='scope'> \
                                                                                        <el-select v-model=\""scope.row['rtype']\"" class='zm-form-grid-select-control' size='mini'> \
                                                                                            <el-option v-for='item in rightValueTypes' :value='item.value' :key='item.value' :label='item.label'></el-option> \
                                                                </el-select> \
                                                            </template> \
                                                        </el-table-column> \
                                       <el-table-column \
                                                label='字段值' \
                                        width='280'> \
                                        <template v-slot='scope'> \
                                                                                        <right-table-value  :row=\""scope.row\"" /> \
                                      </template> \
                                      </el-table-column> \
                                        <el-table-column \
                                                label='字段标题' \
                                        width='180'> \
                                        <template v-slot='scope'> \
                                                       <el-input v-model=\""scope.row['title']\"" placeholder='请输入参数标题' size='mini' /> \
                                      </template> \
                                      </el-table-column> \
                                         <el-table-column v-if='!hidbtns' \
                                      fixed='right' \
                                      label='操作' \
                                      align='center' \
                                      header-align='center' \
                                      min-width='120'> \
                                       <template slot='header' slot-scope='scope'> \
                                                    <el-button  v-on:click='doTableAdd' type='text' size='small'>添加</el-button> \
                                         </template> \
                                      <template v-slot='scope'> \
                                         <el-button type='text'   v-on:click='doTableDelete(scope.row,scope.$index)'>删除</el-button> \
                                         <el-button type='text' :disabled='canNotMoveUp(scope.row,scope.$index)' v-on:click='doTableUp(scope.row,scope.$index)'>上移</el-button> \
                                         <el-button type='text' :disabled='canNotMoveDown(scope.row,scope.$index)' v-on:click='doTableDown(scope.row,scope.$index)'>下移</el-button> \
                                      </template> \
                                   </el-table-column> \
                        </el-table>""
        };
        Vue.component(""key-right-value-table"", keyRightValueTable);
    })();
</script>
<style type=""text/css"">
</style>");
        }
    }
}
#pragma warning restore 1591
