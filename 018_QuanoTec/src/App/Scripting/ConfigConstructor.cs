/*
 * Exposes application configuration and resource factories to the script engine as a constructor
 * object. Its function properties read typed config values and build caches, file databases,
 * providers and message queues, and each native result is wrapped by a matching constructor helper
 * before it returns to script. The second class is a list constructor whose prototype carries
 * accessor properties for pager, sorters and models, and each of them reads or writes the Result
 * of the ScriptHost it is used on. Both classes set their script name once in a static
 * constructor, register members in the instance constructor and install the prototype last.
 * Initialize then adds more prototype members, and static helpers find the registered instance
 * through the global by that name.
 */
namespace App.Scripting
{
    using System.Collections.Generic;
    using DallaRen.Native;
    using DallaRen.Expressions;
    using ResourceKeys = Core2.ResourceKeys;
    using ZmConfig = com.jalvanix.ixritec.appcom.common.framework.ZmConfig;
    using ZmHash = com.jalvanix.ixritec.appcom.common.framework.ZmHash;
    using BaseCache = com.jalvanix.ixritec.appcom.common.framework.BaseCache;
    using BaseProvider = com.jalvanix.ixritec.appcom.common.db.BaseProvider;
    using BaseFileDb = com.jalvanix.ixritec.appcom.common.db.BaseFileDb;
    using HashObject = Bindings.HashObject;
    using ConfigObject = App.Wrappers.ConfigObject;
    using HashScriptClass = App.Caching.HashScriptClass;
    using CacheConstructor = Constructors.CacheConstructor;
    using CacheStoreConstructor = Constructors.CacheStoreConstructor;
    using FileDbConstructor = Constructors.FileDbConstructor;
    using MessageQueueConstructor = Constructors.MessageQueueConstructor;
    using FrameRegister = QuanoTec.Sys.Formula.FrameRegister;
    using AppEnvironment = QuanoTec.Sys.Global.AppEnvironment;

    internal partial class ConfigConstructor : JsConstructor
    {
        /// <summary>
        /// Name and Type both take className, which the static constructor has already set before
        /// any instance can exist, so this note always matches the name used for GetInstance
        /// lookups.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote c = new ClassNote { Name = className, Type = className };
            c.SetTypePackageFramework();
            c.Note = ResourceKeys.bzcv();
            return c;
        }

