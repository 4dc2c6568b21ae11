/*
 * Writes a single statement that applies a fixed fragment to a source expression and passes along
 * two chosen names. The names are persisted as strings under btrz and btsa in the extension pass,
 * and the source node under btpj in the tail pass. BuildProperties binds dictionaries to those
 * same keys and BuildLayout lists them, so all three places share the keys. BuildAttributes
 * supplies a default NamedValueNode as the source, and nothing is written for typed languages.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Nodes;
using QuanoTec.Sys.GenCode;
using Core2;
using CodeGen.Pages;

namespace PageGeneration
{
    /// <summary>
    /// 去向外部接口api节点
    /// </summary>
    class SimpleFieldNode : NodeBase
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
        
        private string targetName;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public string TargetName()
        {
            return this.targetName;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void TargetName(string c)
        {
            this.targetName = c;
        }
        
        internal override void OnLoadExtension(IGetData c)
        {
            base.OnLoadExtension(c);
            this.SourceName(this.ReadString(c, ResourceKeys.btrz()));
            this.TargetName(this.ReadString(c, ResourceKeys.btsa()));
        }
        
        internal override void OnSaveExtension(ISetData c)
        {
            base.OnSaveExtension(c);
            this.WriteString(c, ResourceKeys.btrz(), this.SourceName());
            this.WriteString(c, ResourceKeys.btsa(), this.TargetName());
        }
        
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
            // Only the source is a node; both names are plain strings, so the tail pass handles
            // just this one reference.
            this.SourceNode(this.ReadNode(c, ResourceKeys.btpj()));
        }
        
        internal override void OnSaveTail(ISetData c)
        {
            base.OnSaveTail(c);
            this.WriteNode(c, ResourceKeys.btpj(), this.SourceNode());
        }
        
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(ResourceKeys.btsb());
            c.Category(ResourceKeys.btsc());
            c.Text(ResourceKeys.btnt());
            c.Fallback(ResourceKeys.btnu());
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(ResourceKeys.ajab());
            // One declaration carries all three inputs. It holds a scalar for the source, a
            // three-way choice (akrq, aipm, btsf) stored into btrz, and a two-way choice (akfx,
            // auig) stored into btsa.
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.btpj(), true, ResourceKeys.ajab(), new FieldEntry[]{new ScalarField(ResourceKeys.arqw(), ResourceKeys.ahpr()), new DictionaryField(ResourceKeys.akrq(), ResourceKeys.btrz(), new Dictionary<string, string>(){{ResourceKeys.akrq(), ResourceKeys.btsd()},{ResourceKeys.aipm(), ResourceKeys.btse()},{ResourceKeys.btsf(), ResourceKeys.btsg()}}), new DictionaryField(ResourceKeys.akfx(), ResourceKeys.btsa(), new Dictionary<string, string>(){{ResourceKeys.akfx(), ResourceKeys.btsh()},{ResourceKeys.auig(), ResourceKeys.btsi()}})}));
        }
        
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l;
            l = this.RenderAlternate(this.SourceNode(), c, e, i);
            string n;
            // Neither name is checked against the dictionary keys, so any stored value goes into
            // the output text as it is.
            n = EnsureText(this.SourceName());
            string o;
            o = EnsureText(this.TargetName());
            if ((!(c.IsTypedLanguage)))
            {
                string p;
                p = ResourceKeys.btsj();
                string q;
                // Output order: source, btsk, the fixed btsj fragment, aiwz, source name, anjm,
                // target name, alzr.
                q = l + ResourceKeys.btsk() + p + ResourceKeys.aiwz() + n + ResourceKeys.anjm() + o + ResourceKeys.alzr();
                c.WriteString(q);
            }
        }
        
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            ActionModels.NamedValueNode e;
            // Same default as ParameterPairNode uses: a resolved NamedValueNode with an ahpr value
            // replaces the source.
            e = c.ResolveModel<ActionModels.NamedValueNode>(ResourceKeys.aqij(), ResourceKeys.avsf());
            e.SetValue(ResourceKeys.ahpr());
            this.SourceNode(e);
            c.resolved = true;
        }
        
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        internal override string Kind
        {
        get
        {
            return ResourceKeys.btsl();
        }
        }
        
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            // All three layout entries use btsm as their second argument.
            c.AddHeaderCopy(ResourceKeys.btpj(), ResourceKeys.btsm());
            c.AddProperty(ResourceKeys.btrz(), ResourceKeys.btsm());
            c.AddProperty(ResourceKeys.btsa(), ResourceKeys.btsm());
        }
    }
}
