/*
 * Represents a code-generation node that holds a title string and one child node, stores them
 * through the framework's IGetData/ISetData helpers, and emits them as one line of script.
 * Generation runs GenerateBody into WriteContent. WriteContent writes a line break, then the
 * child's body with a type separator, then the title with an alternate separator, then whatever
 * WriteExtra adds. Subclasses change individual pieces by overriding these three virtual steps.
 * LoadRange and OnLoad both read the title from the same key. The child comes either from
 * LoadWithContext, through the container reader, or from OnLoadTail under its own key.
 */
using a = Core2;
namespace ActionModels
{
    //    If_Node_Is_Write_Comma
    internal class ScriptBlock2 : CodeGen.Pages.LineEndWriter
    {
        /// <summary>
        /// Written after the child in WriteContent; a null or empty title is skipped entirely.
        /// </summary>
        private string title;
        /// <summary>
        /// The single nested node generated before the title; when it is null, WriteChildElement
        /// emits nothing for it.
        /// </summary>
        private CodeGen.Pages.NodeBase child;
        public string GetTitle() { return this.title; }
        public void SetTitle(string v) { this.title = v; }
        public CodeGen.Pages.NodeBase GetChild() { return this.child; }
        public void SetChild(CodeGen.Pages.NodeBase v) { this.child = v; }

        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.LoadRange(jGetDataHelper);
            SetTitle(jGetDataHelper.GetStringValue(a.ResourceKeys.buky()));
        }

        internal override void LoadWithContext(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper, App.Export.TypeRegistry GetDataSerivceMessage)
        {
            base.LoadWithContext(jGetDataHelper, GetDataSerivceMessage);
            // Replaces any child set earlier; the node is built by the container reader from the
            // whole data object and type registry rather than from a keyed sub-entry as in
            // OnLoadTail.
            SetChild(Nodes.ContainerReader.CreateFrom(jGetDataHelper, GetDataSerivceMessage));
        }
        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoad(jGetDataHelper);
            SetTitle(jGetDataHelper.GetStringValue(a.ResourceKeys.buky()));
        }

        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSave(jSetDataHelper);
            // Saved under the same key that OnLoad and LoadRange read, so a save followed by a
            // load restores the title.
            jSetDataHelper.SetValue(a.ResourceKeys.buky(), GetTitle());
        }

        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadTail(jGetDataHelper);
            SetChild(ReadNode(jGetDataHelper, a.ResourceKeys.buku()));
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveTail(jSetDataHelper);
            // Written under the key OnLoadTail reads back, keeping the tail passes symmetric.
            WriteNode(jSetDataHelper, a.ResourceKeys.buku(), GetChild());
        }


        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            WriteContent(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            // The catalog's WriteNode runs after the content, so anything it emits follows the
            // generated text.
            GenCodeCommon.WriteNode(this, ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
        }

        internal virtual void WriteContent(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            ZmScriptWriter.WriteLine();
            // The order is fixed: child, then title, then extra output, so a subclass's WriteExtra
            // always appears last on the line.
            WriteChildElement(ZmScriptWriter, GetChild(), GenCodeCommon, GenCodeRunTimeInfo);
            WriteTitleText(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo, GetTitle());
            WriteExtra(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
        }

        internal virtual void WriteChildElement(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, CodeGen.Pages.NodeBase jCleanlyCondition, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            // A null child produces neither body nor separator, so a block without a child emits
            // only the line break, the title and the extras.
            if (jCleanlyCondition != null)
            {
                jCleanlyCondition.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                ZmScriptWriter.WriteTypeSeparator();
            }
        }

        internal virtual void WriteTitleText(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo, string ConstComma)
        {
            // When the title is null or empty, neither it nor its separator is written.
            if (!string.IsNullOrEmpty(ConstComma))
            {
                ZmScriptWriter.WriteString(ConstComma);
                ZmScriptWriter.WriteAlternateSeparator();
            }
        }

        /// <summary>
        /// An empty hook called last by WriteContent; ItemListBlock overrides it to append its item
        /// list.
        /// </summary>
        internal virtual void WriteExtra(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
        }

        internal override void ApplyDefaults(App.Export.TypeRegistry GetDataRequest)
        {
            SetTitle(a.ResourceKeys.ahpr());
            base.ApplyDefaults(GetDataRequest);
        }


    }
}
