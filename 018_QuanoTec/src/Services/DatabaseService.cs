/*
 * Handles database connection records. It enforces exactly one main database, maps a reserved
 * serial number to the in-memory primary database, and tests connections. Add and update first
 * load every stored row through the list-returning AddRecord overload. Add counts existing rows
 * with IsMain equal to 1, so it can reject a second main database or a state with none. Update
 * keeps the stored row, saves, and for a main database whose DbType or ConnStr changed calls
 * SyncMainBusDb. All three FetchRecord overloads answer the reserved serial number from
 * AppEnvironment.PRIMARY_DB without querying the table.
 */
namespace Services;

/// <summary>
/// 表示对系统数据库连接实体的业务核心逻辑处理器。
/// </summary>
internal class DatabaseService : QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetDatabase, DatabaseService, QuanoTec.Sys.DAL.SysSetDatabaseDal>
{
    internal override bool AddRecord(string lang, QuanoTec.Sys.Model.SysSetDatabase dbEntity, ref System.Text.StringBuilder errorMsg)
    {
        System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> lstDataTmp;
        // Stored rows are needed to count main databases, and if loading them fails nothing is
        // added.
        if (QuanoTec.Sys.Service.BasicInstance<DatabaseService>.Instance.AddRecord(lang, out lstDataTmp, ref errorMsg))
        {
            // thisMain starts at the new entity's IsMain and adds 1 for each stored main row. For
            // example, a new main with one stored main gives 2 and is rejected. A new non-main
            // with no stored main gives 0 and is rejected. A new main with none gives 1, and a new
            // non-main with one stored main gives 1, and both are accepted.
            var thisMain = dbEntity.IsMain;
            foreach (var item in lstDataTmp)
            {
                if (item.IsMain == 1)
                {
                    thisMain += item.IsMain;
                }
            }
            if (thisMain > 1 && dbEntity.IsMain == 1)
            {
                errorMsg.Append(Core2.ResourceKeys.aqoq());
                return false;
            }
            else if (thisMain < 1 && dbEntity.IsMain == 0)
            {
                errorMsg.Append(Core2.ResourceKeys.aqor());
                return false;
            }
            // Reached only when the main-count rule holds, so the insert itself goes through the
            // base Add.
            return base.Add(lang, dbEntity, true, ref errorMsg);
        }
        return false;
    }


    internal bool ValidatePrimaryDatabase(string lang, ref System.Text.StringBuilder sb)
    {
        // With no primary database configured, a localized message is appended and no connection
        // is attempted.
        if (QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB == null)
        {
            sb.AppendLine(QuanoTec.Sys.Resources.Lang.GetString(lang, Core2.ResourceKeys.aqos()));
            return false;
        }
        return this.ValidateConnection(lang, QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB, ref sb);
    }

    /// <param name="dbEntity"> 数据库实体对象 </param>
    /// <returns> 返回处理是否成功 </returns>
    internal bool ValidateConnection(string lang, QuanoTec.Sys.Model.SysSetDatabase dbEntity, ref System.Text.StringBuilder errorMsg)
    {
        // A null entity or an empty ConnStr is rejected before TestConnection, so the DAL never
        // sees a missing connection string.
        if (!InputValidator.RequireNotNull(lang, dbEntity, Core2.ResourceKeys.aqot(), ref errorMsg) ||
            !InputValidator.RequireValue(lang, dbEntity.ConnStr, Core2.ResourceKeys.aqou(), ref errorMsg))
        {
            return false;
        }
        return DALInstance.TestConnection(dbEntity, ref errorMsg);
    }

    /// <summary>
    /// 获取指定数据表所属的数据库实体
    /// </summary>
    /// <param name="tableSNO">数据表SNO编号</param>
    internal bool GetDatabaseByTable(string lang, string tableSNO, out QuanoTec.Sys.Model.SysSetDatabase dbEntity, ref System.Text.StringBuilder errorMsg)
    {
        // Performs two lookups: the table by its serial number, then the database by the table's
        // DbSNO. A DbSNO equal to the reserved serial number resolves to the primary database
        // through FetchRecord.
        QuanoTec.Sys.Model.SysSetTable tableEntity;
        var condiTable = new QuanoTec.Sys.Model.SysSetTable { SerialNo = tableSNO };
        if (QuanoTec.Sys.Service.BasicInstance<SetTableService>.Instance.FetchRecord(lang, condiTable, out tableEntity, ref errorMsg))
        {
            var condiDb = new QuanoTec.Sys.Model.SysSetDatabase { SerialNo = tableEntity.DbSNO };
            if (QuanoTec.Sys.Service.BasicInstance<DatabaseService>.Instance.FetchRecord(lang, condiDb, out dbEntity, ref errorMsg))
            {
                return true;
            }
        }
        // Reached when either lookup fails, so the out value is null on every false return.
        dbEntity = null;
        return false;
    }

