using System.Collections.Generic;
using System.Linq;
using System;
using com.jalvanix.ixritec.appcom.common.framework;
using DataAccess2;
using App.Export;
using QuanoTec.Sys.GenCode;
using a = Core2;
namespace ActionModels
{
    /// <summary>
    /// 数据/文本数据
    /// </summary>
    internal class ListBlock : CodeGen.Pages.LineEndWriter
    {
        /// <summary>
        /// Gets or sets the node text.
        /// </summary>
        /// <value>The node text.</value>
        private string key;
        /// <summary>
        /// Gets or sets the number of child elements occupied.
        /// </summary>
        /// <value>The number of child elements occupied.</value>
        private int count;
        /// <summary>
        /// Gets or sets the variables.
        /// </summary>
        /// <value>The variables.</value>
        private List<CodeGen.Pages.NodeBase> entries;
        /// <summary>
        /// Gets or sets the names.
        /// </summary>
        /// <value>The names.</value>
        private List<string> names;
        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>The values.</value>
        private List<string> values;
        /// <summary>
        /// Gets or sets the node text.
        /// </summary>
        /// <value>The node text.</value>
        public string GetKey() { return this.key; }
        /// <summary>
        /// Gets or sets the node text.
        /// </summary>
        /// <value>The node text.</value>
        public void SetKey(string v) { this.key = v; }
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
        public List<CodeGen.Pages.NodeBase> GetEntries() { return this.entries; }
        /// <summary>
        /// Gets or sets the variables.
        /// </summary>
        /// <value>The variables.</value>
        public void SetEntries(List<CodeGen.Pages.NodeBase> v) { this.entries = v; }
        /// <summary>
        /// Gets or sets the names.
        /// </summary>
        /// <value>The names.</value>
        public List<string> GetNames() { return this.names; }
        /// <summary>
        /// Gets or sets the names.
        /// </summary>
        /// <value>The names.</value>
        public void SetEntries(List<string> v) { this.names = v; }
        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>The values.</value>
        public List<string> GetValues() { return this.values; }
        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>The values.</value>
        public void SetValues(List<string> v) { this.values = v; }

        /// <summary>
        /// Reads the key from a nested object stored under aifd. Both string lists take GetCount(),
        /// so the count from LoadCount must already be set.
        /// </summary>
        internal override void OnLoadExtension(IGetData jGetDataHelper)
        {
            base.OnLoadExtension(jGetDataHelper);
            var jDataText = jGetDataHelper.GetIGetDataValue(a.ResourceKeys.aifd());
            SetKey(jDataText.GetStringValue(a.ResourceKeys.ajwg()));
            // This resolves to the List<string> overload of SetEntries, which fills the names
            // list, not entries.
            SetEntries(ReadStringList(jGetDataHelper, a.ResourceKeys.bdas(), GetCount(), 1));
            SetValues(ReadStringList(jGetDataHelper, a.ResourceKeys.btrz(), GetCount(), 1));
        }

        internal override void OnSaveExtension(ISetData jSetDataHelper)
        {
            base.OnSaveExtension(jSetDataHelper);
            var jDataText = jSetDataHelper.CreateISetData();
            jDataText.SetValue(a.ResourceKeys.ajwg(), GetKey());
            jSetDataHelper.SetISetDataValue(a.ResourceKeys.aifd(), jDataText);
            // Names and values are written against the same count, and ReadEntries rebuilds them
            // with the same count and final argument.
            WriteStringList(jSetDataHelper, a.ResourceKeys.bdas(), GetNames(), GetCount(), 1);
            WriteStringList(jSetDataHelper, a.ResourceKeys.btrz(), GetValues(), GetCount(), 1);
        }


        internal override void OnLoadTail(IGetData jGetDataHelper)
        {
            base.OnLoadTail(jGetDataHelper);
            // Child nodes also depend on the count, so it must be loaded before this call.
            SetEntries(ReadNodes(jGetDataHelper, a.ResourceKeys.ahzf(), GetCount(), 1));
        }

        internal override void OnSaveTail(ISetData jSetDataHelper)
        {
            base.OnSaveTail(jSetDataHelper);
            WriteChildren(jSetDataHelper, a.ResourceKeys.ahzf(), GetEntries(), GetCount(), 1);
        }


        /// <summary>
        /// 取拷贝数据
        /// </summary>
        public override void OnLoad(IGetData jGetDataHelper)
        {
            base.OnLoad(jGetDataHelper);
            SetCount(jGetDataHelper.GetIntValue(a.ResourceKeys.blwr()));
        }

        internal override void OnSave(ISetData jSetDataHelper)
        {
            base.OnSave(jSetDataHelper);
            jSetDataHelper.SetValue(a.ResourceKeys.blwr(), GetCount());
        }


