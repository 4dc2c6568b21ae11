/*
 * Maps rows of a project table and its child sync-task rows between the database and ZmHash
 * records, on top of ModelServiceBase. QueryList builds a column list, lets PrepareQuery adjust
 * it, runs SearchList and then attaches related records to each row. LoadHash fetches a record by
 * id and attaches the same relations plus the child list. WriteHash saves the main row and then
 * calls SaveHashList, which merges the children under the parent id. OnResult deletes the children
 * before delegating the parent delete. Each id string that this file concatenates into a query or
 * command first passes through SanitizeIds.
 */
using System.Data.Common;
using System.Text;
using QuanoTec.Sys.Model;
using App.Wrappers;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.db;
using Core2;

namespace DataAccess2
{
    /// <summary>
    /// SysProject表对应的业务逻辑层
    /// </summary>
    internal class ProjectService : ModelServiceBase<QuanoTec.Sys.Model.SysProject>
    {
		//构造器
        internal ProjectService(){}
        
        #region 存取器方法
        /// <summary>
		/// 获取表主键ID字段名称
		/// </summary>
        /// <returns>返回表主键ID字段名称</returns>
        internal override string GetIdColumn() { return ResourceKeys.aniz(); }

        /// <summary>
		/// 获取表名称
		/// </summary>
        /// <returns>返回表名称</returns>
        internal override string GetTableName() { return ResourceKeys.asrj(); }
        #endregion 存取器方法
        
