#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using QuanoTec.WebStart.Helpers;

    #line default
    #line hidden
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Operate/OperateFastCreate.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Operate_OperateFastCreate : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            string pid = ViewData["pid"] as string;
            string ptype = ViewData["ptype"] as string;
            string ttype = ViewData["ttype"] as string;
            int SupportFun = (int)ViewData["SupportFun"];
            string TableSno = ViewData["TableSno"] as string;
            string parentPackageNo = ViewData["ParentPackageNo"] as string;
            ViewData["Title"]=HtmlHelperExt.MakeTitleByEditType(Html,edtype,"按钮操作");
            ViewData["MenuKey"]="Operate";
            Layout ="../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
	
            WriteLiteral("\r\n");
 DefineSection("Scripts", async() => {
                WriteLiteral(@"

		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">
var ptype = """);
Write(string.IsNullOrEmpty(ptype)? "free" : ptype);
WriteLiteral("\";\r\nvar OperatePageTypes = ");
Write(Html.Raw(QuanoTec.WebStart.Helpers.HtmlHelperExt.GetDataValueLabelList(Html,QuanoTec.Util.PickListUtil.OperatePageType)));
WriteLiteral(@";

var OperatePageTypeList = [];
OperatePageTypes.forEach(function(item, index) { 
    if (item.value == ""FreePage"") {
        if (ptype == ""free"") {
            OperatePageTypeList.push(item);
        }
    }
    else if (item.value == ""Report"") {
        if (ptype == ""report"") {
            OperatePageTypeList.push(item);
        }
    }
            else if (item.value == ""List"") {
                if (ptype == ""form"") {
                    OperatePageTypeList.push(item);
                }
            }

});
ManageVue({
  data() {
    return {
			OperatePageTypeList:OperatePageTypeList,
			 edtype:"""); 
Write(string.IsNullOrEmpty(edtype)? "add" : edtype);
WriteLiteral("\",\r\n                    ttype: \"");
Write(ttype);
WriteLiteral("\",\r\n         billId:\"");
Write(string.IsNullOrEmpty(id) ?  "" :id);
WriteLiteral("\",\r\n                    addTableSno: \"");
Write(string.IsNullOrEmpty(TableSno) ? "" : TableSno);
WriteLiteral("\",\r\n                    parentPackageNo: \"");
Write(string.IsNullOrEmpty(parentPackageNo)? "" :parentPackageNo);
WriteLiteral("\",\r\n                    addSupportFun: ");
Write(SupportFun);
WriteLiteral(" ,\r\n         preId:\"id_\",\r\n                    tableCols: [],\r\n\t\t formData:{},\r\n\r\nformRules:{\r\n\t\t\t\t\tName:[{ required: true, trigger: \'blur\', message:\'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral(" 不能为空\' },\r\n{ trigger: \'blur\', validator:zmutil.keyStrValidator},\r\n{ trigger: \'blur" +
"\', max:50, message:\'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_Name"));
WriteLiteral(" 长度不能大于50\' }],\r\n\t\t\t\t\tDisplayName:[{required: true, trigger: \'blur\', max:25," +
" message:\'显示名称 长度不能大于25\' }],\r\n\t\t\t\t\tBeforeChangeStatus:[{required: true, trigger: \'" +
"blur\', max:25, message:\'属性2名称 长度不能大于25\' }],\r\n\t\t\t\t\tAfterChangeStatus:[{required: true, trigg" +
"er: \'blur\', max:25, message:\'属性2值 长度不能大于25\' }],\r\n\t\t\t\t\tReverseName:[{ trigger: \'blur\'," +
" max:25, message:\'反向代码名称 长度不能大于25\' }],\r\n\t\t\t\t\tReverseDisplayName:[{ trigger: \'blur\', ma" +
"x:25, message:\'反向显示名 长度不能大于25\' }],\r\n\t\t\t\t\tRNO:[{ trigger: \'blur\', validator:zmutil.int" +
"Validator}]\r\n                },\r\n pid :\"");
Write(string.IsNullOrEmpty(pid)?"":pid);
WriteLiteral(@""",
 ptype :ptype,

         typeKey:""SysOperate""



    }

  },


						mounted(){
							

		var that=this;
			
			

			
            if(that.edtype!=""add""){
                that.fillData(that.billId);
            }
			else{


                that.formData= {
		""Name"": """",
		""ParentSNO"":that.pid,
		""DisplayName"": """",
		""Acv"": true,
		""OperatePageType"":that.ptype==""free""?""FreePage"":(that.ptype==""report""?""Report"":""List""),
                        ""TemplateType"": ""changeColStatus"",
		""TableSno"":that.addTableSno,
		""ColumnSno"": """",
		""BeforeChangeStatus"": ""0"",
		""AfterChangeStatus"": ""1"",
		""ReverseName"": """",
		""ReverseDisplayName"": """",
        ""SupportFun"":that.addSupportFun,
                        ""TargetType"": that.ptype == ""free"" ? ""FreePage"" : (that.ptype == ""report"" ? ""Report"" : ""Form""),
                        ""ReverseType"":0,
                        ""InPageType"":0,
                        ""Constroller"":'',
                        PackageNo: """",
                        inFunPkg: 1,
		""RNO"": 1,
		""Remark"": """"
	};
				that.setCtrStatus();
			}




			




						}
						,

            computed: {
                inFunPkgDisabled: function () {
                    var that = this;
                    var parentPackageNo = that.parentPackageNo;
                    var PackageNo = that.formData.PackageNo;
                    if (!PackageNo) {
                        return false;
                    }
                    return PackageNo != parentPackageNo;
                },
                isChangeColStatus: function () {
                    var that = this;
                    return that.formData.TemplateType == ""changeColStatus"";
                }
            },


            methods: {
                packageNoChanged: function (val) {
                    var that = this;
                    console.log(val);
                    that.$nextTick(function () {
                        if (that.inFunPkgDisabled) {
                            that.formData.inFunPkg = 1;
                        }
                    });
                },
                tableChangedFetchData: function (tableSNO, isChanged) {
                    var that = this;
                    zmutil.postJson(""SysSetColumn"", ""getDataList"", { labalvalue: 1 }, {
                        TableSNO: tableSNO
                    }, function (cobj) {

                        console.log(cobj);
                        that.tableCols = cobj.data;
                        if (isChanged) {//选择改变的时候处理  加载的时候不处理
                            for (var col of cobj.data) {
                                if (col.dataType == ""INT""||col.dataType == ""VARCHAR"") {
                                    if (that.formData.ColumnSno)
                                    {
                                        that.formData.ColumnSno = col.sno;
                                        that.refreshByColumn(col);
                                        break;
                                    }
                                }
                            }
                        }

                    });
                },
                findColumnByValue:function(value){
                    var that = this;
                    for (var col of that.tableCols){
                        if(col.value==value){
                            return col;
                        }
                    }
                    return null;
                },
                refreshByColumn: function (col) {
                    var that = this;
                    that.formData.Name = ""change""+col.name;
                    that.formData.DisplayName = col.alias;
                    that.formData.ReverseName = ""changeReverse"" + col.name;
                    that.formData.ReverseDisplayName = ""反""+col.alias;
                    
                },
                ColumnSnoChanged: function (val) {
                    var that = this;
                    var col = that.findColumnByValue(that.formData.ColumnSno);
                    if (col) {
                        that.refreshByColumn(col);
                    }
                },
                TableSnoChanged: function (e) {
                    var that = this;
                    that.tableChangedFetchData(that.formData.TableSno, true);
                },
			formDataNameChanged:function(){
				var that=this;
				var name=that.formData.Name;
				if(name){
				}
			},
			 doCancel:function(){
				var that=this;		
               location.href=""Operate.aspx""+'?pid='+that.pid+""&ptype=""+that.ptype;
        }
                , checkSaveData: function (data) {
                    var that = this;
                    if (!(data.Name)) {
                        that.$message(""操作代码名称不能为空！"");
                        return false;
                    }
                    if (!zmutil.checkIsKey(data.Name)) {
                        that.$message(""操作代码名称不符合要求，需要字母数字下划线的组合！"");
                        return false;
                    }
                    if (zmutil.checkIsKeyWord(data.Name)) {
                        that.$message(""操作代码名称不能是系统保留关键字！"");
                        return false;
                    }

                    if (!(data.DisplayName)) {
                        that.$message(""操作显示名称不能为空！"");
                        return false;
                    }
                    if (!zmutil.checkIsKeyChinese(data.DisplayName)) {
                        that.$message(""显示名称只能是汉字字母数字的组合！"");
                        return false;
                    }
                    return true;
                }
                ,
         doSave:function(){
			var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {
    
                var data=that.formData;
                data[""SNO""]=that.billId;
                data[""ParentSNO""]=that.pid;
                            if (!that.checkSaveData(data)) {
                                return;
                            }
                            this.loading = true;
                            zmutil.postJson(that.typeKey, ""fastCreate"", {}, data, function (robj) {
					this.loading = false;
                                console.log(robj);
                                if(robj.msgStatus==""ok""){
                                    alert(""创建成功！"");
                                    that.doCancel();
                                }
                                else{
                                    alert(robj.msgContent);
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
				 var that = this;
                 if(that.formData.TableSno)
                 {
                    that.tableChangedFetchData(that.formData.TableSno, false);
                 }

		}
,
         fillData:function(billId) {
			var that=this;
            zmutil.fillData(that.typeKey,billId, function (obj) {
				that.formData=obj;


if(obj[""ParentSNO""]){
					that.pid=obj[""ParentSNO""];
				}

				that.setCtrStatus();
            });
        }

  }
});

    </script>
");
            }
            );
            WriteLiteral("<el-row>\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list " +
"zm-button-list-right\">\r\n\r\n");
 if(edtype!="detail"){
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </" +
"el-button>\r\n");
 } 
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel" +
"\">\r\n                        取消\r\n                    </el-button>\r\n\r\n      " +
"             </el-button-group>\r\n  </el-col>\r\n</el-row>\r\n\r\n            <div cl" +
"ass=\"zm-form-wrapper\">\r\n              \r\n    <el-form ref=\"formData\" :model=\"formData\" :ru" +
"les=\"formRules\"  label-width=\"120px\"  class=\"zm-form\">\r\n\r\n        <el-form-item class=\"f" +
"orm-group\" label=\"模板类型\" prop=\"TemplateType\">\r\n            ");
      Write(Html.ElSelect("id_TemplateType", QuanoTec.Util.PickListUtil.Sys_Operate_TemplateType, "formData.TemplateType", null, null,false,""));
            WriteLiteral("\r\n        </el-form-item>\r\n\r\n        <el-form-item class=\"form-group\" labe" +
"l=\"表实体\" prop=\"TableSno\" v-if=\"isChangeColStatus\">\r\n            ");
      Write(Html.ElSelect("id_TableSno", (string[,])ViewData["PlAllEntitys"], "formData.TableSno", null, "TableSnoChanged",false,""));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"" +
