/*
 * Adds a text and a nullable count to the optional-name model. Both are read through the nullable
 * getters and written with SetValueNotNull, under the brbj() and awii() keys.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace CodeGen.Pages;

internal class CountedTextNode : Nodes.OptionalNameModel
{
    private string text;
    private int? count;

    public string GetText()
    {
        return this.text;
    }
    public void SetText(string value)
    {
        this.text = value;
    }

    public int? GetCount()
    {
        return this.count;
    }
    public void SetCount(int? value)
    {
        this.count = value;
    }

    internal override void ReadFields(IGetData getData)
    {
        // A null data source returns before the base read, leaving every field, including the base
        // ones, unchanged instead of throwing.
        if (getData == null)
        {
            return;
        }
        base.ReadFields(getData);
        this.SetText(getData.GetNullableStringValue(Core2.ResourceKeys.brbj()));
        this.SetCount(getData.GetNullableIntValue(Core2.ResourceKeys.awii()));
    }

    internal override void WriteFields(ISetData setData)
    {
        base.WriteFields(setData);
        setData.SetValueNotNull(Core2.ResourceKeys.brbj(), this.GetText());
        setData.SetValueNotNull(Core2.ResourceKeys.awii(), this.GetCount());
    }
}
