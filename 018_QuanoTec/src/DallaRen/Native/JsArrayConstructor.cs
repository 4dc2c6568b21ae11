using System;
using App.Wrappers;
using DallaRen.Expressions;

namespace DallaRen.Native
{
    /// <summary>
    /// Array 构造函数：创建脚本数组。
    /// </summary>
    [Serializable]
    public class JsArrayConstructor : JsConstructor
    {
        internal JsArrayConstructor(IGlobal global)
            : base(global)
        {
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        internal JsArray CreateInstance()
        {
            return new JsArray(GetPrototype());
        }

        internal override JsObject Construct(JsInstance[] parameters, MemType[] genericArgs, IZmScriptVisitor visitor)
        {
            var array = CreateInstance();
            for (int i = 0; i < parameters.Length; i++)
            {
                array.SetProperty(i.ToString(), parameters[i]);
            }
            return array;
        }
    }
}
