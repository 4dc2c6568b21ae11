/*
 * Defines six expression nodes for the page generator, each deriving from CodeGen.Pages.NodeBase
 * and holding one or two child nodes; RangeFilterNode and AssignmentNode also hold operator
 * strings. Persistence runs in two phases: operator strings go through
 * OnSaveExtension/OnLoadExtension and child nodes through OnSaveTail/OnLoadTail. Each override
 * calls its base first and uses the same ResourceKeys key for a value in both directions.
 * BuildProperties and BuildLayout describe each node's slots under those same keys. GenerateBody
 * renders the children with RenderAlternate and splices the results between ResourceKeys
 * fragments, and four of the nodes override BuildAttributes to seed a default child.
 */
namespace PageGeneration
{
    /// <summary>
    /// Combines three child expressions (lower bound, upper bound, step) with two operator strings.
    /// In GenerateBody the operators pick one of three output shapes and decide whether the upper
    /// bound and step appear at all.
    /// </summary>
    internal class RangeFilterNode : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// Child saved under btpj; this is also the slot BuildAttributes fills with a default
        /// NamedValueNode.
        /// </summary>
        private CodeGen.Pages.NodeBase lowerBound;

        /// <summary>
        /// Child saved under btpk; GenerateBody emits it only when lowerOperator selects it, see
        /// the branches there.
        /// </summary>
        private CodeGen.Pages.NodeBase upperBound;

        /// <summary>
        /// Operator saved under btph. Despite its name, GenerateBody compares it with btok, btol
        /// and bton, and it governs whether the upper bound is emitted, not how the lower bound is.
        /// </summary>
        private string lowerOperator;

        /// <summary>
        /// Child saved under btpl; it appears in the output only in the second branch of
        /// GenerateBody, or in the third when stepOperator matches btol or btok.
        /// </summary>
        private CodeGen.Pages.NodeBase step;

