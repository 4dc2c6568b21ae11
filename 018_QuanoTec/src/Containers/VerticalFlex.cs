/*
 * Flex container preset to the vflex tag style, with its rule state field set to mode 2 and a
 * fixed URL.
 */
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core2;
namespace Containers
{
    internal class VerticalFlex : Widgets.FlexModel
    {
        internal VerticalFlex() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.vflex);
            Rule.StateField.ModeValue = 2;
            Rule.StateField.Url = ResourceKeys.aqbo();
        }
    }
}
