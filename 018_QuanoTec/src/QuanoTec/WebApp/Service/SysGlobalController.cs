/*
 * Exposes HTTP actions for SysGlobal records: create, read, update and delete, a list for pickers,
 * the root application setting, cache clearing, formula checks and storage of multi-field column
 * definitions. Most actions follow one shape. A fresh StringBuilder collects messages, and the
 * request is bound into a model with ModelFromPostData or built from an id argument. A singleton
 * from BasicInstance<T>.Instance is then called with the session caller, and the outcome is
 * written as JSON. Success paths write true and return early; failures fall through to a final
 * write of false carrying the collected messages.
 */
using System;
using System.Text;
using System.Collections.Generic;

using QuanoTec.WebStart.Controllers;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Util.Com;

using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Formula;
using Core2;
using Services;
using Binding;
using Storage;
using Core;

namespace QuanoTec.WebApp.Service
{
    [DesignRoute("SysGlobal/[action].aspx")]
    public class SysGlobalController : WebAppServiceBase
    {
        // ________sys global controller action

        public void addData()
        {
            // The builder is passed by ref to the binder and then to the service, so each step can
            // append its reason; on failure the last line sends whatever text has built up.
            StringBuilder strMsg = new StringBuilder();
            SysGlobal model = new SysGlobal();

            if (this.ModelFromPostData(model, ref strMsg))
            {
                // The key is generated on the server after binding, so any SNO in the posted data
                // is replaced.
                model.SNO = AppEnvironment.NewGuidString();

                if (BasicInstance<SysGlobalService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), model, ref strMsg))
                {
                    // The new SNO is returned under the SnoKey entry so the client can address the
                    // record it just created.
                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.SnoKey(), model.SNO));
                    return;
                }
            }

            // Reached when binding fails or the service rejects the insert.
            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }


        public void doClearCache()
        {
            StringBuilder strMsg = new StringBuilder();

            // Empties every cache held by GlobalCacheDataUtil, then always reports success with a
            // BooleanResult of 1; there is no failure branch.
            GlobalCacheDataUtil.ClearAllCache();

            ZmHash data = new ZmHash();
            data.Add(ResourceKeys.BooleanResult(), 1);

            JSON.WriteResponseWithHash(Context, true, data);
        }

        public void deleteData(string id)
        {
            StringBuilder strMsg = new StringBuilder();
            SysGlobal model = new SysGlobal() { SNO = id };
            // A null or empty id skips the service call and yields a false response with an empty
            // message.
            if (!string.IsNullOrEmpty(id))
            {
                if (BasicInstance<SysGlobalService>.Instance.RemoveRecord( CurrentSession.GetSessionCaller(), model, ref strMsg))
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getData(string id)
        {
            StringBuilder strMsg = new StringBuilder();
            SysGlobal model = new SysGlobal() { SNO = id };
            if (!string.IsNullOrEmpty(id))
            {
                SysGlobal finded = null;
                // The lookup model carries only the SNO, so the match is by key alone.
                if (BasicInstance<SysGlobalService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), model, out finded, ref strMsg))
                {
                    // PackageFunService is handed the found record before it is serialized; its
                    // boolean result does not change the response, though it may add text to
                    // strMsg.
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetSessionCaller(), finded, ref strMsg);

                    ZmHash data = new ZmHash();
                    // WriteData copies the record's fields into the hash that becomes the response
                    // data.
                    finded.WriteData(data);
                    JSON.WriteResponseWithHash(Context, true, data);
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getDataList()
        {

            StringBuilder strMsg = new StringBuilder();

            List<SysGlobal> list = new List<SysGlobal>();
            string filterJson = this.Request.QueryString(ResourceKeys.FilterParam());


            // With no filter, the AddRecord overload that fills a list is tried first, and a
            // success skips the right side through short-circuiting. If a filter is present, or
            // that call returns false, FetchRecord runs with filterJson. For example, an empty
            // filter plus a failed load still reaches FetchRecord with the empty string.
            if ((string.IsNullOrEmpty(filterJson) && BasicInstance<SysGlobalService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), out list, ref strMsg)) ||
            BasicInstance<SysGlobalService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), filterJson, out list, ref strMsg))
            {
                // Two parallel arrays are built, one of display texts and one of SNO keys, in the
                // same order. Each array is FIRST_ITEM, then the items separated by ITEM_SEPRATER,
                // then LAST_ITEM. Each item is wrapped in VALUE_INDI on both sides.
                StringBuilder textValueCollections = new StringBuilder();
                StringBuilder idValueCollections = new StringBuilder();
                textValueCollections.Append(ResourceKeys.FIRST_ITEM());
                idValueCollections.Append(ResourceKeys.FIRST_ITEM());
                // The flag puts a separator only between items, never before the first one. With
                // an empty list, each array is just FIRST_ITEM followed by LAST_ITEM.
                bool first = true;
                foreach (SysGlobal info in list)
                {
                    if (!first)
                    {
                        textValueCollections.Append(ResourceKeys.ITEM_SEPRATER());
                        idValueCollections.Append(ResourceKeys.ITEM_SEPRATER());
                    }
                    first = false;

                    string textValue = info.Name;
                    if (!string.IsNullOrEmpty(info.Remark))
                    {
                        // A remark is shown after the name between the two REMARK_SIDE markers.
                        // For example, Name "Main" with Remark "prod" becomes Main +
                        // TEXT_REMARK_SIDE + prod + TEXT_REMARK_SIDE_END, and a record without a
                        // remark shows only its name.
                        textValue = textValue + ResourceKeys.TEXT_REMARK_SIDE() + info.Remark + ResourceKeys.TEXT_REMARK_SIDE_END();
                    }

                    textValueCollections.Append(ResourceKeys.VALUE_INDI());
                    // Any VALUE_INDI inside the text gets a backslash in front of it, so it is not
                    // read as the closing wrapper.
                    textValueCollections.Append(textValue.Replace(ResourceKeys.VALUE_INDI(), "\\" + ResourceKeys.VALUE_INDI()));
                    textValueCollections.Append(ResourceKeys.VALUE_INDI());

                    idValueCollections.Append(ResourceKeys.VALUE_INDI());
                    idValueCollections.Append(info.SNO.Replace(ResourceKeys.VALUE_INDI(), ResourceKeys.VALUE_INDI()));
                    idValueCollections.Append(ResourceKeys.VALUE_INDI());
                }
                textValueCollections.Append(ResourceKeys.LAST_ITEM());
                idValueCollections.Append(ResourceKeys.LAST_ITEM());

                // Both arrays are wrapped once more as a pair, ids first and then texts, so the
                // client receives keys and labels in a single value under GlobalListKey.
                JSON listJson = new JSON().AddStringFlag(ResourceKeys.GlobalListKey(), ResourceKeys.FIRST_ITEM() + idValueCollections + ResourceKeys.ITEM_SEPRATER() + textValueCollections + ResourceKeys.LAST_ITEM(), false);
                // Messages the service added during a successful load still travel with the true
                // response.
                JSON.WriteResponseJson(Context, true, strMsg.ToString(), listJson, string.Empty);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getRootApp()
        {
            StringBuilder strMsg = new StringBuilder();
            List<SysSetting> list = null;
            // The whole SysSetting list is loaded and scanned in the order returned.
            if (BasicInstance<SysSettingService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), out list, ref strMsg))
            {
                foreach (SysSetting info in list)
                {

                    // The first setting whose Level is Root or Only is returned, and later matches
                    // are ignored.
                    if (info.Level == ProjectLevelType.Root || info.Level == ProjectLevelType.Only)
                    {
                        ZmHash data = new ZmHash();
                        info.WriteData(data);
                        JSON.WriteResponseWithHash(Context, true, data);
                        return;

                    }
                }

                // The list loaded but held no root-level setting, so a specific message explains
                // the false result.
                strMsg.Append(ResourceKeys.NoRootAppMessage());
                JSON.WriteResponseWithBuilder(Context, false, strMsg);
                return;
            }

            // Reached only when loading the settings list itself fails.
            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }


        public void getDataName()
        {
            StringBuilder strMsg = new StringBuilder();
            SysGlobal model = new SysGlobal();

            // The posted model serves both as the lookup key for FetchRecord and as nothing more;
            // only Name from the stored record is returned, under the AName key.
            if (this.ModelFromPostData(model, ref strMsg))
            {
                SysGlobal finded = null;
                if (BasicInstance<SysGlobalService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), model, out finded, ref strMsg))
                {

                    JSON.WriteResponseWithData(Context, true, new JSON().AddString(ResourceKeys.AName(), finded.Name));
                    return;
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void parseDomainSub()
        {
            StringBuilder strMsg = new StringBuilder();
            SysGlobal globalSetting = new SysGlobal();

            if (this.ModelFromPostData(globalSetting, ref strMsg))
            {
                SysGlobal model = null;
                // The stored record is loaded first, so only the fields copied below change and
                // everything else keeps its stored value.
                if (BasicInstance<SysGlobalService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), globalSetting, out model, ref strMsg))
                {
                    // ModuleVersion and ModuleName are the only values taken from the post, and
                    // EditTime is stamped with local server time.
                    model.ModuleVersion = globalSetting.ModuleVersion;
                    model.ModuleName = globalSetting.ModuleName;
                    model.EditTime = DateTime.Now;
                    // Because && short-circuits, ValidateGlobal runs only after UpdateRecord
                    // succeeds, and a failed validation turns the response false. ValidateGlobal
                    // receives the session object itself, not its caller.
                    if (BasicInstance<SysGlobalService>.Instance.UpdateRecord( CurrentSession.GetSessionCaller(), model, ref strMsg) && BasicInstance<SysGlobalService>.Instance.ValidateGlobal( CurrentSession, model, ref strMsg))
                    {
                        JSON.WriteResponse(Context, true);
                        return;
                    }
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }


        public void runTimeScript(string type)
        {
            StringBuilder strMsg = new StringBuilder();

            bool result = true;
            // Only the two known type values run a formula check: the setup key runs the name
            // check and the destroy key runs the list check. Any other type leaves result true and
            // returns success without running anything.
            if (type == ResourceKeys.AfterSetupSchemaOnGlobalSetting())
                result = FormularForm.RunFormulaNameCheck(ResourceKeys.AGlobal(), type, strMsg);
            else if (type == ResourceKeys.BeforeDestroySchemaOnGlobalSetting())
                result = FormularForm.RunFormulaListCheck(ResourceKeys.AGlobal(), type, strMsg);

            if (result)
            {
                JSON.WriteResponse(Context, true);
                return;
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }


        /// <summary>
        /// Checks run in order and stop at the first failure. TemplateName and Name go to
        /// ScriptValidator.ParserJs with the NameText label, then ReportRoot goes through
        /// CssParserHelper.TryProcessCss. strMsg needs no ref here, because appending to the
        /// StringBuilder changes the caller's instance.
        /// </summary>
        private bool ValidateModel(SysGlobal model, StringBuilder strMsg)
        {
            if (!ScriptValidator.ParserJs(model.TemplateName, model.Name, 1, ResourceKeys.NameText(), strMsg))
                return false;
            if (!CssParserHelper.TryProcessCss(model.ReportRoot, strMsg))
                return false;
            return true;
        }


        public void updateData()
        {
            StringBuilder strMsg = new StringBuilder();
            SysGlobal posted = new SysGlobal();

            if (this.ModelFromPostData(posted, ref strMsg))
            {
                SysGlobal model = null;
                // The stored record is fetched and the posted values are copied onto it field by
                // field. Any field not listed below keeps its stored value instead of taking the
                // posted default.
                if (BasicInstance<SysGlobalService>.Instance.FetchRecord( CurrentSession.GetSessionCaller(), posted, out model, ref strMsg))
                {
                    model.Name = posted.Name;
                    model.ViewPath = posted.ViewPath;
                    model.ProjectKey = posted.ProjectKey;
                    model.OutputDirectory = posted.OutputDirectory;
                    model.MaxPageCount = posted.MaxPageCount;
                    model.TemplateName = posted.TemplateName;
                    model.IsPublished = posted.IsPublished;
                    model.ProjectKey = posted.ProjectKey;
                    model.SchemaVersion = posted.SchemaVersion;
                    model.ProjectSecret = posted.ProjectSecret;
                    model.ProjectVersion = posted.ProjectVersion;
                    model.ListPageConfigsJson = posted.ListPageConfigsJson;
                    model.DataSource = posted.DataSource;
                    model.DatabaseName = posted.DatabaseName;
                    model.AppStyle = posted.AppStyle;
                    model.ResourceRoot = posted.ResourceRoot;
                    model.ReportRoot = posted.ReportRoot;
                    // Values held behind accessor methods are copied through their getter and
                    // setter pairs rather than by property assignment.
                    model.SetHostName(posted.GetHostName());
                    model.SetToken(posted.GetToken());
                    model.SetFlags(posted.GetFlags());
                    model.SetFooter(posted.GetFooter());
                    model.SetMode(posted.GetMode());
                    model.SetCachePath(posted.GetCachePath());
                    model.SetTempPath(posted.GetTempPath());
                    model.SetBackupPath(posted.GetBackupPath());
                    model.SetSignature(posted.GetSignature());
                    model.SetPriority(posted.GetPriority());
                    model.SetLevel(posted.GetLevel());
                    model.SetEnvironment(posted.GetEnvironment());
                    model.SetTitle(posted.GetTitle());
                    model.SetWidth(posted.GetWidth());
                    model.SetHeight(posted.GetHeight());
                    model.SetTheme(posted.GetTheme());
                    model.SetLanguage(posted.GetLanguage());
                    model.SetLocale(posted.GetLocale());
                    model.SetTimeout(posted.GetTimeout());
                    model.SetRetryCount(posted.GetRetryCount());
                    model.SetLogPath(posted.GetLogPath());
                    model.SetPort(posted.GetPort());
                    model.IsEnabled = posted.IsEnabled;
                    model.SchemaName = posted.SchemaName;
                    model.ProductCode = posted.ProductCode;
                    model.ModuleCode = posted.ModuleCode;
                    model.DefaultAppCodeName = posted.DefaultAppCodeName;
                    model.CompanyCode = posted.CompanyCode;
                    model.DefaultCategoryCodeName = posted.DefaultCategoryCodeName;
                    model.IsEnabled4 = posted.IsEnabled4;
                    model.ModelPath = posted.ModelPath;
                    model.RootNamespace = posted.RootNamespace;
                    model.ControllerPath = posted.ControllerPath;
                    model.Remark = posted.Remark;
                    model.Description = posted.Description;
                    model.Architecture = posted.Architecture;
                    model.RepositoryPath = posted.RepositoryPath;
                    model.ServicePath = posted.ServicePath;
                    model.SetLimit(posted.GetLimit());
                    model.SetOffset(posted.GetOffset());
                    model.SetRegion(posted.GetRegion());
                    model.SetThreads(posted.GetThreads());
                    model.SetBatch(posted.GetBatch());
                    model.SetEndpoint(posted.GetEndpoint());
                    model.SetProxy(posted.GetProxy());
                    model.SetCert(posted.GetCert());
                    model.SetQuota(posted.GetQuota());
                    model.SetQueue(posted.GetQueue());
                    model.SetTopic(posted.GetTopic());
                    model.SetChannel(posted.GetChannel());
                    model.SetInterval(posted.GetInterval());
                    model.SetDelay(posted.GetDelay());
                    model.SetAttempts(posted.GetAttempts());
                    model.SetOwner(posted.GetOwner());
                    model.SetContact(posted.GetContact());
                    model.SetNotes(posted.GetNotes());

                    model.PrivacyAgreement = posted.PrivacyAgreement;
                    model.RunVersionCode = posted.RunVersionCode;
                    model.RunUpgradeScript = posted.RunUpgradeScript;
                    model.RunUpgradeCls = posted.RunUpgradeCls;
                    model.RunUpgradeNamePackage = posted.RunUpgradeNamePackage;
                    model.IconType = posted.IconType;
                    model.DebugLevel = posted.DebugLevel;
                    model.Manufacturer = posted.Manufacturer;
                    model.WebsiteUrl = posted.WebsiteUrl;
                    model.SetRevision(posted.GetRevision());
                    model.NativeScriptType = posted.NativeScriptType;
                    model.SetWeight(posted.GetWeight());
                    model.SetCost(posted.GetCost());
                    model.SetSecondaryPrintType(posted.GetSecondaryPrintType());
                    model.SetPrintType(posted.GetPrintType());
                    model.SetPrintPath(posted.GetPrintPath());
                    model.SetRank(posted.GetRank());
                    model.SetIndex(posted.GetIndex());
                    model.SetAlpha(posted.GetAlpha());
                    model.SetBeta(posted.GetBeta());
                    model.SetGamma(posted.GetGamma());
                    model.SetDelta(posted.GetDelta());
                    model.SetEpsilon(posted.GetEpsilon());
                    model.SetZeta(posted.GetZeta());
                    model.SetEta(posted.GetEta());
                    model.SetTheta(posted.GetTheta());
                    model.SetIota(posted.GetIota());
                    model.SetKappa(posted.GetKappa());
                    model.SetLambda(posted.GetLambda());
                    model.SetMu(posted.GetMu());
                    model.SetSigma(posted.GetSigma());
                    model.SetTau(posted.GetTau());
                    model.SetUpsilon(posted.GetUpsilon());


                    // The edit time is set before validation, so it is saved only if both
                    // validation and the update succeed.
                    model.EditTime = DateTime.Now;

                    // Validation runs against the merged record, and the update is attempted only
                    // when validation passes.
                    if (this.ValidateModel(model, strMsg) && BasicInstance<SysGlobalService>.Instance.UpdateRecord( CurrentSession.GetSessionCaller(), model, ref strMsg))
                    {
                        // Child package functions come from the posted data, not the stored
                        // record, and are saved only after the main update. Their result does not
                        // change the true response.
                        BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetSessionCaller(), model, posted.PackageFuns, ref strMsg);

                        JSON.WriteResponse(Context, true);
                        return;
                    }
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }

        public void getSessionDataSchema()
        {
            StringBuilder strMsg = new StringBuilder();

            ZmHash data = new ZmHash();
            // InitScriptGenerator fills the hash for the current session caller; the response is
            // always true, and any text appended to strMsg is not sent.
            InitScriptGenerator.FillInitHash(CurrentSession.GetSessionCaller(), data, strMsg);

            JSON.WriteResponseWithHash(Context, true, data);
        }

        public void saveMutiFieldData()
        {
            StringBuilder strMsg = new StringBuilder();
            SysSetTable posted = new SysSetTable();

            if (this.ModelFromPostData(posted, ref strMsg))
            {
                ZmHashList hashBatch = new ZmHashList();
                // Each posted column is written into its own hash, and the list of hashes is
                // serialized into one JSON string.
                foreach(SysSetColumn col in posted.ColumnList)
                {
                    ZmHash attr = new ZmHash();
                    col.SNO = ResourceKeys.NameText();
                    col.TableSNO = ResourceKeys.NameText();

                    col.WriteData(attr);

                    hashBatch.Add(attr);
                }

                string attrJsonList = JsonHelper.HashListToJson(hashBatch);

                List<SysGlobal> list = null;

                // The JSON is stored on the first SysGlobal in the unfiltered list. The Count
                // check means an empty table yields a false response rather than an index error.
                if (BasicInstance<SysGlobalService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), out list, ref strMsg) && list.Count > 0)
                {
                    SysGlobal finded = list[0];
                    finded.DatabaseName = attrJsonList;
                    // UpdateRawField writes the JSON string straight into the column named by
                    // MutiFieldColumn for that record's SNO.
                    if (BasicInstance<SysGlobalService>.Instance.UpdateRawField( CurrentSession.GetSessionCaller(), finded.SNO, ResourceKeys.MutiFieldColumn(), attrJsonList, ref strMsg))
                    {
                        // The posted page pick list is added only after the raw write succeeds;
                        // its outcome does not affect the empty success response.
                        BasicInstance<PickListService>.Instance.AddRecord( CurrentSession.GetSessionCaller(), posted.PagePickList, ref strMsg);

                        ZmHash data = new ZmHash();
                        JSON.WriteResponseWithHash(Context, true, data);
                        return;
                    }
                }
            }

            JSON.WriteResponseWithBuilder(Context, false, strMsg);
        }


    }



}