        /// <summary>
        /// Operator saved under btpi, compared with btok, btol and btop in GenerateBody.
        /// </summary>
        private string stepOperator;

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase LowerBound()
        {
            return this.lowerBound;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetLowerBound(
            CodeGen.Pages.NodeBase value)
        {
            this.lowerBound = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase UpperBound()
        {
            return this.upperBound;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetUpperBound(
            CodeGen.Pages.NodeBase value)
        {
            this.upperBound = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string LowerOperator()
        {
            return this.lowerOperator;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetLowerOperator(
            string value)
        {
            this.lowerOperator = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Step()
        {
            return this.step;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetStep(
            CodeGen.Pages.NodeBase value)
        {
            this.step = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string StepOperator()
        {
            return this.stepOperator;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetStepOperator(
            string value)
        {
            this.stepOperator = value;
        }

        internal override void OnLoadExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadExtension(data);
            // Reads the two operators under the same keys OnSaveExtension writes them with.
            // Changing a key on one side only would lose that value on reload.
            this.SetLowerOperator(ReadString(data, global::Core2.ResourceKeys.btph()));
            this.SetStepOperator(ReadString(data, global::Core2.ResourceKeys.btpi()));
        }

        internal override void OnSaveExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveExtension(data);
            this.WriteString(data, global::Core2.ResourceKeys.btph(), this.LowerOperator());
            this.WriteString(data, global::Core2.ResourceKeys.btpi(), this.StepOperator());
        }

        internal override void OnLoadTail(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadTail(data);
            // Child nodes are restored in the tail phase, separate from the operator strings. The
            // keys btpj, btpk and btpl also name the declarations in BuildProperties and the
            // header copies in BuildLayout, so all four places must change together.
            this.SetLowerBound(ReadNode(data, global::Core2.ResourceKeys.btpj()));
            this.SetUpperBound(ReadNode(data, global::Core2.ResourceKeys.btpk()));
            this.SetStep(ReadNode(data, global::Core2.ResourceKeys.btpl()));
        }

        internal override void OnSaveTail(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, global::Core2.ResourceKeys.btpj(), this.LowerBound());
            this.WriteNode(data, global::Core2.ResourceKeys.btpk(), this.UpperBound());
            this.WriteNode(data, global::Core2.ResourceKeys.btpl(), this.Step());
        }

        internal override void BuildProperties(
            global::App.Export.CodeBlock
            block)
        {
            base.BuildProperties(block);
            block.Name(global::Core2.ResourceKeys.btpm());
            block.Category(global::Core2.ResourceKeys.btpn());
            block.Text(global::Core2.ResourceKeys.btnt());
            block.Fallback(global::Core2.ResourceKeys.btnu());
            // Abstract, with no getter or setter and an init value from ajab. AssignmentNode and
            // IdentityNode also set IsAbstract; WrapperNode2, NegationNode and ComparisonNode
            // leave it unset.
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(global::Core2.ResourceKeys.ajab());
            // Each MethodDeclaration is named by the key that persists the matching child, so the
            // declared slots line up with OnLoadTail and OnSaveTail.
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.btpj(), true, global::Core2.ResourceKeys.ajab(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btoe(), global::Core2.ResourceKeys.ahpr())]));
            // This choice list is bound to btph, the key lowerOperator is saved under, with btok
            // as its first argument. Its dictionary keys btok, btol and bton are the exact values
            // GenerateBody tests lowerOp against, so adding or renaming an entry here needs a
            // matching branch there.
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.btpk(), true, global::Core2.ResourceKeys.aksw(), [new global::Nodes.DictionaryField(global::Core2.ResourceKeys.btok(), global::Core2.ResourceKeys.btph(), new System.Collections.Generic.Dictionary<string, string>()
            {
                {
                    global::Core2.ResourceKeys.btok(),
                    global::Core2.ResourceKeys.btpo()
                },
                {
                    global::Core2.ResourceKeys.btol(),
                    global::Core2.ResourceKeys.btpp()
                },
                {
                    global::Core2.ResourceKeys.bton(),
                    global::Core2.ResourceKeys.btpq()
                }
            })]));
            // Step choice list bound to btpi, stepOperator's key. Its keys btok, btol and btop are
            // the values GenerateBody compares stepOp with; btop is the one the first branch
            // requires.
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.btpl(), true, global::Core2.ResourceKeys.aksw(), [new global::Nodes.DictionaryField(global::Core2.ResourceKeys.btok(), global::Core2.ResourceKeys.btpi(), new System.Collections.Generic.Dictionary<string, string>()
            {
                {
                    global::Core2.ResourceKeys.btok(),
                    global::Core2.ResourceKeys.btpr()
                },
                {
                    global::Core2.ResourceKeys.btol(),
                    global::Core2.ResourceKeys.btps()
                },
                {
                    global::Core2.ResourceKeys.btop(),
                    global::Core2.ResourceKeys.btpt()
                }
            })]));
        }

        internal override void GenerateBody(
            global::QuanoTec.Sys.GenCode.LanguageWriter
            writer,
            global::Nodes.ItemCatalog
            catalog,
            global::App.Export.WriteOptions
            options)
        {
            base.GenerateBody(writer, catalog, options);
            // All three children are rendered and both operators passed through EnsureText before
            // the language check. The comparisons below use these normalized strings, not the
            // stored fields.
            string lower = this.RenderAlternate(this.LowerBound(), writer, catalog, options);
            string upper = this.RenderAlternate(this.UpperBound(), writer, catalog, options);
            string lowerOp = this.EnsureText(this.LowerOperator());
            string stepText = this.RenderAlternate(this.Step(), writer, catalog, options);
            string stepOp = this.EnsureText(this.StepOperator());
            // Typed-language writers get no output from this node. For untyped writers, code is
            // reassigned by whichever of the three branches matches, and the result is written
            // once.
            if (!writer.IsTypedLanguage)
            {
                string code = global::Core2.ResourceKeys.ahpr();
                // First branch: lowerOp equal to bton together with stepOp equal to btop yields
                // the rendered lower bound followed by btpu, dropping the upper bound and the
                // step.
                if (lowerOp == global::Core2.ResourceKeys.bton() && stepOp == global::Core2.ResourceKeys.btop())
                {
                    code = string.Concat(lower, global::Core2.ResourceKeys.btpu());
                }
                else if (lowerOp != global::Core2.ResourceKeys.btol() && stepOp == global::Core2.ResourceKeys.btok())
                {
                    // Second branch: stepOp equals btok and lowerOp is anything but btol. The
                    // middle part depends on lowerOp: the rendered upper bound for btok, the fixed
                    // aizx for bton, and ahpr for any other value, including one outside the
                    // choice list.
                    string lowerText = global::Core2.ResourceKeys.ahpr();
                    if (lowerOp == global::Core2.ResourceKeys.btok())
                    {
                        lowerText = upper;
                    }
                    else if (lowerOp == global::Core2.ResourceKeys.bton())
                    {
                        lowerText = global::Core2.ResourceKeys.aizx();
                    }

                    // Example, assuming the keys hold distinct values: lowerOp btok with stepOp
                    // btok gives lower + btpb + upper + anjm + step + aixb. With lowerOp bton and
                    // stepOp btok the result is lower + btpb + aizx + anjm + step + aixb.
                    code = string.Concat(lower, global::Core2.ResourceKeys.btpb(), lowerText, global::Core2.ResourceKeys.anjm(), stepText, global::Core2.ResourceKeys.aixb());
                }
                else
                {
                    // Third branch covers every remaining combination. The function name is built
                    // from btpz, then btpx if lowerOp is btol or btok, then btpy if stepOp is btol
                    // or btok, then btqa. The same two tests decide whether upper and step are
                    // appended as anjm-prefixed arguments.
                    string upperFlag = (lowerOp == global::Core2.ResourceKeys.btol() || lowerOp == global::Core2.ResourceKeys.btok()) ? global::Core2.ResourceKeys.btpx() : global::Core2.ResourceKeys.ahpr();
                    string stepFlag = (stepOp == global::Core2.ResourceKeys.btol() || stepOp == global::Core2.ResourceKeys.btok()) ? global::Core2.ResourceKeys.btpy() : global::Core2.ResourceKeys.ahpr();
                    string functionName = string.Concat(global::Core2.ResourceKeys.btpz(), upperFlag, stepFlag, global::Core2.ResourceKeys.btqa());
                    // Example: lowerOp btol with stepOp btok skips the second branch because
                    // lowerOp is btol, giving btpz+btpx+btpy+btqa, aiwz, lower, anjm+upper,
                    // anjm+step, aixb. A lowerOp outside the list with stepOp bton sets neither
                    // flag and yields btpz + btqa + aiwz + lower + aixb.
                    code = string.Concat(functionName, global::Core2.ResourceKeys.aiwz(), lower, (lowerOp == global::Core2.ResourceKeys.btol() || lowerOp == global::Core2.ResourceKeys.btok()) ? string.Concat(global::Core2.ResourceKeys.anjm(), upper) : global::Core2.ResourceKeys.ahpr(), (stepOp == global::Core2.ResourceKeys.btol() || stepOp == global::Core2.ResourceKeys.btok()) ? string.Concat(global::Core2.ResourceKeys.anjm(), stepText) : global::Core2.ResourceKeys.ahpr(), global::Core2.ResourceKeys.aixb());
                }

                writer.WriteString(code);
            }
        }

        internal override void BuildAttributes(
            global::App.Export.ModelResolver
            resolver)
        {
            base.BuildAttributes(resolver);
            // Seeds a default lower bound: a NamedValueNode resolved by the aqij/avsf pair, with
            // its value set to ahpr. This fills the slot on a freshly built node, and resolved is
            // set only after the child is attached.
            global::ActionModels.NamedValueNode node = resolver.ResolveModel<global::ActionModels.NamedValueNode>(global::Core2.ResourceKeys.aqij(), global::Core2.ResourceKeys.avsf());
            node.SetValue(global::Core2.ResourceKeys.ahpr());
            this.SetLowerBound(node);
            resolver.resolved = true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns btqb; each node class in this file returns a different key method here.
            return global::Core2.ResourceKeys.btqb();
        }
        }

        internal override void BuildLayout(
            global::App.Export.ScriptGenerator
            generator)
        {
            base.BuildLayout(generator);
            // Header copies use the persistence keys. The first slot alone gets btpg as its second
            // argument, and each operator property is registered right after the upper-bound and
            // step slots respectively.
            generator.AddHeaderCopy(global::Core2.ResourceKeys.btpj(), global::Core2.ResourceKeys.btpg());
            generator.AddHeaderCopy(global::Core2.ResourceKeys.btpk(), global::Core2.ResourceKeys.ahpr());
            generator.AddProperty(global::Core2.ResourceKeys.btph(), global::Core2.ResourceKeys.ahpr());
            generator.AddHeaderCopy(global::Core2.ResourceKeys.btpl(), global::Core2.ResourceKeys.ahpr());
            generator.AddProperty(global::Core2.ResourceKeys.btpi(), global::Core2.ResourceKeys.ahpr());
        }
    }
}

