#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/FreeController/dataProcessLst.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_FreeController_dataProcessLst : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<dynamic>
    {
        #pragma warning disable 1998
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
ViewData["Title"] = "数据处理列表";
ViewData["MenuKey"] = "CustomFonts";
Layout = "../Shared/_Manage.cshtml";
string zmImplicitCultureTag  = ViewData["CultureTag"] as string;

            DefineSection("Scripts", async() => {
WriteLiteral(@"

    <script type=""text/javascript"">
        var popupID=Number(");
       Write(Json.Serialize(ViewData["popupID"]));
WriteLiteral(@");
        function isInIframe(){
            return (1*popupID)>0;
        }

         var dataProcessLst = window.parent._dataProcessLst;

dataProcessLst.forEach(function(item) { 
    item.isDelete = false;
    item.isDeleteText = ""正常"";
});
        var sres={};
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          formData:{items:dataProcessLst}
       };
  },
mounted(){ 
    var that = this;
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
},
    methods: {
        doItemDelete: function(row, index) {
            var that = this;
            var item = that.formData.items[index];
            if (!window.parent.Root.checkCanDeleteDataProcess(item.funName)) { 
                item.isDelete = true;
                item.isDeleteText = ""已删除"";
            }
        },
        doItemCancelDelete: function(row, index) {
            var that = this;
            var item = that.formData.items[index];
              item.isDelete = false;
            item.isDeleteText = ""正常"";
        },
        checkSave: function() {
            //that.$message(""没有选中的图标！"");
            return true;
        },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                    data: that.formData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        },
        ctypeChanged: function() {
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
WriteLiteral(@"


<div class=""zm-form-wrapper"">
              
 <el-form ref=""formData"" :model=""formData""  label-width=""120px""  class=""zm-form"">
<el-form-item  class=""form-group""  label-width=""0""  prop=""items"">
      <el-table :data=""formData.items"" style=""width:100%"">
                  <el-table-column
        prop=""pathValue""
        label=""数据路径""
        width=""180"">
      </el-table-column>
      <el-table-column
        prop=""funName""
        label=""函数名""
        width=""180"">
      </el-table-column>
      <el-table-column
        prop=""ctrType""
        label=""组件名"">
      </el-table-column>
      <el-table-column
        prop=""isDeleteText""
        label=""状态"">
      </el-table-column>
                     <el-table-column label=""操作"">
                  <template v-slot=""scope"">
                     <el-button type=""text"" v-if=""!scope.row.isDelete""  v-on:click=""doItemDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" v-else  v-on:click=""doItemCancelDele");
WriteLiteral(@"te(scope.row,scope.$index)"">取消删除</el-button>
                  </template>
               </el-table-column>
            
            </el-table>

</el-form-item>


    </el-form>
    
    </div>
    
");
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
