/*
 * Runs the second step of batch table creation. Database objects are spread over three cards:
 * candidates, objects queued for creation and excluded objects, with buttons that move a name from
 * one card to another. Create asks the server through SysSetDatabase checkCreateData about an
 * object and queues the item it returns, while Exclude and cancel-exclude record the choice
 * through excludeData before the name moves. The database, app and category chosen in the first
 * step ride in formData and are posted with the queued items to batchAddData, after which the page
 * returns to the table list.
 */
using System.Collections.Generic;
using QuanoTec.Sys;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Resources;
using QuanoTec.Util;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.StartViews
{
    public class Database_TableBatchAddTables : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            ViewData["Title"] = "批量创建选择表";
            ViewData["MenuKey"] = "Table";
            Layout = "../Shared/_Manage.cshtml";
            // These three values from ViewData are written into formData in mounted;
            // formData.DbSNO is the id sent with every checkCreateData and excludeData request.
            var DbSNO = ViewData["DbSNO"] as string;
            var AppNO = ViewData["AppNO"] as string;
            var Category = ViewData["Category"] as string;
            WriteLiteral("\r\n");

            DefineSection("Scripts", async () =>
            {
                // card-content lets the items wrap across rows, while each card-option-item keeps
                // its label and buttons on one line with a minimum width of 280px.
                WriteLiteral("""




        <style type="text/css">
            .box-card{
                margin-top:20px;
            }
            .card-content{
                display:flex;
                flex-direction:row;
                flex-wrap:wrap;
            }
             .card-option-item{
                display:flex;
                flex-direction:row;
                flex-wrap:nowrap;
                align-items:center;
                margin:10px 20px;
                border: 1px solid #EBEEF5;
                padding:10px;
                min-width:280px;
            }
            .card-option-item-txt{
            margin-right:10px;
            }
              .card-option-item-stxt{
            margin-right:10px;
            color: #e6a23c
              }
    </style>
    <script type="text/javascript">

ManageVue({
  data() {
    return {
         plAllAddTables:
""");
                // Candidates arrive as value/label objects built from the string[,] in
                // PlAllAddTables, and the handlers match candidates by their value property.
                Write(Html.Raw(Html.GetDataValueLabelList((string[,])ViewData["PlAllAddTables"])));
                WriteLiteral(",\r\n         checkAddTables:[],\r\n         ExcludeObjs:");
                // ExcludeObjs is written as a plain array of names, so the excluded card shows
                // each item directly and cancel-exclude searches it with indexOf on the bare name.
                Write(Html.Raw(Html.GetDataListArray((List<string>)ViewData["ExcludeObjs"])));
                WriteLiteral("""
,
         preId:"id_",
         formData:{},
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
                // The first-step values become formData fields beside a fixed EntityType of Table
                // and Acv true; doSave posts this whole object, with ColumnList added, to
                // batchAddData.
                Write(AppNO);
                WriteLiteral("\",\r\n                    Category: \"");
                Write(Category);
                WriteLiteral("\",\r\n                    DbSNO: \"");
                Write(DbSNO);
                // createItem sends the clicked name to checkCreateData, and on reply drops it from
                // the candidates and queues the returned object, which needs value, label,
                // tableType, tableTypeText and msg for the card, showDetail and doSave.
                // removeCreateItem turns a queued item back into a {value,label} candidate.
                // removeAllAddTablesItem searches linearly; if the key is absent the loop ends at
                // the list length and splice removes nothing. doSave refuses an empty queue or
                // more than ten items and maps each item to {Name: value, Remark: tableType} in
                // ColumnList.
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
   
          createItem:function(e){
               var that=this;
                if (that.checkAddTables.length > 10) {
                    alert("一次批量创建的对象过多，一次最多可以创建十个");
                    return;
                }
                 var iname= e.currentTarget.dataset["iname"];
                 var data = {id:that.formData.DbSNO,tname:iname};
                 zmutil.getJson("SysSetDatabase", "checkCreateData",data, function(obj){
                       console.log(obj);
                       that.removeAllAddTablesItem(iname);
                       that.checkAddTables.push(obj);
   
               });
        }
       ,removeCreateItem:function(e){
             var that=this;
                 var index= e.currentTarget.dataset["iindex"];
                var item = that.checkAddTables[index];
                  that.plAllAddTables.push({
                     value:item.value,
                     label:item.label
                     });

                   that.checkAddTables.splice(index, 1);
                    
        },
        showDetail:function(e){
             var that=this;
                 var index= e.currentTarget.dataset["iindex"];
                var item = that.checkAddTables[index];
                 this.$message(item.msg+"");
        },
            removeAllAddTablesItem: function(key) { 
                var that=this;
                var index = 0;
                for (; index < that.plAllAddTables.length; index++) { 
                    if (key == that.plAllAddTables[index].value) { 
                        break;
                    }
                }
                that.plAllAddTables.splice(index, 1);
            },
    excludeItem:function(e){
                var that=this;
                var iname= e.currentTarget.dataset["iname"];
                var data = {id:that.formData.DbSNO,tname:iname,cancel:0};
                 zmutil.getJson("SysSetDatabase", "excludeData",data, function(obj){
                   console.log(obj);
                     that.removeAllAddTablesItem(iname);
                      that.ExcludeObjs.push(iname);
               });

             
        } ,
        cancelExcludeItem:function(e){
                var that=this;
                var iname= e.currentTarget.dataset["iname"];
                var data = {id:that.formData.DbSNO,tname:iname,cancel:1};
                 zmutil.getJson("SysSetDatabase", "excludeData",data, function(obj){
                      console.log(obj);
                     var index = that.ExcludeObjs.indexOf(iname);
                      that.ExcludeObjs.splice(index, 1);

                     that.plAllAddTables.push({
                     value:iname,
                     label:iname
                     });
               });

             
        }
        ,
             doCancel:function(){
                var that=this;
            location.href="Table.aspx";
        }
        ,
            doSave: function() {
                var that = this;
                var checkAddTables = that.checkAddTables;
                if ((!checkAddTables) || checkAddTables.length == 0) {
                    alert("至少要选择一个表");
                    return;
                }
                if (checkAddTables.length > 10) {
                    alert("一次批量创建的对象过多，一次最多可以创建十个");
                    return;
                }
                var ColumnList = [];
                for (var citem of checkAddTables) { 
                    ColumnList.push({
                       Name:citem.value,
                       Remark:citem.tableType
                    })
                }
                that.formData.ColumnList = ColumnList;
                zmutil.postJson(that.typeKey, "batchAddData", {}, that.formData, function(res) {
                    console.log(res);
                    alert("创建成功");
                    that.doCancel();
                }, function(res) {
                    console.log("error");
                    console.log(res);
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
            // Each button carries the item's name in data-iname and, in the queued card, its
            // position in data-iindex; the handlers read both from event.currentTarget.dataset, so
            // the index refers to the list as last rendered. Exclude and cancel-exclude call the
            // same excludeData action, differing only in cancel 0 or 1, and a cancelled exclusion
            // returns the name to the candidates as both value and label.
            WriteLiteral("""
<el-row>
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-right">
                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>
                   </el-button-group>
  </el-col>
</el-row>

    <div class="zm-form-wrapper">             
            <el-card class="box-card">
                  <div slot="header" class="clearfix">
                    <span>备选对象</span>
                    <el-button style="float: right; padding: 3px 0" type="text" v-if="notSupportFieldShow"  >操作按钮</el-button>
                  </div>
                  <div class="card-content">
                      <div v-for="(item,index) in plAllAddTables" :key="item.value" class="card-option-item">
                        <span class="card-option-item-txt">{{item.label}}</span>
                        <el-button :data-iname="item.value" v-on:click="createItem" size="mini" type="primary">创建</el-button>
                        <el-button :data-iname="item.value" v-on:click="excludeItem" size="mini">排除</el-button>
                      </div>
                  </div>
            </el-card>

            <el-card class="box-card">
                  <div slot="header" class="clearfix">
                    <span>待创建的对象</span>
                    <el-button style="float: right; padding: 3px 0" type="text" v-if="notSupportFieldShow"  >操作按钮</el-button>
                  </div>
                  <div class="card-content">
                      <div v-for="(item,index) in checkAddTables" :key="item.value" class="card-option-item">
                        <span class="card-option-item-txt">{{item.label}}</span>
                        <span class="card-option-item-stxt">{{item.tableTypeText}}</span>
                        <el-button :data-iname="item.value"  :data-iindex="index" v-on:click="showDetail" size="mini">详情</el-button>
                        <el-button :data-iname="item.value"  :data-iindex="index" v-on:click="removeCreateItem" size="mini">移除</el-button>
                      </div>
                  </div>
                   <el-row>
  <el-col :span="24">
      <el-button-group class="zm-button-list zm-button-list-center">
                           <el-button  type="primary" class="btn  do-save" v-on:click="doSave">
                               批量创建
                            </el-button>
                   <el-button   class="btn  do-cancel" v-on:click="doCancel">
                        取消
                    </el-button>

    </el-button-group>
  </el-col>
</el-row>
            </el-card>

             <el-card class="box-card">
                  <div slot="header" class="clearfix">
                    <span>排除的对象</span>
                    <el-button style="float: right; padding: 3px 0" type="text" v-if="notSupportFieldShow"  >操作按钮</el-button>
                  </div>
                  <div class="card-content">
                      <div v-for="(item,index) in ExcludeObjs" :key="item.value" class="card-option-item">
                        <span class="card-option-item-txt">{{item}}</span>
                        <el-button :data-iname="item" v-on:click="cancelExcludeItem" size="mini">取消排除</el-button>
                      </div>
                  </div>
            </el-card>
    </div>



""");
        }
    }
}