"变更字段\" prop=\"ColumnSno\" v-if=\"isChangeColStatus\">\r\n            <el-select v-model=\"fo" +
"rmData.ColumnSno\" id=\'id_ColumnSno\' class=\'zm-form-select-control \' v-on:change=\"ColumnSnoC" +
"hanged\">\r\n                <el-option v-for=\"item in tableCols\"\r\n                           :" +
"key=\"item.value\"\r\n                           :label=\"item.label\"\r\n                         " +
"  :value=\"item.value\">\r\n                </el-option>\r\n            </el-select>\r\n\r\n       " +
" </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"变更前值\" prop=\"BeforeChangeStatus\">\r\n" +
"            <el-input v-model=\"formData.BeforeChangeStatus\" id=\"id_BeforeChangeStatus\" type=" +
"\"text\" class=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item cla" +
"ss=\"form-group\" label=\"变更后值\" prop=\"AfterChangeStatus\">\r\n            <el-input v-model=\"fo" +
"rmData.AfterChangeStatus\" id=\"id_AfterChangeStatus\" type=\"text\" class=\"zm-form-input-control\"" +
" />\r\n        </el-form-item>\r\n\r\n\r\n        <el-form-item class=\"form-group\"      label=\"代码名称" +
"\"  prop=\"Name\">\r\n\r\n<el-input v-model=\"formData.Name\"  id=\"id_Name\" type=\"text\" v-on:chan" +
"ge=\"formDataNameChanged\" class=\"zm-form-input-control\"/>\r\n\r\n</el-form-item> \r\n<el-form-i" +
"tem class=\"form-group\"      label=\"显示名称\"  prop=\"DisplayName\">\r\n<el-input v-model=\"formDa" +
"ta.DisplayName\"  id=\"id_DisplayName\" type=\"text\" class=\"zm-form-input-control\"/>\r\n</el-form-" +
"item> \r\n<el-form-item class=\"form-group\"      label=\"操作页面类型\"  prop=\"OperatePageType\">\r\n\t<el" +
"-select id=\"id_OperatePageType\" v-model=\"formData.OperatePageType\" placeholder=\"请选择\">\r\n    <" +
"el-option\r\n      v-for=\"item in OperatePageTypeList\"\r\n      :key=\"item.value\"\r\n      :label" +
"=\"item.label\"\r\n      :value=\"item.value\">\r\n    </el-option>\r\n  </el-select>\t\t\t\t\t\r\n</el-f" +
"orm-item> \r\n\r\n        <el-form-item class=\"form-group\" v-if=\"isChangeColStatus\" label=\"启用反向" +
"操作\" prop=\"ReverseType\">\r\n            ");
      Write(Html.ElNumSelect("id_ReverseType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.ReverseType"));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"反" +