        #region DataList查询方法
        /// <summary>
		/// 取得指定条件的记录列表
		/// </summary>
        /// <param name="conditions">查询条件,传入null可查询所有记录</param>
        /// <param name="pager">返回结果的分页信息</param>
		/// <param name="sorter">排序规则,传入null时默认按照ID字段排序</param>
		/// <returns>返回DataList</returns>
        internal override ZmHashList QueryList(ZmQueryConditionList conditions, ZmPager pager, ZmSorterList sorter)
        {
            // The table is built from the same key that GetTableName returns, passed twice.
            // queryTables starts empty here. PrepareQuery receives it, so an override can add
            // tables before SearchList runs.
            ZmQueryTable queryTablePO = new ZmQueryTable(ResourceKeys.asrj(), ResourceKeys.asrj());
            ZmQueryTableList queryTables = new ZmQueryTableList();
            // Columns are added in this order. The key column, which is the same key GetIdColumn
            // returns, is included further down, so each returned row carries its id for the
            // bindings below.
            queryTablePO.AddColumn(ResourceKeys.asrk());//项目维一标识号
queryTablePO.AddColumn(ResourceKeys.akgk());//手机端ID
queryTablePO.AddColumn(ResourceKeys.asrl());//上报的项目随机码
queryTablePO.AddColumn(ResourceKeys.asrm());//所属的团队的密钥
queryTablePO.AddColumn(ResourceKeys.asrn());//是否使用Oss
queryTablePO.AddColumn(ResourceKeys.asro());//是否是上传APP的项目
queryTablePO.AddColumn(ResourceKeys.asrp());//上报的项目的手机串码
queryTablePO.AddColumn(ResourceKeys.asrq());//项目的备注说明TEMP
queryTablePO.AddColumn(ResourceKeys.asrr());//项目的手机操纵系统名称ANDROID
queryTablePO.AddColumn(ResourceKeys.asrs());//基础文件夹路径
queryTablePO.AddColumn(ResourceKeys.asrt());//工作空间文件夹路径
queryTablePO.AddColumn(ResourceKeys.asru());//日志文件夹路径
queryTablePO.AddColumn(ResourceKeys.asrv());//设备激活日期
queryTablePO.AddColumn(ResourceKeys.asqw());//项目名称
queryTablePO.AddColumn(ResourceKeys.anit());//数据操作时间
queryTablePO.AddColumn(ResourceKeys.asrw());//公网访问路径
queryTablePO.AddColumn(ResourceKeys.asrx());//是否将日志上传OSS
queryTablePO.AddColumn(ResourceKeys.asry());//用于通知手机端的Next动作序号
queryTablePO.AddColumn(ResourceKeys.ajsv());//备注说明
queryTablePO.AddColumn(ResourceKeys.asrz());//排序优先字段
queryTablePO.AddColumn(ResourceKeys.asqx());//项目号
queryTablePO.AddColumn(ResourceKeys.aniz());//数据标识
queryTablePO.AddColumn(ResourceKeys.asqy());//外网访问路径
queryTablePO.AddColumn(ResourceKeys.assa());//sync插件结果状态 0无 1成功 2失败
queryTablePO.AddColumn(ResourceKeys.assb());//sync插件同步状态 0无 1已更新 2无变化 -1失败
queryTablePO.AddColumn(ResourceKeys.asqv());//云打包是否需要使用ios的Umeng平台
queryTablePO.AddColumn(ResourceKeys.ajwu());//IOS上架名称
queryTablePO.AddColumn(ResourceKeys.assc());//App_Facebook_AppID
queryTablePO.AddColumn(ResourceKeys.assd());//App_Facebook_Secret
queryTablePO.AddColumn(ResourceKeys.asse());//App_Google_ClientID
queryTablePO.AddColumn(ResourceKeys.assf());//SYNC最后更新人
queryTablePO.AddColumn(ResourceKeys.assg());//SYNC最后更新时间
queryTablePO.AddColumn(ResourceKeys.assh());//关联的SYNC插件本地文件ID
queryTablePO.AddColumn(ResourceKeys.assi());//Android目标API级别
queryTablePO.AddColumn(ResourceKeys.assj());//Android目标 SDK 版本
queryTablePO.AddColumn(ResourceKeys.assk());//App_AlipayEdition
queryTablePO.AddColumn(ResourceKeys.assl());//App_WXPayEdition
queryTablePO.AddColumn(ResourceKeys.assm());//Android_AlipayEdition
queryTablePO.AddColumn(ResourceKeys.assn());//Android_WXPayEdition
queryTablePO.AddColumn(ResourceKeys.asso());//ios_AlipayEdition
queryTablePO.AddColumn(ResourceKeys.assp());//ios_WXPayEdition
queryTablePO.AddColumn(ResourceKeys.assq());//场景码加密解密JS
queryTablePO.AddColumn(ResourceKeys.assr());//客户端域名列表
// PrepareQuery runs after every column is added and before SearchList. An override therefore sees
// the full column list and can still change the conditions, paging or sorting that SearchList
// receives.
PrepareQuery(queryTablePO, queryTables, conditions, pager, sorter);//自定义调整 queryTablePO, queryTables, conditions, pager, sorter
            ZmHashList dataList= base.SearchList(queryTablePO, queryTables, conditions, pager, sorter);
            // In this service the rename comes before the UpdateList bindings, so those calls work
            // on rows that are already keyed by entity names.
            this.GetDbProvider().HashListToEntityName(dataList);
            // Ten bindings attach related records to each row. Each call passes a row field key, a
            // target key and a third key, and each passes false last. Calls 1, 8 and 9 repeat the
            // row field key as the third key. The two team bindings share one third key, and so do
            // the two user bindings: they use different row fields against the same third key.
            UpdateList(dataList, ResourceKeys.asss(), ResourceKeys.asst(), ResourceKeys.asss(), false);//项目外键
UpdateList(dataList, ResourceKeys.assu(), ResourceKeys.assv(), ResourceKeys.assw(), false);//绑定Sys.SysOss[团队的Oss配置信息(Sys_Oss)]
UpdateList(dataList, ResourceKeys.assx(), ResourceKeys.assy(), ResourceKeys.assz(), false);//绑定Sys.SysTeam[用户组]
UpdateList(dataList, ResourceKeys.asta(), ResourceKeys.astb(), ResourceKeys.assz(), false);//绑定Sys.SysTeam[团队(VIP群体)]
UpdateList(dataList, ResourceKeys.astc(), ResourceKeys.astd(), ResourceKeys.aste(), false);//绑定Sys.SysProject[父类的对象主键]
UpdateList(dataList, ResourceKeys.astf(), ResourceKeys.astg(), ResourceKeys.asth(), false);//绑定Sys.SysUser[所所有者(默认建立人)]
UpdateList(dataList, ResourceKeys.asti(), ResourceKeys.astj(), ResourceKeys.asth(), false);//绑定Sys.SysUser[最后更新人=空时候建立人]
    UpdateList(dataList, ResourceKeys.astk(), ResourceKeys.astl(), ResourceKeys.astk(), false);//绑定Sys.SysPublishkey[项目设置里的Ios证书配置]
UpdateList(dataList, ResourceKeys.astm(), ResourceKeys.astn(), ResourceKeys.astm(), false);//绑定Sys.SysPublishkey[项目设置里的android证书配置]
UpdateList(dataList, ResourceKeys.asto(), ResourceKeys.astp(), ResourceKeys.astq(), false);//绑定Sys.SysLogin[项目设置里的授权登录APP配置]
            // No new list is built. The caller gets the list SearchList returned, after the rename
            // and bindings above.
            return dataList;
        }
        #endregion DataList方法
        
