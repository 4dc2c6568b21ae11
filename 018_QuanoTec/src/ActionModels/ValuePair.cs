/*
 * Stores one column name and value pair, loads and saves it under the akeq and apls keys, and adds
 * it to a generation context's lookup.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace ActionModels
{
    class ValuePair : CodeGen.Pages.NodeBase
    {
        private string columnName;
        private string columnValue;

        public string GetColumnName() { return this.columnName; }
        public void SetColumnName(string value) { this.columnName = value; }
        public string GetColumnValue() { return this.columnValue; }
        public void SetColumnValue(string value) { this.columnValue = value; }

        /// <summary>
        /// Reads the same keys as OnLoad; the two differ only in which base method they call first.
        /// </summary>
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
            this.SetColumnName(data.GetStringValue(Core2.ResourceKeys.akeq()));
            this.SetColumnValue(data.GetStringValue(Core2.ResourceKeys.apls()));
        }
        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            this.SetColumnName(data.GetStringValue(Core2.ResourceKeys.akeq()));
            this.SetColumnValue(data.GetStringValue(Core2.ResourceKeys.apls()));
        }
        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(Core2.ResourceKeys.akeq(), this.GetColumnName());
            data.SetValue(Core2.ResourceKeys.apls(), this.GetColumnValue());
        }

        /// <summary>
        /// Keeps the first value seen for a column name: if the lookup already contains the name,
        /// this pair is skipped and the existing value is left as it is.
        /// </summary>
        internal void AddToDictionary(App.Export.GenerationContext2 context)
        {
            if (!context.GetLookup().ContainsKey(this.GetColumnName()))
            {
                context.GetLookup().Add(this.GetColumnName(), this.GetColumnValue());
            }
        }
    }
}
