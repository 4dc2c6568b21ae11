/*
 * Models one constant entry of a pick list and copies its persisted fields to and from keyed data
 * containers, like its owning SysPickList does. ReadData and WriteData cover the code, name, key,
 * label, note, order, value, bind name and change type. The parent link, item type, hint, sort key
 * and children list exist only in memory and are never read or written here. The children list is
 * filled only through AppendItems.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    ///拾取表常量条目 
    /// </summary>
    [System.SerializableAttribute()]
    [XmlRootAttribute("SysPickListConst")]
    public class SysPickListConst : BasicModelBase
    {
        /// <summary>
        /// Unlike ItemName, ItemKey, ItemLabel and ItemNote, the ItemCode and ItemOrder setters
        /// store values without TrimOrNull.
        /// </summary>
        private string itemCodeValue;
        /// <summary>
        /// This is only set through SetParent. SysPickList.ReadData builds entries without calling
        /// it, so it stays null there.
        /// </summary>
        private SysPickList parentValue;
        private string itemNameValue;
        private PickListType itemTypeValue;
        private string itemKeyValue;
        private string itemLabelValue;
        private string hintValue;
        private string itemNoteValue;
        private string itemOrderValue;
        private DataChangeType changeTypeValue;
        private string bindNameValue;
        private string sortKeyValue;

        /// <summary>
        ///(系统维护)拾取条目上级ID
        /// </summary>
        [XmlAttribute()]
        internal string ItemCode
        {
            get
            {
                return itemCodeValue;
            }
            set
            {
                itemCodeValue = value;
            }
        }
        /// <summary>
        ///(系统维护)拾取条目上级对象:SysPickList
        /// </summary>
        internal SysPickList GetParent()
        {
            return parentValue;
        }

        internal void SetParent(SysPickList c)
        {

            parentValue = c;
        }

        /// <summary>
        ///(系统维护)拾取条目上级数据源
        /// </summary>
        [XmlAttribute()]
        internal string ItemName
        {
            get
            {
                return itemNameValue;
            }
            set
            {
                // Values read in ReadData pass through this normalization as well, so stored names
                // are as TrimOrNull returns them.
                itemNameValue = Storage.TextHelper.TrimOrNull( value );
            }
        }

        internal PickListType GetItemType()
        {
            return itemTypeValue;
        }

        internal void SetItemType(PickListType c)
        {

            itemTypeValue = c;
        }

        /// <summary>
        ///(系统维护)拾取条目值Alias
        /// </summary>
        [XmlAttribute()]
        internal string ItemKey
        {
            get
            {
                return itemKeyValue;
            }
            set
            {
                itemKeyValue = Storage.TextHelper.TrimOrNull( value );
            }
        }

        [XmlAttribute()]
        internal string ItemLabel
        {
            get
            {
                return itemLabelValue;
            }
            set
            {
                itemLabelValue = Storage.TextHelper.TrimOrNull( value );
            }
        }

        internal string GetHint()
        {
            return hintValue;
        }

        internal void SetHint(string c)
        {

            hintValue = c;
        }
        /// <summary>
        ///(系统维护)拾取条目父级ID
        /// </summary>
        [XmlAttribute()]
        internal string ItemNote
        {
            get
            {
                return itemNoteValue;
            }
            set
            {
                itemNoteValue = Storage.TextHelper.TrimOrNull( value );
            }
        }
        /// <summary>
        ///(系统维护)拾取条目对象备注
        /// </summary>
        [XmlAttribute()]
        internal string ItemOrder
        {
            get
            {
                return itemOrderValue;
            }
            set
            {
                // This is kept as a raw string, not a number. Any ordering by it compares text,
                // and it is not trimmed.
                itemOrderValue = value;
            }
        }
        /// <summary>
        ///正式库的数据状态
        /// </summary>
        internal DataChangeType GetChangeType()
        {
            return changeTypeValue;
        }

        internal void SetChangeType(DataChangeType c)
        {

            changeTypeValue = c;
        }
        /// <summary>
        ///(扩展拾取表)扩展拾取ID
        /// </summary>
        [XmlAttribute()]
        public string Value { get; set; }

        /// <summary>
        ///子数据源
        /// </summary>
        internal string GetBindName()
        {
            return bindNameValue;
        }

        internal void SetBindName(string c)
        {

            bindNameValue = c;
        }

        internal string GetSortKey()
        {
            return sortKeyValue;
        }

        internal void SetSortKey(string c)
        {

            sortKeyValue = c;
        }

        /// <summary>
        ///(系统方法)子数据
        /// </summary>
        internal List<SysPickListConst> children = new List<SysPickListConst>();

        /// <summary>
        /// Appends the items in their given order after any existing children. There is no
        /// de-duplication, so appending the same list twice doubles its entries.
        /// </summary>
        internal void AppendItems(List<SysPickListConst> value)
        {
            foreach ( SysPickListConst item in value )
            {
                children.Add(item);
            }
        }
        
        /// <summary>
        /// Reads the base part first, then each field under its key. The change type is assigned
        /// only if TryReadEnum succeeds, otherwise it keeps its previous value.
        /// </summary>
        internal override void ReadData(IGetData srcData)
        {
            base.ReadData(srcData);
            this.ItemCode = srcData.GetStringValue(ResourceKeys.bbff());
            this.ItemName = srcData.GetStringValue(ResourceKeys.bjcx());
            this.ItemKey = srcData.GetStringValue(ResourceKeys.bjcy());
            this.ItemLabel = srcData.GetStringValue(ResourceKeys.bjcz());
            this.ItemNote = srcData.GetStringValue(ResourceKeys.bjbw());
            this.ItemOrder = srcData.GetStringValue(ResourceKeys.atls());
            // Value is an auto-property, so it is stored exactly as read, without trimming.
            this.Value = srcData.GetStringValue(ResourceKeys.ajbj());
            this.SetBindName(srcData.GetStringValue(ResourceKeys.asmz()));
            DataChangeType sqbChangeType;
            if ( base.TryReadEnum(srcData, ResourceKeys.bjcw(), out sqbChangeType) )
            {
                this.SetChangeType(sqbChangeType);
            }

        }

        /// <summary>
        /// Writes the same keys that ReadData reads. Children, parent, hint and sort key are not
        /// included, so they are lost in a write-then-read round trip.
        /// </summary>
        internal override void WriteData(ISetData sqoSrc)
        {
            base.WriteData(sqoSrc);
            sqoSrc.SetValue(ResourceKeys.bbff(), this.ItemCode);
            sqoSrc.SetValue(ResourceKeys.bjcx(), this.ItemName);
            sqoSrc.SetValue(ResourceKeys.bjcy(), this.ItemKey);
            sqoSrc.SetValue(ResourceKeys.bjcz(), this.ItemLabel);
            sqoSrc.SetValue(ResourceKeys.bjbw(), this.ItemNote);
            sqoSrc.SetValue(ResourceKeys.atls(), this.ItemOrder);
            sqoSrc.SetValue(ResourceKeys.ajbj(), this.Value);
            sqoSrc.SetValue(ResourceKeys.asmz(), GetBindName());
            // The change type is always written, even if ReadData never set it, in which case it
            // is the enum default.
            base.WriteEnum(sqoSrc, ResourceKeys.bjcw(), GetChangeType());

        }

    }
}
