/*
 * Adds three native functions to a given script object and answers them using a class-constructor
 * binding supplied at construction and the global captured by Register. The database getter asks
 * the binding for the holder behind the calling object, takes its provider's current database and
 * wraps it as a cache-store object. The namespace setter writes its string argument to the log,
 * and the service factory wraps a new ApiServiceBase. Register must run before any of these
 * functions is called, because each one reads the global that Register stores.
 */
using com.jalvanix.ixritec.appcom.common.db;
using System;
using System.Collections.Generic;
using DallaRen.Native;

namespace DataAccess2
{
    internal class ConnectorRegistrar
    {
        internal ConnectorRegistrar(IClassConstructor binding)
        {
            this.SetBinding(binding);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal IClassConstructor GetBinding()
        {
            return this.binding;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetBinding(IClassConstructor val)
        {
            this.binding = val;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public DallaRen.Native.IGlobal GetGlobal()
        {
            return this.global;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetGlobal(DallaRen.Native.IGlobal val)
        {
            this.global = val;
        }

        /// <summary>
        /// Stores the global first, since each handler reads it back with GetGlobal. Calling
        /// Register again replaces the stored global for every function registered earlier as well,
        /// because there is only one field.
        /// </summary>
        internal virtual void Register(DallaRen.Native.IGlobal global, DallaRen.Native.JsObject optionObj)
        {
            this.SetGlobal(global);
            DallaRen.Native.JsObject val = optionObj;
            // Takes no parameters. The returned object is built by CacheStoreConstructor.Create
            // from the holder's current database.
            val.DefineNamedProperty(Core2.ResourceKeys.aslq(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(new Func<DallaRen.Native.JsDictionaryObject, DallaRen.Native.JsInstance[], DallaRen.Native.JsInstance>(GetCurrentDb)), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aslr(),
                TypePackage = Core2.ResourceKeys.ajct(),
                Note = Core2.ResourceKeys.asls(),
                Parameters = new List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.aslt()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            val.DefineNamedProperty(Core2.ResourceKeys.aslu(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(CreateApiService), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.aslv(),
                TypePackage = Core2.ResourceKeys.ajct(),
                Note = Core2.ResourceKeys.aslw(),
                Parameters = new List<DallaRen.Native.ParameterNote>(),
                ReturnNote = Core2.ResourceKeys.aslx()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The single string parameter is read by position as Parms[0].
            val.DefineNamedProperty(Core2.ResourceKeys.asly(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(SetNamespace), new DallaRen.Native.MemberNote
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.aslz(),
                Parameters = new List<DallaRen.Native.ParameterNote>
                {
                    new DallaRen.Native.ParameterNote
                    {
                        Name = Core2.ResourceKeys.alpw(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.asma()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// The holder is resolved from the calling object on every call, so the result follows
        /// whichever provider that object carries. When the provider is a ConnectorBase, GetCurDb
        /// asks AppEnvironment for the current business database.
        /// </summary>
        internal virtual DallaRen.Native.JsInstance GetCurrentDb(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            BaseProvider curDb = GetBinding().GetHolder(Parm).ProvideDb().GetCurDb();
            return Constructors.CacheStoreConstructor.Create(this.GetGlobal(), curDb);
        }

        internal virtual DallaRen.Native.JsInstance SetNamespace(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            GetBinding().GetHolder(Parm);
            // Requires at least one argument. Its value is converted with ToStringValue and passed
            // to WriteLog together with the stored global.
            string nam = Parms[0].ToStringValue();
            App.Localization.ScriptGlobalContext.WriteLog(this.GetGlobal(), nam);
            // Returns the binding itself when it is a script instance; otherwise the as-cast
            // yields null.
            return GetBinding() as DallaRen.Native.JsInstance;
        }

        /// <summary>
        /// Ignores both the receiver and the arguments. Each call creates a new ApiServiceBase and
        /// wraps it through PackageBridgeObject.FromSource.
        /// </summary>
        private DallaRen.Native.JsInstance CreateApiService(DallaRen.Native.JsDictionaryObject Parm, DallaRen.Native.JsInstance[] Parms)
        {
            Storage.ApiServiceBase instance = new Storage.ApiServiceBase();
            return Constructors.PackageBridgeObject.FromSource(this.GetGlobal(), instance);
        }

        private IClassConstructor binding;

        private DallaRen.Native.IGlobal global;
    }
}
