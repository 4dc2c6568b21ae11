/*
 * Renders a popup form that binds one event property to a handler method. The user can create a
 * new front-type method with a script, or pick an existing method: a front one from the parent's
 * _eventProcessData, whose script can then be edited, or a back one from _allFunMethods. popupID,
 * properyName and bindingValue come from ViewData. If bindingValue names an entry in
 * _eventProcessData, the form opens in edit mode with that entry's type and script; otherwise it
 * opens in new mode. On save, checkSave validates per mode and rewrites formData.funName and
 * script, and then the whole formData goes back through frameReturnData.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line 1 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 2 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
    
    #line 3 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 4 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 5 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 6 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 7 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 8 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 9 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 10 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 11 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 12 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"

#line default
#line hidden
    
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
using Microsoft.AspNetCore.Html;

#line default
#line hidden

    /// <summary>
    /// View with an unused dynamic model; all of its input comes from ViewData and from the parent
    /// window.
    /// </summary>
    public class FreeController_eventBindingEdit : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets ViewData and Layout, registers the Scripts section (two partial editors followed by
        /// the page script), and then writes the form markup.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    #line 14 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
    
        // Title and menu key are stored in ViewData, which this view shares with its layout.
        ViewData["Title"] = "数据处理";
        ViewData["MenuKey"] = "CustomFonts";

    

#line default
#line hidden

  
    #line 22 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
  
    Layout = "../Shared/_Manage.cshtml";
    var CultureTag = ViewData["CultureTag"];

#line default
#line hidden

  
    #line 248 "H:\WorkAilable\2026-03-24 t系统新版本集成\qualemex\Modules\QuanoTec.Manages\Views\CustomFonts\FreeController_eventBindingEdit.cshtml"
  
    DefineSection("Scripts",async () => {
WriteLiteral("\r\n    ");


   // The partial views write into the Scripts section ahead of the page script, so whatever they
   // define is in place by the time the script below runs in the browser.
   PartialView(new Shared_ScriptEditor()); 

#line default
#line hidden
WriteLiteral("\r\n    ");


   PartialView(new Shared_FlowEditor()); 

#line default
#line hidden
WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
// popupID is emitted unquoted as a number; isInIframe then treats any value above 0 as embedded.
Write(ViewData["popupID"]);
WriteLiteral(";\r\n        var properyName='");
// properyName and bindingValue are emitted inside single-quoted JavaScript strings. An empty
// bindingValue is falsy, which keeps the initial mode at new.
Write(ViewData["properyName"]);
WriteLiteral("';\r\n        var bindingValue='");
Write(ViewData["bindingValue"]);
// getEventProcessFun walks the indexes of eventProcessData and returns the first entry whose
// funName loosely equals the name, or null. For example, with bindingValue "saveClick" matching an
// entry of funType "back", the form starts with createType edit, funType back and that entry's
// script, and hasFunFind is true. With no match, the form stays new/front with an empty script.
WriteLiteral("';\r\n        var allFunMethods = window.parent._allFunMethods;\r\n        var eventProcessData = window.parent._eventProcessData;\r\n\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n\r\n\r\n         function getEventProcessFun (name) {\r\n                for (var index in eventProcessData) {\r\n                    if (eventProcessData[index].funName == name) {\r\n                        return eventProcessData[index];\r\n                    }\r\n                }\r\n                return null;\r\n         }\r\n\r\nvar createType = \"new\";\r\nvar funType = \"front\";\r\nvar script = \"\";\r\nvar hasFunFind = false;\r\nif (bindingValue) {\r\n    var funinfo = getEventProcessFun(bindingValue);\r\n    if (funinfo != null) {\r\n        createType = 'edit';\r\n        funType = funinfo.funType;\r\n        script=funinfo.script;\r\n        hasFunFind = true;\r\n    }\r\n}\r\n\r\n\r\nvar myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          allFunMethods:allFunMethods,\r\n           createTypes: [{\r\n               ");
// Two option lists feed the selects: createTypes gives new or edit, and allfunTypes gives back or
// front. funName uses bindingValue only when a match was found; otherwise it becomes properyName
// plus "Event", so properyName "onClick" gives "onClickEvent". backFunName and frontFunName are
// both seeded with bindingValue, so whichever select is showing starts on the current binding.
WriteLiteral("value:\"new\",\r\n               content:\"创建新方法\"\r\n           },\r\n           {\r\n               value:\"edit\",\r\n               content:\"选择已存在方法\"\r\n           }],\r\n           allfunTypes: [{\r\n               value:\"back\",\r\n               content:\"脚本设置方法\"\r\n           },\r\n           {\r\n               value:\"front\",\r\n               content:\"事件设置方法\"\r\n           }],\r\n           eventProcessData:eventProcessData,\r\n           formData: {\r\n            type:'default',\r\n            createType:createType,\r\n\t        funName:(hasFunFind?bindingValue:(properyName+'Event')),\r\n            backFunName:bindingValue,\r\n            frontFunName:bindingValue,\r\n            script:script,\r\n\t        funType:funType,\r\n           }\r\n       };\r\n  },\r\nmounted(){ \r\n    var that = this;\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n},\r\n    computed: {\r\n        allEventFunMethods: function() { \r\n            va");
// allEventFunMethods keeps only the front-type entries of eventProcessData, with funName as value,
// label and content, so the front select offers event methods only, while the back select lists
// allFunMethods as given. frontFunNameChanged copies the chosen entry's script into
// formData.script; when there is no match, the script stays as it was. In new mode checkSave
// forces funType to front and requires a non-empty funName and script.
WriteLiteral("r that = this;\r\n            var funs = [];\r\n            var eventProcessData = that.eventProcessData;\r\n            \r\n                eventProcessData.forEach(function(item) {\r\n            \r\n                    if (item.funType == \"front\") {\r\n                        funs.push({\r\n                            value:item.funName,\r\n                            label:item.funName,\r\n                            content:item.funName,\r\n                        });\r\n                    }\r\n            });\r\n            return funs;\r\n        }\r\n    },\r\n    methods: {\r\n\r\n        frontFunNameChanged: function() { \r\n            var that = this;\r\n            console.log(that.formData.frontFunName );\r\n            var funinfo = getEventProcessFun(that.formData.frontFunName);\r\n            if (funinfo != null) {\r\n                that.formData.script =funinfo.script;\r\n            }\r\n        },\r\n        checkSave: function() {\r\n             var that = this;\r\n            if (that.formData.createType == \"new\") {\r\n                //create");
// In edit/front mode, checkSave requires a front method and a script and then copies frontFunName
// into funName. In edit/back mode it requires backFunName, copies it into funName and clears the
// script, so a back binding never sends back a script. After a successful check, funName always
// holds the name that was chosen or typed.
WriteLiteral("\r\n                that.formData.funType = \"front\";\r\n                if (that.formData.funName == \"\") {\r\n                    that.$message(\"名称不能为空！\");\r\n                    return false;\r\n                }\r\n                if (that.formData.script == \"\") {\r\n                    that.$message(\"脚本不能为空！\");\r\n                    return false;\r\n                }\r\n            }\r\n            else { //edit\r\n\r\n                if (that.formData.funType == \"front\") {\r\n                    if (that.formData.frontFunName == \"\") {\r\n                        that.$message(\"事件方法不能为空！\");\r\n                        return false;\r\n                    }\r\n                    if (that.formData.script == \"\") {\r\n                        that.$message(\"脚本不能为空！\");\r\n                        return false;\r\n                    }\r\n                    that.formData.funName = that.formData.frontFunName;\r\n                }\r\n                else {\r\n                    if (that.formData.backFunName == \"\") {\r\n                        that.$message(\"脚本方法不能为");
// A failed check shows a message and makes saveIsOkInner, and so window.saveIsOk, return false
// without calling frameReturnData. On success the live formData object, with all its fields, goes
// to the parent.
WriteLiteral("空！\");\r\n                        return false;\r\n                    }\r\n                    that.formData.funName = that.formData.backFunName;\r\n                    that.formData.script = \"\";\r\n                }\r\n            }\r\n            return true;\r\n        },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                    data: that.formData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        },\r\n        ctypeChanged: function() {\r\n\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return myVue.saveIsOkInner();\r\n       };\r\n\r\n\r\n\r\n</script>\r\n<style type=\"text/css\">\r\n    .icons_container{\r\n          display:flex;\r\n            flex-direction:row;\r\n            flex-wrap:wrap;\r\n    }\r\n\r\n</style>\r\n");


    });

    

#line default
#line hidden
// The createType select is always shown. The funType select and the method pickers appear only in
// edit mode: the back picker reads allFunMethods, and the front picker reads allEventFunMethods
// and fires frontFunNameChanged.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :model=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n      <el-form-item  class=\"form-group\"  label=\"编辑方式\"  prop=\"createType\">\r\n    <el-select v-model=\"formData.createType\"  id='id_createType'  class='zm-form-select-control '  >\r\n         <el-option\r\n      v-for=\"item in createTypes\"\r\n      :key=\"item.value\"\r\n      :label=\"item. content\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\t\r\n</el-form-item>\r\n\r\n <el-form-item  class=\"form-group\"  v-if=\"formData.createType=='edit'\"  label=\"方法类型\"  prop=\"funType\">\r\n    <el-select v-model=\"formData.funType\"  id='id_funType'  class='zm-form-select-control '  >\r\n         <el-option\r\n      v-for=\"item in allfunTypes\"\r\n      :key=\"item.value\"\r\n      :label=\"item. content\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\t\r\n</el-form-item>\r\n\r\n <el-form-item  class=\"form-group\"  v-if=\"formData.createType=='edit'&&formData.funType=='back'\"   label=\"选择脚本方法\"  pro");
WriteLiteral("p=\"backFunName\">\r\n     <el-select v-model=\"formData.backFunName\"  id='id_backFunName'  class='zm-form-select-control '  >\r\n         <el-option\r\n      v-for=\"item in allFunMethods\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\r\n</el-form-item>\r\n\r\n\r\n <el-form-item  class=\"form-group\"   v-if=\"formData.createType=='edit'&&formData.funType=='front'\"   label=\"选择事件方法\"  prop=\"frontFunName\">\r\n     <el-select v-model=\"formData.frontFunName\"  id='id_frontFunName'  class='zm-form-select-control '  v-on:change=\"frontFunNameChanged\">\r\n         <el-option\r\n      v-for=\"item in allEventFunMethods\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n    </el-select>\t\t\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"    v-if=\"formData.createType=='new'\"    label=\"方法名称\"  prop=\"funName\">\r\n<el-input v-model=\"formData.funName\"  id=\"id_funName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n\r\n<e");
// The script editor shows in new mode or whenever funType is front, so in new mode it appears even
// while funType still holds back from the initial state. It binds to formData.script, the value
// checkSave inspects.
WriteLiteral("l-form-item  class=\"form-group\" v-if=\"formData.createType=='new'||formData.funType=='front'\"  label=\"事件脚本\"  prop=\"script\">\r\n           \r\n            <flow-js-editor sname=\"点击执行脚本\" id='id_OperateClickScript' v-model=\"formData.script\" typekey=\"eventbinding\" subkey=\"script\" class='script-edit zm-form-script-control '></flow-js-editor>\r\n    \r\n</el-form-item> \r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
