/*
 * Shows the first step of batch table creation: a form where the user picks a database, a role
 * terminal (AppNO) and a business category, pre-filled from defaults held in ViewData. Pressing
 * Next validates the Vue form and, if it passes, moves the browser to TableBatchAddTables.aspx
 * with the three chosen values in the query string. Cancel returns to the table list, and nothing
 * is saved on this page.
 */
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.StartViews
{
    public class Database_TableBatchAdd : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "批量创建表";
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            var DefaultAppNo = ViewData["DefaultAppNo"] as string;
            // A missing or empty default app or category becomes an empty string before it is
            // written into a JavaScript string literal below; DefaultDbNo is written as read.
            if (string.IsNullOrEmpty(DefaultAppNo))
            {
                DefaultAppNo = "";
            }
            var DefaultCategoryNo = ViewData["DefaultCategoryNo"] as string;
            if (string.IsNullOrEmpty(DefaultCategoryNo))
            {
                DefaultCategoryNo = "";
            }
            var DefaultDbNo = ViewData["DefaultDbNo"] as string;
            WriteLiteral("\r\n");

            DefineSection("Scripts", async () =>
            {
                // formRules make Name required, check it with zmutil.keyStrValidator and cap it at
                // 50 characters; they cap Alias and PyName at 25 and Remark at 250. The localized
                // field name is spliced into each message.
                WriteLiteral("""




        <style type="text/css">


    </style>
    <script type="text/javascript">

ManageVue({
  data() {
    return {
         preId:"id_",
         formData:{},

formRules:{
                    Name:[{ required: true, trigger: 'blur', message:'
""");
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(" 不能为空' },\r\n{ trigger: 'blur', validator:zmutil.keyStrValidator},\r\n{ trigger: 'blur', max:50, message:'");
                Write(Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(" 长度不能大于50' }],\r\n                    Alias:[{ trigger: 'blur', max:25, message:'");
                Write(Lang.GetString(CultureTag, "_Alias"));
                WriteLiteral(" 长度不能大于25' }],\r\n                    PyName:[{ trigger: 'blur', max:25, message:'物理名称 长度不能大于25' }],\r\n                    Remark:[{ trigger: 'blur', max:250, message:'");
                Write(Lang.GetString(CultureTag, "_Remark"));
                // The defaults are written straight between double quotes in the script, so
                // formData starts with the preselected app, category and database when the
                // component mounts.
                WriteLiteral("""
 长度不能大于250' }]},

         typeKey:"SysSetTable"



    }

  },


                        mounted(){
                        
        var that=this;
            
                that.formData={
                    Acv: true,
                    Alias: "",
                    AppNO: "
""");
                Write(DefaultAppNo);
                WriteLiteral("\",\r\n                    Category: \"");
                Write(DefaultCategoryNo);
                WriteLiteral("\",\r\n                    DbSNO: \"");
                Write(DefaultDbNo);
                // doSave passes on only DbSNO, AppNO and Category in the query string; the other
                // formData fields set in mounted stay behind. When validation fails,
                // zmutil.validatorShowError receives the failed rules.
                WriteLiteral("""
",
                    EntityType: "Table",
                    Name: "",
                    PyName: "",
                    RNO: 0,
                    Remark: "",
                };
                that.setCtrStatus();
            



            

                        }
                        ,
                



        methods: {
    

             doCancel:function(){
                var that=this;

                        
            
            location.href="Table.aspx";
        }
,
         doSave:function(){
           var that=this;
          this.$refs.formData.validate(function(valid,errorRules){
             if (valid) {
                  location.href="TableBatchAddTables.aspx?DbSNO="+that.formData.DbSNO+"&AppNO="+that.formData.AppNO+"&Category="+that.formData.Category;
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

  }
});

    </script>

""");
            });
            WriteLiteral("""
<el-row>
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-right">

                           <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                               下一步
                            </el-button>

                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

                   </el-button-group>
  </el-col>
</el-row>

            <div class="zm-form-wrapper">             
    <el-form ref="formData" :model="formData" :rules="formRules"  label-width="120px"  class="zm-form">

<el-form-item class="form-group"      label="
""");
            Write(Lang.GetString(CultureTag, "_Database"));
            WriteLiteral("\"  prop=\"DbSNO\">\r\n");
            // Each select binds to its formData property through the path string it is given. The
            // database options come from a string[,] in PlAllDatabases, while the app and category
            // selects that follow take a single string from ViewData.
            Write(Html.ElSelect("id_DbSNO", (string[,])ViewData["PlAllDatabases"], "formData.DbSNO", null, null, false, ""));
            WriteLiteral("""
                    
</el-form-item> 
<el-form-item class="form-group"      label="角色终端"  prop="AppNO">


""");
            Write(Html.ElSelect("id_AppNO", (string)ViewData["SysSettingKeyValueStr"], "formData.AppNO", null, null, ""));
            WriteLiteral("""

                    
</el-form-item> 
<el-form-item class="form-group"      label="业务类别"  prop="Category">


""");
            Write(Html.ElSelect("id_Category", (string)ViewData["CategoryStringList"], "formData.Category", null, null, ""));
            WriteLiteral("""
                    
</el-form-item> 
    </el-form>
    
    </div>

 <el-row>
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-center">
                           <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                               下一步
                            </el-button>
                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>

""");
        }
    }
}
