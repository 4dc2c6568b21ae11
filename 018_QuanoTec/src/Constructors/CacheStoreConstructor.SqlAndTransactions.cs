/*
 * Exposes database access to scripts as native methods. Each method casts the receiver b to
 * ScriptDataAccess, reads positional arguments from c, calls one member of the provider returned
 * by GetProvider, and then does one of two things. It either wraps the result as a script value
 * (Number, Long, Int, String, Boolean, a hash list or a single hash) or returns this, the
 * constructor object itself. None of the methods keeps state of its own. Connection, transaction
 * and query behaviour, and any order those calls need, are left to the provider.
 */
using Containers;
using App.Wrappers;
using App.Caching;
using Bindings;
using Core2;
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using DallaRen.Native;


namespace Constructors
{
    internal partial class CacheStoreConstructor : JsConstructor
    {
        #region 数据库操作

        /// <summary>
        /// Deletes from the table named by the first argument using the condition list in the
        /// second. Whatever the provider call yields is not passed back, and the script receives
        /// the constructor object, not the data-access receiver.
        /// </summary>
        internal virtual JsInstance DeleteEntity2(JsDictionaryObject b, JsInstance[] c)
        {
            // The receiver must be a ScriptDataAccess, or the as-cast yields null and the
            // GetProvider call throws NullReferenceException; this holds in every method below.
            ScriptDataAccess access = b as ScriptDataAccess;

            // The explicit string cast fails with InvalidCastException when the native value is
            // not a string, while a null native value passes through to the provider as null.
            string name = (String)c[0].NativeValue();
            // A second argument that is not a ConditionListObject gives null here, so reading
            // ConditionList throws.
            ConditionListObject value = c[1] as ConditionListObject;
            access.GetProvider().CurDelete(name, value.ConditionList);
            return this;
        }

        /// <summary>
        /// Takes a table name and two parameter lists, unwrapped with GetParamList. The second
        /// argument is passed as the value list and the third as the where list, so swapping them
        /// in script swaps their roles in the provider call.
        /// </summary>
        internal virtual JsInstance UpdateByParamsAndKey(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string name = (String)c[0].NativeValue();
            ParamListObject value = c[1] as ParamListObject;
            ParamListObject where = c[2] as ParamListObject;

            access.GetProvider().CurUpdateByParamsAndKey(name, value.GetParamList(), where.GetParamList());
            return this;
        }

        /// <summary>
        /// Counts rows for a table name and a where string and wraps the provider's count as a
        /// script Number.
        /// </summary>
        internal virtual JsInstance SelectCount(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string name = (String)c[0].NativeValue();
            string where = (String)c[1].NativeValue();
            return Global.NumberClass.New(access.GetProvider().CurSelectCount(name, where));
        }

        /// <summary>
        /// Same arguments as SelectCount, but the provider's long-returning count is wrapped
        /// through LongClass.CreateInstance instead of NumberClass.
        /// </summary>
        internal virtual JsInstance SelectCountLong(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string name = (String)c[0].NativeValue();
            string where = (String)c[1].NativeValue();
            return Global.LongClass.CreateInstance(access.GetProvider().CurSelectCountLong(name, where));
        }

        /// <summary>
        /// Argument layout is start, limit, table, where, orderby, then field names. For example, a
        /// script call (0, 20, "T", "", "", "a") reads start 0 and limit 20, and hands index 5
        /// onward to ReadStringArgs.
        /// </summary>
        internal virtual JsInstance SelectStartLimitHashList(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            int start = c[0].ToInt32();
            int limit = c[1].ToInt32();
            string tableName = (String)c[2].NativeValue();
            string where = (String)c[3].NativeValue();
            string orderby = (String)c[4].NativeValue();
            // ReadStringArgs is given the argument array and the first index after the fixed
            // parameters. Adding or moving a fixed parameter means changing this index too.
            string[] fields = ReadStringArgs(c, 5);

            ZmHashList hash = access.GetProvider().CurSelectStartLimitHashList(start, limit, tableName, where, orderby, fields);
            return HashListClass.WrapListIn(Global, hash);
        }

