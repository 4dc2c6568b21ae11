/*
 * Generates a chain of blocks: a head block from a key node and an item child, one block for each
 * indexed key and item pair, then an optional footer block. The pair count and an enabled flag are
 * plain values saved in OnSave. The key, the item child, both lists and the footer are written in
 * the tail pass, where the list readers and writers take Count() as their number of entries.
 * ApplyDefaults starts a node with empty lists and a count of zero.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Nodes;
using QuanoTec.Sys.GenCode;
using Core2;
using CodeGen.Pages;
using System;

namespace PageGeneration
{
    /// <summary>
    /// 去向条件判断节点
    /// </summary>
    class TableNode : LineEndWriter
    {
        
        private NodeBase keyNode;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public NodeBase KeyNode()
        {
            return this.keyNode;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void KeyNode(NodeBase c)
        {
            this.keyNode = c;
        }
        
        private LineEndWriter itemNode;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public LineEndWriter ItemNode()
        {
            return this.itemNode;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void ItemNode(LineEndWriter c)
        {
            this.itemNode = c;
        }
        
        /// <summary>
        /// Number of indexed pairs. Both lists are read, written and walked up to this many
        /// entries, so it must not exceed the length of either list.
        /// </summary>
        private int count;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public int Count()
        {
            return this.count;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void Count(int c)
        {
            this.count = c;
        }
        
        private bool isEnabled;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public bool IsEnabled()
        {
            return this.isEnabled;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void IsEnabled(bool c)
        {
            this.isEnabled = c;
        }
        
        private LineEndWriter footerNode;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public LineEndWriter FooterNode()
        {
            return this.footerNode;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void FooterNode(LineEndWriter c)
        {
            this.footerNode = c;
        }
        
        private List<NodeBase> keys;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public List<NodeBase> Keys()
        {
            return this.keys;
        }
        /// <summary>
        /// This Items overload takes a List&lt;NodeBase&gt; and stores it into keys. Calls choose
        /// it over the other Items overload by argument type.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void Items(List<NodeBase> c)
        {
            this.keys = c;
        }
        
        private List<LineEndWriter> items;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public List<LineEndWriter> Items()
        {
            return this.items;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void Items(List<LineEndWriter> c)
        {
            this.items = c;
        }
        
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
            // Count is loaded here, and the tail pass reads it to size the key and item lists, so
            // OnLoad must have run before OnLoadTail.
            this.Count(c.GetIntValue(ResourceKeys.btsw()));
            this.IsEnabled(c.GetBoolValue(ResourceKeys.btsx()));
        }
        
        internal override void OnSave(ISetData c)
        {
            base.OnSave(c);
            c.SetValueNotNull(ResourceKeys.btsw(), this.Count());
            c.SetValue(ResourceKeys.btsx(), this.IsEnabled());
        }
        
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
            this.KeyNode(this.ReadNode(c, ResourceKeys.btsy()));
            this.ItemNode(this.ReadChild(c, ResourceKeys.btsz()));
            // aibp holds the keys list and aial the items list, matching the writes in OnSaveTail;
            // both read Count() entries.
            this.Items(this.ReadNodes(c, ResourceKeys.aibp(), this.Count(), 1));
            this.Items(this.ReadChildren(c, ResourceKeys.aial(), this.Count(), 1));
            this.FooterNode(this.ReadChild(c, ResourceKeys.aias()));
        }
        
        internal override void OnSaveTail(ISetData c)
        {
            base.OnSaveTail(c);
            this.WriteNode(c, ResourceKeys.btsy(), this.KeyNode());
            this.WriteChild(c, ResourceKeys.btsz(), this.ItemNode());
            this.WriteChildren(c, ResourceKeys.aibp(), this.Keys(), this.Count(), 1);
            this.WriteChildren(c, ResourceKeys.aial(), this.Items(), this.Count(), 1);
            // The footer goes under aias, the key that LoopConditionNode declares as a property
            // and a layout placeholder.
            this.WriteChild(c, ResourceKeys.aias(), this.FooterNode());
        }
        
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(ResourceKeys.btta());
            c.Category(ResourceKeys.bttb());
            c.Text(ResourceKeys.bttc());
            c.Fallback(ResourceKeys.bttd());
            c.HasSetter(true);
            c.Setter(ResourceKeys.ahpr());
            c.HasGetter(true);
            c.Getter(ResourceKeys.ahpr());
            c.HasInit(false);
            // Only the head key and head item are declared here; the indexed pairs and the footer
            // have no declaration in this class.
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.btsy(), true, ResourceKeys.aksv(), new FieldEntry[]{new ScalarField(ResourceKeys.btte(), ResourceKeys.ahpr())}));
            c.AddDeclaration(new PropertyDeclaration(ResourceKeys.btsz(), true, ResourceKeys.ahpr(), new FieldEntry[]{new ScalarField(ResourceKeys.btmz(), ResourceKeys.ahpr())}));
        }
        
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l;
            l = this.RenderAlternate(this.KeyNode(), c, e, i);
            string n;
            n = this.RenderChild(this.ItemNode(), c, e, i);
            // Head block: a line break, then axdq plus the key text plus axdr, then the item body,
            // then ahoy to close it.
            c.WriteLine();
            c.WriteString(ResourceKeys.axdq() + l + ResourceKeys.axdr());
            c.WriteLine();
            c.WriteString(n);
            c.WriteLine();
            c.WriteString(ResourceKeys.ahoy());
            c.WriteLine();
            // Keys() and Items() are both indexed up to Count(). A list shorter than Count makes
            // the List indexer throw ArgumentOutOfRangeException.
            for (int o = 0; o < this.Count(); o++)
            {
                NodeBase t;
                t = Keys()[o];
                LineEndWriter u;
                u = Items()[o];
                // A null key skips the whole pair, its item included. For example, with Count 2
                // and keys [k0, null], only one block follows the head, built from k0 and
                // items[0].
                if (t != null)
                {
                    string v;
                    v = RenderAlternate(t, c, e, i);
                    string w;
                    w = RenderChild(u, c, e, i);
                    
                    c.WriteString(ResourceKeys.bjhx() + v + ResourceKeys.axdr());
                    c.WriteLine();
                    c.WriteString(w);
                    c.WriteLine();
                    c.WriteString(ResourceKeys.ahoy());
                    c.WriteLine();
                }
            }
            // The footer block opens with bkkm instead of a key expression and is emitted only
            // when a footer child exists.
            if ((this.FooterNode() != null))
            {
                string x;
                x = RenderChild(this.FooterNode(), c, e, i);
                c.WriteString(ResourceKeys.bkkm());
                c.WriteLine();
                c.WriteString(x);
                c.WriteLine();
                c.WriteString(ResourceKeys.ahoy());
                c.WriteLine();
            }
        }
        
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        internal override string Kind
        {
        get
        {
            return ResourceKeys.bttf();
        }
        }
        
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            c.AddHeaderCopy(ResourceKeys.btsy(), ResourceKeys.bttg());
            c.AddPlaceholder(ResourceKeys.btsz(), ResourceKeys.btne());
        }
        
        internal override void ApplyDefaults(TypeRegistry c)
        {
            base.ApplyDefaults(c);
            // Sets keys through the List<NodeBase> overload, zeroes Count, then sets items. A new
            // node therefore generates only the head block.
            this.Items(new List<NodeBase>());
            this.Count(0);
            this.Items(new List<LineEndWriter>());
        }
    }
}
