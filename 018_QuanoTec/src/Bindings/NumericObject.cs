/*
 * Script object that holds a plain int plus an optional text label; NativeValue and GetIntValue
 * expose the int, AssignValue replaces it, and ToString returns the label rather than the number.
 */
using DallaRen.Native;

namespace Bindings
{
    internal class NumericObject : JsObject
    {
        private int value;
        private string label;

        internal override object NativeValue()
        {
            return value;
        }

        internal override void AssignValue(object newValue)
        {
            this.value = Unpack(newValue);
        }

        internal string GetLabel()
        {
            return label;
        }

        internal void SetLabel(string newLabel)
        {
            label = newLabel;
        }

        /// <summary>
        /// This is an exact unbox: a boxed long or double throws InvalidCastException and null
        /// throws NullReferenceException instead of converting.
        /// </summary>
        private int Unpack(object boxed)
        {
            return (int)boxed;
        }

        internal NumericObject(JsObject prototype)
            : base(prototype)
        {
            value = 0;
        }

        internal NumericObject(int value, JsObject prototype)
            : base(prototype)
        {
            this.value = value;
        }

        internal NumericObject(int value, string label, JsObject prototype)
            : base(prototype)
        {
            this.value = value;
            SetLabel(label);
        }

        internal int GetIntValue()
        {
            return value;
        }

        /// <summary>
        /// The label stays null unless the three-argument constructor or SetLabel supplied it, so
        /// ToString can return null.
        /// </summary>
        public override string ToString()
        {
            return GetLabel();
        }
    }
}