        /// <summary>
        /// Same layout as SelectStartLimitHashList, but the first two numbers are passed as page
        /// number and page size to CurSelectPageNoSizeHashList. Whether pages count from zero or
        /// one is up to the provider.
        /// </summary>
        internal virtual JsInstance SelectPageHashList(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            int pageNo = c[0].ToInt32();
            int pageSize = c[1].ToInt32();
            string tableName = (String)c[2].NativeValue();
            string where = (String)c[3].NativeValue();
            string orderby = (String)c[4].NativeValue();
            string[] fields = ReadStringArgs(c, 5);

            ZmHashList hash = access.GetProvider().CurSelectPageNoSizeHashList(pageNo, pageSize, tableName, where, orderby, fields);
            return HashListClass.WrapListIn(Global, hash);
        }

        /// <summary>
        /// Unpaged variant of the list query with table, where and orderby only, so the field names
        /// begin at index 3.
        /// </summary>
        internal virtual JsInstance SelectHashList(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string tableName = (String)c[0].NativeValue();
            string where = (String)c[1].NativeValue();
            string orderby = (String)c[2].NativeValue();
            string[] fields = ReadStringArgs(c, 3);

            return HashListClass.WrapListIn(Global, access.GetProvider().CurSelectHashList(tableName, where, orderby, fields));
        }

        /// <summary>
        /// The leading number is the row cap passed as top, which shifts the table, where, orderby
        /// and field arguments one place to the right.
        /// </summary>
        internal virtual JsInstance SelectTopHashList(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            int top = c[0].ToInt32();
            string tableName = (String)c[1].NativeValue();
            string where = (String)c[2].NativeValue();
            string orderby = (String)c[3].NativeValue();
            string[] fields = ReadStringArgs(c, 4);

            return HashListClass.WrapListIn(Global, access.GetProvider().CurSelectTopHashList(top, tableName, where, orderby, fields));
        }

        /// <summary>
        /// Has no orderby argument, so the field names start at index 2.
        /// </summary>
        internal virtual JsInstance SelectHashListWhere(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string tableName = (String)c[0].NativeValue();
            string where = (String)c[1].NativeValue();
            string[] fields = ReadStringArgs(c, 2);

            return HashListClass.WrapListIn(Global, access.GetProvider().CurSelectHashListWhere(tableName, where, fields));
        }

        /// <summary>
        /// Runs raw SQL and returns all rows as a hash list. ToString accepts any non-null native
        /// value, but a null native value throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance ExecHashList(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = c[0].NativeValue().ToString();
            return HashListClass.WrapListIn(Global, access.GetProvider().CurExecHsHashList(sql));
        }
        /// <summary>
        /// Returns one hash instead of a list. It wraps the hash through the HashScriptClass
        /// instance registered in Global under its TypeName, whereas the other single-hash methods
        /// use the static WrapHash. If that lookup returns anything other than a HashScriptClass,
        /// the as-cast gives null and WrapValue throws.
        /// </summary>
        internal virtual JsInstance ExecHash(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = c[0].NativeValue().ToString();
            ZmHash hash = access.GetProvider().CurExecHsHash(sql);
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(hash);
        }
        /// <summary>
        /// Reads four strings via ToStringValue, then a condition list, a pager and a sorter list,
        /// then extra strings from index 7. Here orderby holds the PagerObject and limit holds the
        /// SorterListWrapper, and they reach the provider as Pager and GetSorterList().
        /// </summary>
        internal virtual JsInstance SearchEntityListSql(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string tableName = c[0].ToStringValue();
            string fields = c[1].ToStringValue();
            string forJoin = c[2].ToStringValue();
            string cnd = c[3].ToStringValue();
            ConditionListObject where = c[4] as ConditionListObject;
            PagerObject orderby = c[5] as PagerObject;
            SorterListWrapper limit = c[6] as SorterListWrapper;
            string[] args = ReadStringArgs(c, 7);

            ZmHashList hashs = access.GetProvider().CurSearchEntityListSql(tableName, fields, forJoin, cnd, where.ConditionList, orderby.Pager, limit.GetSorterList(), args);
            return HashListClass.WrapListIn(Global, hashs);
        }

        /// <summary>
        /// Here the pager comes first rather than sixth, followed by four strings, so the extra
        /// strings start at index 5.
        /// </summary>
        internal virtual JsInstance SearchListCore2(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            PagerObject orderby = c[0] as PagerObject;
            string tableName = c[1].ToStringValue();
            string fields = c[2].ToStringValue();
            string forJoin = c[3].ToStringValue();
            string cnd = c[4].ToStringValue();
            string[] args = ReadStringArgs(c, 5);

            ZmHashList hashs = access.GetProvider().CurSearchListCore(orderby.Pager, tableName, fields, forJoin, cnd, args);
            return HashListClass.WrapListIn(Global, hashs);
        }

