/*
 * Renders an icon picker. Stylesheets named in ViewData["pathNames"] are linked, then a Vue app
 * built with ManageVue loads icons from the server and shows each as a glyph with its class, font
 * name and code. The icon list is fetched through zmutil.getJson with the current fontKey and
 * search text, once on mount and again from the search button. Clicking an icon selects it, and
 * window.saveIsOk returns that icon through window.parent.frameReturnData.
 */
using System.Collections.Generic;

using QuanoTec.Toolkit;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Mvc;
using QuanoTec.Framework;
using Microsoft.AspNetCore.Http;
using System.Web;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Page class whose output comes wholly from ExecuteAsync, driven by fontKey, pathNames,
    /// settings, popupID and allFontsKeys in ViewData.
    /// </summary>
    public class Resource_IconSelect : RazorViewBase<object>
    {
       
        public override async Task ExecuteAsync()
        {
            ViewData["Title"] = "字体图标";
            ViewData["MenuKey"] = "CustomFonts";
            Layout = "../Shared/_Manage.cshtml";

            var ctag = ViewData["CultureTag"];//中英文版本

             var fontKey = ViewData["fontKey"] as string;

             // Must hold a List<string>; any other value becomes null through the as cast, and the
             // foreach below then throws. An empty list links no stylesheets.
             var pathNames = ViewData["pathNames"] as List<string>;

            DefineSection("Scripts", async () => {
                WriteLiteral("\r\n\r\n");
                // Each name maps to one stylesheet path, so a name x gives /css/x.css; the icon
                // glyphs rely on these files.
                foreach (var by in pathNames){
                    WriteLiteral("         <link href=\"");
                    Write("/css/"+by+".css");
                    WriteLiteral("\" rel=\"stylesheet\" type=\"text/css\" />\r\n");
                }
                WriteLiteral("""
  
                <script type="text/javascript">
                    var settings = 
""");
                // Written through Html.Raw into the script, so ViewData["settings"] has to render
                // as a valid JavaScript expression such as a JSON object. The same value is
                // written again a few lines below.
                Write(Html.Raw(ViewData["settings"]));
                WriteLiteral(";\r\n                    var popupID=");
                // Emitted unquoted, so it must render as a number. isInIframe treats any value
                // above zero as popup mode: 5 gives true, 0 gives false.
                Write(ViewData["popupID"]);
                WriteLiteral(";\r\n\r\n                       var settings = ");
                Write(Html.Raw(ViewData["settings"]));
                WriteLiteral(";\r\n                       var fontKey= \"");
                // A null or empty fontKey becomes an empty string inside the quotes, and that is
                // the fontKey the first getFontIcons call sends.
                Write(string.IsNullOrEmpty(fontKey)?"":fontKey);
                // getFontIcons calls getJson with typeKey "SysResource", action "getFontIcons" and
                // {fontKey, searchText}, then replaces iconsList with obj.list, so each search
                // discards earlier results. fileItemSelectStyle highlights an item only when both
                // cls and fontName match the selection, so the same class name in another font
                // stays unmarked. fileItemSelectClass gives the glyph span [fontName, cls].
                // saveIsOkInner checks only cls: with one it returns cls, fontName and ucode,
                // otherwise it shows a message and returns false.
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
                      fontKey:fontKey,
                      searchText:"",
                      itemfileSelected:{},
                      typeKey:typeKey,
                      //FontIconList里面的内容
                      iconsList:[]
                   };
              },
            mounted(){ 
                var that = this;
             
                        that.getFontIcons();
                        if(isInIframe())
                        {
                            //隐藏框架的上 左 下
                            that.hideFrameDiv();
                            window.parent.frameReady(popupID, window);
                        }
            },
             computed: {
                   fileItemSelectStyle:function(){
                       var that=this; 
                      return function(item){
                          if(that.itemfileSelected&&that.itemfileSelected.cls&&that.itemfileSelected.cls==item.cls&&that.itemfileSelected.fontName==item.fontName){
                              return {
                                  backgroundColor:"#ADC6D9"
                              };
                          }
                           return {};
                      };
                  },
                  fileItemSelectClass:function(){
                       var that=this; 
                      return function(item){
                           return [item.fontName,item.cls];
                      };
                  },
                   dlgWidth: function () {
                                            return window.isPc()? "30%" : "96%";
                                        }
             },
            methods: {
             
                saveIsOkInner:function(){
                    var that=this;
                        var cls =that.itemfileSelected.cls;
                        if (cls) {
                                var citem={
                                    result:"ok",
                                    cls:cls,
                                    fontName:that.itemfileSelected.fontName,
                                    ucode:that.itemfileSelected.ucode,
                                };
                                window.parent.frameReturnData(popupID,citem);
                                return true;
                        }
                        else {
                            that.$message("没有选中的图标！");
                            return false;
                       }
                        return false;
                },
                    infoitemclick:function(item) {
                          var that=this;
                        that.itemfileSelected=item;
                    },
                 handleFolderAddClick:function(cmd){

                },
                getFontIcons:function() {
                                    var that = this;
                         zmutil.getJson(typeKey, "getFontIcons", { fontKey:that.fontKey,searchText:that.searchText },  function (obj) {
                            console.log(obj);
                            that.iconsList=obj.list;
                        });
                    }


              }
            });




              window.saveIsOk = function () {
                  return sres.myVue.saveIsOkInner();
                    
                   };

                    //var shtml=Util.top._singleCodeEditorContent;
                    function save(){
                        var content =rselect('a_IconFile').value;
                        var rdata={
                            popupID:popupID,
                            result:'ok',
                            content:content
                        };
                        //Util.top._popupOptions["popup" + popupID].closeArgs =rdata;
                     
                        //Util.closePopupWindow(popupID );
                    }
            </script>
            <style type="text/css">
                .icons_container{
                      display:flex;
                        flex-direction:row;
                        flex-wrap:wrap;
                }
                 .infoitem {
                          display:flex;
                        flex-direction:column;
                        width:140px;
                        height:140px;
                        margin-top:20px;
                         margin-left:20px;
                         cursor:pointer;
                         align-items:center
                    }
                        .infoitem:hover {
                            border: 1px solid #ADC6D9;
                                         
                        }
                     .infoitem-noimg {
                        margin-left:10px;
                        margin-right:10px;
                        height:130px;
                       width:130px;
                       display:flex;
                       flex-direction:row;
                       justify-content:center;
                       align-items:center;
                    }

                    .infoitem-noimg-txt{
                         color: #606266;
                         font-size:48px;
                    }
         
                     .infoitembottom {
                        margin-left:10px;
                      height:20px;
                          color: #606266;
                         font-size:9px;
                    }
            
            </style>

