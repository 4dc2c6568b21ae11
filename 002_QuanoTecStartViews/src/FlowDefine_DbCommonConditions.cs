/*
 * Emits a layout-free form fragment for editing condition rows in formData.conditions: table,
 * field, comparison, value type and value. It also holds an optional extra SQL condition. It only
 * binds names on its host Vue instance. The row handlers, comparisonOptionData,
 * valueTypeOptionData and the move guards match what DbCommonConditionsScriptManageVue adds.
 * fieldList, onJoinTables and isDbSelect must come from the host page.
 */
#pragma warning disable 1591

namespace QuanoTec.StartViews
{
    using System.Threading.Tasks;
    using System.Web;

    public class FlowDefine_DbCommonConditions : RazorViewBase<dynamic>
    {
        public FlowDefine_DbCommonConditions()
        {
        }
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            // With no layout, the output is a bare fragment meant to be embedded in another view's
            // form.
            Layout = null;
            // The table column shows only when isDbSelect is true. Changing the field calls
            // conditionfieldNameSelectChanged with the row and its index so the column metadata is
            // copied onto the row. Up and down are disabled at the first and last row. The add
            // button sits in the header slot, so it also works on an empty list.
            WriteLiteral(@"
 <el-form-item class=""form-group""     label-width=""0""  prop=""AppScriptConditions"">
  <div class=""condition_div""> 
                <el-table :data=""formData.conditions"" style=""width:100%"">
                 <el-table-column
                    label=""表""
                    v-if=""isDbSelect""  
                    width=""120"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['table']""  class='zm-form-select-control frame-select frame-min-select'  >
                                 <option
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
                    width=""150"">
                    <template v-slot=""scope"">
                        <select   v-model=""scope.row['field']""  class='zm-form-select-control frame-select frame-min-select'     v-on:change=""conditionfieldNameSelectChanged(scope.row,scope.$index)"">
                                 <option
                                  v-for=""item in fieldList(scope.row)""
                                  :key=""item.value""
                                  :label=""item.label""
                                  :value=""item.value"">
                                  {{item.label}}
                                </option>
                            </select>
                  </template>
                  </el-table-column>

                       <el-table-column
                    label=""比较""
                    width=""100"">
                     <template v-slot=""scope"">
                <el-select  v-model=""scope.row['comparison']""  class=""zm-form-grid-select-control"">
                           <el-option v-for=""item in comparisonOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                    </template>
                  </el-table-column>

                    <el-table-column
                    label=""值类型""
                    width=""100"">
                     <template v-slot=""scope"">
                    <el-select  v-model=""scope.row['valueType']""  class=""zm-form-grid-select-control"">
                           <el-option v-for=""item in valueTypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                      </el-select>	
                    </template>
                  </el-table-column>


                    <el-table-column
                    label=""值""
                    width=""100"">
                     <template v-slot=""scope"">
                        <el-input v-model=""scope.row['value']"" maxlength=""300"" 
                           placeholder='请输入值' 
                           size=""mini"" />
                  </template>
                  </el-table-column>

                 <el-table-column
                  fixed=""right""
                  label=""操作""
                  align=""center""
                  header-align=""center""
                  min-width=""100"">
                   <template slot=""header"" slot-scope=""scope"">
                            <el-button v-on:click=""doConditionAdd"" type=""text"" size=""small"">添加</el-button>
                     </template>
                  <template v-slot=""scope"">
                     <el-button type=""text""   v-on:click=""doConditionDelete(scope.row,scope.$index)"">删除</el-button>
                     <el-button type=""text"" :disabled=""conditionCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doConditionUp(scope.row,scope.$index)"">上移</el-button>
                     <el-button type=""text"" :disabled=""conditionCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doConditionDown(scope.row,scope.$index)"">下移</el-button>
                  </template>
               </el-table-column>
            </el-table>
            </div> 
            </el-form-item>

<el-form-item class=""form-group"" v-if=""isDbSelect""    label=""条件sql""  prop=""cusConditions"">
    <template slot=""label"">
        <span>
            条件sql
            <el-tooltip class=""item"" effect=""dark"" placement=""right"">
                <i class=""el-icon-question""></i>
                <div slot=""content"">
                    <p>条件扩展sql，如果上表设置了条件 此处需要以and或者or开头，否则直接写条件即可，如 c.id>1 类似，多个条件以 and 或者 or 连接,如果使用的是变量 固定使用and连接 变量里面不需要and</p>
                </div>
            </el-tooltip>
        </span>
    </template>
    <div class=""type-value-row"">
        ");
            // The ViewData entry is cast to a two-dimensional string array. A null entry passes
            // through as null, and any other type throws InvalidCastException. ElNumSelect binds
            // the resulting select to formData.cusConditionsType.
            Write(Html.ElNumSelect("id_cusConditionsType", (string[,])ViewData["SysNoneStrVariable"], "formData.cusConditionsType"));
            // The SQL text box appears only when cusConditionsType is above 0, so a type of 0
            // hides the condition text. The tooltip explains that the text must start with and or
            // or when the table above already holds conditions.
            WriteLiteral(@"
        <el-input v-model=""formData.cusConditions"" v-if=""formData.cusConditionsType>0"" id=""id_cusConditions"" type=""text"" class=""zm-form-input-control"" />
    </div>
</el-form-item> 
");
        }
    }
}
#pragma warning restore 1591
