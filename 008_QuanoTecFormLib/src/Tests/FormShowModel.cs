/*
 * Holds the content that FormShow displays. SetFileValue turns any value into a string dictionary,
 * and SetControl publishes its keys as the combo list, selects the first key and shows its text.
 * After that, cb_fileSelectedChanged shows the text for whichever key is picked. cb_fileDic must
 * be set through SetFileValue before selection changes can be looked up.
 */
using CPF;
using CPF.Controls;
using System;
using System.Collections.Generic;
using QuanoTec.AppTools;

namespace QuanoTec.FormLib.Tests
{
    public class FormShowModel : CpfObject
    {
        internal string txt_fileText { get { return GetValue<string>(nameof(txt_fileText)); } set { SetValue(value, nameof(txt_fileText)); } }
        internal int cb_fileSelectIndex { get { return GetValue<int>(nameof(cb_fileSelectIndex)); } set { SetValue(value, nameof(cb_fileSelectIndex)); } }
        public List<string> cb_fileDisplayList
        {
            get { return GetValue<List<string>>(nameof(cb_fileDisplayList)); }
            set { SetValue(value, nameof(cb_fileDisplayList)); }
        }
        internal void Load()
        {

        }
        internal void cb_fileSelectedChanged(object sender, EventArgs e)
        {
            // Ignores the event when there is no list or the index falls outside it, for example
            // -1 while nothing is selected.
            if (cb_fileDisplayList == null || cb_fileDisplayList.Count == 0 || cb_fileSelectIndex < 0 || cb_fileSelectIndex > cb_fileDisplayList.Count - 1)
            {
                return;
            }
            var key = cb_fileDisplayList[cb_fileSelectIndex];
            // The key came from cb_fileDic's own keys, so the lookup succeeds while the same
            // dictionary is in place.
            txt_fileText = cb_fileDic[key];
        }
        public void SetFileValue(object value)
        {
            Dictionary<string, string> valueDic = new Dictionary<string, string>();
            if (value is Dictionary<string, string>)
            {
                // The caller's dictionary is used as is, so cb_fileDic shares it rather than
                // holding a copy.
                valueDic = value as Dictionary<string, string>;
            }
            else if (value is Dictionary<string, string>)
            {
                valueDic = value as Dictionary<string, string>;
            }
            else
            {
                // Any other value is wrapped under key "0". Example: 42 becomes {"0": "42"}, and
                // null becomes {"0": ""}.
                valueDic.Add("0", value == null ? "" : value.ToString());
            }
            SetControl(valueDic);
        }
        public Dictionary<string, string> cb_fileDic { get; set; }
        private void SetControl(Dictionary<string, string> valueDic)
        {
            if (valueDic == null)
            {
                return;
            }
            cb_fileDic = valueDic;
            List<string> valueDisplayList = new List<string>();
            foreach (var k in cb_fileDic.Keys)
            {
                valueDisplayList.Add(k);
            }
            cb_fileDisplayList = valueDisplayList;
            // The index is reset before the text is read, so the first key's text is shown; an
            // empty dictionary shows "".
            cb_fileSelectIndex = 0;
            txt_fileText = valueDisplayList.Count > 0 ? cb_fileDic[valueDisplayList[cb_fileSelectIndex]] : "";
        }
    }
}
