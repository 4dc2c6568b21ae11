/*
 * ItemListBlock subclass whose id, kind, label, hint and value strings are stored next to a
 * Nodes.ListBlock serializer's fields, all in the same data object. It keeps no child list. For
 * JavaScript it writes a declaration initialised with the serializer's comma list between closing
 * and end tokens. For other targets it writes a typed statement and the serializer's per-title
 * output. It then finishes either with the inherited item-list generation or by passing itself to
 * the item catalog, depending on the value name.
 */
using a = Core2;
namespace App.Scripting
{
    //    If_Node_Is_Write_If_Contents
    internal class FormBlock : AndroidWriting.ItemListBlock
    {
        private string id;
        private string kind;
        private string label;
        private string hint;
        private string value;
        public string GetId() { return this.id; }
        public void SetId(string v) { this.id = v; }
        public string GetKind() { return this.kind; }
        public void SetKind(string v) { this.kind = v; }
        public string GetLabel() { return this.label; }
        public void SetLabel(string v) { this.label = v; }
        public string GetHint() { return this.hint; }
        public void SetHint(string v) { this.hint = v; }
        public string GetValue() { return this.value; }
        public void SetValue(string v) { this.value = v; }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadExtension(jGetDataHelper);
            SetId(jGetDataHelper.GetStringValue(a.ResourceKeys.aydk()));
            SetLabel(jGetDataHelper.GetStringValue(a.ResourceKeys.bznr()));
            SetHint(jGetDataHelper.GetStringValue(a.ResourceKeys.bzns()));
            SetKind(jGetDataHelper.GetStringValue(a.ResourceKeys.bznt()));
            SetValue(jGetDataHelper.GetStringValue(a.ResourceKeys.bznu()));
            // The serializer reads from this same data object, so its fields share this node's key
            // space.
            Serializer.ReadFields(jGetDataHelper);
        }
        /// <summary>
        /// 取拷贝数据
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            // Reads exactly the keys OnLoadExtension reads, so whichever pass runs last decides
            // the values.
            base.OnLoadTail(jGetDataHelper);
            SetId(jGetDataHelper.GetStringValue(a.ResourceKeys.aydk()));
            SetLabel(jGetDataHelper.GetStringValue(a.ResourceKeys.bznr()));
            SetHint(jGetDataHelper.GetStringValue(a.ResourceKeys.bzns()));
            SetKind(jGetDataHelper.GetStringValue(a.ResourceKeys.bznt()));
            SetValue(jGetDataHelper.GetStringValue(a.ResourceKeys.bznu()));
            Serializer.ReadFields(jGetDataHelper);
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveExtension(jSetDataHelper);
            jSetDataHelper.SetValue(a.ResourceKeys.aydk(), GetId());
            jSetDataHelper.SetValue(a.ResourceKeys.bznr(), GetLabel());
            jSetDataHelper.SetValue(a.ResourceKeys.bzns(), GetHint());
            jSetDataHelper.SetValue(a.ResourceKeys.bznt(), GetKind());
            jSetDataHelper.SetValue(a.ResourceKeys.bznu(), GetValue());
            Serializer.WriteFields(jSetDataHelper);
        }


        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            ZmScriptWriter.WriteLine();
            // For JavaScript, serializer output appears only inside the declaration, so a node of
            // any other kind writes nothing here but the line break.
            if (ZmScriptWriter.Language== DallaRen.LanguageType.JavaScript)
            {
                if (GetKind() == a.ResourceKeys.awsf())
                {
                    string temMemberVariablesAssignmentResult = a.ResourceKeys.ajaf();
                    ZmScriptWriter.WriteTypedDeclaration(GetTitle(), temMemberVariablesAssignmentResult);
                    ZmScriptWriter.WriteTypeSeparator();
                    ZmScriptWriter.WriteClosingToken();
                    // The serializer's comma-separated output forms the initialiser between the
                    // closing and end tokens.
                    Serializer.RenderCommaList(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                    ZmScriptWriter.WriteEndToken();
                    ZmScriptWriter.WriteSemicolon();
                }
            }
            else
            {
                if (GetKind() == a.ResourceKeys.awsf())
                {
                    string temMemberVariablesAssignmentResult = a.ResourceKeys.ajbc();
                    ZmScriptWriter.RegisterNameSpace(GenCodeRunTimeInfo.CreatePrimaryNameSpace(temMemberVariablesAssignmentResult));
                    ZmScriptWriter.WriteTypedStatement(GetTitle(), temMemberVariablesAssignmentResult, null, null);
                }
                // For other targets the serializer renders per title whatever the kind, after the
                // optional typed statement.
                Serializer.RenderEach(GetTitle(), ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            }
            // The same rule as in DetailBlock: a real value name sends generation through
            // ItemListBlock, otherwise the node goes straight to the catalog.
            if (!string.IsNullOrEmpty(GetValueName()) && GetValueName() != a.ResourceKeys.akjy())
            {
                base.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            }
            else
            {
                GenCodeCommon.WriteNode(this, ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            }
        }

        internal override string Kind
        {
        get
        {
            return a.ResourceKeys.awub();
        }
        }

        internal override void ApplyDefaults(App.Export.TypeRegistry GetDataRequest)
        {
            // The kind defaults to the key that enables the declaration, so a fresh node writes
            // one; the other strings get the shared default key.
            SetKind(a.ResourceKeys.awsf());
            SetId(a.ResourceKeys.ahpr());
            SetLabel(a.ResourceKeys.ahpr());
            SetHint(a.ResourceKeys.ahpr());
            SetValue(a.ResourceKeys.ahpr());
            base.ApplyDefaults(GetDataRequest);
        }

        public Nodes.ListBlock Serializer = new Nodes.ListBlock();
    }
}
