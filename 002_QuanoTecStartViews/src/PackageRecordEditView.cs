#pragma warning disable 1591
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// An edit page for a package record, written as the PointApp edit page beside it, with the
    /// fields the record kinds share: alias, name, package and remark. It loads the record through
    /// zmutil.fillData and saves it with zmutil.doSave under the page's typeKey.
    /// </summary>
    public abstract class PackageRecordEditView : RazorViewBase<object>
    {
        private readonly string title;
        private readonly string menuKey;
        private readonly string typeKey;

        /// <param name="title">the page title after the edit-type word</param>
        /// <param name="menuKey">the menu key, also the name of the list page doCancel returns to</param>
        /// <param name="typeKey">the record kind zmutil.fillData and zmutil.doSave work on</param>
        protected PackageRecordEditView(string title, string menuKey, string typeKey)
        {
            this.title = title;
            this.menuKey = menuKey;
            this.typeKey = typeKey;
        }

        public override async Task ExecuteAsync()
        {
            string edtype = ViewData["edtype"] as string;
            string id = ViewData["id"] as string;
            ViewData["Title"] = Html.MakeTitleByEditType(edtype, title);
            ViewData["MenuKey"] = menuKey;
            Layout = "../Shared/_Manage.cshtml";
            string CultureTag = ViewData["CultureTag"] as string;
            DefineSection("Scripts", async () => {
                PartialView(new Shared_PackageCommonScript());
                WriteLiteral("\r\n    <script type=\"text/javascript\">\r\nManageVue({\r\n  data() {\r\n    return {\r\n         edtype:\"");
                Write(string.IsNullOrEmpty(edtype) ? "add" : edtype);
                WriteLiteral("\",\r\n         billId:\"");
                Write(string.IsNullOrEmpty(id) ? "" : id);
                WriteLiteral("\",\r\n         formData:{},\r\n         formRules:{\r\n             Name:[{ required: true, trigger: 'blur', message:'");
                Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Name"));
                WriteLiteral(@" 不能为空' },
{ trigger: 'blur', validator:zmutil.keyStrValidator}]},
         typeKey:""");
                WriteLiteral(typeKey);
                WriteLiteral(@"""
    }
  },
  mounted(){
      var that=this;
      if(that.edtype!=""add""){
          that.fillData(that.billId);
      }
      else{
          that.formData = that.setPackageCommon({ ""Name"": """", ""Alias"": """", ""Remark"": """" });
      }
  },
  methods: {
      onAliasBlur: function (e) {
          var that = this;
          if (that.formData.Alias && (!that.formData.Name)) {
              zmutil.textToCode(that.formData.Alias, {}, function (retObj) {
                  that.formData.Name = zmutil.firstLower(retObj.Name);
              });
          }
      },
      doCancel:function(){
          location.href=""");
                WriteLiteral(menuKey);
                WriteLiteral(@".aspx"";
      },
      doSave:function(){
          var that=this;
          this.$refs.formData.validate(function(valid,errorRules){
              if (valid) {
                  var data=that.formData;
                  data[""SNO""]=that.billId;
                  zmutil.doSave(that.typeKey,that.edtype,data, function () {
                      if(that.edtype!=""add""){
                          location.reload();
                      }
                      else{
                          that.doCancel();
                      }
                  });
              }else {
                  zmutil.validatorShowError(that,errorRules);
                  return false
              }
          });
      },
      fillData:function(billId) {
          var that=this;
          zmutil.fillData(that.typeKey,billId, function (obj) {
              that.formData=obj;
          });
      }
  }
});
    </script>
");
            });
            WriteLiteral(@"<el-row>
  <el-col :span=""24"">
      <el-button-group class=""zm-button-list zm-button-list-right"">
");
            if (edtype != "detail")
            {
                WriteLiteral(@"          <el-button type=""primary"" class=""btn do-save"" v-on:click=""doSave"">保存</el-button>
");
            }
            WriteLiteral(@"          <el-button class=""btn do-cancel"" v-on:click=""doCancel"">取消</el-button>
      </el-button-group>
  </el-col>
</el-row>
<div class=""zm-form-wrapper"">
    <el-form ref=""formData"" :model=""formData"" :rules=""formRules"" label-width=""120px"" class=""zm-form"">
        <el-form-item class=""form-group"" prop=""Alias"">
            <el-input v-model=""formData.Alias"" id=""id_Alias"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""中文标题/中文名称"" v-on:blur=""onAliasBlur"" />
        </el-form-item>
        <el-form-item class=""form-group"" prop=""Name"">
            <el-input v-model=""formData.Name"" id=""id_Name"" type=""text"" class=""zm-form-input-control zm-form-input-control-width"" placeholder=""英文名称/代码名称"" />
        </el-form-item>
        ");
            PartialView(new Shared_PackageCommon());
            WriteLiteral(@"
        <el-form-item class=""form-group"" label=""");
            Write(QuanoTec.Sys.Resources.Lang.GetString(CultureTag, "_Remark"));
            WriteLiteral(@""" prop=""Remark"">
            <el-input v-model=""formData.Remark"" id=""id_Remark"" type=""textarea"" class=""zm-form-input-control"" />
        </el-form-item>
    </el-form>
</div>
");
        }
    }
}
#pragma warning restore 1591
