/*
 * Extends ScriptBlock2 with a list of ItemEntry records plus key, value and type name strings. It
 * generates a trailing statement made of the value name, a bracketed comma-separated item list and
 * a semicolon. OnLoadExtension and OnLoadTail both read the three names and rebuild Items from the
 * same list key, each time discarding the previous list. OnSaveExtension writes them back,
 * serialising each item into its own ISetData. Generation goes through the inherited WriteContent,
 * whose final WriteExtra step is overridden here to append the list. AddItem and AddItemWithType
 * build entries in code, and WriteItemList resolves one kind of entry through a name-to-node map.
 */
using a = Core2;
namespace AndroidWriting
{
    //    If_Node_Is_Write_Comma_Top
    internal class ItemListBlock : ActionModels.ScriptBlock2
    {
        /// <summary>
        /// keyName and typeName are stored, loaded and defaulted, but no generation method in this
        /// class reads them.
        /// </summary>
        private string keyName;
        /// <summary>
        /// Written verbatim before the item list in WriteExtra; DetailBlock and FormBlock compare
        /// it with the default set in ApplyDefaults to choose their final generation path.
        /// </summary>
        private string valueName;
        private string typeName;
        public string GetKeyName() { return this.keyName; }
        public void SetKeyName(string v) { this.keyName = v; }
        public string GetValueName() { return this.valueName; }
        public void SetValueName(string v) { this.valueName = v; }
        public string GetTypeName() { return this.typeName; }
        public void SetTypeName(string v) { this.typeName = v; }

        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadExtension(jGetDataHelper);
            SetKeyName(jGetDataHelper.GetStringValue(a.ResourceKeys.ahwr()));
            SetValueName(jGetDataHelper.GetStringValue(a.ResourceKeys.bjvy()));
            SetTypeName(jGetDataHelper.GetStringValue(a.ResourceKeys.bumg()));
            // This list is enumerated directly, so the data must contain a list under this key; an
            // empty list leaves Items empty.
            System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> LabelIfNodeIsWriteCommaTop = jGetDataHelper.GetIGetDataListValue(a.ResourceKeys.ayad());
            // Items is replaced rather than appended to, so running both load passes never
            // duplicates entries.
            Items = new System.Collections.Generic.List<Nodes.ItemEntry>();
            foreach (var itemLabelIfNodeIsWriteCommaTop in LabelIfNodeIsWriteCommaTop)
            {
                Nodes.ItemEntry itemEntry = new Nodes.ItemEntry();
                itemEntry.ReadFields(itemLabelIfNodeIsWriteCommaTop);
                Items.Add(itemEntry);
            }
        }
        /// <summary>
        /// 取拷贝数据
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData jGetDataHelper)
        {
            base.OnLoadTail(jGetDataHelper);
            SetKeyName(jGetDataHelper.GetStringValue(a.ResourceKeys.ahwr()));
            SetValueName(jGetDataHelper.GetStringValue(a.ResourceKeys.bjvy()));
            SetTypeName(jGetDataHelper.GetStringValue(a.ResourceKeys.bumg()));
            System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.IGetData> LabelIfNodeIsWriteCommaTop = jGetDataHelper.GetIGetDataListValue(a.ResourceKeys.ayad());
            Items = new System.Collections.Generic.List<Nodes.ItemEntry>();
            foreach (var itemLabelIfNodeIsWriteCommaTop in LabelIfNodeIsWriteCommaTop)
            {
                Nodes.ItemEntry itemEntry = new Nodes.ItemEntry();
                itemEntry.ReadFields(itemLabelIfNodeIsWriteCommaTop);
                Items.Add(itemEntry);
            }
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData jSetDataHelper)
        {
            base.OnSaveExtension(jSetDataHelper);
            jSetDataHelper.SetValue(a.ResourceKeys.ahwr(), GetKeyName());
            jSetDataHelper.SetValue(a.ResourceKeys.bjvy(), GetValueName());
            jSetDataHelper.SetValue(a.ResourceKeys.bumg(), GetTypeName());
            // Each item writes its fields into a fresh child ISetData, and the collected list is
            // stored under the same key the load methods read.
            System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData> LabelIfNodeIsWriteCommaTop = new System.Collections.Generic.List<com.jalvanix.ixritec.appcom.common.framework.ISetData>();
            foreach (var itemLabelIfNodeIsWriteCommaTop in this.Items)
            {
                var ILabelIfNodeIsWriteCommaTop = jSetDataHelper.CreateISetData();
                itemLabelIfNodeIsWriteCommaTop.WriteFields(ILabelIfNodeIsWriteCommaTop);
                LabelIfNodeIsWriteCommaTop.Add(ILabelIfNodeIsWriteCommaTop);
            }
            jSetDataHelper.SetISetListDataValue(a.ResourceKeys.ayad(), LabelIfNodeIsWriteCommaTop);
        }


        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            base.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
        }
        internal void WriteItemsWithMap(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo, System.Collections.Generic.Dictionary<string, Nodes.CodeNode> DictVariableStatement)
        {
            WriteItemList(this.Items, ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo, DictVariableStatement);
        }
        internal void WriteItemList(System.Collections.Generic.List<Nodes.ItemEntry> Statements, QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo, System.Collections.Generic.Dictionary<string, Nodes.CodeNode> DictVariableStatement)
        {
            // The start and end tokens are written even when the list is null or empty, so an
            // empty list still yields an empty bracket pair.
            ZmScriptWriter.WriteExtendsStart();
            if (Statements != null && Statements.Count > 0)
            {
                // A comma goes before every item except the first, so three items produce two
                // commas.
                bool IsFirst = true;
                foreach (var itemStatements in Statements)
                {
                    if (IsFirst)
                    {
                        IsFirst = false;
                    }
                    else
                    {
                        ZmScriptWriter.WriteComma();
                    }
                    // Entries of this operand kind are looked up by entry name in the map. A match
                    // generates the mapped node and a miss writes a fixed placeholder string;
                    // entries of any other kind write their own value.
                    if (itemStatements.Value.Kind == a.ResourceKeys.awhq())
                    {
                        // The map must be non-null whenever an entry of this kind appears, because
                        // it is queried without a check.
                        if (DictVariableStatement.ContainsKey(itemStatements.EntryName()))
                        {
                            DictVariableStatement[itemStatements.EntryName()].GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                        }
                        else
                        {
                            ZmScriptWriter.WriteString(a.ResourceKeys.buob());
                        }
                    }
                    else
                    {
                        itemStatements.WriteValue(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                    }
                }
            }
            ZmScriptWriter.WriteExtendsEnd();
        }

        internal void AddItem(System.Collections.Generic.List<Nodes.ItemEntry> Statements, string NodeName, string ParameterValue, string ParameterType)
        {
            // Same as AddItemWithType, but with a fixed operand kind.
            AddItemWithType(Statements, NodeName, ParameterValue, ParameterType, a.ResourceKeys.alpw());
        }

        /// <summary>
        /// Builds a new entry and appends it to the given list, which must be non-null.
        /// ParameterValue becomes the entry type, ParameterType becomes the operand text and
        /// NodeValueType its kind. The target, scope and function names get the same key that
        /// ApplyDefaults uses for the key and type names.
        /// </summary>
        internal void AddItemWithType(System.Collections.Generic.List<Nodes.ItemEntry> Statements, string NodeName, string ParameterValue, string ParameterType, string NodeValueType)
        {
            //* Param_Node
            Nodes.ItemEntry itemEntry = new Nodes.ItemEntry();
            itemEntry.EntryName(NodeName);
            itemEntry.EntryType(ParameterValue);
            itemEntry.EntryLabel2(a.ResourceKeys.aipx());
            itemEntry.EntryHint2(a.ResourceKeys.aijc());
            Nodes.Operand operand = new Nodes.Operand();
            operand.Kind = NodeValueType;
            operand.Text = ParameterType;
            operand.Target = a.ResourceKeys.ahpr();
            operand.ScopeName = a.ResourceKeys.ahpr();
            operand.FunctionName = a.ResourceKeys.ahpr();
            itemEntry.Value = operand;
            Statements.Add(itemEntry);
        }

        internal override void WriteExtra(QuanoTec.Sys.GenCode.LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            // The value name goes out as given, directly before the bracketed list.
            ZmScriptWriter.WriteString(GetValueName());
            // The map is new and empty, so on this path every map-resolved entry prints the
            // placeholder.
            System.Collections.Generic.Dictionary<string, Nodes.CodeNode> DictVariableStatement = new System.Collections.Generic.Dictionary<string, Nodes.CodeNode>();
            WriteItemsWithMap(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo, DictVariableStatement);
            ZmScriptWriter.WriteSemicolon();
            base.WriteExtra(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
        }

        internal override void ApplyDefaults(App.Export.TypeRegistry GetDataRequest)
        {
            // The value name gets its own default key; DetailBlock and FormBlock treat that key,
            // like an empty name, as the cue to skip the inherited generation.
            SetKeyName(a.ResourceKeys.ahpr());
            SetValueName(a.ResourceKeys.akjy());
            SetTypeName(a.ResourceKeys.ahpr());
            Items = new System.Collections.Generic.List<Nodes.ItemEntry>();
            base.ApplyDefaults(GetDataRequest);
        }

        /// <summary>
        /// Public and initialised at construction, so WriteExtra and OnSaveExtension have a list
        /// before any load or defaults run; loads and ApplyDefaults replace it wholesale.
        /// </summary>
        public System.Collections.Generic.List<Nodes.ItemEntry> Items = new System.Collections.Generic.List<Nodes.ItemEntry>();


    }
}
