/*
 * Renders a popup dialog, hosted in a frame of a parent window, where the user picks what a link
 * points to: an in-site page from one of three server-supplied lists, a custom URL, a script
 * event, or a phone/info function. The server side only reads ViewData values and splices them
 * into a JavaScript pageData object; everything else runs in the browser. pageData is seeded from
 * those values and from window.parent._linkFunParams, then becomes the data object of a Vue app
 * that binds the form. Saving builds a result object and hands it to
 * window.parent.frameReturnData; the parent triggers this through saveIsOk or customIsOk, and the
 * page announces itself through frameReady once the document is ready.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Web;
#nullable enable
namespace QuanoTec.StartViews
{
    /// <summary>
    /// View without a model; every input arrives through ViewData.
    /// </summary>
    public class mng_linkProperty : RazorViewBase<object?>
    {
        /// <summary>
        /// Output is split between the Scripts section, which defines pageData and the monacoeditor
        /// component, and the body, whose script creates the Vue app over that same pageData object
        /// and registers the window hooks.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {

WriteLiteral("\r\n");

      
Layout = "../Shared/_DesignManageLayout.cshtml";

dynamic cultureTag = ViewData["CultureTag"];

// Each int here is an unboxing cast, so the matching ViewData entry must hold a boxed int; a
// missing (null) entry throws NullReferenceException and a value of another type throws
// InvalidCastException.
int popupID=(int)ViewData["popupID"];
// disablescript, disablefun and disableurl each show their radio option (Script, Function, URL)
// only when 0; any other value hides it.
int disablescript=(int)ViewData["disablescript"];
// 1 turns the page field into a free-text autocomplete and changes how curSelectPage resolves the
// page; any other value keeps a plain dropdown.
int inputpage = (int)ViewData["inputpage"];
int disablefun = (int)ViewData["disablefun"];
int disableurl=(int)ViewData["disableurl"];
dynamic NavListString=ViewData["NavListString"];
// These strings go into the script through Html.Raw, so each must already be JavaScript array text
// such as JSON; the as-string conversion yields null when the entry is missing or not a string.
string FreePageString=ViewData["FreePageString"] as string;
string FormString=ViewData["FormString"]      as string;
string ReportString=ViewData["ReportString"]     as string;
// Selects the link type the dialog opens on; the client script recognises freePage, form, report,
// script, fun and url.
var lType=ViewData["lType"]  as string;
// Tested in the browser as a truthy number, so any nonzero value hides the open-in-new-page
// checkbox; target "_blank" makes that checkbox start checked.
int hideOpenType = (int)ViewData["hideOpenType"];
string target=ViewData["target"]  as string;


WriteLiteral("\r\n"); 
            // The Scripts section loads the Monaco editor through its AMD loader, builds pageData
            // from the values above and registers the monacoeditor Vue component used by the
            // script field.
            DefineSection("Scripts", async() => {
// The global require object must exist before loader.js runs so the loader maps the vs module path
// to the bundled editor; .editor_class sizes the editor host to 580 by 260 pixels.
WriteLiteral("\r\n    <link href=\"../monaco_editor/min/vs/editor/editor.main.css\" rel=\"stylesheet\"/>\r\n" +
"     <style type=\"text/css\">\r\n        .editor_class {\r\n            width:580px;\r\n  " +
"          height:260px;\r\n            border:1px solid #ccc;\r\n        }\r\n        ." +
"dlg-content{\r\n            width:100%;\r\n            min-height:400px;\r\n            " +
"overflow: hidden;\r\n            background-color: #fff;\r\n        }\r\n        \r\n   " +
" </style>\r\n    <script>\r\n        var require = { paths: { \'vs\': \'../monaco_editor/min" +
"/vs\' } };\r\n</script>\r\n    <script src=\"../monaco_editor/min/vs/loader.js\"></script>\r\n" +
"<script src=\"../monaco_editor/min/vs/editor/editor.main.nls.js\"></script>\r\n<script s" +
"rc=\"../monaco_editor/min/vs/editor/editor.main.js\"></script>\r\n<script type=\"text/jav" +
"ascript\">\r\n    var linkFunParams=window.parent._linkFunParams;\r\n    var pageData = {" +
"\r\n        \"initLinkSwitchType\":\"");

// Written between JavaScript double quotes, so it lands as a string compared against the type
// keys.
Write(lType);

WriteLiteral("\",\r\n        \"popupID\": ");

// Written unquoted, so these flags become JavaScript numbers and the template's ==0 tests compare
// numbers.
Write(popupID);

WriteLiteral(",\r\n        \"disablescript\": ");
                    Write(disablescript);

WriteLiteral(",\r\n        \"disablefun\": ");
                 Write(disablefun);

WriteLiteral(",\r\n        \"disableurl\": ");
                 Write(disableurl);

// Read by the template's v-if and by curSelectPage, both comparing with 1.
WriteLiteral(",\r\n            \"inputpage\": ");
                       Write(inputpage);

WriteLiteral(",\r\n        \"formList\":");
               // Html.Raw emits the text unencoded, so each list becomes an array literal; entries
               // are read by key, label and funPages, and each page inside funPages by fields such
               // as key, label, PathSpaceType, FunKey, CategoryName, AppName and UrlRule.
               Write(Html.Raw(FormString));

WriteLiteral(",\r\n        \"reportList\":");
                 Write(Html.Raw(ReportString));

WriteLiteral(",\r\n        \"freePageList\":");
                  Write(Html.Raw(FreePageString));

// openByNewPage is only written by the isOpenByNewPage setter; the checkbox itself reads and
// writes target.
WriteLiteral(",\r\n        \"openByNewPage\":false,\r\n        \"hideOpenType\":");
                   Write(hideOpenType);

WriteLiteral(",\r\n        \"target\":\"");
             // Written inside quotes; isOpenByNewPage compares it with "_blank" and rewrites it to
             // "_blank" or an empty string when the checkbox changes.
             Write(target);

// The rest of pageData is restored from the parent's linkFunParams: url fills cusUrl, dfirst the
// list key, dsecond the page and ide the page parameters; for fun and script types dfirst and
// dsecond instead hold the function key and number, or the event name and script, matching what
// save writes back. The monacoeditor component stores each emitted text in curValue, so when the
// parent feeds that same text back through the value prop the watcher skips setValue and the
// editor is not reset; any other non-null value replaces the editor text.
WriteLiteral("\",\r\n        \"pageDataChanged\":false,\r\n        \"jumpIde\": \"\",\r\n        \"cusUrl\"" +
":linkFunParams.url,\r\n        \"pgId\": 0,\r\n        \"curPage\":linkFunParams.dse" +
"cond,\r\n        \"curFunKey\":linkFunParams.dfirst,\r\n        \"curfun\":\"phone\",\r\n " +
"       \"funList\": [{\r\n            \"key\":\"phone\",\r\n            \"maxlength\":20,\r\n  " +
"          \"number\":\"\",\r\n            \"placeholder\":\"请输入电话号码...\",\r\n           " +
" \"label\": \"电话咨询\"\r\n        }, {\r\n            \"key\":\"info\",\r\n            \"ma" +
"xlength\":20,\r\n            \"number\":\"\",\r\n            \"placeholder\":\"请输入咨询号码" +
"...\",\r\n            \"label\": \"信息咨询\"\r\n        }],\r\n        \"mobiColList\": [],\r\n        " +
"\"pageParams\":linkFunParams.ide,\r\n        \"eventName\":\"\",\r\n        \"scriptContent" +
"\":\"\",\r\n        \"phoneNumber\": \"\"\r\n    };\r\n    if(pageData.initLinkSwitchType==" +
"\"fun\"){\r\n        pageData.curfun=linkFunParams.dfirst;\r\n        pageData.phoneNu" +
"mber=linkFunParams.dsecond;\r\n    }\r\n    else  if(pageData.initLinkSwitchType==\"scri" +
"pt\"){\r\n        pageData.eventName=linkFunParams.dfirst;\r\n        pageData.scriptCo" +
"ntent=linkFunParams.dsecond;\r\n    }\r\n    pageData.linkFunParams=linkFunParams;\r\n   " +
"\r\n\r\n    var monacotpl= \"<div class=\'monacoeditorwrap\'>\";\r\n    monacotpl=monacotpl+" +
"\"<div  class=\'monacoeditor\' :class=\'eclass\'  ref=\'monacoeditor\' ></div>\";\r\n    monaco" +
"tpl = monacotpl + \"</div>\"\r\n    var monacoeditor = {\r\n        /**\r\n       * 组" +
"件的属性列表\r\n       */\r\n        props: {\r\n            value: {\r\n                " +
"type: String,\r\n                value: \"\"\r\n            },\r\n            eclass: {\r" +
"\n                type: String,\r\n                value: \"\"\r\n            }\r\n       " +
"     ,\r\n            language: {\r\n                type: String,\r\n                value" +
": \"html\",\r\n                default:\"html\"\r\n            }\r\n        },\r\n        data:" +
" function () {\r\n            return {\r\n                dom: {},\r\n                curVa" +
"lue: \'\',//内容变化的时候防止一直更新 相同时不在做更新\r\n            }\r\n        },\r\n        mo" +
"unted: function () {\r\n            var that = this;\r\n            var doms = {\r\n        " +
"        \"monacoeditor\": that.$refs.monacoeditor\r\n            };\r\n            that.do" +
"ms = doms;\r\n            that.initEditor();\r\n        },\r\n        /**\r\n         * 组件的方" +
"法列表\r\n         */\r\n        methods: {\r\n                \r\n            initEditor: fun" +
"ction () {\r\n                var that = this;\r\n                require([\'vs/editor/edi" +
"tor.main\'], function () {\r\n                    //得到支持的语言\r\n                    var m" +
"odesIds = monaco.languages.getLanguages().map(function (lang) { return lang.id }).sort();" +
"\r\n                    //创建编辑器\r\n                    var editor = monaco.editor.crea" +
"te(that.doms.monacoeditor, {\r\n                        //内容\r\n                        valu" +
"e:that.value,\r\n                        //语言\r\n                        language:that.l" +
"anguage,\r\n                        //自适应调整\r\n                        automaticLayout: " +
"true,\r\n                        //主题，三款：vs、vs-dark、hc-black\r\n                        theme: \'vs\'," +
"\r\n                        //代码略缩图\r\n                        minimap: {\r\n                            en" +
"abled: false\r\n                        }\r\n                    });\r\n                   " +
" that.doms.editor = editor;\r\n                    //内容改变事件\r\n                    edit" +
"or.onDidChangeModelContent(function(e){\r\n                        console.log(e);\r\n          " +
"              var content = that.doms.editor.getValue();\r\n                        that" +
".valuechange(content);\r\n                    });\r\n                }); \r\n            },\r\n\r\n   " +
"         valuechange: function (newVal) {\r\n                var that = this;\r\n               " +
" var e = {\r\n                    value:newVal,\r\n                    currentTarget: {\r\n   " +
"                     value: newVal\r\n                    },\r\n                    detail:" +
" {\r\n                        value: newVal\r\n                    }\r\n                }\r\n      " +
"          that.curValue = newVal;\r\n                that.$emit(\'changed\', e);\r\n            }\r" +
"\n            ,\r\n            getSaveValue:function(){\r\n                var that = this;\r" +
"\n                var content = that.doms.editor.getValue();\r\n                return cont" +
"ent;\r\n            }\r\n        },\r\n        watch: {\r\n            value: function (newVal)" +
" {\r\n                var that = this;\r\n                if (newVal == that.curValue) {\r\n           " +
"         return;\r\n                }\r\n                if (newVal != null) {\r\n                " +
"    that.curValue = newVal;\r\n                    that.doms.editor.setValue(newVal);\r\n       " +
"         }\r\n            }\r\n        },\r\n        template: monacotpl\r\n    };\r\n    Vue.com" +
"ponent(\'monacoeditor\', monacoeditor);\r\n\r\n    /*--------------------------------------------------*/\r\n\r\n</script>\r\n");

            }
            );