        /// <summary>
        /// Uses the same eight-position layout as SearchEntityListSql but calls CurSearchListSql.
        /// </summary>
        internal virtual JsInstance SearchListSql2(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string tableName = c[0].ToStringValue();
            string fields = c[1].ToStringValue();
            string forJoin = c[2].ToStringValue();
            string cnd = c[3].ToStringValue();
            ConditionListObject where = c[4] as ConditionListObject;
            PagerObject orderby = c[5] as PagerObject;
            SorterListWrapper limit = c[6] as SorterListWrapper;
            string[] args = ReadStringArgs(c, 7);

            ZmHashList hashs = access.GetProvider().CurSearchListSql(tableName, fields, forJoin, cnd, where.ConditionList, orderby.Pager, limit.GetSorterList(), args);
            return HashListClass.WrapListIn(Global, hashs);
        }

        /// <summary>
        /// All five arguments must be wrapper objects of the exact expected types, and there are no
        /// trailing strings. Any mismatch leaves a null whose property or GetSorterList access
        /// throws.
        /// </summary>
        internal virtual JsInstance SearchList(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            QueryTableObject returns = c[0] as QueryTableObject;
            QueryTableListObject param = c[1] as QueryTableListObject;
            ConditionListObject where = c[2] as ConditionListObject;
            PagerObject orderby = c[3] as PagerObject;
            SorterListWrapper limit = c[4] as SorterListWrapper;

            ZmHashList hash = access.GetProvider().CurSearchList(returns.Table, param.TableList, where.ConditionList, orderby.Pager, limit.GetSorterList());
            return HashListClass.WrapListIn(Global, hash);
        }

        /// <summary>
        /// Reads three strings, then extra strings from index 3, and wraps the single hash with the
        /// static HashScriptClass.WrapHash.
        /// </summary>
        internal virtual JsInstance SelectHash2(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = (String)c[0].NativeValue();
            string name = (String)c[1].NativeValue();
            string param = (String)c[2].NativeValue();
            string[] args = ReadStringArgs(c, 3);

            return App.Caching.HashScriptClass.WrapHash(Global, access.GetProvider().CurSelectHash(sql, name, param, args));
        }
        /// <summary>
        /// Same argument layout as SelectTopHashList, but the provider returns one hash, which is
        /// wrapped with WrapHash.
        /// </summary>
        internal virtual JsInstance SelectTopHash2(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            int top = c[0].ToInt32();
            string tableName = (String)c[1].NativeValue();
            string where = (String)c[2].NativeValue();
            string orderby = (String)c[3].NativeValue();
            string[] fields = ReadStringArgs(c, 4);

            ZmHash hash = access.GetProvider().CurSelectTopHash(top, tableName, where, orderby, fields);
            return App.Caching.HashScriptClass.WrapHash(Global, hash);
        }
        /// <summary>
        /// Reads a table and a where string, with extra strings from index 2, and returns one hash.
        /// </summary>
        internal virtual JsInstance SelectHashWhere(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string tableName = (String)c[0].NativeValue();
            string where = (String)c[1].NativeValue();
            string[] args = ReadStringArgs(c, 2);

            return App.Caching.HashScriptClass.WrapHash(Global, access.GetProvider().CurSelectHashWhere(tableName, where, args));
        }
        /// <summary>
        /// Runs the insert SQL and wraps the provider's identity result as a script Number.
        /// InsertLongIdentity below does the same with a Long wrapper.
        /// </summary>
        internal virtual JsInstance InsertIdentity(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = c[0].NativeValue().ToString();
            return Global.NumberClass.New(access.GetProvider().CurInsertIdentity(sql));
        }
        internal virtual JsInstance InsertLongIdentity(JsDictionaryObject b, JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = c[0].NativeValue().ToString();
            long returnLong = access.GetProvider().CurInsertLongIdentity(sql);
            return Global.LongClass.CreateInstance(returnLong);
        }
        #endregion 数据库操作

        /// <summary>
        /// Set once during type initialisation from a ResourceKeys lookup. Being internal static
        /// and not readonly, other code in the assembly can still reassign it.
        /// </summary>
        internal static string ClassName = ResourceKeys.aslr();
        #region 数据库操作

