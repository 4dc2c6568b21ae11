/*
 * Exposes a database provider's query, insert, update, count and SQL-text operations as members of
 * a script-facing JsObject. Nearly every member forwards its arguments unchanged to the
 * BaseProvider returned by GetProvider. The Select methods that build SQL locally are the
 * exception: they first produce text through SqlSelect or SqlSelectTop2, then run it through
 * QueryHash, QueryHashList or their Params counterparts. The only shared state is the provider
 * field. The two-argument constructor sets it, but the one-argument constructor leaves it unset,
 * so SetProvider must run before any database member is used.
 */
namespace Bindings
{
    using DallaRen.Native;
    using com.jalvanix.ixritec.appcom.common.db;
    using com.jalvanix.ixritec.appcom.common.framework;

    /// <summary>
    /// 数据增删改查类
    /// </summary>
    internal class ScriptDataAccess : DallaRen.Native.JsObject
    {
        /// <summary>
        /// Holds the single provider behind every operation. Members read it only through
        /// GetProvider, so the field stays unset until SetProvider runs, either directly or from
        /// the two-argument constructor.
        /// </summary>
        private com.jalvanix.ixritec.appcom.common.db.BaseProvider provider;

        // 构造方法
        internal ScriptDataAccess(DallaRen.Native.JsObject cls) : base(cls)
        {
        }

        /// <summary>
        /// Binds the provider at construction so the object can be used at once, unlike the
        /// one-argument constructor above, which needs a later SetProvider call.
        /// </summary>
        internal ScriptDataAccess(com.jalvanix.ixritec.appcom.common.db.BaseProvider db, DallaRen.Native.JsObject cls) : base(cls)
        {
            // Goes through the virtual SetProvider rather than assigning the field, so a derived
            // override of SetProvider runs here, before the derived constructor body.
            SetProvider(db);
        }

        #region 数据库操作基类BaseProvider方法扩展

        /// <summary>
        /// 执行生成脚本对应的数据集，仅返回第一条数据的ZmHash对象
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>ZmHash对象或null</returns>
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash QueryHash(string sql)
        {
            // Passes the SQL text with no parameter list, so any values must already be written
            // into the string. The result comes straight from ExecHsHash.
            return GetProvider().ExecHsHash(sql);
        }

        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="sql">由新增脚本生成的sql语句</param>
        /// <returns>本次操作最后插入记录的新主键值int类型</returns>
        internal int InsertIdentity2(string sql)
        {
            // Returns the provider's int key result unchanged. When keys may exceed the int range,
            // use InsertLongIdentity3 below.
            return GetProvider().InsertIdentity(sql);
        }

        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="sql">由新增脚本生成的sql语句</param>
        /// <returns>本次操作最后插入记录的新主键值long类型</returns>
        internal long InsertLongIdentity3(string sql)
        {
            // Same as InsertIdentity2, but the key is typed long through the provider's
            // InsertLongIdentity.
            return GetProvider().InsertLongIdentity(sql);
        }

        /// <summary>
        /// 执行返回一个值的查询，无read命令
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>object</returns>
        internal object? QueryScalar(string sql)
        {
            // The result is typed object and may be null. Callers must cast it themselves, because
            // nothing here converts or checks the value.
            return GetProvider().ExecScalar(sql);
        }

        /// <summary>
        /// 把该脚本生成的sql语句，执行得到ZmHashList列表对象
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>ZmHashList对象或null</returns>
        internal ZmHashList? QueryHashList(string sql)
        {
            // This is the shared executor for the SelectTopHashList and SelectHashList overloads
            // below, so their results, including a null, are whatever ExecHsHash returns.
            return GetProvider().ExecHsHashList(sql);
        }

        /// <summary>
        /// 操作基本，适用于修改和删除的操作
        /// </summary>
        /// <param name="sql">由修改脚本生成的sql语句</param>
        /// <returns>本次操作受影响的行数</returns>
        internal int Execute(string sql)
        {
            // Returns the affected-row count from ExecNonQuery. Like QueryHash, the text carries
            // its values inline with no parameter list.
            return GetProvider().ExecNonQuery(sql);
        }

