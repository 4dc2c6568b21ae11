/*
 * Wraps a nullable DateTime as a script date value kept in the inherited value field. Numbers come
 * in through ToUtcDateTime and go out through ToEpochTime as milliseconds since the epoch, while
 * ToString renders local time in a fixed invariant format. A null value stands for no date: it
 * reads as 0 and prints as an empty string.
 */
using Bindings;

namespace App.Literals
{
    using App.Caching;
    using System;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using DallaRen.Native;

    [Serializable]
    sealed class JsDateInstance : JsDate
    {
        internal JsDateInstance(JsObject c)
            : base(c)
        {
        
            this.value = null;
        }

        [SpecialName]
        internal DateTime? GetDateValue()
        {
            return (DateTime?)base.value;
        }

        [SpecialName]
        internal override void SetEpoch()
        {
            this.value = null;
        }

        [SpecialName]
        internal override object NativeValue()
        {
            return base.value;
        }

        [SpecialName]
        internal override void AssignValue(object c)
        {
            // Null clears the date, DateTime values are stored as they are, doubles are read as
            // epoch milliseconds, and any other type leaves the current value unchanged.
            if (c == null)
            {
                this.value = null;
            }
            else if (c is DateTime?)
            {
                this.value = (DateTime?)c;
            }
            else if (c is DateTime)
            {
                this.value = (DateTime?)c;
            }
            else if (c is double)
            {
                this.value = JsDateConstructor.ToUtcDateTime((double)c);
            }
        }

        internal JsDateInstance(DateTime? c, JsObject e)
            : base(e)
        {
        
            this.value = c;
        }

        internal JsDateInstance(double c, JsObject e)
            : this(new DateTime?(JsDateConstructor.ToUtcDateTime(c)), e)
        {
        }

        [SpecialName]
        internal override bool IsEmpty()
        {
            // Reports false even when the date is null.
            return false;
        }

        internal override double ToNumber()
        {
            return (double)JsDateInstance.ToEpochTime(this.GetDateValue());
        }

        internal static double ToEpochTime(DateTime? c)
        {
            // A null date maps to 0, the epoch itself.
            if (!c.HasValue)
            {
                return 0.0;
            }
            DateTime value = c.Value;
            // Shifting to UTC before subtracting means a Local value gives the same count whatever
            // the machine's time zone.
            value = value.ToUniversalTime();
            return (value.Ticks - JsDate.EpochTicks) / JsDate.TicksPerMillisecond;
        }

        internal static string FormatLocalDate(DateTime? c)
        {
            if (!c.HasValue)
            {
                // No date prints as empty text rather than a formatted time.
                return string.Empty;
            }
            DateTime value = c.Value;
            value = value.ToLocalTime();
            // Invariant culture keeps month names and digits the same on every machine, whatever
            // the current culture.
            return value.ToString(JsDate.LocalFormat, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return JsDateInstance.FormatLocalDate(this.GetDateValue());
        }

        internal override object PrimitiveValue()
        {
            return base.value;
        }

        [SpecialName]
        internal override string GetClassName()
        {
            return Core2.ResourceKeys.bjgu();
        }
    }
}
