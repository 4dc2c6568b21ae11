/*
 * Holds page-level text and number settings plus three attribute lists, and moves them to and from
 * a JObject through Core.JsonHelper2, each field under its own Core2.ResourceKeys key.
 * SaveBindingsJson and LoadBindingsJson both call the base first, then pair each field with the
 * same key. The key is what matches a field on reload, so the order of lines does not matter. The
 * business methods join the labels or values of Items and RowTitles into one string, and FindByKey
 * selects an entry from a list by Name.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using QuanoTec.Design;

namespace App.Codegen
{
    /// <summary>
    /// A integration.<br />
    /// 整合.<br />
    /// </summary>
    internal class PageOptions : BaseAttr
    {
        internal string OwnerId = string.Empty;
        internal string Title = string.Empty;
        internal string Name = string.Empty;
        internal string Caption = string.Empty;
        internal string Description = string.Empty;
        internal string Heading = string.Empty;
        internal string Code = string.Empty;
        internal int Position;
        internal int Order;
        internal string Footer = string.Empty;
        internal string Format = string.Empty;
        internal string Prefix = string.Empty;
        #region 响应端

        internal int Level;
        internal string Suffix = string.Empty;
        /// <summary>
        /// Separator and Delimiter start as the ahvf() key value rather than empty.
        /// LoadBindingsJson assigns both without a check, so this default only remains on instances
        /// that are never loaded.
        /// </summary>
        internal string Separator = Core2.ResourceKeys.ahvf();
        internal string Header = string.Empty;
        internal string Note = string.Empty;
        internal string Delimiter = Core2.ResourceKeys.ahvf();
        internal string Url = string.Empty;
        internal string Subtitle = string.Empty;

        /// <summary>
        /// These lists start empty, but LoadBindingsJson replaces each with whatever GetAttrList
        /// returns. That is why JoinLabels and JoinValues check for null as well as for empty.
        /// </summary>
        internal List<LinkAttr> Items = new List<LinkAttr>();
        internal List<LinkAttr> RowTitles = new List<LinkAttr>();
        internal List<BannerAttr> ExtraItems = new List<BannerAttr>();

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeOwnerId()
        {
            // True only when OwnerId equals the aqbs() key value; any other value, empty included,
            // gives false.
            return OwnerId == Core2.ResourceKeys.aqbs();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeTitle()
        {
            // Compares Title against the aqif() key value; ShouldSerializeTitleText tests the same
            // field against a different key value.
            return Title == Core2.ResourceKeys.aqif();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeTitleText()
        {
            // Reads Title, not a separate field, so this and ShouldSerializeTitle can only both be
            // true if their two key values are equal.
            return Title == Core2.ResourceKeys.bkcp();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool ShouldSerializeFormat()
        {
            // True only when Format equals the bkcq() key value.
            return Format == Core2.ResourceKeys.bkcq();
        }
        #endregion

        #region 序列化与反序列化
        internal override void SaveBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            // The scalar keys from ahqd through bkda are the same keys SectionOptions uses for its
            // own fields, so both classes share one JSON key layout for these values.
            base.SaveBindingsJson(json, wrapper);
            Core.JsonHelper2.AddString(wrapper, OwnerId, json, Core2.ResourceKeys.ahqd());
            Core.JsonHelper2.AddString(wrapper, Title, json, Core2.ResourceKeys.bkcr());
            Core.JsonHelper2.AddString(wrapper, Subtitle, json, Core2.ResourceKeys.akso());
            Core.JsonHelper2.AddString(wrapper, Name, json, Core2.ResourceKeys.ajsv());
            Core.JsonHelper2.AddString(wrapper, Caption, json, Core2.ResourceKeys.axhz());
            Core.JsonHelper2.AddString(wrapper, Description, json, Core2.ResourceKeys.bkcs());
            Core.JsonHelper2.AddString(wrapper, Heading, json, Core2.ResourceKeys.ajxu());
            Core.JsonHelper2.AddString(wrapper, Footer, json, Core2.ResourceKeys.ajua());
            Core.JsonHelper2.AddInt(wrapper, Level, json, Core2.ResourceKeys.bkct());
            Core.JsonHelper2.AddString(wrapper, Suffix, json, Core2.ResourceKeys.bkcu());
            Core.JsonHelper2.AddString(wrapper, Prefix, json, Core2.ResourceKeys.bkcv());
            Core.JsonHelper2.AddString(wrapper, Format, json, Core2.ResourceKeys.bcnv());
            Core.JsonHelper2.AddInt(wrapper, Position, json, Core2.ResourceKeys.bkcw());
            Core.JsonHelper2.AddInt(wrapper, Order, json, Core2.ResourceKeys.bebs());
            Core.JsonHelper2.AddString(wrapper, Separator, json, Core2.ResourceKeys.bkcx());
            Core.JsonHelper2.AddString(wrapper, Header, json, Core2.ResourceKeys.bkcy());
            Core.JsonHelper2.AddString(wrapper, Note, json, Core2.ResourceKeys.bkcz());
            Core.JsonHelper2.AddString(wrapper, Code, json, Core2.ResourceKeys.akkr());
            Core.JsonHelper2.AddString(wrapper, Delimiter, json, Core2.ResourceKeys.bjws());
            Core.JsonHelper2.AddString(wrapper, Url, json, Core2.ResourceKeys.bkda());
            // Lists are written after the scalars. RowTitles and Items hold LinkAttr and
            // ExtraItems holds BannerAttr, and the load side must read each back with the matching
            // type argument.
            Core.JsonHelper2.AddList(wrapper, RowTitles, json, Core2.ResourceKeys.aksu());
            Core.JsonHelper2.AddList(wrapper, Items, json, Core2.ResourceKeys.bkdb());
            Core.JsonHelper2.AddList(wrapper, ExtraItems, json, Core2.ResourceKeys.bkdc());
        }

        internal override void LoadBindingsJson(JObject json, Core.PreCompileWrapper wrapper)
        {
            base.LoadBindingsJson(json, wrapper);
            OwnerId = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ahqd());
            Title = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcr());
            Subtitle = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akso());
            Name = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajsv());
            Caption = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.axhz());
            Description = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcs());
            Heading = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajxu());
            Footer = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.ajua());
            // Order is read before Level, the reverse of the write order; this is harmless because
            // each value is found by its key.
            Order = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bebs());
            Level = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bkct());
            Suffix = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcu());
            Prefix = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcv());
            Format = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bcnv());
            Position = Core.JsonHelper2.GetInt(wrapper, json, Core2.ResourceKeys.bkcw());
            Separator = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcx());
            Header = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcy());
            Note = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkcz());
            Code = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.akkr());
            Delimiter = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bjws());
            Url = Core.JsonHelper2.GetString(wrapper, json, Core2.ResourceKeys.bkda());
            // These assignments replace the list objects, so any reference to the old lists held
            // elsewhere no longer reflects this instance.
            RowTitles = Core.JsonHelper2.GetAttrList<LinkAttr>(wrapper, json, Core2.ResourceKeys.aksu());
            Items = Core.JsonHelper2.GetAttrList<LinkAttr>(wrapper, json, Core2.ResourceKeys.bkdb());
            ExtraItems = Core.JsonHelper2.GetAttrList<BannerAttr>(wrapper, json, Core2.ResourceKeys.bkdc());
        }
        #endregion

        #region 业务相关
        internal string GetItemTitles()
        {
            // Joins one label per entry in Items, in list order.
            return JoinLabels(Items);
        }

        internal string GetItemKeys()
        {
            // Walks Items in the same order as GetItemTitles, so the Nth value lines up with the
            // Nth title.
            return JoinValues(Items);
        }

        private string JoinLabels(List<LinkAttr> links)
        {
            // Collects link.BuildLabel() for each entry and joins the results with the aixa()
            // separator. A null or empty list leaves labels empty, and string.Join then returns an
            // empty string. For example, three links labelled A, B and C give A, B and C with the
            // separator between each pair.
            List<string> labels = new List<string>();
            if (links != null && links.Count > 0)
            {
                foreach (LinkAttr link in links)
                {
                    labels.Add(link.BuildLabel());
                }
            }

            return string.Join(Core2.ResourceKeys.aixa(), labels);
        }

        private string JoinValues(List<LinkAttr> links)
        {
            // Same shape as JoinLabels, but uses ResolveValue() for each link. Null or empty input
            // also produces an empty string.
            List<string> values = new List<string>();
            if (links != null && links.Count > 0)
            {
                foreach (LinkAttr link in links)
                {
                    values.Add(link.ResolveValue());
                }
            }

            return string.Join(Core2.ResourceKeys.aixa(), values);
        }

        internal string GetRowTitles()
        {
            // RowTitles uses the same label join as Items.
            return JoinLabels(RowTitles);
        }


        /// <summary>
        /// 根据模板名称获取模型.<br />
        /// Gets the model based on the template name.<br />
        /// </summary>
        internal static PageOptions FindByKey(List<PageOptions> options, string key)
        {
            // Linear scan that returns the first option whose Name equals key by ordinal
            // comparison. Later duplicates are never reached, no match gives null, and a null list
            // throws when the foreach starts.
            foreach (PageOptions option in options)
            {
                if (option.Name == key)
                {
                    return option;
                }
            }

            return null;
        }
        #endregion
    }
}