        /// <summary>
        /// 保存记录的数据库操作，为true时新增，否则修改
        /// </summary>
        internal void SaveRecord(bool isInsert, string tableName, ZmStr2StrHash? clmAndValHash, TalreViaParamList? paramPhList, ZmStr2StrHash? clmOrParams, TalreViaParamList? cndParamsList)
        {
            // All five data arguments go to whichever branch is chosen, in the same order, so
            // callers fill them the same way for insert and update.
            if (isInsert)
            {
                InsertRecord(tableName, clmAndValHash, paramPhList, clmOrParams, cndParamsList);
                // The return stops the method from also reaching UpdateRecord, so exactly one of
                // the two operations runs per call.
                return;
            }
            // Reached only when isInsert is false, meaning an update with the same column,
            // placeholder and condition arguments.
            UpdateRecord(tableName, clmAndValHash, paramPhList, clmOrParams, cndParamsList);
        }

        /// <summary>
        /// 修改记录的数据库操作
        /// </summary>
        internal void UpdateRecord(string tableName, ZmStr2StrHash? clmAndValHash, TalreViaParamList? paramPhList, ZmStr2StrHash? clmOrParams, TalreViaParamList? cndParamsList)
        {
            // Arguments reach the provider's Update in the order received. The null handling of
            // the optional hashes and lists is left to the provider.
            GetProvider().Update(tableName, clmAndValHash, paramPhList, clmOrParams, cndParamsList);
        }

        /// <summary>
        /// 修改数据库记录
        /// </summary>
        /// <param name="tableName">表格名称</param>
        /// <param name="clmOrExps">字段和值之间是=的键值对列表</param>
        /// <param name="whereAndVals">条件中表达式从左到右参数值</param>
        internal void UpdateWithParams(string tableName, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList clmOrExps, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList whereAndVals)
        {
            // Maps the two lists into the placeholder and condition slots of UpdateRecord and
            // passes null for both hash slots. For example, clmOrExps becomes paramPhList and
            // whereAndVals becomes cndParamsList.
            UpdateRecord(tableName, null, clmOrExps, null, whereAndVals);
        }

        /// <summary>
        /// 增加数据库记录
        /// </summary>
        internal void InsertRecord(string tableName, com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash? clmAndValHash, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? clmOrParams)
        {
            // Repositions the arguments for the five-argument overload. The first hash slot gets
            // null and the placeholder slot gets a new empty TalreViaParamList. The caller's hash
            // goes into the fourth slot and its list into the fifth. Because a fresh list is built
            // on every call, no state is shared between calls.
            InsertRecord(tableName, null, new com.jalvanix.ixritec.appcom.common.db.TalreViaParamList(), clmAndValHash, clmOrParams);
        }

        /// <summary>
        /// 增加记录的数据库操作。
        /// </summary>
        internal void InsertRecord(string tableName, com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash? clmAndValHash, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? paramPhList, com.jalvanix.ixritec.appcom.common.framework.ZmStr2StrHash? clmOrParams, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? cndParamsList)
        {
            // This is the end point for both InsertRecord overloads and the insert branch of
            // SaveRecord.
            GetProvider().Insert(tableName, clmAndValHash, paramPhList, clmOrParams, cndParamsList);
        }

        /// <summary>
        /// 数据库插入操作，使用参数化查询 返回的结果，由provider的方法决定
        /// </summary>
        public virtual object? InsertByParams(string tableName, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? paramsList)
        {
            // Unlike most members, this and the other InsertBy methods below are public virtual,
            // so a subclass can replace any one of them without touching the rest. The meaning of
            // the returned object is the provider's.
            return GetProvider().InsertByParamList(tableName, paramsList);
        }

        /// <summary>
        /// 插入操作并返回长整型
        /// </summary>
        public virtual long InsertLongIdentityByParams(string tableName, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? paramsList)
        {
            // Typed long counterpart of InsertIdentityByParams, forwarding to
            // InsertLongIdentityByParamList.
            return GetProvider().InsertLongIdentityByParamList(tableName, paramsList);
        }

        /// <summary>
        /// 插入操作并返回整型
        /// </summary>
        public virtual int InsertIntIdentityByParams(string tableName, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? paramsList)
        {
            // Typed int counterpart, forwarding to InsertIntIdentityByParamList. The value is
            // returned without a range check here.
            return GetProvider().InsertIntIdentityByParamList(tableName, paramsList);
        }

