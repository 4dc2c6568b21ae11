/*
 * Extends the nullable-fields model with one extra text, stored under the same brbj() key that
 * CountedTextNode uses for its text.
 */
using com.jalvanix.ixritec.appcom.common.framework;

namespace CodeGen.Pages;

internal class NullableTextNode : Nodes.NullableFieldsModel
{
    private string secondText;

    public string GetText2()
    {
        return this.secondText;
    }
    public void SetText2(string value)
    {
        this.secondText = value;
    }

    internal override void ReadFields(IGetData getData)
    {
        // On null input the method returns before the base read, so all fields keep their previous
        // values.
        if (getData == null)
        {
            return;
        }
        base.ReadFields(getData);
        this.SetText2(getData.GetNullableStringValue(Core2.ResourceKeys.brbj()));
    }

    internal override void WriteFields(ISetData setData)
    {
        base.WriteFields(setData);
        setData.SetValueNotNull(Core2.ResourceKeys.brbj(), this.GetText2());
    }
}
