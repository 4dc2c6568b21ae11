/*
 * Exposes the database operations of a ScriptDataAccess store to scripts. Each instance method
 * takes the calling script object and its argument array, reads the arguments by position into
 * native values, and forwards them either to the store itself or to the provider returned by its
 * GetProvider(). It then wraps any result back into a script value through the global: counts
 * become Number or Long instances, row lists go through HashListClass, single rows through
 * HashScriptClass, and text becomes String instances. Trailing variable arguments are gathered
 * into string arrays by ReadStringArgs from a fixed offset. Stores are built either by
 * CreateStore, with a prototype only, or by Create and CreateWrapper, which also bind a
 * BaseProvider.
 */
namespace Constructors
{
    // Generated class

    internal partial class CacheStoreConstructor : DallaRen.Native.JsConstructor
    {
        #region methods

        /// <summary>
        /// Expects the caller to be a ScriptDataAccess, a string first argument, a ParamListObject
        /// second and a ConditionListObject third. A script value of another type makes the as-cast
        /// yield null, so the later GetParamList or ConditionList access throws
        /// NullReferenceException. Fewer than three arguments throws IndexOutOfRangeException.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance UpdateByConditions2(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            Containers.ParamListObject __arg1 = __args[1] as Containers.ParamListObject;
            Containers.ConditionListObject __arg2 = __args[2] as Containers.ConditionListObject;
            #endregion

            #region invoke the method with the arguments
            // Goes through the store's provider, unlike AssignRange, which calls UpdateWithParams
            // on the store itself.
            __obj.GetProvider().UpdateByConditions(__arg0, __arg1.GetParamList(), __arg2.ConditionList);
            #endregion

            #region return if has any
            // Returns this constructor object, not the calling store, so a script that chains on
            // the result keeps working with the constructor.
            return this;
            #endregion
        }
        /// <summary>
        /// Needs exactly the first two arguments: a string and a ConditionListObject. Any arguments
        /// after those are ignored.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance DeleteEntity(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            Containers.ConditionListObject __arg1 = __args[1] as Containers.ConditionListObject;
            #endregion

            #region invoke the method with the arguments
            // The condition list is unwrapped from its script container before the provider sees
            // it. A non-ConditionListObject second argument therefore fails here with
            // NullReferenceException.
            __obj.GetProvider().Delete(__arg0, __arg1.ConditionList);
            #endregion

