/*
 * Renders a remote code editor inside the _Manage layout, with a file tree on the left and Monaco
 * editors in closable tabs, all driven by a ManageVue component in the Scripts section. On mount,
 * the component asks SysResource getRemoteTreeAll for the tree under rootp and, after the first
 * render, builds an editor for each starting tab. Clicking a file node opens or selects a tab
 * named by filePathToName. Editor text comes from getRemoteDetailFile for .css paths and from
 * local templates for every other path.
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
    /// <summary>
    /// Ties the class to /Views/ConfigTime/RemoteCodeEditor.cshtml for view lookup.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/ConfigTime/RemoteCodeEditor.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_ConfigTime_RemoteCodeEditor : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
    #pragma warning disable 1998
    /// <summary>
    /// The body markup is written in order. The Scripts section is registered first, but it runs
    /// only when the layout renders it.
    /// </summary>
    public async override global::System.Threading.Tasks.Task ExecuteAsync()
    {
#nullable restore
#line (1,2)-(1,225) "/Views/ConfigTime/RemoteCodeEditor.cshtml"


    ViewData["Title"]="远程代码编辑器";
    ViewData["MenuKey"]="Category";
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"] as string;//获取语言版本
      // Both values come through `as`, so either is null if missing or of another type. A null
      // rootp becomes an empty string where it is encoded, and a null defaultp makes Write emit
      // nothing.
      string rootp = ViewData["rootp"] as string; 
       string defaultp = ViewData["defaultp"] as string; 
   
   
#line default
#line hidden
#nullable disable

#nullable restore
#line (18,8)-(533,2) "/Views/ConfigTime/RemoteCodeEditor.cshtml"
// Styles, the Monaco loader and the component all go into the Scripts section, so they land
// wherever the layout renders it.
DefineSection("Scripts", async() => {

#line default
#line hidden
#nullable disable
            // An ancestor class switches the layout: under device_pc the tree and editor sit side
            // by side at 35% and 60%, and under device_mobi they stack at 90%. The inline require
            // object must precede loader.js, because the Monaco AMD loader reads that global as
            // its configuration and resolves the vs path from it. treeDataFileDics starts as a
            // placeholder tree.
            WriteLiteral(@"
    <style type=""text/css"">
        .remote-code-content{
            display:flex;
        }
        .device_pc  .remote-code-content {
           flex-direction:row;
        }

        .device_mobi .remote-code-content {
            flex-direction: column;
        }
        .remote-code-left{
            border: #ADC6D9 1px solid;
        }
        .device_pc .remote-code-left {
            width:35%;
        }
        .device_mobi .remote-code-left {
            width:90%;
        }

        .device_pc .remote-code-main{
            width: 60%;
        }
        .device_mobi .remote-code-main {
            width: 90%;
        }

        .monacoeditor {
            min-height: 460px;
            border-radius: 4px;
            border: 1px solid #DCDFE6;
        }

        .monacoeditorwrap{
            height: 500px;
        }
    </style>
    <script>
        var require = { paths: { 'vs': '../monaco_editor/min/vs' } };
    </script>
    <script src=""../monaco_editor/min/vs/loader.js""></script>
    <script src=""../monaco_editor/min/vs/editor/editor.main.nls.js""></script>
    <script src=""../monaco_editor/min/vs/editor/editor.main.js""></script>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
                treeDataFileDics: [{
                  label: '一级 1',
                  children: [{
                    label: '二级 1-1',
                    children: [{
                      label: '三级 1-1-1'
                    }]
                  }]
                }, {
                  label: '一级 2',
                  children: [{
                    label: '二级 2-1',
                    children: [{
                      label: '三级 2-1-1'
                    }]
                  }, {
                    label: '二级 2-2',
                    children: [{
                      label: '三级 2-2-1'
                    }]
                  }]
                }, {
                  label: '一级 3',
                  children: [{
");
            // defaultProps tells el-tree to read child nodes from children and node text from
            // label, which suits both the placeholder and the server tree.
            WriteLiteral("                    label: \'二级 3-1\',\r\n                    children: [{\r\n                      label: \'三级 3-1-1\'\r\n                    }]\r\n                  }, {\r\n                    label: \'二级 3-2\',\r\n                    children: [{\r\n                      label: \'三级 3-2-1\'\r\n                    }]\r\n                  }]\r\n                }],\r\n                defaultProps: {\r\n                  children: \'children\',\r\n                  label: \'label\'\r\n                },\r\n                            rootp:\"");
#nullable restore
#line (155,38)-(155,44) "/Views/ConfigTime/RemoteCodeEditor.cshtml"
// rootp is JavaScript-encoded before landing inside its JavaScript string; defaultp is HTML-encoded by Write.
Write(Html.Raw(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(rootp ?? "")));

#line default
#line hidden
#nullable disable
            WriteLiteral("\",\r\n                             defaultp:\"");
#nullable restore
#line (156,37)-(156,46) "/Views/ConfigTime/RemoteCodeEditor.cshtml"
Write(defaultp);

#line default
#line hidden
#nullable disable
            // activeMenuIndex '3' is the menu's default-active item, which the markup disables.
            // The starting tab names follow filePathToName ('index.js' gives 'index___js'), and
            // editableTabsValue selects the first tab. tabIndex starts at 2, the number of
            // starting tabs. mounted defers initAllScript with $nextTick so that the ideditor divs
            // exist. The placeholder stays unless the tree reply carries a non-empty children
            // array, which then replaces the whole tree.
            WriteLiteral(@""",
                             activeMenuIndex:""3"",
                        editableTabsValue: 'index___js',
                editableTabs: [{
                  title: 'index.js',
                  path:""index.js"",
                  name: 'index___js',
                  content: 'Tab 1 content'
                }, {
                  title: 'index.html',
                  name: 'public__index___html',
                  path:""public/index.html"",
                  content: 'Tab 2 content'
                }],
                tabIndex: 2,
                             tst:1
    }

  },


						mounted(){

                                       var that=this;

                           that.$nextTick(function(){
                                                                                 that.initAllScript();

                                                         });


                                   zmutil.getJson(""SysResource"", ""getRemoteTreeAll"", { rootp:that.rootp },  function (obj) {
                        console.log(obj);
                                if(obj.children&&obj.children.length>0){
                                     that.treeDataFileDics=obj.children;
                                }
                    });

						}
						,
				



		methods: {
                  getFileContent:function(filePath) {
                                 var that=this;
                        if (filePath.endsWith('.html')) {
");
            // getFileContent returns pieces that initSingleScript joins with no separator. The
            // checks run in the order .html, .json, .js. Any other path gets two pieces from the
            // path itself, so 'notes.txt' yields 'notes.txt-leftnotes.txt-right'.
            WriteLiteral(@"                            return [`<!DOCTYPE html>
                            <html lang="""">
                              <head>
                                <meta charset=""utf-8"">
                                <meta http-equiv=""X-UA-Compatible"" content=""IE=edge"">
                                <meta name=""viewport"" content=""width=device-width,initial-scale=1.0"">
                                <link rel=""icon"" href=""<%= BASE_URL %>favicon.ico"">
                                <title><%= htmlWebpackPlugin.options.title %></title>
                              </head>
                              <body>
                                <noscript>
                                  <strong>We're sorry but <%= htmlWebpackPlugin.options.title %> doesn't work properly without JavaScript enabled. Please enable it to continue.</strong>
                                </noscript>
                                <div id=""app""></div>
                                <!-- built files will be auto injected -->
                            `
                            ,
                            '</'
                   ");
            // Once joined, '</', 'body' and '>' form a closing body tag, and the last template
            // string adds the closing html tag.
            WriteLiteral(@"         ,
                                    'body'
                                    ,

                                          '>'
                            , 
                            
                            `
                            </html>
                            `
                        ];
                        }
                        if (filePath.endsWith('.json')) {
                            return [`{
                                ""name"": ""${filePath}"",
                                ""version"": ""0.1.0"",
                                ""private"": true,
                                ""scripts"": {
                                    ""serve"": ""vue-cli-service serve"",
                                    ""build"": ""vue-cli-service build"",
                                    ""lint"": ""vue-cli-service lint""
                                },
                                ""dependencies"": {
                                    ""core-js"": ""^3.6.5"",
                                    ""vue"": ""^2.6.11""
                                },
                                }`, `{
                                ""name"": ""monaco-with-tree"",
                                ""version"": ""0.1.0"",
        ");
            // For .json paths the two templates are joined back to back, so the editor shows two
            // JSON-like blocks, and the first one names the file path.
            WriteLiteral(@"                        ""private"": true,
                                ""scripts"": {
                                    ""dev"": ""vue-cli-service serve"",
                                    ""build"": ""vue-cli-service build"",
                                    ""lint"": ""vue-cli-service lint""
                                },
                                ""dependencies"": {
                                    ""core-js"": ""^3.6.5"",
                                    ""monaco-editor"": ""^0.30.1"",
                                    ""nice-monaco-tree"": ""^1.0.3"",
                                    ""vue"": ""^2.6.11"",
                                    ""vue-splitpane"": ""^1.0.6"",
                                    ""vue-tabs-chrome"": ""^0.10.0""
                                },
                                }`];
                        }
                        if (filePath.endsWith('.js')) {
                            return [`let current = '${filePath}';

                            for(let i = 0; i < pathLen; i++){
     ");
            // The .js templates are plain text for the editor and are never run. In
            // handleTabsEdit, 'add' pre-increments tabIndex and names the new tab with it, so the
            // first added tab is '3', and then selects that tab.
            WriteLiteral(@"                           let name = pathArr[i];

                                let index = i;`, `let current = '${filePath}';
                                let keyPrefix = root;
                            for(let i = 0; i < pathLen; i++){
                                let name = pathArr[i];
                                keyPrefix = 1234;
                                let index = i;`]
                        }
                        return [`${filePath}-left`, `${filePath}-right`];
                },
              handleTabsEdit(targetName, action) {
                             var that=this;
                if (action === 'add') {
                  let newTabName = ++this.tabIndex + '';
                  this.editableTabs.push({
                    title: 'New Tab',
                    name: newTabName,
                    content: 'New Tab content'
                  });
                  this.editableTabsValue = newTabName;
                }
                if (action === 'remove') {
                  let tabs = this.editableTabs;
                  let activeName = this.editableTabsValue;
                  if (act");
            // Closing the active tab selects the tab after it, or the one before it if it was
            // last: with tabs A, B, C, closing active B selects C, and closing active C selects B.
            // Closing an inactive tab keeps the current selection. initAllScript builds an editor
            // for every tab and does nothing when the list is empty.
            WriteLiteral(@"iveName === targetName) {
                    tabs.forEach((tab, index) => {
                      if (tab.name === targetName) {
                        let nextTab = tabs[index + 1] || tabs[index - 1];
                        if (nextTab) {
                          activeName = nextTab.name;
                        }
                      }
                    });
                  }

                  this.editableTabsValue = activeName;
                  this.editableTabs = tabs.filter(tab => tab.name !== targetName);
                }
              },
                         initAllScript:function(){
                                        var that=this;
                                  var editableTabs=that.editableTabs;
                                                  if(editableTabs&&editableTabs.length>0)
                                                  {
                                         for(var tab of editableTabs){
                                             that.");
            // The host div is found by 'ideditor' plus the tab name, matching the pane markup. The
            // language comes from the text after the last dot, lowercased, so 'public/index.html'
            // gives 'html'. An unmapped extension such as css falls back to javascript. So does a
            // path with no dot, where lastIndexOf returns -1 and slice(0) keeps the whole path.
            WriteLiteral(@"initSingleScript(tab);
                                         }
                                                  }
                         },
                          initEditScriptCore:function(tab,filePath,content,finfo){
                                            var id='ideditor'+tab.name;
                                      var dom=document.getElementById(id);
                              const modeMap = {
                                    js: 'javascript',
                                    json: 'json',
                                    html: 'html',
                                    md: 'markdown',
                                };
                                const ext = filePath.slice(filePath.lastIndexOf('.') + 1);
                                const language = modeMap[ext.toLowerCase()] || 'javascript';
                                        console.log(language);
                                require(['vs/editor/editor.main'], function () {
              ");
            // The editor module loads asynchronously, so the editor is built inside this callback.
            // Any editor already on the tab is disposed first, which lets initAllScript run again
            // over the same tabs. automaticLayout makes Monaco re-measure its container when it
            // resizes.
            WriteLiteral(@"                      //得到支持的语言
                                    var modesIds = monaco.languages.getLanguages().map(function (lang) { return lang.id }).sort();
                                    //创建编辑器
                                    if(tab.editor){ tab.editor.dispose(); }
                                            var editor = monaco.editor.create(dom, {
                                        //内容
                                         value:content,
                                        //语言
                                                language:language,
                                        //自适应调整
                                        automaticLayout: true,
                                        //主题，三款：vs、vs-dark、hc-black
                                        theme: 'vs',
                                        //代码略缩图
                                        minimap: {
                                            enabled: false
                                        }
                                    });
                              ");
            // tab.editor exists only after this callback runs, and getSaveValue depends on it.
            // Each content change passes the whole text to valuechange. initSingleScript fetches
            // .css files from getRemoteDetailFile, using rootp and the path as id, and uses the
            // reply's content. Every other path gets its text from getFileContent with no request.
            WriteLiteral(@"              tab.editor = editor;
                                    //内容改变事件
                                    editor.onDidChangeModelContent(function(e){
                                        console.log(e);
                                                var content = tab.editor.getValue();
                                        that.valuechange(content);
                                    });
                                });

                                            },

               initSingleScript:function(tab){
                              var that=this;
                              var filePath=tab.path;
                                         if (filePath.endsWith('.css')) {
                          zmutil.getJson(""SysResource"", ""getRemoteDetailFile"", { rootp:that.rootp, id:filePath}, function (rnobj) {
                             console.log(rnobj);
                             that.initEditScriptCore(tab,filePath,rnobj.content,rnobj);
                        });
                                         }
                                         else{
                                                  var content=that.getFileContent(filePath).join("""");
                            ");
            // valuechange stores the latest text in curValue and emits 'changed' with the text
            // under value, currentTarget.value and detail.value, so a listener can read any of
            // these shapes.
            WriteLiteral(@"                   that.initEditScriptCore(tab,filePath,content,{content:content});

                                         }
                            
                           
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
                        that.$emit('changed', e);
                    }
                ");
            // filePathToName turns each slash into two underscores and each dot into three:
            // 'public/index.html' becomes 'public__index.html' and then 'public__index___html'.
            // The code splits on '.' because new RegExp('.', 'g') matches every character and
            // would replace the whole path.
            WriteLiteral(@"     ,
                    getSaveValue:function(tab){
                        var that = this;
                                var content = tab.editor.getValue();
                        return content;
                    },
                    filePathToName:function(path){
                         var that=this;
                         var newPath= path.replace(new RegExp(""/"", ""g""), ""__"");

                         newPath = newPath.split(""."").join( ""___"");
                         //这样替换会有问题
                        // newPath= newPath.replace(new RegExp(""."", ""g""), ""___"");
                                return newPath;
                    },
                    handleMenuSelect:function(e){
                    var that=this;
                        console.log(e);
                        
                        if(e==1){
                                    that.initAllScript();
                                    // var editableTabs=that.editableTabs;
                            ");
            // el-menu passes the index as a string, and e==1 compares loosely, so selecting "1"
            // calls initAllScript again, which disposes each open tab's editor and creates it anew.
            // treeFileDicsClick opens a tab only for nodes whose type is "file", using the node id
            // as the path. A tab already open is only selected; a new one is pushed and selected first,
            // and initSingleScript waits for $nextTick so that the new pane exists.
            WriteLiteral(@"        // for(var tab of editableTabs){
                                    //     that.initSingleScript(tab);
                                    // }
                        
                        }
                    },
                     treeFileDicsClick:function(e){
                                  var that=this;
                                console.log(e);
                                if(e.type==""file""){
                                        console.log(""file"");
                                                    var addtab= {
                                                               title:e.label,
                                                               name:that.filePathToName(e.id),
                                                               path:e.id,
                                                               content: ''
                                                            }
                                                                    ");
            // opened is computed before the push, so the $nextTick callback builds an editor only
            // for a tab that was just added. Reselecting an open tab keeps its editor and any
            // edits in it.
            WriteLiteral(@"             console.log(addtab);
                                                            var opened=that.editableTabs.some(function(t){ return t.name==addtab.name; });
                                                            if(!opened){ that.editableTabs.push(addtab); }
                                                            that.editableTabsValue=addtab.name;
                                                            that.$nextTick(function(){
                                                                         if(!opened){ that.initSingleScript(addtab); }

                                                         });
                                
                                }
                                         if(e.label=='三级 1-1-1'){
                                                   console.log(""addtab"");
                                                    var addtab= {
                                                       title: 'config.json',
                                                       name: 'public__config___json',
                                                       path:""public/config.json"",
                ");
            // This branch keys on the first placeholder leaf's label and runs apart from the
            // file-type check above. It opens public/config.json by the same open-or-select steps.
            WriteLiteral(@"                                       content: ''
                                                    }
                                                    var opened=that.editableTabs.some(function(t){ return t.name==addtab.name; });
                                                    if(!opened){ that.editableTabs.push(addtab); }
                                                    that.editableTabsValue=addtab.name;
                                                    that.$nextTick(function(){
                                                                 if(!opened){ that.initSingleScript(addtab); }
                                                            
                                                 });
                       
                                         }
                            }
    
  }
});

    </script>
");
        }
        );
        // el-menu select calls handleMenuSelect, el-tree node clicks call treeFileDicsClick, and
        // el-tabs keeps the selected pane in editableTabsValue and sends tab closes to
        // handleTabsEdit. Each pane holds the div with id 'ideditor' plus the tab name, and
        // initEditScriptCore mounts that tab's editor there.
        WriteLiteral(@"<el-row>
  <el-col :span=""24"">
        <el-menu :default-active=""activeMenuIndex"" class=""el-menu-demo"" mode=""horizontal"" v-on:select =""handleMenuSelect"">
            <el-menu-item index=""1"">处理中心</el-menu-item>
            <el-submenu index=""2"">
                <template slot=""title"">我的工作台</template>
                <el-menu-item index=""2-1"">选项1</el-menu-item>
                <el-menu-item index=""2-2"">选项2</el-menu-item>
                <el-menu-item index=""2-3"">选项3</el-menu-item>
                <el-submenu index=""2-4"">
                    <template slot=""title"">选项4</template>
                    <el-menu-item index=""2-4-1"">选项1</el-menu-item>
                    <el-menu-item index=""2-4-2"">选项2</el-menu-item>
                    <el-menu-item index=""2-4-3"">选项3</el-menu-item>
                </el-submenu>
            </el-submenu>
            <el-menu-item index=""3"" disabled>消息中心</el-menu-item>
            <el-menu-item index=""4""><a href=""https://www.ele.me"" target=""_blank"">订单管理</a></el-menu-item>
        </el-menu>
  </el-col>
</el-row>
<div class=""row wrapper wrapper-content remote-code-content"">
    <div class=""remote-code-left"">
        <el-tree :data=""treeDataFileDics"" :props=""defaultProps"" v-on:node-click=""treeFileDicsClick""></el-tree>
    </div>
    <div class=""ibox-content form-horizontal remote-code-main"">
        <el-tabs v-model=""editableTabsValue"" closable  type=""card"" v-on:edit=""handleTabsEdit"">
            <el-tab-pane :key=""item.name""
                         v-for=""(item, index) in editableTabs""
                         :label=""item.title""
                         :name=""item.name"">
                <div class='monacoeditorwrap'>
                    <div class='monacoeditor' :id=""'ideditor'+item.name"" :ref=""'monacoeditor'+item.name""></div>
                </div>
            </el-tab-pane>
        </el-tabs>
    </div>
    
  </div>
");
    }
    #pragma warning restore 1998
    /// <summary>
    /// The view activator sets these properties before ExecuteAsync runs. Html supplies the Raw
    /// wrapper used for rootp, which keeps Write from HTML-encoding the already JavaScript-encoded
    /// text.
    /// </summary>
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
    [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
    public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
