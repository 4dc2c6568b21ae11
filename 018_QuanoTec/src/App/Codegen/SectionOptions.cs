/*
 * Holds section-level strings and numbers and copies them to and from a JObject through
 * Core.JsonHelper2. It reuses the same Core2.ResourceKeys keys as PageOptions' scalar fields, but
 * maps them to its own fields. Unlike PageOptions it carries no attribute lists, so a JSON object
 * written by PageOptions loads here with only the scalars picked up. Both serialization methods
 * call the base first, and FindByKey looks up an entry in a list by Key.
 */
using System.Collections.Generic;
using QuanoTec.Design;
using Newtonsoft.Json.Linq;

namespace App.Codegen
{
    /// <summary>
    /// 行.<br />
    /// </summary>
    internal class SectionOptions : BaseAttr
    {
        internal string Identifier = string.Empty;
        internal string Caption2 = string.Empty;
        internal string Key = string.Empty;
        internal string Icon = string.Empty;
        internal string Theme = string.Empty;
        internal string Badge = string.Empty;
        internal string Code2 = string.Empty;
        #region 响应端
        internal int Weight2;
        internal int Rank;
        internal string Link = string.Empty;
        internal string Status = string.Empty;
        internal string Hint2 = string.Empty;
        internal int Depth;
        internal string Note2 = string.Empty;
        /// <summary>
        /// Separator2 and Delimiter2 default to the ahvf() key value. Loading always overwrites
        /// them with whatever GetString returns.
        /// </summary>
        internal string Separator2 = Core2.ResourceKeys.ahvf();
        internal string Prefix2 = string.Empty;
        internal string Suffix2 = string.Empty;
        internal string Delimiter2 = Core2.ResourceKeys.ahvf();
        internal string Footer2 = string.Empty;
        internal string Summary = string.Empty;

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeKind()
        {
            // True only when Caption2 equals the aqif() key value.
            return Caption2 == Core2.ResourceKeys.aqif();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeStyle()
        {
            // Tests Caption2 as well, against the bkcp() key value, so this and
            // ShouldSerializeKind are true for different Caption2 values.
            return Caption2 == Core2.ResourceKeys.bkcp();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeMode()
        {
            // True only when Status equals the bkcq() key value.
            return Status == Core2.ResourceKeys.bkcq();
        }

        #endregion

        #region 序列化与反序列化
        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.SaveBindingsJson(json, wrapper);
            // Each key here carries a different field than in PageOptions: for example ahqd holds
            // Identifier here but OwnerId there, and bkcr holds Caption2 here but Title there.
            Core.JsonHelper2.AddString(wrapper, Identifier, json, Core2.ResourceKeys.ahqd());
            Core.JsonHelper2.AddString(wrapper, Caption2, json, Core2.ResourceKeys.bkcr());
            Core.JsonHelper2.AddString(wrapper, Summary, json, Core2.ResourceKeys.akso());
            Core.JsonHelper2.AddString(wrapper, Key, json, Core2.ResourceKeys.ajsv());
            Core.JsonHelper2.AddString(wrapper, Icon, json, Core2.ResourceKeys.axhz());
            Core.JsonHelper2.AddString(wrapper, Theme, json, Core2.ResourceKeys.bkcs());
            Core.JsonHelper2.AddString(wrapper, Badge, json, Core2.ResourceKeys.ajxu());
            Core.JsonHelper2.AddString(wrapper, Link, json, Core2.ResourceKeys.ajua());
            Core.JsonHelper2.AddInt(wrapper, Depth, json, Core2.ResourceKeys.bkct());
            Core.JsonHelper2.AddString(wrapper, Note2, json, Core2.ResourceKeys.bkcu());
            Core.JsonHelper2.AddString(wrapper, Hint2, json, Core2.ResourceKeys.bkcv());
            Core.JsonHelper2.AddString(wrapper, Status, json, Core2.ResourceKeys.bcnv());
            Core.JsonHelper2.AddInt(wrapper, Weight2, json, Core2.ResourceKeys.bkcw());
            Core.JsonHelper2.AddInt(wrapper, Rank, json, Core2.ResourceKeys.bebs());
            Core.JsonHelper2.AddString(wrapper, Separator2, json, Core2.ResourceKeys.bkcx());
            Core.JsonHelper2.AddString(wrapper, Prefix2, json, Core2.ResourceKeys.bkcy());
            Core.JsonHelper2.AddString(wrapper, Suffix2, json, Core2.ResourceKeys.bkcz());
            Core.JsonHelper2.AddString(wrapper, Code2, json, Core2.ResourceKeys.akkr());
            Core.JsonHelper2.AddString(wrapper, Delimiter2, json, Core2.ResourceKeys.bjws());
            Core.JsonHelper2.AddString(wrapper, Footer2, json, Core2.ResourceKeys.bkda());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // Reads every field from its key after the base load. A field added to
            // SaveBindingsJson needs a matching line here, or its value is lost on reload.
            base.LoadBindingsJson(json, wrapper);
            Identifier = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ahqd());
            Caption2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcr());
            Summary = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akso());
            Key = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajsv());
            Icon = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.axhz());
            Theme = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcs());
            Badge = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajxu());
            Link = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajua());
            // Rank is read before Depth, out of the write order; because each read goes by key,
            // the sequence has no effect.
            Rank = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bebs());
            Depth = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bkct());
            Note2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcu());
            Hint2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcv());
            Status = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bcnv());
            Weight2 = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bkcw());
            Separator2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcx());
            Prefix2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcy());
            Suffix2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcz());
            Code2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akkr());
            Delimiter2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjws());
            Footer2 = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkda());
        }
        #endregion

        #region 业务相关

        /// <summary>
        /// 根据模板名称获取对象.<br />
        /// </summary>
        internal static SectionOptions FindByKey(List<SectionOptions> sections, string key)
        {
            // Returns the first section whose Key equals key; later duplicates are never reached.
            // No match returns null, and a null list throws at the foreach.
            foreach (SectionOptions section in sections)
            {
                if (section.Key == key)
                {
                    return section;
                }
            }

            return null;
        }
        #endregion
    }
}
