/*
 * Defines the script class for a file database, set up like the collection class with a locked
 * prototype, three native methods registered in Initialize and a class note under the database
 * package. Handlers resolve the receiving database wrapper and forward to the native database.
 * GetOrCreateCollection passes its result to FileDbCollectionConstructor.CreateCollection, so
 * scripts move from a database to its collections through these two classes. CreateDataBase wraps
 * an existing database through the constructor registered under ClassName, while script
 * construction starts from a new one.
 */
namespace Constructors
{
    using System;
    using System.Collections.Generic;
    internal class FileDbDataBaseConstructor : DallaRen.Native.JsConstructor
    {
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote()
            {
                Name = ClassName,
                Type = ClassName
            }
            ;
            note.SetTypePackageDb();
            note.Note = Core2.ResourceKeys.bygt();
            return note;
        }
        internal FileDbDataBaseConstructor(DallaRen.Native.IGlobal global) : base(global)
        {
            this.SetFunctionName(Core2.ResourceKeys.bxql());
            DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }
        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            DallaRen.Native.JsObject prototype = this.GetPrototype();
            // The listing method takes no parameters, as its empty parameter list shows, and it
            // documents its return value.
            prototype.DefineNamedProperty(Core2.ResourceKeys.bygu(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.GetAllDbCollectionNames), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.aqhd(),
                Note = Core2.ResourceKeys.bygv(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                }
                ,
                ReturnNote = Core2.ResourceKeys.bygw()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxqv(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.DropCollection), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxqw(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.bogp(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bxqu()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // The documented return type uses the same key as FileDbCollectionConstructor's
            // ClassName, and TypePackage places it in its package.
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxqo(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.GetOrCreateCollection), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.bxqp(),
                TypePackage = Core2.ResourceKeys.ajct(),
                Note = Core2.ResourceKeys.bxqq(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        // This parameter uses the same note key as the drop method's single string
                        // argument.
                        Name = Core2.ResourceKeys.bxqt(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bxqu()
                    }
                }
                ,
                ReturnNote = Core2.ResourceKeys.amex()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Accepts either the wrapper itself or a ClassObject whose fallback object is the wrapper;
        /// the handlers expect one of these two forms.
        /// </summary>
        private App.Wrappers.FileDbDataBaseObject ResolveDataBase(DallaRen.Native.JsDictionaryObject sender)
        {
            App.Wrappers.FileDbDataBaseObject o = sender as App.Wrappers.FileDbDataBaseObject;
            if (o == null)
            {
                o = (sender as DallaRen.Native.ClassObject).GetFallbackObject() as App.Wrappers.FileDbDataBaseObject;
            }
            return o;
        }
        internal App.Wrappers.FileDbDataBaseObject CreateDataBaseObject()
        {
            return new App.Wrappers.FileDbDataBaseObject(this.GetPrototype());
        }
        internal App.Wrappers.FileDbDataBaseObject WrapDataBase(com.jalvanix.ixritec.appcom.common.db.FileDbDataBase value)
        {
            return new App.Wrappers.FileDbDataBaseObject(value, this.GetPrototype());
        }
        /// <summary>
        /// Arguments are ignored; the wrapper starts with a new database and stores the visitor and
        /// member types passed to construction.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] arguments, DallaRen.Expressions.MemType[] types, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            App.Wrappers.FileDbDataBaseObject instance = this.CreateDataBaseObject();
            instance.SetVisitor(visitor);
            instance.SetMemTypes(types);
            return instance;
        }
        internal static App.Wrappers.FileDbDataBaseObject CreateDataBase(DallaRen.Native.IGlobal global, com.jalvanix.ixritec.appcom.common.db.FileDbDataBase value)
        {
            // Depends on a constructor already registered in the global under ClassName, which
            // shares its key with the function name.
            return (global.GetInstance(ClassName) as FileDbDataBaseConstructor).WrapDataBase(value);
        }
        internal static string ClassName = Core2.ResourceKeys.bxql();
        private DallaRen.Native.JsInstance GetAllDbCollectionNames(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbDataBaseObject o = this.ResolveDataBase(sender);
            // The native list of collection names is wrapped as a script string list.
            return App.Caching.StringListClass.WrapListIn(this.Global, o.GetDataBase().GetAllDbCollectionNames());
        }
        private DallaRen.Native.JsInstance DropCollection(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbDataBaseObject o = this.ResolveDataBase(sender);
            string t = arguments[0].ToStringValue();
            o.GetDataBase().DropCollection(t);
            // Returns this constructor rather than the sender, so the call yields no drop result.
            return this;
        }
        private DallaRen.Native.JsInstance GetOrCreateCollection(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbDataBaseObject o = this.ResolveDataBase(sender);
            string t = arguments[0].ToStringValue();
            // The collection returned by the native database is wrapped on the collection class's
            // prototype, which gives scripts a full collection object with its four methods.
            return FileDbCollectionConstructor.CreateCollection(this.Global, o.GetDataBase().GetOrCreateCollection(t));
        }
    }
}
