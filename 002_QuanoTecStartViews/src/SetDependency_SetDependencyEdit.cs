/*
 * Renders the add, edit or view page for one dependency record under a parent, whose parent id and
 * parent type come from ViewData along with the edit mode and record id. The server side sets the
 * title and layout, fills the option lists and localized labels, and hides the save buttons in
 * "detail" mode. Everything else happens in the Vue app written into the Scripts section. It loads
 * an existing record through zmutil.fillData or builds a default record, filters the dependency
 * types by parent type, copies the picked option's label into Name, and saves through
 * zmutil.doSave. The form markup written afterwards binds to that app's formData, formRules and
 * computed lists by name, so names must match on both sides.
 */
namespace QuanoTec.StartViews
{

    public class SetDependency_SetDependencyEdit : RazorViewBase<System.Object>
    {
        /// <summary>
        /// Defines the Scripts section first and then writes the page body. Both read the same
        /// local variables declared at the top, so those locals must be set before either part
        /// runs.
        /// </summary>
        public async override System.Threading.Tasks.Task ExecuteAsync()
        {
            #nullable restore
#line 3 "SetDependency_SetDependencyEdit.cshtml"
  
    // The "as string" casts give null when a key is missing or holds a non-string. The script and
    // the button checks below treat null as an empty value, or as "add" for edtype.
    var edtype = ViewData["edtype"] as string;
    var id = ViewData["id"] as string;
    var pid = ViewData["pid"] as string;
    var ptype = ViewData["ptype"] as string;
    ViewData["Title"] = Html.MakeTitleByEditType(edtype, "依赖关系");
    ViewData["MenuKey"] = "SetDependency";
    Layout = "../Shared/_Manage.cshtml";
    // CultureTag selects the language for every Lang.GetString label and validation message on the
    // page.
    var CultureTag = ViewData["CultureTag"] as string;
    var firstAppKey = ViewData["firstAppKey"] as string;

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n");
            // The async lambda is stored under the name "Scripts" rather than run here, so its
            // output lands wherever that section is rendered, not at this point in the body.
            DefineSection("Scripts", async() => {
                WriteLiteral("\r\n\r\n    ");
#nullable restore
#line 13 "SetDependency_SetDependencyEdit.cshtml"
// The two shared partials are written into the section ahead of the page script. The form's
// flow-script-editor element is not defined in this view.
PartialView(new Shared_ScriptEditor());

#line default
#line hidden
#nullable disable
#nullable restore
#line 13 "SetDependency_SetDependencyEdit.cshtml"
                                           ;
#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n    ");
#nullable restore
#line 14 "SetDependency_SetDependencyEdit.cshtml"
PartialView(new Shared_FlowEditor());

#line default
#line hidden
#nullable disable
#nullable restore
#line 14 "SetDependency_SetDependencyEdit.cshtml"
                                        ;
#line default
#line hidden
#nullable disable
                WriteLiteral(@"

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue({
  data() {
    return {
                    dependencyTypeOptions: ");
#nullable restore
#line 28 "SetDependency_SetDependencyEdit.cshtml"
                                      // Html.Raw writes the list unencoded straight into a
                                      // JavaScript object literal, so GetDataValueLabelList must
                                      // produce a valid expression. The script reads each entry's
                                      // value and label properties.
                                      Write(Html.Raw(Html.GetDataValueLabelList(QuanoTec.Util.PickListUtil.Sys_DependencyType)));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plAllEntitys: ");
#nullable restore
#line 29 "SetDependency_SetDependencyEdit.cshtml"
                             // The hard (string[,]) cast throws if the ViewData entry holds
                             // another type. A missing entry passes null to GetDataValueLabelList.
                             Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllEntitys"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plAllPickLists: ");
#nullable restore
#line 30 "SetDependency_SetDependencyEdit.cshtml"
                              Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllPickLists"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n                    plAllAppPackages: ");
#nullable restore
#line 31 "SetDependency_SetDependencyEdit.cshtml"
                                 Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllAppPackages"])));

#line default
#line hidden
#nullable disable
                WriteLiteral(",\r\n\r\n\t\t\t edtype:\"");
#nullable restore
#line 33 "SetDependency_SetDependencyEdit.cshtml"
                 // A missing or empty edtype becomes "add" on the client, and mounted() then
                 // builds a blank record instead of loading one. For example, a request with only
                 // pid and ptype opens an empty form.
                 Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n                    firstAppKey: \"");
#nullable restore
#line 34 "SetDependency_SetDependencyEdit.cshtml"
                             Write(firstAppKey);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n         billId:\"");
#nullable restore
#line 35 "SetDependency_SetDependencyEdit.cshtml"
             // For a new record billId is empty, and doSave still writes it into data.SNO before
             // sending.
             Write(string.IsNullOrEmpty(id) ? "" : id);

#line default
#line hidden
#nullable disable
                // Each formRules key must equal the prop of an el-form-item below, or that rule
                // never fires. The checks run on blur and cap lengths, for example FieldSNO at 25
                // characters and Name at 50.
                WriteLiteral("\",\r\n         preId:\"id_\",\r\n\t\t formData:{},\r\n                   \r\nformRules:{\r\n\t\t\t\t\tFieldSNO:[{ trigger: \'blur\', max:25, message:\'字段 长度不能大于25\' }],\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
#nullable restore
#line 41 "SetDependency_SetDependencyEdit.cshtml"
                                              Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', max:50, message:\'");
#nullable restore
#line 42 "SetDependency_SetDependencyEdit.cshtml"
                                            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));

#line default
#line hidden
#nullable disable
                WriteLiteral(@" 长度不能大于50' }],
					ValueKey:[{ trigger: 'blur', max:250, message:'ValueKey 长度不能大于250' }],
					ValueString:[{ trigger: 'blur', max:750, message:'ValueString 长度不能大于750' }],
					OtherNo:[{ trigger: 'blur', max:250, message:'附加数据 长度不能大于250' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					Remark:[{ trigger: 'blur', max:250, message:'");
#nullable restore
#line 46 "SetDependency_SetDependencyEdit.cshtml"
                                                                  Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));

#line default
#line hidden
#nullable disable
                WriteLiteral(" 长度不能大于250\' }]},\r\n pid :\"");
#nullable restore
#line 47 "SetDependency_SetDependencyEdit.cshtml"
        // pid and ptype are written as quoted strings. doCancel later puts them back into the list
        // page's query string, so the user returns to the same parent.
        Write(string.IsNullOrEmpty(pid) ? "" : pid);

#line default
#line hidden
#nullable disable
                WriteLiteral("\",\r\n ptype :\"");
#nullable restore
#line 48 "SetDependency_SetDependencyEdit.cshtml"
         Write(string.IsNullOrEmpty(ptype) ? "" : ptype);

#line default
#line hidden
#nullable disable
                // typeKey "SysSetDependency" is the key passed to every zmutil call and to the
                // script editor. dependencyTypeOptionsCalc keeps only the "appPackage" option when
                // ptype is "appPackage" and drops that option otherwise. For example, with ptype
                // "appPackage" the list has one entry, and with ptype "" it has every entry except
                // that one.
                WriteLiteral("\",\r\n\r\n         typeKey:\"SysSetDependency\"\r\n         ,\r\n                    parametersReserveScript: [{\r\n                        name: \"conditions\",\r\n                        type: \"ZmQueryDependencyList\"\r\n                    }, {\r\n                        name: \"sorter\",\r\n                        type: \"ZmSorter\"\r\n                    }\r\n                        , {\r\n                        name: \"retMsg\",\r\n                        type: \"ZmPageData<ZmHash>\"\r\n                    }\r\n                        ,\r\n                    {\r\n                        name: \"pager\",\r\n                        type: \"ZmPager\"\r\n                    }\r\n                    ],\r\n\r\n\r\n    }\r\n\r\n            },\r\n    computed: {\r\n        isParentAppPackage: function () {\r\n                    var that = this;\r\n            return that.ptype == \"appPackage\";\r\n        },\r\n                dependencyTypeOptionsCalc: function () {\r\n                    var that = this;\r\n                    var dependencyTypeOptions = that.dependencyTypeOptions;\r\n                 ");
                // In add mode the default DependencyType is picked to match the filtered option
                // list, "appPackage" under an app-package parent and "picklist" otherwise, so the
                // select starts on a value it can show.
                WriteLiteral(@"   var newList=[]
                    for (var item of dependencyTypeOptions) {
                        if (that.isParentAppPackage) {
                            if (item.value == ""appPackage"") {
                                newList.push(item);
                            }
                        }
                        else {
                            if (item.value != ""appPackage"") {
                                newList.push(item);
                            }
                        }
                    }
                    return newList;
                }
    },
						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{
                                var dependencyType = ""picklist"";
                if (that.isParentAppPackage) {
                        dependencyType = ""appPackage"";
                }
                this.formData={
		""Name"": """",
");
                // The default record sets ParentSNO from pid and ParentType from ptype, and marks
                // it active with RNO 1 and SourceType "Query". doCancel builds the list page URL
                // from pid and ptype.
                WriteLiteral("\t\t\"ParentSNO\":that.pid,\r\n\t\t\"PackageNo\": \"\",\r\n\t\t\"OtherNo\": \"\",\r\n\t\t\"Acv\": true,\r\n\t\t\"SourceType\": \"Query\",\r\n                        \"DependencyType\": dependencyType,\r\n                        \"ParentType\": that.ptype,\r\n\t\t\"AppNO\": \"\",\r\n\t\t\"TableSNO\": \"\",\r\n\t\t\"FieldSNO\": \"\",\r\n\t\t\"PicklistSno\": \"\",\r\n\t\t\"ValueKey\": \"\",\r\n\t\t\"AppPackageSno\": \"\",\r\n\t\t\"ValueString\": \"\",\r\n\t\t\"RNO\": 1,\r\n                        \"RefType\": \'\',\r\n                        \"RefNo\": \'\',\r\n                        \"PageFilterType\":1,\r\n                        \"ReserveType\": 0,\r\n                        \"ReserveInt\": 0,\r\n                        \"ReserveString\": \'\',\r\n                        \"ReserveData\": \'\',\r\n                        \"ReserveScript\": \'\',\r\n\t\t\"Remark\": \"\"\r\n\t};\r\n\t\t\t\tthat.setCtrStatus();\r\n\t\t\t}\r\n\r\n\r\n\t\t\t\t\t\t}\r\n\t\t\t\t\t\t,\r\n\t\t\t\t\r\n\r\n\r\n\r\n\t\tmethods: {\r\n                valueSourceTypeChanged: function (valueSourceType) {\r\n                    var that = this;\r\n            },\r\n\t\t\t doCancel:function(){\r\n\t\t\t\tvar that=this;\r\n            location.href=\"SetDependenc");
                // checkData requires the selector that matches the chosen DependencyType:
                // PicklistSno for "picklist", TableSNO for "table" and AppPackageSno for
                // "appPackage". Any other type passes. doSave runs this before the form-rule
                // validation, so a missing selector only raises an alert and no save is made.
                WriteLiteral(@"y.aspx""+'?pid='+that.pid+""&ptype=""+that.ptype;
        },
                checkData: function () {
                    var that = this;
                    var formData = that.formData;
                    var dependencyType = formData.DependencyType;
                    if (dependencyType == 'picklist' && !formData.PicklistSno) {
                        alert(""依赖字典不能为空！"");
                        return false;
                    }
                    else if (dependencyType == 'table' && !formData.TableSNO) {
                        alert(""依赖表不能为空！"");
                        return false;
                    }
                    else if (dependencyType == 'appPackage' && !formData.AppPackageSno) {
                        alert(""依赖功能模板不能为空！"");
                        return false;
                    }
                    return true;
                }
,
         doSave:function(){
			var that=this;
                    if (!that.checkData()) {
                        return;
    ");
                // Before saving, SNO and ParentSNO are overwritten from billId and pid. A loaded
                // record is therefore saved under its own id and its stored parent. After the save
                // an edited record reloads the page, while a new one returns to the list through
                // doCancel.
                WriteLiteral(@"                }
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
            
                this.loading = true;
                var data=that.formData;
                data[""SNO""]=that.billId;
                data[""ParentSNO""]=that.pid;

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
				
		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""ParentSNO""]){
					that.pid=obj[""ParentSNO""];
");
                // fillData replaces formData wholesale with the loaded object. When that object
                // has a ParentSNO, it also replaces pid, so a later cancel or save uses the stored
                // parent rather than the URL value.
                WriteLiteral(@"				}

				that.setCtrStatus();
            });
        },
        setNameAliasByVal: function(list, val){
                    var that = this;
                    for (var item of list) {
                        if (item.value == val) {
                            console.log(item.label);
                            that.formData.Name = item.label;
                     // var ary = item.label.split(""--"");
                     // that.formData.Name = ary[1];
                     // that.formData.Alias = ary[0];
                }
            }
                },
                AppPackageSnoChanged: function (val) {

                    var that = this;
                    console.log(val);
                    that.setNameAliasByVal(that.plAllAppPackages, val);
                }
                       ,
                    TableSNOChanged: function (val) {

                        var that = this;
                        console.log(val);
                        that.setNameAliasB");
                // Each change handler passes the option list behind its own select, so Name always
                // takes the label from the list the user picked from.
                WriteLiteral(@"yVal(that.plAllEntitys, val);
                    }
               ,
     PicklistSnoChanged: function (val) {

                    var that=this;
                    console.log(val);
                    that.setNameAliasByVal(that.plAllPickLists, val);
                    
       
    }
    

  }
});

    </script>
");
            }
            );
            // Top button bar. The save button is written on the server only when the page is not
            // in "detail" mode.
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-right\">\r\n\r\n");
#nullable restore
#line 306 "SetDependency_SetDependencyEdit.cshtml"
          // The comparison is exact and case-sensitive, so a null or empty edtype still shows the
          // save button.
          if (edtype != "detail")
         {

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 311 "SetDependency_SetDependencyEdit.cshtml"
                         
         }

#line default
#line hidden
#nullable disable
            // The dependency type select reads the computed filtered list, not the raw options.
            // Each type-specific selector uses v-if, so only the one matching DependencyType
            // exists in the form, which lines up with what checkData requires.
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n                   </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div class=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :rules=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"form-group\" label=\"依赖类型\" prop=\"DependencyType\">\r\n            <el-select v-model=\"formData.DependencyType\" id=\'id_DependencyType\'  class=\'zm-form-select-control \'>\r\n                <el-option v-for=\"item in dependencyTypeOptionsCalc\"\r\n                           :key=\"item.value\"\r\n                           :label=\"item.label\"\r\n                           :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>\r\n        </el-form-item>\r\n        <el-form-item v-if=\"formData.DependencyType==\'picklist\'\" class=\"form-group\" label=\"依赖字典\" prop=\"PicklistSno\">\r\n            <el-select v-model=\"formData.Pi");
                WriteLiteral(@"cklistSno"" id='id_PicklistSno' v-on:change=""PicklistSnoChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in plAllPickLists""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>				
</el-form-item>
        <el-form-item v-if=""formData.DependencyType=='table'"" class=""form-group"" label=""依赖表"" prop=""TableSNO"">
            <el-select v-model=""formData.TableSNO"" id='id_TableSNO' v-on:change=""TableSNOChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in plAllEntitys""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>
        </el-form-item> 

        <el-form-item v-if=""formData.DependencyType=='appPackage'"" class=""form-group"" label=""依赖功能模板"" prop=""AppPackageSno");
                WriteLiteral(@""">
            <el-select v-model=""formData.AppPackageSno"" id='id_AppPackageSno' v-on:change=""AppPackageSnoChanged"" class='zm-form-select-control '>
                <el-option v-for=""item in plAllAppPackages""
                           :key=""item.value""
                           :label=""item.label""
                           :value=""item.value"">
                </el-option>
            </el-select>
        </el-form-item>

        <el-form-item class=""form-group""   v-if=""notSupportFieldShow""      label=""字段""  prop=""FieldSNO"">

<el-input v-model=""formData.FieldSNO""  id=""id_FieldSNO"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>
        <el-form-item class=""form-group""");
                BeginWriteAttribute("label", "  label=\"", 11941, "\"", 12029, 1);
#nullable restore
#line 497 "SetDependency_SetDependencyEdit.cshtml"
// The Name label comes from the same "_Name" resource key as the Name validation messages.
WriteAttributeValue("", 11950, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"), 11950, 79, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(" prop=\"Name\">\r\n<el-input v-model=\"formData.Name\" id=\"id_Name\" :disabled=\"true\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"      label=\"父页面类型\"  prop=\"ParentType\">\r\n            ");
#nullable restore
#line 500 "SetDependency_SetDependencyEdit.cshtml"
       // ParentType is shown disabled, so its value only ever comes from ptype or from the loaded
       // record.
       Write(Html.ElSelect("id_ParentType", QuanoTec.Util.PickListUtil.Sys_ParentType, "formData.ParentType" , null, null, false, " :disabled='true' "));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"值来源类型\" prop=\"SourceType\">\r\n    ");
#nullable restore
#line 503 "SetDependency_SetDependencyEdit.cshtml"
// Options come from the ViewData "valueSourceType" table. The chosen SourceType decides which
// value input appears below: "AppKeySession", "Const" or "Script".
Write(Html.ElSelect("id_SourceType", (string[,])ViewData["valueSourceType"], "formData.SourceType", null, "valueSourceTypeChanged"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\t\t\t\r\n</el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"无\" prop=\"ValueKey\">\r\n                    <el-input v-model=\"formData.ValueKey\" id=\"id_ValueKey\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"formData.SourceType==\'AppKeySession\'\" label=\"角色终端\" prop=\"ValueKey\">\r\n            ");
#nullable restore
#line 507 "SetDependency_SetDependencyEdit.cshtml"
       // This select and the text input above both bind formData.ValueKey, so either one edits the
       // same value.
       Write(Html.ElSelect("id_select_ValueKey", (string[,])ViewData["sysSettingList"], "formData.ValueKey"));

#line default
#line hidden
#nullable disable
                // The script editor gets parametersReserveScript, typeKey and the subkey
                // "ReserveScript", and writes the script into formData.ReserveScript. The
                // namespace item after it uses v-show, so it stays in the DOM and is only hidden.
                WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.SourceType==\'Const\'\" label=\"固定值\" prop=\"ValueString\">\r\n            <el-input v-model=\"formData.ValueString\"  id=\"id_ValueString\" type=\"text\" class=\"zm-form-input-control\"/>\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"formData.SourceType==\'Script\'\" label=\"公式脚本\" prop=\"ReserveScript\">\r\n            <flow-script-editor sname=\"取值脚本\" id=\'id_ReserveScript\' v-bind:parameters=\"parametersReserveScript\" v-model=\"formData.ReserveScript\" v-bind:typekey=\"typeKey\" subkey=\"ReserveScript\" class=\'script-edit zm-form-script-control \'></flow-script-editor>\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-show=\"formData.SourceType==\'Script\'\" label=\"命名空间/包名\" prop=\"RefNo\">\r\n\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"RefType\" prop=\"RefType\">\r\n            <el-input v-model=\"formData.RefType\" id=\"id_RefType\" type=\"text\" class=\"zm-form-inpu");
                WriteLiteral(@"t-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveType"" prop=""ReserveType"">
            <el-input v-model=""formData.ReserveType"" id=""id_ReserveType"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>

        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveInt"" prop=""ReserveInt"">
            <el-input v-model=""formData.ReserveInt"" id=""id_ReserveInt"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveString"" prop=""ReserveString"">
            <el-input v-model=""formData.ReserveString"" id=""id_ReserveString"" type=""text"" class=""zm-form-input-control"" />
        </el-form-item>



        <el-form-item class=""form-group"" v-if=""notSupportFieldShow"" label=""ReserveData"" prop=""ReserveData"">
            <el-input v-model=""formData.ReserveData"" id=""id_ReserveData"" type=""text"" class=""zm-f");
                WriteLiteral("orm-input-control\" />\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" v-if=\"notSupportFieldShow\" label=\"仅过滤\" prop=\"PageFilterType\">\r\n            ");
#nullable restore
#line 538 "SetDependency_SetDependencyEdit.cshtml"
       // ElNumSelect binds PageFilterType. The default record sets it to the number 1.
       Write(Html.ElNumSelect("id_PageFilterType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.PageFilterType" ));

#line default
#line hidden
#nullable disable
                WriteLiteral(@"
        </el-form-item>
        <el-form-item class=""form-group""    v-if=""notSupportFieldShow""     label=""附加数据""  prop=""OtherNo"">

<el-input v-model=""formData.OtherNo""  id=""id_OtherNo"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 

<el-form-item class=""form-group""");
                BeginWriteAttribute("label", "      label=\"", 15746, "\"", 15837, 1);
#nullable restore
#line 547 "SetDependency_SetDependencyEdit.cshtml"
// RNO is checked on blur by zmutil.intValidator, as set in formRules.
WriteAttributeValue("", 15759, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_RNO"), 15759, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-item class=\"form-group\"    v-if=\"notSupportFieldShow\"");
                BeginWriteAttribute("label", "    label=\"", 16028, "\"", 16117, 1);
#nullable restore
#line 551 "SetDependency_SetDependencyEdit.cshtml"
WriteAttributeValue("", 16039, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"), 16039, 78, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral("  prop=\"Acv\">\r\n\r\n");
#nullable restore
#line 553 "SetDependency_SetDependencyEdit.cshtml"
// Acv is bound through a numeric select over the Sys_Bool list, while the default record sets it
// to the boolean true.
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv" ));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item>\r\n\r\n        <el-form-item v-if=\"!isParentAppPackage\" class=\"form-group\" label=\"功能模板\" prop=\"PackageNo\">\r\n            ");
#nullable restore
#line 557 "SetDependency_SetDependencyEdit.cshtml"
       // The package selector is removed when the parent is an app package, which matches the
       // dependency type being forced to "appPackage" in that case.
       Write(Html.ElSelect("id_PackageNo", (string[,])ViewData["PlAllPackages"], "formData.PackageNo"));

#line default
#line hidden
#nullable disable
                WriteLiteral("\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\"");
                BeginWriteAttribute("label", "      label=\"", 16491, "\"", 16585, 1);
#nullable restore
#line 559 "SetDependency_SetDependencyEdit.cshtml"
WriteAttributeValue("", 16504, QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"), 16504, 81, false);

#line default
#line hidden
#nullable disable
                EndWriteAttribute();
                WriteLiteral(@"  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>

    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
#nullable restore
#line 571 "SetDependency_SetDependencyEdit.cshtml"
          // The bottom bar repeats the top bar's rule: save is hidden only in "detail" mode, and
          // cancel is always shown.
          if (edtype != "detail")
         {

#line default
#line hidden
#nullable disable
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </el-button>\r\n");
#nullable restore
#line 576 "SetDependency_SetDependencyEdit.cshtml"
                         
         }

#line default
#line hidden
#nullable disable
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
    }
}
