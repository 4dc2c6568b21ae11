/*
 * Renders the rename form for one configuration item inside the _Manage layout. The action passes
 * edtype, id and a JSON list of candidate items through ViewData, and these become the initial
 * data of a Vue component written into the Scripts section. On mount the component looks up the
 * selected item's current name and adds a name-format rule that depends on edtype. Saving
 * validates the form, asks for confirmation, posts formData to the reNameData operation of the
 * SysConfigTime type key and then steps back in browser history. Only NewText is editable, and the
 * Save buttons are left out when edtype is "detail".
 */
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.Toolkit;
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Mvc;
using System.Web;

#nullable restore
#line default
#line hidden
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
namespace QuanoTec.StartViews
{
    #line default
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    public class ConfigTime_ReName : QuanoTec.StartViews.RazorViewBase<object>
    {
        #line hidden
        public override async Task ExecuteAsync()
        {

            // ViewData values are read with as string, so a missing key or a non-string value
            // gives null rather than an exception; the writes below substitute defaults for a null
            // edtype and id.
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            string dataItemListJson = ViewData["dataItemListJson"] as string;
            // edtype drives three things here: the page title, the initial ReNameBillType value,
            // and which format validator mounted() adds.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "修改名称");
            ViewData["MenuKey"] = "Category";
            Layout = "../Shared/_Manage.cshtml";
            string culture = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");
            // Everything in this section is script placed wherever the layout renders its Scripts
            // section, so the component's data is fixed from ViewData at render time.
            DefineSection("Scripts",async() => {
                WriteLiteral("\r\n\r\n");

                WriteLiteral(@"		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

        ManageVue({
            data() {
                return {

                    edtype: """);
                    #nullable restore
#line 36 "Documents/ConfigTime_ReName.cshtml"
                        // A null or empty edtype reaches the browser as "add", so the client-side
                        // edtype and ReNameBillType below carry a non-empty value even when the
                        // action passed none.
                        Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\r\n                    billId: \"");
                    #nullable restore
#line 37 "Documents/ConfigTime_ReName.cshtml"
                        // billId and ReNameData both come from id; an absent id becomes an empty
                        // string, which refreshOldText matches only if some item has an empty sno,
                        // otherwise OldText stays empty.
                        Write(string.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\r\n                    dataItemList: ");
                    #nullable restore
#line 38 "Documents/ConfigTime_ReName.cshtml"
                        // The JSON is written unencoded so that it becomes a JavaScript array
                        // literal; each element is expected to have sno (matched against
                        // ReNameData), name (copied into OldText) and alias (shown as the option
                        // label).
                        Write(Html.Raw(dataItemListJson));

#line default
#line hidden
#nullable disable
                    WriteLiteral(@",
                    preId: ""id_"",
                    formData: {
                        ReNameBillType: """);
                    #nullable restore
#line 40 "Documents/ConfigTime_ReName.cshtml"
                                    Write(string.IsNullOrEmpty(edtype)?"add":edtype);

#line default
#line hidden
#nullable disable
                    WriteLiteral("\",\r\n                        ReNameData: \"");
                    #nullable restore
#line 41 "Documents/ConfigTime_ReName.cshtml"
                                Write(string.IsNullOrEmpty(id)?"":id);

#line default
#line hidden
#nullable disable
                    // OldText starts empty and is filled by refreshOldText on mount. NewText is
                    // limited by two rules checked on blur: it is required and at most 50
                    // characters long. ReNameType is fixed to RenameAnyWhere and its select is
                    // disabled. The computed renameMsg returns one warning when edtype is "add"
                    // and another for any other value.
                    WriteLiteral(@""",
                        OldText: """",
                        NewText: """",
                        ReNameType: ""RenameAnyWhere""
                    },
                    formRules: {
                        NewText: [{ required: true, trigger: 'blur', message: '新名称不能为空' },
                        { trigger: 'blur', max: 50, message: '新名称长度不能大于50' }]
                    },
                    typeKey: ""SysConfigTime""
                }

            }
          , computed: {
                renameMsg: function () {
                    var that = this;
                      if (that.edtype != ""add"") {
                          return ""不能在此处修改名称，如需修改，请到客户端 实用工具-》改名 里面进行修改"";
                      }
                      else {
                          return ""如果想后续对该名称进行修改，名称不能太简单，不能是系统关键词"";
                      }
                }
            }
            ,
            mounted() {
                var that = this;
                that.refreshOldText();
                if (that.edtype == ""SysSetTable"") {
                    that.formRules.NewText.push(
");
                // An edtype of exactly "SysSetTable" gets keyStrUpperFirstValidator and any other
                // value gets keyStrValidator, so exactly one format rule is appended after the two
                // static ones. refreshOldText scans the whole list without stopping, so if several
                // items share the sno, the last one's name wins. With no match, OldText keeps its
                // previous value.
                WriteLiteral("                        { trigger: \'blur\', validator: zmutil.keyStrUpperFirstValidator, message: \'新名称的输入不符号要求，大写开头的字母组合，不能连续大写字母\' }\r\n                    );\r\n                }\r\n                else {\r\n                    that.formRules.NewText.push(\r\n                        { trigger: \'blur\', validator: zmutil.keyStrValidator, message: \'新名称的输入不符号要求\' }\r\n                    );\r\n                }\r\n            }\r\n\t\t\t,\r\n            methods: {\r\n                reNameDataChanged: function (val) {\r\n                    var that = this;\r\n                    console.log(val);\r\n                    that.refreshOldText();\r\n                },\r\n                refreshOldText: function (e) {\r\n                    var that = this;\r\n                    var ReNameData = that.formData.ReNameData;\r\n                    for (var item of that.dataItemList) {\r\n                        if (item.sno == ReNameData) {\r\n                            that.formData.OldText = item.name;\r\n                        }\r\n                    ");
                // doSave runs the Element form validation first. Only a valid form reaches the
                // confirmation dialog, and only confirming sets loading and posts the whole
                // formData object (ReNameBillType, ReNameData, OldText, NewText, ReNameType) under
                // the SysConfigTime type key.
                WriteLiteral(@"}
                }
                ,
                doCancel: function () {
                    var that = this;
                    window.history.go(-1);
                }
                ,
                doSave: function () {
                    var that = this;
                    this.$refs.formData.validate(function (valid, errorRules) {
                        if (valid) {
                            var msg = ""目前改名方式会采用模糊替换的方式进行多处替换，如果旧名称比较常用或者和系统关键词相同，会出现修改错误， 改名前注意备份，确定要将名称"" + that.formData.OldText + ""替换成新名称"" + that.formData.NewText + ""吗？"";
                            that.$confirm(msg, '提示', {
                                confirmButtonText: '确定',
                                cancelButtonText: '取消',
                                type: 'warning'
                            }).then(() => {
                                
                                that.loading = true;
                                var data = that.formData;
                                zmutil.postJson(that.typeKey, ""reNameData"", {}, data, functio");
                // On success the callback clears loading, shows an alert and calls doCancel, which
                // goes back one history entry. Dismissing the dialog only logs. An invalid form
                // hands the failed rules to zmutil.validatorShowError and posts nothing.
                WriteLiteral("n () {\r\n                                        that.loading = false;\r\n                                    alert(\"修改成功!\");\r\n                                    that.doCancel();\r\n                                });\r\n                            }).catch(() => {\r\n                                console.log(\"修改已经取消！\");\r\n                            });;\r\n\r\n                        } else {\r\n                            zmutil.validatorShowError(that, errorRules);\r\n                            return false\r\n                        }\r\n                    });\r\n                }\r\n\r\n            }\r\n});\r\n\r\n    </script>\r\n");
            });

WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");

            #nullable restore
#line 128 "Documents/ConfigTime_ReName.cshtml"
             // The check runs on the server: a null edtype is not equal to "detail", so Save is
             // rendered, which matches the client-side default of "add".
             if (edtype != "detail")
            {

#line default
#line hidden
#nullable disable

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");

            #nullable restore
#line 132 "Documents/ConfigTime_ReName.cshtml"
            }

#line default
#line hidden
#nullable disable

WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class=""zm-form-wrapper"">

    

    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
        <el-form-item class=""form-group"" label=""改名类型"" prop=""ReNameBillType"">
            ");

            #nullable restore
#line 147 "Documents/ConfigTime_ReName.cshtml"
       // The bill-type select is bound to formData.ReNameBillType, which holds edtype, and the
       // last argument adds a disabled binding so the type cannot be changed on this page.
       Write(Html.ElSelect("id_ReNameBillType",QuanoTec.Util.PickListUtil.Sys_ReNameBillType,"formData.ReNameBillType", null, null, false, " :disabled='true' "));

#line default
#line hidden
#nullable disable

// The data select lists dataItemList by alias, with sno as the value. Because it is disabled, the
// user cannot trigger reNameDataChanged here, and OldText comes only from the lookup done on
// mount.
WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\"  label=\"改名数据\" prop=\"ReNameData\">\r\n            <el-select v-model=\"formData.ReNameData\" id=\'id_ReNameData\' :disabled=\"true\" class=\'zm-form-select-control\' v-on:change=\"reNameDataChanged\">\r\n                <el-option v-for=\"item in dataItemList\"\r\n                           :key=\"item.sno\"\r\n                           :label=\"item.alias\"\r\n                           :value=\"item.sno\">\r\n                </el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"该名前\" prop=\"OldText\">\r\n            <el-input v-model=\"formData.OldText\" :disabled=\"true\" id=\"id_OldText\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"该名前名称\"/>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"改名后\" prop=\"NewText\">\r\n            <el-input v-model=\"formData.NewText\" id=\"id_NewText\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"请输入");

WriteLiteral(@"改名后名称"" />
</el-form-item>

        <el-form-item class=""form-group"" label=""改名方式"" prop=""ReNameType"">
            ");

            #nullable restore
#line 163 "Documents/ConfigTime_ReName.cshtml"
       // The rename-mode select is disabled as well, so RenameAnyWhere from the initial data is
       // the value that gets posted.
       Write(Html.ElSelect("id_ReNameType",QuanoTec.Util.PickListUtil.Sys_ReNameType,"formData.ReNameType", null, null, false, " :disabled='true' "));

#line default
#line hidden
#nullable disable

WriteLiteral(@"
        </el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");

            #nullable restore
#line 174 "Documents/ConfigTime_ReName.cshtml"
             // The bottom button group repeats the top one with the same detail check, so any
             // change to the buttons must be made in both places.
             if (edtype != "detail")
            {

#line default
#line hidden
#nullable disable

WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");

            #nullable restore
#line 178 "Documents/ConfigTime_ReName.cshtml"
            }

#line default
#line hidden
#nullable disable

WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
