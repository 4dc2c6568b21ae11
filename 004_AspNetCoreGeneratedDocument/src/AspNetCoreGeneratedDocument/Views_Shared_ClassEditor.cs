/*
 * Renders a Razor page with no layout that outputs a fixed block of client script and styles. The
 * script defines Vue components for editing a class's methods, fields and properties. ExecuteAsync
 * writes the text pieces in order, and only together do they form valid JavaScript.
 * createClassScriptEditor builds three nested components for each script type: a form for one
 * member, a list editor that adds, edits, copies, pastes, deletes and reorders members, and a
 * top-level editor that switches between visual and plain-code editing and serializes everything
 * into its value. List changes travel up as itemchanged events to saveData, which re-packs the
 * state and emits input for v-model.
 */
#pragma warning disable 1591

#pragma warning restore 1591

namespace AspNetCoreGeneratedDocument
{
    #line hidden
    using System;
    using System.Data.Common;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text.Encodings.Web;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.AspNetCore.Diagnostics;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Http.Features;
    using Microsoft.AspNetCore.Http.HttpResults;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.Routing;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Routing;
    using Microsoft.AspNetCore.WebSockets;
    using Microsoft.Extensions.Configuration;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;
    using System.Web;
    using QuanoTec.WebToolkit;
#nullable restore
using System;

#line default
#line hidden
#nullable disable
#nullable restore

#line default
#line hidden
#nullable disable
#nullable restore

#line default
#line hidden
#nullable disable
#nullable restore
using System.Threading.Tasks;

#line default
#line hidden
#nullable disable
#nullable restore
using Microsoft.AspNetCore.Mvc;

#line default
#line hidden
#nullable disable
#nullable restore
using Microsoft.AspNetCore.Mvc.Rendering;

#line default
#line hidden
#nullable disable
#nullable restore
using Microsoft.AspNetCore.Mvc.ViewFeatures;

#line default
#line hidden
#nullable disable
#nullable restore
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The metadata attribute ties this type to /Views/Shared/ClassEditor.cshtml, which is the
    /// identifier the view engine looks it up by. The model is dynamic and never read here, so any
    /// model, or none, renders the same output. CreateNewOnMetadataUpdate makes hot reload replace
    /// the whole type instead of patching it in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ClassEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_ClassEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Contains no await, which is why warning 1998 is disabled around it. It only sets Layout
        /// and writes string literals, so every request gets identical markup. The literals are
        /// written back to back, and a statement or string in the script may span two of them. Keep
        /// their order and keep them adjacent when inserting server-side code.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
#nullable restore
  

