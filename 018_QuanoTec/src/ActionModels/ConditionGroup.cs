/*
 * Holds a label, a code, an entry limit, child nodes and relation configurations, and moves them
 * to and from stored data. OnLoad reads the plain values and the relations. OnLoadTail then reads
 * the children, passing the limit to ReadNodes, so the limit has to be loaded before the tail
 * runs. Collect feeds the group into a generation context: it dispatches the children first, then
 * lets each relation append its clause.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using QuanoTec.Sys.GenCode;

namespace ActionModels
{
    class ConditionGroup : CodeGen.Pages.NodeBase
    {
        private string label;
        private string code;
        /// <summary>
        /// Count passed to ReadNodes and WriteChildren for the children; it stays 0 until OnLoad or
        /// SetLimit sets it.
        /// </summary>
        private int limit;
        private List<CodeGen.Pages.NodeBase> children;
        /// <summary>
        /// Relations are stored as their own child list under bulk, apart from the node children
        /// read in the tail.
        /// </summary>
        public List<Nodes.RelationConfig> relations = new List<Nodes.RelationConfig>();

        public string GetLabel() { return this.label; }
        public void SetLabel(string value) { this.label = value; }
        public string GetCode() { return this.code; }
        public void SetCode(string value) { this.code = value; }
        public int GetLimit() { return this.limit; }
        public void SetLimit(int value) { this.limit = value; }
        public List<CodeGen.Pages.NodeBase> GetChildren() { return this.children; }
        public void SetChildren(List<CodeGen.Pages.NodeBase> value) { this.children = value; }

        /// <summary>
        /// Reads the same label, code and relation keys as OnLoad but leaves the limit unchanged.
        /// </summary>
        internal override void LoadRange(IGetData data)
        {
            base.LoadRange(data);
            this.SetLabel(data.GetStringValue(Core2.ResourceKeys.bbsl()));
            this.SetCode(data.GetStringValue(Core2.ResourceKeys.apls()));
            this.relations = this.ReadChildList<Nodes.RelationConfig>(data, Core2.ResourceKeys.bulk());
        }
        public override void OnLoad(IGetData data)
        {
            base.OnLoad(data);
            this.SetLabel(data.GetStringValue(Core2.ResourceKeys.bbsl()));
            this.SetCode(data.GetStringValue(Core2.ResourceKeys.apls()));
            this.relations = this.ReadChildList<Nodes.RelationConfig>(data, Core2.ResourceKeys.bulk());
            this.SetLimit(data.GetIntValue(Core2.ResourceKeys.blwr()));
        }
        internal override void OnSave(ISetData data)
        {
            base.OnSave(data);
            data.SetValue(Core2.ResourceKeys.bbsl(), this.GetLabel());
            data.SetValue(Core2.ResourceKeys.apls(), this.GetCode());
            data.SetValueNotNull(Core2.ResourceKeys.blwr(), this.GetLimit());
            this.WriteChildList<Nodes.RelationConfig>(data, Core2.ResourceKeys.bulk(), this.relations);
        }
        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            // Uses whatever limit is set when this runs; OnSaveTail writes under the same ahzf key
            // with the same limit and trailing 0.
            this.SetChildren(base.ReadNodes(data, Core2.ResourceKeys.ahzf(), this.GetLimit(), 0));
        }
        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            base.WriteChildren(data, Core2.ResourceKeys.ahzf(), this.GetChildren(), this.GetLimit(), 0);
        }

        /// <summary>
        /// Every child is dispatched before any relation appends its clause, so each AppendClause
        /// call sees whatever the children's dispatch left in the context's lookup and lines.
        /// </summary>
        internal void Collect(App.Export.GenerationContext2 context)
        {
            foreach (CodeGen.Pages.NodeBase child in this.GetChildren())
            {
                context.Dispatch(child);
            }
            foreach (var relation in this.relations)
            {
                relation.AppendClause(context.GetLookup(), context.GetLines());
            }
        }

    }
}
