using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// Script definition record. Each member is paired with one data key in ReadFrom and WriteTo,
    /// and that pairing must be the same in both methods. Key names do not follow member names:
    /// ScriptCode uses ReserveText3 and ScriptGroup uses TableNames.
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetScript")]
    public class SysSetScript : PackageRemarkModelBase
    {
        private string ssh;

        private string ssi;

        private string ssj;

        private ScriptReserveInt ssk;

        private SetScriptType ssl;

        private ScriptCatagoryType ssm;

        private string ssn;

        private string sso;

        private string ssp;

        private string ssq;

        private string ssr;

        private string sss;

        private string sst;

        private string ssu;

        private string ssv;

        private string ssw;

        private string ssx;

        #region
        [XmlAttribute]
        internal string ScriptCode
        {
            get
            {
                return this.ssh;
            }
            set { this.ssh = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptTitle
        {
            get
            {
                return this.ssi;
            }
            set { this.ssi = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptPath
        {
            get
            {
                return this.ssj;
            }
            set { this.ssj = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal ScriptReserveInt ReserveInt
        {
            get
            {
                return this.ssk;
            }
            set
            {
                this.ssk = value;
            }
        }

        [XmlAttribute]
        public SetScriptType ScriptType
        {
            get
            {
                return ssl;
            }
            set
            {
                ssl = value;
            }
        }

        [XmlAttribute]
        internal ScriptCatagoryType Category
        {
            get
            {
                return this.ssm;
            }
            set
            {
                this.ssm = value;
            }
        }

        [XmlAttribute]
        internal string ScriptGroup
        {
            get
            {
                return this.ssn;
            }
            set { this.ssn = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptNote
        {
            get
            {
                return this.sso;
            }
            set { this.sso = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptOwner
        {
            get
            {
                return ssp;
            }
            set { ssp = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptVersion
        {
            get
            {
                return ssq;
            }
            set { ssq = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptSource
        {
            get
            {
                return ssr;
            }
            set { ssr = TextHelper.TrimOrNull(value); }
        }

        [XmlAttribute]
        internal string ScriptTarget
        {
            get
            {
                return sss;
            }
            set { sss = TextHelper.TrimOrNull(value); }
        }
        #endregion

        #region

        [XmlAttribute]
        internal string ScriptExtra
        {
            get
            {
                return this.sst;
            }
            set { this.sst = TextHelper.TrimOrNull(value); }
        }
        #endregion



        /// <summary>
        /// Returns the enum member name in lower case, using the current culture's casing rules. An
        /// undefined numeric value comes back as its digits.
        /// </summary>
        internal static String FormatScriptType(SetScriptType c)
        {
            return c.ToString().ToLower();
        }

        /// <summary>
        /// Loads from a data record. Base fields are read first, then this class's keys.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            ScriptCode = c.GetStringValue(ResourceKeys.ReserveText3());
            ScriptTitle = c.GetStringValue(ResourceKeys.ScriptSerial());
            ScriptPath = c.GetStringValue(ResourceKeys.ScriptCodeName());

            ScriptReserveInt sereserveInt;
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
            // The header text is stored under ValidationInfo. WriteTo writes it last, but the
            // order of calls does not matter as long as each key keeps its member.
            SetScriptHeader(c.GetStringValue(ResourceKeys.ValidationInfo()));
            ScriptExtra = c.GetStringValue(ResourceKeys.TargetIds());
            // The body, args, footer and header text is stored as given, with no TrimOrNull as the
            // attribute properties use.
            SetScriptBody(c.GetStringValue(ResourceKeys.KindTriggerIds()));
            SetScriptArgs(c.GetStringValue(ResourceKeys.ObjectTriggerIds()));
            SetScriptFooter(c.GetStringValue(ResourceKeys.ApiTriggerIds()));
        }

        /// <summary>
        /// Mirror of ReadFrom. A key renamed or swapped here must be changed there too, or the
        /// values will cross on the next load.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.ReserveText3(), this.ScriptCode);
            c.SetValue(ResourceKeys.ScriptSerial(), ScriptTitle);
            c.SetValue(ResourceKeys.ScriptCodeName(), ScriptPath);
            // Enums always go through WriteEnum so that TryReadEnum can parse them back on load.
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
            c.SetValue(ResourceKeys.KindTriggerIds(), GetScriptBody());
            c.SetValue(ResourceKeys.ObjectTriggerIds(), GetScriptArgs());
            c.SetValue(ResourceKeys.ApiTriggerIds(), GetScriptFooter());
            c.SetValue(ResourceKeys.ValidationInfo(), GetScriptHeader());
        }



        /// <summary>
        /// These four texts use fields with method accessors, so XML serialization does not carry
        /// them. They move only through ReadFrom and WriteTo.
        /// </summary>
        internal string GetScriptBody()
        {
            return this.ssu;
        }

        internal void SetScriptBody(string c)
        {
            this.ssu = c;
        }

        internal string GetScriptArgs()
        {
            return this.ssv;
        }

        internal void SetScriptArgs(string c)
        {
            this.ssv = c;
        }

        internal string GetScriptFooter()
        {
            return this.ssw;
        }

        internal void SetScriptFooter(string c)
        {
            this.ssw = c;
        }

        internal string GetScriptHeader()
        {
            return this.ssx;
        }

        internal void SetScriptHeader(string c)
        {
            this.ssx = c;
        }
    }
}
