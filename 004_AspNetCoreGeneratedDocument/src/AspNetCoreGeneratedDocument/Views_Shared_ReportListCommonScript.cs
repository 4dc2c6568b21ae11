/*
 * Renders a standalone script block that defines the JavaScript function ReportListCommon. The
 * function takes a Vue component options object, adds list-loading methods to its methods map and
 * returns it. reportListMounted calls initListFixFlow, which builds a linear flow of nodes
 * describing how a report list loads. The flow has three editable hook points whose script content
 * is read from, and written back to, formData under the keys OnListDataStart, OnListDataRow and
 * OnListDataEnd. Each editable node reports which typed parameters its hook script receives, and
 * this depends on the component's typeKey and the hook's stage.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using QuanoTec.Toolkit;
    
    #line default
    
    #line default
    using QuanoTec.WebToolkit;
    
    #line default
    using Microsoft.AspNetCore.Html;
    
    #line default
    using Microsoft.AspNetCore.Mvc;
    
    #line default
    using Microsoft.AspNetCore.Mvc.Rendering;
    
    #line default
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    
    #line default
    using Microsoft.AspNetCore.Routing;
    
    #line default
    
    #line default
    
    #line default
    
    #line default
    
    #line default
    using System.Threading.Tasks;
    
    #line default
    using Microsoft.AspNetCore.Mvc.Razor;

    #line default
    /// <summary>
    /// The Identifier metadata ties this class to the view path
    /// /Views/Shared/ReportListCommonScript.cshtml.
    /// </summary>
    [Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ReportListCommonScript.cshtml")]
    [System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_ReportListCommonScript : Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
    #pragma warning disable 1998
        /// <summary>
        /// Writes the script text as several literal chunks emitted back to back, so they only form
        /// valid JavaScript together and in this order.
        /// </summary>
        public override async Task ExecuteAsync()
        {
// With no layout, the output is just the script block, so the view can be included into another
// page.
Layout = null;

            // Each node is added as the child of the previous one, giving a single chain: start,
            // pre-load point, search setup, pre-search point, the OnListDataStart hook, core load,
            // the OnListDataRow hook, post-search point, the OnListDataEnd hook and finish. The
            // root of the chain is kept in listNodeConfig.
            WriteLiteral(@"    <script type=""text/javascript"">
    function ReportListCommon(vobj) {

  
        vobj.methods.reportListMounted = function () {
            var that = this;
            that.initListFixFlow();
        };

        vobj.methods.initListFixFlow = function () {
            var that = this;
            var fixFlowType = ""list"";

            var nodeConfig = fixFlowCreateStartNode(""载入开始"", ""载入开始"");
            var commonOperatornode = fixFlowAddChildPointNode(nodeConfig, ""终端载入前统一处理"", ""终端载入前统一处理commonSearch"");


            var sysprenode = fixFlowAddChildSysNode(commonOperatornode, ""组织搜索数据"", ""系统组织查询条件、分页和排序等数据"");

            var requestBeforeSearchDatanode = fixFlowAddChildPointNode(sysprenode, ""终端搜索前统一处理"", ""终端搜索前统一处理requestBeforeSearchData"");


            var OnListDataStart = that.setCommonFixFlowEditNode(requestBeforeSearchDatanode, ""开始载入时"", ""开始载入时"", ""OnListDataStart"", ""listStart"");

            var sysListCorenode = fixFlowAddChildSysNode(OnListDataStart, ""系统载入"", ""系统执行载入核心动作"");

");
            // The closures created by setCommonFixFlowEditNode capture field and fixFlowType for
            // each node, so each hook reads and writes only its own formData key.
            WriteLiteral(@"            var OnListDataRow = that.setCommonFixFlowEditNode(sysListCorenode, ""处理数据的每行"", ""处理载入数据的每行"", ""OnListDataRow"", ""listDataRow"");


            var requestAfterSearchDatanode = fixFlowAddChildPointNode(OnListDataRow, ""终端搜索后统一处理"", ""终端搜索后统一处理requestAfterSearchData"");

            var OnListDataEnd = that.setCommonFixFlowEditNode(requestAfterSearchDatanode, ""载入完成时"", ""载入完成时"", ""OnListDataEnd"", ""listDataEnd"");

            var sysfinishnode = fixFlowAddChildSysNode(OnListDataEnd, ""系统载入完成"", ""系统载入完成并返回载入结果"");

            console.log(nodeConfig);
            that.listNodeConfig = nodeConfig;

        };
        vobj.methods.setCommonFixFlowEditNode = function (parentNode, nodeName, nodeNote, field, fixFlowType) {
            var that = this;
            var curnode = fixFlowAddChildEditNode(parentNode, nodeName, nodeNote, field);
            curnode.getParamsConfig = function (paramItem) {
                  var typeKey=that.typeKey;
                  var PageDataEntityClassName=""ZmHash"";
    ");
            // The entity type in the parameter signatures defaults to ZmHash and becomes the
            // form's Name only when typeKey is SysSetForm. For example, for a form named Order,
            // retMsg is typed ZmPageData<Order>.
            WriteLiteral(@"              if(typeKey== ""SysSetForm""){
                        PageDataEntityClassName=that.formData.Name;
                  }
                   var parameterList =[{
                                name: ""conditions"",
                                type: ""ZmQueryConditionList""
                            }, {
                                name: ""sorter"",
                                type: ""ZmSorter""
                            }
                              , {
                                name: ""retMsg"",
                                type: ""ZmPageData<"" + PageDataEntityClassName + "">""
                            }
                                ,
                            {
                                name: ""pager"",
                                type: ""ZmPager""
                            }   ,
                            {
                                name: ""curRequest"",
                                type: ""ZmActiveRequest""
                            }
");
            // Every hook gets the five base parameters, and listStart gets only those. Other
            // stages add listResults, then cmdParamlist when typeKey is SysReportMain, then item
            // for listDataRow. For example, SysReportMain with listDataRow yields eight
            // parameters, while listDataEnd on SysSetForm yields six.
            WriteLiteral(@"                            ];
                        if (fixFlowType != ""listStart"") {
                            parameterList.push({
                                name: ""listResults"",
                                type: ""ZmModelList<"" + PageDataEntityClassName + "">""
                            });
                               if(typeKey== ""SysReportMain""){
                                     parameterList.push({
                                    name: ""cmdParamlist"",
                                    type: ""TalreViaParamList""
                             });
                              }
                    
                             if (fixFlowType == ""listDataRow"") {
                                 parameterList.push({
                                    name: ""item"",
                                    type:  PageDataEntityClassName 
                                });
                             }
                        }

                paramItem.scriptType = ""s");
            // The word script is split across this chunk and the previous one and rejoins in the
            // output. Vue.set is used so that a hook field not yet present on formData becomes
            // reactive when it is first saved.
            WriteLiteral("cript\";\r\n                paramItem.content = that.formData[field];\r\n                paramItem.parameters =parameterList;\r\n                paramItem.typekey = typeKey;\r\n                paramItem.subkey = field;\r\n                paramItem.cuskey = fixFlowType;\r\n            };\r\n            curnode.setResultValue = function (content) {\r\n                Vue.set(that.formData, field, content);\r\n            };\r\n            return curnode;\r\n        };\r\n\r\n        return vobj;\r\n    }\r\n    </script>\r\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Properties marked RazorInject are filled from dependency injection when the page is
        /// activated; the script output here does not use them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
