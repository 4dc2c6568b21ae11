/*
 * Builds generated-code text and form-control flags for one table column. FormColumnField wraps a
 * column definition and an optional form field and appends lines of generated source to a caller's
 * StringBuilder. It derives type names by passing the column's DbCommonDataType through
 * DbTypeHelper.DbTypeToName and then NormalizeTypeName. DbTypeHelper is a set of static string
 * maps in which unmatched input passes through unchanged. The HTML attribute collection is parsed
 * once and then cached, and Column must be set before any name or type member is read.
 */
using System;
using System.Text;
using QuanoTec.Sys.Model;
using ResourceKeys = Core2.ResourceKeys;

namespace Core
{

    /// <summary>
    /// Name, type and key members read through Column and throw NullReferenceException while it is
    /// unset; FormField may stay null, and each control-kind check then returns false.
    /// </summary>
    internal class FormColumnField
    {
        /// <summary>
        /// Plain flag stored for callers; nothing in this class reads it.
        /// </summary>
        private bool _isMarked;
        private QuanoTec.Sys.Model.SysSetColumn _column;
        private QuanoTec.Sys.Model.SysSetFormField _formField;

        /// <summary>
        /// ColumnName, SourceName, PropertyName and ItemName all return Column.Name, so every
        /// generated line that combines them uses the same identifier on each side.
        /// </summary>
        internal string ColumnName => this.Column.Name;

        /// <summary>
        /// 字段类型（数据库中的原始字段类型，用于计算成员类型）
        /// </summary>
        internal DbCommonDataType DataType => this.Column.DataType;

        internal string Alias => this.Column.Alias;

        internal int Length => this.Column.Length;

        internal string SourceName => this.Column.Name;

        internal string PropertyName => this.Column.Name;

        /// <summary>
        /// Lowercases only the first character, e.g. "UserName" becomes "userName"; an empty name
        /// throws IndexOutOfRangeException on PropertyName[0].
        /// </summary>
        internal string CamelPropertyName
        {
            get
            {
                return PropertyName[0].ToString().ToLower() + PropertyName.Substring(1);
            }
        }

        internal string ItemName => this.Column.Name;

        internal bool IsMarked
        {
            get { return this._isMarked; }
            set { this._isMarked = value; }
        }

        /// <summary>
        /// 前后端字段
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetColumn Column
        {
            get { return this._column; }
            set { this._column = value; }
        }

        /// <summary>
        /// 前端字段
        /// </summary>
        internal QuanoTec.Sys.Model.SysSetFormField FormField
        {
            get { return this._formField; }
            set { this._formField = value; }
        }

        internal void AppendEntityProperty(StringBuilder c)
        {
            // The mapped name is trimmed before normalizing, so padding around the DbTypeToName
            // result cannot stop a NormalizeTypeName match.
            string typeName = DbTypeHelper.NormalizeTypeName(DbTypeHelper.DbTypeToName(this.DataType).Trim());
            // Emits a three-line XML doc summary holding the raw column name, then two lines built
            // from resource fragments around the column name, the type name and the property name.
            c.AppendLine("        /// <summary>");
            c.AppendLine("        /// " + this.ColumnName);
            c.AppendLine("        /// </summary>");
            c.AppendLine(ResourceKeys.avpo() + this.ColumnName + ResourceKeys.avpp());
            c.AppendLine(ResourceKeys.avpq() + typeName + ResourceKeys.apuv() + this.PropertyName + ResourceKeys.avpr());
        }

        internal void AppendColumnTypeLine(StringBuilder c)
        {
            // One line of the form property name, fragment, mapped type name, closing fragment.
            c.AppendLine(this.PropertyName + ResourceKeys.ahyg() + this.GetMappedTypeName() + ResourceKeys.aiyq());
        }

        /// <summary>
        /// Normalizes the column's type name, then tests it against groups in order and returns the
        /// result of the first group that matches.
        /// </summary>
        internal string GetMappedTypeName()
        {
            var typeName = DbTypeHelper.NormalizeTypeName(DbTypeHelper.DbTypeToName(this.DataType)).Trim();
            // A name of exactly "int" after normalizing lands in this first branch.
            if (typeName == "int" || typeName == ResourceKeys.ahvs())
            {
                return ResourceKeys.aizx();
            }
            if (typeName == ResourceKeys.aizj() || typeName == ResourceKeys.avps())
            {
                return ResourceKeys.ahvp();
            }
            if (typeName == ResourceKeys.aizk() || typeName == ResourceKeys.apps() || typeName == ResourceKeys.ahwg())
            {
                return ResourceKeys.avpt();
            }
            if (typeName == ResourceKeys.aiib() || typeName == ResourceKeys.aizm())
            {
                return ResourceKeys.avpu();
            }
            // This is a substring test, not an equality test, so any normalized name that contains
            // the fragment takes this branch.
            if (typeName.IndexOf(ResourceKeys.ajbl()) > -1)
            {
                return ResourceKeys.avpv();
            }
            // Fallback for any name that no earlier group matched.
            return ResourceKeys.avpw();
        }

