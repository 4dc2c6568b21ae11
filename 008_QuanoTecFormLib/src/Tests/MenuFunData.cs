/*
 * Describes a function node record that is read from and written to a ZmHash by key name, turns
 * its numeric status into display text and builds a tree item carrying itself.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Xml.Serialization;

namespace QuanoTec.FormLib.Tests
{
    internal class MenuFunData
    {
        private bool _NameChanged = false;
        private int _DealStatus = 0;
        private string _FunName;
        private string _ParentName;
        private string _Notes;
        [XmlAttribute]
        internal bool NameChanged { get { return _NameChanged; } set { this._NameChanged = value; } }
        public bool IsFinish
        {
            get
            {
                // Only status code 1 counts as finished.
                return DealStatus == 1;
            }
        }
        [XmlAttribute]
        internal int DealStatus { get { return _DealStatus; } set { this._DealStatus = value; } }
        [XmlAttribute]
        internal string FunName { get { return _FunName; } set { this._FunName = value; } }
        internal string Notes { get { return _Notes; } set { this._Notes = value; } }
        /// <summary>
        /// Reads all six keys, ResultData included.
        /// </summary>
        internal virtual void readFormData(ZmHash hash)
        {
            NameChanged = hash.GetBoolValue("NameChanged");
            DealStatus = hash.GetIntValue("DealStatus");
            FunName = hash.GetStringValue("FunName");
            ParentName = hash.GetStringValue("ParentName");
            Notes = hash.GetStringValue("Notes");
            ResultData = hash.GetHashValue("ResultData");
        }
        /// <summary>
        /// Status keys are written first, ResultData only when present, and the name fields come
        /// through writeToexcelData so that subset can also be written on its own.
        /// </summary>
        internal virtual void writeToData(ZmHash hash)
        {
            hash.SetValue("NameChanged", NameChanged);
            hash.SetValue("DealStatus", DealStatus);
            if (ResultData != null)
            {
                hash.SetValue("ResultData", ResultData);
            }
            writeToexcelData(hash);
        }
        internal virtual void writeToexcelData(ZmHash hash)
        {
            hash.SetValue("ParentName", ParentName);
            hash.SetValue("FunName", FunName);
            hash.SetValue("Notes", Notes);
        }
        internal CPF.Controls.TreeViewItem CreateTreeItem()
        {
            // Tag links the tree item back to this record, while Header is taken from TreeText
            // once, when the item is created.
            return new CPF.Controls.TreeViewItem
            {
                Tag = this,
                Header = TreeText
            };
        }
        [XmlAttribute]
        internal string ParentName { get { return _ParentName; } set { this._ParentName = value; } }
        public ZmHash ResultData { get; set; }
        public string DealStatusText
        {
            get
            {
                // Code 1 is success and 9 is failure; any other code, 0 included, reads as not
                // fetched.
                switch (DealStatus)
                {
                    case 1:
                        return "获取成功";
                    case 9:
                        return "获取失败";
                    default:
                        return "未获取";
                }
            }
        }
        public string TreeText
        {
            get
            {
                // Example: FunName "A" with status 9 gives "A--获取失败".
                return FunName + "--" + DealStatusText;
            }
        }
    }
}