    internal override bool FetchRecord(string lang, QuanoTec.Sys.Model.SysSetDatabase setEntity, out QuanoTec.Sys.Model.SysSetDatabase dataEntity, ref System.Text.StringBuilder sb)
    {
        // A null entity or an empty SerialNo stops here with dataEntity set to null.
        if (!InputValidator.RequireNotNull(lang, setEntity, string.Concat(GetTName(), Core2.ResourceKeys.apxt()), ref sb) ||
            !InputValidator.RequireNonEmpty(lang, setEntity.SerialNo, GetTName(), ref sb))
        {
            dataEntity = null;
            return false;
        }
        // string.Equals is an ordinal, case-sensitive match. The reserved serial number never
        // reaches the DAL and comes back from the global primary database.
        if (Core2.ResourceKeys.aljy().Equals(setEntity.SerialNo))
        {
            dataEntity = QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB;
            return true;
        }
        return DALInstance.SelectBySNO(setEntity, out dataEntity, ref sb);
    }

    internal override bool FetchRecord(string lang, string sno, out QuanoTec.Sys.Model.SysSetDatabase dataEntity, ref System.Text.StringBuilder sb)
    {
        // The string overload follows the same path as the entity overload without building a
        // query entity.
        if (!InputValidator.RequireNonEmpty(lang, sno, GetTName(), ref sb))
        {
            dataEntity = null;
            return false;
        }
        if (Core2.ResourceKeys.aljy().Equals(sno))
        {
            dataEntity = QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB;
            return true;
        }
        return DALInstance.SelectBySNO(sno, out dataEntity, ref sb);
    }

    /// <summary>
    /// 提供在不知道实体类型（数据库实体表类）的情况下获取数据记录
    /// </summary>
    internal override bool FetchRecord(string lang, string sno, out object dataEntity, ref System.Text.StringBuilder sb)
    {
        // dataEntity is cleared first, so every false return leaves it null.
        dataEntity = null;
        if (InputValidator.RequireNonEmpty(lang, sno, GetTName(), ref sb) == false)
        {
            return false;
        }

        if (Core2.ResourceKeys.aljy().Equals(sno))
        {
            dataEntity = QuanoTec.Sys.Global.AppEnvironment.PRIMARY_DB;
            return true;
        }
        QuanoTec.Sys.Model.SysSetDatabase setEntity;
        // This fully qualified access names the same inherited DALInstance used by the other
        // overloads.
        if (QuanoTec.Sys.Service.BasicCoreBase<QuanoTec.Sys.Model.SysSetDatabase, DatabaseService, QuanoTec.Sys.DAL.SysSetDatabaseDal>.DALInstance.SelectBySNO(sno, out setEntity, ref sb))
        {
            dataEntity = setEntity;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获取当前数据列表
    /// </summary>
    /// <param name="dataList"> 实体列表 </param>
    internal override bool AddRecord(string lang, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> dataList, ref System.Text.StringBuilder errorMsg)
    {
        // The list-returning AddRecord overload loads every database row. AddRecord and
        // UpdateRecord use it as their source of stored rows.
        return DALInstance.SelectList(out dataList, ref errorMsg);
    }

    internal virtual bool LoadAllOrdered(string lang, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> dataList, ref System.Text.StringBuilder errorMsg)
    {
        return DALInstance.SelectListOrderBy(true, null, null, Core2.ResourceKeys.aqov(), out dataList, ref errorMsg);
    }

    internal virtual bool RemoveRecord(string lang, out System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> dataList, ref System.Text.StringBuilder errorMsg)
    {
        // Filters on a single raw field whose value is 1, passed as a field-to-value dictionary.
        var noField = new System.Collections.Generic.Dictionary<string, object>();
        noField.Add(Core2.ResourceKeys.aqow(), 1);
        return DALInstance.SelectListByRawFields(noField, out dataList, ref errorMsg);
    }

    /// <summary>
    /// 重载：修改数据库实体对象
    /// </summary>
    /// <param name="dbEntity"> 实体对象 </param>
    /// <returns> 返回处理是否成功 </returns>
    internal override bool UpdateRecord(string lang, QuanoTec.Sys.Model.SysSetDatabase dbEntity, ref System.Text.StringBuilder errorMsg)
    {
        System.Collections.Generic.List<QuanoTec.Sys.Model.SysSetDatabase> lstDataTmp;
        // Loads the stored rows before saving so the previous state of this record can be compared
        // after the update.
        if (QuanoTec.Sys.Service.BasicInstance<DatabaseService>.Instance.AddRecord(lang, out lstDataTmp, ref errorMsg))
        {
            QuanoTec.Sys.Model.SysSetDatabase dataNewOld = null ;
            // The loop keeps the last row whose SerialNo matches. If none matches, dataNewOld
            // stays null.
            foreach (var item in lstDataTmp)
            {
                if (item.SerialNo == dbEntity.SerialNo)
                {
                    dataNewOld = item;
                }
            }
            QuanoTec.Sys.Model.SysSetDatabase dataEntity;
            // base.Update returns the saved entity in dataEntity, which is compared with the row
            // read before the update.
            if (base.Update(lang, dbEntity, out dataEntity, true, ref errorMsg))
            {
                if (dbEntity.IsMain == 1)
                {
                    // A resync happens only for a main database whose DbType or ConnStr changed.
                    // For example, renaming a main database returns true without a resync, and
                    // otherwise SyncMainBusDb's result becomes the method's result.
                    if (dataNewOld.DbType != dataEntity.DbType || dataNewOld.ConnStr != dataEntity.ConnStr)
                    {
                        return QuanoTec.Sys.Global.AppEnvironment.SyncMainBusDb(dbEntity);
                    }
                }
                return true;
            }
        }
        return false;
    }
}