    // Without a layout the page emits only the script and style blocks, so they can be embedded
    // inside another page rather than producing a full HTML document.
    Layout = null;

#line default
#line hidden
#nullable disable
            // Opens the script and defines the factory. editItemflowCore is shared by the form
            // component and the list component to open the method-body editor. For httpRequest and
            // httpAuth it delegates to window.rootShowHttpDialog. For any other methodType it uses
            // window.flowDesignDlg, or the parent window's dialog when that exists and has
            // showDlg, so an editor hosted in an iframe opens the outer page's dialog. The current
            // content, parameters, datalist, proplist and the three keys are passed to that
            // dialog.
            WriteLiteral(@"    <script type=""text/javascript"">
   

function createClassScriptEditor(scriptType) {

        var editItemflowCore= function (methodType,scriptType,typekey,subkey,cuskey,items,item, index, callback) {
        if (methodType == ""httpRequest"" ||methodType == ""httpAuth"") {
            window.rootShowHttpDialog(methodType, ""script"", item, index, item.content, item.parameters, function (str) {
                console.log(str);
                item.content = str;
                if (callback) {
                    callback(items,item);
                }
            });
        }
        else {
            var dlg = window.flowDesignDlg;
            //  自动弹出父页面的编辑窗口如果存在的话
            if (window.parent && window.parent.flowDesignDlg && window.parent.flowDesignDlg.showDlg) {
                dlg = window.parent.flowDesignDlg;
            }
            dlg.showDlg(""编辑方法体"", scriptType, item.content, item.parameters,
                item.datalist, item.proplist,
               typekey, subkey,cus");
            // The dialog's result string replaces item.content directly, mutating the object the
            // caller passed in. The optional callback then gets the list and the item, and the
            // list editor uses it to raise itemchanged. classFormItemEditor is the single-member
            // form. It edits the propItem it receives as a prop in place, and its parent owns and
            // later copies that object. Its data holds only UI state (more, clsList) and the fixed
            // option lists for the dropdowns.
            WriteLiteral(@"key, function (str) {
                    console.log(str);
                    item.content = str;
                    if (callback) {
                        callback(items,item);
                    }
                });
        }
        };
    var classFormItemEditor = {
        //itype method  property field
        //methodType
        //js设置的 method computed,watch
        //zmscript 设置的 method httpAuth,httpRequest
        //pageType 页面类型 common普通页面  controller控制器页面
        props: [""propItem"", ""editIndex"", ""items"", ""itype"", ""scriptType"", ""methodType"", ""pageType"", ""extData"", ""typekey"", ""subkey"", ""cuskey"", ""hasParamValue"", ""hidefunname"", ""hidemore"", ""hidemtype""],
        data: function () {
            return {
                more: false,
                fold: """",
                //所有类型
                 clsList:[],
                toverrideOptions: [{
                    value: 'none',
                    label: '普通'
                }, {
                    value: 'virtual',
 ");
            // Each option list pairs a stored value with a display label. The stored values (none,
            // virtual, override, throwBaseException, interfaceMethod, static and the access
            // levels) are what end up in propItem and are later read by zmutil.configToScriptCore.
            // Changing a value string changes what is saved, not just what is displayed.
            WriteLiteral(@"                   label: '虚拟virtual'
                }, {
                    value: 'override',
                    label: '重写override'
                }],

                    texceptionOptions: [{
                        value: 'none',
                        label: '普通'
                    }, {
                        value: 'throwBaseException',
                        label: '抛出异常'
                    }],
                    tinterfaceOptions: [{
                        value: 'none',
                        label: '普通方法'
                    }, {
                        value: 'interfaceMethod',
                        label: '接口方法'
                    }],

                tstaticOptions: [{
                    value: 'none',
                    label: '普通'
                }, {
                    value: 'static',
                    label: '静态static'
                }],
                tpublicOptions: [{
                    value: 'public',
                    label: '公共的");
            // mounted fills clsList only for the script variant. It prefers the parent window's
            // zmutil.getAllClassAndFunctionData when present, so an embedded editor sees the
            // host's class catalogue. The list arrives asynchronously through the callback, so
            // querySearch returns nothing until it has loaded.
            WriteLiteral(@"public'
                }, {
                    value: 'protected',
                    label: '受保护的protected'
                }, {
                    value: 'private',
                    label: '私有的private'
                }],
            }
        },
            mounted: function () {
                var that = this;
                console.log(""mounted"");
                console.log(that.scriptType);
                if (""script"" == that.scriptType) {
                    var getfun = zmutil.getAllClassAndFunctionData;
                    if (window.parent && window.parent.zmutil && window.parent.zmutil.getAllClassAndFunctionData) {
                        getfun = window.parent.zmutil.getAllClassAndFunctionData;
                    }
                    getfun(function (alldata) {
                        var classFuns = alldata.clsList;
                        console.log(classFuns);
                        that.clsList = classFuns;
                    });
                }
     ");
            // inittypeOptions reads the factory's scriptType argument, not the prop of the same
            // name, so the choices are fixed when the component is registered. Both variants get
            // five common choices, where the empty value means custom and shows the free-text
            // initial value box. Script adds none; js adds emptyArray, emptyObject and null. Every
            // non-empty value here must have a matching case in inittypeChanged.
            WriteLiteral(@"       },
        computed: {
            inittypeOptions: function () {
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
                    ");
            // showMtype gates the method-kind dropdown. It needs all three conditions, for example
            // scriptType script, itype method and pageType controller. A field on a controller
            // page, or any js method, hides it, and mtype keeps its default.
            WriteLiteral(@"        label: '空数组'
                        });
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
       ");
            // mtypeOption offers four kinds only for methods on controller pages and otherwise
            // only common. natureOption depends on the currently chosen mtype, so switching to
            // httppost immediately adds requestBody to every parameter's nature select. A
            // parameter already set to requestBody keeps that value if mtype is switched back.
            WriteLiteral(@"         mtypeOption: function () {
                    var that = this;
                    if (that.itype == ""method"" && that.pageType == ""controller"") {
                        return [{
                            value: 'common',
                            label: '普通'
                        }, {
                            value: 'action',
                            label: '页面请求动作'
                        }, {
                            value: 'responsebody',
                            label: '数据请求(Get)动作'
                        }, {
                            value: 'httppost',
                            label: '数据提交(Post)请求'
                        }]
                    }
                    return [{
                        value: 'common',
                        label: '普通'
                    }]
                },
                natureOption: function () {
                    var that = this;
                    if (that.propItem.mtype == ""httppost"") {
           ");
            // rtypeOption items use a content key instead of label, and the parameter template
            // reads item.content to match. It lists how a parameter value is interpreted:
            // expression, string, number, existing variable, current property or current data.
            WriteLiteral(@"             return [{
                            value: 'common',
                            label: '普通参数'
                        }, {
                            value: 'requestBody',
                            label: 'requestBodyt标记'
                        }
                            //, {
                            //    value: 'callback',
                            //    label: '回调参数'
                            //}
                        ]
                    }
                    return [{
                        value: 'common',
                        label: '普通参数'
                    }]
                },
                rtypeOption: function () {
                    var that = this;
                    return [{
                        value: ""code"",
                        content: ""表达式""
                        }, {
                            value: ""str"",
                            content: ""字符串常量""
                        }, {
                            val");
            // methodBodyText picks the button caption from methodType: distinct captions for
            // httpAuth and httpRequest, and a generic one for everything else. parameterName is
            // declared as a computed property that takes arguments, so Vue calls it with none and
            // pitem is undefined. The template binds pitem.name through plain inputs instead.
            WriteLiteral(@"ue: ""num"",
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
                methodBodyText: function () {
                    var that = this;
                    if (that.methodType == ""httpAuth"") {
                        return ""编辑鉴权"";

                    }
                    else if (that.methodType == ""httpRequest"") {
                        return ""编辑动作"";
                    }
                    return ""方法体"";
                },
                parameterName: function (pitem, index) {

                    var that = this;
                    return {
");
            // itypeText maps field and property to their captions and falls back to the method
            // caption for any other itype. The template starts here. Each el-form-item is shown or
            // hidden by v-if on itype, scriptType and the hide* props. Hidden fields keep their
            // old values in propItem and are still saved.
            WriteLiteral(@"                        get: function () {
                            return pitem.name;
                        },
                        set: function (val) {
                            pitem.name = val;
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
                                      <el-form-item class=""form-group"" v-if=""showMtype&&!hidemtype"" label=""方法类型"" label-width=""70");
            // The name input is hidden by hidefunname but name still exists in propItem. The type
            // field appears for every member in script mode, and in js mode only for properties.
            WriteLiteral(@"px""  prop=""tpublic"">\
                                                                 <el-select  size=""mini""  v-model=""propItem.mtype"" placeholder=""请选择"">\
                                                                <el-option v-for=""item in mtypeOption""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                          </el-select>\
                                                    </el-form-item>\
                                                                <el-form-item v-if=""!hidefunname"" class=""form-group"" label-width=""70px"" label=""名  称""  prop=""name"">\
                                                        <el-input  size=""mini"" v-model=""propItem.name""   type=""text"" class=""zm-form-input-control zm-form-input-control-width ""/>\
                                            </el-form-item>\
                                                     <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'||itype==\'property\'""");
            // The type field is an autocomplete. querySearch feeds the suggestions,
            // handleAutoSelect copies the chosen name into propItem.type, and the arrow icon
            // focuses the input through the autopropitemtype ref so the full list opens. The
            // parameter table that follows is rendered only for methods.
            WriteLiteral(@"  :label=""typeText"" label-width=""70px""  prop=""type"">\
                                                            <el-autocomplete size=""mini""  ref=""autopropitemtype""  v-model=""propItem.type"" \
                                                              :fetch-suggestions=""querySearch""  placeholder=""请输入类型"" v-on:select=""handleAutoSelect"">\
                                                                 <i class=""el-icon-arrow-down el-input__icon"" slot=""suffix"" v-on:click=""handleIconClick""></i>\
                                                                 <template slot-scope=""{ item }"">\
                                                                     {{ item.name }} {{ item.note }}\
                                                                 </template>\
                                                             </el-autocomplete>\
                                                </el-form-item>\
                                                                <el-form-item v-if=""ity");
            // Header columns must stay in step with the body cells below. Type and nature columns
            // appear only in script mode, and the value-kind and value columns only when
            // hasParamValue is set. The list editor in this script does not pass hasParamValue, so
            // those two columns only appear when another parent passes it.
            WriteLiteral(@"pe==\'method\'"" class=""form-group""  label-width=""0""  prop=""nameparams"">\
                                            <table class=""param-table"" v-if=""itype==\'method\'"" width=""90%"" border=""0"" cellpadding=""0"" cellspacing=""0"">\
                                                      <tr class=""param-header-tr"">\
                                                            <th class=""param-header"">参数名称</th>\
                                                                    <th class=""param-header""  v-if=""scriptType ==\'script\'"">参数类型</th>\
                                                                        <th class=""param-header""  v-if=""hasParamValue"">参数值类型</th>\
                                                                            <th class=""param-header""  v-if=""hasParamValue"">参数值</th>\
                                                                <th class=""param-header"">参数注释</th>\
                                                                <th  class=""param-header"" v-if=""scriptType ==\");
            // Each parameter row uses native inputs bound one-way with :value and carries its
            // position in an rindex attribute. The change handlers read that attribute to find
            // which parameters entry to update, so rindex must stay equal to the v-for index.
            WriteLiteral(@"'script\'"">参数性质</th>\
                                                                <th class=""param-header""> <el-button type=""button"" size=""mini""  v-on:click=""doAddParameter"" >添加</el-button></th>\
                                                   </tr>\
                                                        <tr  class=""param-body-tr"" v-for=""(pitem,index) in propItem.parameters""  :key=""index""  >\
                                                                   <td  class=""param-td"">\
                                                                            <input  type=""text"" :value=""pitem.name"" :rindex=""index""  v-on:change=""parameterNameChanged""   placeholder=""请输入参数名称""/>\
                                                                </td>\
                                                                    <td  class=""param-td""  v-if=""scriptType ==\'script\'"">\
                                                                            <input  type=""text""   :value=""pitem.type"" :rindex=""inde");
            // The value-kind and value cells follow the same pattern. Each writes through its own
            // handler (parameterRtypeChanged, parameterValChanged, parameterNoteChanged) when the
            // control fires change, which for text inputs happens on blur rather than on every
            // keystroke.
            WriteLiteral(@"x""   v-on:change=""parameterTypeChanged""   placeholder=""请输入参数类型""/>\
                                                                        </td>\
                                                                                <td   class=""param-td"" v-if=""hasParamValue"">\
                                                                                                    <select   :value=""pitem.rtype"" :rindex=""index""   v-on:change=""parameterRtypeChanged"">\
                                                                                                                        <option v-for=""item in rtypeOption""  :key=""item.value""  :label=""item.content""  :value=""item.value"">{{item.content}}</option>\
                                                                                            </select>\
                                                                            </td>\
                                                                                <td  class=""param-td""  v-if=""hasParamValue"">\
                                                                                                              <input  type=""text""   :value=""pitem.val"" :rindex=""index""   v-on:change=""parameterValChanged""   placeholder=""请输入参数值""/>\
                                                                        </td>\
                                                                        <td   class=""param-td"">\
                                                                          <input  type=""text""   :value=""pitem.note"" :rindex=""index""   v-on:change=""parameterNoteChanged""   placeholder=""请输入参数注释""/>\
                                                                     </td>\
                                                                        <td   class=""param-td""  v-if=""scriptType ==\'script\'"">\
                                                                                        <select   :value=""pitem.nature"" :rindex=""index""   v-on:change=""parameterNatureChanged"">\
                                                 ");
            // The nature select takes its options from natureOption, so its choices follow mtype.
            // The row's delete button passes the v-for index to doDeleteParameter. Initial-type
            // selection is shown for fields and, in js mode only, for properties, which matches
            // the condition checkData validates.
            WriteLiteral(@"                                                           <option v-for=""item in natureOption""  :key=""item.value""  :label=""item.label""  :value=""item.value"">{{item.label}}</option>\
                                                                                        </select>\
                                                                    </td>\
                                                                        <td   class=""param-td"" > <el-button type=""button"" size=""mini""  v-on:click=""doDeleteParameter(index)"" >删除</el-button></td>\
                                                     </tr>\
                                                 </table>\
                                                            </el-form-item>\
                                                            <el-form-item v-if=""itype==\'field\'||(scriptType ==\'js\'&&itype==\'property\')"" label=""初始类型""  label-width=""70px"" prop=""inittype"" >\
                                                                         <e");
            // Choosing an initial type calls inittypeChanged, which overwrites content with a
            // literal. The free-text initial value box appears only while inittype is empty
            // (custom), so a preset value is never shown for editing and is stored as produced.
            WriteLiteral(@"l-select size=""mini"" v-model=""propItem.inittype"" placeholder=""请选择"" v-on:change=""inittypeChanged"">\
                                                                    <el-option v-for=""item in inittypeOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                              </el-select>\
                                                    </el-form-item>\
                                                        <el-form-item v-if=""(itype==\'field\'||(scriptType ==\'js\'&&itype==\'property\'))&&!propItem.inittype"" class=""form-group""  label=""初始值""   label-width=""70px""  prop=""content"">\
                                                        <el-input   size=""mini"" v-model=""propItem.content""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                                                </el-form-item>\
                                                         <el-form-item  v-if=""itype==\'method\'""  class=""fo");
            // The method body button passes the form's own propItem and editIndex. The body text
            // is therefore written into the copy being edited and reaches the list only when
            // saveItem runs. The divider link toggles more, which reveals the advanced script-only
            // fields.
            WriteLiteral(@"rm-group""  label=""方法体""  label-width=""70px"" prop=""note"">\
                                                            <el-button v-on:click=""editItemflow(propItem,editIndex)""  size=""small"">{{methodBodyText}}</el-button>\
                                                    </el-form-item>\
                                                 <el-form-item class=""form-group""  label=""注释""  label-width=""70px"" prop=""note"">\
                                                        <el-input  size=""mini"" v-model=""propItem.note""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                                                    </el-form-item>\
                                                     <el-form-item v-if=""scriptType ==\'script\'&&!hidemore"" class=""form-group""    label-width=""0""  prop=""namedivider"">\
                                                        <el-divider v-if=""scriptType ==\'script\'&&!hidemore"" content-position=""right""><el-link v-on:click=""openCloseMore""  type=""prim");
            // Access level and static are shown only in script mode, with more expanded and
            // hidemore false. They also apply to fields and properties, not just methods.
            WriteLiteral(@"ary"">{{moreText}}</el-link></el-divider>\
                                                        </el-form-item>\
                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore"" label=""访问权限""  label-width=""70px"" prop=""tpublic"" :style=""formItemStyle"">\
                                                         <el-select size=""mini"" v-model=""propItem.tpublic"" placeholder=""请选择"">\
                                                            <el-option v-for=""item in tpublicOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                          </el-select>\
                                                    </el-form-item>\
                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore""  label=""静态类型""  label-width=""70px"" prop=""tstatic""  :style=""formItemStyle"">\
                                  ");
            // The override choice is limited to methods. The exception declaration row that
            // follows has no itype condition, so fields and properties carry texception as well.
            WriteLiteral(@"                           <el-select size=""mini""  v-model=""propItem.tstatic"" placeholder=""请选择"">\
                                                                    <el-option v-for=""item in tstaticOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                            </el-select>\
                                                        </el-form-item>\
                                                        <el-form-item class=""form-group""  v-if=""scriptType ==\'script\'&&itype==\'method\'&&more&&!hidemore""  label=""重写类型""  label-width=""70px"" prop="" toverride""  :style=""formItemStyle"">\
                                                     <el-select size=""mini""  v-model=""propItem.toverride"" placeholder=""请选择"">\
                                                    <el-option v-for=""item in  toverrideOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                  </el");
            // The interface-method choice appears only when subkey is ServiceScript. saveData
            // raises beforesave only for that same subkey.
            WriteLiteral(@"-select>\
                                                    </el-form-item>\
                                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore""  label=""异常声明""  label-width=""70px"" prop=""texception""  :style=""formItemStyle"">\
                                                                     <el-select size=""mini""  v-model=""propItem.texception"" placeholder=""请选择"">\
                                                                            <el-option v-for=""item in texceptionOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                                </el-select>\
                                                                </el-form-item>\
                                                                    <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&subkey==\'ServiceScript\'&&more&&!hidemore""  label=""接口方法""  label-width=""70px""");
            // The annotation textarea closes the template. Its text is stored raw in
            // propItem.annotation and goes into the serialized class unchanged.
            WriteLiteral(@" prop=""tinterface""  :style=""formItemStyle"">\
                                                                     <el-select size=""mini""  v-model=""propItem.tinterface"" placeholder=""请选择"">\
                                                                            <el-option v-for=""item in tinterfaceOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                                </el-select>\
                                                            </el-form-item>\
                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore"" label=""注解/特性""  prop=""note"">\
                                                    <el-input v-model=""propItem.annotation""   type=""textarea"" :rows=""3"" class=""zm-form-input-control""/>\
                                                    </el-form-item>\
                                  </div>',
                    methods: {
             ");
            // querySearch keeps a class when its name starts with the query, ignoring case. An
            // empty or missing query returns the whole list; for example, with classes Order and
            // Account, "or" yields only Order. Each clsList entry must have a string name.
            // handleAutoSelect stores only the name, so any other data on the suggestion is
            // dropped.
            WriteLiteral(@"   querySearch(queryString, cb) {
                    var that = this;
                    var clsList = this.clsList;
                    var results = [];
                    for (var item of clsList) {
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
                  ");
            // checkData is called by the parent's saveItem before copying. It blocks saving only
            // when the initial-value row is visible, inittype is custom and content is exactly the
            // empty string. A single space passes. openCloseMore flips the flag that shows the
            // advanced rows. New parameters get rtype str and nature common so both selects start
            // on a valid option.
            WriteLiteral(@"          if (that.itype == 'field' || (that.scriptType == 'js' && that.itype == 'property')) {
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
                    that.propItem.parameters.push({
                        name: """",
                        type: """",
                        rtype: ""str"",
                      ");
            // splice removes the row in place and shifts later rows up. Because rows are keyed by
            // index, the rindex of every later input changes with it. The change handlers turn the
            // attribute string into a number with 1 *, then write the new value through Vue.set so
            // a field missing from an older or pasted parameter still becomes reactive.
            WriteLiteral(@"  val: """",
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
                    var newValue = $input.val();
                    var index = 1 * $input.attr(""rindex"");
                    var item = that.propItem.parameters[index]");
            // Type, note and value-kind use the identical read-rindex, look-up-entry, Vue.set
            // sequence. A rindex that points past the array leaves item undefined, and Vue.set
            // then fails.
            WriteLiteral(@";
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
                parameterValChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
        ");
            // inittypeChanged receives the selected value, not a DOM event. emptyString sets
            // content to a pair of double quotes, so the stored text is a string literal rather
            // than an empty value, which is what checkData's hint asks users to type by hand.
            WriteLiteral(@"            var newValue = $input.val();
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
                                case 'emptyString':
                                    that.propItem.content = ""\""\"""";
                                    break;
                           ");
            // The remaining presets write literal source text: 0, [], {}, false, true and null.
            // These are stored as text in content, the same way a custom initial value is.
            WriteLiteral(@"     case 'zeroNumber':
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
                            that.propItem.content = ""null"";
                            break;
                            
                        case 'none':
                            tha");
            // none clears content. Choosing custom matches no case and leaves the last content in
            // the box for further editing. editItemflow in the form only logs in its callback,
            // because the item being edited is the form's working copy and the change is saved
            // with saveItem. editItemflowbak repeats the same dialog logic but emits itemchanged
            // only when fromParent is truthy.
            WriteLiteral(@"t.propItem.content = """";
                            break;
                            }
                        },
                         editItemflow: function (item, index,fromParent) {
                                var that = this;
                                editItemflowCore(that.methodType,that.scriptType,that.typekey,that.subkey,that.cuskey,
                                    that.items,item, index, function(itemList,sitem){
                                       console.log(itemList);
                                       console.log(sitem);
                                    });
                         },
                editItemflowbak: function (item, index,fromParent) {
                    var that = this;
                    if (that.methodType == ""httpRequest"" || that.methodType == ""httpAuth"") {
                        window.rootShowHttpDialog(that.methodType, ""script"", item, index, item.content, item.parameters, function (str) {
                            console.");
            // Like editItemflowCore, it picks the parent window's flowDesignDlg when available and
            // writes the returned string into item.content before any event is emitted.
            WriteLiteral(@"log(str);
                            item.content = str;
                            if (fromParent) {
                                that.$emit('itemchanged', that.items, item);
                            }
                        });
                    }
                    else {
                        var dlg = window.flowDesignDlg;
                        //  自动弹出父页面的编辑窗口如果存在的话
                        if ( window.parent && window.parent.flowDesignDlg && window.parent.flowDesignDlg.showDlg) {
                            dlg = window.parent.flowDesignDlg;
                        }
                        dlg.showDlg(""编辑方法体"", that.scriptType, item.content, item.parameters,
                                    item.datalist, item.proplist,
                        
                        that.typekey, that.subkey, that.cuskey, function (str) {
                            console.log(str);
                            item.content = str;
                            if (fromParent) {
   ");
            // The form is registered globally per script type, for example
            // class-form-item-js-editor. The list editor below also registers it locally, and that
            // local registration is what resolves the class-form-item-editor tag in its template.
            // classItemEditor owns one member list (items) and a working copy (propItem). It edits
            // the list in place and reports every change upward with itemchanged.
            WriteLiteral(@"                             that.$emit('itemchanged', that.items, item);
                            }
                        });
                    }
                }
            }

        };


        Vue.component(""class-form-item-"" + scriptType + ""-editor"", classFormItemEditor);

    var classItemEditor = {
           //itype method  property field
            //methodType
            //js设置的 method computed,watch
            //zmscript 设置的 method httpAuth,httpRequest
            //pageType 页面类型 common普通页面  controller控制器页面
            //cusopname 自定义方法按钮名称 cusoptxt 自定义方法按钮标题
            props: [""items"", ""itype"", ""scriptType"", ""cusopname"", ""cusoptxt"", ""methodType"",
            ""pageType"", ""extData"", ""typekey"", ""subkey"",
            ""cuskey""],
            data: function () {
                return {
                    propItem: {
                        name: """",
                        type: """",
                        //方法字段和属性类型
                        mtype:""common"",
 ");
            // editIndex -1 and isupdate false mean a new member. conshow toggles between the form
            // and the add buttons. hasDebugBtn is true only for methods when typekey is
            // SysSetConnector and subkey is ScriptString or ConnectorScript.
            WriteLiteral(@"                       note: """",
                        netid: """",
                        annotation: """",
                        parameters: [],
                        inittype: """",
                        content: """",
                        tpublic: ""public"",
                        tstatic: ""none"",
                        texception: ""none"",
                        tinterface: ""none"",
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
                hasDebugBtn: function () {
                    var that = this;
                    if (that.itype == 'method' && that.typekey == ""SysSetConnector"") {
                        if (that.subkey == ""ScriptString"" || that.subkey == ""ConnectorScript"") {
                            return true;
                   ");
            // notLastRow returns a function, so the template can call it with a row index while
            // Vue still caches the closure and recomputes it when items changes.
            WriteLiteral(@"     }
                    }
                    return false;
                },
             
                methodBodyText: function () {
                    var that = this;
                    if (that.methodType == ""httpAuth"") {
                        return ""编辑鉴权"";
                        
                    }
                    else if (that.methodType == ""httpRequest"") {
                        return ""编辑动作"";
                    }
                    return ""方法体"";
                },
                itypeText: function() { 
                    var that = this;
                    if (that.itype == ""field"") { 
                        return ""变量"";
                    }
                    else  if (that.itype == ""property"") { 
                        return ""属性"";
                    }
                    return ""方法"";
                },
                notLastRow: function () {
                    var that = this;
                    return function (index) {
            ");
            // With fewer than two items no row can move down. Otherwise every row but the last
            // can; for three items, indexes 0 and 1 give true and 2 gives false. The add and paste
            // buttons hide while the form is open, and the form's ref is needed by saveItem to run
            // checkData.
            WriteLiteral(@"            if (!that.items || that.items.length < 2) {
                            return false;
                        }
                        return index < (that.items.length - 1);
                    };
                }
            },
            template: '<div class=""hvflex_content m_edit_content"">\
                <el-button class=\'right fkw_button\'  v-show=""!conshow""  size=""small"" v-on:click=\'addItem\'>添加{{itypeText}}</el-button>\
            <el-button class=\'right fkw_button\'  v-show=""!conshow""  size=""small"" v-on:click=\'addPasteItem\'>粘贴添加{{itypeText}}</el-button>\
<div style=""clear:both;"" v-if=""conshow"">\
                 <el-form :model=""propItem""   class=""zm-form""  style=""clear:both;marginBottom:10px;"" >\
                   <class-form-item-editor ref=""refclsformitemeditor"" :method-type=""methodType""  :prop-item=""propItem"" :editIndex=""editIndex""  :items=""items"" :script-type=""scriptType""   v-on:itemchanged=""formitemchanged""  :itype=""itype"" :pageType=""pageType"" :ext-data=""extD");
            // Rows with a netid are marked external: they cannot be edited or deleted here but can
            // still be copied and moved. Methods also get the body button and a custom-operation
            // button whose caption comes from cusoptxt.
            WriteLiteral(@"ata"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></class-form-item-editor>\
                            </el-form>\
                                <el-button  size=""small"" class=\'right fkw_button\' v-on:click=\'saveItem\'>保存{{itypeText}}</el-button>\
                                <el-button  size=""small"" class=\'right fkw_button\' v-on:click=\'cancelItem\'>取消</el-button>\
                      </div>\
  <div class=""image_props_panel"" style=""clear:both;"">\
     <el-table  :data=""items"" style=""width:100%""> \
      <el-table-column prop=""name"" label=""名称""></el-table-column> \
      <el-table-column prop=""operator"" label=""操作"">\
<template slot-scope=""scope"">\
                                <el-button  v-if=""!scope.row.netid"" v-on:click=""editItemcontent(scope.row,scope.$index)"" type=""text"" size=""small"">编辑</el-button>\
                                    <span  v-if=""scope.row.netid"" class=""out-item-txt"" size=""small"">外部</span>\
            <el-button v-if=""itype==\'method\'"" v-on:click=""edit");
            // Move up is offered only from index 1 and move down only where notLastRow holds,
            // which keeps the swap indexes in range. components maps classFormItemEditor for the
            // template tag.
            WriteLiteral(@"Itemflow(scope.row,scope.$index)"" type=""text"" size=""small"">{{methodBodyText}}</el-button>\
                    <el-button v-if=""itype==\'method\'"" v-on:click=""editcusopclk(scope.row,scope.$index)"" type=""text"" size=""small"">{{cusoptxt}}</el-button>\
            <el-button  v-if=""!scope.row.netid"" v-on:click=""doDelete(scope.row,scope.$index)"" type=""text"" size=""small"">删除</el-button>\
       <el-button v-on:click=""doCopy(scope.row,scope.$index)"" type=""text"" size=""small"">复制</el-button>\
       <el-button v-on:click=""doMoveUp(scope.row,scope.$index)"" v-if=""scope.$index>0"" type=""text"" size=""small"">上移</el-button>\
        <el-button v-on:click=""doMoveDown(scope.row,scope.$index)"" v-if=""notLastRow(scope.$index)"" type=""text"" size=""small"">下移</el-button>\
      </template>\
</el-table-column> \
    </el-table> \
                </div>\
                       </div>',
            components: {
                classFormItemEditor: classFormItemEditor
            },
            methods: {
               
    ");
            // addItem replaces propItem with a fresh object instead of clearing fields, so no list
            // entry shares it. Fields default to private access and everything else to public.
            // isScript again reads the factory argument, not the prop.
            WriteLiteral(@"            addItem: function() {
                    var that = this;
                    this.conshow = true;
                    this.isupdate = false;
                    that.editIndex = -1;
                    this.propItem = {
                        name: """",
                        type: """",
                        //方法字段和属性类型
                        mtype: ""common"",
                        netid: """",
                        note: """",
                        annotation: """",
                        parameters: [],
                        inittype: """",
                        content: """",
                        tpublic: (that.itype == ""field"" ? ""private"" : ""public""),
                        tstatic: ""none"",
                        texception: ""none"",
                        tinterface: ""none"",
                        toverride: ""none"",
                    };
                    var isScript = scriptType == ""script"";
                    if (that.itype == ""field"" && isScript) {
 ");
            // Script fields start with inittype none, so checkData accepts them without an initial
            // value. Controller methods default to the responsebody kind. watch methods get a
            // newVal parameter. cancelItem only hides the form; since propItem is a copy, the list
            // is untouched.
            WriteLiteral(@"                       //数据请求动作
                        this.propItem.inittype = ""none"";
                    }
                    console.log(that.itype);
                    console.log(that.pageType);
                    if (that.itype == ""method""&&that.pageType == ""controller"") {
                        //数据请求动作
                        this.propItem.mtype = ""responsebody"";
                    }
                    if (that.methodType == ""watch"") {
                        that.propItem.parameters.push({
                            name: ""newVal"",
                            type: """"
                        });
                    }
                },
                cancelItem: function () {
                    var that = this;
                    this.conshow = false;
                },
                saveItem: function (e) {
                    var that = this;
                    if (!that.$refs.refclsformitemeditor.checkData()) {
                        return false;
          ");
            // The JSON round trip copies propItem, so the saved entry is not tied to the form and
            // later edits need another save. It also drops functions and undefined fields. Updates
            // go through Vue.set at editIndex to replace the entry reactively; new members are
            // appended. Delete asks for confirmation, splices by row index and emits itemchanged
            // with null as the item.
            WriteLiteral(@"          }
                    var item = JSON.parse(JSON.stringify(that.propItem));
                    if (this.isupdate) {
                        Vue.set(that.items, that.editIndex, item);
                        //that.items[that.editIndex] = item;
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
                        cancelButtonText: '取消',
                        type: 'warning'
                    }).then(() => {
                        that.items.splice(index, 1);
                        that.$emit('itemchanged', that.items, null);
                    }).catch(() => {
                        console.l");
            // The paste callback accepts an object only if it has a name. It is pushed as-is,
            // without the default fields addItem fills in, and the callback returns true or false
            // to report whether it was accepted. doCopy passes itype with the row so the paste
            // side can tell member kinds apart.
            WriteLiteral(@"og(""删除已经取消！"");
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
                            return false;
                        }
                    });
                },
                doCopy: function (row, index) {
                    var that = this;
                    zmutil.doCopy(that, that.itype, row);
                },
                doMoveUp: function (row, index) {
                    var that = this;
                    Root.sw");
            // Root.swapArray exchanges the two positions in items; the template's visibility rules
            // keep index - 1 and index + 1 inside the list. editItemcontent copies the row into
            // propItem, so cancelling discards changes. formitemchanged re-emits with the parent's
            // list. editcusopclk sends a custom-operation event carrying the button's name and
            // caption with the row and index.
            WriteLiteral(@"apArray(that.items, index, index - 1);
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
                    that.$emit('itemchanged', that.items, item);
                }, editcusopclk: function (item, index) {
                    console.log('cusopclk');
                    var that = this;
                    that.$emit('cusopclk', {
                        cusopname: that.cusopname,
                        cusoptxt: that.cusoptxt,
              ");
            // The row's editItemflow changes the list entry directly, not a copy, so its callback
            // emits itemchanged and the top-level editor saves right away. classScriptEditor is
            // the top-level component. It is bound with v-model through the value prop and the
            // input event, and it holds the whole class as info with three member arrays.
            WriteLiteral(@"          item: item,
                        index: index
                    });
                },
                editItemflow: function (item, index) {
                    var that = this;
                       editItemflowCore(that.methodType,that.scriptType,that.typekey,that.subkey,that.cuskey,
                                    that.items,item, index, function(itemList,sitem){
            
                                        that.$emit('itemchanged', that.items, sitem);
                                    });

                   // that.$refs.refclsformitemeditor.editItemflow(item, index, true);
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
                    //zmscript 设置的 me");
            // methodType defaults to method and pageType to common, and both are passed down
            // unchanged. The three has* flags choose which member lists are shown, so with
            // defaults no list is rendered. hideTab stacks the lists instead of using tabs, and
            // hideEditType hides the visual and code switch.
            WriteLiteral(@"thod httpAuth,httpRequest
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
                default:false
            }
             ,
            hideTab: {
                type: Boolean,
                default:false
            }
                ,
                hideEditType: {
                    type: Boolean,
                    default: false
                }
                ,

                typekey: {
                    type: String,
                    value: """"
                },
                ");
            // extData's default is a factory, so each instance gets its own object. datalist and
            // proplist are declared with an Array type and are not read by the component's own
            // methods.
            WriteLiteral(@"subkey: {
                    type: String,
                    value: """"
                },
                cuskey: {
                    type: String,
                    value: """"
                },
                cusopname: {
                    type: String,
                    value: """"
                },
                cusoptxt: {
                    type: String,
                    value: """"
                },
             extData: {
                    type: Object,
                    default:function() {
                        return {};
                    }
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
   ");
            // scriptType comes from the factory argument, so each registered variant is fixed to
            // js or script. splitStr marks the packed format that loadData detects. curValue holds
            // the last value this component emitted and is what the watch compares against. info's
            // methods, fields and propertys arrays are handed to the list editors, which mutate
            // them in place.
            WriteLiteral(@"             scriptType: scriptType,
                 splitStr: ""||____||"",
                editType:'visual',
                activeTabName:""id_methods"",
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
                    }, {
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
                        if (newVal == th");
            // Returning when newVal equals curValue stops the component from reparsing its own
            // output when v-model echoes it back, because valuechange sets curValue before
            // emitting. Empty values are ignored and leave the current state. immediate makes the
            // initial value load before mounted runs. valuechange is the only place input is
            // emitted.
            WriteLiteral(@"at.curValue) {
                            return;
                        }
                        if (newVal) {
                            that.curValue = newVal;
                            that.loadData(newVal);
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
                    var that = this;
                    console.log(""itemcusopclk"");
                    that.$emit('cusopclk', params);
                },
            valuechange: function (newVal) {
                var that = this;
                that.curValue = newVal;
                that.$emit('input', newVal);
            },
            loadData: function(val) {
                var that = this;
                if (val) {
          ");
            // A value containing splitStr is unpacked by zmutil.getSplitClassObject, and its
            // fields replace the editor state, including editType. Any other non-empty value is
            // treated as plain code and switches to script mode with info unchanged. The extra
            // indexOf check only logs.
            WriteLiteral(@"          if (val.indexOf('注册') > 0) { 
                        console.log(val);
                    }
                    if (val.indexOf(that.splitStr) >= 0) {
                           var clsobj = zmutil.getSplitClassObject(val);
                            that.scriptStr = clsobj.scriptStr;
                            that.namePackage = clsobj.namePackage;
                            that.editType = clsobj.editType;
                            that.info = clsobj.info;
                            that.scriptConfig = clsobj.scriptConfig;
                            that.typedScript = clsobj.typedScript;
                    }
                    else {
                        that.editType = 'script';
                        that.scriptStr = val;
                    }
                }
            },
            initEditor: function() {
                var that = this;
            },
            visualToScript: function() {
                var that = this;
                if (that.c");
            // visualToScript regenerates code from info, switches to code mode and saves.
            // scriptToVisual switches to visual and also regenerates scriptStr from info, which
            // replaces any hand-written code; that is why the editTypeProp setter asks for
            // confirmation first. checkAndSaveData returns false only in visual mode when the
            // check fails.
            WriteLiteral(@"onfigToScriptCheck()) {
                        var classStr = that.configToScript().script;
                    console.log(classStr);
                    that.scriptStr = classStr;
                    that.editType = ""script"";
                    that.saveData();
                }

            },
             scriptToVisual: function() {
                var that = this;
                that.editType = ""visual"";
                    var classStr = that.configToScript().script;
                console.log(classStr);
                that.scriptStr = classStr;
                that.saveData();

            },
            checkAndSaveData:function() { 
                var that = this;
                if (that.editType == ""visual"") {
                    if (!that.configToScriptCheck()) {
                        return false;
                    }
                }
                that.saveData();
                return true;
            },
            saveData: function() {
            ");
            // In visual mode the code, namespace and config are rebuilt from info on every save,
            // so hand edits to scriptStr do not persist there. beforesave gives a ServiceScript
            // host the generated result before it is packed. typedScript is not part of clsobj, so
            // it is not written back.
            WriteLiteral(@"    var that = this;
                if (that.editType == ""visual"") {
                        var resultObj = that.configToScript();
                        that.scriptStr = resultObj.script;
                        that.namePackage = resultObj.namespace;
                        that.scriptConfig = resultObj.scriptConfig;

                    if (that.subkey == ""ServiceScript"") {
                            console.log('beforesave');
                            console.log(resultObj);
                            that.$emit('beforesave', resultObj);
                    }
                }
                    var clsobj = {
                        editType: that.editType,
                        scriptStr: that.scriptStr,
                        namePackage: that.namePackage,
                        scriptConfig: that.scriptConfig,
                        info: that.info,
                    }
                    var saveStr = zmutil.saveSplitClassObject(clsobj);

                console.l");
            // itemChanged ignores its arguments and saves the whole state, so each add, edit,
            // delete or body change emits a fresh packed value. configToScript leaves code
            // generation to zmutil.configToScriptCore, using scriptType, info and methodType.
            WriteLiteral(@"og(saveStr);
                that.valuechange(saveStr);
            },
            itemChanged: function (items,item) {
                var that = this;
                 //console.log(items);
                 //console.log(item);
                that.saveData();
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
                var that = this;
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
          ");
            // Going to visual with existing code needs confirmation; going to visual with no code,
            // or back to code, runs immediately. If the user cancels, editType is untouched, and
            // because the radio group reads through the getter it shows the previous choice again.
            WriteLiteral(@"          if (val == ""visual"") {
                        console.log(that.scriptStr);
                        if (that.scriptStr) {//只在有代码的时候提示
                            this.$confirm('由纯代码编辑切换到可视化编辑时候，纯代码编辑的代码将会被覆盖, 是否继续?', '提示', {
                                confirmButtonText: '确定',
                                cancelButtonText: '取消',
                                type: 'warning'
                            }).then(() => {

                                that.scriptToVisual();

                            }).catch(() => {
                                this.$message({
                                    message: '操作已取消',
                                    type: 'warning'
                                });
                            });
                        }
                        else { 
                            that.scriptToVisual();
                        }
                    }
                    else { 

                        that.visualToScript();
  ");
            // Each code edit goes through this setter and saves immediately, emitting a new value
            // on every change. showScript splits the bound value on
            // window.classDesignDlg.splitStr, not on the component's own splitStr, and returns the
            // text before it, or the whole value when the marker is absent.
            WriteLiteral(@"                  }
                }
            },
            scriptEditStr: {
                get: function () {
                    return this.scriptStr;
                },
                set: function (val) {
                    var that = this;
                    this.scriptStr = val;
                     that.saveData();
                }
            },
            showScript: function() {
                var that = this;
                var val = that.value;
                if (!val) {
                    return """";
                }
                if (val.indexOf(window.classDesignDlg.splitStr) >= 0) {
                     var arry = val.split(window.classDesignDlg.splitStr);
                    return arry[0];
                }
                return val;
            }
        },
        template: '\
                    <div class=""class-edit-wrap"">\
                         <el-radio-group v-if=""!hideEditType"" v-model=""editTypeProp"">\
                              ");
            // With hideTab set, visual mode shows the enabled lists one after another. Each list
            // gets its own itype and the matching info array, and only the methods list receives
            // methodType. Their itemchanged and cusopclk events feed itemChanged and itemcusopclk.
            WriteLiteral(@"   <el-radio label=""visual"">可视化编辑</el-radio>\
                         <el-radio label=""script"">纯代码编辑</el-radio>\
                      </el-radio-group>\
                        <div v-if=""hideTab&&editType==\'visual\'"" class=""zm-nav-tabs-div"" >\
                                            <class-item-editor v-if=""hasMethods"" :items=""info.methods"" :script-type=""scriptType"" v-on:itemchanged=""itemChanged""  :method-type=""methodType""  itype=""method"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""  :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                                            <class-item-editor  v-if=""hasFields"" :items=""info.fields"" :script-type=""scriptType""   v-on:itemchanged=""itemChanged""  itype=""field"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""  :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
           ");
            // Without hideTab the same lists sit in tabs, and activeTabName starts on the methods
            // tab. Unlike the stacked layout, these editors are not passed extData.
            WriteLiteral(@"                                 <class-item-editor v-if=""hasProps""  :items=""info.propertys"" :script-type=""scriptType""  v-on:itemchanged=""itemChanged""   itype=""property"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""  :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                        </div>\
                      <el-tabs v-if=""(!hideTab)&&editType==\'visual\'"" class=""zm-nav-tabs"" v-model=""activeTabName"">\
                            <el-tab-pane v-if=""hasMethods""  name=""id_methods"" label=""方法"">\
                                           <class-item-editor :items=""info.methods"" :script-type=""scriptType"" v-on:itemchanged=""itemChanged"" :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk"" :method-type=""methodType"" itype=""method"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></class-item-editor>\
                            </el-tab-pane>\
                     <e");
            // The fields and properties tabs mirror the methods tab. The conversion button is
            // shown only when editType is visual2, a value the radio group does not offer.
            WriteLiteral(@"l-tab-pane  v-if=""hasFields""  name=""id_fields"" label=""字段"">\
                                           <class-item-editor :items=""info.fields"" :script-type=""scriptType""   v-on:itemchanged=""itemChanged""  itype=""field"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey"" :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                             </el-tab-pane>\
                     <el-tab-pane  v-if=""hasProps""  name=""id_propertys"" label=""属性"">\
                                           <class-item-editor :items=""info.propertys"" :script-type=""scriptType""  v-on:itemchanged=""itemChanged""   itype=""property"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey"" :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                            </el-tab-pane>\
                        </el-tabs>\
                        <div  v-if=""editType==\'visual2\'"" class=""visual-bottom"">\
	    ");
            // Code mode uses script-editor or js-editor depending on scriptType, both bound to
            // scriptEditStr. The component is registered as class- plus the type plus -editor.
            // Calling the factory for js and then script registers four global components, two per
            // type. The styles that follow make the design dialog a fixed, full-window white layer
            // above the page.
            WriteLiteral(@"                    <el-button class=\'fkw_button\' v-on:click=\'visualToScript\'>可视化转纯代码</el-button>\
                         </div>\
                        <script-editor v-if=""editType==\'script\'&&scriptType==\'script\'""  v-model=""scriptEditStr""  class=""script-edit zm-form-script-control script-edit-big""></script-editor>\
                        <js-editor   v-if=""editType==\'script\'&&scriptType==\'js\'""    v-model=""scriptEditStr""  class=""script-edit zm-form-script-control script-edit-big""></js-editor>\
                </div>\
        '
         ,
            components: {
                classItemEditor: classItemEditor
            }
    };
    Vue.component(""class-"" + scriptType + ""-editor"", classScriptEditor);

}

 createClassScriptEditor(""js"");
 createClassScriptEditor(""script"");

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
  width: 1");
            // The dialog is a vertical flex column: a 50px top bar, with title and buttons pushed
            // to opposite edges, above a content area that fills the rest. The param- classes give
            // the form's parameter table its margins and cell spacing.
            WriteLiteral(@"00%;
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
.class_design_dlg_top_left_title{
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
");
            // Right padding separates parameter cells, and top padding spaces the rows. These
            // close the style block and end the page output.
            WriteLiteral(@"        padding-right:5px;
    }

    .param-body-tr{
        padding-top:5px;
    }
        </style>
");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject marks this property to be set from dependency injection when the page is
        /// activated, before ExecuteAsync runs. Nothing in this page reads it.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        /// <summary>
        /// Injected the same way. The URL helper is not used by this page's output.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        /// <summary>
        /// Injected view component helper, not used here.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        /// <summary>
        /// Injected JSON helper. The script is emitted as fixed text, so it is not used here.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Injected HTML helper, typed on the dynamic model. Like the other injected helpers it is
        /// available to the page but not called by ExecuteAsync.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
