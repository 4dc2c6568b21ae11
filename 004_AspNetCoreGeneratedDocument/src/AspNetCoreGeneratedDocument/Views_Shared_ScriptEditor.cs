/*
 * Writes, with no layout, markup that loads the Monaco editor from /monaco_editor/min/vs and
 * registers six Vue components that wrap it, one each for css, javascript, html, json, java (as
 * script-editor) and php. Each component creates its editor once the AMD loader delivers
 * editor.main. It keeps the value prop and the editor text in step and reports edits through input
 * and changed events. The first html editor on the page also registers a hover provider fed by a
 * server call. The first java editor, after a delay, registers completion and hover providers
 * built from a class-and-function catalogue.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;

    // Bound to /Views/Shared/ScriptEditor.cshtml by the identifier above. The emitted
    // createScriptEditor(name, languageName) registers a global Vue component under name, and each
    // instance copies the captured languageName into its language. On mount the component keeps
    // its $refs.monacoeditor element in doms and calls initEditor, which later stores the editor
    // as doms.editor. Each content change reads the full text and passes it to valuechange, which
    // sets curValue before emitting. When the parent sends that same text back, the value watcher
    // returns early instead of calling setValue. getSaveValue reads the editor text directly.
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ScriptEditor.cshtml")]
    #nullable restore
    internal sealed class Views_Shared_ScriptEditor : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    #nullable disable
    {
        #pragma warning disable 1998
        /// <summary>
        /// Produces the page's only output and awaits nothing. Monaco providers apply to a whole
        /// language rather than to one editor, so zmhtmlInit and zmscriptInit are set before the
        /// catalogue is fetched; later editors of the same language do not register again. For
        /// html, zmutil.getJson calls CodeTask getAllModelFuns, and hovering a word equal to an
        /// entry's key shows that key in bold with its note. For java, a 3000 ms timer uses the
        /// parent window's getAllClassAndFunctionData when it exists, else the local one.
        /// Completion after a dot lists the functions of the class, or of the variable's class,
        /// named before the dot. Otherwise it lists classes whose names start with the typed
        /// prefix, and an empty prefix lists every class.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // With a null Layout the output is a bare fragment. The global require object must be
            // defined before loader.js so the AMD loader takes it as configuration, mapping the vs
            // prefix to /monaco_editor/min/vs; the nls and editor.main scripts follow in that
            // order. In the style block, editor boxes have a 300px minimum height. Inside an
            // element carrying script-edit-big or script-edit-small, that minimum becomes 600px or
            // 100px.
            Layout = null;

            #line 2 "/Views/Shared/ScriptEditor.cshtml"
  
    // The as cast yields null, rather than throwing, when ViewData has no CultureTag entry or
    // holds a non-string value under it.
    string CultureTag = ViewData["CultureTag"] as string;

#line default
#line hidden

WriteLiteral(@"    <link href=""/monaco_editor/min/vs/editor/editor.main.css"" rel=""stylesheet"" />
    <script type=""text/javascript"">
        var require = { paths: { 'vs': '/monaco_editor/min/vs' } };
    </script>
    <script type=""text/javascript"" src=""/monaco_editor/min/vs/loader.js""></script>
    <script type=""text/javascript"" src=""/monaco_editor/min/vs/editor/editor.main.nls.js""></script>
    <script type=""text/javascript"" src=""/monaco_editor/min/vs/editor/editor.main.js""></script>

    <script type=""text/javascript"">
     
var zmscriptInit = false;
var zmhtmlInit = false;
        function createScriptEditor(name,languageName)
        {
    var monacotpl= ""<div class='monacoeditorwrap'>"";
    monacotpl=monacotpl+""<div  class='monacoeditor' :class='eclass'  ref='monacoeditor' ></div>"";
    monacotpl = monacotpl + ""</div>""
    var monacoeditor = {
        /**
       * 组件的属性列表
       */
        props: {
            value: {
                type: String,
                value: """"
            },
            eclass: {
                type: String,
                value: """"
            }
        },
        data: function () {
            return {
                dom: {},
                language:languageName,
                curValue: '',//内容变化的时候防止一直更新 相同时不在做更新
            }
        },
        mounted: function () {
            var that = this;
            var doms = {
                ""monacoeditor"": that.$refs.monacoeditor
            };
            that.doms = doms;


            that.initEditor();
        },
        /**
         * 组件的方法列表
         */
        methods: {
            initEditor: function () {
                var that = this;
                require(['vs/editor/editor.main'], function () {
                    //得到支持的语言
                    var modesIds = monaco.languages.getLanguages().map(function (lang) { return lang.id }).sort();
                    //创建编辑器
                    var editor = monaco.editor.create(that.doms.monacoeditor, {
                        //内容
                        value:that.value,
                        //语言
                        language:that.language,
                        //自适应调整
                        automaticLayout: true,
                        //主题，三款：vs、vs-dark、hc-black
                        theme: 'vs',
                        //代码略缩图
                        minimap: {
                            enabled: false
                        }
                    });
                    that.doms.editor = editor;
                    //内容改变事件
                    editor.onDidChangeModelContent(function(e){
                        console.log(e);
                        var content = that.doms.editor.getValue();
                        that.valuechange(content);
                    });
                    if ((!zmhtmlInit) && languageName == ""html"") {//html
                        zmhtmlInit = true;
                           zmutil.getJson(""CodeTask"", ""getAllModelFuns"", {}, function(classFuns) {

                            console.log(classFuns);


                            var findClassByName = function(name) {

                                for (var item of classFuns) {
                                    if (item.key == name) {
                                        return item;
                                    }
                                }
                                return null;
                            };

                           monaco.languages.registerHoverProvider(languageName, {
                                provideHover: function(model, position, tocken) {
                                    console.log(model);
                                    console.log(position);
                                    console.log(tocken);
                                    var word = model.getWordAtPosition(position);
                                    console.log(word);
                                    if (word && word.word) {
                                        var cls=findClassByName(word.word)
                                        if (cls&&cls.key) {
                                            var contents = [
                                                {
                                                    value: '**' + cls.key + '**', // 显示的提示内容
                                                },
                                                {
                                                    value: cls.note, // 显示的提示内容
                                                }
                                            ];
                                            return {
                                                contents: contents
                                            };
                                        }
                                
                                    }

                                },
                            });


                          }); 
                    }
                    if ((!zmscriptInit)&&languageName == ""java"") {//zmscript
                        zmscriptInit = true;
                    
                        setTimeout(function() { 
                        

                            var getfun = zmutil.getAllClassAndFunctionData;
                            if (window.parent && window.parent.zmutil && window.parent.zmutil.getAllClassAndFunctionData) { 
                                getfun = window.parent.zmutil.getAllClassAndFunctionData;
                            }
                       getfun(function (alldata) {

                            var classFuns = alldata.clsList;
                            console.log(classFuns);


                            var findClassByName = function(name) {

                                for (var item of classFuns) {
                                    if (item.name == name) {
                                        return item;
                                    }
                                }
                                return null;
                            };

                            var findFunByName = function(classItem, name) {
                                for (var item of classItem.funs) {
                                    if (item.name == name) {
                                        return item;
                                    }
                                }
                                return null;
                            }

                            var likeClassName = function(name, callback) {

                                for (var item of classFuns) {
                                    if (item.name.indexOf(name) == 0) {
                                        callback(item);
                                    }
                                }
                            };
                            //查找变量定义 变量是什么类型
                            var findClassItem = function(model, slineNumber, word) {
                                var lineNumber = slineNumber;
                                var searchTxt = "" "" + word;
                                while (lineNumber > 0) {
                                    var lineContent = model.getLineContent(lineNumber);
                                    var index = lineContent.indexOf(searchTxt);
                                    if (index > 1) {
                                        var pre = lineContent.substr(0, index).trim();
                                        console.log(pre);
                                        var dhindex = pre.lastIndexOf("","");
                                        if (dhindex > -1) {
                                            pre = pre.substr(dhindex + 1).trim();
                                            console.log("","" + pre);
                                        }

                                        var zkhindex = pre.lastIndexOf(""("");
                                        if (zkhindex > -1) {
                                            pre = pre.substr(zkhindex + 1).trim();
                                            console.log(""("" + pre);
                                        }

                                        var item = findClassByName(pre);
                                        if (item) {
                                            return item;
                                        }
                                    }
                                    lineNumber = lineNumber - 1;
                                }
                                return null;
                            };

                            monaco.languages.registerCompletionItemProvider(languageName, {
                                triggerCharacters: ['.'],
                                provideCompletionItems: function(model, position, context, tocken) {
                                    console.log(model);
                                    console.log(position);
                                    console.log(context);
                                    console.log(tocken);
                                    var wordInfo = model.getWordUntilPosition(position);
                                    console.log(""wordInfo"");
                                    console.log(wordInfo);
                                    if (context && context.triggerCharacter == ""."") {

                                        var wordpre = model.getWordUntilPosition({
                                            lineNumber: position.lineNumber,
                                            column: position.column - 1
                                        });

                                        if (wordpre && wordpre.word) {

                                            var classItem = findClassByName(wordpre.word);
                                            if (!classItem) {
                                                classItem = findClassItem(model, position.lineNumber, wordpre.word);
                                            }
                                            if (classItem) {

                                                var suggestions = [];
                                                classItem.funs.forEach(function(item) {
                                                    suggestions.push({
                                                        label: item.name, // 显示的提示内容
                                                        kind: monaco.languages.CompletionItemKind.Function,
                                                        insertText: item.name, // 选择后粘贴到编辑器中的文字
                                                        detail: item.type // 提示内容后的说明
                                                    });
                                                });
                                                return {
                                                    suggestions: suggestions

                                                };
                                            }
                                        }
                                    }
                                    else {
                                        var suggestions = [];
                                        likeClassName(wordInfo.word, function(item) {
                                            suggestions.push({
                                                label: item.name, // 显示的提示内容
                                                kind: monaco.languages.CompletionItemKind.Class,
                                                insertText: item.name, // 选择后粘贴到编辑器中的文字
                                                detail: item.type // 提示内容后的说明
                                            });
                                        });
                                        return {
                                            suggestions: suggestions

                                        };
                                    }
                                },
                            });



                            monaco.languages.registerHoverProvider(languageName, {
                                provideHover: function(model, position, tocken) {
                                    console.log(model);
                                    console.log(position);
                                    console.log(tocken);

                                    var word = model.getWordAtPosition(position);
                                    console.log(word);
                                    if (word && word.word) {

                                        var item = findClassByName(word.word);
                                        if (item) {

                                            var dispName = item.name;
                                            if (item.package) { 
                                                dispName = ""("" + item.package + "")"" + dispName;
                                            }
                                            var contents = [
                                                {
                                                    value: '**' + dispName + '**', // 显示的提示内容
                                                },
                                                {
                                                    value: item.type, // 显示的提示内容
                                                }
                                            ];
                                            if (item.note) { 
                                                contents.push({
                                                    value: item.note
                                                });
                                            }

                                            if (item.sample) { 
                                                 contents.push({
                                                    value:""示例：""
                                                });
                                                contents.push({
                                                    value: item.sample
                                                });
                                            }

                                            return {
                                                contents: contents
                                            };
                                        }
                                        else {

                                            var lineContent = model.getLineContent(position.lineNumber);
                                            var startColumn = word.startColumn;
                                            var endColumn = word.endColumn;
                                            var pre = """";
                                            var next = """";
                                            if (startColumn > 1) {
                                                pre = lineContent.substr(startColumn - 2, 1);
                                            }
                                            if (endColumn < (lineContent.length)) {
                                                next = lineContent.substr(endColumn - 1, 1);
                                            }
                                            console.log(""pre:"" + pre);
                                            console.log(""next:"" + next);
                                            if (pre != ""\"""" && next != ""\"""") {

                                                if (pre == ""."") {

                                                    if (startColumn > 4) {

                                                        var wordpre = model.getWordAtPosition({
                                                            lineNumber: position.lineNumber,
                                                            column: startColumn - 3
                                                        });
                                                        if (wordpre && wordpre.word) {

                                                            var classItem = findClassByName(wordpre.word);
                                                            if (!classItem) {
                                                                classItem = findClassItem(model, position.lineNumber, wordpre.word);
                                                            }
                                                            if (classItem) {
                                                                //alert(classItem.name);
                                                                var fun = findFunByName(classItem, word.word);
                                                                if (fun) {

                                            var dispName ="""";
                                            if (fun.returnPackage) { 
                                                dispName = """" + fun.returnPackage + ""."";
                                            }
                                            if (fun.returnType) { 
                                                dispName = """" + fun.returnType + "" "";
                                            }
                                                                    dispName = dispName +classItem.name+"".""+ fun.name;
                                                                    dispName = dispName + ""("";
                                                                    var params = fun.params;
                                                                    if (params && params.length > 0) 
                                                                    { 
                                                                        var ary = [];
                                                                        for (var p of params) { 
                                                                        ary.push(""""+p.paramType+"" ""+p.name);
                                                                        }
                                                                        dispName = dispName +ary.join(',');
                                                                    }
                                                                    dispName = dispName + "")"";

                                            var contents = [
                                                {
                                                   value: '**' + dispName+ '**', // 显示的提示内容
                                                },
                                                {
                                                   value: ""方法 ""+classItem.name+"".""+fun.name, // 显示的提示内容
                                                }
                                            ];

                                               if (fun.note) { 
                                                    contents.push({
                                                    value: fun.note
                                                });
                                            }
                                                                    if (params && params.length > 0) { 
                                                                   
                                                                       contents.push({
                                                                            value:""参数：""
                                                                        });
                                                                         for (var p of params) { 

                                                                             var pv = """" + p.paramType + "" "" + p.name;
                                                                             if (p.typePackage) { 
                                                                                 pv = p.typePackage + ""."" + pv;
                                                                             }
                                                                             if (p.note) { 
                                                                                 pv = pv+ "" "" + p.note;
                                                                             }
                                                                             contents.push({
                                                                             value: pv
                                                                        });
               
                                                                        }
                                                
                                                                    }
                                         

                                                                    if (fun.returnType && fun.returnType != ""void"") {

                                                                             var pv = """" + fun.returnType + "" "";
                                                                             if (fun.returnPackage) { 
                                                                                 pv = fun.returnPackage + ""."" + pv;
                                                                             }
                                                                             if (fun.returnNote) { 
                                                                                 pv = pv+ "" "" + fun.returnNote;
                                                                             }

                                                                                    contents.push({
                                                    value:""返回值：""+pv
                                                });
                                                                    }
                                                                    else { 
                                                                         contents.push({
                                                    value:""返回值：无""
                                                });
                                                                    }

                                            if (fun.sample) { 
                                                 contents.push({
                                                    value:""示例：""
                                                });
                                                contents.push({
                                                    value: fun.sample
                                                });
                                            }

                                            return {
                                                contents: contents
                                            };
                                                                }
                                                            }

                                                        }

                                                    }
                                                }
                                                else { //可能是变量

                                                    var classItem = findClassItem(model, position.lineNumber, word.word);
                                                    if (classItem) {
                                                        return {
                                                            contents: [
                                                                {
                                                                    value: '**' + classItem.name + '**', // 显示的提示内容
                                                                },
                                                                {
                                                                    value: ""变量"", // 显示的提示内容
                                                                }
                                                            ]
                                                        };
                                                    }
                                                }



                                            }
                                        }
                                    }

                                },
                            });

                        });


                          },3000);

                    }
                }); 
            },

            valuechange: function (newVal) {
                var that = this;
                var e = {
                    value:newVal,
                    currentTarget: {
                        value: newVal
                    },
                    detail: {
                        value: newVal
                    }
                }
                that.curValue = newVal;


              that.$emit('input',newVal);


                that.$emit('changed', e);
            }
            ,
            getSaveValue:function(){
                var that = this;
                var content = that.doms.editor.getValue();
                return content;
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
                    that.doms.editor.setValue(newVal);
                }
            }
        },
        template: monacotpl
    };
    Vue.component(name, monacoeditor);
    }

    createScriptEditor(""css-editor"",""css"");
 createScriptEditor(""js-editor"",""javascript"");
 createScriptEditor(""html-editor"",""html"");
 createScriptEditor(""json-editor"",""json"");
 createScriptEditor(""script-editor"",""java"");
  createScriptEditor(""php-editor"", ""php"");
    </script>
    <style type=""text/css"">
        .monacoeditor{
            min-height:300px;
            border-radius: 4px;
             border: 1px solid #DCDFE6;
        }
        .script-edit-big .monacoeditor{
            min-height:600px;
        }

    .script-edit-small .monacoeditor {
        min-height: 100px;
    }
        </style>
");
        }
        #pragma warning restore 1998

        #nullable restore
        /// <summary>
        /// Assigned by the Razor page activator through dependency injection before ExecuteAsync
        /// runs, as are the four injected helpers below. The default! initializer only quiets
        /// nullable warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected helper for building URLs from routes and content paths; its private setter
        /// leaves assignment to the activator.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected helper for rendering view components by name or type from within the page.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected helper that serializes objects to JSON for embedding in markup or script
        /// blocks.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        #nullable disable

        #nullable restore
        /// <summary>
        /// Injected HTML helper typed to dynamic, matching the page's RazorPage&lt;dynamic&gt;
        /// base.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
