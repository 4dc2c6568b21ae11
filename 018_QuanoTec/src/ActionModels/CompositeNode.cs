/*
 * Models a node that pairs a name, a label and a list of field definitions with one child node,
 * and feeds them into a GenerationContext2. The name, label and field list go through the main
 * load/save hooks, while the child goes through the tail hooks. During Emit the context dispatches
 * the child first, and then each field appends its clause using the context's lookup and extras.
 */
using System.Collections.Generic;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Core2;
using Nodes;
using QuanoTec.Sys.GenCode;
using CodeGen.Pages;

namespace ActionModels
{
    internal class CompositeNode
        : NodeBase
    {
        private string name;

        private string label;

        /// <summary>
        /// Public, and replaced rather than merged on every load, so a reference held to the old
        /// list no longer reflects the node's fields.
        /// </summary>
        public List<Nodes.FieldDefinition> Fields = new List<Nodes.FieldDefinition>();

        private NodeBase child;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetName() => name;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetName(string  value) => name = value;

        [System.Runtime.CompilerServices.SpecialName]
        public string GetLabel() => label;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetLabel(string  value) => label = value;

        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild() => child;

        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase  value) => child = value;

        internal override void LoadRange(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.LoadRange(data);
            SetName(data.GetStringValue(ResourceKeys.akeq()));
            SetLabel(data.GetStringValue(ResourceKeys.apls()));
            Fields = this.ReadChildList<Nodes.FieldDefinition>(data, ResourceKeys.bkor());
        }

        public override void OnLoad(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoad(data);
            SetName(data.GetStringValue(ResourceKeys.akeq()));
            SetLabel(data.GetStringValue(ResourceKeys.apls()));
            Fields = this.ReadChildList<Nodes.FieldDefinition>(data, ResourceKeys.bkor());
        }

        internal override void OnSave(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSave(data);
            data.SetValue(ResourceKeys.akeq(), GetName());
            data.SetValue(ResourceKeys.apls(), GetLabel());
            this.WriteChildList<Nodes.FieldDefinition>(data, ResourceKeys.bkor(), Fields);
        }

        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetChild(ReadNode(data, ResourceKeys.akni()));
        }

        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.akni(), GetChild());
        }

        /// <summary>
        /// Does nothing when there is no child. The fields are skipped too, even if the list is not
        /// empty.
        /// </summary>
        internal void Emit(GenerationContext2 context)
        {
            if (GetChild() != null)
            {
                // The child goes through the context's Dispatch, which can reach a nested
                // CompositeNode and call its Emit, so nesting recurses. Dispatching before the
                // loop means any changes the child makes to the shared lookup and extras are
                // already in place when the fields read them.
                context.Dispatch(GetChild());
                foreach (Nodes.FieldDefinition item in this.Fields)
                {
                    item.AppendClause(context.GetLookup(), context.GetExtras());
                }
            }
        }
    }
}
