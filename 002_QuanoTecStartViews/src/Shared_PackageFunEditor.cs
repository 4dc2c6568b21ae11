/*
 * Emits a fixed script block and stylesheet that define Vue editors for package function items,
 * with no layout around them. The script builds three nested component option objects: a form for
 * one item, a list editor that hosts that form beside a table of rows, and a tabbed outer editor
 * with one tab per entry of its ftypes prop. Edits happen on a deep copy held in the list editor's
 * propItem and are written back to the shared items array only on save. Before saving, the outer
 * editor walks its child components and refuses while any list editor still has its form open. The
 * outer editor is registered globally as package-fun-editor.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line default
    #line hidden
    using System;
    using System.Threading.Tasks;
    using System.Text.Encodings.Web;
    using System.Runtime.CompilerServices;
    
    #nullable restore
    #line 1 "package_fun_editor.cshtml"
    
    #line default
    #line hidden
    
    #nullable disable
    /// <summary>
    /// Renders with a dynamic model that ExecuteAsync never reads, so every request produces the
    /// same output.
    /// </summary>
    public class Shared_PackageFunEditor : RazorViewBase<dynamic>
    {
        #line hidden

        #region Writer/Execute
        /// <summary>
        /// Writes the literal chunks in the order shown. The chunks split JavaScript and markup
        /// mid-token, so together they form one script and one style block only when written in
        /// this exact sequence.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
            #line 2 "package_fun_editor.cshtml"
  
    // With Layout set to null the response holds just this script and style fragment, with no
    // layout page wrapped around it.
    Layout = null; 

    
    #line default
    #line hidden
    #nullable disable

            // The form editor gets propItem from its parent by reference, so every v-model in its
            // template changes the parent's working copy directly. The data block adds a fold
            // flag, a class list filled on mount, and fixed option lists for override, static and
            // access modifiers.
            WriteLiteral("    <script type=\"text/javascript\">\r\n   \r\n\r\nfunction createPackageScriptEditor(scriptType) {\r\n\r\n    var packageFormItemEditor = {\r\n        //itype method  property field\r\n        //methodType\r\n        //js设置的 method computed,watch\r\n        //zmscript 设置的 method httpAuth,httpRequest\r\n        //pageType 页面类型 common普通页面  controller控制器页面\r\n        props: [\"propItem\", \"editIndex\", \"items\", \"itype\", \"scriptType\", \"methodType\", \"pageType\", \"pfcfg\", \r\n        \"typekey\", \"subkey\", \"cuskey\", \"hasParamValue\", \"hidefunname\", \"hidemore\", \"hidemtype\"],\r\n        data: function () {\r\n            return {\r\n                more: false,\r\n                fold: \"\",\r\n                //所有类型\r\n                 clsList:[],\r\n                toverrideOptions: [{\r\n                    value: 'none',\r\n                    label: \'普通\'\r\n                }, {\r\n                    value: \'virtual\',\r\n                    label: \'虚拟virtual\'\r\n                }, {\r\n                    value: \'override\',\r\n                    label: \'重写override\'\r\n ");
            // The mounted hook loads the class list only when the scriptType prop is "script". It
            // prefers the parent window's zmutil loader when one exists, because window.parent is
            // a different window only when the page is framed.
            WriteLiteral("               }],\r\n                tstaticOptions: [{\r\n                    value: \'none\',\r\n                    label: \'普通\'\r\n                }, {\r\n                    value: \'static\',\r\n                    label: \'静态static\'\r\n                }],\r\n                tpublicOptions: [{\r\n                    value: \'public\',\r\n                    label: \'公共的public\'\r\n                }, {\r\n                    value: \'protected\',\r\n                    label: \'受保护的protected\'\r\n                }, {\r\n                    value: \'private\',\r\n                    label: \'私有的private\'\r\n                }],\r\n            }\r\n        },\r\n            mounted: function () {\r\n                var that = this;\r\n                console.log(\"mounted\");\r\n                console.log(that.scriptType);\r\n                if (\"script\" == that.scriptType) {\r\n                    var getfun = zmutil.getAllPackageAndFunctionData;\r\n                    if (window.parent && window.parent.zmutil && window.parent.zmutil.getAllPackageAndFunctionData) {\r\n      ");
            // The loader's callback stores alldata.clsList, which querySearch later filters.
            // isPackageFunTypeDesignConfig disables the name input for DesignConfig items;
            // showPackageOverrideType limits override controls to MenuEdit items; isCutInScript is
            // true for three specific SubFunType values.
            WriteLiteral("                  getfun = window.parent.zmutil.getAllPackageAndFunctionData;\r\n                    }\r\n                    getfun(function (alldata) {\r\n                        var classFuns = alldata.clsList;\r\n                        console.log(classFuns);\r\n                        that.clsList = classFuns;\r\n                    });\r\n                }\r\n            },\r\n        computed: {\r\n              isPackageFunTypeDesignConfig: function () {\r\n                    var that = this;\r\n                    return that.propItem.PackageFunType == \"DesignConfig\";\r\n              },\r\n                showPackageOverrideType: function () {\r\n                    var that = this;\r\n                    return that.propItem.PackageFunType == \"MenuEdit\";\r\n                },\r\n                isCutInScript: function () {\r\n                    var that = this;\r\n                    return that.propItem.SubFunType == \"ServerCutInScript\" || that.propItem.SubFunType == \"ClientCutInScript\"\r\n                        || that.propItem.SubFunType =");
            // valueKeyLabel switches the ValueKey field's label between an action name for cut-in
            // scripts and a config key otherwise. showMenuOverride needs MenuEdit and
            // PackageOverrideType "None", so picking Delete hides the parent node and menu name
            // fields. The two option getters return pfcfg arrays as they are, so pfcfg must be an
            // object or they throw.
            WriteLiteral(@"= ""ListClientCutInScript"";
                },
                valueKeyLabel: function () {
                    var that = this;
                    if (that.isCutInScript) {
                        return ""操作名称"";
                    }
                    else { 
                        return ""配置键"";
                    }
                },
                showMenuOverride: function () {
                    var that = this;
                    return that.showPackageOverrideType&&that.propItem.PackageOverrideType == ""None"";
                },
                //功能模板的选项值
                packagesOption: function () {
                    var that = this;
                    var packages = that.pfcfg.packages;
                    return packages;
                },
                packageFunTypesOption: function () {
                    var that = this;
                    var packageFunTypes = that.pfcfg.packageFunTypes;
                    return packageFunTypes;
                },
     ");
            // inittypeOptions reads scriptType from the createPackageScriptEditor argument, not
            // from the prop. Five base entries are always present; "script" adds one (six in all),
            // any other value adds three more (eight in all). With the "fun" call at the end, the
            // eight-entry list is the one built.
            WriteLiteral(@"       inittypeOptions: function () {
                var that = this;
                var isScript = scriptType == ""script"";
                var options = [{
                    value: '',
                    label: '自定义'
                }, {
                    value: 'emptyString',
                    label: '空字符串'
                }, {
                    value: 'zeroNumber',
                    label: '数字零'
                }, {
                    value: 'boolFalse',
                    label: '布尔假'
                }, {
                    value: 'boolTrue',
                    label: '布尔真'
                    }];
                if (isScript) {
                        options.push({
                            value: 'none',
                            label: '无初始值'
                        });
                }
                else {
                        options.push({
                            value: 'emptyArray',
                            label: '空数组'
               ");
            // moreText and typeText only choose labels from the more flag and itype. showMtype
            // needs all three conditions at once, so a method on a common page or a js script
            // never shows the method type control.
            WriteLiteral(@"         });
                        options.push({
                            value: 'emptyObject',
                            label: '空对象'
                        });
                        options.push({
                            value: 'null',
                            label: '空值null'
                        });
                }
                    return options;
                },
                moreText: function () {
                    var that = this;
                    return that.more ? ""折叠更多"" : ""展开更多"";
                },
                typeText: function () {
                    var that = this;
                    return that.itype == ""method"" ? ""返回类型"" : ""数据类型"";
                },
                showMtype: function () {
                    var that = this;
                    return that.scriptType == 'script' && that.itype == 'method' && that.pageType == 'controller';
                },
                //方法字段和属性类型
                packageOverrideTypeOption: f");
            // The override choice is fixed at two values, None for modify and Delete.
            // menuParentOption falls back to an empty array when pfcfg has no plAllParentMenus, so
            // the select's v-for always gets an array.
            WriteLiteral(@"unction () {
                    var that = this;
                    var list = [];
                    list.push(
                        {
                            value: 'None',
                            label: '修改'
                        }
                    );
                    list.push(
                        {
                            value: 'Delete',
                            label: '删除'
                        }
                    );
                    return list;
                },
                menuParentOption: function () {
                    var that = this;
                    var plAllParentMenus = that.pfcfg.plAllParentMenus;
                    if (plAllParentMenus) {
                        return plAllParentMenus;
                    }
                    return [];
                },
                rtypeOption: function () {
                    var that = this;
                    return [{
                        value: ""code"",
       ");
            // rtypeOption entries carry value and content, not label, unlike the other option
            // lists. parameterName returns a getter and setter pair bound to the given parameter
            // object, so reads and writes go straight to pitem.name.
            WriteLiteral(@"                 content: ""表达式""
                        }, {
                            value: ""str"",
                            content: ""字符串常量""
                        }, {
                            value: ""num"",
                            content: ""数值常量""
                        }, {
                            value: ""variable"",
                            content: ""已有变量""
                        }, {
                            value: ""globalProp"",
                            content: ""当前属性""
                        }, {
                            value: ""globalVariable"",
                            content: ""当前数据""
                        }
                    ]
                },
                parameterName: function (pitem, index) {

                    var that = this;
                    return {
                        get: function () {
                            return pitem.name;
                        },
                        set: function (val) {
            ");
            // itypeText falls back to the method label for any itype other than field or property.
            // The template starts with the name input, which is hidden when hidefunname is truthy
            // and disabled for DesignConfig items.
            WriteLiteral(@"                pitem.name = val;
                        }
                    };
                },
                itypeText: function () {
                    var that = this;
                    if (that.itype == ""field"") {
                        return ""变量"";
                    }
                    else if (that.itype == ""property"") {
                        return ""属性"";
                    }
                    return ""方法"";
                },
                formItemStyle: function () {
                    var that = this;
                    return
                    {

                    };
                }
            },
            template: '<div style=""clear:both;"">\
                                             <el-form-item v-if=""!hidefunname"" class=""form-group"" label-width=""70px"" label=""名  称""  prop=""Name"">\
                                                            <el-input  size=""mini"" v-model=""propItem.Name"" :disabled=""isPackageFunTypeDesignConfig""  type=""text"" ");
            // The DesignConfig hint appears beside the disabled name input. The override type
            // select shows only for MenuEdit items and writes PackageOverrideType, which in turn
            // controls showMenuOverride.
            WriteLiteral(@"class=""zm-form-input-control zm-form-input-control-width ""/>\
                                                                            <span v-if=""isPackageFunTypeDesignConfig"">名称和内容需要到设计界面修改</span>\
                                                    </el-form-item>\
                                                     <el-form-item class=""form-group"" v-if=""showPackageOverrideType"" label=""修改类型"" label-width=""70px""  prop=""tpublic"">\
                                                                         <el-select  size=""mini""  v-model=""propItem.PackageOverrideType"" placeholder=""请选择"">\
                                                                        <el-option v-for=""item in packageOverrideTypeOption""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                              </el-select>\
                                                            </el-form-item>\
                                                         <el-form-i");
            // The parent node select writes ValueNo from menuParentOption. The menu name field
            // writes ValueString; the ConfigPath value field further down uses the same property,
            // and the two never show together because each depends on a different PackageFunType.
            WriteLiteral(@"tem class=""form-group"" v-if=""showMenuOverride"" label=""父节点"" label-width=""70px""  prop=""tpublic"">\
                                                                          <el-select  size=""mini""  v-model=""propItem.ValueNo"" placeholder=""请选择"">\
                                                                           <el-option v-for=""item in menuParentOption""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                                  </el-select>\
                                                                </el-form-item>\
                                                            <el-form-item v-if=""showMenuOverride"" class=""form-group"" label-width=""70px"" label=""菜单名称""  prop=""Name"">\
                                                                   <template slot=""label"">\
                                                                           <span>菜单\
                                                                             <");
            // The tooltip says the menu name may be left empty, which keeps the original menu
            // name.
            WriteLiteral(@"el-tooltip class=""item"" effect=""dark"" placement=""right"">\
                                                                               <i class=""el-icon-question""></i>\
                                                                               <div slot=""content"">\
                                                                                 <p>菜单名称，可以为空/不填写，为空代表不改变原始菜单名称</p>\
                                                                               </div>\
                                                                             </el-tooltip>\
                                                                           </span>\
                                                                </template>\
                                                                <el-input  size=""mini"" v-model=""propItem.ValueString""   type=""text"" class=""zm-form-input-control zm-form-input-control-width ""/>\
                                                        </el-form-item>\
                  ");
            // Each PackageFunType shows just one body editor: a five-row textarea for CssData, or
            // a flow editor for JsFlow that receives the typekey and subkey props unchanged.
            WriteLiteral(@"                                           <el-form-item v-if=""propItem.PackageFunType==\'CssData\'"" class=""form-group"" label-width=""70px"" label=""样式""  prop=""CssData"">\
                                                                        <el-input  size=""mini"" v-model=""propItem.CssData""   type=""textarea"" :rows=""5"" class=""zm-form-input-control""/>\
                                                    </el-form-item>\
                                                              <el-form-item v-if=""propItem.PackageFunType==\'JsFlow\'"" class=""form-group"" label-width=""70px"" label=""前台方法""  prop=""JsFlow"">\
                                                             <flow-js-editor sname=""前台方法""  v-model=""propItem.JsFlow"" :typekey=""typekey"" :subkey=""subkey"" class=""script-edit zm-form-script-control ""></flow-js-editor>\
                                                    </el-form-item>\
                                                                  <el-form-item v-if=""propItem.PackageFunType==\'ScriptFlow\'""");
            // The ScriptFlow editor gets fixed subkey SqlScript and cuskey pagedDataSource instead
            // of the props. The JsData editor shows fields only, hides its own tabs and uses
            // subkey pDatas.
            WriteLiteral(@" class=""form-group"" label-width=""70px"" label=""后台方法""  prop=""ScriptFlow"">\
                                                                             <flow-script-editor sname=""后台方法""  v-model=""propItem.ScriptFlow"" v-bind:typekey=""typekey"" subkey=""SqlScript"" cuskey=""pagedDataSource"" class=""script-edit zm-form-script-control""></flow-script-editor>\
                                                        </el-form-item>\
                                                                      <el-form-item v-if=""propItem.PackageFunType==\'JsData\'"" class=""form-group"" label-width=""70px"" label=""前台数据""  prop=""JsData"">\
                                                                         <class-js-editor sname=""前台数据"" v-model=""propItem.JsData"" v-bind:has-fields=""true"" v-bind:hide-tab=""true""  v-bind:typekey=""typekey"""" subkey=""pDatas"" class=""script-edit zm-form-script-control ""></class-js-editor>\
                                                            </el-form-item>\
                                        ");
            // JsMethods shows only methods under subkey methods. The ScriptMethods editor shows
            // methods, fields and properties together, with page type fixed to controller and
            // subkey set to DealRequest.
            WriteLiteral(@"                                  <el-form-item v-if=""propItem.PackageFunType==\'JsMethods\'"" class=""form-group"" label-width=""70px"" label=""前台方法""  prop=""JsMethods"">\
                                                                          <class-js-editor sname=""前台多方法"" v-model=""propItem.JsMethods"" v-bind:has-methods=""true"" v-bind:hide-tab=""true"" v-bind:typekey=""typekey"" subkey=""methods"" class=""script-edit zm-form-script-control ""></class-js-editor>\
                                                            </el-form-item>\
                                                                      <el-form-item v-if=""propItem.PackageFunType==\'ScriptMethods\'"" class=""form-group"" label-width=""70px"" label=""后台方法""  prop=""ScriptMethods"">\
                                                                             <class-script-editor sname=""后台方法"" v-model=""propItem.ScriptMethods""   v-bind:has-methods=""true"" v-bind:has-fields=""true"" v-bind:has-props=""true"" page-type=""controller"" v-bind:typekey=""typekey"" subkey=""Dea");
            // The namespace/package editor appears for both server kinds, ScriptMethods and
            // ScriptFlow. ConfigPath items get a path input here.
            WriteLiteral(@"lRequest"" class=""script-edit zm-form-script-control ""></class-script-editor>\
                                                            </el-form-item>\
                                                                    <el-form-item v-if=""propItem.PackageFunType==\'ScriptMethods\'||propItem.PackageFunType==\'ScriptFlow\'"" class=""form-group"" label=""命名空间/包"" prop=""NamePackage"">\
                                                                    <name-package-editor  v-model=""propItem.NamePackage"" field=""fieldNamePackagePkg""></name-package-editor>\
                                                            </el-form-item>\
                                                           <el-form-item v-if=""propItem.PackageFunType==\'ConfigPath\'""  class=""form-group""  label=""配置路径""   label-width=""70px""  prop=""ConfigPath"">\
                                                            <el-input   size=""mini"" v-model=""propItem.ConfigPath""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>");
            // The ValueKey input is shared by ConfigPath items and cut-in scripts, with
            // valueKeyLabel naming it to suit. The config value input writes ValueString.
            WriteLiteral(@"\
                                                            </el-form-item>\
                                                                               <el-form-item v-if=""propItem.PackageFunType==\'ConfigPath\'||isCutInScript""  class=""form-group""  :label=""valueKeyLabel""   label-width=""70px""  prop=""ValueKey"">\
                                                                    <el-input   size=""mini"" v-model=""propItem.ValueKey""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                                                                </el-form-item>\
                                                                   <el-form-item v-if=""propItem.PackageFunType==\'ConfigPath\'""  class=""form-group""  label=""配置值""   label-width=""70px""  prop=""ValueString"">\
                                                                    <el-input   size=""mini"" v-model=""propItem.ValueString""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                 ");
            // The function type select is always disabled, so an item keeps the PackageFunType
            // that addItem copied from its tab's ftitem. The function template select writes
            // PackageNo, which showDataText later uses to find the package label and rno.
            WriteLiteral(@"                           </el-form-item>\
                                                                        <el-form-item class=""form-group""  label=""功能类型""  label-width=""70px"" prop=""PackageFunType"" >\
                                                                         <el-select size=""mini"" v-model=""propItem.PackageFunType"" :disabled=""true"" placeholder=""请选择"">\
                                                                            <el-option v-for=""item in packageFunTypesOption""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                                  </el-select>\
                                                            </el-form-item>\
                                                                <el-form-item class=""form-group""  label=""功能模板""  label-width=""70px"" prop=""PackageNo"" >\
                                                                 <el-select size=""mini"" v-model=""propItem.PackageNo"" p");
            // querySearch keeps class entries whose name starts with the query, ignoring case, and
            // returns all of them when the query is empty. For example, "us" matches "User" but
            // not "AddUser". The results go to the callback, not to a return value.
            WriteLiteral(@"laceholder=""请选择"">\
                                                                    <el-option v-for=""item in packagesOption""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                              </el-select>\
                                                        </el-form-item>\
                                                     <el-form-item class=""form-group""  label=""备注""  label-width=""70px"" prop=""Remark"">\
                                                            <el-input  size=""mini"" v-model=""propItem.Remark""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                                                    </el-form-item>\
                                  </div>',
                    methods: {
                querySearch(queryString, cb) {
                    var that = this;
                    var clsList = this.clsList;
                    var results = [];
                    for (");
            // handleAutoSelect copies only the chosen entry's name into propItem.type. checkData
            // shows an alert and returns false at the first failed rule; saveItem calls it through
            // a ref and stops when it fails.
            WriteLiteral(@"var item of clsList) {
                        if (queryString && item.name.toLowerCase().indexOf(queryString.toLowerCase()) === 0 || !queryString) {
                            results.push(item);
                        }     
                     }
                    cb(results);
                },
                handleAutoSelect(item) {
                    var that = this;
                    console.log(item);
                    that.propItem.type = item.name;

                   // that.propItem.package = item.package;
                },
                handleIconClick(ev) {
                    console.log(ev);
                    this.$refs.autopropitemtype.focus();
                }
                ,
                checkData: function () {
                    var that = this;
                    if (!that.propItem.Name) {
                            alert(""名称不能为空"");
                            return false;
                    }
                    if (!zmutil.checkIsKey(t");
            // The name must pass zmutil.checkIsKey after the non-empty check. An initial value is
            // required only for fields and for js properties, and only when inittype is also
            // empty. Under the tabbed editor itype is always "method", so just the two name checks
            // run there.
            WriteLiteral(@"hat.propItem.Name)) {
                        alert(""名称只能包含数字字母的组合"");
                        return false;
                    }
                            if (that.itype == 'field' || (that.scriptType == 'js' && that.itype == 'property')) {
                        if ((!that.propItem.inittype) && that.propItem.content == """") {
                            alert(""初始值不能为空！(初始值如果是字符串请用引号包裹)"");
                                    return false;
                                }
                            
                            }
                    return true;
                },
                openCloseMore: function () {
                    var that = this;
                    if (that.more) {
                        that.more = false;
                    }
                    else {
                        that.more = true;
                    }
                },
                doAddParameter: function () {
                    var that = this;
                    that.propIte");
            // A new parameter starts as a string-constant rtype with common nature and empty
            // texts, and is pushed onto propItem.parameters, which must already be an array. Each
            // changed handler reads the row index from the input's rindex attribute; multiplying
            // by 1 turns the attribute string into a number.
            WriteLiteral(@"m.parameters.push({
                        name: """",
                        type: """",
                        rtype: ""str"",
                        val: """",
                        nature: ""common"",
                        note: """"
                    });
                },
                doDeleteParameter: function (index) {
                    var that = this;
                    that.propItem.parameters.splice(index, 1);
                },
                parameterNameChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index];
                    Vue.set(item, ""name"", newValue);
                },
                parameterTypeChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    ");
            // Vue.set writes the field so the change is reactive even if the parameter object
            // lacked that key. The type and note handlers follow the same index-and-set pattern as
            // the name handler.
            WriteLiteral(@"var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index];
                    Vue.set(item, ""type"", newValue);
                },
                parameterNoteChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index];
                    Vue.set(item, ""note"", newValue);
                },

                parameterRtypeChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index];
                    Vue.set(item, ""rtype"", newValue);
                },
 ");
            // The val and nature handlers follow the same pattern. inittypeChanged receives the
            // selected option value, not a DOM event, and rewrites content to match it.
            WriteLiteral(@"               parameterValChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index];
                    Vue.set(item, ""val"", newValue);
                },

                parameterNatureChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index];
                    Vue.set(item, ""nature"", newValue);
                },
                        inittypeChanged: function (e) {
                            var that = this;
                            console.log(e);
                            switch (e) {
                                case 'emp");
            // emptyString stores two quote characters, so content holds a quoted empty string
            // literal rather than being empty. Number, array, object and boolean choices store
            // their literal text, such as "0" or "[]".
            WriteLiteral(@"tyString':
                                    that.propItem.content = ""\""\"""";
                                    break;
                                case 'zeroNumber':
                                    that.propItem.content = ""0"";
                                    break;
                                case 'emptyArray':
                                    that.propItem.content = ""[]"";
                                    break;
                                case 'emptyObject':
                                    that.propItem.content = ""{}"";
                                    break;
                                case 'boolFalse':
                                    that.propItem.content = ""false"";
                                    break;
                                case 'boolTrue':
                                    that.propItem.content = ""true"";
                                    break;
                        case 'null':
                            that.propItem.co");
            // Choosing none clears content, yet checkData still passes, because inittype "none" is
            // truthy. The list editor's props add the tab's ftitem and the parenttype and parentid
            // values that addItem stamps onto new rows.
            WriteLiteral(@"ntent = ""null"";
                            break;
                            
                        case 'none':
                            that.propItem.content = """";
                            break;
                            }
                        }
            }

        };

    var packageItemEditor = {
           //itype method  property field
            //methodType
            //js设置的 method computed,watch
            //zmscript 设置的 method httpAuth,httpRequest
            //pageType 页面类型 common普通页面  controller控制器页面
            //parenttype 自定义方法按钮名称 parentid 自定义方法按钮标题
            props: [""items"", ""ftitem"", ""itype"", ""scriptType"", ""parenttype"", ""parentid"", ""methodType"",
            ""pageType"", ""pfcfg"", ""typekey"", ""subkey"",
            ""cuskey""],
            data: function () {
                return {
                    propItem: {
                        name: """",
                        type: """",
                        //方法字段和属性类型
                        mtype");
            // The data block starts with a lowercase placeholder propItem that addItem or
            // editItemcontent replaces before the form is shown. editIndex -1 means no row is
            // chosen; isupdate decides whether saveItem replaces a row or appends one; conshow
            // swaps the add buttons for the form. supportCopyParse is always false, so paste and
            // copy buttons never render.
            WriteLiteral(@":""common"",
                        note: """",
                        netid: """",
                        annotation: """",
                        parameters: [],
                        inittype: """",
                        content: """",
                        tpublic: ""public"",
                        tstatic: ""none"",
                        toverride: ""none"",
                    }
                    ,
                    editIndex:-1,
                    fold: """",
                    isupdate: false,
                    conshow: false
                }
            },
            computed: {
                isPackageFunTypeDesignConfig: function () {
                    var that = this;
                    return that.ftitem.ftype == ""DesignConfig"";
                },
                supportCopyParse: function () {
                    return false;
                },
                hasDebugBtn: function () {
                    var that = this;
                    if (that.itype =");
            // hasDebugBtn is true only for methods under typekey SysSetConnector with subkey
            // ScriptString or ConnectorScript. notLastRow returns a function so the template can
            // pass each row index. With three items, indexes 0 and 1 give true and 2 gives false;
            // a list of fewer than two always gives false.
            WriteLiteral(@"= 'method' && that.typekey == ""SysSetConnector"") {
                        if (that.subkey == ""ScriptString"" || that.subkey == ""ConnectorScript"") {
                            return true;
                        }
                    }
                    return false;
                },
            
                itypeText: function() { 
                    var that = this;
                    if (that.itype == ""field"") { 
                        return ""变量"";
                    }
                    else  if (that.itype == ""property"") { 
                        return ""属性"";
                    }
                    return """";
                },
                notLastRow: function () {
                    var that = this;
                    return function (index) {
                        if (!that.items || that.items.length < 2) {
                            return false;
                        }
                        return index < (that.items.length - 1);
                ");
            // An entry counts as overridden when another entry in the same list has the same Name
            // and its PackageNo resolves to a package with a larger rno. The row's own index is
            // skipped so it never compares with itself. For example, two rows named Save from
            // packages with rno 1 and rno 2: the rno 1 row gets the overridden suffix, the rno 2
            // row does not. A row whose PackageNo matches no value in pfcfg.packages, such as
            // one saved without a function template, shows no package label and is neither
            // overridden nor overrides.
            WriteLiteral(@"    };
                },
                showDataText: function () {
                    var that = this;
                    return function (row,index) {
                       // var packageFunType= that.getPackageFunTypesTextByNo(row[""PackageFunType""]);
                        var package = that.getPackageByNo(row[""PackageNo""]) || { label: """" };
                        var items = that.items;
                        var isOverride = false;
                        for (var rindex = 0; rindex < items.length; rindex++) {
                            var ritem = items[rindex];
                            var rname = ritem.Name
                            if (rindex == index || rname != row.Name) {
                                continue;
                            }
                            var rpackage = that.getPackageByNo(ritem[""PackageNo""]);
                            if (rpackage && rpackage.rno > package.rno) {
                                isOverride = true;
                                break;
       ");
            // The label joins the row's Name and its package label, adding the overridden marker
            // when needed. txtChangeType maps the three ChangeType values delete, create and
            // modify to status words; any other value, including a missing one, shows nothing.
            WriteLiteral(@"                     }
                        }
                        var txt = """" + row[""Name""] + "" "" + package.label;// + "" "" + packageFunType;
                        if (isOverride) { 
                            txt = txt + "" 被覆盖的"";
                        }
                        return txt
                    };
                },
                txtChangeType: function () {
                    var that = this;
                    return function (row, index) {
                        var ChangeType = row[""ChangeType""];
                        if (ChangeType == ""delete"") { 
                            return ""已删除"";
                        }
                        else if (ChangeType == ""create"") {
                            return ""新建的"";
                        }
                        else if (ChangeType == ""modify"") {
                            return ""已修改"";
                        }
                        return """";
                    };
                },
        ");
            // The add button hides for DesignConfig tabs and while the form is open. The nested
            // form gets propItem and the other settings as props, and the ref refclsformitemeditor
            // is what saveItem uses to run checkData.
            WriteLiteral(@"    },
            template: '<div class=""hvflex_content m_edit_content"">\
                    <el-button class=\'right fkw_button\'  v-show=""(!isPackageFunTypeDesignConfig)&&!conshow""  size=""small"" v-on:click=\'addItem\'>添加{{itypeText}}</el-button>\
                <el-button class=\'right fkw_button\' v-if=""supportCopyParse""  v-show=""!conshow""  size=""small"" v-on:click=\'addPasteItem\'>粘贴添加{{itypeText}}</el-button>\
<div style=""clear:both;"" v-if=""conshow"">\
                 <el-form :model=""propItem""   class=""zm-form""  style=""clear:both;marginBottom:10px;"" >\
                       <package-form-item-editor ref=""refclsformitemeditor"" :method-type=""methodType""  :prop-item=""propItem"" :editIndex=""editIndex""  :items=""items"" :script-type=""scriptType""   v-on:itemchanged=""formitemchanged""  :itype=""itype"" :pageType=""pageType"" :pfcfg=""pfcfg"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></package-form-item-editor>\
                            </el-form>\
                                <el-button  size");
            // Save and cancel act on the form only. Rows with a netid show an external marker
            // instead of edit and delete, so such rows can only be moved.
            WriteLiteral(@"=""small"" class=\'right fkw_button\' v-on:click=\'saveItem\'>保存{{itypeText}}</el-button>\
                                <el-button  size=""small"" class=\'right fkw_button\' v-on:click=\'cancelItem\'>取消</el-button>\
                      </div>\
  <div class=""image_props_panel"" style=""clear:both;"">\
     <el-table  :data=""items"" style=""width:100%""> \
      <el-table-column prop=""name"" label=""数据"">\
            <template slot-scope=""scope"">{{showDataText(scope.row,scope.$index)}}</template>\
    </el-table-column> \
      <el-table-column prop=""operator"" label=""操作"">\
<template slot-scope=""scope"">\
                                <el-button  v-if=""!scope.row.netid"" v-on:click=""editItemcontent(scope.row,scope.$index)"" type=""text"" size=""small"">编辑</el-button>\
                                    <span  v-if=""scope.row.netid"" class=""out-item-txt"" size=""small"">外部</span>\
            <el-button  v-if=""!scope.row.netid"" v-on:click=""doDelete(scope.row,scope.$index)"" type=""text"" size=""small"">删除</el-button>\
 ");
            // Move up shows from index 1 on, and move down follows notLastRow, so both swaps
            // always have a neighbor. getPackageByNo scans pfcfg.packages in order with loose
            // equality, so a PackageNo of 1 matches a value of "1"; it returns null when nothing
            // matches.
            WriteLiteral(@"          <el-button v-on:click=""doCopy(scope.row,scope.$index)"" v-if=""supportCopyParse""  type=""text"" size=""small"">复制</el-button>\
       <el-button v-on:click=""doMoveUp(scope.row,scope.$index)"" v-if=""scope.$index>0"" type=""text"" size=""small"">上移</el-button>\
            <el-button v-on:click=""doMoveDown(scope.row,scope.$index)"" v-if=""notLastRow(scope.$index)"" type=""text"" size=""small"">下移</el-button>\
                                                <span  class=""fun-edit-op-state-txt"" size=""small"">{{txtChangeType(scope.row,scope.$index)}}</span>\
      </template>\
</el-table-column> \
    </el-table> \
                </div>\
                       </div>',
            components: {
                packageFormItemEditor: packageFormItemEditor
            },
            methods: {
                getPackageByNo: function (sno) {
                    var that = this;
                    var packages = that.pfcfg.packages;
                    if (packages && packages.length > 0) {
                 ");
            // getPackageFunTypesTextByNo returns the first matching label, or the raw value when
            // there is none. addItem opens the form in create mode and clears the edit index.
            WriteLiteral(@"       for (var item of packages) {
                            if (item.value == sno) {
                                return item;
                            }
                        }
                    }
                    return null;
                },
                getPackageFunTypesTextByNo: function (val) {
                    var that = this;
                    var packageFunTypes = that.pfcfg.packageFunTypes;
                    if (packageFunTypes && packageFunTypes.length > 0) {
                        for (var item of packageFunTypes) {
                            if (item.value == val) {
                                return item.label;
                            }
                        }
                    }
                    return val;
                },
                addItem: function() {
                    var that = this;
                    that.conshow = true;
                    that.isupdate = false;
                    that.editIndex = -1;
 ");
            // The new row takes PackageFunType and SubFunType from the tab's ftitem, ParentSNO
            // from parentid and ParentType from parenttype, starts with RNO 1 and no package, and
            // is marked ChangeType create.
            WriteLiteral(@"                    var ftitem = that.ftitem;
                    that.propItem = {
                        ""Name"": """",
                        ""ParentSNO"": that.parentid,
                        ""ScriptFlow"": """",
                        ""ScriptMethods"": """",
                        ""Acv"": true,
                        ""PackageOverrideType"": ""None"",
                        ""PackageFunType"": ftitem.ftype,
                        ""DataType"": ""VarChar"",
                        ""JsData"": """",
                        ""ValueNo"": """",
                        ""ValuePath"": """",
                        ""JsFlow"": """",
                        ""ValueKey"": """",
                        ""JsMethods"": """",
                        ""ValueString"": """",
                        ""RNO"": 1,
                        ""PackageNo"": '',
                        ""NamePackage"": '',
                        ""ParentType"": that.parenttype,
                        ""ReserveType"": 0,
                        ""SubFunType"": ftitem.stype,
");
            // cancelItem only hides the form; because edits happen on a copy, the items array
            // keeps its rows unchanged. checkPkgFunItem reports failure while the form is open,
            // which makes the outer editor's checkSaveData block saving.
            WriteLiteral(@"                        ""ConfigJson"": '',
                        ""ConfigPath"": '',
                        ""CssData"": '',
                         ChangeType: ""create"",
                        ""Remark"": """"
                    };
                    console.log(that.itype);
                    console.log(that.propItem);
                },
                cancelItem: function () {
                    var that = this;
                    this.conshow = false;
                },
                checkPkgFunItem: function () {
                    var that = this;
                    if (that.conshow) {
                        return {
                            result: false,
                            title:that.ftitem.title,
                            msg: ""存在未保存或取消的数据""
                        };
                    }
                    else { 
                        return {
                            result:true,
                            title: that.ftitem.title,
           ");
            // saveItem deep-copies propItem through JSON, so the stored row does not share objects
            // with the form; functions and undefined values are dropped on the way. An update is
            // passed to zmutil.setDataChangeTypeModify and then written with Vue.set so replacing
            // by index stays reactive; a new row is pushed instead.
            WriteLiteral(@"                 msg:""""
                        };
                    }

                },
                saveItem: function (e) {
                    var that = this;
                    if (!that.$refs.refclsformitemeditor.checkData()) {
                        return false;
                    }
                    var item = JSON.parse(JSON.stringify(that.propItem));
                    if (this.isupdate) {
                        zmutil.setDataChangeTypeModify(item);
                        Vue.set(that.items, that.editIndex, item);
                    }
                    else {
                        this.items.push(item);
                    }
                    this.$emit('itemchanged',that.items,item);
                    this.conshow = false;
                },
                doDelete: function (row, index) {
                    var that = this;
                    this.$confirm('确定要删除吗?', '提示', {
                        confirmButtonText: '确定',
                     ");
            // On confirm the row goes to zmutil.setDataChangeTypeDelete and stays in items; the
            // emitted item is null. On cancel only a log line is written. addPasteItem appends a
            // clipboard object only when it has a name property.
            WriteLiteral(@"   cancelButtonText: '取消',
                        type: 'warning'
                    }).then(() => {
                        zmutil.setDataChangeTypeDelete(row);
                       // that.items.splice(index, 1);
                        that.$emit('itemchanged', that.items, null);
                    }).catch(() => {
                        console.log(""删除已经取消！"");
                    });
                },
                addPasteItem: function() {
                    var that = this;
                    zmutil.doPaste(that, that.itype, function (jsonObj) {
                        if (jsonObj && jsonObj[""name""]) {
                            console.log(jsonObj);
                            that.items.push(jsonObj);
                            that.$emit('itemchanged', that.items, jsonObj);
                            return true;
                        }
                        else {
                            that.$message.success(""剪贴板的内容不符号要求"")
                            retu");
            // doCopy hands the row to zmutil.doCopy. The move handlers swap the row with its
            // neighbor at index minus one or plus one. editItemcontent edits a JSON copy and
            // records the index that saveItem later replaces.
            WriteLiteral(@"rn false;
                        }
                    });
                },
                doCopy: function (row, index) {
                    var that = this;
                    zmutil.doCopy(that, that.itype, row);
                },
                doMoveUp: function (row, index) {
                    var that = this;
                    Root.swapArray(that.items, index, index - 1);
                },
                doMoveDown: function (row, index) {
                    var that = this;
                    Root.swapArray(that.items, index, index + 1);
                },
                editItemcontent: function (item, index) {
                    var that = this;
                    that.propItem = JSON.parse(JSON.stringify(item));
                    that.editIndex = index;
                    that.conshow = true;
                    that.isupdate = true;
                },
                formitemchanged: function (items, item) {
                    var that = this;
      ");
            // formitemchanged re-emits itemchanged with the full list. The outer editor's value
            // prop carries v-model input; methodType and pageType default to method and common.
            WriteLiteral(@"              that.$emit('itemchanged', that.items, item);
                }
            }
           
        };



    var classScriptEditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
            methodType: {
                type: String,
                //js设置的 method computed,watch
                    //zmscript 设置的 method httpAuth,httpRequest
                    default: ""method""
            },
                pageType: {
                    type: String,
                    //pageType 页面类型 common普通页面  controller控制器页面
                    default: ""common""
                },
            hasMethods: {
                type: Boolean,
                default:false
            }
            ,
            hasFields: {
                type: Boolean,
                default:false
            }
            ,
            hasProps: {
                type: Boolean,
    ");
            // The three has flags and hideTab are forwarded to nested editors. Each ftypes entry
            // needs stype, title and items, since loadData, saveData and the tab template all read
            // those fields.
            WriteLiteral(@"            default:false
            }
             ,
            hideTab: {
                type: Boolean,
                default:false
            }
                ,
                ftypes: {
                    type: Array,
                    value: []
                }
                ,

                typekey: {
                    type: String,
                    value: """"
                },
                subkey: {
                    type: String,
                    value: """"
                },
                cuskey: {
                    type: String,
                    value: """"
                },
                parenttype: {
                    type: String,
                    value: """"
                },
                parentid: {
                    type: String,
                    value: """"
                },
             pfcfg: {
                    type: Object,
                    default:function() {
                        return {};
     ");
            // The pfcfg default factory gives each instance its own empty object, so the option
            // getters in nested editors read undefined lists instead of throwing. data takes
            // scriptType from the createPackageScriptEditor argument.
            WriteLiteral(@"               }
                },
                //数据列表  前台指的是data 后台指的是当前this的字段 field
                datalist: {
                    type: Array,
                    value: []
                },
                //属性列表 前台指的是prop 后台指的是当前this的属性 prop
                proplist: {
                    type: Array,
                    value: []
                }
        },
        data: function() {
            return {
                scriptType: scriptType,
                 splitStr: ""||____||"",
                editType:'visual',
                activeTabName:"""",
                scriptStr:"""",
                namePackage:"""",
                scriptConfig: """",
                typedScript: """",
                curValue:"""",
                info: {
                    methods: [],
                    propertys: [],
                    fields: [],
                },  tpublicOptions:[{
                      value: 'public',
                      label: '公共的public'
                    }, ");
            // The value watcher runs at once and stores a new non-empty value in curValue unless
            // it equals the current one; an empty value leaves curValue as it was.
            WriteLiteral(@"{
                      value: 'protected',
                      label: '受保护的protected'
                    }, {
                      value: 'private',
                      label: '私有的private'
                    }],
            }
        },
        watch: {
                value: {
                    handler: function (newVal) {
                        var that = this;
                        if (newVal == that.curValue) {
                            return;
                        }
                        if (newVal) {
                            that.curValue = newVal;
                            //that.loadData(newVal);
                        }
                    },
                    immediate: true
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
                itemcusopclk: function (params) {
                    var");
            // valuechange sets curValue before emitting input, so when the parent echoes the value
            // back, the watcher sees no change and returns early. findFtypesBySubFunType returns
            // the first ftypes entry whose stype equals the given SubFunType, or null.
            WriteLiteral(@" that = this;
                    console.log(""itemcusopclk"");
                    that.$emit('cusopclk', params);
                },
            valuechange: function (newVal) {
                var that = this;
                that.curValue = newVal;
                that.$emit('input', newVal);
            },
                findFtypesBySubFunType: function (stype) {
                    var that = this;
                    var ftypes = that.ftypes;
                    if (ftypes && ftypes.length > 0) {
                        for (var item of ftypes) {
                            if (item.stype == stype) {
                                return item;
                            }

                        }
                    }
                    return null;
                },
            loadData: function(listData) {
                var that = this;
                    if (listData && listData.length>0) {
                        for (var item of listData) {
                     ");
            // loadData pushes each row into the items array of the matching ftypes entry, changing
            // the prop arrays in place; rows whose SubFunType matches no entry are dropped. It
            // then selects the first tab. saveToData writes PackageFuns and returns true only when
            // saveData succeeds.
            WriteLiteral(@"       var ftypesItem = that.findFtypesBySubFunType(item.SubFunType);
                            if (ftypesItem) {
                                ftypesItem.items.push(item);
                            }
                        }
                       
                }
                    var ftypes = that.ftypes;
                if (ftypes && ftypes.length > 0) {
                        that.activeTabName = ftypes[0].stype;
                }
            },
            initEditor: function() {
                var that = this;
            },
                saveToData: function (outData) {
                    var that = this;
                    var saveResult = that.saveData();
                    if ((!saveResult) || (!saveResult.result)) {
                        return false;
                    }
                    outData.PackageFuns = saveResult.saveList;
                    return true;
                },
                saveData: function () {
                    var tha");
            // saveData flattens the rows of all tabs in tab order, including rows only marked for
            // deletion, since doDelete keeps them. For example, tabs holding two rows and one row
            // give a list of three. A failed check returns an empty list with result false.
            WriteLiteral(@"t = this;
                    console.log(""saveData"");
                    var saveList = [];
                    if (!that.checkSaveData()) {
                        return {
                            result: false,
                            saveList: saveList
                        };
                    }
                    var ftypes = that.ftypes;
                    console.log(ftypes);
                    if (ftypes && ftypes.length > 0) {
                        for (var item of ftypes) {
                            if (item.items) {
                                for (var fun of item.items) {
                                    saveList.push(fun);
                                }
                            }
                        }
                    }
                    console.log(saveList);
                    return {
                        result:true,
                        saveList: saveList
                    };
                },
                chec");
            // checkPkgFunChild checks the given component, then descends into its children until
            // the level passes 3. Called at level 0, it checks levels 0 through 4 and stops after
            // checking level 4. Each failing result gets the component attached and is added to
            // retDatas.
            WriteLiteral(@"kPkgFunChild: function (child, level, retDatas) {
                    var that = this;
                    if (child && child.checkPkgFunItem) { 
                        var ret = child.checkPkgFunItem();
                        if (!ret.result) {
                            ret.item = child;
                            retDatas.push(ret);
                        }
                    }
                    if (level > 3) { 
                        return;
                    }
                    if (child.$children && child.$children.length > 0) { 
                        for (var item of child.$children) {
                            that.checkPkgFunChild(item, level + 1, retDatas);
                        }
                    }
                
                },
                checkSaveData: function () {
                    var that = this;
                    var childs = that.$children;
                    var retDatas = [];
                    if (childs && childs.length > 0) ");
            // The walk starts only from the first child, the tabs component. The first failure's
            // message and tab title are shown and saving is refused. itemChanged leaves the data
            // untouched, and configToScriptCheck returns true whatever the state.
            WriteLiteral(@"{
                        that.checkPkgFunChild(childs[0], 0, retDatas);
                    }
                    if (retDatas.length > 0) {
                        var retdata = retDatas[0];
                        that.$message("""" + retdata.msg + "" 功能扩展-》"" + retdata.title);
                        return false;
                    }
                    console.log(retDatas);
                    return true;
                }
                ,
            itemChanged: function (items,item) {
                var that = this;
                 //console.log(items);
                 //console.log(item);
                //that.saveData();
            }
            ,
            configToScriptCheck: function() { 
                 var that = this;
                var scriptType = that.scriptType;
                var info=that.info;
                var isScript = scriptType == ""script"";
                return true;
            },
            configToScript: function() {
                va");
            // configToScript hands scriptType, info and methodType to zmutil.configToScriptCore
            // and returns its result. editTypeProp reads and writes editType through a getter and
            // setter. The template builds one tab per ftypes entry, keyed and named by stype, with
            // activeTabName choosing the shown tab.
            WriteLiteral(@"r that = this;
                return zmutil.configToScriptCore(that.scriptType, that.info, that.methodType);
            }
        },
        computed: {
           
            editTypeProp: {
                get: function () {
                    return this.editType;
                },
                set: function (val) {
                    var that = this;
                    this.editType = val;
                }
            }
        },
        template: '\
                    <div class=""package-edit-wrap"">\
                      <el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">\
                              <el-tab-pane v-for=""item in ftypes""  :key=""item.stype""  :name=""item.stype""  :label=""item.title"">\
                                                 <package-item-editor :items=""item.items"" :ftitem=""item""  :pfcfg=""pfcfg"" :script-type=""scriptType"" v-on:itemchanged=""itemChanged"" :parenttype=""parenttype"" :parentid=""parentid"" v-on:cusopclk=""itemcusopclk"" :method-type=""methodTy");
            // Each tab's list editor gets its own ftitem and items, with itype fixed to method.
            // Registration uses the scriptType argument in the name, so the call with "fun"
            // registers package-fun-editor. The styles that follow define a fixed full-screen
            // white dialog layer at z-index 2000 with a 50px top bar.
            WriteLiteral(@"pe"" itype=""method"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></package-item-editor>\
                             </el-tab-pane>\
                        </el-tabs>\
                </div>\
        '
         ,
            components: {
                packageItemEditor: packageItemEditor
            }
    };
    Vue.component(""package-"" + scriptType + ""-editor"", classScriptEditor);

}
 createPackageScriptEditor(""fun"");

    </script>
    <style type=""text/css"">   
        .clear-both{
            clear:both;
        }
.class_design_dlg{
   z-index: 2000;
    position: fixed;
    top: 0;
    left: 0;
  width: 100%;
  height: 100%;
  background-color:#fff;
  display:flex;
  flex-direction:column;
}

.class_design_dlg_top{
  width: 100%;
  height:50px;
    display:flex;
  flex-direction:row;
  justify-content:space-between;
}
.class_design_dlg_top_left{
    margin-left:20px;
}
.class_design_dlg_top_right{
    margin-right:20px;
}
.clas");
            // The remaining rules style the dialog title and buttons in the same accent color, a
            // full-size content area, and the parameter table's header, margins and cell spacing.
            WriteLiteral(@"s_design_dlg_top_left_title{
    color: #03b8cc;
   font-weight: bold;
    margin: 10px;
    display: block;
    font-size: 16px;
}
.class_design_dlg_top_btn{
    margin-left:8px;
    cursor:pointer;
    border: 1px solid transparent;
    border-radius: 2px;
    margin-right: 8px;
    padding:6px 12px;
    background-color: #03b8cc;
    color: #fff;
    display: block;
    float: left;
    margin-top: 5px;
}

.class_design_dlg_content{
  width: 100%;
  height: 100%;
}

    .param-header{
        font-size: 14px;
        color: #606266;
    }

    .param-table{
        margin-left:5%;
        margin-right: 5%;
    }

    .param-td{
        padding-right:5px;
    }

    .param-body-tr{
        padding-top:5px;
    }
        </style>
");
        }
        #endregion
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
