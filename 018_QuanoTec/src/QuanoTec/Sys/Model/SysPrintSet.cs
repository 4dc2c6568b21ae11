/*
 * Describes one print output setup and moves it between an object and a key-value store. Members
 * are either properties or private fields behind internal Get/Set pairs. Four string setters pass
 * values through TextHelper.TrimOrNull, while the rest store input as given. ReadData fills the
 * members from an IGetData after the base class loads its own, and it also sets inherited members
 * such as Tooltip, Href and Index. WriteData sends the same members to an ISetData under matching
 * ResourceKeys keys, and enum values go through the base helpers TryReadEnum and WriteEnum.
 * FunPageNo picks between two stored strings based on PrintType.
 */
using System;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.framework;
using Core2;
using Storage;

namespace QuanoTec.Sys.Model
{
    ///<summary>
    /// 报表输出 类对象
    /// SysPrintSet
    ///</summary>
    [Serializable, System.Xml.Serialization.XmlRoot("SysPrintSet")]
    public class SysPrintSet : SysCommonOperate
    {
        #region 字段设置
        /// <summary>
        /// Backing fields. The first four feed the TrimOrNull-normalized properties, and the rest
        /// sit behind Get/Set method pairs. Ints start at 0, strings at null and _opType at the
        /// enum's default until ReadData or a setter runs.
        /// </summary>
        private string _printerName;
        private string _printerCode;
        private string _formCode;
        private string _paperSize;
        private string _caption;
        /// <summary>
        /// _opType is kept only through GetOpType/SetOpType, and ReadData changes it only when
        /// TryReadEnum succeeds.
        /// </summary>
        private OpType _opType;
        private int _leftOffset;
        private int _topOffset;
        private int _rightOffset;
        private int _bottomOffset;
        private int _scale;
        private string _barcode;
        private string _qrCode;
        private string _logoPath;
        private int _printCount;
        private string _watermark;
        private string _stamp;
        private string _signature;
        private string _remarkText;
        private string _extraInfo;

        /// <summary>
        /// 分组名称
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PrinterName{get{return _printerName;}set{_printerName = TextHelper.TrimOrNull(value);}}
        /// <summary>
        /// 报表高度
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int Height{get;set;}
        /// <summary>
        /// 宽：横向分割数
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal int MarginTop{get;set;}
        /// <summary>
        /// 高 ：纵向分割数
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal int MarginBottom{get;set;}
        /// <summary>
        /// 左边距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal int MarginLeft{get;set;}
        /// <summary>
        /// 顶边距
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal int MarginRight{get;set;}
        /// <summary>
        /// 筛选条件（汇总、明细）
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PrintTemplate{get;set;}
        /// <summary>
        /// 排序 （汇总、明细）
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string TemplateCode{get;set;}
        /// <summary>
        /// 报表脚本
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PrinterCode{get{return _printerCode;}set{_printerCode = TextHelper.TrimOrNull(value);}}
        /// <summary>
        /// 是否直接启动打印
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal bool Duplex{get;set;}
        /// <summary>
        /// 打印机名称
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PrintMode{get;set;}
        /// <summary>
        /// 打印页索引（主要用于打印模板设置一个页码管理集合的标识）
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string FormCode{get{return _formCode;}set{_formCode = TextHelper.TrimOrNull(value);}}
        /// <summary>
        /// 图片打印的DPI参数
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string Tray{get;set;}
        /// <summary>
        /// 保存的文件
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PrintType{get;set;}
        /// <summary>
        /// 纸张方向
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal PaperOrientation PageOrientation{get;set;}
        /// <summary>
        /// 异常消息
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string Copies{get;set;}
        /// <summary>
        /// 正常提示
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PageNumberField{get;set;}
        /// <summary>
        /// 报表宽度-很多时候需要进行一位对齐
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int Width{get;set;}
        /// <summary>
        /// 备用码1
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Alias{get;set;}
        /// <summary>
        /// 备用码2
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string PaperSize{get{return _paperSize;}set{_paperSize = TextHelper.TrimOrNull(value);}}
        /// <summary>
        /// 备用码3
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string Footer{get;set;}
        /// <summary>
        /// Header, like most properties here, is internal. XmlSerializer handles only public
        /// members, so among the XmlAttribute properties only Height, Width, Alias and ReserveInt
        /// appear as attributes.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal string Header{get;set;}
        [System.Xml.Serialization.XmlAttribute]
        internal string Subject{get;set;}
        /// <summary>
        /// ReserveInt is a plain integer kept under the bjbq key in ReadData and WriteData; it has
        /// no other use in this class.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public int ReserveInt{get;set;}

