/*
 * Maps the SYS_GLOBAL settings table to SysGlobal models and back, and keeps a control-id counter
 * in its MaxControlId column. CurrentCreateModel turns each row into a model, and
 * CurrentInsertPara plus BaseInsertPara supply the named parameters for a write. The column lists
 * in CurrentColumns and CurrentMaxIdColumns build the matching column and ":placeholder" strings.
 * SelectListByAppNO reads non-deleted rows, optionally for one PMAppNo, ordered by OrderId. The
 * MaxId methods bump the stored counter in SQL and mirror it in the cached settings under a static
 * lock, and a separate in-memory counter hands out virtual ids.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Global;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.DAL
{
    /// <summary>
    /// Data access for the global settings row or rows; column names and property names rarely
    /// match, so the mappings in CurrentCreateModel, CurrentInsertPara and CurrentColumns are the
    /// only place the pairing is defined.
    /// </summary>
    public class SysGlobalDal : BasicDALBase<SysGlobal>
    {
        #region 属性
        /// <summary>
        /// Builds one SysGlobal from a row by reading a core set of columns unconditionally and
        /// then six optional column groups, each only when its first column exists in the row's
        /// table.
        /// </summary>
        protected override SysGlobal CurrentCreateModel(DataRow dr)
        {
            // Each property is filled from a column of a different name, for example ModuleVersion
            // from InfoCheckStyle; when changing a pair here, change the same pair in
            // CurrentInsertPara or values will move between columns on a save.
            SysGlobal vo = new SysGlobal()
            {
                IsPublished = DataConvert.ToBoolean(dr["CheckBDRColorIsRed"]),
                ViewPath = DataConvert.ToString(dr["CheckBasicDataRedundantType"]),
                ModuleVersion = DataConvert.ToString(dr["InfoCheckStyle"]),
                ModuleName = DataConvert.ToString(dr["InfoCheckColumns"]),
                SchemaName = DataConvert.ToString(dr["InfoCheckMaxLoad"]),
                ProductCode = DataConvert.ToString(dr["PMFolderType"]),
                ModuleCode = DataConvert.ToString(dr["AppNoFieldSplitKey"]),
                DefaultAppCodeName = DataConvert.ToString(dr["DefaultAppCodeName"]),
                CompanyCode = DataConvert.ToString(dr["PMFolder"]),
                DefaultCategoryCodeName = DataConvert.ToString(dr["DefaultCategoryCodeName"]),
                IsEnabled4 = DataConvert.ToBoolean(dr["IsShowLog"]),
                ModelPath = DataConvert.ToString(dr["LogInTestEnv"]),
                RootNamespace = DataConvert.ToString(dr["LogLoginInfo"]),
                ControllerPath = DataConvert.ToString(dr["IsSaveToDb"]),
                OutputDirectory = DataConvert.ToString(dr["DataDictionaryUrl"]),
                ProjectKey = DataConvert.ToString(dr["PMAppNo"])
            };

            // These three columns go through DbUtil.GetRowStringValue instead of DataConvert; they
            // appear in neither CurrentColumns nor CurrentInsertPara, so this class reads them via
            // SELECT * but never sends them as parameters.
            vo.SetCaption(DbUtil.GetRowStringValue(dr, "InfoCheckCacheMinute"));
            vo.SetSubtitle(DbUtil.GetRowStringValue(dr, "InfoCheckCount"));
            vo.SetSummary(DbUtil.GetRowStringValue(dr, "PMSftpHost"));
            // MaxControlId is read into SchemaVersion; it is the counter that SaveMaxId, AddMaxId
            // and GetAndAddNewMaxId advance, and BaseInsertPara writes it back on insert.
            vo.SchemaVersion = DataConvert.ToInt32(dr["MaxControlId"]);
            vo.ClassPrefix = DataConvert.ToString(dr["PMSftpPort"]);
            vo.ProjectSecret = DataConvert.ToString(dr["PMSftpUser"]);
            vo.ProjectVersion = DataConvert.ToString(dr["PMSftpPwd"]);
            vo.ListPageConfigsJson = DataConvert.ToString(dr["PMBackupFolder"]);
            vo.DataSource = DataConvert.ToString(dr["LogsFolder"]);
            vo.DatabaseName = DataConvert.ToString(dr["AutoCheckInTestEnv"]);
            vo.AppStyle = DataConvert.ToString(dr["AppStyle"]);
            vo.ResourceRoot = DataConvert.ToString(dr["CompanyName"]);
            vo.ReportRoot = DataConvert.ToString(dr["CurrentVersion"]);
            vo.MaxPageCount = DataConvert.ToInt32(dr["QueryMenuId"]);
            vo.SetTitle(DataConvert.ToString(dr["CompanyWebsite"]));
            vo.SetWidth(DataConvert.ToInt32(dr["PMSize"]));
            vo.SetHeight(DataConvert.ToInt32(dr["PMSminguan"]));
            vo.SetTheme(DataConvert.ToString(dr["PMSfenweihao"]));
            vo.SetLanguage(DataConvert.ToString(dr["ParameterConfig"]));
            vo.SetLocale(DataConvert.ToString(dr["PMSfskssbj"]));
            vo.SetHostName(DataConvert.ToString(dr["PMSfxzyjtyysj"]));
            vo.SetToken(DataConvert.ToString(dr["PMSfxzyfsfsr"]));
            vo.SetFlags(DataConvert.ToInt(dr["PMSmaxRows"]));
            vo.SetFooter(DataConvert.ToString(dr["PMSfxzyskghqk"]));
            vo.SetMode(DataConvert.ToInt(dr["PMSmaxRowsMinCount"]));
            vo.SetCachePath(DataConvert.ToString(dr["PMSfxzyskdz"]));
            vo.SetTempPath(DataConvert.ToString(dr["PMSfxzyskssbj"]));
            vo.SetBackupPath(DataConvert.ToString(dr["PMSfskrmc"]));
            vo.SetSignature(DataConvert.ToString(dr["PMSfskcsrq"]));
            vo.SetPriority(DataConvert.ToInt(dr["PMSfskbczrqhmqhblfy"]));
            vo.SetLevel(DataConvert.ToInt(dr["PMSfskssbjMinCount"]));
            vo.SetEnvironment(DataConvert.ToString(dr["TableContentParamSql"]));
            vo.TemplateName = DataConvert.ToString(dr["PMLastAppNo"]);
            // Stored integers are cast straight to the enum, so an integer with no matching member
            // still becomes an enum value, just without a name.
            vo.GenerateType = (GenerateTypeEnum)DataConvert.ToInt32(dr["GenerateType"]);
            vo.Remark = DataConvert.ToString(dr["Remark"]);
            vo.Description = DataConvert.ToString(dr["CompanyNameIds"]);
            vo.Architecture = (ArchitectureMode)DataConvert.ToInt32(dr["ArchitectureMode"]);
            vo.RepositoryPath = DataConvert.ToString(dr["Version"]);
            vo.ServicePath = DataConvert.ToString(dr["BugReportUrl"]);
            vo.SetTimeout(DataConvert.ToInt(dr["PMSfskssbjfbl"]));
            vo.SetRetryCount(DataConvert.ToInt(dr["PMSskbkhtdchjsy"]));
            vo.SetLogPath(DataConvert.ToString(dr["PMSzjlx"]));
            vo.SetPort(DataConvert.ToInt(dr["PMSskdh"]));
            // Only the first column of the group is tested; if AngularPort exists, all eleven
            // other columns in this block are read too, and the DataRow indexer throws
            // ArgumentException for any of them that is missing.
            if (dr.Table.Columns.Contains("AngularPort"))
            {
                vo.SetLimit(DataConvert.ToInt(dr["AngularPort"]));
                vo.SetOffset(DataConvert.ToInt(dr["ServerPort"]));
                vo.SetRegion(DataConvert.ToString(dr["DatabaseIP"]));
                vo.SetThreads(DataConvert.ToInt(dr["DatabasePort"]));
                vo.SetBatch(DataConvert.ToInt(dr["WrapMode"]));
                vo.SetEndpoint(DataConvert.ToString(dr["DatabaseUserName"]));
                vo.SetProxy(DataConvert.ToString(dr["DatabasePassword"]));
                vo.SetCert(DataConvert.ToString(dr["PMSsfzhm"]));
                vo.SetQuota(DataConvert.ToInt(dr["DebuggingSource"]));
                vo.SetQueue(DataConvert.ToString(dr["AngularSourcePath"]));
                vo.SetTopic(DataConvert.ToString(dr["AngularNpmPath"]));
                vo.SetChannel(DataConvert.ToString(dr["ViewProjectPath"]));
            }
            // The same rule applies here: GrpcPortStart decides whether the other five columns of
            // the block are read; without it those setters are not called.
            if (dr.Table.Columns.Contains("GrpcPortStart"))
            {
                vo.SetInterval(DataConvert.ToInt(dr["GrpcPortStart"]));
                vo.SetDelay(DataConvert.ToInt(dr["BaseWindowApiPortStart"]));
                vo.SetAttempts(DataConvert.ToInt(dr["WcfPortStart"]));
                vo.SetOwner(DataConvert.ToString(dr["ReleasePath"]));
                vo.SetContact(DataConvert.ToString(dr["ReleaseDllCopy"]));
                vo.SetNotes(DataConvert.ToString(dr["ReleaseCache"]));
            }
            // This group is guarded by IconType even though PrivacyAgreement is read first; every
            // column in the block must exist once IconType does.
            if (dr.Table.Columns.Contains("IconType"))
            {
                vo.PrivacyAgreement = DataConvert.ToString(dr["PrivacyAgreement"]);
                vo.RunVersionCode = DataConvert.ToString(dr["RunVersionCode"]);
                vo.RunUpgradeScript = DataConvert.ToString(dr["RunUpgradeScript"]);
                vo.RunUpgradeCls = DataConvert.ToString(dr["RunUpgradeCls"]);
                vo.RunUpgradeNamePackage = DataConvert.ToString(dr["RunUpgradeNamePackage"]);
                vo.IconType = DataConvert.ToInt(dr["IconType"]);
                vo.DebugLevel = (SysDebugLevel)DataConvert.ToInt(dr["DebugLevel"]);
                vo.Manufacturer = DataConvert.ToString(dr["Manufacturer"]);
                vo.WebsiteUrl = DataConvert.ToString(dr["WebsiteUrl"]);
                vo.SetRevision(DataConvert.ToInt(dr["HSWPort"]));
                vo.NativeScriptType = DataConvert.ToInt(dr["NativeScriptType"]);
                vo.SetWeight(DataConvert.ToInt(dr["ServerHostNumber"]));
                vo.SetCost(DataConvert.ToInt(dr["ServerIPs"]));
            }
            // Both print types are stored as integers and cast back to SysPrintType.
            if (dr.Table.Columns.Contains("PrintType"))
            {
                vo.SetPrintType((SysPrintType)DataConvert.ToInt(dr["PrintType"]));
                vo.SetSecondaryPrintType((SysPrintType)DataConvert.ToInt(dr["PrintTypeSeal"]));
                vo.SetPrintPath(DataConvert.ToString(dr["FrontWindowPrinterName"]));
            }
            // EditionType decides whether the group is read; without it the setters in this block
            // are never called.
            if (dr.Table.Columns.Contains("EditionType"))
            {
                vo.SetRank(DataConvert.ToInt(dr["EditionType"]));
                vo.SetIndex(DataConvert.ToInt(dr["TrialDays"]));
                vo.SetAlpha(DataConvert.ToString(dr["ProductName"]));
                vo.SetBeta(DataConvert.ToString(dr["ProductCategoryName"]));
                vo.SetGamma(DataConvert.ToString(dr["ProductPublisher"]));
                vo.SetDelta(DataConvert.ToString(dr["ActivationCodeSecurityKey"]));
                vo.SetEpsilon(DataConvert.ToString(dr["ReleaseV3"]));
                vo.SetZeta(DataConvert.ToString(dr["ReleaseV1"]));
                vo.SetEta(DataConvert.ToString(dr["ReleaseServer"]));
            }
            // The last optional group, guarded by ReftKey.
            if (dr.Table.Columns.Contains("ReftKey"))
            {
                vo.SetTheta(DataConvert.ToString(dr["ReftKey"]));
                vo.SetIota(DataConvert.ToString(dr["ReftValID"]));
                vo.SetKappa(DataConvert.ToString(dr["ReftValValue"]));
                vo.SetLambda(DataConvert.ToString(dr["ReftMinValue"]));
                vo.SetMu(DataConvert.ToString(dr["ReftMaxValue"]));
                vo.SetSigma(DataConvert.ToInt(dr["GenPGType"]));
                vo.SetTau(DataConvert.ToInt(dr["GenPGMode"]));
                vo.SetUpsilon(DataConvert.ToString(dr["FindPwdUrl"]));
            }
            return vo;
        }
        /// <summary>
        /// Adds one named parameter per column for an insert or update; each name must equal an
        /// entry in CurrentColumns, because CurrentSelectColumnsValue turns those entries into
        /// ":name" placeholders. Unlike CurrentCreateModel, no group here depends on a column being
        /// present.
        /// </summary>
        protected override void CurrentInsertPara(IProvider db, SysGlobal obj)
        {
            // Booleans are written as integers via DataConvert.ToInt32 and read back with
            // DataConvert.ToBoolean, so IsPublished true is stored as a number, not as a bool
            // type.
            db.AddParameter("CheckBDRColorIsRed", DataConvert.ToInt32(obj.IsPublished));
            db.AddParameter("InfoCheckStyle", obj.ModuleVersion);
            db.AddParameter("CheckBasicDataRedundantType", obj.ViewPath);
            db.AddParameter("DataDictionaryUrl", obj.OutputDirectory);
            db.AddParameter("PMAppNo", obj.ProjectKey);
            db.AddParameter("QueryMenuId", obj.MaxPageCount);
            db.AddParameter("PMLastAppNo", obj.TemplateName);
            db.AddParameter("PMSftpPort", obj.ClassPrefix);
            db.AddParameter("PMSftpUser", obj.ProjectSecret);
            db.AddParameter("PMSftpPwd", obj.ProjectVersion);
            db.AddParameter("PMBackupFolder", obj.ListPageConfigsJson);
            db.AddParameter("LogsFolder", obj.DataSource);
            db.AddParameter("AutoCheckInTestEnv", obj.DatabaseName);
            db.AddParameter("AppStyle", obj.AppStyle);
            db.AddParameter("CompanyName", obj.ResourceRoot);
            db.AddParameter("CurrentVersion", obj.ReportRoot);
            // GenerateType here and ArchitectureMode below are passed as enum values, whereas
            // DebugLevel and the print types are converted to Int32 before being added.
            db.AddParameter("GenerateType", obj.GenerateType);
            db.AddParameter("InfoCheckColumns", obj.ModuleName);
            db.AddParameter("InfoCheckMaxLoad", obj.SchemaName);
            db.AddParameter("PMFolderType", obj.ProductCode);
            db.AddParameter("AppNoFieldSplitKey", obj.ModuleCode);
            db.AddParameter("DefaultAppCodeName", obj.DefaultAppCodeName);
            db.AddParameter("PMFolder", obj.CompanyCode);
            db.AddParameter("DefaultCategoryCodeName", obj.DefaultCategoryCodeName);
            db.AddParameter("IsShowLog", DataConvert.ToInt32(obj.IsEnabled4));
            db.AddParameter("LogInTestEnv", obj.ModelPath);
            db.AddParameter("LogLoginInfo", obj.RootNamespace);
            db.AddParameter("IsSaveToDb", obj.ControllerPath);
            db.AddParameter("Remark", obj.Remark);
            db.AddParameter("CompanyNameIds", obj.Description);
            db.AddParameter("ArchitectureMode", obj.Architecture);
            db.AddParameter("Version", obj.RepositoryPath);
            db.AddParameter("CompanyWebsite", obj.GetTitle());
            db.AddParameter("PMSize", obj.GetWidth());
            db.AddParameter("PMSminguan", obj.GetHeight());
            db.AddParameter("PMSfenweihao", obj.GetTheme());
            db.AddParameter("ParameterConfig", obj.GetLanguage());
            db.AddParameter("PMSfskssbj", obj.GetLocale());
            db.AddParameter("BugReportUrl", obj.ServicePath);
            db.AddParameter("PMSfskssbjfbl", obj.GetTimeout());
            db.AddParameter("PMSskbkhtdchjsy", obj.GetRetryCount());
            db.AddParameter("PMSzjlx", obj.GetLogPath());
            db.AddParameter("PMSskdh", obj.GetPort());
            db.AddParameter("PMSfxzyjtyysj", obj.GetHostName());
            db.AddParameter("PMSfxzyfsfsr", obj.GetToken());
            db.AddParameter("PMSmaxRows", obj.GetFlags());
            db.AddParameter("PMSfxzyskghqk", obj.GetFooter());
            db.AddParameter("PMSmaxRowsMinCount", obj.GetMode());
            db.AddParameter("PMSfxzyskdz", obj.GetCachePath());
            db.AddParameter("PMSfxzyskssbj", obj.GetTempPath());
            db.AddParameter("PMSfskrmc", obj.GetBackupPath());
            db.AddParameter("PMSfskcsrq", obj.GetSignature());
            db.AddParameter("PMSfskbczrqhmqhblfy", obj.GetPriority());
            db.AddParameter("PMSfskssbjMinCount", obj.GetLevel());
            db.AddParameter("TableContentParamSql", obj.GetEnvironment());
            // The optional groups start here; they are always sent, even for models built from a
            // row that lacked those columns, in which case the getters return whatever the model
            // holds by default.
            db.AddParameter("AngularPort", obj.GetLimit());
            db.AddParameter("ServerPort", obj.GetOffset());
            db.AddParameter("DatabaseIP", obj.GetRegion());
            db.AddParameter("DatabasePort", obj.GetThreads());
            db.AddParameter("WrapMode", obj.GetBatch());
            db.AddParameter("DatabaseUserName", obj.GetEndpoint());
            db.AddParameter("DatabasePassword", obj.GetProxy());
            db.AddParameter("PMSsfzhm", obj.GetCert());
            db.AddParameter("DebuggingSource", obj.GetQuota());
            db.AddParameter("AngularSourcePath", obj.GetQueue());
            db.AddParameter("AngularNpmPath", obj.GetTopic());
            db.AddParameter("ViewProjectPath", obj.GetChannel());
            db.AddParameter("GrpcPortStart", obj.GetInterval());
            db.AddParameter("BaseWindowApiPortStart", obj.GetDelay());
            db.AddParameter("WcfPortStart", obj.GetAttempts());
            db.AddParameter("ReleasePath", obj.GetOwner());
            db.AddParameter("ReleaseDllCopy", obj.GetContact());
            db.AddParameter("ReleaseCache", obj.GetNotes());
            db.AddParameter("PrivacyAgreement", obj.PrivacyAgreement);
            db.AddParameter("RunVersionCode", obj.RunVersionCode);
            db.AddParameter("RunUpgradeScript", obj.RunUpgradeScript);
            db.AddParameter("RunUpgradeCls", obj.RunUpgradeCls);
            db.AddParameter("RunUpgradeNamePackage", obj.RunUpgradeNamePackage);
            db.AddParameter("IconType", obj.IconType);
            // The cast sends the enum's underlying number, which CurrentCreateModel casts back to
            // SysDebugLevel on read.
            db.AddParameter("DebugLevel", (Int32)obj.DebugLevel);
            db.AddParameter("Manufacturer", obj.Manufacturer);
            db.AddParameter("WebsiteUrl", obj.WebsiteUrl);
            db.AddParameter("HSWPort", obj.GetRevision());
            db.AddParameter("NativeScriptType", obj.NativeScriptType);
            db.AddParameter("ServerHostNumber", obj.GetWeight());
            db.AddParameter("ServerIPs", obj.GetCost());
            db.AddParameter("PrintType", (Int32)obj.GetPrintType());
            db.AddParameter("PrintTypeSeal", (Int32)obj.GetSecondaryPrintType());
            db.AddParameter("FrontWindowPrinterName", obj.GetPrintPath());
            db.AddParameter("EditionType", obj.GetRank());
            db.AddParameter("TrialDays", obj.GetIndex());
            db.AddParameter("ProductName", obj.GetAlpha());
            db.AddParameter("ProductCategoryName", obj.GetBeta());
            db.AddParameter("ProductPublisher", obj.GetGamma());
            db.AddParameter("ActivationCodeSecurityKey", obj.GetDelta());
            db.AddParameter("ReleaseV3", obj.GetEpsilon());
            db.AddParameter("ReleaseV1", obj.GetZeta());
            db.AddParameter("ReleaseServer", obj.GetEta());
            db.AddParameter("ReftKey", obj.GetTheta());
            db.AddParameter("ReftValID", obj.GetIota());
            db.AddParameter("ReftValValue", obj.GetKappa());
            db.AddParameter("ReftMinValue", obj.GetLambda());
            db.AddParameter("ReftMaxValue", obj.GetMu());
            db.AddParameter("GenPGType", obj.GetSigma());
            db.AddParameter("GenPGMode", obj.GetTau());
            db.AddParameter("FindPwdUrl", obj.GetUpsilon());
        }
        #endregion 属性

        #region 查询
        /// <summary>
        /// Fills outList with every non-deleted row, or only those whose PMAppNo equals AppNO when
        /// AppNO is non-empty, ordered by OrderId; cultureTag and sbrMsg are not read here. Returns
        /// true on success; on failure the exception reaches the caller, so false is never
        /// returned.
        /// </summary>
        public bool SelectListByAppNO(string cultureTag, string AppNO, out List<SysGlobal> outList, ref StringBuilder sbrMsg)
        {
            outList = new List<SysGlobal>();
            // SELECT_ALL_SQL already ends in "WHERE 1=1 and IsDeleted=0", so each further
            // condition is appended starting with " and ".
            StringBuilder sb = new StringBuilder(SELECT_ALL_SQL);
            if (!string.IsNullOrEmpty(AppNO))
            {
                // The clause and the parameter added below are guarded by the same test; if one is
                // changed without the other, the query either has an unbound :PMAppNo or an extra
                // parameter.
                sb.Append(@" and PMAppNo = :PMAppNo ");
            }
            sb.Append(@" order by OrderId ");
            // Always queries the connection named by AppEnvironment.PRIMARY_DB.
            IProvider db = ProviderFactory.CreateProvider(AppEnvironment.PRIMARY_DB);
            if (!string.IsNullOrEmpty(AppNO))
            {
                db.AddParameter("PMAppNo", AppNO);
            }
            try
            {
                var ds = db.ExecDataSet(sb.ToString());
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // CreateModel from the base class is called for each row rather than
                    // CurrentCreateModel directly.
                    var vo = CreateModel(dr);
                    outList.Add(vo);
                }
                return true;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception, so callers must handle database errors
                // themselves.
                throw ex;
            }
        }
        #endregion 查询

        #region 保存MaxId
        /// <summary>
        /// Writes maxControlId into MaxControlId of the row selected by
        /// ScDataBaseInfo.Columns.RecordId and returns true when at least one row was changed.
        /// </summary>
        public bool SaveMaxId(int maxControlId, ref StringBuilder sbrMsg)
        {
            StringBuilder bulder;
            // BaseUpdate returns the provider together with the UPDATE text in bulder; the
            // MaxControlId parameter has to be added to that same provider before the statement
            // runs.
            IProvider db = BaseUpdate("MaxControlId = :MaxControlId", ScDataBaseInfo.Columns.RecordId, out bulder, ref sbrMsg);
            db.AddParameter("MaxControlId", maxControlId);
            return db.ExecNonQuery(bulder.ToString()) > 0;
        }
        /// <summary>
        /// Increments MaxControlId inside the SQL statement, so the database computes the new value
        /// itself without a prior read; returns true when a row was updated.
        /// </summary>
        public bool AddMaxId(ref StringBuilder sbrMsg)
        {
            StringBuilder bulder;
            return BaseUpdate("MaxControlId=MaxControlId+1", ScDataBaseInfo.Columns.RecordId, out bulder, ref sbrMsg).ExecNonQuery(bulder.ToString()) > 0;
        }

        /// <summary>
        /// Returns the next control id: under the lock it bumps MaxControlId in the database and
        /// then bumps SchemaVersion on the cached settings model. Example: cached SchemaVersion 41
        /// becomes 42 in both places and 42 is returned. The result comes from the cache, and
        /// whether AddMaxId succeeded is not checked.
        /// </summary>
        public int GetAndAddNewMaxId(ref StringBuilder sbrMsg)
        {
            var m = GlobalCacheDataUtil.GetGlobalSettings(ScDataBaseInfo.Columns.RecordId, sbrMsg);
            // The static lock serialises callers within this process, so two threads cannot both
            // read and return the same cached value.
            lock (thisObj)
            {
                AddMaxId(ref sbrMsg);
                // Updating the cached model keeps it in step with the database increment, so the
                // next call continues from 42 without reloading the settings.
                m.SchemaVersion = m.SchemaVersion + 1;
                return m.SchemaVersion;
            }
        }
        /// <summary>
        /// Hands out ids from an in-memory counter that does not touch the database; the first call
        /// after start returns 10000001, the next 10000002.
        /// </summary>
        public int GetAndAddNewVirtualMaxId()
        {
            lock (thisObj)
            {
                // Shares thisObj with GetAndAddNewMaxId, so virtual and stored ids are never
                // issued at the same moment in this process.
                virtualMaxControlId++;
                return virtualMaxControlId;
            }
        }
        /// <summary>
        /// Static, so one lock covers every SysGlobalDal instance.
        /// </summary>
        protected readonly static object thisObj = new object();
        /// <summary>
        /// Static and not persisted, so the virtual sequence restarts from 10000000 each time the
        /// process starts.
        /// </summary>
        protected static int virtualMaxControlId = 10000000;
        #endregion 保存MaxId

        #region 字段及属性(含MaxId)
        /// <summary>
        /// MaxControlId is kept out of CurrentColumns and added separately to the column and
        /// placeholder strings; CurrentInsertPara does not set it, and BaseInsertPara does.
        /// </summary>
        protected string[] CurrentMaxIdColumns { get { return new string[] { "MaxControlId" }; } }
        /// <summary>
        /// Built once and cached in _SelectColumns; every name is preceded by ", ", so the result
        /// starts with a separator, for example ", CheckBDRColorIsRed, CheckBasicDataRedundantType,
        /// ... , MaxControlId".
        /// </summary>
        protected override string CurrentSelectColumns
        {
            get
            {
                if (string.IsNullOrEmpty(_SelectColumns))
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var column in CurrentColumns)
                    {
                        sb.Append(", ");
                        sb.Append(column);
                    }
                    foreach (var column in CurrentMaxIdColumns)
                    {
                        sb.Append(", ");
                        sb.Append(column);
                    }
                    _SelectColumns = sb.ToString();
                }
                return _SelectColumns;
            }
        }
        /// <summary>
        /// Adds the base parameters and then MaxControlId from SchemaVersion; obj must be a
        /// SysGlobal or the cast throws InvalidCastException.
        /// </summary>
        protected override void BaseInsertPara(IProvider db, BasicModelBase obj)
        {
            base.BaseInsertPara(db, obj);
            db.AddParameter("MaxControlId", ((SysGlobal)obj).SchemaVersion);
        }

        /// <summary>
        /// Built the same way as CurrentSelectColumns, in the same order, but as placeholders:
        /// ",:CheckBDRColorIsRed,...,:MaxControlId", so each column lines up with its parameter.
        /// </summary>
        protected override string CurrentSelectColumnsValue
        {
            get
            {
                if (string.IsNullOrEmpty(_SelectColumnsValue))
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (var column in CurrentColumns)
                    {
                        sb.Append(",:");
                        sb.Append(column);
                    }
                    foreach (var column in CurrentMaxIdColumns)
                    {
                        sb.Append(",:");
                        sb.Append(column);
                    }
                    _SelectColumnsValue = sb.ToString();
                }
                return _SelectColumnsValue;
            }
        }
        /// <summary>
        /// A new array is created on each call; its order sets the order of the cached column and
        /// placeholder strings, and every name must have a parameter of the same name in
        /// CurrentInsertPara.
        /// </summary>
        protected override string[] CurrentColumns
        {
            get
            {
                return new string[]{
                "CheckBDRColorIsRed", "CheckBasicDataRedundantType", "InfoCheckStyle",
                 "InfoCheckColumns", "InfoCheckMaxLoad", "PMFolderType", "AppNoFieldSplitKey",
                 "DefaultAppCodeName", "PMFolder", "DefaultCategoryCodeName", "IsShowLog",
                 "LogInTestEnv", "LogLoginInfo", "IsSaveToDb", "Remark", "DataDictionaryUrl", "PMAppNo",
                "PMSftpPort","PMSftpUser","PMSftpPwd","PMBackupFolder","LogsFolder","AutoCheckInTestEnv",
                 "AppStyle","CompanyName","CurrentVersion","GenerateType",
                 "CompanyWebsite","PMSize","PMSminguan","PMSfenweihao","ParameterConfig","PMSfskssbj",
                 "PMSfskssbjfbl","PMSskbkhtdchjsy","PMSzjlx","PMSskdh",
                 "CompanyNameIds","QueryMenuId","PMLastAppNo","ArchitectureMode","Version","BugReportUrl",
                 "PMSfxzyjtyysj","PMSfxzyfsfsr","PMSmaxRows","PMSfxzyskghqk","PMSmaxRowsMinCount",
                 "PMSfxzyskdz","PMSfxzyskssbj","PMSfskrmc","PMSfskcsrq","PMSfskbczrqhmqhblfy","PMSfskssbjMinCount","TableContentParamSql",
                "AngularPort","ServerPort","DatabaseIP","DatabasePort","WrapMode","DatabaseUserName","DatabasePassword","PMSsfzhm",
                "DebuggingSource","AngularSourcePath","AngularNpmPath","ViewProjectPath",
                "GrpcPortStart","BaseWindowApiPortStart","WcfPortStart","ReleasePath","ReleaseDllCopy","ReleaseCache",
                "PrivacyAgreement","RunVersionCode","RunUpgradeScript","RunUpgradeCls","RunUpgradeNamePackage",
                 "IconType","DebugLevel","Manufacturer","WebsiteUrl",
                "HSWPort","NativeScriptType","ServerHostNumber","ServerIPs",
                "PrintType","PrintTypeSeal","FrontWindowPrinterName",
                "EditionType","TrialDays","ProductName","ProductCategoryName","ProductPublisher",
                "ActivationCodeSecurityKey","ReleaseV3","ReleaseV1","ReleaseServer",
                "ReftKey","ReftValID","ReftValValue","ReftMinValue","ReftMaxValue",
                "GenPGType","GenPGMode","FindPwdUrl"
            };
            }
        }
        /// <summary>
        /// 全局设置表名，以及以一个条件结尾的查询（后面可以直接接 and 条件）
        /// </summary>
        private const string SYS_GLOBAL = "SYS_GLOBAL";
        /// <summary>
        /// Combined with the constant above to give "SELECT * FROM SYS_GLOBAL WHERE 1=1"; SELECT *
        /// also returns columns not listed in CurrentColumns, such as InfoCheckCount.
        /// </summary>
        private const string SELECT_SQL = "SELECT * FROM " + SYS_GLOBAL + " WHERE 1=1";
        protected override string TableName { get { return SYS_GLOBAL; } }
        /// <summary>
        /// An instance field rather than a constant; it adds the IsDeleted=0 filter, so rows
        /// flagged as deleted never reach SelectListByAppNO.
        /// </summary>
        private string SELECT_ALL_SQL = SELECT_SQL + " and IsDeleted=0";
        #endregion 字段及属性
    }
}
