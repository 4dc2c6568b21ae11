/*
 * Gives script code the current business database, page-level lookup data and flow-definition
 * helpers. Page data is reached through a chain: GetPageContext fetches and caches the per-request
 * cache, GetPageState reads its context info, and the view and template accessors read fields of
 * that, so RenderTemplate ends in a code-table lookup. One flowDefine field backs both the plain
 * and the "current" getter and setter pairs. The step finders scan a definition's step list using
 * the start and stop tag tests.
 */
namespace App.Localization
{
    using System;
    using com.jalvanix.ixritec.appcom.common.db;
    using com.jalvanix.ixritec.appcom.common.framework;
    using QuanoTec.Sys.Formula;
    internal class FlowHelper : DataAccess2.IDbProvider
    {
        private DataAccess2.SystemDataCache systemDataCache;
        private QuanoTec.Sys.Formula.FlowDefine flowDefine;
        public string GetSafeFileName(string db)
        {
            return TruncateFileName(db);
        }
        /// <summary>
        /// Null or empty input, or an empty result from ZmFile.GetFileName, yields the same default
        /// string. Otherwise the name is split on '.', and a first segment longer than six
        /// characters is replaced and the parts are rejoined with the resource separator. For
        /// example, "reports.db" has a seven-character head and is rewritten, while "data.db" is
        /// returned unchanged.
        /// </summary>
        internal static string TruncateFileName(string db)
        {
            if (string.IsNullOrEmpty(db))
            {
                return Core2.ResourceKeys.alpq();
            }
            string fileName = ZmFile.GetFileName(db);
            if (!string.IsNullOrEmpty(fileName))
            {
                string[] array = fileName.Split('.');
                string text = array[0];
                if (text.Length > 6)
                {
                    text = Core2.ResourceKeys.bhpw();
                    array[0] = text;
                    fileName = string.Join(Core2.ResourceKeys.aige(), array);
                }
                return fileName;
            }
            return Core2.ResourceKeys.alpq();
        }
        public BaseProvider CurDb => GetCurDb();
        public BaseProvider GetCurDb()
        {
            return QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
        }
        internal DataAccess2.SystemDataCache GetPageContext() {
            // Only a non-null lookup result is kept, so a missing item is looked up again on the
            // next call.
            if (systemDataCache == null) {
                systemDataCache = HttpContextStatic.GetCurrentItem(Core2.ResourceKeys.akjo()) as DataAccess2.SystemDataCache;
            }
            return systemDataCache;
        }
        internal Core.PickListCache GetPageState() {
            return GetPageContext().GetContextInfo();
        }
        internal Storage.EntityResolver GetViewHelper() {
            return GetPageState().Definition;
        }
        internal Storage.CodeTableLookup GetTemplateRenderer() {
            return GetPageState().Settings;
        }
        public string RenderTemplate(string specCode, object commandData)
        {
            return GetTemplateRenderer().LookupValue(specCode, commandData);
        }
        public FlowDefine GetFlowDefine() {
            return flowDefine;
        }
        public void SetFlowDefine(FlowDefine value) {
            flowDefine = value;
        }
        public FlowDefine GetCurrentFlowDefine()
        {
            return flowDefine;
        }
        public void SetCurrentFlowDefine(FlowDefine value)
        {
            flowDefine = value;
        }
        public bool IsStartTag(string myTag)
        {
            return myTag == Core2.ResourceKeys.bjaz();
        }
        public bool IsStopTag(string myTag)
        {
            return myTag == Core2.ResourceKeys.bjba();
        }
        /// <summary>
        /// Returns the first matching step in list order, or null when none matches; the start and
        /// by-Sno finders work the same way, and Sno is compared with case-sensitive string
        /// equality.
        /// </summary>
        internal FlowDefineStep FindStopStep(FlowDefine item) {
            foreach (FlowDefineStep item2 in item.FlowDefineStepList) {
                if (IsStopTag(item2.Tag)) {
                    return item2;
                }
            }
            return null;
        }
        internal FlowDefineStep FindStartStep(FlowDefine item) {
            foreach (FlowDefineStep item2 in item.FlowDefineStepList) {
                if (IsStartTag(item2.Tag)) {
                    return item2;
                }
            }
            return null;
        }
        internal FlowDefineStep FindStepBySno(FlowDefine item, string sno) {
            foreach (FlowDefineStep item2 in item.FlowDefineStepList) {
                if (item2.Sno == sno) {
                    return item2;
                }
            }
            return null;
        }
        public static int GetStepStateInitial()
        {
            return 0;
        }
        public static int GetStepStateRunning()
        {
            return 1;
        }
        public static int GetStepStateCompleted()
        {
            return 2;
        }
        public static int GetStepStateSkipped()
        {
            return 3;
        }
    }
}