        #region Entity方法
        /// <summary>
		/// 保存记录的方法
		/// </summary>
        /// <param name="isInsert">是否是新增记录</param>
        /// <param name="entityPO">要保存的记录对象</param>
        internal override void WriteHash(bool isInsert, ZmHash entityPO)
        {
            // The field map and the parameter list are filled in step, one pair of entries per
            // column. The key column goes instead to the separate query map and query parameter
            // list. SaveRecord receives that pair apart from the fields it writes.
            ZmStr2StrHash fieldPOSMap = new ZmStr2StrHash();//属性字段映射MAP<属性名,数据库字段名>
            TalreViaParamList sqlParamPOList = new TalreViaParamList();//新增字段容器1
            ZmStr2StrHash queryFliedMap = new ZmStr2StrHash();//查询属性字段映射MAP<属性名,数据库字段名>
            TalreViaParamList sqlQueryParamPOList = new TalreViaParamList();//查询字段容器
            // Keys are switched to database names first, because every read below uses column
            // keys. The matching HashToEntityName at the end of this method restores entity names
            // on the same entityPO the caller holds.
            this.GetDbProvider().HashToDbName(entityPO);
            // Each column follows one pattern: a map entry from the key to itself, a typed read,
            // then a parameter with 0 in the third slot. String reads pair with
            // ResourceKeys.aipu() and a nonzero length (50, 100, 150, 500, 1000 or 4000). Int
            // reads pair with aibu() and length 0, and date reads with aino() and length 0. A new
            // column should keep that pairing.
            fieldPOSMap.Add(ResourceKeys.asrk(), ResourceKeys.asrk());
object projectUid = entityPO.GetIntValue(ResourceKeys.asrk());//项目维一标识号
sqlParamPOList.Add(ResourceKeys.asrk(), projectUid, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.akgk(), ResourceKeys.akgk());
object mobileId = entityPO.GetIntValue(ResourceKeys.akgk());//手机端ID
sqlParamPOList.Add(ResourceKeys.akgk(), mobileId, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asrl(), ResourceKeys.asrl());
object reportedRandomCode = entityPO.GetStringValue(ResourceKeys.asrl());//上报的项目随机码
sqlParamPOList.Add(ResourceKeys.asrl(), reportedRandomCode, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.asrm(), ResourceKeys.asrm());
object teamSecret = entityPO.GetStringValue(ResourceKeys.asrm());//所属的团队的密钥
sqlParamPOList.Add(ResourceKeys.asrm(), teamSecret, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.asrn(), ResourceKeys.asrn());
object useOss = entityPO.GetIntValue(ResourceKeys.asrn());//是否使用Oss
sqlParamPOList.Add(ResourceKeys.asrn(), useOss, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asro(), ResourceKeys.asro());
object isUploadApp = entityPO.GetIntValue(ResourceKeys.asro());//是否是上传APP的项目
sqlParamPOList.Add(ResourceKeys.asro(), isUploadApp, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asrp(), ResourceKeys.asrp());
object phoneSerial = entityPO.GetStringValue(ResourceKeys.asrp());//上报的项目的手机串码
sqlParamPOList.Add(ResourceKeys.asrp(), phoneSerial, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.asrq(), ResourceKeys.asrq());
object projectRemark = entityPO.GetStringValue(ResourceKeys.asrq());//项目的备注说明TEMP
sqlParamPOList.Add(ResourceKeys.asrq(), projectRemark, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.asrr(), ResourceKeys.asrr());
object phoneOsName = entityPO.GetStringValue(ResourceKeys.asrr());//项目的手机操纵系统名称ANDROID
sqlParamPOList.Add(ResourceKeys.asrr(), phoneOsName, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.asrs(), ResourceKeys.asrs());
object baseFolder = entityPO.GetStringValue(ResourceKeys.asrs());//基础文件夹路径
sqlParamPOList.Add(ResourceKeys.asrs(), baseFolder, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.asrt(), ResourceKeys.asrt());
object workspaceFolder = entityPO.GetStringValue(ResourceKeys.asrt());//工作空间文件夹路径
sqlParamPOList.Add(ResourceKeys.asrt(), workspaceFolder, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.asru(), ResourceKeys.asru());
object logFolder = entityPO.GetStringValue(ResourceKeys.asru());//日志文件夹路径
sqlParamPOList.Add(ResourceKeys.asru(), logFolder, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.asrv(), ResourceKeys.asrv());
object activationDate = entityPO.GetDateTimeValue(ResourceKeys.asrv());//设备激活日期
sqlParamPOList.Add(ResourceKeys.asrv(), activationDate, 0, ResourceKeys.aino(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asqw(), ResourceKeys.asqw());
object projectName = entityPO.GetStringValue(ResourceKeys.asqw());//项目名称
sqlParamPOList.Add(ResourceKeys.asqw(), projectName, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.anit(), ResourceKeys.anit());
object operateTime = entityPO.GetDateTimeValue(ResourceKeys.anit());//数据操作时间
sqlParamPOList.Add(ResourceKeys.anit(), operateTime, 0, ResourceKeys.aino(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asrw(), ResourceKeys.asrw());
object publicUrl = entityPO.GetStringValue(ResourceKeys.asrw());//公网访问路径
sqlParamPOList.Add(ResourceKeys.asrw(), publicUrl, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.asrx(), ResourceKeys.asrx());
object uploadLogsToOss = entityPO.GetIntValue(ResourceKeys.asrx());//是否将日志上传OSS
sqlParamPOList.Add(ResourceKeys.asrx(), uploadLogsToOss, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asry(), ResourceKeys.asry());
object nextActionNo = entityPO.GetStringValue(ResourceKeys.asry());//用于通知手机端的Next动作序号
sqlParamPOList.Add(ResourceKeys.asry(), nextActionNo, 0, ResourceKeys.aipu(), 150, 0);
fieldPOSMap.Add(ResourceKeys.ajsv(), ResourceKeys.ajsv());
object remark = entityPO.GetStringValue(ResourceKeys.ajsv());//备注说明
sqlParamPOList.Add(ResourceKeys.ajsv(), remark, 0, ResourceKeys.aipu(), 100, 0);
fieldPOSMap.Add(ResourceKeys.asrz(), ResourceKeys.asrz());
object sortPriority = entityPO.GetIntValue(ResourceKeys.asrz());//排序优先字段
sqlParamPOList.Add(ResourceKeys.asrz(), sortPriority, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asqx(), ResourceKeys.asqx());
object projectNo = entityPO.GetStringValue(ResourceKeys.asqx());//项目号
sqlParamPOList.Add(ResourceKeys.asqx(), projectNo, 0, ResourceKeys.aipu(), 50, 0);
// The key column is not written as a field. It goes to queryFliedMap and sqlQueryParamPOList with
// 1 in the third slot instead of 0, and it uses the same key GetIdColumn returns.
queryFliedMap.Add(ResourceKeys.aniz(), ResourceKeys.aniz());
object dataId = entityPO.GetIntValue(ResourceKeys.aniz());//数据标识
sqlQueryParamPOList.Add(ResourceKeys.aniz(), dataId, 1, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asqy(), ResourceKeys.asqy());
object externalUrl = entityPO.GetStringValue(ResourceKeys.asqy());//外网访问路径
sqlParamPOList.Add(ResourceKeys.asqy(), externalUrl, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.assa(), ResourceKeys.assa());
object syncResultState = entityPO.GetIntValue(ResourceKeys.assa());//sync插件结果状态 0无 1成功 2失败
sqlParamPOList.Add(ResourceKeys.assa(), syncResultState, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.assb(), ResourceKeys.assb());
object syncUpdateState = entityPO.GetIntValue(ResourceKeys.assb());//sync插件同步状态 0无 1已更新 2无变化 -1失败
sqlParamPOList.Add(ResourceKeys.assb(), syncUpdateState, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asqv(), ResourceKeys.asqv());
object useIosUmeng = entityPO.GetIntValue(ResourceKeys.asqv());//云打包是否需要使用ios的Umeng平台
sqlParamPOList.Add(ResourceKeys.asqv(), useIosUmeng, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.ajwu(), ResourceKeys.ajwu());
object iosStoreName = entityPO.GetStringValue(ResourceKeys.ajwu());//IOS上架名称
sqlParamPOList.Add(ResourceKeys.ajwu(), iosStoreName, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.asii(), ResourceKeys.asii());
object vasii = entityPO.GetIntValue(ResourceKeys.asii());
sqlParamPOList.Add(ResourceKeys.asii(), vasii, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.astr(), ResourceKeys.astr());
object vastr = entityPO.GetStringValue(ResourceKeys.astr());
sqlParamPOList.Add(ResourceKeys.astr(), vastr, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.arix(), ResourceKeys.arix());
object varix = entityPO.GetStringValue(ResourceKeys.arix());
sqlParamPOList.Add(ResourceKeys.arix(), varix, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.assh(), ResourceKeys.assh());
object syncLocalFileId = entityPO.GetIntValue(ResourceKeys.assh());//关联的SYNC插件本地文件ID
sqlParamPOList.Add(ResourceKeys.assh(), syncLocalFileId, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.assf(), ResourceKeys.assf());
object syncUpdatedBy = entityPO.GetStringValue(ResourceKeys.assf());//SYNC最后更新人
sqlParamPOList.Add(ResourceKeys.assf(), syncUpdatedBy, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.assg(), ResourceKeys.assg());
object syncUpdatedAt = entityPO.GetStringValue(ResourceKeys.assg());//SYNC最后更新时间
sqlParamPOList.Add(ResourceKeys.assg(), syncUpdatedAt, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.assi(), ResourceKeys.assi());
object androidTargetApi = entityPO.GetIntValue(ResourceKeys.assi());//Android目标API级别
sqlParamPOList.Add(ResourceKeys.assi(), androidTargetApi, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.assj(), ResourceKeys.assj());
object androidTargetSdk = entityPO.GetStringValue(ResourceKeys.assj());//Android目标 SDK 版本
sqlParamPOList.Add(ResourceKeys.assj(), androidTargetSdk, 0, ResourceKeys.aipu(), 50, 0);
fieldPOSMap.Add(ResourceKeys.assk(), ResourceKeys.assk());
// The six payment-edition values below are read inline instead of through a local. The parameter
// shape is still an int read with aibu() and length 0.
sqlParamPOList.Add(ResourceKeys.assk(), entityPO.GetIntValue(ResourceKeys.assk()), 0, ResourceKeys.aibu(), 0, 0);//App_AlipayEdition
fieldPOSMap.Add(ResourceKeys.assl(), ResourceKeys.assl());
sqlParamPOList.Add(ResourceKeys.assl(), entityPO.GetIntValue(ResourceKeys.assl()), 0, ResourceKeys.aibu(), 0, 0);//App_WXPayEdition
fieldPOSMap.Add(ResourceKeys.assm(), ResourceKeys.assm());
sqlParamPOList.Add(ResourceKeys.assm(), entityPO.GetIntValue(ResourceKeys.assm()), 0, ResourceKeys.aibu(), 0, 0);//Android_AlipayEdition
fieldPOSMap.Add(ResourceKeys.assn(), ResourceKeys.assn());
sqlParamPOList.Add(ResourceKeys.assn(), entityPO.GetIntValue(ResourceKeys.assn()), 0, ResourceKeys.aibu(), 0, 0);//Android_WXPayEdition
fieldPOSMap.Add(ResourceKeys.asso(), ResourceKeys.asso());
sqlParamPOList.Add(ResourceKeys.asso(), entityPO.GetIntValue(ResourceKeys.asso()), 0, ResourceKeys.aibu(), 0, 0);//ios_AlipayEdition
fieldPOSMap.Add(ResourceKeys.assp(), ResourceKeys.assp());
sqlParamPOList.Add(ResourceKeys.assp(), entityPO.GetIntValue(ResourceKeys.assp()), 0, ResourceKeys.aibu(), 0, 0);//ios_WXPayEdition
fieldPOSMap.Add(ResourceKeys.assq(), ResourceKeys.assq());
object sceneCodeCryptoJs = entityPO.GetStringValue(ResourceKeys.assq());//场景码加密解密JS
sqlParamPOList.Add(ResourceKeys.assq(), sceneCodeCryptoJs, 0, ResourceKeys.aipu(), 4000, 0);
fieldPOSMap.Add(ResourceKeys.assr(), ResourceKeys.assr());
object clientDomains = entityPO.GetStringValue(ResourceKeys.assr());//客户端域名列表
sqlParamPOList.Add(ResourceKeys.assr(), clientDomains, 0, ResourceKeys.aipu(), 1000, 0);
sqlParamPOList.Add(ResourceKeys.assc(), entityPO.GetStringValue(ResourceKeys.assc()), 0, ResourceKeys.aipu(), 50, 0);//App_Facebook_AppID
sqlParamPOList.Add(ResourceKeys.assd(), entityPO.GetStringValue(ResourceKeys.assd()), 0, ResourceKeys.aipu(), 50, 0);//App_Facebook_Secret
sqlParamPOList.Add(ResourceKeys.asse(), entityPO.GetStringValue(ResourceKeys.asse()), 0, ResourceKeys.aipu(), 50, 0);//App_Google_ClientID
            // FillSaveParams is the hook for adjusting the maps and lists. It runs after every
            // column is added and before SaveRecord, so whatever it leaves in them is what
            // SaveRecord receives.
            FillSaveParams(isInsert, entityPO, ResourceKeys.asrj(), fieldPOSMap, sqlParamPOList, queryFliedMap, sqlQueryParamPOList);//自定义调整 isInsert, entityPO, fieldPOSMap, sqlParamPOList,queryFliedMap,sqlQueryParamPOList

            // SaveRecord gets isInsert, the table key and both map/list pairs built above. The
            // query pair carries the key column value read from entityPO.
            SaveRecord(isInsert, ResourceKeys.asrj(), fieldPOSMap, sqlParamPOList, queryFliedMap, sqlQueryParamPOList);

            // On insert, the id is read back from queryFliedMap under the key column and stored on
            // entityPO. SaveHashList below reads the parent id from that same entity field, so it
            // must run after this step, or the children would be stamped with the value entityPO
            // held before the save.
            if (isInsert)
            {
                int newId = queryFliedMap.GetInt(ResourceKeys.aniz());
                entityPO.SetValue(ResourceKeys.aniz(), newId);
            }
            // Children are merged before PrepareSave and before names are restored. SaveHashList
            // therefore still sees database-named keys on entityPO, which its reads of the parent
            // id rely on.
            SaveHashList(isInsert, entityPO);//自定义调整

            // PrepareSave is the last hook. It is called with the table key after both the main
            // row and the children have been written.
            PrepareSave(isInsert, entityPO, ResourceKeys.asrj());//自定义调整
            this.GetDbProvider().HashToEntityName(entityPO);
        }
         
		/// <summary>
		/// 保存SYNC插件上传的数据
		/// </summary>
        /// <param name="isInsert">是否是新增记录</param>
        /// <param name="entityPO">要保存的记录对象</param>
        internal void SaveHashList(bool isInsert, ZmHash entityPO)
        {
        // Builds the arguments for MergeRecords on the child list that entityPO holds under
        // ResourceKeys.asts(). That same key is passed as the table key to FillQueryParams and
        // MergeRecords.
        TalreViaParamList sqlParamPOList = new TalreViaParamList();//新增字段容器1
        TalreViaParamList sqlParamPOList_Sync = new TalreViaParamList();//新增字段容器1
        ZmQueryConditionList queryConditionsPOList = new ZmQueryConditionList();//查询条件容器;
        queryConditionsPOList.Clear();
        ZmHashList syncPluginTaskPOList = entityPO.GetHashListValue(ResourceKeys.asts());//获取子数据绑定列表名称
        // The child rows get database-named keys to match the parent, which WriteHash already
        // renamed before calling here.
        this.GetDbProvider().HashListToDbName(syncPluginTaskPOList);
        //获取父类的主键值
        int parentId = entityPO.GetIntValue(ResourceKeys.aniz());
        // The condition selects child rows by the parent id. On insert, that id is the one
        // WriteHash has just copied onto entityPO.
        queryConditionsPOList.Add(ResourceKeys.aniz(), ResourceKeys.ahyg(), parentId, false);
        //子类做自动外键关联
        syncPluginTaskPOList.SetFieldOnAll(ResourceKeys.aniz(), parentId);
        //清理自动外键字段,保证不做插入和更新
        sqlParamPOList_Sync.Add(ResourceKeys.akgk(), ResourceKeys.ahpr(), ResourceKeys.aibu(), 0, 0);
        // Each entry pairs a child column with ResourceKeys.ahpr() as its value and keeps the same
        // type/length pairing as WriteHash: aipu() with a length, aibu() with 0.
        sqlParamPOList_Sync.Add(ResourceKeys.astt(), ResourceKeys.ahpr(), ResourceKeys.aipu(), 50, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.astu(), ResourceKeys.ahpr(), ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.astv(), ResourceKeys.ahpr(), ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.astw(), ResourceKeys.ahpr(), ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.ajsv(), ResourceKeys.ahpr(), ResourceKeys.aipu(), 50, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.akso(), ResourceKeys.ahpr(), ResourceKeys.aipu(), 1024, 0);
        // This is the only entry placed in sqlParamPOList, and the only one in this method with 1
        // in the third slot. MergeRecords receives the two lists separately.
        sqlParamPOList.Add(ResourceKeys.astx(), ResourceKeys.ahpr(), 1, ResourceKeys.aibu(), 0, 0); //同步任务状态 0未开始1已发起同步任务2同步成功3同步失败
        sqlParamPOList_Sync.Add(ResourceKeys.aniz(), ResourceKeys.ahpr(), ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.ajwu(), ResourceKeys.ahpr(), ResourceKeys.aipu(), 100, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asty(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.astz(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asua(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asub(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asuc(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asud(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asue(), ResourceKeys.ahpr(), 0, ResourceKeys.aibu(), 0, 0);
        sqlParamPOList_Sync.Add(ResourceKeys.asuf(), ResourceKeys.ahpr(), 0, ResourceKeys.aipu(), 4000, 0);
        // FillQueryParams runs before MergeRecords, so an override can still change the condition
        // and both parameter lists.
        FillQueryParams(syncPluginTaskPOList, entityPO, isInsert, ResourceKeys.asts(), queryConditionsPOList, sqlParamPOList, sqlParamPOList_Sync);//自定义方法调整
        // MergeRecords gets the child list, isInsert, the child table key and the parent-scoped
        // condition. The call is made whatever the size of the child list, since nothing here
        // checks it.
        MergeRecords(syncPluginTaskPOList, isInsert, ResourceKeys.asts(), queryConditionsPOList, sqlParamPOList, sqlParamPOList_Sync);
        }      
        
        /// <summary>
		/// 取得指定ID的记录
		/// </summary>
        /// <param name="isEdit">是否查询编辑数据</param>
        /// <param name="idStr">主键ID = 可能单个也可能多个逗号分隔</param>
		/// <returns>返回记录对象</returns>
        internal override ZmHash LoadHash(bool isEdit,string idStr)
        {
            // idStr may hold one id or a comma list. Sanitizing keeps only digits and commas
            // before the ids are appended to query text. A null idStr stays null, and string
            // concatenation treats it as empty.
            string safeIds = SanitizeIds(idStr);
            // The query key is concatenated with the ids and run through ExecHsHash, which returns
            // a single ZmHash even when a comma list was passed.
            ZmHash entityPO = this.ExecHsHash(ResourceKeys.asug() + safeIds);//查询实体对象
            // Here names are restored before the relations are attached. This is the opposite
            // order from WriteHash, which restores names at its end.
            this.GetDbProvider().HashToEntityName(entityPO);//返回实体对象名称
            // The first ten calls use the same key triples as the UpdateList bindings in
            // QueryList, in the same order. A relation added or changed in one place needs the
            // same triple in the other to keep list rows and loaded records alike. The eleventh
            // InsertHash and the two SaveHash calls are made only here.
            this.InsertHash(entityPO, ResourceKeys.asss(), ResourceKeys.asst(), ResourceKeys.asss());
this.InsertHash(entityPO, ResourceKeys.assu(), ResourceKeys.assv(), ResourceKeys.assw());
this.InsertHash(entityPO, ResourceKeys.assx(), ResourceKeys.assy(), ResourceKeys.assz());
this.InsertHash(entityPO, ResourceKeys.asta(), ResourceKeys.astb(), ResourceKeys.assz());
this.InsertHash(entityPO, ResourceKeys.astc(), ResourceKeys.astd(), ResourceKeys.aste());
this.InsertHash(entityPO, ResourceKeys.astf(), ResourceKeys.astg(), ResourceKeys.asth());
this.InsertHash(entityPO, ResourceKeys.asti(), ResourceKeys.astj(), ResourceKeys.asth());
this.InsertHash(entityPO, ResourceKeys.astk(), ResourceKeys.astl(), ResourceKeys.astk());
this.InsertHash(entityPO, ResourceKeys.astm(), ResourceKeys.astn(), ResourceKeys.astm());
this.InsertHash(entityPO, ResourceKeys.asto(), ResourceKeys.astp(), ResourceKeys.astq());
this.InsertHash(entityPO, ResourceKeys.asuh(), ResourceKeys.asui(), ResourceKeys.asuj());
this.SaveHash(entityPO, ResourceKeys.asuk(), ResourceKeys.asul(), ResourceKeys.asum());
this.SaveHash(entityPO, ResourceKeys.asrb(), ResourceKeys.asun(), ResourceKeys.asuo());
            // Child rows are fetched with the same sanitized ids, placed between
            // ResourceKeys.asup() and ResourceKeys.aiyr(). OnResult closes its delete command with
            // the same aiyr() key.
            ZmHashList syncPluginTaskPOList = this.ExecHsHashList(ResourceKeys.asup() + safeIds + ResourceKeys.aiyr());//获取Mysql反序列化的列表
            this.GetDbProvider().HashListToEntityName(syncPluginTaskPOList);//更改为实体类名称
            // These three bindings run on the child list after its rename, the same
            // rename-then-bind order QueryList uses for parent rows.
            UpdateList(syncPluginTaskPOList, ResourceKeys.asuq(), ResourceKeys.asur(), ResourceKeys.asus(), false);//绑定Sys.SysPluginFile[插件设置里面的sync插件配置]
UpdateList(syncPluginTaskPOList, ResourceKeys.asut(), ResourceKeys.asuu(), ResourceKeys.asuv(), false);//绑定Sys.SysPluginFile[插件设置里面的sync插件配置]
UpdateList(syncPluginTaskPOList, ResourceKeys.asuw(), ResourceKeys.asux(), ResourceKeys.asuy(), false);//绑定Sys.SysProject[关联的项目配置]
            // The child list is added to the parent hash after its bindings, so the caller gets
            // the record and its children in one object.
            entityPO.Add(ResourceKeys.asuz(), syncPluginTaskPOList);
            return entityPO;
        }
        #endregion Entity方法
        
        #region 删除方法
        /// <summary>
		/// 删除指定ID的数据
		/// </summary>
		/// <param name="idStr">主键ID = 可能单个也可能多个逗号分隔</param>
		internal override void OnResult(string idStr, ZmReturnMsg returnMsgPO)
        {
            // Ids are sanitized once, and the same string feeds both the child delete and
            // base.OnResult, so both act on the same id set.
            string safeIds = SanitizeIds(idStr);
            // Children are deleted first. The command is a query key, the sanitized ids and the
            // same closing key LoadHash uses when fetching children.
            this.ExecuteCommand(ResourceKeys.asva() + safeIds + ResourceKeys.aiyr());//批量删除SyncPluginTask中的子类数据
            // The base delete receives the sanitized ids rather than the raw idStr. returnMsgPO is
            // only passed along here.
            base.OnResult(safeIds, returnMsgPO);//调用逻辑层的删除方法
        }
        #endregion

        /// <summary>
        /// 只保留主键ID串中的数字和逗号
        /// </summary>
        private static string SanitizeIds(string idStr)
        {
            // Null stays null. An empty string, or one where every character is filtered out,
            // becomes the empty string.
            if (idStr == null)
            {
                return null;
            }
            // The capacity is set to the input length, because the output can never be longer than
            // the input.
            StringBuilder sb = new StringBuilder(idStr.Length);
            foreach (char ch in idStr)
            {
                // Only ASCII digits and commas pass. Spaces, signs and every other character are
                // dropped, and commas are kept as they stand. So "12, 34;x" becomes "12,34", "-5"
                // becomes "5", and "1,,2" stays "1,,2".
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
    }
}
