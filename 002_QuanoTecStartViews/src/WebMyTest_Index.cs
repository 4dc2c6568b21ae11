/*
 * Renders a bare HTML page that prints the pid view-data value inside a paragraph.
 */
using System;
using System.Threading.Tasks;
using QuanoTec.Toolkit;


using Microsoft.AspNetCore.Http;






namespace QuanoTec.StartViews
{
 public class WebMyTest_Index : RazorViewBase<Object>
    {
public async override System.Threading.Tasks.Task ExecuteAsync(){



// With Layout set to null, no shared layout wraps this page.
Layout=null;


var  pid = ViewData["pid"] as string;


WriteLiteral("<html>\r\n    <body>\r\n    <p>hello  ");


Write(pid);


WriteLiteral("</p>\r\n    </body>\r\n</html>\r\n");
        }
    }

}