        /// <summary>
        /// These Caption accessors wrap _caption, which ReadData fills from bjdq. The inherited
        /// Caption property is separate and uses bqou, so the two can hold different text.
        /// </summary>
        internal string GetCaption() { return _caption; }
        internal void SetCaption(string value) { _caption = value; }
        internal OpType GetOpType() { return _opType; }
        internal void SetOpType(OpType value) { _opType = value; }
        /// <summary>
        /// The four offsets are separate from MarginTop, MarginBottom, MarginLeft and MarginRight
        /// and are stored under their own keys.
        /// </summary>
        internal int GetLeftOffset() { return _leftOffset; }
        internal void SetLeftOffset(int value) { _leftOffset = value; }
        internal int GetTopOffset() { return _topOffset; }
        internal void SetTopOffset(int value) { _topOffset = value; }
        internal int GetRightOffset() { return _rightOffset; }
        internal void SetRightOffset(int value) { _rightOffset = value; }
        internal int GetBottomOffset() { return _bottomOffset; }
        internal void SetBottomOffset(int value) { _bottomOffset = value; }
        /// <summary>
        /// Scale is an int stored as given; nothing here checks its range or applies it.
        /// </summary>
        internal int GetScale() { return _scale; }
        internal void SetScale(int value) { _scale = value; }
        internal string GetBarcode() { return _barcode; }
        internal void SetBarcode(string value) { _barcode = value; }
        internal string GetQrCode() { return _qrCode; }
        internal void SetQrCode(string value) { _qrCode = value; }
        internal string GetLogoPath() { return _logoPath; }
        internal void SetLogoPath(string value) { _logoPath = value; }
        /// <summary>
        /// PrintCount is independent of the Copies property, which is a string read under a
        /// different key.
        /// </summary>
        internal int GetPrintCount() { return _printCount; }
        internal void SetPrintCount(int value) { _printCount = value; }
        internal string GetWatermark() { return _watermark; }
        internal void SetWatermark(string value) { _watermark = value; }
        internal string GetStamp() { return _stamp; }
        internal void SetStamp(string value) { _stamp = value; }
        internal string GetSignature() { return _signature; }
        internal void SetSignature(string value) { _signature = value; }
        internal string GetRemarkText() { return _remarkText; }
        internal void SetRemarkText(string value) { _remarkText = value; }
        internal string GetExtraInfo() { return _extraInfo; }
        internal void SetExtraInfo(string value) { _extraInfo = value; }