// In save, the in-site types require a list, a page and a resolved curSelectPage, then build a
// path from PathSpaceType: 3 gives Name, 2 gives FunKey/Name, 1 prefixes CategoryName/ unless
// CategoryIgnoreName is 1, others also prefix AppName/ unless AppIgnoreName is 1. A UrlRule with
// '}' past its first character fills each {name:type} from pageParams and keeps only unused pairs
// as the query; a missing name alerts and aborts. Example: rule item/{id:int}, params id=5&x=1
// gives /item/5.html?x=1. A rule without '}' is the whole path. script yields javascript:name();
// fun yields key:number, e.g. phone:123.
WriteLiteral("\r\n\r\n<div id=\"app\" class=\"popupTabBody\">\r\n     <el-form ref=\"formData\"   label-wi" +
"dth=\"120px\"  class=\"zm-form dlg-content\">\r\n<el-form-item class=\"form-group\"   label=\"" +
"类型\" >\r\n            <el-radio-group v-model=\'initLinkSwitchType\'>\r\n                <el-" +
"radio label=\'freePage\' >自由页面</el-radio>\r\n                <el-radio label=\'form\' >表单</" +
"el-radio>\r\n                <el-radio label=\'report\' >报表</el-radio>\r\n                <el-" +
"radio v-if=\"disablescript==0\"  label=\'script\' >脚本</el-radio>\r\n                <el-radio v-" +
"if=\"disablefun==0\"  label=\'fun\' >功能</el-radio>\r\n                <el-radio v-if=\"disable" +
"url==0\" label=\'url\' >链接</el-radio>\r\n            </el-radio-group>\r\n          </el-form" +
"-item> \r\n   \t<el-form-item class=\"form-group\"   label=\"站内链接\"  v-show=\'isInSite\'>\r\n\r\n  " +
"          <el-select isfixed maxdropheight=\"120\" v-model=\'curFunKey\'  v-on:change=\"innerSit" +
"eLink\" class=\"f_web_inner_link_item\">\r\n                <el-option v-for=\"item in inSiteDa" +
"ta\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-" +
"select>\r\n          " +
" </el-form-item> \r\n   \t<el-form-item class=\"form-group\"   label=\"页面\"  v-show=\"isInSite\" st" +
"yle=\"margin-top: 18px;height: 100px;\">\r\n            <el-autocomplete v-if=\"inputpage==1\" i" +
"sfixed maxdropheight=\"120\" class=\"f_web_inner_link_item inline-input\"\r\n                   " +
"          v-model=\"curPage\"\r\n                             :fetch-suggestions=\"querySearchC" +
"urPage\"\r\n                             placeholder=\"请输入页面/功能\"\r\n                           " +
"  v-on:select=\"handleSelectCurPage\"></el-autocomplete>\r\n            <el-select v-else isf" +
"ixed maxdropheight=\"120\" v-model=\'curPage\'  v-on:change=\"innerSiteLink\" class=\"f_web_inner_" +
"link_item\">\r\n                <el-option v-for=\"item in curPageData\" :value=\"item.key\" :key=" +
"\"item.key\" :label=\"item.label\"></el-option>\r\n            </el-select>\r\n           \r\n     " +
"      </el-form-item> \r\n   \t<el-form-item class=\"form-group\"   label=\"选择功能\"  v-show=\"ini" +
"tLinkSwitchType ==\'fun\'\">\r\n            <el-select isfixed maxdropheight=\"120\" v-model=\'curfun\'" +
" class=\"f_web_inner_link_item\">\r\n              " +
"  <el-option v-for=\"item in funList\" :value=\"item.key\" :key=\"item.key\" :label=\"item.label\"" +
"></el-option>\r\n            </el-select>\r\n           </el-form-item> \r\n   \t<el-form-item c" +
"lass=\"form-group\"   label=\"自定义地址\"   v-show=\"initLinkSwitchType == \'url\'\">\r\n        <el" +
"-input v-model=\"cusUrl\" :maxlength=\"512\" placeholder=\"http://\" propertys=\"width: 254px;\"></" +
"el-input>\r\n      </el-form-item> \r\n   \t<el-form-item class=\"form-group\"   :label=\"curFunIn" +
"fo.label\"  v-show=\"initLinkSwitchType ==\'fun\'\">\r\n        <el-input ref=\'phoneNumber\' v-mode" +
"l=\"phoneNumber\" :maxlength=\"curFunInfo.maxlength\" :placeholder=\'curFunInfo.placeholder\' pro" +
"pertys=\"width: 254px;\" v-on:input=\'phoneFunc\'></el-input>\r\n       </el-form-item> \r\n   \t" +
"<el-form-item class=\"form-group\"   label=\"事件名\"  v-show=\"initLinkSwitchType == \'script\'\">" +
"\r\n        <el-input   v-model=\"eventName\"  placeholder=\'点击相应事件的名称\' propertys=\"width:25" +
"4px;\"  v-on:change=\'phoneFunc\'></el-input>\r\n       </el-form-item> \r\n   \t<el-form-item cl" +
"ass=\"form-group\"   label=\"脚本\"  v-show=\"initLinkSwitchType == \'script\'\">\r\n        <monac" +
"oeditor style=\"float:left;\" language=\'javascript\' :value=\"scriptContent\"  placeholder=\'点击相" +
"应事件的内容\' eclass=\"editor_class\"  v-on:changed=\'scriptContentChanged\'></monacoeditor>\r\n   " +
"   </el-form-item> \r\n   \t<el-form-item class=\"form-group as\"   label=\"页面参数\"  v-show=\"isInSi" +
"te\">\r\n        <el-input ref=\'pageParams\'  v-model=\"pageParams\"  placeholder=\'页面参数,多个&分割\' p" +
"ropertys=\"width: 254px;\" v-on:change=\'phoneFunc\'></el-input>\r\n       </el-form-item> \r\n   " +
"\t<el-form-item class=\"form-group\"   label=\"在新页面打开\"   v-show=\"initLinkSwitchType !=\'fun\'&&in" +
"itLinkSwitchType !=\'script\'&& !hideOpenType\">\r\n        <el-checkbox  v-model=\"isOpenByNewPag" +
"e\" v-on:change=\"setPageChange\" >在新页面打开</el-checkbox>\r\n      </el-form-item> \r\n    </el-" +
"form>\r\n\r\n</div>\r\n\r\n<script type=\'text/javascript\'>\r\n\r\n\r\n  \r\n\r\n    var vueApp = new" +
" Vue({\r\n            el: \"#app\",\r\n            data: pageData,\r\n            watch: {\r\n" +
"                cusUrl: function () {\r\n                    this.setPageChange()\r\n       " +
"         }\r\n            },\r\n        methods: {\r\n            querySearchCurPage(queryStri" +
"ng, cb) {\r\n\r\n                var restaurants = this.curPageData.map(function(item,index){" +
"\r\n                    item.value=item.key;\r\n                    return item;\r\n            " +
"    });\r\n                var results = queryString ? restaurants.filter(this.createFilter(qu" +
"eryString)) : restaurants;\r\n                // 调用 callback 返回建议列表的数据\r\n                cb(r" +
"esults);\r\n            },\r\n            createFilter(queryString) {\r\n                return (" +
"restaurant) => {\r\n                    return (restaurant.key.toLowerCase().indexOf(queryStrin" +
"g.toLowerCase()) === 0);\r\n                };\r\n            },\r\n            handleSelectCu" +
"rPage(item) {\r\n                console.log(item);\r\n            },\r\n            getQueryVari" +
"able: function (query, params) {\r\n                if (query && query != \"\") {\r\n            " +
"        var vars = query.split(\"&\");\r\n                    for (var i = 0; i < vars.length; i" +
"++) {\r\n                        var pair = vars[i].split(\"=\");\r\n                        params[" +
"pair[0]] = pair[1];\r\n                    }\r\n                }\r\n            },\r\n            clearS" +
"ave: function () {\r\n                var popupID = pageData.popupID;\r\n                var th" +
"at = this;\r\n                var rdata = {};\r\n                rdata.type = \"\";\r\n             " +
"   rdata.jIde = \"\";\r\n                rdata.name = \"\";\r\n                rdata.jumpUrl = \"\";\r\n" +
"                rdata.dfirst = \"\";\r\n                rdata.dsecond = \"\";\r\n                rdat" +
"a.target = \"\";\r\n                window.parent.frameReturnData(pageData.popupID, rdata);\r\n     " +
"           return true;\r\n            },\r\n            save: function() {\r\n\r\n              " +
"  var popupID = pageData.popupID;\r\n                var name = \"\";\r\n                var ju" +
"mpUrl = \"/about.html\";\r\n\r\n                var that = this;\r\n                var initLinkSw" +
"itchType = that.initLinkSwitchType;\r\n                var rdata = {};\r\n                if (t" +
"hat.isInSite) {\r\n\r\n                    if ((!that.curPageData) || that.curPageData.length =" +
"= 0) {\r\n                        alert(\'请选择链接！\');\r\n                        return;\r\n          " +
"          }\r\n\r\n                    if (!that.curPage || that.curPage == \"\") {\r\n                  " +
"      alert(\'请选择页面！\');\r\n                        return;\r\n                    }\r\n\r\n       " +
"             if ((!that.curSelectPage) || (!that.curSelectPage.key) || that.curSelectPage.k" +
"ey == \"\") {\r\n                        alert(\'没有选择的页面！\');\r\n                        retur" +
"n;\r\n                    }\r\n                    var page = that.curSelectPage;\r\n                 " +
"   rdata = JSON.parse(JSON.stringify(page));\r\n                    var PathSpaceType = page" +
".PathSpaceType\r\n                    var Name = page.key;\r\n                    var key = Name" +
";\r\n                    var AppName = page.AppName;\r\n                    var CategoryName = p" +
"age.CategoryName;\r\n                    var FunKey = page.FunKey;\r\n                    va" +
"r split = \"/\";\r\n                    if (PathSpaceType == 3) {\r\n                        key = Name" +
";\r\n                    }\r\n                    else if (PathSpaceType == 2) {\r\n                   " +
"     key = FunKey + split + Name;\r\n                    }\r\n                    else if (Path" +
"SpaceType == 1) {\r\n                        key = (page.CategoryIgnoreName == 1 ? \"\" : (Category" +
"Name + split)) + FunKey + split + Name;\r\n                    }\r\n                    els" +
"e {\r\n                        key = (page.AppIgnoreName == 1 ? \"\" : (AppName + split)) + (page.Cat" +
"egoryIgnoreName == 1 ? \"\" : (CategoryName + split)) + FunKey + split + Name;\r\n              " +
"      }\r\n                    var pParams = that.pageParams;\r\n                    if (page.U" +
"rlRule && page.UrlRule.trim().length > 0) {\r\n                        if (page.UrlRule.indexOf(" +
"\'}\') > 0) {\r\n                            var params = {};\r\n                            that.get" +
"QueryVariable(that.pageParams, params);\r\n                            var hasError = false;\r\n " +
"                           key = page.UrlRule.replace(/{(\\w+):(\\w+)}/g, function(word, dkey, dtyp" +
"e) {\r\n                                console.log(word);\r\n                                console." +
"log(dkey);\r\n                                console.log(dtype);\r\n                                if" +
" (dkey in params) {\r\n\r\n                                    var retVal = params[dkey];\r\n           " +
"                         delete params[dkey];\r\n                                    return retV" +
"al;\r\n                                }\r\n                                else {\r\n                " +
"                    alert(\"缺少参数:\" + dkey);\r\n                                    hasError =" +
" true;\r\n                                    return \"\";\r\n                                }\r\n    " +
"                        }\r\n                            );\r\n                            console.l" +
"og(params);\r\n                            if (hasError) {\r\n                                retu" +
"rn;\r\n                            }\r\n                            var newKeyValues = [];\r\n        " +
"                    for (var dkey in params) {\r\n                                newKeyValues.pus" +
"h(dkey + \"=\" + params[dkey]);\r\n                            }\r\n                            if (new" +
"KeyValues.length > 0) {\r\n                                pParams = newKeyValues.join(\"&\");\r\n      " +
"                      }\r\n                            else {\r\n                                pPar" +
"ams = \"\";\r\n                            }\r\n                            console.log(pParams);\r\n    " +
"                    }\r\n                        else {\r\n                            key = page.Ur" +
"lRule;\r\n                        }\r\n                    }\r\n                    jumpUrl = sp" +
"lit + key + \".html\";\r\n                    if (pParams && pParams.length > 0) {\r\n             " +
"           jumpUrl = jumpUrl + \"?\" + pParams;\r\n                    }\r\n                    name" +
" = page.label;\r\n                }\r\n                else if (initLinkSwitchType == \"script\"" +
") {\r\n                    if (!that.eventName || that.eventName == \"\") {\r\n                     " +
"   alert(\'请填写事件名！\');\r\n                        return;\r\n                    }\r\n          " +
"          if (!that.scriptContent || that.scriptContent == \"\") {\r\n                        a" +
"lert(\'请填写脚本！\');\r\n                        return;\r\n                    }\r\n                 " +
"   jumpUrl = \"javascript:\" + that.eventName + \"();\";\r\n                } else if (initLink" +
"SwitchType == \"url\") {\r\n                    if (!that.cusUrl || that.cusUrl == \"\") {\r\n       " +
"                 alert(\'请填写地址！\');\r\n                        return;\r\n                    }" +
"\r\n                    jumpUrl = that.cusUrl;\r\n                } else {\r\n                    " +
"jumpUrl = that.curfun + \":\" + that.phoneNumber;\r\n                }\r\n                rdata" +
".type=pageData.initLinkSwitchType;\r\n                rdata.jIde=pageData.pageParams;\r\n       " +
"         rdata.name=name;\r\n                rdata.jumpUrl=jumpUrl;\r\n                rdata.dfirst" +
"=that.curFunKey;\r\n                rdata.dsecond=that.curPage;\r\n                rdata.target" +
"=pageData.target;\r\n\r\n                if (pageData.initLinkSwitchType == \"fun\") {\r\n                 " +
"   rdata.dfirst = that.curfun;\r\n                    rdata.dsecond = that.phoneNumber;\r\n        " +
"        }\r\n                else if (pageData.initLinkSwitchType == \"script\") {\r\n                 " +
"   rdata.dfirst = that.eventName;\r\n                    rdata.dsecond = that.scriptContent;\r" +
"\n                }\r\n                window.parent.frameReturnData(pageData.popupID, rdata);\r\n       " +
"         return true;\r\n            },\r\n                setPageChange: setPageChange,\r\n      " +
"          innerSiteLink: function (e) {\r\n                    this.setPageChange()\r\n           " +
"     },\r\n                scriptContentChanged: function (e) {\r\n                    var nval=e.value;\r\n                    this.scriptContent=nval;\r\n                    this.setPageChange()\r\n                },\r\n                phoneFunc: function (e) {\r\n                    this.setPageChange()\r\n                }\r\n            },\r\n            computed: {\r\n                isInSite:function(){\r\n                    var that=this;\r\n                    var initLinkSwitchType=that.initLinkSwitchType;\r\n                    return (initLinkSwitchType==\"freePage\"||initLinkSwitchType==\"form\"||initLinkSwitchType==\"report\");\r\n                },\r\n                inSiteData:function(){\r\n                    var that=this;\r\n                    var initLinkSwitchType=that.initLinkSwitchType;\r\n                    if(initLinkSwitchType==\"freePage\"){\r\n                        return this.freePageList;\r\n                    }\r\n                    else if(initLinkSwitchType==\"form\"){\r\n                        return this.formList;\r\n                    }\r\n                    else if(initLinkSwitchType==\"");
// Computed values chain: inSiteData picks the list for the current type, curPageData returns
// funPages of the entry whose key equals curFunKey (the last matching entry, since return inside
// forEach only ends that callback), and curSelectPage resolves curPage within it. With inputpage 1
// it shallow-copies the matching page, or the first page when none matches, and sets key to the
// typed text, so free input still carries the other page fields. saveIsOk and customIsOk are the
// parent's hooks; frameReady hands this window to the parent once the document is ready.
WriteLiteral(@"report""){
                        return this.reportList;
                    }
                    return [];
                },
                curPageData:function(){
                    var that=this;
                    var inSiteData=that.inSiteData;
                    var curFunKey=that.curFunKey;
                    var funPages=[];
            
                    inSiteData.forEach(function(item){
                        if(item.key==curFunKey){
                            funPages=item.funPages;
                            return;
                        }
                    });
                    return funPages;
                },
                curSelectPage:function(){
                    var that=this;
                    var curPageData=that.curPageData;
                    var curPage=that.curPage;
                    var curPageinfo=null;
                if (that.inputpage == 1) {
                    if (curPageData&&curPageData.length > 0){
                        var Obj = curPageData[0];
                        curPageData.forEach(function(item){
                            if(item.key==curPage){
                                Obj=item;
                            }
                        });
                        var buf = {};
                        for (var k in Obj) {
                            buf[k] = Obj[k];
                        }
                        buf.key = curPage;
                        curPageinfo = buf;
                    }
                }
                else
                {
                    curPageData.forEach(function(item){
                        if(item.key==curPage){
                            curPageinfo=item;
                            return;
                        }
                    });
                }
                    return curPageinfo;
                },
                curFunInfo:function(){
                    var that=this;
                    var funList=that.funList;
                    var curfun=that.curfun;
                    var funInfo={};
                    funList.forEach(function(item){
                        if(item.key==curfun){
                            funInfo=item;
                            return;
                        }
                    });
                    return funInfo;
                },
                isOpenByNewPage: {
                    get: function () {
                        return ""_blank"" == this.target
                    },
                    set: function (e) {
                        this.openByNewPage = e, this.target = e ? ""_blank"" : """"
                    }
                }
            }
        });
    window.saveIsOk = function () {
        return vueApp.save();
    }
    window.customIsOk = function () {
        return vueApp.clearSave();
    }
    function setPageChange() {
        pageData.pageDataChanged = !0
    }
    function reSetPageChange() {
        pageData.pageDataChanged = !1
    }
    function dog(e) { }
      $(document).ready(function(){
         window.parent.frameReady(pageData.popupID, window);
    });

</script>

");
        }
    }
}
