/*
 * Renders one server-side view fragment: a client-side Vue and Element UI field editor for a
 * database step, written out as markup through a single ExecuteAsync pass. Plain literal chunks
 * alternate with helper calls that emit select controls, so the output order equals the call
 * order. The view needs four ViewData entries: a culture tag, a shared option array for three
 * SQL-extension type selects, and two picklist arrays for the advanced dialog. Client flags such
 * as isDbSelect, isDbEdit and isFlow are written verbatim into v-if attributes and only take
 * effect in the browser. The finished markup covers three areas: the per-row field table, three
 * free-SQL inputs and the advanced settings dialog that edits a single row.
 */
#pragma warning disable 219, 1998
namespace QuanoTec.StartViews
{
    using System.Text;
    using System.Threading.Tasks;

    
    using QuanoTec.Toolkit;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    
using QuanoTec.Sys;
using QuanoTec.Sys.Resources;

    /// <summary>
    /// The view model type is object and is never read; every piece of data this view uses arrives
    /// through ViewData or the static PickListUtil members.
    /// </summary>
    public class FlowDefine_DbCommonFields : RazorViewBase<object>
    {
        /// <summary>
        /// Runs top to bottom with no await, which is why warning 1998 is suppressed above. Each
        /// WriteLiteral, Write and attribute call appends to the same output in order, so moving a
        /// call moves its markup.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
  
    // With no layout, the response contains only the markup below, with no surrounding page.
    Layout = null;
    // The `as string` conversion gives null instead of throwing when the entry is missing or not a
    // string. The value is only used as the first argument of the four Lang.GetString calls in the
    // dialog's base tab.
    var culturetag = ViewData["CultureTag"] as string;

