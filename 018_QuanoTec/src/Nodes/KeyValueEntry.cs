/*
 * Holds one key string and one value string and keeps both in a data record under two fixed keys.
 * ColumnDefinition stores its suffix under the same key used here for the key.
 */
using App.Export;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace Nodes
{
    internal class KeyValueEntry
      : ModelBase2
    {
        private string key;

        private string value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetKey() => key;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetKey(string  text) => key = text;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue() => value;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string  text) => value = text;

        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.ReadFields(data);
            SetKey(data.GetStringValue(ResourceKeys.aizf()));
            SetValue(data.GetStringValue(ResourceKeys.ajer()));
        }

        /// <summary>
        /// Writes only the key and the value. Unlike ReadFields, it does not call the base method.
        /// </summary>
        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            data.SetValue(ResourceKeys.aizf(), GetKey());
            data.SetValue(ResourceKeys.ajer(), GetValue());
        }
    }
}
