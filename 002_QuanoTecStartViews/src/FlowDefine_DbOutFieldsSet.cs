/*
 * Renders an output-field settings page that runs inside a popup frame of a parent window and
 * edits data that parent owns. The Scripts section writes a shared common-fields partial and then
 * an inline script. That script builds a Vue instance whose data comes from the parent window's
 * _allTableValues, _allTables and _dbCommonData globals, so the parent must set them before this
 * page loads. The body renders an el-form bound to that data. On save, the parent calls
 * window.saveIsOk, which runs the field checks and hands formData back through frameReturnData.
 */
using System.Threading.Tasks;
using QuanoTec.Toolkit;
using QuanoTec.Sys.Model;
namespace QuanoTec.StartViews
{
    public class FlowDefine_DbOutFieldsSet : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
    ViewData["Title"] = "输出字段设置";
    ViewData["MenuKey"] = "CustomFonts";
    Layout = "../Shared/_Manage.cshtml";

    var cultureTag=ViewData["CultureTag"];

 DefineSection("Scripts", async () => {
WriteLiteral("\r\n    ");

// Written before the inline script, which calls DbCommonFieldsScriptManageVue and
// DbCommonFieldsScriptExtData, so anything this partial defines exists when the Vue setup runs.
PartialView(new QuanoTec.StartViews.FlowDefine_DbCommonFieldsScript());

// popupID, isCreate and rowIndex are written straight into the script as JavaScript values.
// isInIframe treats any popupID above zero as framed, so "3" gives true and 0 gives false.
WriteLiteral("\r\n    <script type=\"text/javascript\">\r\n\r\n        function DbCommonManageVue(vobj) {\r\n    " +
"        DbCommonFieldsScriptManageVue(vobj);\r\n            return ManageVue(vo" +
"bj);\r\n        }\r\n        var popupID=");

               Write(ViewData["popupID"]);

WriteLiteral(";\r\n        var isCreate=");

                Write(ViewData["isCreate"]);

WriteLiteral(";\r\n        var rowIndex=");

                Write(ViewData["rowIndex"]);

// formData holds the parent's _dbCommonData object itself, not a copy, so edits made in the form
// change the parent's object directly. isCreate becomes true only when the written value equals 1.
WriteLiteral(@";
        function isInIframe(){
            return (1*popupID)>0;
        }
        var sres={};
        var allTableValues = window.parent._allTableValues;
        var dbCommonData=window.parent._dbCommonData;
        var allTables = window.parent._allTables;
sres.myVue = DbCommonManageVue({
  data() {
                var datas = {
          popupID:popupID,
          rowIndex:rowIndex,
          isCreate:(isCreate==1),
                    allTableValues: allTableValues,
                    allTables: allTables,
          fieldCheckAll:false,
           fieldInRefresh :false,
                    hasSeniorFieldType: false,
          formData:dbCommonData
       };
                DbCommonFieldsScriptExtData(datas);
                return datas;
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
    ");
// isDbSelect and isDbEdit are fixed at true and false. onJoinTables returns a function that
// ignores its row and always gives every table.
WriteLiteral(@"computed: {
        isDbSelect: function() { 
            var that = this;
            return true;
        },
        isDbEdit: function() { 
            var that = this;
            return false;
        },
                onJoinTables: function () {
                    var that = this;
                    return function (row) {
                        return that.allTables;
                    };
                },
 },
    methods: {
                findColumnByName: function (table, colName) {
                    for (var col of table.Columns) {
                        var value = col[""8""];
                        if (value == colName) {
                            return col;
                        }
                    }
                    return null;
                },
                columnToOptions: function (table) {
                    var colums = [];
                    for (var col of table.Columns) {
                        var label = col[""8""];
                        if (col[""2""]) {
                            label = label + col[""2""];
                        ");
WriteLiteral(@"}
                        colums.push({
                            value: col[""8""],
                            label: label
                        });
                    }
                    return colums;
                },
        checkSave: function() {
            var that = this;
            if (!that.checkSaveFields()) {
                 return false;
            }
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
    .cur_select_fun{
        display:flex;
      ");
// Under a .device_mobi ancestor, the selection row stacks vertically.
WriteLiteral(@"  flex-direction:row;
    }
    .device_mobi  .cur_select_fun{
        flex-direction:column;
    }

    .cur_select_fun_right{
         display:flex;
        flex-direction:column;
    }

</style>
");
}
                                                                              );

// The common-fields partial inside this el-form binds to the same formData the script returns.
WriteLiteral("\r\n\r\n\r\n<div class=\"zm-form-wrapper\">     \r\n    <el-form ref=\"formData\" :model=\"formDa" +
"ta\"  label-width=\"120px\"  class=\"zm-form\">\r\n        ");

   PartialView(new QuanoTec.StartViews.FlowDefine_DbCommonFields());

WriteLiteral("\r\n    </el-form>\r\n    \r\n</div>\r\n    \r\n");

        }
    }
}
