/*
 * Holds one script definition record and moves it between the object and a key-value data store.
 * ReadData pulls every value through IGetData and WriteData pushes the same seventeen keys back
 * through ISetData, each after the base class has handled its own fields. Most text values go
 * through properties whose setters pass the input to TextHelper.TrimOrNull. The body, argument,
 * header and footer text live in fields reached only by Get/Set method pairs that store the string
 * as given. Enum values use the base TryReadEnum and WriteEnum helpers.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    [Serializable]
    [XmlRoot("SysSetScript")]
    public class SysSetScript : PackageRemarkModelBase
    {
        private string scriptCode;

        private string scriptTitle;

        private string scriptPath;

        private ScriptReserveInt reserveInt;

        private SetScriptType scriptType;

        private ScriptCatagoryType category;

        private string scriptGroup;

        private string scriptNote;

        private string scriptOwner;

        private string scriptVersion;

        private string scriptSource;

        private string scriptTarget;

        private string scriptExtra;

        /// <summary>
        /// scriptBody, scriptArgs, scriptFooter and scriptHeader have no property, so XmlSerializer
        /// does not see them; they reach storage only through ReadData and WriteData.
        /// </summary>
        private string scriptBody;

        private string scriptArgs;

        private string scriptFooter;

        private string scriptHeader;

        #region
        /// <summary>
        /// XmlSerializer handles only public fields and properties, so on these internal members
        /// the XmlAttribute has effect only once a member is public, as ScriptType is.
        /// </summary>
        [XmlAttribute]
        internal string ScriptCode
        {
            get
            {
                return this.scriptCode;
            }
            // ReadData assigns through this setter rather than the field, so a loaded code is
            // always the TrimOrNull result of the stored text; the other string properties follow
            // the same pattern.
            set { this.scriptCode = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptTitle
        {
            get
            {
                return this.scriptTitle;
            }
            set { this.scriptTitle = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptPath
        {
            get
            {
                return this.scriptPath;
            }
            set { this.scriptPath = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal ScriptReserveInt ReserveInt
        {
            get
            {
                return this.reserveInt;
            }
            set
            {
                this.reserveInt = value;
            }
        }

        /// <summary>
        /// This is the only public property in the class, and so the only one of its attributes
        /// that XmlSerializer writes; the value is stored unchanged.
        /// </summary>
        [XmlAttribute]
        public SetScriptType ScriptType
        {
            get
            {
                return scriptType;
            }
            set
            {
                scriptType = value;
            }
        }

        [XmlAttribute]
        internal ScriptCatagoryType Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        [XmlAttribute]
        internal string ScriptGroup
        {
            get
            {
                return this.scriptGroup;
            }
            set { this.scriptGroup = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptNote
        {
            get
            {
                return this.scriptNote;
            }
            set { this.scriptNote = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptOwner
        {
            get
            {
                return scriptOwner;
            }
            set { scriptOwner = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptVersion
        {
            get
            {
                return scriptVersion;
            }
            set { scriptVersion = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptSource
        {
            get
            {
                return scriptSource;
            }
            set { scriptSource = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptTarget
        {
            get
            {
                return scriptTarget;
            }
            set { scriptTarget = TextHelper.TrimOrNull(value); }
        }
        #endregion

        #region

        [XmlAttribute]
        internal string ScriptExtra
        {
            get
            {
                return this.scriptExtra;
            }
            set { this.scriptExtra = TextHelper.TrimOrNull(value); }
        }
        #endregion



        /// <summary>
        /// Returns the enum name lower-cased with the current culture: a value named AbcDef gives
        /// "abcdef", and a value that matches no defined member gives its number as digits.
        /// </summary>
        internal static String FormatScriptType(SetScriptType c)
        {
            return c.ToString().ToLower();
        }

        internal override void ReadData(IGetData c)
        {
            // Base fields load first; each key below is read exactly once.
            base.ReadData(c);
            ScriptCode = c.GetStringValue(ResourceKeys.ReserveText3());
            ScriptTitle = c.GetStringValue(ResourceKeys.ScriptSerial());
            ScriptPath = c.GetStringValue(ResourceKeys.ScriptCodeName());

            ScriptReserveInt sereserveInt;
            // When TryReadEnum returns false, ReserveInt is left as it was, so a new instance
            // keeps the enum's zero value and a reused one keeps its earlier value; ScriptType and
            // Category behave the same way.
            if (base.TryReadEnum<ScriptReserveInt>(c, ResourceKeys.ReserveInt1(), out sereserveInt))
            {
                ReserveInt = sereserveInt;
            }

            SetScriptType sesetScriptType;
            if (base.TryReadEnum<SetScriptType>(c, ResourceKeys.ScriptKind(), out sesetScriptType))
            {
                ScriptType = sesetScriptType;
            }

            ScriptCatagoryType sscriptCatagoryType;
            if (base.TryReadEnum<ScriptCatagoryType>(c, ResourceKeys.ScriptCategory(), out sscriptCatagoryType))
            {
                Category = sscriptCatagoryType;
            }

            ScriptGroup = c.GetStringValue(ResourceKeys.TableNames());
            ScriptNote = c.GetStringValue(ResourceKeys.RelatedTables());
            ScriptOwner = c.GetStringValue(ResourceKeys.ScriptExpression());
            ScriptVersion = c.GetStringValue(ResourceKeys.ReserveText1());
            ScriptSource = c.GetStringValue(ResourceKeys.SourceCode());
            ScriptTarget = c.GetStringValue(ResourceKeys.Chapter());
            // The header, body, argument and footer text go through Set methods, not properties,
            // so TrimOrNull is not applied to them.
            SetScriptHeader(c.GetStringValue(ResourceKeys.ValidationInfo()));
            ScriptExtra = c.GetStringValue(ResourceKeys.TargetIds());
            SetScriptBody(c.GetStringValue(ResourceKeys.KindTriggerIds()));
            SetScriptArgs(c.GetStringValue(ResourceKeys.ObjectTriggerIds()));
            SetScriptFooter(c.GetStringValue(ResourceKeys.ApiTriggerIds()));
        }

        internal override void WriteData(ISetData c)
        {
            // The method writes exactly the keys that ReadData reads, pairing them key for key.
            // The header key is written last here but read before ScriptExtra in ReadData, so
            // match by key, not by position, when adding one.
            base.WriteData(c);
            c.SetValue(ResourceKeys.ReserveText3(), this.ScriptCode);
            c.SetValue(ResourceKeys.ScriptSerial(), ScriptTitle);
            c.SetValue(ResourceKeys.ScriptCodeName(), ScriptPath);
            base.WriteEnum(c, ResourceKeys.ReserveInt1(), ReserveInt);
            base.WriteEnum(c, ResourceKeys.ScriptKind(), ScriptType);
            base.WriteEnum(c, ResourceKeys.ScriptCategory(), Category);
            c.SetValue(ResourceKeys.TableNames(), ScriptGroup);
            c.SetValue(ResourceKeys.RelatedTables(), ScriptNote);
            c.SetValue(ResourceKeys.ScriptExpression(), ScriptOwner);
            c.SetValue(ResourceKeys.ReserveText1(), ScriptVersion);
            c.SetValue(ResourceKeys.SourceCode(), ScriptSource);
            c.SetValue(ResourceKeys.Chapter(), ScriptTarget);
            c.SetValue(ResourceKeys.TargetIds(), ScriptExtra);
            // The Get methods return the raw stored strings, so whatever text ReadData received
            // for these four keys is written back unchanged.
            c.SetValue(ResourceKeys.KindTriggerIds(), GetScriptBody());
            c.SetValue(ResourceKeys.ObjectTriggerIds(), GetScriptArgs());
            c.SetValue(ResourceKeys.ApiTriggerIds(), GetScriptFooter());
            c.SetValue(ResourceKeys.ValidationInfo(), GetScriptHeader());
        }



        /// <summary>
        /// These are plain accessors for the fields that have no property; unlike the properties,
        /// they do not pass values through TrimOrNull.
        /// </summary>
        internal string GetScriptBody()
        {
            return this.scriptBody;
        }

        internal void SetScriptBody(string c)
        {
            this.scriptBody = c;
        }

        internal string GetScriptArgs()
        {
            return this.scriptArgs;
        }

        internal void SetScriptArgs(string c)
        {
            this.scriptArgs = c;
        }

        internal string GetScriptFooter()
        {
            return this.scriptFooter;
        }

        internal void SetScriptFooter(string c)
        {
            this.scriptFooter = c;
        }

        internal string GetScriptHeader()
        {
            return this.scriptHeader;
        }

        internal void SetScriptHeader(string c)
        {
            this.scriptHeader = c;
        }
    }
}
