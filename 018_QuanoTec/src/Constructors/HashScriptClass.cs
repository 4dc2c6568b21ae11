/*
 * Exposes a DataService to scripts as a constructor whose prototype carries three string accessors
 * and six native methods that query, fill, load or save hashes. Each handler first resolves the
 * script receiver to a ScriptObjectWrapper2 through GetScriptObject. It then reads positional
 * arguments by casting them to wrapper types and forwards the unwrapped values to that wrapper's
 * DataService. Objects made by Construct are built without a service argument, while
 * CreateHashObjectFor and CreateFromContext pass one in. Of the six methods, only FindHash returns
 * a new value; the other five return the constructor itself.
 */
using System;
using System.Collections.Generic;
using DallaRen.Native;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util.Com;
using Core2;
using App.Wrappers;
using App.Scripting;
using App.Literals;
using App.Localization;
using Bindings;
using Containers;
using DataAccess;
using DataAccess2;
using IClassConstructor = DataAccess2.IClassConstructor;

namespace Constructors {
	class HashScriptClass:DallaRen.Native.JsConstructor, IClassConstructor
    {
        internal static DelLogWriter LogWriter { get; set; }

        /// <summary>
        /// Both Name and Type are the className string, the type package is marked as framework,
        /// and the note text comes from a resource key.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote classNote = new ClassNote
            {
                Name = className,
                Type = className
            };
            classNote.SetTypePackageFramework();
            classNote.Note = ResourceKeys.byof();

            return classNote;
        }

        internal ConnectorRegistrar ClassContext { get; set; }

        /// <summary>
        /// The function name uses the same resource key that initializes className. The prototype
        /// is a new object created against this constructor and is read-only, hidden from
        /// enumeration and undeletable, so scripts cannot replace it.
        /// </summary>
        internal HashScriptClass(DallaRen.Native.IGlobal global):base(global)
        {
            SetFunctionName(ResourceKeys.bkuu());
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // The registrar is only created here; it registers against the prototype later, in
            // Initialize.
            this.ClassContext = new ConnectorRegistrar(this);
        }

        /// <summary>
        /// Reads the prototype through GetPrototype and attaches everything scripts call on
        /// instances; the accessors and methods do not exist on the prototype until this runs.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            JsObject prototype = GetPrototype();
            ClassContext.Register(global, prototype);

            JsObject prototype1 = prototype;
            // Each accessor forwards to the receiver's DataService: the getter wraps the returned
            // string as a script string, and the setter passes args[0] converted to a string.
            // Marking it non-enumerable keeps it out of property enumeration on instances.
            TypedAccessorDescriptor<JsDictionaryObject> dic = new TypedAccessorDescriptor<JsDictionaryObject>(global, prototype, ResourceKeys.bxpt(), new Func<JsDictionaryObject, JsInstance>(GetTableSuffixValue), new Func<JsDictionaryObject, JsInstance[], JsInstance>(SetTableSuffixValue));
            dic.SetEnumerable(false);
            prototype1.DefineOwnProperty(dic);

            JsObject prototype2 = prototype;
            TypedAccessorDescriptor<JsDictionaryObject> dic2 = new TypedAccessorDescriptor<JsDictionaryObject>(global, prototype, ResourceKeys.byog(), new Func<JsDictionaryObject, JsInstance>(GetTableNameValue), new Func<JsDictionaryObject, JsInstance[], JsInstance>(SetTableNameValue));
            dic2.SetEnumerable(false);
            prototype2.DefineOwnProperty(dic2);

            JsObject prototype3 = prototype;
            TypedAccessorDescriptor<JsDictionaryObject> dic3 = new TypedAccessorDescriptor<JsDictionaryObject>(global, prototype, ResourceKeys.bahd(), new Func<JsDictionaryObject, JsInstance>(GetKeyPrefixValue), new Func<JsDictionaryObject, JsInstance[], JsInstance>(SetKeyPrefixValue));
            dic3.SetEnumerable(false);
            prototype3.DefineOwnProperty(dic3);

