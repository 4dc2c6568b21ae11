/*
 * Exposes request-handling operations to scripts: each entry method resolves the calling script
 * object's RequestBridge through ResolveOwner, unpacks its positional JsInstance arguments into
 * native values, and forwards them to the bridge or its Context(). Results go back to the script
 * engine in one of three ways. Some are wrapped as script values through Global's string, number,
 * boolean or class factories. Others are wrapped as message, list, hash or request objects.
 * Methods that only write return this wrapper so script calls can be chained. Arguments are read
 * by position, and most must already be of the expected wrapper type.
 */
using System.Collections.Generic;
using App.Literals;
using App.Scripting;
using App.Wrappers;
using Bindings;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using Constructors;
using Containers;
using Core2;
using DataAccess2;
using Storage;
using DallaRen.Native;

namespace Annotations
{
    internal partial class HashScriptClass : SnippetClassConstructor, App.Localization.IClassConstructor, DataAccess2.IClassConstructor
    {
        /// <summary>
        /// Reads the posted JSON as a hash from the owner's context and wraps it. The wrapper
        /// factory is the App.Caching.HashScriptClass instance registered in Global under its
        /// TypeName, so that registration must exist before this runs. Script arguments are
        /// ignored.
        /// </summary>
        internal virtual JsInstance GetHashObject(JsDictionaryObject jo, JsInstance[] args)
        {
            ZmHash p0 = ResolveOwner(jo).Context().ReadPostJsonHash();
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass).CreateWrapper(p0);
        }

        /// <summary>
        /// Returns the posted JSON body as a plain script string rather than parsing it, unlike the
        /// hash and list readers beside it.
        /// </summary>
        internal virtual JsInstance GetStoreString(JsDictionaryObject jo, JsInstance[] args)
        {
            return Global.StringClass.CreateString(ResolveOwner(jo).Context().ReadPostJson());
        }

        /// <summary>
        /// Same source as GetStoreString, but the context parses the post as a list, which is
        /// wrapped through HashListClass.
        /// </summary>
        internal virtual JsInstance GetHashList(JsDictionaryObject jo, JsInstance[] args)
        {
            return App.Caching.HashListClass.WrapListIn(Global, ResolveOwner(jo).Context().ReadPostJsonList());
        }

        /// <summary>
        /// Expects a string in args[0] and a wrapped model in args[1]; args[2] is optional. The
        /// extra hash starts as a new empty ZmHash, so GenerateBillCode always receives a hash.
        /// That holds whether the third argument is missing or is something other than a
        /// HashObject. For example, a call with two arguments passes an empty hash. The generated
        /// code comes back as a script string.
        /// </summary>
        internal virtual JsInstance InsertModel(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p4 = ResolveOwner(jo);
            string p5 = args[0].GetString();
            ModelScriptObject p6 = ModelScriptConstructor.Unwrap(args[1]);
            ZmHash p10 = new ZmHash();
            if (args.Length > 2)
            {
                HashObject p7 = args[2] as HashObject;
                if (p7 != null)
                {
                    p10 = p7.GetHash();
                }
            }

            return Global.StringClass.CreateString(p4.Context().GenerateBillCode(p5, p6.Model(), p10));
        }

        /// <summary>
        /// Builds an OK result carrying the text in args[0] and converts it to a script message
        /// object through MessageClass.
        /// </summary>
        internal virtual JsInstance FetchReturnMsg(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            ZmReturnMsg p2 = p0.OkResultWithText(args[0].GetString());
            return MessageClass.GetMessage(Global, p2);
        }

        /// <summary>
        /// args[0] is the text and args[1] an optional key. Without a second argument the key from
        /// ResourceKeys.GetDefaultEncryptKey3Des is used. So a call with one argument and a call
        /// that passes that same key explicitly reach OkResultOther with equal inputs.
        /// </summary>
        internal virtual JsInstance QueryReturnMsg(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p2 = ResolveOwner(jo);
            string p3 = args[0].GetString();
            string p4 = ResourceKeys.GetDefaultEncryptKey3Des();
            if (args.Length > 1)
            {
                p4 = args[1].GetString();
            }

            ZmReturnMsg p5 = p2.OkResultOther(p3, p4);
            return MessageClass.GetMessage(Global, p5);
        }

