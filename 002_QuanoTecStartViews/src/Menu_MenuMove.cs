/*
 * Renders a page that moves one menu entry under a different parent. The record id and app number
 * come from ViewData and become the Vue component's billId and appno. When the component mounts,
 * fillData loads the record through the SysMenu type key into formData, sets SNO to the id and, if
 * the record has a ParentSNO, copies it to pid. Save validates the form, posts the whole formData
 * to "updateParent" and then calls doCancel, which navigates to Menu.aspx with pid and appno in
 * the query string.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Threading.Tasks;
    
    #line 1 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
using QuanoTec.Sys.Resources;

#line default
#line hidden
    using QuanoTec.Util;
    
    #line 2 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
using QuanoTec.Util;

#line default
#line hidden
    
    #line 3 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
using System.Web;

#line default
#line hidden
    
    #line 4 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
using System.Text.Json;

#line default
#line hidden
    
    #line 5 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"

#line default
#line hidden
    
    #line 6 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
using QuanoTec.Sys;

#line default
#line hidden
    
    #line 7 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"

#line default
#line hidden
    
    #line 8 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"

#line default
#line hidden
    
    #line 9 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"

#line default
#line hidden
    using System.Threading.Tasks;
    
    /// <summary>
    /// The model is untyped; the id, app number, culture and the list of parent choices all arrive
    /// through ViewData.
    /// </summary>
    public class Menu_MenuMove : RazorViewBase<object>
    {
        #line hidden
        public override async Task ExecuteAsync()
        {
            
            #line 11 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
              
                // Reading with `as string` turns missing keys into null, and the writes below
                // render null as "".
                string id = ViewData["id"] as string;
                string appno = ViewData["appno"] as string;

              // Title and MenuKey are stored in ViewData for the layout to read. The Layout path
              // is resolved relative to this view.
              ViewData["Title"]="移动菜单";
ViewData["MenuKey"]="Menu";
Layout = "../Shared/_Manage.cshtml";
string CultureTag = ViewData["CultureTag"] as string;

            
            #line default
            #line hidden
            WriteLiteral("\r\n");
            // The script section is run later, when the layout renders it, and it uses the locals
            // captured here.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
         billId:""");
                // billId is the value mounted passes to fillData, so an empty id results in a load
                // request with an empty id.
                Write(string.IsNullOrEmpty(id)?"":id);
                WriteLiteral("\",\r\n         appno:\"");
                Write(string.IsNullOrEmpty(appno)?"":appno);
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 38 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
                                                                                        Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 39 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
                                                                          Write(Lang.GetString(CultureTag,"_Name"));

#line default
#line hidden
#nullable disable
                // fillData overwrites formData with the loaded object and then sets SNO from
                // billId, so the key is in place for updateParent even if the loaded object lacks
                // it. pid is only assigned when ParentSNO is truthy, so a top-level record leaves
                // pid untouched. setCtrStatus runs after each load and has an empty body.
                WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}]\r\n                \r\n                },\r\n\r\n         typeKey:\"SysMenu\"\r\n\r\n    }\r\n\r\n  },\r\n\r\n  computed: {\r\n      isIconTypeIcon() {\r\n       var that=this;\r\n        return that.formData.IconType==\"Icon\";\r\n      }\r\n  },\r\nmounted(){\r\n\t\t\t\tvar that=this;\t\t\t\t\r\n\t\tthat.fillData(that.billId);\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n    \r\n\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n              location.href=\"Menu.aspx\"+\'?pid=\'+that.pid+\"&appno=\"+that.appno;\r\n        }\r\n,\r\n         doSave:function(){\r\n\t\t\tvar that=this;\r\n           this.$refs.formData.validate(function(valid,errorRules){\r\n        if (valid) {\r\n          this.loading = true;\r\n            var data=that.formData;\r\n            zmutil.postJson(that.typeKey, \"updateParent\", {},data, function () {\r\n\t\t\t\t\tthis.loading = false;\r\n                    that.doCancel();\r\n                 });\r\n\t\t\t}els" +
                    "e {\r\n\t\t\t\t zmutil.validatorShowError(that,errorRules);\r\n\t\t\t\t  return false\r\n\t\t\t\t}\r\n\t\t\t  });\r\n        }\r\n,\r\n\t\t setCtrStatus:function() {\r\n\t\t\tvar that=this;\r\n\t\t\t\t\r\n\t\t}\r\n,\r\n         fillData:function(billId) {\r\n\t\t\tvar that=this;\r\n            zmutil.fillData(that.typeKey,billId, function (obj) {\r\n\t\t\t\tthat.formData=obj;\r\n                that.formData.SNO = billId;\r\n                if(obj[\"ParentSNO\"]){\r\n\t\t\t\t\tthat.pid=obj[\"ParentSNO\"];\r\n\t\t\t\t}\r\n\t\t\t\tthat.setCtrStatus();\r\n            });\r\n        }\r\n  }\r\n});\r\n\r\n    </script>\r\n\r\n   \r\n");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n<el-form-item class=\"form-group\"");
            // The label attribute is written in three steps: begin, value, end. The calls must
            // stay in this order and in pairs, or the attribute markup comes out unbalanced.
            BeginWriteAttribute("label", "  label=\"", 2938, "\"", 3026, 1);
#nullable restore
#line 74 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
// The attribute value is the localized field name chosen by CultureTag.
WriteAttributeValue("", 2947, Lang.GetString(CultureTag,"_Name"), 2947, 79, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The Name input is disabled, so the user can only change the parent. The value is
            // still part of formData, and so it is still posted on save.
            WriteLiteral("  prop=\"Name\">\r\n<el-input v-model=\"formData.Name\"   :disabled=\"true\"   id=\"id_Name\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"新父级菜单\"  prop=\"ParentSNO\">\r\n");
#nullable restore
#line 77 "D:\Diancai\StartAsp.NetCore\Views\Menu\MenuMove.cshtml"
// The choices come from ViewData "PlAllParentMenus", cast to `string[,]`. The select binds to
// formData.ParentSNO, so the chosen parent goes straight into the object that doSave posts.
Write(Html.ElSelect("id_ParentSNO",(string[,])ViewData["PlAllParentMenus"],"formData.ParentSNO"));

#line default
#line hidden
#nullable disable
            // The bottom button group repeats the save and cancel actions of the top group.
            WriteLiteral("\t\t\t\t\r\n</el-form-item> \r\n    </el-form>\r\n    </div>\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n\r\n\r\n");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
