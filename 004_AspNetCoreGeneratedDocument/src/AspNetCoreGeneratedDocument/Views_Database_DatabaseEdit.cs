/*
 * Renders the add, edit or detail page for one database connection record. ExecuteAsync reads the
 * edit type, record id and culture tag from ViewData, sets the title, menu key and layout, and
 * registers a "Scripts" section. That section emits a shared partial and an inline script that
 * passes a Vue options object to ManageVue(PackageCommon(...)). The script holds the form model,
 * validation rules, computed visibility flags and the load, save, test and navigation methods. The
 * page body writes an Element UI form whose field names, tab names and ref must match the names
 * the script uses.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    #line default
    using System;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
#nullable restore
#line 1 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using QuanoTec.WebStart;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http;

#line default
#line hidden
#nullable disable
#nullable restore
#line 3 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Http.Extensions;

#line default
#line hidden
#nullable disable
#nullable restore
#line 4 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Routing;

#line default
#line hidden
#nullable disable
#nullable restore
#line 5 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using Microsoft.AspNetCore.Session;

#line default
#line hidden
#nullable disable
#nullable restore
#line 6 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 7 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using System.Web;

#line default
#line hidden
#nullable disable
#nullable restore
#line 8 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 9 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"

#line default
#line hidden
#nullable disable
#nullable restore
#line 10 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\_ViewImports.cshtml"
using System.Text;

#line default
#line hidden
#nullable disable
#nullable restore
#line 1 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\_ViewImports.cshtml"
using QuanoTec.Toolkit;

#line default
#line hidden
#nullable disable
#nullable restore
#line 2 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\_ViewImports.cshtml"
using QuanoTec.WebToolkit;
using QuanoTec.WebStart.Helpers;

#line default
#line hidden
#nullable disable
    using global::Microsoft.AspNetCore.Mvc.TagHelpers;
    /// <summary>
    /// The view is registered under its app-relative path and derives from
    /// RazorPage&lt;dynamic&gt;, so it has no typed model; every server value it uses reaches it
    /// through ViewData.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Database/DatabaseEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Database_DatabaseEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// Both static attributes are built once and shared by every render. The attribute below
        /// names the partial written at the start of the Scripts section, and this one names the
        /// partial written inside the form.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PackageCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Holds the context of the tag helper currently being processed. Begin replaces it and End
        /// restores the enclosing one, so each Begin must be paired with an End in the same order.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// A single runner per page instance executes both partial tag helpers.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// Created lazily on first use and wired to the page's own writing-scope methods, so tag
        /// helper output is buffered instead of being written straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // Only the first access builds the manager. Later Begin/End calls reuse it so the
                // scope stack persists across the whole render.
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        #pragma warning restore 0169
        /// <summary>
        /// One field is reused for both partial tag helpers. Each CreateTagHelper call overwrites
        /// it before configuring the new instance.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        #line hidden
        #pragma warning disable 1998
        /// <summary>
        /// Renders the whole page in document order. ViewData values and Layout are set before any
        /// output is written. The Scripts section is only registered here, and the layout decides
        /// where it appears. The body markup follows the section registration.
        /// </summary>
        public override async Task ExecuteAsync()
        {
#nullable restore
#line 4 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
   
    // "as string" gives null when the key is missing or not a string. Both the script (through
    // IsNullOrEmpty) and the button conditions must cope with that null.
    var edtype = ViewData["edtype"] as string;
    // A null or empty id is emitted as an empty billId. In that case the page loads no record
    // unless edtype is also non-"add".
    var id = ViewData["id"] as string;
    // The title is derived from the edit type plus a fixed noun by the MakeTitleByEditType helper
    // extension.
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "数据库");
    // Stored in the ViewData shared with the layout and the partials rendered below.
    ViewData["MenuKey"] = "Database";
    Layout = "../Shared/_Manage.cshtml";

#line default
#line hidden
#nullable disable

            // Every localized label and validation message below passes this tag to
            // Lang.GetString. It is null when ViewData has no such string entry.
            string CultureTag = ViewData["CultureTag"] as string;
            WriteLiteral("\r\n");

#nullable restore
#line 13 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
// Registers a deferred callback. Nothing in it runs until the layout renders the "Scripts"
// section, so its output lands wherever the layout places that section.
DefineSection("Scripts", async() => {

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\r\n\r\n    ");
            // Opens a scope for a self-closing <partial> element. The empty body lambda reflects
            // that the element has no child content.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4f7988f4e08f28047974e8d8243c25a755a59b7d8476650ab5502b8d68dada4c5324", async() => {
            }
            );
            // Creates the partial tag helper and adds it to the current context so the runner will
            // process it.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            // Sets the partial name from the first static attribute, and also records it on the
            // context so it appears among the element's attributes.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // Hands the page's own ViewData to the partial, so it sees edtype, id, CultureTag and
            // any other entries set above.
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            // Runs the tag helper. If it left the content untouched, the default child content is
            // filled in before the result is written.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Ends the scope and restores the previous execution context, which is null here
            // because the partial is not nested.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            // Starts the inline style and script block. The object literal passed through
            // PackageCommon supplies data, mounted, computed and methods for the page's Vue
            // instance.
            WriteLiteral("\r\n\r\n\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n\r\nManageVue(PackageCommon({\r\n  data() {\r\n    return {\r\n\t\t\t\r\n\t\t\t edtype:\"");
#nullable restore
#line 32 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
                // Emitted inside a double-quoted JS string. A missing or empty edtype becomes
                // "add", which makes mounted() build a blank record instead of loading one.
                Write((string.IsNullOrEmpty(edtype) ? "add" : edtype));

#line default
#line hidden
#nullable disable
            WriteLiteral(@""",
         billId:""");
#nullable restore
#line 33 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
            // billId is the record key. fillData, doSave, testConnection and the management links
            // all read it.
            Write((string.IsNullOrEmpty(id) ? "" : id));

#line default
#line hidden
#nullable disable
            // dbPortType is a page-level flag, not part of formData, and starts at 0 (default
            // port). allPluginDbs is written raw right after the colon.
            WriteLiteral(@""",
         preId:""id_"",
                    dbPortType:0,
                    allPluginDbs: ");
#nullable restore
#line 35 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
                             // Html.Raw writes the ViewData value without encoding so it becomes a
                             // JS literal. The script iterates it and reads key, label and
                             // isFileDb from each item.
                             Write(Html.Raw(ViewData["AllPluginDbsJson"]));

#line default
#line hidden
#nullable disable
            // formData starts empty and is replaced in mounted(). The first Name rule makes the
            // field required on blur, using the localized field name plus a fixed message suffix.
            WriteLiteral(",\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 39 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
                                                                           Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"));

#line default
#line hidden
#nullable disable
            // The second and third Name rules run on blur: a key-string check from
            // zmutil.keyStrValidator and a 50-character maximum.
            WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 41 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
                                                                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"));

#line default
#line hidden
#nullable disable
            // Remark only has a 250-character length limit, so it may be left empty.
            WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tRemark:[{ trigger: \'blur\', max:250, message:\'");
#nullable restore
#line 42 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
                                                                 Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
            // activeTabName must equal an el-tab-pane name; "id_base" selects the first tab.
            // typeKey is the key every zmutil call sends to identify this record type. In
            // mounted(), any edtype other than "add" loads the record by billId; "add" builds
            // defaults through setPackageDataCommon and then syncs the port flag.
            WriteLiteral(" 长度不能大于250\' }]},\r\n                     activeTabName :\"id_base\",\r\n         typeKey:\"SysSetDatabase\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n\r\n\r\n\t\t\t\t\t\tmounted(){\r\n\t\t\t\t\t\t\t\r\n\r\n\t\tvar that=this;\r\n\t\t\t\r\n\t\t\t\r\n\r\n\t\t\t\r\n            if(that.edtype!=\"add\"){\r\n                that.fillData(that.billId);\r\n            }\r\n\t\t\telse{\r\n                  this.formData = that.setPackageDataCommon({\r\n                        Acv: true,\r\n                        DbType: \"SqlServer\",\r\n                        IsMain: 0,\r\n                        Name: \"\",\r\n                        Remark: \"\",\r\n                        ColKeyName: \"\",\r\n                        ColKeyAlias: \"\",\r\n                        TableSuffix: \"\",\r\n                        ColSuffix: \"\",\r\n                        TablePrefix: \"\",\r\n                        ColPrefix: \"\",\r\n                        TableNameDic: \"\",\r\n                        ColNameDic: \"\",\r\n                        ExcludeObjStr: \"\",\r\n                        ReserveString: \"\",\r\n                        TableNameType: \"Default\",\r\n    ");
            // New records start with DbPort 0, so setCtrStatus leaves the port type on "default"
            // and the port input hidden.
            WriteLiteral(@"                    ColNameType: ""Default"",
                        ""DbPathType"":0,
                        ""IsPluginDbType"":0,
                        ""PluginDbName"":'',
                        ReserveInt: 0,
                         KeyType: 0,
                         ViewNameType: ""AddPrefix"",
                         ViewNameStr: """",
                        ""DbDataSource"": '',
                        ""DbPort"": 0,
                        ""DbUserName"": '',
                        ""DbUserPwd"": '',
                        ""DbDbName"": '',
                        ""DbEncode"": '',
                        ""DbTimeout"": 0,
                        ""DbVersion"": 0,
                        ""DbExtType"": 0,
                        ""DbExtStr"": '',
                        ""DbConfig"": '',
                        SNO: """"
                    });
				that.setCtrStatus();
			}



			


						}
            ,

    computed: {
                dbUseNameAndPwd: function () {
                    ");
            // dbUseNameAndPwd is true for every DbType except "SQLite" and controls the credential
            // fields. isFileDb uses the chosen plugin's isFileDb flag when IsPluginDbType > 0,
            // false if no plugin matches, and otherwise true only for SQLite. getCurPluginInfo
            // does a linear search of allPluginDbs by key and returns null when PluginDbName is
            // empty or unmatched. dbTypeChanged clears the user name and password on a switch to
            // SQLite, because those inputs are hidden for it. Nameblured copies Name into DbDbName
            // only while DbDbName is empty, e.g. Name "Sales" fills an empty DbDbName, but an
            // existing "Prod" is kept.
            WriteLiteral(@"var that = this;
                    return that.formData.DbType != ""SQLite"";
                },
                isFileDb: function () {
                    var that = this;
                    if (that.formData.IsPluginDbType > 0) {
                        var dbInfo = that.getCurPluginInfo();
                        if (dbInfo) {
                            return dbInfo.isFileDb;
                        }
                        return false;
                    }
                    return that.formData.DbType == ""SQLite"";
                }
    },
				
			

		methods: {
            getCurPluginInfo: function () {
                    var that = this;
                if (that.formData.PluginDbName) {
                    for (var item of that.allPluginDbs) {
                        if (item.key == that.formData.PluginDbName) {
                            return item;
                        }
                    }
                }
                return null;
            },
                dbTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    var that = this;
                    if (that.formData.DbType == ""SQLite"") {

                        that.formData.DbUserName = """";
                        that.formData.DbUserPwd = """";

                    }
                }
                ,
                Nameblured: function (e) {
                    var that = this;
                    console.log(e);
                    if (that.formData.Name && !that.formData.DbDbName) {
                        that.formData.DbDbName = that.formData.Name;
                    }
                }
                ,
                dbPortTypeChanged: function (val) {
                    var that = this;
                    console.log(val);
                    if (val > 0) {

                    }
                    else { 
                        that.formData.DbPort = 0;
                    }
      ");
            // A port type of 0 or less resets DbPort to 0, so a previously typed custom port is
            // not saved once "default" is chosen. doCancel returns to the list page. Both
            // management links pass billId as dbsno. checkDbInput alerts and returns false when
            // the data source or database name is empty, after the form rules have already passed.
            WriteLiteral(@"          }
                ,

			 doCancel:function(){
				var that=this;
            location.href=""Database.aspx"";
        },
                doDbManage: function () {
                    var that = this;
                    location.href = ""DbManage.aspx?dbsno="" + that.billId;
                },
                doDbManageSql: function () {
                    var that = this;
                    location.href = ""DbManageSql.aspx?dbsno="" + that.billId;
                },
                checkDbInput: function () {
                    var that = this;

                    if (!that.formData.DbDataSource) {
                        alert(""数据源不能为空！"");
                        return false;
                    }

                    if (!that.formData.DbDbName) {
                        alert(""数据库名称不能为空"");
                        return false;
                    }


                    return true;
                },
                testConnection: function () {
                 ");
            // testConnection first runs the Element form validation through the "formData" ref,
            // then checkDbInput. It then copies billId into SNO on formData itself (data is the
            // same object), posts the form to the "testConnectionData" action, and only logs the
            // response.
            WriteLiteral(@"   var that = this;
                    this.$refs.formData.validate(function (valid, errorRules) {
                        if (valid) {
                            if (!that.checkDbInput()) {
                                return;
                            }
                            this.loading = true;
                            var data = that.formData;
                            data[""SNO""] = that.billId;

                            zmutil.postJson(that.typeKey, ""testConnectionData"", {}, data, function (resData) {
                                this.loading = false;
                                console.log(resData);
                            });
                        } else {
                            zmutil.validatorShowError(that, errorRules);
                            return false
                        }
                    });
                }
,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules");
            // doSave applies the same two checks, then saves with the current edtype. After
            // success, an existing record reloads the page, while a new one leaves for the list
            // through doCancel. setCtrStatus derives the port selector from the stored port:
            // DbPort 1433 sets dbPortType 1, while 0, empty or negative sets 0.
            WriteLiteral(@"){
        if (valid) {
                            if (!that.checkDbInput()) {
                                return;
                            }
          this.loading = true;
            var data=that.formData;
           
                data[""SNO""]=that.billId;


                zmutil.doSave(that.typeKey,that.edtype,data, function () {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                        that.doCancel();
                    }
                 });
			}else {
				  zmutil.validatorShowError(that,errorRules);
				  return false
				}
			  });
        }
,
		 setCtrStatus:function() {
			var that=this;
             if (that.formData.DbPort && that.formData.DbPort > 0) {
                 that.dbPortType = 1;
             }
             else {
                        that.dbPortType = 0;
             }
         }
,
   ");
            // fillData replaces formData wholesale with the loaded object and then calls
            // setCtrStatus, so the port selector reflects the saved port instead of the initial 0.
            WriteLiteral(@"      fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;



				that.setCtrStatus();
            });
        }

  }
        }));

    </script>
");
        });

#line default
#line hidden
#nullable disable
            // Page body: the top button group comes first, then the form with two tabs.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
#nullable restore
#line 257 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
         // Only the exact value "detail" hides saving. A null edtype is not "detail", so the save
         // button still shows, matching the script treating it as "add".
         if (edtype != "detail")
        {

#line default
#line hidden
#nullable disable
            // Bound to doSave, which validates before sending anything.
            WriteLiteral("                <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                    " +
"保存\r\n                </el-button>\r\n");
#nullable restore
#line 262 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
         }
        else if (QuanoTec.Sys.Global.AppEnvironment.IsDebug)
        {

#line default
#line hidden
#nullable disable
            // Reached only when edtype is "detail" and the application runs in debug mode. These
            // buttons open the management pages for this billId.
            WriteLiteral(@"                    <el-button class=""btn"" v-on:click=""doDbManage"">
                        数据库管理
                    </el-button>
                    <el-button class=""btn "" v-on:click=""doDbManageSql"">
                        数据库Sql编辑
                    </el-button>
");
#nullable restore
#line 271 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
        }

#line default
#line hidden
#nullable disable
            // The cancel button is always shown. The form's ref "formData" is what $refs.formData
            // resolves to in doSave and testConnection, and each prop must match a formRules key
            // for its rules to apply.
            WriteLiteral(@"
                   <el-button   class=""btn  do-cancel"" v-on:click=""doCancel"">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

    <div class=""zm-form-wrapper"">
              
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
<el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
    <el-tab-pane  name=""id_base"" label=""基本"">
<el-form-item class=""form-group""");
            // Builds the label attribute from one dynamic value. WriteAttributeValue HTML-encodes
            // the localized text because it is not marked literal.
            BeginWriteAttribute("label", "      label=\"", 9972, "\"", 10073, 1);
#nullable restore
#line 294 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
WriteAttributeValue("", 9985, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name_Key_Word"), 9985, 88, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // Blurring the Name input triggers Nameblured, which may prefill the database name.
            WriteLiteral("  prop=\"Name\">\r\n\r\n                    <el-input v-model=\"formData.Name\" id=\"id_Name\" type" +
"=\"text\" class=\"zm-form-input-control\" v-on:blur=\"Nameblured\" />\r\n\r\n</el-form-item>\r\n  " +
"              <el-form-item class=\"form-group\" label=\"插件数据库\" prop=\"IsMain\">\r\n       " +
"             ");
#nullable restore
#line 301 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
               // The HtmlHelperExt numeric select binds the Sys_YesNo pick list to
               // formData.IsPluginDbType. It drives which of the next two items is shown.
               Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_IsPluginDbType",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.IsPluginDbType",null ,null));

#line default
#line hidden
#nullable disable
            // The plugin list is shown only when IsPluginDbType > 0. Option values are item.key,
            // which is what getCurPluginInfo matches against. The following DbType item uses the
            // complementary test IsPluginDbType < 1, so for whole-number values exactly one of the
            // two appears.
            WriteLiteral(@"
                </el-form-item>

                <el-form-item v-if=""formData.IsPluginDbType>0"" class=""form-group"" label=""插件数据库类型"" prop=""PluginDbName"">
                    <el-select v-model=""formData.PluginDbName"" id='id_PluginDbName' class='zm-form-select-control '>
                        <el-option v-for=""item in allPluginDbs""
                                   :key=""item.key""
                                   :label=""item.label""
                                   :value=""item.key"">
                        </el-option>
                    </el-select>
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""formData.IsPluginDbType<1""");
            // The localized database-type label is written through the same encoded attribute
            // path.
            BeginWriteAttribute("label", " label=\"", 11124, "\"", 11220, 1);
#nullable restore
#line 312 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
WriteAttributeValue("", 11132, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Database_Type"), 11132, 88, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral(" prop=\"DbType\">\r\n\r\n                    ");
#nullable restore
#line 314 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
               // "dbTypeChanged" is passed by name as the change handler, so renaming the script
               // method requires changing this string too.
               Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_DbType",QuanoTec.Util.PickListUtil.Sys_DatabaseType,"formData.DbType",null ,"dbTypeChanged",false));

#line default
#line hidden
#nullable disable
            // The path type is shown only when the isFileDb computed property is true, i.e. for
            // SQLite or a plugin reporting a file database.
            WriteLiteral(@"
					
                </el-form-item>

                <el-form-item class=""form-group""   v-if=""isFileDb""     label=""路径类型""  prop=""DbPathType"">
                      ");
#nullable restore
#line 319 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
                 Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_DbPathType",QuanoTec.Util.PickListUtil.Sys_DbPathType,"formData.DbPathType",null ,null));

#line default
#line hidden
#nullable disable
            // The data source is always visible and is required by checkDbInput even though
            // formRules has no rule for it.
            WriteLiteral(@"
                 </el-form-item> 

                <el-form-item class=""form-group"" label=""数据源/ip"" prop=""DbDataSource"">
                    <el-input v-model=""formData.DbDataSource"" id=""id_DbDataSource"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>

                <el-form-item class=""form-group"" label=""端口号类型"" prop=""DbPortType"">
                    ");
#nullable restore
#line 325 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
               // Bound to the top-level dbPortType rather than a formData field, so this choice is
               // never sent to the server; only DbPort is.
               Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_DbPortType",QuanoTec.Util.PickListUtil.Sys_DefaultOrCustom,"dbPortType",null ,"dbPortTypeChanged"));

#line default
#line hidden
#nullable disable
            // The port input appears only for a custom port type. The user name and password items
            // depend on dbUseNameAndPwd, and the password uses a masked input.
            WriteLiteral(@"
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""dbPortType>0"" label=""端口号值"" prop=""DbPort"">
                    <el-input v-model=""formData.DbPort"" id=""id_DbPort"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>

                <el-form-item class=""form-group"" v-if=""dbUseNameAndPwd"" label=""用户名"" prop=""DbUserName"">
                    <el-input v-model=""formData.DbUserName"" id=""id_DbUserName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>


                <el-form-item class=""form-group"" v-if=""dbUseNameAndPwd"" label=""密码"" prop=""DbUserPwd"">
                    <el-input v-model=""formData.DbUserPwd"" id=""id_DbUserPwd"" type=""password"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>


                <el-form-item class=""form-group""  label=""数据库名称"" prop=""DbDbName"">
                    <el-input v-model=""f");
            // The database name may be prefilled by Nameblured. The test button's prop has no
            // entry in formRules, so it carries no validation.
            WriteLiteral(@"ormData.DbDbName"" id=""id_DbDbName"" type=""text"" class=""zm-form-input-control  zm-form-input-control-width"" />
                </el-form-item>


                <el-form-item class=""form-group"" label="" "" prop=""testConnection"">
                    <el-button v-on:click=""testConnection"">测试连接</el-button>
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbEncode"" prop=""DbEncode"">
                    <el-input v-model=""formData.DbEncode"" id=""id_DbEncode"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbTimeout"" prop=""DbTimeout"">
                    <el-input v-model=""formData.DbTimeout"" id=""id_DbTimeout"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbVersion"" prop=""DbVersion"">
                   ");
            WriteLiteral(@" <el-input v-model=""formData.DbVersion"" id=""id_DbVersion"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbExtType"" prop=""DbExtType"">
                    <el-input v-model=""formData.DbExtType"" id=""id_DbExtType"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbExtStr"" prop=""DbExtStr"">
                    <el-input v-model=""formData.DbExtStr"" id=""id_DbExtStr"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>



                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""DbConfig"" prop=""DbConfig"">
                    <el-input v-model=""formData.DbConfig"" id=""id_DbConfig"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


<el-form-item class=""form-group""  v-if=""notSupportFieldShow""      ");
            WriteLiteral("  label=\"主要数据库\"  prop=\"IsMain\">\r\n\r\n");
#nullable restore
#line 378 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
// IsMain uses the yes/no pick list with numeric values, matching the numeric default of 0.
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_IsMain",QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.IsMain"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"   v-if=\"notSupportFieldShow\"");
            // Label for the Acv item, localized and encoded like the other dynamic labels.
            BeginWriteAttribute("label", "       label=\"", 15414, "\"", 15506, 1);
#nullable restore
#line 381 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
WriteAttributeValue("", 15428, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 15428, 78, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 383 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
// Acv defaults to true for new records and is bound through a boolean pick list.
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n                ");
            // The second partial is written in place inside the first tab, using the same
            // begin/run/write/end sequence as the one in the Scripts section but with the other
            // static name.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "4f7988f4e08f28047974e8d8243c25a755a59b7d8476650ab5502b8d68dada4c27756", async() => {
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
            __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = (global::Microsoft.AspNetCore.Mvc.ViewFeatures.ViewDataDictionary)ViewData;
            __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n<el-form-item class=\"form-group\"");
            // Remark label, localized and encoded. Its prop links it to the 250-character rule.
            BeginWriteAttribute("label", "      label=\"", 15728, "\"", 15822, 1);
#nullable restore
#line 386 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
WriteAttributeValue("", 15741, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 15741, 81, false);

#line default
#line hidden
#nullable disable
            EndWriteAttribute();
            // The Remark textarea closes the base tab. The second tab holds the naming rules for
            // generated views.
            WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n</el-tab-pane>\r\n<el-tab-pane    name=\"id_view_gen\" label=\"视图生成规则\">\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"表名称规则\"  prop=\"TableNameType\">\r\n");
#nullable restore
#line 391 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
// Table and column name rules share the DbNameType pick list. Both default to "Default" for new
// records.
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_TableNameType",QuanoTec.Util.PickListUtil.DbNameType,"formData.TableNameType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"表名称前缀\"  prop=\"TablePrefix\">\r\n<el-input v-model=\"formData.TablePrefix\"  id=\"id_TablePrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"表名称后缀\"  prop=\"TableSuffix\">\r\n<el-input v-model=\"formData.TableSuffix\"  id=\"id_TableSuffix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"字段名称规则\"  prop=\"ColNameType\">\r\n");
#nullable restore
#line 399 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_ColNameType",QuanoTec.Util.PickListUtil.DbNameType,"formData.ColNameType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"字段名称前缀\"  prop=\"ColPrefix\">\r\n<el-input v-model=\"formData.ColPrefix\"  id=\"id_ColPrefix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"字段名称后缀\"  prop=\"ColSuffix\">\r\n<el-input v-model=\"formData.ColSuffix\"  id=\"id_ColSuffix\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"       label=\"视图名称重复\"  prop=\"ViewNameType\">\r\n");
#nullable restore
#line 407 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
// One form item holds both the duplicate-view-name rule selector and the free-text ViewNameStr
// value.
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_ViewNameType",QuanoTec.Util.PickListUtil.DbViewNameType,"formData.ViewNameType"));

#line default
#line hidden
#nullable disable
            WriteLiteral("\t\r\n<el-input v-model=\"formData.ViewNameStr\"  id=\"id_ViewNameStr\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"添加主键名称\"  prop=\"ColKeyName\">\r\n<el-input v-model=\"formData.ColKeyName\"  id=\"id_ColKeyName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n<el-form-item class=\"form-group\"      label=\"添加主键别名\"  prop=\"ColKeyAlias\">\r\n<el-input v-model=\"formData.ColKeyAlias\"  id=\"id_ColKeyAlias\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item>\r\n\r\n<el-form-item class=\"form-group\"       label=\"主键类型\"  prop=\"KeyType\">\r\n");
#nullable restore
#line 416 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
// KeyType is a numeric select, defaulting to 0 for new records.
Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElNumSelect(Html,"id_KeyType",QuanoTec.Util.PickListUtil.Sys_DbKeyType,"formData.KeyType"));

#line default
#line hidden
#nullable disable
            // Closes the tabs and form, then starts the bottom button group.
            WriteLiteral("\t\r\n</el-form-item> \r\n\r\n\r\n    </el-tab-pane>\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
#nullable restore
#line 427 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
         // Same test as the top group, but the debug-only management buttons are not repeated
         // here.
         if (edtype != "detail")
        {

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:" +
"click=\"doSave\">\r\n                               保存\r\n                            <" +
"/el-button>\r\n");
#nullable restore
#line 432 "C:\Source\Models\QuanoTec.Models.Web\WebStart\Views\Database\DatabaseEdit.cshtml"
         }

#line default
#line hidden
#nullable disable
            // Closing markup. The bottom cancel button is shown in every mode, like the top one.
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
        #nullable restore
        /// <summary>
        /// This property and the four below are assigned by the view activator because of
        /// RazorInject. Their setters are private so the page itself never replaces them.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; }
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; }
        #nullable disable
        #nullable restore
        /// <summary>
        /// The untyped HTML helper used for the title helper, Html.Raw and every HtmlHelperExt
        /// select call above.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
        #nullable disable
    }
}
#pragma warning restore 1591
