/*
 * Holds one flow definition record and copies it to and from the framework's key-value data
 * interfaces. ReadData pulls each stored value out of an IGetData by a key obtained from a
 * ResourceKeys method, and WriteData pushes the same values into an ISetData under the same keys,
 * each after the base class has handled its own part. The string properties pass their value
 * through TextHelper.TrimOrNull on assignment, while the numbered extra values sit behind plain
 * Get/Set method pairs that store exactly what they are given. FormUrl derives a form address from
 * FormCode, Priority and FormSuffix plus the Target and App properties, which ReadData and
 * WriteData never touch.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;
using QuanoTec.Sys;
using ResourceKeys = Core2.ResourceKeys;
using TextHelper = Storage.TextHelper;

namespace QuanoTec.Sys.Model
{
    /// <description>SysFlowDefine</description>
    [Serializable()]
    [XmlRoot("SysFlowDefine")]
    public class SysFlowDefine : PackageRemarkModelBase
    {
        /// <summary>
        /// Backing stores for the string properties below; each holds whatever
        /// TextHelper.TrimOrNull returned for the assigned value, never the raw input.
        /// </summary>
        private string flowCode;
        private string flowName;
        private string alias;
        private string department;
        private string owner;
        private string creator;
        private string modifier;
        private string createdTime2;
        private string modifiedTime;
        private string remark3;
        /// <summary>
        /// Extra values reached only through the GetExtraX/SetExtraX pairs, with no TrimOrNull
        /// step, so a string keeps any surrounding spaces it was given; the ints start at 0 and the
        /// strings at null until ReadData or a setter assigns them.
        /// </summary>
        private int extraNumber1;
        private string extraText1;
        private string extraText2;
        private int extraNumber2;
        private int extraNumber3;
        private string extraText3;
        private string extraText4;
        private string extraText5;
        private string extraText6;
        private string extraText7;
        private string extraText8;
        private int extraNumber4;
        private int extraNumber5;
        private string extraText9;
        private string extraText10;
        private string extraText11;
        private string extraText12;
        /// <summary>
        /// FormUrl uses this only when Priority is 2; for any other Priority it is left out of the
        /// address.
        /// </summary>
        private string formCode;
        /// <summary>
        /// Appended by FormUrl, after the separator from ResourceKeys.ajuf(), whenever it is
        /// neither null nor empty.
        /// </summary>
        private string formSuffix;
        private string formTitle;
        private string printRule;
        private string startRule;
        private string approvalNote;
        private string helpLink;
        private string iconPath;
        private string tipText;
        private string colorHex;
        private string targetRef;
        private string reportRef;
        private string contentTemplate;
        private string errorText;
        private string footerNote;

        /// <description>FlowCode</description>
        [XmlAttribute]
        internal string FlowCode { get => this.flowCode; set => this.flowCode = TextHelper.TrimOrNull(value); }

        /// <description>FlowName</description>
        [XmlAttribute]
        internal string FlowName { get => this.flowName; set => this.flowName = TextHelper.TrimOrNull(value); }

        /// <description>Alias</description>
        [XmlAttribute]
        public string Alias { get => this.alias; set => this.alias = TextHelper.TrimOrNull(value); }

        /// <description>SortIndex</description>
        [XmlAttribute]
        internal int SortIndex { get; set; }

        /// <description>Department</description>
        [XmlAttribute]
        internal string Department { get => this.department; set => this.department = TextHelper.TrimOrNull(value); }

        /// <description>Owner</description>
        [XmlAttribute]
        internal string Owner { get => this.owner; set => this.owner = TextHelper.TrimOrNull(value); }

        /// <description>Creator</description>
        [XmlAttribute]
        internal string Creator { get => this.creator; set => this.creator = TextHelper.TrimOrNull(value); }

        /// <description>Modifier</description>
        [XmlAttribute]
        internal string Modifier { get => this.modifier; set => this.modifier = TextHelper.TrimOrNull(value); }

        /// <description>CreatedTime2</description>
        [XmlAttribute]
        internal string CreatedTime2 { get => this.createdTime2; set => this.createdTime2 = TextHelper.TrimOrNull(value); }

        /// <description>ModifiedTime</description>
        [XmlAttribute]
        internal string ModifiedTime { get => this.modifiedTime; set => this.modifiedTime = TextHelper.TrimOrNull(value); }

        /// <summary>
        /// The Get/Set pairs from here down are plain field access; ReadData fills them through the
        /// setters and WriteData reads them through the getters, so each pair must keep the same
        /// key on both sides.
        /// </summary>
        internal int GetExtraNumber1()
        {
            return this.extraNumber1;
        }

        internal void SetExtraNumber1(int value)
        {
            this.extraNumber1 = value;
        }

        internal string GetExtraText1()
        {
            return this.extraText1;
        }

        /// <summary>
        /// Stores the value unchanged: " a " stays " a ", whereas the same text assigned to a
        /// property such as FlowName would go through TrimOrNull first.
        /// </summary>
        internal void SetExtraText1(string value)
        {
            this.extraText1 = value;
        }

        /// <summary>
        /// ExtraText2 is the last value ReadData fetches (key from ResourceKeys.brgi()) and the
        /// second to last WriteData stores.
        /// </summary>
        internal string GetExtraText2()
        {
            return this.extraText2;
        }

        internal void SetExtraText2(string value)
        {
            this.extraText2 = value;
        }

        /// <summary>
        /// Int extras hold any value, including negatives and 0, with no range check.
        /// </summary>
        internal int GetExtraNumber2()
        {
            return this.extraNumber2;
        }

        internal void SetExtraNumber2(int value)
        {
            this.extraNumber2 = value;
        }

        internal int GetExtraNumber3()
        {
            return this.extraNumber3;
        }

        internal void SetExtraNumber3(int value)
        {
            this.extraNumber3 = value;
        }

        internal string GetExtraText3()
        {
            return this.extraText3;
        }

        internal void SetExtraText3(string value)
        {
            this.extraText3 = value;
        }

        internal string GetExtraText4()
        {
            return this.extraText4;
        }

        internal void SetExtraText4(string value)
        {
            this.extraText4 = value;
        }

        internal string GetExtraText5()
        {
            return this.extraText5;
        }

        internal void SetExtraText5(string value)
        {
            this.extraText5 = value;
        }

        internal string GetExtraText6()
        {
            return this.extraText6;
        }

        internal void SetExtraText6(string value)
        {
            this.extraText6 = value;
        }

        internal string GetExtraText7()
        {
            return this.extraText7;
        }

        internal void SetExtraText7(string value)
        {
            this.extraText7 = value;
        }

        internal string GetExtraText8()
        {
            return this.extraText8;
        }

        internal void SetExtraText8(string value)
        {
            this.extraText8 = value;
        }

        /// <summary>
        /// ExtraNumber4 and ExtraNumber5 use the keys from ResourceKeys.bvab() and
        /// ResourceKeys.bjbr() in both ReadData and WriteData.
        /// </summary>
        internal int GetExtraNumber4()
        {
            return this.extraNumber4;
        }

        internal void SetExtraNumber4(int value)
        {
            this.extraNumber4 = value;
        }

        internal int GetExtraNumber5()
        {
            return this.extraNumber5;
        }

        internal void SetExtraNumber5(int value)
        {
            this.extraNumber5 = value;
        }

        internal string GetExtraText9()
        {
            return this.extraText9;
        }

        internal void SetExtraText9(string value)
        {
            this.extraText9 = value;
        }

        internal string GetExtraText10()
        {
            return this.extraText10;
        }

        internal void SetExtraText10(string value)
        {
            this.extraText10 = value;
        }

        internal string GetExtraText11()
        {
            return this.extraText11;
        }

        /// <summary>
        /// Like every extra setter, this neither trims nor converts an empty string to anything
        /// else.
        /// </summary>
        internal void SetExtraText11(string value)
        {
            this.extraText11 = value;
        }

        /// <summary>
        /// Fills this record from data, fetching each value by its own key; every key used here is
        /// used again in WriteData for the same member and with the same int or string type, which
        /// is what lets a value written by WriteData come back here unchanged.
        /// </summary>
        internal override void ReadData(IGetData data)
        {
            // The base part is read before this class's values, matching the order in WriteData.
            base.ReadData(data);
            // Assigning through the properties runs TrimOrNull on each fetched string before it is
            // stored.
            this.FlowCode = data.GetStringValue(ResourceKeys.blgq());
            this.FlowName = data.GetStringValue(ResourceKeys.buyz());
            this.Alias = data.GetStringValue(ResourceKeys.ailu());
            // SortIndex, Priority, ExitRule, Version4 and the other int members use GetIntValue,
            // so their keys must be written with an int in WriteData.
            this.SortIndex = data.GetIntValue(ResourceKeys.blgp());
            this.Department = data.GetStringValue(ResourceKeys.bjdk());
            this.Owner = data.GetStringValue(ResourceKeys.apfm());
            this.Creator = data.GetStringValue(ResourceKeys.buza());
            this.Modifier = data.GetStringValue(ResourceKeys.asvo());
            this.CreatedTime2 = data.GetStringValue(ResourceKeys.andb());
            this.ModifiedTime = data.GetStringValue(ResourceKeys.bahc());
            // ExtraText12 is fetched early here but written last in WriteData; both sides use the
            // key from ResourceKeys.bqop().
            this.SetExtraText12(data.GetStringValue(ResourceKeys.bqop()));
            this.Remark3 = data.GetStringValue(ResourceKeys.bahj());
            this.PrintRule = data.GetStringValue(ResourceKeys.awwd());
            // Priority decides in FormUrl whether FormCode is used as the address or the address
            // is built from its parts.
            this.Priority = data.GetIntValue(ResourceKeys.bjck());
            this.ExitRule = data.GetIntValue(ResourceKeys.blcz());
            this.Version4 = data.GetIntValue(ResourceKeys.blda());
            this.StartRule = data.GetStringValue(ResourceKeys.buzb());
            this.FormCode = data.GetStringValue(ResourceKeys.buzc());
            this.FormSuffix = data.GetStringValue(ResourceKeys.buzd());
            this.FooterNote = data.GetStringValue(ResourceKeys.buze());
            this.ContentTemplate = data.GetStringValue(ResourceKeys.buzf());
            this.ErrorText = data.GetStringValue(ResourceKeys.buzg());
            this.ColorHex = data.GetStringValue(ResourceKeys.buzh());
            this.TargetRef = data.GetStringValue(ResourceKeys.bjbs());
            this.ReportRef = data.GetStringValue(ResourceKeys.buzi());
            this.HelpLink = data.GetStringValue(ResourceKeys.buzj());
            this.IconPath = data.GetStringValue(ResourceKeys.buzk());
            this.TipText = data.GetStringValue(ResourceKeys.buzl());
            this.ApprovalNote = data.GetStringValue(ResourceKeys.buzm());
            this.FormTitle = data.GetStringValue(ResourceKeys.buzn());
            // Manages, SupportImage, Notifies, SupportAttach, CusField, NeedSign and ReserveInt
            // have internal setters, so outside the assembly they can be read but only filled by
            // code such as this.
            this.Manages = data.GetStringValue(ResourceKeys.buzo());
            this.SupportImage = data.GetIntValue(ResourceKeys.bldc());
            this.Notifies = data.GetStringValue(ResourceKeys.buzp());
            this.SupportAttach = data.GetIntValue(ResourceKeys.bldb());
            this.CusField = data.GetStringValue(ResourceKeys.bldd());
            this.NeedSign = data.GetIntValue(ResourceKeys.buzq());
            this.ReserveInt = data.GetIntValue(ResourceKeys.bjbq());
            // From here on the extra values go through SetExtraX, so fetched strings are stored
            // without TrimOrNull.
            this.SetExtraNumber1(data.GetIntValue(ResourceKeys.buzr()));
            this.SetExtraText1(data.GetStringValue(ResourceKeys.buzs()));
            this.SetExtraNumber2(data.GetIntValue(ResourceKeys.buzt()));
            this.SetExtraNumber3(data.GetIntValue(ResourceKeys.buzu()));
            this.SetExtraText3(data.GetStringValue(ResourceKeys.buzv()));
            this.SetExtraText4(data.GetStringValue(ResourceKeys.buzw()));
            this.SetExtraText5(data.GetStringValue(ResourceKeys.buzx()));
            this.SetExtraText6(data.GetStringValue(ResourceKeys.buzy()));
            this.SetExtraText7(data.GetStringValue(ResourceKeys.buzz()));
            this.SetExtraText8(data.GetStringValue(ResourceKeys.bvaa()));
            this.SetExtraNumber4(data.GetIntValue(ResourceKeys.bvab()));
            this.SetExtraNumber5(data.GetIntValue(ResourceKeys.bjbr()));
            this.SetExtraText9(data.GetStringValue(ResourceKeys.bljk()));
            this.SetExtraText10(data.GetStringValue(ResourceKeys.bjbt()));
            this.SetExtraText11(data.GetStringValue(ResourceKeys.bjbu()));
            // Last fetch of the method; anything added after this must also be added to WriteData
            // under the same key.
            this.SetExtraText2(data.GetStringValue(ResourceKeys.brgi()));
        }

		/// <summary>
		/// Writes every member that ReadData fetches, under the identical key, after the base part;
		/// a new member needs a matching line in both methods and the same value type in each, or
		/// it will not survive a write and read.
		/// </summary>
		internal override void WriteData(ISetData data)
        {
            // Base values go first, the same order ReadData uses.
            base.WriteData(data);
            data.SetValue(ResourceKeys.blgq(), this.FlowCode);
            data.SetValue(ResourceKeys.buyz(), this.FlowName);
            data.SetValue(ResourceKeys.ailu(), this.Alias);
            // SortIndex is written as an int, matching the GetIntValue call that reads it back.
            data.SetValue(ResourceKeys.blgp(), this.SortIndex);
            data.SetValue(ResourceKeys.bjdk(), this.Department);
            data.SetValue(ResourceKeys.apfm(), this.Owner);
            data.SetValue(ResourceKeys.buza(), this.Creator);
            data.SetValue(ResourceKeys.asvo(), this.Modifier);
            data.SetValue(ResourceKeys.andb(), this.CreatedTime2);
            data.SetValue(ResourceKeys.bahc(), this.ModifiedTime);
            // Remark3 is written here, right after ModifiedTime, although ReadData fetches
            // ExtraText12 between them; each value keeps its own key in both methods.
            data.SetValue(ResourceKeys.bahj(), this.Remark3);
            data.SetValue(ResourceKeys.awwd(), this.PrintRule);
            data.SetValue(ResourceKeys.bjck(), this.Priority);
            data.SetValue(ResourceKeys.buzb(), this.StartRule);
            data.SetValue(ResourceKeys.buzc(), this.FormCode);
            data.SetValue(ResourceKeys.buzd(), this.FormSuffix);
            // ExitRule and Version4 are written after FormSuffix but read right after Priority;
            // each still uses its own key in both methods.
            data.SetValue(ResourceKeys.blcz(), this.ExitRule);
            data.SetValue(ResourceKeys.blda(), this.Version4);
            data.SetValue(ResourceKeys.buze(), this.FooterNote);
            data.SetValue(ResourceKeys.buzf(), this.ContentTemplate);
            data.SetValue(ResourceKeys.buzg(), this.ErrorText);
            data.SetValue(ResourceKeys.buzh(), this.ColorHex);
            data.SetValue(ResourceKeys.bjbs(), this.TargetRef);
            data.SetValue(ResourceKeys.buzi(), this.ReportRef);
            data.SetValue(ResourceKeys.buzj(), this.HelpLink);
            data.SetValue(ResourceKeys.buzk(), this.IconPath);
            data.SetValue(ResourceKeys.buzl(), this.TipText);
            data.SetValue(ResourceKeys.buzm(), this.ApprovalNote);
            data.SetValue(ResourceKeys.buzn(), this.FormTitle);
            data.SetValue(ResourceKeys.buzo(), this.Manages);
            data.SetValue(ResourceKeys.bldc(), this.SupportImage);
            data.SetValue(ResourceKeys.buzp(), this.Notifies);
            data.SetValue(ResourceKeys.bldb(), this.SupportAttach);
            data.SetValue(ResourceKeys.bldd(), this.CusField);
            data.SetValue(ResourceKeys.buzq(), this.NeedSign);
            data.SetValue(ResourceKeys.bjbq(), this.ReserveInt);
            // The extras are written through their getters, so the exact stored text goes out,
            // untrimmed.
            data.SetValue(ResourceKeys.buzr(), this.GetExtraNumber1());
            data.SetValue(ResourceKeys.buzs(), this.GetExtraText1());
            data.SetValue(ResourceKeys.buzt(), this.GetExtraNumber2());
            data.SetValue(ResourceKeys.buzu(), this.GetExtraNumber3());
            data.SetValue(ResourceKeys.buzv(), this.GetExtraText3());
            data.SetValue(ResourceKeys.buzw(), this.GetExtraText4());
            data.SetValue(ResourceKeys.buzx(), this.GetExtraText5());
            data.SetValue(ResourceKeys.buzy(), this.GetExtraText6());
            data.SetValue(ResourceKeys.buzz(), this.GetExtraText7());
            data.SetValue(ResourceKeys.bvaa(), this.GetExtraText8());
            data.SetValue(ResourceKeys.bvab(), this.GetExtraNumber4());
            data.SetValue(ResourceKeys.bjbr(), this.GetExtraNumber5());
            data.SetValue(ResourceKeys.bljk(), this.GetExtraText9());
            data.SetValue(ResourceKeys.bjbt(), this.GetExtraText10());
            data.SetValue(ResourceKeys.bjbu(), this.GetExtraText11());
            data.SetValue(ResourceKeys.brgi(), this.GetExtraText2());
            // ExtraText12 is written last, using the same key that ReadData fetches it with.
            data.SetValue(ResourceKeys.bqop(), this.GetExtraText12());
        }

        /// <summary>
        /// Same plain access as the other extras, with ExtraText12 stored under the key from
        /// ResourceKeys.bqop().
        /// </summary>
        internal string GetExtraText12()
        {
            return this.extraText12;
        }

        internal void SetExtraText12(string value)
        {
            this.extraText12 = value;
        }

        /// <description>Priority</description>
        [XmlAttribute]
        internal int Priority { get; set; }

        /// <description>Version4</description>
        [XmlAttribute]
        internal int Version4 { get; set; }

        /// <description>Remark3</description>
        [XmlAttribute]
        internal string Remark3 { get => this.remark3; set => this.remark3 = TextHelper.TrimOrNull(value); }

        /// <description>FormCode</description>
        [XmlAttribute]
        internal string FormCode { get => this.formCode; set => this.formCode = TextHelper.TrimOrNull(value); }

        /// <description>FormSuffix</description>
        [XmlAttribute]
        internal string FormSuffix { get => this.formSuffix; set => this.formSuffix = TextHelper.TrimOrNull(value); }

        /// <description>FormTitle</description>
        [XmlAttribute]
        internal string FormTitle { get => this.formTitle; set => this.formTitle = TextHelper.TrimOrNull(value); }

        /// <description>ExitRule</description>
        [XmlAttribute]
        internal int ExitRule { get; set; }

        /// <description>PrintRule</description>
        [XmlAttribute]
        internal string PrintRule { get => this.printRule; set => this.printRule = TextHelper.TrimOrNull(value); }

        /// <description>StartRule</description>
        [XmlAttribute]
        internal string StartRule { get => this.startRule; set => this.startRule = TextHelper.TrimOrNull(value); }

        /// <description>ApprovalNote</description>
        [XmlAttribute]
        internal string ApprovalNote { get => this.approvalNote; set => this.approvalNote = TextHelper.TrimOrNull(value); }

        /// <description>HelpLink</description>
        [XmlAttribute]
        internal string HelpLink { get => this.helpLink; set => this.helpLink = TextHelper.TrimOrNull(value); }

        /// <description>IconPath</description>
        [XmlAttribute]
        internal string IconPath { get => this.iconPath; set => this.iconPath = TextHelper.TrimOrNull(value); }

        /// <description>TipText</description>
        [XmlAttribute]
        internal string TipText { get => this.tipText; set => this.tipText = TextHelper.TrimOrNull(value); }

        /// <description>ColorHex</description>
        [XmlAttribute]
        internal string ColorHex { get => this.colorHex; set => this.colorHex = TextHelper.TrimOrNull(value); }

        /// <description>TargetRef</description>
        [XmlAttribute]
        internal string TargetRef { get => this.targetRef; set => this.targetRef = TextHelper.TrimOrNull(value); }

        /// <description>ReportRef</description>
        [XmlAttribute]
        internal string ReportRef { get => this.reportRef; set => this.reportRef = TextHelper.TrimOrNull(value); }

        /// <description>ContentTemplate</description>
        [XmlAttribute]
        internal string ContentTemplate { get => this.contentTemplate; set => this.contentTemplate = TextHelper.TrimOrNull(value); }

        /// <description>ErrorText</description>
        [XmlAttribute]
        internal string ErrorText { get => this.errorText; set => this.errorText = TextHelper.TrimOrNull(value); }

        /// <description>FooterNote</description>
        [XmlAttribute]
        internal string FooterNote { get => this.footerNote; set => this.footerNote = TextHelper.TrimOrNull(value); }

        /// <description>TargetName</description>
        public string TargetName { get; internal set; }

        /// <description>TargetIgnoreName</description>
        public int TargetIgnoreName { get; internal set; }

        /// <description>TargetPageName</description>
        public string TargetPageName { get; internal set; }

        /// <description>TargetCategoryTame</description>
        public string TargetCategoryTame { get; internal set; }

        /// <description>TargetCategoryIgnoreName</description>
        public int TargetCategoryIgnoreName { get; internal set; }

        /// <description>AppIgnoreName</description>
        public int AppIgnoreName { get; internal set; }

        /// <description>AppCodeName</description>
        public string AppCodeName { get; internal set; }

        /// <description>CategoryName</description>
        public string CategoryName { get; internal set; }

        /// <description>CategoryIgnoreName</description>
        public int CategoryIgnoreName { get; internal set; }

        /// <description>FormUrl</description>
        public string FormUrl
        {
            // Builds the address on each read and stores nothing, so it reflects the current
            // property values. Example: Priority 2, FormCode "Orders", FormSuffix "v2" gives
            // "Orders" + ResourceKeys.ajuf() + "v2"; with Priority 0 and AppIgnoreName 1 the
            // address becomes ResourceKeys.ajsh() + JoinNotEmpty(ResourceKeys.ajsh(),
            // [ResourceKeys.ahpr(), TargetCategoryTame, TargetName, TargetPageName]).
            get
            {
                // Priority 2 keeps FormCode as the whole base of the address.
                string url = this.FormCode;
                // Any other Priority, including the default 0, discards FormCode and builds the
                // address from the App and Target parts.
                if (this.Priority != 2)
                {
                    // Each ignore flag takes effect only when it equals 1, which puts
                    // ResourceKeys.ahpr() in place of that name; 0, 2 or any other value keeps the
                    // name, and TargetPageName has no flag, so it is always passed as it is.
                    url = ResourceKeys.ajsh() + ZmNameSpace.JoinNotEmpty(ResourceKeys.ajsh(), new string[]
                    {
                        this.AppIgnoreName == 1 ? ResourceKeys.ahpr() : this.AppCodeName,
                        this.TargetCategoryIgnoreName == 1 ? ResourceKeys.ahpr() : this.TargetCategoryTame,
                        this.TargetIgnoreName == 1 ? ResourceKeys.ahpr() : this.TargetName,
                        this.TargetPageName
                    });
                }
                // A null or empty FormSuffix adds nothing, so the address ends at its base.
                if (!string.IsNullOrEmpty(this.FormSuffix))
                {
                    url = url + ResourceKeys.ajuf() + this.FormSuffix;
                }
                // With Priority 2, a null FormCode and no suffix, the result is null.
                return url;
            }
        }

        /// <description>SupportImage</description>
        public int SupportImage { get; internal set; }

        /// <description>SupportAttach</description>
        public int SupportAttach { get; internal set; }

        /// <description>Manages</description>
        public string Manages { get; internal set; }

        /// <description>Notifies</description>
        public string Notifies { get; internal set; }

        /// <description>NeedSign</description>
        public int NeedSign { get; internal set; }

        /// <description>CusField</description>
        public string CusField { get; internal set; }

        /// <description>ReserveInt</description>
        public int ReserveInt { get; internal set; }
    }
}
