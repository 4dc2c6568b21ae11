/*
 * Supplies preset DefaultOperateDetail instances whose Description holds a call script, which
 * ApplyTo later copies to SysOperate.ImageUrl. BuildScript picks the local or the regular call
 * text depending on AppEnvironment.IsGlobalCacheDisabled(). The static fields are built once when
 * the type is first initialized, so their scripts reflect that setting at that moment. The Create
 * methods build a new detail with the current setting on each call. GlobalDefaultOperateConfig has
 * nothing beyond an empty constructor.
 */
using Core2;
using QuanoTec.Sys.Global;

namespace QuanoTec.Sys.Model
{
    public class GlobalDefaultOperateConfig
    {
        public GlobalDefaultOperateConfig()
        {

        }
    }

    public class SysDefaultOperate
    {
        /// <summary>
        /// These details are shared static instances. A caller that changes one through its
        /// internal setters changes it for every other user of the field.
        /// </summary>
        internal static DefaultOperateDetail PrimaryDetail = MakeDefaultOperate(ResourceKeys.PrimaryDetailName, ResourceKeys.PrimaryDetailLocalCall, ResourceKeys.PrimaryDetailCall);
        internal static DefaultOperateDetail SecondaryDetail = MakeDefaultOperate(ResourceKeys.SecondaryDetailName, ResourceKeys.SecondaryDetailLocalCall, ResourceKeys.SecondaryDetailCall);
        internal static DefaultOperateDetail ThirdDetail = MakeDefaultOperate(ResourceKeys.ThirdDetailName, ResourceKeys.ThirdDetailLocalCall, ResourceKeys.ThirdDetailCall);
        internal static DefaultOperateDetail FourthDetail = MakeDefaultOperate(ResourceKeys.FourthDetailName, ResourceKeys.FourthDetailLocalCall, ResourceKeys.FourthDetailCall);
        internal static DefaultOperateDetail FifthDetail = MakeDefaultOperate(ResourceKeys.FifthDetailName, ResourceKeys.FifthDetailLocalCall, ResourceKeys.FifthDetailCall);
        internal static DefaultOperateDetail SixthDetail = MakeDefaultOperate(ResourceKeys.FourthDetailName, ResourceKeys.FourthDetailLocalCall, ResourceKeys.FourthDetailCall);

        /// <summary>
        /// Returns a new detail on each call, named ResourceKeys.DefaultDetailName, with only Name
        /// and Description set.
        /// </summary>
        internal static DefaultOperateDetail CreateDefaultDetail()
        {
            DefaultOperateDetail result = new DefaultOperateDetail() { Name = ResourceKeys.DefaultDetailName };
            result.SetDescription(BuildScript(ResourceKeys.DefaultDetailLocalCall, ResourceKeys.DefaultDetailCall));
            return result;
        }

        internal static DefaultOperateDetail CreateSecondaryDetail()
        {
            DefaultOperateDetail result = new DefaultOperateDetail() { Name = ResourceKeys.AlternateDetailName };
            result.SetDescription(BuildScript(ResourceKeys.AlternateDetailLocalCall, ResourceKeys.AlternateDetailCall));
            return result;
        }

        /// <summary>
        /// When the global cache is disabled, the result is LocalCallPrefix + callCn +
        /// CallSuffix(). Otherwise it is CallPrefix + callEn + CallSuffix(). The unused call
        /// argument is ignored.
        /// </summary>
        internal static string BuildScript(string callCn, string callEn)
        {
            if (AppEnvironment.IsGlobalCacheDisabled())
            {
                return ResourceKeys.LocalCallPrefix + callCn + ResourceKeys.CallSuffix();
            }
            return ResourceKeys.CallPrefix + callEn + ResourceKeys.CallSuffix();
        }

        /// <summary>
        /// Used only by the static field initializers, so each preset is built exactly once per
        /// type initialization.
        /// </summary>
        static DefaultOperateDetail MakeDefaultOperate(string name, string callCn, string callEn)
        {
            DefaultOperateDetail result = new DefaultOperateDetail() { Name = name };
            result.SetDescription(BuildScript(callCn, callEn));
            return result;
        }
       
    }
}
