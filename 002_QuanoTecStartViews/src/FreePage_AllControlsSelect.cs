/*
 * Renders a popup picker that lets a user choose one page component. On mount it fetches every
 * control for viewCodeType through zmutil.getJson and groups them into a two-level tree by
 * appName. When appNo is set, controls from other apps are skipped. Clicking a leaf stores it as
 * the current selection. The parent's call to window.saveIsOk returns that selection through
 * frameReturnData, or shows a message and fails when nothing is chosen.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using Microsoft.AspNetCore.Http;
using Razor.Templating.Core;
using QuanoTec.Util;
using QuanoTec.Toolkit;

namespace QuanoTec.StartViews
{
    public class FreePage_AllControlsSelect : RazorViewBase<object>
    {
#line hidden
				public override async System.Threading.Tasks.Task ExecuteAsync()
			{

		ViewData["Title"] = "组件选择";
        ViewData["MenuKey"] = "CustomFonts";
        Layout = "../Shared/_Manage.cshtml";
		var CultureTag=ViewData["CultureTag"] as string;


DefineSection("Scripts", async() => {
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");


                 // Numeric ViewData values go through JsNumber, so missing or non-numeric entries
                 // become 0. A popupID of 0 makes isInIframe false.
                 Write(JsNumber(ViewData["popupID"]));


WriteLiteral(";\r\n        var level=");


                  Write(JsNumber(ViewData["level"]));


WriteLiteral(";\r\n        var viewCodeType=");


                       Write(JsNumber(ViewData["viewCodeType"]));


WriteLiteral(";\r\n        var appNo=\"");


                    // appNo is written into a quoted string. An empty value disables the app
                    // filter in initControls.
                    Write(ViewData["appNo"]);


// curSelectDataParams builds one "name  note paramType" string per parameter and joins them with
// commas. It returns an empty string when the selection has no params.
WriteLiteral(@""";
        
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
    
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          viewCodeType:viewCodeType,
          appNo:appNo,
          level:level,
          curSelectData:{},
          allCtrsTreeData:[],
          defaultProps: {
            children: 'children',
            label: 'label'
        }
       };
  },
mounted(){ 
    var that = this;
            that.initControls();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
 computed: {
        curSelectDataParams() {
            var that = this;
         if (that.curSelectData.params && that.curSelectData.params.length > 0) { 
             var list = [];
             for (var p of that.curSelectData.params) { 
                 list.push(p.name+""  ""+p.note+"" ""+p.paramType);
");

// Groups come from a linear search on appName, in first-seen order. Each returned item gains
// value, label and children fields before being added to its group. For example, A(app X), B(app
// Y), C(app X) becomes X:[A, C], Y:[B].
WriteLiteral(@"
             }
             return list.join();
         }
         return """";
        }
 },
    methods: {
          initControls: function() { 
                 var that = this;
                zmutil.getJson(""SysFreePage"", ""getAllControls"", { viewCodeType: that.viewCodeType }, function(retData) {

                    console.log(""getAllControls"");
                    console.log(retData);
                                //转换为treedata
                        var allCtrsTreeData=[]

                    var findParentByAppName = function(appName) {
                        for (var item of allCtrsTreeData) {

                            if (item.value == appName) {
                                return item;
                            }
                        }

                        return null;
                    };

                        for (var ttype of retData) {
                            if ((that.appNo) && that.appNo != ttype.appNo) {
                                //指定了appNo但是不等于appNo
");

WriteLiteral(@"                                continue
                            }
                            var newType = findParentByAppName(ttype.appName);
                            if (!newType) {
                                 newType = {
                                    value: ttype.appName,
                                    label: ttype.appName,
                                    children: []
                                };
                                allCtrsTreeData.push(newType);
                            }
                           
                            ttype.value = ttype.pagePath;
                            ttype.label = ttype.pagePath+"" ""+ttype.title;
                            ttype.children = [];
                            newType.children.push(ttype);
                        }
                    that.allCtrsTreeData = allCtrsTreeData;

                });
            
            },
        checkSave: function() {
            var that = this;
            if (!that.curSelectData.pagePath) { 
                 that.$message(""没有选中的组件！"");
                return false;
            }
            return tr");

// Group nodes have no pagePath, so clicking them leaves the selection unchanged. checkSave relies
// on this, accepting only a selection that has a pagePath.
WriteLiteral(@"ue;
        },
        handleNodeClick(fun) {
            var that = this;
            console.log(fun);
            if (fun.pagePath) {
                that.curSelectData = fun;
            }
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.curSelectData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
    .cur_select_fun{
        display:flex;
        flex-direction:row;
    }
    .device_mobi ");

WriteLiteral(@" .cur_select_fun{
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
    }

</style>
");
});

// The header shows the selected item's label, which initControls sets to pagePath plus title.
WriteLiteral(@"



<div class=""zm-form-wrapper"">
    <div class=""cur_select_fun"">
        <div class=""cur_select_fun_left"">
            当前选择：
        </div>
        <div class=""cur_select_fun_right"">
            <span class=""cur_fun_title"">{{curSelectData.label}}</span>
        </div>
    </div>
        <el-tree :data=""allCtrsTreeData"" :props=""defaultProps"" v-on:node-click=""handleNodeClick""></el-tree>
</div>
    
");

        }

        /// <summary>
        /// Same conversion as the other popup views: a culture-invariant decimal literal, or "0"
        /// when the value cannot be parsed.
        /// </summary>
        private static string JsNumber(object value)
        {
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)
                ? number.ToString(CultureInfo.InvariantCulture)
                : "0";
        }
    }
}
