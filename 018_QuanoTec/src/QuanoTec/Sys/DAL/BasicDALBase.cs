/*
 * Builds and runs parameterized SQL for one table per subclass, mapping rows to models of type T
 * that must derive from BasicModelBase. Each statement is assembled by a Base* helper that writes
 * the SQL into an out StringBuilder and returns an IProvider for the chosen database. The caller
 * then binds parameters on that provider and executes the text, and writes also pass the table
 * name and serial number to GlobalCacheDataUtil. The eight shared columns (SNO, NAME, IDT, EDT,
 * RNO, ACV, MF, EC) come from the base. Subclass columns come from CurrentColumns, cached once in
 * static strings and appended after the shared ones.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using QuanoTec.Framework.ADO;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Util.Com;

namespace QuanoTec.Sys.DAL;

/// <summary>
/// Static fields of a generic class exist once per constructed type, so the three cached column
/// strings are shared by every subclass that closes BasicDALBase over the same T.
/// </summary>
public abstract class BasicDALBase<T>
{
    /// <summary>
    /// Left null unless set through Current_DB; a null value makes every Current_DB read fall back
    /// to AppEnvironment.PRIMARY_DB.
    /// </summary>
    protected SysSetDatabase current_DB;

    // 当前列的列名串
    protected static string _SelectColumns = string.Empty;

    // 当前列对应的参数名串
    protected static string _SelectColumnsValue = string.Empty;
    
    // SET部分列串
    protected static string _SetColumns = string.Empty;

    /// <summary>
    /// 基类所有列的列名串
    /// </summary>
    protected readonly string BASE_ORDER_BY;
    /// <summary>
    /// Starts with a space and has no trailing comma, because the subclass strings from
    /// CurrentSelectColumns begin with ", " and are appended directly after it.
    /// </summary>
    protected readonly string BASE_SELECT_COLUMNS;
    
    /// <summary>
    /// 基类所有列的列参数串
    /// </summary>
    protected readonly string BASE_SELECT_COLUMNS_VALUE;
    
    /// <summary>
    /// SET部分基类所有列的列名串
    /// </summary>
    protected readonly string BASE_SET_COLUMNS;

    /// <summary>
    /// CreateModel calls this first and then overwrites the eight shared columns on the result, so
    /// an implementation only needs to read the subclass's own columns.
    /// </summary>
    protected abstract T CurrentCreateModel(DataRow dr);
    /// <summary>
    /// Used both by Add and by Update, so it must bind one parameter for each name in
    /// CurrentColumns, matching the ":COLUMN" placeholders those statements contain.
    /// </summary>
    protected abstract void CurrentInsertPara(IProvider db, T obj);

    /// <summary>
    /// 当前列数组
    /// </summary>
    protected abstract string[] CurrentColumns { get; }
    /// <summary>
    /// Appended verbatim into every INSERT, DELETE, SELECT, COUNT and UPDATE built here.
    /// </summary>
    protected abstract string TableName { get; }

    public SysSetDatabase Current_DB
    {
        // Resolved on each read, so changing AppEnvironment.PRIMARY_DB later affects every DAL
        // whose current_DB was never set.
        get => current_DB ?? AppEnvironment.PRIMARY_DB;
        set => current_DB = value;
    }

    /// <summary>
    /// The four strings are fixed per instance; their column order must match on both sides of the
    /// INSERT.
    /// </summary>
    protected BasicDALBase()
    {
        // Each string begins with a space so it can follow "(" or "SELECT " directly, for example
        // "SELECT  SNO,NAME,...,EC, CODE FROM T".
        BASE_SELECT_COLUMNS = " SNO,NAME,IDT,EDT,RNO,ACV,MF,EC";
        BASE_SELECT_COLUMNS_VALUE = " :SNO,:NAME,:IDT,:EDT,:RNO,:ACV,:MF,:EC";
        BASE_SET_COLUMNS = " IDT=:IDT,SNO=:SNO,NAME=:NAME,RNO=:RNO,EDT=:EDT,ACV=:ACV,MF=:MF,EC=:EC";
        BASE_ORDER_BY = " IDT DESC ";
    }
    
    #region 常用增修删的对外重载

    /// <summary>
    /// 校验: the base accepts every model; subclasses add their own checks.
    /// </summary>
    internal virtual bool ValidateModel(T obj, ref StringBuilder sbrMsg)
    {
        return true;
    }

    /// <summary>
    /// 新增信息
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="sbrMsg"></param>
    /// <returns></returns>
    public virtual bool Add(T obj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        // The cast yields null when T does not derive from BasicModelBase, and the parameter
        // binding and cache call below would then fail.
        BasicModelBase model = obj as BasicModelBase;
        // Builds the INSERT text for Current_DB; parameters must be added to the returned provider
        // before the SQL is executed.
        IProvider db = BaseAdd(obj, CurrentSelectColumns, CurrentSelectColumnsValue,
            out sbrSql, ref sbrMsg);
        // Shared parameters are bound before the subclass ones; the SQL placeholders are named, so
        // the order only matters for providers that bind by position.
        BaseInsertPara(db, model);
        CurrentInsertPara(db, obj);
        try
        {
            // Returns true only when at least one row was inserted; a database error propagates to
            // the caller and skips the cache call.
            bool ret = db.ExecNonQuery(sbrSql.ToString()) > 0;
            // The cache is refreshed after the statement runs, keyed by table name and serial
            // number, whether or not a row was affected.
            GlobalCacheDataUtil.RefreshCachesAfterUpdate(TableName, model.SerialNo, model);
            return ret;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }

    /// <summary>
    /// 新增信息
    /// </summary>
    /// <param name="apDatabase"></param>
    /// <param name="obj"></param>
    /// <param name="sbrMsg"></param>
    /// <returns></returns>
    public virtual bool Add(SysSetDatabase apDatabase, T obj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        BasicModelBase model = obj as BasicModelBase;
        // Identical to the other Add except that the provider targets apDatabase instead of
        // Current_DB.
        IProvider db = BaseAdd(apDatabase, obj, CurrentSelectColumns,
            CurrentSelectColumnsValue, out sbrSql, ref sbrMsg);
        BaseInsertPara(db, model);
        CurrentInsertPara(db, obj);
        try
        {
            bool ret = db.ExecNonQuery(sbrSql.ToString()) > 0;
            GlobalCacheDataUtil.RefreshCachesAfterUpdate(TableName, model.SerialNo, model);
            return ret;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    #endregion
    
    #region 对sql新增修删改查SELECT处理
    /// <summary>
    /// 构建Add方法，构建子类中SQL 详细定义--"INSERT INTO SysMenu "
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="columns"></param>
    /// <param name="values"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns></returns>
    protected IProvider BaseAdd(T obj, string columns, string values, out StringBuilder sbrSql, ref StringBuilder sbrMsg)
    {
        // Example with CurrentColumns {CODE}: "INSERT INTO T ( SNO,NAME,IDT,EDT,RNO,ACV,MF,EC,
        // CODE ) VALUES ( :SNO,:NAME,:IDT,:EDT,:RNO,:ACV,:MF,:EC, :CODE )".
        sbrSql = new StringBuilder();
        sbrSql.Append("INSERT INTO ");
        sbrSql.Append(TableName);
        sbrSql.Append(" (");
        sbrSql.Append(BASE_SELECT_COLUMNS);
        sbrSql.Append(columns);
        sbrSql.Append(" ) VALUES (");
        sbrSql.Append(BASE_SELECT_COLUMNS_VALUE);
        sbrSql.Append(values);
        sbrSql.Append(" )");
        // Only the SQL text is produced here; no parameters are bound on the new provider.
        return ProviderFactory.CreateProvider(Current_DB);
    }

    /// <summary>
    /// 构建Add方法，构建子类中SQL 详细定义--"INSERT INTO SysMenu "
    /// </summary>
    /// <param name="db"></param>
    /// <param name="obj"></param>
    /// <param name="columns"></param>
    /// <param name="values"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns></returns>
    protected IProvider BaseAdd(SysSetDatabase db, T obj, string columns, string values, out StringBuilder sbrSql, ref StringBuilder sbrMsg)
    {
        sbrSql = new StringBuilder();
        sbrSql.Append("INSERT INTO ");
        sbrSql.Append(TableName);
        sbrSql.Append(" (");
        sbrSql.Append(BASE_SELECT_COLUMNS);
        sbrSql.Append(columns);
        sbrSql.Append(" ) VALUES (");
        sbrSql.Append(BASE_SELECT_COLUMNS_VALUE);
        sbrSql.Append(values);
        sbrSql.Append(" )");
        // The provider is created for the explicit database argument rather than Current_DB.
        return ProviderFactory.CreateProvider(db);
    }
    
    /// <summary>
    /// 构建删除SQL语句并创建相应的数据库操作提供者
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="where"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns>数据库操作提供者对象，用Query/Insert/Update/Delete等执行具体的数据库操作</returns>
    protected IProvider BaseDelete(T obj, string where, out StringBuilder sbrSql, ref StringBuilder sbrMsg)
    {
        sbrSql = new StringBuilder();
        sbrSql.Append("DELETE FROM ");
        sbrSql.Append(TableName);
        // An empty or null condition leaves out the WHERE clause, so the statement deletes every
        // row of the table.
        if (!string.IsNullOrEmpty(where))
        {
            sbrSql.Append(" WHERE ");
            sbrSql.Append(where);
        }
        return ProviderFactory.CreateProvider(Current_DB);
    }

    /// <summary>
    /// 构建删除SQL语句并创建相应的数据库操作提供者，使用指定的数据库配置
    /// </summary>
    /// <param name="apDatabase"></param>
    /// <param name="obj"></param>
    /// <param name="where"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns>数据库操作提供者对象，用于删除/修改/查询/建表等操作</returns>
    protected IProvider BaseDelete(SysSetDatabase apDatabase, T obj, string where, out StringBuilder sbrSql, ref StringBuilder sbrMsg)
    {
        sbrSql = new StringBuilder();
        sbrSql.Append("DELETE FROM ");
        sbrSql.Append(TableName);
        if (!string.IsNullOrEmpty(where))
        {
            sbrSql.Append(" WHERE ");
            sbrSql.Append(where);
        }
        // Same text as the other BaseDelete, with the provider built for apDatabase.
        return ProviderFactory.CreateProvider(apDatabase);
    }
    
    /// <summary>
    /// 构建新增入库数据提取方法
    /// </summary>
    /// <param name="db"></param>
    /// <param name="obj"></param>
    protected virtual void BaseInsertPara(IProvider db, BasicModelBase obj)
    {
        // Insert parameters are the update parameters plus IDT, the creation time.
        BaseUpdatePara(db, obj);
        db.AddParameter("IDT", obj.CreatedTime);
    }
    
    /// <summary>
    /// 构建查询SQL语句并创建相应的数据库操作提供者 SQLString
    /// </summary>
    /// <param name="columns"></param>
    /// <param name="where"></param>
    /// <param name="order"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns>数据库操作提供者对象，用于删除/修改/查询/建表等操作</returns>
    protected virtual IProvider BaseSelect(string columns, string where, string order, out StringBuilder sbrSql,
        ref StringBuilder sbrMsg)
    {
        // A top of 0 means no TOP or LIMIT is written.
        return BaseSelect(0, columns, where, order, out sbrSql, ref sbrMsg);
    }
    
    /// <summary>
    /// 构建查询SQL语句并创建相应的数据库操作提供者
    /// </summary>
    /// <param name="top"></param>
    /// <param name="columns"></param>
    /// <param name="where"></param>
    /// <param name="order"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns>数据库操作提供者对象，用于删除/修改/查询/建表等操作</returns>
    protected virtual IProvider BaseSelect(int top, string columns, string where, string order, out StringBuilder sbrSql,
        ref StringBuilder sbrMsg)
    {
        // Current_DB is read once, so the dialect check and the provider use the same database.
        SysSetDatabase db = Current_DB;
        sbrSql = new StringBuilder();
        sbrSql.Append("SELECT ");
        // Row limits depend on the dialect: TOP goes right after SELECT for SqlServer and Access,
        // LIMIT goes at the end for SQLite and MySql, and any other type gets no limit at all.
        if (top > 0)
        {
            if (db.DbType == DatabaseType.SqlServer || db.DbType == DatabaseType.SqlServer || db.DbType == DatabaseType.Access)
            {
                sbrSql.Append(" TOP ");
                // For top 10 the text becomes "SELECT  TOP 10  SNO,...", with the column list
                // following.
                sbrSql.Append(top);
                sbrSql.Append(" ");
            }
        }

        // The SQL is assembled in a fixed order through overridable hooks: fields, FROM, table
        // name, joins, WHERE, ORDER BY and then LIMIT.
        BaseSelectFields(sbrSql, columns);

        sbrSql.Append(" FROM ");

        BaseSelectTableName(sbrSql);

        // The base hook writes nothing; an override should begin its join text with a space,
        // because it is appended right after the table name.
        BaseSelectJoins(sbrSql);
        if (!string.IsNullOrEmpty(where))
        {
            sbrSql.Append(" WHERE ");
            sbrSql.Append(where);
        }
        if (!string.IsNullOrEmpty(order))
        {
            sbrSql.Append(" ORDER BY ");
            sbrSql.Append(order);
        }
        if (top > 0)
        {
            // LIMIT must follow ORDER BY, so it is written last, for example "... ORDER BY  IDT
            // DESC  LIMIT 10 ".
            if (db.DbType == DatabaseType.SQLite || db.DbType == DatabaseType.MySql)
            {
                sbrSql.Append(" LIMIT ");
                sbrSql.Append(top);
                sbrSql.Append(" ");
            }
        }
        return ProviderFactory.CreateProvider(db);
    }
    /// <summary>
    /// Override to change the projected columns, for example to add table aliases when
    /// BaseSelectJoins adds joins.
    /// </summary>
    protected virtual void BaseSelectFields(StringBuilder sbrSql, string columns)
    {
        sbrSql.Append(BASE_SELECT_COLUMNS);
        sbrSql.Append(columns);
    }

    /// <summary>
    /// Override to add an alias to the table, for example when joins need to qualify columns.
    /// </summary>
    protected virtual void BaseSelectTableName(StringBuilder sbrSql)
    {
        sbrSql.Append(TableName);
    }

    protected virtual void BaseSelectJoins(StringBuilder sbrSql)
    {
    }

    
    /// <summary>
    /// 构建查询计数行数SQL语句并创建相应的数据库操作提供者(SELECT COUNT(1))
    /// </summary>
    /// <param name="where"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns>数据库操作提供者对象，用于删除/修改/查询/建表等操作</returns>
    protected IProvider BaseSelectCount(string where, out StringBuilder sbrSql, ref StringBuilder sbrMsg)
    {
        sbrSql = new StringBuilder();
        // COUNT(1) counts every matching row; the result is read by the caller through the
        // returned provider.
        sbrSql.Append("SELECT COUNT(1) FROM ");
        sbrSql.Append(TableName);
        // WHERE is always written here, so the caller must pass a non-empty condition for the SQL
        // to be complete.
        sbrSql.Append(" WHERE ");
        sbrSql.Append(where);
        return ProviderFactory.CreateProvider(Current_DB);
    }
    
    /// <summary>
    /// 构建修改SQL语句并创建相应的数据库操作提供者 SQLString
    /// </summary>
    /// <param name="updates"></param>
    /// <param name="where"></param>
    /// <param name="sbrSql"></param>
    /// <param name="sbrMsg"></param>
    /// <returns>数据库操作提供者对象，用于删除/修改/查询/建表等操作</returns>
    protected IProvider BaseUpdate(string updates, string where, out StringBuilder sbrSql, ref StringBuilder sbrMsg)
    {
        sbrSql = new StringBuilder();
        sbrSql.Append("UPDATE ");
        sbrSql.Append(TableName);
        sbrSql.Append(" SET ");
        sbrSql.Append(updates);
        // An empty condition updates every row of the table.
        if (!string.IsNullOrEmpty(where))
        {
            sbrSql.Append(" WHERE ");
            sbrSql.Append(where);
        }
        return ProviderFactory.CreateProvider(Current_DB);
    }
    /// <summary>
    /// 构建修改方法，构建子类中SQL 详细定义--修改"UPDATE SysMenu"
    /// </summary>
    /// <param name="db"></param>
    /// <param name="obj"></param>
    protected void BaseUpdatePara(IProvider db, BasicModelBase obj)
    {
        // Binds all shared columns except IDT, which only BaseInsertPara adds.
        db.AddParameter("SNO", obj.SerialNo);
        db.AddParameter("NAME", obj.Name);
        db.AddParameter("RNO", obj.RowNo);
        db.AddParameter("EDT", obj.EditTime);
        // The enabled flag is bound as the string form of DataConvert.ToInt32 on the boolean, and
        // the list filters compare ACV with '1'.
        db.AddParameter("ACV", DataConvert.ToInt32(obj.IsEnabled).ToString());
        db.AddParameter("MF", obj.Flags);
        db.AddParameter("EC", obj.ExtraJson);
    }
    #endregion

    protected T CreateModel(DataRow dr)
    {
        // The subclass builds the instance first; the shared columns are then filled from the row,
        // overriding anything the subclass set for them.
        T obj = CurrentCreateModel(dr);
        //以固定列填充的
        BasicModelBase model = obj as BasicModelBase;
        // Each shared column must exist in the row; DataRow's indexer throws when a column name is
        // not present in the table.
        model.SerialNo = DataConvert.ToString(dr["SNO"]);
        model.Name = DataConvert.ToString(dr["NAME"]);
        model.CreatedTime = DataConvert.ToDateTime(dr["IDT"]);
        model.EditTime = DataConvert.ToDateTime(dr["EDT"]);
        model.RowNo = DataConvert.ToInt32(dr["RNO"]);
        model.IsEnabled = DataConvert.ToBoolean(dr["ACV"]);
        model.Flags = DataConvert.ToInt32(dr["MF"]);
        model.ExtraJson = DataConvert.ToString(dr["EC"]);
        return obj;
    }
    
    /// <summary>
    /// 根据唯一标识也就是主键删除
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="sbrMsg"></param>
    /// <returns></returns>
    internal virtual bool DeleteCore(T obj, ref StringBuilder sbrMsg)
    {
        BasicModelBase model = obj as BasicModelBase;
        StringBuilder sbrSql;
        // Deletes by serial number only, so at most the rows with that SNO are removed; the
        // subclass-specific columns play no part.
        IProvider db = BaseDelete(obj, "SNO=:SNO", out sbrSql, ref sbrMsg);
        db.AddParameter("SNO", model.SerialNo);
        try
        {
            // Returns false when no row had that serial number; exceptions propagate without a
            // cache call.
            bool ret = db.ExecNonQuery(sbrSql.ToString()) > 0;
            GlobalCacheDataUtil.RefreshCachesAfterInsert(TableName, model.SerialNo, model);
            return ret;
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }
    
    public virtual bool Delete(SysSetDatabase apDatabase, T obj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        BasicModelBase model = obj as BasicModelBase;
        // Same delete as DeleteCore, but run against apDatabase instead of Current_DB.
        IProvider db = BaseDelete(apDatabase, obj, "SNO=:SNO", out sbrSql, ref sbrMsg);
        db.AddParameter("SNO", model.SerialNo);
        try
        {
            bool ret = db.ExecNonQuery(sbrSql.ToString()) > 0;
            GlobalCacheDataUtil.RefreshCachesAfterInsert(TableName, model.SerialNo, model);
            return ret;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }

    public virtual bool SelectBySNO(T inObj, out T outObj, ref StringBuilder sbrMsg)
    {
        BasicModelBase model = inObj as BasicModelBase;
        // Only the serial number of inObj is used; its other fields are ignored.
        return SelectBySNO(model.SerialNo, out outObj, ref sbrMsg);
    }
    
    public virtual bool SelectBySNO(string SNO, out T outObj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        // No ORDER BY is given, so when several rows share an SNO, which one comes back is left to
        // the database.
        IProvider db = BaseSelect(CurrentSelectColumns, "SNO=:SNO", string.Empty, out sbrSql, ref sbrMsg);
        db.AddParameter("SNO", SNO);
        try
        {
            DataSet ds = db.ExecDataSet(sbrSql.ToString());
            // The loop returns on the first row, so it acts as "take first if any".
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                outObj = CreateModel(dr);
                return true;
            }
        }
        catch (System.Exception e)
        {
            throw e;
        }
        // An empty result yields false with outObj set to default (null for reference types).
        outObj = default;
        return false;
    }

    public virtual bool SelectByName(T inObj, out T outObj, ref StringBuilder sbrMsg)
    {
        BasicModelBase model = inObj as BasicModelBase;
        return SelectByName(model.Name, out outObj, ref sbrMsg);
    }
    
    public virtual bool SelectByName(string Name, out T outObj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        IProvider db = BaseSelect(CurrentSelectColumns, "NAME=:NAME", string.Empty, out sbrSql, ref sbrMsg);
        db.AddParameter("NAME", Name);
        try
        {
            DataSet ds = db.ExecDataSet(sbrSql.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                outObj = CreateModel(dr);
                return true;
            }
        }
        catch (System.Exception e)
        {
            throw e;
        }
        outObj = default;
        return false;
    }
    
    public virtual bool SelectByAlias(string Alias, out T outObj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        // The WHERE uses an ALIAS column, so this works only for tables whose CurrentColumns
        // include ALIAS.
        IProvider db = BaseSelect(CurrentSelectColumns, "ALIAS=:ALIAS", string.Empty, out sbrSql, ref sbrMsg);
        db.AddParameter("ALIAS", Alias);
        try
        {
            DataSet ds = db.ExecDataSet(sbrSql.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                outObj = CreateModel(dr);
                return true;
            }
        }
        catch (System.Exception e)
        {
            throw e;
        }
        outObj = default;
        return false;
    }
    
    public virtual bool SelectDataTable(out DataTable dt, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        // Returns all rows, newest creation time first, as a raw DataTable without building
        // models.
        IProvider db = BaseSelect(CurrentSelectColumns, string.Empty, BASE_ORDER_BY, out sbrSql, ref sbrMsg);
        try
        {
            dt = db.ExecDataSet(sbrSql.ToString()).Tables[0];
            return true;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    
    /// <summary>
    /// Returns every row matching the serial number as a DataTable; an empty table still returns
    /// true.
    /// </summary>
    public virtual bool SelectDataTableBySNO(string SNO, out DataTable dt, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        IProvider db = BaseSelect(CurrentSelectColumns, "SNO=:SNO", string.Empty, out sbrSql, ref sbrMsg);
        db.AddParameter("SNO", SNO);
        try
        {
            dt = db.ExecDataSet(sbrSql.ToString()).Tables[0];
            return true;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    
    /// <summary>
    /// 将自定义变量用大写重写该方法
    /// </summary>
    /// <param name="XName"></param>
    /// <param name="XSNO"></param>
    /// <param name="dt"></param>
    /// <param name="sbrMsg"></param>
    /// <returns></returns>
    protected virtual bool SelectDataTableByXSNO(string XName, string XSNO, out DataTable dt, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        // The name is upper-cased and used both as the column and the parameter name, for example
        // "menuSno" gives "MENUSNO=:MENUSNO".
        string UPXName = XName.ToUpper();
        IProvider db = BaseSelect(CurrentSelectColumns, UPXName+"=:"+UPXName, BASE_ORDER_BY, out sbrSql, ref sbrMsg);
        db.AddParameter(UPXName, XSNO);
        try
        {
            dt = db.ExecDataSet(sbrSql.ToString()).Tables[0];
            return true;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    
    public virtual bool SelectPickList(out Dictionary<string, T> outPL, ref StringBuilder sbrMsg)
    {
        return SelectPickList(true, out outPL, ref sbrMsg);
    }

    /// <summary>
    /// isAll true loads every row; false adds a filter on ACV equal to '1'.
    /// </summary>
    public virtual bool SelectPickList(bool isAll, out Dictionary<string, T> outPL, ref StringBuilder sbrMsg)
    {
        outPL = new Dictionary<string, T>();
        StringBuilder sbrSql;
        string strWhere = string.Empty;
        if (isAll == false)
        {
            strWhere = " ( ACV = @ACV )";
        }
        // Rows are ordered by IDT DESC before they are put into the dictionary.
        IProvider db = BaseSelect(CurrentSelectColumns, strWhere, BASE_ORDER_BY, out sbrSql, ref sbrMsg);
        if (isAll == false)
        {
            db.AddParameter("ACV", '1');
        }
        try
        {
            DataSet ds = db.ExecDataSet(sbrSql.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                T obj = CreateModel(dr);
                string sno = (obj as BasicModelBase).SerialNo;
                // Keyed by serial number; for a duplicate SNO the first row read is kept, which
                // with IDT DESC ordering is the newest one.
                if (!outPL.ContainsKey(sno))
                {
                    outPL.Add(sno, obj);
                }
            }
            return true;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    
    public virtual bool SelectList(out List<T> outList, ref StringBuilder sbrMsg)
    {
        return SelectList(true, out outList, ref sbrMsg);
    }

    /// <summary>
    /// Runs "SELECT * FROM" the table with no filter, ordering or TOP, and builds a model from each
    /// row; database errors propagate directly.
    /// </summary>
    public virtual bool SelectAllColumnList(out List<T> outList, ref StringBuilder sbrMsg)
    {
        outList = new List<T>();
        StringBuilder sbrSql = new StringBuilder();
        sbrSql.Append(@"SELECT * FROM ");
        sbrSql.Append(TableName);
        IProvider db = ProviderFactory.CreateProvider(Current_DB);
        DataSet ds = db.ExecDataSet(sbrSql.ToString());
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            T obj = CreateModel(dr);
            outList.Add(obj);
        }
        return true;
    }
    
    public virtual bool SelectList(bool isAll, out List<T> outList, ref StringBuilder sbrMsg)
    {
        // Passes true, no parameters and no condition to the five-argument overload, so the result
        // includes all rows.
        return SelectList(true, null, null, out outList, ref sbrMsg);
    }
    
    public virtual bool SelectListByWheres(string wheres, out List<T> outList, ref StringBuilder sbrMsg)
    {
        // wheres is inserted into the WHERE clause as raw SQL text and is combined with no
        // parameters.
        return SelectList(true, null, wheres, out outList, ref sbrMsg);
    }

    public virtual bool SelectList(bool isAll, Dictionary<string, object> parms, string wheres,
        out List<T> outList, ref StringBuilder sbrMsg)
    {
        // Uses the default order IDT DESC, newest first.
        return SelectListOrderBy(isAll, parms, wheres, BASE_ORDER_BY, out outList, ref sbrMsg);
    }
    
    public virtual bool SelectListOrderBy(bool isAll, Dictionary<string, object> parms, string wheres, string orderby,
        out List<T> outList, ref StringBuilder sbrMsg)
    {
        outList = new List<T>();
        StringBuilder sbrSql;
        string strWhere = string.Empty;
        // The WHERE clause is built in up to three parts: the ACV filter, then the raw wheres
        // text, then one "key=:key" test per entry of parms, all joined with "and".
        if (isAll == false)
        {
            strWhere = " ( ACV = @ACV )";
        }
        if (!string.IsNullOrEmpty(wheres))
        {
            if (strWhere.Length > 0)
            {
                // The joining " and " is added only when a previous part exists, so an empty
                // filter plus wheres "RNO>0" gives just "RNO>0".
                strWhere = strWhere + " and ";
            }
            strWhere = strWhere + wheres;
        }
        if (parms!=null&&parms.Count>0)
        {
            foreach (string key in parms.Keys)
            {
                // Example: isAll false, wheres "RNO>0", parms {CODE} gives " ( ACV = @ACV ) and
                // RNO>0 and CODE=:CODE ".
                string val = " and ";
                if (strWhere.Length == 0)
                {
                    // When this is the first condition it gets a single space instead of " and ",
                    // giving " CODE=:CODE ".
                    val = " ";
                }
                val = val + key + "=:"+ key + " ";
                strWhere = strWhere + val;
            } 
        }
        IProvider db = BaseSelect(CurrentSelectColumns, strWhere, orderby, out sbrSql, ref sbrMsg);
        if (isAll == false)
        {
            db.AddParameter("ACV", '1');
        }
        if (parms!=null&&parms.Count>0)
        {
            foreach (string key in parms.Keys)
            {
                // Parameters are bound under the same keys used in the text, so each key must be a
                // valid column and parameter name.
                db.AddParameter(key, parms[key]);
            }
        }
        try
        {
            DataSet ds = db.ExecDataSet(sbrSql.ToString());
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Rows become models in database order, which is set by orderby.
                T obj = CreateModel(dr);
                outList.Add(obj);
            }
            return true;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }

    /**
     * 根据驼峰实体字段对象来查询存在的所有记录
     */
    public virtual bool SelectListByEntityFields(Dictionary<string, object> keyValues,
        out List<T> outList, ref StringBuilder sbrMsg)
    {
        Dictionary<string, object> rawKeyValues = new Dictionary<string, object>();
        foreach (var key in keyValues.Keys)
        {
            // Each camelCase key is converted to its column form by StringUtil; two keys
            // converting to the same name make Dictionary.Add throw ArgumentException.
            string lowName = StringUtil.camelCaseToUnderScore(key);
            rawKeyValues.Add(lowName, keyValues[key]);
        }

        return SelectListByRawFields(rawKeyValues, out outList, ref sbrMsg);
    }
    
    /**
     * 根据数据表对象列名字段对象来查询存在的所有记录
     */
    public virtual bool SelectListByRawFields(Dictionary<string, object> keyValues,
        out List<T> outList, ref StringBuilder sbrMsg)
    {
        // Keys are used as column names and matched with equality, combined with "and"; no ACV
        // filter is applied.
        return SelectList(true, keyValues, null, out outList, ref sbrMsg);
    }
    
    public virtual bool Update(T obj, ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        BasicModelBase model = obj as BasicModelBase;
        // The SET list is the shared assignments followed by the subclass ones, for example "
        // IDT=:IDT,...,EC=:EC, CODE=:CODE", limited to the row with the model's SNO.
        IProvider db = BaseUpdate(BASE_SET_COLUMNS + CurrentSetColumns, "SNO=:SNO", out sbrSql, ref sbrMsg);
        BaseUpdatePara(db, model);
        // The same binder serves inserts and updates, because both statements use ":COLUMN"
        // placeholders for the subclass columns.
        CurrentInsertPara(db, obj);
        try
        {
            bool ret = db.ExecNonQuery(sbrSql.ToString()) > 0;
            // The cache is keyed by table name and serial number and runs after the statement,
            // whether or not a row was affected.
            GlobalCacheDataUtil.RefreshCachesAfterDelete(TableName, model.SerialNo, model);
            return ret;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    
    /**
     * 根据sno 修改指定的字段
     */
    public virtual bool UpdateEntityFields(
        string sno, Dictionary<string, object> keyValues,
        ref StringBuilder sbrMsg)
    {
        // Converts camelCase keys to column names as SelectListByEntityFields does, then updates
        // only those columns.
        Dictionary<string, object> rawKeyValues = new Dictionary<string, object>();
        foreach (var key in keyValues.Keys)
        {
            string lowName = StringUtil.camelCaseToUnderScore(key);
            rawKeyValues.Add(lowName, keyValues[key]);
        }

        return UpdateRawFields(sno, rawKeyValues, ref sbrMsg);
    }

    /**
     * 根据sno 修改指定的字段
     */
    public virtual bool UpdateRawFields(
        string sno, Dictionary<string, object> keyValues,
        ref StringBuilder sbrMsg)
    {
        StringBuilder sbrSql;
        List<string> settings = new List<string>();
        foreach (string key in keyValues.Keys)
        {
            // Example: keys {NAME, RNO} give "UPDATE T SET NAME=:NAME,RNO=:RNO WHERE SNO=:SNO"; an
            // empty dictionary leaves nothing after SET, so at least one key is needed.
            settings.Add(key+"=:"+key);
        }
        IProvider db = BaseUpdate(string.Join(',', settings),
            "SNO=:SNO", out sbrSql, ref sbrMsg);
        // SNO is bound separately from the fields; a key named SNO in keyValues would bind that
        // parameter name twice.
        db.AddParameter("SNO", sno);
        foreach (string key in keyValues.Keys)
        {
            db.AddParameter(key, keyValues[key]);
        }
        try
        {
            bool ret = db.ExecNonQuery(sbrSql.ToString()) > 0;
            // No model is passed to the cache call, only the table name and serial number.
            GlobalCacheDataUtil.RefreshCachesAfterDelete(TableName, sno, null);
            return ret;
        }
        catch (System.Exception e)
        {
            throw e;
        }
    }
    
    /// <summary>
    /// 当前列的列名
    /// </summary>
    protected virtual string CurrentSelectColumns
    {
        get
        {
            // Built on first use and cached in the static field; example: CurrentColumns {CODE,
            // ALIAS} gives ", CODE, ALIAS". An empty array keeps the cache empty, so it is rebuilt
            // on every call.
            if (string.IsNullOrEmpty(_SelectColumns))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string column in CurrentColumns)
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
    /// 当前列的参数名
    /// </summary>
    protected virtual string CurrentSelectColumnsValue
    {
        get
        {
            if (string.IsNullOrEmpty(_SelectColumnsValue))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string column in CurrentColumns)
                {
                    // Gives ", :CODE, :ALIAS" for the same columns, in the same order as the
                    // names, which is what keeps the INSERT columns and values aligned.
                    sb.Append(", :");
                    sb.Append(column);
                }
                _SelectColumnsValue= sb.ToString();
            }
            return _SelectColumnsValue;
        }
    }
    /// <summary>
    /// 当前列Set部分
    /// </summary>
    protected virtual string CurrentSetColumns
    {
        get
        {
            if (string.IsNullOrEmpty(_SetColumns))
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (string column in CurrentColumns)
                {
                    // Each column becomes ", COL=:COL", which is appended after BASE_SET_COLUMNS
                    // in Update.
                    sb.Append(", ");
                    sb.Append(column);
                    sb.Append("=:");
                    sb.Append(column);
                }
                _SetColumns= sb.ToString();
            }
            return _SetColumns;
        }
    }
    
    /// <summary>
    /// 类完整名称
    /// </summary>
    protected string TypeFullName
    {
        // GetType returns the runtime type, so this gives the concrete subclass's name rather than
        // BasicDALBase.
        get { return this.GetType().FullName; }
    }
}
