/*
 * Flex container preset to the hflex tag style, with its rule state field set to mode 2 and a
 * fixed URL.
 */
using QuanoTec.Design;
using QuanoTec.Sys.GenCode;
using Core2;
namespace Containers
{
    internal class HorizontalFlex : Widgets.FlexModel
    {
        internal HorizontalFlex() : base()
        {
            this.SetTagStyle(QuanoTec.Design.ModelTagStyle.hflex);
            Rule.StateField.ModeValue = 2;
            Rule.StateField.Url = ResourceKeys.aqbk();
        }
    }
}