        /// <summary>
        /// Each handler is registered as a non-enumerable function property with a MemberNote
        /// describing its parameters and return value. The handlers below index args directly and
        /// never consult these notes, so the documented positions and the code must be kept in step
        /// by hand.
        /// </summary>
        internal ConfigConstructor(IGlobal c) : base(c)
        {
            // className is already filled in by the static constructor, so the function name
            // equals the key that GetInstance4 uses to find this instance.
            SetFunctionName(className);
            DefineFunctionProperty(ResourceKeys.aqib(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetConfigText), new MemberNote { Type = ResourceKeys.aipx(), Note = ResourceKeys.bzcw(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzcx() } }, ReturnNote = ResourceKeys.bzcy() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.beng(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetInt), new MemberNote { Type = ResourceKeys.ajad(), Note = ResourceKeys.bzcz(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzcx() } }, ReturnNote = ResourceKeys.bzda() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.benh(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetBool), new MemberNote { Type = ResourceKeys.aksv(), Note = ResourceKeys.bzdb(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzcx() } }, ReturnNote = ResourceKeys.bzdc() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.ajbh(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetHash), new MemberNote { Type = ResourceKeys.aksv(), Note = ResourceKeys.bzdd(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.aknj(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzcx() } }, ReturnNote = ResourceKeys.bzde() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.bzdf(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetConfigString), new MemberNote { Type = ResourceKeys.aipx(), Note = ResourceKeys.bzdg(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.ajsv(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkvr() } }, ReturnNote = ResourceKeys.bhmt() }, PropertyAttributes.DontEnum);
            // GetCurrentDb and CreateDefaultCache declare empty parameter lists, and their
            // handlers ignore args entirely.
            DefineFunctionProperty(ResourceKeys.bzdh(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetCurrentDb), new MemberNote { Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bzdi(), Parameters = new List<ParameterNote>(), ReturnNote = ResourceKeys.bxlo() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.bkxe(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetDbByName), new MemberNote { Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bzdj(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.ajsv(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bzdk() } }, ReturnNote = ResourceKeys.bxlo() }, PropertyAttributes.DontEnum);
            // CreateCache, CreateFileDb and CreateProvider share one shape: a string at position 0
            // and an options hash at position 1, whose GetHash result is passed to the native
            // factory.
            DefineFunctionProperty(ResourceKeys.bkmp(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.CreateCache), new MemberNote { Type = ResourceKeys.bkmt(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkmu(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.bkmq(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkmr() }, new ParameterNote { Name = ResourceKeys.bkmj(), Type = ResourceKeys.ajbc(), Note = ResourceKeys.bkms() } }, ReturnNote = ResourceKeys.bzdl() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.bzdm(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.CreateDefaultCache), new MemberNote { Type = ResourceKeys.bkmt(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bzdn(), Parameters = new List<ParameterNote>(), ReturnNote = ResourceKeys.bzdl() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.bkmg(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.CreateFileDb), new MemberNote { Type = ResourceKeys.bkml(), TypePackage = ResourceKeys.ajct(), Note = ResourceKeys.bkmm(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.bkmh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bkmi() }, new ParameterNote { Name = ResourceKeys.bkmj(), Type = ResourceKeys.ajbc(), Note = ResourceKeys.bkmk() } }, ReturnNote = ResourceKeys.bzdo() }, PropertyAttributes.DontEnum);
            DefineFunctionProperty(ResourceKeys.bkmv(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.CreateProvider), new MemberNote { Type = ResourceKeys.aslr(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bkmy(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.bkmh(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bhnr() }, new ParameterNote { Name = ResourceKeys.bkmj(), Type = ResourceKeys.ajbc(), Note = ResourceKeys.bkmx() } }, ReturnNote = ResourceKeys.bxlo() }, PropertyAttributes.DontEnum);
            // Five positional arguments are expected in this order: address, port, two booleans
            // and an options hash. CreateMessageQueue reads args[0] to args[4] by the same positions.
            DefineFunctionProperty(ResourceKeys.bkmz(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.CreateMessageQueue), new MemberNote { Type = ResourceKeys.bknj(), TypePackage = ResourceKeys.ajcs(), Note = ResourceKeys.bknk(), Parameters = new List<ParameterNote> { new ParameterNote { Name = ResourceKeys.bkna(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bknb() }, new ParameterNote { Name = ResourceKeys.bknc(), Type = ResourceKeys.aipx(), Note = ResourceKeys.bknd() }, new ParameterNote { Name = ResourceKeys.bkne(), Type = ResourceKeys.aksv(), Note = ResourceKeys.bknf() }, new ParameterNote { Name = ResourceKeys.bkng(), Type = ResourceKeys.aksv(), Note = ResourceKeys.bknh() }, new ParameterNote { Name = ResourceKeys.akqj(), Type = ResourceKeys.ajbc(), Note = ResourceKeys.bkni() } }, ReturnNote = ResourceKeys.bxlp() }, PropertyAttributes.DontEnum);
            // The prototype is installed after the function properties and is read-only,
            // non-enumerable and non-deletable, so script code cannot replace it. Initialize,
            // CreateConfigWrapper and WrapConfig all rely on it being present.
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// The config key is converted with ToString here and in the other typed getters, while
        /// GetDbByName and the factory handlers use ToStringValue.
        /// </summary>
        internal JsInstance GetConfigString(JsDictionaryObject target, JsInstance[] args)
        {
            // At least one argument is required, since args[0] is read without a length check.
            string i = ZmConfig.GetMainConnectionString(args[0].ToString());
            return Global.StringClass.CreateString(i);
        }

        internal JsInstance GetCurrentDb(JsDictionaryObject target, JsInstance[] args)
        {
            // Takes no arguments. The database comes from AppEnvironment's current business
            // setting and is wrapped as a cache store.
            return CacheStoreConstructor.Create(Global, AppEnvironment.GetCurBusinessDb());
        }

        internal JsInstance GetDbByName(JsDictionaryObject target, JsInstance[] args)
        {
            // Needs a name at args[0]. The result uses the same cache store wrapper as
            // GetCurrentDb and CreateProvider, so script code handles all three results alike.
            return CacheStoreConstructor.Create(Global, ZmConfig.getDb(args[0].ToStringValue()));
        }

        internal JsInstance GetHash(JsDictionaryObject target, JsInstance[] args)
        {
            // The config hash goes through HashScriptClass.WrapHash rather than a JS constructor,
            // so script receives a hash object over the value ZmConfig returns.
            return HashScriptClass.WrapHash(Global, ZmConfig.GetHashValue(args[0].ToString()));
        }

        internal JsInstance GetBool(JsDictionaryObject target, JsInstance[] args)
        {
            // The boolean is produced by ZmConfig from the key text and then wrapped through the
            // global BooleanClass.
            return Global.BooleanClass.CreateBoolean(ZmConfig.GetBoolValue(args[0].ToString()));
        }

        internal JsInstance GetInt(JsDictionaryObject target, JsInstance[] args)
        {
            // The integer from ZmConfig.GetConfigInt becomes a script number through the global
            // NumberClass.
            return Global.NumberClass.CreateNumber(ZmConfig.GetConfigInt(args[0].ToString()));
        }

        /// <summary>
        /// Runs after construction, when the prototype from the constructor exists. It puts one
        /// function on the prototype, so every config wrapper inherits it, unlike the functions
        /// that the constructor defines on itself.
        /// </summary>
        internal override void Initialize(IGlobal c)
        {
            GetPrototype().DefineNamedProperty(ResourceKeys.ajbf(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetDefaultValue), PropertyAttributes.DontEnum);
        }

        internal JsInstance GetDefaultValue(JsDictionaryObject target, JsInstance[] args)
        {
            // The target the function is called on is ignored. The value comes from
            // ConfigObject.LookupConfig, keyed by the text of args[0].
            return Global.StringClass.CreateString(ConfigObject.LookupConfig(args[0].ToString()));
        }

        internal JsInstance GetConfigText(JsDictionaryObject target, JsInstance[] args)
        {
            // Reads the config string for the key in args[0] through ZmConfig.GetConfigString and
            // returns it as a script string.
            return Global.StringClass.CreateString(ZmConfig.GetConfigString(args[0].ToString()));
        }

        /// <summary>
        /// Builds a wrapper that is not bound to a ZmConfig. Construct uses it, so construction
        /// from script never yields a config-backed object.
        /// </summary>
        internal ConfigObject CreateConfigWrapper()
        {
            return new ConfigObject(GetPrototype());
        }

        /// <summary>
        /// Binds an existing ZmConfig to a new wrapper that shares this constructor's prototype.
        /// </summary>
        internal ConfigObject WrapConfig(ZmConfig g)
        {
            return new ConfigObject(g, GetPrototype());
        }

        /// <summary>
        /// options, memTypes and the visitor are all ignored here.
        /// </summary>
        internal override JsObject Construct(JsInstance[] options, MemType[] memTypes, IZmScriptVisitor scriptExcution)
        {
            return CreateConfigWrapper();
        }

        /// <summary>
        /// Finds the constructor registered under className. If the global holds no instance or
        /// another type, the as cast yields null and the WrapConfig call throws
        /// NullReferenceException.
        /// </summary>
        internal static ConfigObject GetInstance4(IGlobal global, ZmConfig config)
        {
            return (global.GetInstance(className) as ConfigConstructor).WrapConfig(config);
        }

        internal static string className;

        static ConfigConstructor()
        {
            // Runs once before any instance constructor or static member is used, so GetClassNote,
            // the constructor and GetInstance4 all see the same name.
            className = ResourceKeys.bkpo();
        }

        private JsInstance CreateCache(JsDictionaryObject target, JsInstance[] args)
        {
            string t_name = args[0].ToStringValue();
            // A second argument that is not a HashObject leaves opts null, and opts.GetHash() then
            // throws NullReferenceException, so an options hash must always be passed.
            HashObject opts = args[1] as HashObject;
            return CacheConstructor.Wrap(Global, ZmConfig.CreateCache(t_name, opts.GetHash()));
        }

        private JsInstance CreateDefaultCache(JsDictionaryObject target, JsInstance[] args)
        {
            // Takes no arguments and wraps the default cache in the same cache wrapper that
            // CreateCache uses.
            return CacheConstructor.Wrap(Global, ZmConfig.CreateDefaultCache());
        }

        private JsInstance CreateFileDb(JsDictionaryObject target, JsInstance[] args)
        {
            string t_name = args[0].ToStringValue();
            HashObject opts = args[1] as HashObject;
            // Follows the same name-plus-options pattern as CreateCache, but the result is wrapped
            // by FileDbConstructor instead.
            return FileDbConstructor.CreateFor(Global, ZmConfig.CreateFileDb(t_name, opts.GetHash()));
        }

        private JsInstance CreateProvider(JsDictionaryObject target, JsInstance[] args)
        {
            string path = args[0].ToStringValue();
            HashObject opts = args[1] as HashObject;
            // The provider is built by FrameRegister rather than ZmConfig, yet it is wrapped as a
            // cache store, like the results of the database getters.
            return CacheStoreConstructor.Create(Global, FrameRegister.CreateProvider(path, opts.GetHash()));
        }

        private JsInstance CreateMessageQueue(JsDictionaryObject target, JsInstance[] args)
        {
            // Reads five positions without a length check, so fewer than five arguments fail with
            // IndexOutOfRangeException. The port stays a string, and positions 2 and 3 are
            // converted with AsBoolean.
            string ip = args[0].ToStringValue();
            string port = args[1].ToStringValue();
            bool ssl = args[2].AsBoolean();
            bool ret = args[3].AsBoolean();
            HashObject opts = args[4] as HashObject;
            return MessageQueueConstructor.WrapQueueFromGlobal(Global, FrameRegister.CreateMessageQueue(ip, port, ssl, ret, opts.GetHash()));
        }
    }
}

namespace Annotations
{
    using DallaRen.Native;
    using DallaRen.Expressions;
    using NativeStrings = Core2.NativeStrings;
    using ScriptHost = App.Scripting.ScriptHost;
    using PagerObject = App.Wrappers.PagerObject;
    using SorterListWrapper = Containers.SorterListWrapper;
    using ListInstance = Containers.ListInstance;

    internal partial class ListConstructor : MessageClass
    {
        /// <summary>
        /// Same pattern as the config class: both Name and Type take className.
        /// </summary>
        internal override ClassNote GetClassNote()
        {
            ClassNote c = new ClassNote { Name = className, Type = className };
            c.SetTypePackageFramework();
            c.Note = NativeStrings.cajn();
            return c;
        }

        /// <summary>
        /// The function name uses the same key that the static constructor stores in className. The
        /// prototype is read-only and non-deletable, and Initialize extends it later.
        /// </summary>
        internal ListConstructor(IGlobal c) : base(c)
        {
            SetFunctionName(NativeStrings.bkuv());
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal c)
        {
            // base.Initialize runs first, so whatever the base class puts on the prototype is in
            // place before the list members are added to the same object.
            base.Initialize(c);
            JsObject t = GetPrototype();
            JsObject i = t;
            // Each accessor is typed to ScriptHost, so its getter and setter receive the host that
            // the property is used on. SetEnumerable(false) keeps the property out of enumeration.
            // i, n and p below all refer to the same prototype t.
            DataAccess.TypedAccessorDescriptor<ScriptHost> l = new DataAccess.TypedAccessorDescriptor<ScriptHost>(c, t, NativeStrings.bfry(), this.GetPager, this.SetPager);
            l.SetEnumerable(false);
            i.DefineOwnProperty(l);
            JsObject n = t;
            DataAccess.TypedAccessorDescriptor<ScriptHost> o = new DataAccess.TypedAccessorDescriptor<ScriptHost>(c, t, NativeStrings.blpt(), this.GetSorters, this.SetSorters);
            o.SetEnumerable(false);
            n.DefineOwnProperty(o);
            JsObject p = t;
            DataAccess.TypedAccessorDescriptor<ScriptHost> q = new DataAccess.TypedAccessorDescriptor<ScriptHost>(c, t, NativeStrings.cajo(), this.GetModels, this.SetModels);
            q.SetEnumerable(false);
            p.DefineOwnProperty(q);
            // This is a plain function on the prototype rather than an accessor, so it is called
            // like a method.
            t.DefineNamedProperty(NativeStrings.bkzf(), c.FunctionClass.CreateNativeFunction<JsDictionaryObject>(this.GetStringValue), PropertyAttributes.DontEnum);
        }

        private JsInstance SetPager(ScriptHost c, JsInstance[] atts)
        {
            // Replaces Result.Pager with the native pager inside the PagerObject at atts[0]. Any
            // other argument makes the as cast null and the member access throws. Like the other
            // setters, it returns the constructor rather than the host.
            c.Result.Pager = (atts[0] as PagerObject).Pager;
            return this;
        }

        private JsInstance GetPager(ScriptHost c)
        {
            // Each read wraps the current Result.Pager again, so a change made natively to the
            // pager shows up on the next read.
            return PagerConstructor.WrapPager(Global, c.Result.Pager);
        }

        internal virtual JsInstance GetStringValue(JsDictionaryObject c, JsInstance[] atts)
        {
            // Casts the receiver to ScriptHost, so a call on any other object throws. The list
            // comes from Result.GetModels(), while the models accessor uses the Models property.
            return ModelListConstructor.CreateListInstance(Global, (c as ScriptHost).Result.GetModels());
        }

        internal ScriptHost CreateList()
        {
            // An empty host on the shared prototype, with no PagedResult supplied.
            return new ScriptHost(GetPrototype());
        }

        internal ScriptHost CreateListFrom(App.Wrappers.PagedResult<object> item)
        {
            // Builds a host around an existing PagedResult, so the accessors read and write that
            // result.
            return new ScriptHost(item, GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] options, MemType[] memTypes, IZmScriptVisitor scriptExcution)
        {
            // Unlike the config constructor, this keeps the visitor and memTypes on the new host.
            // options are ignored.
            ScriptHost modelObj = CreateList();
            modelObj.Visitor = scriptExcution;
            modelObj.SetMemTypes(memTypes);
            return modelObj;
        }

        internal static ScriptHost GetListFromSource(IGlobal global, App.Wrappers.PagedResult<object> item)
        {
            // Same lookup as the config helper: if no ListConstructor is registered under
            // className, the null cast makes the CreateListFrom call throw.
            return (global.GetInstance(className) as ListConstructor).CreateListFrom(item);
        }

        internal static string className;

        static ListConstructor()
        {
            // Uses the same key that the instance constructor passes to SetFunctionName.
            className = NativeStrings.bkuv();
        }

        private JsInstance GetSorters(ScriptHost c)
        {
            // Wraps the current Result.Sorters on every read, so the script object always reflects
            // the native list at that moment.
            return SorterListConstructor.CreateFromList(Global, c.Result.Sorters);
        }

        private JsInstance SetSorters(ScriptHost c, JsInstance[] atts)
        {
            // Requires a SorterListWrapper at atts[0]. The native sorter list it holds becomes
            // Result.Sorters.
            c.Result.Sorters = (atts[0] as SorterListWrapper).GetSorterList();
            return this;
        }

        private JsInstance GetModels(ScriptHost c)
        {
            // Reads Result.Models directly, where GetStringValue goes through GetModels().
            return ModelListConstructor.CreateListInstance(Global, c.Result.Models);
        }

        private JsInstance SetModels(ScriptHost c, JsInstance[] atts)
        {
            // The explicit cast requires Items to be a ZmModelList<object>, and any other list
            // type raises InvalidCastException. An argument that is not a ListInstance makes the
            // as result null before the cast is reached.
            c.Result.Models = (QuanoTec.Sys.Formula.ZmModelList<object>)(atts[0] as ListInstance).Items;
            return this;
        }
    }
}