        /// <summary>
        /// Unlike DeleteEntity2, it takes the where clause as text and returns the provider's count
        /// as a script Number.
        /// </summary>
        private DallaRen.Native.JsInstance DeleteWhere3(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string name = c[0].NativeValue().ToString();
            string where = c[1].NativeValue().ToString();
            return Global.NumberClass.New(access.GetProvider().DeleteWhere(name, where));
        }
        /// <summary>
        /// Like DeleteWhere3, but also passes a parameter list for the where text and returns the
        /// provider's count.
        /// </summary>
        private DallaRen.Native.JsInstance DeleteWhereParams3(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string name = c[0].NativeValue().ToString();
            string where = c[1].NativeValue().ToString();
            ParamListObject param = c[2] as ParamListObject;
            int count = access.GetProvider().DeleteWhereParams(name, where, param.GetParamList());
            return Global.NumberClass.New(count);
        }
        /// <summary>
        /// Argument order is table, value list, where text, then where parameter list. Any provider
        /// result is discarded, and the constructor object is returned.
        /// </summary>
        private DallaRen.Native.JsInstance UpdateWhereParams3(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string name = c[0].NativeValue().ToString();
            ParamListObject value = c[1] as ParamListObject;
            string where = c[2].NativeValue().ToString();
            ParamListObject param = c[3] as ParamListObject;
            access.GetProvider().UpdateWhereParams(name, value.GetParamList(), where, param.GetParamList());
            return this;
        }

