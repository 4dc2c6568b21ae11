#pragma warning disable 1591
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Written from Views/Portal/AboutInfo.cshtml: the product and licence information page.
    /// </summary>
    public class Portal_AboutInfo : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {

    Layout = "../Shared/_Manage.cshtml";
    string cultureTag = ViewData["CultureTag"] as string;
    ViewData["Title"] = QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_About") + "QuanoTec";

WriteLiteral(@"

");
DefineSection("Scripts", async () => {
WriteLiteral(@"
        <style type=""text/css"">
        body, form {
            margin: 0px;
            padding: 0px;
            font-size: 10pt;
            font-family: Microsoft Sans Serif,新宋体, 微软雅黑;
        }
        a, a:link, a:visited, a:acv {
            color: #f00;
        }
        .bar {
            font-weight: bolder;
            color: #2F3488;
            line-height: 2em;
            background-color: #F7FAFE;
            margin-top: 10px;
             margin-bottom: 10px;
            padding: 5px;
        }
        .infotable{
            margin-top: 10px;
             margin-bottom: 10px;
        }
    </style>
    <script type=""text/javascript"">
  ManageVue({
  data() {
    return {		
    }
  },
mounted(){
},
methods: {
    
  }
});
    </script>

");
});
WriteLiteral(@"
    <div class=""bar"">
        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Product_Information"));
WriteLiteral(@"
    </div>
    <table border=""0"" cellpadding=""5"" cellspacing=""0"" class=""infotable"">
        <tr>
            <td crspan=""2"" style=""width: 120px; text-align: center;"">
                <img src=""../Images/Logo.jpg"" />
            </td>
            <td style=""width: 100px;"">
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Product"));
WriteLiteral(@"
            </td>
            <td>
                助码快速开发软件 ");
Write(ViewData["LicensedTo"]);
WriteLiteral(@"  ");
Write(ViewData["LicenseLevelText"]);
WriteLiteral(@"
            </td>
        </tr>
        <tr>
            <td>
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Vno"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write("2.6");
WriteLiteral(@"
                Sub
                ");
Write("7");
WriteLiteral(@"
                Build
                ");
Write("1190");
WriteLiteral(@"
            </td>
        </tr>
    </table>
    <div class=""bar"" style=""display:none;"">
        ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_License_Information"));
WriteLiteral(@"
    </div>
    <table  style=""display:none;"" border=""0"" cellpadding=""5"" cellspacing=""0"">
        <tr>
            <td crspan=""6"" style=""width: 120px; text-align: center;"">
                <img src=""");
Write("../Images/" + ViewData["UserLogo"]);
WriteLiteral(@""" />
            </td>
            <td>
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Licensed_To"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write(ViewData["LicensedTo"]);
WriteLiteral(@"
            </td>
        </tr>
        <tr>
            <td>
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_License_Type"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write(ViewData["LicenseIsTrial"]);
WriteLiteral(@"
            </td>
        </tr>
        <tr>
            <td>
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_License_ID"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write(ViewData["LicenseID"]);
WriteLiteral(@"
            </td>
        </tr>
        <tr>
            <td>
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_License_Start_Date"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write(ViewData["LicensedStartDate"]);
WriteLiteral(@"
            </td>
        </tr>
        <tr>
            <td>
                ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_License_Expiration"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write(ViewData["LicensedExpirationDate"]);
WriteLiteral(@"
            </td>
        </tr>
        <tr>
            <td>
               ");
Write(QuanoTec.Sys.Resources.Lang.GetString(cultureTag, "_Licensed_Number_Of_Online_Users"));
WriteLiteral(@"
            </td>
            <td>
                ");
Write(ViewData["LicensedUsers"]);
WriteLiteral(@"
            </td>
        </tr>
    </table>
    <div style=""padding: 5px; border-top: 1px solid #ccc; line-height: 2em; text-align: center;
        background-color: #F7FAFE;"">
        <div style=""font-family: arial, helvetica, sanserif;"">
            ");
Write(ViewData["LicenseCopyRightEN"]);
WriteLiteral(@"
        </div>
        <div>
            ");
Write(ViewData["LicenseCopyRightCN"]);
WriteLiteral(@"
        </div>
    </div>
");
        }
    }
}
#pragma warning restore 1591