        /// <summary>
        /// 插入并返回自增主键（object）
        /// </summary>
        public virtual object? InsertIdentityByParams(string tableName, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? paramsList)
        {
            // Returns the provider's key as an untyped object, which the caller casts.
            return GetProvider().InsertIdentityByParamList(tableName, paramsList);
        }

        /// <summary>
        /// 带参数插入（核心）
        /// </summary>
        public virtual object? InsertByParamsCore(string tableName, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList? paramsList, bool addCreateTime)
        {
            // addCreateTime is forwarded unchanged, so the provider alone decides what the flag
            // adds to the insert.
            return GetProvider().InsertByParamListCore(tableName, paramsList, addCreateTime);
        }

        /// <summary>
        /// 业务库通用查询数据
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList SearchList2(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable mainTable, com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList tableList, com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList conditionList, com.jalvanix.ixritec.appcom.common.framework.ZmPager pager, com.jalvanix.ixritec.appcom.common.framework.ZmSorterList sorters)
        {
            // Table, join, condition, pager and sorter objects are passed through as given. Paging
            // and ordering are applied by the provider, not here.
            return GetProvider().SearchList(mainTable, tableList, conditionList, pager, sorters);
        }

        /// <summary>
        /// 获取内部 provider
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.db.BaseProvider GetProvider()
        {
            // Every delegating member calls this method instead of reading the field. Overriding
            // it therefore redirects all operations to another provider in one place.
            return provider;
        }

        /// <summary>
        /// 设置内部 provider
        /// </summary>
        internal virtual void SetProvider(com.jalvanix.ixritec.appcom.common.db.BaseProvider value)
        {
            // Replaces the provider for every later call, and calls already made are unaffected.
            // This is the only place that writes the field.
            provider = value;
        }
        #endregion

        #region 数据库增删改查
        /// <summary>
        /// 获取前N条记录的ZmHashList列表对象
        /// </summary>
        /// <param name="top">记录数量</param>
        /// <param name="fields">字段，半角逗号分隔</param>
        /// <param name="from">表名，可多表，也可加别名</param>
        /// <param name="where">条件</param>
        /// <param name="args">形参的实参列表（可选）</param>
        /// <returns>ZmHashList对象。</returns>
        internal virtual ZmHashList SelectTopHashList(int top, string fields, string from, string where, params string[] args)
        {
            // Builds the text first so that QueryHashList runs a complete statement. args go to
            // the SQL builder, not to execution.
            string sql = SqlSelectTop2(top, fields, from, where, args);
            // Returns QueryHashList's result directly, so a null from the provider reaches the
            // caller.
            return QueryHashList(sql);
        }

        /// <summary>
        /// 获取符合条件的ZmHashList列表对象
        /// </summary>
        internal virtual ZmHashList SelectHashList(string fields, string from, string where, params string[] args)
        {
            // With three string arguments, C# overload resolution binds to this where overload
            // rather than treating the third string as an arg, because in expanded form the
            // overload with more declared parameters wins.
            string sql = SqlSelect(fields, from, where, args);
            return QueryHashList(sql);
        }

        /// <summary>
        /// 获取指定表的ZmHashList列表对象
        /// </summary>
        internal virtual ZmHashList SelectHashList(string fields, string from, params string[] args)
        {
            // args is a string array, not a string, so this call can only bind to the SqlSelect
            // overload without a where argument.
            string sql = SqlSelect(fields, from, args);
            return QueryHashList(sql);
        }

        /// <summary>
        /// 获取前N条记录中第一条数据的ZmHash对象
        /// </summary>
        internal virtual ZmHash SelectTopHash(int top, string fields, string from, string where, params string[] args)
        {
            // The SQL may ask for top rows, but QueryHash returns only the first row, so top
            // mainly limits what the database reads.
            string sql = SqlSelectTop2(top, fields, from, where, args);
            return QueryHash(sql);
        }

