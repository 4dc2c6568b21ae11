/*
 * Emits, as a raw HTML fragment, a script that registers a global Vue component named
 * page-config-editor, plus a few CSS rules for it. The component takes a JSON string through its
 * value prop and parses it into fullData. It mirrors usingComponents and componentGenerics into
 * editable row lists. After every edit it serializes fullData and emits it as an input event, so a
 * parent v-model stays in sync. The hascontroller, hasgeneric and hastemplatevalues props decide
 * which cards show and which checks checkData runs.
 */
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Inside the script, checkData reads fullData and ignores its formData argument. It stops at
    /// the first failing rule with an alert, giving a 1-based row number for template rows. A data
    /// type is split on dots, with each segment checked, only when a dot sits past position 0. A
    /// leading dot, as in .ZmHash, goes through the whole-string check instead.
    /// </summary>
    public class Shared_PageConfigEditor : RazorViewBase<object>
    {
        /// <summary>
        /// The emitted script avoids a reload loop: valuechange stores the outgoing string in
        /// curValue before emitting input. When the parent feeds that string back through value,
        /// the watcher sees it as equal and skips reparsing. A falsy new value is ignored, so the
        /// previous fullData stays. loadData only parses strings with a closing brace past the
        /// first character. If JSON.parse fails, it quotes bare word keys, so {a:1} becomes
        /// {"a":1}, and parses again. A second failure throws out of loadData. When usingComponents
        /// is missing, both row lists are cleared, even if componentGenerics exists.
        /// </summary>
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // Layout is cleared because the output is a script and style fragment placed inside
            // another page, not a full document.
            Layout = null;
            // getPreByLevel turns level into a relative prefix: 1 gives ../components/, the
            // default 2 gives ../../components/, and anything below 1 gives an empty string with
            // no components/ part. Adding a component only emits selectcomponent with index -1.
            // onSelectConfigComponent takes a picked {name, value}, prefixes the value with that
            // path, and rejects a name already in usingComponents. Each list edit rebuilds its
            // object from the rows, where a repeated key keeps the last row's value, and then
            // saves. Row handlers locate their row through the rindex attribute, converted with
            // 1*. Vue.set keeps new fields reactive. createPageConfigEditor runs at once,
            // registering the component on load.
            WriteLiteral("""
    <script type="text/javascript">
function createPageConfigEditor(scriptType) {


    var PageConfigEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: ""
            },
            hasgeneric: {
                type: Boolean,
                value: false
            },
              hascontroller: {
                type: Boolean,
                value: false
            },
              hastemplatevalues: {
                type: Boolean,
                value: false
            },
            allcontrollers: {
                type: Array,
                value: []
            },
            level: {
                type: Number,
                default: 2
            }
        },
        data: function() {
            return {
                curValue: "",
                propTypeOptionData:[{
                            key:"",
                            label:"默认"
                        },{
                            key:"hash",
                            label:"hash"
                        }, {
                            key:"prop",
                            label:"prop"
                        }],
                listComponents:[],
                listGenerics: [],
                fullData: {
                    usingComponents: {}
                }
            }
        },
        watch: {
            value: function(newVal) {
                var that = this;
                if (newVal == that.curValue) {
                    return;
                }
                if (newVal) {
                    that.curValue = newVal;
                    that.loadData(newVal);
                }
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
            checkData: function(formData) { 
                  var that = this;
                if (that.hascontroller) { 
                    if (!that.fullData.OnLineController) {
                        alert("控制器不能为空！");
                         return false;
                    }
                     if (!that.fullData.TopControlName) { 
                         alert("顶部名不能为空！");
                         return false;
                    }
                    if (!zmutil.checkIsKeyLower(that.fullData.TopControlName)) { 
                         alert("顶部名不符合规范，只能输入小写字母和数字！");
                         return false;
                    }

                    if (!that.fullData.BottomControlName) { 
                         alert("底部名不能为空！");
                         return false;
                    }
                    if (!zmutil.checkIsKeyLower(that.fullData.BottomControlName)) { 
                         alert("底部名不符合规范，只能输入小写字母和数字！");
                         return false;
                    }
                }

                if (that.hastemplatevalues) { 
                    if (that.fullData.TemplateValues) {
                    
                        var row = 1;
                        for (var item of that.fullData.TemplateValues) {

                            if (!item.DataType) {
                                alert("数据源配置中的数据类型不能为空！，行:" + row);
                                return false;
                            }
                            var itemDataType = item.DataType;
                            if (itemDataType.indexOf(".") > 0) {
                                    //对于实体类型 中间可能有点的情况
                                var itemList = itemDataType.split(".");
                                for (var sitem of itemList) {
                                        if (!zmutil.checkIsKey(sitem)) {
                                            alert("数据源配置中的数据类型不符合规范！，行:" + row);
                                            return false;
                                        }
                                }
                            }
                            else { 
                                if (!zmutil.checkIsKey(item.DataType)) {
                                    alert("数据源配置中的数据类型不符合规范！，行:" + row);
                                    return false;
                                }
                            }
                             if (!item.ViewKey) {
                                alert("数据源配置中的数据名称不能为空！，行:"+row);
                                return false;
                            }
                              if (!zmutil.checkIsKey(item.ViewKey)) {
                                alert("数据源配置中的数据名称不符合规范！，行:"+row);
                                return false;
                            }

                            row =row+ 1;
                        }
                    }
                }
           
                return true;
            },
            valuechange: function(newVal) {
                var that = this;
                that.curValue = newVal;
                console.log(newVal);
                that.$emit('input', newVal);
            },
            loadData: function(val) {
                var that = this;
                if (val && val.indexOf('}') > 0) {
                    try {
                        that.fullData = JSON.parse(val);
                    } catch (ex) {
                        var valJsonString = val.replace(/(\w+)\s*:/g, '"$1":');
                        that.fullData= JSON.parse(valJsonString);
                    }
                    if (that.fullData.usingComponents) {
                        var ary = [];
                        for (var key in that.fullData.usingComponents) {
                            ary.push({
                                key: key,
                                val: that.fullData.usingComponents[key]
                            });
                        }
                        that.listComponents = ary;



                        ary = [];
                        for (var key in that.fullData.componentGenerics) {
                            ary.push({
                                key: key,
                                val: that.fullData.componentGenerics[key]
                            });
                        }
                        that.listGenerics = ary;
                    }
                    else { 
                        that.listComponents = [];
                        that.listGenerics = [];
                    }
                   
                }
            },
            initEditor: function() {
                var that = this;
            },
            saveData: function() {
                var that = this;
                var saveStr = JSON.stringify(that.fullData);
                that.valuechange(saveStr);
            },
            getPreByLevel: function() { 
                 var that = this;
                var level = that.level;
                if (level < 1) {
                    return "";
                }
                var pre = "../";
                var curLevel = 1;
                while (curLevel < level) { 
                    pre=pre+"../";
                    curLevel++;
                }
                return pre+"components/";
            },
            doAddComponent: function() {
                var that = this;
                that.doEditComponentCore(-1,"","");
            },
            doEditComponentCore: function(index,key,val) {
                var that = this;
                that.$emit('selectcomponent', {
                    index:index,
                    key:key,
                    val:val
                });
            },
            onSelectConfigComponent: function(retData, inputData) {
                var that = this;
                if (that.fullData.usingComponents&&that.fullData.usingComponents[retData.name]) {
                    alert("该组件已经添加过");
                    return;
                }
                that.listComponents.push({
                    key: retData.name, val: that.getPreByLevel()+retData.value
                });
                that.componentChanged();
            },
            doDeleteComponent: function(index) {
                var that = this;
                 that.listComponents.splice(index, 1);
                that.componentChanged();
            },
            componentChanged: function() {
                var that = this;
                that.fullData.usingComponents = that.listComponentsToObject();
                that.saveData();
            },
            listComponentsToObject: function() { 
                var that = this;
                var obj = {};
                for (var item of that.listComponents) { 
                    obj[item.key] = item.val;
                }
                return obj;
            },

           doAddGenerics: function() {
                var that = this;
                that.listGenerics.push({
                    key: "", val: true
                });
                that.genericsChanged();
            },
            doDeleteGenerics: function(index) {
                var that = this;
                that.listGenerics.splice(index, 1);
                that.genericsChanged();
            },
            genericsChanged: function() {
                var that = this;
                that.fullData.componentGenerics = that.listGenericsToObject();
                that.saveData();
            },
            genericsKeyChanged: function(e) {
                var that = this;
                var $input = $(e.currentTarget);
                var newValue = $input.val();
                var index = 1 * $input.attr("rindex");
                var item = that.listGenerics[index];
                Vue.set(item,"key", newValue);
                that.genericsChanged();
            },
            listGenericsToObject: function() { 
                var that = this;
                var obj = {};
                for (var item of that.listGenerics) { 
                    obj[item.key] = item.val;
                }
                return obj;
            }

            ,

           doAddTemplateValues: function() {
                var that = this;
               if (!that.fullData.TemplateValues) {
                   Vue.set(that.fullData, "TemplateValues", []);
               }
                that.fullData.TemplateValues.push({
                    DataType: "ZmHash", ViewKey: "",PropType: ""
                });
                that.templateValuesChanged();
            },
            doDeleteTemplateValues: function(index) {
                var that = this;
                that.fullData.TemplateValues.splice(index, 1);
                that.templateValuesChanged();
            },
            templateValuesChanged: function() {
                var that = this;
                that.saveData();
            },
            templateValuesCoreChanged: function(e) {
                var that = this;
                var $input = $(e.currentTarget);
                var newValue = $input.val();
                var index = 1 * $input.attr("rindex");
                var item = that.fullData.TemplateValues[index];
                Vue.set(item,"key", newValue);
                that.templateValuesChanged();
            },
            templateValuesDataTypeChanged: function(e) { 
                var that = this;
                console.log(e);
                that.templateValuesChanged();
            },
            templateValuesViewKeyChanged: function(e) { 
                var that = this;
                console.log(e);
                that.templateValuesChanged();
            },
            templateValuesPropTypeChanged: function(e) { 
                var that = this;
                console.log(e);
                that.templateValuesChanged();
            },
            onLineControllerChanged: function(e) { 
                var that = this;
                console.log(e);
                that.saveData();
            }
        },
         computed: {
        querySearchDataTypeAsync() {
            var that = this;
            return function(row, index) {
                return function(queryString, cb) { 
                    var restaurants = [];
                    restaurants.push({
                    
                        name:"ZmHash",value:"ZmHash"
                    },{
                    
                        name:"ZmHashList",value:"ZmHashList"
                    });
                    var results = restaurants;
                    // 调用 callback 返回建议列表的数据
                    cb(results);
                };
            };
        },
            getParamItemOtherVal: function() {
                var that = this;
                 return function(item) {
                     return item[that.otherName];
                 };
            }

        },
        template: '\
<div class="clearfix">\
<el-card v-if="hascontroller"  class="box-card">\
  <div slot="header" class="clearfix">\
    <span>视图位置</span>\
  </div>\
<div class="card-content">\
<el-form-item class="form-group"    label="控制器"  prop="OnLineController">\
    <el-select v-model="fullData.OnLineController" placeholder="请选择控制器" class="zm-form-select-control"  v-on:change="onLineControllerChanged"    >\
          <el-option v-for="citem in allcontrollers"  :value="citem.value"  :key="citem.value"  :label="citem.label"></el-option>\
    </el-select>\
</el-form-item>\
<el-form-item class="form-group"    label="顶部名"  prop="TopControlName">\
<el-input v-model="fullData.TopControlName"  id="id_TopControlName" type="text" class="zm-form-input-control"  v-on:change="onLineControllerChanged"/>\
</el-form-item>\
<el-form-item class="form-group"    label="底部名"  prop="BottomControlName">\
<el-input v-model="fullData.BottomControlName"  id="id_BottomControlName" type="text" class="zm-form-input-control"  v-on:change="onLineControllerChanged"/>\
</el-form-item>\
  </div>\
</el-card>\
<el-card class="box-card">\
  <div slot="header" class="clearfix">\
    <span>组件引用</span>\
  </div>\
                      <table  width="100%" border="0" cellpadding="0" cellspacing="0">\
                                      <tr>\
                                                <th>组件名称</th>\
                                                <th>组件路径</th>\
	                                            <th> <el-button type="button" size="mini"  v-on:click="doAddComponent" >添加</el-button></th>\
                                       </tr>\
                                        <tr v-for="(item,index) in listComponents"  :key="index"  >\
                                                   <td>\
                                                          <span>{{item.key}}</span>\
                                                    </td>\
                                                   <td>\
                                                          <span>{{item.val}}</span>\
                                                    </td>\
	                                                <td><el-button type="button" size="mini" v-on:click="doDeleteComponent(index)" >删除</el-button></td>\
                                         </tr>\
                        </table>\
</el-card>\
<el-card v-if="hasgeneric" class="box-card">\
  <div slot="header" class="clearfix">\
    <span>抽象节点</span>\
  </div>\
                      <table  width="100%" border="0" cellpadding="0" cellspacing="0">\
                                      <tr>\
                                                <th>名称</th>\
                                                <th>值</th>\
	                                            <th> <el-button type="button" size="mini"  v-on:click="doAddGenerics" >添加</el-button></th>\
                                       </tr>\
                                         <tr v-for="(item,index) in listGenerics"  :key="index"  >\
                                                   <td>\
                                                            <input  type="text" :value="item.key" :rindex="index"  v-on:change="genericsKeyChanged"   placeholder="请输入节点名称"/>\
                                                    </td>\
                                                        <td>\
                                                          <span>{{item.val}}</span>\
                                                    </td>\
	                                                <td><el-button type="button" size="mini" v-on:click="doDeleteGenerics(index)" >删除</el-button></td>\
                                         </tr>\
                        </table>\
</el-card>\
<el-card  v-if="hastemplatevalues" class="box-card">\
  <div slot="header" class="clearfix">\
    <span>数据源配置</span>\
  </div>\
                      <table  width="100%" border="0" cellpadding="2" cellspacing="2" style="margin-bottom: 20px;">\
                                      <tr>\
                                                <th>数据类型</th>\
                                                <th>数据名称</th>\
                                                <th>属性类型</th>\
	                                            <th> <el-button type="button" size="mini"  v-on:click="doAddTemplateValues" >添加</el-button></th>\
                                       </tr>\
                                        <tr v-for="(item,index) in fullData.TemplateValues"  :key="index"  >\
                                                    <td>\
                                                             <el-autocomplete :rindex="index" v-model="item.DataType" :maxlength="300"  v-on:blur="templateValuesDataTypeChanged" \
                           :fetch-suggestions="querySearchDataTypeAsync(item,index)"  placeholder="请输入数据类型" size="mini"></el-autocomplete> \
                                                    </td>\
                                                    <td>\
                                                            <el-input  size="mini" class="input-view-key"  type="text" v-model="item.ViewKey"  :maxlength="300"  :rindex="index"  v-on:blur="templateValuesViewKeyChanged"   placeholder="请输入数据名称"/>\
                                                    </td>\
                                                        <td>\
                                                         <el-select v-model="item.PropType" placeholder="请选择属性类型" size="mini"  :rindex="index"  v-on:change="templateValuesPropTypeChanged" >\
                                                             <el-option v-for="citem in propTypeOptionData"  :value="citem.key"  :key="citem.key"  :label="citem.label"></el-option>\
                                                         </el-select>\
                                                        </td>\
	                                                <td><el-button type="button" size="mini" v-on:click="doDeleteTemplateValues(index)" >删除</el-button></td>\
                                         </tr>\
                        </table>\
    <el-form-item class="form-group"    label="数据源类型"  prop="ModelClassType">\
        <el-input v-model="fullData.ModelClassType"  id="id_ModelClassType" type="text" class="zm-form-input-control"  v-on:change="onLineControllerChanged"/>\
    </el-form-item>\
</el-card>\
</div>\
        '
    };

    Vue.component("page-config-editor", PageConfigEditor);

}

 createPageConfigEditor();

    </script>
    <style type="text/css">             
.box-card{
    margin-bottom:10px;
}
.input-view-key{
    max-width:150px;
}
.dfd{
  width: 100%;
  height: 100%;
}
        </style>

""");
        }
    }
}
