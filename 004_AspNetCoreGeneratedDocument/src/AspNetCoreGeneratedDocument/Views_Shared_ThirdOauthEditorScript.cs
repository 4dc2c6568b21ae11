/*
 * Emits a script defining ThirdOauthEditorScriptManageVue, which takes a Vue options object and
 * adds computed properties and methods for editing a thirdOauths array of login-connector rows. It
 * must run on the options before the Vue instance is built, and the object must already have
 * computed and methods objects. Rows start from newThirdOauthItem, can be deleted or moved by
 * index, and are filled from a fixed template when a connector is picked. checkSavethirdOauths
 * validates them and stops at the first failure. The methods read thirdOauths and
 * plSetConnectorList through the instance.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line (1,2)-(1,13) "\WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line (2,2)-(2,27) "\WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebToolkit;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// Maps this class to /Views/Shared/ThirdOauthEditorScript.cshtml.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/ThirdOauthEditorScript.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_ThirdOauthEditorScript : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Writes the script in consecutive literal chunks broken mid-token, for example curConn
        /// and ector, so their order matters and only the joined text parses.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // No layout, so only the script element is sent.
            Layout = null;
            // The move limits are computed properties that return functions, so the template can
            // pass row and index; with three rows, index 0 cannot move up and index 2 cannot move
            // down. doThirdOauthUp removes the row with splice and reinserts it one place earlier,
            // so index 2 in [a,b,c] gives [a,c,b]. doThirdOauthDown reinserts at index + 1 after
            // the removal has shifted later rows left, so index 0 gives [b,a,c]. findConnector
            // returns the first item whose value loosely equals sno, or null.
            WriteLiteral(@"    <script type=""text/javascript"">
    function ThirdOauthEditorScriptManageVue(vobj) { 



        vobj.computed.thirdOauthCanNotMoveUp = function() {
            var that = this;
            return function(row, index) {
                return index == 0;
            };
        };

          vobj.computed.thirdOauthCanNotMoveDown = function() {
              var that = this;
            return function(row, index) {
                var curLen = that.thirdOauths.length;
                return (curLen - 1) == index;
            };
        };

        vobj.computed.icontypeOptionData = function () {
            var that = this;
            return [{
                key: ""font"",
                label: ""字体图标""
            }, {
                key: ""img"",
                label: ""图片图标""
            }, {
                key: ""btn"",
                label: ""按钮""
            }];
        };


        vobj.methods.doThirdOauthDelete = function(row, index) {

            var that = this;
            that.thirdOauths.splice(index, 1);
        };
        vobj.methods.doThirdOauthUp = function(row, index) {
            var that = this;
            var deleteArray = that.thirdOauths.splice(index, 1);
            that.thirdOauths.splice(index - 1, 0, deleteArray[0]);
        };
        vobj.methods.doThirdOauthDown = function(row, index) {
            var that = this;
            var deleteArray = that.thirdOauths.splice(index, 1);
            that.thirdOauths.splice(index + 1, 0, deleteArray[0]);
        };

        vobj.methods.findConnector = function (sno) {
            var that = this;
            var plSetConnectorList = that.plSetConnectorList;
            for (var item of plSetConnectorList){
                if(item.value==sno){
                    return item;
                }
            }
            return null;
        };
        //当前主题
        vobj.methods.getThirdLoginConfigTemplate = function (name) {
            var that = this;
            var isIconfont = true;
            var thirdLoginConfig = {
                openQq: {
                    ""title"": ""QQ"",
                    ""fontname"": isIconfont ? ""iconfont"" : ""fa"",
                    ""iconfont"": isIconfont ? ""icon-qq"" : ""fa-qq"",
                    ""iconunicode"": isIconfont ? ""&#xe681;"" : ""&#xf1d6;"",
                    ""color"": ""#2992fc""
                },
                openWeixin: {
                    ""title"": ""微信"",
                    ""fontname"": isIconfont ? ""iconfont"" : ""fa"",
                    ""iconfont"": isIconfont ? ""icon-weixin"" : ""fa-weixin"",
                    ""iconunicode"": isIconfont ? ""&#xe68c;"" : ""&#xf1d7;"",
                    ""color"": ""#46d42f""
                },
                sinaweibo: {
                    ""title"": ""新浪微博"",
                    ""fontname"": isIconfont ? ""iconfont"" : ""fa"",
                    ""iconfont"": isIconfont ? ""icon-weibo"" : ""fa-weibo"",
                    ""iconunicode"": isIconfont ? ""&#xe68e;"" : ""&#xf18a;"",
                    ""c");
            // getThirdLoginConfigTemplate looks the name up in a fixed table, and an unknown name
            // returns undefined. isIconfont is a constant true, so every font entry always takes
            // the first branch of each ternary. Entries either have no icontype, which is treated
            // as font, or carry icontype img with an icon path and empty font fields.
            WriteLiteral(@"olor"": ""#f44336""
                },
                douban: {
                    ""title"": ""豆瓣网"",
                    ""fontname"": isIconfont ? ""iconfont"" : ""fa"",
                    ""iconfont"": isIconfont ? ""icon-douban"" : ""fa-share-alt"",
                    ""iconunicode"": isIconfont ? ""&#xe67b;"" : ""&#xf006;"",
                    ""color"": ""#43c332""
                },
                kaixin: {
                    ""title"": ""开心网"",
                    ""fontname"": isIconfont ? ""iconfont"" : ""fa"",
                    ""iconfont"": isIconfont ? ""icon-icon084"" : ""fa-share-alt"",
                    ""iconunicode"": isIconfont ? ""&#xe678;"" : ""&#xf006;"",
                    ""color"": ""#fd9525""
                },
                gitee: {
                    ""title"": ""码云gitee"",
                    ""icontype"": ""img"",
                    ""icon"": ""/static/image/third/gitee.png"",
                    ""fontname"":"""",
                    ""iconfont"": """",
                    ""iconunicode"": """",
                    """);
            // For img templates snoConnectorChanged copies only icontype and icon, so the empty
            // font fields and color of these entries are never written to a row.
            WriteLiteral(@"color"": """"
                },
                workWeixin: {
                    ""title"": ""企业微信"",
                    ""icontype"": ""img"",
                    ""icon"": ""/static/image/third/workWeixin.png"",
                    ""fontname"": """",
                    ""iconfont"": """",
                    ""iconunicode"": """",
                    ""color"": """"
                },
                dingDing: {
                    ""title"": ""钉钉"",
                    ""icontype"": ""img"",
                    ""icon"": ""/static/image/third/dingDing.png"",
                    ""fontname"": """",
                    ""iconfont"": """",
                    ""iconunicode"": """",
                    ""color"": """"
                },
                feiShu: {
                    ""title"": ""飞书"",
                    ""icontype"": ""img"",
                    ""icon"": ""/static/image/third/feiShu.png"",
                    ""fontname"": """",
                    ""iconfont"": """",
                    ""iconunicode"": """",
                    ""color"": """"
               ");
            // btn entries carry only a color; snoConnectorChanged sets icontype btn and copies
            // that color, and checkSavethirdOauths then requires only key, name and color for such
            // a row.
            WriteLiteral(@" },
                weixinGzh: {
                    ""title"": ""微信公众号"",
                    ""icontype"": ""btn"",
                    ""icon"": """",
                    ""fontname"": """",
                    ""iconfont"": """",
                    ""iconunicode"": """",
                    ""color"": ""#46d42f""
                },
                weixinXcx: {
                    ""title"": ""微信小程序"",
                    ""icontype"": ""btn"",
                    ""icon"": """",
                    ""fontname"": """",
                    ""iconfont"": """",
                    ""iconunicode"": """",
                    ""color"": ""#46d42f""
                }
            };
            return thirdLoginConfig[name];
        };
        vobj.methods.snoConnectorChanged = function (row, index) {
        var that = this;
            console.log(row);
            console.log(index);
        var sno = row[""sno""];
            console.log(sno);
            var curConnector = that.findConnector(sno);
            if (curConn");
            // Traced with the label in the comment below: splitting on -- gives name "gitee", and
            // removing every 连接器 from the second part leaves "码云gitee", so key becomes "gitee" and
            // name that text. When a template exists, its title replaces the name. The icon fields
            // then follow icontype: img sets icon; a missing or font type sets fontname, iconfont,
            // iconunicode and color; anything else becomes btn with its color. Fields outside the
            // chosen branch keep their old values, and without a template only key and name
            // change.
            WriteLiteral(@"ector){
                var label = curConnector.label;
                console.log(label);
                //gitee--码云gitee连接器
               var list= label.split(""--"");
                var name = list[0];
                console.log(name);
                var txt = list[1].replace(/连接器/g,"""");
                console.log(txt);
                row[""key""] = name;
                row[""name""] = txt;
                var templateCfg = that.getThirdLoginConfigTemplate(name);
                if (templateCfg){
                    row[""name""] = templateCfg[""title""];
                    if (templateCfg[""icontype""] == ""img"") {
                        row[""icontype""] = ""img"";
                        row[""icon""] = templateCfg[""icon""];
                    }
                    else if (!templateCfg[""icontype""] || templateCfg[""icontype""] == ""font"") {
                        row[""icontype""] = ""font"";
                        row[""fontname""] = templateCfg[""fontname""];
                        row[""iconfont""] = templateCfg[""iconfont""]");
            // newThirdOauthItem builds a fresh object on each call, so rows never share state. The
            // default icontype of font means a new row needs iconfont and color before it passes
            // validation.
            WriteLiteral(@";
                        row[""iconunicode""] = templateCfg[""iconunicode""];
                        row[""color""] = templateCfg[""color""];
                    }
                    else {//btn
                        row[""icontype""] = ""btn"";
                        row[""color""] = templateCfg[""color""];
                    }

                }
            }
           
        };

        
        vobj.methods.newThirdOauthItem = function() {
            var that = this;
            var newItem = {
                sno: """",
                key: """",
                name: """",
                icontype: ""font"",
                icon: """",
                fontname: """",
                iconfont: """",
                iconunicode: """",
                color: """", 
            };
            return newItem;
        };
        vobj.methods.checkSavethirdOauths = function() {
                var that = this;
            if (that.thirdOauths && that.thirdOauths.length > 0) {
                var rowN");
            // checkSavethirdOauths returns true for a missing or empty list. rowNumber is 1-based
            // and counts every row, so the message names the row as it appears in the table; the
            // first failing check shows one message and returns false. The checks run in order:
            // key, which is set from the connector and is not sno, then name, then the icon fields
            // for the row's type.
            WriteLiteral(@"umber = 0;
                for (var thirdOauth of that.thirdOauths) {
                    rowNumber++;
                    if (!thirdOauth[""key""]) {
                        that.$message(""连接器不能为空！连接器->行"" + rowNumber);
                        return false;
                    }
                    if ((!thirdOauth[""name""])) {
                        that.$message(""标题不能为空！标题->行"" + rowNumber);
                        return false;
                    }
                    if (thirdOauth[""icontype""] == ""img"") {
                        if ((!thirdOauth[""icon""])) {
                            that.$message(""图片图标不能为空！图片图标->行"" + rowNumber);
                            return false;
                        }
                    }
                    else if (thirdOauth[""icontype""] == ""font"") {
                        if ((!thirdOauth[""iconfont""])) {
                            that.$message(""字体图标不能为空！字体图标->行"" + rowNumber);
                            return false;
                        }
      ");
            // A font row needs both iconfont and color. Any type other than img or font, such as
            // btn or an empty value, needs only color. doThirdOauthAdd appends the new item, so it
            // appears as the last table row.
            WriteLiteral(@"                  if ((!thirdOauth[""color""])) {
                            that.$message(""字体颜色不能为空！字体颜色->行"" + rowNumber);
                            return false;
                        }
                    }
                    else {
                        if ((!thirdOauth[""color""])) {
                            that.$message(""字体颜色不能为空！字体颜色->行"" + rowNumber);
                            return false;
                        }
                    }
                }
            }
            return true;
        };
        vobj.methods.doThirdOauthAdd = function() {
            var that = this;
            var newItem = that.newThirdOauthItem();
            that.thirdOauths.push(newItem);
        };
    }
    </script>
");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Set by injection on activation; the emitted script uses none of them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
