/*
 * Serves the HTTP actions for settings records and prepares the model that SoftInitTool uses to
 * run an init. Each public action gathers error text in a StringBuilder, calls singleton services
 * through BasicInstance<T>.Instance, and writes one JSON response with a success flag, returning
 * right after a success write. addFunData and the static StartMessageInit both lead into
 * RunSoftInit. RunSoftInit loads every record an init needs, checks them through ConfigureInitType
 * and the Configure* helpers that fill properties of the generated table model, and then calls
 * SoftInitTool.InitSingleConfig. The delete actions remove the tables, forms, pick lists and
 * reports a setting points to and then clear those pointers on the setting, while
 * queryRegisterConfig and queryRegisterConfigOne return table definitions with virtual and
 * collection columns stripped out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using Binding;
using CodeGeneration;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core;
using Core2;
using DataAccess2;
using Services;
using QuanoTec.AppTools;
using QuanoTec.Sys.Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Sys.Service;
using QuanoTec.Tools.SoftInit;
using QuanoTec.Util.Com;
using QuanoTec.WebStart.Controllers;

namespace QuanoTec.WebApp.Service
{
    /// <summary>
    /// The [action] token in the route takes the method name, so each public method below answers
    /// at SysSetting/&lt;methodName&gt;.aspx, for example SysSetting/getData.aspx.
    /// </summary>
    [DesignRoute("SysSetting/[action].aspx")]
    public class SysSettingController : WebAppServiceBase
    {
        /// <summary>
        /// Returns one setting as a hash. Any failure, including an empty id, falls through to the
        /// single failure write at the end with whatever text msg holds.
        /// </summary>
        public void getData(string id)
        {
            StringBuilder msg = new StringBuilder();

            SysSetting symobj = new SysSetting();
            // The probe carries only the key; FetchRecord matches on SNO and returns the stored
            // record through 'one'.
            symobj.SNO = id;

            if (!String.IsNullOrEmpty(id))
            {
                SysSetting one = null;
                if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetCultureId(), symobj, out one, ref msg) == true)
                {

                    // The fetched record goes to PackageFunService.AddRecord before it is
                    // serialized. The result of that call is not checked, so the response depends
                    // only on the fetch.
                    BasicInstance<PackageFunService>.Instance.AddRecord(CurrentSession.GetCultureId(), one, ref msg);
                   
                    ZmHash zmhash = new ZmHash();
                    // WriteData copies the record's fields into the hash, and that hash becomes
                    // the payload of the success response.
                    one.WriteData(zmhash);
                    JSON.WriteResponseWithHash(Context, true, zmhash);

                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, msg);
        }

        /// <summary>
        /// 删除收取数据
        /// </summary>
        /// <param name="id"></param>
        public void deleteData(string id)
        {
            StringBuilder msg = new StringBuilder();

            SysSetting symobj = new SysSetting();
            symobj.SNO = id;

            // An empty id skips the service call, so msg is still empty and the client gets a
            // failure with no text.
            if (!String.IsNullOrEmpty(id))
            {


                if (BasicInstance<SysSettingService>.Instance.RemoveRecord(CurrentSession.GetCultureId(), symobj, ref msg) == true)
                {
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, msg);
        }
       


        /// <summary>
        /// Creates a setting from posted form data. The steps run in order: bind, assign key,
        /// validate, insert, save child package functions, respond.
        /// </summary>
        public void addData()
        {
            StringBuilder msg = new StringBuilder();
            SysSetting data = new SysSetting();
            if (ModelFromPostData(data, ref msg))
            {
                // A fresh GUID key is set after binding, so any SNO the client posted is
                // overwritten and every call inserts a new row.
                data.SNO = AppEnvironment.NewGuidString();

                if (this.ValidateModel(data, msg))
                {

                    if (BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureId(), data, ref msg) == true)
                    {

                        // Child PackageFuns are saved only after the parent insert succeeds,
                        // because they need the parent's newly assigned SNO. The SaveChildren
                        // result is not checked.
                        BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetCultureId(), data, data.PackageFuns, ref msg);
                        ZmHash zmhash = new ZmHash();
                        data.WriteData(zmhash);
                        JSON.WriteResponseWithHash(Context, true,zmhash);
                        return;
                    }

                }

            }

            JSON.WriteResponseWithBuilder(Context, false, msg);

        }


        /// <summary>
        /// 保存
        /// </summary>
        public void updateData()
        {
            StringBuilder msg = new StringBuilder();
            SysSetting data = new SysSetting();
            if (ModelFromPostData(data, ref msg))
            {
                if (this.ValidateModel(data, msg))
                {
                    if (BasicInstance<SysSettingService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), data, ref msg) == true)
                    {
                        // The child package functions are saved again on every update, after the
                        // parent row is written.
                        BasicInstance<PackageFunService>.Instance.SaveChildren(CurrentSession.GetCultureId(), data, data.PackageFuns, ref msg);
                        JSON.WriteResponse(Context, true);
                        return;
                    }

                }
            }

            JSON.WriteResponseWithBuilder(Context, false, msg);
        }

        /// <summary>
        /// Runs the script validator on Alias and then on Scope, passing Name as a label for
        /// messages. It returns false at the first expression that fails and leaves msg for the
        /// validator to fill, so Scope is not checked when Alias already failed.
        /// </summary>
        bool ValidateModel(SysSetting data, StringBuilder msg)
        {
            if (Storage.ScriptValidator.ParserJs(data.Alias, data.Name, 1, ResourceKeys.ahpr(), msg) == false)

            {

                return false;

            }


            if (Storage.ScriptValidator.ParserJs(data.Scope, data.Name, 1, ResourceKeys.ahpr(), msg) == false)

            {

                return false;

            }

            return true;

        }


        /// <summary>
        /// Writes only the IgnoreName flag onto a single setting record: the first stored one, or a
        /// new one when none exist. Only IgnoreName is read from the post; the other posted fields
        /// are ignored.
        /// </summary>
        public void updateIgnoreName()
        {
            StringBuilder msg = new StringBuilder();
            SysSetting data = new SysSetting();
            if (ModelFromPostData(data, ref msg))
            {
                List<SysSetting> assitsysSettings = null;
                // This AddRecord overload with an out list supplies the stored settings list. The
                // branch below depends on that list being non-null whenever the call returns true.
                if(BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureId(),out assitsysSettings, ref msg))
                {
                    SysSetting one = null;

                    if (assitsysSettings.Count > 0)
                    {
                        one = assitsysSettings[0];
                        one.IgnoreName = data.IgnoreName;
                        // The update and insert results are not checked. Once the list loads, the
                        // response reports success.
                        BasicInstance<SysSettingService>.Instance.UpdateRecord(CurrentSession.GetCultureId(), one, ref msg);
                    }
                    else
                    {
                        // With no stored settings, a new record gets a GUID key and only
                        // IgnoreName set. Its other fields keep their defaults.
                        one = new SysSetting();
                        one.SNO = AppEnvironment.NewGuidString();
                        one.IgnoreName = data.IgnoreName;
                        BasicInstance<SysSettingService>.Instance.AddRecord(CurrentSession.GetCultureId(),one, ref msg);
                    }

                    JSON.WriteResponse(Context, true);
                    return;
                }

            }

            JSON.WriteResponseWithBuilder(Context, false, msg);
        }


        /// <summary>
        /// Starts a single init from a posted JSON object. The eight string values are read by key
        /// and passed to RunSoftInit, and the primary database serves as the shared database.
        /// </summary>
        public void addFunData()
        {

            StringBuilder msg = new StringBuilder();
            string json = this.GetPostString(Request);


            // This check only screens out input that cannot be an object before parsing. Empty
            // input or text with no closing brace fails with an empty msg.
            if (String.IsNullOrEmpty(json) || json.Contains("}") == false)
            {
                JSON.WriteResponseWithBuilder(Context, false, msg);
                return;
            }

            ZmHash zmhash = JsonHelper.JsonToHash(json);

            string systype = zmhash.GetStringValue("systype");

            string initFileName = zmhash.GetStringValue("initFileName");

            string iniTstable = zmhash.GetStringValue("iniTstable");

            string paramTypeNO = zmhash.GetStringValue("paramTypeNO");

            string projectNO = zmhash.GetStringValue("projectNO");

            string sctNO = zmhash.GetStringValue("sctNO");

            string curworkModelNO = zmhash.GetStringValue("curworkModelNO");

            string useprofessMasterNO = zmhash.GetStringValue("useprofessMasterNO");

            SysSetDatabase setDatabase = AppEnvironment.PRIMARY_DB;

            // The arguments bind by position, not by name. systype becomes initasitype,
            // initFileName becomes settingNO, iniTstable becomes categoryNO, paramTypeNO becomes
            // masterNO, projectNO stays projectNO, sctNO becomes projectCategoryNO, curworkModelNO
            // becomes databaseNO, and useprofessMasterNO becomes menuNO. Reordering these keys
            // changes which record each lookup fetches.
            if (false == RunSoftInit(CurrentSession.GetCultureId(), systype, initFileName, iniTstable, paramTypeNO, projectNO, sctNO, curworkModelNO, useprofessMasterNO, setDatabase, msg))

            {

                JSON.WriteResponseWithBuilder(Context, false, msg);
                return;

            }

            JSON.WriteResponse(Context, true);


        }


        /// <summary>
        /// Runs a Message-type init with no HTTP request. It works out each record key from stored
        /// data: first database, first category, the settings list and the menu tree. It uses a
        /// fresh UserSession built for the application culture tag, and its RunSoftInit result is
        /// discarded.
        /// </summary>
        internal static void StartMessageInit()
        {
            string culturetag = AppEnvironment.CultureTag;
            StringBuilder msg = new StringBuilder();
            List<SysSetDatabase> databases = null;
            SysSetDatabase primaryDb = null;
            // This call on DatabaseService returns the database list through 'databases'. The
            // first entry becomes primaryDb, and its SNO is later passed to RunSoftInit as the
            // database key.
            if (BasicInstance<DatabaseService>.Instance.RemoveRecord(culturetag, out databases, ref msg))
            {
                if (databases.Count > 0)
                {
                    primaryDb = databases[0];
                }
            }

            List<SysSetting> syssettings = new List<SysSetting>();
            SysSetting message = null;
            if (BasicInstance<SysSettingService>.Instance.AddRecord(culturetag, out syssettings, ref msg))
            {
                // The loop does not break, so when several settings have Level Only the last one
                // in list order becomes 'message'. With settings [A(Only), B, C(Only)], message
                // ends up as C.
                foreach (SysSetting s in syssettings)
                {
                    if (s.Level == ProjectLevelType.Only)
                    {
                        message = s;
                    }
                }
            }

            // These defaults from ResourceKeys.ahpr() are kept when no category loads; otherwise
            // the first category's AppNO and SNO replace them.
            string projectNO = ResourceKeys.ahpr();
            string projectCategoryNO = ResourceKeys.ahpr();

            List<SysCategory> categories = null;
            if (BasicInstance<SysCategoryService>.Instance.SelectAllCategories(out categories, ref msg) && categories.Count > 0)
            {
                SysCategory firstCategory = categories[0];
                projectNO = firstCategory.AppNO;
                projectCategoryNO = firstCategory.SNO;
            }

            List<SysMaster> masters = null;
            BasicInstance<SysMasterService>.Instance.AddRecord(culturetag, out masters, ref msg);

            string sctNO = ResourceKeys.ahpr();
            string workFlowUseprofessMasterNO = ResourceKeys.ahpr();
            string workFlowWORKFLOWIMPLNO = ResourceKeys.ahpr();

            // The same 'categories' list, taken from SelectAllCategories above, also drives the
            // choice of sctNO below.
            if (categories != null && categories.Count > 0)
            {

                // The first category is the fallback parent when no category matches the message
                // setting.
                SysCategory parentCategory = categories[0];



                foreach (SysCategory c in categories)
                {
                    // The first category that is not ignored and whose AppNO equals the message
                    // setting's SNO becomes the parent. With categories [X(AppNO=s1), Y(AppNO=s2,
                    // IgnoreName=false)] and message.SNO = s2, parentCategory is Y and sctNO is
                    // Y.SNO.
                    if (c.IgnoreName == false && c.AppNO == message.SNO)
                    {
                        parentCategory = c;
                        break;
                    }
                }

                sctNO = parentCategory.SNO;


                // The parent category's AppNO names a setting. That setting's SNO becomes the
                // settingNO argument and its MasterNO the masterNO argument of RunSoftInit.
                SysSetting parentsetting = SysSetting.FindSettingBySNO(syssettings, parentCategory.AppNO);
                workFlowUseprofessMasterNO = parentsetting.SNO;
                workFlowWORKFLOWIMPLNO = parentsetting.MasterNO;
            }


            string menuNO = ResourceKeys.ahpr();
            UserSession session = new UserSession();
            session.SetCultureId(culturetag);
            // The menu key is the SNO of the first node that GetMenuTree returns for the chosen
            // setting, looked up under the session built just above.
            menuNO = BasicInstance<MenuService>.Instance.GetMenuTree(session, workFlowUseprofessMasterNO, ref msg)[0].SNO;


            SysSetDatabase commondatabase = AppEnvironment.PRIMARY_DB;

            // Argument order maps to RunSoftInit's parameters: setting key, category (sctNO),
            // master, project setting, project category, database (primaryDb.SNO), menu. The init
            // type is the enum name of SingleConfigInitType.Message, which TryParse inside
            // RunSoftInit reads back.
            RunSoftInit(culturetag, SingleConfigInitType.Message.ToString(), workFlowUseprofessMasterNO, sctNO, workFlowWORKFLOWIMPLNO, projectNO, projectCategoryNO, primaryDb.SNO, menuNO, commondatabase, msg);



        }

        /// <summary>
        /// Loads every record an init depends on, stops at the first lookup that fails, and leaves
        /// the service's reason in msg. It then builds the InitConfig, finds the step for this
        /// setting, fills that step's model by init type, and runs SoftInitTool.InitSingleConfig.
        /// Returns true only when every stage succeeds.
        /// </summary>
        internal static bool RunSoftInit(string culturetag, string initasitype, string settingNO, string categoryNO, string masterNO, string projectNO, string projectCategoryNO, string databaseNO, string menuNO, SysSetDatabase commondatabase, StringBuilder msg)
        {
            SysGlobal global = null;
            SysSetting sysSetting = null;
            SysMaster usepMaster = null;
            SysCategory sqlCategory = null;
            SysSetting assisSetting = null;
            SysMaster prinMaster1 = null;
            SysCategory prjCategory = null;
            SysMenu parentMenu = null;

            SysSetDatabase relyImplSetDatabase = null;
            // The database named by databaseNO is the one whose ColKeyName is checked below. It
            // goes into BuildInitConfig next to commondatabase as a separate argument.
            if (false == BasicInstance<DatabaseService>.Instance.FetchRecord(culturetag, new SysSetDatabase() { SNO = databaseNO }, out relyImplSetDatabase, ref msg))
            {
                return false;
            }

            List<SysGlobal> sysGlobals = new List<SysGlobal>();
            if (false == BasicInstance<SysGlobalService>.Instance.AddRecord(culturetag, out sysGlobals, ref msg))
            {
                return false;
            }

            // Only the first global record is used. The list is indexed right away, so a
            // successful load is expected to return at least one row.
            global = sysGlobals[0];

            if (false == BasicInstance<SysSettingService>.Instance.FetchRecord(culturetag, new SysSetting() { SNO = settingNO }, out sysSetting, ref msg))
            {
                return false;
            }

            // projectNO is looked up as a setting key, not a project record, and the result is
            // passed to BuildInitConfig as assisSetting.
            if (false == BasicInstance<SysSettingService>.Instance.FetchRecord(culturetag, new SysSetting() { SNO = projectNO }, out assisSetting, ref msg))
            {
                return false;
            }

            if (false == BasicInstance<SysCategoryService>.Instance.FetchRecord(culturetag, new SysCategory() { SNO = categoryNO }, out sqlCategory, ref msg))
            {
                return false;
            }

            if (false == BasicInstance<SysCategoryService>.Instance.FetchRecord(culturetag, new SysCategory() { SNO = projectCategoryNO }, out prjCategory, ref msg))
            {
                return false;
            }

            if (false == BasicInstance<SysMasterService>.Instance.FetchRecord(culturetag, new SysMaster() { SNO = masterNO }, out usepMaster, ref msg))
            {
                return false;
            }
            // The same master object fills both master arguments of BuildInitConfig.
            prinMaster1 = usepMaster;
            if (false == BasicInstance<MenuService>.Instance.FetchRecord(culturetag, new SysMenu() { SNO = menuNO }, out parentMenu, ref msg))
            {
                return false;
            }

            // A database without a key column name is rejected before any config is built.
            if (string.IsNullOrEmpty(relyImplSetDatabase.ColKeyName))
            {
                msg.Append("没有设置有效的主键列名[ColKeyName]");
                return false;
            }



            SoftInitTool softInitTool = new SoftInitTool();
            InitConfig initConfig = softInitTool.BuildInitConfig(global, commondatabase, relyImplSetDatabase, sysSetting, usepMaster, sqlCategory, assisSetting, prinMaster1, prjCategory);

            // The step is found by the setting's display name, so the model filled below is the
            // part of initConfig that InitSingleConfig later receives.
            GenerateModel apparceHandlerModel = initConfig.FindStepByName(sysSetting.GetDisplayName());

            SingleConfigInitType initType;

            // Parsing ignores case, so "workflow" or "WORKFLOW" both give WorkFlow. It runs only
            // after all the lookups above, and a string that does not parse returns false without
            // adding text to msg.
            if (!Enum.TryParse(initasitype, true, out initType))
            {
                return false;
            }


            // Column setup fills properties on apparceHandlerModel in place. InitSingleConfig
            // below reads that same object, so this has to come first.
            if (false == ConfigureInitType(culturetag, apparceHandlerModel, sysSetting, initType, msg))
            {
                return false;
            }

            // Only SysParam inits attach the parameter-type pick list to the config. That step has
            // no result and cannot stop the init.
            if (initType == SingleConfigInitType.SysParam)
            {
                InitForSysSetSysParam(culturetag, initConfig, apparceHandlerModel, sysSetting, initType, msg);
            }

            // parentMenu is the menu fetched by menuNO and is passed on as the parent for whatever
            // InitSingleConfig creates.
            if (!SoftInitTool.InitSingleConfig(initConfig, apparceHandlerModel, initType, parentMenu, msg))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Basic columns are set up for every init type. WorkFlow also runs the task, workflow and
        /// message helpers in that order. The first helper that fails stops the chain, so later
        /// groups stay unset. Message and SysParam inits get basic columns only here.
        /// </summary>
        internal static bool ConfigureInitType(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, SingleConfigInitType initType, StringBuilder msg)
        {
            if (false == ConfigureBasicColumns(culturetag, apparceHandlerModel, sysSetting, msg))
            {
                return false;
            }
            if (initType == SingleConfigInitType.WorkFlow)
            {
                if (false == ConfigureTaskColumns(culturetag, apparceHandlerModel, sysSetting, msg))
                {
                    return false;
                }

                if (false == ConfigureWorkFlowColumns(culturetag, apparceHandlerModel, sysSetting, msg))
                {
                    return false;
                }

                if (false == ConfigureMessageColumns(culturetag, apparceHandlerModel, sysSetting, msg))
                {
                    return false;
                }
            }

            return true;

        }

        /// <summary>
        /// Parses the setting's shape JSON into three maps and replaces the model's Hashes,
        /// SecondaryHashes and TablesByName with them. Parsing is skipped when the shape is empty
        /// or lacks "TableNO", and the three properties are then set to empty collections.
        /// </summary>
        internal static bool LoadHashConfigs(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, StringBuilder msg)
        {
            if (!sysSetting.HasUser)
            {
                msg.Append("该系统开启了获取用户信息，但是用户的属性没有定义");
                return false;
            }

            Dictionary<string, Dictionary<string, ZmHash>> otherParam = new Dictionary<string, Dictionary<string, ZmHash>>();


            Dictionary<string, Dictionary<string, ZmHash>> ignorevalidate = new Dictionary<string, Dictionary<string, ZmHash>>();

          
            Dictionary<string, SysSetTable> tables = new Dictionary<string, SysSetTable>();

            if (!string.IsNullOrEmpty(sysSetting.GetShape()) && sysSetting.GetShape().Contains("TableNO"))
            {
                // Each entry names a table under the ResourceKeys.akhd() key, carries an
                // isPackageNull flag, and lists its columns under ColList.
                foreach (ZmHash zh in JsonHelper.ParseHashList(sysSetting.GetShape()))
                {
                    string tableno1 = zh.GetStringValue(ResourceKeys.akhd());
                    bool ispackagenull = zh.GetBoolValue("isPackageNull");
                    ZmHashList cols = zh.GetHashListValue("ColList");
                    if (ispackagenull == true)
                    {
                        // Entries flagged isPackageNull need no table lookup. Their column hashes
                        // go straight into otherParam, which becomes Hashes.
                        FillPackageInfo(otherParam, tableno1, cols);


                    }
                    else
                    {
                        SysSetTable relyImplSetTable = null;
                        // A table that cannot be fetched is skipped without failing the method,
                        // though the service may have added text to msg.
                        if (BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = tableno1 }, out relyImplSetTable, ref msg))
                        {
                            // Dictionary.Add throws on a repeated key, so each table number that
                            // is not package-null must appear only once in the shape.
                            tables.Add(tableno1, relyImplSetTable);

                            FillPackageInfo(ignorevalidate, tableno1, cols);
                        }

                    }

                }

            }


            apparceHandlerModel.Hashes = otherParam;

            apparceHandlerModel.SecondaryHashes = ignorevalidate;

            apparceHandlerModel.TablesByName = tables;

            return true;
        }

        /// <summary>
        /// Fills the message part of the model: the message table, its key column, and the sender
        /// and receiver columns, taken from the setting. Each missing or unresolved reference
        /// returns false with a message.
        /// </summary>
        internal static bool ConfigureMessageColumns(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, StringBuilder msg)
        {
            if (!sysSetting.GetVisible())
            {
                msg.Append("该系统开启/消息模块，但是消息的属性没有定义");
                return false;
            }
            if (string.IsNullOrEmpty(sysSetting.GetReason()))
            {
                msg.Append("该系统开启/消息模块，但是消息的属性没有定义");
                return false;
            }

            SysSetTable messageTable = null;
            // The setting's Reason value is the SNO of the message table.
            if (false == BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = sysSetting.GetReason() }, out messageTable, ref msg))
            {
                msg.Append("该系统开启/消息模块但是没有找到消息的属性");
                return false;
            }
            apparceHandlerModel.JoinTable = messageTable;

            List<SysSetColumn> messagecolumns = SysSetColumn.ListKeyColumns(messageTable.ColumnList);

            if (messagecolumns.Count < 1)
            {
                msg.Append("该系统开启/消息模块属性信息表没有数据键列，请先进入列清单设置");
                return false;
            }

            // The first key column in the message table's column list becomes ForeignKeyColumn, so
            // list order decides when a table has several key columns.
            apparceHandlerModel.ForeignKeyColumn = messagecolumns[0];


            if (string.IsNullOrEmpty(sysSetting.MessageFuserColSno))
            {
                msg.Append("该系统消息模块属性信息表没有找到发送者列的SNO");
                return false;
            }

            if (string.IsNullOrEmpty(sysSetting.MessageRuserColSno))
            {
                msg.Append("该系统消息模块属性信息表没有找到获取者列的SNO");
                return false;
            }

            SysSetColumn FUserCol = null;
            SysSetColumn RUserCol = null;
            // One pass finds both user columns. The receiver test comes first and continues, so a
            // column whose SNO matches both keys is taken only as receiver. If both keys name the
            // same column, FUserCol stays null and the sender error below is returned.
            foreach (SysSetColumn setColumn in messageTable.ColumnList)
            {

                if (setColumn.SNO == sysSetting.MessageRuserColSno)
                {
                    RUserCol = setColumn;
                    continue;
                }

                if (setColumn.SNO == sysSetting.MessageFuserColSno)
                {
                    FUserCol = setColumn;
                    continue;
                }
            }

            if (FUserCol != null)
            {
                // The sender column is stored as DescriptionColumn and the receiver column as
                // TitleColumn.
                apparceHandlerModel.DescriptionColumn = FUserCol;
            }
            else
            {
                msg.Append("该系统消息模块属性信息表没有找到发送者列字段");
                return false;
            }


            if (RUserCol != null)
            {
                apparceHandlerModel.TitleColumn = RUserCol;
            }
            else
            {
                msg.Append("该系统消息模块属性信息表没有找到获取者列字段");
                return false;
            }


            return true;
        }

        /// <summary>
        /// Fills the task part of the model. Tip names a pick list and Hint a column. The pick
        /// list's source table and the hinted column's own table are loaded, and the label column
        /// is found by following a reference between those two tables. Each failure appends a
        /// ResourceKeys message and returns false.
        /// </summary>
        internal static bool ConfigureTaskColumns(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, StringBuilder msg)
        {
            if (!sysSetting.GetEnabled())
            {
                msg.Append(ResourceKeys.brog());
                return false;
            }

            if (string.IsNullOrEmpty(sysSetting.GetTip()))
            {
                msg.Append(ResourceKeys.broh());
                return false;
            }

            if (string.IsNullOrEmpty(sysSetting.GetHint()))
            {
                msg.Append(ResourceKeys.broi());
                return false;
            }

            SysPickList taskPick = null;
            if (false == BasicInstance<PickListService>.Instance.FetchRecord(culturetag, new SysPickList() { SNO = sysSetting.GetTip() }, out taskPick, ref msg))
            {
                msg.Append(ResourceKeys.broj());
                return false;
            }
            apparceHandlerModel.StatusList = taskPick;

            SysSetColumn taskField = null;
            // The cast binds this FetchRecord call to the member declared on
            // BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>, which takes a model probe and
            // an out column.
            if (false == ((BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>)BasicInstance<ColumnService>.Instance).FetchRecord(culturetag, new SysSetColumn() { SNO = sysSetting.GetHint() }, out taskField, ref msg))
            {
                msg.Append(ResourceKeys.brok());
                return false;
            }
            apparceHandlerModel.KeyColumn = taskField;

            SysSetTable taskPickTable = null;
            // The pick list's SourceTable is the table the pick list draws its items from, stored
            // as ParentTable.
            if (false == BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = taskPick.SourceTable }, out taskPickTable, ref msg))
            {
                msg.Append(ResourceKeys.brol());
                return false;
            }
            apparceHandlerModel.ParentTable = taskPickTable;

            List<SysSetColumn> pickColumns = SysSetColumn.ListKeyColumns(taskPickTable.ColumnList);
            if (pickColumns.Count < 1)
            {
                msg.Append(ResourceKeys.brom());
                return false;
            }
            apparceHandlerModel.CodeColumn = pickColumns[0];

            SysSetTable taskFieldTable = null;
            // taskField.TableSNO is the table that owns the hinted column, stored as DetailTable.
            if (false == BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = taskField.TableSNO }, out taskFieldTable, ref msg))
            {
                msg.Append(ResourceKeys.bron());
                return false;
            }
            apparceHandlerModel.DetailTable = taskFieldTable;

            List<SysSetColumn> fieldColumns = SysSetColumn.ListKeyColumns(taskPickTable.ColumnList);
            if (fieldColumns.Count < 1)
            {
                msg.Append(ResourceKeys.broo());
                return false;
            }
            apparceHandlerModel.IdColumn = fieldColumns[0];

            // The reference column is looked up in the pick-list source table by the detail
            // table's SNO. Its GroupKey holds the SNO of the matching column on the detail side.
            SysSetColumn refColumn = SysSetColumn.FindColumnByCollectionAndRefSNO(taskPickTable.ColumnList, taskFieldTable.SNO);
            if (refColumn == null)
            {
                msg.Append(ResourceKeys.brop());
                return false;
            }

            // The column in the detail table whose SNO equals that GroupKey becomes LabelColumn.
            // With refColumn.GroupKey = "c7", the detail table's column with SNO "c7" is used.
            SysSetColumn labelColumn = SysSetColumn.FindColumnBySNO(taskFieldTable.ColumnList, refColumn.GroupKey);
            if (labelColumn == null)
            {
                msg.Append(ResourceKeys.broq());
                return false;
            }
            apparceHandlerModel.LabelColumn = labelColumn;

            return true;
        }

        /// <summary>
        /// Fills the workflow part of the model from four setting values. Owner is a pick list of
        /// node types, Sender is a column, Tag is a column SNO, and the Locked flag must be set.
        /// The method follows references between the node-type source table and the Sender column's
        /// table.
        /// </summary>
        internal static bool ConfigureWorkFlowColumns(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, StringBuilder msg)
        {
            if (!sysSetting.GetLocked())
            {
                msg.Append("该系统开启/流程设置，但是流程设置的属性没有定义");
                return false;
            }


            if (string.IsNullOrEmpty(sysSetting.GetOwner()))
            {
                msg.Append("该系统开启/流程设置，但是流程设置的节点类型表[BizFlowType]没有定义");
                return false;
            }


            if (string.IsNullOrEmpty(sysSetting.GetSender()))
            {
                msg.Append("该系统开启/流程设置，但是流程设置的所属关联字段项目或部门[BizBelongRLabelField]没有定义");
                return false;
            }
            if (string.IsNullOrEmpty(sysSetting.Tag))
            {

                msg.Append("该系统开启/流程设置，但是流程设置的流程接受改进表中的关联字段[BizReopenToInDealPtr]没有定义");
                return false;
            }


            // Owner is the pick list of node types. Its SourceTable and GroupKey drive the
            // ReferenceTable and UpdatedColumn lookups below.
            SysPickList prinClsicfyPick = null;
            if (false == BasicInstance<PickListService>.Instance.FetchRecord(culturetag, new SysPickList() { SNO = sysSetting.GetOwner() }, out prinClsicfyPick, ref msg))
            {
                msg.Append("该系统开启/流程设置/节点类型表[BizFlowType]，但是类型的关联没有定义，无法找到枚举项");
                return false;
            }

            apparceHandlerModel.TypeList = prinClsicfyPick;


            SysSetColumn prinClsicfyField = null;
            if (false == ((BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>)BasicInstance<ColumnService>.Instance).FetchRecord(culturetag, new SysSetColumn() { SNO = sysSetting.GetSender() }, out prinClsicfyField, ref msg))
            {
                msg.Append("该系统开启/流程设置/所属关联字段项目或部门[BizBelongRLabelField]，但是所属关联字段项目或部门的关联没有定义，无法找到属性列");
                return false;
            }

            apparceHandlerModel.SortColumn = prinClsicfyField;


            SysSetTable wkClsicfyTable = null;
            if (false == BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = prinClsicfyPick.SourceTable }, out wkClsicfyTable, ref msg))
            {
                msg.Append("该系统开启/流程设置/节点类型[BizFlowType]，但是类型的属性的关联没有定义");
                return false;
            }
            apparceHandlerModel.ReferenceTable = wkClsicfyTable;




            List<SysSetColumn> prinClassifySettings = SysSetColumn.ListKeyColumns(wkClsicfyTable.ColumnList);

            if (prinClassifySettings.Count < 1)
            {
                msg.Append("该系统开启/流程设置/节点类型[BizFlowType]，指向的表没有包含任何属性列");
                return false;
            }
            apparceHandlerModel.CreatedColumn = prinClassifySettings[0];



            SysSetColumn prinRelyClsicfyPick = null;
            // The pick list's GroupKey is read as a column SNO, and that column becomes
            // UpdatedColumn.
            if (false == ((BasicCoreBase<SysSetColumn, ColumnService, ColumnDAL>)BasicInstance<ColumnService>.Instance).FetchRecord(culturetag, new SysSetColumn() { SNO = prinClsicfyPick.GroupKey }, out prinRelyClsicfyPick, ref msg))
            {
                msg.Append("该系统开启/流程设置/流程接受改进字段[BizReopenToInDealPtr]，但是类型的关联没有定义");
                return false;
            }

            apparceHandlerModel.UpdatedColumn = prinRelyClsicfyPick;


            SysSetTable prinRelyClsicfyTable = null;
            // The table that owns the Sender column becomes ChildTable. Both Tag and the back
            // reference are resolved within its columns.
            if (false == BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = prinClsicfyField.TableSNO }, out prinRelyClsicfyTable, ref msg))
            {
                msg.Append("该系统开启/流程设置/流程接受改进字段[BizReopenToInDealPtr]，但是类型的属性的关联没有定义");

                return false;
            }
            apparceHandlerModel.ChildTable = prinRelyClsicfyTable;


            List<SysSetColumn> prinRelyColumns = SysSetColumn.ListKeyColumns(prinRelyClsicfyTable.ColumnList);
            if (prinRelyColumns.Count < 1)
            {
                msg.Append(ResourceKeys.broc());
                return false;
            }
            apparceHandlerModel.ParentIdColumn = prinRelyColumns[0];


            // Tag must be the SNO of a column in that Sender-owned table. It becomes StatusColumn.
            SysSetColumn implRelyRefCol = SysSetColumn.FindColumnBySNO(prinRelyClsicfyTable.ColumnList, sysSetting.Tag);
            if (implRelyRefCol == null)
            {
                msg.Append("该系统开启/流程设置/流程接受改进字段[BizReopenToInDealPtr]，但是类型的关联的属性表中没有找到应该是集合类型端指向引用类型端的那一列");
                return false;
            }
            apparceHandlerModel.StatusColumn = implRelyRefCol;


            // Finds the column in the node-type table that refers to the Sender-owned table. Its
            // GroupKey is the SNO of the column on the Sender side that becomes NameColumn.
            SysSetColumn prinRelyClassifySetting = SysSetColumn.FindColumnByCollectionAndRefSNO(wkClsicfyTable.ColumnList, prinRelyClsicfyTable.SNO);
            if (prinRelyClassifySetting == null)
            {
                msg.Append("该系统开启/流程设置/流程接受改进字段[BizReopenToInDealPtr]，但是所在属性表的列中定义的节点类型没有找到应该是引用类型端指向集合类型端的那一列");
                return false;
            }

            SysSetColumn wkRlyRefCol = SysSetColumn.FindColumnBySNO(prinRelyClsicfyTable.ColumnList, prinRelyClassifySetting.GroupKey);
            if (wkRlyRefCol == null)
            {
                msg.Append("该系统开启/流程设置/流程接受改进字段[BizReopenToInDealPtr]，但是类型的关联的属性表中没有找到应该是引用类型端指向集合类型端的那一列");
                return false;
            }
            apparceHandlerModel.NameColumn = wkRlyRefCol;


            return true;
        }


        /// <summary>
        /// Looks up the parameter-type pick list by its fixed name and records on the config
        /// whether it exists. A failed lookup clears both fields instead of failing the init, so
        /// InitSingleConfig can rely on ExistSysParamTypePick.
        /// </summary>
        private static void InitForSysSetSysParam(string culturetag, InitConfig config, GenerateModel apparceHandlerModel, SysSetting sysSetting, SingleConfigInitType initType, StringBuilder msg)
        {

            SysPickList pickList = null;
            if (false == BasicInstance<PickListService>.Instance.FetchByName(culturetag, new SysPickList() { Name = "系统参数类型表" }, out pickList, ref msg))
            {
                config.SysParamTypePick = null;
                config.ExistSysParamTypePick = false;
                return;
            }

            config.SysParamTypePick = pickList;
            config.ExistSysParamTypePick = true;


            return;



        }


        /// <summary>
        /// Fills the user-data part of the model: the pick list named by Notice, its source table,
        /// and that table's first key column. When the new account type is on and the setting's
        /// weight is positive, the Zone and Region values must also name columns in that table.
        /// </summary>
        internal static bool ConfigureBasicColumns(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, StringBuilder msg)
        {
            if (!sysSetting.HasUser)
            {
                msg.Append("该系统开启了获取用户信息，但是用户的属性没有定义");
                return false;
            }
            if (string.IsNullOrEmpty(sysSetting.GetNotice()))
            {
                msg.Append("该系统开启/获取用户信息，但是用户的属性没有定义");
                return false;
            }
            SysPickList files = null;
            // Notice holds the SNO of the pick list whose SourceTable is the user table.
            if (false == BasicInstance<PickListService>.Instance.FetchRecord(culturetag, new SysPickList() { SNO = sysSetting.GetNotice() }, out files, ref msg))
            {
                msg.Append("该系统开启/获取用户信息/表类型[BasicDataRef]，但是类型的属性的关联没有定义");
                return false;

            }
            apparceHandlerModel.LookupList = files;


            SysSetTable relyImplSetTable1 = null;
            if (false == BasicInstance<SetTableService>.Instance.FetchRecord(culturetag, new SysSetTable() { SNO = files.SourceTable }, out relyImplSetTable1, ref msg))
            {
                msg.Append("该系统开启/获取用户信息/表类型[BasicDataRef]，但是类型的属性的关联到表没有定义");
                return false;
            }
            apparceHandlerModel.Table = relyImplSetTable1;


            List<SysSetColumn> classifysettingls = SysSetColumn.ListKeyColumns(relyImplSetTable1.ColumnList);

            if (classifysettingls.Count < 1)
            {
                msg.Append("该系统开启/获取用户信息/表类型[BasicDataRef]表没有数据键列");
                return false;
            }
            apparceHandlerModel.Column = classifysettingls[0];
            // The extra columns are needed only under the new account type with a weight above
            // zero. A weight of 0 skips both lookups, and SecondaryColumn and ExtraColumn stay as
            // they were.
            if (AppEnvironment.IsNewAccountType == true && sysSetting.GetWeight() > 0 && apparceHandlerModel.Table != null)
            {
                // Zone is matched against column SNOs of the user table and stored as
                // SecondaryColumn; Region is matched next and stored as ExtraColumn.
                SysSetColumn acmDBase = SysSetColumn.FindColumnBySNO(apparceHandlerModel.Table.ColumnList, sysSetting.GetZone());
                if (acmDBase == null)
                {
                    msg.Append("Setting启用了AccountManagementMain/CommanopenClassifyRLMNO但是没有在ACM表找到外键字段对应的列");
                    return false;
                }
                apparceHandlerModel.SecondaryColumn = acmDBase;


                acmDBase = SysSetColumn.FindColumnBySNO(apparceHandlerModel.Table.ColumnList, sysSetting.GetRegion());
                if (acmDBase == null)
                {
                    msg.Append("Setting启用了AccountManagementMain/CommanopenClassifyType但是没有在ACM表找到外键字段对应的列");
                    return false;
                }
                apparceHandlerModel.ExtraColumn = acmDBase;

            }

            return true;
        }


        /// <summary>
        /// Fills the generated-data part of the model from the view and report tables that
        /// LoadGenData.ResolveColumnTables finds for the setting. The Active flag must be set. Each
        /// column lookup that finds nothing returns false.
        /// </summary>
        internal static bool ConfigureGenDataColumns(string culturetag, TableDefinition apparceHandlerModel, SysSetting sysSetting, StringBuilder msg)
        {
            if (!sysSetting.GetActive())
            {
                msg.Append("该系统开启/消息模块，但是消息的属性没有定义");
                return false;
            }

            SysSetTable sqlSetTable = null;
            SysSetTable sqlReportTable = null;
            SysSetTable columnFieldSetTable = null;
            SysSetColumn valueFieldName = LoadGenData.ResolveColumnTables(culturetag, sysSetting, out sqlSetTable, out sqlReportTable, out columnFieldSetTable, msg);

            apparceHandlerModel.ViewTable = sqlSetTable;
            apparceHandlerModel.ExtensionTable = sqlReportTable;
            // Columns are loaded onto both tables before any ColumnList below is read.
            BasicInstance<SetTableService>.Instance.LoadColumns(culturetag, sqlSetTable, ref msg);
            BasicInstance<SetTableService>.Instance.LoadColumns(culturetag, sqlReportTable, ref msg);


            // The owner column is the report-table column whose SNO equals the GroupKey of the
            // value-field column returned by ResolveColumnTables.
            SysSetColumn ownerColumn = SysSetColumn.FindColumnBySNO(sqlReportTable.ColumnList, valueFieldName.GroupKey);
            if (ownerColumn == null)
            {
                msg.Append(ResourceKeys.bror());
                return false;
            }
            apparceHandlerModel.OwnerColumn = ownerColumn;


            List<SysSetColumn> columns = SysSetColumn.ListKeyColumns(sqlSetTable.ColumnList);
            if (columns.Count < 1)
            {
                msg.Append("该系统开启/Sql报表，但是Sql报表的属性没有正确定义数据列");
                return false;
            }
            apparceHandlerModel.AmountColumn = columns[0];


            List<SysSetColumn> columnFieldCol = SysSetColumn.ListKeyColumns(sqlReportTable.ColumnList);
            if (columnFieldCol.Count < 1)
            {
                msg.Append("该系统开启/Sql报表，但是Sql报表的列属性没有正确定义");
                return false;
            }
            apparceHandlerModel.DateColumn = columnFieldCol[0];


            // The loop does not break, so when several view-table column names contain the
            // ResourceKeys.blkf() text, the last one becomes SerialColumn.
            foreach (SysSetColumn column in sqlSetTable.ColumnList)
            {
                if (column.Name.Contains(ResourceKeys.blkf()))
                {
                    apparceHandlerModel.SerialColumn = column;
                }
            }
            if (apparceHandlerModel.SerialColumn == null)
            {
                msg.Append(ResourceKeys.brou());
                return false;
            }


            // The FlagColumn scan works the same way: the last report-table column whose name
            // contains the ResourceKeys.ampa() text wins.
            foreach (SysSetColumn column in sqlReportTable.ColumnList)
            {
                if (column.Name.Contains(ResourceKeys.ampa()))
                {
                    apparceHandlerModel.FlagColumn = column;
                }
            }
            if (apparceHandlerModel.FlagColumn == null)
            {
                msg.Append(ResourceKeys.brov());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds one column-key-to-hash map for a table and stores it under the table number.
        /// Columns with an empty PackageRef, or one equal to ResourceKeys.ahvf(), are skipped. The
        /// first hash for a column key wins, and a table number already in the map keeps its
        /// earlier entry. For cols [{c1, PackageRef p}, {c1, q}, {c2, empty}] the map is {c1: the p
        /// hash}.
        /// </summary>
        private static void FillPackageInfo(Dictionary<string, Dictionary<string, ZmHash>> otherParam, string tableno1, ZmHashList cols)
        {
            Dictionary<string, ZmHash> one = new Dictionary<string, ZmHash>();
            // A null or empty column list still stores an empty map for a table not yet present.
            if (cols != null && cols.Count > 0)
            {
                foreach (ZmHash keyval in cols)
                {
                    string packageref = keyval.GetStringValue("PackageRef");

                    if (string.IsNullOrEmpty(packageref) || packageref == ResourceKeys.ahvf()) { continue; }

                    string colNO = keyval.GetStringValue(ResourceKeys.akhd());


                    if (one.ContainsKey(colNO) == false)
                    {
                        one.Add(colNO, keyval);

                    }
                }
            }
            if (!otherParam.ContainsKey(tableno1))
            {
                otherParam.Add(tableno1, one);
            }
        }


        /// <summary>
        /// Removes the two generated tables a setting references through Anchor and Bucket. It
        /// first deletes the pick lists whose raw field holds the Anchor table, then the Bucket
        /// table's form, menu and table, then the Anchor table's, and finally clears the pointers
        /// and resets Quota to 0.
        /// </summary>
        public void deleteBillCode(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysSetting symobj = new SysSetting() { SNO = id };
            SysSetting one = null;
            if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetCultureId(), symobj, out one, ref msg))
            {
                string culturetag = CurrentSession.GetCultureId();
                // Both Anchor and Bucket must be set. If either is empty, nothing is deleted and
                // the failure response carries only what FetchRecord wrote.
                if (one != null && !string.IsNullOrEmpty(one.GetAnchor()) && !string.IsNullOrEmpty(one.GetBucket()))
                {
                    List<SysPickList> pickLists = null;
                    // If loading the pick lists fails, the deletion goes on to the tables anyway.
                    // If removing any one pick list fails, the action stops at once.
                    if (BasicInstance<PickListService>.Instance.LoadListByRawField(culturetag, ResourceKeys.aqmm(), one.GetAnchor(), out pickLists, ref msg))
                    {
                        foreach (SysPickList pickList in pickLists)
                        {
                            if (!BasicInstance<PickListService>.Instance.RemovePickList(culturetag, pickList, ref msg))
                            {
                                msg.Append(ResourceKeys.brow());
                                JSON.WriteResponseWithBuilder(Context, false, msg);
                                return;
                            }
                        }
                    }

                    // Steps are not rolled back. If the Anchor deletion fails after the Bucket
                    // table was removed, the setting still points at both tables.
                    if (!this.DeleteTableForm(CurrentSession.GetCultureId(), one.GetBucket(), msg))
                    {
                        JSON.WriteResponseWithBuilder(Context, false, msg);
                        return;
                    }

                    if (!this.DeleteTableForm(CurrentSession.GetCultureId(), one.GetAnchor(), msg))
                    {
                        JSON.WriteResponseWithBuilder(Context, false, msg);
                        return;
                    }

                    one.SetQuota(0);
                    one.SetBucket(ResourceKeys.ahpr());
                    one.SetAnchor(ResourceKeys.ahpr());
                    // The response reports success whether or not this final update succeeds.
                    BasicInstance<SysSettingService>.Instance.UpdateRecord(culturetag, one, ref msg);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, msg);
        }


        /// <summary>
        /// Removes the parameter table a setting points to through Token, then resets Chunk to 0
        /// and clears Token. It acts only when Token is set and Chunk is above zero; otherwise it
        /// reports failure.
        /// </summary>
        public void deleteSysParam(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysSetting symobj = new SysSetting() { SNO = id };
            SysSetting one = null;
            if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetCultureId(), symobj, out one, ref msg))
            {
                string culturetag = CurrentSession.GetCultureId();
                if (one != null && !string.IsNullOrEmpty(one.GetToken()) && one.GetChunk() > 0)
                {
                    if (!this.DeleteTableForm(CurrentSession.GetCultureId(), one.GetToken(), msg))
                    {
                        JSON.WriteResponseWithBuilder(Context, false, msg);
                        return;
                    }

                    one.SetChunk(0);
                    one.SetToken(ResourceKeys.ahpr());
                    BasicInstance<SysSettingService>.Instance.UpdateRecord(culturetag, one, ref msg);
                    JSON.WriteResponse(Context, true);
                    return;
                }
            }
            JSON.WriteResponseWithBuilder(Context, false, msg);
        }


        /// <summary>
        /// Deletes the generated form for a table, makes a menu call with the form's SNO, and
        /// removes the table itself. Only the first form whose raw field matches the table number
        /// is handled. A missing form, a failed menu call or a failed form removal returns false.
        /// The table removal result is not checked, so the method returns true once the form is
        /// gone.
        /// </summary>
        private bool DeleteTableForm(string culturetag, string tableNO, StringBuilder msg)
        {
            List<SysSetForm> forms = null;
            new SysSetFormDAL().SelectListByRawFields(new Dictionary<string, object>() { { ResourceKeys.aqmm(), tableNO } }, out forms, ref msg);
            if (forms == null || forms.Count == 0)
            {
                msg.Append(ResourceKeys.brox());
                return false;
            }

            SysSetForm form = forms[0];
            // The form's SNO goes to MenuService.AddRecord, and this step must succeed before the
            // form record is removed.
            if (!BasicInstance<MenuService>.Instance.AddRecord(culturetag, form.SNO, ref msg))
            {
                msg.Append(ResourceKeys.broy());
                return false;
            }

            if (!BasicInstance<SetFormService>.Instance.RemoveRecord(culturetag, new SysSetForm() { SNO = form.SNO }, ref msg))
            {
                msg.Append(ResourceKeys.broz());
                return false;
            }

            BasicInstance<SetTableService>.Instance.RemoveRecord(culturetag, new SysSetTable() { SNO = tableNO }, ref msg);
            return true;
        }


        /// <summary>
        /// Tears down what a setting's Source free page generated: report pick lists and report
        /// records under its first menu, the free controller, the Origin pick list and the two
        /// tables from ResolveColumnTables. It then marks the setting inactive. Once the setting is
        /// fetched, the response is success even when Source is empty and nothing is removed.
        /// </summary>
        public void deleteWorkFlow(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysSetting symobj = new SysSetting() { SNO = id };
            SysSetting one = null;
            if (BasicInstance<SysSettingService>.Instance.FetchRecord(CurrentSession.GetCultureId(), symobj, out one, ref msg))
            {
                string culturetag = CurrentSession.GetCultureId();
                SysSetTable sqlSetTable = null;
                SysSetTable sqlReportTable = null;
                SysSetTable columnFieldSetTable = null;
                // The view and report tables are worked out before any deletion, so their SNOs are
                // known for the removals at the end.
                LoadGenData.ResolveColumnTables(CurrentSession.GetCultureId(), one, out sqlSetTable, out sqlReportTable, out columnFieldSetTable, msg);

                if (one != null && !string.IsNullOrEmpty(one.GetSource()))
                {
                    SysFreePage freePage = null;
                    new SysFreePageDAL().SelectBySNO(new SysFreePage() { SNO = one.GetSource() }, out freePage, ref msg);
                    if (freePage != null && !string.IsNullOrEmpty(freePage.Name))
                    {
                        List<SysFreePage> pages = null;
                        // All free pages that share the page's RouteKey are loaded. Only pages
                        // with FreeType 0 are searched for menus.
                        if (BasicInstance<FreePageService>.Instance.FetchRecord(culturetag, freePage.RouteKey, out pages, ref msg) && pages != null)
                        {
                            foreach (SysFreePage page in pages)
                            {
                                if (page.FreeType == 0)
                                {
                                    List<SysMenu> menus = null;
                                    BasicInstance<MenuService>.Instance.FetchRecord(culturetag, page.SNO, out menus, ref msg);
                                    // The break at the end of the loop body means only the first
                                    // menu of each page is processed.
                                    foreach (SysMenu menu in menus)
                                    {
                                        List<SysMenu> children = null;
                                        BasicInstance<MenuService>.Instance.SelectChildren(new SysMenu() { Route = menu.Route }, out children, ref msg);
                                        bool pickListRemoved = false;
                                        foreach (SysMenu child in children)
                                        {
                                            if (child.TargetType == MenuTargetType.Report)
                                            {
                                                // For report-type child menus, Css holds the report
                                                // record's SNO.
                                                string reportNO = child.Css;
                                                // The flag limits pick-list removal to once per
                                                // menu. The pick list comes from the GroupName of
                                                // the report field found with the
                                                // ResourceKeys.blkh() name and this report number,
                                                // while every report record is still removed.
                                                if (!pickListRemoved)
                                                {
                                                    SysReportField reportField = null;
                                                    if (BasicInstance<ReportFieldService>.Instance.FetchRecord(culturetag, new SysReportField() { Name = ResourceKeys.blkh(), CodeText = reportNO }, out reportField, ref msg))
                                                    {
                                                        BasicInstance<PickListService>.Instance.RemoveRecord(culturetag, new SysPickList() { SNO = reportField.GroupName }, ref msg);
                                                        pickListRemoved = true;
                                                    }
                                                }
                                                ((BasicCoreBase<SysReportMain, SysReportService, SysReportMainDal>)BasicInstance<SysReportService>.Instance).RemoveRecord(culturetag, new SysReportMain() { SNO = reportNO }, ref msg);
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                        // The free controller uses the page's RouteKey as its SNO, so it is
                        // removed after the pages that route to it.
                        BasicInstance<FreeControllerCore>.Instance.RemoveRecord(culturetag, new SysFreeController() { SNO = freePage.RouteKey }, ref msg);
                    }
                    BasicInstance<PickListService>.Instance.RemoveRecord(culturetag, new SysPickList() { SNO = one.GetOrigin() }, ref msg);
                    BasicInstance<SetTableService>.Instance.RemoveRecord(culturetag, new SysSetTable() { SNO = sqlReportTable.SNO }, ref msg);
                    BasicInstance<SetTableService>.Instance.RemoveRecord(culturetag, new SysSetTable() { SNO = sqlSetTable.SNO }, ref msg);
                    // The setting is kept but marked inactive, and ConfigureGenDataColumns rejects
                    // an inactive setting.
                    one.SetActive(false);
                    BasicInstance<SysSettingService>.Instance.UpdateRecord(culturetag, one, ref msg);
                }
                JSON.WriteResponse(Context, true);
                return;
            }
            JSON.WriteResponseWithBuilder(Context, false, msg);
        }


        /// <summary>
        /// Returns the table definitions for registration: the user table, the point-app table when
        /// the level requires it, then any extra posted tables. Every returned table has its
        /// virtual and collection columns stripped, and posted column settings are applied to the
        /// tables they name.
        /// </summary>
        public void queryRegisterConfig(string SysLevel, string UserPickSno, string PointAppRef)
        {
            StringBuilder msg = new StringBuilder();
            // Only the two levels from ResourceKeys.alnt() and ResourceKeys.alnv() add the
            // PointAppRef table. Any other level returns only the user table plus posted tables.
            bool withPointApp = SysLevel == ResourceKeys.alnt() || SysLevel == ResourceKeys.alnv();
            SysPickList userPick = null;
            if (!BasicInstance<PickListService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysPickList() { SNO = UserPickSno }, out userPick, ref msg))
            {
                msg.Append("该系统开启/获取用户信息/表类型[BasicDataRef]，但是类型的属性的关联没有定义");
                JSON.WriteResponseWithBuilder(Context, false, msg);
                return;
            }

            // The user table is the source table of the pick list the client named, not a table
            // number sent directly.
            string userTableNO = userPick.SourceTable;
            string pointAppTableNO = PointAppRef;
            ZmHashList postedTables = HashListFromPostData();
            List<SysSetTable> tables = new List<SysSetTable>();
            // tableNOs and tables are appended together for the system tables, so an index into
            // tableNOs finds the same table in tables. Extra posted tables are added only to
            // tables, after the system ones, which leaves the system-table indices aligned.
            List<string> tableNOs = new List<string>();

            SysSetTable userTable = null;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysSetTable() { SNO = userTableNO }, out userTable, ref msg))
            {
                JSON.WriteResponseWithBuilder(Context, false, msg);
                return;
            }
            userTable.IsSystem = true;
            // Stripping resets ExtraText and FieldFormat, so it must come before
            // ApplyColumnSettings or the posted settings would be wiped.
            StripVirtualColumns(userTable);
            tableNOs.Add(userTable.SNO);
            tables.Add(userTable);

            if (withPointApp)
            {
                SysSetTable pointAppTable = null;
                if (!BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysSetTable() { SNO = pointAppTableNO }, out pointAppTable, ref msg))
                {
                    JSON.WriteResponseWithBuilder(Context, false, msg);
                    return;
                }
                pointAppTable.IsSystem = true;
                StripVirtualColumns(pointAppTable);
                tableNOs.Add(pointAppTable.SNO);
                tables.Add(pointAppTable);
            }

            if (postedTables != null && postedTables.Count > 0)
            {
                foreach (ZmHash zh in postedTables)
                {
                    string tableno1 = zh.GetStringValue(ResourceKeys.akhd());
                    bool ispackagenull = zh.GetBoolValue("isPackageNull");
                    ZmHashList cols = zh.GetHashListValue("ColList");
                    // A posted entry for the user or point-app table only updates column settings
                    // on the copy already loaded.
                    if (tableNOs.Contains(tableno1))
                    {
                        SysSetTable known = tables[tableNOs.IndexOf(tableno1)];
                        this.ApplyColumnSettings(known, cols);
                    }
                    else if (!ispackagenull)
                    {
                        SysSetTable other = null;
                        if (!BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysSetTable() { SNO = tableno1 }, out other, ref msg))
                        {
                            JSON.WriteResponseWithBuilder(Context, false, msg);
                            return;
                        }
                        // ispackagenull is always false in this branch, so extra tables are marked
                        // as not system.
                        other.IsSystem = ispackagenull;
                        StripVirtualColumns(other);
                        this.ApplyColumnSettings(other, cols);
                        tables.Add(other);
                    }
                }
            }

            ZmHashList result = BasicModelBase.ToHashList<SysSetTable>(tables);
            JSON.WriteResponseWithList(Context, true, result);
            return;
        }


        /// <summary>
        /// Copies PackageRef into ExtraText and the ResourceKeys.aydk() value into FieldFormat for
        /// each column whose SNO matches a posted entry's ResourceKeys.akhd() value. A later entry
        /// for the same column overwrites an earlier one. Columns with no matching entry keep the
        /// defaults StripVirtualColumns set.
        /// </summary>
        private void ApplyColumnSettings(SysSetTable table, ZmHashList cols)
        {
            if (cols == null || cols.Count < 1)
            {
                return;
            }

            foreach (SysSetColumn column in table.ColumnList)
            {
                foreach (ZmHash keyval in cols)
                {
                    string colNO = keyval.GetStringValue(ResourceKeys.akhd());
                    if (column.SNO == colNO)
                    {
                        column.SetExtraText(keyval.GetStringValue("PackageRef"));
                        column.SetFieldFormat(keyval.GetStringValue(ResourceKeys.aydk()));
                    }
                }
            }
        }


        /// <summary>
        /// Replaces the column list with a new list that keeps, in order, only columns that are
        /// neither Virtual nor Collection. It resets ExtraText and FieldFormat to ResourceKeys
        /// defaults on each kept column. Other holders of the old list still see the virtual and
        /// collection columns.
        /// </summary>
        private static void StripVirtualColumns(SysSetTable table)
        {
            List<SysSetColumn> columns = new List<SysSetColumn>();
            foreach (SysSetColumn column in table.ColumnList)
            {
                if (column.PropType != EntityPropType.Virtual && column.PropType != EntityPropType.Collection)
                {
                    column.SetExtraText(ResourceKeys.ahvf());
                    column.SetFieldFormat(ResourceKeys.ahpr());
                    columns.Add(column);
                }
            }
            table.ColumnList = columns;
        }


        /// <summary>
        /// Returns one table by SNO with virtual and collection columns stripped and IsSystem
        /// cleared. No posted column settings are applied here, so every column carries the
        /// stripped defaults.
        /// </summary>
        public void queryRegisterConfigOne(string id)
        {
            StringBuilder msg = new StringBuilder();
            SysSetTable table = null;
            if (!BasicInstance<SetTableService>.Instance.FetchRecord(CurrentSession.GetCultureId(), new SysSetTable() { SNO = id }, out table, ref msg))
            {
                JSON.WriteResponseWithBuilder(Context, false, msg);
                return;
            }
            table.IsSystem = false;
            StripVirtualColumns(table);
            ZmHash zmhash = new ZmHash();
            table.WriteData(zmhash);
            JSON.WriteResponseWithHash(Context, true, zmhash);
        }
    }
}
