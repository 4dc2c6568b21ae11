/*
 * Links a form to a print template. The form number, print page number and print page code are
 * plain strings that ReadData and WriteData move under paired keys after RemarkModelBase's own
 * data. The SysSetForm and SysPrintSet references are held in memory only: neither method reads or
 * writes them, so they have to be attached through SetForm and the PrintPage setter.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 指定通用模块打印模板-对应表
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetFormPrintPage")]
    public class SysSetFormPrintPage : RemarkModelBase
    {
        #region Declare

        private string printPageSno;
        /// <summary>
        /// Reached only through GetForm and SetForm; having no property, it has no XML attribute
        /// mapping.
        /// </summary>
        private SysSetForm form;
        private string formSno;
        private SysPrintSet printPage;
        private string printPageCode;
        #endregion
        #region QuickBinding
        /// <Summary>
        /// 打印页号
        /// </Summary>
        [XmlAttribute]
        internal string PrintPageSno
        {
            get => printPageSno;
            // Normalized with TextHelper.TrimOrNull, as are FormSno and PrintPageCode.
            set => printPageSno = TextHelper.TrimOrNull(value);
        }
        #endregion QuickBinding
        #region NotQuickBinding
        /// <Summary>
        /// 表单
        /// </Summary>
        internal SysSetForm GetForm()
        {
            return form;
        }

        internal void SetForm(SysSetForm c)
        {
            form = c;
        }

        /// <summary>
        /// 表单号
        /// </summary>
        [XmlAttribute]
        internal string FormSno
        {
            get => formSno;
            set => formSno = TextHelper.TrimOrNull(value);
        }

        /// <summary>
        /// 打印模板
        /// </summary>
        public SysPrintSet PrintPage
        {
            get => printPage;
            set => printPage = value;
        }

        /// <summary>
        /// 打印模板编码
        /// </summary>
        [XmlAttribute]
        internal string PrintPageCode
        {
            get => printPageCode;
            set => printPageCode = TextHelper.TrimOrNull(value);
        }
        #endregion NotQuickBinding
        #region Load/Save

        /// <summary>
        /// Reads only the three string keys; Form and PrintPage keep whatever they held before the
        /// call.
        /// </summary>
        internal override void ReadData(IGetData c)
        {
            base.ReadData(c);
            PrintPageSno = c.GetStringValue(ResourceKeys.bosw());
            FormSno = c.GetStringValue(ResourceKeys.akrm());
            PrintPageCode = c.GetStringValue(ResourceKeys.bosx());
        }

        /// <summary>
        /// Writes the same three keys ReadData reads, so they must change together.
        /// </summary>
        internal override void WriteData(ISetData c)
        {
            base.WriteData(c);
            c.SetValue(ResourceKeys.bosw(), PrintPageSno);
            c.SetValue(ResourceKeys.akrm(), FormSno);
            c.SetValue(ResourceKeys.bosx(), PrintPageCode);
        }
        #endregion
    }
}
