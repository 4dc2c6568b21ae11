/*
 * Abstract base for value nodes that own one child node. The child is stored under one key in the
 * tail load and save passes. Generation renders the child to a string through RenderAlternate and
 * hands that string to WriteLiteral. WriteLiteral is empty here, so only a subclass that overrides
 * it produces output. The extension and defaults overrides only defer to the base.
 */
using ActionModels;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using QuanoTec.Sys.GenCode;

using a = Core2;
namespace ActionModels
{
    /// <summary>
    ///* Value_Node
    /// </summary>
    internal abstract class ValueBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// The node whose rendered text becomes the literal; it is passed to RenderAlternate as
        /// stored, with no null check here.
        /// </summary>
        private CodeGen.Pages.NodeBase child;
        public CodeGen.Pages.NodeBase GetChild() { return this.child; }
        public void SetChild(CodeGen.Pages.NodeBase v) { this.child = v; }

        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadTail(jGetDataHelper);
            SetChild(ReadNode(jGetDataHelper, a.ResourceKeys.avjq()));
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveTail(jSetDataHelper);
            WriteNode(jSetDataHelper, a.ResourceKeys.avjq(), GetChild());
        }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadExtension(jGetDataHelper);
        }

        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveExtension(jSetDataHelper);
        }

        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            // The child is rendered to a string instead of being written straight to the writer,
            // so WriteLiteral can wrap the text before it is output.
            string resultValueNode = RenderAlternate(GetChild(), ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            WriteLiteral(resultValueNode, ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
        }

        internal virtual void WriteLiteral(string resultValueNode, QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
        }

        internal override void ApplyDefaults(App.Export.TypeRegistry GetDataRequest)
        {
            base.ApplyDefaults(GetDataRequest);
        }
    }



}
