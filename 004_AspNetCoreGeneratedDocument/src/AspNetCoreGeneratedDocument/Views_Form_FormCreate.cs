/*
 * Renders the form-creation management page as a Razor page and emits the client-side Vue
 * component that drives it. ExecuteAsync sets the title, menu key and layout, then reads the
 * default identifiers from ViewData. It registers a Scripts section that renders a shared partial
 * and writes the component's data, rules, computed values and methods, seeding them from those
 * defaults. It then writes the Element UI form markup, whose fields bind to that component, with a
 * second partial inside the first tab. In the browser, mounted fills formData, the app selectors
 * refill the master and category choices, the alias and name blurs check for existing names, and
 * doSave validates before navigating or posting.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    /// <summary>
    /// The Identifier metadata ties this class to the view path /Views/Form/FormCreate.cshtml,
    /// which is how the Razor view engine finds it.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Form/FormCreate.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Form_FormCreate : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        /// <summary>
        /// The partial name is held in a static attribute object so one instance is shared by every
        /// render of the page. Its Value is copied into the partial tag helper's Name.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PageFormCommonScript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// This is the partial used inside the first tab pane. It is applied the same way as the
        /// scripts partial.
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_1 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("name", "../Shared/PageFormCommon", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// The field holds the context of the tag helper currently being processed. It is replaced
        /// by each Begin call and restored by the matching End call.
        /// </summary>
        private Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One field serves both partial tags. Each use assigns a fresh instance from
        /// CreateTagHelper, so nothing carries over between the two.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper;
        private string __tagHelperStringValueBuffer;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        /// <summary>
        /// The scope manager is created lazily on first use. It is bound to this page's
        /// Start/EndTagHelperWritingScope so that tag helper child content is captured into buffers
        /// rather than written straight to the response.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// The runner invokes every tag helper added to an execution context, in order, before that
        /// context's output is written.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        #pragma warning disable 1998
        /// <summary>
        /// The order here matters: Title, MenuKey and Layout are set before any output so the
        /// _Manage layout can read them. The Scripts section is only a registered delegate, and it
        /// runs later when the layout renders that section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "创建表单";
            ViewData["MenuKey"] = "Form";
            Layout = "../Shared/_Manage.cshtml";
    // The as string casts yield null when a key is absent or holds a non-string value. They do not
    // throw.
    string CultureTag = ViewData["CultureTag"] as string;
string DefaultDbNo=ViewData["DefaultDbNo"] as string;
string DefaultFormAppNo=ViewData["DefaultFormAppNo"] as string;
string DefaultFormCategoryNo=ViewData["DefaultFormCategoryNo"] as string;
string DefaultAppNo = ViewData["DefaultAppNo"] as string;
string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
string DefaultMasterNo = ViewData["DefaultMasterNo"] as string;
            WriteLiteral("\r\n");
            // The section body is not executed here. The layout calls it, so the locals captured
            // above are read at that later time.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
                // Begin pushes a new context for a self-closing partial element with an empty body
                // delegate. It must be paired with the End call below, or later tag helpers would
                // see the wrong context.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b2a78261457d70b6dab0a7dc119f167f8dd3da65f65079380a2b3aedb28b3cc5586", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                // The name resolves relative to this view, giving the shared PageFormCommonScript
                // partial.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_0.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
                // The page's own ViewData is handed to the partial, so it sees the same entries,
                // CultureTag among them.
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                // Content is generated only if no tag helper already replaced it. For this empty
                // self-closing tag that yields empty child content before the partial's output is
                // written.
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                // Opens the inline script. The object literal built from here to the end of the
                // section is passed to PageFormCommon and then ManageVue; its data() returns fresh
                // defaults per component.
                WriteLiteral("\r\n\t\t<style type=\"text/css\">\r\n\r\n\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        var myVue = ManageVue(PageFormCommon({\r\n  data() {\r\n    return {\r\n        DefaultDbNo:\"");
                // Write HTML-encodes the value as it places it inside a JavaScript string literal.
                // A null default produces an empty string in the script.
                Write(DefaultDbNo);
                WriteLiteral("\",\r\n        DefaultFormAppNo:\"");
                Write(DefaultFormAppNo);
                WriteLiteral("\",\r\n        DefaultAppNo:\"");
                Write(DefaultAppNo);
                WriteLiteral("\",\r\n        DefaultFormCategoryNo:\"");
                Write(DefaultFormCategoryNo);
                WriteLiteral("\",\r\n        DefaultCategoryNo:\"");
                Write(DefaultCategoryNo);
                WriteLiteral("\",\r\n         DefaultMasterNo:\"");
                Write(DefaultMasterNo);
                WriteLiteral("\",\r\n\t\tmasterInfo:");
                // Html.Raw inserts the ViewData text unencoded, so MasterDataValueString,
                // MenuStringList and CategoryStringList must already be valid JavaScript literals.
                // optionsMaster and optionsCategory expect entries with AppNO and Val.
                Write(Html.Raw(ViewData["MasterDataValueString"]));
                WriteLiteral(",\r\n                    menuInfo: ");
                Write(Html.Raw(ViewData["MenuStringList"]));
                WriteLiteral(",\r\n        categoryInfo:");
                Write(Html.Raw(ViewData["CategoryStringList"]));
                // formRules feed Element UI validation through :rules on the form. Name is
                // required, must pass zmutil.keyStrUpperFirstValidator, and may hold at most 50
                // characters. Alias is required with at most 250 characters.
                WriteLiteral(",\r\n\t\tedtype:\"add\",\r\n          activeTabName :\"id_base\",\r\n         preId:\"id_\",\r\n         formNameExist:false,\r\n         tableNameExist:false,\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: 'blur', message:'");
                // Lang.GetString looks up the localized field label for the culture tag read from
                // ViewData. The label is prefixed to the fixed validation messages.
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrUpperFirstValidator},\r\n{ trigger: 'blur', max:50, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(" 长度不能大于50' }],\r\n\t\t\t\t\tAlias:[{ required: true, trigger: 'blur', message:'标题不能为空' },\r\n                    { trigger: 'blur', max:250, message:'标题长度不能大于250' }],\r\n\t\t\t\t\tRowNumberField:[{ trigger: 'blur', max:5, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Tab_Background_Color"));
                WriteLiteral(" 长度不能大于5' }],\r\n\t\t\t\t\tTabFontColor:[{ trigger: 'blur', max:5, message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Tab_Font_Color"));
                // isCreateTypeBoth is true for CreateBoth or VisualCreateBoth and controls whether
                // the Alias, Name and tab fields are shown. In editTableItemShow, 1* coerces a
                // string to a number, so a ListHtmlType of "9" counts as 9 and matches.
                WriteLiteral(" 长度不能大于5' }]},\r\n\r\n         typeKey:\"SysSetForm\"\r\n\r\n\r\n\r\n    }\r\n\r\n  },\r\n            computed: {\r\n                isCreateTypeBoth: function () {\r\n                    var that = this;\r\n                    return that.formData.CreateType == \'CreateBoth\' || that.formData.CreateType == \'VisualCreateBoth\'\r\n                },\r\n                formAppNO: function () {\r\n                    var that = this;\r\n                    return that.formData.FormAppNO;\r\n                },\r\n                isPage: function () {\r\n                    var that = this;\r\n                    return true;\r\n                },\r\n                editTableItemShow: function () {\r\n                    var that = this;\r\n                    if (that.formData.RunAt == 1 && (1 * that.formData.ListHtmlType == 7 || 1 * that.formData.ListHtmlType == 9 || 1 * that.formData.ListHtmlType == 11)) {\r\n                        return true;\r\n                    }\r\n                    return false;\r\n                },\r\n      disabledEditType: function() { \r\n   ");
                // optionsMaster and optionsCategory return the Val of the first entry whose AppNO
                // equals formData.FormAppNO, or an empty array when none matches.
                // optionsTableCategory matches on formData.AppNO, the table tab's app, instead.
                WriteLiteral(@"    var that=this;
          if (that.formData.RunAt == 1) {
              return false;
          }
          return true;
      },
      optionsMaster() {
        var that=this;
        for(var i in that.masterInfo){
                var info=that.masterInfo[i];
                if(info.AppNO==that.formData.FormAppNO){
                    return info.Val;
                }
            }
        return [];
      },
      optionsCategory() {
        var that=this;
        for(var i in that.categoryInfo){
                var info=that.categoryInfo[i];
                if(info.AppNO==that.formData.FormAppNO){
                    return info.Val;
                }
            }
        return [];
      },
      optionsTableCategory() {
        var that=this;
        for(var i in that.categoryInfo){
                var info=that.categoryInfo[i];
                if(info.AppNO==that.formData.AppNO){
                    return info.Val;
                }
            }
        return []");
                // saveBtnTitle returns the same "next step" caption in every case. mounted seeds
                // formData through setFormDataCommon with VisualCreateBoth as the initial creation
                // type and the server defaults for the app, category, master and database fields.
                WriteLiteral(@";
      }
      
      ,saveBtnTitle:function(){
           var that=this;
                    //if(that.isCreateTypeBoth){
           //    return ""保存"";
           //}
           //else{
               return ""下一步"";
          // }
      }
  },


						mounted(){
							
		var that=this;

                that.formData = that.setFormDataCommon({
                    ""CreateType"": ""VisualCreateBoth"",
                    ""Name"": """",
                    ""Alias"": """",
                    ""FormAppNO"":that.DefaultFormAppNo,
                    ""FormCategory"":that.DefaultFormCategoryNo,
                    ""MasterNO"": that.DefaultMasterNo,
                    ""TableSNO"": """",
                    ""AppNO"": that.DefaultAppNo,
                    ""Category"":that.DefaultCategoryNo,
                    ""DbSNO"": that.DefaultDbNo
                });
			
                        }
						,
				

		methods: {
               onAliasBlur: function (e) {
                var that = this;
         ");
                // onAliasBlur only derives a name when an Alias is present and Name is still
                // empty, so a name the user typed is never overwritten. The code from textToCode
                // is assigned first and then checked by handleItemNameInputBlur.
                WriteLiteral(@"       console.log(""onAliasBlur"");
                if (that.formData.Alias && (!that.formData.Name)) {

                    zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                        that.formData.Name = retObj.Name;
                        that.handleItemNameInputBlur(e);
                    });
                }
                },
            handleItemNameInputBlur: function(e) {
                var that = this;
                console.log(e);
                zmutil.getJson(that.typeKey, ""getDataListByName"", {
                    name: that.formData.Name
                }, function(rdata) {
                    console.log(rdata);
                    if ((rdata instanceof Array) && rdata.length > 0) {
                        // alert(that.formData.Name);
                        that.formNameExist = true;
                    }
                    else {
                        that.formNameExist = false;
                    }
                });


       ");
                WriteLiteral(@"          zmutil.getJson(""SysSetTable"", ""getDataListByName"", {
                    name: that.formData.Name
                }, function(rdata) {
                    console.log(rdata);
                    if ((rdata instanceof Array) && rdata.length > 0) {
                        // alert(that.formData.Name);
                        that.tableNameExist = true;
                    }
                    else {
                        that.tableNameExist = false;
                    }
                });
            },
             tableAppNOChanged:function(){
				var that=this;
                console.log(that.formData.AppNO);
                 if(that.optionsTableCategory.length>0){
                        var categoryfirst = that.findCategoryByIgnoreName(that.optionsTableCategory, true);
                     that.$nextTick(function(){
                         that.formData.Category=categoryfirst.value;
                     });
                 }
            },
                findManage");
                // findManageMaster prefers a master whose masterType is Manage and falls back to
                // the first entry. Callers only invoke it when the list is non-empty.
                WriteLiteral(@"Master: function (optionsMasterList){
                    var that = this;
                    for (var item of optionsMasterList){
                        if (item.masterType == ""Manage""){
                            return item;
                        }
                    }
                    return optionsMasterList[0];
                },
                findCategoryByIgnoreName: function (optionsCategoryList, ignoreName) {
                    var that = this;
                    for (var item of optionsCategoryList) {
                        if (item.ignoreName == ignoreName) {
                            return item;
                        }
                    }
                    return optionsCategoryList[0];
                },
            appNOChanged:function(){
				var that=this;
                console.log(that.formData.FormAppNO);
                if(that.optionsMaster.length>0){
                     var masterInfofirst=that.findManageMaster(that.optionsMaster);
       ");
                WriteLiteral(@"              that.$nextTick(function(){
                         that.formData.MasterNO=masterInfofirst.value;
                          that.masterNOChangedByInfo(masterInfofirst);
                     });
                }

                 if(that.optionsCategory.length>0){
                        var categoryfirst = that.findCategoryByIgnoreName(that.optionsCategory,false);
                     that.$nextTick(function(){
                         that.formData.FormCategory=categoryfirst.value;
                     });
                 }
            },
            masterNOChanged:function(){
				var that=this;
                console.log(that.formData.MasterNO);
                if(that.optionsMaster.length>0){
                        for(var i in that.optionsMaster){
                            var info=that.optionsMaster[i];
                            if(info.value==that.formData.MasterNO){
                                that.masterNOChangedByInfo(info);
                            ");
                WriteLiteral(@"    break;
                            }
                        }
                }
            },
            masterNOChangedByInfo:function(info){
                var that=this;
                console.log(info);
                 that.$nextTick(function(){
                      //that.formData.DesignType=info.designType;
                      //that.formData.ViewCodeType=info.viewCodeType;
                      that.formData.GenerateType=info.generateType;
                 });
            }
            ,
			 doCancel:function(){
				var that=this;
            location.href=""Form.aspx"";
        }
        ,
         doSave:function(){
			   var that=this;
                    if (that.isCreateTypeBoth) {
                    return that.doSaveCore(null);
               }
               else{
                    location.href=""FastBill.aspx?sno=""+that.formData.TableSNO+""&type=table"";
               }
         }
,
         doSaveCore:function(callback){
			var that=this;
         ");
                // $refs.formData refers to the el-form with ref="formData" in the markup.
                // Validation must pass first, and an existing table with the same name stops the
                // save with an alert.
                WriteLiteral(@"  this.$refs.formData.validate(function(valid,errorRules){
            if (valid) {
                if (that.tableNameExist) {
                    alert(""已经存在该名称的表实体，创建方式请选择由表实体生成"");
                     return false
                }
                            var AddMenuType = """" + that.formData.AddMenuType;
                            var AddMenuParent = that.formData.AddMenuParentText;
                            if (AddMenuType == ""2"") {
                                AddMenuParent = that.formData.AddMenuParentSno;
                            }
                            var paramStrs = ""AppNO="" + encodeURIComponent(that.formData.AppNO) + ""&Category="" + encodeURIComponent(that.formData.Category) + ""&DbSNO="" + encodeURIComponent(that.formData.DbSNO) +
                            ""&FormAppNO="" + encodeURIComponent(that.formData.FormAppNO) + ""&FormCategory="" + encodeURIComponent(that.formData.FormCategory) + ""&MasterNO="" + encodeURIComponent(that.formData.MasterNO) +
                            ""&AddMenuType="" + encodeURIComponent(AddMenuType) + ""&AddMenuParent="" + encodeURIComponent(AddMenuParent) + ""&PackageNo="" + encodeURIComponent(that.formData.PackageNo) +
     ");
                // CreateBoth navigates to ColumnMutiEdit.aspx with the encoded parameters.
                // VisualCreateBoth posts the same parameters to visualCreateBoth and navigates to
                // the visualEditUrl returned by the server.
                WriteLiteral(@"                       ""&Name="" + encodeURIComponent(that.formData.Name) + ""&Alias="" + encodeURIComponent(that.formData.Alias) + ""&type=form"";
                            if (that.formData.CreateType == ""CreateBoth"") {
                                location.href = ""ColumnMutiEdit.aspx?"" + paramStrs;
                            }
                            else if (that.formData.CreateType == ""VisualCreateBoth"") {
                                zmutil.getJson(that.typeKey, ""visualCreateBoth"", paramStrs, function (rdata) {
                                    console.log(rdata);
                                    location.href = rdata.visualEditUrl;
                                });
                            }
                    
			        }else {
				          zmutil.validatorShowError(that,errorRules);
                          if(callback){
                              callback(false,data);
                          }
				          return false
				     }
			  });
        }

  }
        }));



    </script>
");
            });
            // The page body is written after the section is registered. The form's ref and :rules
            // attributes connect it to doSaveCore's validate call and to formRules.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n<div class=\"zm-form-wrapper\">     \r\n\r\n\r\n<el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"创建方式\"  prop=\"CreateType\">\r\n");
            // ElSelect renders a select bound to the given v-model expression, using the
            // FormCreateType pick list as its options.
            Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_CreateType",QuanoTec.Util.PickListUtil.FormCreateType,@"formData.CreateType"));
            WriteLiteral("\r\n \r\n</el-form-item> \r\n   \r\n<el-form-item class=\"form-group\"  v-if=\"formData.CreateType==\'CreateByTable\'\"    label=\"表实体\"  prop=\"TableSNO\">\r\n");
            // The direct cast to string[,] throws if PlAllEntitys holds another type. A missing
            // entry passes null through the cast. This selector shows only when CreateType is
            // CreateByTable.
            Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_TableSNO",(string[,])ViewData["PlAllEntitys"],@"formData.TableSNO"));
            WriteLiteral("\t\t\t\t\t\r\n</el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" label=\"标题Title\" v-if=\"isCreateTypeBoth\" prop=\"Alias\">\r\n            <el-input v-model=\"formData.Alias\" id=\"id_Alias\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"中文标题/中文名称\" v-on:blur=\"onAliasBlur\" v-on:keydown.enter.native=\"onAliasBlur\" />\r\n\r\n</el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" label=\"名称Code\" v-if=\"isCreateTypeBoth\" prop=\"Name\">\r\n            <el-input v-model=\"formData.Name\" id=\"id_Name\" type=\"text\" class=\"zm-form-input-control zm-form-input-control-width\" placeholder=\"英文名称/代码名称\" v-on:blur=\"handleItemNameInputBlur\" />\r\n\r\n</el-form-item> \r\n<el-alert v-if=\"formNameExist&&isCreateTypeBoth\"\r\n                  title=\"该名称的表单已经存在，新表单将会覆盖该表单\"\r\n    type=\"warning\">\r\n  </el-alert>\r\n  <el-alert v-if=\"tableNameExist&&isCreateTypeBoth\"\r\n    title=\"已经存在该名称的表实体，创建方式请选择由表实体生成\"\r\n    type=\"error\">\r\n  </el-alert>\r\n\r\n        <el-tabs class=\"zm-nav-tabs\" v-model=\"activeTabName\" v-if=\"isCreateTypeBoth\">\r\n    \r\n<el-tab-pane  name=\"id_base\" label=\"表单\">\r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"FormAppNO\">\r\n\r\n");
            // The trailing arguments name the change handler, appNOChanged, which refreshes the
            // master and category choices. The same SysSettingKeyValueStr source also fills the
            // table tab's AppNO select.
            Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_FormAppNO",(string)ViewData["SysSettingKeyValueStr"],@"formData.FormAppNO",null,"appNOChanged"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"FormCategory\">\r\n    <el-select v-model=\"formData.FormCategory\"  id=\'id_FormCategory\' class=\'zm-form-select-control \'  >\r\n     <el-option\r\n      v-for=\"item in optionsCategory\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\t\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"母板(Master)\"  prop=\"MasterNO\">\r\n\r\n<el-select v-model=\"formData.MasterNO\"  id=\'id_MasterNO\' class=\'zm-form-select-control \'  v-on:change=\'masterNOChanged\' >\r\n     <el-option\r\n      v-for=\"item in optionsMaster\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n\r\n                ");
                // Same Begin/run/write/End sequence as the scripts partial, here placing
                // PageFormCommon inside the base tab pane after the master selector.
                __tagHelperExecutionContext = __tagHelperScopeManager.Begin("partial", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.SelfClosing, "8b2a78261457d70b6dab0a7dc119f167f8dd3da65f65079380a2b3aedb28b3cc26340", async() => {
                }
                );
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.PartialTagHelper>();
                __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.Name = (string)__tagHelperAttribute_1.Value;
                __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_1);
                __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData = ViewData;
                __tagHelperExecutionContext.AddTagHelperAttribute("view-data", __Microsoft_AspNetCore_Mvc_TagHelpers_PartialTagHelper.ViewData, global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
                await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
                if (!__tagHelperExecutionContext.Output.IsContentModified)
                {
                    await __tagHelperExecutionContext.SetOutputContentAsync();
                }
                Write(__tagHelperExecutionContext.Output);
                __tagHelperExecutionContext = __tagHelperScopeManager.End();
                WriteLiteral("\r\n\r\n</el-tab-pane>\r\n\r\n<el-tab-pane  name=\"id_table\"    label=\"表实体\">\r\n\r\n<el-form-item class=\"form-group\"");
                // The label is written as an attribute, so the localized database caption from
                // Lang.GetString is HTML-attribute-encoded.
                BeginWriteAttribute("label", "      label=\"", 15835, "\"", 15931, 1);
WriteAttributeValue("", 15848, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Database"), 15848, 83, false);
                EndWriteAttribute();
                WriteLiteral("  prop=\"DbSNO\">\r\n");
                Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_DbSNO",(string[,])ViewData["PlAllDatabases"],@"formData.DbSNO"));
                WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n<el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n                    ");
                // The extra argument is added to the rendered select verbatim, binding its
                // disabled state to isRelease. The category select below uses the same binding.
                Write(QuanoTec.WebStart.Helpers.HtmlHelperExt.ElSelect(Html,"id_AppNO",(string)ViewData["SysSettingKeyValueStr"],@"formData.AppNO",null,"tableAppNOChanged"," :disabled=\'isRelease\' "));
                // The table tab's category options come from optionsTableCategory, keyed on
                // formData.AppNO. The closing button row calls the same doSave and doCancel
                // handlers as the top row.
                WriteLiteral("\r\n                </el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"业务类别\"  prop=\"Category\">\r\n\r\n                    <el-select v-model=\"formData.Category\" id=\'id_Category\' :disabled=\'isRelease\' class=\'zm-form-select-control \'>\r\n     <el-option\r\n      v-for=\"item in optionsTableCategory\"\r\n      :key=\"item.value\"\r\n      :label=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n</el-select>\t\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n</el-tab-pane>\r\n\r\n\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n     <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               {{saveBtnTitle}}\r\n                            </el-button>\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
        /// <summary>
        /// The view activator sets these injected properties before ExecuteAsync runs. Html is the
        /// one this page uses, for Raw and the ElSelect helper calls.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; }
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<dynamic> Html { get; private set; }
    }
}
#pragma warning restore 1591
