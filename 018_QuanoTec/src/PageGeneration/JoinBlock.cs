/*
 * Defines eight expression node types that share one life cycle inherited from NodeBase. On load,
 * OnLoadExtension reads a node's own string fields and OnLoadTail reads its child nodes, each
 * under a fixed ResourceKeys key; OnSaveExtension and OnSaveTail write the same keys back.
 * BuildProperties describes the block and its declarations, BuildAttributes attaches default
 * LiteralBlock children through a ModelResolver, and BuildLayout registers each child or field
 * with the ScriptGenerator. GenerateBody renders any child nodes to strings, then emits one text
 * fragment whose form often depends on writer.IsTypedLanguage. Every override calls its base
 * method first, and a child or field key must stay identical across loading, saving, declaring and
 * layout so that a node round-trips.
 */
using System.Collections.Generic;
using System.Data;
namespace PageGeneration
{
    /// <summary>
    /// Node with two child inputs stored under the keys btve and btvf. The same two keys name its
    /// method declarations and header copies, so renaming one means changing it in OnLoadTail,
    /// OnSaveTail, BuildProperties and BuildLayout together.
    /// </summary>
    class JoinBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// Left child. It is replaced by OnLoadTail, BuildAttributes or SetLeftInput, and
        /// GenerateBody renders it through RenderAlternate.
        /// </summary>
        CodeGen.Pages.NodeBase leftInput;
        /// <summary>
        /// Right child, filled the same ways as the left one. In generated text it comes before the
        /// left child.
        /// </summary>
        CodeGen.Pages.NodeBase rightInput;

