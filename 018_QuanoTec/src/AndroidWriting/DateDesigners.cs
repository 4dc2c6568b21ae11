/*
 * Designers for two picker controls: each supplies its own tag name and a static factory. The
 * factory asks the shared model registry for a model of the matching tag style and casts it with
 * as, so it returns null whenever the registry hands back any other type.
 */
using QuanoTec.Design;

namespace AndroidWriting
{
    internal class DateDesigner : PageGeneration.DesignerBase
    {
        internal const string DateLabel = "日期选择框";

        internal override string GetTagName()
        {
            return Core2.ResourceKeys.amiq();
        }
        internal static DateDesigner GetInstance()
        {
            DateDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.ctrdateDesigner) as DateDesigner;

            return instance;
        }
    }

    internal class DateTimeDesigner : PageGeneration.DesignerBase
    {
        internal const string DateTimeLabel = "日期时间选择框";

        internal override string GetTagName()
        {
            return Core2.ResourceKeys.amir();
        }
        internal static DateTimeDesigner GetInstance()
        {
            DateTimeDesigner instance = Core.ModelRegistry2.Instance.CreateModelFor(QuanoTec.Design.ModelTagStyle.ctrdatetimeDesigner) as DateTimeDesigner;

            return instance;
        }
    }
}