        internal void AppendAssignment(StringBuilder c, PageViewModel e)
        {
            // Because PropertyName and ItemName are both Column.Name, both sides of the generated
            // assignment carry the same name.
            c.AppendLine(this.PropertyName + ResourceKeys.avpx() + this.ItemName + ResourceKeys.aiyq());
        }
        internal void AppendReverseAssignment(StringBuilder c, PageViewModel e)
        {
            // Mirror of AppendAssignment with the item and property names in swapped positions.
            c.AppendLine(ResourceKeys.avpy() + this.ItemName + ResourceKeys.ahyg() + this.PropertyName + ResourceKeys.aiyq());
        }

        /// <summary>
        /// True for the picklist, radiolist and checkboxlist tag types; these three list-style
        /// controls count as one kind.
        /// </summary>
        internal bool IsPicklist
        {
            get
            {
                if (this.FormField != null)
                {
                    if (this.FormField.TagType == TagType.picklist
                        || this.FormField.TagType == TagType.radiolist || this.FormField.TagType == TagType.checkboxlist)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 是图片组件
        /// </summary>
        internal bool IsImage
        {
            get
            {
                if (this.FormField != null && this.FormField.TagType == TagType.ctrimage)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 是文件组件
        /// </summary>
        internal bool IsFile
        {
            get
            {
                if (this.FormField != null && this.FormField.TagType == TagType.ctrfile)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Lazy-load guard for _config. It is set before parsing, so a Parse that throws is not
        /// retried, and later reads return whatever _config holds.
        /// </summary>
        private bool _loadFieldConfig = false;
        private System.Collections.Specialized.NameValueCollection _config;
        /// <summary>
        /// 获取设计页配置
        /// </summary>

        internal System.Collections.Specialized.NameValueCollection HtmlAttributes
        {
            // Parses FormField.Html on the first read only. A FormField assigned after that first
            // read is ignored, and a null FormField caches an empty collection.
            get
            {
                if (!this._loadFieldConfig)
                {
                    this._loadFieldConfig = true;
                    if (this.FormField != null)
                    {
                        _config = global::Storage.HtmlAttributes.Parse(this.FormField.Html);
                    }
                    else
                    {
                        _config = new System.Collections.Specialized.NameValueCollection();
                    }
                }

                return _config;
            }
        }

        /// <summary>
        /// 关联文件
        /// </summary>

        internal string HtmlKind
        {
            get
            {
                // NameValueCollection.Get returns null when the key is absent and a comma-joined
                // string when the key appears more than once.
                return this.HtmlAttributes.Get("relationFileType");
            }
        }

        internal string HtmlMode
        {
            get
            {
                return this.HtmlAttributes.Get("showType");
            }
        }

        /// <summary>
        /// 显示字段
        /// </summary>

        internal string HtmlModeSuffix
        {
            get
            {
                // Anything other than exactly "textField", including a missing showType (null),
                // yields an empty suffix.
                if (this.HtmlMode != "textField")
                {
                    return string.Empty;
                }
                return ResourceKeys.ampg();
            }
        }

        internal bool IsTextAreaKind
        {
            get
            {
                // Requires both a textarea tag and the relationFileType value "jyl_smalleditor1";
                // a textarea with any other value is not this kind.
                return this.IsTextArea && this.HtmlKind == "jyl_smalleditor1";
            }
        }

        internal bool IsEditableTextArea
        {
            get
            {
                // Narrows IsTextAreaKind further by excluding one showType value.
                return this.IsTextAreaKind && this.HtmlMode != ResourceKeys.avqa();
            }
        }

        /// <summary>
        /// 是否是小编辑器
        /// </summary>
        internal bool IsTextArea
        {
            get
            {
                if (this.FormField != null && this.FormField.TagType == TagType.textarea)
                {
                    return true;
                }
                return false;
            }
        }

        internal bool IsSpecialControl
        {
            get
            {
                // A textarea counts as special only when it passes IsEditableTextArea; file, image
                // and list controls count unconditionally.
                return this.IsFile || this.IsImage || this.IsPicklist || this.IsEditableTextArea;
            }
        }

        /// <summary>
        /// 字段是ID类型
        /// 1=主键
        /// 2=字符集
        /// 3=树主键
        /// </summary>
        internal bool IsKey
        {
            get
            {
                // Any positive KeyType counts as a key, so a value such as 4 gives true here while
                // KeyKind returns an empty string.
                return this.Column.KeyType > 0;
            }
        }
        /// <summary>
        /// 字段ID类型字符
        /// </summary>
        internal string KeyKind
        {
            get
            {
                // Maps KeyType 1, 2 and 3 to fully qualified type names; every other value,
                // including 0 and negatives, falls through to string.Empty.
                switch (this.Column.KeyType)
                {
                    case 1:
                        return "SysCommon.Model.CommonPkStr";
                    case 2:
                        return "SysCommon.Model.CommonArrStr";
                    case 3:
                        return "SysCommon.Model.CommonTreePkStr";
                }
                return string.Empty;
            }
        }

        internal string SafeName
        {
            get
            {
                // Delegates the name conversion entirely to CaseConverter.NormalizeWithUnderscore.
                return global::Utilities.CaseConverter.NormalizeWithUnderscore(this.Column.Name);
            }
        }

        /// <summary>
        /// Backing field for ParentContext; this class only stores it, and callers assign it.
        /// </summary>
        private PickListNode _viewForm;

        internal PickListNode ParentContext
        {
            get { return this._viewForm; }
            set { this._viewForm = value; }
        }
    }

    /// <summary>
    /// Static string maps for type names. NormalizeTypeName folds alias spellings
    /// case-insensitively into canonical names, while MapTypeAlias and MapTypeFamily compare
    /// exactly; each returns its input unchanged when nothing matches.
    /// </summary>
    internal class DbTypeHelper
    {
        internal static string NormalizeTypeName(string c)
        {
            // Matching uses the lowercased copy, but the fallthrough returns the original c, e.g.
            // "INT" becomes "int" while an unknown "Foo" comes back as "Foo".
            string lower = c.ToLower();
            // Checks run in this order and the first match wins, so a name listed in two groups
            // resolves to the earlier one.
            if (lower == ResourceKeys.aizk())
            {
                return ResourceKeys.ahwg();
            }
            if (lower == "int" || lower == ResourceKeys.avqf() || lower == ResourceKeys.avqh())
            {
                return "int";
            }
            if (lower == ResourceKeys.avps())
            {
                return ResourceKeys.aizj();
            }
            if (lower == ResourceKeys.ajbm() || lower == ResourceKeys.ajbl()
                || lower == ResourceKeys.avqj() || lower == ResourceKeys.avql())
            {
                return ResourceKeys.ajbm();
            }
            if (lower == ResourceKeys.ahvs() || lower == ResourceKeys.avqm())
            {
                return ResourceKeys.ahvs();
            }
            if (lower == ResourceKeys.aizm() || lower == ResourceKeys.avqn())
            {
                return ResourceKeys.ajbp();
            }
            if (lower == ResourceKeys.avqg() || lower == ResourceKeys.avqi() || lower == ResourceKeys.aiit()
                || lower == ResourceKeys.ahuz() || lower == ResourceKeys.avqk() || lower == ResourceKeys.ajtx()
                || lower == ResourceKeys.appu())
            {
                return ResourceKeys.aizl();
            }
            if (lower == ResourceKeys.avqe() || lower == ResourceKeys.akeh() || lower == ResourceKeys.avqo())
            {
                return ResourceKeys.avqp();
            }
            return c;
        }

        internal static string MapTypeAlias(string c)
        {
            // Comparisons here are case-sensitive, so input should already be normalized;
            // otherwise it is returned as given.
            if (c == ResourceKeys.ajtx() || c == ResourceKeys.aizl())
            {
                return ResourceKeys.ahwp();
            }
            if (c == ResourceKeys.aizj())
            {
                return ResourceKeys.ahvp();
            }
            if (c == "int")
            {
                return ResourceKeys.avqq();
            }
            if (c == ResourceKeys.ajbm() || c == ResourceKeys.ahvs())
            {
                return ResourceKeys.avqr();
            }
            if (c == ResourceKeys.ajbp())
            {
                return ResourceKeys.avqs();
            }
            return c;
        }

        internal static string MapTypeFamily(string c)
        {
            // Also case-sensitive, with the first match winning; it maps both canonical and raw
            // spellings.
            if (c == ResourceKeys.aizm())
            {
                return ResourceKeys.ajbp();
            }
            if (c == ResourceKeys.avqg() || c == ResourceKeys.avqi())
            {
                return ResourceKeys.avqv();
            }
            if (c == ResourceKeys.avqf())
            {
                return ResourceKeys.avqx();
            }
            if (c == ResourceKeys.avqj())
            {
                return ResourceKeys.avqu();
            }
            if (c == ResourceKeys.ahvs())
            {
                return ResourceKeys.ajbs();
            }
            if (c == ResourceKeys.avqk() || c == ResourceKeys.ajtx())
            {
                return ResourceKeys.ajto();
            }
            if (c == ResourceKeys.ajbm())
            {
                return ResourceKeys.ajbr();
            }
            if (c == ResourceKeys.ahuz())
            {
                return ResourceKeys.avqw();
            }
            if (c == "int")
            {
                return ResourceKeys.ajad();
            }
            if (c == ResourceKeys.avps())
            {
                return ResourceKeys.avqz();
            }
            if (c == ResourceKeys.avqn())
            {
                return ResourceKeys.avqy();
            }
            if (c == ResourceKeys.avqt())
            {
                return ResourceKeys.avra();
            }
            if (c == ResourceKeys.aizk())
            {
                return ResourceKeys.avrb();
            }
            return c;
        }

        internal static string LowerFirst(string c)
        {
            // Strings shorter than two characters are lowercased whole ("" stays ""); otherwise
            // only the first character changes, e.g. "ABC" becomes "aBC". A null argument throws.
            if (c.Length < 2)
            {
                return c.ToLower();
            }
            return c.Substring(0, 1).ToLower() + c.Substring(1, c.Length - 1);
        }

        /// <summary>
        /// (小写开头)转大写开头
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        internal static string UpperFirst(string c)
        {
            // Mirror of LowerFirst, e.g. "abc" becomes "Abc", while a one-character string is
            // uppercased whole.
            if (c.Length < 2)
            {
                return c.ToUpper();
            }
            return c.Substring(0, 1).ToUpper() + c.Substring(1, c.Length - 1);
        }

        internal static bool IsCustomType(string c)
        {
            // Lowercases the name and returns false for any listed built-in spelling; every other
            // name, including an empty one, counts as custom.
            string lower = c.ToLower();
            if (lower == "int" || lower == ResourceKeys.avps() || lower == ResourceKeys.avqf()
                || lower == ResourceKeys.aizm() || lower == ResourceKeys.avqh() || lower == ResourceKeys.ajbm()
                || lower == ResourceKeys.ajbl() || lower == ResourceKeys.avqj() || lower == ResourceKeys.ahvs()
                || lower == ResourceKeys.akeh() || lower == ResourceKeys.avqk() || lower == ResourceKeys.avqm()
                || lower == ResourceKeys.ajtx() || lower == ResourceKeys.aizk() || lower == ResourceKeys.avql()
                || lower == ResourceKeys.avqn() || lower == ResourceKeys.appu())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取真实类型
        /// </summary>
        internal static string GetShortTypeName(string c)
        {
            // Keeps the text after the last dot, then strips "Ttf" wherever it occurs, e.g.
            // "A.B.OrderTtf" becomes "Order"; input without a dot is processed whole.
            var temp = c.Split('.');
            return temp[temp.Length - 1].Replace("Ttf", "").Replace("QuanoTec.Sys.KModel.", "").Trim();
        }

        /// <summary>
        /// 获取常规类型
        /// </summary>

        internal static string DbTypeToName(QuanoTec.Sys.Model.DbCommonDataType c)
        {
            // DATE and DATETIME map to the same name, and every other enum member takes the
            // default branch.
            switch (c)
            {
                case QuanoTec.Sys.Model.DbCommonDataType.INT:
                    return "int";
                case QuanoTec.Sys.Model.DbCommonDataType.NUMERIC:
                    return ResourceKeys.avqj();
                case QuanoTec.Sys.Model.DbCommonDataType.DATE:
                    return ResourceKeys.aizm();
                case QuanoTec.Sys.Model.DbCommonDataType.DATETIME:
                    return ResourceKeys.aizm();
                default:
                    return ResourceKeys.avqi();
            }
        }
    }

    /// <summary>
    /// Marker with no members; AllowMultiple lets it be applied several times to the same class,
    /// constructor, field, method or property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor |
                    AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property,
        AllowMultiple = true)]
    internal class MarkerAttribute : Attribute
    {
        public MarkerAttribute()
        {
        }
    }
}