        #region 属性
        /// <summary>
        /// The accessors store and return the reference exactly as given, with no checks, so a null
        /// node passes straight on to WriteNode and rendering.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetLeftInput()
        {
            return leftInput;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetLeftInput(CodeGen.Pages.NodeBase node)
        {
            leftInput = node;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetRightInput()
        {
            return rightInput;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetRightInput(CodeGen.Pages.NodeBase node)
        {
            rightInput = node;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// The block has no scalar data of its own, so only the base extension data is read.
        /// OnSaveExtension mirrors this, and adding a field here needs a matching write there.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
        }
        #endregion
        #region 写入数据
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// Children are read after the base tail data. Whatever ReadNode returns for each key
        /// replaces the current child, including any default set by BuildAttributes.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetLeftInput(this.ReadNode(data, Core2.ResourceKeys.btve()));
            SetRightInput(this.ReadNode(data, Core2.ResourceKeys.btvf()));
        }
        #endregion
        #region 写入子节点
        /// <summary>
        /// Writes the children with the same keys and in the same left-then-right order that
        /// OnLoadTail reads them. A key mismatch would leave a saved child unreadable on load.
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, Core2.ResourceKeys.btve(), this.GetLeftInput());
            WriteNode(data, Core2.ResourceKeys.btvf(), this.GetRightInput());
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// Marks the block abstract, with no getter or setter and with an init value keyed aksw. It
        /// then adds one method declaration per child key, each holding a single scalar field, and
        /// one class declaration holding a scalar field btvk.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btvg());
            block.Category(Core2.ResourceKeys.btvh());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btve(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btvi(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btvf(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btvj(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btvk(), Core2.ResourceKeys.ahpr())
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// Both children are rendered to strings before anything is written, and the result goes
        /// out in a single WriteString call. For example, if left renders as "a" and right as "b",
        /// typed mode writes btvl + "b" + anjm + "a" + btvm. Other modes use btvn and btvo around
        /// the same anjm separator, so the right operand always precedes the left.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string left = this.RenderAlternate(this.GetLeftInput(), writer, catalog, options);
            string right = this.RenderAlternate(this.GetRightInput(), writer, catalog, options);
            // Only the typed-language path registers a namespace, which is derived from banx, and
            // it does so before the text is written. The untyped path registers nothing.
            if (writer.IsTypedLanguage)
            {
                writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.banx()));
                writer.WriteString(Core2.ResourceKeys.btvl() + right + Core2.ResourceKeys.anjm() + left + Core2.ResourceKeys.btvm());
            }
            else
            {
                writer.WriteString(Core2.ResourceKeys.btvn() + right + Core2.ResourceKeys.anjm() + left + Core2.ResourceKeys.btvo());
            }
        }
        #endregion
        #region 创建默认输入
        /// <summary>
        /// Builds two fresh LiteralBlock defaults, each resolved with the keys aqgn and bcmz and
        /// set to akfx. It attaches them left then right, and sets resolver.resolved to true only
        /// after both are attached.
        /// </summary>
        internal override void BuildAttributes(App.Export.ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock leftLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            leftLiteral.SetValue(Core2.ResourceKeys.akfx());
            this.SetLeftInput(leftLiteral);
            LiteralBlock rightLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            rightLiteral.SetValue(Core2.ResourceKeys.akfx());
            this.SetRightInput(rightLiteral);
            resolver.resolved = true;
        }
#endregion
#region 标识
        /// <summary>
        /// Returns the fixed key btvp regardless of instance state.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.btvp();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Adds one header copy per child, keyed exactly as in OnLoadTail, paired with btvq for the
        /// left child and btvr for the right.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddHeaderCopy(Core2.ResourceKeys.btve(), Core2.ResourceKeys.btvq());
            generator.AddHeaderCopy(Core2.ResourceKeys.btvf(), Core2.ResourceKeys.btvr());
        }
#endregion
    }
    /// <summary>
    /// Leaf node with no children. Its only state is an operator string saved as extension data
    /// under btvs, and GenerateBody maps that string to one of six constant outputs for each
    /// language mode.
    /// </summary>
    class ComparisonBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// Selected operator value. GenerateBody compares it by string equality, and any value it
        /// does not recognise produces the default output.
        /// </summary>
        string operatorName;
        #region 属性
        [System.Runtime.CompilerServices.SpecialName]
        public string GetOperatorName()
        {
            return operatorName;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetOperatorName(string value)
        {
            operatorName = value;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// Reads the operator under btvs. The same key is used by OnSaveExtension, by the
        /// dictionary field in BuildProperties and by AddProperty in BuildLayout.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            SetOperatorName(this.ReadString(data, Core2.ResourceKeys.btvs()));
        }
        #endregion
        #region 写入数据
        /// <summary>
        /// Writes the operator back under the same btvs key that OnLoadExtension reads.
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, Core2.ResourceKeys.btvs(), this.GetOperatorName());
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// No child nodes, so the tail methods only defer to the base.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
        }
        #endregion
        #region 写入子节点
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// Unlike JoinBlock, this does not call IsAbstract. Its class declaration holds a
        /// DictionaryField named brdr, bound to btvs, with six key-to-label entries. Five of the
        /// keys are the values GenerateBody tests; brdr itself is not tested, so it falls to the
        /// default branch.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btvt());
            block.Category(Core2.ResourceKeys.btvu());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.DictionaryField(Core2.ResourceKeys.brdr(), Core2.ResourceKeys.btvs(), new Dictionary<string, string>() {
            {Core2.ResourceKeys.brdr(), Core2.ResourceKeys.btvv()},
            {Core2.ResourceKeys.ajsu(), Core2.ResourceKeys.awqz()},
            {Core2.ResourceKeys.btvw(), Core2.ResourceKeys.btvx()},
            {Core2.ResourceKeys.brdt(), Core2.ResourceKeys.btvy()},
            {Core2.ResourceKeys.brds(), Core2.ResourceKeys.btvz()},
            {Core2.ResourceKeys.btwa(), Core2.ResourceKeys.btwb()}
            })
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// The operator passes through EnsureText and is then tested against five keys in order. C#
        /// string == compares ordinally and is case-sensitive, so a value that differs only in
        /// letter case takes the default. For example, an operator equal to brdr matches none of
        /// the tests and writes btwh in typed mode.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string op = this.EnsureText(this.GetOperatorName());
            if (writer.IsTypedLanguage)
            {
                writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.banx()));
                // The typed path registers the banx-derived namespace before choosing an output.
                // Exactly one WriteString runs per call.
                if (op == Core2.ResourceKeys.ajsu())
                    writer.WriteString(Core2.ResourceKeys.btwc());
                else if (op == Core2.ResourceKeys.btvw())
                    writer.WriteString(Core2.ResourceKeys.btwd());
                else if (op == Core2.ResourceKeys.brdt())
                    writer.WriteString(Core2.ResourceKeys.btwe());
                else if (op == Core2.ResourceKeys.brds())
                    writer.WriteString(Core2.ResourceKeys.btwf());
                else if (op == Core2.ResourceKeys.btwa())
                    writer.WriteString(Core2.ResourceKeys.btwg());
                else
                    writer.WriteString(Core2.ResourceKeys.btwh());
            }
            else
            {
                // The untyped chain tests the same five keys in the same order but writes
                // different constants. The btwa case writes brcu, and anything unmatched,
                // including brdr, writes btwm.
                if (op == Core2.ResourceKeys.ajsu())
                    writer.WriteString(Core2.ResourceKeys.btwi());
                else if (op == Core2.ResourceKeys.btvw())
                    writer.WriteString(Core2.ResourceKeys.btwj());
                else if (op == Core2.ResourceKeys.brdt())
                    writer.WriteString(Core2.ResourceKeys.btwk());
                else if (op == Core2.ResourceKeys.brds())
                    writer.WriteString(Core2.ResourceKeys.btwl());
                else if (op == Core2.ResourceKeys.btwa())
                    writer.WriteString(Core2.ResourceKeys.brcu());
                else
                    writer.WriteString(Core2.ResourceKeys.btwm());
            }
        }