            // The MemberNote parameter lists are script-facing metadata that mirror the argument
            // positions each handler reads. Changing one order without the other makes the
            // documented signature disagree with what the handler casts. DontEnum hides the method
            // from enumeration, like the accessors.
            prototype.DefineNamedProperty(ResourceKeys.bxpv(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(FindHash)), new MemberNote
            {
                Type = ResourceKeys.ajbc(),
                Note = ResourceKeys.bxpw(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() }
                },
                ReturnNote = ResourceKeys.bxpy()
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.bxpz(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(SetFieldValue)), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.bxqa(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bxpx() },
                    new ParameterNote { Name = ResourceKeys.akni(), Type = ResourceKeys.ajbc(), Note = ResourceKeys.bxqb() },
                    new ParameterNote { Name = ResourceKeys.bebs(), Type = ResourceKeys.ajad(), Note = ResourceKeys.bxqc() }
                }
            }, PropertyAttributes.DontEnum);

            // AddEntry and GetStringValue share the same six trailing parameters. GetStringValue
            // takes an extra data-access argument first, so each of its indexes is shifted by one.
            prototype.DefineNamedProperty(ResourceKeys.byoh(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddEntry)), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.byoi(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.bbnl(), Type = ResourceKeys.bqdx(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byoj() },
                    new ParameterNote { Name = ResourceKeys.bkpr(), Type = ResourceKeys.bano(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxsa() },
                    new ParameterNote { Name = ResourceKeys.bkps(), Type = ResourceKeys.banp(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxsb() },
                    new ParameterNote { Name = ResourceKeys.blpr(), Type = ResourceKeys.bank(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.amnd() },
                    new ParameterNote { Name = ResourceKeys.blps(), Type = ResourceKeys.bann(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkza() },
                    new ParameterNote { Name = ResourceKeys.blpt(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkzb() }
                }
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.byok(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(GetStringValue)), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.byol(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.bndv(), Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.byom() },
                    new ParameterNote { Name = ResourceKeys.bbnl(), Type = ResourceKeys.bqdx(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byoj() },
                    new ParameterNote { Name = ResourceKeys.bkpr(), Type = ResourceKeys.bano(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxsa() },
                    new ParameterNote { Name = ResourceKeys.bkps(), Type = ResourceKeys.banp(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bxsb() },
                    new ParameterNote { Name = ResourceKeys.blpr(), Type = ResourceKeys.bank(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.amnd() },
                    new ParameterNote { Name = ResourceKeys.blps(), Type = ResourceKeys.bann(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkza() },
                    new ParameterNote { Name = ResourceKeys.blpt(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkzb() }
                }
            }, PropertyAttributes.DontEnum);

            // AddPair and AddKey both start with a host and a hash list; only AddPair also takes a
            // pager and sorters.
            prototype.DefineNamedProperty(ResourceKeys.bpxa(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddPair)), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.byon(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.bbnl(), Type = ResourceKeys.bqdx(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byoj() },
                    new ParameterNote { Name = ResourceKeys.bkpr(), Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.aqds() },
                    new ParameterNote { Name = ResourceKeys.blps(), Type = ResourceKeys.bann(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkza() },
                    new ParameterNote { Name = ResourceKeys.blpt(), Type = ResourceKeys.banq(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkzb() }
                }
            }, PropertyAttributes.DontEnum);

            prototype.DefineNamedProperty(ResourceKeys.bqbs(), global.FunctionClass.CreateNativeFunction<JsDictionaryObject>(new Func<JsDictionaryObject, JsInstance[], JsInstance>(AddKey)), new MemberNote
            {
                Type = ResourceKeys.ahxr(),
                Note = ResourceKeys.byoo(),
                Parameters = new List<ParameterNote>
                {
                    new ParameterNote { Name = ResourceKeys.bbnl(), Type = ResourceKeys.bqdx(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.byoj() },
                    new ParameterNote { Name = ResourceKeys.bkpr(), Type = ResourceKeys.ajaw(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.aqds() }
                }
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Reads args[0..5] as host, table, table list, conditions, pager and sorters, and runs
        /// QueryEntities, which writes into host.Result. An argument of another type yields null
        /// from the as-cast, and the member access that follows throws NullReferenceException.
        /// </summary>
        internal virtual JsInstance AddEntry(JsDictionaryObject instance, JsInstance[] args)
        {
            var _this = GetScriptObject(instance);
            ScriptHost host = args[0] as ScriptHost;
            QueryTableObject table = args[1] as QueryTableObject;
            QueryTableListObject tables = args[2] as QueryTableListObject;
            ConditionListObject conditions = args[3] as ConditionListObject;
            PagerObject pager = args[4] as PagerObject;
            SorterListWrapper sorters = args[5] as SorterListWrapper;
            _this.GetDataService().QueryEntities(host.Result, table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            // Returns this constructor object, not instance.
            return this;
        }

        /// <summary>
        /// Runs the same query as AddEntry, but through the provider of the ScriptDataAccess in
        /// args[0]. For example, the sorter list that AddEntry reads at args[5] is read here at
        /// args[6].
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject instance, JsInstance[] args)
        {
            var _this = GetScriptObject(instance);
            ScriptDataAccess access = args[0] as ScriptDataAccess;
            ScriptHost host = args[1] as ScriptHost;
            QueryTableObject table = args[2] as QueryTableObject;
            QueryTableListObject tables = args[3] as QueryTableListObject;
            ConditionListObject conditions = args[4] as ConditionListObject;
            PagerObject pager = args[5] as PagerObject;
            SorterListWrapper sorters = args[6] as SorterListWrapper;
            _this.GetDataService().QueryEntitiesWith(access.GetProvider(), host.Result, table.Table, tables.TableList, conditions.ConditionList, pager.Pager, sorters.GetSorterList());
            return this;
        }

        /// <summary>
        /// Pages and sorts an existing hash list into host.Result via FillResultPaged. The
        /// arguments are host, list, pager and sorters, in that order.
        /// </summary>
        internal virtual JsInstance AddPair(JsDictionaryObject instance, JsInstance[] args)
        {
            var _this = GetScriptObject(instance);
            ScriptHost host = args[0] as ScriptHost;
            HashListObject list = args[1] as HashListObject;
            PagerObject pager = args[2] as PagerObject;
            SorterListWrapper sorters = args[3] as SorterListWrapper;
            _this.GetDataService().FillResultPaged(host.Result, list.HashList(), pager.Pager, sorters.GetSorterList());
            return this;
        }

        /// <summary>
        /// Counterpart of AddPair without paging: passes the hash list to FillResult for
        /// host.Result without a pager or sorters.
        /// </summary>
        internal virtual JsInstance AddKey(JsDictionaryObject instance, JsInstance[] args)
        {
            var _this = GetScriptObject(instance);
            ScriptHost host = args[0] as ScriptHost;
            HashListObject list = args[1] as HashListObject;
            _this.GetDataService().FillResult(host.Result, list.HashList());
            return this;
        }

        /// <summary>
        /// args[0] is converted to a string key and the DataService loads the hash for it.
        /// App.Caching.HashScriptClass, a separate type that shares this class's name, then wraps
        /// that hash as a script object for the caller.
        /// </summary>
        internal virtual JsInstance FindHash(JsDictionaryObject instance, JsInstance[] args)
        {
            var _this = GetScriptObject(instance);
            string key = args[0].ToStringValue();
            return App.Caching.HashScriptClass.WrapHash(Global, _this.GetDataService().LoadHashForKey(key));
        }

        /// <summary>
        /// Saves the HashObject in args[1] under the name in args[0], at the index args[2]
        /// converted with ToInt32, via SaveHash. A second argument that is not a HashObject becomes
        /// null and throws on GetHash.
        /// </summary>
        internal JsInstance SetFieldValue(JsDictionaryObject instance, JsInstance[] args)
        {
            var _this = GetScriptObject(instance);
            string name = args[0].ToStringValue();
            HashObject hashObj = args[1] as HashObject;
            int index = args[2].ToInt32();
            _this.GetDataService().SaveHash(name, hashObj.GetHash(), index);
            return this;
        }

        /// <summary>
        /// Resolves the script receiver to its wrapper. If instance is a ClassObject rather than the
        /// wrapper itself, its fallback object is used. A receiver that is neither gives a null
        /// ClassObject and throws.
        /// </summary>
        private ScriptObjectWrapper2 GetScriptObject(JsDictionaryObject instance)
        {
            var dataObj = instance as ScriptObjectWrapper2;
            if (dataObj == null)
            {
                dataObj = (instance as ClassObject).GetFallbackObject() as ScriptObjectWrapper2;
            }
            return dataObj;
        }

        /// <summary>
        /// Used by Construct; unlike CreateHashObjectFor, it passes no DataService to the wrapper.
        /// </summary>
        internal ScriptObjectWrapper2 CreateHashObject()
        {
            return new ScriptObjectWrapper2(GetPrototype());
        }

        internal ScriptObjectWrapper2 CreateHashObjectFor(DataService service)
        {
            return new ScriptObjectWrapper2(service, GetPrototype());
        }

        /// <summary>
        /// Handles script-side construction: builds a wrapper on this prototype and stores the
        /// visitor and member types on it. The script arguments in args are not read.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] memTypes, IZmScriptVisitor visitor)
        {
            ScriptObjectWrapper2 obj = CreateHashObject();
            obj.SetVisitor(visitor);
            obj.SetMemTypes(memTypes);
            return obj;
        }

        /// <summary>
        /// Looks up the constructor registered under className in the global and builds a wrapper
        /// bound to service. If that lookup is not a HashScriptClass, the as-cast gives null and
        /// the call throws.
        /// </summary>
        internal static ScriptObjectWrapper2 CreateFromContext(IGlobal global, DataService service)
        {
            return (global.GetInstance(className) as HashScriptClass).CreateHashObjectFor(service);
        }

        /// <summary>
        /// The wrapper itself is returned as the holder, which compiles only because
        /// ScriptObjectWrapper2 converts to IDbProviderHolder.
        /// </summary>
        public IDbProviderHolder GetHolder(JsDictionaryObject instance)
        {
            return GetScriptObject(instance);
        }

        /// <summary>
        /// Being static, it is set before any instance exists and is shared by the constructor
        /// lookup in CreateFromContext and by GetClassNote.
        /// </summary>
        internal static string className = ResourceKeys.bkuu();

        /// <summary>
        /// Getter for the table-suffix accessor; the string from the DataService is wrapped with
        /// the global StringClass.
        /// </summary>
        private JsInstance GetTableSuffixValue(JsDictionaryObject instance)
        {
            return Global.StringClass.CreateString(GetScriptObject(instance).GetDataService().GetTableSuffix());
        }

        /// <summary>
        /// All three setters take the new value from args[0] as a string and return the
        /// constructor, not the receiver.
        /// </summary>
        private JsInstance SetTableSuffixValue(JsDictionaryObject instance, JsInstance[] args)
        {
            GetScriptObject(instance).GetDataService().SetTableSuffix(args[0].ToStringValue());
            return this;
        }

        /// <summary>
        /// Getter for the table-name accessor, built the same way as the table-suffix getter.
        /// </summary>
        private JsInstance GetTableNameValue(JsDictionaryObject instance)
        {
            return Global.StringClass.CreateString(GetScriptObject(instance).GetDataService().GetTableName());
        }

        private JsInstance SetTableNameValue(JsDictionaryObject instance, JsInstance[] args)
        {
            GetScriptObject(instance).GetDataService().SetTableName(args[0].ToStringValue());
            return this;
        }

        private JsInstance GetKeyPrefixValue(JsDictionaryObject instance)
        {
            return Global.StringClass.CreateString(GetScriptObject(instance).GetDataService().GetKeyPrefix());
        }

        /// <summary>
        /// The key prefix is written directly to the DataService of the resolved receiver.
        /// </summary>
        private JsInstance SetKeyPrefixValue(JsDictionaryObject instance, JsInstance[] args)
        {
            GetScriptObject(instance).GetDataService().SetKeyPrefix(args[0].ToStringValue());
            return this;
        }
    }


}