namespace PageGeneration
{
    /// <summary>
    /// Joins a source and a target child with one of two method-name fragments, chosen by a stored
    /// operator string. Only untyped writers get output.
    /// </summary>
    internal class AssignmentNode : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// Saved under avjq; BuildAttributes seeds it with a default NamedValueNode.
        /// </summary>
        private CodeGen.Pages.NodeBase source;

        /// <summary>
        /// Saved under btqc.
        /// </summary>
        private CodeGen.Pages.NodeBase target;

        /// <summary>
        /// Saved under aigm; GenerateBody distinguishes only the value bton.
        /// </summary>
        private string operatorName;

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Source()
        {
            return this.source;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetSource(
            CodeGen.Pages.NodeBase value)
        {
            this.source = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Target()
        {
            return this.target;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetTarget(
            CodeGen.Pages.NodeBase value)
        {
            this.target = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string Operator()
        {
            return this.operatorName;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetOperator(
            string value)
        {
            this.operatorName = value;
        }

        internal override void OnLoadExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadExtension(data);
            // aigm is both the persistence key and the key the operator DictionaryField in
            // BuildProperties is bound to.
            this.SetOperator(ReadString(data, global::Core2.ResourceKeys.aigm()));
        }

        internal override void OnSaveExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveExtension(data);
            this.WriteString(data, global::Core2.ResourceKeys.aigm(), this.Operator());
        }

        internal override void OnLoadTail(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadTail(data);
            // The source uses avjq, the same key WrapperNode2 and NegationNode use for their
            // single child.
            this.SetSource(ReadNode(data, global::Core2.ResourceKeys.avjq()));
            this.SetTarget(ReadNode(data, global::Core2.ResourceKeys.btqc()));
        }

        internal override void OnSaveTail(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, global::Core2.ResourceKeys.avjq(), this.Source());
            this.WriteNode(data, global::Core2.ResourceKeys.btqc(), this.Target());
        }

        internal override void BuildProperties(
            global::App.Export.CodeBlock
            block)
        {
            base.BuildProperties(block);
            block.Name(global::Core2.ResourceKeys.btqd());
            block.Category(global::Core2.ResourceKeys.btqe());
            block.Text(global::Core2.ResourceKeys.btnt());
            block.Fallback(global::Core2.ResourceKeys.btnu());
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            // Init value is aksw, whereas RangeFilterNode and IdentityNode use ajab.
            block.Init(global::Core2.ResourceKeys.aksw());
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.avjq(), true, global::Core2.ResourceKeys.ajab(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btoe(), global::Core2.ResourceKeys.ahpr())]));
            // The operator list offers bton and btop, with bton as its first argument.
            // GenerateBody treats bton specially and every other value, btop included, the same.
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.btqc(), true, global::Core2.ResourceKeys.ahpr(), [new global::Nodes.DictionaryField(global::Core2.ResourceKeys.bton(), global::Core2.ResourceKeys.aigm(), new System.Collections.Generic.Dictionary<string, string>()
            {
                {
                    global::Core2.ResourceKeys.bton(),
                    global::Core2.ResourceKeys.btqf()
                },
                {
                    global::Core2.ResourceKeys.btop(),
                    global::Core2.ResourceKeys.btqg()
                }
            })]));
        }

        internal override void GenerateBody(
            global::QuanoTec.Sys.GenCode.LanguageWriter
            writer,
            global::Nodes.ItemCatalog
            catalog,
            global::App.Export.WriteOptions
            options)
        {
            base.GenerateBody(writer, catalog, options);
            string sourceText = this.RenderAlternate(this.Source(), writer, catalog, options);
            string targetText = this.RenderAlternate(this.Target(), writer, catalog, options);
            string operatorText = this.EnsureText(this.Operator());
            if (!writer.IsTypedLanguage)
            {
                // Picks btqi when the normalized operator equals bton and btqh for any other text.
                string method = (operatorText == global::Core2.ResourceKeys.bton()) ? global::Core2.ResourceKeys.btqi() : global::Core2.ResourceKeys.btqh();
                // Example: source S, target T and operator bton give S + aige + btqi + aiwz + T +
                // aixb. The target sits in the same aiwz/aixb framing used by the call shapes of
                // RangeFilterNode and ComparisonNode.
                string code = string.Concat(sourceText, global::Core2.ResourceKeys.aige(), method, global::Core2.ResourceKeys.aiwz(), targetText, global::Core2.ResourceKeys.aixb());
                writer.WriteString(code);
            }
        }

        internal override void BuildAttributes(
            global::App.Export.ModelResolver
            resolver)
        {
            base.BuildAttributes(resolver);
            // Same default as RangeFilterNode (a NamedValueNode from aqij/avsf with value ahpr),
            // here placed in the source slot.
            global::ActionModels.NamedValueNode node = resolver.ResolveModel<global::ActionModels.NamedValueNode>(global::Core2.ResourceKeys.aqij(), global::Core2.ResourceKeys.avsf());
            node.SetValue(global::Core2.ResourceKeys.ahpr());
            this.SetSource(node);
            resolver.resolved = true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns btqj, distinct from the other nodes' kinds.
            return global::Core2.ResourceKeys.btqj();
        }
        }

        internal override void BuildLayout(
            global::App.Export.ScriptGenerator
            generator)
        {
            base.BuildLayout(generator);
            // The source header copy takes btpg, like RangeFilterNode's first slot; the target and
            // the operator property take ahpr.
            generator.AddHeaderCopy(global::Core2.ResourceKeys.avjq(), global::Core2.ResourceKeys.btpg());
            generator.AddHeaderCopy(global::Core2.ResourceKeys.btqc(), global::Core2.ResourceKeys.ahpr());
            generator.AddProperty(global::Core2.ResourceKeys.aigm(), global::Core2.ResourceKeys.ahpr());
        }
    }
}

