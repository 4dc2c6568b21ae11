/*
 * Holds one tab of a form's configuration, tying a form number to a tab code, a URL and a remark.
 * ReadData fills these four values from an IGetData source and WriteData stores them under the
 * same keys, each after BasicModelBase's step; FormSno, URL and TabCode go through
 * TextHelper.TrimOrNull when assigned, Remark does not.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 通用模块选项卡配置
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetFormTab")]
    public class SysSetFormTab : BasicModelBase
    {
        #region Declare

        private string formSno;
        private string remark;
        private string url;
        private string tabCode;
        #endregion
        #region QuickBinding

        /// <Summary>
        /// 表单号
        /// </Summary>
        [XmlAttribute]
        internal string FormSno
        {
            get => formSno;
            set => formSno = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// Remark
        /// </summary>
        [XmlAttribute]
        public string Remark
        {
            get => remark;
            set => remark = value;
        }

        /// <summary>
        /// URL
        /// </summary>
        [XmlAttribute]
        public string URL
        {
            get => url;
            set => url = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 选项卡编码
        /// </summary>
        [XmlAttribute]
        internal string TabCode
        {
            get => tabCode;
            set => tabCode = TextHelper.TrimOrNull(value);
        }
        #endregion QuickBinding
        #region Load/Save

        /// <summary>
        /// Assigns through the setters, so the loaded FormSno, URL and TabCode get the same
        /// TrimOrNull handling as values set in code.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            FormSno = c.GetStringValue(ResourceKeys.akrm());
            Remark = c.GetStringValue(ResourceKeys.atls());
            URL = c.GetStringValue(ResourceKeys.bgfh());
            TabCode = c.GetStringValue(ResourceKeys.bjdd());
        }

        /// <summary>
        /// Keys match those in ReadData one for one; changing one side only would leave a saved tab
        /// unreadable for that value.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.akrm(), FormSno);
            c.SetValue(ResourceKeys.atls(), Remark);
            c.SetValue(ResourceKeys.bgfh(), URL);
            c.SetValue(ResourceKeys.bjdd(), TabCode);
        }
        #endregion
    }
}
