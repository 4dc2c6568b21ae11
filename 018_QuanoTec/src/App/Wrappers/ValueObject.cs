/*
 * Script object that holds an arbitrary host value alongside a visitor slot, both plain read/write
 * properties. The value is set at construction and may be null, while the visitor stays null until
 * assigned.
 */
using DallaRen.Expressions;
using DallaRen.Native;

namespace App.Wrappers
{
    internal class ValueObject : DallaRen.Native.JsObject
    {
        private object value;
        private IZmScriptVisitor visitor;

        internal ValueObject(object value, DallaRen.Native.JsObject prototype) : base(prototype)
        {
            Value = value;
        }

        internal virtual object Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        internal IZmScriptVisitor Visitor
        {
            get
            {
                return visitor;
            }
            set
            {
                visitor = value;
            }
        }
    }
}
