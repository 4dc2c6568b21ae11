/*
 * Registers the script type whose instances are ModelScriptObject wrappers. The constructor gives
 * the type a locked prototype, and Initialize fills that prototype with a hidden TestExtData
 * accessor and a set of native functions, most of them described by MemberNote metadata. Each
 * native function gets the script receiver as target and calls Unwrap to reach the
 * ModelScriptObject behind it. The receiver can also be a script class object or class constructor
 * that holds the wrapper. Hash arguments arrive as Bindings.HashObject and are opened with GetHash
 * before they reach the model. Construct makes a new wrapper and stores the calling visitor in it,
 * while Wrap puts a wrapper around an existing ModelBase.
 */
using com.jalvanix.ixritec.appcom.common.framework;

using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;

namespace Constructors
{
    class ModelScriptConstructor : JsConstructor
    {
        internal override ClassNote GetClassNote()
        {
            // Name and Type are both TypeName, and the note text comes from the resource table.
            var d = new ClassNote(){Name = TypeName, Type = TypeName};
            
            d.SetTypePackageFramework();
            d.Note = Core2.ResourceKeys.bymx();
            return d;
        }
        internal ModelScriptConstructor(IGlobal c) : base(c)
        {
            SetFunctionName(TypeName);
            // The prototype is created with this constructor attached and is read-only,
            // non-enumerable and non-deletable, so scripts cannot replace or remove it.
            this.DefineProperty(JsFunction.PrototypeKey, c.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }
        /// <summary>
        /// Wrap later uses this key to find the registered constructor through IGlobal.GetInstance.
        /// It also serves as the function name and the class note name.
        /// </summary>
        static internal string TypeName = Core2.ResourceKeys.auzq();
        internal override void Initialize(IGlobal n) {
            var c = GetPrototype();
            // e is only an alias of c, and both point at the prototype.
            var e = c;
            // The TestExtData accessor is defined on the prototype with GetTestExtData and
            // SetTestExtData as getter and setter.
            DataAccess.TypedAccessorDescriptor<JsDictionaryObject> descriptor = new DataAccess.TypedAccessorDescriptor<JsDictionaryObject>
                (n, c, Core2.ResourceKeys.bopw(),
                GetTestExtData, SetTestExtData);
            // Marked non-enumerable so it does not appear when script code enumerates an
            // instance's properties.
            descriptor.SetEnumerable(false);
            e.DefineOwnProperty(descriptor);

            // These two hash helpers get no MemberNote, so they carry no parameter or return
            // documentation.
            c.DefineNamedProperty(Core2.ResourceKeys.bkub(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteFormHash), PropertyAttributes.DontEnum);
            c.DefineNamedProperty(Core2.ResourceKeys.bktz(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(WriteToHash), PropertyAttributes.DontEnum);

            // The four load/save functions share one parameter name and type key. The database
            // pair uses one note key and the JSON pair another.
            c.DefineNamedProperty(Core2.ResourceKeys.ajat(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadFromDb), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bymy(),
                Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = Core2.ResourceKeys.ajay(),
                            Type = Core2.ResourceKeys.ajbc(),
                            Note = Core2.ResourceKeys.bymz()
                        }
                    }
            }, PropertyAttributes.DontEnum);

