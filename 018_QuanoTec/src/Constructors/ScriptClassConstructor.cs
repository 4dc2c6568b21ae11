/*
 * Builds the script class named ClassName and defines its prototype members. The constructor sets
 * the function name, creates the prototype and makes a ConnectorRegistrar, all of which Initialize
 * needs, so Initialize must run after construction. Initialize registers through the registrar
 * first. It then adds a VAR accessor for the log level, GetValue and SetValue on the private
 * store, a logging member, PlatDBObj, and getters that wrap the request, global, session and store
 * hashes. Every native member resolves the target wrapper with GetInstanceByThis and works on that
 * wrapper's DataContext. Construct makes wrappers with a new empty context, while CreateForGlobal
 * wraps a DataContext supplied by the caller.
 */
using System;
using System.Collections.Generic;
using DallaRen.Native;
using DallaRen.Expressions;
using Core2;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess;
using DataAccess2;
using App.Localization;
using App.Wrappers;
using App.Caching;
using IClassConstructor = DataAccess2.IClassConstructor;
namespace Constructors
{
    class ScriptClassConstructor : JsConstructor ,IClassConstructor
    {
        /// <summary>
        /// Created in the constructor with this constructor as its argument; Initialize calls
        /// Register on it.
        /// </summary>
        private ConnectorRegistrar _Registrar;
        internal override ClassNote GetClassNote()
        {
            ClassNote note = new ClassNote()
            {
                Name = ClassName,
                //设置类型
                Type = ClassName
            };
            // The note's Name and Type are both ClassName before the package is set.
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.byht();
            return note;
        }
        internal ConnectorRegistrar GetMetadata()
        {
            return _Registrar;
        }
        internal void SetMetadata(ConnectorRegistrar value)
        {
            _Registrar = value;
        }