#endregion
#region 标识
        /// <summary>
        /// Returns the key aiym, the same key that LiteralBlock and UnaryOperatorBlock return for
        /// Kind.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.aiym();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Exposes the operator as a property under its persistence key. There are no header copies
        /// because the block has no children.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddProperty(Core2.ResourceKeys.btvs(), Core2.ResourceKeys.ahpr());
        }
#endregion
    }
    /// <summary>
    /// Node with three children stored under avjq, btwn and btwo. Unlike the other multi-input
    /// blocks here, GenerateBody renders its children with RenderFallback rather than
    /// RenderAlternate.
    /// </summary>
    class SliceBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// First child, stored under avjq.
        /// </summary>
        CodeGen.Pages.NodeBase first;
        /// <summary>
        /// Second child, stored under btwn.
        /// </summary>
        CodeGen.Pages.NodeBase second;
        /// <summary>
        /// Third child, stored under btwo.
        /// </summary>
        CodeGen.Pages.NodeBase third;

        #region 属性
        /// <summary>
        /// Plain reference accessors for the three children, with no checks.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetFirst()
        {
            return first;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetFirst(CodeGen.Pages.NodeBase node)
        {
            first = node;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetSecond()
        {
            return second;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSecond(CodeGen.Pages.NodeBase node)
        {
            second = node;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetThird()
        {
            return third;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetThird(CodeGen.Pages.NodeBase node)
        {
            third = node;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// No scalar fields; the extension load and save only defer to the base.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
        }
        #endregion
        #region 写入数据
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// Reads the three children in first, second, third order, with keys that must match
        /// OnSaveTail exactly.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetFirst(this.ReadNode(data, Core2.ResourceKeys.avjq()));
            SetSecond(this.ReadNode(data, Core2.ResourceKeys.btwn()));
            SetThird(this.ReadNode(data, Core2.ResourceKeys.btwo()));
        }
        #endregion
        #region 写入子节点
        /// <summary>
        /// Writes the children with the same keys and in the same order that OnLoadTail reads them.
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, Core2.ResourceKeys.avjq(), this.GetFirst());
            WriteNode(data, Core2.ResourceKeys.btwn(), this.GetSecond());
            WriteNode(data, Core2.ResourceKeys.btwo(), this.GetThird());
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// Declares the block as abstract, with init aksw, one method declaration per child key
        /// (each with one scalar field) and a class declaration with the scalar field btwu.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btwp());
            block.Category(Core2.ResourceKeys.btwq());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.avjq(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btwr(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btwn(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btws(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btwo(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btwt(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btwu(), Core2.ResourceKeys.ahpr())
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// All three children are rendered before the prefix is chosen or any text is written. For
        /// example, with rendered texts "x", "y" and "z", the output is prefix + btwv + prefix +
        /// btww + "x" + aixa + "y" + btwx + "z" + aixb.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string firstText = this.RenderFallback(this.GetFirst(), writer, catalog, options);
            string secondText = this.RenderFallback(this.GetSecond(), writer, catalog, options);
            string thirdText = this.RenderFallback(this.GetThird(), writer, catalog, options);
            // The default prefix is badl. In typed mode it is replaced by banx, the same key used
            // to register the namespace, and the prefix appears twice in the output.
            string prefix = Core2.ResourceKeys.badl();
            if (writer.IsTypedLanguage)
            {
                writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.banx()));
                prefix = Core2.ResourceKeys.banx();
            }
            writer.WriteString(prefix + Core2.ResourceKeys.btwv() + prefix + Core2.ResourceKeys.btww() + firstText + Core2.ResourceKeys.aixa() + secondText + Core2.ResourceKeys.btwx() + thirdText + Core2.ResourceKeys.aixb());
        }
        #endregion
        #region 创建默认输入
        /// <summary>
        /// Builds three default LiteralBlock children, resolved with aqgn and bcmz and set to blvo,
        /// akfx and bngi respectively. It marks the resolver resolved only after all three are
        /// attached.
        /// </summary>
        internal override void BuildAttributes(App.Export.ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock firstLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            firstLiteral.SetValue(Core2.ResourceKeys.blvo());
            this.SetFirst(firstLiteral);
            LiteralBlock secondLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            secondLiteral.SetValue(Core2.ResourceKeys.akfx());
            this.SetSecond(secondLiteral);
            LiteralBlock thirdLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            thirdLiteral.SetValue(Core2.ResourceKeys.bngi());
            this.SetThird(thirdLiteral);
            resolver.resolved = true;
        }
#endregion
#region 标识
        /// <summary>
        /// Returns the fixed key btwy.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.btwy();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Adds one header copy per child, keyed as in persistence and paired with btwz, btxa and
        /// btxb.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddHeaderCopy(Core2.ResourceKeys.avjq(), Core2.ResourceKeys.btwz());
            generator.AddHeaderCopy(Core2.ResourceKeys.btwn(), Core2.ResourceKeys.btxa());
            generator.AddHeaderCopy(Core2.ResourceKeys.btwo(), Core2.ResourceKeys.btxb());
        }
#endregion
    }
    /// <summary>
    /// Node with two children under btxc and btxd. Unlike JoinBlock, it writes its operands left
    /// first and uses no language-specific text.
    /// </summary>
    class PairBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// Left child, written first in the generated text.
        /// </summary>
        CodeGen.Pages.NodeBase left;
        /// <summary>
        /// Right child, written after the ajul separator.
        /// </summary>
        CodeGen.Pages.NodeBase right;
        #region 属性
        /// <summary>
        /// Plain reference accessors for the two children, with no checks.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetLeft()
        {
            return left;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetLeft(CodeGen.Pages.NodeBase node)
        {
            left = node;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetRight()
        {
            return right;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetRight(CodeGen.Pages.NodeBase node)
        {
            right = node;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// No scalar fields; the extension load and save only defer to the base.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
        }
        #endregion
        #region 写入数据
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// Reads the children under btxc and btxd, matching the keys used by OnSaveTail.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetLeft(this.ReadNode(data, Core2.ResourceKeys.btxc()));
            SetRight(this.ReadNode(data, Core2.ResourceKeys.btxd()));
        }
        #endregion
        #region 写入子节点
        /// <summary>
        /// Writes the left child and then the right child under the same keys that OnLoadTail
        /// reads.
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, Core2.ResourceKeys.btxc(), this.GetLeft());
            WriteNode(data, Core2.ResourceKeys.btxd(), this.GetRight());
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// Declares the block as abstract, with init aksw, a method declaration per child and a
        /// class declaration with the scalar field btxg.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btxe());
            block.Category(Core2.ResourceKeys.btxf());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            // The left child's declaration has an empty field array. Only the right child's
            // declaration carries a scalar field, btva.
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btxc(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            }));
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btxd(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btva(), Core2.ResourceKeys.ahpr())
            }));
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btxg(), Core2.ResourceKeys.ahpr())
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// There is no typed-language branch and no namespace registration. For example, children
        /// rendering as "k" and "v" produce "k" + ajul + "v".
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string leftText = this.RenderAlternate(this.GetLeft(), writer, catalog, options);
            string rightText = this.RenderAlternate(this.GetRight(), writer, catalog, options);
            writer.WriteString(leftText + Core2.ResourceKeys.ajul() + rightText);
        }
        #endregion
        #region 创建默认输入
        /// <summary>
        /// Default children are literals set to btxh for the left and akgv for the right, resolved
        /// with the same aqgn and bcmz keys used by the other blocks.
        /// </summary>
        internal override void BuildAttributes(App.Export.ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock leftLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            leftLiteral.SetValue(Core2.ResourceKeys.btxh());
            this.SetLeft(leftLiteral);
            LiteralBlock rightLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            rightLiteral.SetValue(Core2.ResourceKeys.akgv());
            this.SetRight(rightLiteral);
            resolver.resolved = true;
        }