        /// <summary>
        /// 获取符合条件的第一行记录数据
        /// </summary>
        internal virtual ZmHash SelectHash(string fields, string from, string where, params string[] args)
        {
            // Uses the same where-taking SqlSelect as SelectHashList, and only the first row is
            // returned.
            string sql = SqlSelect(fields, from, where, args);
            return QueryHash(sql);
        }

        /// <summary>
        /// 获取指定表第一行记录数据
        /// </summary>
        internal virtual ZmHash SelectHash(string fields, string from, params string[] args)
        {
            // Builds the SQL without a where argument, like the matching SelectHashList overload,
            // and returns one row.
            string sql = SqlSelect(fields, from, args);
            return QueryHash(sql);
        }

        /// <summary>
        /// 获取数据的ZmHashList列表对象
        /// </summary>
        /// <param name="page">页码1开始</param>
        /// <param name="size">每页大小</param>
        /// <param name="fields">字段，半角逗号分隔</param>
        /// <param name="from">表名，可多表，也可加别名</param>
        /// <param name="where">条件</param>
        /// <param name="fromArgs">形参的实参列表（可选）</param>
        /// <returns>ZmHashList对象。</returns>
        internal virtual ZmHashList SelectPageHashList(int page, int size, string fields, string from, string where, params string[] fromArgs)
        {
            // page and size go to the provider as they are. This differs from SqlSelectPage below,
            // which converts them to a start offset here before calling the provider.
            return GetProvider().SelectPageNoSizeHashList(page, size, fields, from, where, fromArgs);
        }

        /// <summary>
        /// 获取指定返回记录数量的开始量，获取一定数量
        /// </summary>
        internal virtual ZmHashList SelectRangeHashList(int start, int limit, string fields, string from, string where, params string[] args)
        {
            // start is a zero-based row offset passed as given. No page arithmetic is done for
            // this method.
            return GetProvider().SelectStartLimitHashList(start, limit, fields, from, where, args);
        }
        #endregion

        /// <summary>
        /// 获取条件下的数据条数
        /// </summary>
        internal virtual int SelectCount2(string from, string where)
        {
            // The count comes back as int. For tables that may exceed that range, use
            // SelectCountLong3.
            return GetProvider().SelectCount(from, where);
        }

        /// <summary>
        /// 获取条件下的数据条数，返回long
        /// </summary>
        internal virtual long SelectCountLong3(string from, string where)
        {
            // long counterpart of SelectCount2, forwarding to SelectCountLong.
            return GetProvider().SelectCountLong(from, where);
        }

        /// <summary>
        /// 获取条件下的数据条数sql
        /// </summary>
        internal virtual string SqlSelectCount2(string from, string where)
        {
            // Returns the count statement as text without running it, for callers that want to run
            // or embed it themselves.
            return GetProvider().SqlSelectCount(from, where);
        }

        /// <summary>
        /// 生成分页查询的脚本
        /// </summary>
        internal virtual string? SqlSelectPage(int page, int size, string fields, string from, string where, params string[] fromArgs)
        {
            // Converts a one-based page number to a row offset. For example, page 3 with size 20
            // gives start (3 - 1) * 20 = 40 and limit 20, and page 1 gives start 0. Page 0 would
            // give start -20, which is passed on without a check.
            return SqlSelectRange((page - 1) * size, size, fields, from, where, fromArgs);
        }

        /// <summary>
        /// 生成从开始量起获取一定数量记录的脚本
        /// </summary>
        internal virtual string? SqlSelectRange(int start, int limit, string fields, string from, string where, params string[] fromArgs)
        {
            // This is where SqlSelectPage ends up, so both methods yield the provider's
            // start/limit text.
            return GetProvider().SqlSelectStartLimit(start, limit, fields, from, where, fromArgs);
        }

        /// <summary>
        /// 生成查询的脚本（默认条件）
        /// </summary>
        internal virtual string? SqlSelect(string fields, string from, params string[] fromArgs)
        {
            // Supplies the value returned by Core2.ResourceKeys.ahpr() as the where argument and
            // passes 0 for top, so this overload always shares SqlSelectTop2's logic.
            return SqlSelectTop2(0, fields, from, Core2.ResourceKeys.ahpr(), fromArgs);
        }

