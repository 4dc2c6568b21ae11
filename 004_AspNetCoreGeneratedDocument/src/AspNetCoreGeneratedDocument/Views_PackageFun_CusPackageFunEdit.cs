/*
 * Renders a popup edit form for one function-extension record attached to a package, meant to run
 * inside an iframe. The server part copies ViewData values into a Scripts section as JavaScript
 * variables and writes the full list of existing records into a Vue instance created by ManageVue.
 * The body markup binds form controls to that instance's formData. On mount, formData is read from
 * the parent window's _funPkgControlData. When the parent calls window.saveIsOk, the form is
 * validated and formData is returned through window.parent.frameReturnData. The parent window must
 * define those members for the popup round trip to work.
 */
namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Microsoft.AspNetCore.Mvc;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Microsoft.AspNetCore.Mvc.ViewFeatures;
    using global::QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
    /// <summary>
    /// The Identifier metadata ties this class to the view path, which is the key the Razor runtime
    /// uses to find the page for that view.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/PackageFun/CusPackageFunEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_PackageFun_CusPackageFunEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// ExecuteAsync first sets page metadata and registers the Scripts section, then writes the
        /// body; the layout writes the section later, wherever it renders it.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {

#line 1 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
  
    // ViewData is shared with the layout, which renders after this body, so these values must be
    // set here before any output is written.
    ViewData["Title"] = "设置功能扩展组件";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";
    var cultureTag = ViewData["CultureTag"] as string;
    // The as-casts yield null when a key is missing or holds a non-string; each value is later
    // turned into an empty JavaScript string through "?? \"\"".
    var ptype = ViewData["ptype"] as string;
    var sftype = ViewData["sftype"] as string;
    var pno = ViewData["pno"] as string;


#line default
#line hidden
#nullable disable

