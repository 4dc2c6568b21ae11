/*
 * Describes a nested report entry: a reference to a SysReportMain plus a name, code and remark
 * that are exchanged with the framework's data store through ReadData and WriteData. Both methods
 * call the base class first and then use one ResourceKeys key per text field, so a key changed in
 * one method must change in the other. NestedReport is not part of that exchange.
 */
namespace QuanoTec.Sys.Model;

/// <summary>系统嵌套报表模型</summary>
[System.Serializable]
[System.Xml.Serialization.XmlRoot("SysReportNested")]
public class SysReportNested : BasicModelBase
{
    /// <summary>嵌套报表</summary>
    private SysReportMain nestedReport;

    /// <summary>嵌套报表</summary>
    public SysReportMain NestedReport
    {
        get => nestedReport;
        set => nestedReport = value;
    }

    private string reportName;

    [System.Xml.Serialization.XmlAttribute]
    internal string ReportName
    {
        get => reportName;
        set => reportName = Storage.TextHelper.TrimOrNull(value);
    }

    private string reportCode;

    [System.Xml.Serialization.XmlAttribute]
    internal string ReportCode
    {
        get => reportCode;
        set => reportCode = Storage.TextHelper.TrimOrNull(value);
    }

    private string reportRemark;

    [System.Xml.Serialization.XmlAttribute]
    internal string ReportRemark
    {
        get => reportRemark;
        set => reportRemark = Storage.TextHelper.TrimOrNull(value);
    }

    /// <summary>
    /// Values read here go through the property setters, so each text field is passed through
    /// TrimOrNull before it is stored.
    /// </summary>
    internal override void ReadData(com.jalvanix.ixritec.appcom.common.framework.IGetData k)
    {
        base.ReadData(k);
        this.ReportName = k.GetStringValue(global::Core2.ResourceKeys.bjdc());
        this.ReportCode = k.GetStringValue(global::Core2.ResourceKeys.aqnd());
        this.ReportRemark = k.GetStringValue(global::Core2.ResourceKeys.bjdd());
    }

    internal override void WriteData(com.jalvanix.ixritec.appcom.common.framework.ISetData j)
    {
        base.WriteData(j);
        j.SetValue(global::Core2.ResourceKeys.bjdc(), this.ReportName);
        j.SetValue(global::Core2.ResourceKeys.aqnd(), this.ReportCode);
        j.SetValue(global::Core2.ResourceKeys.bjdd(), this.ReportRemark);
    }
}
