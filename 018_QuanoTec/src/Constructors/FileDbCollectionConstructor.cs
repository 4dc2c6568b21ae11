/*
 * Defines the script class for a file-database collection. The constructor names the function and
 * installs a locked prototype, Initialize attaches four native methods with documentation
 * metadata, and GetClassNote describes the class under the database package. Each method resolves
 * the receiving wrapper, reads positional arguments and forwards to the native collection, turning
 * hashes to and from script objects. Instances come either from script construction, which starts
 * with an empty collection, or from CreateCollection, which wraps an existing collection through
 * the constructor registered under ClassName.
 */
namespace Constructors
{
    using System;
    using System.Collections.Generic;
    internal class FileDbCollectionConstructor : DallaRen.Native.JsConstructor
    {
        internal override DallaRen.Native.ClassNote GetClassNote()
        {
            // Name and Type both use ClassName, so the documented class name equals the key that
            // CreateCollection looks up.
            DallaRen.Native.ClassNote note = new DallaRen.Native.ClassNote()
            {
                Name = ClassName,
                Type = ClassName
            }
            ;
            note.SetTypePackageDb();
            note.Note = Core2.ResourceKeys.bygs();
            return note;
        }
        internal FileDbCollectionConstructor(DallaRen.Native.IGlobal global) : base(global)
        {
            this.SetFunctionName(Core2.ResourceKeys.bxqp());
            // These attributes keep the shared prototype property from being reassigned,
            // enumerated or deleted.
            DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }
        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            // Methods go on the prototype rather than on each instance, so every wrapper built
            // from GetPrototype shares them; each method is marked DontEnum.
            DallaRen.Native.JsObject prototype = this.GetPrototype();
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxqx(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.InsertOne), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxqy(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        // InsertOne documents a single hash parameter, which the handler reads as
                        // a HashObject.
                        Name = Core2.ResourceKeys.ajay(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxra()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxrb(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.UpdateByStringEqual), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxrc(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        // The update, find and delete methods describe the same two string
                        // parameters, in the order the handlers read them; update adds a hash as
                        // the third parameter.
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bkvr()
                    }
                    ,
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.akni(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.awpn()
                    }
                    ,
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aijj(),
                        Type = Core2.ResourceKeys.ajbc(),
                        Note = Core2.ResourceKeys.bxrd()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            // Only the find method documents a return value, since it returns a list rather than
            // the constructor.
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxre(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.FindByStringEqual), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ajaw(),
                Note = Core2.ResourceKeys.bxrf(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bkvr()
                    }
                    ,
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.akni(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.awpn()
                    }
                }
                ,
                ReturnNote = Core2.ResourceKeys.bxrg()
            }, DallaRen.Native.PropertyAttributes.DontEnum);
            prototype.DefineNamedProperty(Core2.ResourceKeys.bxrh(), global.FunctionClass.CreateNativeFunction<DallaRen.Native.JsDictionaryObject>(this.DeleteByStringEqual), new DallaRen.Native.MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bxri(),
                Parameters = new List<DallaRen.Native.ParameterNote>()
                {
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.bkvr()
                    }
                    ,
                    new DallaRen.Native.ParameterNote()
                    {
                        Name = Core2.ResourceKeys.akni(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.awpn()
                    }
                }
            }, DallaRen.Native.PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// A direct wrapper is used as it is. Otherwise the sender is treated as a ClassObject and
        /// its fallback object is used, which lets the methods run when the receiver is a
        /// ClassObject whose fallback is the wrapper.
        /// </summary>
        private App.Wrappers.FileDbCollectionObject ResolveCollection(DallaRen.Native.JsDictionaryObject sender)
        {
            App.Wrappers.FileDbCollectionObject o = sender as App.Wrappers.FileDbCollectionObject;
            if (o == null)
            {
                o = (sender as DallaRen.Native.ClassObject).GetFallbackObject() as App.Wrappers.FileDbCollectionObject;
            }
            return o;
        }
        internal App.Wrappers.FileDbCollectionObject CreateCollectionObject()
        {
            return new App.Wrappers.FileDbCollectionObject(this.GetPrototype());
        }
        internal App.Wrappers.FileDbCollectionObject WrapCollection(com.jalvanix.ixritec.appcom.common.db.FileDbCollection value)
        {
            return new App.Wrappers.FileDbCollectionObject(value, this.GetPrototype());
        }
        /// <summary>
        /// Arguments are ignored; the new wrapper starts with an empty collection and records the
        /// visitor and member types of the construction.
        /// </summary>
        internal override DallaRen.Native.JsObject Construct(DallaRen.Native.JsInstance[] arguments, DallaRen.Expressions.MemType[] types, DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            App.Wrappers.FileDbCollectionObject instance = this.CreateCollectionObject();
            instance.SetVisitor(visitor);
            instance.SetMemTypes(types);
            return instance;
        }
        internal static App.Wrappers.FileDbCollectionObject CreateCollection(DallaRen.Native.IGlobal global, com.jalvanix.ixritec.appcom.common.db.FileDbCollection value)
        {
            // Looks up the constructor registered in the global under ClassName, so it works only
            // once that constructor is registered; the result shares that constructor's prototype.
            return (global.GetInstance(ClassName) as FileDbCollectionConstructor).WrapCollection(value);
        }
        /// <summary>
        /// This is initialised from the same key as the function name set in the constructor.
        /// </summary>
        internal static string ClassName = Core2.ResourceKeys.bxqp();
        private DallaRen.Native.JsInstance InsertOne(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbCollectionObject o = this.ResolveCollection(sender);
            Bindings.HashObject t = arguments[0] as Bindings.HashObject;
            // The first argument must be a HashObject, and its native hash is what is passed to
            // the collection's insert.
            o.GetCollection().InsertOne(t.GetHash());
            // Returns this constructor, not the sender, as the update and delete methods also do.
            return this;
        }
        private DallaRen.Native.JsInstance UpdateByStringEqual(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbCollectionObject o = this.ResolveCollection(sender);
            // Both arguments are converted with ToStringValue before reaching the collection, so
            // non-string script values arrive as strings.
            string t = arguments[0].ToStringValue();
            string s = arguments[1].ToStringValue();
            Bindings.HashObject f = arguments[2] as Bindings.HashObject;
            o.GetCollection().UpdateByStringEqual(t, s, f.GetHash());
            return this;
        }
        private DallaRen.Native.JsInstance FindByStringEqual(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbCollectionObject o = this.ResolveCollection(sender);
            string t = arguments[0].ToStringValue();
            string s = arguments[1].ToStringValue();
            // The native list of matches is wrapped as a script hash list.
            return App.Caching.HashListClass.WrapListIn(this.Global, o.GetCollection().FindByStringEqual(t, s));
        }
        private DallaRen.Native.JsInstance DeleteByStringEqual(DallaRen.Native.JsDictionaryObject sender, DallaRen.Native.JsInstance[] arguments)
        {
            App.Wrappers.FileDbCollectionObject o = this.ResolveCollection(sender);
            string t = arguments[0].ToStringValue();
            string s = arguments[1].ToStringValue();
            o.GetCollection().DeleteByStringEqual(t, s);
            return this;
        }
    }
}
