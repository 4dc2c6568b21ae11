/*
 * Renders a standalone preview page for one column. It reads the culture tag and a PageDataAttr
 * from ViewData and takes the title, keyword and description strings from its seoOptions. It sets
 * Layout to null and stores IsServer, CheckVersion and LogVersion back into ViewData, all before
 * any markup is written. It then writes the head, the shared CSS, and the page CSS, HTML and init
 * script, which arrive as prebuilt strings in ViewData. The column id from the PageDataAttr is
 * embedded in an inline script as _global.colId, with manageMode set to false.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System;
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using System.Web;
    using QuanoTec.Design;
    using QuanoTec.Toolkit;
    
    #line default
    #line hidden
    /// <summary>
    /// Holds no fields; all input comes from ViewData and the locals of ExecuteAsync.
    /// </summary>
    public class Design_colprevdb : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Writes the whole document in one pass, top to bottom, so the order of the Write calls is
        /// the order of the output.
        /// </summary>
        public override async Task ExecuteAsync()

        {


WriteLiteral("\r\n");





            
            #line 7 "Pages/Public/Design_colprevdb.cshtml"
  
    // With no layout, this page must emit its own doctype, head and body.
    Layout = null;
    var cultag = ViewData["CultureTag"];
    // pdattr is used right below without a null check, so a PageDataAttr must be in ViewData under
    // pdataattr before this view runs.
    var pdattr = ViewData["pdataattr"] as PageDataAttr;

    // These three strings feed both the title tag and the meta content attributes written further
    // down.
    var ptitle = pdattr.seoOptions._templateBrowserTitleData;
    var ptkeyword = pdattr.seoOptions._templateSearchKeywordData;
    var pdesc = pdattr.seoOptions._templateSearchDescData;
    
    // This method only writes these keys and never reads them back.
    ViewData["IsServer"] = false;

    ViewData["CheckVersion"] = 9;
    ViewData["LogVersion"] = 1;
    

            
            #line default
            #line hidden
WriteLiteral(@"<!DOCTYPE html>
<html lang=""zh"" class=""device_pc"">
<head>
    <title>");
Write(ptitle);

WriteLiteral("</title>\r\n\r\n    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">\r\n" +
"    <meta http-equiv=\"Cache-Control\" content=\"no-transform\">\r\n    <meta http-equi" +
"v=\"X-UA-Compatible\" content=\"IE=edge\">\r\n    <meta name=\"viewport\" content=\"wid" +
"th=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=0\">\r\n    <m" +
"eta name=\"format-detection\" content=\"telephone=no,email=no,address=no\">\r\n    <" +
"meta name=\"renderer\" content=\"webkit\">\r\n    <meta property=\"og:url\"");
// The og:url content is assembled from three pieces: the PrevDomain value from ViewData, then two
// literal segments holding the path and query.
BeginWriteAttribute("content", " content=\"", 1048, "\"", 1098, 3);
WriteAttributeValue("", 1058, ViewData["PrevDomain"], 1058, 23, false);
WriteAttributeValue("", 1081, "/col.aspx?id", 1081, 12, true);
WriteAttributeValue(" ", 1093, "=101", 1094, 5, true);
EndWriteAttribute();

WriteLiteral(">\r\n\r\n    <meta itemprop=\"name\"");
BeginWriteAttribute("content", " content=\"", 1129, "\"", 1148, 1);
WriteAttributeValue("", 1139, ptitle, 1139, 9, false);
EndWriteAttribute();

WriteLiteral(" />\r\n    <meta name=\"keywords\"");
BeginWriteAttribute("content", " content=\"", 1179, "\"", 1200, 1);
WriteAttributeValue("", 1189, ptkeyword, 1189, 11, false);
EndWriteAttribute();

WriteLiteral(" />\r\n    <meta name=\"description\" itemprop=\"description\"");
BeginWriteAttribute("content", " content=\"", 1257, "\"", 1275, 1);
WriteAttributeValue("", 1267, pdesc, 1267, 8, false);
EndWriteAttribute();

WriteLiteral(" />\r\n    <meta content=\"always\" name=\"referrer\"/>\r\n\r\n    ");

        // The shared CSS is written before the inline style block, so the GenCss rules come after
        // it in the head.
        PartialView(new UIControls_CommonCss()); 
        
WriteLiteral("\r\n\r\n    <style type=\"text/css\">\r\n      ");
      // GenCss, GenHtml and InitControlWriterJs go through Html.Raw so their markup and script are
      // emitted as is rather than escaped as text.
      Write(Html.Raw(ViewData["GenCss"]));
      
WriteLiteral("\r\n    </style>\r\n</head>\r\n<body>\r\n    <script>\r\n\t\tUtil = {};\r\n\t\tUtil.top " +
"= window;\r\n\t\tRoot = {};\r\n\t\twebctr = {};\r\n\t\t_global = {};\r\n\t\tComm = {};\r\n\t" +
"\t_temporary = {};    //临时数据\r\n\t\t_props = {};\r\n    </script>\r\n\r\n    <div id='fk-limtUv' class='fk-limtUv'> </div> ");
Write(Html.Raw(ViewData["GenHtml"]));

            
            #line 95 "Pages/Public/Design_colprevdb.cshtml"
                                      
WriteLiteral("\r\n    <script>\r\n\t\tvar _global = {};\r\n\t\tvar _delete = {rows:[], controls:[]};\r\n\t\t_global.manageMode = false;\r\n\t\tvar _resRoot = '/static';\r\n\t\t_global.colId = \"");


            
            #line 100 "Pages/Public/Design_colprevdb.cshtml"
    Write(pdattr._colId);

            
            #line default
            #line hidden
WriteLiteral("\";\r\n\t\t_global.resRoot = \"/static\";\r\n    </script>\r\n\r\n    ");

        // The shared scripts are included after the _global setup and before the
        // InitControlWriterJs block.
        PartialView(new UIControls_CommonJs()); 
        
WriteLiteral("\r\n    <script>\r\n\t\t");
      Write(Html.Raw(ViewData["InitControlWriterJs"]));
      
WriteLiteral("\r\n    </script>\r\n\r\n\r\n    <div class=\"fkw_clear\"></div>\r\n\r\n</body>\r\n</html>\r\n");
        }
    }
}
#pragma warning restore 1591