namespace PageGeneration
{
    /// <summary>
    /// Wraps one child and, unlike the other nodes here, emits text for both typed and untyped
    /// writers. BuildAttributes is not overridden, so no default child is seeded.
    /// </summary>
    internal class WrapperNode2 : CodeGen.Pages.NodeBase
    {
        private CodeGen.Pages.NodeBase inner;

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Inner()
        {
            return this.inner;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetInner(
            CodeGen.Pages.NodeBase value)
        {
            this.inner = value;
        }

        internal override void OnLoadExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            // No strings of its own to persist, so the extension hooks only forward to the base.
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveExtension(data);
        }

        internal override void OnLoadTail(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadTail(data);
            // The single child is stored under avjq, which also names its declaration and header
            // copy.
            this.SetInner(ReadNode(data, global::Core2.ResourceKeys.avjq()));
        }

        internal override void OnSaveTail(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, global::Core2.ResourceKeys.avjq(), this.Inner());
        }

        internal override void BuildProperties(
            global::App.Export.CodeBlock
            block)
        {
            base.BuildProperties(block);
            block.Name(global::Core2.ResourceKeys.btqk());
            block.Category(global::Core2.ResourceKeys.btql());
            block.Text(global::Core2.ResourceKeys.btnt());
            block.Fallback(global::Core2.ResourceKeys.btnu());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            // Init value aksv differs from NegationNode's aksw, and IsAbstract is not set on this
            // block.
            block.Init(global::Core2.ResourceKeys.aksv());
            // The child declaration under avjq has an empty field list; a ClassDeclaration named
            // by ahpr carries the single scalar field btqn.
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.avjq(), true, global::Core2.ResourceKeys.btqm(), []));
            block.AddDeclaration(new global::Nodes.ClassDeclaration(global::Core2.ResourceKeys.ahpr(), false, global::Core2.ResourceKeys.ahpr(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btqn(), global::Core2.ResourceKeys.ahpr())]));
        }

        internal override void GenerateBody(
            global::QuanoTec.Sys.GenCode.LanguageWriter
            writer,
            global::Nodes.ItemCatalog
            catalog,
            global::App.Export.WriteOptions
            options)
        {
            base.GenerateBody(writer, catalog, options);
            var innerText = this.RenderAlternate(this.Inner(), writer, catalog, options);
            // Typed output appends btqo to the rendered child; untyped output surrounds it with
            // ajva and btpw.
            if (writer.IsTypedLanguage)
            {
                writer.WriteString(string.Concat(innerText, global::Core2.ResourceKeys.btqo()));
            }
            else
            {
                writer.WriteString(string.Concat(global::Core2.ResourceKeys.ajva(), innerText, global::Core2.ResourceKeys.btpw()));
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns btqp.
            return global::Core2.ResourceKeys.btqp();
        }
        }

        internal override void BuildLayout(
            global::App.Export.ScriptGenerator
            generator)
        {
            base.BuildLayout(generator);
            // Single header copy for the avjq child, with ahpr as its second argument.
            generator.AddHeaderCopy(global::Core2.ResourceKeys.avjq(), global::Core2.ResourceKeys.ahpr());
        }
    }
}