        /// <summary>
        /// 生成符合条件的查询脚本
        /// </summary>
        internal virtual string? SqlSelect(string fields, string from, string where, params string[] fromArgs)
        {
            // Passes 0 for top into the same builder the top-N methods use. What a top of 0
            // produces is decided by the provider's SqlSelectTop.
            return SqlSelectTop2(0, fields, from, where, fromArgs);
        }

        /// <summary>
        /// 生成符合条件的查询头部N条记录的脚本
        /// </summary>
        internal virtual string? SqlSelectTop2(int top, string fields, string from, string where, params string[] args)
        {
            // Every locally built Select query in this class passes through here. Changing this
            // one method therefore changes the SQL of all of them.
            return GetProvider().SqlSelectTop(top, fields, from, where, args);
        }

        /// <summary>
        /// 生成Varchar的数值转换字符串，MySql转换为CONVERT
        /// </summary>
        internal virtual string CastVarchar(string valueOrField, int length)
        {
            // Returns only the conversion fragment, so the caller inserts it into a larger
            // statement. The result is the provider's dialect-specific text for the value or field
            // and its length.
            return GetProvider().SqlCastVarchar(valueOrField, length);
        }

        /// <summary>
        /// 生成CASE WHEN THEN的查询语句，xtype：0字段，1表达式，默认0
        /// </summary>
        internal virtual string SqlCaseWhen2(string whenXtype, string whenExp, params string[] whenAndThens)
        {
            // whenAndThens is forwarded as one array, and the provider reads the pairing of its
            // entries. whenXtype is passed as a string, exactly as received.
            return GetProvider().SqlCaseWhen(whenXtype, whenExp, whenAndThens);
        }

        /// <summary>
        /// 生成IsNull的查询语句
        /// </summary>
        internal virtual string SqlIsNull2(string valueOrField, string replaceIsNull)
        {
            // Returns an expression fragment, not a query, built by the provider's SqlIsNull.
            return GetProvider().SqlIsNull(valueOrField, replaceIsNull);
        }

        /// <summary>
        /// 生成字符串连接的脚本
        /// </summary>
        internal virtual string SqlConcat2(params string[] fields)
        {
            // Forwards the fields array as one argument, so an empty call passes an empty array to
            // SqlConcat.
            return GetProvider().SqlConcat(fields);
        }

        /// <summary>
        /// 给一个名称加上数据库对应的引用符号
        /// </summary>
        internal virtual string QuoteName2(string name)
        {
            // Quoting follows the provider, so the same name can come back with different quote
            // marks for different providers.
            return GetProvider().QuoteName(name);
        }

        /// <summary>
        /// 转换为实体名字
        /// </summary>
        internal virtual string ToEntityName2(string name)
        {
            // A string-to-string conversion by the provider, which ToDbName2 below performs in the
            // opposite direction.
            return GetProvider().ToEntityName(name);
        }

        /// <summary>
        /// 转换为数据库名字
        /// </summary>
        internal virtual string ToDbName2(string name)
        {
            // Counterpart of ToEntityName2. Both directions are defined only by the provider.
            return GetProvider().ToDbName(name);
        }

        /// <summary>
        /// 将ZmHash对象，按entitydb对应关系映射到entity对应的形式
        /// </summary>
        internal virtual void HashToEntityName2(com.jalvanix.ixritec.appcom.common.framework.ZmHash zmHash)
        {
            // Returns nothing, so callers keep using the same zmHash instance after the call.
            GetProvider().HashToEntityName(zmHash);
        }

        /// <summary>
        /// 将ZmHashList对象数组中每个ZmHash，按entitydb对应关系映射到entity对应的形式
        /// </summary>
        internal virtual void HashListToEntityName2(com.jalvanix.ixritec.appcom.common.framework.ZmHashList zmHash)
        {
            // List form of HashToEntityName2, with the list passed to HashListToEntityName as a
            // whole.
            GetProvider().HashListToEntityName(zmHash);
        }

        /// <summary>
        /// 将ZmHash对象，按entity对应关系映射到entitydb对应的形式
        /// </summary>
        internal virtual void HashToDbName2(com.jalvanix.ixritec.appcom.common.framework.ZmHash zmHash)
        {
            // Opposite direction to HashToEntityName2, also with no return value.
            GetProvider().HashToDbName(zmHash);
        }