        /// <summary>
        /// FunPageNo is read-only and computed on each access. ReadData and WriteData never store
        /// it, and XmlSerializer skips it because it has no setter.
        /// </summary>
        public string FunPageNo
        {
            get
            {
                // This is an ordinal string comparison: only a PrintType exactly equal to
                // ResourceKeys.ambi() selects PageNumberField. For example, the same text in
                // different casing or with extra spaces falls through to PrintMode.
                if (PrintType == ResourceKeys.ambi())
                {
                    return PageNumberField;
                }
                // Every other PrintType value returns PrintMode, which may be null if it was never
                // assigned.
                return PrintMode;
            }
        }
        #endregion
        #region 设置、取值
        /// <summary>
        /// Loads every member from iGetData after the base class has loaded its own. Ints use
        /// GetIntValue, strings use GetStringValue and Duplex uses GetBoolValue, and each key
        /// matches the one WriteData uses for the same member.
        /// </summary>
        internal override void ReadData(IGetData iGetData)
        {
            base.ReadData(iGetData);
            // Assigning through PrinterName runs TrimOrNull on the loaded string, so the kept
            // value can differ from what the store holds. PrinterCode, FormCode and PaperSize
            // below behave the same way.
            this.PrinterName = iGetData.GetStringValue(ResourceKeys.brtb());
            this.Height = iGetData.GetIntValue(ResourceKeys.bffl());
            this.MarginTop = iGetData.GetIntValue(ResourceKeys.bsfl());
            this.MarginBottom = iGetData.GetIntValue(ResourceKeys.bsfm());
            this.MarginLeft = iGetData.GetIntValue(ResourceKeys.bsfn());
            this.MarginRight = iGetData.GetIntValue(ResourceKeys.bsfo());
            this.PrintTemplate = iGetData.GetStringValue(ResourceKeys.bjxg());
            this.TemplateCode = iGetData.GetStringValue(ResourceKeys.andb());
            this.PrinterCode = iGetData.GetStringValue(ResourceKeys.bsfp());
            // Duplex is the only boolean here and is read with GetBoolValue.
            this.Duplex = iGetData.GetBoolValue(ResourceKeys.bsfq());
            this.PrintMode = iGetData.GetStringValue(ResourceKeys.blsf());
            this.FormCode = iGetData.GetStringValue(ResourceKeys.bsfr());
            // Tray and PrintType, like most strings here, are kept exactly as read with no
            // TrimOrNull. A PrintType with stray spaces therefore will not match in FunPageNo.
            this.Tray = iGetData.GetStringValue(ResourceKeys.bsfs());
            this.PrintType = iGetData.GetStringValue(ResourceKeys.bjdo());
            this.PaperSize = iGetData.GetStringValue(ResourceKeys.bsft());
            // If TryReadEnum returns false, PageOrientation keeps its current value (the enum
            // default on a fresh object) rather than being reset.
            PaperOrientation __tpro;
			if(base.TryReadEnum<PaperOrientation>(iGetData,ResourceKeys.bsfu(),out __tpro)){
                this.PageOrientation = __tpro;
            }
            this.Copies = iGetData.GetStringValue(ResourceKeys.bsfv());
            this.Width = iGetData.GetIntValue(ResourceKeys.bghw());
            this.ReserveInt = iGetData.GetIntValue(ResourceKeys.bjbq());
            this.PageNumberField = iGetData.GetStringValue(ResourceKeys.bsfw());
            this.Footer = iGetData.GetStringValue(ResourceKeys.bsfx());
            this.Alias = iGetData.GetStringValue(ResourceKeys.ailu());
            this.Header = iGetData.GetStringValue(ResourceKeys.bquz());
            this.Subject = iGetData.GetStringValue(ResourceKeys.bjbs());
            // Tooltip, ImageUrl, ClassName, ClickHandler, Href and Target are written through base
            // explicitly. Index, Label and Caption are also inherited and are filled in the same
            // pass.
            base.Tooltip = iGetData.GetStringValue(ResourceKeys.asni());
            base.ImageUrl = iGetData.GetStringValue(ResourceKeys.asmw());
            base.ClassName = iGetData.GetStringValue(ResourceKeys.bqgu());
            base.ClickHandler = iGetData.GetStringValue(ResourceKeys.bqgv());
            this.SetCaption(iGetData.GetStringValue(ResourceKeys.bjdq()));
            OpType __tpot;
			// OpType has the same fallback as PageOrientation: a failed read leaves the current
			// OpType in place.
			if(base.TryReadEnum<OpType>(iGetData,ResourceKeys.bqgw(),out __tpot)){
                this.SetOpType(__tpot);
            }
            this.SetLeftOffset(iGetData.GetIntValue(ResourceKeys.bqgg()));
            this.Index = iGetData.GetIntValue(ResourceKeys.bjcg());
            this.SetTopOffset(iGetData.GetIntValue(ResourceKeys.bjbr()));
            this.SetRightOffset(iGetData.GetIntValue(ResourceKeys.bqtf()));
            this.SetBottomOffset(iGetData.GetIntValue(ResourceKeys.bqtg()));
            this.SetScale(iGetData.GetIntValue(ResourceKeys.bjbx()));
            base.Href = iGetData.GetStringValue(ResourceKeys.bqth());
            base.Target = iGetData.GetStringValue(ResourceKeys.bqti());
            this.Label = iGetData.GetStringValue(ResourceKeys.asmv());
            this.SetBarcode(iGetData.GetStringValue(ResourceKeys.bqos()));
            this.SetQrCode(iGetData.GetStringValue(ResourceKeys.bqot()));
            this.Caption = iGetData.GetStringValue(ResourceKeys.bqou());
            this.SetLogoPath(iGetData.GetStringValue(ResourceKeys.bjbu()));
            this.SetPrintCount(iGetData.GetIntValue(ResourceKeys.bqqw()));
            this.SetWatermark(iGetData.GetStringValue(ResourceKeys.bqqx()));
            this.SetStamp(iGetData.GetStringValue(ResourceKeys.bjce()));
            this.SetSignature(iGetData.GetStringValue(ResourceKeys.bqtj()));
            this.SetRemarkText(iGetData.GetStringValue(ResourceKeys.bqtk()));
            this.SetExtraInfo(iGetData.GetStringValue(ResourceKeys.bqqy()));
            // IsCreateTpl is read as an int, so it can hold values other than 0 and 1; nothing in
            // this class checks it.
            this.IsCreateTpl = iGetData.GetIntValue(ResourceKeys.bsfy());
        }
        
