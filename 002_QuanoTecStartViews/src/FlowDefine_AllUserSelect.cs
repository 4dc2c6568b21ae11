/*
 * Builds a pop-up page for picking users. The page shows a department tree beside a checkbox table
 * of users, and the result is handed back to the parent window. The C# side only writes fixed
 * markup into the Scripts section and the body, plus three view-data values turned into script
 * literals. All behaviour lives in the emitted Vue component. On mount it loads departments, users
 * and the department-user links in one request and checks the users the parent passed in.
 * window.saveIsOk lets the parent collect the checked rows, which are returned through
 * frameReturnData under popupID.
 */
using System;
using System.Globalization;
using System.Text.Encodings.Web;
using System.Threading.Tasks;
using QuanoTec.Toolkit;
namespace QuanoTec.StartViews
{
    /// <summary>
    /// Renders a user-selection dialog whose Vue component reads departments, users and links from
    /// the SysFlowDefine getFlowConfigAndData call and returns the checked users to the parent
    /// frame.
    /// </summary>
    public class FlowDefine_AllUserSelect:RazorViewBase<object> {
        /// <summary>
        /// Puts the title, menu key and layout into view data first, then registers the Scripts
        /// section, and only after that writes the body markup.
        /// </summary>
        public override async   Task ExecuteAsync(){
ViewData["Title"] = "人员选择";
ViewData["MenuKey"] = "CustomFonts";
Layout = @"../Shared/_Manage.cshtml"; 
    var cultureTag=ViewData["CultureTag"]; 
            // Holds the id sent as the request parameter in getSendData. If it is null, the script
            // gets an empty string literal.
            string appSno = ViewData["appSno"] as string;
 // Everything written inside this lambda forms the section named Scripts, kept apart from the body
 // markup written after it.
 DefineSection("Scripts", async () => { 
WriteLiteral("\r\n\r\n    <script type=\"text/javascript\">\r\n        var popupID=");
                                                       // Emits popupID as a bare JavaScript number when it
                                                       // parses as one, so isInIframe can do arithmetic
                                                       // with it. Any other value becomes a quoted, escaped
                                                       // string.
                                                       WriteLiteral(ToScriptNumber(ViewData["popupID"]));

WriteLiteral(";\r\n        var isCreate=");
                                                      // isCreate is later compared with ==1 loosely, so a
                                                      // numeric 1 and a quoted "1" from ToScriptNumber
                                                      // both give true.
                                                      WriteLiteral(ToScriptNumber(ViewData["isCreate"]));

WriteLiteral(";\r\n        var appSno='");
                                          // JavaScriptEncoder escapes quotes, backslashes and
                                          // HTML-sensitive characters, so the value cannot end the
                                          // single-quoted literal or the script block.
                                          WriteLiteral(JavaScriptEncoder.Default.Encode(appSno ?? ""));

// isInIframe multiplies popupID by 1 so a numeric string also works, and a positive value means
// the page runs as a pop-up. allSelectUserData is read from the parent window to preselect users.
// getRowKeys keys rows by value, which lets the table keep checks by key while rows are hidden and
// shown again.
WriteLiteral("';\r\n        function isInIframe(){\r\n            return (1*popupID)>0;\r\n        }\r\n        var sres={};\r\n        var allSelectUserData = window.parent.allSelectUserData;\r\n     \r\nsres.myVue = ManageVue({\r\n  data() {\r\n       return {\r\n          popupID:popupID,\r\n          appSno:appSno,\r\n          isCreate:(isCreate==1),\r\n          curSelectData:{},\r\n          allSelectUserData:allSelectUserData,\r\n                    isUsersAll: true,\r\n                    filterUserIdList: [],\r\n                \r\n                    // 获取row的key值\r\n                    getRowKeys(row) {\r\n                        return row.value;\r\n                    },\r\n                    // 用户表格数据\r\n                    userList: [],\r\n                    selectedData: [],\r\n                    departmentUserList: [],\r\n                    departmentList: [],\r\n                    userId: null,\r\n                    deptOptions: [],\r\n                    defaultProps: {\r\n                        children: \"children\",\r\n                        label: \"label\"\r\n                    }\r\n       };\r\n  },");

// The frame is hidden and frameReady is sent before the data request, so the parent hears from the
// pop-up even if loading fails. Departments become a tree whose roots are the entries with
// parentValue 0. Department filtering hides rows with display:none and keeps them in userList, so
// checks on hidden rows survive; under a department filter 全选 checks its rows only. Preselection uses
// toggleRowSelection, which flips state, so a row listed twice in allSelectUserData ends up
// unchecked.
WriteLiteral("\r\nmounted(){ \r\n    var that = this;\r\n            //that.initConditions();\r\n            if(isInIframe())\r\n            {\r\n                //隐藏框架的上 左 下\r\n                that.hideFrameDiv();\r\n                window.parent.frameReady(popupID, window);\r\n            }\r\n                that.getSendData(that.appSno);\r\n},\r\n computed: {\r\n        curSelectDataParams() {\r\n            var that = this;\r\n         if (that.curSelectData.params && that.curSelectData.params.length > 0) { \r\n             var list = [];\r\n             for (var p of that.curSelectData.params) { \r\n                 list.push(p.name+\"  \"+p.note+\" \"+p.paramType);\r\n\r\n             }\r\n             return list.join();\r\n         }\r\n         return \"\";\r\n        }\r\n },\r\n    methods: {\r\n                uncheckAllUser: function () {\r\n                    var that = this;\r\n                    this.$refs.userTable.clearSelection();\r\n                },\r\n                checkAllUser: function () {\r\n                    var that = this;\r\n                    if (that.isUsersAll) {\r\n                    this.$refs." +
"userTable.toggleAllSelection();\r\n                    } else {\r\n                        that.userList.forEach(row => {\r\n                            if (that.filterUserIdList.indexOf(row.value) >= 0) {\r\n                                that.$refs.userTable.toggleRowSelection(row, true);\r\n                            }\r\n                        });\r\n                    }\r\n                    \r\n                },\r\n                selectAllDept: function () {\r\n                    var that = this;\r\n                    that.isUsersAll=true;\r\n                        that.filterUserIdList=[];\r\n                },\r\n                rowStyle({ row, rowIndex }) {\r\n                    var that = this;\r\n                    if (!that.isUsersAll){\r\n                        if (that.filterUserIdList.indexOf(row.value)<0){\r\n                            return {\r\n                                \"display\": \"none\",\r\n                                \"background\": \"skyblue\",\r\n                                \"color\": \"green\"\r\n                            }\r\n                        }\r\n                    }\r\n                    return {\r\n                    };\r\n                },\r\n                getSendData: function (billId) {\r\n                    var that = this;\r\n                    zmutil.getJson(\"SysFlowDefine\", \"getFlowConfigAndData\", { id: billId }, function (obj) " +
"{\r\n                        console.log(obj);\r\n                        var departmentList = obj.departmentList;\r\n                        var departmentUserList = obj.departmentUserList;\r\n                        var userList = obj.userList;\r\n                        var roleList = obj.roleList;\r\n                        var setting = obj.setting;\r\n                        console.log(userList);\r\n                        console.log(roleList);\r\n                        console.log(departmentList);\r\n                        console.log(departmentUserList);\r\n                        console.log(setting);\r\n\r\n                        var treelist=[];\r\n                        zmutil.treeBuildFromList(departmentList, treelist,\r\n                            \"parentValue\", 0, \"value\", function(item){\r\n                                item.label = item.content;\r\n                            });\r\n\r\n                        that.userList = userList;\r\n                        that.deptOptions = treelist;\r\n                        that.de" +
"partmentUserList = departmentUserList;\r\n                        that.departmentList = departmentList;\r\n                        if (that.allSelectUserData && that.allSelectUserData.length>0){\r\n                            that.allSelectUserData.forEach(row => {\r\n                                that.$refs.userTable.toggleRowSelection(row);\r\n                            });\r\n                        }\r\n\r\n                    });\r\n                },\r\n        checkSave: function() {\r\n            var that = this;\r\n                    if (!that.selectedData || that.selectedData.length == 0) {\r\n                        that.$message(\"至少选择一条数据！\");\r\n                return false;\r\n            }\r\n            return true;\r\n        },\r\n                // 节点单击事件\r\n                handleNodeClick(data) {\r\n                    var that = this;\r\n                    var depid=data.value;\r\n                 //   isUsersAll: true,\r\n                     var   filterUserIdList= [];\r\n                    for (var item of that.departmentUserList){\r\n                        if (item.departId == depid){\r\n\r\n                            filte");

// handleNodeClick keeps only links whose departId loosely equals the clicked node's value. Users
// who are only in sub-departments are therefore not shown. deptFormatter walks every link of the
// row's user and joins the names of the departments it finds with commas, so a user in departments
// A and B shows "A,B". A link whose departId matches no department adds nothing. saveIsOkInner
// returns false after checkSave shows its message. Otherwise it sends {result:"ok", data} with the
// checked rows to the parent. window.saveIsOk exposes this for the parent to call. The style block
// switches to side-by-side columns only under .device_pc.
WriteLiteral("rUserIdList.push(item.userId);\r\n\r\n                        }\r\n                    }\r\n                    console.log(filterUserIdList);\r\n                    that.filterUserIdList = filterUserIdList;\r\n                    that.isUsersAll = false;\r\n                },\r\n                deptFormatter(row) {\r\n                    var that = this;\r\n                    var names = [];\r\n                    for (var item of that.departmentUserList){\r\n                        var dept = that.departmentList.find(d => d.value == item.departId);\r\n                        if (item.userId == row.value && dept){\r\n                            names.push(dept.content);\r\n                        }\r\n                    }\r\n                    return names.join(\",\");\r\n                },\r\n                // 用户多选框选中数据\r\n                handleSelectionChangeUser(selection) {\r\n                    console.log(selection);\r\n                    this.selectedData = selection;\r\n\r\n                },\r\n        saveIsOkInner: function() {\r\n            var that = this;\r\n            if (that.checkSave()) {\r\n                var citem = {\r\n                    result: \"ok\",\r\n                            data: that.selectedData,\r\n                };\r\n                window.parent.frameReturnData(popupID, citem);\r\n                return true;\r\n            }\r\n            return false;\r\n        }\r\n    }\r\n});\r\n\r\n\r\n  window.saveIsOk = function () {\r\n      return sres.myVue.saveIsOkInner();\r\n       };\r\n</script>\r\n<style type=\"text/css\">\r\n        .fl-layout {\r\n " +
"           display:flex;\r\n            flex-direction:column;\r\n            flex-wrap:nowrap;\r\n    }\r\n\r\n        .device_pc .fl-layout {\r\n            flex-direction: row;\r\n        }\r\n\r\n        .fl-layout-left {\r\n            width:100%;\r\n        }\r\n\r\n        .device_pc .fl-layout-left {\r\n            width: 30%;\r\n        }\r\n\r\n        .fl-layout-right {\r\n            width: 100%;\r\n        }\r\n\r\n        .device_pc .fl-layout-right {\r\n            margin-left:2%;\r\n            width: 66%;\r\n        }\r\n</style>\r\n");
 }); 
// The 所有 button calls selectAllDept, which clears the department filter so every row is visible
// again. The tree fires handleNodeClick, which narrows the visible rows.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper fl-layout\">\r\n\r\n    <div class=\" fl-layout-left\">\r\n            <el-card class=\"box-card box-card-dept\">\r\n                <div slot=\"header\" class=\"clearfix\">\r\n                    <span>部门</span>\r\n                <el-button v-on:click=\"selectAllDept\" style=\"float: right; padding: 3px 0\" type=\"text\">所有</el-button>\r\n                </div>\r\n                <div class=\"box-card-content\">\r\n                    <el-tree ref=\"usertree\" :data=\"deptOptions\" default-expand-all node-key=\"id\"\r\n                             :expand-on-click-node=\"false\" empty-text=\"加载中，请稍后\" :props=\"defaultProps\"\r\n                             v-on:node-click=\"handleNodeClick\"></el-tree>\r\n                </div>\r\n            </el-card>\r\n        </div>\r\n    <div class=\" fl-layout-right\">\r\n            <el-card class=\"box-card box-card-dept\">\r\n                <div slot=\"header\" class=\"clearfix\">\r\n                    <span>人员</span>\r\n                <el-button v-on:click=\"uncheckAllUser\" style=\"float: right; padding");

// 全不选 calls clearSelection, which also unchecks rows hidden by the department filter.
// reserve-selection together with row-key keeps checks on rows while they are hidden.
WriteLiteral(": 3px 0\" type=\"text\">全不选</el-button>\r\n                <el-button v-on:click=\"checkAllUser\" style=\"float: right;margin-right:10px; padding: 3px 0\" type=\"text\">全选</el-button>\r\n                </div>\r\n                <div class=\"box-card-content\">\r\n                <el-table :data=\"userList\" :row-style=\"rowStyle\" v-on:selection-change=\"handleSelectionChangeUser\"\r\n                          :row-key=\"getRowKeys\"  ref=\"userTable\" style=\"width: 100%\">\r\n                    <el-table-column type=\"selection\" :reserve-selection=\"true\" width=\"50\" ></el-table-column>\r\n                    <el-table-column label=\"用户昵称\"  prop=\"content\" width=\"150\" ></el-table-column>\r\n                    <el-table-column label=\"部门\"  :formatter=\"deptFormatter\" width=\"150\"  ></el-table-column>\r\n                </el-table>\r\n                </div>\r\n            </el-card>\r\n        </div>\r\n   \r\n</div>\r\n    \r\n");
        }

        /// <summary>
        /// Turns a view-data value into a JavaScript literal: numbers stay bare and everything else
        /// becomes a quoted, escaped string.
        /// </summary>
        private static string ToScriptNumber(object value)
        {
            // Invariant culture makes a double 2.5 come out as "2.5" and not "2,5" under a
            // comma-decimal culture.
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            // NumberStyles.Float allows a sign, a decimal point, an exponent and surrounding
            // blanks, but not group separators. So " 12 " gives 12, "1e2" gives 100, and "1,000"
            // fails and is quoted instead.
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out decimal number))
            {
                // Writing the parsed decimal back out gives a canonical number with no blanks. The
                // decimal keeps its scale, so "2.50" is written as 2.50.
                return number.ToString(CultureInfo.InvariantCulture);
            }
            // Non-numeric text is escaped and wrapped in double quotes, so "abc" becomes "abc" in
            // the script.
            return text == null ? "null" : "\"" + JavaScriptEncoder.Default.Encode(text) + "\"";
        }
    }
}
