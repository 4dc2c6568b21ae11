/*
 * Script Object constructor: builds plain objects on the shared Object prototype, installs the
 * Object prototype methods, and handles Object called as a function. Objects made through
 * CreateWithConstructor and its many alias methods get the Object prototype plus a non-enumerable
 * own constructor property naming a given function, which GetPrototypeOf later follows. Initialize
 * builds the native methods from c.FunctionClass, and an Ecmascript5 option adds the
 * property-definition and accessor-lookup methods.
 */
using System;
using DallaRen.Expressions;
using System.Dynamic;
using Bindings;
using App.Literals;
using Utilities;
using Binding;
using Core2;

namespace DallaRen.Native
{
    /// <summary>
    /// Js的对象构造器
    /// </summary>
    [Serializable]
    public class JsObjectConstructor : JsConstructor
    {
        internal JsObjectConstructor(IGlobal global, JsObject emptyObject, JsObject funcproto)
            : base(global)
        {
            SetFunctionName(ResourceKeys.ajaf()); //初始化为Object
            // The prototype property is the funcproto object passed in, fixed as read-only,
            // non-enumerable and non-deletable.
            DefineProperty(JsFunction.PrototypeKey, funcproto, PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete); //保证不可修改
        }

        internal override void Initialize(IGlobal c)
        {
            JsObject prototype = GetPrototype();
            // Gives the prototype a back-reference to this constructor, non-enumerable like every
            // method added after it.
            prototype.DefineProperty(ResourceKeys.beer(), this, PropertyAttributes.DontEnum);
            // Two keys share ToStringTag, so both produce the same bracketed class-name text.
            prototype.DefineProperty(ResourceKeys.ajci(), c.FunctionClass.Wrap<JsDictionaryObject>(ToStringTag), PropertyAttributes.DontEnum);
            prototype.DefineProperty(ResourceKeys.bwat(), c.FunctionClass.Wrap<JsDictionaryObject>(ToStringTag), PropertyAttributes.DontEnum);
            // This handler returns the receiver itself.
            prototype.DefineProperty(ResourceKeys.bwcz(), c.FunctionClass.Wrap<JsDictionaryObject>(GetStringValue), PropertyAttributes.DontEnum);
            prototype.DefineProperty(ResourceKeys.bwda(), c.FunctionClass.Wrap<JsDictionaryObject>(HasProperty), PropertyAttributes.DontEnum);
            prototype.DefineProperty(ResourceKeys.bwdb(), c.FunctionClass.Wrap<JsDictionaryObject>(IsPrototypeOf), PropertyAttributes.DontEnum);
            prototype.DefineProperty(ResourceKeys.bwdc(), c.FunctionClass.Wrap<JsDictionaryObject>(PropertyIsEnumerable), PropertyAttributes.DontEnum);
            // This method and DefineProperty take no receiver, so they are built as NativeFunction
            // over the function prototype instead of through Wrap.
            prototype.DefineProperty(ResourceKeys.bwdd(), new NativeFunction(new Func<JsInstance[], JsInstance>(GetPrototypeOf), c.FunctionClass.GetPrototype()), PropertyAttributes.DontEnum);

            // Without Options.Ecmascript5 the definition and getter/setter lookup methods are
            // absent from the prototype.
            if (c.HasOption(Options.Ecmascript5))
            {
                prototype.DefineProperty(ResourceKeys.bwde(), new NativeFunction(new Func<JsInstance[], JsInstance>(DefineProperty), c.FunctionClass.GetPrototype()), PropertyAttributes.DontEnum);
                prototype.DefineProperty(ResourceKeys.bwdf(), c.FunctionClass.Wrap<JsDictionaryObject>(LookupGetter), PropertyAttributes.DontEnum);
                prototype.DefineProperty(ResourceKeys.bwdg(), c.FunctionClass.Wrap<JsDictionaryObject>(LookupSetter), PropertyAttributes.DontEnum);
            }
        }

        /// <summary>以 Object 原型建立空对象</summary>
        internal JsObject CreateObject()
        {
            // Uses the Object prototype with no native value and no own constructor property.
            return new JsObject(GetPrototype());
        }

        // 调用处使用的同义名
        internal JsObject Wrap(object value) { return CreateWrapped(value); }
        /// <summary>
        /// Each alias here and on the following lines calls CreateWithConstructor, so none of them
        /// uses the passed function as the new object's prototype.
        /// </summary>
        internal JsObject CreatePrototype(JsFunction constructor) { return CreateWithConstructor(constructor); }
        internal JsObject CreateObjectFromPrototype(JsFunction constructor) { return CreateWithConstructor(constructor); }
        internal JsObject DefinePrototype(JsFunction constructor) { return CreateWithConstructor(constructor); }
        internal JsObject GetMethodClass(JsFunction constructor) { return CreateWithConstructor(constructor); }
        /// <summary>
        /// Returns the Object prototype itself, not a new object.
        /// </summary>
        internal JsObject InstancePrototype { get { return GetPrototype(); } }
        internal JsObject New(JsFunction constructor) { return CreateWithConstructor(constructor); }
        internal JsObject CreateObject(JsFunction constructor) { return CreateWithConstructor(constructor); }
        internal JsObject CreateInstance(JsFunction constructor) { return CreateWithConstructor(constructor); }
        internal JsObject Construct(JsFunction constructor) { return CreateWithConstructor(constructor); }

        /// <summary>以给定对象为原型建立新对象</summary>
        internal JsObject CreateWithPrototype(JsObject prototype)
        {
            return new JsObject(prototype);
        }