#endregion
#region 标识
        /// <summary>
        /// Returns the fixed key btxi.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.btxi();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// The left child's header copy is paired with ahpr and the right child's with btxj.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddHeaderCopy(Core2.ResourceKeys.btxc(), Core2.ResourceKeys.ahpr());
            generator.AddHeaderCopy(Core2.ResourceKeys.btxd(), Core2.ResourceKeys.btxj());
        }
#endregion
    }
    /// <summary>
    /// Leaf node holding one string that GenerateBody writes as-is after EnsureText. The other
    /// blocks' BuildAttributes resolve instances of this type as their default children and assign
    /// their values.
    /// </summary>
    class LiteralBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// The literal's text, persisted as extension data under ahto. The block has no tail
        /// children.
        /// </summary>
        string value;
        #region 属性
        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue()
        {
            return value;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string text)
        {
            value = text;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// Reads the text under ahto. OnSaveExtension, the EnumField in BuildProperties and
        /// AddEvent in BuildLayout use the same key.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            SetValue(this.ReadString(data, Core2.ResourceKeys.ahto()));
        }
        #endregion
        #region 写入数据
        /// <summary>
        /// Writes the text back under the same ahto key that OnLoadExtension reads.
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, Core2.ResourceKeys.ahto(), this.GetValue());
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// No child nodes, so the tail methods only defer to the base.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
        }
        #endregion
        #region 写入子节点
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// Not marked abstract. Its class declaration holds one EnumField, aizx, bound to the ahto
        /// key.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btxk());
            block.Category(Core2.ResourceKeys.btxl());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.EnumField(Core2.ResourceKeys.aizx(), Core2.ResourceKeys.ahto())
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// Writes the value directly, with no language branch and no namespace registration, so the
        /// text must already suit the target language.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string text = this.EnsureText(this.GetValue());
            writer.WriteString(text);
        }
