/*
 * Exposes data-access operations to scripts: each function takes a ScriptDataAccess as its target,
 * unpacks the positional script arguments into native strings, ints, booleans, parameter lists or
 * structured query objects, and makes one call on that access object. The native result then goes
 * back to the script through a wrapper bound to this constructor's Global. Single hashes become
 * hash objects, hash lists become list objects, and counts and identities become Number, Int or
 * Long values. Other results become value holders or Strings. Argument layouts are fixed per
 * function: leading integers first, then fields, table and where text, then a parameter list, then
 * trailing strings read from a start index. The functions that only convert a hash or hash list
 * return this constructor object instead of a result.
 */
using App.Caching;
using App.Literals;
using App.Wrappers;
using Bindings;
using Containers;
using DallaRen.Native;
using com.jalvanix.ixritec.appcom.common.framework;

namespace Constructors
{
    internal partial class CacheStoreConstructor : JsConstructor
    {
        /// <summary>
        /// Runs the SQL text in args[0] with the parameter list in args[1] and returns the rows as
        /// a script hash list. The SQL is converted with ToString, so any non-null script value is
        /// accepted, not just a string.
        /// </summary>
        internal virtual JsInstance FindHashListByKey(JsDictionaryObject target, JsInstance[] args)
        {
            // The target must be a ScriptDataAccess. Otherwise the as cast yields null and the
            // data call throws NullReferenceException, and every function below follows the same
            // rule.
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].NativeValue().ToString();
            // args[1] must be a ParamListObject. Any other value becomes null through as, and
            // GetParamList then throws.
            ParamListObject parameters = args[1] as ParamListObject;
            return HashListClass.WrapListIn(Global, access.QueryHashListParams(sql, parameters.GetParamList()));
        }