            // The table binds to formData.fields, so each row object carries the keys used in the
            // columns: use, table, name, valueType, value, alias, order and group. The header
            // checkbox binds to a separate modelfieldCheckAll flag rather than to any row.
            WriteLiteral(@"
 <el-form-item class=""form-group""     label-width=""0""  prop=""AppScriptFields"">
  <div class=""field_div""> 
     
                <el-table ref=""fieldsTable"" :data=""formData.fields"" style=""width:100%"" >

                  <el-table-column
                    width=""55"">
                   <template slot=""header"" slot-scope=""scope"">
                        <el-checkbox v-model=""modelfieldCheckAll"" size=""mini""></el-checkbox>
                  </template>
                    <template v-slot=""scope"">
                         <el-checkbox v-model=""scope.row['use']""  size=""mini""></el-checkbox>
                  </template>
                </el-table-column>
                 <el-table-column
                    label=""表""
                     v-if=""isDbSelect"" 
                    width=""160"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['table']""  class='zm-form-select-control frame-select frame-min-select'  >
                                ");
            // A literal chunk may end in the middle of a tag because the chunks are simply
            // appended in sequence. The table options come from onJoinTables(scope.row), so each
            // row can offer a different table list.
            WriteLiteral(@" <option
                                  v-for=""item in onJoinTables(scope.row)""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                  {{item.label}}
                                </option>
                            </select>
                  </template>
                  </el-table-column>

                    <el-table-column
                    label=""字段""
                    width=""220"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['name']""  class='zm-form-select-control frame-select frame-min-select'  v-on:change=""fieldNameSelectChanged(scope.row,scope.$index)"" >
                                 <option
                                  v-for=""item in fieldList(scope.row)""
                                  :key=""item.value""
                                  :label=""item.label""
                 ");
            // A change in the field select calls fieldNameSelectChanged with both the row and its
            // index, so that handler can reach the row either directly or by its position in
            // formData.fields.
            WriteLiteral(@"                 :value=""item.value"">
                                  {{item.label}}
                                </option>
                            </select>
                  </template>
                  </el-table-column>

                         <el-table-column
                    label=""值类型""
                        v-if=""isDbEdit"" 
                    width=""100"">
                     <template v-slot=""scope"">
                    <el-select  v-model=""scope.row['valueType']""  class=""zm-form-grid-select-control"">
                        <el-option v-for=""item in valueTypeOptionFieldData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                    </template>
                  </el-table-column>


                    <el-table-column
                    label=""值""
                        v-if=""isDbEdit"" 
                    width=""100"">
                     <template v-slot=""scope"">
                      ");
            // Caps the typed value at 300 characters on the client side only. Both this column and
            // the value-type column show only when isDbEdit is true.
            WriteLiteral(@"  <el-input v-model=""scope.row['value']"" maxlength=""300"" 
                           placeholder='请输入值' 
                           size=""mini"" />
                  </template>
                  </el-table-column>

                  <el-table-column
                    label=""别名""
                     v-if=""isDbSelect"" 
                    width=""100"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['alias']"" placeholder='请输入表别名' size=""mini"" >
                  </template>
                  </el-table-column>

                   <el-table-column
                    label=""排序""
                             v-if=""isDbSelect&&isFlow""
                             width=""120"">
                    <template v-slot=""scope"">
                        ");
                   // The empty first argument gives no id. This differs from the dialog selects,
                   // which pass ids such as id_RefNo_picklist. The third argument is the Vue
                   // binding expression, here the current row's order key. The column appears only
                   // when isDbSelect and isFlow are both true.
                   Write(Html.ElSelect("", QuanoTec.Util.PickListUtil.DbSelectFieldOrderBy, "scope.row['order']"));

            // Closes the order cell that the helper output above was placed inside; the helper's
            // markup must sit between this literal and the previous one.
            WriteLiteral(@"
                  </template>
                  </el-table-column>

             
                  <el-table-column
                    label=""分组""
                     v-if=""isDbSelect"" 
                    width=""100"">
                     <template v-slot=""scope"">
                        ");
                   // The numeric variant of the select helper binds the yes/no picklist to the
                   // row's group key.
                   Write(Html.ElNumSelect("", QuanoTec.Util.PickListUtil.Sys_YesNo, "scope.row['group']"));

            // The action column is pinned to the right. Its header holds the add button, and each
            // row passes its index to the delete, move and advanced handlers. The advanced button
            // opens the dialog further down and shows only in select mode.
            WriteLiteral(@"
                    </template>
                  </el-table-column>

          
                 <el-table-column
                  fixed=""right""
                  label=""操作""
                  align=""center""
                  header-align=""center""
                  min-width=""100"">
                    <template slot=""header"" slot-scope=""scope"">
                            <el-button v-on:click=""doFieldAdd"" type=""text"" size=""small"">添加</el-button>
                     </template>
                  <template v-slot=""scope"">
                     <el-button v-if=""isDbSelect"" type=""text"" v-on:click=""doseniorData(scope.row,scope.$index)"">高级</el-button>
                     <el-button type=""text""   v-on:click=""doFieldDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""fieldCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doFieldUp(scope.row,scope.$index)"">上移</el-button>
                     <el-");
            // The move buttons are disabled through fieldCanNotMoveUp and fieldCanNotMoveDown.
            // Both are evaluated per row, so the first and last rows can each block one direction.
            WriteLiteral(@"button type=""text"" :disabled=""fieldCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doFieldDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            </el-table>
            </div> 
            </el-form-item>

<el-form-item class=""form-group"" v-if=""isDbSelect""    label=""字段sql""  prop=""cusFields"">
    <template slot=""label"">
        <span>
            字段sql
            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                    <p>字段扩展sql，多个需要以英文逗号(,)分割，如 c.id,c.name 类似，开头不需要逗号</p>
                </div>
            </el-tooltip>
        </span>
    </template>
    <div class=""type-value-row"">
        ");
   // The direct cast throws InvalidCastException if the entry exists but is not a string[,]. The
   // same array feeds the three type selects for the field, order and group SQL.
   Write(Html.ElNumSelect("id_cusFieldsType", (string[,])ViewData["SysNoneStrVariable"], "formData.cusFieldsType"));

            // The free-text SQL input shows only while cusFieldsType is above zero. For example, a
            // type of 0 hides the input, while 1 shows it bound to formData.cusFields.
            WriteLiteral(@"
        <el-input v-model=""formData.cusFields"" v-if=""formData.cusFieldsType>0"" id=""id_cusFieldss"" type=""text"" class=""zm-form-input-control"" />
    </div>
</el-form-item> 
<el-form-item class=""form-group"" v-if=""isDbSelect&&isFlow"" label=""排序sql"" prop=""cusOrders"">
    <template slot=""label"">
        <span>
            排序sql
            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                    <p>排序扩展sql，会放到上表的排序字段后 多个需要以英文逗号(,)分割，表别名.字段名称+升序(asc)或者降序(desc)的形式 如 c.id asc,c.name desc 类似，开头不需要逗号</p>
                </div>
            </el-tooltip>
        </span>
    </template>
    <div class=""type-value-row"">
        ");
   // This type select follows the same pattern for the order SQL. Its whole form item shows only
   // when isDbSelect and isFlow are both true, matching the order column in the table.
   Write(Html.ElNumSelect("id_cusOrdersType", (string[,])ViewData["SysNoneStrVariable"], "formData.cusOrdersType"));

            WriteLiteral(@"
        <el-input v-model=""formData.cusOrders"" v-if=""formData.cusOrdersType>0"" id=""id_cusOrders"" type=""text"" class=""zm-form-input-control"" />
    </div>
</el-form-item> 


<el-form-item class=""form-group"" v-if=""isDbSelect"" label=""分组sql"" prop=""cusGroups"">
    <template slot=""label"">
        <span>
            分组sql
            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                    <p>分组扩展sql，会放到上表的分组字段后 多个需要以英文逗号(,)分割，表别名.字段名称的形式 如 c.type,c.cate 类似，开头不需要逗号,如果是变量，变量的值不能为空</p>
                </div>
            </el-tooltip>
        </span>
    </template>
    <div class=""type-value-row"">
        ");
   // The group SQL type select uses the same shared array. Its form item needs only isDbSelect,
   // unlike the order SQL above.
   Write(Html.ElNumSelect("id_cusGroupsType", (string[,])ViewData["SysNoneStrVariable"], "formData.cusGroupsType"));

            // The dialog's visibility uses .sync on seniorDialogVisible, so the close control
            // inside the dialog and the cancel button both write the same flag. Its form binds to
            // seniorData, so it edits whatever object the client puts there rather than a table
            // row directly.
            WriteLiteral(@"
        <el-input v-model=""formData.cusGroups"" v-if=""formData.cusGroupsType>0"" id=""id_cusGroups"" type=""text"" class=""zm-form-input-control"" />
    </div>
</el-form-item>



<el-dialog title=""高级设置""
           :visible.sync=""seniorDialogVisible""
           width=""80%""
           center>
    <el-form ref=""seniorData"" :model=""seniorData"" label-width=""120px"" class=""zm-form"">
        <el-tabs class=""zm-nav-tabs"" v-model=""senioractiveTabName"">
            <el-tab-pane name=""id_senior_adv"" label=""高级信息"">
                <el-form-item class=""form-group"" label=""字段格式"" prop=""fieldType"">
                    <el-select v-model=""seniorData.fieldType"" id='id_seniorData_fieldType' class='zm-form-select-control'>
                        <el-option v-for=""item in dbSelectFieldTypeOptions""
                                   :key=""item.key""
                                   :label=""item.label""
                                   :value=""item.key"">
                        </el-option>
                    </el-s");
            // Both picklist form items below bind seniorData.refNo. Their v-if tests need
            // different fieldType values, so at most one is rendered and writing refNo at any
            // time.
            WriteLiteral("elect>\r\n                </el-form-item>\r\n                <el-form-item v-if=\"seniorData.fieldType=='staticPickList'\" class=\"form-group\" id=\"fg_RefNo_picklist\" label=\"静态字典\" prop=\"refNo\">\r\n                    ");
               // The cast throws if this ViewData entry holds some other type. The field id
               // id_RefNo_picklist differs from the dynamic picklist's, so the two selects never
               // share an id.
               Write(Html.ElSelect("id_RefNo_picklist", (string[,])ViewData["PlAllStaticPickLists"], "seniorData.refNo"));

            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item v-if=\"seniorData.fieldType=='tablePickList'\" class=\"form-group\" id=\"fg_RefNo_dy_picklist\" label=\"动态字典\" prop=\"refNo\">\r\n                    ");
               // Reads the table-based picklist array the same way, bound to the same refNo as the
               // static picklist.
               Write(Html.ElSelect("id_RefNo_dy_picklist", (string[,])ViewData["PlAllTablePickLists"], "seniorData.refNo"));

            // All four parameter inputs (dyone, dytwo, dythree, dyfour) share the
            // showSeniorDyField condition. The tooltips tell users to wrap string values in single
            // quotes.
            WriteLiteral(@"
                </el-form-item>
                <el-form-item v-if=""showSeniorDyField"" class=""form-group"" label=""前1"" prop=""dyone"">
                    <template slot=""label"">
                        <span>
                            前1
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>当前字段前面的参数项，字符串用单引号包裹</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""seniorData.dyone"" id=""id_dyone"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""showSeniorDyField"" class=""form-group"" label=""前2"" prop=""dytwo"">
                    <template slot=""label"">
                        <span>
                            前2
");
            WriteLiteral(@"                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>当前字段前面的参数项，字符串用单引号包裹</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""seniorData.dytwo"" id=""id_dytwo"" type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""showSeniorDyField"" class=""form-group"" label=""后1"" prop=""dythree"">
                    <template slot=""label"">
                        <span>
                            后1
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
               ");
            WriteLiteral(@"                     <p>当前字段后面的参数项，字符串用单引号包裹</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""seniorData.dythree"" id=""id_dythree""  type=""text"" class=""zm-form-input-control"" />
                </el-form-item>
                <el-form-item v-if=""showSeniorDyField"" class=""form-group"" label=""后2"" prop=""dyfour"">
                    <template slot=""label"">
                        <span>
                            后2
                            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                                <i class=""el-icon-question""></i>
                                <div slot=""content"">
                                    <p>当前字段后面的参数项，字符串用单引号包裹</p>
                                </div>
                            </el-tooltip>
                        </span>
                    </template>
                    <el-input v-model=""seniorData.dyfour"" i");
            // The base tab shows the row name read-only through :disabled="true", while the alias
            // stays editable.
            WriteLiteral("d=\"id_dyfour\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n            <el-tab-pane name=\"id_senior_base\" label=\"基本\">\r\n                <el-form-item class=\"form-group\" label=\"名称\" prop=\"name\">\r\n                    <el-input v-model=\"seniorData.name\" id=\"id_name\" type=\"text\" :disabled=\"true\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item class=\"form-group\" label=\"别名\" prop=\"alias\">\r\n                    <el-input v-model=\"seniorData.alias\" id=\"id_seniorData_alias\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item v-if=\"notSupportFieldShow\" class=\"form-group\"");
            // Writes a label attribute whose text is resolved on the server. The prefix ` label="`
            // and the suffix `"` wrap exactly one value, which matches the final count argument of
            // 1.
            BeginWriteAttribute("label", " label=\"", 13426, "\"", 13518, 1);
// Resolves the data-type label text with the culture tag read at the top of the view.
WriteAttributeValue("", 13434, QuanoTec.Sys.Resources.Lang.GetString(culturetag,"_Data_Type"), 13434, 84, false);

            EndWriteAttribute();
            WriteLiteral(" prop=\"dataType\">\r\n                    ");
               // This select and the length, precision and scale inputs below share the
               // notSupportFieldShow condition, so all four show or hide together.
               Write(Html.ElSelect("id_DataType", QuanoTec.Util.PickListUtil.Sys_DataType, "seniorData.dataType"));

            WriteLiteral("\r\n                </el-form-item>\r\n                <el-form-item v-if=\"notSupportFieldShow\" class=\"form-group\" id=\"fg_L\"");
            BeginWriteAttribute("label", " label=\"", 13757, "\"", 13846, 1);
// The length label is resolved the same way as the data-type label, with its own attribute opened
// just before.
WriteAttributeValue("", 13765, QuanoTec.Sys.Resources.Lang.GetString(culturetag,"_Length"), 13765, 81, false);

            EndWriteAttribute();
            WriteLiteral(" prop=\"l\">\r\n                    <el-input v-model=\"seniorData.l\" id=\"id_L\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item v-if=\"notSupportFieldShow\" class=\"form-group\" id=\"fg_P\"");
            BeginWriteAttribute("label", " label=\"", 14086, "\"", 14178, 1);
// The precision label repeats the same prefix, value and suffix pattern.
WriteAttributeValue("", 14094, QuanoTec.Sys.Resources.Lang.GetString(culturetag,"_Precision"), 14094, 84, false);

            EndWriteAttribute();
            WriteLiteral(" prop=\"p\">\r\n                    <el-input v-model=\"seniorData.p\" id=\"id_P\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n                <el-form-item v-if=\"notSupportFieldShow\" class=\"form-group\" id=\"fg_S\"");
            BeginWriteAttribute("label", " label=\"", 14418, "\"", 14506, 1);
// The scale label is the last of the four server-resolved labels.
WriteAttributeValue("", 14426, QuanoTec.Sys.Resources.Lang.GetString(culturetag,"_Scale"), 14426, 80, false);

            EndWriteAttribute();
            // Cancel only clears seniorDialogVisible in the browser, while confirm calls
            // seniorDialogOk. Any copying of seniorData back into formData.fields has to happen in
            // that handler.
            WriteLiteral(" prop=\"s\">\r\n                    <el-input v-model=\"seniorData.s\" id=\"id_S\" type=\"text\" class=\"zm-form-input-control\" />\r\n                </el-form-item>\r\n            </el-tab-pane>\r\n        </el-tabs>\r\n    </el-form>\r\n    <span slot=\"footer\" class=\"dialog-footer\">\r\n        <el-button v-on:click=\"seniorDialogVisible = false\">取 消</el-button>\r\n        <el-button type=\"primary\" v-on:click=\"seniorDialogOk\">确 定</el-button>\r\n    </span>\r\n</el-dialog>");
        }
        #pragma warning restore 1998
    }
}
