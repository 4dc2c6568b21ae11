#pragma warning disable 1591
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Written from Views/WorkFlow/FlowDefineEdit.cshtml: the flow definition edit page.
    /// </summary>
    public class FlowDefine_FlowDefineEdit : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {

	string edtype = ViewData["edtype"] as string;
	string id = ViewData["id"] as string;
	ViewData["Title"] = Html.MakeTitleByEditType(edtype, "流程设计");
	ViewData["MenuKey"] = "FlowDefine";
	
	Layout = "../Shared/_Manage.cshtml";
	string CultureTag = ViewData["CultureTag"] as string;
	string AppWfCate=ViewData["AppWfCate"] as string;
	string DefaultAppNo=ViewData["DefaultAppNo"] as string;
	
	string DefaultCategoryNo=ViewData["DefaultCategoryNo"] as string;

WriteLiteral(@"
");
DefineSection("Scripts", async () => {
WriteLiteral(@"

		    
			");
PartialView(new Shared_ScriptEditor());
WriteLiteral(@"
			
  ");
PartialView(new Shared_FlowEditor());
WriteLiteral(@"
  
  ");
PartialView(new Shared_ClassEditor());
WriteLiteral(@"
  
   ");
PartialView(new Shared_PackageCommonScript());
WriteLiteral(@"
   
    ");
PartialView(new Shared_NamePackageEditor());
WriteLiteral(@"
    ");
PartialView(new Shared_RawCodeEditor());
WriteLiteral(@"
		<style type=""text/css"">


    </style>
    <script type=""text/javascript"">

ManageVue(PackageCommon({
  data() {
    return {
			plAllFormLists:");
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFormLists"])));
WriteLiteral(@",
            plAllReports:");
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllReports"])));
WriteLiteral(@",
            plAllFreePages:");
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllFreePages"])));
WriteLiteral(@",
            plFormEntityLists:");
Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlFormEntityLists"])));
WriteLiteral(@",
            appWfCate:");
Write(Html.Raw(AppWfCate));
WriteLiteral(@",
			 edtype:""");
Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
WriteLiteral(@""",
             DefaultAppNo:""");
Write(string.IsNullOrEmpty(DefaultAppNo) ? "" : DefaultAppNo);
WriteLiteral(@""",
             DefaultCategoryNo:""");
Write(string.IsNullOrEmpty(DefaultCategoryNo) ? "" : DefaultCategoryNo);
WriteLiteral(@""",
         billId:""");
Write(string.IsNullOrEmpty(id) ? "" : id);
WriteLiteral(@""",
         preId:""id_"",
		 formData:{},
         orgTargetSno:"""",
         orgTableSno:"""",
          multipleFieldSelection: [],
          tableCols: [],
tableFieldList: [],
customFieldList:[],

formRules:{
				Name:[{ required: true, trigger: 'blur', message:'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator},
{ trigger: 'blur', max:50, message:'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
WriteLiteral(@" 长度不能大于50' }],
					RNO:[{ trigger: 'blur', validator:zmutil.intValidator}],
					AppNO:[{ trigger: 'blur', max:50, message:' 长度不能大于50' }],
					NamePackage:[{ trigger: 'blur', max:1000, message:'NamePackage 长度不能大于1000' }],
					Remark:[{ trigger: 'blur', max:500, message:'");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
WriteLiteral(@" 长度不能大于250' }]},
                     activeTabName :""id_base"",
                     typeKey:""SysFlowDefine""



    }

  },
  computed: {
      parametersOnFlowStart: function() { 
          var that=this;
          return that.getScriptParameterOptions(""OnFlowStart"");
      },
        parametersOnFlowEnd: function() { 
          var that=this;
          return that.getScriptParameterOptions(""OnFlowEnd"");
      },
        parametersOnFlowStatusChanged: function() { 
          var that=this;
          return that.getScriptParameterOptions(""OnFlowStatusChanged"");
      },
        parametersOnFlowStep: function() { 
          var that=this;
          return that.getScriptParameterOptions(""OnFlowStep"");
      },
                parametersOnFlowStepCreate: function () {
                    var that = this;
                    return that.getScriptParameterOptions(""OnFlowStepCreate"");
                },
        parametersOnFlowLine: function() { 
          var that=this;
          return that.getScriptParameterOptions(""OnFlowLine"");
      },
      plWfCates: function() { 
       var that=this;
          var appWfCate = this.appWfCate;
          var appsno = that.formData.AppNO;
          var key = ""key"" + appsno;
          if (appWfCate[key]) {
              return appWfCate[key];
          }
          return [];
      },
       isNotAdd() {
        var that=this;
        return that.edtype!=""add"";
      } 
      ,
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
			


			

            if (that.edtype != ""add"") {
                that.fillData(that.billId);
                 zmutil.checkScript(that.typeKey,that.billId);
            }
            else {

                this.formData = that.setPackageDataCommon({
                    ""Name"": """",
                    ""ActorSno"": """",
                    ""OnFlowStatusChanged"": """",
                    ""Alias"": """",
                    ""Acv"": true,
                    ""ActorType"": 1,
                    ""AllForms"": """",
                    ""AllReports"": """",
                    ""AppNO"": that.DefaultAppNo,
                    ""Catagory"": that.DefaultCategoryNo,
                    ""CustomCatagory"": """",
                    ""RefKey"": """",
                    ""DesignConfig"": """",
                    ""NamePackage"": """",
                    ""ScriptString"": """",
                    ""TargetType"": 1,
                    ""TargetSno"": """",
                    ""TargetPage"": ""edit"",
                    ""TargetParams"": """",
                    ""TableSno"": """",
                    ""LevelType"": 0,
                    ""CancelEnable"": 0,
                    ""RNO"": 1,

                    ""Manages"": """",
                    ""SupportImage"": 0,
                    ""Notifies"": """",
                    ""SupportAttach"": 0,
                    ""CusField"": """",
                    ""NeedSign"": 0,
                    ""ReserveInt"": 0,
                        ""RemindType"": 0,
                        ""ReserveConfig"": '',
                        ""TimeLimitType"": 0,
                        ""TimeLimitSecond"": 0,
                        ""TimeLimitConfig"": '',
                        ""OnFlowStepCreate"": '',
                        ""OnFlowData"": '',
                        ""OnFlowType"": '',
                        ""OnFlowExec"": '',
                        ""OnFlowCall"": '',
                        ""ReserveCancel"": 0,
                        ""ReserveType"": 0,
                        ""ReserveStr"": '',
                        ""ReserveText"": '',
                        ""ReserveData"": '',

                    ""AllEntitys"": """",
                    ""AllFreePages"": """",
                    ""ReserveString"": """",
                    ""OnFlowStart"": """",
                    ""OnFlowEnd"": """",
                    ""OnFlowStep"": """",
                    ""OnFlowLine"": """",
                    ""CustomFields"": """",
                    ""TableRefCol"": """",
                        ""NativeScript"": """",
                    ""Remark"": """", extData: {
                    }
                    });

                var plWfCates = that.plWfCates;
                if (plWfCates && plWfCates.length > 0) {
                    that.formData.CustomCatagory = plWfCates[0].value;
                }


                var designDefaultJson = {
                    ""cells"": [{
                        ""tag"": ""wfbegin"",
                        ""name"": ""node1"",
                        ""actorType"": 0,
                        ""actorSno"": """",
                        ""id"": ""3475bbff-b0a1-4a72-9024-ffed09901a7f"",
                        ""zIndex"": 1,
                        ""position"": {
                            ""x"": 130,
                            ""y"": 60
                        },
                        ""portItems"": [{
                            ""group"": ""bottom"",
                            ""id"": ""d92e76e3-d150-49e4-a751-b843ec11389c""
                        }],
                        ""body"": {},
                        ""text"": {}
                    }, {
                        ""tag"": ""wfend"",
                        ""name"": ""node2"",
                        ""id"": ""b2f1cef5-1744-4c38-9ec7-8fe9d5e6f8b1"",
                        ""zIndex"": 2,
                        ""position"": {
                            ""x"": 130,
                            ""y"": 337
                        },
                        ""portItems"": [{
                            ""group"": ""top"",
                            ""id"": ""a3fe29f1-7333-4e11-a55e-53d80c5f1d99""
                        }],
                        ""body"": {},
                        ""text"": {}
                    }, {
                        ""tag"": ""wftask"",
                        ""etype"": ""code"",
                        ""code"": """",
                        ""name"": ""node3"",
			            ""title"": ""任务审批"",
                        ""actorType"": 0,
                        ""actorSno"": """",
                        ""id"": ""b95489dd-ced8-4362-a266-1b52c27d55cc"",
                        ""zIndex"": 3,
                        ""position"": {
                            ""x"": 130,
                            ""y"": 202
                        },
                        ""portItems"": [{
                            ""group"": ""top"",
                            ""id"": ""2839eb9e-111b-40c2-85e6-884e5175f060""
                        }, {
                            ""group"": ""bottom"",
                            ""id"": ""14ba3e4b-7529-4844-9f9e-12ac45e59e4b""
                        }],
                        ""body"": {},
                        ""text"": {
                            ""text"": ""任务审批""
                        }
                    }, {
                        ""name"": ""line1"",
                        ""tag"": ""edge"",
                        ""etype"": ""edge"",
                        ""ekey"": """",
                        ""text"": {},
                        ""id"": ""da8bfe5b-46a0-4ff6-a75e-98a880783196"",
                        ""zIndex"": 4,
                        ""source"": {
                            ""cell"": ""3475bbff-b0a1-4a72-9024-ffed09901a7f"",
                            ""port"": ""d92e76e3-d150-49e4-a751-b843ec11389c""
                        },
                        ""target"": {
                            ""cell"": ""b95489dd-ced8-4362-a266-1b52c27d55cc"",
                            ""port"": ""2839eb9e-111b-40c2-85e6-884e5175f060""
                        },
                        ""line"": {},
                        ""connector"": {}
                    }, {
                        ""name"": ""line2"",
                        ""tag"": ""edge"",
                        ""etype"": ""edge"",
                        ""ekey"": """",
                        ""text"": {},
                        ""id"": ""e0713eef-1156-4e82-ac9a-463f5f8a573b"",
                        ""zIndex"": 5,
                        ""source"": {
                            ""cell"": ""b95489dd-ced8-4362-a266-1b52c27d55cc"",
                            ""port"": ""14ba3e4b-7529-4844-9f9e-12ac45e59e4b""
                        },
                        ""target"": {
                            ""cell"": ""b2f1cef5-1744-4c38-9ec7-8fe9d5e6f8b1"",
                            ""port"": ""a3fe29f1-7333-4e11-a55e-53d80c5f1d99""
                        },
                        ""line"": {},
                        ""connector"": {}
                    }]
                };

                that.formData.DesignConfig = JSON.stringify(designDefaultJson);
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
            getScriptParameterOptions: function(field) {
                var that = this;
                //流程状态变化时候 OnFlowStart  OnFlowEnd OnFlowStatusChanged
                //ZmHash uSession,IModelData formData,int instanceStatus,ClientFlowInStep inStep,
                //FlowDefineStep instanceDefineStep,ClientFlowInstance flowInstance,FlowDefine flowDefine,ZmReturnMsg returnMsg

                //步骤完成时 OnFlowStep
                //ZmHash uSession,IModelData formData,ClientFlowInStep inStep,
                // FlowDefineStep instanceDefineStep,ClientFlowInstance flowInstance,FlowDefine flowDefine

                    //步骤创建时候 OnFlowStepCreate
                    //ZmHash uSession, IModelData formData, FlowInStepClassName  inStep,
			 //instanceDefineStep,  FlowInstanceClassName   flowInstance, FlowDefine flowDefine,
             //  Boolean isClone, FlowDefineLine line,  FlowInStepClassName  fromInStep, FlowDefineStep fromDefineStep)

                //线条激活时候 OnFlowLine
                //ZmHash uSession,IModelData formData,FlowDefineLine line,ClientFlowInStep fromInStep,FlowDefineStep fromDefineStep,
                // ClientFlowInStep toInStep,FlowDefineStep toDefineStep,ClientFlowInstance flowInstance,FlowDefine flowDefine

                var list = [{
                    name: ""uSession"",
                    type: ""ZmHash""
                }, {
                    name: ""formData"",
                    type: ""IModelData""
                }
                    ,
                {
                    name: (field==""OnFlowLine"")?""fromDefineStep"": ""instanceDefineStep"",
                    type: ""FlowDefineStep""
                }
                    ,
                {
                    name: ""flowDefine"",
                    type: ""FlowDefine""
                }
                ];

                  if (that.formData.extData&&that.formData.extData.flowInStepName) {
                    list.push({
                         name: (field==""OnFlowLine"")?""fromInStep"": ""inStep"",
                            type: that.formData.extData.flowInStepName
                    });
                }
          

                if (that.formData.extData&&that.formData.extData.flowInstanceName) {
                    list.push({
                        name: ""flowInstance"",
                        type: that.formData.extData.flowInstanceName
                    });
                }
          

                if (field == ""OnFlowLine"") { 
                      if (that.formData.extData&&that.formData.extData.flowInStepName) {
                        list.push({
                        name: ""toInStep"",
                        type: that.formData.extData.flowInStepName
                    });
                      }
                    list.push({
                        name: ""toDefineStep"",
                        type: ""FlowDefineStep""
                    });
                      list.push({
                        name: ""line"",
                        type: ""FlowDefineLine""
                    });
                }
                else if (field == ""OnFlowStatusChanged"" || field == ""OnFlowStart"" || field == ""OnFlowEnd"") {
                        list.push({
                        name: ""instanceStatus"",
                        type: ""int""
                    });
                    list.push({
                        name: ""returnMsg"",
                        type: ""ZmReturnMsg""
                    });

                    if (that.formData.extData&&that.formData.extData.tableName) {
                        list.push({
                        name: ""curData"",
                        type: that.formData.extData.tableName
                    });
                      }
                }
                    else if (field == ""OnFlowStepCreate"") {
                        // Boolean isClone, FlowDefineLine line,  FlowInStepClassName  fromInStep, FlowDefineStep fromDefineStep)
                        list.push({
                            name: ""isClone"",
                            type: ""bool""
                        });
                          list.push({
                            name: ""line"",
                            type: ""FlowDefineLine""
                        });
                        if (that.formData.extData && that.formData.extData.flowInStepName) {
                        list.push({
                            name: ""fromInStep"",
                            type: that.formData.extData.flowInStepName
                        });
                        }
                        list.push({
                            name: ""fromDefineStep"",
                            type: ""FlowDefineStep""
                        });
                  }

                return list;

            },
             getColumnDataList:function(){
                var that=this;
                var TableSno=that.formData.TableSno;
                if(!TableSno||TableSno==""""){
                    return;
                }
                 //获取TableS列
                zmutil.postJson(""SysSetColumn"", ""getDataList"", {labalvalue:1}, {TableSNO:TableSno
                },  function (cobj) {
                    console.log(cobj);
                    var list = [];
                    list.push({
                        value:"""",
                        label:""--无--""
                    });
                    for (var item of cobj.data) {
                        if (item.keyType > 0) {
                            continue;
                        }
                        if (item.keyType > 0) {
                            continue;
                        }
                        if (item.propType == ""ValueText"" || item.propType == ""Virtual"" || item.propType == ""VirtualObject"" || item.propType == ""Collection"") {
                            continue;
                        }
                        if (item.dataType == ""VARCHAR"" || item.dataType == ""INT"" || item.dataType == ""BIGINT"") { 
                              list.push(item);
                        }
                    }
                    that.tableCols=list;
                 });
            },
    
            TableSNOChanged:function(){
                var that=this;
                console.log(""TableSNOChanged"");
                that.formData.TableRefCol = """";
                that.getColumnDataList();

            },
            TargetSnoFormChanged: function(e) { 
                var that = this;
                var curValue = e.currentTarget.value;
                var plFormEntityLists = that.plFormEntityLists;
                for (var item of plFormEntityLists) { 
                    if (item.value == curValue) {
                       // console.log(item.label);
                        that.formData.TableSno = item.label;
                        that.TableSNOChanged();
                    }
                }
            },
            TargetTypeChanged: function(val) {
                var that = this;
                if (val == 1) {//form
                    this.formData.TargetSno = """";
                    this.formData.TargetPage = ""edit"";
                }
                else if (val == 2) {//url
                    this.formData.TargetSno = """";
                    this.formData.TargetPage = """";
                }
                else if (val == 3) {//report
                    this.formData.TargetSno = """";
                    this.formData.TargetPage = ""report"";
                }
                else if (val == 4) {//freepage
                    this.formData.TargetSno = """";
                    this.formData.TargetPage = """";
                }

            }
 ,
			 doCancel:function(){
				var that=this;


						
			
            location.href=""FlowDefine.aspx"";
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
   pushArrayItem: function (orgStr, item) {
                var that = this;
                if (item) {
                    var pushItem = '""' + item + '""';
                    if (orgStr) {
                          var ary = orgStr.split(',');
                          if (ary.indexOf(pushItem) < 0) {
                             ary.push(pushItem);
                              return ary.join();
                          }
                    }
                    else {
                        return pushItem;
                    }
                }
       return orgStr;
            },
         doSave:function(){
             var that=this;
           this.$refs.formData.validate(function(valid,errorRules){
        if (valid) {

            var scriptType=that.formData.TargetType;
            var name=that.formData.Name;

          this.loading = true;
            var data=that.formData;
                data[""SNO""]=that.billId;

            if (that.orgTargetSno != that.formData.TargetSno) { //TargetSno 发生改变的时候
                var targetType = that.formData.TargetType;
                var targetSno = that.formData.TargetSno;
                if (targetType == 1) {//form
                    that.formData.AllForms = that.pushArrayItem(that.formData.AllForms, targetSno);
                }
                else if (targetType == 3) {//report
                    that.formData.AllReports = that.pushArrayItem(that.formData.AllReports, targetSno);
                }
                else if (targetType == 4) {//freepage
                    that.formData.AllFreePages = that.pushArrayItem(that.formData.AllFreePages, targetSno);
                }
            }
            if (that.orgTableSno!= that.formData.TableSno){
                   that.formData.AllEntitys= that.pushArrayItem(that.formData.AllEntitys, that.formData.TableSno);
            }
                zmutil.doSave(that.typeKey,that.edtype,data, function (rdata) {
					this.loading = false;
                    if(that.edtype!=""add""){
                        location.reload();
                    }
                    else
                    {
                       console.log(rdata);
						var SNO=rdata.SNO;
						location.href=""/ConfigTime/FlowDefineEdit.aspx?edtype=update&id=""+SNO;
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
                that.orgTargetSno = obj.TargetSno;
                that.orgTableSno = obj.TableSno;
				that.setCtrStatus();
                 that.getColumnDataList();
            });
        }

  }
        }));

    </script>
");
});
WriteLiteral(@"
        <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">

");
if (edtype!="detail") {
WriteLiteral(@"
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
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

 <div class=""zm-form-wrapper"">
              
<el-form ref=""formData"" :model=""formData"" :rules=""formRules""  label-width=""120px""  class=""zm-form"">
    

 <el-tabs class=""zm-nav-tabs"" v-model=""activeTabName"">
     <el-tab-pane  name=""id_base"" label=""基本"">

 <el-form-item class=""form-group""      label=""显示名""  prop=""Alias"">

                    <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" v-on:keydown.enter.native=""onAliasBlur"" />

</el-form-item> 


<el-form-item class=""form-group""      label=""标识""  prop=""Name"">

                    <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />

</el-form-item> 











<el-form-item class=""form-group""     label=""角色终端""  prop=""AppNO"">
    ");
Write(Html.ElSelect("id_AppNO",(string[,]) ViewData["PlAllSupportSettings"], "formData.AppNO", null));
WriteLiteral(@"
</el-form-item> 
<el-form-item class=""form-group""       label=""业务类别""  prop=""Catagory"">
    ");
Write(Html.ElSelect("id_Catagory",(string) ViewData["CategoryStringList"], "formData.Catagory", null));
WriteLiteral(@"
</el-form-item> 


<el-form-item class=""form-group""      label=""工作流分类""  prop=""CustomCatagory"">

  <el-select v-model=""formData.CustomCatagory"" id=""id_CustomCatagory"" class=""zm-form-select-control"" placeholder=""请选择"">
    <el-option
      v-for=""item in plWfCates""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
  </el-select>					
</el-form-item> 

<el-form-item class=""form-group""      label=""");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Target_Type"));
WriteLiteral(@"""  prop=""TargetType"">

");
Write(Html.ElNumSelect("id_TargetType", QuanoTec.Util.PickListUtil.SysFlow_TargetType, "formData.TargetType","", "TargetTypeChanged",""));
WriteLiteral(@"
					
</el-form-item> 
<el-form-item class=""form-group""  v-if=""formData.TargetType==4""    label=""转至自由页面""  prop=""TargetSnoFree"">
   <select  v-model=""formData.TargetSno""  id='id_TargetSno' class='zm-form-select-control frame-select' >
         <option
      v-for=""item in plAllFreePages""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
      {{item.label}}
    </option>
</select>			
</el-form-item> 
<el-form-item class=""form-group""  v-if=""formData.TargetType==3""      label=""转至报表""  prop=""TargetSnoReport"">

    <select  v-model=""formData.TargetSno""  id='id_TargetSno' class='zm-form-select-control frame-select' >
         <option
      v-for=""item in plAllReports""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
      {{item.label}}
    </option>
</select>
				
</el-form-item> 
<el-form-item class=""form-group"" v-if=""formData.TargetType==1""     label=""转至表单""  prop=""TargetSnoForm"">

    <select  v-model=""formData.TargetSno""  id='id_TargetSno' v-on:change=""TargetSnoFormChanged"" class='zm-form-select-control frame-select' >
         <option
      v-for=""item in plAllFormLists""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
      {{item.label}}
    </option>
</select>
			
</el-form-item> 

<el-form-item class=""form-group""  id=""fg_TargetPage_url"" v-if=""formData.TargetType==2""        label=""Url网址""  prop=""TargetUrl"">

<el-input v-model=""formData.TargetPage""  id=""id_TargetPage_url"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  v-if=""formData.TargetType!=2&&formData.TargetType!=1&&formData.TargetType!=4""     label=""页面""  prop=""TargetPage"">

<el-input v-model=""formData.TargetPage""  id=""id_TargetPage"" type=""text"" class=""zm-form-input-control""/>
					
</el-form-item> 
<el-form-item class=""form-group""     label=""页面参数""  prop=""TargetParams"">

<el-input v-model=""formData.TargetParams""  id=""id_TargetParams"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 

<el-form-item class=""form-group""      label=""表实体""  prop=""TableSno"">
 ");
Write(Html.ElSelect("id_TableSno",(string[,]) ViewData["PlAllEntitys"], "formData.TableSno", null, "TableSNOChanged", false));
WriteLiteral(@"	
</el-form-item> 

<el-form-item class=""form-group""      label=""同步状态字段""  prop=""TableRefCol"" >
     <el-select v-model=""formData.TableRefCol""  id='id_TableRefCol' class='zm-form-select-control ' >
         <el-option
      v-for=""item in tableCols""
      :key=""item.value""
      :label=""item.label""
      :value=""item.value"">
    </el-option>
     </el-select>
</el-form-item> 

<el-form-item class=""form-group""     label=""工作流级别""  prop=""LevelType"">
");
Write(Html.ElNumSelect("id_LevelType", QuanoTec.Util.PickListUtil.Sys_FlowLevelType,"formData.LevelType", null, null, ""));
WriteLiteral(@"					
</el-form-item> 

<el-form-item class=""form-group""  v-if=""notSupportFieldShow""    label=""支持附件""  prop=""SupportAttach"">
");
Write(Html.ElNumSelect("id_SupportAttach", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.SupportAttach", null, null, ""));
WriteLiteral(@"					
</el-form-item> 
<el-form-item class=""form-group""   v-if=""notSupportFieldShow""   label=""支持图片""  prop=""SupportImage"">
");
Write(Html.ElNumSelect("id_SupportImage", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.SupportImage", null, null, ""));
WriteLiteral(@"					
</el-form-item> 

<el-form-item class=""form-group""  v-if=""notSupportFieldShow""    label=""可以取消""  prop=""CancelEnable"">
");
Write(Html.ElNumSelect("id_CancelEnable", QuanoTec.Util.PickListUtil.Sys_YesNo,"formData.CancelEnable", null, null, ""));
WriteLiteral(@"					
</el-form-item> 

<el-form-item class=""form-group""      label=""自定义字段""  prop=""CusField"">

<el-input v-model=""formData.CusField""  id=""id_CusField"" type=""text"" class=""zm-form-input-control""/>

</el-form-item>

<el-form-item class=""form-group""      label=""");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_RNO"));
WriteLiteral(@"""  prop=""RNO"">

<el-input v-model=""formData.RNO""  id=""id_RNO"" type=""text"" class=""zm-form-input-control""/>

</el-form-item> 
<el-form-item class=""form-group""  v-if=""notSupportFieldShow""   label=""");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_ACV"));
WriteLiteral(@"""  prop=""Acv"">

");
Write(Html.ElNumSelect("id_Acv", QuanoTec.Util.PickListUtil.Sys_Bool,"formData.Acv", null, null, ""));
WriteLiteral(@"
					
</el-form-item>
                ");
PartialView(new Shared_PackageCommon());
WriteLiteral(@"

<el-form-item class=""form-group""      label=""");
Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
WriteLiteral(@"""  prop=""Remark"">

<el-input v-model=""formData.Remark""  id=""id_Remark"" type=""textarea"" :rows=""5""  class=""zm-form-input-control""/>

</el-form-item>


</el-tab-pane>

<el-tab-pane v-if=""isNotAdd""  name=""id_script"" label=""脚本"">


<el-form-item class=""form-group""      label=""流程开始后""  prop=""OnFlowStart"">
                    <flow-script-editor sname=""流程开始后"" id='id_OnFlowStart' v-model=""formData.OnFlowStart"" v-bind:parameters=""parametersOnFlowStart"" v-bind:typekey=""typeKey"" subkey=""parametersOnFlowStart"" class='script-edit zm-form-script-control '></flow-script-editor>
</el-form-item> 
<el-form-item class=""form-group""      label=""流程结束后""  prop=""OnFlowEnd"">
                    <flow-script-editor sname=""流程结束后"" id='id_OnFlowEnd' v-model=""formData.OnFlowEnd"" v-bind:parameters=""parametersOnFlowEnd"" v-bind:typekey=""typeKey"" subkey=""parametersOnFlowEnd"" class='script-edit zm-form-script-control '></flow-script-editor>
</el-form-item> 

<el-form-item class=""form-group""      label=""流程状态改变后""  prop=""OnFlowStatusChanged"">
                    <flow-script-editor sname=""流程状态改变后"" id='id_OnFlowStatusChanged' v-model=""formData.OnFlowStatusChanged"" v-bind:parameters=""parametersOnFlowStatusChanged"" v-bind:typekey=""typeKey"" subkey=""OnFlowStatusChanged"" class='script-edit zm-form-script-control '></flow-script-editor>
</el-form-item>

                <el-form-item class=""form-group"" label=""创建步骤时"" prop=""OnFlowStepCreate"">
                    <flow-script-editor sname=""创建步骤时"" id='id_OnFlowStepCreate' v-model=""formData.OnFlowStepCreate"" v-bind:parameters=""parametersOnFlowStepCreate"" v-bind:typekey=""typeKey"" subkey=""OnFlowStepCreate"" class='script-edit zm-form-script-control '></flow-script-editor>
</el-form-item>

                <el-form-item class=""form-group"" label=""步骤完成时"" prop=""OnFlowStep"">
                    <flow-script-editor sname=""步骤完成时"" id='id_OnFlowStep' v-model=""formData.OnFlowStep"" v-bind:parameters=""parametersOnFlowStep"" v-bind:typekey=""typeKey"" subkey=""OnFlowStep"" class='script-edit zm-form-script-control '></flow-script-editor>
                </el-form-item>

                <el-form-item class=""form-group""      label=""线条激活时""  prop=""OnFlowLine"">
                    <flow-script-editor sname=""线条激活时"" id='id_OnFlowLine' v-model=""formData.OnFlowLine"" v-bind:parameters=""parametersOnFlowLine"" v-bind:typekey=""typeKey"" subkey=""OnFlowLine"" class='script-edit zm-form-script-control '></flow-script-editor>
</el-form-item> 


<el-form-item class=""form-group""      label=""类扩展""  prop=""ScriptString"">
                    <class-script-editor id='id_ScriptString' v-bind:has-methods=""true"" v-bind:has-fields=""true"" v-bind:has-props=""true"" v-model=""formData.ScriptString"" v-bind:typekey=""typeKey"" subkey=""ScriptString"" class='script-edit zm-form-script-control '></class-script-editor>
</el-form-item> 
    <el-form-item class=""form-group""      label=""命名空间/包引入""  prop=""NamePackage"">
                    <name-package-editor id='id_NamePackage' v-model=""formData.NamePackage"" class='script-edit zm-form-script-control ' field=""fieldNamePackage""></name-package-editor>
</el-form-item>
");
if (Html.SupportNativeScript(ViewData)) {
WriteLiteral(@"
                    <el-form-item class=""form-group"" label=""原生代码"" prop=""NativeScript"">
                        <raw-code-editor id='id_NativeScript' v-model=""formData.NativeScript"" field=""fieldNativeScript""></raw-code-editor>
                    </el-form-item>
");
}
WriteLiteral(@"

</el-tab-pane>

</el-tabs>
    </el-form>
    
    </div>

 <el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-center"">

");
if (edtype!="detail") {
WriteLiteral(@"
                           <el-button  type=""primary"" class=""btn  do-save"" v-on:click=""doSave"">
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
    }
}
#pragma warning restore 1591