#endregion
#region 创建默认输入
        /// <summary>
        /// Sets the default text to bcir. When another block calls SetValue after ResolveModel, its
        /// value replaces this default.
        /// </summary>
        internal override void BuildAttributes(App.Export.ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            SetValue(Core2.ResourceKeys.bcir());
            resolver.resolved = true;
        }
#endregion
#region 标识
        /// <summary>
        /// Returns aiym, the same Kind key as ComparisonBlock and UnaryOperatorBlock.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.aiym();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Registers the text field with AddEvent, whereas the other blocks here register their
        /// string fields with AddProperty.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddEvent(Core2.ResourceKeys.ahto(), Core2.ResourceKeys.ahpr());
        }
#endregion
    }
    /// <summary>
    /// Node with one child under btxm and a type name string under ahta. GenerateBody writes the
    /// type name, then aiwz, then the rendered child, then aixb.
    /// </summary>
    class ConvertBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// The child to be converted, persisted as tail data under btxm.
        /// </summary>
        CodeGen.Pages.NodeBase input;
        /// <summary>
        /// Selected type name, persisted as extension data under ahta. The dictionary in
        /// BuildProperties lists seven choices.
        /// </summary>
        string typeName;
        #region 属性
        /// <summary>
        /// Plain accessors for the child and the type name, with no checks.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetInput()
        {
            return input;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetInput(CodeGen.Pages.NodeBase node)
        {
            input = node;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetTypeName()
        {
            return typeName;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetTypeName(string value)
        {
            typeName = value;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// Reads the type name under ahta. Child nodes are read separately, in OnLoadTail.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            SetTypeName(this.ReadString(data, Core2.ResourceKeys.ahta()));
        }
        #endregion
        #region 写入数据
        /// <summary>
        /// Writes the type name under the same ahta key that OnLoadExtension reads.
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, Core2.ResourceKeys.ahta(), this.GetTypeName());
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// Reads the single child under btxm, matching OnSaveTail.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetInput(this.ReadNode(data, Core2.ResourceKeys.btxm()));
        }
        #endregion
        #region 写入子节点
        /// <summary>
        /// Writes the single child under the same btxm key that OnLoadTail reads.
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, Core2.ResourceKeys.btxm(), this.GetInput());
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// The block is abstract and its init key is aksv, unlike the aksw used by every other
        /// block here. The DictionaryField is named btxo, which is also the first of its seven
        /// keys, and is bound to ahta.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.ahpr());
            block.Category(Core2.ResourceKeys.btxn());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksv());
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btxm(), true, Core2.ResourceKeys.aksw(), new App.Export.FieldEntry[] {
            }));
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.DictionaryField(Core2.ResourceKeys.btxo(), Core2.ResourceKeys.ahta(), new Dictionary<string, string>() {
            {Core2.ResourceKeys.btxo(), Core2.ResourceKeys.btxp()},
            {Core2.ResourceKeys.btxq(), Core2.ResourceKeys.btxr()},
            {Core2.ResourceKeys.btxs(), Core2.ResourceKeys.btxt()},
            {Core2.ResourceKeys.btxu(), Core2.ResourceKeys.btxv()},
            {Core2.ResourceKeys.btxw(), Core2.ResourceKeys.btxx()},
            {Core2.ResourceKeys.btxy(), Core2.ResourceKeys.btxz()},
            {Core2.ResourceKeys.btya(), Core2.ResourceKeys.btyb()}
            })
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// The child is rendered before the type name is read. For example, a type name "T" and
        /// operand "v" produce "T" + aiwz + "v" + aixb, with no language branch.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string operand = this.RenderAlternate(this.GetInput(), writer, catalog, options);
            string name = this.EnsureText(this.GetTypeName());
            writer.WriteString(name + Core2.ResourceKeys.aiwz() + operand + Core2.ResourceKeys.aixb());
        }
        #endregion
        #region 创建默认输入
        /// <summary>
        /// Attaches only a default input literal set to aizx. The type name is not assigned here.
        /// </summary>
        internal override void BuildAttributes(App.Export.ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock inputLiteral = resolver.ResolveModel<LiteralBlock>(Core2.ResourceKeys.aqgn(), Core2.ResourceKeys.bcmz());
            inputLiteral.SetValue(Core2.ResourceKeys.aizx());
            this.SetInput(inputLiteral);
            resolver.resolved = true;
        }
