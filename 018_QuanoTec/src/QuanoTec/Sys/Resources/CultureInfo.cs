/*
 * Holds one culture entry for XML serialization, with name, description, code and alias as
 * attributes of a CultureInfo element. The timestamp is written as a round-trip string attribute,
 * and translations stay in memory only.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
namespace QuanoTec.Sys.Resources;

[XmlRoot("CultureInfo")]
public class CultureInfo
{
    #region === 私有变量 ===

    private DateTime? _timestamp;

    private string _name;

    private string _description;

    private string _code;

    private string _alias;
    #endregion
    #region === 属性 ===

    [XmlAttribute]
    internal DateTime? Timestamp
    {
        get => _timestamp;
        set => _timestamp = value;
    }
    [XmlAttribute]
    public string Name
    {
        get => _name;
        set => _name = value;
    }

    [XmlAttribute]
    public string Description
    {
        get => _description;
        set => _description = value;
    }
    [XmlAttribute]
    public string Code
    {
        get => _code;
        set => _code = value;
    }
    [XmlAttribute]
    public string Alias
    {
        get => _alias;
        set => _alias = value;
    }
    [XmlAttribute("Timestamp")]
    public string TimestampValue
    {
        // Round-trip kind keeps the DateTimeKind, so a UTC value is written with a trailing Z and
        // reads back as UTC. Null writes no attribute.
        get => _timestamp.HasValue ? XmlConvert.ToString(_timestamp.Value, XmlDateTimeSerializationMode.RoundtripKind) : null;
        // An empty or absent attribute leaves the timestamp null instead of failing to parse.
        set => _timestamp = string.IsNullOrEmpty(value) ? null : XmlConvert.ToDateTime(value, XmlDateTimeSerializationMode.RoundtripKind);
    }
    [XmlIgnore]
    internal Dictionary<string, string> Translations
    {
        get => _translations;
        set => _translations = value;
    }
    /// <summary>
    /// Starts empty, so entries can be added without a null check.
    /// </summary>
    private Dictionary<string, string> _translations = new Dictionary<string, string>();
    #endregion
}
