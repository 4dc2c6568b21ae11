using System;
using Bindings;

namespace DallaRen.Native
{
    /// <summary>
    /// Date 构造函数：脚本时间为自 1970-01-01 UTC 起的毫秒数。
    /// </summary>
    [Serializable]
    public class JsDateConstructor : JsConstructor
    {
        private static readonly DateTime Origin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        internal JsDateConstructor(IGlobal global)
            : base(global)
        {
            DefineProperty(JsFunction.PrototypeKey, global.ObjectClass.CreateWithConstructor(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
        }

        /// <summary>脚本毫秒数转为本地时间</summary>
        internal static DateTime User(double milliseconds)
        {
            return Origin.AddMilliseconds(milliseconds).ToLocalTime();
        }

        /// <summary>脚本毫秒数转为 UTC 时间</summary>
        internal static DateTime ToUtcDateTime(double milliseconds)
        {
            return Origin.AddMilliseconds(milliseconds);
        }

        internal virtual JsDate CreateNow()
        {
            return CreateFromDateTime(DateTime.Now);
        }

        internal virtual JsDate CreateFromNumber(double milliseconds)
        {
            return new JsDate(milliseconds, GetPrototype());
        }

        internal virtual JsDate CreateFromDateTime(DateTime value)
        {
            return new JsDate(value, GetPrototype());
        }

        internal virtual JsDate CreateFromDateTimeWithParent(DateTime value, JsObject prototype)
        {
            return new JsDate(value, prototype);
        }

        internal JsDate Create()
        {
            return CreateNow();
        }
    }
}
