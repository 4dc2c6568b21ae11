/*
 * Holds script variables in a name-to-value dictionary, plus a separate single Value slot that the
 * dictionary methods never touch.
 */
using System.Collections.Generic;

namespace Storage
{
    internal class VariableStore
    {
        private object currentValue;

        internal Dictionary<string, object> Values = new Dictionary<string, object>();

        /// <summary>
        /// Inserts or overwrites, so a repeated name never throws; a null name still throws inside
        /// Dictionary.
        /// </summary>
        internal void SetEntry(string name, object value)
        {
            if ( Values.ContainsKey(name) )
            {
                Values[name] = value;
                return;
            }
            Values.Add(name, value);
        }

        public bool HasKey(string name)
        {
            return Values.ContainsKey(name);
        }

        internal object Value
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
            }
        }
    }
}