        /// <summary>
        /// Returns one hash, not a string, from QueryHashParams. The SQL and parameter layout is
        /// the same as in FindHashListByKey.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].NativeValue().ToString();
            ParamListObject parameters = args[1] as ParamListObject;
            ZmHash result = access.QueryHashParams(sql, parameters.GetParamList());
            // The wrapper is found by looking up HashScriptClass.TypeName on Global. If that
            // lookup returns something other than a HashScriptClass, the as cast gives null and
            // WrapValue throws.
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(result);
        }

        /// <summary>
        /// Same two-argument layout as FindHashListByKey, but the query goes through
        /// QueryHashEntityListParams.
        /// </summary>
        internal virtual JsInstance FindHashListByName(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].NativeValue().ToString();
            ParamListObject parameters = args[1] as ParamListObject;
            ZmHashList result = access.QueryHashEntityListParams(sql, parameters.GetParamList());
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Single-hash counterpart of FindHashListByName, wrapped through the same TypeName lookup
        /// as GetStringValue.
        /// </summary>
        internal virtual JsInstance FindHashByName(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].NativeValue().ToString();
            ParamListObject parameters = args[1] as ParamListObject;
            ZmHash result = access.QueryHashEntityParams(sql, parameters.GetParamList());
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(result);
        }

        /// <summary>
        /// Returns the int reported by ExecuteNonQueryParams for the SQL and parameters, converted
        /// to a script Number through NumberClass.New.
        /// </summary>
        internal virtual JsInstance CountByKey(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].NativeValue().ToString();
            ParamListObject parameters = args[1] as ParamListObject;
            int affected = access.ExecuteNonQueryParams(sql, parameters.GetParamList());
            return Global.NumberClass.New(affected);
        }

        /// <summary>
        /// Layout: fields, table and where text at 0 to 2, parameter list at 3, trailing strings
        /// from 4. The text values are cast directly with (string), so a non-string script value
        /// throws InvalidCastException here, unlike the ToString conversion used for raw SQL above.
        /// </summary>
        internal virtual JsInstance GetHashWithArgs(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string fields = (string)args[0].NativeValue();
            string table = (string)args[1].NativeValue();
            string where = (string)args[2].NativeValue();
            ParamListObject parameters = args[3] as ParamListObject;
            // Start index 4 is the slot just after the parameter list. For example, with six
            // arguments, args[4] and args[5] are the ones left for ReadStringArgs.
            string[] extra = ReadStringArgs(args, 4);
            ZmHash result = access.SelectHashParams(fields, table, where, parameters.GetParamList(), extra);
            // Hashes from the select helpers go through the static HashScriptClass.WrapHash rather
            // than the TypeName lookup used by the query functions.
            return App.Caching.HashScriptClass.WrapHash(Global, result);
        }

        /// <summary>
        /// Same as GetHashWithArgs, with a leading integer in args[0] that shifts every other slot
        /// by one. The parameter list is therefore at 4 and trailing strings start at 5.
        /// </summary>
        internal virtual JsInstance GetHashWithIntArgs(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            // ToInt32 converts the script value to a native int before it is passed as the first
            // argument of SelectTopHashParams.
            int top = args[0].ToInt32();
            string fields = (string)args[1].NativeValue();
            string table = (string)args[2].NativeValue();
            string where = (string)args[3].NativeValue();
            ParamListObject parameters = args[4] as ParamListObject;
            string[] extra = ReadStringArgs(args, 5);
            ZmHash result = access.SelectTopHashParams(top, fields, table, where, parameters.GetParamList(), extra);
            return App.Caching.HashScriptClass.WrapHash(Global, result);
        }

        /// <summary>
        /// Has no field list: table at 0, where at 1, parameter list at 2, trailing strings from 3.
        /// </summary>
        internal virtual JsInstance GetHashWithTwoKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            ParamListObject parameters = args[2] as ParamListObject;
            string[] extra = ReadStringArgs(args, 3);
            return App.Caching.HashScriptClass.WrapHash(Global, access.SelectHashWhereParams(table, where, parameters.GetParamList(), extra));
        }

        /// <summary>
        /// Same slots as GetHashWithArgs; only the data call differs, going to
        /// SelectHashEntityParams2.
        /// </summary>
        internal virtual JsInstance GetHashWithThreeKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string fields = (string)args[0].NativeValue();
            string table = (string)args[1].NativeValue();
            string where = (string)args[2].NativeValue();
            ParamListObject parameters = args[3] as ParamListObject;
            string[] extra = ReadStringArgs(args, 4);
            ZmHash result = access.SelectHashEntityParams2(fields, table, where, parameters.GetParamList(), extra);
            return App.Caching.HashScriptClass.WrapHash(Global, result);
        }

        /// <summary>
        /// Integer-first variant of GetHashWithThreeKeys: the int at 0 is followed by fields,
        /// table, where, parameters at 4 and trailing strings from 5.
        /// </summary>
        internal virtual JsInstance GetHashWithIntKeysNamed(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int top = args[0].ToInt32();
            string fields = (string)args[1].NativeValue();
            string table = (string)args[2].NativeValue();
            string where = (string)args[3].NativeValue();
            ParamListObject parameters = args[4] as ParamListObject;
            string[] extra = ReadStringArgs(args, 5);
            ZmHash result = access.SelectTopHashEntityParams2(top, fields, table, where, parameters.GetParamList(), extra);
            return App.Caching.HashScriptClass.WrapHash(Global, result);
        }

        /// <summary>
        /// Uses the table-and-where layout of GetHashWithTwoKeys (parameters at 2, trailing strings
        /// from 3), routed to SelectHashEntityWhereParams2.
        /// </summary>
        internal virtual JsInstance GetHashWithTwoKeysFlag(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            ParamListObject parameters = args[2] as ParamListObject;
            string[] extra = ReadStringArgs(args, 3);
            ZmHash result = access.SelectHashEntityWhereParams2(table, where, parameters.GetParamList(), extra);
            return App.Caching.HashScriptClass.WrapHash(Global, result);
        }

        /// <summary>
        /// List counterpart of GetHashWithArgs, with the same slots, wrapped through
        /// HashListClass.WrapListIn.
        /// </summary>
        internal virtual JsInstance GetHashListWithThreeKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string fields = (string)args[0].NativeValue();
            string table = (string)args[1].NativeValue();
            string where = (string)args[2].NativeValue();
            ParamListObject parameters = args[3] as ParamListObject;
            string[] extra = ReadStringArgs(args, 4);
            return HashListClass.WrapListIn(Global, access.SelectHashListParams(fields, table, where, parameters.GetParamList(), extra));
        }

        /// <summary>
        /// List counterpart of GetHashWithIntArgs: the int at 0, text at 1 to 3, parameters at 4,
        /// trailing strings from 5.
        /// </summary>
        internal virtual JsInstance GetHashListWithIntKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int top = args[0].ToInt32();
            string fields = (string)args[1].NativeValue();
            string table = (string)args[2].NativeValue();
            string where = (string)args[3].NativeValue();
            ParamListObject parameters = args[4] as ParamListObject;
            string[] extra = ReadStringArgs(args, 5);
            ZmHashList result = access.SelectTopHashListParams(top, fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// List counterpart of GetHashWithTwoKeys: table at 0, where at 1, parameters at 2,
        /// trailing strings from 3.
        /// </summary>
        internal virtual JsInstance GetHashListWithTwoKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            ParamListObject parameters = args[2] as ParamListObject;
            string[] extra = ReadStringArgs(args, 3);
            return HashListClass.WrapListIn(Global, access.SelectHashListWhereParams(table, where, parameters.GetParamList(), extra));
        }

        /// <summary>
        /// List counterpart of GetHashWithThreeKeys, calling SelectHashEntityListParams2 with the
        /// same slots.
        /// </summary>
        internal virtual JsInstance GetHashListWithThreeKeysNamed(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string fields = (string)args[0].NativeValue();
            string table = (string)args[1].NativeValue();
            string where = (string)args[2].NativeValue();
            ParamListObject parameters = args[3] as ParamListObject;
            string[] extra = ReadStringArgs(args, 4);
            ZmHashList result = access.SelectHashEntityListParams2(fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// List counterpart of GetHashWithIntKeysNamed: the leading int, then fields, table and
        /// where, parameters at 4, trailing strings from 5.
        /// </summary>
        internal virtual JsInstance GetHashListWithIntKeysNamed(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int top = args[0].ToInt32();
            string fields = (string)args[1].NativeValue();
            string table = (string)args[2].NativeValue();
            string where = (string)args[3].NativeValue();
            ParamListObject parameters = args[4] as ParamListObject;
            string[] extra = ReadStringArgs(args, 5);
            ZmHashList result = access.SelectTopHashEntityListParams2(top, fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// List counterpart of GetHashWithTwoKeysFlag, calling SelectHashEntityListWhereParams2.
        /// </summary>
        internal virtual JsInstance GetHashListWithTwoKeysNamed(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            ParamListObject parameters = args[2] as ParamListObject;
            string[] extra = ReadStringArgs(args, 3);
            return HashListClass.WrapListIn(Global, access.SelectHashEntityListWhereParams2(table, where, parameters.GetParamList(), extra));
        }

        /// <summary>
        /// Takes two leading integers at 0 and 1, then fields, table and where at 2 to 4,
        /// parameters at 5 and trailing strings from 6. Both ints are passed to
        /// SelectRangeHashListParams in argument order, and their meaning is set by that method.
        /// </summary>
        internal virtual JsInstance GetHashListWithTwoIntKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            // Each int goes through ToInt32, so a script number with a fraction arrives here as
            // whatever int that conversion produces.
            int first = args[0].ToInt32();
            int second = args[1].ToInt32();
            string fields = (string)args[2].NativeValue();
            string table = (string)args[3].NativeValue();
            string where = (string)args[4].NativeValue();
            ParamListObject parameters = args[5] as ParamListObject;
            // Start index 6 follows the six fixed slots. A call with exactly six arguments leaves
            // nothing after the parameter list for ReadStringArgs to read.
            string[] extra = ReadStringArgs(args, 6);
            ZmHashList result = access.SelectRangeHashListParams(first, second, fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Same slots as GetHashListWithTwoIntKeys; the two ints go to SelectPageHashListParams
        /// instead.
        /// </summary>
        internal virtual JsInstance GetHashListWithTwoIntKeysAlt(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int first = args[0].ToInt32();
            int second = args[1].ToInt32();
            string fields = (string)args[2].NativeValue();
            string table = (string)args[3].NativeValue();
            string where = (string)args[4].NativeValue();
            ParamListObject parameters = args[5] as ParamListObject;
            string[] extra = ReadStringArgs(args, 6);
            ZmHashList result = access.SelectPageHashListParams(first, second, fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Same slots as GetHashListWithTwoIntKeys, routed to SelectRangeHashEntityListParams.
        /// </summary>
        internal virtual JsInstance GetHashListWithTwoIntKeysNamed(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int first = args[0].ToInt32();
            int second = args[1].ToInt32();
            string fields = (string)args[2].NativeValue();
            string table = (string)args[3].NativeValue();
            string where = (string)args[4].NativeValue();
            ParamListObject parameters = args[5] as ParamListObject;
            string[] extra = ReadStringArgs(args, 6);
            ZmHashList result = access.SelectRangeHashEntityListParams(first, second, fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Same slots as GetHashListWithTwoIntKeys, routed to SelectPageHashEntityListParams.
        /// </summary>
        internal virtual JsInstance GetHashListWithTwoIntKeysAltNamed(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int first = args[0].ToInt32();
            int second = args[1].ToInt32();
            string fields = (string)args[2].NativeValue();
            string table = (string)args[3].NativeValue();
            string where = (string)args[4].NativeValue();
            ParamListObject parameters = args[5] as ParamListObject;
            string[] extra = ReadStringArgs(args, 6);
            ZmHashList result = access.SelectPageHashEntityListParams(first, second, fields, table, where, parameters.GetParamList(), extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Layout: table at 0, where at 1, parameters at 2. No trailing strings are read, so extra
        /// arguments are ignored. The int count becomes a script Number.
        /// </summary>
        internal virtual JsInstance CountWithKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            ParamListObject parameters = args[2] as ParamListObject;
            return Global.NumberClass.New(access.SelectCountParams2(table, where, parameters.GetParamList()));
        }

        /// <summary>
        /// Same three slots as CountWithKeys. The long result from SelectCountLongParams2 is
        /// wrapped with LongClass.CreateInstance instead of NumberClass.
        /// </summary>
        internal virtual JsInstance GetLongWithKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            ParamListObject parameters = args[2] as ParamListObject;
            long count = access.SelectCountLongParams2(table, where, parameters.GetParamList());
            return Global.LongClass.CreateInstance(count);
        }

        /// <summary>
        /// The SQL is read with ToText instead of NativeValue().ToString(). The int returned by
        /// InsertIntIdentityByParams is wrapped in a script Int through IntClass.
        /// </summary>
        internal virtual JsInstance GetIntByKey(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].ToText();
            ParamListObject parameters = args[1] as ParamListObject;
            return Global.IntClass.CreateInstance(access.InsertIntIdentityByParams(sql, parameters.GetParamList()));
        }

        /// <summary>
        /// Long counterpart of GetIntByKey: the same two slots, with InsertLongIdentityByParams
        /// wrapped by LongClass.CreateInstance.
        /// </summary>
        internal virtual JsInstance GetLongByKey(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].ToText();
            ParamListObject parameters = args[1] as ParamListObject;
            return Global.LongClass.CreateInstance(access.InsertLongIdentityByParams(sql, parameters.GetParamList()));
        }

        /// <summary>
        /// Whatever InsertByParams returns is handed to CodeValueConstructor.CreateValueHolder, so
        /// this function fixes no result type itself.
        /// </summary>
        internal virtual JsInstance GetObjectByKey(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].ToText();
            ParamListObject parameters = args[1] as ParamListObject;
            return CodeValueConstructor.CreateValueHolder(Global, access.InsertByParams(sql, parameters.GetParamList()));
        }

        /// <summary>
        /// Same layout as GetObjectByKey, with the value from InsertIdentityByParams placed in a
        /// value holder.
        /// </summary>
        internal virtual JsInstance GetIdentityByKey(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].ToText();
            ParamListObject parameters = args[1] as ParamListObject;
            return CodeValueConstructor.CreateValueHolder(Global, access.InsertIdentityByParams(sql, parameters.GetParamList()));
        }

        /// <summary>
        /// Needs three arguments. args[2] goes through ToBoolean and is passed as the third
        /// argument of InsertByParamsCore, after the SQL and parameter list.
        /// </summary>
        internal virtual JsInstance GetObjectByKeyFlag(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string sql = args[0].ToText();
            ParamListObject parameters = args[1] as ParamListObject;
            bool flag = args[2].ToBoolean();
            return CodeValueConstructor.CreateValueHolder(Global, access.InsertByParamsCore(sql, parameters.GetParamList(), flag));
        }

        /// <summary>
        /// Has no parameter list: two ints at 0 and 1, fields, table and where at 2 to 4, trailing
        /// strings from 5, passed to SelectRangeHashEntityList.
        /// </summary>
        internal virtual JsInstance GetHashListWithIntAndKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int first = args[0].ToInt32();
            int second = args[1].ToInt32();
            string fields = (string)args[2].NativeValue();
            string table = (string)args[3].NativeValue();
            string where = (string)args[4].NativeValue();
            string[] extra = ReadStringArgs(args, 5);
            ZmHashList result = access.SelectRangeHashEntityList(first, second, fields, table, where, extra);
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Same slots as GetHashListWithIntAndKeys, routed to SelectPageHashEntityList.
        /// </summary>
        internal virtual JsInstance GetHashListWithIntAndKeysB(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int first = args[0].ToInt32();
            int second = args[1].ToInt32();
            string fields = (string)args[2].NativeValue();
            string table = (string)args[3].NativeValue();
            string where = (string)args[4].NativeValue();
            string[] extra = ReadStringArgs(args, 5);
            return HashListClass.WrapListIn(Global, access.SelectPageHashEntityList(first, second, fields, table, where, extra));
        }

        /// <summary>
        /// Has no parameter list and no leading int: fields, table and where at 0 to 2, trailing
        /// strings from 3.
        /// </summary>
        internal virtual JsInstance GetHashListWithKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string fields = (string)args[0].NativeValue();
            string table = (string)args[1].NativeValue();
            string where = (string)args[2].NativeValue();
            string[] extra = ReadStringArgs(args, 3);
            return HashListClass.WrapListIn(Global, access.SelectHashEntityList2(fields, table, where, extra));
        }

        /// <summary>
        /// A leading int at 0, then fields, table and where at 1 to 3, with trailing strings from
        /// 4, passed to SelectTopHashEntityList2.
        /// </summary>
        internal virtual JsInstance GetHashListWithIntAndKeysC(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int top = args[0].ToInt32();
            string fields = (string)args[1].NativeValue();
            string table = (string)args[2].NativeValue();
            string where = (string)args[3].NativeValue();
            string[] extra = ReadStringArgs(args, 4);
            return HashListClass.WrapListIn(Global, access.SelectTopHashEntityList2(top, fields, table, where, extra));
        }

        /// <summary>
        /// Only table at 0 and where at 1, with trailing strings from index 2, because there is
        /// neither a field list nor a parameter list.
        /// </summary>
        internal virtual JsInstance GetHashListWithKeysPair(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            string[] extra = ReadStringArgs(args, 2);
            return HashListClass.WrapListIn(Global, access.SelectHashEntityListWhere2(table, where, extra));
        }

        /// <summary>
        /// Reads only args[0] as SQL via ToString and runs it through QueryHashEntityList without
        /// any parameter list.
        /// </summary>
        internal virtual JsInstance FindHashListByPath(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            ZmHashList result = access.QueryHashEntityList(args[0].NativeValue().ToString());
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Single-hash counterpart of FindHashListByPath. It is wrapped through the TypeName lookup
        /// on Global, so it shares GetStringValue's null-cast rule.
        /// </summary>
        internal virtual JsInstance FindHashByPath(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            ZmHash result = access.QueryHashEntity(args[0].NativeValue().ToString());
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(result);
        }

        /// <summary>
        /// Takes five structured script objects at fixed slots: main table, joined tables,
        /// conditions, pager and sorters. Each is cast with as, so a wrong type at any slot becomes
        /// null and throws when its property is read.
        /// </summary>
        internal virtual JsInstance GetHashListWithRecord(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            QueryTableObject table = args[0] as QueryTableObject;
            QueryTableListObject joins = args[1] as QueryTableListObject;
            ConditionListObject conditions = args[2] as ConditionListObject;
            PagerObject pager = args[3] as PagerObject;
            SorterListWrapper sorters = args[4] as SorterListWrapper;
            // Each wrapper is unwrapped to its native form before the call: Table, TableList,
            // ConditionList, Pager, and GetSorterList for the sorters.
            ZmHashList result = access.SearchEntityList2(table.Table, joins.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            return HashListClass.WrapListIn(Global, result);
        }

        /// <summary>
        /// Single-hash form of GetHashListWithKeys: fields, table and where at 0 to 2, trailing
        /// strings from 3, with no parameter list.
        /// </summary>
        internal virtual JsInstance GetHashWithRecordKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string fields = (string)args[0].NativeValue();
            string table = (string)args[1].NativeValue();
            string where = (string)args[2].NativeValue();
            string[] extra = ReadStringArgs(args, 3);
            return App.Caching.HashScriptClass.WrapHash(Global, access.SelectHashEntity2(fields, table, where, extra));
        }

        /// <summary>
        /// Leading-int single-hash form: the int at 0, then fields, table and where, with trailing
        /// strings from 4.
        /// </summary>
        internal virtual JsInstance GetHashWithIntRecordKeys(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            int top = args[0].ToInt32();
            string fields = (string)args[1].NativeValue();
            string table = (string)args[2].NativeValue();
            string where = (string)args[3].NativeValue();
            string[] extra = ReadStringArgs(args, 4);
            return App.Caching.HashScriptClass.WrapHash(Global, access.SelectTopHashEntity2(top, fields, table, where, extra));
        }

        /// <summary>
        /// Single-hash form of GetHashListWithKeysPair: table and where at 0 and 1, trailing
        /// strings from 2.
        /// </summary>
        internal virtual JsInstance FindHashByKeysPair(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            string where = (string)args[1].NativeValue();
            string[] extra = ReadStringArgs(args, 2);
            return App.Caching.HashScriptClass.WrapHash(Global, access.SelectHashEntityWhere2(table, where, extra));
        }

        /// <summary>
        /// Passes the string in args[0] through ToEntityName2 and returns the converted name as a
        /// script String.
        /// </summary>
        internal virtual JsInstance GetStringByKey(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string name = (string)args[0].NativeValue();
            return Global.StringClass.New(access.ToEntityName2(name));
        }

        /// <summary>
        /// Passes the string in args[0] through ToDbName2, the reverse direction of
        /// GetStringByKey's call, and returns it as a script String.
        /// </summary>
        internal virtual JsInstance GetStringByPath(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string converted = access.ToDbName2((string)args[0].NativeValue());
            return Global.StringClass.New(converted);
        }

        /// <summary>
        /// args[0] must be a HashObject; its native hash is handed to HashToEntityName2. Any return
        /// value is discarded, and the function returns this constructor object.
        /// </summary>
        internal virtual JsInstance SetItemFromWrapper(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            access.HashToEntityName2((args[0] as HashObject).GetHash());
            return this;
        }

        /// <summary>
        /// Hash-list form of SetItemFromWrapper: args[0] must be a HashListObject, whose list goes
        /// to HashListToEntityName2.
        /// </summary>
        internal virtual JsInstance SetItemFromHashList(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            access.HashListToEntityName2((args[0] as HashListObject).HashList());
            return this;
        }

        /// <summary>
        /// Same shape as SetItemFromWrapper, but the hash goes to HashToDbName2.
        /// </summary>
        internal virtual JsInstance SetItemFromWrapperAdd(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            access.HashToDbName2((args[0] as HashObject).GetHash());
            return this;
        }

        /// <summary>
        /// Hash-list form of SetItemFromWrapperAdd, calling HashListToDbName2 and returning this
        /// constructor object.
        /// </summary>
        internal virtual JsInstance SetItemFromHashListAdd(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            access.HashListToDbName2((args[0] as HashListObject).HashList());
            return this;
        }

        /// <summary>
        /// Passes the string in args[0] through QuoteName2 and returns the result as a script
        /// String.
        /// </summary>
        internal virtual JsInstance GetStringByName(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string quoted = access.QuoteName2((string)args[0].NativeValue());
            return Global.StringClass.New(quoted);
        }

        /// <summary>
        /// Layout: table name at 0, a StringHashObject of values at 1 unwrapped with GetStore, and
        /// a parameter list at 2. Nothing from InsertRecord is returned to the script; the function
        /// returns this constructor object.
        /// </summary>
        internal virtual JsInstance InsertRecord(JsDictionaryObject target, JsInstance[] args)
        {
            ScriptDataAccess access = target as ScriptDataAccess;
            string table = (string)args[0].NativeValue();
            StringHashObject values = args[1] as StringHashObject;
            ParamListObject parameters = args[2] as ParamListObject;
            access.InsertRecord(table, values.GetStore(), parameters.GetParamList());
            return this;
        }
    }
}
