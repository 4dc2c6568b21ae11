/*
 * Registers a script constructor named by ConstName with two DontEnum functions and a read-only
 * prototype. Both functions take a ByteArrayObject as their first argument: one returns the length
 * of its bytes as a number, the other wraps its first byte.
 */
namespace Constructors;

using DallaRen.Native;
using Bindings;
using Storage;
using ResourceKeys = Core2.ResourceKeys;

class ObjectConstructor : JsConstructor {
    internal static readonly string ConstName;

    static ObjectConstructor() {
        ConstName = ResourceKeys.ObjectConstructor_ConstName;
    }
    internal ObjectConstructor(IGlobal g) : base(g) {
        SetFunctionName(ConstName);
        DefineFunctionProperty(ResourceKeys.ObjectConstructor_FunctionName_1, g.FunctionClass.CreateNewFunction<JsDictionaryObject>(CountProperties), PropertyAttributes.DontEnum);
        DefineFunctionProperty(ResourceKeys.ObjectConstructor_FunctionName_2, g.FunctionClass.CreateNewFunction<JsDictionaryObject>(ListKeys), PropertyAttributes.DontEnum);
        DefineProperty(JsFunction.PrototypeKey, g.ObjectClass.CreateObjectFromPrototype(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
    }
    /// <summary>
    /// Throws if args[0] is not a ByteArrayObject or if its byte array is empty.
    /// </summary>
    internal JsInstance ListKeys(JsDictionaryObject self, JsInstance[] args) {
        return Global.ObjectClass.Wrap(((ByteArrayObject)args[0]).GetBytes()[0]);
    }
    internal JsInstance CountProperties(JsDictionaryObject self, JsInstance[] args) {
        return Global.NumberClass.CreateInstance(ArrayHelper.GetLength(((ByteArrayObject)args[0]).GetBytes()));
    }

    internal override void Initialize(IGlobal g) {
        GetPrototype();
    }
}