        /// <summary>
        /// Takes the same arguments, with the same default key, as QueryReturnMsg, but builds the
        /// message through ErrorResult instead of OkResultOther.
        /// </summary>
        internal virtual JsInstance ExecuteReturnMsg(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p2 = ResolveOwner(jo);
            string p3 = args[0].GetString();
            string p4 = ResourceKeys.GetDefaultEncryptKey3Des();
            if (args.Length > 1)
            {
                p4 = args[1].GetString();
            }

            return MessageClass.GetMessage(Global, p2.ErrorResult(p3, p4));
        }

        /// <summary>
        /// Takes no arguments; wraps the bridge's plain OkResult as a script message.
        /// </summary>
        internal virtual JsInstance GetStatusMsg(JsDictionaryObject jo, JsInstance[] args)
        {
            return MessageClass.GetMessage(Global, ResolveOwner(jo).OkResult());
        }

        /// <summary>
        /// Wraps whatever BuildQueryContext returns as a script list through ListConstructor.
        /// </summary>
        internal virtual JsInstance GetQueryContext(JsDictionaryObject jo, JsInstance[] args)
        {
            return Constructors.ListConstructor.CreateFromGlobal(Global, ResolveOwner(jo).BuildQueryContext());
        }

        /// <summary>
        /// The returned boolean is the bridge's IsCreateMode flag, passed through unchanged.
        /// </summary>
        internal virtual JsInstance IsEnabled(JsDictionaryObject jo, JsInstance[] args)
        {
            bool p0 = ResolveOwner(jo).IsCreateMode();
            return Global.BooleanClass.CreateBoolean(p0);
        }

        /// <summary>
        /// Reads the key with GetString. The sibling GetQueryIntValue uses NativeValue().ToString()
        /// instead, which also accepts a non-string key such as the number 5, read as "5".
        /// </summary>
        internal virtual JsInstance ReadStringValue(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p2 = p0.GetQueryString(args[0].GetString());
            return Global.StringClass.CreateString(p2);
        }

        /// <summary>
        /// The result of GetQueryInt is widened to a script number; any parsing or fallback for
        /// missing values happens inside the bridge.
        /// </summary>
        internal virtual JsInstance GetQueryIntValue(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p1 = args[0].NativeValue().ToString();
            return Global.NumberClass.CreateNumber(p0.GetQueryInt(p1));
        }

        /// <summary>
        /// The owner is resolved but its result is discarded; the method hands back this wrapper
        /// unchanged.
        /// </summary>
        internal virtual JsInstance ReturnSelf(JsDictionaryObject jo, JsInstance[] args)
        {
            ResolveOwner(jo);
            return this;
        }

        /// <summary>
        /// Each call wraps a new RequestState, so holders created by separate calls share no state.
        /// </summary>
        internal virtual JsInstance CreateRequestHolder(JsDictionaryObject jo, JsInstance[] args)
        {
            ResolveOwner(jo);
            return HolderConstructor.CreateHolder(Global, new RequestState());
        }

        /// <summary>
        /// Creates an empty VariableStore per call; behaves the same as CreateDefaultDataObject.
        /// </summary>
        internal virtual JsInstance CreateDataObject(JsDictionaryObject jo, JsInstance[] args)
        {
            ResolveOwner(jo);
            VariableStore p0 = new VariableStore();
            return VariableStoreConstructor.CreateWithStore(Global, p0);
        }

        /// <summary>
        /// args[0] must be a VariableStoreObject. The value stored is the raw JsInstance in
        /// args[2], not its native value, and it is written twice: once under the key and once as
        /// the store's Value. The returned wrapper is new, but it wraps the same store as args[0],
        /// so both see the change.
        /// </summary>
        internal virtual JsInstance SetDataFields(JsDictionaryObject jo, JsInstance[] args)
        {
            ResolveOwner(jo);
            VariableStoreObject p0 = args[0] as VariableStoreObject;
            string p1 = args[1].NativeValue().ToString();
            object p2 = args[2];
            VariableStore p3 = p0.Store;
            p3.SetEntry(p1, p2);
            p3.Value = p2;
            return VariableStoreConstructor.CreateWithStore(Global, p3);
        }

        /// <summary>
        /// Same result as CreateDataObject: a fresh, empty store wrapped for the script.
        /// </summary>
        internal virtual JsInstance CreateDefaultDataObject(JsDictionaryObject jo, JsInstance[] args)
        {
            ResolveOwner(jo);
            return VariableStoreConstructor.CreateWithStore(Global, new VariableStore());
        }

