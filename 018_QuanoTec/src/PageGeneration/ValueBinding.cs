/*
 * A line-end writer with the same binding-name storage and catalog lookup as SimpleValueBinding.
 * It adds ResolveBinding, which returns the matched field itself, and a BuildLayout step. Load and
 * save use a nested group under ResourceKeys.aifd() that holds the name under ResourceKeys.ajwg(),
 * so their keys must match.
 */
using App.Export;
using CodeGen.Pages;
using Core2;
using Nodes;

namespace PageGeneration;
internal class ValueBinding : LineEndWriter
{
    public string BindingName { get; set; }

    internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
    {
        base.OnLoadExtension(data);

        var binding = data.GetIGetDataValue(ResourceKeys.aifd());
        BindingName = binding.GetStringValue(ResourceKeys.ajwg());
    }

    internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
    {
        base.OnSaveExtension(data);

        var binding = data.CreateISetData();
        binding.SetValue(ResourceKeys.ajwg(), BindingName);
        data.SetISetDataValue(ResourceKeys.aifd(), binding);
    }

    public virtual string ResolveValue(ItemCatalog catalog, WriteOptions options)
    {
        var field = catalog.FindField(BindingName);
        if (field != null)
        {
            return field.GetDescription();
        }

        //如果没有找到值，就返回默认值。
        return ResourceKeys.ahpr();
    }

    /// <summary>
    /// Returns FindField's result unchanged, so callers must handle null when no field matches,
    /// whereas ResolveValue substitutes ResourceKeys.ahpr() in that case.
    /// </summary>
    public virtual TextFieldSet ResolveBinding(ItemCatalog catalog, WriteOptions options)
    {
        var field = catalog.FindField(BindingName);
        return field;
    }

    internal override void BuildLayout(ScriptGenerator generator)
    {
        base.BuildLayout(generator);
        // After the base layout step, a method hash is registered under the same
        // ResourceKeys.aifd() key that load and save use for storage.
        generator.CreateMethodHash(ResourceKeys.aifd(), ResourceKeys.alqk());
    }
}
