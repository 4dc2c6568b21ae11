/*
 * Defines one business item of a system setting: its name, code, label, remark, flags and the data
 * type of its value with length, precision and scale. ReadData loads every field from IGetData
 * after the base class has read its part. WriteData stores the fields through ISetData in the same
 * order under the same ResourceKeys keys, so a key added or renamed in one method must be matched
 * in the other. DataType goes through the base class enum helpers rather than SetValue or a Get
 * call.
 */
namespace QuanoTec.Sys.Model;

/// <summary>系统设置业务类型</summary>
[System.Serializable]
[System.Xml.Serialization.XmlRoot("SysSetBusinessType")]
public class SysSetBusinessType : PackageRemarkModelBase
{
    /// <summary>
    /// Unlike the other text fields, the name is stored as given, without passing through
    /// TrimOrNull.
    /// </summary>
    private string businessName;

    [System.Xml.Serialization.XmlAttribute]
    internal string BusinessName
    {
        get => businessName;
        set => businessName = value;
    }

    private string businessCode;

    [System.Xml.Serialization.XmlAttribute]
    internal string BusinessCode
    {
        get => businessCode;
        set => businessCode = Storage.TextHelper.TrimOrNull(value);
    }

    /// <summary>业务是否为空</summary>
    private bool canNull;

    /// <summary>业务是否为空</summary>
    [System.Xml.Serialization.XmlAttribute]
    public bool CanNull
    {
        get => canNull;
        set => canNull = value;
    }

    private string businessLabel;

    [System.Xml.Serialization.XmlAttribute]
    internal string BusinessLabel
    {
        get => businessLabel;
        set => businessLabel = Storage.TextHelper.TrimOrNull(value);
    }

    private string businessRemark;

    [System.Xml.Serialization.XmlAttribute]
    internal string BusinessRemark
    {
        get => businessRemark;
        set => businessRemark = Storage.TextHelper.TrimOrNull(value);
    }

    private bool isEnabled5;

    [System.Xml.Serialization.XmlAttribute]
    internal bool IsEnabled5
    {
        get => isEnabled5;
        set => isEnabled5 = value;
    }

    /// <summary>业务项类型</summary>
    private QuanoTec.Sys.Model.DbCommonDataType dataType;

    /// <summary>业务项类型</summary>
    [System.Xml.Serialization.XmlAttribute]
    public QuanoTec.Sys.Model.DbCommonDataType DataType
    {
        get => dataType;
        set => dataType = value;
    }

    /// <summary>值长度</summary>
    private int length;

    /// <summary>值长度</summary>
    [System.Xml.Serialization.XmlAttribute]
    public int Length
    {
        get => length;
        set => length = value;
    }

    /// <summary>值精度大小</summary>
    private int precision;

    /// <summary>值精度大小</summary>
    [System.Xml.Serialization.XmlAttribute]
    public int Precision
    {
        get => precision;
        set => precision = value;
    }

    private int scale;

    [System.Xml.Serialization.XmlAttribute]
    public int Scale
    {
        get => scale;
        set => scale = value;
    }

    /// <summary>
    /// Each property is assigned through its setter, so BusinessCode, BusinessLabel and
    /// BusinessRemark pass through TrimOrNull, while BusinessName and the numeric and boolean
    /// values are taken as read.
    /// </summary>
    internal override void ReadData(com.jalvanix.ixritec.appcom.common.framework.IGetData k)
    {
        base.ReadData(k);
        this.BusinessName = k.GetStringValue(global::Core2.ResourceKeys.ailu());
        this.BusinessCode = k.GetStringValue(global::Core2.ResourceKeys.brkj());
        this.CanNull = k.GetBoolValue(global::Core2.ResourceKeys.baeq());
        this.BusinessLabel = k.GetStringValue(global::Core2.ResourceKeys.brki());
        this.BusinessRemark = k.GetStringValue(global::Core2.ResourceKeys.boqe());
        this.IsEnabled5 = k.GetBoolValue(global::Core2.ResourceKeys.atwo());
        global::QuanoTec.Sys.Model.DbCommonDataType local;
        // DataType takes the out value of TryReadEnum whether or not the call returns true, so a
        // failed read replaces the current value instead of leaving it as it was.
        base.TryReadEnum<global::QuanoTec.Sys.Model.DbCommonDataType>(k, global::Core2.ResourceKeys.aimt(), out local);
        this.DataType = local;
        // Length, Precision and Scale are read as plain integers with no range check here, so any
        // value the store holds, including zero or negatives, is accepted.
        this.Length = k.GetIntValue(global::Core2.ResourceKeys.boai());
        this.Precision = k.GetIntValue(global::Core2.ResourceKeys.ajst());
        this.Scale = k.GetIntValue(global::Core2.ResourceKeys.brkh());
    }

    internal override void WriteData(com.jalvanix.ixritec.appcom.common.framework.ISetData j)
    {
        base.WriteData(j);
        j.SetValue(global::Core2.ResourceKeys.ailu(), this.BusinessName);
        j.SetValue(global::Core2.ResourceKeys.brkj(), this.BusinessCode);
        j.SetValue(global::Core2.ResourceKeys.baeq(), this.CanNull);
        j.SetValue(global::Core2.ResourceKeys.brki(), this.BusinessLabel);
        j.SetValue(global::Core2.ResourceKeys.boqe(), this.BusinessRemark);
        j.SetValue(global::Core2.ResourceKeys.atwo(), this.IsEnabled5);
        // The enum is written through the base WriteEnum helper, matching the TryReadEnum call
        // that reads it back in ReadData.
        base.WriteEnum(j, global::Core2.ResourceKeys.aimt(), this.DataType);
        j.SetValue(global::Core2.ResourceKeys.boai(), this.Length);
        j.SetValue(global::Core2.ResourceKeys.ajst(), this.Precision);
        j.SetValue(global::Core2.ResourceKeys.brkh(), this.Scale);
    }
}
