/*
 * Builds the condition items of one group. The Begin methods create a pending item held in
 * CurrentItem. BeginPair, BeginSingle, SetOrderBy and SetRange then fill in that pending item, and
 * AddItem appends separate items to a list. WriteTo serialises the pending item and the list into
 * a ZmHash. The setters must follow a Begin call, since they dereference CurrentItem and throw
 * NullReferenceException while it is null.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using DataAccess;

namespace Storage
{
    internal class ConditionGroup
    {
        internal ModelBaseList items = new ModelBaseList();

        internal string GroupName { get; set; }

        internal ConditionItem CurrentItem { get; set; }

        /// <summary>
        /// Replaces any earlier pending item without adding it to the list. Label stays null and
        /// IsEnabled stays false.
        /// </summary>
        internal void BeginItem(string format, string fieldName, string op, string value)
        {
            ConditionItem item = new ConditionItem();
            item.Format = format;
            item.FieldName = fieldName;
            item.Operator = op;
            item.Value = value;
            CurrentItem = item;
        }

        internal void AddItem(string format, string fieldName, string op, string value)
        {
            ConditionItem item = new ConditionItem();
            item.Format = format;
            item.FieldName = fieldName;
            item.Operator = op;
            item.Value = value;
            items.Add(item);
        }

        /// <summary>
        /// Same as BeginItem, but also sets Label and marks the item enabled.
        /// </summary>
        internal void BeginFlaggedItem(string format, string fieldName, string op, string value, string label)
        {
            ConditionItem item = new ConditionItem();
            item.Format = format;
            item.FieldName = fieldName;
            item.Operator = op;
            item.Value = value;
            item.Label = label;
            item.IsEnabled = true;
            CurrentItem = item;
        }

        public void BeginPair(string tag, string note)
        {
            CurrentItem.IsRequired = true;
            CurrentItem.Tag = tag;
            CurrentItem.Note = note;
        }

        /// <summary>
        /// Clears IsRequired but leaves in place any Note set by an earlier BeginPair.
        /// </summary>
        public void BeginSingle(string tag)
        {
            CurrentItem.IsRequired = false;
            CurrentItem.Tag = tag;
        }

        /// <summary>
        /// Sets Kind to 1, where SetRange sets it to 2; both overwrite Title.
        /// </summary>
        public void SetOrderBy(string title)
        {
            CurrentItem.Kind = 1;
            CurrentItem.Title = title;
        }

        public void SetRange(string title, string description)
        {
            CurrentItem.Kind = 2;
            CurrentItem.Title = title;
            CurrentItem.Description = description;
        }

        /// <summary>
        /// The pending item is written only when one exists, but the list key is always set, to an
        /// empty list when nothing was added. The loop casts each entry to ConditionItem, which is
        /// the only type AddItem adds.
        /// </summary>
        public void WriteTo(ZmHash hash)
        {
            if (CurrentItem != null)
            {
                ZmHash currentHash = new ZmHash();
                CurrentItem.ToHash(currentHash);
                hash.Set(ResourceKeys.akna(), currentHash);
            }
            ZmHashList itemList = new ZmHashList();
            foreach (ConditionItem item in items)
            {
                ZmHash itemHash = new ZmHash();
                item.ToHash(itemHash);
                itemList.Add(itemHash);
            }
            hash.Set(ResourceKeys.aknb(), itemList);
        }
    }
}
