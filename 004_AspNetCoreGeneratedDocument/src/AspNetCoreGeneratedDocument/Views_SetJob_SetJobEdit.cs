/*
 * Renders the add, edit and detail page for a scheduled job as a Vue form inside the _Manage
 * layout. ExecuteAsync reads the edit type, record id, start tab, culture and default app and
 * category values from ViewData. It then registers a Scripts section that renders several editor
 * partials and an inline script, whose Vue data is seeded with those values, and writes the form
 * markup bound to formData. In the browser, mounted either loads the record by billId or builds
 * defaults. doSave validates, saves through the shared helper, then reloads or redirects to the
 * new record's job tab, while the server-side edit type decides whether save buttons appear.
 */
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Net.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Localization;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using QuanoTec.WebStart.Helpers;

    /// <summary>
    /// The Identifier metadata ties this class to the view path /Views/SetJob/SetJobEdit.cshtml.
    /// The page model is dynamic, so everything the view needs comes from ViewData rather than a
    /// typed model.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/SetJob/SetJobEdit.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_SetJob_SetJobEdit : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        /// <summary>
        /// Output is written in document order: locals from ViewData, the Scripts section
        /// registration, then the body markup. The section's callback does not run here; it runs
        /// when the layout renders the section.
        /// </summary>
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // "as string" yields null when the key is absent or not a string. A null edtype
            // becomes "add" in the script and passes both "detail" checks, so a request without
            // edtype gets an editable add form.
            string edtype=ViewData["edtype"] as string;
            // Null or empty here is written as an empty billId, which is what an add form uses.
            string id=ViewData["id"] as string;
            // The title is built from edtype plus the fixed job caption, so add, edit and detail
            // modes share one view.
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, "定时作业");
            // MenuKey is only stored for readers outside this view; nothing below reads it.
            ViewData["MenuKey"]="SetJob";
            // Read here and written into the script as activeTabName, choosing which el-tabs pane
            // is open on load.
            string tab=ViewData["tab"] as string;
            // The relative path resolves from this view's folder to Views/Shared/_Manage.cshtml.
            // Output of the Scripts section appears only where that layout renders it.
            Layout = "../Shared/_Manage.cshtml";
            // Passed unchanged to every Lang.GetString call below, so labels and validation
            // messages follow the same culture.
            string CultureTag=ViewData["CultureTag"] as string;
            // Used only when adding, as the initial AppNO value in the defaults built by mounted.
            string DefaultAppNo=ViewData["DefaultAppNo"] as string;
        // Used only when adding, as the initial Catagory value.
        string DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;

            WriteLiteral("\r\n");


