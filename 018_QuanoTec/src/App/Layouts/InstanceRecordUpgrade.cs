/*
 * Writes the current upgrade tag into one field of the install's global record, keyed by
 * context.Global.SerialNo, and then runs the base step; HasProjectFlag is fixed to false, so Title
 * uses the non-project prefix.
 */
using DallaRen;

namespace App.Layouts
{
    internal class InstanceRecordUpgrade : QuanoTec.Upgrade.UpgradeBase
    {
        [System.Runtime.CompilerServices.SpecialName]
        internal override bool HasProjectFlag()
        {
            return false;
        }

        internal override void UpgradeSchema(App.Export.InstallContext context)
        {
            SaveInstanceValue(GetUpgradeTag(), context.Global.SerialNo, context.LogBuilder);
            base.UpgradeSchema(context);
        }

        /// <summary>
        /// Wraps value in a one-entry field map under a fixed key and returns the success flag that
        /// UpdateRawFields reports.
        /// </summary>
        public static bool SaveInstanceValue(string value, string name, System.Text.StringBuilder log)
        {
            var dic = new System.Collections.Generic.Dictionary<string, object>();
            dic.Add(global::Core2.ResourceKeys.aqvq(), value);
            return QuanoTec.Sys.Service.BasicInstance<Services.SysGlobalService>.Instance.UpdateRawFields(QuanoTec.Sys.Global.AppEnvironment.CultureTag, name, dic, ref log);
        }
    }
}
