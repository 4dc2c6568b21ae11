/*
 * Wraps a DateTime as a script date value that starts at 1 January 1970 UTC unless given a
 * DateTime, or a double converted by JsDateConstructor.User. It turns into whole milliseconds
 * since that epoch for numeric use and into local-time text for string use.
 */
using System;
using System.Globalization;
using Core2;
using DallaRen;
using DallaRen.Native;
namespace Bindings
{
    /// <summary>
    /// 可用对象
    /// </summary>
    [Serializable]
    internal class JsDate : JsObject
    {
        internal override object NativeValue()
        {
            return this.value;
        }

        /// <summary>
        /// A DateTime is stored as is and a double goes through JsDateConstructor.User; any other
        /// type, null included, leaves the current value unchanged.
        /// </summary>
        internal override void AssignValue(object realValue)
        {
            if (realValue is DateTime)
            {
                value = (DateTime)realValue;
            }
            else if(realValue is double)
            {
                value=JsDateConstructor.User((double)realValue);
            }
        }

        internal JsDate(JsObject prototype) : base(prototype)
        {
            this.SetEpoch();
        }

        /// <summary>
        /// Virtual, and called from the prototype-only constructor, so a subclass's override
        /// decides the starting value; the base uses midnight UTC at the Unix epoch.
        /// </summary>
        internal virtual void SetEpoch()
        {
            value = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// 构造函数的初始值
        /// </summary>
        internal JsDate(DateTime obj, JsObject prototype)
            : base(prototype)
        {
            value = obj;
        }

        internal JsDate(double obj, JsObject prototype)
            : this(JsDateConstructor.User(obj), prototype)
        {
        }

        internal override bool IsEmpty()
        {
            return false;
        }

        internal override double ToNumber()
        {
            return ToJsTime((DateTime)this.NativeValue());
        }

        static internal long EpochTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;
        static internal int TicksPerMillisecond = 10000;
        static internal string LocalFormat = ResourceKeys.brcn();
        static internal string ShortDateFormat = ResourceKeys.brco();
        static internal string LongDateFormat = ResourceKeys.brcp();
        static internal string TimeFormat = ResourceKeys.brcq();

        static internal double ToJsTime(DateTime time)
        {
            // Converts to UTC first, so an Unspecified kind is treated as local; the long tick
            // difference is integer-divided before widening, dropping sub-millisecond ticks, e.g.
            // 15,009,999 ticks past the epoch gives 1500.
            return (time.ToUniversalTime().Ticks - EpochTicks) / TicksPerMillisecond;
        }

        static internal string FormatLocal(DateTime time)
        {
            // Converts to local time but formats with the invariant culture, so output follows the
            // machine's time zone, not its regional settings.
            return time.ToLocalTime().ToString(LocalFormat, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return FormatLocal((DateTime)this.NativeValue());
        }

        public DateTime Date()
        {
            return (DateTime)this.NativeValue();
        }

        internal override object PrimitiveValue()
        {
            return this.value;
        }

        internal override string GetClassName()
        {
            return Constant.JsDateTimeTypeName;
        }
    }
}
