/*
 * Holds the settings of one query condition and flattens them into a ZmHash. The ModelBase fields
 * are written first, then the item's own fields, each under a key supplied by ResourceKeys.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;

namespace DataAccess
{
    internal class ConditionItem : ModelBase
    {
        public bool IsEnabled { get; internal set; }

        public string Label { get; internal set; }

        internal string FieldName { get; set; }

        internal string Operator { get; set; }

        internal string Value { get; set; }

        internal string Format { get; set; }

        public int Kind { get; internal set; }

        public string Title { get; internal set; }

        public string Description { get; internal set; }

        public bool IsRequired { get; internal set; }

        public string Tag { get; internal set; }

        public string Note { get; internal set; }

        /// <summary>
        /// Base fields are written first, then each property. Set overwrites an existing key, so a
        /// property key equal to a base key replaces the base value. Null strings are stored as
        /// null entries rather than skipped, so all twelve property keys are present after the
        /// call.
        /// </summary>
        public override void ToHash(ZmHash hash)
        {
            base.ToHash(hash);
            hash.Set(ResourceKeys.bogo(), IsEnabled);
            hash.Set(ResourceKeys.bogp(), Label);
            hash.Set(ResourceKeys.bogq(), FieldName);
            hash.Set(ResourceKeys.bogr(), Operator);
            hash.Set(ResourceKeys.bogs(), Value);
            hash.Set(ResourceKeys.anga(), Format);
            hash.Set(ResourceKeys.bogt(), Kind);
            hash.Set(ResourceKeys.bogu(), Title);
            hash.Set(ResourceKeys.bogv(), Description);
            hash.Set(ResourceKeys.bogw(), IsRequired);
            hash.Set(ResourceKeys.bogx(), Tag);
            hash.Set(ResourceKeys.bogy(), Note);
        }
    }
}
