/*
 * Renders the add, update and detail page for a scheduled job. It reads the edit type, record id,
 * starting tab and default app and category numbers from ViewData. It then writes a Scripts
 * section that holds the shared editor partials and an inline Vue options object, followed by the
 * Element UI form markup. Server values reach the client by being encoded into the component's
 * data, so the template, computed properties and methods all read them from there. On mount the
 * component either loads the record through zmutil.fillData or seeds formData with defaults.
 * doSave validates the form, posts through zmutil.doSave, and then reloads the page or moves to
 * the update page of the new record.
 */
using System.Data;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Html;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// The view takes no typed model and reads every input from ViewData; its one override writes
    /// the whole page.
    /// </summary>
    public class SetJob_SetJobEdit : RazorViewBase<object>
    {
        /// <summary>
        /// Page metadata and Layout are set first, then the Scripts section is registered, then the
        /// body markup is written. The section delegate captures the local variables declared here.
        /// </summary>
        public  async override Task ExecuteAsync()
        {
            // edtype controls behaviour on both sides: a null or empty value is sent to the client
            // as "add", and the value "detail" suppresses both save buttons on the server.
            string edtype = ViewData["edtype"] as string;
            // The id is sent to the client as billId. It is empty when adding, and on save it
            // becomes formData.SNO.
            string id = ViewData["id"] as string;

            // The title is built from the edit type, so one page serves add, update and detail.
            ViewData["Title"]=Html.MakeTitleByEditType(edtype, "定时作业");
            ViewData["MenuKey"]="SetJob";
            // tab becomes activeTabName, the v-model of el-tabs. A null value is sent as an empty
            // string.
            string tab= ViewData["tab"] as string;
            
            Layout="../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            // DefaultAppNo and DefaultCategoryNo are used only when mounted seeds a new record,
            // where they preselect the app and category selects.
            string DefaultAppNo=ViewData["DefaultAppNo"] as string;
            string DefaultCategoryNo=ViewData["DefaultCategoryNo"] as string;
            WriteLiteral(@"
");
                // The shared editor partials are written ahead of the inline script, so whatever
                // they put on the page comes before the ManageVue call below.
                DefineSection("Scripts", async () => {
                    WriteLiteral(@"

			
		    
");
                    PartialView(new Shared_ScriptEditor() { });

                    WriteLiteral("\r\n");
                    PartialView(new Shared_FlowEditor() { });

                    WriteLiteral("\r\n");
                    PartialView(new Shared_ClassEditor() { });

                    WriteLiteral("\r\n    ");
                    PartialView(new Shared_PackageCommonScript() { });

                    WriteLiteral("\r\n    ");
                    PartialView(new Shared_NamePackageEditor() { });

                    WriteLiteral("\r\n    ");
                    PartialView(new Shared_RawCodeEditor() { });

                    // The inline options object begins here. Date picker shortcuts compute times
                    // in milliseconds relative to now; for example, 3600 * 1000 * 24 = 86,400,000
                    // ms is one day back.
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
            onCli");
                    // The end-date shortcuts move forward by one day, seven days, and 365 * 1000
                    // days, which is about a thousand years and serves as a far-future end date.
                    WriteLiteral("ck(picker) {\r\n              const date = new Date();\r\n              date.setTime(date.getTime() - 3600 * 1000 * 24 * 7);\r\n              picker.$emit('pick', date);\r\n            }\r\n          }]\r\n        },\r\n         pickerEndOptions: {\r\n          shortcuts: [ {\r\n            text: '明天',\r\n            onClick(picker) {\r\n              const date = new Date();\r\n              date.setTime(date.getTime() + 3600 * 1000 * 24);\r\n              picker.$emit('pick', date);\r\n            }\r\n          }, {\r\n            text: '一周后',\r\n            onClick(picker) {\r\n              const date = new Date();\r\n              date.setTime(date.getTime() + 3600 * 1000 * 24 * 7);\r\n              picker.$emit('pick', date);\r\n            }\r\n          }, {\r\n            text: '很久',\r\n            onClick(picker) {\r\n              const date = new Date();\r\n              date.setTime(date.getTime() + 3600 * 1000 * 24 * 365*1000);\r\n              picker.$emit('pick', date);\r\n            }\r\n          }]\r\n        },\r\n");
                    WriteLiteral("\t\t\tscriptSupportTypes:");
                    // The picklist is written through Html.Raw, so it lands in the script as a
                    // literal value rather than as HTML-encoded text.
                    Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.ScriptSupportTypes)));

                    WriteLiteral(",\r\n\t\t\t edtype:\"");
                    // JavaScriptEncoder escapes each value so it stays inside its double-quoted JS
                    // string. Defaulting edtype to "add" is what the isNotAdd computed property
                    // and mounted compare against.
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(edtype) ? "add" : edtype));

                    WriteLiteral("\",\r\n         billId:\"");
                    // fillData uses billId to load an existing record, and doSave copies it into
                    // formData.SNO.
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(id) ? "" : id));

                    WriteLiteral("\",\r\n           DefaultAppNo:\"");
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(DefaultAppNo) ? "" : DefaultAppNo));

                    WriteLiteral("\",\r\n             DefaultCategoryNo:\"");
                    WriteLiteral(JavaScriptEncoder.Default.Encode(string.IsNullOrEmpty(DefaultCategoryNo) ? "" : DefaultCategoryNo));

                    // formData and the empty lists are declared up front so Vue tracks them.
                    // mounted replaces formData wholesale.
                    WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n          multipleFieldSelection: [],\r\n");
                    WriteLiteral("tableFieldList: [],\r\n");
                    WriteLiteral("customFieldList:[],\r\n\r\n");
                    // Rule keys match formData property names and connect to the form items
                    // through their prop attributes.
                    WriteLiteral("formRules:{\r\n");
                    WriteLiteral("\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
                    // The localized Name label is inserted inside a single-quoted JS string to
                    // build the required-field message.
                    Write(Lang.GetString(CultureTag, "_Name"));

                    WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");
                    Write(Lang.GetString(CultureTag, "_Name"));

                    WriteLiteral(" 长度不能大于50' }],\r\n");
                    // RNO has no required rule and is checked only by zmutil.intValidator on blur.
                    WriteLiteral("\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.intValidator}],\r\n");
                    WriteLiteral("\t\t\t\t\tAppNO:[{ trigger: \'blur\', max:50, message:\' 长度不能大于50\' }],\r\n");
                    WriteLiteral("\t\t\t\t\tLastRunTime:[{ trigger: \'blur\', max:1000, message:\'LastRunTime 长度不能大于1000\' }],\r\n");
                    WriteLiteral("\t\t\t\t\tRemark:[{ trigger: \'blur\', max:500, message:\'");
                    Write(Lang.GetString(CultureTag, "_Remark"));

                    WriteLiteral(" 长度不能大于250\' }],\r\n");
                    // Alias is required and limited to 25 characters; its blur handler can also
                    // fill Name.
                    WriteLiteral("                    Alias:[{ required: true, trigger: \'blur\', message:\'别名(标题)不能为空\' },{ trigger: \'blur\', max:25, message:\'");
                    Write(Lang.GetString(CultureTag, "_Alias"));

                    WriteLiteral(@" 长度不能大于25' }]},
                     activeTabName :""");
                    // activeTabName selects the starting pane. After a first save, the redirect
                    // passes tab=id_job so the job tab opens.
                    WriteLiteral(JavaScriptEncoder.Default.Encode(tab ?? ""));

                    // typeKey SysSetJob identifies the record type for zmutil.fillData,
                    // zmutil.doSave and the script editors. isNotAdd is true for update and
                    // detail; it shows the job tab, picks the save caption, and makes doSave check
                    // the class script editor first.
                    WriteLiteral("\",\r\n                     typeKey:\"SysSetJob\"\r\n\r\n\r\n\r\n    }\r\n\r\n\r\n  },\r\n  computed: {\r\n\r\n       isNotAdd() {\r\n        var that=this;\r\n        return that.edtype!=\"add\";\r\n      } \r\n      ,\r\n");
                    // isExecTypePeriod is true only when ExecType is "Period", and it shows the
                    // period and period-unit fields.
                    WriteLiteral("\r\n       isExecTypePeriod() {\r\n\r\n        var that=this;\r\n        return that.formData.ExecType==\"Period\";\r\n\r\n      } ,\r\n");
                    // The captions differ because adding saves and then navigates to the update
                    // page, while updating reloads in place.
                    WriteLiteral("   saveBtnTitle:function(){\r\n           var that=this;\r\n           if(that.isNotAdd){\r\n               return \"保存\";\r\n           }\r\n           else{\r\n               return \"保存并下一步\";\r\n           }\r\n      }\r\n  }\r\n      ,\r\n");

                    // For update and detail, the record is fetched by billId. For add, formData is
                    // seeded through setPackageDataCommon with defaults such as ExecType "Ones",
                    // ExecPeriod 1 with unit "Second", Acv true, and the default app and category.
                    WriteLiteral(@"						mounted(){
							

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
");
                    // A new job starts with JobStatus "NotExec", null run times and empty script
                    // fields. setCtrStatus runs here and again after fillData.
                    WriteLiteral("     \"Alias\": \"\",\r\n    \"RefSno\": \"\",\r\n    \"CronStr\": \"\",\r\n    \"JobStatus\":  \"NotExec\",\r\n    \"LastRunTime\":null,\r\n    \"NextRunTime\":null,\r\n\r\n                        \"MainScript\": \'\',\r\n                        \"NamePackage\": \'\',\r\n                        \"BaseClass\": \'\',\r\n                        \"BaseInterfaces\": \'\',\r\n                        \"ClsAnnotation\": \'\',\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveString\": \'\',\r\n                        \"ReserveData\": \'\',\r\n                        \"NativeScript\": \"\",\r\n    \"RNO\": 1,\r\n    \"Remark\": \"\"\r\n                    });\r\n\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\r\n\t\t\t\r\n              \r\n\r\n\r\n\r\n}\r\n\t\t\t\t\t\t,\r\n");

                    // onAliasBlur derives Name from Alias only while Name is empty, so a name
                    // already typed is kept. The Name returned by zmutil.textToCode is passed
                    // through zmutil.firstLower. checkAppName and checkCataName show a message and
                    // return false when AppNO or Catagory is empty, because formRules does not
                    // require those fields.
                    WriteLiteral(@"					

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
        ");
                    // doSave runs the Element form validation first. For an existing record, the
                    // RefSno class editor's checkAndSaveData must return true before anything else
                    // happens. Then app and category are checked, formData.SNO is set from billId,
                    // and zmutil.doSave posts the record. When validation fails,
                    // zmutil.validatorShowError reports the failing rules.
                    WriteLiteral(@"      that.$message(""名称要以""+start+""开头！"")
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
            ");
                    // After an add, the page navigates to the update view of the returned SNO with
                    // the id_job tab active, so the job script can be edited next; an update just
                    // reloads. fillData assigns the fetched object directly to formData.
                    WriteLiteral(@"        else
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

                // The top button bar is repeated under the form with the same rules.
                WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
                // Detail mode writes no save button, so the record cannot be submitted from it;
                // cancel is always written and returns to SetJob.aspx.
                if (edtype != "detail")
                {
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                                {{saveBtnTitle}}
                            </el-button>
");
                }

                // Each el-form-item's prop names the formRules entry and formData field it
                // validates. The form ref "formData" is what doSave calls validate on.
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

                    <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placehol");
                WriteLiteral("der=\"英文名称/代码名称\" />\r\n\r\n</el-form-item> \r\n\r\n\r\n\r\n<el-form-item class=\"form-group\"   label=\"执行类型\"  prop=\"ExecType\">\r\n");
                // ExecType is bound to formData.ExecType, and its value drives isExecTypePeriod.
                Write(Html.ElSelect("id_ExecType", PickListUtil.Sys_JobExecType, "formData.ExecType", null));
                // The period fields use v-show, so they stay in the DOM and keep their values
                // while hidden.
                WriteLiteral("\t\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"  v-show=\"isExecTypePeriod\"    label=\"执行周期\"  prop=\"ExecPeriod\">\r\n  <el-input placeholder=\"请输入周期\" v-model=\"formData.ExecPeriod\" class=\"zm-form-input-control\"/>\t\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"    v-show=\"isExecTypePeriod\"   label=\"执行周期单位\"  prop=\"ExecPeriodType\">\r\n      ");
                Write(Html.ElSelect("id_ExecPeriodType", PickListUtil.Sys_ExecPeriodType, "formData.ExecPeriodType", null));
                // The start picker uses the backward shortcut set and the end picker the forward
                // set defined in data.
                WriteLiteral("\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"     label=\"开始时间\"  prop=\"StartTime\">\r\n      <el-date-picker\r\n      v-model=\"formData.StartTime\"\r\n      type=\"datetime\"\r\n      placeholder=\"选择开始时间\"\r\n      align=\"right\"\r\n      :picker-options=\"pickerOptions\">\r\n    </el-date-picker>\t\t\t\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"     label=\"结束时间\"  prop=\"EndTime\">\r\n     <el-date-picker\r\n      v-model=\"formData.EndTime\"\r\n      type=\"datetime\"\r\n      placeholder=\"选择结束时间\"\r\n      align=\"right\"\r\n      :picker-options=\"pickerEndOptions\">\r\n    </el-date-picker>\t\t\t\r\n</el-form-item>\r\n");
                // These reserve and class fields use v-if on notSupportFieldShow, so they are
                // rendered only while that value is truthy.
                WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseClass\" prop=\"BaseClass\">\r\n                    <el-input v-model=\"formData.BaseClass\" id=\"id_BaseClass\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n");
                WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"BaseInterfaces\" prop=\"BaseInterfaces\">\r\n                    <el-input v-model=\"formData.BaseInterfaces\" id=\"id_BaseInterfaces\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n");
                WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ClsAnnotation\" prop=\"ClsAnnotation\">\r\n                    <el-input v-model=\"formData.ClsAnnotation\" id=\"id_ClsAnnotation\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n");
                WriteLiteral("                <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"ReserveInt\" prop=\"ReserveInt\">\r\n                    <el-input v-model=\"formData.ReserveInt\" id=\"id_ReserveInt\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n");
                WriteLiteral(@"
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveString"" prop=""ReserveString"">
                    <el-input v-model=""formData.ReserveString"" id=""id_ReserveString"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveData"" prop=""ReserveData"">
                    <el-input v-model=""formData.ReserveData"" id=""id_ReserveData"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>


                <el-form-item class=""form-group""      label=""角色终端""  prop=""AppNO"">
    ");
                // App and category options come from preformatted strings in ViewData; the cast
                // yields null when the key is absent.
                Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"]!, "formData.AppNO", null));
                WriteLiteral("\r\n\r\n</el-form-item> \r\n");
                WriteLiteral("<el-form-item class=\"form-group\"       label=\"业务类别\"  prop=\"Catagory\">\r\n\r\n    ");
                Write(Html.ElSelect("id_Catagory", (string)ViewData["CategoryStringList"]!, "formData.Catagory", null));
                WriteLiteral("\r\n\r\n</el-form-item> \r\n\r\n\r\n<el-form-item class=\"form-group\"");
                // The label attribute is written through the attribute API, with the localized RNO
                // text as its value.
                BeginWriteAttribute("label", "      label=\"", 13530, "\"", 13621, 1);
                WriteAttributeValue("", 13543, Lang.GetString(CultureTag, "_RNO"), 13543, 78, false);
                EndWriteAttribute();
                WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"  v-if=\"notSupportFieldShow\"");
                BeginWriteAttribute("label", "   label=\"", 13810, "\"", 13898, 1);
                WriteAttributeValue("", 13820, Lang.GetString(CultureTag, "_ACV"), 13820, 78, false);
                EndWriteAttribute();
                WriteLiteral("  prop=\"Acv\">\r\n\r\n");
                // Acv is a numeric select over Sys_Bool bound to formData.Acv, and it is shown
                // only under notSupportFieldShow.
                Write(Html.ElNumSelect("id_Acv", PickListUtil.Sys_Bool, "formData.Acv", null));
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n                ");

                // The shared package fields sit inside the base tab, between the active flag and
                // the remark.
                PartialView(new Shared_PackageCommon() { });

                WriteLiteral("\r\n\r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 14122, "\"", 14216, 1);
                WriteAttributeValue("", 14135, Lang.GetString(CultureTag, "_Remark"), 14135, 81, false);
                EndWriteAttribute();
                // The job tab is written but rendered only for saved records, through isNotAdd.
                // Its editors bind MainScript and RefSno, and the refSnoScript ref is the one
                // doSave calls checkAndSaveData on.
                WriteLiteral("  prop=\"Remark\">\r\n\r\n<el-input v-model=\"formData.Remark\"  id=\"id_Remark\" type=\"textarea\" :rows=\"5\"  class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item>\r\n\r\n\r\n</el-tab-pane>\r\n\r\n            <el-tab-pane v-if=\"isNotAdd\" name=\"id_job\" label=\"作业\">\r\n\r\n                <el-form-item class=\"form-group\" label=\"动作\" prop=\"MainScript\">\r\n                    <flow-script-editor sname=\"作业动作\" id=\'id_MainScript\' v-model=\"formData.MainScript\" v-bind:typekey=\"typeKey\" subkey=\"MainScript\" class=\'script-edit zm-form-script-control \'></flow-script-editor>\r\n                </el-form-item>\r\n ");
                WriteLiteral("<el-form-item class=\"form-group\"     label-width=\"0\"  prop=\"RefSno\">\r\n                    <class-script-editor id=\'id_RefSno\' ref=\'refSnoScript\' v-model=\"formData.RefSno\" v-bind:has-methods=\"true\" v-bind:has-fields=\"true\" v-bind:has-props=\"true\" v-bind:full-class=\"false\" v-bind:typekey=\"typeKey\" subkey=\"RefSno\" class=\'script-edit zm-form-script-control \'></class-script-editor>\r\n</el-form-item>\r\n\r\n");
                WriteLiteral("                <el-form-item class=\"form-group\" label=\"命名空间/包\" prop=\"NamePackage\">\r\n\r\n                    <name-package-editor id=\'id_NamePackage\' v-model=\"formData.NamePackage\" field=\"fieldNamePackage\"></name-package-editor>\r\n\r\n                </el-form-item>\r\n");
                // The native code editor is written only when Html.SupportNativeScript approves
                // this ViewData; formData still carries a NativeScript field in either case.
                if (Html.SupportNativeScript(ViewData))
                {
                WriteLiteral("                    <el-form-item class=\"form-group\" label=\"原生代码\" prop=\"NativeScript\">\r\n                        <raw-code-editor id=\'id_NativeScript\' v-model=\"formData.NativeScript\" field=\"fieldNativeScript\"></raw-code-editor>\r\n                    </el-form-item>\r\n");
                }
                WriteLiteral("</el-tab-pane>\r\n\r\n</el-tabs>\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-center\">\r\n\r\n");
                // The bottom button bar follows the same detail-mode rule as the top one.
                if (edtype != "detail")
                {
                WriteLiteral(@"                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
                                {{saveBtnTitle}}
                            </el-button>
");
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
    }
}
