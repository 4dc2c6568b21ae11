/*
 * Emits one statement combining a source, a target and a value expression. Its shape is chosen by
 * two stored names: the target name picks one of five forms, and the source name picks one of two
 * variants inside each form. Names are persisted as strings in the extension pass and the three
 * node references in the tail pass, under keys that BuildProperties and BuildLayout reuse for
 * their slots. Some forms first bind the source to a fresh temporary through DeclareTemp and then
 * refer to that temporary. Output is produced only for languages that are not typed.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using Nodes;
using QuanoTec.Sys.GenCode;
using QuanoTec.Util.Com;
using Core2;
using CodeGen.Pages;

namespace PageGeneration
{
    /// <summary>
    /// 去向内部接口api节点
    /// </summary>
    class ParameterPairNode : LineEndWriter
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
        
        private NodeBase valueNode;
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public NodeBase ValueNode()
        {
            return this.valueNode;
        }
        [System.Runtime.CompilerServices.SpecialNameAttribute]
        public void ValueNode(NodeBase c)
        {
            this.valueNode = c;
        }
        
        internal override void OnLoadExtension(IGetData c)
        {
            base.OnLoadExtension(c);
            this.SourceName(this.ReadString(c, ResourceKeys.btnf()));
            // aihm is the key bound by the five-way dictionary on the target slot, and btnf the
            // key of the two-way dictionary in the class declaration. GenerateBody compares
            // against exactly those dictionary keys.
            this.TargetName(this.ReadString(c, ResourceKeys.aihm()));
        }
        
        internal override void OnSaveExtension(ISetData c)
        {
            base.OnSaveExtension(c);
            this.WriteString(c, ResourceKeys.btnf(), this.SourceName());
            this.WriteString(c, ResourceKeys.aihm(), this.TargetName());
        }
        
        internal override void OnLoadTail(IGetData c)
        {
            base.OnLoadTail(c);
            this.SourceNode(this.ReadNode(c, ResourceKeys.btpj()));
            this.TargetNode(this.ReadNode(c, ResourceKeys.btob()));
            this.ValueNode(this.ReadNode(c, ResourceKeys.btrf()));
        }
        
        internal override void OnSaveTail(ISetData c)
        {
            base.OnSaveTail(c);
            this.WriteNode(c, ResourceKeys.btpj(), this.SourceNode());
            this.WriteNode(c, ResourceKeys.btob(), this.TargetNode());
            this.WriteNode(c, ResourceKeys.btrf(), this.ValueNode());
        }
        
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(ResourceKeys.btrg());
            c.Category(ResourceKeys.btrh());
            c.Text(ResourceKeys.btnt());
            c.Fallback(ResourceKeys.btnu());
            c.IsAbstract(true);
            c.HasSetter(true);
            c.Setter(ResourceKeys.ahpr());
            c.HasGetter(true);
            c.Getter(ResourceKeys.ahpr());
            c.HasInit(false);
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.btpj(), true, ResourceKeys.ajab(), new FieldEntry[]{new ScalarField(ResourceKeys.btoe(), ResourceKeys.ahpr())}));
            // The dictionary on btnf offers aipk and aioe, the two source-name values that
            // GenerateBody distinguishes.
            c.AddDeclaration(new ClassDeclaration(ResourceKeys.ahpr(), false, ResourceKeys.ahpr(), new FieldEntry[]{new DictionaryField(ResourceKeys.aipk(), ResourceKeys.btnf(), new Dictionary<string, string>(){{ResourceKeys.aipk(), ResourceKeys.bhzp()},{ResourceKeys.aioe(), ResourceKeys.btri()}}), new ScalarField(ResourceKeys.ahpr(), ResourceKeys.btoj())}));
            // The five keys here (btok, btol, bton, btop, btor) are the target-name values
            // GenerateBody branches on. A target name outside this set leaves the output as ahpr.
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.btob(), true, ResourceKeys.aksw(), new FieldEntry[]{new DictionaryField(ResourceKeys.btok(), ResourceKeys.aihm(), new Dictionary<string, string>(){{ResourceKeys.btok(), ResourceKeys.aizb()},{ResourceKeys.btol(), ResourceKeys.btom()},{ResourceKeys.bton(), ResourceKeys.btoo()},{ResourceKeys.btop(), ResourceKeys.btoq()},{ResourceKeys.btor(), ResourceKeys.btos()}})}));
            c.AddDeclaration(new MethodDeclaration(ResourceKeys.btrf(), true, ResourceKeys.ahpr(), new FieldEntry[]{new ScalarField(ResourceKeys.btrj(), ResourceKeys.ahpr())}));
        }
        
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l;
            l = this.RenderAlternate(this.SourceNode(), c, e, i);
            string n;
            n = EnsureText(this.SourceName());
            string o;
            o = this.RenderAlternate(this.TargetNode(), c, e, i);
            string p;
            p = EnsureText(this.TargetName());
            string q;
            // All three nodes are rendered before the language check, so rendering happens even
            // when nothing is written.
            q = this.RenderAlternate(this.ValueNode(), c, e, i);
            if ((!(c.IsTypedLanguage)))
            {
                string s;
                // This default is what gets written when the target name matches none of the five
                // forms. It is also written when, inside bton, btop or btok, the source name
                // matches neither aipk nor aioe.
                s = ResourceKeys.ahpr();
                // bton, and the aioe case of btop, use only the source and the value joined with
                // fixed fragments. The rendered target o plays no part in them.
                if (p == ResourceKeys.bton())
                {
                    if ((n == ResourceKeys.aipk()))
                    {
                        s = l + (ResourceKeys.btrk() + q) + ResourceKeys.btrl();
                    }
                    else if ((n == ResourceKeys.aioe()))
                    {
                        s = l + (ResourceKeys.btrm() + q) + ResourceKeys.btrn();
                    }
                }
                else if (p == ResourceKeys.btop())
                {
                    if ((n == ResourceKeys.aipk()))
                    {
                        // C# evaluates the operands left to right, so DeclareTemp runs first and
                        // rewrites l to the temporary name, and the declaration text leads s. For
                        // example, a source rendered as X yields: the declaration of a fresh name
                        // bound to X, then that name, ajzs, that name again, btro, the value and
                        // btrl.
                        s = this.DeclareTemp(ref l) + l + ResourceKeys.ajzs() + l + ResourceKeys.btro() + q + ResourceKeys.btrl();
                    }
                    else if ((n == ResourceKeys.aioe()))
                    {
                        s = l + (ResourceKeys.btrp() + q) + ResourceKeys.btrn();
                    }
                }
                else if (p == ResourceKeys.btok())
                {
                    // btok places the rendered target as a second operand between the source and
                    // the value.
                    string t;
                    t = o;
                    if ((n == ResourceKeys.aipk()))
                    {
                        s = l + ResourceKeys.ajzs() + t + ResourceKeys.btrq() + q + ResourceKeys.btrl();
                    }
                    else if ((n == ResourceKeys.aioe()))
                    {
                        s = l + ResourceKeys.btoy() + t + ResourceKeys.btrr() + q + ResourceKeys.btrn();
                    }
                }
                else if (p == ResourceKeys.btol())
                {
                    string v;
                    v = o;
                    // Here the temporary declaration is emitted before the source name is checked,
                    // and both variants use the temporary on each side of btpv.
                    s = this.DeclareTemp(ref l);
                    if ((n == ResourceKeys.aipk()))
                    {
                        s = s + l + ResourceKeys.ajzs() + l + ResourceKeys.btpv() + v + ResourceKeys.btrq() + q + ResourceKeys.btrl();
                    }
                    else if ((n == ResourceKeys.aioe()))
                    {
                        s = s + l + ResourceKeys.btoy() + l + ResourceKeys.btpv() + v + ResourceKeys.btrr() + q + ResourceKeys.btrn();
                    }
                }
                else if (p == ResourceKeys.btor())
                {
                    // This form declares two names: first the temporary from DeclareTemp, then w,
                    // which is bound from the temporary using btrt and btru. The final part of the
                    // statement then uses w instead of the source.
                    s = this.DeclareTemp(ref l);
                    string w;
                    // The second name's text is btrs followed by SNO.NEW.
                    w = ResourceKeys.btrs() + SNO.NEW;
                    s = s + ResourceKeys.awyl() + w + ResourceKeys.btrt() + l + ResourceKeys.btru();
                    if ((n == ResourceKeys.aipk()))
                    {
                        s = s + l + ResourceKeys.ajzs() + w + ResourceKeys.btrq() + q + ResourceKeys.btrl();
                    }
                    else
                    {
                        if ((n == ResourceKeys.aioe()))
                        {
                            s = s + l + ResourceKeys.btoy() + w + ResourceKeys.btrr() + q + ResourceKeys.btrn();
                        }
                    }
                }
                c.WriteString(s);
            }
        }
        
        /// <summary>
        /// Builds a declaration that binds the text in c to a new name made from btrv and SNO.NEW.
        /// It then replaces c with that name through ref, so the caller's later uses of the
        /// variable point at the temporary. It returns only the declaration text, which the caller
        /// must place ahead of those uses in its output.
        /// </summary>
        private string DeclareTemp(ref string c)
        {
            string e;
            e = ResourceKeys.btrv() + SNO.NEW;
            string i;
            i = ResourceKeys.awyl() + e + ResourceKeys.btrw() + c + ResourceKeys.btrl();
            c = e;
            return i;
        }
        
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            ActionModels.NamedValueNode e;
            // A new NamedValueNode with an ahpr value becomes the source, replacing any source
            // loaded earlier.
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
            return ResourceKeys.btrx();
        }
        }
        
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            // Layout entries reuse the persistence keys btpj, btnf, btob, aihm and btrf, one for
            // each stored member.
            c.AddHeaderCopy(ResourceKeys.btpj(), ResourceKeys.btpg());
            c.AddProperty(ResourceKeys.btnf(), ResourceKeys.aiym());
            c.AddHeaderCopy(ResourceKeys.btob(), ResourceKeys.ahpr());
            c.AddProperty(ResourceKeys.aihm(), ResourceKeys.ahpr());
            c.AddHeaderCopy(ResourceKeys.btrf(), ResourceKeys.btry());
        }
    }
}
