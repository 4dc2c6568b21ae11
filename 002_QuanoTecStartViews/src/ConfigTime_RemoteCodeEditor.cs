/*
 * Renders a two-pane code editor: a file tree on the left, loaded from the server for the
 * directory in ViewData rootp, and closable tabs on the right, each hosting a Monaco editor.
 * ExecuteAsync sets page metadata, registers a deferred Scripts section with styles, the Monaco
 * AMD loader and a ManageVue component, then writes the menu, tree and tab markup bound to that
 * component. Clicking a file node opens or activates a tab named from its path. Once Vue renders
 * the tab's div, an editor is created in it, with .css files fetched from the server and other
 * paths filled with built-in sample text.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Text.Json;
using System.Threading.Tasks;
namespace QuanoTec.StartViews 
{
    public class ConfigTime_RemoteCodeEditor:RazorViewBase<object>
    {
        /// <summary>
        /// Metadata and ViewData values are read first; the section defined next runs later and
        /// captures rootp and defaultp.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "远程代码编辑器";
    ViewData["MenuKey"] = "Category";
            Layout = "../Shared/_Manage.cshtml";
var _CultureTag_ = ViewData["CultureTag"];
// rootp and defaultp come from ViewData as strings; as gives null for a missing or non-string
// entry, and rootp is coalesced to an empty string where it is written.
var _rootp_ = ViewData["rootp"] as string;
var _defaultp_ = ViewData["defaultp"] as string;
// The callback is deferred: its output forms the Scripts section rather than appearing at this
// point in the body.
DefineSection("Scripts",async()=>{
// The styles switch layout by device class: under device_pc the tree (35%) and editor area (60%)
// sit in a row, and under device_mobi both take 90% in a column. The global require object is
// declared before loader.js, which is how the Monaco AMD loader picks up the path mapping for
// 'vs'. The nls and editor.main scripts follow, and the last script element is left open for the
// component written next.
await WriteAsync((@"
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
"));
// Vue data: treeDataFileDics starts as a three-level placeholder tree that mounted replaces when
// the server returns children, and defaultProps tells el-tree which keys hold children and labels.
// The rootp field that follows is what mounted and initSingleScript send back to SysResource.
await WriteAsync((@"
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
                    label: '二级 3-1',
                    children: [{
                      label: '三级 3-1-1'
                    }]
                  }, {
                    label: '二级 3-2',
                    children: [{
                      label: '三级 3-2-1'
                    }]
                  }]
                }],
                defaultProps: {
                  children: 'children',
                  label: 'label'
                },
                            rootp:"""));
// rootp is JavaScript-encoded between JavaScript double quotes, so it reaches the client as a
// string field of the Vue data.
await WriteAsync(System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(_rootp_ ?? ""));
// Closes the rootp string and opens defaultp, which is written with Write between the same
// JavaScript double quotes.
await WriteAsync((@""",
                             defaultp:"""));
Write(_defaultp_);
// The rest of data: editableTabsValue holds the active tab's name and must equal a tab's name
// field. The two starting tabs use the names filePathToName gives their paths, so
// public/index.html becomes public__index___html. tabIndex 2 is the counter that handleTabsEdit
// increments for added tabs, and activeMenuIndex preselects menu index 3.
await WriteAsync((@""",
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
                            return [`<!DOCTYPE html>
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
                            ,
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
                                ""private"": true,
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
                                let name = pathArr[i];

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
                  if (activeName === targetName) {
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
                                             that.initSingleScript(tab);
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
                                    if(tab.editor){ return; }
                                    //得到支持的语言
                                    var modesIds = monaco.languages.getLanguages().map(function (lang) { return lang.id }).sort();
                                    //创建编辑器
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
                                            tab.editor = editor;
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
                                               that.initEditScriptCore(tab,filePath,content,{content:content});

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
                    ,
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
                                    // for(var tab of editableTabs){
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
                                                                                 console.log(addtab);
                                                            if(that.editableTabs.some(function(t){ return t.name===addtab.name; })){
                                                                that.editableTabsValue=addtab.name;
                                                                return;
                                                            }
                                                            that.editableTabs.push(addtab);
                                                            that.editableTabsValue=addtab.name;
                                                            that.$nextTick(function(){
                                                                         that.initSingleScript(addtab);

                                                         });
                                
                                }
                                         if(e.label=='三级 1-1-1'){
                                                   console.log(""addtab"");
                                                    var addtab= {
                                                       title: 'config.json',
                                                       name: 'public__config___json',
                                                       path:""public/config.json"",
                                                       content: ''
                                                    }
                                                    if(that.editableTabs.some(function(t){ return t.name===addtab.name; })){
                                                        that.editableTabsValue=addtab.name;
                                                        return;
                                                    }
                                                    that.editableTabs.push(addtab);
                                                    that.editableTabsValue=addtab.name;
                                                    that.$nextTick(function(){
                                                                 that.initSingleScript(addtab);
                                                            
                                                 });
                       
                                         }
                            }
    
  }
});
"));
// Closes the script element left open at the end of the section's first write.
await WriteAsync((@"
    </script>
"));
});
// Body markup bound to the component: menu select calls handleMenuSelect, tree node clicks call
// treeFileDicsClick, and el-tabs is bound to editableTabsValue with its edit event going to
// handleTabsEdit. Each pane renders a div with id 'ideditor' + item.name, the id
// initEditScriptCore looks up, so an editor can be created only after its pane exists.
await WriteAsync((@"<el-row>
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
"));
        }
    }
}