namespace PageGeneration
{
    /// <summary>
    /// Single-child node with the same persistence and property shape as WrapperNode2. It differs
    /// in its keys and in emitting only a suffix after the child.
    /// </summary>
    internal class NegationNode : CodeGen.Pages.NodeBase
    {
        private CodeGen.Pages.NodeBase inner;

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Inner()
        {
            return this.inner;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetInner(
            CodeGen.Pages.NodeBase value)
        {
            this.inner = value;
        }

        internal override void OnLoadExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveExtension(data);
        }

        internal override void OnLoadTail(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadTail(data);
            // Shares avjq with WrapperNode2, so both store their child under the same key.
            this.SetInner(ReadNode(data, global::Core2.ResourceKeys.avjq()));
        }

        internal override void OnSaveTail(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, global::Core2.ResourceKeys.avjq(), this.Inner());
        }

        internal override void BuildProperties(
            global::App.Export.CodeBlock
            block)
        {
            base.BuildProperties(block);
            block.Name(global::Core2.ResourceKeys.btqq());
            block.Category(global::Core2.ResourceKeys.btqr());
            block.Text(global::Core2.ResourceKeys.btnt());
            block.Fallback(global::Core2.ResourceKeys.btnu());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            // Init aksw, and the class field is btqs in place of WrapperNode2's btqn.
            block.Init(global::Core2.ResourceKeys.aksw());
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.avjq(), true, global::Core2.ResourceKeys.btqm(), []));
            block.AddDeclaration(new global::Nodes.ClassDeclaration(global::Core2.ResourceKeys.ahpr(), false, global::Core2.ResourceKeys.ahpr(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btqs(), global::Core2.ResourceKeys.ahpr())]));
        }

        internal override void GenerateBody(
            global::QuanoTec.Sys.GenCode.LanguageWriter
            writer,
            global::Nodes.ItemCatalog
            catalog,
            global::App.Export.WriteOptions
            options)
        {
            base.GenerateBody(writer, catalog, options);
            var innerText = this.RenderAlternate(this.Inner(), writer, catalog, options);
            // Both paths append a suffix to the rendered child and put nothing before it: bqaw for
            // typed writers, otherwise btpw, which is also WrapperNode2's untyped suffix.
            if (writer.IsTypedLanguage)
            {
                writer.WriteString(string.Concat(innerText, global::Core2.ResourceKeys.bqaw()));
            }
            else
            {
                writer.WriteString(string.Concat(innerText, global::Core2.ResourceKeys.btpw()));
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns btqt.
            return global::Core2.ResourceKeys.btqt();
        }
        }

        internal override void BuildLayout(
            global::App.Export.ScriptGenerator
            generator)
        {
            base.BuildLayout(generator);
            generator.AddHeaderCopy(global::Core2.ResourceKeys.avjq(), global::Core2.ResourceKeys.ahpr());
        }
    }
}