        internal ScriptClassConstructor(IGlobal globalObject) : base(globalObject)
        {
            SetFunctionName(ClassName);
            DefineProperty(JsFunction.PrototypeKey, globalObject.ObjectClass.DefinePrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // The prototype must exist before the registrar is made, because Initialize hands
            // GetPrototype() to Register.
            SetMetadata(new ConnectorRegistrar(this));
        }
        internal override void Initialize(IGlobal globalObject)
        {
            var objinstancePrototype = GetPrototype();
            // The registrar works on the prototype before any of the members below are added to
            // it.
            GetMetadata().Register(globalObject, objinstancePrototype);
            JsObject objInstancePrototype = objinstancePrototype;
            // VAR is a property, not a function: reading it calls GetLogLevelValue and assigning
            // it calls SetLogLevelValue.
            var varDescriptor = new TypedAccessorDescriptor<JsDictionaryObject>(globalObject, objinstancePrototype, "VAR", GetLogLevelValue, SetLogLevelValue);
            // Kept out of enumeration, like the DontEnum members below.
            varDescriptor.SetEnumerable(false);
            objInstancePrototype.DefineOwnProperty(varDescriptor);
            // GetValue reads only from the DataContext's private store, not from the request,
            // session or global hashes.
            objinstancePrototype.DefineNamedProperty("GetValue",
               globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue),
               new MemberNote
               {
                   Type = "String",
                   Note = "取值",
                   Parameters = new List<ParameterNote>() { new ParameterNote { Name = "strKey", Type = "String", Note = "Key" } },
                   ReturnNote = ""

               }, PropertyAttributes.DontEnum);
            // Needs two arguments, both converted to strings with ToStringValue().
            objinstancePrototype.DefineNamedProperty("SetValue",
               globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteValue),
               new MemberNote
               {
                   Type = "VOID",
                   Note = "取值",
                   Parameters = new List<ParameterNote>() { 
                       new ParameterNote{ Name  ="strKey",Type="String", Note =  "Key"},
                       new ParameterNote{ Name  ="strValue",Type="String", Note =  "Value"}
                   }

               }, PropertyAttributes.DontEnum);
            // The logging member's name and notes come from ResourceKeys; it calls InvokeLog,
            // which logs through DataContext.LogMessage.
            objinstancePrototype.DefineNamedProperty(ResourceKeys.asly(),
               globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(InvokeLog),
               new MemberNote
               {
                   Type = "VOID",
                   Note = ResourceKeys.aslz(),
                   Parameters = new List<ParameterNote>() { new ParameterNote { Name = ResourceKeys.alpw(), Type = "String", Note = ResourceKeys.asma() } }

               }, PropertyAttributes.DontEnum);
            // PlatDBObj returns the secondary provider, not the primary one, wrapped by
            // CacheStoreConstructor.
            objinstancePrototype.DefineNamedProperty("PlatDBObj",
             globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetPlatDb),
             new MemberNote
             {
                 Type = ResourceKeys.aslr(),
                 TypePackage = ResourceKeys.ajct(),
                 Note = "返回平台引擎DB对象",
                 Parameters = new List<ParameterNote>(),
                 ReturnNote = ""

             }, PropertyAttributes.DontEnum);
            // The next three members return the request, global and session hashes wrapped by
            // HashScriptClass.WrapHash, each null until set on the DataContext.
            objinstancePrototype.DefineNamedProperty(ResourceKeys.byhz(),
             globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetRequestHashObject),
             new MemberNote
             {
                 Type = ResourceKeys.ajbc(),
                 TypePackage = ResourceKeys.ajcs(),
                 Note = ResourceKeys.byia(),
                 Parameters = new List<ParameterNote>(),
                 ReturnNote = ResourceKeys.byib()

             }, PropertyAttributes.DontEnum);
            objinstancePrototype.DefineNamedProperty(ResourceKeys.byic(),
             globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetGlobalHashObject),
             new MemberNote
             {
                 Type = ResourceKeys.ajbc(),
                 TypePackage = ResourceKeys.ajcs(),
                 Note = ResourceKeys.byid(),
                 Parameters = new List<ParameterNote>(),
                 ReturnNote = ResourceKeys.byie()

             }, PropertyAttributes.DontEnum);
            objinstancePrototype.DefineNamedProperty(ResourceKeys.byif(),
             globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetSessionHashObject),
             new MemberNote
             {
                 Type = ResourceKeys.ajbc(),
                 TypePackage = ResourceKeys.ajcs(),
                 Note = ResourceKeys.byid(),
                 Parameters = new List<ParameterNote>(),
                 ReturnNote = ResourceKeys.byie()

             }, PropertyAttributes.DontEnum);
            // Exposes the same private store that GetValue and SetValue use, so a value written
            // with SetValue can be seen through this hash.
            objinstancePrototype.DefineNamedProperty(ResourceKeys.byig(),
           globalObject.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStoreHashObject),
           new MemberNote
           {
               Type = ResourceKeys.ajbc(),
               TypePackage = ResourceKeys.ajcs(),
               Note = ResourceKeys.byih(),
               Parameters = new List<ParameterNote>(),
               ReturnNote = ResourceKeys.byii()

           }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Reads only pParams[0] and ignores any other arguments.
        /// </summary>
        internal JsInstance InvokeLog(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            var curScriptEngine = GetInstanceByThis(objthis);
            var strInfo = pParams[0].ToStringValue();
            curScriptEngine.GetDataContext().LogMessage(strInfo);
            // Returns this constructor, not the wrapper that logged.
            return this;
        }
        internal virtual JsInstance GetStringValue(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            var curScriptEngine =
               GetInstanceByThis(objthis);
            var strName =pParams[0].ToStringValue();
            // The stored string is wrapped as a script String instance.
            return Global.StringClass.New(curScriptEngine.GetDataContext().ReadString(strName));
        }
        internal JsInstance WriteValue(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            var curScriptEngine = GetInstanceByThis(objthis);
            var strName = pParams[0].ToStringValue();
            var strValue = pParams[1].ToStringValue();
            curScriptEngine.GetDataContext().WriteString(strName, strValue);
            return this;
        }
        private ScriptObjectWrapper GetInstanceByThis(JsDictionaryObject objthis)
        {
            // The cast works when the member is called on a wrapper. When the call comes in on the
            // script class itself, the wrapper comes from GetFallbackObject instead.
            var objInstance = objthis as ScriptObjectWrapper;
            if (objInstance == null)
            {
                //脚本执行时得到的是脚本类本身
                objInstance = (objthis as ClassObject).GetFallbackObject() as ScriptObjectWrapper;
            }
            // Can be null when the fallback object is not a wrapper, and every caller dereferences
            // the result at once.
            return objInstance;
        }
        internal ScriptObjectWrapper CreateEmptyWrapper()
        {
            // The one-argument constructor gives each new wrapper its own empty DataContext.
            var objNew = new ScriptObjectWrapper(this.GetPrototype());
            return objNew;
        }
        internal ScriptObjectWrapper CreateWrapper(DataContext scriptGlobal)
        {
            return new ScriptObjectWrapper(scriptGlobal, this.GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] pParams, MemType[] memTypes, IZmScriptVisitor visitor)
        {
            // pParams is not used; only the visitor and member types are stored on the new
            // wrapper.
            var objNew = CreateEmptyWrapper();
            objNew.SetVisitor(visitor);
            objNew.SetMemTypes(memTypes);
            return objNew;
        }

        internal static ScriptObjectWrapper CreateForGlobal(IGlobal objGlobal,DataContext scriptGlobal)
        {
            // Finds this class's constructor on the given global by ClassName, so the wrapper gets
            // this constructor's prototype around the caller's context.
            var cls =
            objGlobal.GetInstance(ClassName) as ScriptClassConstructor;
            return cls.CreateWrapper(scriptGlobal);
        }

        public IDbProviderHolder GetHolder(JsDictionaryObject obj)
        {
            // Makes GetInstanceByThis's wrapper-or-fallback resolution available to
            // IClassConstructor callers.
            return this.GetInstanceByThis(obj);
        }

        /// <summary>
        /// 全局环境
        /// </summary>
        internal static string ClassName = ResourceKeys.byhu();

        // 功能列表

        private JsInstance GetLogLevelValue(JsDictionaryObject objthis)
        {
            // Returns the context's current level as a script int.
            return Global.IntClass.CreateInstance(GetInstanceByThis(objthis).GetDataContext().GetLogLevel());
        }
        private JsInstance SetLogLevelValue(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            // The first argument is converted with ToInt32() and stored as the new level.
            GetInstanceByThis(objthis).GetDataContext().SetLogLevel(pParams[0].ToInt32());
            // As in the other setters here, the constructor is returned.
            return this ;
        }
        private JsInstance GetPlatDb(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            // Passes the DataContext's secondary provider to CacheStoreConstructor.Create each
            // time it is called.
            return CacheStoreConstructor.Create(Global, GetInstanceByThis(objthis).GetDataContext().GetSecondaryDb());
        }
        private JsInstance GetRequestHashObject(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, GetInstanceByThis(objthis).GetDataContext().GetRequestHash());
        }
        private JsInstance GetGlobalHashObject(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, GetInstanceByThis(objthis).GetDataContext().GetGlobalHash());
        }
        private JsInstance GetSessionHashObject(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            return App.Caching.HashScriptClass.WrapHash(Global, GetInstanceByThis(objthis).GetDataContext().GetSessionHash());
        }
        private JsInstance GetStoreHashObject(JsDictionaryObject objthis, JsInstance[] pParams)
        {
            // Reads the internal field directly, since DataContext has no getter for its store.
            ZmHash zmHash = GetInstanceByThis(objthis).GetDataContext().hashStore;
            return App.Caching.HashScriptClass.WrapHash(Global, zmHash);
        }
    }
}
