/*
 * Maps rows of a task table between the database and ZmHash records on top of ModelServiceBase,
 * with no child list. QueryList selects a fixed column set, lets PrepareQuery adjust the query,
 * runs SearchList and attaches related status, time and try-count records. LoadHash fetches a
 * record by sanitized id and attaches related data. WriteHash saves one row keyed by the column
 * GetIdColumn returns and copies the id back onto the hash on insert. SanitizeIds keeps only
 * digits and commas before ids are appended to query text.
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
    /// SysTask表对应的业务逻辑层
    /// </summary>
    internal class TaskService : ModelServiceBase<QuanoTec.Sys.Model.SysTask>
    {
		//构造器
        public TaskService(){}
        
        #region 存取器方法
        /// <summary>
		/// 获取表主键ID字段名称
		/// </summary>
        /// <returns>返回表主键ID字段名称</returns>
        internal override string GetIdColumn() { return ResourceKeys.asvc(); }

        /// <summary>
		/// 获取表名称
		/// </summary>
        /// <returns>返回表名称</returns>
        internal override string GetTableName() { return ResourceKeys.asvb(); }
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
            // The key column returned by GetIdColumn is ResourceKeys.asvc(). ResourceKeys.aniz(),
            // which is the key column in ProjectService, is selected here as an ordinary column.
            ZmQueryTable queryTablePO = new ZmQueryTable(ResourceKeys.asvb(), ResourceKeys.asvb());
            ZmQueryTableList queryTables = new ZmQueryTableList();
            queryTablePO.AddColumn(ResourceKeys.akgk());//手机端ID
queryTablePO.AddColumn(ResourceKeys.anit());//操作时间
queryTablePO.AddColumn(ResourceKeys.asvd());//任务总标题英文
queryTablePO.AddColumn(ResourceKeys.ajsv());//备注说明
queryTablePO.AddColumn(ResourceKeys.asve());//任务总标题
queryTablePO.AddColumn(ResourceKeys.asvf());//标题副标题
queryTablePO.AddColumn(ResourceKeys.asrz());//排序优先字段
queryTablePO.AddColumn(ResourceKeys.aniz());//数据标识
queryTablePO.AddColumn(ResourceKeys.asvg());//通知管线读取到日志代码路径
queryTablePO.AddColumn(ResourceKeys.asvh());//任务的状态数据
queryTablePO.AddColumn(ResourceKeys.asvi());//任务类型
queryTablePO.AddColumn(ResourceKeys.asvc());//项目号
queryTablePO.AddColumn(ResourceKeys.asvj());//任务执行过程的数据URL
queryTablePO.AddColumn(ResourceKeys.asvk());//任务结束都的反馈数据URL
queryTablePO.AddColumn(ResourceKeys.asvl());//任务的执行时间
queryTablePO.AddColumn(ResourceKeys.asvm());//任务执行的次数
queryTablePO.AddColumn(ResourceKeys.asrv());//设备激活日期
// PrepareQuery sees the full column list and can still change the conditions, paging and sorting
// before SearchList runs.
PrepareQuery(queryTablePO, queryTables, conditions, pager, sorter);//自定义调整 queryTablePO, queryTables, conditions, pager, sorter
            ZmHashList dataList= base.SearchList(queryTablePO, queryTables, conditions, pager, sorter);
            // Here the three bindings run before HashListToEntityName, so they see the rows as
            // SearchList returned them. ProjectService renames first.
            UpdateList(dataList, ResourceKeys.asvh(), ResourceKeys.asvn(), ResourceKeys.asvo(), false);//绑定common.BaseTaskStatus[任务的状态数据]
UpdateList(dataList, ResourceKeys.asvl(), ResourceKeys.asvp(), ResourceKeys.asvq(), false);//绑定common.BaseTaskTime[任务的执行时间]
UpdateList(dataList, ResourceKeys.asvm(), ResourceKeys.asvr(), ResourceKeys.asvs(), false);//绑定common.BaseTaskTryout[任务执行的次数]
            this.GetDbProvider().HashListToEntityName(dataList);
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
            // Follows the same field/parameter pattern as ProjectService.WriteHash. String reads
            // pair with aipu() and a nonzero length (200, 500 or 5000). Int reads pair with aibu()
            // and 0, and date reads with aino() and 0.
            ZmStr2StrHash fieldPOSMap = new ZmStr2StrHash();//属性字段映射MAP<属性名,数据库字段名>
            TalreViaParamList sqlParamPOList = new TalreViaParamList();//新增字段容器1
            ZmStr2StrHash queryFliedMap = new ZmStr2StrHash();//查询属性字段映射MAP<属性名,数据库字段名>
            TalreViaParamList sqlQueryParamPOList = new TalreViaParamList();//查询字段容器
            // Keys are switched to database names so the column-key reads below match the hash.
            this.GetDbProvider().HashToDbName(entityPO);
            fieldPOSMap.Add(ResourceKeys.akgk(), ResourceKeys.akgk());
object mobileId = entityPO.GetIntValue(ResourceKeys.akgk());//手机端ID
sqlParamPOList.Add(ResourceKeys.akgk(), mobileId, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.anit(), ResourceKeys.anit());
object operateTime = entityPO.GetDateTimeValue(ResourceKeys.anit());//操作时间
sqlParamPOList.Add(ResourceKeys.anit(), operateTime, 0, ResourceKeys.aino(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asvd(), ResourceKeys.asvd());
object titleEnglish = entityPO.GetStringValue(ResourceKeys.asvd());//任务总标题英文
sqlParamPOList.Add(ResourceKeys.asvd(), titleEnglish, 0, ResourceKeys.aipu(), 200, 0);
fieldPOSMap.Add(ResourceKeys.ajsv(), ResourceKeys.ajsv());
object remark = entityPO.GetStringValue(ResourceKeys.ajsv());//备注说明
sqlParamPOList.Add(ResourceKeys.ajsv(), remark, 0, ResourceKeys.aipu(), 500, 0);
fieldPOSMap.Add(ResourceKeys.asve(), ResourceKeys.asve());
object title = entityPO.GetStringValue(ResourceKeys.asve());//任务总标题
sqlParamPOList.Add(ResourceKeys.asve(), title, 0, ResourceKeys.aipu(), 200, 0);
fieldPOSMap.Add(ResourceKeys.asvf(), ResourceKeys.asvf());
object subtitle = entityPO.GetStringValue(ResourceKeys.asvf());//标题副标题
sqlParamPOList.Add(ResourceKeys.asvf(), subtitle, 0, ResourceKeys.aipu(), 200, 0);
fieldPOSMap.Add(ResourceKeys.asrz(), ResourceKeys.asrz());
object sortPriority = entityPO.GetIntValue(ResourceKeys.asrz());//排序优先字段
sqlParamPOList.Add(ResourceKeys.asrz(), sortPriority, 0, ResourceKeys.aibu(), 0, 0);
// aniz is written here as an ordinary field, with 0 in the third slot. The key column is asvc,
// handled a few lines below.
fieldPOSMap.Add(ResourceKeys.aniz(), ResourceKeys.aniz());
object dataId = entityPO.GetIntValue(ResourceKeys.aniz());//数据标识
sqlParamPOList.Add(ResourceKeys.aniz(), dataId, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asvg(), ResourceKeys.asvg());
object logCodePath = entityPO.GetStringValue(ResourceKeys.asvg());//通知管线读取到日志代码路径
sqlParamPOList.Add(ResourceKeys.asvg(), logCodePath, 0, ResourceKeys.aipu(), 200, 0);
fieldPOSMap.Add(ResourceKeys.asvh(), ResourceKeys.asvh());
object taskState = entityPO.GetIntValue(ResourceKeys.asvh());//任务的状态数据
sqlParamPOList.Add(ResourceKeys.asvh(), taskState, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asvi(), ResourceKeys.asvi());
object taskType = entityPO.GetStringValue(ResourceKeys.asvi());//任务类型
sqlParamPOList.Add(ResourceKeys.asvi(), taskType, 0, ResourceKeys.aipu(), 200, 0);
// The key column goes to the query map and query list with 1 in the third slot, matching the key
// GetIdColumn returns.
queryFliedMap.Add(ResourceKeys.asvc(), ResourceKeys.asvc());
object projectNo = entityPO.GetIntValue(ResourceKeys.asvc());//项目号
sqlQueryParamPOList.Add(ResourceKeys.asvc(), projectNo, 1, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asvj(), ResourceKeys.asvj());
object progressDataUrl = entityPO.GetStringValue(ResourceKeys.asvj());//任务执行过程的数据URL
sqlParamPOList.Add(ResourceKeys.asvj(), progressDataUrl, 0, ResourceKeys.aipu(), 5000, 0);
fieldPOSMap.Add(ResourceKeys.asvk(), ResourceKeys.asvk());
object resultDataUrl = entityPO.GetStringValue(ResourceKeys.asvk());//任务结束都的反馈数据URL
sqlParamPOList.Add(ResourceKeys.asvk(), resultDataUrl, 0, ResourceKeys.aipu(), 5000, 0);
fieldPOSMap.Add(ResourceKeys.asvl(), ResourceKeys.asvl());
object runTime = entityPO.GetIntValue(ResourceKeys.asvl());//任务的执行时间
sqlParamPOList.Add(ResourceKeys.asvl(), runTime, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asvm(), ResourceKeys.asvm());
object runCount = entityPO.GetIntValue(ResourceKeys.asvm());//任务执行的次数
sqlParamPOList.Add(ResourceKeys.asvm(), runCount, 0, ResourceKeys.aibu(), 0, 0);
fieldPOSMap.Add(ResourceKeys.asrv(), ResourceKeys.asrv());
object activationDate = entityPO.GetDateTimeValue(ResourceKeys.asrv());//设备激活日期
sqlParamPOList.Add(ResourceKeys.asrv(), activationDate, 0, ResourceKeys.aino(), 0, 0);
            // FillSaveParams can still change every map and list after all columns are added and
            // before SaveRecord.
            FillSaveParams(isInsert, entityPO, ResourceKeys.asvb(), fieldPOSMap, sqlParamPOList, queryFliedMap, sqlQueryParamPOList);//自定义调整 isInsert, entityPO, fieldPOSMap, sqlParamPOList,queryFliedMap,sqlQueryParamPOList

            SaveRecord(isInsert, ResourceKeys.asvb(), fieldPOSMap, sqlParamPOList, queryFliedMap, sqlQueryParamPOList);

            // On insert, the id is read back from queryFliedMap under the key column and set on
            // entityPO, so the caller's hash holds it after this method returns.
            if (isInsert)
            {
                int newId = queryFliedMap.GetInt(ResourceKeys.asvc());
                entityPO.SetValue(ResourceKeys.asvc(), newId);
            }
            // PrepareSave runs last, with the table key. This service has no child-merge step
            // before it.
            PrepareSave(isInsert, entityPO, ResourceKeys.asvb());//自定义调整
        }
        /// <summary>
		/// 取得指定ID的记录
		/// </summary>
        /// <param name="isEdit">是否查询编辑数据</param>
        /// <param name="idStr">主键ID = 可能单个也可能多个逗号分隔</param>
		/// <returns>返回记录对象</returns>
        internal override ZmHash LoadHash(bool isEdit,string idStr)
        {
            // idStr is sanitized inline. Null stays null and concatenates as empty. A comma list
            // is appended to the query key as one string.
            ZmHash entityPO = this.ExecHsHash(ResourceKeys.asvt() + SanitizeIds(idStr));//查询实体对象
            // Two SaveHash and three InsertHash calls attach related data before the rename. The
            // InsertHash triples are the same as the UpdateList triples in QueryList.
            this.SaveHash(entityPO, ResourceKeys.asrz(), ResourceKeys.asvu(), ResourceKeys.asum());
this.SaveHash(entityPO, ResourceKeys.aniz(), ResourceKeys.asvv(), ResourceKeys.asvw());
this.InsertHash(entityPO, ResourceKeys.asvh(), ResourceKeys.asvn(), ResourceKeys.asvo());
this.InsertHash(entityPO, ResourceKeys.asvl(), ResourceKeys.asvp(), ResourceKeys.asvq());
this.InsertHash(entityPO, ResourceKeys.asvm(), ResourceKeys.asvr(), ResourceKeys.asvs());
            // Names are restored only after the attachments, the reverse of the order in
            // ProjectService.LoadHash.
            this.GetDbProvider().HashToEntityName(entityPO);//返回实体对象名称
            return entityPO;
        }
        #endregion Entity方法

        /// <summary>
        /// 只保留主键ID串中的数字和逗号
        /// </summary>
        private static string SanitizeIds(string idStr)
        {
            // Null stays null. Empty or fully filtered input becomes the empty string.
            if (idStr == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder(idStr.Length);
            foreach (char ch in idStr)
            {
                // This is the same filter as in ProjectService: ASCII digits and commas pass and
                // everything else is dropped. So " 7,a8" yields "7,8", and a lone "-" yields the
                // empty string.
                if ((ch >= '0' && ch <= '9') || ch == ',')
                {
                    sb.Append(ch);
                }
            }
            return sb.ToString();
        }
    }
}
