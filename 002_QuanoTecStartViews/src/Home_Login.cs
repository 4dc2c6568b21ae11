/*
 * Renders the start-up pages as view classes. Each class overrides ExecuteAsync and writes its
 * page in order through Write and WriteLiteral, which it inherits from RazorViewBase. Home_Login
 * is the largest view: it builds a Vue and Element UI login form, prefills it from the model and
 * loads a verification-code image. It posts the entered fields to UserSession/userLogin and then
 * navigates to the address returned in Go. Home_start builds the application shell from asset
 * paths stored in ViewData, and Log_Log lists log files inside a shared layout. The remaining
 * views set Layout to null and emit a short fixed page or message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Threading.Tasks;
using System.IO;
using System.Globalization;
using CultureInfo = System.Globalization.CultureInfo;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Models;
using QuanoTec.Sys.Resources;


#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Shows a message and then sends the browser straight on to a fixed configuration page, with
    /// no user action needed.
    /// </summary>
    public class Home_AutoLogin : RazorViewBase<QuanoTec.WebStart.Models.LoginModel>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {
// Writes model ahead of all markup, so whatever it renders comes before the doctype.
Write(model);

WriteLiteral("");


              
            

                ViewData["Title"] = "登陆";
               
            
            #line default
            #line hidden
  
    // With Layout null, no shared layout wraps this output, so the literal below has to supply the
    // whole document itself.
    Layout = null;


            
            #line default
            #line hidden
WriteLiteral(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head >
    <meta http-equiv=""Content-Type"" content=""text/html;charset=UTF-8"" />
    <meta http-equiv=""pragma"" content=""no-cache"" />
    <meta http-equiv=""Cache-Control"" content=""no-cache, must-revalidate"" />
    <meta http-equiv=""expires"" content=""0"" />
    <title>
        自动登陆
    </title>  
</head>
<body>
    <div>");
// Puts the message that the caller stored under "msg" inside the only visible div.
Write(ViewData["msg"]);

// The inline script changes location as soon as it runs, so the message is visible only until the
// next page starts loading.
WriteLiteral(@"</div>
    <script type=""text/javascript"">
        window.location.href = ""/ConfigTime/Default.aspx"";
    </script>
</body>
</html>
");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Login page: the server fills in the localized texts and the model-supplied fragments, and a
    /// Vue instance created at the end of the body handles validation and submission.
    /// </summary>
    public class Home_Login : RazorViewBase<QuanoTec.WebStart.Models.LoginModel>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {
Write(model);

WriteLiteral("");


              
            

                ViewData["Title"] = "登陆";
               
            
            #line default
            #line hidden
            
            #line 10 "StartViews/Home_Login.cshtml"
  
    Layout = null;


            
            #line default
            #line hidden
WriteLiteral("<!DOCTYPE html>\r\n<html>\r\n<head>\r\n    <meta http-equiv=\"Content-Type\" content=\"text/ht" +
"ml;charset=UTF-8\" />\r\n    <meta http-equiv=\"pragma\" content=\"no-cache\" />\r\n    <meta " +
"http-equiv=\"Cache-Control\" content=\"no-cache, must-revalidate\" />\r\n    <meta htt" +
"p-equiv=\"expires\" content=\"0\" />\r\n     <meta name=\"viewport\" content=\"width=devic" +
"e-width, initial-scale=1.0\">\r\n     <meta name=\"renderer\" content=\"webkit\">\r\n    <t" +
"itle>\r\n        ");
// The title language comes from the server thread's current culture, mapped through
// Lang.GetDefaultCultureTag. The noscript text below uses the model's culture tag instead, so the
// two can differ.
Write(Lang.GetString(Lang.GetDefaultCultureTag(CultureInfo.CurrentCulture.IetfLanguageTag), "_User_Login"));

WriteLiteral(@"
    </title>
  <link href=""https://at.alicdn.com/t/font_1087375_afizzi89vp8.css?spm=a313x.7781069.1998910419.73&file=font_1087375_afizzi89vp8.css&v=2019032211394"" rel=""stylesheet"" type=""text/css"" />

  <link rel=""stylesheet"" href=""/element-ui/lib/theme-chalk/index-src.css?v=2021021611129"">

           <!-- Mainly scripts -->
     <script src=""/js/jquery.js?v=2021021611137""></script>
    <script type='text/javascript' src='/js/jquery-ext.js?v=2021021611137'></script>
     <script type='text/javascript' src='/js/vue.js?v=2021021611137'></script>

   <script src=""/element-ui/lib/index.js""></script>

      <script src=""../Scripts/zmutil.js?v=1.2.0""></script>

        

      <style type=""text/css"">

          body{
              margin:0px;
              background-color: #2d3a4b;
          }
/* reset element-ui css */
.login-container .el-input {
  height: 47px;
}
.login-container .el-input input {
  background: transparent;
  border: 0px;
  -webkit-appearance: none;
  border-radi");
WriteLiteral(@"us: 0px;
  padding: 12px 5px 12px 15px;
  color: #fff;
  height: 47px;
  caret-color: #fff;
}
.login-container .el-input input:-webkit-autofill {
  box-shadow: 0 0 0px 1000px #283443 inset !important;
  -webkit-text-fill-color: #fff !important;
}
.login-container .el-form-item {
  border: 1px solid rgba(255, 255, 255, 0.1);
  background: rgba(0, 0, 0, 0.1);
  border-radius: 5px;
  color: #454545;
}

.login-container {
    min-height: 100%;
    width: 100%;
    background-color: #2d3a4b;
    overflow: hidden;
}

    .login-container .login-form {
        position: relative;
        width: 520px;
        max-width: 100%;
        padding: 160px 35px 0;
        margin: 0 auto;
        overflow: hidden;
    }

    .login-container .title-container {
        position: relative;
    }

        .login-container .title-container .title {
            font-size: 26px;
            color: #eee;
            margin: 0px auto 40px auto;
            text-align: center;
            fon");
WriteLiteral(@"t-weight: bold;
        }

    .login-container .show-pwd {
        position: absolute;
        right: 10px;
        top: 7px;
        font-size: 16px;
        color: #889aa4;
        cursor: pointer;
        user-select: none;
    }

    .input-group-addon-vimg{
        width:70px;
    }         
  </style>

</head>
<body>
    <noscript>
        ");
// The explicit cast needs Model to be a BasePageModel at runtime; a LoginModel that is not one
// throws InvalidCastException here.
Write(Lang.GetString(((QuanoTec.WebStart.Models.BasePageModel)this.Model).GetCultureTag(), "_Your_Bcrser_Does_Not_Support_JavaScript"));

// The ref names and the loginForm and loginRules bindings must match the Vue instance defined
// later, because handleLogin and showPwd reach the inputs through $refs.
WriteLiteral(@"
    </noscript>
    <div class=""login-container"" id=""login-container"">
    <el-form ref=""loginForm"" :model=""loginForm"" :rules=""loginRules"" class=""login-form"" auto-complete=""on"" label-position=""left"">
      <div class=""title-container"">
        <h3 class=""title"">云匠低代码开发软件</h3>
      </div>

      <el-form-item prop=""username"">
        <el-input
          ref=""username""
          v-model=""loginForm.username""
          placeholder=""用户名""
          name=""username""
          type=""text""
          tabindex=""1""
          auto-complete=""on""
        />
      </el-form-item>

      <el-form-item prop=""password"">
        <el-input
          :key=""passwordType""
          ref=""password""
          v-model=""loginForm.password""
          :type=""passwordType""
          placeholder=""密码""
          name=""password""
          tabindex=""2""
          auto-complete=""on""
          v-on:keyup.enter.native=""handleLogin""
        />
        <span class=""show-pwd"" v-on:click=""showPwd"">
          <svg-icon :");
// The icon follows passwordType, and showPwd toggles that value between 'password' and empty,
// which shows the password as plain text.
WriteLiteral("icon-class=\"passwordType === \'password\' ? \'eye\' : \'eye-open\'\" />\r\n        </span>" +
"\r\n      </el-form-item>\r\n\r\n       ");
// Inserts the model's litOTP content between the password and verification-code fields.
Write(this.Model.litOTP);

// The image starts with a placeholder source; the mounted hook swaps in a server-generated
// verification code.
WriteLiteral(@"

       <el-form-item prop=""verificationCode"">
        <el-input
          ref=""verificationCode""
          v-model=""loginForm.verificationCode""
          placeholder=""验证码""
          name=""verificationCode""
          type=""text""
          tabindex=""1""
          auto-complete=""on""
        >
         <img slot=""append""  id=""img_VerificationCode""  class=""input-group-addon-vimg""  src=""Images/logo.jpg""");
// Both attributes are written with zero values, so they appear as empty alt and title attributes.
BeginWriteAttribute("alt", " alt=\"", 4800, "\"", 4806, 0);
EndWriteAttribute();
BeginWriteAttribute("title", " title=\"", 4807, "\"", 4815, 0);
EndWriteAttribute();
// The .native.prevent modifier stops the browser's own form submission, so login happens only
// through handleLogin. Pressing Enter in the password field calls handleLogin as well.
WriteLiteral(" />\r\n    </el-input>\r\n      </el-form-item>\r\n\r\n      <el-button :loading=\"loading\"" +
" type=\"primary\" style=\"width:100%;margin-bottom:30px;\"v-on:click.native.prevent" +
"=\"handleLogin\">登录</el-button>\r\n      ");
// Adds the model's login extension content inside the form, below the login button; false is the
// argument this page passes to GetLoginExt.
Write(((QuanoTec.WebStart.Models.BasePageModel)this.Model).GetLoginExt(false));

// validateUsername accepts every value, so the required rule is the only username check.
// validatePassword rejects values shorter than 3 characters: "ab" fails and "abc" passes.
WriteLiteral(@"
    </el-form>
  </div>

    <script type=""text/javascript"">

       var myVue = new Vue( {
  el:""#login-container"",
  data:function() {
    const validateUsername = (rule, value, callback) => {
      if (false) {
        callback(new Error('Please enter the correct user name'))
      } else {
        callback()
      }
    }
    const validatePassword = (rule, value, callback) => {
      if (value.length < 3) {
        callback(new Error('最小密码长度不能小于3位'))
      } else {
        callback()
      }
    }
    return {
      loginForm: {
        username: '");
// Places the model's LoginUserId inside the quoted string that becomes the initial username.
Write(this.Model.LoginUserId);

WriteLiteral("\',\r\n        password: \'");
// Places the model's LoginPassword into the initial password in the same way.
Write(this.Model.LoginPassword);

// The verification code starts empty. mounted loads the image at once and reloads it on every
// click. The millisecond timestamp makes each request address unique, so the browser cannot return
// a cached image and each click gets a new code.
WriteLiteral(@"',
        verificationCode:""""
      },
      loginRules: {
        username: [{ required: true, trigger: 'blur', validator: validateUsername }],
        password: [{ required: true, trigger: 'blur', validator: validatePassword }]
      },
      loading: false,
      passwordType: 'password',
      redirect: undefined
    }
  },  mounted() {
       var imgVerificationCode = $('#img_VerificationCode');

        if (imgVerificationCode) {
            imgVerificationCode.click( function () {
           imgVerificationCode.attr('src', '/UserSession/getVerificationCode.aspx?t=' + (new Date()).getTime());
            });
           imgVerificationCode.attr('src', '/UserSession/getVerificationCode.aspx?t=' +(new Date()).getTime());
        }
  },
  methods: {
    showPwd() {
      if (this.passwordType === 'password') {
        this.passwordType = ''
      } else {
        this.passwordType = 'password'
      }
      this.$nextTick(() => {
        this.$refs.password.focus()
      })
 ");

// handleLogin runs only when form validation passes. It sends SNO and OTP as empty strings
// together with the three form fields, and loading drives the button spinner. On success the
// browser goes to jobj.Go from the response. On failure an alert is shown and the page stays.
WriteLiteral(@"   },
    handleLogin() {
        var that=this;
      this.$refs.loginForm.validate(function(valid){
        if (valid) {
          that.loading = true;
            var data={};
                data[""SNO""]="""";
                data[""OTP""]="""";
                 data[""UserID""]=that.loginForm.username;
                   data[""Password""]=that.loginForm.password;
                     data[""VerificationCode""]=that.loginForm.verificationCode;


                zmutil.postJson(""UserSession"", ""userLogin"", {}, data,  function (jobj) {
                     that.loading = false
                    console.log(jobj);
                   location.href=jobj.Go;
                },
                function (message) {
                     that.loading = false
                   alert(""提交数据失败！"");
                });


      }else {
          console.log('error submit!!')
          return false
        }
      });


    }
  }
});
        
    </script>

     <div  style=""position: fixed; lef");
// The footer is fixed to the bottom of the viewport and shows the version, sub and build numbers
// that are written as constants.
WriteLiteral(@"t: 0px; right: 0px; bottom: 0px; padding: 5px; background-color: #fff;
        line-height: 1.5em; border-top: 1px solid #ccc; text-align: center;"">
            QuanoTec V");
           Write("2.6");

WriteLiteral("\r\n            Sub\r\n            ");
           Write("7");

WriteLiteral("\r\n            Build\r\n            ");
           Write("1190");

WriteLiteral("\r\n            &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;\r\n            ");
           // The license text and ICP code come from the model and are written after the version
           // numbers on the same footer line.
           Write(((QuanoTec.WebStart.Models.BasePageModel)this.Model).GetLicenseCopyRightEN());

WriteLiteral("\r\n            ");
           Write(this.Model.litICPCode);

WriteLiteral("\r\n        </div>\r\n    ");
// The model's script and counting-plugin fragments are written last in the body, after the Vue
// instance has been created.
Write(this.Model.litJavaScript);

WriteLiteral("\r\n    ");
Write(this.Model.litCountPluginCode);

WriteLiteral("\r\n</body>\r\n</html>\r\n");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Sets no layout and reads the culture tag, but its output is only a single line break.
    /// </summary>
    public class Home_Logout : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");

            
            #line 3 "StartViews/Home_Logout.cshtml"
  
    Layout = null;
    var cultureTag = ViewData["CultureTag"];
   
            
            #line default
            #line hidden
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Without a layout, outputs one paragraph telling the user that the project library must be
    /// upgraded from the client.
    /// </summary>
    public class Home_NeedProjectUpgrade : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {

            
            #line default
            #line hidden
            
            #line 2 "StartViews/Home_NeedProjectUpgrade.cshtml"
  
    Layout = null;


            
            #line default
            #line hidden
WriteLiteral("<p>当前项目库需要升级，请打开客户端对该项目库进行升级！</p>\r\n");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Without a layout, outputs one paragraph telling the user that the project must be upgraded
    /// from the client.
    /// </summary>
    public class Home_NeedUpgrade : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {

            
            #line default
            #line hidden
            
            #line 2 "StartViews/Home_NeedUpgrade.cshtml"
  
    Layout = null;


            
            #line default
            #line hidden
WriteLiteral("<p>该项目需要升级，请打开客户端对该项目进行升级！</p>\r\n");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Without a layout, outputs one paragraph saying that no project was found for the requested
    /// domain.
    /// </summary>
    public class Home_Project : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {

            
            #line default
            #line hidden
            
            #line 2 "StartViews/Home_Project.cshtml"
  
    Layout = null;


            
            #line default
            #line hidden
WriteLiteral("    <p>没有找到该域名所创建的项目</p>\r\n");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Emits HTML prepared by the caller, then a style block for list and table pages.
    /// </summary>
    public class Home_run : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {
WriteLiteral("\r\n");


            
            #line 3 "StartViews/Home_run.cshtml"
  
    Layout = null;
    var cultureTag = ViewData["CultureTag"];
    

            
            #line default
            #line hidden
WriteLiteral("\r\n");

            
            #line 8 "StartViews/Home_run.cshtml"
      
// Html.Raw writes ViewData["html"] without encoding, so the caller's markup reaches the page
// exactly as given.
Write(Html.Raw(ViewData["html"]));

            
            #line default
            #line hidden
// Only some rules in this block are active: HLayout as a flex row, font sizes and colours for
// auto-table headers and body cells, and a minimum grid height of the viewport minus 200px on PC.
// The rest sit inside CSS comments.
WriteLiteral(@"
<style type=""text/css"">
              .HLayout {
                  display:flex;
                  flex-direction:row;
              }

    .auto-table tr.auto-tr > th {
        box-sizing: border-box;
        color:#555;
        font-size:14px;
    }

    .auto-table tr.bodytr > td {
        color:#333;
        font-size: 14px;
    }

    .device_pc .zmlist div.griddevice {
        min-height:calc(100vh - 200px);
    }


/*     .device_pc .form-textbox, .device_pc .form-password, .device_pc .form-number, .device_pc .form-pick-list {
        line-height: 32px;
        height: 32px;
    }

    .device_pc .fitlayoutcell{
        margin-bottom:5px;
        margin-top:5px;
        padding-bottom:3px;
        padding-top:3px;
    }

         .zm-table-text-link{
            display:inline;
        }

        */

/*     .device_pc .fkw_web_row_pc_full {
        justify-content: center;
    } */


   /*  .device_pc .fkw_web_container{
        width: 100%;
    }
    .");
WriteLiteral(@"device_pc .fkw_web_content {
        width: 100%;
    }
    .device_pc .fkw_web_footer {
        width: 100%;
    }

    .device_pc .webtop {
        width: 100%;
    }

    .device_pc .fkw_web_header {
        width: 100%;
    }

    .device_pc .g_header_content {
        width: 100%;
    } */

    /*     .device_pc .core-content {
        min-width:20rem;
    } */
/*     .device_pc body {
        overflow-x:auto;
    } */

   /*  

    .frame-manage .core-content {
        min-width: 750px;
    } */
  /*   .device_pc .fkw_root_container {
        min-width:1200px;
    } */

  /*   .frame-manage .frame-page {
        overflow-x: auto;
        scrollbar-width: inherit;
    } */

 /*    .device_pc .fkw_root_container {
        max-width:1250px;
        margin:0 auto;
    } */

/*     .frame-manage .core-content {
        overflow:auto;
    } */

/*     .manage__bargain__doprocess{
        background-color:yellow;
    }

        .manage__bargain__doprocess .c");
WriteLiteral(@"ore-content {
            background-color:antiquewhite;
        }
  
    .manage__bargain__doprocess .doprocess-header {
            background-color:aquamarine;
    } */


    </style>

");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Application shell: it loads the script and style assets, configures sea.js, and swaps
    /// between the default and manage templates as the app switches views.
    /// </summary>
    public class Home_start : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {

WriteLiteral("\r\n");


            
            #line 3 "StartViews/Home_start.cshtml"
  
    Layout = null;
    var cultureTag = ViewData["CultureTag"];
    var distPath = ViewData["DistPath"];
    // The as-string casts yield null when a key is absent or holds something other than a string.
    var customComponentJsPath = ViewData["CustomComponentJsPath"] as string;
    var customComponentCssPath = ViewData["CustomComponentCssPath"] as string;
    var appCommonCssPath = ViewData["AppCommonCssPath"] as string;
    var appCommonJsPath = ViewData["AppCommonJsPath"] as string;
    var appThemeCssPath = ViewData["AppThemeCssPath"] as string;
    var appDefaultCssPath = ViewData["AppDefaultCssPath"] as string;
    var mapJs = ViewData["MapJs"] as string;

   
            
            #line default
            #line hidden
// SYSTEM holds shared client state. App registers the app object: it sets its token, attaches
// appcommon, sets the document title from config.Title and stores the app so that getApp can
// return it. vueServerScript ignores key and runs fun with jQuery once the document is ready.
WriteLiteral(@"<!DOCTYPE html>
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
    <title></title>
    <meta http-equiv=""expires"" content=""0"" />
    <meta http-equiv=""pragma"" content=""no-cache"" />
    <meta http-equiv=""cache-control"" content=""no-cache"" />
    <meta name=""viewport"" content=""width=device-width, initial-scale=1, maximum-scale=1, user-scalable=no"" />
    <script type=""text/javascript"">
          //系统信息与设置
        var SYSTEM = {
            'version': '202009131118'
        };
        function App(appdata) {
            appdata.setTocken();
            appdata.appcommon = appcommon;
            $('title').text(appdata.appcommon.config.Title);
            SYSTEM.app = appdata;
        }
        function getApp() {
            return SYSTEM.app;
        }
         function vueServerScript(key, fun) {
            $(document).ready(function () {
                fun($);
            });
        }
    </script>
    <script src=""/js/seajs-all.js?v=202009131120"" id=""seajsnode""></script>
    <script src=""/js/jquery.js?v=202009131120""></script>
    <script src=""/js/jquery-ext.js?v=202009131120""></script>
    <script src=""/js/vue.js?v=202009131120""></script>
    <script src=""/js/framework.js?v=202009131120""></script>
    <link href=""https://cdn.bootcss.com/font-awesome/4.6.3/css/font-awesome.min.css"" rel=""stylesheet"" />
    <link href=""/css/default.css?v=202009131120"" rel=""stylesheet"" type=""text/css"" />
    <link");
// Joins appDefaultCssPath with a version suffix that starts with "&", so the path is expected to
// carry its own query string already, for example "/a.css?x=1" followed by "&v=...".
BeginWriteAttribute("href", " href=\"", 2186, "\"", 2226, 2);
WriteAttributeValue("", 2193, appDefaultCssPath, 2193, 18, false);
WriteAttributeValue("", 2211, "&v=202009131120", 2211, 15, true);
EndWriteAttribute();
WriteLiteral(@" rel=""stylesheet"" type=""text/css"" />
    <link href=""/css/jquery-ext.css?v=202009131120"" rel=""stylesheet"" type=""text/css"" />
    <link href=""/css/picker.css?v=202009131120"" rel=""stylesheet"" type=""text/css"" />
    <link href=""/css/web.css?v=202009131120"" rel=""stylesheet"" type=""text/css"" />
    <link href=""/css/quill.css?v=202009131120"" rel=""stylesheet"" type=""text/css"" />
    <script src=""/js/quill.js?v=202009131120""></script>
    <script src=""/js/picker.js?v=202009131120""></script>
    <script src=""/js/apputil.js?v=202009131120""></script>
    <script");
// The common app script, the custom component script and the two CSS links after it use the same
// path-plus-"&v=" joining as the default stylesheet.
BeginWriteAttribute("src", " src=\"", 2790, "\"", 2827, 2);
WriteAttributeValue("", 2796, appCommonJsPath, 2796, 16, false);
WriteAttributeValue("", 2812, "&v=202009131120", 2812, 15, true);
EndWriteAttribute();
WriteLiteral("></script>\r\n    <script src=\"/js/components.js?v=202009131120\"></script>\r\n    <script");
BeginWriteAttribute("src", " src=\"", 2913, "\"", 2956, 2);
WriteAttributeValue("", 2919, customComponentJsPath, 2919, 22, false);
WriteAttributeValue("", 2941, "&v=202009131120", 2941, 15, true);
EndWriteAttribute();
WriteLiteral("></script>\r\n    <link");
// The theme stylesheet is written in single quotes and gets no version suffix, unlike the other
// configured paths.
BeginWriteAttribute("href", " href='", 2978, "'", 3001, 1);
WriteAttributeValue("", 2985, appThemeCssPath, 2985, 16, false);
EndWriteAttribute();
WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n    <link");
BeginWriteAttribute("href", " href=\"", 3049, "\"", 3094, 2);
WriteAttributeValue("", 3056, customComponentCssPath, 3056, 23, false);
WriteAttributeValue("", 3079, "&v=202009131120", 3079, 15, true);
EndWriteAttribute();
WriteLiteral(" rel=\"stylesheet\" type=\"text/css\" />\r\n    <link");
BeginWriteAttribute("href", " href=\"", 3142, "\"", 3181, 2);
WriteAttributeValue("", 3149, appCommonCssPath, 3149, 17, false);
WriteAttributeValue("", 3166, "&v=202009131120", 3166, 15, true);
EndWriteAttribute();
// SYSTEM.platform is filled only when not already set, giving 'iOS', 'Android' or null from $.os.
// sea.js is then given the root base, the lib, com and lang paths, and the start and test aliases.
WriteLiteral(@" rel=""stylesheet"" type=""text/css"" />

    <script type=""text/javascript"">
       // var SYSTEM = { 'version': '1479931345096201608310031' };

        //更新plamform
        if (!SYSTEM.platform) {
            SYSTEM.platform = (!!$.os.ios ? 'iOS' : !!$.os.android ? 'Android' : null);
        }
        seajs.config({
            base: ""."","
+ "\t\t\t" + @"//base影响其余调用路径，要指向根目录
            // 路径配置
            paths: {
                'lib': '/js/lib',
                'com': '/js/com',
                'lang': '/js/lib/lang'
            },
            alias: {
                ""start"": ""/js/start"",
                ""test"": ""/js/test"",
            },
            //文件映射
            map: [
           ");
// mapJs goes into the map array unencoded and directly before the version rules, so it must
// consist of entries that each end with a comma.
Write(Html.Raw(mapJs));

// The last two map rules add the SYSTEM version to .css and .js requests. AfterSetTpl acts only
// when the template changed: it hides every shown .tpl and shows the current one. The first time
// manage is shown it fetches the main menus once, putting the tab-bar menu first on mobile. The
// managetplloaded flag stops later switches from fetching again.
WriteLiteral(@"
                //可配置版本号
                ['.css', '.css?v=' + SYSTEM.version],
                ['.js', '.js?v=' + SYSTEM.version]
            ]
        });
        seajs.use(""start"");"
+ "\t" + @"//此处直接调用入口文件 init.js
        var managetplloaded = false;
        function AfterSetTpl(app, istplchanged) {

            if (istplchanged) {
                var test = weex;
                if (app.isPc()) {
                    $(window).trigger('resize');
                }
                var curTpl = app.globalData.curTpl;
                $("".tpl"").each(function () {
                    var jitem = $(this);
                    if (jitem.hasClass(""show"")) {
                        jitem.removeClass(""show"").addClass(""hide"");
                    }
                });
                $(""."" + curTpl).removeClass(""hide"").addClass(""show"");

                if (curTpl == ""manage"") {
                    if (!managetplloaded) {

                        var params = {
                            AppKey: app.g");
WriteLiteral(@"lobalData.curApp,
                            dsno: ''
                        }
                        var page = app.getMainFun();
                        app.AjaxGet(page.AppName, page.Catagory, page.FunKey, page.Operator, params, {}, function (jsondata) {
                            //console.log(jsondata);
                            if (!app.isPc()) {
                                jsondata.Menus.unshift(app.tabbar2menu());
                            }
                            proMainData(jsondata);
                        });
                        managetplloaded = true;
                    }
                }

            }

        }
        function menuAdmin() {
            var app = getApp();

            app.navigateTo('admin', 'adminmanage', ""AdminApp"", ""List"", {});
        }


    </script>

    <script src=""/js/web.js?v=202009131120");
// The body holds two templates, default and manage. Only default starts visible, and AfterSetTpl
// switches between them by moving the show and hide classes.
WriteLiteral("\"></script>\r\n\r\n</head>\r\n<body  class=\"body\">\r\n\r\n     <div class=\"tpl default sh" +
"ow\">\r\n        <div class=\"maincontent\"></div>\r\n    </div>\r\n    <div class=\"tpl " +
"manage hide\">\r\n    <div class=\"topheader theme-background-color\">\r\n        <di" +
"v class=\"systitle\">管理后台</div>\r\n");
WriteLiteral("        \r\n<ul class=\"framework-tabs-pc rightnav\"></ul>\r\n<ul class=\"rightnav\">\r\n");
WriteLiteral(@"                <li class=""right-nav-btn"" style=""display: block;""><a href=""javascript:void(0);"" onclick=""menuExit();""><span class=""right-nav-btn-txt"">退出</span><i class=""right-nav-btn-icon iconfont icon-tuichudenglu""></i></a></li>
                <li class=""right-nav-btn"" style=""display: block;""><a href=""javascript:void(0);"" onclick=""menuAdmin();""><span class=""right-nav-btn-txt"">管理端</span><i class=""right-nav-btn-icon iconfont icon-xitongshezhi""></i></a></li>
");
WriteLiteral("                <li class=\"right-nav-btn\" style=\"display: block;\"><a href=\"javascri" +
"pt:void(0);\" class=\"accountinfo\"></a></li>\r\n</ul>\r\n\r\n        \r\n\r\n\r\n    </d" +
"iv>\r\n    <div class=\"centercontent\">\r\n    <div class=\"leftmenu\">\r\n        " +
"<div class=\"menutop theme-background-color\"><span onclick=\"deviceChange();\">系统" +
"菜单</span><i onclick=\'linkmenu(false);\' class=\"iconfont icon-shouqi\">收起</i></div" +
">\r\n    </div>\r\n     <div class=\"maincontent\">\r\n<div class=\"pagecss\"></div>\r\n<!" +
"--加载中-->\r\n");
WriteLiteral("<!-- 回到顶部 -->\r\n<div class=\"back-top\"></div>\r\n");
WriteLiteral("         </div>\r\n        </div>\r\n    <div class=\'menu_fold theme-background-col" +
"or\' onclick=\'linkmenu(true);\'>\r\n    <div class=\'image iconfont icon-caidan\'>菜单<" +
"/div>\r\n  </div>\r\n    </div>\r\n    <div class=\"framework-tabs\"></div>\r\n    <style " +
"type=\"text/css\">\r\n        .device_mobile #seller__business__USession__Fun .fun_" +
"nav {\r\n    width: 10rem;\r\n        overflow-y: scroll;\r\n    padding-bottom: " +
"100px;\r\n        height: 2000px;\r\n}\r\n    </style>\r\n</body>\r\n</html>\r\n\r\n\r\n");
        }
    }
}
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Log list page, rendered inside the shared manage layout with its own Scripts section.
    /// </summary>
    public class Log_Log : RazorViewBase<System.Object>
    {
        #line hidden
        
        public override async Task ExecuteAsync()
        {
ViewData["Title"] = "日志";
ViewData["MenuKey"] = "Log";
Layout = "../Shared/_Manage.cshtml";



            
            #line default
            #line hidden
            
            #line 6 "StartViews/Log_Log.cshtml"
  
    // listData is null when the key is missing or not a List<FileInfo>, and the table then shows
    // sbrMsg instead of rows.
    var cultureTag = ViewData["CultureTag"] as string;
    var listData = ViewData["listData"] as List<FileInfo>;
    var sbrMsg = ViewData["sbrMsg"] as string;

            
            #line default
            #line hidden
            
            #line 11 "StartViews/Log_Log.cshtml"
// The layout renders this section. doViewLogMx opens the detail page with the clicked link's text
// as the name parameter, so the link must show exactly the file name the detail page expects.
DefineSection("Scripts", async() => {
WriteLiteral("\r\n        <style type=\"text/css\">\r\n        \r\n    </style>\r\n    <script type=" +
"\"text/javascript\">\r\n       function doViewLogMx(obj) {\r\n            var name = " +
"obj.innerText;\r\n            location.href = \'LogMx.aspx?name=\' + name;\r\n       }" +
"\r\n         ManageVue({\r\n  data() {\r\n    return {\t\t\r\n    }\r\n  },\r\nmounted(" +
"){\r\n},\r\nmethods: {\r\n    \r\n  }\r\n});\r\n    </script>\r\n");
}

);

            
            #line default
            #line hidden
WriteLiteral(@"<div class=""row wrapper wrapper-content"">  
    <div  class=""ibox-content form-horizontal"">
    <div class=""table-responsive"">
    <table  class=""table table-bordered table-hover"" border=""0"" cellpadding=""2"" cellspacing=""1"">
            <tr class=""R_Grid_Head"">
                <td style=""width: 10%"">
                    ");
           Write(Lang.GetString(cultureTag, "_SN"));

WriteLiteral(@"
                </td>
                <td style=""width: 50%"">
                    ");
           Write(Lang.GetString(cultureTag, "_File_Name"));

WriteLiteral(@"
                </td>
                <td style=""width: 30%"">
                    ");
           Write(Lang.GetString(cultureTag, "_Size"));

WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
            
            #line 51 "StartViews/Log_Log.cshtml"
             // sn numbers the rows; it is incremented before each row is written, so the first
             // file is numbered 1.
             int sn = 0; 

            
            #line default
            #line hidden
            
            #line 52 "StartViews/Log_Log.cshtml"
  if (listData != null)
  {
    

            
            #line default
            #line hidden
            
            #line 54 "StartViews/Log_Log.cshtml"
     foreach (FileInfo file in listData)
    {
        sn++;

            
            #line default
            #line hidden
WriteLiteral("                    <tr>\r\n                        <td class=\"t_c\">\r\n      " +
"                      ");
           Write(sn);

WriteLiteral(@"
                        </td>
                        <td>
                            <a href=""javascript:void(0);"" onclick=""doViewLogMx(this)"">");
                                                                              // The link text is the file name without its
                                                                              // extension, and doViewLogMx passes that text on to
                                                                              // the detail page.
                                                                              Write(Path.GetFileNameWithoutExtension(file.Name));

WriteLiteral("</a>\r\n                        </td>\r\n                        <td class=\"t_r" +
"\">\r\n                            ");
           // The size comes from FileKit.SizeToWord applied to the byte length, and the fixed
           // label "KB" is written after it.
           Write(FileKit.SizeToWord(file.Length));

WriteLiteral(@"
                            KB
                        </td>
                    </tr>
");
            
            #line 71 "StartViews/Log_Log.cshtml"
    }
  }
  else
  {

            
            #line default
            #line hidden
// colspan 20 is wider than the three header columns, so the message cell spans the whole table
// row.
WriteLiteral("            <tr>\r\n                <td colspan=\"20\">\r\n                    ");
           Write(sbrMsg);

WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
            
            #line 79 "StartViews/Log_Log.cshtml"
  }

            
            #line default
            #line hidden
WriteLiteral("</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n    \r\n\r\n");
        }
    }
}