""");
            });
            WriteLiteral("""



    <div class="wrapper wrapper-content">
 <el-row>
  <el-col :span="24">
   <el-input placeholder="请输入内容" v-model="searchText" class="input-with-select">
       
""");
            // ViewData["allFontsKeys"] is cast to a two-dimensional string array, and a value of
            // another type throws InvalidCastException here. The attribute text places the select
            // in the el-input prepend slot, next to the search box bound to searchText.
            Write(Html.ElSelect("fontKey", (string[,])ViewData["allFontsKeys"], "fontKey", null, null, false, "slot=\"prepend\" placeholder=\"请选择\""));
            // Each iconsList entry becomes a card. Clicking it stores that entry as
            // itemfileSelected, and fileItemSelectStyle then gives the card a #ADC6D9 background.
            // The glyph span has no text of its own; what it shows comes from its font and icon
            // classes.
            WriteLiteral("""
;
    <el-button slot="append" icon="el-icon-search" v-on:click="getFontIcons"></el-button>
  </el-input>
  </el-col>
</el-row>

    <div class="icons_container">

                <div class="infoitem" name="infoitem"  v-for="item in iconsList" :style="fileItemSelectStyle(item)"  hasselect="0" v-on:click="infoitemclick(item)">
                    
                    <div class="infoitem-noimg">
                        <span class="infoitem-noimg-txt" :class="fileItemSelectClass(item)"></span>
                    </div>
                    <span  class="infoitembottom">{{item.cls}}</span>
                    <span  class="infoitembottom">{{item.fontName}} {{item.ucode}}</span>


                </div>

    </div>

</div>

    

""");
        }
    }

}
