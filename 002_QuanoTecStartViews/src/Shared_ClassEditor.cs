/*
 * Emits a page fragment made only of literal text: a script block that defines and registers Vue
 * components for editing a class's methods, fields and properties, followed by a style block. The
 * script's factory, createClassScriptEditor, builds three nested component objects for one script
 * type. The innermost form edits one member, the middle list edits an array of members, and the
 * outer editor switches between visual and raw-code editing and serializes everything through
 * zmutil. Edits flow upward as itemchanged events until the outer editor's saveData rebuilds the
 * stored string and emits input. The factory runs once for "js" and once for "script".
 */
using System;
using System.Threading.Tasks;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Renders this fragment with no model. Every byte of output comes from the literal chunks
    /// written by ExecuteAsync.
    /// </summary>
    public class Shared_ClassEditor : RazorViewBase<object>
    {
        /// <summary>
        /// Writes the chunks in a fixed order. They concatenate into one script and one style
        /// block, and several chunk boundaries fall in the middle of a JavaScript token (for
        /// example "clsL" + "ist"). Chunks can therefore be merged or resplit only if the joined
        /// text stays identical.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Layout is cleared before any output, following the Razor convention that a null
            // layout renders this view without a surrounding layout page.
            Layout = null;

            // Opens the script element. Everything written from here until the closing tag in the
            // style chunk is JavaScript. In the verbatim strings that follow, a doubled quote
            // produces one double quote in the emitted script.
            WriteLiteral("    <script type=\"text/javascript\">\r\n   ");

            // editItemflowCore opens the method-body dialog shared by the form and the list. For a
            // methodType of "httpRequest" or "httpAuth" it uses window.rootShowHttpDialog. For any
            // other type it uses window.flowDesignDlg, or the parent frame's flowDesignDlg when
            // that one exposes showDlg. Both paths write the returned string straight into
            // item.content, so the object passed in is mutated in place before the optional
            // callback receives (items, item). This chunk stops inside the callback's if block,
            // and the next chunk closes it.
            WriteLiteral(@"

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
               typekey, subkey,cuskey, function (str) {
                    console.log(str);
                    item.content = str;
                    if (callback) {
                   ");

            // The form component edits one member object, passed as propItem, by mutating it
            // directly. Its owner keeps that object as a copy until it saves. Here the form's
            // props are declared, and data() starts to build the option lists for its selects. The
            // "more" flag controls whether the extra script-only fields are shown. The list of
            // static options is cut off at the end of this chunk.
            WriteLiteral(@"     callback(items,item);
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
                    label: '虚拟virtual'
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
       ");

            // mounted fills clsList only when the scriptType prop is "script". It prefers the
            // parent frame's zmutil.getAllClassAndFunctionData when that exists and otherwise uses
            // the local zmutil. The callback is asynchronous, so clsList stays an empty array
            // until it fires. Until then querySearch offers no type suggestions, and for "js"
            // forms it always offers none.
            WriteLiteral(@"             label: '静态static'
                }],
                tpublicOptions: [{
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
                        var classFuns = alldata.clsL");

            // inittypeOptions reads the factory's scriptType argument through the closure, not the
            // component prop. It starts from five shared choices, with the empty value meaning
            // custom. "script" editors add only 'none', for 6 options, and every other type adds
            // the array, object and null choices, for 8. Each value chosen here maps to literal
            // content text in inittypeChanged.
            WriteLiteral(@"ist;
                        console.log(classFuns);
                        that.clsList = classFuns;
                    });
                }
            },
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

            // showMtype and mtypeOption rely on the same rule, method items on "controller" pages.
            // In that case the method-type select offers four kinds of action, and in every other
            // case it offers only 'common'. The template also hides the select unless scriptType
            // is "script" and hidemtype is falsy.
            WriteLiteral(@"               label: '空数组'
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
                mtypeOption: function () {
                    var that = this;
                    if (that.itype == ""method"" && that.pageType == ""controller"") {
                        return [{
                            value: '");

            // natureOption adds the 'requestBody' marking only when the edited member's mtype is
            // 'httppost'. rtypeOption lists the six kinds of parameter value. It stores the
            // display text in a "content" key, not "label", which is why the parameter-value
            // select in the template binds item.content.
            WriteLiteral(@"common',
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
                        return [{
                            value: 'common',
                            label: '普通参数'
                        }, {
                            value: 'requestBody',
                            label: 'requestBodyt标记'
                        }
                            //, {
                            //    value: 'callback',
                            //    label: '回调参数'
             ");

            // The first lines close the nature list. After rtypeOption, methodBodyText chooses the
            // caption of the method-body button from methodType: one caption for 'httpAuth', one
            // for 'httpRequest' and a default for anything else. This chunk ends inside the
            // comparison string, and the next chunk completes it.
            WriteLiteral(@"               //}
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
                methodBodyText: function () {
                    var that = this;
                    if (that.methodType == ""httpAut");

            // itypeText gives the caption for a member kind. Only 'field' and 'property' are
            // tested, so any other itype value, not just 'method', gets the method caption.
            WriteLiteral(@"h"") {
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
                        get: function () {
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
       ");

            // The template is a single-quoted JavaScript string continued across lines with a
            // trailing backslash. Attribute values inside it therefore use double quotes, and
            // literal single quotes in Vue expressions are escaped as \'. A line without its
            // trailing backslash would end the string early. The first two form items are the
            // method-type select and the name input, and the name input is hidden when hidefunname
            // is set.
            WriteLiteral(@"             {

                    };
                }
            },
            template: '<div style=""clear:both;"">\
                                      <el-form-item class=""form-group"" v-if=""showMtype&&!hidemtype"" label=""方法类型"" label-width=""70px""  prop=""tpublic"">\
                                                                 <el-select  size=""mini""  v-model=""propItem.mtype"" placeholder=""请选择"">\
                                                                <el-option v-for=""item in mtypeOption""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                          </el-select>\
                                                    </el-form-item>\
                                                                <el-form-item v-if=""!hidefunname"" class=""form-group"" label-width=""70px"" label=""名  称""  prop=""name"">\
                                                        <el-input  size=""mini"" v-model=""propItem.name""   type=""text"" class=""zm-form-input-control zm-form-input-control-width ""/>\
                                            </el-form-item>\
                           ");

            // The type autocomplete appears for "script" editors and for properties of any script
            // type. Suggestions come from querySearch over clsList, and picking one calls
            // handleAutoSelect. The suffix icon focuses the input through the ref
            // "autopropitemtype", so that ref name must match handleIconClick. The parameter table
            // below is rendered only for methods.
            WriteLiteral(@"                          <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'||itype==\'property\'""  :label=""typeText"" label-width=""70px""  prop=""type"">\
                                                            <el-autocomplete size=""mini""  ref=""autopropitemtype""  v-model=""propItem.type"" \
                                                              :fetch-suggestions=""querySearch""  placeholder=""请输入类型"" v-on:select=""handleAutoSelect"">\
                                                                 <i class=""el-icon-arrow-down el-input__icon"" slot=""suffix"" v-on:click=""handleIconClick""></i>\
                                                                 <template slot-scope=""{ item }"">\
                                                                     {{ item.name }} {{ item.note }}\
                                                                 </template>\
                                                             </el-autocomplete>\
                                                </el-form-item>\
                                                                <el-form-item v-if=""itype==\'method\'"" class=""form-group""  label-width=""0""  prop=""nameparams"">\
  ");

            // The header cells must stay in step with the body cells that follow. The type and
            // nature columns appear only for "script" editors, and the value-kind and value
            // columns appear only when the hasParamValue prop is truthy. The add button in the
            // last header cell calls doAddParameter.
            WriteLiteral(@"                                          <table class=""param-table"" v-if=""itype==\'method\'"" width=""90%"" border=""0"" cellpadding=""0"" cellspacing=""0"">\
                                                      <tr class=""param-header-tr"">\
                                                            <th class=""param-header"">参数名称</th>\
                                                                    <th class=""param-header""  v-if=""scriptType ==\'script\'"">参数类型</th>\
                                                                        <th class=""param-header""  v-if=""hasParamValue"">参数值类型</th>\
                                                                            <th class=""param-header""  v-if=""hasParamValue"">参数值</th>\
                                                                <th class=""param-header"">参数注释</th>\
                                                                <th  class=""param-header"" v-if=""scriptType ==\'script\'"">参数性质</th>\
                                                                <th class=""param-header""> <el-button type=""button");

            // Each row's inputs are bound one way through :value and carry their row index in a
            // custom rindex attribute. On change, the parameter*Changed handlers read rindex to
            // find which entry in propItem.parameters to update. Renaming or dropping rindex would
            // break every one of those handlers.
            WriteLiteral(@""" size=""mini""  v-on:click=""doAddParameter"" >添加</el-button></th>\
                                                   </tr>\
                                                        <tr  class=""param-body-tr"" v-for=""(pitem,index) in propItem.parameters""  :key=""index""  >\
                                                                   <td  class=""param-td"">\
                                                                            <input  type=""text"" :value=""pitem.name"" :rindex=""index""  v-on:change=""parameterNameChanged""   placeholder=""请输入参数名称""/>\
                                                                </td>\
                                                                    <td  class=""param-td""  v-if=""scriptType ==\'script\'"">\
                                                                            <input  type=""text""   :value=""pitem.type"" :rindex=""index""   v-on:change=""parameterTypeChanged""   placeholder=""请输入参数类型""/>\
                                                                        </td>\
                                                                                <td   class=""param-td"" v-if=""hasParamValue"">\
                                                                                                    <select   :value=""pitem.rtype"" :rindex=""index""   v-on:change=""parameterRtypeChanged"">\
                                      ");

            // The value-kind select lists rtypeOption, using its content key as label. The value
            // input beside it reports through parameterValChanged. Both cells exist only when
            // hasParamValue is set.
            WriteLiteral(@"                                                                  <option v-for=""item in rtypeOption""  :key=""item.value""  :label=""item.content""  :value=""item.value"">{{item.content}}</option>\
                                                                                            </select>\
                                                                            </td>\
                                                                                <td  class=""param-td""  v-if=""hasParamValue"">\
                                                                                              <input  type=""text""   :value=""pitem.val"" :rindex=""index""   v-on:change=""parameterValChanged""   placeholder=""请输入参数值""/>\
                                                                        </td>\
                                                                        <td   class=""param-td"">\
                                                                          <input  type=""text""   :value=""pitem.note"" :rindex=""index""   v-on:change=""parameterNoteChanged""   placeholder=""请输入参数注释""/>\
                                          ");

            // The nature select takes its choices from natureOption, so its options change when
            // the member's mtype switches to or from 'httppost'. The delete button passes the row
            // index straight to doDeleteParameter, which splices that entry out of the array.
            WriteLiteral(@"                           </td>\
                                                                        <td   class=""param-td""  v-if=""scriptType ==\'script\'"">\
                                                                                        <select   :value=""pitem.nature"" :rindex=""index""   v-on:change=""parameterNatureChanged"">\
                                                                                            <option v-for=""item in natureOption""  :key=""item.value""  :label=""item.label""  :value=""item.value"">{{item.label}}</option>\
                                                                                        </select>\
                                                                    </td>\
                                                                        <td   class=""param-td"" > <el-button type=""button"" size=""mini""  v-on:click=""doDeleteParameter(index)"" >删除</el-button></td>\
   ");

            // The initial-type select and the initial-value input apply to fields and to
            // properties of "js" editors. The initial-value input is shown only while inittype is
            // empty, meaning a custom value. Choosing any preset runs inittypeChanged, which
            // writes the matching literal into content and hides the input. checkData uses the
            // same condition.
            WriteLiteral(@"                                  </tr>\
                                                 </table>\
                                                            </el-form-item>\
                                                            <el-form-item v-if=""itype==\'field\'||(scriptType ==\'js\'&&itype==\'property\')"" label=""初始类型""  label-width=""70px"" prop=""inittype"" >\
                                                                         <el-select size=""mini"" v-model=""propItem.inittype"" placeholder=""请选择"" v-on:change=""inittypeChanged"">\
                                                                    <el-option v-for=""item in inittypeOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                              </el-select>\
                                                    </el-form-item>\
                                                        <el-form-item v-if=""(itype==\'field\'||(scriptType ==\'js\'&&itype==\'property\'))&&!propItem.inittype"" class=""form-group""  label=""初始值"" ");

            // The method-body button passes editIndex, which is -1 while a new item is being
            // added, but editItemflowCore does not use the index. The dialog writes into the
            // form's own propItem, so the new body reaches the list only when the owner saves.
            WriteLiteral(@"  label-width=""70px""  prop=""content"">\
                                                        <el-input   size=""mini"" v-model=""propItem.content""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                                                </el-form-item>\
                                                         <el-form-item  v-if=""itype==\'method\'""  class=""form-group""  label=""方法体""  label-width=""70px"" prop=""note"">\
                                                            <el-button v-on:click=""editItemflow(propItem,editIndex)""  size=""small"">{{methodBodyText}}</el-button>\
                                                    </el-form-item>\
                                                 <el-form-item class=""form-group""  label=""注释""  label-width=""70px"" prop=""note"">\
                                                        <el-input  size=""mini"" v-model=""propItem.note""   type=""text"" class=""zm-form-input-control  zm-form-input-control-width ""/>\
                   ");

            // The divider link toggles "more" through openCloseMore. Every field after it is
            // limited to "script" editors and requires more to be true and hidemore to be falsy,
            // so those fields stay hidden until the user expands them.
            WriteLiteral(@"                                 </el-form-item>\
                                                     <el-form-item v-if=""scriptType ==\'script\'&&!hidemore"" class=""form-group""    label-width=""0""  prop=""namedivider"">\
                                                        <el-divider v-if=""scriptType ==\'script\'&&!hidemore"" content-position=""right""><el-link v-on:click=""openCloseMore""  type=""primary"">{{moreText}}</el-link></el-divider>\
                                                        </el-form-item>\
                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore"" label=""访问权限""  label-width=""70px"" prop=""tpublic"" :style=""formItemStyle"">\
                                                         <el-select size=""mini"" v-model=""propItem.tpublic"" placeholder=""请选择"">\
                                                            <el-option v-for=""item in tpublicOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                      ");

            // The static and exception selects appear for every member kind. The override select
            // appears only for methods. Each select binds directly to a propItem key, and addItem
            // gives each of these keys a default so the selects start with a value.
            WriteLiteral(@"                                    </el-select>\
                                                    </el-form-item>\
                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore""  label=""静态类型""  label-width=""70px"" prop=""tstatic""  :style=""formItemStyle"">\
                                                           <el-select size=""mini""  v-model=""propItem.tstatic"" placeholder=""请选择"">\
                                                                    <el-option v-for=""item in tstaticOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                            </el-select>\
                                                        </el-form-item>\
                                                        <el-form-item class=""form-group""  v-if=""scriptType ==\'script\'&&itype==\'method\'&&more&&!hidemore""  label=""重写类型""  label-width=""70px"" prop="" toverride""  :style=""formItemStyle"">\
                                                     <el-select size=""mini""  v-model=""propItem.toverride"" placeholder=""请选择"">\
                                                    <el-option v-for=""item in  toverrideOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                  </el-select>\
                                                    </el-form-item>\
                                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore""  label=""异常声明""  label-width=""70px"" prop=""texception""  :style=""formItemStyle"">\
                                                                     <el-select size=""mini""  v-model=""propItem.texception"" placeholder=""请选择"">\
                                                                            <el-option v-for=""item in texceptionOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
  ");

            // The interface-method select is the only field tied to a subkey. It appears only when
            // subkey is 'ServiceScript', the same value that makes the outer editor emit
            // beforesave. The annotation textarea binds propItem.annotation.
            WriteLiteral(@"                              </el-select>\
                                                                </el-form-item>\
                                                                    <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&subkey==\'ServiceScript\'&&more&&!hidemore""  label=""接口方法""  label-width=""70px"" prop=""tinterface""  :style=""formItemStyle"">\
                                                                     <el-select size=""mini""  v-model=""propItem.tinterface"" placeholder=""请选择"">\
                                                                            <el-option v-for=""item in tinterfaceOptions""  :key=""item.value""  :label=""item.label""  :value=""item.value""></el-option>\
                                                                </el-select>\
                                                            </el-form-item>\
                                                        <el-form-item class=""form-group"" v-if=""scriptType ==\'script\'&&more&&!hidemore"" label=""注解/特性""  prop=""note"">\
                                             ");

            // querySearch keeps the classes whose name starts with the query, ignoring case, and
            // returns every class when the query is empty. For example, "str" matches "String" but
            // not "MyString". checkData blocks saving a field, or a "js" property, only when
            // inittype is empty and content is empty. A preset such as 'none' sets content to ""
            // and still passes, because inittype is then non-empty. doAddParameter seeds every
            // column key, so each row's bindings start defined.
            WriteLiteral(@"       <el-input v-model=""propItem.annotation""   type=""textarea"" :rows=""3"" class=""zm-form-input-control""/>\
                                                    </el-form-item>\
                                  </div>',
                    methods: {
                    querySearch(queryString, cb) {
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
                    that.propItem.parameters.push({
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
            ");

            // Multiplying the rindex attribute by 1 turns its string value into a numeric array
            // index. Vue.set is used instead of plain assignment because entries created elsewhere
            // may not have every key. The watch parameter that addItem adds has only name and
            // type, and Vue 2 tracks a newly added key only when it is added through Vue.set.
            WriteLiteral(@"        Vue.set(item, ""name"", newValue);
                },
                parameterTypeChanged: function (e) {
                    var that = this;
                    var $input = $(e.currentTarget);
                    var newValue = $input.val();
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
                    Vue.set(item, ""rtype"", newVal");

            // inittypeChanged receives the selected value itself, not an event. Each preset
            // replaces content with source text. For example, 'emptyString' produces two
            // double-quote characters, 'zeroNumber' produces 0 and 'none' clears content. The
            // empty, custom value matches no case, so whatever the user typed is kept.
            WriteLiteral(@"ue);
                },
                parameterValChanged: function (e) {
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
                                case 'emptyString':
                                    that.propItem.content = ""\""\"""";
                        ");

            // The remaining cases write the literal text of an array, an object, a boolean or
            // null. This is the text that the custom-value input would otherwise hold.
            WriteLiteral(@"            break;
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
                            that.propItem.content = ""null"";
                            break;
                            
                        case 'none':
                            that.propItem.content = """";
                            break;
                            }
                        },
 ");

            // The form's editItemflow passes a callback that only logs. The dialog has already
            // written the new body into the form's own propItem, so nothing reaches the list's
            // items until saveItem copies propItem into them.
            WriteLiteral(@"                        editItemflow: function (item, index,fromParent) {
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
                            console.log(str);
                            item.content = str;
                            if (fromParent) {
                                that.$emit('itemchanged',");

            WriteLiteral(@" that.items, item);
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
                             that.$emit('itemchanged', that.items, item);
                            }
     ");

            // Each factory call registers its form globally as "class-form-item-<type>-editor".
            // The list component declared next gets that same object through a local components
            // entry. Its props carry the custom-operation name and caption that it passes along in
            // cusopclk events.
            WriteLiteral(@"                   });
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

            // editIndex -1 together with isupdate false means the form is adding a new member.
            // editItemcontent sets the index of an existing row and sets isupdate to true. conshow
            // switches between the add buttons and the open form. The template hides the add and
            // paste buttons with v-show while the form is open.
            WriteLiteral(@"           note: """",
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

            // notLastRow returns a function so the template can call it with each row index. With
            // 3 items it returns true for indexes 0 and 1 and false for 2. With fewer than 2 items
            // it always returns false, so the move-down button appears only above the last row.
            WriteLiteral(@"    }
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
                        if (!that.items || that.items.length < 2) {
                            return false;
                        }
                        return index < (that.items.length - 1);
                    };
           ");

            // The ref refclsformitemeditor lets saveItem run the form's checkData before anything
            // is written. The form receives propItem, a working copy, so typing in it does not
            // change the table rows until saveItem runs. The form's itemchanged event reaches
            // formitemchanged.
            WriteLiteral(@"     }
            },
            template: '<div class=""hvflex_content m_edit_content"">\
                <el-button class=\'right fkw_button\'  v-show=""!conshow""  size=""small"" v-on:click=\'addItem\'>添加{{itypeText}}</el-button>\
            <el-button class=\'right fkw_button\'  v-show=""!conshow""  size=""small"" v-on:click=\'addPasteItem\'>粘贴添加{{itypeText}}</el-button>\
<div style=""clear:both;"" v-if=""conshow"">\
                 <el-form :model=""propItem""   class=""zm-form""  style=""clear:both;marginBottom:10px;"" >\
                   <class-form-item-editor ref=""refclsformitemeditor"" :method-type=""methodType""  :prop-item=""propItem"" :editIndex=""editIndex""  :items=""items"" :script-type=""scriptType""   v-on:itemchanged=""formitemchanged""  :itype=""itype"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></class-form-item-editor>\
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
            <el-button v-if=""itype==\'method\'"" v-on:click=""editItemflow(scope.row,scope.$index)"" type=""text"" size=""sm");

            // Rows that have a netid show a static label in place of the edit and delete buttons,
            // so only rows without one can be edited or deleted from here. Copy and the move
            // buttons stay available on every row. The custom-operation button uses the cusoptxt
            // prop as its caption.
            WriteLiteral(@"all"">{{methodBodyText}}</el-button>\
                    <el-button v-if=""itype==\'method\'"" v-on:click=""editcusopclk(scope.row,scope.$index)"" type=""text"" size=""small"">{{cusoptxt}}</el-button>\
            <el-button  v-if=""!scope.row.netid"" v-on:click=""doDelete(scope.row,scope.$index)"" type=""text"" size=""small"">删除</el-button>\
       <el-button v-on:click=""doCopy(scope.row,scope.$index)"" type=""text"" size=""small"">复制</el-button>\
       <el-button v-on:click=""doMoveUp(scope.row,scope.$index)"" v-if=""scope.$index>0"" type=""text"" size=""small"">上移</el-button>\
        <el-button v-on:click=""doMoveDown(scope.row,scope.$index)"" v-if=""notLastRow(scope.$index)"" type=""text"" size=""small"">下移</el-button>\
      </template>\
</el-table-column> \
    </el-table> \
                </div>\
    ");

            // The local components entry maps the classFormItemEditor key to the tag
            // class-form-item-editor used in the template. Vue converts the camelCase key into
            // that hyphenated tag. Because the object comes from the same factory call, each list
            // uses the form of its own script type.
            WriteLiteral("                   </div>',\r\n            components: {\r\n                classFormItemEditor: classFormItemEditor\r\n            },\r\n            methods: {\r\n               \r\n    ");

            // addItem replaces propItem with a new object instead of clearing fields. This drops
            // any leftover parameters and unlinks it from a row that was being edited. Fields
            // default to 'private' access and all other kinds default to 'public'.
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
                        //数据请求动作
                        this.propItem");

            // The defaults depend on context. "script" fields start with inittype 'none'. Methods
            // on "controller" pages start as 'responsebody'. 'watch' methods receive a newVal
            // parameter. saveItem copies propItem through a JSON round trip so the stored item
            // shares no objects with the form. Updates go through Vue.set because in Vue 2
            // assigning an array element by index is not reactive.
            WriteLiteral(@".inittype = ""none"";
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
                    }
                    var item = JSON.parse(JSON.stringify(that.propItem));
                    if (this.isupdate) {
                        Vue.set(that.items, that.editIndex, item");

            // Both save paths emit itemchanged with the saved copy and close the form. Deletion
            // waits for the confirm promise, and after the splice it emits itemchanged with a null
            // item. Paste accepts any object from zmutil.doPaste that has a truthy name. The
            // object is pushed as it is, and the callback returns true or false to report whether
            // it was accepted.
            WriteLiteral(@");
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
                        console.log(""删除已经取消！"");
                    });
                },
                addPasteItem: function() {
                    var that = this;
                    zmutil.doPaste(that, that.itype, function (jsonObj) {
                        if (jsonObj && jsonObj[""name""]) {
                            console.log(jsonObj);
                            that.items.push(json");

            // editItemcontent opens the form on a JSON copy of the row, so cancelling leaves the
            // row untouched. It records the row's index in editIndex and sets isupdate so that
            // saveItem replaces that row instead of appending a new one. Copy hands the row to
            // zmutil.doCopy with the item kind, and the move buttons call Root.swapArray with the
            // neighbouring index.
            WriteLiteral(@"Obj);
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
                formitemchanged: fun");

            // formitemchanged re-emits with this list's own items, whatever array the form passed.
            // editcusopclk bundles the operation name, caption, row and index into one cusopclk
            // payload for the outer editor.
            WriteLiteral(@"ction (items, item) {
                    var that = this;
                    that.$emit('itemchanged', that.items, item);
                }, editcusopclk: function (item, index) {
                    console.log('cusopclk');
                    var that = this;
                    that.$emit('cusopclk', {
                        cusopname: that.cusopname,
                        cusoptxt: that.cusoptxt,
                        item: item,
                        index: index
                    });
                },
                editItemflow: function (item, index) {
                    var that = this;
                       editItemflowCore(that.methodType,that.scriptType,that.typekey,that.subkey,that.cuskey,
                                    that.items,item, index, function(itemList,sitem){
            ");

            // The list's editItemflow gives the stored row itself to the dialog, not a copy, so
            // the body changes in place. The callback then emits itemchanged, which makes the
            // outer editor call saveData and rebuild its value. The outer editor's props follow,
            // and methodType and pageType are passed down to every list.
            WriteLiteral(@"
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
            ");

            // hasMethods, hasFields and hasProps decide which of the three lists are rendered, and
            // hideTab stacks them instead of using tabs. In data, scriptType comes from the
            // factory argument, not a prop. splitStr is the separator whose presence marks a
            // stored value as a combined class object and not raw script.
            WriteLiteral(@"hasFields: {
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
                subkey: {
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
                scriptType: scriptType,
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
                      label:");

            // The watch runs immediately and skips any value equal to curValue, the last string
            // this component emitted. This stops its own input event from reloading the data it
            // just saved. A falsy value is ignored, so the editor keeps its defaults of visual
            // mode and empty lists.
            WriteLiteral(@" '公共的public'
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
                        if (newVal == that.curValue) {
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
            valuechange");

            // valuechange sets curValue before emitting input, which the watch relies on. loadData
            // splits a value containing splitStr back into its parts with
            // zmutil.getSplitClassObject, replacing info and the script fields. Any other
            // non-empty value is treated as raw script, and the editor switches to script mode.
            WriteLiteral(@": function (newVal) {
                var that = this;
                that.curValue = newVal;
                that.$emit('input', newVal);
            },
            loadData: function(val) {
                var that = this;
                if (val) {
                    if (val.indexOf('注册') > 0) { 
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
                if (that.configToScriptCheck()) {
                        var classStr = that.configToScript().script;
                    console.log(classStr);
                    that.scriptStr = classStr;
                    that.editType = """);

            // Leaving visual mode first rebuilds the script from info and saves. scriptToVisual
            // regenerates scriptStr from info, which discards raw edits, and this is why
            // editTypeProp asks for confirmation first. checkAndSaveData returns false without
            // saving when the visual check fails, and otherwise returns true. In visual mode,
            // saveData refreshes the script, namespace and config from zmutil.configToScriptCore.
            WriteLiteral(@"script"";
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
                var that = this;
                if (that.editType == ""visual"") {
                        var resultObj = that.configToScript();
                        that.scriptStr = resultObj.script;
                        that.namePackage = resultObj.namespace;
                        that.scriptConfig = resultObj.scriptConfig;

                    if (that.subkey == ""ServiceScript"") {
                        ");

            // Only 'ServiceScript' editors receive beforesave, carrying the full result of
            // configToScript. The saved value holds editType, scriptStr, namePackage, scriptConfig
            // and info, joined by zmutil.saveSplitClassObject and sent out through valuechange.
            // Every itemchanged event from a list ends in a full save.
            WriteLiteral(@"    console.log('beforesave');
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

                console.log(saveStr);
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
                return zmutil.configToScriptCore(that.scriptType, that.inf");

            // The editTypeProp setter runs the mode change instead of storing the value. Choosing
            // visual when scriptStr is non-empty waits for confirmation. If the user cancels,
            // editType never changes, so the radio group shows the previous mode again. Choosing
            // script calls visualToScript. The scriptEditStr setter saves on every change from the
            // code editor.
            WriteLiteral(@"o, that.methodType);
            }
        },
        computed: {
            editTypeProp: {
                get: function () {
                    return this.editType;
                },
                set: function (val) {
                    var that = this;
                    if (val == ""visual"") {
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
      ");

            // showScript returns an empty string for an empty value and returns the text before
            // the first separator when one is present. The separator is read from
            // window.classDesignDlg, not from this component's splitStr. Otherwise it returns the
            // whole value.
            WriteLiteral(@"                  else { 
                            that.scriptToVisual();
                        }
                    }
                    else { 

                        that.visualToScript();
                    }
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

            // With hideTab the enabled lists are stacked, and otherwise each enabled list goes in
            // its own tab. activeTabName starts on the methods tab. Each list's items are bound to
            // an array inside info, so list edits change info directly, and itemChanged then saves
            // it.
            WriteLiteral(@"   <el-radio label=""visual"">可视化编辑</el-radio>\
                         <el-radio label=""script"">纯代码编辑</el-radio>\
                      </el-radio-group>\
                        <div v-if=""hideTab&&editType==\'visual\'"" class=""zm-nav-tabs-div"" >\
                                            <class-item-editor v-if=""hasMethods"" :items=""info.methods"" :script-type=""scriptType"" v-on:itemchanged=""itemChanged""  :method-type=""methodType""  itype=""method"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""  :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                                            <class-item-editor  v-if=""hasFields"" :items=""info.fields"" :script-type=""scriptType""   v-on:itemchanged=""itemChanged""  itype=""field"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""  :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                                            <class-item-editor v-if=""hasProps""  :items=""info.propertys"" :script-type=""scriptType""  v-on:itemchanged=""itemChanged""   itype=""property"" :pageType=""pageType"" :ext-data=""extData"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""  :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                        </div>\
                      <el-tabs v-if=""(!hideTab)&&editType==\'visual\'"" class=""zm-nav-tabs"" v-model=""activeTabName"">\
                            <el-tab-pane v-if=""hasMethods""  name=""id_methods"" label=""方法"">\
                                           <class-item-editor :items=""info.methods"" :script-type=""scriptType"" v-on:itemchanged=""itemChanged"" :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk"" :method-type=""methodType"" itype=""method"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey""></class-item-editor>\
                            </el-tab-pane>\
                     <el-tab-pane  v-if=""hasFields""  name=""id_fields"" label=""字段"">\
                                           <class-item-editor :items=""info.fields"" :script-type=""scriptType""   v-on:itemchanged=""itemChanged""  itype=""field"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey"" :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                             </el-tab-pane>\
                     <el-tab-pane  v-if=""hasProps""  name=""id_propertys"" label=""属性"">\
                                           <class-item-editor :items=""info.propertys"" :script-type=""scriptType""  v-on:itemchanged=""itemChanged""   itype=""property"" :pageType=""pageType"" :typekey=""typekey"" :subkey=""subkey"" :cuskey=""cuskey"" :cusopname=""cusopname"" :cusoptxt=""cusoptxt"" v-on:cusopclk=""itemcusopclk""></class-item-editor>\
                            </el-tab-pane>\
                        </el-tabs>\
                        <div  v-if=""editType==\'visual2\'"" class=""visual-bottom"">\
	     ");

            // This chunk is a regular string, not a verbatim one. Here \\' emits \' and \\\r\n
            // emits a backslash followed by a line break, so escapes copied from the verbatim
            // chunks would come out differently. Each factory call registers its outer editor as
            // "class-<type>-editor". The two calls, "js" then "script", register four global
            // components in all.
            WriteLiteral("                   <el-button class=\\'fkw_button\\' v-on:click=\\'visualToScript\\'>可视化转纯代码</el-button>\\\r\n                         </div>\\\r\n                        <script-editor v-if=\"editType==\\'script\\'&&scriptType==\\'script\\'\"  v-model=\"scriptEditStr\"  class=\"script-edit zm-form-script-control script-edit-big\"></script-editor>\\\r\n                        <js-editor   v-if=\"editType==\\'script\\'&&scriptType==\\'js\\'\"    v-model=\"scriptEditStr\"  class=\"script-edit zm-form-script-control script-edit-big\"></js-editor>\\\r\n                </div>\\\r\n        '\r\n         ,\r\n            components: {\r\n                classItemEditor: classItemEditor\r\n            }\r\n    };\r\n    Vue.component(\"class-\" + scriptType + \"-editor\", classScriptEditor);\r\n\r\n}\r\n\r\n createClassScriptEditor(\"js\");\r\n createClassScriptEditor(\"script\");\r\n\r\n    ");

            // Closes the script element and opens the style block that follows it in the same
            // output.
            WriteLiteral("</script>\r\n    <style type=\"text/css\">   \r\n        .clear-both{\r\n            clear:both;\r\n        }\r\n");

            // The class_design_dlg rules lay out a fixed, full-window white dialog at z-index
            // 2000, with a 50px top bar and a content area filling the rest. The param-* rules
            // style the parameter table that the member form renders. The chunk closes the style
            // element.
            WriteLiteral(@".class_design_dlg{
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
        padding-right:5px;
    }

    .param-body-tr{
        padding-top:5px;
    }
        </style>
");

        }
    }
}