#endregion
#region 标识
        /// <summary>
        /// Returns the fixed key apuv.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.apuv();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Adds a header copy for the child and a property for the type name, using the same keys
        /// as persistence.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddHeaderCopy(Core2.ResourceKeys.btxm(), Core2.ResourceKeys.ahpr());
            generator.AddProperty(Core2.ResourceKeys.ahta(), Core2.ResourceKeys.ahpr());
        }
#endregion
    }
    /// <summary>
    /// Node with one child under btpj and an operator string under bttj. GenerateBody wraps the
    /// rendered child according to the operator.
    /// </summary>
    class UnaryOperatorBlock : CodeGen.Pages.NodeBase
    {
        /// <summary>
        /// The operand, persisted as tail data under btpj.
        /// </summary>
        CodeGen.Pages.NodeBase input;
        /// <summary>
        /// Selected operator value, persisted under bttj and compared by string equality in
        /// GenerateBody.
        /// </summary>
        string operatorName;
        #region 属性
        /// <summary>
        /// Plain accessors for the operand and the operator, with no checks.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public CodeGen.Pages.NodeBase GetInput()
        {
            return input;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetInput(CodeGen.Pages.NodeBase node)
        {
            input = node;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetOperatorName()
        {
            return operatorName;
        }
    
        [System.Runtime.CompilerServices.SpecialName]
        public void SetOperatorName(string value)
        {
            operatorName = value;
        }
        #endregion
        #region 读取数据
        /// <summary>
        /// Reads the operator under bttj; the child is read separately in OnLoadTail.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
            SetOperatorName(this.ReadString(data, Core2.ResourceKeys.bttj()));
        }
        #endregion
        #region 写入数据
        /// <summary>
        /// Writes the operator under the same bttj key that OnLoadExtension reads.
        /// </summary>
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, Core2.ResourceKeys.bttj(), this.GetOperatorName());
        }
        #endregion
        #region 读取子节点
        /// <summary>
        /// Reads the operand under btpj, matching OnSaveTail.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
            SetInput(this.ReadNode(data, Core2.ResourceKeys.btpj()));
        }
        #endregion
        #region 写入子节点
        /// <summary>
        /// Writes the operand under the same btpj key that OnLoadTail reads.
        /// </summary>
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, Core2.ResourceKeys.btpj(), this.GetInput());
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// The operator dictionary sits inside the operand's method declaration, whose third
        /// argument is ajab, rather than inside a class declaration. It has eight entries, and its
        /// first key, aipl, is also the field's name.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.ahpr());
            block.Category(Core2.ResourceKeys.btyc());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            block.AddDeclaration(new Nodes.MethodDeclaration(Core2.ResourceKeys.btpj(), true, Core2.ResourceKeys.ajab(), new App.Export.FieldEntry[] {
            new Nodes.DictionaryField(Core2.ResourceKeys.aipl(), Core2.ResourceKeys.bttj(), new Dictionary<string, string>() {
            {Core2.ResourceKeys.aipl(), Core2.ResourceKeys.btyd()},
            {Core2.ResourceKeys.aios(), Core2.ResourceKeys.btye()},
            {Core2.ResourceKeys.aior(), Core2.ResourceKeys.btyf()},
            {Core2.ResourceKeys.btyg(), Core2.ResourceKeys.btyh()},
            {Core2.ResourceKeys.btyi(), Core2.ResourceKeys.btyj()},
            {Core2.ResourceKeys.btnf(), Core2.ResourceKeys.btyk()},
            {Core2.ResourceKeys.btyl(), Core2.ResourceKeys.btym()},
            {Core2.ResourceKeys.btor(), Core2.ResourceKeys.btyn()}
            })
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// The operand is rendered and the operator normalised through EnsureText before any test
        /// runs.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            string operand = this.RenderAlternate(this.GetInput(), writer, catalog, options);
            string op = this.EnsureText(this.GetOperatorName());
            if (!writer.IsTypedLanguage)
            {
                // Seven operators wrap the operand as key + operand + aixb. The first dictionary
                // key, aipl, matches none of them, so it reaches the last branch, which appends
                // btyv after the operand instead of wrapping it. For example, operand "n" with
                // operator aipl gives "n" + btyv.
                if (op == Core2.ResourceKeys.aios())
                    writer.WriteString(Core2.ResourceKeys.btyo() + operand + Core2.ResourceKeys.aixb());
                else if (op == Core2.ResourceKeys.aior())
                    writer.WriteString(Core2.ResourceKeys.btyp() + operand + Core2.ResourceKeys.aixb());
                else if (op == Core2.ResourceKeys.btyg())
                    writer.WriteString(Core2.ResourceKeys.btyq() + operand + Core2.ResourceKeys.aixb());
                else if (op == Core2.ResourceKeys.btyi())
                    writer.WriteString(Core2.ResourceKeys.btyr() + operand + Core2.ResourceKeys.aixb());
                else if (op == Core2.ResourceKeys.btnf())
                    writer.WriteString(Core2.ResourceKeys.btys() + operand + Core2.ResourceKeys.aixb());
                else if (op == Core2.ResourceKeys.btyl())
                    writer.WriteString(Core2.ResourceKeys.btyt() + operand + Core2.ResourceKeys.aixb());
                else if (op == Core2.ResourceKeys.btor())
                    writer.WriteString(Core2.ResourceKeys.btyu() + operand + Core2.ResourceKeys.aixb());
                else
                    writer.WriteString(operand + Core2.ResourceKeys.btyv());
            }
        }
        #endregion
#region 标识
        /// <summary>
        /// Returns aiym, shared with ComparisonBlock and LiteralBlock.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.aiym();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Adds a header copy for the operand and a property for the operator, both keyed as in
        /// persistence.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            generator.AddHeaderCopy(Core2.ResourceKeys.btpj(), Core2.ResourceKeys.ahpr());
            generator.AddProperty(Core2.ResourceKeys.bttj(), Core2.ResourceKeys.ahpr());
        }
#endregion
    }
    /// <summary>
    /// Stateless leaf with no fields and no children. Each call to GenerateBody writes one constant
    /// chosen by language mode.
    /// </summary>
    class NullBlock : CodeGen.Pages.NodeBase
    {
        #region 读取数据
        /// <summary>
        /// Nothing beyond the base data is read or written, in either the extension or the tail
        /// methods.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadExtension(data);
        }
        #endregion
        #region 写入数据
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveExtension(data);
        }
        #endregion
        #region 读取子节点
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData data)
        {
            base.OnLoadTail(data);
        }
        #endregion
        #region 写入子节点
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData data)
        {
            base.OnSaveTail(data);
        }
        #endregion
        #region 定义属性
        /// <summary>
        /// Not marked abstract. Its single class declaration holds the scalar field btyy.
        /// </summary>
        internal override void BuildProperties(App.Export.CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(Core2.ResourceKeys.btyw());
            block.Category(Core2.ResourceKeys.btyx());
            block.Text(Core2.ResourceKeys.btux());
            block.Fallback(Core2.ResourceKeys.btuy());
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(Core2.ResourceKeys.aksw());
            block.AddDeclaration(new Nodes.ClassDeclaration(Core2.ResourceKeys.ahpr(), false, Core2.ResourceKeys.ahpr(), new App.Export.FieldEntry[] {
            new Nodes.ScalarField(Core2.ResourceKeys.btyy(), Core2.ResourceKeys.ahpr())
            }));
        }
#endregion
#region 生成代码
        /// <summary>
        /// The typed path registers a namespace derived from banc, not the banx used by the other
        /// blocks, and writes btyz. The untyped path writes btza and registers nothing.
        /// </summary>
        internal override void GenerateBody(QuanoTec.Sys.GenCode.LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            base.GenerateBody(writer, catalog, options);
            if (writer.IsTypedLanguage)
            {
                writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.banc()));
                writer.WriteString(Core2.ResourceKeys.btyz());
            }
            else
            {
                writer.WriteString(Core2.ResourceKeys.btza());
            }
        }
#endregion
#region 标识
        /// <summary>
        /// Returns the fixed key btzb.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.btzb();
        }
        }

#endregion
#region 定义输出
        /// <summary>
        /// Adds nothing beyond the base layout, because the block has no children or fields to
        /// expose.
        /// </summary>
        internal override void BuildLayout(App.Export.ScriptGenerator generator)
        {
            base.BuildLayout(generator);
        }
#endregion
    }
}