"向显示名\" prop=\"ReverseDisplayName\" v-if=\"isChangeColStatus&&formData.ReverseType>0\">\r\n       " +
"     <el-input v-model=\"formData.ReverseDisplayName\" id=\"id_ReverseDisplayName\" type=\"text\" cl" +
"ass=\"zm-form-input-control\" />\r\n        </el-form-item>\r\n        <el-form-item class=\"form-" +
"group\" label=\"反向代码名\" prop=\"ReverseName\" v-if=\"isChangeColStatus&&formData.ReverseType>0\">\r\n" +
"            <el-input v-model=\"formData.ReverseName\" id=\"id_ReverseName\" type=\"text\" class=\"" +
"zm-form-input-control\" />\r\n        </el-form-item>\r\n        \r\n        <el-form-item class=" +
"\"form-group\" v-if=\"isChangeColStatus\" label=\"支持到编辑页面\" prop=\"InPageType\">\r\n            ");
      Write(Html.ElNumSelect("id_InPageType", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.InPageType"));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" v-if=\"" +
"notSupportFieldShow\" label=\"Constroller\" prop=\"Constroller\">\r\n            <el-input v-model" +
"=\"formData.Constroller\" id=\"id_Constroller\" type=\"text\" class=\"zm-form-input-control\" />\r\n   " +
"     </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"菜单按钮权限\" prop=\"Sup" +
"portFun\">\r\n            ");
      Write(Html.ElNumSelect("id_SupportFun", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.SupportFun"));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"" +
"功能模板\" prop=\"PackageNo\">\r\n            ");
      Write(Html.ElSelect("id_PackageNo", (string[,])ViewData["PlAllPackages"], "formData.PackageNo", null, "packageNoChanged",false,""));
            WriteLiteral("\r\n        </el-form-item>\r\n        <el-form-item class=\"form-group\" label=\"" +
"在功能扩展里\" prop=\"inFunPkg\">\r\n            ");
      Write(Html.ElNumSelect("id_inFunPkg", QuanoTec.Util.PickListUtil.Sys_YesNo, "formData.inFunPkg", null, null, " :disabled=\"inFunPkgDisabled\" "));
            WriteLiteral("\r\n        </el-form-item>\r\n<el-form-item class=\"form-group\"");
            BeginWriteAttribute("label", "      label=\"", 15243, "\"", 15334, 1);
            WriteAttributeValue("", 15256, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_RNO"), 15256, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"RNO\">\r\n\r\n<el-input v-model=\"formData.RNO\"  id=\"id_RNO\" type=\"text\" class=\"zm-for" +
"m-input-control\"/>\r\n\r\n</el-form-item>\r\n      \r\n        <el-form-item class=\"form-group\" " +
" v-if=\"notSupportFieldShow\"");
            BeginWriteAttribute("label", "      label=\"", 15538, "\"", 15629, 1);
            WriteAttributeValue("", 15551, QuanoTec.Sys.Resources.Lang.GetString(CultureTag,"_ACV"), 15551, 78, false);
            EndWriteAttribute();
            WriteLiteral("  prop=\"Acv\">\r\n\r\n");
      Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool, "formData.Acv"));
            WriteLiteral("\r\n\t\t\t\t\t\r\n</el-form-item> \r\n\r\n    </el-form>\r\n    \r\n    </div>\r\n\r\n <el-row" +
">\r\n  <el-col :span=\"24\">\r\n      <el-button-group class=\"zm-button-list zm-button-list-cen" +
"ter\">\r\n\r\n");
 if(edtype!="detail"){
            WriteLiteral("                           <el-button  type=\"primary\" class=\"btn  do-save" +
"\" v-on:click=\"doSave\">\r\n                               保存\r\n                            </" +
"el-button>\r\n");
 } 
            WriteLiteral("\r\n                   <el-button   class=\"btn  do-cancel\" v-on:click=\"doCancel" +
"\">\r\n                        取消\r\n                    </el-button>\r\n\r\n    </el-button" +
"-group>\r\n  </el-col>\r\n</el-row>\r\n");
        }
        #pragma warning restore 1998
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