        /// <summary>
        /// Writes each member back under the key ReadData used for it, after the base class writes
        /// its own. The order around Subject, Header and Alias differs slightly from ReadData, but
        /// every key is paired with the same member.
        /// </summary>
        internal override void WriteData(ISetData iSetData)
        {
            base.WriteData(iSetData);
            // PrinterName is written as currently held, which is the TrimOrNull result, so a
            // read-write cycle can alter the original text.
            iSetData.SetValue(ResourceKeys.brtb() , PrinterName );
            iSetData.SetValue(ResourceKeys.bffl() , Height );
            iSetData.SetValue(ResourceKeys.bsfl() , MarginTop );
            iSetData.SetValue(ResourceKeys.bsfm() , MarginBottom );
            iSetData.SetValue(ResourceKeys.bsfn() , MarginLeft );
            iSetData.SetValue(ResourceKeys.bsfo() , MarginRight );
            iSetData.SetValue(ResourceKeys.bjxg() , PrintTemplate );
            iSetData.SetValue(ResourceKeys.andb() , TemplateCode );
            iSetData.SetValue(ResourceKeys.bsfp() , PrinterCode );
            iSetData.SetValue(ResourceKeys.bsfq() , Duplex );
            iSetData.SetValue(ResourceKeys.blsf() , PrintMode );
            iSetData.SetValue(ResourceKeys.bsfr() , FormCode );
            iSetData.SetValue(ResourceKeys.bsfs() , Tray );
            iSetData.SetValue(ResourceKeys.bjdo() , PrintType );
            iSetData.SetValue(ResourceKeys.bsft() , PaperSize );
            // Enums go through WriteEnum, the counterpart of TryReadEnum in ReadData, rather than
            // SetValue.
            base.WriteEnum(iSetData,ResourceKeys.bsfu(),PageOrientation);
            iSetData.SetValue(ResourceKeys.bsfv() , Copies );
            iSetData.SetValue(ResourceKeys.bghw() , Width );
            iSetData.SetValue(ResourceKeys.bjbq() , ReserveInt );
            iSetData.SetValue(ResourceKeys.bsfw() , PageNumberField );
            iSetData.SetValue(ResourceKeys.bsfx() , Footer );
            iSetData.SetValue(ResourceKeys.bjbs() , Subject );
            iSetData.SetValue(ResourceKeys.bquz() , Header );
            iSetData.SetValue(ResourceKeys.ailu() , Alias );
            iSetData.SetValue(ResourceKeys.asni() , base.Tooltip );
            iSetData.SetValue(ResourceKeys.asmw() , base.ImageUrl );
            iSetData.SetValue(ResourceKeys.bqgu() , base.ClassName );
            iSetData.SetValue(ResourceKeys.bqgv() , base.ClickHandler );
            // Writes the _caption value under bjdq; the inherited Caption goes out separately
            // under bqou below.
            iSetData.SetValue(ResourceKeys.bjdq() , GetCaption() );
            base.WriteEnum(iSetData,ResourceKeys.bqgw(),GetOpType());
            iSetData.SetValue(ResourceKeys.bqgg() , GetLeftOffset() );
            iSetData.SetValue(ResourceKeys.bjcg() , Index );
            iSetData.SetValue(ResourceKeys.bjbr() , GetTopOffset() );
            iSetData.SetValue(ResourceKeys.bqtf() , GetRightOffset() );
            iSetData.SetValue(ResourceKeys.bqtg() , GetBottomOffset() );
            iSetData.SetValue(ResourceKeys.bjbx() , GetScale() );
            iSetData.SetValue(ResourceKeys.bqth() , base.Href );
            iSetData.SetValue(ResourceKeys.bqti() , base.Target );
            iSetData.SetValue(ResourceKeys.asmv() , Label );
            iSetData.SetValue(ResourceKeys.bqos() , GetBarcode() );
            iSetData.SetValue(ResourceKeys.bqot() , GetQrCode() );
            iSetData.SetValue(ResourceKeys.bqou() , Caption );
            iSetData.SetValue(ResourceKeys.bjbu() , GetLogoPath() );
            iSetData.SetValue(ResourceKeys.bqqw() , GetPrintCount() );
            iSetData.SetValue(ResourceKeys.bqqx() , GetWatermark() );
            iSetData.SetValue(ResourceKeys.bjce() , GetStamp() );
            iSetData.SetValue(ResourceKeys.bqtj() , GetSignature() );
            iSetData.SetValue(ResourceKeys.bqtk() , GetRemarkText() );
            iSetData.SetValue(ResourceKeys.bqqy() , GetExtraInfo() );
            // IsCreateTpl is written last, matching its position in ReadData.
            iSetData.SetValue(ResourceKeys.bsfy() , IsCreateTpl );
        }

        /// <summary>
        /// 是否创建了模板
        /// </summary>
        public int IsCreateTpl{get;set;}
        #endregion
    }
}
