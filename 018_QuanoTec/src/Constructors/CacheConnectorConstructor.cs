/*
 * Builds the script constructor for cache connectors. Construction yields a ConnectorObject on
 * this constructor's prototype, and Initialize fills that prototype with the shared connector
 * registrations, three string accessors and functions to get and store cached hashes. Every
 * script-facing method resolves the native connector through GetConnectorObject, which accepts
 * either a ConnectorObject or a class object whose fallback is one. FindConnector lets native code
 * wrap an existing connector using the instance registered under ClassName.
 */
namespace Constructors {
    using System;
    using System.Collections.Generic;
    using DallaRen.Native;
    using DallaRen.Expressions;
    using QuanoTec.Sys.Formula;
    using com.jalvanix.ixritec.appcom.common.framework;
    using Core2;
    using DataAccess;
    using DataAccess2;
    using Bindings;
    using App.Caching;

    internal class CacheConnectorConstructor : JsConstructor, IClassConstructor {

        /// 缓存驱动构造函数的全类名
        internal static string ClassName = ResourceKeys.CacheClassName();

        /// <summary>
        /// Registrar built in the constructor with this as its context; Initialize calls its
        /// Register before adding the cache-specific members.
        /// </summary>
        private ConnectorRegistrar registrar;

        internal ConnectorRegistrar Prototype {
            get {
                return registrar;
            }
            set {
                registrar = value;
            }
        }

