using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本的空值（null 与 undefined）共有的行为：空、无原生值、赋值无效、为假。
    /// </summary>
    [Serializable]
    public abstract class JsEmptyValue : JsObject
    {
        internal override bool IsEmpty()
        {
            return true;
        }

        internal override object NativeValue()
        {
            return null;
        }

        internal override void AssignValue(object value)
        {
        }

        internal override bool IsTruthy()
        {
            return false;
        }

        internal override bool ToBoolean()
        {
            return false;
        }
    }
}
