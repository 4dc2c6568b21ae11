/*
 * Holds one application entry and copies it to and from a key-value store. ReadData pulls each
 * value out of an IGetData, and WriteData pushes the same values into an ISetData. Both call the
 * base class first and then use the same ResourceKeys key for a given field in both directions.
 * Most values live in private fields reachable only through internal Get/Set method pairs, which
 * store values as given with no trimming. GetHashSettings turns the ColorSpec string into a ZmHash
 * on demand, and AppCodeName is neither read nor written by ReadData or WriteData.
 */
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using Core2;

namespace QuanoTec.Sys.Model
{
    ///<summary>
    /// 应用程序信息 类对象
    /// SysPointApp
    ///</summary>
    [Serializable, System.Xml.Serialization.XmlRoot("SysPointApp")]
    public class SysPointApp : PackageRemarkModelBase
    {
        #region 字段设置
        /// <summary>
        /// Backing fields for the Get/Set pairs below. The ints start at 0 and the strings at null
        /// until ReadData or a setter fills them.
        /// </summary>
        private int _level;
        private int _rank;
        private int _quantity;
        private int _count;
        private string _colorCode;
        private string _colorSpec;
        private string _pointCode;
        private string _pointRemark;
        private string _pointNote;
        private string _pointTag;
        private string _pointLabel;
        private string _pointDescription;
        private int _sequence;
        private int _serial;
        private string _codeA;
        private string _codeB;
        private string _codeC;

        /// <summary>
        /// 应用程序ID
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal  int Category {get; set;}
        /// <summary>
        /// 应用程序别名
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Alias {get; set;}
        /// <summary>
        /// 应用程序动作名
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        internal  string CategoryName {get; set;}
        /// <summary>
        /// 菜单ID
        /// </summary>
        internal int GetLevel() { return _level; }
        /// <summary>
        /// Level is held by methods rather than a property, as are the other values behind Get/Set
        /// pairs, so XmlSerializer never sees it and it travels only through ReadData and
        /// WriteData. Category and CategoryName above are internal, and XmlSerializer handles only
        /// public members, so of those three attribute-marked properties only Alias appears in XML.
        /// </summary>
        internal void SetLevel(int value) { _level = value; }
        /// <summary>
        /// 程序属性
        /// </summary>
        internal int GetRank() { return _rank; }
        internal void SetRank(int value) { _rank = value; }
        /// <summary>
        /// Quantity and Count are plain ints with no range check. Any value, including a negative
        /// one, is stored and written back unchanged.
        /// </summary>
        internal int GetQuantity() { return _quantity; }
        internal void SetQuantity(int value) { _quantity = value; }
        internal int GetCount() { return _count; }
        internal void SetCount(int value) { _count = value; }
        /// <summary>
        /// 开发者信息(勿动)
        /// </summary>
        internal string GetColorCode() { return _colorCode; }
        internal void SetColorCode(string value) { _colorCode = value; }
        /// <summary>
        /// 窗口模块
        /// </summary>
        internal string GetColorSpec() { return _colorSpec; }
        internal void SetColorSpec(string value) { _colorSpec = value; }
        /// <summary>
        /// Hash参数（使用JsonHelper扩展）
        /// </summary>
        internal ZmHash GetHashSettings()
        {
            // Starting from an empty hash means a null or empty ColorSpec yields an empty result
            // instead of a parse attempt.
            ZmHash hash = new ZmHash();
            if(!string.IsNullOrEmpty(GetColorSpec())){
                // The string is parsed on every call and the result is not kept, so changes made
                // to the returned hash do not reach _colorSpec.
                hash = JsonHelper.JsonToHash(GetColorSpec());
            }
            return hash;
        }
        /// <summary>
        /// 程序说明
        /// </summary>
        internal string GetPointCode() { return _pointCode; }
        internal void SetPointCode(string value) { _pointCode = value; }
        internal string GetPointRemark() { return _pointRemark; }
        internal void SetPointRemark(string value) { _pointRemark = value; }
        internal string GetPointNote() { return _pointNote; }
        internal void SetPointNote(string value) { _pointNote = value; }
        /// <summary>
        /// 应用程序定制属性
        /// </summary>
        internal string GetPointTag() { return _pointTag; }
        internal void SetPointTag(string value) { _pointTag = value; }
        /// <summary>
        /// 应用程序网址
        /// </summary>
        internal string GetPointLabel() { return _pointLabel; }
        internal void SetPointLabel(string value) { _pointLabel = value; }
        /// <summary>
        /// 应用程序打包类型
        /// </summary>
        internal string GetPointDescription() { return _pointDescription; }
        internal void SetPointDescription(string value) { _pointDescription = value; }
        internal int GetSequence() { return _sequence; }
        internal void SetSequence(int value) { _sequence = value; }
        internal int GetSerial() { return _serial; }
        internal void SetSerial(int value) { _serial = value; }
        /// <summary>
        /// 参数的属性说明描述
        /// </summary>
        internal string GetCodeA() { return _codeA; }
        internal void SetCodeA(string value) { _codeA = value; }
        /// <summary>
        /// 流程模型Alias
        /// </summary>
        internal string GetCodeB() { return _codeB; }
        internal void SetCodeB(string value) { _codeB = value; }
        /// <summary>
        /// 静态Hash参数
        /// </summary>
        internal string GetCodeC() { return _codeC; }
        internal void SetCodeC(string value) { _codeC = value; }