        /// <summary>
        /// Writes each entry paired with the name and value at the same index. Lists shorter than
        /// the entries fall back to defaults instead of throwing.
        /// </summary>
        internal override void GenerateBody(LanguageWriter ZmScriptWriter, Nodes.ItemCatalog GenCodeCommon, App.Export.WriteOptions GenCodeRunTimeInfo)
        {
            base.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            bool IsJavaScript = ZmScriptWriter.Language == DallaRen.LanguageType.JavaScript;
            string strGenCodeAtKeyDjo = LookupText(GetKey(), GenCodeCommon, GenCodeRunTimeInfo);
            var statementDjoItems = GetEntries();
            ZmScriptWriter.WriteLine();
            if (statementDjoItems != null && statementDjoItems.Count > 0)
            {
                // Default value text for entries without a stored value. Under the awue title it
                // becomes ajbf.
                string objectNodeDjoItem = a.ResourceKeys.aqib();
                if (DefaultTitle == a.ResourceKeys.awue())
                {
                    objectNodeDjoItem = a.ResourceKeys.ajbf();
                }
                int k = 0;
                foreach (var itemJsonObject in statementDjoItems)
                {
                    string keyDJoItem = GetItemOrDefault(GetNames(), k, a.ResourceKeys.ahpr());
                    string textNodeDJoItem = GetItemOrDefault(GetValues(), k, objectNodeDjoItem);
                    ZmScriptWriter.WriteLine();

                    // Under the awue title, each item starts with the optional key text and
                    // alternate separator, then the name and the entry. Otherwise the entry is
                    // written first and the name after it.
                    if (DefaultTitle == a.ResourceKeys.awue())
                    {
                        if (!string.IsNullOrEmpty (strGenCodeAtKeyDjo))
                        {
                            ZmScriptWriter.WriteString(strGenCodeAtKeyDjo);
                            ZmScriptWriter.WriteAlternateSeparator();
                        }
                        if (IsJavaScript)
                        {
                            // GetItemOrDefault can still return a null stored in the list, which
                            // the ?? covers.
                            ZmScriptWriter.WriteString(keyDJoItem??a.ResourceKeys.ahpr());
                            ZmScriptWriter.WriteString(a.ResourceKeys.ahyg());
                            itemJsonObject.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                        }
                        else
                        {
                            //* tComposite_Op 形式化处理
                            ZmScriptWriter.WriteString(textNodeDJoItem);//"string key"
                            ZmScriptWriter.WriteExtendsStart();
                            // The name is wrapped in aiww on both sides, inside the extends
                            // tokens.
                            ZmScriptWriter.WriteString(a.ResourceKeys.aiww() + keyDJoItem + a.ResourceKeys.aiww());
                            ZmScriptWriter.WriteString(a.ResourceKeys.aixa());
                            itemJsonObject.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                            ZmScriptWriter.WriteExtendsEnd();
                        }
                        ZmScriptWriter.WriteSemicolon();
                    }
                    else
                    {
                        itemJsonObject.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
                        ZmScriptWriter.WriteTypeSeparator();
                        if (IsJavaScript)
                        {
                            ZmScriptWriter.WriteString(strGenCodeAtKeyDjo);
                            ZmScriptWriter.WriteAlternateSeparator();
                            ZmScriptWriter.WriteString(keyDJoItem ?? a.ResourceKeys.ahpr());
                            ZmScriptWriter.WriteSemicolon();
                        }
                        else
                        {
                            // Outside JavaScript this becomes a qualified call on the key text,
                            // with the name as its single argument.
                            ZmScriptWriter.WriteQualifiedCall(textNodeDJoItem, new DataAccess2.ParamInfo[] { new DataAccess2.ParamInfo(keyDJoItem, true) }, strGenCodeAtKeyDjo, true);
                        }
                    }

                    k++;
                }

            }
            // Runs once, whether or not any entries were written.
            GenCodeCommon.WriteNode(this, ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
            base.GenerateBody(ZmScriptWriter, GenCodeCommon, GenCodeRunTimeInfo);
        }

        /// <summary>
        /// A null list or an out-of-range index returns Default. For example, with two names, k = 2
        /// returns Default. k starts at 0 and only grows.
        /// </summary>
        private string GetItemOrDefault(List<string> strings, int k,string Default)
        {
            if (strings == null || strings.Count <= k)
            {
                return Default;
            }
            return strings[k];
        }

        /// <summary>
        /// Starts with empty lists and a count of zero. The second SetEntries call is the
        /// string-list overload, so it resets the names.
        /// </summary>
        internal override void ApplyDefaults(App.Export.TypeRegistry GetDataRequest)
        {
            base.ApplyDefaults(GetDataRequest);
            SetEntries(new List<CodeGen.Pages.NodeBase>());
            SetEntries(new List<string>());
            SetValues(new List<string>());
            SetCount(0);
        }

    }
}