        /// <summary>
        /// This method and the Is*Provider flags below read no arguments, so any arguments the
        /// script passes are ignored. Each flag is a separate provider query wrapped as a script
        /// Boolean.
        /// </summary>
        private DallaRen.Native.JsInstance GetProviderName(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            return Global.StringClass.New((b as ScriptDataAccess).GetProvider().getProviderName());
        }
        private DallaRen.Native.JsInstance IsSupportProcedure(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            return Global.BooleanClass.New((b as ScriptDataAccess).GetProvider().isSupportProcedure());
        }
        private DallaRen.Native.JsInstance IsMySqlProvider(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            return Global.BooleanClass.New((b as ScriptDataAccess).GetProvider().isMySqlProvider());
        }
        private DallaRen.Native.JsInstance IsSqliteProvider(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            return Global.BooleanClass.New((b as ScriptDataAccess).GetProvider().isSqliteProvider());
        }
        private DallaRen.Native.JsInstance IsSqlServerProvider(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            return Global.BooleanClass.New((b as ScriptDataAccess).GetProvider().isSqlServerProvider());
        }
        /// <summary>
        /// Calls a stored procedure by name with a parameter list and returns its rows as a hash
        /// list.
        /// </summary>
        private DallaRen.Native.JsInstance ExecProcHashListParams2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string procName = c[0].NativeValue().ToString();
            ParamListObject param = c[1] as ParamListObject;
            return HashListClass.WrapListIn(Global, access.GetProvider().ExecProcHashListParams(procName, param.GetParamList()));
        }
        /// <summary>
        /// Same inputs as ExecProcHashListParams2, but the provider returns one hash.
        /// </summary>
        private DallaRen.Native.JsInstance ExecProcHashParams2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string procName = c[0].NativeValue().ToString();
            ParamListObject param = c[1] as ParamListObject;
            return App.Caching.HashScriptClass.WrapHash(Global, access.GetProvider().ExecProcHashParams(procName, param.GetParamList()));
        }
        /// <summary>
        /// Forwards to the provider member spelled ExecProcMutiRecordParams and wraps its single
        /// ZmHash like the other single-hash calls.
        /// </summary>
        private DallaRen.Native.JsInstance ExecProcMultiRecordParams(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string procName = c[0].NativeValue().ToString();
            ParamListObject param = c[1] as ParamListObject;
            ZmHash hash = access.GetProvider().ExecProcMutiRecordParams(procName, param.GetParamList());
            return App.Caching.HashScriptClass.WrapHash(Global, hash);
        }
        /// <summary>
        /// The scalar result goes through CodeValueConstructor.CreateValueHolder instead of a typed
        /// Number or String wrapper.
        /// </summary>
        private DallaRen.Native.JsInstance ExecProcScalarParams2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string procName = c[0].NativeValue().ToString();
            ParamListObject param = c[1] as ParamListObject;
            return CodeValueConstructor.CreateValueHolder(Global, access.GetProvider().ExecProcScalarParams(procName, param.GetParamList()));
        }
        /// <summary>
        /// The provider's non-query result is wrapped with IntClass, whereas ExecNonQuery below
        /// uses NumberClass.
        /// </summary>
        private DallaRen.Native.JsInstance ExecProcNonQueryParams2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string procName = c[0].NativeValue().ToString();
            ParamListObject param = c[1] as ParamListObject;
            return Global.IntClass.CreateInstance(access.GetProvider().ExecProcNonQueryParams(procName, param.GetParamList()));
        }
        /// <summary>
        /// Opening and beginning happen in one provider call. CommitTransaction, RollBack2,
        /// OpenCurrent and CloseCurrent each make one provider call and return the constructor
        /// object.
        /// </summary>
        private DallaRen.Native.JsInstance BeginTransaction(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            (b as ScriptDataAccess).GetProvider().OpenAndBeginTransaction();
            return this;
        }
        /// <summary>
        /// Closes through CurClose and returns the constructor object, so script calls can be
        /// chained.
        /// </summary>
        private DallaRen.Native.JsInstance CloseCurrent(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            (b as ScriptDataAccess).GetProvider().CurClose();
            return this;
        }
        /// <summary>
        /// Opens through CurOpen and returns the constructor object.
        /// </summary>
        private DallaRen.Native.JsInstance OpenCurrent(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            (b as ScriptDataAccess).GetProvider().CurOpen();
            return this;
        }
        /// <summary>
        /// Rolls back through the provider's RollBack and returns the constructor object.
        /// </summary>
        private DallaRen.Native.JsInstance RollBack2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            (b as ScriptDataAccess).GetProvider().RollBack();
            return this;
        }
        /// <summary>
        /// Commits through the provider's Commit and returns the constructor object.
        /// </summary>
        private DallaRen.Native.JsInstance CommitTransaction(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            (b as ScriptDataAccess).GetProvider().Commit();
            return this;
        }
        /// <summary>
        /// Reads the SQL with NativeValue().ToString(), while ExecNonQueryParams reads it with
        /// ToStringValue. A null first argument therefore throws here.
        /// </summary>
        private DallaRen.Native.JsInstance ExecNonQuery(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = c[0].NativeValue().ToString();
            return Global.NumberClass.New(access.GetProvider().CurExecNonQuery(sql));
        }
        /// <summary>
        /// Passes the SQL and the unwrapped parameter list, and returns the provider's result as a
        /// Number.
        /// </summary>
        private DallaRen.Native.JsInstance ExecNonQueryParams(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string sql = c[0].ToStringValue();
            ParamListObject param = c[1] as ParamListObject;
            return Global.NumberClass.New(access.GetProvider().CurExecNonQueryParams(sql, param.GetParamList()));
        }
        /// <summary>
        /// The Sql* helpers from here on read their arguments with ToStringValue, pass them to the
        /// matching provider member and wrap the returned string as a script String.
        /// </summary>
        private DallaRen.Native.JsInstance SqlTrim2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlTrim(value));
        }
        /// <summary>
        /// Passes the time text to SqlYear.
        /// </summary>
        private DallaRen.Native.JsInstance SqlYear2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string time = c[0].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlYear(time));
        }
        /// <summary>
        /// Passes the time text to SqlMonth.
        /// </summary>
        private DallaRen.Native.JsInstance SqlMonth2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string time = c[0].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlMonth(time));
        }
        /// <summary>
        /// Passes the time text to SqlDay.
        /// </summary>
        private DallaRen.Native.JsInstance SqlDay2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string time = c[0].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlDay(time));
        }
        /// <summary>
        /// The provider returns a string, which is wrapped as a String rather than a number.
        /// </summary>
        private DallaRen.Native.JsInstance SqlLength2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlLength(value));
        }
        /// <summary>
        /// Passes the value text to SqlCeil.
        /// </summary>
        private DallaRen.Native.JsInstance SqlCeil2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlCeil(value));
        }
        /// <summary>
        /// Takes no arguments and wraps whatever string SqlRand returns.
        /// </summary>
        private DallaRen.Native.JsInstance SqlRand2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            string returnStr = (b as ScriptDataAccess).GetProvider().SqlRand();
            return Global.StringClass.New(returnStr);
        }
        /// <summary>
        /// Chooses the SqlRound overload by argument count. With one argument it calls
        /// SqlRound(val), with two it calls SqlRound(val, digits), and with three or more it calls
        /// SqlRound(val, digits, mode); arguments beyond the third are ignored. For example, ("x",
        /// "2") has c.Length 2 and takes the two-argument branch.
        /// </summary>
        private DallaRen.Native.JsInstance SqlRound2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string val = c[0].ToStringValue();
            string returnStr = ResourceKeys.ahpr();
            // Digits are read only when a second argument exists, so a one-argument call never
            // indexes past the end of c.
            if (c.Length > 1)
            {
                string digits = c[1].ToStringValue();
                // The mode argument is used only when at least three arguments were passed.
                if (c.Length > 2)
                {
                    string mode = c[2].ToStringValue();
                    returnStr = access.GetProvider().SqlRound(val, digits, mode);
                }
                else
                {
                    returnStr = access.GetProvider().SqlRound(val, digits);
                }
            }
            else
            {
                returnStr = access.GetProvider().SqlRound(val);
            }
            return Global.StringClass.New(returnStr);
        }
        /// <summary>
        /// Indexes c[0] through c[2] directly, so fewer than three arguments throws
        /// IndexOutOfRangeException.
        /// </summary>
        private DallaRen.Native.JsInstance SqlConvertDate2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string date = c[0].ToStringValue();
            string format = c[1].ToStringValue();
            string style = c[2].ToStringValue();
            string returnStr = access.GetProvider().SqlConvertDate(date, format, style);
            return Global.StringClass.New(returnStr);
        }
        /// <summary>
        /// Passes the column and type texts, in that order, to SqlCast.
        /// </summary>
        private DallaRen.Native.JsInstance SqlCast2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string column = c[0].ToStringValue();
            string type = c[1].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlCast(column, type));
        }
        /// <summary>
        /// Takes no arguments and wraps whatever string SqlUuid returns.
        /// </summary>
        private DallaRen.Native.JsInstance SqlUuid2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            string returnStr = (b as ScriptDataAccess).GetProvider().SqlUuid();
            return Global.StringClass.New(returnStr);
        }
        /// <summary>
        /// The count is read with ToStringValue and passed to SqlLeft as text, not as a number.
        /// </summary>
        private DallaRen.Native.JsInstance SqlLeft2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            string count = c[1].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlLeft(value, count));
        }
        /// <summary>
        /// Same shape as SqlLeft2, but calls SqlRight.
        /// </summary>
        private DallaRen.Native.JsInstance SqlRight2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            string count = c[1].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlRight(value, count));
        }
        /// <summary>
        /// Takes no arguments and wraps whatever string SqlNow returns.
        /// </summary>
        private DallaRen.Native.JsInstance SqlNow2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            string returnStr = (b as ScriptDataAccess).GetProvider().SqlNow();
            return Global.StringClass.New(returnStr);
        }
        /// <summary>
        /// Passes time and type to SqlFormat. SqlDateFormat2 takes the same two arguments but calls
        /// a different provider member.
        /// </summary>
        private DallaRen.Native.JsInstance SqlFormat2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string time = c[0].ToStringValue();
            string type = c[1].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlFormat(time, type));
        }
        /// <summary>
        /// Passes time and type to SqlDateFormat.
        /// </summary>
        private DallaRen.Native.JsInstance SqlDateFormat2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string time = c[0].ToStringValue();
            string type = c[1].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlDateFormat(time, type));
        }
        /// <summary>
        /// Passes the value and style texts to SqlStrftime.
        /// </summary>
        private DallaRen.Native.JsInstance SqlStrftime2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            string style = c[1].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlStrftime(value, style));
        }
        /// <summary>
        /// Passes three texts in the order value, type, date to SqlDatediff. Fewer than three
        /// arguments throws on indexing.
        /// </summary>
        private DallaRen.Native.JsInstance SqlDatediff2(DallaRen.Native.JsDictionaryObject b, DallaRen.Native.JsInstance[] c)
        {
            ScriptDataAccess access = b as ScriptDataAccess;

            string value = c[0].ToStringValue();
            string type = c[1].ToStringValue();
            string date = c[2].ToStringValue();
            return Global.StringClass.New(access.GetProvider().SqlDatediff(value, type, date));
        }
        #endregion 数据库操作
    }

}
