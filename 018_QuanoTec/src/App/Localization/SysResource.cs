/*
 * Holds a resource's name and file type and moves them to and from the framework's data store.
 * ReadData pulls both values through IGetData after the base class reads its own fields, and
 * WriteData pushes them back through ISetData under the same ResourceKeys keys, so the two methods
 * must stay in step.
 */
namespace App.Localization;

/// <summary>资源模型</summary>
[System.Serializable]
[System.Xml.Serialization.XmlRoot("SysResource")]
internal partial class SysResource : QuanoTec.Sys.Model.BasicModelBase
{
    /// <summary>资源文件类型</summary>
    private QuanoTec.Sys.Model.ResourceFileType resourceType;

    /// <summary>资源文件类型</summary>
    [System.Xml.Serialization.XmlElement("ResourceType")]
    internal QuanoTec.Sys.Model.ResourceFileType ResourceType
    {
        get => resourceType;
        set => resourceType = value;
    }

    private string resourceName;

    [System.Xml.Serialization.XmlAttribute]
    internal string ResourceName
    {
        get => resourceName;
        set => resourceName = value;
    }

    internal override void ReadData(com.jalvanix.ixritec.appcom.common.framework.IGetData j)
    {
        base.ReadData(j);
        this.ResourceName = j.GetStringValue(global::Core2.ResourceKeys.bjde());
        global::QuanoTec.Sys.Model.ResourceFileType local;

        // ResourceType is only assigned when TryReadEnum reports success, so a missing or
        // unreadable entry leaves the value the object already held.
        if (base.TryReadEnum<global::QuanoTec.Sys.Model.ResourceFileType>(j, global::Core2.ResourceKeys.bjdf(), out local))
            this.ResourceType = local;
    }

    internal override void WriteData(com.jalvanix.ixritec.appcom.common.framework.ISetData k)
    {
        base.WriteData(k);
        k.SetValue(global::Core2.ResourceKeys.bjde(), this.ResourceName);
        base.WriteEnum(k, global::Core2.ResourceKeys.bjdf(), this.ResourceType);
    }
}