        /// <summary>
        /// AppCodeName has a public getter but an internal setter. Neither ReadData nor WriteData
        /// touches it, so it keeps whatever internal code last assigned.
        /// </summary>
        public string AppCodeName {get; internal set;}

        #endregion
        #region 设置、取值
        /// <summary>
        /// Fills this object from iGetData, one key at a time. Integers come from GetIntValue and
        /// strings from GetStringValue, and each key matches the one WriteData uses for the same
        /// member.
        /// </summary>
        internal override void ReadData(IGetData iGetData)
        {
            // Lets the base class restore its own members before this class adds its fields.
            base.ReadData(iGetData);
            // Category and CategoryName are assigned directly because they are properties; the
            // remaining values go through their internal setters.
            this.Category = iGetData.GetIntValue(ResourceKeys.bjcg());
            this.Alias = iGetData.GetStringValue(ResourceKeys.ailu());
            this.CategoryName = iGetData.GetStringValue(ResourceKeys.bjdk());
            this.SetLevel(iGetData.GetIntValue(ResourceKeys.blja()));
            this.SetRank(iGetData.GetIntValue(ResourceKeys.bjbh()));
            this.SetQuantity(iGetData.GetIntValue(ResourceKeys.bqje()));
            this.SetCount(iGetData.GetIntValue(ResourceKeys.bqjf()));
            this.SetColorCode(iGetData.GetStringValue(ResourceKeys.bqjg()));
            this.SetColorSpec(iGetData.GetStringValue(ResourceKeys.bqjh()));
            this.SetPointCode(iGetData.GetStringValue(ResourceKeys.bqji()));
            this.SetPointRemark(iGetData.GetStringValue(ResourceKeys.bjbj()));
            this.SetPointNote(iGetData.GetStringValue(ResourceKeys.bqjj()));
            this.SetPointTag(iGetData.GetStringValue(ResourceKeys.bqjk()));
            this.SetPointLabel(iGetData.GetStringValue(ResourceKeys.bjbn()));
            this.SetPointDescription(iGetData.GetStringValue(ResourceKeys.bjbp()));
            this.SetSequence(iGetData.GetIntValue(ResourceKeys.bjbq()));
            this.SetSerial(iGetData.GetIntValue(ResourceKeys.asmx()));
            this.SetCodeA(iGetData.GetStringValue(ResourceKeys.bjbs()));
            this.SetCodeB(iGetData.GetStringValue(ResourceKeys.bjbt()));
            this.SetCodeC(iGetData.GetStringValue(ResourceKeys.bjbu()));
        }

        /// <summary>
        /// Mirror of ReadData: after the base class has written its own values, it writes every
        /// field under the same key and in the same order.
        /// </summary>
        internal override void WriteData(ISetData iSetData)
        {
            base.WriteData(iSetData);
            iSetData.SetValue(ResourceKeys.bjcg() , Category );
            iSetData.SetValue(ResourceKeys.ailu() , Alias );
            iSetData.SetValue(ResourceKeys.bjdk() , CategoryName );
            iSetData.SetValue(ResourceKeys.blja() , GetLevel() );
            iSetData.SetValue(ResourceKeys.bjbh() , GetRank() );
            iSetData.SetValue(ResourceKeys.bqje() , GetQuantity() );
            iSetData.SetValue(ResourceKeys.bqjf() , GetCount() );
            iSetData.SetValue(ResourceKeys.bqjg() , GetColorCode() );
            // ColorSpec is written as the raw string rather than through GetHashSettings, so the
            // stored form is whatever text was last set.
            iSetData.SetValue(ResourceKeys.bqjh() , GetColorSpec() );
            iSetData.SetValue(ResourceKeys.bqji() , GetPointCode() );
            iSetData.SetValue(ResourceKeys.bjbj() , GetPointRemark() );
            iSetData.SetValue(ResourceKeys.bqjj() , GetPointNote() );
            iSetData.SetValue(ResourceKeys.bqjk() , GetPointTag() );
            iSetData.SetValue(ResourceKeys.bjbn() , GetPointLabel() );
            iSetData.SetValue(ResourceKeys.bjbp() , GetPointDescription() );
            iSetData.SetValue(ResourceKeys.bjbq() , GetSequence() );
            iSetData.SetValue(ResourceKeys.asmx() , GetSerial() );
            iSetData.SetValue(ResourceKeys.bjbs() , GetCodeA());
            iSetData.SetValue(ResourceKeys.bjbt(), GetCodeB());
            iSetData.SetValue(ResourceKeys.bjbu(), GetCodeC());
        }
        #endregion
        
    }
}