            #region return if has any
            return this;
            #endregion
        }
        /// <summary>
        /// Takes a string and two ParamListObject arguments, and unwraps both lists in argument
        /// order before the call.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance AssignRange(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            Containers.ParamListObject __arg1 = __args[1] as Containers.ParamListObject;
            Containers.ParamListObject __arg2 = __args[2] as Containers.ParamListObject;
            #endregion

            #region invoke the method with the arguments
            // Calls the store's own UpdateWithParams rather than a provider method, so it does not
            // depend on GetProvider().
            __obj.UpdateWithParams(__arg0, __arg1.GetParamList(), __arg2.GetParamList());
            #endregion

            #region return if has any
            return this;
            #endregion
        }
        /// <summary>
        /// Reads two string arguments through a direct cast of their native values. A non-string
        /// value, such as a number, fails the cast instead of being converted.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance CountItems(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            #endregion

            #region invoke the method with the arguments
            // The int result is returned as a script Number.
            int __ret = __obj.SelectCount2(__arg0, __arg1);
            #endregion

            #region return if has any
            return Global.NumberClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Takes the same two string arguments as CountItems but calls the long-returning
        /// SelectCountLong3.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance CountItemsLong(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            #endregion

            #region invoke the method with the arguments
            long __ret = __obj.SelectCountLong3(__arg0, __arg1);
            #endregion

            #region return if has any
            // Wraps the result as a script Long instance, so the full 64-bit value from
            // SelectCountLong3 reaches the script rather than an int.
            return Global.LongClass.CreateInstance(__ret);
            #endregion
        }
        /// <summary>
        /// Argument layout: two integers, three strings, then any number of extra strings from
        /// index 5. At least five arguments are required, or the fixed reads throw
        /// IndexOutOfRangeException.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SelectRange(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            // ToInteger converts the script value, so the first two positions accept numeric
            // script values rather than requiring a specific native type.
            int __arg0 = __args[0].ToInteger();
            int __arg1 = __args[1].ToInteger();
            string __arg2 = (string)__args[2].NativeValue();
            string __arg3 = (string)__args[3].NativeValue();
            string __arg4 = (string)__args[4].NativeValue();
            // For the call (0, 10, "a", "b", "c", "x", "y") this yields ["x", "y"]; with exactly
            // five arguments it yields an empty array.
            string[] __arg5 = ReadStringArgs(__args, 5);
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.SelectRangeHashList(__arg0, __arg1, __arg2, __arg3, __arg4, __arg5);
            #endregion

            #region return if has any
            // The native hash list is wrapped through the global so the script receives a list
            // object usable from script code.
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Uses the same argument layout as SelectRange; only the store method called differs.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SelectPage(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            int __arg0 = __args[0].ToInteger();
            int __arg1 = __args[1].ToInteger();
            string __arg2 = (string)__args[2].NativeValue();
            string __arg3 = (string)__args[3].NativeValue();
            string __arg4 = (string)__args[4].NativeValue();
            string[] __arg5 = ReadStringArgs(__args, 5);
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.SelectPageHashList(__arg0, __arg1, __arg2, __arg3, __arg4, __arg5);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        internal virtual DallaRen.Native.JsInstance FindMany(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            string __arg2 = (string)__args[2].NativeValue();
            // Everything from index 3 onward becomes the string array; three arguments give an
            // empty array.
            string[] __arg3 = ReadStringArgs(__args, 3);
            #endregion

            #region invoke the method with the arguments
            // Uses the four-parameter SelectHashList overload. FindByKeys reaches the
            // three-parameter one with one fewer fixed string.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.SelectHashList(__arg0, __arg1, __arg2, __arg3);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Argument layout: one integer, three strings, then extra strings from index 4.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance SelectTop(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            int __arg0 = __args[0].ToInteger();
            string __arg1 = (string)__args[1].NativeValue();
            string __arg2 = (string)__args[2].NativeValue();
            string __arg3 = (string)__args[3].NativeValue();
            string[] __arg4 = ReadStringArgs(__args, 4);
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.SelectTopHashList(__arg0, __arg1, __arg2, __arg3, __arg4);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Takes two fixed strings, and everything from index 2 is passed on as the string array.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance FindByKeys(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            string[] __arg2 = ReadStringArgs(__args, 2);
            #endregion

            #region invoke the method with the arguments
            // Overload resolution picks the SelectHashList taking two strings and an array,
            // because only two fixed strings precede the array here.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.SelectHashList(__arg0, __arg1, __arg2);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        internal virtual DallaRen.Native.JsInstance ListByKey(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            // Uses ToString on the native value instead of a string cast, so any non-null native
            // value is accepted and turned into text.
            string __arg0 = __args[0].NativeValue().ToString();
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.QueryHashList(__arg0);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Has a single argument, which is read inline as text through ToString on its native
        /// value.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetHash(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __ret = __obj.QueryHash(__args[0].NativeValue().ToString());
            #endregion

            #region return if has any
            // Looks up the registered HashScriptClass instance by its type name and lets it create
            // the wrapper. FetchHash and its siblings use the static WrapHash instead.
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass).CreateWrapper(__ret);
            #endregion
        }
        /// <summary>
        /// Argument layout: four strings, a ConditionListObject, a PagerObject, a
        /// SorterListWrapper, then extra strings from index 7. At least seven arguments are needed.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance QueryEntityList(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            // ToStringValue converts the script value to text rather than casting its native
            // value, so the four leading positions accept non-string script values.
            string __arg0 = __args[0].ToStringValue();
            string __arg1 = __args[1].ToStringValue();
            string __arg2 = __args[2].ToStringValue();
            string __arg3 = __args[3].ToStringValue();
            Containers.ConditionListObject __arg4 = __args[4] as Containers.ConditionListObject;
            App.Wrappers.PagerObject __arg5 = __args[5] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper __arg6 = __args[6] as Containers.SorterListWrapper;
            // For eight arguments this yields a one-element array holding the eighth.
            string[] __arg7 = ReadStringArgs(__args, 7);
            #endregion

            #region invoke the method with the arguments
            // The condition list, pager and sorter list are unwrapped from their containers in the
            // same positions the provider method expects. A wrong script type in any of them
            // throws NullReferenceException here.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.GetProvider().SearchEntityListSql(__arg0, __arg1, __arg2, __arg3, __arg4.ConditionList, __arg5.Pager, __arg6.GetSorterList(), __arg7);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Differs in layout from the other query methods: the PagerObject comes first, then four
        /// strings, then extra strings from index 5.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance QueryListCore(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            App.Wrappers.PagerObject __arg0 = __args[0] as App.Wrappers.PagerObject;
            string __arg1 = __args[1].ToStringValue();
            string __arg2 = __args[2].ToStringValue();
            string __arg3 = __args[3].ToStringValue();
            string __arg4 = __args[4].ToStringValue();
            string[] __arg5 = ReadStringArgs(__args, 5);
            #endregion

            #region invoke the method with the arguments
            // Only the pager is unwrapped; no condition or sorter list is involved in this path.
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.GetProvider().SearchListCore(__arg0.Pager, __arg1, __arg2, __arg3, __arg4, __arg5);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Uses the same argument layout as QueryEntityList but calls the provider's SearchListSql
        /// instead of SearchEntityListSql.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance QueryList(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = __args[0].ToStringValue();
            string __arg1 = __args[1].ToStringValue();
            string __arg2 = __args[2].ToStringValue();
            string __arg3 = __args[3].ToStringValue();
            Containers.ConditionListObject __arg4 = __args[4] as Containers.ConditionListObject;
            App.Wrappers.PagerObject __arg5 = __args[5] as App.Wrappers.PagerObject;
            Containers.SorterListWrapper __arg6 = __args[6] as Containers.SorterListWrapper;
            string[] __arg7 = ReadStringArgs(__args, 7);
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHashList __ret = __obj.GetProvider().SearchListSql(__arg0, __arg1, __arg2, __arg3, __arg4.ConditionList, __arg5.Pager, __arg6.GetSorterList(), __arg7);
            #endregion

            #region return if has any
            return App.Caching.HashListClass.WrapListIn(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Takes three strings, then extra strings from index 3, and returns a single row wrapped
        /// through HashScriptClass.WrapHash.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance FetchHash(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            string __arg2 = (string)__args[2].NativeValue();
            string[] __arg3 = ReadStringArgs(__args, 3);
            #endregion

            #region invoke the method with the arguments
            // Uses the four-parameter SelectHash overload; FetchHashByKeys uses the
            // three-parameter one.
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __ret = __obj.SelectHash(__arg0, __arg1, __arg2, __arg3);
            #endregion

            #region return if has any
            return App.Caching.HashScriptClass.WrapHash(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Takes one integer, three strings, then extra strings from index 4.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance FetchTopHash(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            int __arg0 = __args[0].ToInteger();
            string __arg1 = (string)__args[1].NativeValue();
            string __arg2 = (string)__args[2].NativeValue();
            string __arg3 = (string)__args[3].NativeValue();
            string[] __arg4 = ReadStringArgs(__args, 4);
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __ret = __obj.SelectTopHash(__arg0, __arg1, __arg2, __arg3, __arg4);
            #endregion

            #region return if has any
            return App.Caching.HashScriptClass.WrapHash(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Takes two strings, then extra strings from index 2. The shorter fixed part selects the
        /// other SelectHash overload.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance FetchHashByKeys(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            string[] __arg2 = ReadStringArgs(__args, 2);
            #endregion

            #region invoke the method with the arguments
            com.jalvanix.ixritec.appcom.common.framework.ZmHash __ret = __obj.SelectHash(__arg0, __arg1, __arg2);
            #endregion

            #region return if has any
            return App.Caching.HashScriptClass.WrapHash(Global, __ret);
            #endregion
        }
        /// <summary>
        /// Takes two strings, then extra strings from index 2, and returns the SqlSelect result as
        /// a script String.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetString(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            string[] __arg2 = ReadStringArgs(__args, 2);
            #endregion

            #region invoke the method with the arguments
            // Calls the three-parameter SqlSelect overload; GetStringFiltered adds a third fixed
            // string and so reaches the four-parameter one.
            string __ret = __obj.SqlSelect(__arg0, __arg1, __arg2);
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Takes three fixed strings, then extra strings from index 3.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringFiltered(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            string __arg2 = (string)__args[2].NativeValue();
            string[] __arg3 = ReadStringArgs(__args, 3);
            #endregion

            #region invoke the method with the arguments
            string __ret = __obj.SqlSelect(__arg0, __arg1, __arg2, __arg3);
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Takes one integer, three strings, then extra strings from index 4, and returns the text
        /// from SqlSelectTop2.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringRanged(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            int __arg0 = __args[0].ToInteger();
            string __arg1 = (string)__args[1].NativeValue();
            string __arg2 = (string)__args[2].NativeValue();
            string __arg3 = (string)__args[3].NativeValue();
            string[] __arg4 = ReadStringArgs(__args, 4);
            #endregion

            #region invoke the method with the arguments
            string __ret = __obj.SqlSelectTop2(__arg0, __arg1, __arg2, __arg3, __arg4);
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }

        /// <summary>
        /// Collects every argument from the given offset to the end, casting each native value to
        /// string. If the offset is at or past the end, the result is an empty array.
        /// </summary>
        internal string[] ReadStringArgs(DallaRen.Native.JsInstance[] _instances, int _offsite)
        {
            System.Collections.Generic.List<string> _ret_list = new System.Collections.Generic.List<string>();
            // For five arguments and an offset of 3, indexes 3 and 4 are read, giving a
            // two-element array.
            for (int i = _offsite; i < _instances.Length; i++)
            {
                // A direct cast, so an element whose native value is not a string throws instead
                // of being converted. The CaseWhen loop uses ToStringValue for that reason.
                _ret_list.Add((string)_instances[i].NativeValue());
            }
            return _ret_list.ToArray();
        }

        /// <summary>
        /// Takes a string and an integer, passing them to CastVarchar in that order.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetStringAt(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            int __arg1 = __args[1].ToInteger();
            #endregion

            #region invoke the method with the arguments
            string __ret = __obj.CastVarchar(__arg0, __arg1);
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Two fixed strings, then every remaining argument converted with ToStringValue rather
        /// than cast, so non-string script values are allowed in the variable part.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance CaseWhen(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = __args[0].ToStringValue();
            string __arg1 = __args[1].ToStringValue();
            System.Collections.Generic.List<string> __v2 = new System.Collections.Generic.List<string>();
            // For five arguments the loop reads indexes 2 to 4, giving a three-element array; with
            // only two arguments the array is empty.
            for (int i = 2; i < __args.Length; i++)
            {
                __v2.Add(__args[i].ToStringValue());
            }
            #endregion

            #region invoke the method with the arguments
            string __ret = __obj.SqlCaseWhen2(__arg0, __arg1, __v2.ToArray());
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Reads exactly two string arguments and returns the text from SqlIsNull2.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance ConcatPair(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            string __arg0 = (string)__args[0].NativeValue();
            string __arg1 = (string)__args[1].NativeValue();
            #endregion

            #region invoke the method with the arguments
            string __ret = __obj.SqlIsNull2(__arg0, __arg1);
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Every argument, starting at index 0, is cast to string and joined by SqlConcat2. No
        /// fixed positions exist, so any count is accepted.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance Concat(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            System.Collections.Generic.List<string> __v0 = new System.Collections.Generic.List<string>();
            // With no script arguments the loop adds nothing, and an empty array is passed on.
            foreach (DallaRen.Native.JsInstance __arg in __args)
            {
                __v0.Add((string)__arg.NativeValue());
            }
            #endregion

            #region invoke the method with the arguments
            string __ret = __obj.SqlConcat2(__v0.ToArray());
            #endregion

            #region return if has any
            return Global.StringClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Reads only the first argument, as text through ToString on its native value, and returns
        /// Execute's int result as a script Number.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetLength(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            #endregion

            #region invoke the method with the arguments
            int __ret = __obj.Execute(__args[0].NativeValue().ToString());
            #endregion

            #region return if has any
            return Global.NumberClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Reads the first argument the same way and returns the int from InsertIdentity2 as a
        /// script Number.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetSize(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            #endregion

            #region invoke the method with the arguments
            int __ret = __obj.InsertIdentity2(__args[0].NativeValue().ToString());
            #endregion

            #region return if has any
            return Global.NumberClass.New(__ret);
            #endregion
        }
        /// <summary>
        /// Uses the same single-argument pattern as GetSize, but keeps InsertLongIdentity3's 64-bit
        /// result and wraps it as a script Long.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance InsertLong(DallaRen.Native.JsDictionaryObject __caller, DallaRen.Native.JsInstance[] __args)
        {
            #region declare and initialize arguments
            Bindings.ScriptDataAccess __obj = __caller as Bindings.ScriptDataAccess;
            #endregion

            #region invoke the method with the arguments
            long __ret = __obj.InsertLongIdentity3(__args[0].NativeValue().ToString());
            #endregion

            #region return if has any
            return Global.LongClass.CreateInstance(__ret);
            #endregion
        }
        #endregion

        #region Call construct

        /// <summary>
        /// Builds a store that shares this constructor's prototype, so it exposes the methods
        /// above, but it is created without a provider.
        /// </summary>
        internal Bindings.ScriptDataAccess CreateStore()
        {
            return new Bindings.ScriptDataAccess(GetPrototype());
        }

        /// <summary>
        /// Script-side construction ignores all arguments, types and the visitor. A store made this
        /// way gets only the prototype and no BaseProvider, unlike one built through
        /// CreateWrapper.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(
            DallaRen.Native.JsInstance[] _arg_instances,
            DallaRen.Expressions.MemType[] _arg_types,
            DallaRen.Expressions.IZmScriptVisitor _visitor)
        {
            // Script-side `new` always routes here, so any change to CreateStore also changes what
            // scripts construct.
            return CreateStore();
        }

        /// <summary>
        /// Entry point for native code that already holds a BaseProvider. It finds the constructor
        /// registered under ClassName in the given global and builds the store through it.
        /// </summary>
        internal static Bindings.ScriptDataAccess Create(
            DallaRen.Native.IGlobal _g,
            com.jalvanix.ixritec.appcom.common.db.BaseProvider _a)
        {
            // If the instance registered under ClassName is not a CacheStoreConstructor, the
            // as-cast yields null and the next line throws NullReferenceException.
            CacheStoreConstructor _func = _g.GetInstance(ClassName) as CacheStoreConstructor;
            return _func.CreateWrapper(_a);
        }
        /// <summary>
        /// Binds the given provider together with this constructor's prototype. The methods above
        /// that call GetProvider() work with the provider supplied here.
        /// </summary>
        internal Bindings.ScriptDataAccess CreateWrapper(
            com.jalvanix.ixritec.appcom.common.db.BaseProvider _a)
        {
            Bindings.ScriptDataAccess _instance = new Bindings.ScriptDataAccess(_a, GetPrototype());
            return _instance;
        }
        #endregion
    }

}
