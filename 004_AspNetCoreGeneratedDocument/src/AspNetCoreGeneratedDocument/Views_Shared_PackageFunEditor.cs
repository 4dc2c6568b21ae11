/*
 * Renders a shared Razor view that has no layout and whose whole output is a fixed script block
 * followed by a style block. ExecuteAsync writes that text as a run of literal chunks, so the
 * chunk order is exactly the emitted text order. The script defines createPackageScriptEditor,
 * which builds three nested Vue component definitions: a form for one function record, a list
 * editor for one tab's records that handles add, edit, save, delete and reorder, and a tabbed
 * wrapper that is registered globally. Data flows down through props (ftypes, items, pfcfg) and
 * back up through itemchanged, cusopclk and input events. The wrapper's saveData collects every
 * tab's items only after it confirms that no record edit panel is still open.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Dynamic;
    using System.Security.Claims;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Html;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Diagnostics;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Primitives;
    #line default
    #line hidden
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.Razor.Infrastructure;
    using Microsoft.AspNetCore.Mvc.Razor;

    /// <summary>
    /// The metadata attribute ties this page class to the view path
    /// /Views/Shared/PackageFunEditor.cshtml. The model type is dynamic, but the emitted text reads
    /// nothing from the model.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PackageFunEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_PackageFunEditor : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Writes the page body in one pass. Every statement after the layout assignment is a
        /// WriteLiteral call, so the response holds the same text on each request, whatever the
        /// request data. Each chunk can end in the middle of a JavaScript token and the next chunk
        /// continues it. An edit that splits or joins chunks must keep the concatenated text
        /// unchanged.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // Clearing Layout makes the output a bare fragment of one script and one style
            // element. That lets the host page include it without wrapping it in a second page
            // shell.
            Layout = null;
            // Starts the script and the factory createPackageScriptEditor(scriptType). Every
            // component below closes over the scriptType argument, which is separate from the
            // scriptType prop that some of them also declare. The first component,
            // packageFormItemEditor, edits the single record it gets as the propItem prop and
            // mutates that object in place. Its data holds the fold state and the class list for
            // the type autocomplete, and begins the fixed option lists for the override, static
            // and visibility selectors.
            WriteLiteral("    <script type=\"text/javascript\">\r\n   \r\n\r\nfunction createPackageScriptEditor(scriptType) {\r\n\r\n    var packageFormItemEditor = {\r\n        //itype method  property field\r\n        //methodType\r\n        //js设置的 method computed,watch\r\n        //zmscript 设置的 method httpAuth,httpRequest\r\n        //pageType 页面类型 common普通页面  controller控制器页面\r\n        props: [\"propItem\", \"editIndex\", \"items\", \"itype\", \"scriptType\", \"methodType\", \"pageType\", \"pfcfg\", \r\n        \"typekey\", \"subkey\", \"cuskey\", \"hasParamValue\", \"hidefunname\", \"hidemore\", \"hidemtype\"],\r\n        data: function () {\r\n            return {\r\n                more: false,\r\n                fold: \"\",\r\n                //所有类型\r\n                 clsList:[],\r\n                toverrideOptions: [{\r\n                    value: 'none',\r\n                    label: '普通'\r\n                }, {\r\n                    value: 'virtual',\r\n                    label: '虚拟virtual'\r\n                }, {\r\n                    value: 'override',\r\n                    label: '重写override'\r\n      ");
            // Ends the option lists. In mounted, the class list is only loaded when the scriptType
            // prop equals "script". The loader function is taken from the parent window's zmutil
            // when that exists and otherwise from the local zmutil, so an editor placed in an
            // iframe shares the host page's loader. With the single call at the end of the script,
            // the prop arrives as "fun" and no loader runs.
            WriteLiteral("          }],\r\n                tstaticOptions: [{\r\n                    value: 'none',\r\n                    label: '普通'\r\n                }, {\r\n                    value: 'static',\r\n                    label: '静态static'\r\n                }],\r\n                tpublicOptions: [{\r\n                    value: 'public',\r\n                    label: '公共的public'\r\n                }, {\r\n                    value: 'protected',\r\n                    label: '受保护的protected'\r\n                }, {\r\n                    value: 'private',\r\n                    label: '私有的private'\r\n                }],\r\n            }\r\n        },\r\n            mounted: function () {\r\n                var that = this;\r\n                console.log(\"mounted\");\r\n                console.log(that.scriptType);\r\n                if (\"script\" == that.scriptType) {\r\n                    var getfun = zmutil.getAllPackageAndFunctionData;\r\n                    if (window.parent && window.parent.zmutil && window.parent.zmutil.getAllPackageAndFunctionData) {\r\n             ");
            // The loader's callback writes alldata.clsList into clsList, and querySearch reads
            // that list later. Computed flags follow the record's PackageFunType and SubFunType.
            // DesignConfig locks the name field, and MenuEdit shows the override-type selector.
            // isCutInScript is true for exactly three SubFunType values: ServerCutInScript,
            // ClientCutInScript and ListClientCutInScript.
            WriteLiteral("           getfun = window.parent.zmutil.getAllPackageAndFunctionData;\r\n                    }\r\n                    getfun(function (alldata) {\r\n                        var classFuns = alldata.clsList;\r\n                        console.log(classFuns);\r\n                        that.clsList = classFuns;\r\n                    });\r\n                }\r\n            },\r\n        computed: {\r\n              isPackageFunTypeDesignConfig: function () {\r\n                    var that = this;\r\n                    return that.propItem.PackageFunType == \"DesignConfig\";\r\n              },\r\n                showPackageOverrideType: function () {\r\n                    var that = this;\r\n                    return that.propItem.PackageFunType == \"MenuEdit\";\r\n                },\r\n                isCutInScript: function () {\r\n                    var that = this;\r\n                    return that.propItem.SubFunType == \"ServerCutInScript\" || that.propItem.SubFunType == \"ClientCutInScript\"\r\n                        || that.propItem.SubFunType =");
            // valueKeyLabel switches the ValueKey field's label between an operation-name text
            // (for cut-in scripts) and a config-key text. showMenuOverride needs both MenuEdit and
            // PackageOverrideType "None", so choosing "Delete" hides the parent-menu and menu-name
            // fields. The package and function-type option lists are passed straight through from
            // pfcfg, so pfcfg must supply packages and packageFunTypes arrays.
            WriteLiteral("= \"ListClientCutInScript\";\r\n                },\r\n                valueKeyLabel: function () {\r\n                    var that = this;\r\n                    if (that.isCutInScript) {\r\n                        return \"操作名称\";\r\n                    }\r\n                    else { \r\n                        return \"配置键\";\r\n                    }\r\n                },\r\n                showMenuOverride: function () {\r\n                    var that = this;\r\n                    return that.showPackageOverrideType&&that.propItem.PackageOverrideType == \"None\";\r\n                },\r\n                //功能模板的选项值\r\n                packagesOption: function () {\r\n                    var that = this;\r\n                    var packages = that.pfcfg.packages;\r\n                    return packages;\r\n                },\r\n                packageFunTypesOption: function () {\r\n                    var that = this;\r\n                    var packageFunTypes = that.pfcfg.packageFunTypes;\r\n                    return packageFunTypes;\r\n                },\r\n     ");
            // inittypeOptions tests the factory's closure variable scriptType, not the prop of the
            // same name. With the "fun" call shown, isScript is false. The five shared choices
            // come first, followed by the non-script branch's empty-array, empty-object and null
            // choices.
            WriteLiteral("       inittypeOptions: function () {\r\n                var that = this;\r\n                var isScript = scriptType == \"script\";\r\n                var options = [{\r\n                    value: '',\r\n                    label: '自定义'\r\n                }, {\r\n                    value: 'emptyString',\r\n                    label: '空字符串'\r\n                }, {\r\n                    value: 'zeroNumber',\r\n                    label: '数字零'\r\n                }, {\r\n                    value: 'boolFalse',\r\n                    label: '布尔假'\r\n                }, {\r\n                    value: 'boolTrue',\r\n                    label: '布尔真'\r\n                    }];\r\n                if (isScript) {\r\n                        options.push({\r\n                            value: 'none',\r\n                            label: '无初始值'\r\n                        });\r\n                }\r\n                else {\r\n                        options.push({\r\n                            value: 'emptyArray',\r\n                            label: '空数组'\r\n               ");
            // Each value in this list has a matching case in inittypeChanged. moreText and
            // typeText only choose label text, from the more flag and from itype. showMtype needs
            // all three conditions at once: scriptType 'script', itype 'method' and pageType
            // 'controller'.
            WriteLiteral("         });\r\n                        options.push({\r\n                            value: 'emptyObject',\r\n                            label: '空对象'\r\n                        });\r\n                        options.push({\r\n                            value: 'null',\r\n                            label: '空值null'\r\n                        });\r\n                }\r\n                    return options;\r\n                },\r\n                moreText: function () {\r\n                    var that = this;\r\n                    return that.more ? \"折叠更多\" : \"展开更多\";\r\n                },\r\n                typeText: function () {\r\n                    var that = this;\r\n                    return that.itype == \"method\" ? \"返回类型\" : \"数据类型\";\r\n                },\r\n                showMtype: function () {\r\n                    var that = this;\r\n                    return that.scriptType == 'script' && that.itype == 'method' && that.pageType == 'controller';\r\n                },\r\n                //方法字段和属性类型\r\n                packageOverrideTypeOption: f");
            // The override-type choices are the two strings None and Delete. showMenuOverride
            // compares against "None", so the value strings must stay as they are.
            // menuParentOption falls back to an empty array when pfcfg has no plAllParentMenus, so
            // the parent-menu select always receives a list.
            WriteLiteral("unction () {\r\n                    var that = this;\r\n                    var list = [];\r\n                    list.push(\r\n                        {\r\n                            value: 'None',\r\n                            label: '修改'\r\n                        }\r\n                    );\r\n                    list.push(\r\n                        {\r\n                            value: 'Delete',\r\n                            label: '删除'\r\n                        }\r\n                    );\r\n                    return list;\r\n                },\r\n                menuParentOption: function () {\r\n                    var that = this;\r\n                    var plAllParentMenus = that.pfcfg.plAllParentMenus;\r\n                    if (plAllParentMenus) {\r\n                        return plAllParentMenus;\r\n                    }\r\n                    return [];\r\n                },\r\n                rtypeOption: function () {\r\n                    var that = this;\r\n                    return [{\r\n                        value: \"code\",\r\n       ");
            // rtypeOption entries use a content key, not the label key used by the other option
            // lists. parameterName is declared as a computed property that returns a get/set pair
            // for the pitem it receives.
            WriteLiteral("                 content: \"表达式\"\r\n                        }, {\r\n                            value: \"str\",\r\n                            content: \"字符串常量\"\r\n                        }, {\r\n                            value: \"num\",\r\n                            content: \"数值常量\"\r\n                        }, {\r\n                            value: \"variable\",\r\n                            content: \"已有变量\"\r\n                        }, {\r\n                            value: \"globalProp\",\r\n                            content: \"当前属性\"\r\n                        }, {\r\n                            value: \"globalVariable\",\r\n                            content: \"当前数据\"\r\n                        }\r\n                    ]\r\n                },\r\n                parameterName: function (pitem, index) {\r\n\r\n                    var that = this;\r\n                    return {\r\n                        get: function () {\r\n                            return pitem.name;\r\n                        },\r\n                        set: function (val) {\r\n            ");
            // itypeText maps field and property to their labels and gives the method label for
            // anything else. The template starts with the name input, which is hidden when the
            // hidefunname prop is set and disabled for DesignConfig records.
            WriteLiteral("                pitem.name = val;\r\n                        }\r\n                    };\r\n                },\r\n                itypeText: function () {\r\n                    var that = this;\r\n                    if (that.itype == \"field\") {\r\n                        return \"变量\";\r\n                    }\r\n                    else if (that.itype == \"property\") {\r\n                        return \"属性\";\r\n                    }\r\n                    return \"方法\";\r\n                },\r\n                formItemStyle: function () {\r\n                    var that = this;\r\n                    return\r\n                    {\r\n\r\n                    };\r\n                }\r\n            },\r\n            template: '<div style=\"clear:both;\">\\\r\n                                             <el-form-item v-if=\"!hidefunname\" class=\"form-group\" label-width=\"70px\" label=\"名  称\"  prop=\"Name\">\\\r\n                                                            <el-input  size=\"mini\" v-model=\"propItem.Name\" :disabled=\"isPackageFunTypeDesignConfig\"  type=\"text\" ");
            // The DesignConfig hint tells the user that the name and content can only be changed
            // in the design view. The override-type selector writes PackageOverrideType, which in
            // turn controls showMenuOverride.
            WriteLiteral("class=\"zm-form-input-control zm-form-input-control-width \"/>\\\r\n                                                                            <span v-if=\"isPackageFunTypeDesignConfig\">名称和内容需要到设计界面修改</span>\\\r\n                                                    </el-form-item>\\\r\n                                                     <el-form-item class=\"form-group\" v-if=\"showPackageOverrideType\" label=\"修改类型\" label-width=\"70px\"  prop=\"tpublic\">\\\r\n                                                                         <el-select  size=\"mini\"  v-model=\"propItem.PackageOverrideType\" placeholder=\"请选择\">\\\r\n                                                                        <el-option v-for=\"item in packageOverrideTypeOption\"  :key=\"item.value\"  :label=\"item.label\"  :value=\"item.value\"></el-option>\\\r\n                                                              </el-select>\\\r\n                                                            </el-form-item>\\\r\n                                                         <el-form-i");
            // For MenuEdit records marked None, the parent-menu select stores its choice in
            // ValueNo. The menu-name field uses a custom label slot so it can carry a help
            // tooltip.
            WriteLiteral("tem class=\"form-group\" v-if=\"showMenuOverride\" label=\"父节点\" label-width=\"70px\"  prop=\"tpublic\">\\\r\n                                                                          <el-select  size=\"mini\"  v-model=\"propItem.ValueNo\" placeholder=\"请选择\">\\\r\n                                                                           <el-option v-for=\"item in menuParentOption\"  :key=\"item.value\"  :label=\"item.label\"  :value=\"item.value\"></el-option>\\\r\n                                                                  </el-select>\\\r\n                                                                </el-form-item>\\\r\n                                                            <el-form-item v-if=\"showMenuOverride\" class=\"form-group\" label-width=\"70px\" label=\"菜单名称\"  prop=\"Name\">\\\r\n                                                                   <template slot=\"label\">\\\r\n                                                                           <span>菜单\\\r\n                                                                             <");
            // The tooltip says the menu name may be left blank, meaning the original menu name is
            // kept. That name is stored in ValueString, the same field the ConfigPath branch uses
            // for its config value.
            WriteLiteral("el-tooltip class=\"item\" effect=\"dark\" placement=\"right\">\\\r\n                                                                               <i class=\"el-icon-question\"></i>\\\r\n                                                                               <div slot=\"content\">\\\r\n                                                                                 <p>菜单名称，可以为空/不填写，为空代表不改变原始菜单名称</p>\\\r\n                                                                               </div>\\\r\n                                                                             </el-tooltip>\\\r\n                                                                           </span>\\\r\n                                                                </template>\\\r\n                                                                <el-input  size=\"mini\" v-model=\"propItem.ValueString\"   type=\"text\" class=\"zm-form-input-control zm-form-input-control-width \"/>\\\r\n                                                        </el-form-item>\\\r\n                  ");
            // Exactly one content editor is shown, chosen by PackageFunType. CssData uses a plain
            // textarea. JsFlow uses flow-js-editor with the typekey and subkey received from the
            // parent.
            WriteLiteral("                                           <el-form-item v-if=\"propItem.PackageFunType==\\'CssData\\'\" class=\"form-group\" label-width=\"70px\" label=\"样式\"  prop=\"CssData\">\\\r\n                                                                        <el-input  size=\"mini\" v-model=\"propItem.CssData\"   type=\"textarea\" :rows=\"5\" class=\"zm-form-input-control\"/>\\\r\n                                                    </el-form-item>\\\r\n                                                              <el-form-item v-if=\"propItem.PackageFunType==\\'JsFlow\\'\" class=\"form-group\" label-width=\"70px\" label=\"前台方法\"  prop=\"JsFlow\">\\\r\n                                                             <flow-js-editor sname=\"前台方法\"  v-model=\"propItem.JsFlow\" :typekey=\"typekey\" :subkey=\"subkey\" class=\"script-edit zm-form-script-control \"></flow-js-editor>\\\r\n                                                    </el-form-item>\\\r\n                                                                  <el-form-item v-if=\"propItem.PackageFunType==\\'ScriptFlow\\'\"");
            // The ScriptFlow editor does not use the parent's subkey. It passes a fixed subkey
            // SqlScript and a fixed cuskey pagedDataSource. The JsData editor is told to show
            // fields and hide its tab strip.
            WriteLiteral(" class=\"form-group\" label-width=\"70px\" label=\"后台方法\"  prop=\"ScriptFlow\">\\\r\n                                                                             <flow-script-editor sname=\"后台方法\"  v-model=\"propItem.ScriptFlow\" v-bind:typekey=\"typekey\" subkey=\"SqlScript\" cuskey=\"pagedDataSource\" class=\"script-edit zm-form-script-control\"></flow-script-editor>\\\r\n                                                        </el-form-item>\\\r\n                                                                      <el-form-item v-if=\"propItem.PackageFunType==\\'JsData\\'\" class=\"form-group\" label-width=\"70px\" label=\"前台数据\"  prop=\"JsData\">\\\r\n                                                                         <class-js-editor sname=\"前台数据\" v-model=\"propItem.JsData\" v-bind:has-fields=\"true\" v-bind:hide-tab=\"true\"  v-bind:typekey=\"typekey\"\" subkey=\"pDatas\" class=\"script-edit zm-form-script-control \"></class-js-editor>\\\r\n                                                            </el-form-item>\\\r\n                                        ");
            // JsMethods shows methods only. ScriptMethods shows methods, fields and properties,
            // with a fixed page-type of controller and a fixed subkey of DealRequest.
            WriteLiteral("                                  <el-form-item v-if=\"propItem.PackageFunType==\\'JsMethods\\'\" class=\"form-group\" label-width=\"70px\" label=\"前台方法\"  prop=\"JsMethods\">\\\r\n                                                                          <class-js-editor sname=\"前台多方法\" v-model=\"propItem.JsMethods\" v-bind:has-methods=\"true\" v-bind:hide-tab=\"true\" v-bind:typekey=\"typekey\" subkey=\"methods\" class=\"script-edit zm-form-script-control \"></class-js-editor>\\\r\n                                                            </el-form-item>\\\r\n                                                                      <el-form-item v-if=\"propItem.PackageFunType==\\'ScriptMethods\\'\" class=\"form-group\" label-width=\"70px\" label=\"后台方法\"  prop=\"ScriptMethods\">\\\r\n                                                                             <class-script-editor sname=\"后台方法\" v-model=\"propItem.ScriptMethods\"   v-bind:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" page-type=\"controller\" v-bind:typekey=\"typekey\" subkey=\"Dea");
            // A namespace/package editor appears only for the two server-script types,
            // ScriptMethods and ScriptFlow. It binds NamePackage. ConfigPath records get a path
            // field.
            WriteLiteral("lRequest\" class=\"script-edit zm-form-script-control \"></class-script-editor>\\\r\n                                                            </el-form-item>\\\r\n                                                                    <el-form-item v-if=\"propItem.PackageFunType==\\'ScriptMethods\\'||propItem.PackageFunType==\\'ScriptFlow\\'\" class=\"form-group\" label=\"命名空间/包\" prop=\"NamePackage\">\\\r\n                                                                    <name-package-editor  v-model=\"propItem.NamePackage\" field=\"fieldNamePackagePkg\"></name-package-editor>\\\r\n                                                            </el-form-item>\\\r\n                                                           <el-form-item v-if=\"propItem.PackageFunType==\\'ConfigPath\\'\"  class=\"form-group\"  label=\"配置路径\"   label-width=\"70px\"  prop=\"ConfigPath\">\\\r\n                                                            <el-input   size=\"mini\" v-model=\"propItem.ConfigPath\"   type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width \"/>");
            // The ValueKey field serves two cases: a ConfigPath record and any cut-in script. Its
            // label comes from valueKeyLabel so the same field reads correctly in each case. The
            // config value writes ValueString.
            WriteLiteral("\\\r\n                                                            </el-form-item>\\\r\n                                                                               <el-form-item v-if=\"propItem.PackageFunType==\\'ConfigPath\\'||isCutInScript\"  class=\"form-group\"  :label=\"valueKeyLabel\"   label-width=\"70px\"  prop=\"ValueKey\">\\\r\n                                                                    <el-input   size=\"mini\" v-model=\"propItem.ValueKey\"   type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width \"/>\\\r\n                                                                </el-form-item>\\\r\n                                                                   <el-form-item v-if=\"propItem.PackageFunType==\\'ConfigPath\\'\"  class=\"form-group\"  label=\"配置值\"   label-width=\"70px\"  prop=\"ValueString\">\\\r\n                                                                    <el-input   size=\"mini\" v-model=\"propItem.ValueString\"   type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width \"/>\\\r\n                 ");
            // The function type is always shown and always disabled, because addItem fixes it from
            // the tab's ftype. The package template select takes its options from pfcfg.packages.
            WriteLiteral("                                           </el-form-item>\\\r\n                                                                        <el-form-item class=\"form-group\"  label=\"功能类型\"  label-width=\"70px\" prop=\"PackageFunType\" >\\\r\n                                                                         <el-select size=\"mini\" v-model=\"propItem.PackageFunType\" :disabled=\"true\" placeholder=\"请选择\">\\\r\n                                                                            <el-option v-for=\"item in packageFunTypesOption\"  :key=\"item.value\"  :label=\"item.label\"  :value=\"item.value\"></el-option>\\\r\n                                                                  </el-select>\\\r\n                                                            </el-form-item>\\\r\n                                                                <el-form-item class=\"form-group\"  label=\"功能模板\"  label-width=\"70px\" prop=\"PackageNo\" >\\\r\n                                                                 <el-select size=\"mini\" v-model=\"propItem.PackageNo\" p");
            // The template ends with a free-text remark field. querySearch does a case-insensitive
            // prefix match over clsList and hands the matches to the callback cb. For example,
            // "str" matches "String" but not "MyString". An empty or missing query matches every
            // item.
            WriteLiteral("laceholder=\"请选择\">\\\r\n                                                                    <el-option v-for=\"item in packagesOption\"  :key=\"item.value\"  :label=\"item.label\"  :value=\"item.value\"></el-option>\\\r\n                                                              </el-select>\\\r\n                                                        </el-form-item>\\\r\n                                                     <el-form-item class=\"form-group\"  label=\"备注\"  label-width=\"70px\" prop=\"Remark\">\\\r\n                                                            <el-input  size=\"mini\" v-model=\"propItem.Remark\"   type=\"text\" class=\"zm-form-input-control  zm-form-input-control-width \"/>\\\r\n                                                    </el-form-item>\\\r\n                                  </div>',\r\n                    methods: {\r\n                querySearch(queryString, cb) {\r\n                    var that = this;\r\n                    var clsList = this.clsList;\r\n                    var results = [];\r\n                    for (");
            // Choosing an autocomplete entry copies only its name into propItem.type. checkData is
            // called by the parent's saveItem through a ref before any copy is stored. It stops at
            // the first failure, showing an alert and returning false. The first check requires a
            // non-empty Name.
            WriteLiteral("var item of clsList) {\r\n                        if (queryString && item.name.toLowerCase().indexOf(queryString.toLowerCase()) === 0 || !queryString) {\r\n                            results.push(item);\r\n                        }     \r\n                     }\r\n                    cb(results);\r\n                },\r\n                handleAutoSelect(item) {\r\n                    var that = this;\r\n                    console.log(item);\r\n                    that.propItem.type = item.name;\r\n\r\n                   // that.propItem.package = item.package;\r\n                },\r\n                handleIconClick(ev) {\r\n                    console.log(ev);\r\n                    this.$refs.autopropitemtype.focus();\r\n                }\r\n                ,\r\n                checkData: function () {\r\n                    var that = this;\r\n                    if (!that.propItem.Name) {\r\n                            alert(\"名称不能为空\");\r\n                            return false;\r\n                    }\r\n                    if (!zmutil.checkIsKey(t");
            // Name must also pass zmutil.checkIsKey. Fields, and properties when the scriptType
            // prop is 'js', also need either a chosen init type or non-empty content; otherwise an
            // alert asks for an initial value. openCloseMore flips the more flag that moreText
            // reads.
            WriteLiteral("hat.propItem.Name)) {\r\n                        alert(\"名称只能包含数字字母的组合\");\r\n                        return false;\r\n                    }\r\n                            if (that.itype == 'field' || (that.scriptType == 'js' && that.itype == 'property')) {\r\n                        if ((!that.propItem.inittype) && that.propItem.content == \"\") {\r\n                            alert(\"初始值不能为空！(初始值如果是字符串请用引号包裹)\");\r\n                                    return false;\r\n                                }\r\n                            \r\n                            }\r\n                    return true;\r\n                },\r\n                openCloseMore: function () {\r\n                    var that = this;\r\n                    if (that.more) {\r\n                        that.more = false;\r\n                    }\r\n                    else {\r\n                        that.more = true;\r\n                    }\r\n                },\r\n                doAddParameter: function () {\r\n                    var that = this;\r\n                    that.propIte");
            // A new parameter starts with an empty name, type and note, rtype "str" and nature
            // "common". Deletion removes by array position. Each change handler finds its row by
            // reading the input's rindex attribute through jQuery. Multiplying by 1 turns the
            // attribute text into a number, for example "2" into 2. Vue.set then updates the field
            // so that Vue picks up the change.
            WriteLiteral("m.parameters.push({\r\n                        name: \"\",\r\n                        type: \"\",\r\n                        rtype: \"str\",\r\n                        val: \"\",\r\n                        nature: \"common\",\r\n                        note: \"\"\r\n                    });\r\n                },\r\n                doDeleteParameter: function (index) {\r\n                    var that = this;\r\n                    that.propItem.parameters.splice(index, 1);\r\n                },\r\n                parameterNameChanged: function (e) {\r\n                    var that = this;\r\n                    var $input = $(e.currentTarget);\r\n                    var newValue = $input.val();\r\n                    var index = 1 * $input.attr(\"rindex\");\r\n                    var item = that.propItem.parameters[index];\r\n                    Vue.set(item, \"name\", newValue);\r\n                },\r\n                parameterTypeChanged: function (e) {\r\n                    var that = this;\r\n                    var $input = $(e.currentTarget);\r\n                    ");
            // Same lookup as the name handler, but the value is written to type, then note, then
            // rtype. A missing or non-numeric rindex would give an undefined row.
            WriteLiteral("var newValue = $input.val();\r\n                    var index = 1 * $input.attr(\"rindex\");\r\n                    var item = that.propItem.parameters[index];\r\n                    Vue.set(item, \"type\", newValue);\r\n                },\r\n                parameterNoteChanged: function (e) {\r\n                    var that = this;\r\n                    var $input = $(e.currentTarget);\r\n                    var newValue = $input.val();\r\n                    var index = 1 * $input.attr(\"rindex\");\r\n                    var item = that.propItem.parameters[index];\r\n                    Vue.set(item, \"note\", newValue);\r\n                },\r\n\r\n                parameterRtypeChanged: function (e) {\r\n                    var that = this;\r\n                    var $input = $(e.currentTarget);\r\n                    var newValue = $input.val();\r\n                    var index = 1 * $input.attr(\"rindex\");\r\n                    var item = that.propItem.parameters[index];\r\n                    Vue.set(item, \"rtype\", newValue);\r\n                },\r\n ");
            // Same lookup pattern for val and nature. inittypeChanged receives the chosen option
            // value itself, not a DOM event. It writes the matching literal source text into
            // propItem.content.
            WriteLiteral("               parameterValChanged: function (e) {\r\n                    var that = this;\r\n                    var $input = $(e.currentTarget);\r\n                    var newValue = $input.val();\r\n                    var index = 1 * $input.attr(\"rindex\");\r\n                    var item = that.propItem.parameters[index];\r\n                    Vue.set(item, \"val\", newValue);\r\n                },\r\n\r\n                parameterNatureChanged: function (e) {\r\n                    var that = this;\r\n                    var $input = $(e.currentTarget);\r\n                    var newValue = $input.val();\r\n                    var index = 1 * $input.attr(\"rindex\");\r\n                    var item = that.propItem.parameters[index];\r\n                    Vue.set(item, \"nature\", newValue);\r\n                },\r\n                        inittypeChanged: function (e) {\r\n                            var that = this;\r\n                            console.log(e);\r\n                            switch (e) {\r\n                                case 'emp");
            // Each case stores source text rather than a value. For example, emptyString stores
            // two quote characters, zeroNumber stores "0", and emptyArray stores "[]". That keeps
            // content non-empty, so the field and property rule in checkData is met.
            WriteLiteral("tyString':\r\n                                    that.propItem.content = \"\\\"\\\"\";\r\n                                    break;\r\n                                case 'zeroNumber':\r\n                                    that.propItem.content = \"0\";\r\n                                    break;\r\n                                case 'emptyArray':\r\n                                    that.propItem.content = \"[]\";\r\n                                    break;\r\n                                case 'emptyObject':\r\n                                    that.propItem.content = \"{}\";\r\n                                    break;\r\n                                case 'boolFalse':\r\n                                    that.propItem.content = \"false\";\r\n                                    break;\r\n                                case 'boolTrue':\r\n                                    that.propItem.content = \"true\";\r\n                                    break;\r\n                        case 'null':\r\n                            that.propItem.co");
            // The none choice clears content to an empty string. Any value not listed leaves
            // content as it was. This ends packageFormItemEditor. packageItemEditor follows: it
            // lists one tab's records in a table and owns the edit panel. It keeps its own
            // propItem, which it passes down as the form's record and replaces on add and on edit.
            WriteLiteral("ntent = \"null\";\r\n                            break;\r\n                            \r\n                        case 'none':\r\n                            that.propItem.content = \"\";\r\n                            break;\r\n                            }\r\n                        }\r\n            }\r\n\r\n        };\r\n\r\n    var packageItemEditor = {\r\n           //itype method  property field\r\n            //methodType\r\n            //js设置的 method computed,watch\r\n            //zmscript 设置的 method httpAuth,httpRequest\r\n            //pageType 页面类型 common普通页面  controller控制器页面\r\n            //parenttype 自定义方法按钮名称 parentid 自定义方法按钮标题\r\n            props: [\"items\", \"ftitem\", \"itype\", \"scriptType\", \"parenttype\", \"parentid\", \"methodType\",\r\n            \"pageType\", \"pfcfg\", \"typekey\", \"subkey\",\r\n            \"cuskey\"],\r\n            data: function () {\r\n                return {\r\n                    propItem: {\r\n                        name: \"\",\r\n                        type: \"\",\r\n                        //方法字段和属性类型\r\n                        mtype");
            // editIndex -1 together with isupdate false means the open panel is a new record.
            // conshow controls whether the panel is visible, and checkPkgFunItem reads it. The
            // DesignConfig check here reads ftitem.ftype, the tab's type, rather than a record
            // field. supportCopyParse is fixed at false, which hides the paste and copy actions.
            WriteLiteral(":\"common\",\r\n                        note: \"\",\r\n                        netid: \"\",\r\n                        annotation: \"\",\r\n                        parameters: [],\r\n                        inittype: \"\",\r\n                        content: \"\",\r\n                        tpublic: \"public\",\r\n                        tstatic: \"none\",\r\n                        toverride: \"none\",\r\n                    }\r\n                    ,\r\n                    editIndex:-1,\r\n                    fold: \"\",\r\n                    isupdate: false,\r\n                    conshow: false\r\n                }\r\n            },\r\n            computed: {\r\n                isPackageFunTypeDesignConfig: function () {\r\n                    var that = this;\r\n                    return that.ftitem.ftype == \"DesignConfig\";\r\n                },\r\n                supportCopyParse: function () {\r\n                    return false;\r\n                },\r\n                hasDebugBtn: function () {\r\n                    var that = this;\r\n                    if (that.itype =");
            // The debug flag is true only for a method under typekey SysSetConnector with subkey
            // ScriptString or ConnectorScript. itypeText returns an empty suffix for methods.
            // notLastRow returns a function so the template can pass a row index. With three
            // items, indices 0 and 1 give true and index 2 gives false. A list of zero or one item
            // always gives false.
            WriteLiteral("= 'method' && that.typekey == \"SysSetConnector\") {\r\n                        if (that.subkey == \"ScriptString\" || that.subkey == \"ConnectorScript\") {\r\n                            return true;\r\n                        }\r\n                    }\r\n                    return false;\r\n                },\r\n            \r\n                itypeText: function() { \r\n                    var that = this;\r\n                    if (that.itype == \"field\") { \r\n                        return \"变量\";\r\n                    }\r\n                    else  if (that.itype == \"property\") { \r\n                        return \"属性\";\r\n                    }\r\n                    return \"\";\r\n                },\r\n                notLastRow: function () {\r\n                    var that = this;\r\n                    return function (index) {\r\n                        if (!that.items || that.items.length < 2) {\r\n                            return false;\r\n                        }\r\n                        return index < (that.items.length - 1);\r\n                ");
            // showDataText builds the row label as the name plus its package label. It scans the
            // other rows with the same Name. If any of them belongs to a package with a higher
            // rno, the row is marked as overridden. Example: two rows named A in packages with rno
            // 1 and 2 — the rno-1 row is marked and the rno-2 row is not. A row whose package is
            // not found uses an empty label, and its undefined rno is never exceeded.
            WriteLiteral("    };\r\n                },\r\n                showDataText: function () {\r\n                    var that = this;\r\n                    return function (row,index) {\r\n                       // var packageFunType= that.getPackageFunTypesTextByNo(row[\"PackageFunType\"]);\r\n                        var package = that.getPackageByNo(row[\"PackageNo\"]) || { label: \"\" };\r\n                        var items = that.items;\r\n                        var isOverride = false;\r\n                        for (var rindex = 0; rindex < items.length; rindex++) {\r\n                            var ritem = items[rindex];\r\n                            var rname = ritem.Name\r\n                            if (rindex == index || rname != row.Name) {\r\n                                continue;\r\n                            }\r\n                            var rpackage = that.getPackageByNo(ritem[\"PackageNo\"]);\r\n                            if (rpackage && rpackage.rno > package.rno) {\r\n                                isOverride = true;\r\n                                break;\r\n       ");
            // The overridden marker is appended as fixed text. txtChangeType maps the row's
            // ChangeType values delete, create and modify to status texts, and returns empty text
            // for any other value, including a missing one.
            WriteLiteral("                     }\r\n                        }\r\n                        var txt = \"\" + row[\"Name\"] + \" \" + package.label;// + \" \" + packageFunType;\r\n                        if (isOverride) { \r\n                            txt = txt + \" 被覆盖的\";\r\n                        }\r\n                        return txt\r\n                    };\r\n                },\r\n                txtChangeType: function () {\r\n                    var that = this;\r\n                    return function (row, index) {\r\n                        var ChangeType = row[\"ChangeType\"];\r\n                        if (ChangeType == \"delete\") { \r\n                            return \"已删除\";\r\n                        }\r\n                        else if (ChangeType == \"create\") {\r\n                            return \"新建的\";\r\n                        }\r\n                        else if (ChangeType == \"modify\") {\r\n                            return \"已修改\";\r\n                        }\r\n                        return \"\";\r\n                    };\r\n                },\r\n        ");
            // The add button is hidden for DesignConfig tabs and while the panel is open. The form
            // child is reached through the ref refclsformitemeditor, which saveItem uses to run
            // checkData. The child's itemchanged is routed to formitemchanged.
            WriteLiteral(@"    },
            template: '<div class=""hvflex_content m_edit_content"">\
                    <el-button class=\'right fkw_button\'  v-show=""(!isPackageFunTypeDesignConfig)&&!conshow""  size=""small"" v-on:click=\'addItem\'>添加{{itypeText}}</el-button>\
                <el-button class=\'right fkw_button\' v-if=""supportCopyParse""  v-show=""!conshow""  size=""small"" v-on:click=\'addPasteItem\'>粘贴添加{{itypeText}}</el-button>\
<div style=""clear:both;"" v-if=""conshow"">\
                 <el-form :model=""propItem""   class=""zm-form""  style=""clear:both;marginBottom:10px;"" >\
                       <package-form-item-editor ref=""refclsformitemeditor"" :method-type=""methodType""  :prop-item=""propItem"" :editIndex=""editIndex""  :items=""items"" :script-type=""scriptType""   v-on:itemchanged=""formitemchanged""  :itype=""itype"" :pageType=""pageType"" :pfcfg=""pfcfg"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></package-form-item-editor>\
                            </el-form>\
                                <el-button  size");
            // Save and cancel sit inside the panel. The table labels each row through
            // showDataText. Rows that have a netid show only a marker text: they cannot be edited
            // or deleted here.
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
            // Move up is offered only from index 1 upward, and move down only where notLastRow is
            // true, so both swaps stay inside the array. The local components entry is what makes
            // the package-form-item-editor tag resolve. getPackageByNo scans pfcfg.packages for a
            // value equal to sno.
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
            // getPackageByNo returns null when there is no match or no package list. The text
            // lookup returns the raw val when no function type matches. addItem opens the panel in
            // create mode by setting editIndex back to -1, so the next saveItem pushes the record
            // instead of replacing one.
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
            // A new record gets its PackageFunType and SubFunType from the tab's ftitem, and its
            // ParentSNO and ParentType from the parentid and parenttype props. Every content field
            // starts empty, so the form shows only the editor for this tab's type.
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
            // ChangeType "create" is what txtChangeType shows as new. cancelItem only hides the
            // panel. Edits were made on a copy, so the stored row stays as it was. checkPkgFunItem
            // reports failure, with the tab title, while the panel is open, and the wrapper's
            // checkSaveData looks for that failure.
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
            // saveItem stops if the form's checkData fails. It stores a JSON deep copy so that
            // later typing in the form cannot change the saved row. In update mode the row is
            // marked as modified through zmutil and replaced with Vue.set, because a plain index
            // assignment is not reactive in Vue. Otherwise the copy is appended. Either way
            // itemchanged is emitted and the panel closes.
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
            // Once confirmed, delete only marks the row through zmutil.setDataChangeTypeDelete and
            // leaves it in items. The row stays listed with a deleted status, and itemchanged
            // carries null. Declining the dialog only logs to the console. The paste handler
            // accepts an object only when it has a name.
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
            // A rejected paste returns false to zmutil.doPaste after showing a message. Moves hand
            // Root.swapArray the current index and its neighbour. editItemcontent edits a JSON
            // copy of the row and remembers its index, so saveItem knows which slot to replace.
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
            // formitemchanged re-emits the list editor's full items array upward.
            // classScriptEditor is the wrapper. Its ftypes prop is an array of tabs, each with
            // stype, title and an items array that the tab's list editor mutates in place. value
            // is the v-model input.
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
            // The typekey, subkey, cuskey, parenttype and parentid props are passed unchanged to
            // each tab's list editor. Its pfcfg default builds a fresh object each time, so
            // instances never share one.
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
            // datalist and proplist are declared but not read by the methods here. The data
            // scriptType is copied from the factory argument, so the "fun" call gives "fun", and
            // the template passes that value to each tab.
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
            // The value watcher runs immediately and records a new non-empty value in curValue. A
            // value equal to curValue is ignored, which stops an echo after valuechange emits
            // input. mounted calls initEditor, whose body is empty.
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
            // valuechange updates curValue before emitting input, so the watcher sees the same
            // value come back and returns early. findFtypesBySubFunType returns the first tab
            // whose stype equals the given SubFunType, or null.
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
            // loadData adds each record to the tab that matches its SubFunType. Records with no
            // matching tab are dropped. It then selects the first tab. Because items are pushed,
            // calling loadData twice would list rows twice. saveToData writes into
            // outData.PackageFuns only after saveData succeeds, and otherwise returns false with
            // outData unchanged.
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
            // saveData first runs checkSaveData. If that fails, it returns an empty list with
            // result false. Otherwise it flattens every tab's items, in tab order, into one list
            // that includes rows marked deleted.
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
            // checkPkgFunChild walks down the component tree and collects every component whose
            // checkPkgFunItem reports failure, attaching that component to the result. It checks
            // levels 0 through 4: the level-4 call checks its own node and then returns without
            // visiting children. List editors nested deeper than that are not checked.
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
            // The walk starts only from the wrapper's first child. If any component failed, only
            // the first failure is shown, as its message followed by the tab title, and saving
            // stops. itemChanged accepts the list editor's events without acting on them.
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
            // configToScript passes scriptType, info and methodType to zmutil.configToScriptCore
            // and returns its result. editTypeProp wraps editType in a get/set pair. The template
            // shows one tab per ftypes entry, keyed and named by stype, and activeTabName selects
            // the tab.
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
            // Each tab's list editor is fixed to itype method. The factory registers the wrapper
            // globally as "package-" + scriptType + "-editor". The one call shown, with "fun",
            // therefore defines the package-fun-editor tag. The style block after the script
            // styles the full-screen design dialog and its top bar.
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
            // The remaining rules style the dialog title, the top buttons, the content area and
            // the parameter table. None of the selectors appear in the templates above.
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
        /// <summary>
        /// The RazorInject properties are set by the view activator before ExecuteAsync runs. The
        /// private setters leave them read-only for view code.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        /// <summary>
        /// URL helper for the current request, filled in the same way.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        /// <summary>
        /// Helper for invoking view components, filled in the same way.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        /// <summary>
        /// JSON serialization helper for view output, filled in the same way.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        /// <summary>
        /// HTML helper typed to the page's dynamic model, filled in the same way.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
