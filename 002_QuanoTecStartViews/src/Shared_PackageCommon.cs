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
    public class Shared_PackageCommon : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
  
    Layout = null;

#line default
#line hidden

            // prop names the model field that Element UI form validation and reset use. It must
            // match the PackageNo field that setPackageDataCommon clears.
            WriteLiteral("\r\n<el-form-item class=\"form-group\" label=\"功能模板\" prop=\"PackageNo\">\r\n    ");
            // A missing ViewData entry casts to null without throwing, while an entry of any type
            // other than string[,] throws InvalidCastException here. The third argument must stay
            // in step with the prop above.
            Write(Html.ElSelect("id_PackageNo", (string[,])ViewData["PlAllPackages"], "formData.PackageNo"));
            WriteLiteral("\r\n</el-form-item>\r\n\r\n\r\n\r\n");
        }
    }
}
#pragma warning restore 1591
