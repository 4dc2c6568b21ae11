#pragma warning disable 1591
using System.Threading.Tasks;
using QuanoTec.WebStart;
using QuanoTec.WebToolkit;

namespace QuanoTec.StartViews
{
    public class Shared_ThirdOauthEditor : RazorViewBase<object>
    {
        public override async Task ExecuteAsync()
        {
            Layout = null;
            // Each row's connector select calls snoConnectorChanged, which fills the key, name and
            // icon fields from the chosen connector. Rows are edited in place through scope.row,
            // and scope.$index is the position passed to the delete and move handlers.
            WriteLiteral(@"
    <div class=""thirdOauth_div"">
        <el-table :data=""thirdOauths"" style=""width:100%"">
            <el-table-column label=""连接器""
                             width=""200"">
                <template v-slot=""scope"">
                    <el-select v-model=""scope.row['sno']"" size=""mini"" class=""zm-form-grid-select-control"" v-on:change='snoConnectorChanged(scope.row,scope.$index)'>
                        <el-option v-for=""item in plSetConnectorList"" :value=""item.value"" :key=""item.value"" :label=""item.label""></el-option>
                    </el-select>
                </template>
            </el-table-column>

            <el-table-column label=""标题""
                             width=""150"">
                <template v-slot=""scope"">
                    <el-input v-model=""scope.row['name']"" maxlength=""300""
                              placeholder='请输入标题'
                              size=""mini"" />
                </template>
            </el-table-column>
            <el-table-column label=""");
            // The markup is written in several pieces that join into one string, sometimes in the
            // middle of an attribute, as with v- and model below. Any edit must keep the pieces
            // joining exactly.
            WriteLiteral(@"图标类型""
                             width=""100"">
                <template v-slot=""scope"">
                    <el-select v-model=""scope.row['icontype']"" size=""mini"" class=""zm-form-grid-select-control"">
                        <el-option v-for=""item in icontypeOptionData"" :value=""item.key"" :key=""item.key"" :label=""item.label""></el-option>
                    </el-select>
                </template>
            </el-table-column>
            <el-table-column label=""字体图标""
                             width=""100"">
                <template v-slot=""scope"">
                    <span :class=""tabClassIconFile(scope.row)""></span> <el-button class=""btnIconFile"" type=""text"" v-on:click=""fontDlgSelectShow('thirdOauths',scope.row,scope.$index)"">选择</el-button>
                </template>
            </el-table-column>

            <el-table-column label=""字体颜色""
                             width=""100"">
                <template v-slot=""scope"">
                    <el-color-picker class=""cus_form_item_val"" v-");
            WriteLiteral(@"model=""scope.row['color']"" size=""mini""></el-color-picker>
                </template>
            </el-table-column>

            <el-table-column label=""图片图标""
                             width=""100"">
                <template v-slot=""scope"">
                    <el-image style=""width:30px; height:30px""
                              :src=""tabImageIconSrc(scope.row,'icon')"" fit=""fill""></el-image><el-button class=""btnIconFile"" type=""text"" v-on:click=""resourceDlgSelectShow('thirdOauths',scope.row,scope.$index,'icon')"">选择</el-button>
                </template>
            </el-table-column>
            <el-table-column fixed=""right""
                             label=""操作""
                             align=""center""
                             header-align=""center""
                             min-width=""100"">
                <template slot=""header"" slot-scope=""scope"">
                    <el-button v-on:click=""doThirdOauthAdd"" type=""text"" size=""small"">添加</el-button>
                </template");
            // Up and Down are disabled on the first and last rows, which keeps the move handlers'
            // index-1 and index+1 inside the list. The Add button sits in the header, so it can
            // still be used when there are no rows.
            WriteLiteral(@">
                <template v-slot=""scope"">
                    <el-button type=""text"" v-on:click=""doThirdOauthDelete(scope.row,scope.$index)"">删除</el-button>
                    <el-button type=""text"" :disabled=""thirdOauthCanNotMoveUp(scope.row,scope.$index)"" v-on:click=""doThirdOauthUp(scope.row,scope.$index)"">上移</el-button>
                    <el-button type=""text"" :disabled=""thirdOauthCanNotMoveDown(scope.row,scope.$index)"" v-on:click=""doThirdOauthDown(scope.row,scope.$index)"">下移</el-button>
                </template>
            </el-table-column>
        </el-table>
    </div>


");
        }
    }
}
#pragma warning restore 1591
