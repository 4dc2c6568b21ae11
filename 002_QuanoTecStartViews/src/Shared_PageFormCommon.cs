/*
 * Writes the menu part of a page form. New pages get an add-menu type picker and, depending on its
 * value, a parent menu select or a parent name input. Existing pages get a linked menu select
 * instead. The package section follows.
 */
namespace QuanoTec.StartViews
{
    public class Shared_PageFormCommon : RazorViewBase<object>
    {
        public override async System.Threading.Tasks.Task ExecuteAsync()
        {
            Layout = null;
            WriteLiteral("\r\n\r\n<el-form-item v-if=\"isPage&&isEdtypeAdd\" class=\"form-group\" label=\"添加菜单\" prop=\"AddMenuType\">\r\n    ");
            // The picker binds formData.AddMenuType. A value of 2 shows the parent select and 4
            // shows the parent name input, through the menutypeIsParent and menutypeIsParentText
            // flags defined in PageFormCommon.
            Write(Html.ElNumSelect("id_menutype", QuanoTec.Util.PickListUtil.Sys_AddMenuType, "formData.AddMenuType", null, null, ""));
            WriteLiteral("""

</el-form-item>
<el-form-item v-if="isPage&&isEdtypeAdd&&menutypeIsParent" class="form-group" label="父级菜单" prop="AddMenuParentSno">
    <el-select v-model="formData.AddMenuParentSno" id='id_pmenu' class='zm-form-select-control '>
        <el-option v-for="item in optionsMenu"
                   :key="item.value"
                   :label="item.label"
                   :value="item.value">
        </el-option>
    </el-select>
</el-form-item>
<el-form-item v-if="isPage&&isEdtypeAdd&&menutypeIsParentText" class="form-group" label="父菜单名称" prop="AddMenuParentText">
    <el-input v-model="formData.AddMenuParentText" id="id_AddMenuParentText" type="text" class="zm-form-input-control  zm-form-input-control-width" />
</el-form-item>
<el-form-item v-if="isPage&&!isEdtypeAdd" class="form-group" label="关联菜单" prop="MenuKey">
    <el-select v-model="formData.MenuKey" id='id_MenuKey' class='zm-form-select-control '>
        <el-option v-for="item in optionsMenuAdd"
                   :key="item.value"
                   :label="item.label"
                   :value="item.value">
        </el-option>
    </el-select>
</el-form-item>

""");
            // Package fields are appended after the menu fields.
            PartialView(new Shared_PackageCommon());
            WriteLiteral("\r\n\r\n\r\n");
        }
    }
}
