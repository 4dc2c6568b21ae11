/*
 * Exposes database calls to scripts. Each method is a native callback that receives the script's
 * receiver as target and a positional argument array. It treats the target as a ScriptDataAccess
 * and converts the arguments into .NET strings, integers, a parameter list or query objects. It
 * then forwards them to the matching Cur method on the provider returned by GetProvider. Row lists
 * come back through HashListClass.WrapListIn, single rows through WrapHash or WrapValue, counts
 * and identities as number, int or long instances, other insert results as value holders; the
 * keyed insert and the update return this constructor, and no method reads or writes a field.
 */
using　Bindings;
using　App.Wrappers;
using　Containers;
using　App.Caching;

namespace Constructors {
	internal partial class CacheStoreConstructor : DallaRen.Native.JsConstructor {
		/// <summary>
		/// Runs caller-supplied SQL text with a parameter list and wraps the returned row list for
		/// script use. args[0] is converted with ToString rather than cast, so a non-string native
		/// value such as a number still becomes text, but a null native value throws. args[1] must
		/// be a ParamListObject, because the as cast otherwise yields null and GetParamList throws.
		/// A target that is not a ScriptDataAccess fails the same way on GetProvider.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteHashListWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        ParamListObject paramList = args[1] as ParamListObject;
        return HashListClass.WrapListIn(this.Global, access.GetProvider().CurExecHashListParams(sql, paramList.GetParamList()));
}
		/// <summary>
		/// Single-row counterpart of ExecuteHashListWithParams. It takes the same two arguments but
		/// wraps its result with WrapValue.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteHashWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        ParamListObject paramList = args[1] as ParamListObject;
        // The provider receives the same SQL text and parameter list as in the list variant; only
        // the shape of the result, one ZmHash, differs.
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurExecHashParams(sql, paramList.GetParamList());
        // A single-row result from raw SQL goes through the HashScriptClass instance registered on
        // the global under TypeName and its WrapValue. The Select methods use the
        // static WrapHash instead. If that instance is missing, the as cast yields null and this
        // line throws.
        return (this.Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(result);
}
		/// <summary>
		/// Entity counterpart of ExecuteHashListWithParams. It uses the same argument order (SQL
		/// text, then ParamListObject) and the same WrapListIn wrapping, and differs only in
		/// calling CurExecHashEntityListParams.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteHashEntityListWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        ParamListObject paramList = args[1] as ParamListObject;
        return HashListClass.WrapListIn(this.Global, access.GetProvider().CurExecHashEntityListParams(sql, paramList.GetParamList()));
}
		/// <summary>
		/// Entity single-row counterpart of ExecuteHashWithParams. Its result goes through the same
		/// HashScriptClass instance fetched from Global and its WrapValue, so it fails in the same
		/// way when that instance is absent.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteHashEntityWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        ParamListObject paramList = args[1] as ParamListObject;
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurExecHashEntityParams(sql, paramList.GetParamList());
        return (this.Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(result);
}
		/// <summary>
		/// Runs a parameterized statement that returns no rows and hands the provider's integer
		/// count back as a script number through NumberClass.New. Arguments are read as in the
		/// other Execute methods: args[0] is SQL text via ToString, args[1] is a ParamListObject.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteNonQueryWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        ParamListObject paramList = args[1] as ParamListObject;
        int count = access.GetProvider().CurExecNonQueryParams(sql, paramList.GetParamList());
        return this.Global.NumberClass.New(count);
}
		/// <summary>
		/// Single-row select built from table, column and condition strings plus a parameter list.
		/// Positions are args[0] table, args[1] columns, args[2] condition and args[3]
		/// ParamListObject, and index 4, the slot right after the param list, is handed to
		/// ReadStringArgs. The three strings are cast with (string), so a native value that is not
		/// a string raises InvalidCastException, while a null native value passes on as a null
		/// string.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHash(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string columns = (string)args[1].NativeValue();
        string condition = (string)args[2].NativeValue();
        ParamListObject paramList = args[3] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 4);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectHashParams(tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// SelectHash with a leading row limit. args[0] goes through ToInteger and is passed as
		/// top, which shifts every later argument up by one: the param list sits at index 4 and
		/// ReadStringArgs starts at 5. How top is applied is left to the provider.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectTopHash(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int top = args[0].ToInteger();
        string tableName = (string)args[1].NativeValue();
        string columns = (string)args[2].NativeValue();
        string condition = (string)args[3].NativeValue();
        ParamListObject paramList = args[4] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 5);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectTopHashParams(top, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// Condition-only variant with no columns argument. The table is at args[0], the condition
		/// at args[1] and the param list at args[2], and ReadStringArgs starts at 3.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashWhereWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        ParamListObject paramList = args[2] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 3);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectHashWhereParams(tableName, condition, paramList.GetParamList(), extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// Entity form of SelectHash with identical argument positions (table, columns, condition,
		/// ParamListObject, then ReadStringArgs from 4) and the same static WrapHash wrapping; only
		/// the provider method differs.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntity(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string columns = (string)args[1].NativeValue();
        string condition = (string)args[2].NativeValue();
        ParamListObject paramList = args[3] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 4);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectHashEntityParams(tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// Entity form of SelectTopHash. top is at index 0 via ToInteger, followed by table,
		/// columns and condition, the ParamListObject at 4 and ReadStringArgs from 5.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectTopHashEntityWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int top = args[0].ToInteger();
        string tableName = (string)args[1].NativeValue();
        string columns = (string)args[2].NativeValue();
        string condition = (string)args[3].NativeValue();
        ParamListObject paramList = args[4] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 5);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectTopHashEntityParams(top, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// Entity form of SelectHashWhereWithParams, with the same three fixed arguments and
		/// ReadStringArgs starting at index 3.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityWhere(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        ParamListObject paramList = args[2] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 3);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectHashEntityWhereParams(tableName, condition, paramList.GetParamList(), extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// List form of SelectHash with the same positions. The provider returns a ZmHashList, so
		/// the result goes through HashListClass.WrapListIn rather than WrapHash.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashListWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string columns = (string)args[1].NativeValue();
        string condition = (string)args[2].NativeValue();
        ParamListObject paramList = args[3] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 4);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectHashListParams(tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// List select with a leading top count. args[0] goes through ToInteger, then come table,
		/// columns, condition and ParamListObject at 1 to 4, ReadStringArgs from 5, and WrapListIn
		/// for the result.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectTopHashList2(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int top = args[0].ToInteger();
        string tableName = (string)args[1].NativeValue();
        string columns = (string)args[2].NativeValue();
        string condition = (string)args[3].NativeValue();
        ParamListObject paramList = args[4] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 5);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectTopHashListParams(top, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Condition-only list select, with the table at 0, the condition at 1, the ParamListObject
		/// at 2 and ReadStringArgs from 3.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashListWhereWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        ParamListObject paramList = args[2] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 3);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectHashListWhereParams(tableName, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity list select with columns. Its positions match SelectHashListWithParams and the
		/// list is wrapped the same way.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string columns = (string)args[1].NativeValue();
        string condition = (string)args[2].NativeValue();
        ParamListObject paramList = args[3] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 4);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectHashEntityListParams(tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity list select with a top limit; its positions match SelectTopHashList2.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectTopHashEntityList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int top = args[0].ToInteger();
        string tableName = (string)args[1].NativeValue();
        string columns = (string)args[2].NativeValue();
        string condition = (string)args[3].NativeValue();
        ParamListObject paramList = args[4] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 5);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectTopHashEntityListParams(top, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity list select by condition only; its positions match SelectHashListWhereWithParams.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityListWhere(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        ParamListObject paramList = args[2] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 3);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectHashEntityListWhereParams(tableName, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Paged list select addressed by start and limit. Both leading arguments go through
		/// ToInteger, so the fixed strings sit at 2 to 4, the ParamListObject at 5, and
		/// ReadStringArgs starts at 6. For example, a script call (20, 10, table, columns,
		/// condition, params) passes start 20 and limit 10 unchanged, and what those numbers select
		/// is decided by the provider.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectStartLimitHashList2(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int start = args[0].ToInteger();
        int limit = args[1].ToInteger();
        string tableName = (string)args[2].NativeValue();
        string columns = (string)args[3].NativeValue();
        string condition = (string)args[4].NativeValue();
        ParamListObject paramList = args[5] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 6);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectStartLimitHashListParams(start, limit, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Same layout as SelectStartLimitHashList2, but the two leading integers go to a different
		/// provider method as page number and page size. No conversion between the two paging
		/// styles happens here.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectPageNoSizeHashList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int pageNo = args[0].ToInteger();
        int pageSize = args[1].ToInteger();
        string tableName = (string)args[2].NativeValue();
        string columns = (string)args[3].NativeValue();
        string condition = (string)args[4].NativeValue();
        ParamListObject paramList = args[5] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 6);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectPageNoSizeHashListParams(pageNo, pageSize, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity counterpart of SelectStartLimitHashList2 with the same six fixed argument
		/// positions and ReadStringArgs from 6.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectStartLimitHashEntityList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int start = args[0].ToInteger();
        int limit = args[1].ToInteger();
        string tableName = (string)args[2].NativeValue();
        string columns = (string)args[3].NativeValue();
        string condition = (string)args[4].NativeValue();
        ParamListObject paramList = args[5] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 6);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectStartLimitHashEntityListParams(start, limit, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity counterpart of SelectPageNoSizeHashList with the same argument positions.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectPageNoSizeHashEntityList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int pageNo = args[0].ToInteger();
        int pageSize = args[1].ToInteger();
        string tableName = (string)args[2].NativeValue();
        string columns = (string)args[3].NativeValue();
        string condition = (string)args[4].NativeValue();
        ParamListObject paramList = args[5] as ParamListObject;
        string[] extraArgs = this.ReadStringArgs(args, 6);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectPageNoSizeHashEntityListParams(pageNo, pageSize, tableName, columns, condition, paramList.GetParamList(), extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Counts matching rows and returns the provider's result as a script number. Arguments are
		/// the table at 0, the condition at 1 and the ParamListObject at 2. There is no
		/// ReadStringArgs call, so any further arguments are ignored.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectCountWithParams(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        ParamListObject paramList = args[2] as ParamListObject;
        return this.Global.NumberClass.New(access.GetProvider().CurSelectCountParams(tableName, condition, paramList.GetParamList()));
}
		/// <summary>
		/// Count with the same three arguments as SelectCountWithParams. The provider returns a
		/// long, which reaches the script as a LongClass instance rather than a NumberClass value,
		/// so the two count methods hand back different script types.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectCountLong2(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        ParamListObject paramList = args[2] as ParamListObject;
        long count = access.GetProvider().CurSelectCountLongParams(tableName, condition, paramList.GetParamList());
        return this.Global.LongClass.CreateInstance(count);
}
		/// <summary>
		/// Inserts a row described by a parameter list into the table named by args[0] and returns
		/// the provider's int identity as an IntClass instance. The table name comes from
		/// ToStringValue rather than from a cast of NativeValue as in the select methods.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance InsertIntIdentity(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = args[0].ToStringValue();
        ParamListObject paramList = args[1] as ParamListObject;
        int id = access.GetProvider().CurInsertIntIdentityByParamList(tableName, paramList.GetParamList());
        return this.Global.IntClass.CreateInstance(id);
}
		/// <summary>
		/// Long identity form of InsertIntIdentity. It takes the same two arguments and returns the
		/// result as a LongClass instance.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance InsertLongIdentity2(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = args[0].ToStringValue();
        ParamListObject paramList = args[1] as ParamListObject;
        long id = access.GetProvider().CurInsertLongIdentityByParamList(tableName, paramList.GetParamList());
        return this.Global.LongClass.CreateInstance(id);
}
		/// <summary>
		/// Insert whose provider result is an untyped object.
		/// CodeValueConstructor.CreateValueHolder turns it into a script value, so no fixed number
		/// type is chosen here.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance InsertByParamList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = args[0].ToStringValue();
        ParamListObject paramList = args[1] as ParamListObject;
        object result = access.GetProvider().CurInsertByParamList(tableName, paramList.GetParamList());
        return CodeValueConstructor.CreateValueHolder(this.Global, result);
}
		/// <summary>
		/// Identity insert with an untyped result, wrapped like InsertByParamList through
		/// CreateValueHolder.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance InsertIdentityByParamList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = args[0].ToStringValue();
        ParamListObject paramList = args[1] as ParamListObject;
        object result = access.GetProvider().CurInsertIdentityByParamList(tableName, paramList.GetParamList());
        return CodeValueConstructor.CreateValueHolder(this.Global, result);
}
		/// <summary>
		/// InsertByParamList with a third argument. args[2] is converted with ToBoolean and passed
		/// on as a flag whose effect the provider decides. A call that omits it raises
		/// IndexOutOfRangeException before any insert is attempted.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance InsertByParamListCore(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = args[0].ToStringValue();
        ParamListObject paramList = args[1] as ParamListObject;
        bool flag = args[2].ToBoolean();
        object result = access.GetProvider().CurInsertByParamListCore(tableName, paramList.GetParamList(), flag);
        return CodeValueConstructor.CreateValueHolder(this.Global, result);
}
		/// <summary>
		/// Paged entity list without a parameter list. Start and limit are at 0 and 1, table,
		/// columns and condition at 2 to 4, and ReadStringArgs starts at index 5, one lower than in
		/// SelectStartLimitHashEntityList, where the ParamListObject fills that slot.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectStartLimitHashEntityListByArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int start = args[0].ToInteger();
        int limit = args[1].ToInteger();
        string tableName = (string)args[2].NativeValue();
        string columns = (string)args[3].NativeValue();
        string condition = (string)args[4].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 5);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectStartLimitHashEntityList(start, limit, tableName, columns, condition, extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Page number and page size counterpart of SelectStartLimitHashEntityListByArray, also
		/// starting ReadStringArgs at index 5.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectPageNoSizeHashEntityListByArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int pageNo = args[0].ToInteger();
        int pageSize = args[1].ToInteger();
        string tableName = (string)args[2].NativeValue();
        string columns = (string)args[3].NativeValue();
        string condition = (string)args[4].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 5);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectPageNoSizeHashEntityList(pageNo, pageSize, tableName, columns, condition, extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity list select without a parameter list. ReadStringArgs starts at 3 because no
		/// ParamListObject occupies that slot, unlike SelectHashEntityList, where it starts at 4.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityListArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string columns = (string)args[1].NativeValue();
        string condition = (string)args[2].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 3);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectHashEntityList(tableName, columns, condition, extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Entity list select with top and no parameter list: top at 0, three fixed strings at 1 to
		/// 3, and ReadStringArgs from 4.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectTopHashEntityListArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int top = args[0].ToInteger();
        string tableName = (string)args[1].NativeValue();
        string columns = (string)args[2].NativeValue();
        string condition = (string)args[3].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 4);
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSelectTopHashEntityList(top, tableName, columns, condition, extraArgs);
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Condition-only entity list without a parameter list: table at 0, condition at 1, and
		/// ReadStringArgs from 2.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityListWhereArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 2);
        return HashListClass.WrapListIn(this.Global, access.GetProvider().CurSelectHashEntityListWhere(tableName, condition, extraArgs));
}
		/// <summary>
		/// Runs raw SQL with no parameter list and wraps the rows with WrapListIn. args[0] is
		/// converted with ToString, so a null native value there throws before the provider is
		/// reached.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteHashEntityList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        return HashListClass.WrapListIn(this.Global, access.GetProvider().CurExecHashEntityList(sql));
}
		/// <summary>
		/// Shares the WrapValue wrapping with the other raw SQL single-row methods, so
		/// it needs the same registered HashScriptClass instance.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance ExecuteHashEntity(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string sql = args[0].NativeValue().ToString();
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurExecHashEntity(sql);
        return (this.Global.GetInstance(App.Caching.HashScriptClass.TypeName) as HashScriptClass).WrapValue(result);
}
		/// <summary>
		/// Structured search whose five positional arguments must be a QueryTableObject, a
		/// QueryTableListObject, a ConditionListObject, a PagerObject and a SorterListWrapper, in
		/// that order. Each is cast with as and dereferenced while the provider call is built, so a
		/// missing, null or wrongly typed argument ends the call with an exception before the
		/// provider runs. The unwrapped Table, TableList, ConditionList, Pager and sorter list go
		/// to CurSearchEntityList, and the rows come back through WrapListIn.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SearchEntityList(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        QueryTableObject table = args[0] as QueryTableObject;
        QueryTableListObject tables = args[1] as QueryTableListObject;
        ConditionListObject conditions = args[2] as ConditionListObject;
        PagerObject pager = args[3] as PagerObject;
        SorterListWrapper sorters = args[4] as SorterListWrapper;
        com.jalvanix.ixritec.appcom.common.framework.ZmHashList result = access.GetProvider().CurSearchEntityList(table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
        return HashListClass.WrapListIn(this.Global, result);
}
		/// <summary>
		/// Single-row select without a param list. The result is wrapped with WrapHash like the
		/// other Select methods, not with WrapValue.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string columns = (string)args[1].NativeValue();
        string condition = (string)args[2].NativeValue();
        // No ParamListObject precedes the trailing strings, so ReadStringArgs starts at index 3
        // here, where SelectHashEntity starts it at 4.
        string[] extraArgs = this.ReadStringArgs(args, 3);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectHashEntity(tableName, columns, condition, extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// Single-row entity select with top and no parameter list. top is at 0 via ToInteger, the
		/// strings at 1 to 3 and ReadStringArgs from 4, and the row is wrapped with WrapHash.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectTopHashEntityArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        int top = args[0].ToInteger();
        string tableName = (string)args[1].NativeValue();
        string columns = (string)args[2].NativeValue();
        string condition = (string)args[3].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 4);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectTopHashEntity(top, tableName, columns, condition, extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
}
		/// <summary>
		/// Condition-only single-row entity select without a parameter list. ReadStringArgs starts
		/// at index 2 and the row is wrapped with WrapHash.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance SelectHashEntityWhereArray(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        string condition = (string)args[1].NativeValue();
        string[] extraArgs = this.ReadStringArgs(args, 2);
        com.jalvanix.ixritec.appcom.common.framework.ZmHash result = access.GetProvider().CurSelectHashEntityWhere(tableName, condition, extraArgs);
        return App.Caching.HashScriptClass.WrapHash(this.Global, result);
 }
		/// <summary>
		/// Inserts into the table at args[0] using the store of the StringHashObject at args[1]
		/// together with the ParamListObject at args[2]. Nothing from the provider call is
		/// returned: the method returns this constructor, not the target or a result, so a script
		/// cannot read a count or an identity from this call.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance InsertByParamToKeyValues(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        StringHashObject keyValues = args[1] as StringHashObject;
        ParamListObject paramList = args[2] as ParamListObject;
        access.GetProvider().CurInsertByParamToKeyValues(tableName, keyValues.GetStore(), paramList.GetParamList());
        return this;
}
		/// <summary>
		/// Updates the table at args[0] with values from the ParamListObject at args[1], limited by
		/// the ConditionList of the ConditionListObject at args[2]. Like InsertByParamToKeyValues,
		/// it returns this constructor rather than any count of affected rows, and a wrongly typed
		/// argument at 1 or 2 throws before the provider is called.
		/// </summary>
		internal virtual DallaRen.Native.JsInstance UpdateByConditions(DallaRen.Native.JsDictionaryObject target, DallaRen.Native.JsInstance[] args) {
        ScriptDataAccess access = target as ScriptDataAccess;
        string tableName = (string)args[0].NativeValue();
        ParamListObject paramList = args[1] as ParamListObject;
        ConditionListObject conditions = args[2] as ConditionListObject;
        access.GetProvider().CurUpdateByConditions(tableName, paramList.GetParamList(), conditions.ConditionList);
        return this;
}
	}
}
