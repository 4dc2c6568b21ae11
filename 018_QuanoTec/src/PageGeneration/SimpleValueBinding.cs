/*
 * A node that stores a binding name and resolves it to a field description from an item catalog.
 * The name is saved and loaded as a string under ResourceKeys.ajwg(), inside a nested group stored
 * under ResourceKeys.aifd(). Load and save must therefore use matching keys.
 */
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Core2;
using Nodes;

namespace PageGeneration;

internal class SimpleValueBinding : NodeBase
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
}