        internal CacheConnectorConstructor(IGlobal global) : base(global) {
            SetFunctionName(ResourceKeys.CacheClassName());
            // The prototype object is read-only, non-enumerable and non-deletable, and both
            // CreateConnector and CreateConnectorFor build their objects on it.
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.New(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
            // Initialize relies on this registrar being set here.
            Prototype = new ConnectorRegistrar(this);
        }

        internal override ClassNote GetClassNote() {
            ClassNote note = new ClassNote() { Name = ClassName, Type = ClassName };
            note.SetTypePackageFramework();
            note.Note = ResourceKeys.CacheClassNote();
            return note;
        }

        /// <summary>
        /// Base registrations go first, then the non-enumerable accessors that route reads and
        /// writes to the native connector's SubKey, ConnectorName and BaseUrl.
        /// </summary>
        internal override void Initialize(IGlobal global) {
            JsObject proto = GetPrototype();
            Prototype.Register(global, proto);
            TypedAccessorDescriptor<JsDictionaryObject> subKeyProp = new TypedAccessorDescriptor<JsDictionaryObject>(global, proto, ResourceKeys.SubKeyProperty(), GetSubKey, SetSubKey);
            subKeyProp.SetEnumerable(false);
            proto.DefineOwnProperty(subKeyProp);
            TypedAccessorDescriptor<JsDictionaryObject> connectorNameProp = new TypedAccessorDescriptor<JsDictionaryObject>(global, proto, ResourceKeys.ConnectorNameProperty(), GetConnectorName, SetConnectorName);
            connectorNameProp.SetEnumerable(false);
            proto.DefineOwnProperty(connectorNameProp);
            TypedAccessorDescriptor<JsDictionaryObject> baseUrlProp = new TypedAccessorDescriptor<JsDictionaryObject>(global, proto, ResourceKeys.BaseUrlProperty(), GetBaseUrl, SetBaseUrl);
            baseUrlProp.SetEnumerable(false);
            proto.DefineOwnProperty(baseUrlProp);
            proto.DefineNamedProperty(ResourceKeys.CacheGetName(), global.FunctionClass.New<JsDictionaryObject>(GetCachedItem), new MemberNote {
                Type = ResourceKeys.HashTypeName(),
                Note = ResourceKeys.CacheGetNote(),
                Parameters = new List<ParameterNote> {
                    new ParameterNote{ Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CacheKeyNote() }
                },
                ReturnNote = ResourceKeys.CacheGetReturnNote(),
            }, PropertyAttributes.DontEnum);
            proto.DefineNamedProperty(ResourceKeys.CacheSetName(), global.FunctionClass.New<JsDictionaryObject>(GetStringValue), new MemberNote {
                Type = ResourceKeys.ChainTypeName(),
                Note = ResourceKeys.CacheSetNote(),
                Parameters = new List<ParameterNote> {
                    new ParameterNote{ Name = ResourceKeys.KeyParamName(), Type = ResourceKeys.StringTypeName(), Note = ResourceKeys.CacheKeyNote() },
                    new ParameterNote{ Name = ResourceKeys.ValueParamName(), Type = ResourceKeys.HashTypeName(), Note = ResourceKeys.CacheValueNote() },
                    new ParameterNote{ Name = ResourceKeys.ExpireParamName(), Type = ResourceKeys.IntTypeName(), Note = ResourceKeys.CacheExpireNote() }
                },
            }, PropertyAttributes.DontEnum);
        }

        /// <summary>
        /// Expects p[0] as the key and wraps the connector's hash for that key as a script hash
        /// object.
        /// </summary>
        internal virtual JsInstance GetCachedItem(JsDictionaryObject c, JsInstance[] p) {
            ConnectorObject that = GetConnectorObject(c);
            string key = p[0].AsString();
            return App.Caching.HashScriptClass.WrapHash(Global, that.GetConnector().GetCacheHashSelfKey(key));
        }

        /// <summary>
        /// Stores p[1]'s hash under key p[0] with expiry p[2]. Returns the object the function was
        /// called on, so further connector calls can be chained.
        /// </summary>
        internal JsInstance GetStringValue(JsDictionaryObject c, JsInstance[] p) {
            ConnectorObject that = GetConnectorObject(c);
            string key = p[0].AsString();
            // A p[1] that is not a HashObject becomes null and then fails on GetHash; p[2] is read
            // as a 32-bit integer expiry.
            HashObject value = p[1] as HashObject;
            int expire = p[2].AsInt32();
            that.GetConnector().SetCacheSelfKey(key, value.GetHash(), expire);
            return c;
        }

        /// <summary>
        /// A direct ConnectorObject is used as is. Otherwise c is treated as a class object and its
        /// fallback object is cast, so a c of neither kind throws on the null class object, and a
        /// fallback of another type gives null.
        /// </summary>
        private ConnectorObject GetConnectorObject(JsDictionaryObject c) {
            ConnectorObject that = c as ConnectorObject;
            if (that == null) {
                that = (c as ClassObject).GetFallbackObject() as ConnectorObject;
            }
            return that;
        }

        internal ConnectorObject CreateConnector() {
            return new ConnectorObject(GetPrototype());
        }

        internal ConnectorObject CreateConnectorFor(ConnectorBase connector) {
            return new ConnectorObject(connector, GetPrototype());
        }

        /// <summary>
        /// Parameters are ignored; the new connector object only receives the visitor and the
        /// member types.
        /// </summary>
        internal override JsObject Construct(JsInstance[] parameters, MemType[] memTypes, IZmScriptVisitor visitor) {
            ConnectorObject that = CreateConnector();
            that.SetVisitor(visitor);
            that.SetMemTypes(memTypes);
            return that;
        }

        /// <summary>
        /// Looks up the constructor instance registered under ClassName and wraps the given
        /// connector on its prototype, so the result behaves like a script-constructed connector.
        /// It fails if that name is missing or maps to another type.
        /// </summary>
        internal static ConnectorObject FindConnector(IGlobal global, ConnectorBase connector) {
            return (global.GetInstance(ClassName) as CacheConnectorConstructor).CreateConnectorFor(connector);
        }

        /// <summary>
        /// Exposes the resolved connector object as an IDbProviderHolder.
        /// </summary>
        public IDbProviderHolder GetHolder(JsDictionaryObject c) {
            return GetConnectorObject(c);
        }

        private JsInstance GetSubKey(JsDictionaryObject c) {
            return Global.StringClass.New(GetConnectorObject(c).GetConnector().SubKey);
        }

        /// <summary>
        /// Each setter writes p[0] as a string into the native connector and returns this
        /// constructor.
        /// </summary>
        private JsInstance SetSubKey(JsDictionaryObject c, JsInstance[] p) {
            GetConnectorObject(c).GetConnector().SubKey = p[0].AsString();
            return this;
        }

        private JsInstance GetConnectorName(JsDictionaryObject c) {
            return Global.StringClass.New(GetConnectorObject(c).GetConnector().ConnectorName);
        }

        private JsInstance SetConnectorName(JsDictionaryObject c, JsInstance[] p) {
            GetConnectorObject(c).GetConnector().ConnectorName = p[0].AsString();
            return this;
        }

        private JsInstance GetBaseUrl(JsDictionaryObject c) {
            return Global.StringClass.New(GetConnectorObject(c).GetConnector().BaseUrl);
        }

        private JsInstance SetBaseUrl(JsDictionaryObject c, JsInstance[] p) {
            GetConnectorObject(c).GetConnector().BaseUrl = p[0].AsString();
            return this;
        }
    }
}
