/*
 * Creates SysMenu records for the forms, reports, free pages and directory entries of a generated
 * model. Every kind goes through CreateMenu, which sets the target type, a key built from the
 * model alias and the target type, and default values. The specific method then overwrites the
 * display, route and target fields. All of them except CreateNothingMenu resolve PackageNo through
 * NewTransIdn.
 */
namespace CodeGeneration
{
    using System.Text;
    using Core;
    using Core2;
    using QuanoTec.AppTools;
    using QuanoTec.Sys.Model;

    /// <summary>
    /// 生成菜单表
    /// </summary>
    internal class MenuBuilder : SysSetupBuilder
    {

        internal void InitializeMenus(GenerateModel c, StringBuilder sb)
        {
        }
        internal virtual SysMenu CreateFormMenu(GenerateModel c, StringBuilder sb, SysSetForm f, int rowIndex, string p, string moduelName, string parentForm, IconImageType iconImage)
        {
            // Form and FreePage menus share the first letter that CreateMenu puts in the key. Here
            // the key context is the form name plus the menu suffix.
            SysMenu newMenu = CreateMenu(c, MenuTargetType.Form, f.Name + ResourceKeys.菜单(), sb);
            newMenu.Title = ResourceKeys.菜单();
            newMenu.Css = f.SNO;
            newMenu.Target = parentForm;
            newMenu.IconType = iconImage;
            newMenu.Name = f.Alias;
            newMenu.Code = moduelName;
            newMenu.Route = p;
            newMenu.RowNo = rowIndex;
            newMenu.PackageNo = NewTransIdn(c, f.PackageNo);
            return newMenu;
        }

        /// <summary>
        /// 特别的定义该属性优先以配置中的包为优先
        /// </summary>
        /// <param name="c"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        string NewTransIdn(GenerateModel c, string no)
        {
            // Resolves the package number in order. A non-empty given number wins. Otherwise the
            // model's BasePackage SNO is used when the config is an app package and c is present.
            // Otherwise the result is an empty value.
            if (!string.IsNullOrEmpty(no))
            {
                return no;
            }
            if (GetInitConfig().IsAppPackage && c != null)
            {
                return c.BasePackage.SNO;
            }
            return ResourceKeys.Empty();
        }

        /// <summary>
        /// 生成报表的菜单
        /// </summary>
        /// <param name="c"></param>
        /// <param name="sb"></param>
        /// <param name="r">报表主表</param>
        /// <param name="rowIndex"></param>
        /// <param name="packageNameNo"></param>
        /// <param name="actual_url"></param>
        /// <param name="png"></param>
        /// <param name="iconImage"></param>
        /// <returns></returns>
        internal virtual SysMenu CreateReportMenu(GenerateModel c, StringBuilder sb, SysReportMain r, int rowIndex, string packageNameNo, string actual_url, string png, IconImageType iconImage)
        {
            SysMenu newMenu = CreateMenu(c, MenuTargetType.Report, r.Name + ResourceKeys.菜单(), sb);
            newMenu.Css = r.SNO;
            newMenu.Target = png;
            newMenu.IconType = iconImage;
            newMenu.Name = r.Alias;
            newMenu.Code = actual_url;
            newMenu.Route = packageNameNo;
            newMenu.RowNo = rowIndex;
            newMenu.PackageNo = NewTransIdn(c, r.PackageNo);
            return newMenu;
        }
        /// <summary>
        /// 生成自由页面的菜单
        /// </summary>
        /// <param name="c"></param>
        /// <param name="sb"></param>
        /// <param name="r"></param>
        /// <param name="menuName"></param>
        /// <param name="rowIndex"></param>
        /// <param name="packageNameNo"></param>
        /// <param name="actual_url"></param>
        /// <param name="p"></param>
        /// <param name="iconImage"></param>
        /// <returns></returns>
        internal virtual SysMenu CreateFreePageMenu(GenerateModel c, StringBuilder sb, SysFreePage r, string menuName, int rowIndex, string packageNameNo, string actual_url, string p, IconImageType iconImage)
        {
            SysMenu newMenu = CreateMenu(c, MenuTargetType.FreePage, menuName + r.Name, sb);
            newMenu.Css = r.SNO;
            newMenu.Target = p;
            newMenu.IconType = iconImage;
            newMenu.Route = packageNameNo;
            newMenu.Name = r.Alias;
            newMenu.Code = actual_url;
            newMenu.RowNo = rowIndex;
            newMenu.PackageNo = NewTransIdn(c, r.PackageNo);
            return newMenu;
        }

        /// <summary>
        /// 生成一个代表导向目录的菜单
        /// </summary>
        /// <param name="c"></param>
        /// <param name="sb"></param>
        /// <param name="r">目录SNO</param>
        /// <param name="name">目录名称</param>
        /// <param name="rowIndex"></param>
        /// <param name="actual_url"></param>
        /// <param name="png"></param>
        /// <param name="iconImage"></param>
        /// <returns></returns>
        internal virtual SysMenu CreateNothingMenu(GenerateModel c, StringBuilder sb, string r, string name, int rowIndex, string actual_url, string png, IconImageType iconImage)
        {
            // A directory menu uses the directory SNO r as its key context and clears Css. It
            // keeps the None route from CreateMenu and sets no PackageNo.
            SysMenu newMenu = CreateMenu(c, MenuTargetType.Nothing, r, sb);
            newMenu.Css = null;
            newMenu.Target = png;
            newMenu.IconType = iconImage;
            newMenu.Name = name;
            newMenu.Code = actual_url;
            newMenu.RowNo = rowIndex;
            return newMenu;
        }

        /// <summary>
        /// 添加菜单
        /// </summary>
        /// <param name="c"></param>
        /// <param name="targetType"></param>
        /// <param name="context"></param>
        /// <param name="sb"></param>
        /// <returns></returns>
        internal virtual SysMenu CreateMenu(GenerateModel c, MenuTargetType targetType, string context, StringBuilder sb)
        {
            SysMenu menu = new SysMenu();
            InitPackageFields(menu);
            menu.TargetType = targetType;
            // The key joins c.TitleCaseAlias, the first letter of the target type's name, and the
            // context; for a Report menu of model "Crm" the first part is "CrmR". Form and
            // FreePage both give "F", so only the context separates their keys.
            menu.SNO = KeyMigrator.BuildInitKey(InitSnoKey.SM, new string[] { c.TitleCaseAlias + targetType.ToString().Substring(0, 1), context });
            // Route defaults to None. The form, report and free-page builders replace it; the
            // directory builder does not.
            menu.Route = ResourceKeys.None();
            menu.TargetLayout = MenuTargetLayout.Default;
            menu.Order = 0;
            menu.Tag = ResourceKeys.Empty();
            return menu;
        }

    }
}
