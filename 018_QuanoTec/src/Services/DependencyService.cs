/*
 * Validates dependency records and then passes them to SetDependencyDal for insert, update, delete
 * and two kinds of lookup. Insert and update require SerialNo, Code and Name. Delete and the
 * entity lookup require only Code, and the table lookup requires a non-empty relation string. When
 * validation fails a method returns false without calling the DAL, and any out parameter is null.
 */
using System.Data;
using QuanoTec.Sys.Global;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Services;

/// <summary>
/// 表示数据字段属性连接配置的业务核心逻辑处理器。
/// </summary>
internal class DependencyService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetDependency, DependencyService, DataAccess2.SetDependencyDal>
{
    /// <summary>
    /// 重载：新增数据表连接实体对象
    /// </summary>
    /// <param name="connEntity"> 数据库连接字段实体对象 </param>
    /// <returns> 返回处理是否成功 </returns>
    internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysSetDependency connEntity, ref System.Text.StringBuilder errorMsg)
    {
        // The four checks run in order and stop at the first failure, so a null entity is never
        // dereferenced.
        if (!InputValidator.RequireNotNull(lang, connEntity, Core2.ResourceKeys.aqox(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, connEntity.SerialNo, Core2.ResourceKeys.aqoy(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, connEntity.Code, Core2.ResourceKeys.aqkp(), ref errorMsg) ||
            !InputValidator.RequireValue(lang, connEntity.Name, Core2.ResourceKeys.apyr(), ref errorMsg))
        {
            return false;
        }
        // CreatedTime and EditTime are set here from separate DateTime.Now calls, overwriting any
        // values the caller set.
        connEntity.EditTime = System.DateTime.Now;
        connEntity.CreatedTime = System.DateTime.Now;
        // This fully qualified base access is the same inherited DALInstance that the lookups use
        // unqualified.
        return QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetDependency, DependencyService, DataAccess2.SetDependencyDal>.DALInstance.Add(connEntity, ref errorMsg);
    }

    internal bool Remove(string lang, QuanoTec.Sys.Model.SysSetDependency conn, ref System.Text.StringBuilder errorMsg)
    {
        // Only Code is required for deletion, and DeleteDependency decides which rows match.
        if (!InputValidator.RequireNotNull(lang, conn, Core2.ResourceKeys.aqox(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, conn.Code, Core2.ResourceKeys.amkp(), ref errorMsg))
        {
            return false;
        }
        return QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetDependency, DependencyService, DataAccess2.SetDependencyDal>.DALInstance.DeleteDependency(conn, ref errorMsg);
    }

    /// <summary>
    /// 重载 -> 根据引用关系获取数据所有记录集DataTable
    /// </summary>
    /// <param name="byRelation">引用关系</param>
    /// <param name="dataTable">查询返回结果</param>
    internal bool FetchRecord(string lang, string byRelation, out System.Data.DataTable dataTable, ref System.Text.StringBuilder sb)
    {
        // A null or empty relation string returns false with a null table.
        if (!InputValidator.RequireNonEmpty(lang, byRelation, Core2.ResourceKeys.amkp(), ref sb))
        {
            dataTable = null;
            return false;
        }
        return DALInstance.GetDependencyTable(byRelation, out dataTable, ref sb);
    }

    /// <summary>
    /// 重载 -> 根据查询条件获取数据记录列表
    /// </summary>
    /// <param name="byCondi">数据查询条件</param>
    /// <param name="dataList">查询返回结果</param>
    internal bool FetchRecord(string lang, QuanoTec.Sys.Model.SysSetDependency byCondi, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDependency> dataList, ref System.Text.StringBuilder sb)
    {
        // The query entity must be non-null and carry a Code, and the remaining properties are
        // passed to SelectDependencies as they stand.
        if (!InputValidator.RequireNotNull(lang, byCondi, Core2.ResourceKeys.aqox(), ref sb) ||
            !InputValidator.RequireNonEmpty(lang, byCondi.Code, Core2.ResourceKeys.amkp(), ref sb))
        {
            dataList = null;
            return false;
        }
        return DALInstance.SelectDependencies(byCondi, out dataList, ref sb);
    }

    /// <summary>
    /// 修改指定的数据表连接实体。
    /// </summary>
    /// <param name="conn">数据表连接字段实体</param>
    internal override bool UpdateRecord(string lang, QuanoTec.Sys.Model.SysSetDependency conn, ref System.Text.StringBuilder errorMsg)
    {
        // Uses the same checks as AddRecord, so any record accepted on insert is accepted on
        // update.
        if (!InputValidator.RequireNotNull(lang, conn, Core2.ResourceKeys.aqox(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, conn.SerialNo, Core2.ResourceKeys.aqoy(), ref errorMsg) ||
            !InputValidator.RequireNonEmpty(lang, conn.Code, Core2.ResourceKeys.aqkp(), ref errorMsg) ||
            !InputValidator.RequireValue(lang, conn.Name, Core2.ResourceKeys.apyr(), ref errorMsg))
        {
            return false;
        }
        // Only EditTime is refreshed, and CreatedTime keeps its stored value.
        conn.EditTime = System.DateTime.Now;
        return QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetDependency, DependencyService, DataAccess2.SetDependencyDal>.DALInstance.Update(conn, ref errorMsg);
    }
}
