/*
 * Script object that keeps a private string slot beside the inherited native value; the string
 * constructor stores its argument through AssignValue, so after construction stringValue stays
 * null until SetStringValue is called.
 */
using System;
using DallaRen.Expressions;
using DallaRen.Native;
using App.Literals;

namespace Bindings
{
    [Serializable]
    internal class StringObject : JsObject
    {
        private string stringValue;

        [System.Runtime.CompilerServices.SpecialName]
        internal string GetStringValue()
        {
            return this.stringValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetStringValue(string value)
        {
            this.stringValue = value;
        }

        internal StringObject() { }
        internal StringObject(string val)
        {
            this.AssignValue(val);
        }
    }
}