            c.DefineNamedProperty(Core2.ResourceKeys.ajau(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveToDb), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.byna(),
                Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = Core2.ResourceKeys.ajay(),
                            Type = Core2.ResourceKeys.ajbc(),
                            Note = Core2.ResourceKeys.bymz()
                        }
                    }
            }, PropertyAttributes.DontEnum);

            c.DefineNamedProperty(Core2.ResourceKeys.ajar(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(LoadJsonData), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bynb(),
                Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = Core2.ResourceKeys.ajay(),
                            Type = Core2.ResourceKeys.ajbc(),
                            Note = Core2.ResourceKeys.bync()
                        }
                    }
            }, PropertyAttributes.DontEnum);

            c.DefineNamedProperty(Core2.ResourceKeys.ajas(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SaveJsonData), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bynd(),
                Parameters = new List<ParameterNote>()
                    {
                        new ParameterNote()
                        {
                            Name = Core2.ResourceKeys.ajay(),
                            Type = Core2.ResourceKeys.ajbc(),
                            Note = Core2.ResourceKeys.bync()
                        }
                    }
            }, PropertyAttributes.DontEnum);

            // The parameter's type key is auzq, the same key as TypeName, so the copy is
            // documented as taking another instance of this type.
            c.DefineNamedProperty(Core2.ResourceKeys.byne(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(CopyInstance), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bynf(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.byng(),
                        Type = Core2.ResourceKeys.auzq(),
                        Note = Core2.ResourceKeys.bynh()
                    }
                }
            }, PropertyAttributes.DontEnum);

            // SetInstance2 is the only function here documented with two parameters, a name and a
            // value. GetInstance2 below takes just the name.
            c.DefineNamedProperty(Core2.ResourceKeys.blox(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(SetInstance2), new MemberNote()
            {
                Type = Core2.ResourceKeys.ahxr(),
                Note = Core2.ResourceKeys.bykg(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.avje()
                    },
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.akni(),
                        Type = Core2.ResourceKeys.ajaf(),
                        Note = Core2.ResourceKeys.byiv()
                    }
                }
            }, PropertyAttributes.DontEnum);

            c.DefineNamedProperty(Core2.ResourceKeys.bupi(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetInstance2), new MemberNote()
            {
                Type = Core2.ResourceKeys.ajaf(),
                Note = Core2.ResourceKeys.bykh(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.avje()
                    }
                },
                ReturnNote = Core2.ResourceKeys.byki()
            }, PropertyAttributes.DontEnum);

            // Despite its name, GetStringValue returns a boolean saying whether the target has the
            // named property.
            c.DefineNamedProperty(Core2.ResourceKeys.blov(), n.FunctionClass.CreateNativeFunction<JsDictionaryObject>(GetStringValue), new MemberNote()
            {
                Type = Core2.ResourceKeys.aksv(),
                Note = Core2.ResourceKeys.bykj(),
                Parameters = new List<ParameterNote>()
                {
                    new ParameterNote()
                    {
                        Name = Core2.ResourceKeys.aknj(),
                        Type = Core2.ResourceKeys.aipx(),
                        Note = Core2.ResourceKeys.avje()
                    }
                },
                ReturnNote = Core2.ResourceKeys.bykk()
            }, PropertyAttributes.DontEnum);
        }
        /// <summary>
        /// Resolution order is the object itself, then a ClassObject's fallback object, then a
        /// ClassConstructor's ParentObject. Null comes back when none of these is a
        /// ModelScriptObject.
        /// </summary>
        static public App.Wrappers.ModelScriptObject Unwrap(JsInstance c) {
            var e = c as App.Wrappers.ModelScriptObject;
            if(e == null && c is DallaRen.Native.ClassObject) {
                e = (c as DallaRen.Native.ClassObject).GetFallbackObject() as App.Wrappers.ModelScriptObject;
            }
            if (e == null && c is DallaRen.Native.ClassConstructor) {
                var f = c as DallaRen.Native.ClassConstructor;
                if(f != null) {
                    e = f.ParentObject as App.Wrappers.ModelScriptObject;
                }
            }
            return e;
        }
        /// <summary>
        /// args[0] is converted before the target is checked, so the argument must be present even
        /// when the result is undefined. Only ClassObject targets are asked for the instance.
        /// </summary>
        internal virtual JsInstance GetInstance2(JsDictionaryObject target, JsInstance[] args) {
            var d = target as ClassObject;
            string form = args[0].ToStringValue();
            if (d != null) {
                return d.GetInstance(form);
            }
            return JsUndefined.Instance;
        }
        /// <summary>
        /// A target that is not a ClassObject gives false, not undefined.
        /// </summary>
        internal virtual JsInstance GetStringValue(JsDictionaryObject target, JsInstance[] args) {
            var b = target as ClassObject;
            string n = args[0].ToStringValue();
            bool d = false;
            if (b != null) {
                d = b.HasProperty(n);
            }
            return Global.BooleanClass.CreateBoolean(d);
        }
        /// <summary>
        /// Only ClassObject targets store the value. Like the other native functions here, it
        /// returns the constructor object itself, not target.
        /// </summary>
        internal virtual JsInstance SetInstance2(JsDictionaryObject target, JsInstance[] args) {
            
            var b = target as ClassObject;
            string n = args[0].ToStringValue();
            if (b != null) {
                b.SetInstance(n, args[1]);
            }
            return this;
        }
        /// <summary>
        /// Fills the model from the hash through fromDb. SaveToDb below is the inverse and writes
        /// the model with toDb.
        /// </summary>
        internal virtual JsInstance LoadFromDb(JsDictionaryObject target, JsInstance[] args) {
            
            var f = Unwrap(target);
            var g = args[0] as Bindings.HashObject;
            f.Model().fromDb(g.GetHash());
            return this;
        }
        internal virtual JsInstance SaveToDb(JsDictionaryObject target, JsInstance[] args) {
            
            var f = Unwrap(target);
            var g = args[0] as Bindings.HashObject;
            f.Model().toDb(g.GetHash());
            return this;
        }
        /// <summary>
        /// Goes through the wrapper's FromJsonData rather than the model directly, so TestExtData
        /// is restored along with the model fields.
        /// </summary>
        internal virtual JsInstance LoadJsonData(JsDictionaryObject target, JsInstance[] args) {
            
            var f = Unwrap(target);
            f.FromJsonData((args[0] as Bindings.HashObject).GetHash());
            return this;
        }
        /// <summary>
        /// Copies target into args[0]. When both are script class objects, the copy goes through a
        /// script-visible hash. Otherwise it falls back to the C# CopyTo from g into h.
        /// </summary>
        internal virtual JsInstance CopyInstance(JsDictionaryObject target, JsInstance[] args) {
            
            var g = Unwrap(target);
            var h = Unwrap(args[0]);
            var j = target as ClassObject;
            var k = args[0] as ClassObject;
            if (j != null && k != null)
            {
                // Example: the target's save function (key ajas, the name bound to SaveJsonData)
                // fills y. Then the argument's load function (key ajar, bound to LoadJsonData)
                // reads y. Both names are looked up on the script objects, so a script class that
                // redefines them takes part in the copy.
                var y = App.Caching.HashScriptClass.WrapHash(Global, new ZmHash());
                InvokeScriptMethod(g, j, new JsInstance[] { y }, Core2.ResourceKeys.ajas());
                InvokeScriptMethod(g, k, new JsInstance[] { y }, Core2.ResourceKeys.ajar());
            }
            else
            {
                g.CopyTo(h);
            }
            return this;
        }
        /// <summary>
        /// Borrows the wrapper's stored visitor. It sets the visitor's Result to the object, visits
        /// a property expression for name l to resolve that member, then calls the resolved
        /// function with e as this. The visitor must be an ExecutionVisitor, and in this code only
        /// Construct sets one, so wrappers made by Wrap or CreateWrapper have none.
        /// </summary>
        private JsInstance InvokeScriptMethod(App.Wrappers.ModelScriptObject c, ClassObject e, JsInstance[] form, string l) {
            var d = new PropertyExpression(l);
            // Both calls in CopyInstance go through g's visitor, so its Result is overwritten each
            // time.
            c.Visitor().Result = e;
            var i = c.Visitor() as DallaRen.ExecutionVisitor;
            i.Visit(d);
            // The function comes from the Result left by Visit. The method then returns whatever
            // Result holds after the call.
            i.ExecuteFunctionAndReturnResult(i.Result as JsFunction, e, form);
            return i.Result;
        }
        internal virtual JsInstance SaveJsonData(JsDictionaryObject target, JsInstance[] args) {
            
            var f = Unwrap(target);
            // The counterpart of LoadJsonData, writing the model fields and TestExtData into the
            // given hash.
            f.toJsonData((args[0] as Bindings.HashObject).GetHash());
            return this;
        }
        internal virtual JsInstance WriteFormHash(JsDictionaryObject target, JsInstance[] args) {
            
            var f = Unwrap(target);
            var g = args[0] as Bindings.HashObject;
            // Hands the hash to the model's FormHash. WriteToHash below does the same with ToHash.
            f.Model().FormHash(g.GetHash());
            return this;
        }
        internal virtual JsInstance WriteToHash(JsDictionaryObject target, JsInstance[] args) {
            
            var f = Unwrap(target);
            var g = args[0] as Bindings.HashObject;
            f.Model().ToHash(g.GetHash());
            return this;
        }
        internal App.Wrappers.ModelScriptObject CreateInstance() {
            // The new wrapper sits on the prototype and gets a fresh ModelBase through
            // InitializeModel.
            return new App.Wrappers.ModelScriptObject(GetPrototype());
        }
        /// <summary>
        /// Constructor arguments c and e are ignored. Only the visitor is kept, for later use by
        /// InvokeScriptMethod.
        /// </summary>
        internal override JsObject Construct(JsInstance[] c, MemType[] e,
        DallaRen.Expressions.IZmScriptVisitor i) {
            var l = CreateInstance();
            l.Visitor(i);
            return l;
        }
        static internal App.Wrappers.ModelScriptObject Wrap(DallaRen.Native.IGlobal c, ModelBase e) {
            // Finds the registered constructor by TypeName in the given global, then wraps the
            // existing model without creating a new one.
            return (c.GetInstance(TypeName) as ModelScriptConstructor).CreateWrapper(e);
        }
        internal App.Wrappers.ModelScriptObject CreateWrapper(ModelBase c) {
            return new App.Wrappers.ModelScriptObject(c, GetPrototype());
        }
        private JsInstance GetTestExtData(JsDictionaryObject c)
        {
            // The getter wraps the model's current TestExtData hash for scripts. The setter below
            // replaces that hash with the one inside a HashObject argument.
            return App.Caching.HashScriptClass.WrapHash(Global, Unwrap(c).Model().TestExtData);
        }
        private JsInstance SetTestExtData(JsDictionaryObject target, JsInstance[] args)
        {
            Unwrap(target).Model().TestExtData = (args[0] as Bindings.HashObject).GetHash();
            return this;
        }
    }
}
