/*
 * A script object holding an integer enum value and an optional display text. NativeValue exposes
 * the integer, and ToString returns the text.
 */
namespace Bindings
{
    internal class EnumValueObject : DallaRen.Native.JsObject
    {
        int value;
        string raw;

        internal override object NativeValue()
        {
            return value;
        }

        /// <summary>
        /// newValue must be a boxed int. Any other boxed type, such as a long or a double, fails
        /// the unboxing cast and throws InvalidCastException.
        /// </summary>
        internal override void AssignValue(object newValue)
        {
            this.value = ToInt(newValue);
        }

        internal string Text
        {
            get { return raw; }
            set { raw = value; }
        }

        private int ToInt(object newValue)
        {
            return (int)newValue;
        }

        internal EnumValueObject(DallaRen.Native.JsObject prototype) : base(prototype)
        {
            this.value = 0;
        }
        internal EnumValueObject(int value, DallaRen.Native.JsObject prototype) : base(prototype)
        {
            this.value = value;
        }

        internal EnumValueObject(int value, string text, DallaRen.Native.JsObject prototype) : base(prototype)
        {
            this.value = value;
            Text = text;
        }

        internal int GetIntValue()
        {
            return this.value;
        }

        /// <summary>
        /// Returns Text, which is null for values created without text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