#nullable restore
            // The lambda is only stored at this point; it runs when the layout renders the Scripts
            // section, so the script lands where the layout places it.
            DefineSection("Scripts", async() => {
                WriteLiteral(@"

    <script type=""text/javascript"">
        var popupID=");
#nullable restore
#line 16 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
// Json.Serialize writes a JSON literal, so a missing key becomes null. isInIframe computes
// 1*popupID > 0: null gives 0 and false, while 3 or "3" gives 3 and true.
Write(Json.Serialize(ViewData["popupID"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var isCreate=");
#nullable restore
#line 17 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
// The Vue data later tests isCreate==1 with loose equality, so 1, "1" and true all count as create
// mode.
Write(Json.Serialize(ViewData["isCreate"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var rowIndex=");
#nullable restore
#line 18 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
Write(Json.Serialize(ViewData["rowIndex"]));

#line default
#line hidden
#nullable disable
                WriteLiteral(";\r\n        var sftype = \'");
#nullable restore
#line 19 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(sftype ?? ""));

#line default
#line hidden
#nullable disable
                WriteLiteral("\';\r\n        var ptype = \'");
#nullable restore
#line 20 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(ptype ?? ""));

#line default
#line hidden
#nullable disable
                WriteLiteral("\';\r\n        var pno = \'");
#nullable restore
#line 21 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
Write(global::System.Text.Encodings.Web.JavaScriptEncoder.Default.Encode(pno ?? ""));

#line default
#line hidden
#nullable disable
                // isInIframe decides whether mounted hides the frame chrome and tells the parent
                // the popup is ready. The Vue data keeps pno, ptype and sftype so that a create
                // can stamp them onto the saved record.
                WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
                    pno: pno,
                    ptype: ptype,
          allCurPackageFunJsonList: ");
#nullable restore
#line 28 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
// Html.Raw writes the ViewData value unencoded, so it must already be JavaScript array text. The
// script reads SNO, Name, SubFunType, PackageNo, PackageRno, PackageName and PackageAlias from
// each item.
Write(Html.Raw(ViewData["allCurPackageFunJsonList"]));

#line default
#line hidden
#nullable disable
                // allCurNamePackageFunList keeps the items whose Name equals formData.pname and
                // whose SubFunType equals sftype; when any match, pnameDisabled locks the name
                // field. nextNamePackageFunList labels each match as
                // Name--PackageRno--PackageName--PackageAlias, for example "A--2--默认--default"
                // when PackageName is empty. checkSave requires pname, rejects any same-PackageNo
                // record on create, and on update allows only the record whose SNO equals csno.
                // saveIsOkInner keeps lstate "notfind" on update and otherwise sets it to "ok".
                WriteLiteral(@",
          rowIndex:rowIndex,
                    baseactiveTabName: ""id_base_info"",
                    sftype: sftype,
          isCreate:(isCreate==1),
          formData:{},
                    ntypeOptionData: [{
                            key: ""default"",
                            label: ""默认(按照优先级加载)""
                        }, {
                            key: ""selectid"",
                            label: ""指定名称""
                        }
                    ],
                    ltypeOptionData: [{
                        key: ""default"",
                        label: ""默认(按照优先级加载)""
                    }, {
                        key: ""selectid"",
                        label: ""指定名称""
                    }, {
                        key: ""notfind"",
                        label: ""没有找到""
                    }
                    ],
       };
  },
mounted(){ 
    var that = this;
                that.formData = window.parent._funPkgControlData;
                console.log(""formData:"");
                console.log(that.formData);
    if (!that.formData) {
        that.formData = {
                        ctype :"""",
                        psno :"""",
                        pname :"""",
                        typeStr:"""",
                        ptype :"""",
                        packageNo:""""
        };
    }
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
                    
            }
},
 computed: {
                itemCanNotDelete() {
                    var that = this;
                    return function (row, index) {
                        return row.SNO == that.formData.csno || row.SNO == that.formData.nsno;
                    };
                },
                 pnameDisabled: function () {
                    var that = this;
                     return that.allCurNamePackageFunList && that.allCurNamePackageFunList.length > 0;
                 },
                allCurNamePackageFunList: function () {
                    var that = this;
                    return that.allCurPackageFunJsonList.filter(function (item) {
                        return item.Name == that.formData.pname && item.SubFunType == that.sftype;
                    });
                },
                nextNamePackageFunList: function () {
                    var that = this;
                    var options = [];
                    var allCurNamePackageFunList = that.allCurNamePackageFunList;
                    for (var item of allCurNamePackageFunList) {
                        var content = item.Name + ""--"" + item.PackageRno;
                        if (item.PackageName) {
                            content = content + ""--"" + item.PackageName + ""--"" + item.PackageAlias;
                        }
                        else {
                            content = content + ""--"" + ""默认"" + ""--"" + ""default"";
                        }
                        options.push({
                            value: item.SNO,
                            content: content
                        });
                    }
                    return options;
                },
                ctypeOptionData: function () {
                    var that = this;
                    var options = [{
                        value: ""create"",
                        content: ""创建""
                    },
                    {
                        value: ""update"",
                        content: ""修改""
                    }];
                    return options;
                }
 },
    methods: {
        checkSave: function() {
              var that = this;
                   if (!that.formData.pname) {
                        that.$message(""名称不能为空！"");
                   return false;
                }
                    var packageNo = that.formData.packageNo;
                    var allCurPackageFunJsonList = that.allCurPackageFunJsonList;
                    for (var item of allCurPackageFunJsonList) {
                        if (item.PackageNo == packageNo) {
                            if (that.formData.ctype == ""create"") {
                                that.$message(""已经存在相同功能模板的记录！"");
                                return false;
                            }
                            else {// update
                                if (that.formData.csno != item.SNO) {
                                    that.$message(""已经存在相同功能模板的记录！"");
                                    return false;
                                }
                            }
                        }
                    }
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                if (that.formData.ctype == ""create"") {
                    that.formData.sftype = that.sftype;
                    that.formData.psno = that.pno;
                    that.formData.ptype = that.ptype;
                    that.formData.lstate = ""ok"";
                }
                else {
                            if (that.formData.lstate != ""notfind"") {
                                that.formData.lstate = ""ok"";
                            }
                }
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
        doItemDeleteCore: function (row) {
            var that = this;
            zmutil.deleteData(""SysPackageFun"", row.SNO, function (obj) {
                var allCurPackageFunJsonList = that.allCurPackageFunJsonList;
                var index = 0;
                for (var item of allCurPackageFunJsonList) {
                    if (item.SNO == row.SNO) {
                        break;
                    }
                    index++;
                }
                allCurPackageFunJsonList.splice(index, 1);
            });
        },
                doItemDelete: function (row,index) {
                    var that = this;
                    console.log(""doItemDelete"");
                    console.log(row);
                    if (row.SNO == that.formData.csno || row.SNO == that.formData.nsno) {
                        that.$message({
                            type: 'warning',
                            message: '该条记录正在使用中，不能删除...'
                        });
                        return;
                    }
                    that.$confirm('不管页面是否保存，此操作将提前永久删除该功能模板, 是否继续?', '提示', {
                        confirmButtonText: '确定',
                        cancelButtonText: '取消',
                        type: 'warning'
                    }).then(() => {
                        that.doItemDeleteCore(row);
                    }).catch(() => {
                        console.log(""已取消删除"");
                    });


                },
                createNew: function () {
                    var that = this;
                    that.formData.ctype = ""create"";
                    console.log(""createNew"");

                },
                ntypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val != ""selectid"") {
                        that.formData.nsno = """";
                    }
                    console.log(""ntypeChanged"");
                },
        ctypeChanged: function() {
                    var that = this;
                    console.log(""ctypeChanged"");
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
    .icons_container{
          display:flex;
            flex-direction:row;
            flex-wrap:wrap;
    }
</style>
");
            }
            );

    

#line default
#line hidden
#nullable disable

            // The edit-state select and the load-type select are both disabled, so ctype only
            // changes through the "创建新的" button, whose createNew handler sets it to "create". The
            // name input follows pnameDisabled.
            WriteLiteral("\r\n<div class=\"zm-form-wrapper\">\r\n              \r\n <el-form ref=\"formData\" :m" +
"odel=\"formData\"  label-width=\"120px\"  class=\"zm-form\">\r\n        <el-tabs class=\"z" +
"m-nav-tabs\" v-model=\"baseactiveTabName\">\r\n            <el-tab-pane name=\"id_base_" +
"info\" label=\"基本\">\r\n           <el-form-item class=\"form-group\" label=\"编辑状态\"" +
" prop=\"ctype\" id=\"id_formData_ctype_group\">\r\n                    <el-select :dis" +
"abled=\"true\" isfixed maxdropheight=\"120\" v-model=\'formData.ctype\' v-on:change=\"" +
"ctypeChanged\" class=\"zm-form-select-control\">\r\n               <el-option v-fo" +
"r=\"item in ctypeOptionData\" :value=\"item.value\" :key=\"item.value\" :label=\"item." +
"content\"></el-option>\r\n          </el-select>\r\n                    <el-button" +
" v-on:click=\"createNew\">创建新的</el-button>\r\n            </el-form-item>\r\n    " +
"            <el-form-item class=\"form-group\" label=\"加载类型\" prop=\"ltype\">\r\n     " +
"               <el-select :disabled=\"true\" isfixed maxdropheight=\"120\" v-model=\'f" +
"ormData.ltype\' class=\"zm-form-select-control\">\r\n                        <el-op" +
"tion v-for=\"item in ltypeOptionData\" :value=\"item.key\" :key=\"item.key\" :label=\"it" +
"em.label\"></el-option>\r\n                    </el-select>\r\n                </el" +
"-form-item>\r\n                <el-form-item class=\"form-group\" label=\"名称\" prop=\"p" +
"name\">\r\n                    <el-input :disabled=\"pnameDisabled\"  v-model=\"formD" +
"ata.pname\" id=\"id_pname\" type=\"text\" class=\"zm-form-input-control zm-form-input-" +
"control-width\" />\r\n            </el-form-item>\r\n                <el-form-item c" +
"lass=\"form-group\" label=\"功能模板\" prop=\"PackageNo\">\r\n                    ");
#nullable restore
#line 165 "F:\CodeLib\aspnetcoremvc\AspNetCoreMvc.v6\Ch15_Mvc\WELDETRA.WebStart\Views\PackageFun\CusPackageFunEdit.cshtml"
               // Casting to string[,] throws InvalidCastException if PlAllPackages holds any other
               // type. The binding path formData.packageNo is the same field checkSave compares
               // against existing records.
               Write(Html.ElSelect("id_PackageNo",(string[,])ViewData["PlAllPackages"],"formData.packageNo",null,null,false,""));

#line default
#line hidden
#nullable disable
            // The nsno picker appears only while ntype is "selectid", and ntypeChanged clears nsno
            // when any other value is picked. The delete button is disabled for rows whose SNO
            // equals csno or nsno. Otherwise doItemDelete asks for confirmation and then deletes
            // on the server at once, before any save. After that it splices the row out of the
            // local list.
            WriteLiteral(@"
                </el-form-item>
                <el-form-item class=""form-group"" label=""备注"" prop=""note"">
                    <el-input v-model=""formData.note"" id=""id_note"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
            </el-tab-pane>
            <el-tab-pane name=""id_view_next"" label=""下次"">
 <el-form-item  class=""form-group""  label=""下次加载类型""  prop=""ntype"">
                    <el-select isfixed maxdropheight=""120"" v-model='formData.ntype' v-on:change=""ntypeChanged"" class=""zm-form-select-control"">
       <el-option v-for=""item in ntypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
  </el-select>				
</el-form-item>
                <el-form-item v-if=""formData.ntype == 'selectid'""  class=""form-group"" label=""指定值"" prop=""nsno"">
                    <el-select isfixed maxdropheight=""120"" v-model='formData.nsno'  class=""zm-form-select-control"">
                        <el-option v-for=""item in nextNamePackageFunList"" :value=""item.value"" :key=""item.value"" :label=""item.content""></el-option>
                    </el-select>
                </el-form-item>
            </el-t" +
"ab-pane>\r\n            <el-tab-pane name=\"id_view_adv\" label=\"已存在\">\r\n        <e" +
"l-form-item class=\"form-group\" label-width=\"0\" prop=\"allCurNamePackageFunList\">" +
"\r\n            <el-table :data=\"allCurNamePackageFunList\" style=\"width:100%\">\r\n " +
"               <el-table-column label=\"名称\" prop=\"Name\"></el-table-column>\r\n    " +
"            <el-table-column label=\"功能模板\">\r\n                    <template v-" +
"slot=\"scope\">\r\n                        <span>{{scope.row[\'PackageName\']}}</span>" +
"\r\n                        <span>{{scope.row[\'PackageAlias\']}}</span>\r\n       " +
"             </template>\r\n                </el-table-column>\r\n           " +
"             <el-table-column label=\"优先级\" prop=\"PackageRno\"></el-table-column>\r\n    " +
"                    <el-table-column label=\"操作\">\r\n                            " +
"<template v-slot=\"scope\">\r\n                                <el-button type=\"tex" +
"t\" :disabled=\"itemCanNotDelete(scope.row,scope.$index)\" v-on:click=\"doItemDelete(" +
"scope.row,scope.$index)\">删除</el-button>\r\n                            </templat" +
"e>\r\n                        </el-table-column>\r\n            </el-table>\r\n</e" +
"l-form-item>\r\n            </el-tab-pane>\r\n\r\n        </el-tabs>\r\n    </el-form>" +
"\r\n    \r\n    </div>\r\n    \r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// RazorInject properties are filled in before ExecuteAsync runs, and the "= default!"
        /// initializers only silence the nullable warnings. This page calls Json and Html.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
