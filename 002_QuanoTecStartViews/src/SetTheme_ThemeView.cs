/*
 * Renders a standalone preview page for one theme. With Layout set to null, it writes a complete
 * HTML document whose base stylesheet is fixed. It then injects the record's ThemeStyle CSS in a
 * second style block. The body is a static sample: a header, a left column with one labelled span
 * per theme-* class, and a table of sample rows with themed buttons. Each element therefore shows
 * whatever colours the injected stylesheet gives its classes. The server's only variable input is
 * the SysSetTheme record taken from ViewData["ThemesData"], and the markup does not change between
 * themes.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using QuanoTec.Sys.Model;
    using QuanoTec.Sys.Resources;
    using QuanoTec.StartViews;
	
	
	/// <summary>
	/// Takes its input from ViewData rather than the object model.
	/// </summary>
	public class SetTheme_ThemeView : RazorViewBase<object>
	{
		/// <summary>
		/// Writes the whole response in one pass, in order: base styles, injected theme CSS, script
		/// tags and then the static sample body.
		/// </summary>
		public override async Task ExecuteAsync()
		{
WriteLiteral("\r\n");

			
		// A null Layout makes this view's own html, head and body the entire response, with no
		// manage layout wrapped around it.
		Layout = null;
			string cultureTag=ViewData["CultureTag"] as string;
			// The record must be present: ThemeStyle is read from it below, and only that property
			// has a null check.
			SysSetTheme themesData=ViewData["ThemesData"] as SysSetTheme;
// The base styles cover layout, spacing and table borders only. The theme colours come from the
// block written after them, which wins over these rules wherever the selectors have equal
// specificity.
WriteLiteral(@"
<!DOCTYPE html>

<html xmlns=""http://www.w3.org/1999/xhtml"">
<head runat=""server"">
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8""/>
    <title>主题预览</title>
     <style type=""text/css"">
    
         body{
             font-size:14px;
         }
        .topheader {   
             width:100%;
            display:block;
             height:45px;
        }

        .topheader .systitle {
    padding: 5px 0;
    margin: 5px 35px 0 30px;
    float: left;
    transition: .5s;
    overflow: hidden;
    width: 126px;
    font-weight: bold;
    font-size: 16px;
}
        .centercontent {
    display: flex;
    height: 100%;
    margin:10px;
    flex-direction:row;
    flex-wrap:nowrap;

}
.device_mobile  .centercontent {
    flex-direction:column;
    justify-content:center;
    align-items:center;
}

       .leftmenu {
    background-color: white;
    width: 20%;
    margin-right: 10px;
    margin-left:2%;
    margin-right:2%;
     display:flex;
    flex-direction:column;
}
        .color-span {
            display:flex;
            margin:10px;
            padding:10px;
            border-width:2px;
            border-style:solid;
            border-color:white;
        }
       .maincontent {
    width: 70%;
      margin-left:2%;
    margin-right:2%;
}
        .auto-table {
            width:100%;
            min-width: 100%;
            table-layout:fixed;
           
            border-radius: 3px 3px 0 0;
            border-collapse: separate;
    border-spacing: 0;
    text-align: left;
    border-radius: 3px 3px 0 0;
    overflow: hidden;
        }
        .griddevice {
            width:100%;
        }
         .griddevice {

             min-height:350px;
        }
           .griddevice>.auto-table {
            overflow:scroll;
        }

        .auto-table tr.ZmTr>th {
    min-width: 40px;
    background: #eef1f9;
    padding: 6px 8px;
    position: relative;
    height: 45px;
}

         .auto-table tr.bodytr >td {
    border-bottom: 1px solid #eef1f9;
    padding: 0 8px;
    height: 45px;
    white-space:nowrap;
    overflow:hidden;
    text-overflow: ellipsis;
}

                .auto-table tr.bodytr:hover {
    background-color:#f5f7fc;
}

.buttonitem,.cmd-button,.row-cmd-button {
    display: inline-block;
    margin-bottom: 0;
    font-weight: 500;
    text-align: center;
    touch-action: manipulation;
    cursor: pointer;
    white-space: nowrap;
    line-height: 1.5;
    padding: 0 15px;
    font-size: 14px;
    border-radius: 17px;
    height: 28px;
    position: relative;
    border-width:1px;
    border-style:solid;
}

 .ButtonList .buttonitem {
     width:120px;
}
    
         </style>
    <style type=""text/css"">
        ");

			 // Html.Raw writes the CSS unencoded, so selectors and quotes reach the browser as
			 // written. Replacing "</" with "<\/" stops the stored text from closing the style
			 // element early. For example, "a{}</style>" is written as "a{}<\/style>". When
			 // ThemeStyle is null, the null-conditional skips Replace and passes null on to
			 // Html.Raw.
			 Write(Html.Raw(themesData.ThemeStyle?.Replace("</", "<\\/")));
// After the style blocks, the head loads jquery, jquery-ext and framework from /js. The header
// strip takes the theme-header background and text classes, so it previews those two colours.
WriteLiteral(@"
    </style>
    <script src=""/js/jquery.js?v=2021021611137""></script>
    <script type='text/javascript' src='/js/jquery-ext.js?v=2021021611137'></script>
    <script type='text/javascript' src='/js/framework.js?v=2021021611137'></script>
   
</head>
<body>
    <div class=""tpl manage show"">
    <div class=""topheader theme-header-background-color"">
        <div class=""systitle theme-header-text-color"">主题预览</div>
    </div>

    <div class=""centercontent"">
    <div class=""leftmenu"">
    <span class=""color-span  theme-border-color"">theme-border-color</span>
 <span class=""color-span  theme-shadow-background-color"">theme-shadow-background-color</span>
 <span class=""color-span  theme-mask-background-color"">theme-mask-background-color</span>
 <span class=""color-span  theme-toolbar-background-color"">theme-toolbar-background-color</span>
 <span class=""color-span  theme-toolbar-border-color"">theme-toolbar-border-color</span>
 <span class=""color-span  theme-header-background-color"">theme-header-bac");

// Each span's text is its own class name, so the preview labels which theme colour every swatch
// shows. The literal is split mid-word, but the output is continuous.
WriteLiteral(@"kground-color</span>
 <span class=""color-span  theme-header-text-color"">theme-header-text-color</span>
 <span class=""color-span  theme-body-background-color"">theme-body-background-color</span>
 <span class=""color-span  theme-body-text-color"">theme-body-text-color</span>
 <span class=""color-span  theme-grid-header-background-color"">theme-grid-header-background-color</span>
 <span class=""color-span  theme-cell-border-color"">theme-cell-border-color</span>
 <span class=""color-span  theme-alt-background-color"">theme-alt-background-color</span>
 <span class=""color-span  theme-selected-background-color"">theme-selected-background-color</span>
 <span class=""color-span  theme-selected-text-color"">theme-selected-text-color</span>
 <span class=""color-span  theme-selected-border-color"">theme-selected-border-color</span>
 <span class=""color-span  theme-hover-background-color"">theme-hover-background-color</span>
 <span class=""color-span  theme-hover-text-color"">theme-hover-text-color</span>
 <span class=""color-s");

// Continues the swatch list with the hover, invalid, menu and button classes; adding a theme class
// to the preview means adding a span here.
WriteLiteral(@"pan  theme-hover-border-color"">theme-hover-border-color</span>
 <span class=""color-span  theme-invalid-background-color"">theme-invalid-background-color</span>
 <span class=""color-span  theme-invalid-border-color"">theme-invalid-border-color</span>
 <span class=""color-span  theme-invalid-text-color"">theme-invalid-text-color</span>
 <span class=""color-span  theme-menu-background-color"">theme-menu-background-color</span>
 <span class=""color-span  theme-menu-text-color"">theme-menu-text-color</span>
 <span class=""color-span  theme-menu-border-color"">theme-menu-border-color</span>
 <span class=""color-span  theme-button-background-color"">theme-button-background-color</span>
 <span class=""color-span  theme-button-text-color"">theme-button-text-color</span>
 <span class=""color-span  theme-button-border-color"">theme-button-border-color</span>


    </div>
     <div class=""maincontent"">
                   
                      <div class=""griddevice  "">

                      <table class=""ZmTable"">
   ");

// The sample grid uses fixed names and numbers; its header row carries ZmTr and its body rows
// bodytr, matching the row selectors in the base styles.
WriteLiteral(@"                       <tbody>
                              
                              <tr class=""ZmTr""><th class=""ZmTh""><div class=""headercell  "">
名称</div></th> <th class=""ZmTh""><div class=""headercell  "">
电话</div></th> <th class=""ZmTh""><div class=""headercell  "">
操作</div></th></tr> 
                              
                              <tr class=""bodytr ""><td class=""ZmTd""><div class=""bodycell  "">
管理端名称</div></td> <td class=""ZmTd""><div class=""bodycell  "">
13800000000</div></td> 
                                   <td class=""ZmTd""><div class=""h-layout"">
                                       <button data-editid=""1"" data-formid=""AdminApp"" titlebar=""btnbartypenone"" iconclass=""icon-xiugai"" iconunicode=""&#xe606;"" 
                                       class="" theme-button-background-color theme-button-border-color theme-button-text-color CmdButton RowCmdButton"">编辑</button> <button data-editid=""1"" data-formid=""AdminApp"" 
                                           titlebar=""btnbartypenone"" iconclas");

// The row buttons carry the theme-button background, border and text classes. Their data-editid
// and data-formid attributes are plain markup with no handler on this page.
WriteLiteral(@"s=""icon-shanchu"" iconunicode=""&#xe6ac;""
                                            class="" theme-button-background-color theme-button-border-color theme-button-text-color CmdButton RowCmdButton"">删除</button></div></td></tr>
                              
                              <tr class=""bodytr ""><td class=""ZmTd""><div class=""bodycell  "">
13900001111</div></td> <td class=""ZmTd""><div class=""bodycell  "">
13900001111</div></td>

                                       
                                       <td class=""ZmTd""><div class=""h-layout"">
                                           <button data-editid=""2"" data-formid=""AdminApp"" titlebar=""btnbartypenone"" iconclass=""icon-xiugai"" iconunicode=""&#xe606;""
                                           class="" theme-button-background-color theme-button-border-color theme-button-text-colorCmdButton RowCmdButton"">编辑</button> 
                                           <button data-editid=""2"" data-formid=""AdminApp"" titlebar=""btnbartypenone"" iconclass=""icon-shanchu"" i");

// The third sample row repeats the same button markup with a different data-editid.
WriteLiteral(@"conunicode=""&#xe6ac;""
                                           class="" theme-button-background-color theme-button-border-color theme-button-text-colorCmdButton RowCmdButton"">删除</button></div></td></tr>
                              
                              <tr class=""bodytr ""><td class=""ZmTd""><div class=""bodycell  "">
13812341234</div></td> <td class=""ZmTd""><div class=""bodycell  "">
13812341234</div></td> 
                                   <td class=""ZmTd""><div class=""h-layout"">
                                       <button data-editid=""1002"" data-formid=""AdminApp"" 
                                           titlebar=""btnbartypenone"" iconclass=""icon-xiugai"" iconunicode=""&#xe606;""
                                            class="" theme-button-background-color theme-button-border-color theme-button-text-color CmdButton RowCmdButton"">编辑</button>
                                       
                                        <button data-editid=""1002"" data-formid=""AdminApp"" titlebar=""btnbartypenone"" iconcl");

// Closes the last sample row and the table; the whitespace padding that follows carries no
// content.
WriteLiteral(@"ass=""icon-shanchu""
                                            iconunicode=""&#xe6ac;"" class="" theme-button-background-color theme-button-border-color theme-button-text-color CmdButton RowCmdButton"">删除</button>

                                                                                                                                           </div></td></tr>
                              
                            
                          </tbody></table>

                      </div>

              </div>                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                                    ");

// Closes the layout containers and the document itself, so nothing is written after the html
// element.
WriteLiteral(@"                                                                                                                                                                                                                                                      </div> 


        </div>
</body>
</html>
");
		}
	}
}
#pragma warning restore 1591
