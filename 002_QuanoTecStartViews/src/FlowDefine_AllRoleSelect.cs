/*
 * Renders a role picker for a popup frame, under the _Manage layout with its script in the Scripts
 * section. After mounting, it requests data with zmutil.getJson using appSno as the id and fills
 * an el-table with roleList. It then toggles the selection of each row listed in
 * window.parent.allSelectRoleData. The table reports its selection through
 * handleSelectionChangeRole into selectedData. window.saveIsOk returns that list to the parent
 * through frameReturnData, but only when at least one role is selected.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    #line hidden
    using System.Threading.Tasks;
    using System.Runtime.CompilerServices;
    using System.Web;
    using QuanoTec.Toolkit;
    
    #line default
    #line hidden
    public class FlowDefine_AllRoleSelect : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets page metadata, registers the Scripts section as a callback, then writes the table
        /// markup.
        /// </summary>
        public override async Task ExecuteAsync()
        {

            
            #line 6 "Pages/FlowDefine/AllRoleSelect.cshtml"
  
	ViewData["Title"]="角色选择";
	ViewData["MenuKey"] = "CustomFonts";
	Layout = "../Shared/_Manage.cshtml";
	var cultTag = ViewData["CultureTag"];
	// The as cast yields null when appSno is missing or is not a string.
	var appSno = ViewData["appSno"] as string;
	
            
            #line default
            #line hidden

    // The section body runs up to the return below and emits one script block and one style block.
    DefineSection("Scripts", async () => {

WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");



            
            #line 16 "Pages/FlowDefine/AllRoleSelect.cshtml"
     // popupID and isCreate are written unquoted. isInIframe treats any popupID whose 1*popupID is
     // above 0 as framed, and isCreate becomes true only when it equals 1.
     Write(ViewData["popupID"]);

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var isCreate=");



            
            #line 17 "Pages/FlowDefine/AllRoleSelect.cshtml"
     Write(ViewData["isCreate"]);

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var appSno=\'");



            
            #line 18 "Pages/FlowDefine/AllRoleSelect.cshtml"
     // appSno is placed inside single quotes in the script and later passed to getSendData as the
     // id.
     Write(appSno);

            
            #line default
            #line hidden
// getRowKeys sits in data rather than methods and is bound to the table's row-key, keying each row
// by its value field. allSelectRoleData is read from the parent window when this script runs.
WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var allSelectRoleData = window.parent.allSelectRoleData;
      
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          appSno:appSno,
          isCreate:(isCreate==1),
          curSelectData:{},
          allSelectRoleData:allSelectRoleData,
   
                    // 获取row的key值
                    getRowKeys(row) {
                        return row.value;
                    },
                    // 用户表格数据
                    roleList: [],
                    selectedData: [],
       };
  },
mounted(){ 
    var that = this;
            //that.initConditions();
            if(isInIframe())
            {
                //隐藏框架的上 左 下
                that.hideFrameDiv();
                window.parent.frameReady(popupID, window);
            }
        ");
// uncheckAllRole clears the selection through the table ref. checkAllRole calls
// toggleAllSelection, which flips between all and none rather than always selecting all. mounted
// always calls getSendData, after the frame handling.
WriteLiteral(@"        that.getSendData(that.appSno);
},
 computed: {
        curSelectDataParams() {
            var that = this;
         if (that.curSelectData.params && that.curSelectData.params.length > 0) { 
             var list = [];
             for (var p of that.curSelectData.params) { 
                 list.push(p.name+""  ""+p.note+"" ""+p.paramType);

             }
             return list.join();
         }
         return """";
        }
 },
    methods: {
                uncheckAllRole: function () {
                    var that = this;
                    this.$refs.roleTable.clearSelection();
                },
                checkAllRole: function () {
                    var that = this;
                    this.$refs.roleTable.toggleAllSelection();
                    
                },
                getSendData: function (billId) {
                    var that = this;
                    zmutil.getJson(""SysFlowDefine"", ""getFlowConfigAndData"", { id: billId }, function (obj) {
                        console.log(obj);
   ");
// roleList is assigned before the parent's rows are toggled, in the same callback.
// toggleRowSelection is called once per entry from allSelectRoleData with the parent's own
// objects, flipping each one's selected state.
WriteLiteral(@"                     var departmentList = obj.departmentList;
                        var departmentUserList = obj.departmentUserList;
                        var userList = obj.userList;
                        var roleList = obj.roleList;
                        var setting = obj.setting;
                        console.log(userList);
                        console.log(roleList);
                        console.log(departmentList);
                        console.log(departmentUserList);
                        console.log(setting);
                        that.roleList = roleList;
                        if (that.allSelectRoleData && that.allSelectRoleData.length > 0) {
                            that.allSelectRoleData.forEach(row => {
                                that.$refs.roleTable.toggleRowSelection(row);
                            });
                        }
         
                    });
                },
                checkSave: function () {
                    var that = this;
                    if (!that.selectedData || that.selectedData.length == 0) {
                        that.$message(""至少选择一条数据！"");
          ");
// checkSave shows a message and refuses the save when selectedData is missing or empty.
// selectedData is replaced with the table's full selection on every change, so it always mirrors
// the checkboxes.
WriteLiteral(@"              return false;
                    }
                    return true;
                },
                // 用户多选框选中数据
                handleSelectionChangeRole(selection) {
                    console.log(selection);
                    this.selectedData = selection;

                },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {
                var citem = {
                    result: ""ok"",
                            data: that.selectedData,
                };
                window.parent.frameReturnData(popupID, citem);
                return true;
            }
            return false;
        }
    }
});


  window.saveIsOk = function () {
      return sres.myVue.saveIsOkInner();
       };
</script>
<style type=""text/css"">
        .fl-layout {
            display:flex;
            flex-direction:column;
            flex-wrap:nowrap;
    }
</style>
");



        return;
    }
    );
// Both header buttons float right, so the first one written, which clears the selection, ends up
// rightmost. The table has a selection column with reserve-selection and a name column showing
// each role's content field.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">\r\n\r\n            <el-card class=\"box-card box-" +
"card-dept\">\r\n                <div slot=\"header\" class=\"clearfix\">\r\n               " +
"     <span>角色</span>\r\n                <el-button v-on:click=\"uncheckAllRole\" sty" +
"le=\"float: right; padding: 3px 0\" type=\"text\">全不选</el-button>\r\n                <el" +
"-button v-on:click=\"checkAllRole\" style=\"float: right;margin-right:10px; padding:" +
" 3px 0\" type=\"text\">全选</el-button>\r\n                </div>\r\n                <" +
"div class=\"box-card-content\">\r\n                <el-table :data=\"roleList\" v-on:s" +
"election-change=\"handleSelectionChangeRole\"\r\n                          :row-key=\"g" +
"etRowKeys\"  ref=\"roleTable\" style=\"width: 100%\">\r\n                    <el-table-c" +
"olumn type=\"selection\" :reserve-selection=\"true\" width=\"50\" ></el-table-column>" +
"\r\n                    <el-table-column label=\"名称\"  prop=\"content\" width=\"150\" ></el" +
"-table-column>\r\n                </el-table>\r\n                </div>\r\n          " +
"  </el-card>\r\n\r\n</div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
