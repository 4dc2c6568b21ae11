/*
 * Renders the management list of table definitions. It sets the title, the menu key and the manage
 * layout, and defines a Scripts section holding the click handlers plus a Vue instance seeded with
 * the filter option lists. The body writes a toolbar, a header row and one HTML row per
 * SysSetTable entry. Every row carries its SNO in an sno attribute, and each row handler climbs
 * from the clicked link to that row to learn which entry to act on, so the row markup and getCurId
 * must keep the same nesting.
 */
using System.Collections.Generic;
using System.Web;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.WebStart.Controllers;
using QuanoTec.Util;

namespace QuanoTec.StartViews
{
    /// <summary>
    /// Draws everything from ViewData; the object model type is not read in this view.
    /// </summary>
    public class Database_Table : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "表";
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            // CultureTag picks the language for every Lang.GetString label below, and the as-cast
            // gives null instead of throwing when the key is missing or holds another type.
            string CultureTag = ViewData["CultureTag"] as string;

            // listData and sbrMsg are alternatives: when the list is null, the body writes one
            // message row showing sbrMsg instead of entries.
            List<SysSetTable> listData = ViewData["listData"] as List<SysSetTable>;
            string sbrMsg = ViewData["sbrMsg"] as string;

            DefineSection("Scripts", async () =>
            {
                WriteLiteral("\r\n\r\n    ");
                PartialView(new Shared_FilterSearch());
                // getCurId walks from the link to its cell to its row with two parent() steps and
                // reads the row's sno, so every handler taking obj needs the link to sit directly
                // in a td of the tr. doFastBill first asks the server through pyExist whether the
                // physical table exists and navigates only if it does, otherwise offering doBuild.
                // Delete, copy, description update and physical delete reload the page on success
                // so the list shows the change, while doBuild and deletePyTableOtherColumn leave
                // the page as it is.
                WriteLiteral("""

    <style type="text/css">


    </style>
    <script type="text/javascript">
        var typeKey="SysSetTable";


        function getCurId(obj) {
            return $(obj).parent().parent().attr('sno');
        };
        function doEdit(billId,edtype){
            location.href="TableEdit.aspx?edtype="+edtype+"&id="+billId;
        }
        function doAdd(){
            doEdit("","add");
        }
         function doBatchAdd(){

             location.href="TableBatchAdd.aspx";

         }
          function doView(obj){
              var billId=getCurId(obj);
            doEdit(billId,"detail");
        }
          function doUpdate(obj){
              var billId=getCurId(obj);
            doEdit(billId,"update");
        }
         function doColumnMutiEdit(obj){
var billId=getCurId(obj);
location.href="ColumnMutiEdit.aspx?pid="+billId+"&type=table";

           
        }
          function doDelete(obj){
              zmutil.confirm("确定要删除当前数据吗？",function(){
               var billId=getCurId(obj);
               zmutil.deleteData(typeKey,billId,function(obj){
                   location.reload();
               });
              });
          }

              function doCopy(obj) {
                var billId = getCurId(obj);
                zmutil.showCopyWin(function (retdata) {
                    var data = retdata;
                    data["SNO"] = billId;
                    data["Alias"] = retdata["Remark"];
                    zmutil.postJson(typeKey, "copyData", { }, data, function (obj) {
                        location.reload();
                    });
                });
            }


            function doEditCode(obj) {
                var billId = getCurId(obj);
                window.location.href = "./SetTableCodeEdit.aspx?edtype=update&id=" + billId;
            }
           function doFastBill(obj) {
               var billId = getCurId(obj);

               var doFastBillUrl = function() {
                     window.location.href = "/ConfigTime/FastBill.aspx?sno=" + billId + "&type=table";
                };
                 zmutil.getJson(typeKey, "pyExist", { id: billId }, function (objData) {
                     if (objData.isExist) {
                         doFastBillUrl();
                     }
                     else { 
                     
                          zmutil.confirm("物理表不存在，现在要创建物理表吗？不，我还想添加一些字段", function () {
                              doBuild(obj);
                        });

                     }
               
                 });

               
            };

            function doTableBuildAll() {
                zmutil.getJson(typeKey, "buildAllTable", { }, function (obj) {
                   // location.reload();
                });
            };
            function doBuild(obj) {
                var billId = getCurId(obj);

                zmutil.getJson(typeKey, "buildTable", { id: billId}, function (obj) {

                });
            };


             function deletePyTableOtherColumn(obj) {
                   zmutil.confirm("删除其它列会把物理表中当前表实体配置中不存在的列删除，确定要执行该操作吗？", function () {
                        var billId = getCurId(obj);
                         zmutil.getJson(typeKey, "deletePyTableOtherColumn", { id: billId}, function (obj) {
                        });
                 });
            };

            function doUpdateDescription(obj) {
                zmutil.confirm("更新描述会把表和列的备注信息更新的数据库，确定要执行该操作吗？", function () {
                    var billId = getCurId(obj);
                    zmutil.getJson(typeKey, "updateDescription", { id: billId }, function (obj) {
                        location.reload();
                    });
                });
            };
             function doPyDelete(obj){
              zmutil.confirm("该操作会删除当前表对应的物理表，确定要执行该操作吗？",function(){
                var billId=getCurId(obj);
                zmutil.getJson(typeKey, "doPyDelete", { id: billId }, function (obj) {
                        location.reload();
                    });
              });
          }
            //
            
ManageVue({
  data() {
    return {
                    EntityTableType: 
""");
                // The type list goes through the WithAdd variant, given an empty value and the
                // label 全部 ("all"); the next two lists use the plain variant.
                Write(Html.Raw(Html.GetDataValueLabelListWithAdd(PickListUtil.EntityTableType, "", "全部")));
                WriteLiteral(",\r\n\r\n                    IsSysBillTypeList: ");
                Write(Html.Raw(Html.GetDataValueLabelList(PickListUtil.IsSysBillTypeList)));
                WriteLiteral(",\r\n                    plListAllPackages: ");
                // PlListAllPackages must hold a string[,] because the direct cast throws
                // InvalidCastException for any other type; each list is written through Html.Raw
                // so it lands in the script as a JavaScript literal, not as encoded text.
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlListAllPackages"])));
                WriteLiteral("""
,
    }

  },


                        mounted(){
                            

            

            

                        }
                        ,
                


        methods: {
    
  }
});

    </script>

""");
            });
            // The filter-search element takes its type, package and system options from the
            // EntityTableType, plListAllPackages and IsSysBillTypeList data declared in the script
            // above, and the toolbar buttons call doTableBuildAll, doBatchAdd and doAdd.
            WriteLiteral("""
<el-row>
  <el-col :span="24">
        <filter-search :hasstime="true" :hasmtype="true" mtypetxt="类型" :mtypeoptions="EntityTableType" :pkgoptions="plListAllPackages"
                       :hasstype="true" stypetxt="系统" :stypeoptions="IsSysBillTypeList"></filter-search>
      <el-button-group class="zm-button-list zm-button-list-right">


                          <el-button class="btn btn-default " v-if="notSupportFieldShow"     onclick="doTableBuildAll()">
                              
""");
            Write(Lang.GetString(CultureTag, "_Build_All_Tables"));
            WriteLiteral("""

                          </el-button>
                          <el-button class="btn btn-default " onclick="doBatchAdd()">
                              批量创建表
                          </el-button>
                        <el-button type="primary" class="do-add" onclick="doAdd()">
                        
""");
            Write(Lang.GetString(CultureTag, "_Add_New"));
            WriteLiteral("""

                        </el-button>
                   </el-button-group>
  </el-col>
</el-row>
<div class="row wrapper wrapper-content">  
    <div  class="ibox-content form-horizontal">
    <div class="table-responsive">
    <table  class="table table-bordered table-hover" border="0" cellpadding="2" cellspacing="1">
  <tr>
           
 <td style="width:30% ">
                
""");
            Write(Lang.GetString(CultureTag, "_Operate"));
            WriteLiteral("\r\n            </td> \r\n <td style=\"width:15% \">\r\n                ");
            Write(Lang.GetString(CultureTag, "_Name"));
            WriteLiteral("\r\n            </td> \r\n <td style=\"width:15% \">\r\n                ");
            Write(Lang.GetString(CultureTag, "_Alias"));
            WriteLiteral("\r\n            </td> \r\n <td style=\"width:20% \">\r\n                ");
            Write(Lang.GetString(CultureTag, "_Update_Time"));
            WriteLiteral("""

            </td> 
             <td style="width:20% ">
                物理表操作
            </td> 

        </tr>

""");
            // A null list gives the single message row, while an empty but non-null list gives
            // only the header row with no message.
            if (listData != null)
            {
                foreach (var pItem in listData)
                {
                    // The sno attribute on the tr is what getCurId reads, so it must stay on the
                    // row element itself.
                    WriteLiteral("            <tr sno='");
                    Write(pItem.SNO);
                    WriteLiteral("'>\r\n                <td>\r\n                    ");
                    // The operation cell's markup comes from DatabaseController.GetOperate and is
                    // written through Html.Raw, so it is kept as HTML and not shown as text.
                    Write(Html.Raw(DatabaseController.GetOperate(CultureTag, pItem)));
                    WriteLiteral("\r\n                </td> \r\n                <td>\r\n                    ");
                    Write(pItem.Name);
                    WriteLiteral("\r\n                </td> \r\n                <td>\r\n                    ");
                    // Alias goes through HttpUtility.HtmlEncode, so characters such as < or & in
                    // it appear as text in the cell.
                    Write(HttpUtility.HtmlEncode(pItem.Alias));
                    WriteLiteral("\r\n                </td> \r\n\r\n                <td>\r\n                    ");
                    Write(pItem.EDT);
                    WriteLiteral("\r\n                </td> \r\n");
                    // Virtual and View entries get only the build/update-view and delete-view
                    // links. Every other entity type also gets description update and removal of
                    // physical columns that the entity definition does not list.
                    if (pItem.EntityType == EntityTableType.Virtual || pItem.EntityType == EntityTableType.View)
                    {
                        WriteLiteral("""
                <td>
                    <a href="javascript:void(0)" onclick="doBuild(this)">创建/更新视图</a>
                    |<a href="javascript:void(0)" onclick="doPyDelete(this)">删除视图</a>
                </td>

""");
                    }
                    else
                    {
                        WriteLiteral("""
                <td>

                    <a href="javascript:void(0)" onclick="doBuild(this)">创建/更新</a>
                    |<a href="javascript:void(0)" onclick="doUpdateDescription(this)">更新注释</a>
                    |<a href="javascript:void(0)" onclick="doPyDelete(this)">删除</a>
                    |<a href="javascript:void(0)" onclick="deletePyTableOtherColumn(this)">删除其它列</a>

                </td> 

""");
                    }
                    WriteLiteral("            </tr>\r\n");
                }
            }
            else
            {
                // colspan 20 is wider than the five header columns, so the message cell spans the
                // whole row.
                WriteLiteral("            <tr>\r\n                <td colspan=\"20\">\r\n                    ");
                Write(sbrMsg);
                WriteLiteral("\r\n                </td>\r\n            </tr>\r\n");
            }
            WriteLiteral("\r\n</table>\r\n    </div>\r\n       </div>\r\n    \r\n    </div>\r\n");
        }
    }
}