// Everything in this callback goes to the Scripts section rather than the page body.
DefineSection("Scripts", async() => {
                WriteLiteral(@"

			
		    
");
     // The partials are rendered ahead of the inline script. Anything they define is already in
     // the page when the script calls ManageVue and PackageCommon and when the body uses the
     // flow-script-editor, class-script-editor, name-package-editor and raw-code-editor tags.
     await Html.RenderPartialAsync("../Shared/ScriptEditor");
                WriteLiteral("\r\n");
     await Html.RenderPartialAsync("../Shared/FlowEditor");
                WriteLiteral("\r\n");
     await Html.RenderPartialAsync("../Shared/ClassEditor");
                WriteLiteral("\r\n    ");
     await Html.RenderPartialAsync("../Shared/PackageCommonScript");
                WriteLiteral("\r\n    ");
     await Html.RenderPartialAsync("../Shared/NamePackageEditor");
                WriteLiteral("\r\n    ");
     await Html.RenderPartialAsync("../Shared/RawCodeEditor");
                // The date-picker shortcuts shift the current time by whole days of 3600*1000*24 =
                // 86,400,000 ms. The start picker offers today, one day back and seven days back.
                // The end picker offers one and seven days ahead, plus 86,400,000*365*1000 ≈
                // 3.15e13 ms, which puts the end roughly a thousand years out. The literal stops
                // right after "scriptSupportTypes:", so the next Write supplies that property's
                // value.
                WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue(PackageCommon({
  data() {
    return {
        pickerOptions: {
          shortcuts: [{
            text: '今天',
            onClick(picker) {
              picker.$emit('pick', new Date());
            }
          }, {
            text: '昨天',
            onClick(picker) {
              const date = new Date();
              date.setTime(date.getTime() - 3600 * 1000 * 24);
              picker.$emit('pick', date);
            }
          }, {
            text: '一周前',
            onClick(picker) {
              const date = new Date();
              date.setTime(date.getTime() - 3600 * 1000 * 24 * 7);
              picker.$emit('pick', date);
            }
          }]
        },
         pickerEndOptions: {
          shortcuts: [ {
            text: '明天',
            onClick(picker) {
              const date = new Date();
              date.setTime(date.getTime() + 3600 * 1000 * 24);
              picker.$emit('pick', date);
            }
          }, {
            text: '一周后',
            onClick(picker) {
              const date = new Date();
              date.setTime(date.getTime() + 3600 * 1000 * 24 * 7);
              picker.$emit('pick', date);
            }
          }, {
            text: '很久',
            onClick(picker) {
              const date = new Date();
              date.setTime(date.getTime() + 3600 * 1000 * 24 * 365*1000);
              picker.$emit('pick', date);
            }
          }]
        },
			scriptSupportTypes:");
           // Html.Raw writes the helper's result without encoding. That text lands directly as a
           // JavaScript value, so it must be a valid expression or the whole Vue setup fails to
           // parse.
           Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.ScriptSupportTypes)));
                // Each following value sits between double quotes in the script. Write
                // HTML-encodes strings. Empty edtype falls back to "add", so the browser and the
                // server treat a missing mode the same way.
                WriteLiteral(",\r\n			 edtype:\"");
               Write(string.IsNullOrEmpty(edtype)?"add":edtype);
                WriteLiteral("\",\r\n         billId:\"");
            // On add this is empty. doSave copies billId into SNO, so an add sends an empty SNO,
            // and the SNO in the server's reply identifies the new record.
            Write(string.IsNullOrEmpty(id)?"":id);
                WriteLiteral("\",\r\n           DefaultAppNo:\"");
                     Write(string.IsNullOrEmpty(DefaultAppNo)?"":DefaultAppNo);
                WriteLiteral("\",\r\n             DefaultCategoryNo:\"");
                           Write(string.IsNullOrEmpty(DefaultCategoryNo)?"":DefaultCategoryNo);
                // formData starts empty and is replaced in mounted, either by the loaded record or
                // by defaults. The rules are keyed by the prop names used on the el-form-item
                // elements below.
                WriteLiteral(@""",
         preId:""id_"",
		 formData:{},
          multipleFieldSelection: [],
tableFieldList: [],
customFieldList:[],

formRules:{
					Name:[{ required: true, trigger: 'blur', message:'");
                                                     // Name is required and checked on blur by
                                                     // keyStrValidator and a 50-character limit. The
                                                     // field label inside each message comes from the
                                                     // culture resource lookup.
                                                     Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");
                            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
                // RNO is only checked by intValidator, so an empty RNO passes. AppNO and
                // LastRunTime carry length limits only.
                WriteLiteral(@" 长度不能大于50' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					AppNO:[{ trigger: 'blur', max:50, message:' 长度不能大于50' }],
					LastRunTime:[{ trigger: 'blur', max:1000, message:'LastRunTime 长度不能大于1000' }],
					Remark:[{ trigger: 'blur', max:500, message:'");
                                                            // Remark is limited by max:500 on blur, with the
                                                            // localized field name in the message.
                                                            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
                WriteLiteral(@" 长度不能大于250' }],
                    Alias:[{ required: true, trigger: 'blur', message:'别名(标题)不能为空' },{ trigger: 'blur', max:25, message:'");
                                                            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Alias"));
                // Alias is required and limited to 25 characters. The literal then opens
                // activeTabName so the tab value written next lands inside its quotes.
                WriteLiteral(@" 长度不能大于25' }]},
                     activeTabName :""");
                               // Written HTML-encoded, and null writes nothing. After an add, the
                               // redirect passes tab=id_job, so the new record opens on the job
                               // tab, which exists only once isNotAdd is true.
                               Write(tab);
                // isNotAdd is true for every edtype except "add". It switches the save label
                // between 保存 and 保存并下一步 and shows the job tab. isExecTypePeriod is true only when
                // ExecType is "Period". For non-add modes, mounted calls fillData(billId), which
                // replaces formData with the fetched object. For an add it seeds defaults through
                // setPackageDataCommon: ExecType "Ones", ExecPeriod 1 with unit "Second", Acv
                // true, JobStatus "NotExec", RNO 1. On blur, onAliasBlur derives Name from Alias,
                // but only while Name is still empty.
                WriteLiteral(@""",
                     typeKey:""SysSetJob""




    }


  },
  computed: {

       isNotAdd() {
        var that=this;
        return that.edtype!=""add"";
      } 
      ,

       isExecTypePeriod() {

        var that=this;
        return that.formData.ExecType==""Period"";

      } ,
   saveBtnTitle:function(){
           var that=this;
           if(that.isNotAdd){
               return ""保存"";
           }
           else{
               return ""保存并下一步"";
           }
      }
  }
      ,

						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{

                 this.formData = that.setPackageDataCommon({
    ""Name"": """",
    ""StartTime"":null,
    ""EndTime"": null,
    ""ExecPeriod"":1,
    ""Acv"": true,
    ""SchedulerType"": ""None"",
    ""ExecType"": ""Ones"",
    ""ExecPeriodType"": ""Second"",
    ""AppNO"": that.DefaultAppNo,
    ""Catagory"": that.DefaultCategoryNo,
     ""Alias"": """",
    ""RefSno"": """",
    ""CronStr"": """",
    ""JobStatus"":  ""NotExec"",
    ""LastRunTime"":null,
    ""NextRunTime"":null,

                        ""MainScript"": '',
                        ""NamePackage"": '',
                        ""BaseClass"": '',
                        ""BaseInterfaces"": '',
                        ""ClsAnnotation"": '',
                        ""ReserveInt"": 0,
                        ""ReserveString"": '',
                        ""ReserveData"": '',
                        ""NativeScript"": """",
    ""RNO"": 1,
    ""Remark"": """"
                    });

				that.setCtrStatus();
			}




			
              




}
						,
					




		methods: {
                onAliasBlur: function (e) {
                    var that = this;
                    if (that.formData.Alias && (!that.formData.Name)) {

                        zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                            that.formData.Name = zmutil.firstLower(retObj.Name);
                        });
                    }
                }
                ,
			 doCancel:function(){
				var that=this;
            location.href=""SetJob.aspx"";
        }
,
checkAppName:function(){
    var that=this;
    var name=that.formData.AppNO;
    if((!name)||name==""""){
        that.$message(""角色终端不能为空！"")
        return false;
    }
    return true;
},
checkCataName:function(){
    var that=this;
    var name=that.formData.Catagory;
    if((!name)||name==""""){
        that.$message(""业务类别不能为空！"")
        return false;
    }
    return true;
},
checkName:function(name,start,end){
    var that=this;
    if((!name)||name==""""){
        that.$message(""名称不能为空！"")
        return false;
    }

    var lastindex=name.lastIndexOf(end);
    if(lastindex<0||(lastindex+end.length)!=name.length){

        that.$message(""名称要以""+end+""结尾！"")
        return false;

    }
     if(start||start!=""""){
         var index=name.indexOf(start);
         if(index!=0){
              that.$message(""名称要以""+start+""开头！"")
              return false;
         }
    }

    return true;
},
         doSave:function(){
             var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {

            if (that.isNotAdd) { 
              if (!that.$refs.refSnoScript.checkAndSaveData()) { 
                   return false;
               }
            }

            var scriptType=that.formData.ExecPeriodType;
            var name=that.formData.Name;
                    if( (!that.checkAppName())||(!that.checkCataName())){
                            return false;
                    }
          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;


                zmutil.doSave(that.typeKey,that.edtype,data, function (rdata) {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                       console.log(rdata);
						var SNO=rdata.SNO;
						location.href=""/ConfigTime/SetJobEdit.aspx?tab=id_job&edtype=update&id=""+SNO;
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
				

		}
        ,
         fillData:function(billId) {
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
            // Page body: a top button row, the two-tab form, then a bottom button row.
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
           // The save button is left out only when edtype is exactly "detail". The cancel button
           // is always written and navigates to SetJob.aspx.
           if (edtype != "detail")
                {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n                            </el-button>\r\n");
                }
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

         <el-form-item class=""form-group""      label=""别名(标题)""  prop=""Alias"">

                    <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" />

</el-form-item>

<el-form-item class=""form-group""      label=""名称(code)""  prop=""Name"">

                    <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />

</el-form-item> 



<el-form-item class=""form-group""   label=""执行类型""  prop=""ExecType"">
");
           // Choosing "Period" here makes isExecTypePeriod true and reveals the period and
           // period-unit fields below.
           Write(Html.ElSelect("id_ExecType", QuanoTec.Util.PickListUtil.Sys_JobExecType, "formData.ExecType"));
                // The period fields use v-show, so they stay in the DOM while hidden. Their
                // formData values are saved whatever ExecType is.
                WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"  v-show=\"isExecTypePeriod\"    label=\"执行周期\"  prop=\"ExecPeriod\">\r\n  <el-input placeholder=\"请输入周期\" v-model=\"formData.ExecPeriod\" class=\"zm-form-input-control\"/>\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"    v-show=\"isExecTypePeriod\"   label=\"执行周期单位\"  prop=\"ExecPeriodType\">\r\n      ");
Write(Html.ElSelect("id_ExecPeriodType", QuanoTec.Util.PickListUtil.Sys_ExecPeriodType, "formData.ExecPeriodType"));
                WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"     label=\"开始时间\"  prop=\"StartTime\">\r\n      <el-date-picker\r\n      v-model=\"formData.StartTime\"\r\n      type=\"datetime\"\r\n      placeholder=\"选择开始时间\"\r\n      align=\"right\"\r\n      :picker-options=\"pickerOptions\">\r\n    </el-date-picker>\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"     label=\"结束时间\"  prop=\"EndTime\">\r\n     <el-date-picker\r\n      v-model=\"formData.EndTime\"\r\n      type=\"datetime\"\r\n      placeholder=\"选择结束时间\"\r\n      align=\"right\"\r\n      :picker-options=\"pickerEndOptions\">\r\n    </el-date-picker>\t\t\t\r\n</el-form-item>\r\n");
// These fields use v-if on notSupportFieldShow, so they are not rendered unless that value is
// truthy. Their formData entries still exist from defaults or the loaded record and are sent on
// save.
WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseClass\" prop=\"BaseClass\">\r\n                    <el-input v-model=\"formData.BaseClass\" id=\"id_BaseClass\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseInterfaces\" prop=\"BaseInterfaces\">\r\n                    <el-input v-model=\"formData.BaseInterfaces\" id=\"id_BaseInterfaces\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ClsAnnotation\" prop=\"ClsAnnotation\">\r\n                    <el-input v-model=\"formData.ClsAnnotation\" id=\"id_ClsAnnotation\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n                    <el-input v-model=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" cla" +
"ss=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveString\" prop=\"ReserveString\">\r\n                    <el-input v-model=\"formData.ReserveString\" id=\"id_ReserveString\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveData\" prop=\"ReserveData\">\r\n                    <el-input v-model=\"formData.ReserveData\" id=\"id_ReserveData\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n\r\n\r\n                <el-form-item class=\"form-group\"      label=\"角色终端\"  prop=\"AppNO\">\r\n    ");
// AppNO options come from the SysSettingKeyValueStr string in ViewData. No form rule requires
// AppNO; instead checkAppName in doSave blocks an empty value with a message.
Write(Html.ElSelect("id_AppNO",ViewData["SysSettingKeyValueStr"] as string,"formData.AppNO"));
                WriteLiteral(@"

</el-form-item> 
<el-form-item class=""form-group""       label=""业务类别""  prop=""Catagory"">

    ");
// Category options come from CategoryStringList in ViewData. The bound field is spelled Catagory,
// matching the defaults and checkCataName.
Write(Html.ElSelect("id_Catagory",ViewData["CategoryStringList"] as string,"formData.Catagory"));
                WriteLiteral("\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"      label=\"");
// Only the label is localized; the bound field stays RNO.
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"));
                WriteLiteral("\"  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"   label=\"");
                                                                       Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"));
                WriteLiteral("\"  prop=\"Acv\">\r\n\r\n");
           // Acv uses a numeric select over the Sys_Bool pick list; new jobs default it to true.
           Write(Html.ElNumSelect("id_Acv",QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv"));
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n                ");
           // The shared package partial is written inside the el-form and the basic tab, so its
           // markup can bind to the same formData and rules.
           Write(await Html.PartialAsync("../Shared/PackageCommon"));
                WriteLiteral("\r\n\r\n<el-form-item class=\"form-group\"      label=\"");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Remark"));
                // The job tab is created only when isNotAdd, so on an add there is no
                // class-script-editor and no refSnoScript ref. That is why doSave calls
                // refSnoScript.checkAndSaveData only when editing, and a false result stops the
                // save before the app and category checks.
                WriteLiteral("\"  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n\r\n</el-tab-pane>\r\n\r\n            <el-tab-pane v-if=\"isNotAdd\" name=\"id_job\" label=\"作业\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"动作\" prop=\"MainScript\">\r\n                    <flow-script-editor sname=\"作业动作\" id=\'id_MainScript\' v-model=\"formData.MainScript\" v-bind:typekey=\"typeKey\" subkey=\"MainScript\" class=\'script-edit zm-form-script-control \'></flow-script-editor>\r\n                </el-form-item>\r\n <el-form-item class=\"form-group\"     label-width=\"0\"  prop=\"RefSno\">\r\n                    <class-script-editor id=\'id_RefSno\' ref=\'refSnoScript\' v-model=\"formData.RefSno\" v-bind:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-bind:full-class=\"false\" v-bind:typekey=\"typeKey\" subkey=\"RefSno\" class=\'script-edit zm-form-script-control \'></class-script-editor>\r\n</el-form-item>\r\n\r" +
"\n                <el-form-item class=\"form-group\" label=\"命名空间/包\" prop=\"NamePackage\">\r\n\r\n                    <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n\r\n                </el-form-item>\r\n");
                // The native code editor appears only when SupportNativeScript(ViewData) is true.
                // NativeScript still exists in formData either way.
                if (Html.SupportNativeScript(ViewData))
                {
                WriteLiteral("                    <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"NativeScript\">\r\n                        <raw-code-editor id=\'id_NativeScript\' v-model=\"formData.NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n                    </el-form-item>\r\n");
                }
                WriteLiteral(@"</el-tab-pane>

</el-tabs>
    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
           // The bottom row repeats the top row's condition and buttons, so both call the same
           // doSave and doCancel.
           if (edtype != "detail")
                {
                WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                                {{saveBtnTitle}}\r\n                            </el-button>\r\n");
                }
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
        /// <summary>
        /// The RazorInject properties are set by the view activator before ExecuteAsync runs.
        /// "default!" only silences nullable warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IJsonHelper Json { get; private set; } = default!;
        /// <summary>
        /// Html is the helper behind MakeTitleByEditType, ElSelect, ElNumSelect,
        /// SupportNativeScript and the partial calls. It must be injected before any of them run.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public IHtmlHelper<dynamic> Html { get; private set; } = default!;
    }
}
#pragma warning restore 1591
