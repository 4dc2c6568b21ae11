/*
 * Renders a department picker meant to run inside a popup frame, under the _Manage layout with its
 * script in the Scripts section. popupID, isCreate and appSno from ViewData are written into
 * JavaScript variables. A ManageVue instance then loads the data with zmutil.getJson, turns the
 * flat department list into a tree and shows it in an el-tree with checkboxes. Departments already
 * chosen come from window.parent.allSelectDeptData and are pre-checked by value when the data
 * arrives. When the parent calls window.saveIsOk, the checked nodes are sent back through
 * window.parent.frameReturnData with the popup id.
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
    public class FlowDefine_AllDepartmentSelect : RazorViewBase<dynamic>
    {
        /// <summary>
        /// Sets the page metadata first, then registers the Scripts section as a callback, then
        /// writes the body markup.
        /// </summary>
        public override async Task ExecuteAsync()
        {

            
            #line 6 "Pages/FlowDefine/AllDepartmentSelect.cshtml"
  
	ViewData["Title"]="部门选择";
	ViewData["MenuKey"] = "CustomFonts";
	// The _Manage layout wraps this body, and the Scripts section defined below is defined for it.
	Layout = "../Shared/_Manage.cshtml";
	var cultTag = ViewData["CultureTag"];
	// The as cast yields null when appSno is missing or is not a string.
	var appSno = ViewData["appSno"] as string;
	
            
            #line default
            #line hidden

    // Everything up to the matching return is the section body: one script block and one style
    // block.
    DefineSection("Scripts", async () => {

WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");



            
            #line 16 "Pages/FlowDefine/AllDepartmentSelect.cshtml"
     // popupID and isCreate are written without quotes, so they land in the script as bare values.
     // isInIframe checks 1*popupID > 0: a popupID of 3 gives 3, so the page counts as framed,
     // while 0 leaves it standalone. isCreate becomes true only when it equals 1.
     Write(ViewData["popupID"]);

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var isCreate=");



            
            #line 17 "Pages/FlowDefine/AllDepartmentSelect.cshtml"
     Write(ViewData["isCreate"]);

            
            #line default
            #line hidden
WriteLiteral(";\r\n        var appSno=\'");



            
            #line 18 "Pages/FlowDefine/AllDepartmentSelect.cshtml"
     // appSno is placed inside single quotes and is later passed to getSendData as the id to load.
     Write(appSno);

            
            #line default
            #line hidden
// mounted hides the frame parts and calls frameReady only when framed, then always requests the
// data. allSelectDeptData is read from the parent window when this script runs; if it is
// undefined, nothing is pre-checked.
WriteLiteral(@"';
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var allSelectDeptData = window.parent.allSelectDeptData;

      
sres.myVue = ManageVue({
  data() {
       return {
          popupID:popupID,
          appSno:appSno,
          isCreate:(isCreate==1),
          curSelectData:{},
          allSelectDeptData:allSelectDeptData,
                    selectedData: [],
                    departmentUserList: [],
                    deptOptions: [],
                    defaultProps: {
                        children: ""children"",
                        label: ""label""
                    }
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
WriteLiteral(@"  that.getSendData(that.appSno);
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

                selectAllDept: function () {
                    var that = this;

                    console.log(this.$refs.depttree.getCheckedNodes());
                    console.log(this.$refs.depttree.getCheckedKeys());

                    //this.$refs.tree.setCheckedNodes([{
                    //    id: 5,
                    //    label: '二级 2-1'
                    //}, {
                    //    id: 9,
                    //    label: '三级 1-1-1'
                    //}]);

                    //this.$refs.tree.setCheckedKeys([3]);

                },
                getSendData: functio");
// treeBuildFromList nests departmentList by parentValue, starting from 0 and keyed by value, and
// copies each item's content into label so the tree can display it.
WriteLiteral(@"n (billId) {
                    var that = this;
                    zmutil.getJson(""SysFlowDefine"", ""getFlowConfigAndData"", { id: billId }, function (obj) {
                        console.log(obj);
                        var departmentList = obj.departmentList;
                        var departmentUserList = obj.departmentUserList;
                        var userList = obj.userList;
                        var roleList = obj.roleList;
                        var setting = obj.setting;
                        console.log(userList);
                        console.log(roleList);
                        console.log(departmentList);
                        console.log(departmentUserList);
                        console.log(setting);

                        var treelist=[];
                        zmutil.treeBuildFromList(departmentList, treelist,
                            ""parentValue"", 0, ""value"", function(item){
                                item.label = item.content;
                            });

                        that.userList = userList;
                        that.deptOptions = treelist;
                        that.departmentUserList = departmentUserList;

                        if (that.allSelectDeptData && that.allSelectDeptDa");
// Pre-checking collects each selected row's value and calls setCheckedKeys, which matches the
// tree's node-key of value. This runs after deptOptions is assigned in the same callback.
WriteLiteral(@"ta.length > 0) {
                            var keylist=[];
                            that.allSelectDeptData.forEach(row => {
                                keylist.push(row.value);
                            });
                            that.$refs.depttree.setCheckedKeys(keylist);
                        }
                    });
                },
        checkSave: function() {
            var that = this;
            return true;
        },
                handleCheckChange(data, checked, indeterminate) {
                    console.log(data, checked, indeterminate);
                },
                // 节点单击事件
                handleCheckChange2(data) {
                    var that = this;
                    var depid=data.value;
                     var   filterUserIdList= [];
                    for (var item of that.departmentUserList){
                        if (item.departId == depid){

                            filterUserIdList.push(item.userId);

                        }
                    }
                    console.log(filterUserIdList);
                    that.filterUserIdList = filterUserIdList;
                    that.isUsersAll");
// checkSave always returns true, so saveIsOkInner sends the checked nodes back even when none are
// checked.
WriteLiteral(@" = false;
                },
                // 用户多选框选中数据
                handleSelectionChangeUser(selection) {
                    console.log(selection);
                    this.selectedData = selection;

                },
        saveIsOkInner: function() {
            var that = this;
            if (that.checkSave()) {

                        var selectList = that.$refs.depttree.getCheckedNodes();
                        console.log(selectList);
                var citem = {
                    result: ""ok"",
                    data: selectList,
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
// The tree binds deptOptions with node-key value and default-expand-all, and its check-change
// events go to handleCheckChange.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper \">\r\n            <el-card class=\"box-card box-card-" +
"dept\">\r\n                <div slot=\"header\" class=\"clearfix\">\r\n                  " +
"  <span>部门</span>\r\n                <el-button v-on:click=\"selectAllDept\" style=\"f" +
"loat: right; padding: 3px 0\" type=\"text\">所有</el-button>\r\n                </div>" +
"\r\n                <div class=\"box-card-content\">\r\n            <el-tree ref=\"dep" +
"ttree\" :data=\"deptOptions\" default-expand-all node-key=\"value\"\r\n                 " +
"            :expand-on-click-node=\"false\" empty-text=\"加载中，请稍后\" :props=\"defaultProps\"\r" +
"\n                     show-checkbox\r\n                     v-on:check-change=\"ha" +
"ndleCheckChange\"></el-tree>\r\n                </div>\r\n            </el-card>\r\n</" +
"div>\r\n    \r\n");
        }
    }
}
#pragma warning restore 1591
