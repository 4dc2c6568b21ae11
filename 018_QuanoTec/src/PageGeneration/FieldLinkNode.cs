/*
 * Generates one statement from two linked nodes and a chosen name. The source name is stored as a
 * string in the extension pass, and the source and target node references in the tail pass under
 * avqd and btsn. BuildProperties and BuildLayout declare slots under those same keys, so a key
 * changed in one place must change in all. BuildAttributes fills the target with a resolved
 * TextValueNode2 model. GenerateBody renders both nodes and joins them with fragments picked by
 * the source name, writing output only for languages that are not typed.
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
    /// 去向消息推送api节点
    /// </summary>
    class FieldLinkNode : NodeBase
    {
        
        private NodeBase sourceNode;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public NodeBase SourceNode()
        {
            return this.sourceNode;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void SourceNode(NodeBase c)
        {
            this.sourceNode = c;
        }
        
        private string sourceName;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public string SourceName()
        {
            return this.sourceName;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void SourceName(string c)
        {
            this.sourceName = c;
        }
        
        private NodeBase targetNode;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public NodeBase TargetNode()
        {
            return this.targetNode;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void TargetNode(NodeBase c)
        {
            this.targetNode = c;
        }
        
        internal override void OnLoadExtension(IGetData c)
        {
            base.OnLoadExtension(c);
            // btnf is also the key that the dictionary field in BuildProperties binds to, so when
            // the value is chosen through that field it is one of the dictionary's keys.
            this.SourceName(this.ReadString(c, ResourceKeys.btnf()));
        }
        
        internal override void OnSaveExtension(ISetData c)
        {
            base.OnSaveExtension(c);
            this.WriteString(c, ResourceKeys.btnf(), this.SourceName());
        }
        
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
            this.SourceNode(this.ReadNode(c, ResourceKeys.avqd()));
            this.TargetNode(this.ReadNode(c, ResourceKeys.btsn()));
        }
        
        internal override void OnSaveTail(ISetData c)
        {
            base.OnSaveTail(c);
            this.WriteNode(c, ResourceKeys.avqd(), this.SourceNode());
            this.WriteNode(c, ResourceKeys.btsn(), this.TargetNode());
        }
        
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(ResourceKeys.btso());
            c.Category(ResourceKeys.btsp());
            c.Text(ResourceKeys.btnt());
            c.Fallback(ResourceKeys.btnu());
            c.IsAbstract(true);
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(ResourceKeys.ajab());
            // The dictionary offers two choices, btsq and aiok. GenerateBody tests only for btsq
            // and sends every other value, aiok included, through its else branch.
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.avqd(), true, ResourceKeys.aipx(), new FieldEntry[]{new DictionaryField(ResourceKeys.btsq(), ResourceKeys.btnf(), new Dictionary<string, string>(){{ResourceKeys.btsq(), ResourceKeys.btsr()},{ResourceKeys.aiok(), ResourceKeys.btss()}})}));
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.btsn(), true, ResourceKeys.aipx(), new FieldEntry[]{new ScalarField(ResourceKeys.btst(), ResourceKeys.ahpr())}));
        }
        
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l;
            // The rendered source may be null or empty. The branches below substitute a default
            // left-hand text in that case.
            l = this.RenderAlternate(this.SourceNode(), c, e, i);
            string n;
            n = EnsureText(this.SourceName());
            string o;
            o = this.RenderAlternate(this.TargetNode(), c, e, i);
            // For typed languages this node writes nothing beyond the base output.
            if ((!(c.IsTypedLanguage)))
            {
                string p;
                // Both the fallback for an empty source and the joining fragment p depend on the
                // chosen name: btsq gives akan and bjic, and any other value gives aizy and aiin.
                if ((n == ResourceKeys.btsq()))
                {
                    if (String.IsNullOrEmpty(l))
                    {
                        l = ResourceKeys.akan();
                    }
                    p = ResourceKeys.bjic();
                }
                else
                {
                    if (String.IsNullOrEmpty(l))
                    {
                        l = ResourceKeys.aizy();
                    }
                    p = ResourceKeys.aiin();
                }
                string q;
                // Concatenates source, aige, p, aiwz, rendered target and aixb in that order. An
                // empty target still yields all the surrounding fragments.
                q = l + ResourceKeys.aige() + p + ResourceKeys.aiwz() + o + ResourceKeys.aixb();
                c.WriteString(q);
            }
        }
        
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            TextValueNode2 e;
            // The resolved model, with its text set to aixa, replaces whatever target was loaded
            // in the tail pass.
            e = c.ResolveModel<TextValueNode2>(ResourceKeys.ajtx(), ResourceKeys.bcmz());
            e.SetText(ResourceKeys.aixa());
            this.TargetNode(e);
            c.resolved = true;
        }
        
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        internal override string Kind
        {
        get
        {
            return ResourceKeys.btsu();
        }
        }
        
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            c.AddHeaderCopy(ResourceKeys.avqd(), ResourceKeys.ahpr());
            c.AddProperty(ResourceKeys.btnf(), ResourceKeys.ahpr());
            c.AddHeaderCopy(ResourceKeys.btsn(), ResourceKeys.btsv());
        }
    }
}