        /// <summary>
        /// Expects exactly this positional order: request wrapper, name, hash list, string hash.
        /// The first, third and fourth are cast with as, so a wrong type becomes null and the
        /// dereference that follows throws.
        /// </summary>
        internal virtual JsInstance SaveModelFromArgs(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            RequestWrapper p1 = args[0] as RequestWrapper;
            string p2 = args[1].NativeValue().ToString();
            HashListObject p3 = args[2] as HashListObject;
            StringHashObject p4 = args[3] as StringHashObject;
            p0.Context().HandleRequest(p1.Request, p2, p3.HashList(), p4.GetStore());
            return this;
        }

        /// <summary>
        /// Exposes the context's current database through CacheStoreConstructor; nothing is cached
        /// or copied here.
        /// </summary>
        internal virtual JsInstance GetDbProvider(JsDictionaryObject jo, JsInstance[] args)
        {
            return CacheStoreConstructor.Create(Global, ResolveOwner(jo).Context().GetCurDb());
        }

        /// <summary>
        /// Returns the bridge's environment value as a script string; no arguments are read.
        /// </summary>
        internal virtual JsInstance GetEnvironmentValue(JsDictionaryObject jo, JsInstance[] args)
        {
            return Global.StringClass.CreateString(ResolveOwner(jo).GetEnvironmentValue());
        }

        /// <summary>
        /// Takes a hash list, two strings and an optional fourth string. The fourth defaults to the
        /// same 3DES key resource used by the message methods. The list returned by ApplyHashList
        /// is wrapped as a new script list.
        /// </summary>
        internal virtual JsInstance QueryHashList(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashListObject p1 = args[0] as HashListObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = ResourceKeys.GetDefaultEncryptKey3Des();
            if (args.Length > 3)
            {
                p4 = args[3].NativeValue().ToString();
            }

            return App.Caching.HashListClass.WrapListIn(Global, p0.ApplyHashList(p1.HashList(), p2, p3, p4));
        }

        /// <summary>
        /// Passes a hash and four strings, all read with NativeValue().ToString(), to SaveGenData
        /// in the order given.
        /// </summary>
        internal virtual JsInstance StoreFourKeyValues(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            string p5 = args[4].NativeValue().ToString();
            p0.SaveGenData(p1.GetHash(), p2, p3, p4, p5);
            return this;
        }

        /// <summary>
        /// Identical in body to WriteThreeKeyValues, PersistThreeKeyValues and InsertEntry: each
        /// forwards a hash and three strings to SetRepositoryHash. A change to one does not reach
        /// the others.
        /// </summary>
        internal virtual JsInstance StoreThreeKeyValues(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            p0.SetRepositoryHash(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// Same forwarding to SetRepositoryHash as StoreThreeKeyValues.
        /// </summary>
        internal virtual JsInstance WriteThreeKeyValues(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            p0.SetRepositoryHash(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// Same forwarding to SetRepositoryHash as StoreThreeKeyValues.
        /// </summary>
        internal virtual JsInstance PersistThreeKeyValues(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            p0.SetRepositoryHash(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// Reads the three keys with GetString. The result of SelectHash is wrapped through the
        /// class instance registered in Global, as in GetHashObject.
        /// </summary>
        internal virtual JsInstance QueryHashByThreeKeys(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].GetString();
            string p3 = args[2].GetString();
            string p4 = args[3].GetString();
            ZmHash p5 = p0.SelectHash(p1.GetHash(), p2, p3, p4);
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass).CreateWrapper(p5);
        }

        /// <summary>
        /// Differs from QueryHashByThreeKeys only in calling SelectHashItem instead of SelectHash.
        /// </summary>
        internal virtual JsInstance QueryHashByThreeKeysDefault(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].GetString();
            string p3 = args[2].GetString();
            string p4 = args[3].GetString();
            ZmHash p5 = p0.SelectHashItem(p1.GetHash(), p2, p3, p4);
            return (Global.GetInstance(App.Caching.HashScriptClass.TypeName) as App.Caching.HashScriptClass).CreateWrapper(p5);
        }

        /// <summary>
        /// Despite the name, this stores the request from args[0] as the bridge's outbound request.
        /// GetPendingRequest later reads that request back.
        /// </summary>
        internal virtual JsInstance RemoveRequestEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            p0.SetOutboundRequest((args[0] as RequestWrapper).Request);
            return this;
        }

        /// <summary>
        /// Both keys are converted with NativeValue().ToString(); the hash from LookupHash is
        /// wrapped through the static WrapHash helper.
        /// </summary>
        internal virtual JsInstance GetHashByTwoKeys(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p1 = args[0].NativeValue().ToString();
            string p2 = args[1].NativeValue().ToString();
            return App.Caching.HashScriptClass.WrapHash(Global, p0.LookupHash(p1, p2));
        }

        /// <summary>
        /// Wraps the bridge's inbound request; GetPendingRequest is the outbound counterpart.
        /// </summary>
        internal virtual JsInstance GetActiveRequest(JsDictionaryObject jo, JsInstance[] args)
        {
            return Constructors.RequestConstructor.CreateFor(Global, ResolveOwner(jo).GetInboundRequest());
        }

        /// <summary>
        /// Returns whatever was last set as outbound, for example by RemoveRequestEntry.
        /// </summary>
        internal virtual JsInstance GetPendingRequest(JsDictionaryObject jo, JsInstance[] args)
        {
            return Constructors.RequestConstructor.CreateFor(Global, ResolveOwner(jo).GetOutboundRequest());
        }

        /// <summary>
        /// Wraps the bridge's current hash; no arguments are read.
        /// </summary>
        internal virtual JsInstance GetHashResult(JsDictionaryObject jo, JsInstance[] args)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, ResolveOwner(jo).GetCurrentHash());
        }

