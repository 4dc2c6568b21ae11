/*
 * ItemListBlock subclass that adds id, kind, label, hint and value strings, a child count with its
 * list of child nodes, and a Nodes.ListBlock serializer whose fields are stored alongside its own.
 * Loading is split across passes. OnLoad and OnLoadExtension read the strings and serializer
 * fields, OnLoad also reads the count, and OnLoadTail then reads that many child nodes, so the
 * count must be loaded before the tail pass. Generation may write a typed declaration, then one
 * statement per child, then the serializer's per-title output. It ends either with the inherited
 * ItemListBlock generation or by handing itself to the item catalog.
 */
using a = Core2;
namespace App.Caching
{
    /// <summary>
    /// JsonObject
    /// </summary>
    internal class DetailBlock : AndroidWriting.ItemListBlock
    {
        private string id;
        private string kind;
        private string label;
        private string hint;
        private string value;
        /// <summary>
        /// Sizes the child list in both tail passes; it is saved in the extension pass but read
        /// back only in OnLoad.
        /// </summary>
        private int count;
        /// <summary>
        /// The child nodes, each emitted as its own wrapped statement during generation.
        /// </summary>
        private System.Collections.Generic.List<CodeGen.Pages.NodeBase> entries;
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
        /// <summary>
        /// Gets or sets the number of child elements occupied.
        /// </summary>
        /// <value>The number of child elements occupied.</value>
        public int GetCount() { return this.count; }
        /// <summary>
        /// Gets or sets the number of child elements occupied.
        /// </summary>
        /// <value>The number of child elements occupied.</value>
        public void SetCount(int v) { this.count = v; }
        /// <summary>
        /// Gets or sets the variables.
        /// </summary>
        /// <value>The variables.</value>
        public System.Collections.Generic.List<CodeGen.Pages.NodeBase> GetEntries() { return this.entries; }
        /// <summary>
        /// Gets or sets the variables.
        /// </summary>
        /// <value>The variables.</value>
        public void SetEntries(System.Collections.Generic.List<CodeGen.Pages.NodeBase> v) { this.entries = v; }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadExtension(jGetDataHelper);
            SetId(jGetDataHelper.GetStringValue(a.ResourceKeys.aydk()));
            SetLabel(jGetDataHelper.GetStringValue(a.ResourceKeys.bznr()));
            SetHint(jGetDataHelper.GetStringValue(a.ResourceKeys.bznv()));
            SetKind(jGetDataHelper.GetStringValue(a.ResourceKeys.bznt()));
            SetValue(jGetDataHelper.GetStringValue(a.ResourceKeys.bznu()));
            // The serializer reads from this same data object rather than a nested one, so its
            // keys share this node's key space.
            Serializer.ReadFields(jGetDataHelper);
        }
        /// <summary>
        /// 取拷贝数据
        /// </summary>
        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoad(jGetDataHelper);
            SetId(jGetDataHelper.GetStringValue(a.ResourceKeys.aydk()));
            SetLabel(jGetDataHelper.GetStringValue(a.ResourceKeys.bznr()));
            SetHint(jGetDataHelper.GetStringValue(a.ResourceKeys.bznv()));
            SetKind(jGetDataHelper.GetStringValue(a.ResourceKeys.bznt()));
            SetValue(jGetDataHelper.GetStringValue(a.ResourceKeys.bznu()));
            Serializer.ReadFields(jGetDataHelper);
            // OnLoadExtension does not read the count, so OnLoad is what sets it before OnLoadTail
            // uses it.
            SetCount(jGetDataHelper.GetIntValue(a.ResourceKeys.blwr()));
        }

        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveExtension(jSetDataHelper);
            jSetDataHelper.SetValue(a.ResourceKeys.aydk(), GetId());
            jSetDataHelper.SetValue(a.ResourceKeys.bznr(), GetLabel());
            jSetDataHelper.SetValue(a.ResourceKeys.bznv(), GetHint());
            jSetDataHelper.SetValue(a.ResourceKeys.bznt(), GetKind());
            jSetDataHelper.SetValue(a.ResourceKeys.bznu(), GetValue());
            Serializer.WriteFields(jSetDataHelper);
            jSetDataHelper.SetValue(a.ResourceKeys.blwr(), GetCount());
        }


        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadTail(jGetDataHelper);
            // Uses the count loaded earlier; load and save pass the same key, count and final
            // argument so the two tail passes mirror each other.
            SetEntries(ReadNodes(jGetDataHelper, a.ResourceKeys.ahzf(), GetCount(), 1));
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveTail(jSetDataHelper);
            WriteChildren(jSetDataHelper, a.ResourceKeys.ahzf(), GetEntries(), GetCount(), 1);
        }

        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            /*
            该节点用于判断是否为JavaScript语言，以便后续生成相应语言的代码。
            */
            bool IsJavaScript = ZmScriptWriter.Language== DallaRen.LanguageType.JavaScript;
            ZmScriptWriter.WriteLine();
            if (IsJavaScript)
            {
                // Only this kind gets a declaration; any other kind goes straight to the child
                // statements.
                if (GetKind() == a.ResourceKeys.awsf())
                {
                    string temMemberVariablesAssignmentResult = a.ResourceKeys.ajac();
                    // JavaScript form: a declaration of the title with a fixed type key, a type
                    // separator, a fixed literal, then a semicolon.
                    ZmScriptWriter.WriteTypedDeclaration(GetTitle(), temMemberVariablesAssignmentResult);
                    ZmScriptWriter.WriteTypeSeparator();
                    ZmScriptWriter.WriteString(a.ResourceKeys.aizy());
                    ZmScriptWriter.WriteSemicolon();
                }
            }
            else 
            {
                if (GetKind() == a.ResourceKeys.awsf())
                {
                    string temMemberVariablesAssignmentResult = a.ResourceKeys.ajaw();
                    // The namespace built from the type key is registered before the typed
                    // statement that refers to that type is written.
                    ZmScriptWriter.RegisterNameSpace(GenCodeRunTimeInfo.CreatePrimaryNameSpace(temMemberVariablesAssignmentResult));
                    ZmScriptWriter.WriteTypedStatement(GetTitle(), temMemberVariablesAssignmentResult, null, null);
                }
            }
            System.Collections.Generic.List<CodeGen.Pages.NodeBase> statementItems = GetEntries();
            ZmScriptWriter.WriteLine();
            if (statementItems != null && statementItems.Count > 0)
            {
                foreach (var itemStatement in statementItems)
                {
                    ZmScriptWriter.WriteLine();
                    // Each child becomes its own line: the optional title and separator, a
                    // language-specific token, the child's body between extends start and end
                    // tokens, and a semicolon. Two children therefore yield two such lines.
                    if (!string.IsNullOrEmpty(GetTitle()))
                    {
                        ZmScriptWriter.WriteString(GetTitle());
                        ZmScriptWriter.WriteAlternateSeparator();
                    }
                    if (IsJavaScript)
                    {
                        ZmScriptWriter.WriteString(a.ResourceKeys.bmry());
                    }
                    else
                    {
                        ZmScriptWriter.WriteString(a.ResourceKeys.ajbf());
                    }
                    ZmScriptWriter.WriteExtendsStart();
                    itemStatement.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                    ZmScriptWriter.WriteExtendsEnd();
                    ZmScriptWriter.WriteSemicolon();
                }
            }
            // The serializer's per-title output follows the children in both languages.
            Serializer.RenderEach(GetTitle(), ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            // When the value name is non-empty and not ItemListBlock's default, the inherited
            // generation runs and itself ends with the catalog's WriteNode. Otherwise WriteNode is
            // called directly, so exactly one path reaches the catalog.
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
            return a.ResourceKeys.apvw();
        }
        }
        internal override void ApplyDefaults(App.Export.TypeRegistry GetDataRequest)
        {
            // Kind and id are set before the base defaults run, which then set the title, value
            // name and Items.
            SetKind(a.ResourceKeys.almk());
            SetId(a.ResourceKeys.awuc());
            base.ApplyDefaults(GetDataRequest);
        }

        /// <summary>
        /// Its fields are loaded and saved with this node's own strings, and it renders output
        /// after the child statements.
        /// </summary>
        public Nodes.ListBlock Serializer = new Nodes.ListBlock();

    }
}
