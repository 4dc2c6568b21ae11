using System.Text;
using Core;
using Core2;
using QuanoTec.Sys.Model;

namespace CodeGeneration
{
    /// <summary>
    /// Builds one module's free controller and stores it on the model as FreeController. When the
    /// module is indexed the controller also gets the blxg page, which AddFunctionMenus looks up
    /// by name for its menu entry. SaveFreeController later saves the controller and its pages.
    /// </summary>
    internal class PageControllerBuilder : SysSetupBuilder
    {
        internal void BuildControllerCode(GenerateModel model, StringBuilder sb)
        {
            SysFreeController controller = CreateFreeController(model, model.TitleCaseAlias, sb);
            controller.Alias = model.PageTitle;
            model.FreeController = controller;
            if (model.IsIndexed)
            {
                CreateFreePage(model, controller, ResourceKeys.blxg(), sb);
            }
        }

        /// <summary>
        /// A column reference in generated code: prefix and owner name the variable, the column's
        /// physical name follows after the member separator, then the suffix.
        /// </summary>
        internal static string BuildColumnDefinition(string prefix, string owner, SysSetColumn column, string suffix)
        {
            return prefix + owner + ResourceKeys.aige() + column.PhysicalColumnName + suffix;
        }
    }
}