        /// <summary>
        /// 将ZmHashList对象数组中每个ZmHash，按entity对应关系映射到entitydb对应的形式
        /// </summary>
        internal virtual void HashListToDbName2(com.jalvanix.ixritec.appcom.common.framework.ZmHashList zmHash)
        {
            // List form of HashToDbName2, forwarding to HashListToDbName.
            GetProvider().HashListToDbName(zmHash);
        }

        #region 数据库操作基类BaseProvider -- By实体类名 相关方法扩展

        /// <summary>
        /// 执行生成脚本的sql语句，仅返回第一条数据的ZmHash对象
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash QueryHashEntity(string sql)
        {
            // Entity counterpart of QueryHash, running the text through ExecHashEntity instead of
            // ExecHsHash.
            return GetProvider().ExecHashEntity(sql);
        }

        /// <summary>
        /// 把该该脚本生成的sql语句，执行得到很多条数据的ZmHashList列表对象
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHashList QueryHashEntityList(string sql)
        {
            // Entity counterpart of QueryHashList. The declared return type is not nullable here,
            // unlike QueryHashList.
            return GetProvider().ExecHashEntityList(sql);
        }

        /// <summary>
        /// 业务库有创建人、创建时间功能的的，可以基于这个方法基础上封装个自定义查询方法
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList SearchEntityList2(com.jalvanix.ixritec.appcom.common.framework.ZmQueryTable mainBizTable, com.jalvanix.ixritec.appcom.common.framework.ZmQueryTableList queryTableList, com.jalvanix.ixritec.appcom.common.framework.ZmQueryConditionList queryConditionList, com.jalvanix.ixritec.appcom.common.framework.ZmPager pager, com.jalvanix.ixritec.appcom.common.framework.ZmSorterList sorters)
        {
            // Takes the same five query objects as SearchList2 but calls the provider's
            // SearchEntityList.
            return GetProvider().SearchEntityList(mainBizTable, queryTableList, queryConditionList, pager, sorters);
        }

