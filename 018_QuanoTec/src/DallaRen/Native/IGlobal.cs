using System;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本的全局对象：各内置类的构造函数、选项、访问器与值的封装。
    /// </summary>
    public interface IGlobal
    {
        JsFunctionConstructor FunctionClass { get; }
        JsStringConstructor StringClass { get; }
        JsBooleanConstructor BooleanClass { get; }
        JsNumberConstructor NumberClass { get; }
        JsObjectConstructor ObjectClass { get; }
        JsIntConstructor IntClass { get; }
        JsLongConstructor LongClass { get; }
        JsDoubleConstructor DoubleClass { get; }
        JsFloatConstructor FloatClass { get; }
        JsDecimalConstructor DecimalClass { get; }
        JsDateConstructor DateClass { get; }
        JsArrayConstructor ArrayClass { get; }
        JsRegExpConstructor RegExpClass { get; }
        JsErrorConstructor ErrorClass { get; }
        JsErrorConstructor TypeErrorClass { get; }
        JsErrorConstructor SyntaxErrorClass { get; }
        JsErrorConstructor RangeErrorClass { get; }
        JsErrorConstructor ReferenceErrorClass { get; }
        Marshaller Marshaller { get; }
        IZmScriptVisitor Visitor { get; }
        Options Options { get; set; }
        DataAccess2.IGlobalContext GlobalContext { get; set; }
        JsInstance NaN { get; }

        bool HasOption(Options option);
        JsInstance WrapClr(object value);
        JsInstance GetInstance(string name);
        void SetInstance(string name, JsInstance value);
    }
}