namespace PageGeneration
{
    /// <summary>
    /// Holds left and right children; for untyped writers it emits them as the two arguments of the
    /// btqw function fragment.
    /// </summary>
    internal class ComparisonNode : CodeGen.Pages.NodeBase
    {
        private CodeGen.Pages.NodeBase left;

        private CodeGen.Pages.NodeBase right;

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Left()
        {
            return this.left;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetLeft(
            CodeGen.Pages.NodeBase value)
        {
            this.left = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Right()
        {
            return this.right;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetRight(
            CodeGen.Pages.NodeBase value)
        {
            this.right = value;
        }

        internal override void OnLoadExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveExtension(data);
        }

        internal override void OnLoadTail(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadTail(data);
            // Left and right are stored under aibx and ahto; the same keys name the declarations
            // and the header copies.
            this.SetLeft(ReadNode(data, global::Core2.ResourceKeys.aibx()));
            this.SetRight(ReadNode(data, global::Core2.ResourceKeys.ahto()));
        }

        internal override void OnSaveTail(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, global::Core2.ResourceKeys.aibx(), this.Left());
            this.WriteNode(data, global::Core2.ResourceKeys.ahto(), this.Right());
        }

        internal override void BuildProperties(
            global::App.Export.CodeBlock
            block)
        {
            base.BuildProperties(block);
            block.Name(global::Core2.ResourceKeys.btnr());
            block.Category(global::Core2.ResourceKeys.btqu());
            block.Text(global::Core2.ResourceKeys.btnt());
            block.Fallback(global::Core2.ResourceKeys.btnu());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(global::Core2.ResourceKeys.ajab());
            // The left declaration takes ahpr as its third argument and the right takes aksw. Each
            // carries one scalar field, a ClassDeclaration adds field btmy, and no IsAbstract flag
            // is set.
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.aibx(), true, global::Core2.ResourceKeys.ahpr(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btqv(), global::Core2.ResourceKeys.ahpr())]));
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.ahto(), true, global::Core2.ResourceKeys.aksw(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.awms(), global::Core2.ResourceKeys.ahpr())]));
            block.AddDeclaration(new global::Nodes.ClassDeclaration(global::Core2.ResourceKeys.ahpr(), false, global::Core2.ResourceKeys.ahpr(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btmy(), global::Core2.ResourceKeys.ahpr())]));
        }

        internal override void GenerateBody(
            global::QuanoTec.Sys.GenCode.LanguageWriter
            writer,
            global::Nodes.ItemCatalog
            catalog,
            global::App.Export.WriteOptions
            options)
        {
            base.GenerateBody(writer, catalog, options);
            string leftText = this.RenderAlternate(this.Left(), writer, catalog, options);
            string rightText = this.RenderAlternate(this.Right(), writer, catalog, options);
            if (!writer.IsTypedLanguage)
            {
                // Example: left L and right R give btqw + aiwz + L + anjm + R + aixb; typed
                // writers get nothing.
                string functionName = global::Core2.ResourceKeys.btqw();
                string code = string.Concat(functionName, global::Core2.ResourceKeys.aiwz(), leftText, global::Core2.ResourceKeys.anjm(), rightText, global::Core2.ResourceKeys.aixb());
                writer.WriteString(code);
            }
        }

        internal override void BuildAttributes(
            global::App.Export.ModelResolver
            resolver)
        {
            base.BuildAttributes(resolver);
            // Default seeding targets the right side, not the left: a LiteralBlock resolved with
            // aqgn/bcmz and value akgb, unlike the NamedValueNode defaults of the other nodes.
            global::PageGeneration.LiteralBlock literal = resolver.ResolveModel<global::PageGeneration.LiteralBlock>(global::Core2.ResourceKeys.aqgn(), global::Core2.ResourceKeys.bcmz());
            literal.SetValue(global::Core2.ResourceKeys.akgb());
            this.SetRight(literal);
            resolver.resolved = true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns btqx.
            return global::Core2.ResourceKeys.btqx();
        }
        }

        internal override void BuildLayout(
            global::App.Export.ScriptGenerator
            generator)
        {
            base.BuildLayout(generator);
            // Left uses btqy and right uses btnd as second arguments, rather than the btpg/ahpr
            // pair the other nodes pass.
            generator.AddHeaderCopy(global::Core2.ResourceKeys.aibx(), global::Core2.ResourceKeys.btqy());
            generator.AddHeaderCopy(global::Core2.ResourceKeys.ahto(), global::Core2.ResourceKeys.btnd());
        }
    }
}

