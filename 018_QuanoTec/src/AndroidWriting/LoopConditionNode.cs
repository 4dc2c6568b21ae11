/*
 * Specializes TableNode without adding any state, so every load and save hook defers to the base
 * and TableNode alone persists the key, item, branch lists and footer. It adds a property
 * declaration and a layout placeholder for aias. TableNode uses that same key to read, write and
 * render its footer child. Applying defaults also turns the enabled flag on.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using Nodes;
using QuanoTec.Sys.GenCode;
using Core2;
using PageGeneration;

namespace AndroidWriting
{
    /// <summary>
    /// 去向循环判断节点
    /// </summary>
    class LoopConditionNode : TableNode
    {
        
        internal override void OnLoadExtension(IGetData c)
        {
            base.OnLoadExtension(c);
        }
        
        internal override void OnSaveExtension(ISetData c)
        {
            base.OnSaveExtension(c);
        }
        
        public override void OnLoad(IGetData c)
        {
            base.OnLoad(c);
        }
        
        internal override void OnSave(ISetData c)
        {
            base.OnSave(c);
        }
        
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
        }
        
        internal override void OnSaveTail(ISetData c)
        {
            base.OnSaveTail(c);
        }
        
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(ResourceKeys.btta());
            c.Category(ResourceKeys.bvxc());
            // Same shape as TableNode's item declaration under btsz (one ScalarField on btmz).
            // Here it exposes the footer slot that TableNode persists under aias and renders after
            // the keyed blocks.
            c.AddDeclaration(new PropertyDeclaration(ResourceKeys.aias(), true, ResourceKeys.ahpr(), new FieldEntry[]{new ScalarField(ResourceKeys.btmz(), ResourceKeys.ahpr())}));
        }
        
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
        }
        
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        internal override string Kind
        {
        get
        {
            return ResourceKeys.bvxd();
        }
        }
        
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            c.AddPlaceholder(ResourceKeys.aias(), ResourceKeys.bvxe());
        }
        
        internal override void ApplyDefaults(TypeRegistry c)
        {
            base.ApplyDefaults(c);
            // Runs after the base has replaced both lists with empty ones and set Count to 0, so a
            // new node starts with no keyed entries and with the flag on.
            this.IsEnabled(true);
        }
    }
}
