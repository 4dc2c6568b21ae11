/*
 * Renames one model entity, looked up by its SNO, and carries the new name into stored script
 * code. ExecReName dispatches on the bill type. Categories and settings have their Name saved and,
 * in automatic mode only, get text pairs built from the global name package list. Table, form and
 * report models always get pairs limited to their own SNO. ApplyNameMappingsToData then reads
 * seven groups of script, JavaScript, JSON and HTML columns from the primary database, replaces
 * each pair in each value, and writes back only the fields that changed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.DAL;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Service;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys;
using System.Data;
using DataAccess2;
using Services;

namespace QuanoTec.AppTools
{
    /// <summary>
    /// 	修改名称工具
    /// </summary>
    public class ReNameTool
    {
        /// <summary>
        /// 	执行名称的替换
        /// </summary>
        public static bool ExecReName(string cultureTag, ReNameBillType billType, string sno, string oldName, string newName,
            ReNameType reNameType, StringBuilder sbrMsg)
        {// 单据类型，编号，原来的名称，新的名称，重名类型（手动替换和自动替换）

            //1、确是是哪种类型，要操作哪行
            if (billType == ReNameBillType.SysCategory)
            {//目录 

                SysCategory sysCategory = null;
                if (!new SysCategoryDal().SelectBySNO(sno, out sysCategory, ref sbrMsg)) return false;
                // The new Name is saved before any script text is touched. If the setting lookup
                // below then fails, the method returns false with the category already renamed.
                sysCategory.Name = newName;
                //2、更改本身
                if (!new SysCategoryDal().Update(sysCategory, ref sbrMsg)) return false;

                //3、对于属性变量
                if (reNameType == ReNameType.Auto)
                {
                    // When sysCategory.IgnoreName is set, this dictionary stays empty, so only the
                    // pairs added by UpdateSysCategoryGroupName are applied.
                    Dictionary<string, string> namePairDic = new Dictionary<string, string>();

                    if (!sysCategory.IgnoreName)
                    {
                        SysSetting sysSetting = null;
                        if (!new SysSettingDal().SelectBySNO(sysCategory.AppNO, out sysSetting, ref sbrMsg)) return false;
                        List<string> curNameList = AppEnvironment.CurGlobal.NamePackageList;
                        List<string> reContentList = AppEnvironment.CurGlobal.NamePackageList;
                        if (!sysSetting.IgnoreName)
                        {
                            curNameList.Add(sysSetting.Name);
                            reContentList.Add(sysSetting.Name);
                        }

                        if (!sysCategory.IgnoreName)
                        {
                            //替换父路径的GroupName
                            curNameList.Add(oldName);
                            reContentList.Add(newName);
                        }

                        namePairDic = BuildNameMappings(curNameList, reContentList);
                    }

                    // Adds the quoted and group-name forms of the bare name to the same dictionary
                    // before it is applied.
                    UpdateSysCategoryGroupName(namePairDic, oldName, newName);
                    // ApplyNameMappingsToScripts uses SysFieldTypeData.Current with no row filter,
                    // so every row of the listed tables is scanned.
                    ReNameTool.ApplyNameMappingsToScripts(sbrMsg, namePairDic);
                }
            }
            else if (billType == ReNameBillType.SysSetting)
            {//应用

                SysSetting sysSetting = null;
                if (!new SysSettingDal().SelectBySNO(sno, out sysSetting, ref sbrMsg)) return false;
                sysSetting.Name = newName;
                //2、更改本身

                if (!new SysSettingDal().Update(sysSetting, ref sbrMsg)) return false;
                //3、对于属性变量
                if (reNameType == ReNameType.Auto)
                {
                    Dictionary<string, string> namePairDic = new Dictionary<string, string>();

                    if (!sysSetting.IgnoreName)
                    {
                        List<string> curNameList = AppEnvironment.CurGlobal.NamePackageList;
                        List<string> reContentList = AppEnvironment.CurGlobal.NamePackageList;
                        curNameList.Add(oldName);
                        reContentList.Add(newName);
                        namePairDic = BuildNameMappings(curNameList, reContentList);

                    }

                    UpdateSysCategoryGroupName(namePairDic, oldName, newName);
                    ReNameTool.ApplyNameMappingsToScripts(sbrMsg, namePairDic);
                }
            }
            else if (billType == ReNameBillType.SysSetTable)
            {//数据模型
                // Table, form and report models apply their pairs whatever reNameType is; only the
                // category and setting branches check for Auto.
                if (!SysSetTableUpdateGroupName(cultureTag, sno, oldName, newName, sbrMsg))
                {
                    return false;
                }
            }
            else if (billType == ReNameBillType.SysSetForm)
            {//表单模型
                if (!SysSetFormUpdateGroupName(cultureTag, sno, oldName, newName, sbrMsg))
                {
                    return false;
                }
            }
            else if (billType == ReNameBillType.SysReportMain)
            {//报表模型
                if (!SysReportMainUpdateGroupName(cultureTag, sno, oldName, newName, sbrMsg))
                {
                    return false;
                }
            }
            // Reached for every bill type, including one that matches no branch, but skipped after
            // any early false return.
            RunTimeScript(sbrMsg);//运行时更新脚本

            return true;
        }

        /// <summary>
        /// 	更改报表模型
        /// </summary>
        private static bool SysReportMainUpdateGroupName(string cultureTag, string sno, string oldName, string newName, StringBuilder sbrMsg)
        {
            SysReportMain sysReportMain = null;
            if (!new SysReportMainDal().SelectBySNO(sno, out sysReportMain, ref sbrMsg)) return false;
            sysReportMain.Name = newName;
            if (!new SysReportMainDal().Update(sysReportMain, ref sbrMsg)) return false;
            // Report and form renames replace only the bill-type form of the name, and only in
            // rows that match this SNO.
            UpdateReportMainFields(sysReportMain, oldName, newName, sbrMsg);
            return true;

        }
        internal static void UpdateReportMainFields(SysReportMain sysSetting, string oldName, string newName, StringBuilder sbrMsg)
        {
            Dictionary<string, string> namePairDic = new Dictionary<string, string>();
            AddPackageAndBillType(namePairDic, oldName, newName);

            SysFieldTypeData SysFieldTypeData = SysFieldTypeData.InitSysReportMainData();

            // This text is appended to each SELECT after SqlQuoteAnd, limiting the scan to rows of
            // this entity.
            ApplyNameMappingsToData(sbrMsg, SysFieldTypeData, namePairDic,
                "For SNO=" + sysSetting.SNO + "; ");
        }

        /// <summary>
        /// 	更改表单模型
        /// </summary>
        private static bool SysSetFormUpdateGroupName(string cultureTag, string sno, string oldName, string newName, StringBuilder sbrMsg)
        {
            SysSetForm sysSetForm = null;
            if (!new SysSetFormDAL().SelectBySNO(sno, out sysSetForm, ref sbrMsg)) return false;
            sysSetForm.Name = newName;
            if (!new SysSetFormDAL().Update(sysSetForm, ref sbrMsg)) return false;
            UpdateSetFormFields(sysSetForm, oldName, newName, sbrMsg);
            return true;

        }
        internal static void UpdateSetFormFields(SysSetForm sysSetting, string oldName, string newName, StringBuilder sbrMsg)
        {
            Dictionary<string, string> namePairDic = new Dictionary<string, string>();
            AddPackageAndBillType(namePairDic, oldName, newName);

            SysFieldTypeData SysFieldTypeData = SysFieldTypeData.InitSetFormData();

            ApplyNameMappingsToData(sbrMsg, SysFieldTypeData, namePairDic,
                "For SNO=" + sysSetting.SNO + "; ");
        }

        /// <summary>
        /// 	更改数据模型
        /// </summary>
        private static bool SysSetTableUpdateGroupName(string cultureTag, string sno, string oldName, string newName, StringBuilder sbrMsg)
        {
            SysSetTable sysSetTable = null;
            if (!new SysSetTableDal().SelectBySNO(sno, out sysSetTable, ref sbrMsg)) return false;
            sysSetTable.Name = newName;
            if (!new SysSetTableDal().Update(sysSetTable, ref sbrMsg)) return false;

            Dictionary<string, string> namePairDic = new Dictionary<string, string>();
            // Data models map the bare old name to the new one, unlike forms and reports, which
            // use the wrapped bill-type form.
            AddNamePair(namePairDic, oldName, newName);

            SysFieldTypeData SysFieldTypeData = SysFieldTypeData.InitSetTableData();

            ApplyNameMappingsToData(sbrMsg, SysFieldTypeData, namePairDic,
                "For SNO=" + sysSetTable.SNO + "; ");

            // The physical table is renamed after the model row and the scripts. The old table is
            // described by a new SysSetTable holding only the old name, and the saved sysSetTable
            // supplies the new one. A false result here leaves the row and scripts already
            // changed.
            if (!BasicInstance<SetTableService>.Instance.RenamePhysicalTable(cultureTag, new SysSetTable() {Name = oldName}, 
                sysSetTable, ref sbrMsg)) return false;
            return true;
        }

        private static void AddNamePair(Dictionary<string, string> namePairDic, string oldName, string newName)
        {
            // Equal names add no pair, which leaves the dictionary empty so that
            // ApplyNameMappingsToData returns without querying.
            if (oldName == newName) return;
            LoadGenData.AddReplacement(namePairDic, oldName, newName);
        }

        /// <summary>
        /// 	运行时脚本代码需要更新
        /// </summary>
        public static void RunTimeScript(StringBuilder sbrMsg)
        {
            // Both checks read their tree files with the GB2312 encoding constant, and any
            // messages go to sbrMsg.
            FormularForm.RunFormulaNameCheck(ConstString.FileEncoding_GB2312, ConstString.File_FormulaPropertyTreeFile, sbrMsg);
            FormularForm.RunFormulaListCheck(ConstString.FileEncoding_GB2312, ConstString.File_RunTimeScriptMethodTreeFile, sbrMsg);
        }


        /// <summary>
        /// 	更改名称
        /// </summary>
        private static void UpdateSysCategoryGroupName(Dictionary<string, string> namePairDic, string oldName, string newName)
        {
            // Equal names add nothing. Otherwise two pairs are added: one for the name between
            // SqlQuote marks and one for the name between VM_GroupName marks.
            if (oldName == newName) return;
            LoadGenData.AddReplacement(namePairDic, ConstString.SqlQuote + oldName + ConstString.SqlQuote, ConstString.SqlQuote + newName + ConstString.SqlQuote);
            LoadGenData.AddReplacement(namePairDic, ConstString.VM_GroupName + oldName + ConstString.VM_GroupName, ConstString.VM_GroupName + newName + ConstString.VM_GroupName);
        }

        private static void AddPackageAndBillType(Dictionary<string, string> namePairDic, string oldName, string newName)
        {
            if (oldName == newName) return;
            // The pair wraps the name between VM_BillType_MainTab and VM_NameSep, so the bare name
            // appearing anywhere else is left unchanged.
            LoadGenData.AddReplacement(namePairDic, ConstString.VM_BillType_MainTab + oldName + ConstString.VM_NameSep, ConstString.VM_BillType_MainTab + newName + ConstString.VM_NameSep);
        }

        internal static Dictionary<string, string> BuildNameMappings(List<string> originalList, List<string> newList)
        {
            // Adds one pair per separator, each joining all the original names against all the new
            // names. For example, ["P","Old"] and ["P","New"] give "P.Old" to "P.New", plus the
            // same pair joined with VM_NameSep2, VM_NameSep and VM_NameSep3.
            Dictionary<string, string> re = new Dictionary<string, string>();

            LoadGenData.AddReplacement(re, string.Join(".", originalList), string.Join(".", newList));
            LoadGenData.AddReplacement(re, string.Join(ConstString.VM_NameSep2, originalList), string.Join(ConstString.VM_NameSep2, newList));
            LoadGenData.AddReplacement(re, string.Join(ConstString.VM_NameSep, originalList), string.Join(ConstString.VM_NameSep, newList));
            LoadGenData.AddReplacement(re, string.Join(ConstString.VM_NameSep3, originalList), string.Join(ConstString.VM_NameSep3, newList));
            return re;
        }


        /// <summary>
        /// 	更改Sql方式的代码
        /// </summary>
        internal static void ApplyNameMappingsToScripts(StringBuilder sbrMsg, Dictionary<string, string> namePairDic)
        {
            ApplyNameMappingsToData(sbrMsg, SysFieldTypeData.Current, namePairDic);
        }

        /// <summary>
        /// 	更改Sql方式的代码
        /// </summary>
        internal static void ApplyNameMappingsToData(StringBuilder sbrMsg, SysFieldTypeData sysFieldTypeData, Dictionary<string, string> namePairDic, string wherePlus = "")
        {
            // A null or empty dictionary ends the method before any database access.
            if (namePairDic == null || namePairDic.Count == 0) return;
            SysSetDatabase mbdb = AppEnvironment.PRIMARY_DB;

            // Each group maps table names to lists of column names, and the same pairs and row
            // filter are applied to all seven groups in turn.
            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.scriptFieldDic, DallaRen.LanguageType.ZmScript,
                false, ConstString.Field_ScriptCSharpCode, wherePlus, mbdb, sbrMsg);

            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.scriptMethodFieldDic, DallaRen.LanguageType.ZmScript,
                false, ConstString.Field_ScriptMethodCode, wherePlus, mbdb, sbrMsg);

            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.scriptClassFieldDic, DallaRen.LanguageType.ZmScript,
                true, ConstString.Field_ScriptCSharpCode, wherePlus, mbdb, sbrMsg);

            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.jsMethodFieldDic, DallaRen.LanguageType.JavaScript,
                false, ConstString.Field_ScriptJsCode, wherePlus, mbdb, sbrMsg);

            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.jsClassFieldDic, DallaRen.LanguageType.JavaScript,
                true, ConstString.Field_ScriptJsCode, wherePlus, mbdb, sbrMsg);

            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.jsonFieldDic, DallaRen.LanguageType.JavaScript,
                true, ConstString.Field_ScriptJsCode, wherePlus, mbdb, sbrMsg);

            ReplaceNamesInScriptFields(namePairDic, sysFieldTypeData.htmlFieldDic, DallaRen.LanguageType.JavaScript,
                true, ConstString.Field_ScriptJsCode, wherePlus, mbdb, sbrMsg);
        }

        /// <summary>
        /// 	替换脚本字段中的名称，有变化的字段写回数据库
        /// </summary>
        internal static void ReplaceNamesInScriptFields(Dictionary<string, string> namePairDic, Dictionary<string, List<string>> scriptFieldDic,
            DallaRen.LanguageType languageType, bool isFullSame, string Field_ScriptCSharpCode, 
            string wherePlus, SysSetDatabase mbdb, StringBuilder sbMsg)
        {
            foreach (string TabName in scriptFieldDic.Keys)
            {
                // One SELECT per table reads the script type, NO, IsEnable and every listed
                // column.
                List<string> FieldNameCollection = scriptFieldDic[TabName];
                //1、执行查询
                String fn = ConstString.Field_ScriptTypeType + " ,NO,IsEnable,"
                    + string.Join(", ", FieldNameCollection) + " From " + TabName;

                if (!String.IsNullOrEmpty(wherePlus))
                {
                    // wherePlus narrows the rows; when it is empty, every row of the table is
                    // read.
                    fn += ConstString.SqlQuoteAnd + wherePlus;
                }
                DataTable dt = LoadGenData.SelectSql(fn, mbdb);
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // NO identifies the row in the UPDATE built below.
                        String ScriptTypeType_no = DbUtil.GetRowStringValue(dr, ConstString.FIELD_NO);
                        //2、集体依次迭代操作
                        foreach (string FieldName in FieldNameCollection)
                        {
                            String oldContent = DbUtil.GetRowStringValue(dr, FieldName);
                            if (!String.IsNullOrEmpty(oldContent))
                            {
                                bool isChanged = false;
                                // Keys are applied one after another to the running text, so a
                                // later key can match text produced by an earlier replacement;
                                // isChanged records whether any key was found.
                                foreach (var item in namePairDic.Keys)
                                {
                                    if (oldContent.Contains(item))
                                    {
                                        oldContent = oldContent.Replace(item, namePairDic[item]);
                                        isChanged = true;
                                    }
                                }
                                if (isChanged)
                                {
                                    // Only changed, non-empty fields are written, with one UPDATE
                                    // per field. The new text is bound as a parameter named after
                                    // the column rather than placed in the SQL text.
                                    UpDateGenCSharpCodeSql("Update " + TabName + ConstString.CSHAPE_LOG_1
                                        + FieldName + ConstString.NameChange_field + FieldName + ConstString.Sql_No
                                    + ScriptTypeType_no + "; ", FieldName, oldContent, AppEnvironment.PRIMARY_DB);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 	执行带参数的更新语句
        /// </summary>
        private static void UpDateGenCSharpCodeSql(string sql, string FieldName, string FieldValue, SysSetDatabase mbdb)
        {
            // A new provider is created for every single update.
            IProvider mbProvider = ProviderFactory.CreateProvider(mbdb);
            mbProvider.AddParameter(FieldName, FieldValue);
            mbProvider.ExecNonQuery(sql);
        }

        /// <summary>
        /// 	查询将要重命名的表
        /// </summary>
        public static DataTable SelectReNameTable(int reNameBillTypeSelectIndex)
        {
            // Indexes 1 to 4 each pick their own table; 0, negative or larger values fall back to
            // CSHAPE_LOG_2.
            string tableName = ConstString.CSHAPE_LOG_2;
            if (reNameBillTypeSelectIndex == 1)
            {
                tableName = ConstString.CSHAPE_LOG_3;
            }
            else if (reNameBillTypeSelectIndex == 2)
            {
                tableName = ConstString.CSHAPE_LOG_4;
            }
            else if (reNameBillTypeSelectIndex == 3)
            {
                tableName = ConstString.CSHAPE_LOG_5;
            }
            else if (reNameBillTypeSelectIndex == 4)
            {
                tableName = ConstString.CSHAPE_LOG_6;
            }

            DataTable dt = LoadGenData.SelectSql(tableName);
            return dt;
        }
    }
}