namespace PageGeneration
{
    /// <summary>
    /// Single-operand node that persists its child under btpj, the key RangeFilterNode uses for its
    /// lower bound. For untyped writers it emits the operand followed by btrc.
    /// </summary>
    internal class IdentityNode : CodeGen.Pages.NodeBase
    {
        private CodeGen.Pages.NodeBase operand;

        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase Operand()
        {
            return this.operand;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetOperand(
            CodeGen.Pages.NodeBase value)
        {
            this.operand = value;
        }

        internal override void OnLoadExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveExtension(data);
        }

        internal override void OnLoadTail(
            global::com.jalvanix.ixritec.appcom.common.framework.IGetData
            data)
        {
            base.OnLoadTail(data);
            // btpj here must match the declaration in BuildProperties and the header copy in
            // BuildLayout.
            this.SetOperand(ReadNode(data, global::Core2.ResourceKeys.btpj()));
        }

        internal override void OnSaveTail(
            global::com.jalvanix.ixritec.appcom.common.framework.ISetData
            data)
        {
            base.OnSaveTail(data);
            this.WriteNode(data, global::Core2.ResourceKeys.btpj(), this.Operand());
        }

        internal override void BuildProperties(
            global::App.Export.CodeBlock
            block)
        {
            base.BuildProperties(block);
            block.Name(global::Core2.ResourceKeys.btqz());
            block.Category(global::Core2.ResourceKeys.btra());
            block.Text(global::Core2.ResourceKeys.btnt());
            block.Fallback(global::Core2.ResourceKeys.btnu());
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            // Same abstract, accessor-free, ajab-init shape as RangeFilterNode, with one
            // declaration whose scalar field is btrb.
            block.Init(global::Core2.ResourceKeys.ajab());
            block.AddDeclaration(new global::Nodes.MethodDeclaration(global::Core2.ResourceKeys.btpj(), true, global::Core2.ResourceKeys.ajab(), [new global::Nodes.ScalarField(global::Core2.ResourceKeys.btrb(), global::Core2.ResourceKeys.ahpr())]));
        }

