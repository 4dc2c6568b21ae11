/*
 * Holds two strings persisted under ajwg() and aiig() around the base model's fields.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace Nodes;

internal class NamedValuePair : App.Export.ModelBase2
{
    private string first;
    private string second;

    public string GetFirst()
    {
        return this.first;
    }
    public void SetFirst(string value)
    {
        this.first = value;
    }

    public string GetSecond()
    {
        return this.second;
    }
    public void SetSecond(string value)
    {
        this.second = value;
    }

    /// <summary>
    /// Reading takes the base fields first, while writing puts them last. Each string is read with
    /// GetStringValue and written with SetValue as is, with no default substituted for empty
    /// values.
    /// </summary>
    internal override void ReadFields(IGetData getData)
    {
        base.ReadFields(getData);
        first = getData.GetStringValue(Core2.ResourceKeys.ajwg());
        second = getData.GetStringValue(Core2.ResourceKeys.aiig());
    }

    internal override void WriteFields(ISetData setData)
    {
        setData.SetValue(Core2.ResourceKeys.ajwg(), first);
        setData.SetValue(Core2.ResourceKeys.aiig(), second);
        base.WriteFields(setData);
    }
}