        /// <summary>
        /// 获取数据的ZmHashList
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList SelectTopHashEntityList2(int top, string fields, string from, string where, params string[] args)
        {
            // Unlike SelectTopHashList, no SQL is built in this class. The whole query, args
            // included, is handed to the provider.
            return GetProvider().SelectTopHashEntityList(top, fields, from, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList，无数据返回null
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectHashEntityList2(string fields, string from, string where, params string[] args)
        {
            // Like the other entity Select methods, this builds no text locally, so SqlSelectTop2
            // overrides do not affect it.
            return GetProvider().SelectHashEntityList(fields, from, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList，无数据返回null
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectHashEntityListWhere2(string fields, string where, params string[] args)
        {
            // No from argument is passed, so the provider's SelectHashEntityListWhere decides the
            // source table.
            return GetProvider().SelectHashEntityListWhere(fields, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHash
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHash SelectTopHashEntity2(int top, string fields, string from, string where, params string[] args)
        {
            // Returns one ZmHash from the provider's SelectTopHashEntity for the given top,
            // fields, from and where.
            return GetProvider().SelectTopHashEntity(top, fields, from, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHash
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHash? SelectHashEntity2(string fields, string from, string where, params string[] args)
        {
            // Nullable result, as typed by the provider's SelectHashEntity.
            return GetProvider().SelectHashEntity(fields, from, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHash
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHash? SelectHashEntityWhere2(string fields, string where, params string[] args)
        {
            // Takes no from argument, like SelectHashEntityListWhere2.
            return GetProvider().SelectHashEntityWhere(fields, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectPageHashEntityList(int page, int size, string fields, string from, string where, params string[] args)
        {
            // page and size are forwarded without the offset conversion that SqlSelectPage
            // performs.
            return GetProvider().SelectPageNoSizeHashEntityList(page, size, fields, from, where, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList，无数据返回null
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectRangeHashEntityList(int start, int limit, string fields, string from, string where, params string[] args)
        {
            // start is passed as a raw row offset to SelectStartLimitHashEntityList.
            return GetProvider().SelectStartLimitHashEntityList(start, limit, fields, from, where, args);
        }
        #endregion

        #region 数据库增删改查 -- by TalreViaParamList参数
        /// <summary>
        /// 把该脚本生成的sql语句，执行得到ZmHash对象
        /// </summary>
        internal ZmHash QueryHashParams(string sql, TalreViaParamList paramsList)
        {
            // paramsList travels with the SQL text into ExecHashParams, so values are supplied
            // separately from the statement.
            return GetProvider().ExecHashParams(sql, paramsList);
        }

        /// <summary>
        /// 把该脚本生成的sql语句，执行得到ZmHashList列表对象
        /// </summary>
        internal ZmHashList QueryHashListParams(string sql, TalreViaParamList paramsList)
        {
            // This is the list executor that the SelectHashList Params methods below end in.
            return GetProvider().ExecHashListParams(sql, paramsList);
        }

        /// <summary>
        /// 操作基本，适用于修改和删除的操作
        /// </summary>
        internal int ExecuteNonQueryParams(string sql, TalreViaParamList paramsList)
        {
            // Params counterpart of Execute, returning the provider's affected-row count.
            return GetProvider().ExecNonQueryParams(sql, paramsList);
        }

        /// <summary>
        /// 获取前N条记录的ZmHashList列表对象
        /// </summary>
        internal virtual ZmHashList SelectTopHashListParams(int top, string fields, string from, string where, TalreViaParamList paramsList, params string[] args)
        {
            // The SQL text is built from args, while paramsList is held back and bound only when
            // the text is run on the next line.
            string sql = SqlSelectTop2(top, fields, from, where, args);
            // Runs the text built above with paramsList through QueryHashListParams.
            return QueryHashListParams(sql, paramsList);
        }

        /// <summary>
        /// 获取符合条件的ZmHashList列表对象
        /// </summary>
        internal virtual ZmHashList SelectHashListParams(string fields, string from, string where, TalreViaParamList paramsList, params string[] args)
        {
            // Same where-taking SqlSelect as SelectHashList. Only execution differs, going through
            // QueryHashListParams.
            string sql = SqlSelect(fields, from, where, args);
            return QueryHashListParams(sql, paramsList);
        }

        /// <summary>
        /// 获取指定表的ZmHashList列表对象
        /// </summary>
        internal virtual ZmHashList SelectHashListWhereParams(string fields, string from, TalreViaParamList paramsList, params string[] args)
        {
            // Calls the SqlSelect overload without a where argument, which fills in
            // Core2.ResourceKeys.ahpr() instead. Only paramsList reaches execution.
            string sql = SqlSelect(fields, from, args);
            return QueryHashListParams(sql, paramsList);
        }

        /// <summary>
        /// 获取前N条记录中第一条数据的ZmHash对象
        /// </summary>
        internal virtual ZmHash SelectTopHashParams(int top, string fields, string from, string where, TalreViaParamList paramsList, params string[] args)
        {
            // Builds a top-N statement but returns only the first row through QueryHashParams.
            string sql = SqlSelectTop2(top, fields, from, where, args);
            return QueryHashParams(sql, paramsList);
        }

        /// <summary>
        /// 获取符合条件的第一行记录数据
        /// </summary>
        internal virtual ZmHash SelectHashParams(string fields, string from, string where, TalreViaParamList paramsList, params string[] args)
        {
            // Same text as SelectHash. paramsList is bound at execution by QueryHashParams.
            string sql = SqlSelect(fields, from, where, args);
            return QueryHashParams(sql, paramsList);
        }

        /// <summary>
        /// 获取指定表第一行记录数据
        /// </summary>
        internal virtual ZmHash SelectHashWhereParams(string fields, string from, TalreViaParamList paramsList, params string[] args)
        {
            // No where argument reaches the builder, so the text comes from the two-string
            // SqlSelect overload.
            string sql = SqlSelect(fields, from, args);
            return QueryHashParams(sql, paramsList);
        }

        /// <summary>
        /// 获取数据的ZmHashList列表对象
        /// </summary>
        internal virtual ZmHashList SelectPageHashListParams(int page, int size, string fields, string from, string where, TalreViaParamList paramsList, params string[] fromArgs)
        {
            // page, size, paramsList and fromArgs all go to the provider unchanged, and no SQL is
            // built here.
            return GetProvider().SelectPageNoSizeHashListParams(page, size, fields, from, where, paramsList, fromArgs);
        }

        /// <summary>
        /// 获取指定返回记录数量的开始量，获取一定数量
        /// </summary>
        internal virtual ZmHashList SelectRangeHashListParams(int start, int limit, string fields, string from, string where, TalreViaParamList paramsList, params string[] args)
        {
            // start is a zero-based offset. paramsList and args are forwarded as separate
            // arguments.
            return GetProvider().SelectStartLimitHashListParams(start, limit, fields, from, where, paramsList, args);
        }

        /// <summary>
        /// 获取条件下的数据条数
        /// </summary>
        internal virtual int SelectCountParams2(string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList)
        {
            // paramsList supplies values for the where text, and the count comes back as int.
            return GetProvider().SelectCountParams(from, where, paramsList);
        }

        /// <summary>
        /// 获取条件下的数据条数，返回long
        /// </summary>
        internal virtual long SelectCountLongParams2(string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList)
        {
            // long counterpart of SelectCountParams2.
            return GetProvider().SelectCountLongParams(from, where, paramsList);
        }

        /// <summary>
        /// 把该该脚本生成的sql语句，执行得到ZmHash对象
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHash QueryHashEntityParams(string sql, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList)
        {
            // Entity and parameter form of QueryHash, with the values passed in paramsList rather
            // than in the text.
            return GetProvider().ExecHashEntityParams(sql, paramsList);
        }

        /// <summary>
        /// 把该该脚本生成的sql语句，执行得到ZmHashList列表对象
        /// </summary>
        internal com.jalvanix.ixritec.appcom.common.framework.ZmHashList? QueryHashEntityListParams(string sql, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList)
        {
            // Nullable list result from ExecHashEntityListParams, returned unchanged.
            return GetProvider().ExecHashEntityListParams(sql, paramsList);
        }

        /// <summary>
        /// 获取数据的ZmHashList
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectTopHashEntityListParams2(int top, string fields, string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // Unlike SelectTopHashListParams, this builds no text locally, and the provider
            // receives all the pieces.
            return GetProvider().SelectTopHashEntityListParams(top, fields, from, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList，无数据返回null
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectHashEntityListParams2(string fields, string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // Forwards fields, from, where, paramsList and args in that order to
            // SelectHashEntityListParams.
            return GetProvider().SelectHashEntityListParams(fields, from, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList，无数据返回null
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectHashEntityListWhereParams2(string fields, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // No from argument, so the provider's SelectHashEntityListWhereParams chooses the
            // source.
            return GetProvider().SelectHashEntityListWhereParams(fields, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHash
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHash? SelectTopHashEntityParams2(int top, string fields, string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // Returns a nullable ZmHash from SelectTopHashEntityParams.
            return GetProvider().SelectTopHashEntityParams(top, fields, from, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHash
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHash SelectHashEntityParams2(string fields, string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // Declared non-nullable, unlike its siblings, and it returns SelectHashEntityParams's
            // value unchanged.
            return GetProvider().SelectHashEntityParams(fields, from, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHash
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHash? SelectHashEntityWhereParams2(string fields, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // No from argument. paramsList and args are forwarded as given.
            return GetProvider().SelectHashEntityWhereParams(fields, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectPageHashEntityListParams(int page, int size, string fields, string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // page and size are forwarded without offset conversion to
            // SelectPageNoSizeHashEntityListParams.
            return GetProvider().SelectPageNoSizeHashEntityListParams(page, size, fields, from, where, paramsList, args);
        }

        /// <summary>
        /// 获取数据的ZmHashList，无数据返回null
        /// </summary>
        internal virtual com.jalvanix.ixritec.appcom.common.framework.ZmHashList? SelectRangeHashEntityListParams(int start, int limit, string fields, string from, string where, com.jalvanix.ixritec.appcom.common.db.TalreViaParamList paramsList, params string[] args)
        {
            // start and limit are passed as given, along with paramsList and args, to
            // SelectStartLimitHashEntityListParams.
            return GetProvider().SelectStartLimitHashEntityListParams(start, limit, fields, from, where, paramsList, args);
        }

        #endregion
    }
}
