#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using QuanoTec.WebStart;
using QuanoTec.WebStart.Helpers;

namespace QuanoTec.StartViews
{
    public class Shared_PackageCommonScript : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
  
    Layout = null;

#line default
#line hidden
            // PackageCommon writes into vobj.methods, so that object must already exist or the
            // call throws a TypeError. It returns the same vobj it was given. setPackageDataCommon
            // sets PackageNo to an empty string and returns the form data object it received, not
            // a copy.
            WriteLiteral("    <script type=\"text/javascript\">\r\n    function PackageCommon(vobj) {\r\n\r\n  \r\n        vobj.methods.setPackageDataCommon = function (formData) {\r\n            var that = this;\r\n            formData.PackageNo = \'\';\r\n            return formData;\r\n        };\r\n\r\n        return vobj;\r\n    }\r\n    </script>\r\n");
        }
    }
}
#pragma warning restore 1591
