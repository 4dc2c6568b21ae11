/*
 * Renders a style picker: a grid of fourteen fixed colour-style entries, each previewed as a
 * button with its font, background and border class names listed beneath. The server side sets the
 * title, menu key and layout. It then writes a Scripts section holding stylesheet links and a Vue
 * app built with ManageVue, followed by template markup that the app binds to. Clicking an entry
 * makes it the selection. window.saveIsOk hands the chosen entry back through
 * window.parent.frameReturnData, or shows a message when nothing is selected. When popupID is
 * above zero, the page announces itself to its parent with frameReady on mount.
 */
using QuanoTec.Toolkit;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using QuanoTec.Framework;
using Microsoft.AspNetCore.Http;
using System.Web;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class whose whole output comes from ExecuteAsync; it reads popupID and stype from
    /// ViewData and takes no model data.
    /// </summary>
    public class Resource_ClsStyleSelect : RazorViewBase<object>
    {
       
        /// <summary>
        /// Builds the page in one pass: page metadata and layout first, then the Scripts section as
        /// a callback, then the template markup. That markup uses Vue directives naming the data,
        /// computed and method members in the section's script, so a rename must be made on both
        /// sides.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "风格样式选择";
            // MenuKey here is CustomFonts, not a key named after this page.
            ViewData["MenuKey"] = "CustomFonts";
            // Relative path to the layout that wraps this page's output.
            Layout = "../Shared/_Manage.cshtml";

            var ctag = ViewData["CultureTag"];//中英文版本

            // The as cast yields null when stype is missing or not a string; the null check inside
            // the Scripts section turns that into an empty JavaScript string.
            var stype = ViewData["stype"] as string;
     
            var pathNames = ViewData["pathNames"];

            // The lambda captures the local stype, while popupID is read from ViewData inside the
            // callback itself.
            DefineSection("Scripts", async () => {
                // The preview buttons in the template only show colours if these stylesheets
                // define the class names listed in opClassList. The literal ends mid-statement
                // after "var popupID=", so the value written next completes that assignment.
                WriteLiteral("""

                <link href="/css/appraw.css?v=202009131118" rel="stylesheet" type="text/css" />
                <link href="/RunTime/AppDefaultCss.aspx?v=202009131118" rel="stylesheet" type="text/css" />
                <link href="/RunTime/AppThemeCss.aspx?key=&v=202004051127" rel="stylesheet" type="text/css" />
                <link href="/RunTime/AppCommonCss.aspx?v=202009131119" rel="stylesheet" type="text/css" />
                <script type="text/javascript">
                    var popupID=
""");
                // Written without quotes, so ViewData["popupID"] must render as a JavaScript
                // number. A value of 3 gives var popupID=3; and isInIframe() returns true, while 0
                // makes it return false.
                Write(ViewData["popupID"]);
                // Opens a double-quoted JavaScript string; the value written next lands inside it
                // and the following literal closes it.
                WriteLiteral(";\r\n                       var stype= \"");
                // A null or empty stype becomes an empty string, giving var stype= "".
                Write(string.IsNullOrEmpty(stype)?"":stype);
                // The Vue app keeps the picked entry in itemfileSelected, which starts as an empty
                // object. Because saveIsOkInner tests its value, it shows a message and returns
                // false until an entry is clicked. With a selection it sends result "ok" plus
                // value, label and the three class names (type is left out) to frameReturnData
                // under popupID, and returns true. window.saveIsOk wraps this call so code holding
                // this window can reach it. dlgWidth gives "30%" on PC and "96%" otherwise. On
                // mount inside an iframe, hideFrameDiv runs before frameReady(popupID, window).
                WriteLiteral("""
";

                    function isInIframe(){
                        return (1*popupID)>0;
                    }
                    var debug = false;
                    var typeKey="SysResource";
                    var sres={};

            sres.myVue = ManageVue({
              data() {
                   return {
                      popupID:popupID,
                      stype:stype,
                                opClassList: [
                                    {
                                        value: "block-color-primary",
                                        fontColor: "theme-selected-text-color",
                                        backgroundColor: "theme-selected-background-color",
                                        borderColor: "theme-selected-border-color",
                                        type: "theme",
                                        label: "主要"
                                    },
                                    {
                                        value: "block-color-default",
                                        fontColor: "theme-button-text-color",
                                        backgroundColor: "theme-button-background-color",
                                        borderColor: "theme-button-border-color",
                                        type: "theme",
                                        label: "默认"
                                    },
                                    {
                                        value: "block-color-success",
                                        fontColor: "color-success",
                                        backgroundColor: "background-color-success",
                                        borderColor: "border-color-success",
                                        type: "theme",
                                        label: "成功"
                                    },
                                    {
                                        value: "block-color-info",
                                        fontColor: "color-info",
                                        backgroundColor: "background-color-info",
                                        borderColor: "border-color-info",
                                        type: "theme",
                                        label: "信息"
                                    },
                                    {
                                        value: "block-color-warning",
                                        fontColor: "color-warning",
                                        backgroundColor: "background-color-warning",
                                        borderColor: "border-color-warning",
                                        type: "theme",
                                        label: "警告"
                                    },
                                    {
                                        value: "block-color-danger",
                                        fontColor: "color-danger",
                                        backgroundColor: "background-color-danger",
                                        borderColor: "border-color-danger",
                                        type: "theme",
                                        label: "危险"
                                    },
                                    {
                                        value: "block-color-primarydark",
                                        fontColor: "color-primarydark",
                                        backgroundColor: "background-color-primarydark",
                                        borderColor: "border-color-primarydark",
                                        type: "all",
                                        label: "主要/灰色"
                                    },
                                    {
                                        value: "block-color-blue",
                                        fontColor: "color-white",
                                        backgroundColor: "background-color-blue",
                                        borderColor: "border-color-blue",
                                        type: "default",
                                        label: "蓝色"
                                    }
                                    ,
                                    {
                                        value: "block-color-green",
                                        fontColor: "color-white",
                                        backgroundColor: "background-color-green",
                                        borderColor: "border-color-green",
                                        type:"default",
                                        label: "绿色"
                                    }
                                    ,
                                    {
                                        value: "block-color-bluegreen",
                                        fontColor: "color-white",
                                        backgroundColor: "background-color-bluegreen",
                                        borderColor: "border-color-bluegreen",
                                        type: "default",
                                        label: "蓝绿"
                                    },
                                    {
                                        value: "block-color-dark",
                                        fontColor: "color-white",
                                        backgroundColor: "background-color-dark",
                                        borderColor: "border-color-dark",
                                        type: "default",
                                        label: "灰色"
                                    }
                                    ,
                                    {
                                        value: "block-color-orange",
                                        fontColor: "color-white",
                                        backgroundColor: "background-color-orange",
                                        borderColor: "border-color-orange",
                                        type: "default",
                                        label: "橘黄色"
                                    }
                                    ,
                                    {
                                        value: "block-color-red",
                                        fontColor: "color-white",
                                        backgroundColor: "background-color-red",
                                        borderColor: "border-color-red",
                                        type: "default",
                                        label: "红色"
                                    },
                                    {
                                        value: "block-color-disabled",
                                        fontColor: "color-disabled",
                                        backgroundColor: "background-color-disabled",
                                        borderColor: "border-color-disabled",
                                        type: "default",
                                        label: "禁用"
                                    }
                                ],
                      searchText:"",
                      itemfileSelected:{},
                      typeKey:typeKey
                   };
              },
            mounted(){ 
                var that = this;
             
                   if(isInIframe())
                    {
                        //隐藏框架的上 左 下
                        that.hideFrameDiv();
                        window.parent.frameReady(popupID, window);
                    }
            },
             computed: {
                                        isClassItemSelected: function () {
                                            var that = this;
                                            return function (item) {
                                                if (!that.itemfileSelected) {
                                                    return [];
                                                }
                                                var val = that.itemfileSelected.value;
                                                if (!val) {
                                                    return [];
                                                }
                                                if (item.value == val) {
                                                    return ["cls-style-item-selected"];
                                                }
                                                return [];
                                            };
                                        },
                   dlgWidth: function () {
                                            return window.isPc()? "30%" : "96%";
                                        }
             },
            methods: {
             
                saveIsOkInner:function(){
                       var that=this;
                       if (that.itemfileSelected && that.itemfileSelected.value) {
                           var curSelectedItem = that.itemfileSelected;
                                var citem={
                                        result:"ok",
                                        value: curSelectedItem.value,
                                        label: curSelectedItem.label,
                                        backgroundColor: curSelectedItem.backgroundColor,
                                        borderColor: curSelectedItem.borderColor,
                                        fontColor: curSelectedItem.fontColor
                                };
                                window.parent.frameReturnData(popupID,citem);
                                return true;
                        }
                        else {
                            that.$message("没有选中的风格项！");
                            return false;
                        }
                        return false;
                },
                    infoitemclick:function(item) {
                          var that=this;
                            that.itemfileSelected=item;
                    },
                 handleFolderAddClick:function(cmd){

                }
              }
            });

              window.saveIsOk = function () {
                  return sres.myVue.saveIsOkInner();       
                   };

            </script>
            <style type="text/css">
                .clsstyle_container{
                        display:flex;
                        flex-direction:row;
                        flex-wrap:wrap;
                        margin:20px;

                }
                 .cls-style-item {
                          display:flex;
                            flex-direction:column;
                            width:220px;
                             margin-top:20px;
                             margin-bottom:20px;
                            padding-top: 20px;
                            padding-bottom: 20px;
                         cursor:pointer;
                         align-items:center
                    }
                        .cls-style-item-selected{
                            border: 1px solid #ebeef5;
                        }
                     .cls-style-item:hover {
                            border: 1px solid #ebeef5;
                      }
                     .cls-style-itembottom {
                         margin-top:10px;
                         height:20px;
                         color: #606266;
                         font-size:9px;
                    }

            </style>

""");
            });
            // Each opClassList entry becomes a clickable card. The cmd-button span gets the
            // entry's fontColor, backgroundColor and borderColor classes so it previews the style,
            // and the lines beneath print those names plus value and type. A click calls
            // infoitemclick, which stores the entry object itself as itemfileSelected.
            // isClassItemSelected compares only value strings, and the fourteen values are
            // distinct, so at most one card carries cls-style-item-selected. That class uses the
            // same border as hover, so the chosen card stays outlined.
            WriteLiteral("""

<div class="wrapper wrapper-content">
    <div class="clsstyle_container">
        <div class="cls-style-item" v-for="item in opClassList" :class="isClassItemSelected(item)"  v-on:click="infoitemclick(item)">
            <span class="cmd-button" :class="[item.fontColor,item.backgroundColor,item.borderColor]">{{item.label}}</span>
                    <span class="cls-style-itembottom">{{item.value}}</span>
                    <span class="cls-style-itembottom">类型:{{item.type}}</span>
                    <span class="cls-style-itembottom">背景:{{item.backgroundColor}}</span>
                    <span class="cls-style-itembottom">边框:{{item.borderColor}}</span>
                    <span class="cls-style-itembottom">字体:{{item.fontColor}}</span>
        </div>
    </div>
</div>


""");
        }
    }

}
