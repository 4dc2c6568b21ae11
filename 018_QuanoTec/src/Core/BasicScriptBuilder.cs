/*
 * Turns a system setting into generated source text and a namespace import list.
 * ValidateBasicSetting fills a TableDefinition from the setting and runs the basic column check.
 * It also runs the task check when the setting is enabled and the workflow check when it is
 * locked, and only after all of them pass does it call BuildBasicScript. BuildBasicScript joins
 * resource fragments with table, model and column names, using the small helpers here for optional
 * key, field and assignment pieces. It writes the code and the import list to the two ref strings.
 */
using QuanoTec.Sys.Model;
using DataAccess2;
using com.jalvanix.ixritec.appcom.common.framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Core
{
    /// <summary>
    /// Holds no state; every member is static and works only on its arguments.
    /// </summary>
    class BasicScriptBuilder
    {
        //新模式代码生成
        internal static bool ValidateBasicSetting(string userKey, QuanoTec.Sys.Model.SysSetting setting, SystemDataCache bridge, ref string strCode, ref string strTableInsert, StringBuilder sbError)
        {
            // A null setting or cache is treated as nothing to generate. It reports success and
            // leaves strCode and strTableInsert as the caller passed them.
            if (setting == null || bridge == null)
            {
                return true;
            }
            //一些协助性计算
            var config = new TableDefinition();
            // The global primary key type from the cache is passed in together with the setting
            // when the definition is filled.
            QuanoTec.AppTools.SoftInitTool.FillSettingFields(config, setting, bridge.GetGlobalSettings().PrimaryKeytype);
            //判断数据是否正确
            if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureBasicColumns(userKey, config, setting, sbError))
            {
                return false;
            }
            // Task columns are checked only for an enabled setting and workflow columns only for a
            // locked one; both checks can apply to the same setting.
            if (setting.GetEnabled())
            {
                if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureTaskColumns(userKey, config, setting, sbError))
                {
                    return false;
                }
            }
            if (setting.GetLocked())
            {
                if (!QuanoTec.WebApp.Service.SysSettingController.ConfigureWorkFlowColumns(userKey, config, setting, sbError))
                {
                    return false;
                }
            }
            // Reached only after every applicable check has passed.
            BuildBasicScript(config, bridge, ref strCode, ref strTableInsert, sbError);
            return true;
        }
        /// <summary>
        /// 生成代码
        /// </summary>
        internal static void BuildBasicScript(TableDefinition config, SystemDataCache bridge, ref string strCode, ref string strTableInsert, StringBuilder sbError)
        {
            List<string> namespaceList = new List<string>();
            var tableWork = config.Table;
            var tableLine = config.LookupList;
            var barTryAgain = SysSetColumn.FindColumnBySNO(tableWork.ColumnList, tableLine.Caption);
            // depotUp is found by the lookup list's target-table serial number among the main
            // table's columns; its name is written just before the main assignment block.
            var depotUp = SysSetColumn.FindColumnBySNO(tableWork.ColumnList, tableLine.TargetTable);
            var tableWorkColumnList = tableWork.ColumnList;
            // dicWork is never filled here, so BuildColumnAssignment matches each main-table
            // column by the literal name it is given.
            var dicWork = new ZmHash();
            // exsitField gates the child-table and reference-table locals on whether config has a
            // child table.
            bool exsitField = config.ChildTable != null;
            var pt1 = exsitField ? config.ChildTable : null;
            var pt1f1 = exsitField ? config.NameColumn : null;
            var pt1f2 = exsitField ? config.SortColumn : null;
            var pt1f3 = exsitField ? config.StatusColumn : null;
            var viewBar = config.TypeList; var viewUp = exsitField ? config.ReferenceTable : null; var viewdown = exsitField ? config.CreatedColumn : null; var viewDo = exsitField ? config.UpdatedColumn : null;
            // downTryAgain is the reference-table column found by the type list's target-table
            // number; its name is written before the reference assignment block.
            var downTryAgain = SysSetColumn.FindColumnBySNO(viewUp.ColumnList, viewBar.TargetTable);
            var viewUpColumnList = viewUp.ColumnList; var viewUpDic = new ZmHash();
            // tableName comes from the reference table and modelName from the main table; both are
            // spliced repeatedly into the fragments below.
            var tableName = viewUp.Name;
            var modelName = tableWork.Name;
            var entityName = pt1.Name;
            //同时开展加载类空间
            AddBasicTableNamespaces(namespaceList, bridge, viewUp);
            AddBasicTableNamespaces(namespaceList, bridge, tableWork);
            AddBasicTableNamespaces(namespaceList, bridge, pt1);

            // Entity presence depends only on config.Name being non-empty. It switches both entity
            // strings from ahpr to axpc and axpd and enables the extra axpj and axpo fragments.
            bool exsitEntity = !string.IsNullOrEmpty(config.Name);
            string entityString = Core2.ResourceKeys.ahpr();
            string entityString1 = Core2.ResourceKeys.ahpr();
            //存在实体类
            if (exsitEntity)
            {
                entityString = Core2.ResourceKeys.axpc();
                entityString1 = Core2.ResourceKeys.axpd();
            }
            //处理其他部分
            StringBuilder sbResult = new StringBuilder();
            sbResult.Append(Core2.ResourceKeys.axpe() + modelName + Core2.ResourceKeys.axpf() + tableName + Core2.ResourceKeys.axpg() + entityName + Core2.ResourceKeys.axph() + entityString + Core2.ResourceKeys.axpi());
            if (exsitEntity)
            {
                sbResult.Append(Core2.ResourceKeys.axpj());
            }
            sbResult.Append(Core2.ResourceKeys.axpk() + entityString1 + Core2.ResourceKeys.axpl());
            sbResult.Append(Core2.ResourceKeys.axpm() + entityString + Core2.ResourceKeys.axpn());
            if (exsitEntity)
            {
                sbResult.Append(Core2.ResourceKeys.axpo());
            }
            sbResult.Append(Core2.ResourceKeys.axpp());
            sbResult.Append(Core2.ResourceKeys.axpq());
            // Each OAuth data entry of the setting adds one namespace built from avch and the
            // entry's name plus alik, and one load line built from that same entity name.
            var useWork = config.Setting;
            var uses = useWork.GetOauthDataList();
            var tabMap = Core2.ResourceKeys.axpr();
            List<string> tabMapStepList = new List<string>();
            int indexInt = 0;
            foreach (ZmHash uu in uses)
            {
                var useName = uu.GetStringValue(Core2.ResourceKeys.aknj());
                var useKey = uu.GetStringValue(Core2.ResourceKeys.ajsv());
                var useEntity = useName + Core2.ResourceKeys.alik();
                List<string> vDemandStr = new List<string>();
                vDemandStr.Add(Core2.ResourceKeys.avch());
                vDemandStr.Add(useEntity);
                namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vDemandStr.ToArray()).ToWrappedString());
                var strLoad = Core2.ResourceKeys.axps() + useEntity + Core2.ResourceKeys.awjs();
                // The first entry's load line becomes tabMap, and every later entry becomes a
                // wrapped step in tabMapStepList built around its name. Example: for entries A, B
                // and C, tabMap holds A's load line and the list holds steps for B and C. With no
                // entries, tabMap keeps its axpr value and the list stays empty.
                if (indexInt == 0)
                {
                    tabMap = strLoad;
                }
                else
                {
                    var tabLoad = Core2.ResourceKeys.axpt() + useName + Core2.ResourceKeys.axpu();
                    tabLoad += Core2.ResourceKeys.axpv();
                    tabLoad += Core2.ResourceKeys.axpw() + strLoad + Core2.ResourceKeys.axcr();
                    tabLoad += Core2.ResourceKeys.axpx();
                    tabMapStepList.Add(tabLoad);
                }
                indexInt++;
            }
            // The later steps are joined with axpz and placed ahead of tabMap in the output.
            sbResult.Append(Core2.ResourceKeys.axpy() + String.Join(Core2.ResourceKeys.axpz(), tabMapStepList.ToArray()) + Core2.ResourceKeys.axqa() + tabMap + Core2.ResourceKeys.axqb());

            // The main-table section takes its field reference and its name-based suffix from the
            // ales prefix and the configured column.
            sbResult.Append(Core2.ResourceKeys.axqc() + tableName + Core2.ResourceKeys.axqd() + tableName + Core2.ResourceKeys.axqe() + tableName + Core2.ResourceKeys.axqf() + tableName + Core2.ResourceKeys.axqg() + tableName + Core2.ResourceKeys.axqh() + modelName + Core2.ResourceKeys.axqi() + modelName + Core2.ResourceKeys.axqj() + modelName + Core2.ResourceKeys.axqk() + modelName + Core2.ResourceKeys.axql() + modelName + Core2.ResourceKeys.axou() + WorkflowSqlGenerator.BuildFieldReference(config, Core2.ResourceKeys.ales(), config.Column.Name) + Core2.ResourceKeys.aizp() +
                GetFieldSuffix(config, Core2.ResourceKeys.ales()) + Core2.ResourceKeys.axqm() + modelName + Core2.ResourceKeys.axqn());
            sbResult.AppendLine(Core2.ResourceKeys.axqo() + depotUp.Name + Core2.ResourceKeys.axqp());
            // Each call tries one fixed column name against the main table. A miss still produces
            // a line, because AppendLine writes the returned ahpr string.
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.avvk(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axqq()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axqr(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axqs()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axqt(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axqu()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.avvz(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axqv()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axqw(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axqx()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axqy(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axqz()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axra(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrb()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrc(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrd()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axre(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrf()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.avvm(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrg()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrh(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axri()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrj(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrk()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.amtg(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrl()));
            // This one assignment is written only when it produced text, wrapped by axro and axrp
            // before it and aujn after it.
            var more = BuildColumnAssignment(Core2.ResourceKeys.axrm(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrn());
            if (!String.IsNullOrEmpty(more))
            {
                sbResult.AppendLine(Core2.ResourceKeys.axro());
                sbResult.AppendLine(Core2.ResourceKeys.axrp());
                sbResult.AppendLine(more);
                sbResult.AppendLine(Core2.ResourceKeys.aujn());
            }
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrq(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.aizx()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrr(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axrs()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrt(), tableWorkColumnList, dicWork, Core2.ResourceKeys.ales(), Core2.ResourceKeys.axru()));
            // The reference section repeats the pattern with the axsc prefix and the created
            // column's name.
            sbResult.Append(Core2.ResourceKeys.axrv() + modelName + Core2.ResourceKeys.axrw() + modelName + Core2.ResourceKeys.axrx() + modelName + Core2.ResourceKeys.axry() + modelName + Core2.ResourceKeys.axrz() + tableName + Core2.ResourceKeys.axsa() + tableName + Core2.ResourceKeys.axsb() + tableName + Core2.ResourceKeys.axqg() + tableName + Core2.ResourceKeys.axou() + WorkflowSqlGenerator.BuildFieldReference(config, Core2.ResourceKeys.axsc(), config.CreatedColumn.Name) + Core2.ResourceKeys.aizp() + GetFieldSuffix(config, Core2.ResourceKeys.axsc()) + Core2.ResourceKeys.axsd() + tableName + Core2.ResourceKeys.axse());
            sbResult.AppendLine(Core2.ResourceKeys.axsf() + downTryAgain.Name + Core2.ResourceKeys.axsg());
            // Reference-table assignments use viewUpDic, which is also never filled, so their
            // names match literally too.
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrr(), viewUpColumnList, viewUpDic, Core2.ResourceKeys.axsc(), Core2.ResourceKeys.axsh()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axqr(), viewUpColumnList, viewUpDic, Core2.ResourceKeys.axsc(), Core2.ResourceKeys.axsi()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.amtg(), viewUpColumnList, viewUpDic, Core2.ResourceKeys.axsc(), Core2.ResourceKeys.axsj()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axrj(), viewUpColumnList, viewUpDic, Core2.ResourceKeys.axsc(), Core2.ResourceKeys.axsk()));
            sbResult.AppendLine(BuildColumnAssignment(Core2.ResourceKeys.axsl(), viewUpColumnList, viewUpDic, Core2.ResourceKeys.axsc(), Core2.ResourceKeys.axsm()));
            // strId1 is the key where-clause for axsn, and strId2 is the key value passed as the
            // saved value. For a Guid key strId2 is axsn unchanged; otherwise WrapKeyValue wraps
            // it with the sequence type.
            var strId1 = GetKeyWhereClause(config, Core2.ResourceKeys.axsn()); var strId2 = WrapKeyValue(config, Core2.ResourceKeys.axsn()); var saveRooms = BuildColumnAssignment(Core2.ResourceKeys.axso(), viewUpColumnList, viewUpDic, Core2.ResourceKeys.axsc(), strId2);
            // If no axso column exists, saveRooms is the ahpr string and the section carries only
            // the where-clause part.
            sbResult.Append(Core2.ResourceKeys.axsp() + strId1 + Core2.ResourceKeys.axsq() + saveRooms + Core2.ResourceKeys.axsr());
            sbResult.Append(Core2.ResourceKeys.axss() + config.CreatedColumn.Name + Core2.ResourceKeys.axst()
                 + Core2.ResourceKeys.axsu() + tableName + Core2.ResourceKeys.axsv() + tableName + Core2.ResourceKeys.axsw() + tableName + Core2.ResourceKeys.axsx() + tableName + Core2.ResourceKeys.axsy());
            // The key expression is written only for a named config, the same condition
            // GetKeyExpression checks itself.
            if (!String.IsNullOrEmpty(config.Name))
            {
                var strKey = GetKeyExpression(config);
                sbResult.Append(Core2.ResourceKeys.axsz() + strKey + Core2.ResourceKeys.aums());
            }
            sbResult.Append(Core2.ResourceKeys.axta() + modelName + Core2.ResourceKeys.axtb() + modelName + Core2.ResourceKeys.axtc() + modelName + Core2.ResourceKeys.axtb() + modelName + Core2.ResourceKeys.axtd() + tableName + Core2.ResourceKeys.axte() + tableName + Core2.ResourceKeys.axtf() + tableName + Core2.ResourceKeys.axte() + tableName + Core2.ResourceKeys.axtg());
            sbResult.AppendLine(Core2.ResourceKeys.aizp());
            // strCode receives the whole text. strTableInsert joins every gathered namespace with
            // axpa and then appends axth.
            strCode = sbResult.ToString();
            strTableInsert = String.Join(Core2.ResourceKeys.axpa(), namespaceList);
            strTableInsert += Core2.ResourceKeys.axth();
        }

        /// <summary>
        /// 获取Key
        /// </summary>
        private static string GetKeyExpression(TableDefinition config)
        {
            if (!string.IsNullOrEmpty(config.Name))
            {
                if (config.KeyType == QuanoTec.Sys.Model.PrimaryKeyType.Guid)
                {
                    return Core2.ResourceKeys.aiww() + config.Name + Core2.ResourceKeys.axti();
                }
                else
                {
                    return Core2.ResourceKeys.aiww() + config.Name + Core2.ResourceKeys.axtj() + config.GetSeqType + Core2.ResourceKeys.axtk();
                }
            }
            return Core2.ResourceKeys.ahpr();
        }
        /// <summary>
        /// Example: for a non-Guid key with sequence type S and key k, the result is axtl + S +
        /// aiwz + k + aums. A Guid key returns k as is.
        /// </summary>
        private static string WrapKeyValue(TableDefinition config, string strKey)
        {
            if (config.KeyType == QuanoTec.Sys.Model.PrimaryKeyType.Guid)
            {
                return strKey;
            }
            else
            {
                return Core2.ResourceKeys.axtl() + config.GetSeqType + Core2.ResourceKeys.aiwz() + strKey + Core2.ResourceKeys.aums();
            }
        }
        /// <summary>
        /// Maps strMatch through inDic when inDic has that key, then looks the column up by name.
        /// On a hit it returns strPrefix, aige, the column's own Name, ahyg, strValue and aiyq; on
        /// a miss it returns ahpr. Because the column's Name is what gets emitted, the match name
        /// only has to find the column.
        /// </summary>
        private static string BuildColumnAssignment(string strMatch, List<SysSetColumn> columns, ZmHash inDic, string strPrefix, string strValue)
        {
            string strColumn = strMatch;
            if (inDic.ContainsKey(strMatch))
            {
                strColumn = inDic.GetStringValue(strMatch);
            }
            var column = SysSetColumn.FindColumnByName(columns, strColumn);
            if (column == null)
            {
                return Core2.ResourceKeys.ahpr();
            }
            return strPrefix + Core2.ResourceKeys.aige() + column.Name + Core2.ResourceKeys.ahyg() + strValue + Core2.ResourceKeys.aiyq();
        }
        /// <summary>
        /// An unnamed config gives ahpr. Otherwise the result is prefix, aige, the name, axtm, the
        /// sequence type and axtn, whatever the key type.
        /// </summary>
        internal static string GetFieldSuffix(TableDefinition config, string prefix)
        {
            if (!string.IsNullOrEmpty(config.Name))
            {
                return prefix + Core2.ResourceKeys.aige() + config.Name + Core2.ResourceKeys.axtm() + config.GetSeqType + Core2.ResourceKeys.axtn();
            }
            return Core2.ResourceKeys.ahpr();
        }
        /// <summary>
        /// A Guid key closes the name with aphd; any other key repeats the name between axtp and
        /// axtq.
        /// </summary>
        internal static string GetGuidKeyExpression(TableDefinition config, string strName)
        {
            if (config.KeyType == QuanoTec.Sys.Model.PrimaryKeyType.Guid)
            {
                return Core2.ResourceKeys.axto() + strName + Core2.ResourceKeys.aphd();
            }

            return Core2.ResourceKeys.axto() + strName + Core2.ResourceKeys.axtp() + strName + Core2.ResourceKeys.axtq();
        }
        /// <summary>
        /// Same shape as GetGuidKeyExpression but opened with axtr; a non-Guid key repeats the name
        /// between axts and axtt.
        /// </summary>
        internal static string GetKeyWhereClause(TableDefinition config, string strName)
        {
            if (config.KeyType == QuanoTec.Sys.Model.PrimaryKeyType.Guid)
            {
                return Core2.ResourceKeys.axtr() + strName + Core2.ResourceKeys.aphd();
            }

            return Core2.ResourceKeys.axtr() + strName + Core2.ResourceKeys.axts() + strName + Core2.ResourceKeys.axtt();
        }

        /// <summary>
        /// Adds exactly three entries, each built from the table's display-name prefix plus two
        /// more parts: aufc with anvf+name+akkc, aufb with name+akkc, and apys with the bare name.
        /// Each entry is built in a fresh list, so segments from one entry never leak into the
        /// next.
        /// </summary>
        internal static void AddBasicTableNamespaces(List<string> namespaceList, SystemDataCache bridge, QuanoTec.Sys.Model.SysSetTable table)
        {
            string tableName = table.Name;
            List<string> vStr = new List<string>();
            // The display-name prefix is fetched once and copied into each of the three lists.
            var nameSpaceList = bridge.GetDisplayNames(table.SourceCode, table.SourceName);
            vStr.AddRange(nameSpaceList);
            vStr.Add(Core2.ResourceKeys.aufc());
            string vName = Core2.ResourceKeys.anvf() + tableName + Core2.ResourceKeys.akkc();
            vStr.Add(vName);
            namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vStr.ToArray()).ToWrappedString());
            List<string> vsStr = new List<string>();
            vsStr.AddRange(nameSpaceList);
            vsStr.Add(Core2.ResourceKeys.aufb());
            string vsName = tableName + Core2.ResourceKeys.akkc();
            vsStr.Add(vsName);
            namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vsStr.ToArray()).ToWrappedString());
            List<string> vsModelStr = new List<string>();
            vsModelStr.AddRange(nameSpaceList);
            vsModelStr.Add(Core2.ResourceKeys.apys());
            vsModelStr.Add(tableName);
            namespaceList.Add(bridge.GetNamespaceRule().NewSelfNameSpace(vsModelStr.ToArray()).ToWrappedString());
        }
    }
}