        /// <summary>
        /// Forwards the hash and a string to SetStatusOk. DeleteEntry has the same shape and calls
        /// SetStatusError instead.
        /// </summary>
        internal virtual JsInstance RemoveHashEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            p0.SetStatusOk(p1.GetHash(), p2);
            return this;
        }

        /// <summary>
        /// Same argument layout as RemoveHashEntry, routed to SetStatusError.
        /// </summary>
        internal virtual JsInstance DeleteEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            p0.SetStatusError(p1.GetHash(), p2);
            return this;
        }

        /// <summary>
        /// Keys are read with GetString and passed with the hash to SetDetailRecord.
        /// </summary>
        internal virtual JsInstance SetEntryFields(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].GetString();
            string p3 = args[2].GetString();
            string p4 = args[3].GetString();
            p0.SetDetailRecord(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// Only args[0] is used; it must be a HashObject, which is passed to SetDefaultStatus.
        /// </summary>
        internal virtual JsInstance ClearEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            p0.SetDefaultStatus((args[0] as HashObject).GetHash());
            return this;
        }

        /// <summary>
        /// Five required arguments: a hash and four strings. A sixth is optional and defaults to a
        /// new empty ZmHash, just as in InsertModel, so SetPayloadRecord always gets a non-null
        /// options hash.
        /// </summary>
        internal virtual JsInstance StoreEntryWithOptions(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            string p5 = args[4].NativeValue().ToString();
            ZmHash p6 = new ZmHash();
            if (args.Length > 5)
            {
                HashObject p7 = args[5] as HashObject;
                if (p7 != null)
                {
                    p6 = p7.GetHash();
                }
            }

            p0.SetPayloadRecord(p1.GetHash(), p2, p3, p4, p5, p6);
            return this;
        }

        /// <summary>
        /// Sets two entries on h from ResourceKeys: the site key name mapped to the site version,
        /// and the sign key name mapped to the version sign. Existing values under those keys are
        /// replaced through Set.
        /// </summary>
        internal void AddCommonFields(ZmHash h, string u, string ui, string p, string k, ZmHash o)
        {
            h.Set(ResourceKeys.GetWebSiteKeyName(), ResourceKeys.GetWebSiteVersion());
            h.Set(ResourceKeys.GetWebSignKeyName(), ResourceKeys.GetWebSiteVersionSign());
            ZmHash m = new ZmHash();
            m.Add(ResourceKeys.GetWebSiteDateParamName(), u);
            m.Add(ResourceKeys.GetWebSiteDateParamNameUid(), ui);
            m.Add(ResourceKeys.GetWebSiteDateParamNamePassword(), p);
            m.Add(ResourceKeys.GetWebSiteDateParamNameToken(), k);
            m.Add(ResourceKeys.GetWebSiteDateParamNameData(), o);
        }

        /// <summary>
        /// The session getters below take their key from args[0] via NativeValue().ToString(), so
        /// numeric keys work too. If the native value is null, ToString throws.
        /// </summary>
        internal virtual JsInstance GetHashListByKey(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            ZmHashList p2 = p0.GetSessionHashList(args[0].NativeValue().ToString());
            return App.Caching.HashListClass.WrapListIn(Global, p2);
        }

        internal virtual JsInstance GetHashByKey(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            ZmHash p2 = p0.GetSessionHash(args[0].NativeValue().ToString());
            return App.Caching.HashScriptClass.WrapHash(Global, p2);
        }

        /// <summary>
        /// args[1] and args[2] are converted with ToInt before SetSessionValue receives the key and
        /// both integers.
        /// </summary>
        internal virtual JsInstance SetRangeValues(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p1 = args[0].NativeValue().ToString();
            int p2 = args[1].ToInt();
            int p3 = args[2].ToInt();
            p0.SetSessionValue(p1, p2, p3);
            return this;
        }

        /// <summary>
        /// Returns the session value for the key as a script string.
        /// </summary>
        internal virtual JsInstance GetStringByKey(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p2 = p0.GetSessionValue(args[0].NativeValue().ToString());
            return Global.StringClass.CreateString(p2);
        }

        /// <summary>
        /// Reads the session entry as an integer through GetSessionInt and returns it as a script
        /// number.
        /// </summary>
        internal virtual JsInstance GetIntByKey(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            int p2 = p0.GetSessionInt(args[0].NativeValue().ToString());
            return Global.NumberClass.CreateNumber(p2);
        }

        /// <summary>
        /// Removes the session value for the key and returns this for chaining.
        /// </summary>
        internal virtual JsInstance RemoveByKey(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            p0.RemoveSessionValue(args[0].NativeValue().ToString());
            return this;
        }

        /// <summary>
        /// args[1] is unboxed with a direct (bool) cast, so it must hold a native bool; a number or
        /// a string throws InvalidCastException. The remaining five arguments go to ApplyQuery in
        /// order.
        /// </summary>
        internal virtual JsInstance StoreFlaggedEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashListObject p1 = args[0] as HashListObject;
            bool p2 = (bool)args[1].NativeValue();
            string p3 = args[2].NativeValue().ToString();
            ConditionListObject p4 = args[3] as ConditionListObject;
            ParamListObject p5 = args[4] as ParamListObject;
            ParamListObject p6 = args[5] as ParamListObject;
            p0.ApplyQuery(p1.HashList(), p2, p3, p4.ConditionList, p5.GetParamList(), p6.GetParamList());
            return this;
        }

        /// <summary>
        /// args[0] chooses the path: a HashListObject passes its hash list, and a ListInstance
        /// passes its items. The cast through object to List&lt;object&gt; succeeds only when Items
        /// is that exact type at runtime. Any other value in args[0] updates nothing, and the
        /// method still returns this. The trailing flag defaults to false when args[4] is absent.
        /// </summary>
        internal virtual JsInstance StoreEntryOrList(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p1 = args[1].NativeValue().ToString();
            string p2 = args[2].NativeValue().ToString();
            string p3 = args[3].NativeValue().ToString();
            bool p4 = false;
            if (args.Length > 4)
            {
                p4 = (bool)args[4].NativeValue();
            }

            object p5 = args[0];
            if (p5 is HashListObject)
            {
                p0.UpdateRecords((p5 as HashListObject).HashList(), p1, p2, p3, p4);
            }
            else if (p5 is ListInstance)
            {
                List<object> p6 = (List<object>)(object)(p5 as ListInstance).Items;
                p0.UpdateRecords<object>(p6, p1, p2, p3, p4);
            }

            return this;
        }

        /// <summary>
        /// Same branching and default flag as StoreEntryOrList, but it calls ReplaceRecords. The
        /// type argument is given explicitly: ZmHash for hash lists and object for plain lists.
        /// </summary>
        internal virtual JsInstance ReplaceEntryOrList(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            string p1 = args[1].NativeValue().ToString();
            string p2 = args[2].NativeValue().ToString();
            string p3 = args[3].NativeValue().ToString();
            bool p4 = false;
            if (args.Length > 4)
            {
                p4 = (bool)args[4].NativeValue();
            }

            object p5 = args[0];
            if (p5 is HashListObject)
            {
                p0.ReplaceRecords<ZmHash>((p5 as HashListObject).HashList(), p1, p2, p3, p4);
            }
            else if (p5 is ListInstance)
            {
                p0.ReplaceRecords<object>((List<object>)(object)(p5 as ListInstance).Items, p1, p2, p3, p4);
            }

            return this;
        }

        /// <summary>
        /// Forwards a hash and one string to ApplyHash.
        /// </summary>
        internal virtual JsInstance AddEntryByKey(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            p0.ApplyHash(p1.GetHash(), p2);
            return this;
        }

        /// <summary>
        /// Forwards a hash and three strings to UpdateRecord.
        /// </summary>
        internal virtual JsInstance ModifyEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            p0.UpdateRecord(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// Despite the name, this calls UpdateValues with the hash and three strings.
        /// </summary>
        internal virtual JsInstance DeleteEntryWithScope(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            p0.UpdateValues(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// Same forwarding to SetRepositoryHash as StoreThreeKeyValues.
        /// </summary>
        internal virtual JsInstance InsertEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            HashObject p1 = args[0] as HashObject;
            string p2 = args[1].NativeValue().ToString();
            string p3 = args[2].NativeValue().ToString();
            string p4 = args[3].NativeValue().ToString();
            p0.SetRepositoryHash(p1.GetHash(), p2, p3, p4);
            return this;
        }

        /// <summary>
        /// args[0] must be a native bool, as in StoreFlaggedEntry. After a name come two pairs,
        /// each a string hash followed by a parameter list. RunQuery receives them in that order.
        /// </summary>
        internal virtual JsInstance StoreDualEntries(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            bool p1 = (bool)args[0].NativeValue();
            string p2 = args[1].NativeValue().ToString();
            StringHashObject p3 = args[2] as StringHashObject;
            ParamListObject p4 = args[3] as ParamListObject;
            StringHashObject p5 = args[4] as StringHashObject;
            ParamListObject p6 = args[5] as ParamListObject;
            p0.RunQuery(p1, p2, p3.GetStore(), p4.GetParamList(), p5.GetStore(), p6.GetParamList());
            return this;
        }

        /// <summary>
        /// Six positional arguments: script host, table, table list, conditions, pager and sorter
        /// list. FillResult writes into the host's Result object.
        /// </summary>
        internal virtual JsInstance FillQueryResult(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            ScriptHost p1 = args[0] as ScriptHost;
            QueryTableObject p2 = args[1] as QueryTableObject;
            QueryTableListObject p3 = args[2] as QueryTableListObject;
            ConditionListObject p4 = args[3] as ConditionListObject;
            PagerObject p5 = args[4] as PagerObject;
            p0.FillResult(p1.Result, p2.Table, p3.TableList, p4.ConditionList, p5.Pager, (args[5] as SorterListWrapper).GetSorterList());
            return this;
        }

        /// <summary>
        /// Same as FillQueryResult, with a data-access argument first; each later argument shifts
        /// one position right, and its provider is passed to FillResultFromDb.
        /// </summary>
        internal virtual JsInstance FillQueryResultFromDb(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            ScriptDataAccess p1 = args[0] as ScriptDataAccess;
            ScriptHost p2 = args[1] as ScriptHost;
            QueryTableObject p3 = args[2] as QueryTableObject;
            QueryTableListObject p4 = args[3] as QueryTableListObject;
            ConditionListObject p5 = args[4] as ConditionListObject;
            PagerObject p6 = args[5] as PagerObject;
            SorterListWrapper p7 = args[6] as SorterListWrapper;
            p0.FillResultFromDb(p1.GetProvider(), p2.Result, p3.Table, p4.TableList, p5.ConditionList, p6.Pager, p7.GetSorterList());
            return this;
        }

        /// <summary>
        /// Extends FillQueryResult's six arguments with a parameter list in args[6] and a hash in
        /// args[7]. All eight are required, and each must be of its expected wrapper type.
        /// </summary>
        internal virtual JsInstance StoreEightArgEntry(JsDictionaryObject jo, JsInstance[] args)
        {
            RequestBridge p0 = ResolveOwner(jo);
            ScriptHost p1 = args[0] as ScriptHost;
            QueryTableObject p2 = args[1] as QueryTableObject;
            QueryTableListObject p3 = args[2] as QueryTableListObject;
            ConditionListObject p4 = args[3] as ConditionListObject;
            PagerObject p5 = args[4] as PagerObject;
            SorterListWrapper p6 = args[5] as SorterListWrapper;
            ParamListObject p7 = args[6] as ParamListObject;
            HashObject p8 = args[7] as HashObject;
            p0.FillResultWithParams(p1.Result, p2.Table, p3.TableList, p4.ConditionList, p5.Pager, p6.GetSorterList(), p7.GetParamList(), p8.GetHash());
            return this;
        }
    }
} // namespace Annotations
