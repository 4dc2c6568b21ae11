/*
 * Holds a bounded number of child entries and writes them out in two places. GenerateFooter
 * declares a fresh prefix and writes one line per entry. GenerateBody later writes that prefix
 * where the list is used, or bulp when the list is empty. Entries that are SortClause nodes write
 * themselves through WriteWithPrefix; any other entry is rendered with RenderAlternate and wrapped
 * here. The entry count is loaded in OnLoad, used by the tail steps and reset to 0 by
 * BuildAttributes when there are no entries. BuildProperties, BuildLayout, DefaultTitle and Kind
 * describe the node to the code block, layout generator and model.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;

namespace ActionModels
{
    class ListClause : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// Starts at 3 until OnLoad replaces it with the stored value; it is the count passed to
        /// ReadNodes and WriteChildren.
        /// </summary>
        private int maxEntries = 3;
        private List<CodeGen.Pages.NodeBase> entries;
        private string prefix;

        public int GetMaxEntries() { return this.maxEntries; }
        public void SetMaxEntries(int value) { this.maxEntries = value; }
        public List<CodeGen.Pages.NodeBase> GetEntries() { return this.entries; }
        public void SetEntries(List<CodeGen.Pages.NodeBase> value) { this.entries = value; }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            // Uses the count loaded in OnLoad; the trailing 1 matches the one OnSaveTail passes.
            this.SetEntries(base.ReadNodes(data, Core2.ResourceKeys.ahzf(), this.GetMaxEntries(), 1));
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            base.WriteChildren(data, Core2.ResourceKeys.ahzf(), this.GetEntries(), this.GetMaxEntries(), 1);
        }
        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            this.SetMaxEntries(data.GetIntValue(Core2.ResourceKeys.blwr()));
        }
        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValueNotNull(Core2.ResourceKeys.blwr(), this.GetMaxEntries());
        }

        /// <summary>
        /// Describes the node's code block: no setter or getter, an initializer ajab, and three
        /// method declarations, of which only the first takes a parameter (a scalar field btnw).
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btnr());
            block.Category(Core2.ResourceKeys.bulm());
            block.Text(Core2.ResourceKeys.btnt());
            block.Fallback(Core2.ResourceKeys.btnu());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.ajab());
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btnv(), true, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
                new Nodes.ScalarField(Core2.ResourceKeys.btnw(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btnx(), true, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] { }));
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btny(), true, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] { }));
        }

        public override void GenerateFooter(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateFooter(writer, catalog, options);
            // With no entries, nothing is written and the prefix stays unset.
            if (this.GetEntries().Count > 0)
            {
                // The prefix is ayad followed by the text from options.NextCounterText();
                // GenerateBody later writes this same prefix.
                this.SetPrefix(Core2.ResourceKeys.ayad() + options.NextCounterText());
                writer.WriteString(Core2.ResourceKeys.buln() + this.GetPrefix() + Core2.ResourceKeys.bulo());
                foreach (var entry in this.GetEntries())
                {
                    // SortClause entries write their own line through the prefix; every other
                    // entry is rendered and written as prefix, awko, rendered text, aums.
                    if (entry is SortClause sortClause)
                    {
                        sortClause.WriteWithPrefix(this.GetPrefix(), writer, catalog, options);
                    }
                    else
                    {
                        string entryText = base.RenderAlternate(entry, writer, catalog, options);
                        writer.WriteString(this.GetPrefix() + Core2.ResourceKeys.awko() + entryText + Core2.ResourceKeys.aums());
                    }
                }
            }
        }
        public string GetPrefix() { return this.prefix; }
        public void SetPrefix(string value) { this.prefix = value; }

        internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            writer.RegisterNameSpace(options.CreateSecondaryNameSpace(Core2.ResourceKeys.banf()));
            writer.RegisterNameSpace(options.CreateSecondaryNameSpace(Core2.ResourceKeys.bane()));
            // The prefix is set only in GenerateFooter; if that has not run for this node, the ??
            // writes ahpr instead.
            if (this.GetEntries().Count > 0)
            {
                writer.WriteString(this.GetPrefix() ?? Core2.ResourceKeys.ahpr());
            }
            else
            {
                writer.WriteString(Core2.ResourceKeys.bulp());
            }
        }
        internal override void BuildAttributes(App.Export.ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            // Resets the entry limit to 0 only when there are no entries, so existing entries
            // are still saved and read back.
            if (this.GetEntries() == null || this.GetEntries().Count == 0)
                this.SetMaxEntries(0);
            resolver.resolved = true;
        }
        internal override string DefaultTitle
        {
            get { return Core2.ResourceKeys.bulq(); }
        }

        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            // Lays out the same ahzf key under which the entries are stored.
            generator.AddIndexed(Core2.ResourceKeys.ahzf(), Core2.ResourceKeys.btoa(), 1, 0);
        }

        internal override string Kind { get { return Core2.ResourceKeys.bcwr(); } }


    }
}
