/*
 * Defines the design-time model of a data list and the nested list-view settings it carries. Each
 * type saves itself to a JObject by calling its base class first and then writing every field
 * under a ResourceKeys key; loading reads the same keys back. datalistAttr is the root: its lists
 * hold source items, view configs, page and section options and action records, and each list is
 * loaded with its element type so entries come back as the right class. ListViewConfig owns
 * ListEditBlock groups and ListFieldSpec fields, which in turn hold ColumnItem entries, and it
 * adds lookup, visibility and display-text helpers over them.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using App.Codegen;
using Core;
using Core2;

namespace QuanoTec.Design {
    /// <summary>
    /// Root design record for a data list; most of its members are lists that start empty and are
    /// replaced wholesale on load.
    /// </summary>
    public class datalistAttr :BaseAttr {
        internal bool IsPaged;
        private string bindingName;

        /// <summary>
        /// Plain wrapper over bindingName with no checks; this is the value saved and loaded under
        /// its own key.
        /// </summary>
        internal string BindingName {
            get { return bindingName; }
            set { bindingName = value; }
        }

        /// <summary>
        /// Writes the base part, then each member in a fixed order. ProcessConfig, the only single
        /// nested object, goes through AddAttrAlways, while every collection goes through AddList.
        /// </summary>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddList(d, Models, jo, ResourceKeys.bjxd());
            JsonHelper2.AddBool(d, IsPaged, jo, ResourceKeys.bjxe());
            JsonHelper2.AddString(d, BindingName, jo, ResourceKeys.bjxf());
            JsonHelper2.AddList(d, DataItems, jo, ResourceKeys.bjxg());
            JsonHelper2.AddList(d, CellItems, jo, ResourceKeys.bjxh());
            JsonHelper2.AddList(d, ProcessActions, jo, ResourceKeys.azrb());
            JsonHelper2.AddList(d, ProcessGroups, jo, ResourceKeys.bjxi());
            JsonHelper2.AddAttrAlways(d, ProcessConfig, jo, ResourceKeys.avbs());
            JsonHelper2.AddList(d, ChangeActions, jo, ResourceKeys.bjxj());
            JsonHelper2.AddList(d, ChangeFuns, jo, ResourceKeys.bjxk());
            JsonHelper2.AddList(d, EventProcesses, jo, ResourceKeys.bjxl());
            JsonHelper2.AddList(d, PageCss, jo, ResourceKeys.bjxm());
            JsonHelper2.AddList(d, ListEdits, jo, ResourceKeys.bjxn());
        }

        /// <summary>
        /// Reads the same thirteen keys that SaveBindingsJson writes, in a different order. Each
        /// GetAttrList call names the element type, so every entry comes back as that class.
        /// </summary>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);
            Models = JsonHelper2.GetAttrList<ListSourceItem>(d, jo, ResourceKeys.bjxd());
            IsPaged = JsonHelper2.GetBool(d, jo, ResourceKeys.bjxe());
            BindingName = JsonHelper2.GetString(d, jo, ResourceKeys.bjxf());
            DataItems = JsonHelper2.GetAttrList<PageOptions>(d, jo, ResourceKeys.bjxg());
            CellItems = JsonHelper2.GetAttrList<SectionOptions>(d, jo, ResourceKeys.bjxh());
            ProcessActions = JsonHelper2.GetAttrList<dataProcessAttr>(d, jo, ResourceKeys.azrb());
            ProcessGroups = JsonHelper2.GetAttrList<dataProcessGroupAttr>(d, jo, ResourceKeys.bjxi());
            ListEdits = JsonHelper2.GetAttrList<ListViewConfig>(d, jo, ResourceKeys.bjxn());
            ChangeActions = JsonHelper2.GetAttrList<changeActionAttr>(d, jo, ResourceKeys.bjxj());
            ChangeFuns = JsonHelper2.GetAttrList<changeFunAttr>(d, jo, ResourceKeys.bjxk());
            // ProcessConfig is the one member that is not overwritten unconditionally. When
            // GetAttr returns null, the instance created by the field initializer is kept, so this
            // load never sets ProcessConfig to null.
            dataProcessConfigAttr config = JsonHelper2.GetAttr<dataProcessConfigAttr>(d, jo, ResourceKeys.avbs());
            if (config != null)
                this.ProcessConfig = config;
            EventProcesses = JsonHelper2.GetAttrList<eventProcessAttr>(d, jo, ResourceKeys.bjxl());
            PageCss = JsonHelper2.GetAttrList<pageCssAttr>(d, jo, ResourceKeys.bjxm());
        }

        /// <summary>
        /// Collections start as empty lists, but LoadBindingsJson assigns each one from the
        /// helper's result, so these initial lists are discarded after a load.
        /// </summary>
        internal List<ListSourceItem> Models = new List<ListSourceItem>();
        internal List<ListViewConfig> ListEdits = new List<ListViewConfig>();
        internal List<PageOptions> DataItems = new List<PageOptions>();
        internal List<SectionOptions> CellItems = new List<SectionOptions>();
        internal List<dataProcessAttr> ProcessActions = new List<dataProcessAttr>();
        internal List<changeActionAttr> ChangeActions = new List<changeActionAttr>();
        internal List<changeFunAttr> ChangeFuns = new List<changeFunAttr>();
        internal List<dataProcessGroupAttr> ProcessGroups = new List<dataProcessGroupAttr>();

        /// <summary>
        /// Created up front so it still holds an object when a load finds no config to put in its
        /// place.
        /// </summary>
        internal dataProcessConfigAttr ProcessConfig = new dataProcessConfigAttr();
        internal List<eventProcessAttr> EventProcesses = new List<eventProcessAttr>();
        internal List<pageCssAttr> PageCss = new List<pageCssAttr>();

        /// <summary>
        /// Returns the first DataItems entry whose Name equals x (ordinal comparison), or null when
        /// none matches. If names repeat, later entries are never reached through this lookup.
        /// </summary>
        internal PageOptions FindDataItem(string x) {
            foreach (var g in DataItems) {
                if (g.Name == x) {
                    return g;
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the same first-match scan over CellItems, keyed on Key rather than Name. A null
        /// result means no section has that key, so the result needs a null check.
        /// </summary>
        internal SectionOptions FindCellTemplate(string pid) {
            foreach (var c2 in CellItems) {
                if (c2.Key == pid) {
                    return c2;
                }
            }
            return null;
        }
    }
}

namespace App.Codegen {
    /// <summary>
    /// Five string settings for one source entry of a data list, each written and read under its
    /// own ResourceKeys key after the base part.
    /// </summary>
    class ListSourceItem :QuanoTec.Design.BaseAttr {
        internal string Key = string.Empty;
        internal string Label = string.Empty;
        internal string Format = string.Empty;
        internal string Path = string.Empty;
        internal string Scope = string.Empty;

        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, Key, jo, ResourceKeys.aimt());
            JsonHelper2.AddString(d, Label, jo, ResourceKeys.bjem());
            JsonHelper2.AddString(d, Format, jo, ResourceKeys.baeo());
            JsonHelper2.AddString(d, Path, jo, ResourceKeys.bjxg());
            JsonHelper2.AddString(d, Scope, jo, ResourceKeys.bjdv());
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);
            Key = JsonHelper2.GetString(d, jo, ResourceKeys.aimt());
            Label = JsonHelper2.GetString(d, jo, ResourceKeys.bjem());
            Format = JsonHelper2.GetString(d, jo, ResourceKeys.baeo());
            Path = JsonHelper2.GetString(d, jo, ResourceKeys.bjxg());
            Scope = JsonHelper2.GetString(d, jo, ResourceKeys.bjdv());
        }
    }
}

namespace App.Codegen {
    /// <summary>
    /// Key and label pair, used both for a block's columns and for a field's children and actions;
    /// it stores only these two strings beyond the base part.
    /// </summary>
    class ColumnItem :QuanoTec.Design.BaseAttr {
        internal string ColumnKey = string.Empty;
        internal string ColumnLabel = string.Empty;

        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, ColumnKey, jo, ResourceKeys.beds());
            JsonHelper2.AddString(d, ColumnLabel, jo, ResourceKeys.aqby());
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);
            ColumnKey = JsonHelper2.GetString(d, jo, ResourceKeys.beds());
            ColumnLabel = JsonHelper2.GetString(d, jo, ResourceKeys.aqby());
        }
    }
}

namespace App.Codegen {
    /// <summary>
    /// A titled group of columns inside a list view. Columns is saved through AddList and restored
    /// through GetAttrList&lt;ColumnItem&gt;, so each column round-trips as a ColumnItem.
    /// </summary>
    class ListEditBlock :QuanoTec.Design.BaseAttr {
        internal string GroupKey = string.Empty;
        internal string GroupTitle = string.Empty;
        internal string GroupType = string.Empty;

        internal List<ColumnItem> Columns = new List<ColumnItem>();

        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, GroupKey, jo, ResourceKeys.ajsv());
            JsonHelper2.AddString(d, GroupTitle, jo, ResourceKeys.apls());
            JsonHelper2.AddString(d, GroupType, jo, ResourceKeys.akso());
            JsonHelper2.AddList(d, Columns, jo, ResourceKeys.bjwb());
        }

        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);
            GroupKey = JsonHelper2.GetString(d, jo, ResourceKeys.ajsv());
            GroupTitle = JsonHelper2.GetString(d, jo, ResourceKeys.apls());
            GroupType = JsonHelper2.GetString(d, jo, ResourceKeys.akso());
            Columns = JsonHelper2.GetAttrList<ColumnItem>(d, jo, ResourceKeys.bjwb());
        }
    }
}

namespace App.Codegen {
    /// <summary>
    /// Settings for one list view: string and integer display options plus Groups and Fields.
    /// FindByName locates a config by its ListName.
    /// </summary>
    class ListViewConfig : QuanoTec.Design.BaseAttr {
        public const string KindListEdit = "listedit";
        public const string KindList = "list";
        public const string KindSub = "sub";
        public const string KindMain = "main";
        public const string KindOne = "one";
        public const string KindWin = "win";
        public const string KindRow = "row";
        public const string KindCell = "cell";
        public const string KindPcRowMobiWin = "pcRowMobiWin";
        public const string KindPcCellMobiWin = "pcCellMobiWin";

        /// <summary>
        /// True for two view kinds compared against ResourceKeys values. One of them, the axdx
        /// value, also makes IsWindowKind true, so a single kind can count as both list and window.
        /// </summary>
        public bool IsListKind { get { return ViewKind == ResourceKeys.aknq() || ViewKind == ResourceKeys.axdx(); } }
        /// <summary>
        /// Checks three ResourceKeys values with exact, case-sensitive string equality, so a
        /// ViewKind that differs only in case matches neither flag.
        /// </summary>
        public bool IsWindowKind { get { return ViewKind == ResourceKeys.aqbs() || ViewKind == ResourceKeys.bjwn() || ViewKind == ResourceKeys.axdx(); } }

        internal string ViewKind = string.Empty;
        internal string Theme = string.Empty;
        internal string Style = string.Empty;
        internal string Skin = string.Empty;
        internal string Template = string.Empty;

        internal int Level;
        internal int Depth;
        internal int Rank;
        internal int Flags;
        internal int Weight;
        internal int Priority;

        internal string Code = string.Empty;
        internal string ListName = string.Empty;
        internal string Tag = string.Empty;
        internal string Remark = string.Empty;
        internal string Caption = string.Empty;
        internal string Subtitle = string.Empty;
        internal string Description = string.Empty;
        internal string Source = string.Empty;
        /// <summary>
        /// Header and Layout start from ResourceKeys values rather than empty strings.
        /// LoadBindingsJson overwrites both with whatever GetString returns, so these defaults
        /// apply only to configs built in code.
        /// </summary>
        internal string Header = ResourceKeys.ahpr();
        internal string Footer = string.Empty;
        internal string Layout = ResourceKeys.ahvf();
        internal List<ListEditBlock> Groups = new List<ListEditBlock>();
        internal List<ListFieldSpec> Fields = new List<ListFieldSpec>();

        /// <summary>
        /// Writes the base part and then all twenty-four members. Each key here is read back by
        /// LoadBindingsJson, so adding a member means adding a matching Add and Get call with the
        /// same key.
        /// </summary>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, Code, jo, ResourceKeys.ahqd());
            JsonHelper2.AddString(d, ListName, jo, ResourceKeys.ajsv());
            JsonHelper2.AddString(d, Caption, jo, ResourceKeys.bjwo());
            JsonHelper2.AddString(d, Subtitle, jo, ResourceKeys.bcgg());
            JsonHelper2.AddInt(d, Flags, jo, ResourceKeys.bjwp());
            JsonHelper2.AddString(d, Source, jo, ResourceKeys.ajua());
            JsonHelper2.AddInt(d, Weight, jo, ResourceKeys.bjwq());
            JsonHelper2.AddInt(d, Priority, jo, ResourceKeys.bjwr());
            JsonHelper2.AddString(d, Header, jo, ResourceKeys.apls());
            JsonHelper2.AddString(d, Footer, jo, ResourceKeys.akso());
            JsonHelper2.AddString(d, Description, jo, ResourceKeys.akkr());
            JsonHelper2.AddString(d, Layout, jo, ResourceKeys.bjws());
            JsonHelper2.AddString(d, Tag, jo, ResourceKeys.bjwt());
            JsonHelper2.AddList(d, Groups, jo, ResourceKeys.bjwu());
            JsonHelper2.AddList(d, Fields, jo, ResourceKeys.bjwv());
            JsonHelper2.AddString(d, Remark, jo, ResourceKeys.baee());
            JsonHelper2.AddString(d, ViewKind, jo, ResourceKeys.bbvo());
            JsonHelper2.AddString(d, Theme, jo, ResourceKeys.bjww());
            JsonHelper2.AddString(d, Style, jo, ResourceKeys.bjwx());
            JsonHelper2.AddString(d, Skin, jo, ResourceKeys.bjwy());
            JsonHelper2.AddString(d, Template, jo, ResourceKeys.bjwz());
            JsonHelper2.AddInt(d, Level, jo, ResourceKeys.bjxa());
            JsonHelper2.AddInt(d, Depth, jo, ResourceKeys.bjxb());
            JsonHelper2.AddInt(d, Rank, jo, ResourceKeys.bjxc());
        }

        /// <summary>
        /// Reads the same keys as SaveBindingsJson in a different order. Groups and Fields are
        /// rebuilt as ListEditBlock and ListFieldSpec lists, replacing the initial empty ones.
        /// </summary>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);

            ViewKind = JsonHelper2.GetString(d, jo, ResourceKeys.bbvo());
            Theme = JsonHelper2.GetString(d, jo, ResourceKeys.bjww());
            Style = JsonHelper2.GetString(d, jo, ResourceKeys.bjwx());
            Skin = JsonHelper2.GetString(d, jo, ResourceKeys.bjwy());
            Template = JsonHelper2.GetString(d, jo, ResourceKeys.bjwz());
            Level = JsonHelper2.GetInt(d, jo, ResourceKeys.bjxa());
            Depth = JsonHelper2.GetInt(d, jo, ResourceKeys.bjxb());
            Rank = JsonHelper2.GetInt(d, jo, ResourceKeys.bjxc());

            Code = JsonHelper2.GetString(d, jo, ResourceKeys.ahqd());
            ListName = JsonHelper2.GetString(d, jo, ResourceKeys.ajsv());
            Caption = JsonHelper2.GetString(d, jo, ResourceKeys.bjwo());
            Subtitle = JsonHelper2.GetString(d, jo, ResourceKeys.bcgg());
            Flags = JsonHelper2.GetInt(d, jo, ResourceKeys.bjwp());
            Source = JsonHelper2.GetString(d, jo, ResourceKeys.ajua());
            Priority = JsonHelper2.GetInt(d, jo, ResourceKeys.bjwr());
            Weight = JsonHelper2.GetInt(d, jo, ResourceKeys.bjwq());
            Header = JsonHelper2.GetString(d, jo, ResourceKeys.apls());
            Footer = JsonHelper2.GetString(d, jo, ResourceKeys.akso());
            Description = JsonHelper2.GetString(d, jo, ResourceKeys.akkr());
            Layout = JsonHelper2.GetString(d, jo, ResourceKeys.bjws());
            Tag = JsonHelper2.GetString(d, jo, ResourceKeys.bjwt());
            Remark = JsonHelper2.GetString(d, jo, ResourceKeys.baee());

            Groups = JsonHelper2.GetAttrList<ListEditBlock>(d, jo, ResourceKeys.bjwu());
            Fields = JsonHelper2.GetAttrList<ListFieldSpec>(d, jo, ResourceKeys.bjwv());
        }

        /// <summary>
        /// Builds one display text per field with BuildDisplayText and joins them with the aixa
        /// separator from ResourceKeys. For example, two fields give text1, the separator, then
        /// text2; with no fields, string.Join receives an empty list and returns an empty string.
        /// </summary>
        internal string JoinFieldTexts() {
            List<string> texts = new List<string>();
            if (Fields.Count > 0) {
                foreach (var field in Fields) {
                    texts.Add(field.BuildDisplayText());
                }
            }
            return string.Join(ResourceKeys.aixa(), texts);
        }

        /// <summary>
        /// Returns the first config whose ListName equals name. It returns null for a null or empty
        /// list or when nothing matches, and duplicates after the first are never returned.
        /// </summary>
        internal static ListViewConfig FindByName(List<ListViewConfig> configs, string name) {
            if (configs == null || configs.Count < 1) {
                return null;
            }
            foreach (var config in configs) {
                if (config.ListName == name) {
                    return config;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps fields whose Span is positive, in their original order. If none qualify but Fields
        /// is not empty, the first field is returned alone, so a non-empty Fields always yields at
        /// least one entry. Example: spans 0, 2, 0 give only the second field; spans 0, 0 give the
        /// first field; no fields give an empty list.
        /// </summary>
        internal List<ListFieldSpec> GetVisibleFields() {
            List<ListFieldSpec> visible = new List<ListFieldSpec>();
            if (Fields.Count > 0) {
                foreach (var field in Fields) {
                    if (field.Span > 0) {
                        visible.Add(field);
                    }
                }
                if (visible.Count < 1) {
                    visible.Add(Fields[0]);
                }
            }
            return visible;
        }
    }
}

namespace App.Codegen {
    /// <summary>
    /// Describes one field in a list view: text settings, integer layout values, editor and view
    /// types, and two ColumnItem lists, plus derived flags and a display string.
    /// </summary>
    class ListFieldSpec :QuanoTec.Design.BaseAttr {
        internal string Id = string.Empty;
        internal string Caption = string.Empty;
        internal string Hint = string.Empty;
        internal string Tip = string.Empty;
        internal string Name = string.Empty;
        internal string Mode = string.Empty;
        internal string Target = string.Empty;
        internal string Placeholder = string.Empty;
        internal string Format = string.Empty;
        internal string Category = string.Empty;
        internal string Extra = string.Empty;

        internal int Order;
        internal int Span;
        internal int Height;
        internal int Index;
        internal int Limit;
        public bool IsEnabled;

        public string EditorType = string.Empty;
        public string ViewType = string.Empty;
        public string Route = string.Empty;
        public string Handler = string.Empty;

        internal List<ColumnItem> Children = new List<ColumnItem>();
        internal List<ColumnItem> Actions = new List<ColumnItem>();

        /// <summary>
        /// True when EditorType equals any of three ResourceKeys values. Any other text, including
        /// a value that differs only in case, gives false.
        /// </summary>
        public bool IsSingleEditor {
            get {
                if (EditorType == ResourceKeys.amel()) {
                    return true;
                }
                if (EditorType == ResourceKeys.amem() || EditorType == ResourceKeys.amen()) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True only when ViewType exactly equals one of six ResourceKeys values.
        /// </summary>
        public bool IsSelectable {
            get {
                if (ViewType == ResourceKeys.aibu() || ViewType == ResourceKeys.akrq() || ViewType == ResourceKeys.akrv()
                    || ViewType == ResourceKeys.ainp() || ViewType == ResourceKeys.aino() || ViewType == ResourceKeys.akrs()) {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Writes all twenty-three members after the base part. Span, Order, Height, Index and
        /// Limit go through AddInt and IsEnabled through AddBool; the rest are strings or
        /// ColumnItem lists.
        /// </summary>
        internal override void SaveBindingsJson(JObject jo, PreCompileWrapper d) {
            base.SaveBindingsJson(jo, d);
            JsonHelper2.AddString(d, Id, jo, ResourceKeys.ahqd());
            JsonHelper2.AddString(d, Name, jo, ResourceKeys.ajsv());
            JsonHelper2.AddString(d, Mode, jo, ResourceKeys.anfy());
            JsonHelper2.AddString(d, Caption, jo, ResourceKeys.bjwc());
            JsonHelper2.AddString(d, Hint, jo, ResourceKeys.bjwd());
            JsonHelper2.AddString(d, Tip, jo, ResourceKeys.baee());
            JsonHelper2.AddString(d, Target, jo, ResourceKeys.akni());
            JsonHelper2.AddString(d, Placeholder, jo, ResourceKeys.ajer());
            JsonHelper2.AddString(d, Format, jo, ResourceKeys.bjwe());
            JsonHelper2.AddString(d, Category, jo, ResourceKeys.akso());
            JsonHelper2.AddString(d, Extra, jo, ResourceKeys.bjwf());
            JsonHelper2.AddInt(d, Span, jo, ResourceKeys.astk());
            JsonHelper2.AddInt(d, Order, jo, ResourceKeys.bjwg());
            JsonHelper2.AddInt(d, Height, jo, ResourceKeys.atwf());
            JsonHelper2.AddInt(d, Index, jo, ResourceKeys.ajvg());
            JsonHelper2.AddInt(d, Limit, jo, ResourceKeys.aqby());
            JsonHelper2.AddBool(d, IsEnabled, jo, ResourceKeys.bjwh());
            JsonHelper2.AddString(d, EditorType, jo, ResourceKeys.bjwi());
            JsonHelper2.AddString(d, ViewType, jo, ResourceKeys.bdez());
            JsonHelper2.AddString(d, Route, jo, ResourceKeys.apls());
            JsonHelper2.AddString(d, Handler, jo, ResourceKeys.bjwj());
            JsonHelper2.AddList(d, Children, jo, ResourceKeys.bjwb());
            JsonHelper2.AddList(d, Actions, jo, ResourceKeys.bjwk());
        }

        /// <summary>
        /// Reads the same twenty-three keys back. Children and Actions are both rebuilt as
        /// ColumnItem lists, each from its own key.
        /// </summary>
        internal override void LoadBindingsJson(JObject jo, PreCompileWrapper d) {
            base.LoadBindingsJson(jo, d);
            Id = JsonHelper2.GetString(d, jo, ResourceKeys.ahqd());
            Name = JsonHelper2.GetString(d, jo, ResourceKeys.ajsv());
            Mode = JsonHelper2.GetString(d, jo, ResourceKeys.anfy());
            Caption = JsonHelper2.GetString(d, jo, ResourceKeys.bjwc());
            Hint = JsonHelper2.GetString(d, jo, ResourceKeys.bjwd());
            Tip = JsonHelper2.GetString(d, jo, ResourceKeys.baee());
            Target = JsonHelper2.GetString(d, jo, ResourceKeys.akni());
            Placeholder = JsonHelper2.GetString(d, jo, ResourceKeys.ajer());
            Format = JsonHelper2.GetString(d, jo, ResourceKeys.bjwe());
            Category = JsonHelper2.GetString(d, jo, ResourceKeys.akso());
            Extra = JsonHelper2.GetString(d, jo, ResourceKeys.bjwf());
            Span = JsonHelper2.GetInt(d, jo, ResourceKeys.astk());
            Order = JsonHelper2.GetInt(d, jo, ResourceKeys.bjwg());
            IsEnabled = JsonHelper2.GetBool(d, jo, ResourceKeys.bjwh());
            EditorType = JsonHelper2.GetString(d, jo, ResourceKeys.bjwi());
            ViewType = JsonHelper2.GetString(d, jo, ResourceKeys.bdez());
            Route = JsonHelper2.GetString(d, jo, ResourceKeys.apls());
            Handler = JsonHelper2.GetString(d, jo, ResourceKeys.bjwj());
            Height = JsonHelper2.GetInt(d, jo, ResourceKeys.atwf());
            Index = JsonHelper2.GetInt(d, jo, ResourceKeys.ajvg());
            Limit = JsonHelper2.GetInt(d, jo, ResourceKeys.aqby());
            Children = JsonHelper2.GetAttrList<ColumnItem>(d, jo, ResourceKeys.bjwb());
            Actions = JsonHelper2.GetAttrList<ColumnItem>(d, jo, ResourceKeys.bjwk());
        }

        /// <summary>
        /// Combines Name, the aiyi separator and the mode-dependent text from getHomecardType. For
        /// a Mode that returns Target unchanged, Name A and Target T give A, the separator, then T.
        /// </summary>
        internal string BuildDisplayText() {
            string cardTemp = getHomecardType();
            return Name + ResourceKeys.aiyi() + cardTemp;
        }

        /// <summary>
        /// Chooses how Target is wrapped, based on Mode. Three modes return Target unchanged; two
        /// others place it between a mode-specific prefix and the shared apqo suffix; any other
        /// mode places it between two copies of aiww.
        /// </summary>
        string getHomecardType() {
            string c = Mode;
            if (c == ResourceKeys.ajup() || c == ResourceKeys.alfj() || c == ResourceKeys.alpx()) {
                return Target;
            } else if (c == ResourceKeys.alpy()) {
                return ResourceKeys.bjwl() + Target + ResourceKeys.apqo();
            } else if (c == ResourceKeys.alpz()) {
                return ResourceKeys.bjwm() + Target + ResourceKeys.apqo();
            } else {
                return ResourceKeys.aiww() + Target + ResourceKeys.aiww();
            }
        }
    }
}