        internal JsObject CreateWithConstructor(JsFunction prototype)
        {
            // The new object always gets the Object prototype; the argument, a function, is stored
            // as a non-enumerable own property under the constructor key.
            var copy = new JsObject(GetPrototype());
            var copyField = copy;
            Descriptor descriptor = new ValueDescriptor(copyField, JsFunction.ConstructorNameKey, prototype);
            descriptor.SetEnumerable(false);
            copyField.DefineOwnProperty(descriptor);

            return copy;
        }
        internal JsObject CreateWithPrototype(JsFunction constructor, JsObject parent)
        {
            // Same as CreateWithConstructor except that the caller's parent is the prototype, so
            // the constructor property and the prototype can differ.
            var copy = new JsObject(parent);
            var copyField = copy;
            Descriptor descriptor = new ValueDescriptor(copyField, JsFunction.ConstructorNameKey, constructor);
            descriptor.SetEnumerable(false);
            copyField.DefineOwnProperty(descriptor);
            return copy;
        }
        internal JsObject CreateWrapped(object value)
        {
            // Wraps a native value on the Object prototype; CreateEmpty passes null, which
            // JsObject treats as 0 in ToNumber, true in IsTruthy and undefined in ToJsValue.
            return new JsObject(value, GetPrototype());
        }

        internal JsObject CreateFromValue(object value, JsObject prototype)
        {
            return new JsObject(value, prototype);
        }

        internal JsObject CreateEmpty()
        {
            return CreateWrapped(null);
        }

        internal JsObject CreateCopy(JsObject other)
        {
            // Makes a new empty object whose prototype is other, so other's properties are
            // inherited, not copied.
            return new JsObject(other);
        }

        internal override JsInstance Execute(IZmScriptVisitor visitor, JsDictionaryObject thisArg, JsInstance[] args)
        {
            // With an argument, class names matching three keys are converted to a fresh primitive
            // through the String, Number or Boolean class and any other argument is returned
            // unchanged; with no arguments a new object is made with this constructor as its
            // constructor property.
            if (args.Length != 0)
            {
                var typename = args[0].GetClassName();
                if (typename == ResourceKeys.aipx())
                    return Global.StringClass.CreateString(args[0].ToString());
                if (typename == ResourceKeys.aksw())
                    return Global.NumberClass.CreateNumber(args[0].ToNumber());
                if (typename == ResourceKeys.aksv())
                    return Global.BooleanClass.CreateBoolean(args[0].IsTruthy());
                return args[0];
            }
            return CreateWithConstructor(this);
        }
        #region IConstructor Members
        internal JsInstance ToStringTag(JsDictionaryObject scope, JsInstance[] args)
        {
            // The text is a resource prefix, the receiver's class name and a resource suffix.
            return Global.StringClass.CreateString(ResourceKeys.bwdh() + scope.GetClassName() + ResourceKeys.apxo());
        }
        internal JsInstance GetStringValue(JsDictionaryObject scope, JsInstance[] args)
        {
            return scope;
        }
        internal JsInstance HasProperty(JsDictionaryObject scope, JsInstance[] args)
        {
            // Needs at least one argument and tests only the receiver's own properties, not
            // inherited ones.
            return Global.BooleanClass.CreateBoolean(scope.IsOwnProperty(args[0]));
        }
        internal JsInstance IsPrototypeOf(JsDictionaryObject scope, JsInstance[] args)
        {
            // A receiver whose class name is not the Object key answers false at once.
            if (scope.GetClassName() != ResourceKeys.ajaf()) return Global.BooleanClass.GetFalse();
            while (true)
            {
                IsAncestorOf(scope);
                if (scope == null) return Global.BooleanClass.GetTrue();
                if (ReferenceEquals(scope, this)) return Global.BooleanClass.GetTrue();
            }
        }

        internal JsInstance PropertyIsEnumerable(JsDictionaryObject scope, JsInstance[] args)
        {
            if (!IsOwnProperty(args[0])) return Global.BooleanClass.GetFalse();
            // The property value is read through the receiver and the DontEnum bit is checked on
            // that value's attributes.
            JsInstance temp = scope.GetByValue(args[0]);
            return Global.BooleanClass.CreateBoolean((temp.GetAttributes() & PropertyAttributes.DontEnum) == 0);
        }

        #endregion

        #region 新方法
        internal JsInstance GetPrototypeOf(JsInstance[] args)
        {
            // The argument must have the Object class name or a TypeError is thrown; the result
            // follows its constructor property to that function's prototype property, with
            // JsUndefined.Instance used wherever a step is not a JsObject.
            if (args[0].GetClassName() != ResourceKeys.ajaf()) throw new JsException(Global.TypeErrorClass.CreateDefaultError());
            return ((((args[0] as JsObject)) ?? JsUndefined.Instance).GetProperty(JsFunction.ConstructorNameKey) as JsObject ?? JsUndefined.Instance).GetProperty(JsFunction.PrototypeKey);
        }
        internal JsInstance DefineProperty(JsInstance[] args)
        {
            JsInstance target = args[0];
            // Expects three arguments: a target that must be a JsDictionaryObject, a property name
            // taken through ToString, and a descriptor object turned into a Descriptor; the target
            // itself is returned once the property is defined.
            if (!(target is JsDictionaryObject)) throw new JsException(Global.TypeErrorClass.CreateDefaultError());
            var desc = args[1].ToString();
            var temp = Descriptor.FromDescriptorObject(Global, (JsDictionaryObject)target, desc, args[2]);
            ((JsDictionaryObject)target).DefineOwnProperty(temp);
            return target;
        }
        #endregion
    }
}