        internal override void GenerateBody(
            global::QuanoTec.Sys.GenCode.LanguageWriter
            writer,
            global::Nodes.ItemCatalog
            catalog,
            global::App.Export.WriteOptions
            options)
        {
            base.GenerateBody(writer, catalog, options);
            string operandText = this.RenderAlternate(this.Operand(), writer, catalog, options);
            writer.WriteString(global::Core2.ResourceKeys.ahpr());
            // Example: operand O gives O + btrc for untyped writers.
            if (!writer.IsTypedLanguage)
            {
                string code = string.Concat(operandText, global::Core2.ResourceKeys.btrc());
                writer.WriteString(code);
            }
        }

        internal override void BuildAttributes(
            global::App.Export.ModelResolver
            resolver)
        {
            base.BuildAttributes(resolver);
            // Seeds the operand with the NamedValueNode default (aqij/avsf, value ahpr) used by
            // RangeFilterNode and AssignmentNode.
            global::ActionModels.NamedValueNode node = resolver.ResolveModel<global::ActionModels.NamedValueNode>(global::Core2.ResourceKeys.aqij(), global::Core2.ResourceKeys.avsf());
            node.SetValue(global::Core2.ResourceKeys.ahpr());
            this.SetOperand(node);
            resolver.resolved = true;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns btrd.
            return global::Core2.ResourceKeys.btrd();
        }
        }

        internal override void BuildLayout(
            global::App.Export.ScriptGenerator
            generator)
        {
            base.BuildLayout(generator);
            // The header copy for btpj uses btre as its second argument.
            generator.AddHeaderCopy(global::Core2.ResourceKeys.btpj(), global::Core2.ResourceKeys.btre());
        }
    }
}
