/*
 * Describes a field's title, description and length bounds, plus a NestedOptions child, which can
 * hold a NameOptions child of its own. Together these form a three-level tree of attributes. Load
 * and save use matching keys in matching order after the base class.
 */
using Core;
using QuanoTec.Design;

namespace Attributes;

internal class FieldOptions : BaseAttr
{
    public string Title { get; set; }

    public NestedOptions Nested { get; set; }

    public string Description { get; set; }

    public int? MinLength { get; set; }

    public int? MaxLength { get; set; }

    internal override void LoadBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.LoadBindingsJson(c, e);
        Title = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmz());
        Nested = JsonHelper2.GetOptionalAttr<NestedOptions>(e, c, Core2.ResourceKeys.bjlf());
        Description = JsonHelper2.GetNullableString(e, c, Core2.ResourceKeys.bjmi());
        // MinLength and MaxLength are read independently, and nothing here compares them, so
        // either may be null on its own.
        MinLength = JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjna());
        MaxLength = JsonHelper2.GetOptionalInt(e, c, Core2.ResourceKeys.bjnb());
    }

    internal override void SaveBindingsJson(Newtonsoft.Json.Linq.JObject c, PreCompileWrapper e)
    {
        base.SaveBindingsJson(c, e);
        JsonHelper2.AddOptionalString(e, Title, c, Core2.ResourceKeys.bjmz());
        JsonHelper2.AddAttr(e, Nested, c, Core2.ResourceKeys.bjlf());
        JsonHelper2.AddOptionalString(e, Description, c, Core2.ResourceKeys.bjmi());
        JsonHelper2.AddOptionalBool(e, MinLength, c, Core2.ResourceKeys.bjna());
        JsonHelper2.AddOptionalBool(e, MaxLength, c, Core2.ResourceKeys.bjnb());
    }
}
