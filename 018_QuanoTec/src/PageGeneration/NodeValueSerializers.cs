/*
 * Defines code-generation nodes that hold child nodes and string settings, save and load them,
 * describe their editable properties, seed default children and emit source text. Saving and
 * loading happen in two pairs of hooks: OnLoadExtension/OnSaveExtension carry string settings, and
 * OnLoadTail/OnSaveTail carry child nodes. Each hook uses keys from Core2.ResourceKeys, and the
 * load key must match the save key. GenerateBody renders the children to strings, then joins them
 * with key strings, often choosing a different template when the writer's IsTypedLanguage is set.
 * TextFieldSet is a separate record of eleven strings moved through ReadFields and WriteFields.
 */
using System.Collections.Generic;
using Nodes;
using CodeGen.Pages;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using PageGeneration;
using QuanoTec.Sys.GenCode;

namespace PageGeneration
{
    /// <summary>
    /// Node with one child and a label string. The label is stored under the btrz key, which is
    /// also the key named by its DictionaryField declaration, and it decides the boolean argument
    /// that GenerateBody emits.
    /// </summary>
    internal class ChildLabelNode : NodeBase
    {
        /// <summary>
        /// Set by OnLoadTail, BuildAttributes or SetChild and rendered in GenerateBody; it stays
        /// null until one of these assigns it.
        /// </summary>
        private NodeBase child;
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild()
        {
            return child;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase c)
        {
            child = c;
        }
        /// <summary>
        /// Label setting read and written under btrz in the extension hooks; GenerateBody only
        /// checks whether it equals bufj.
        /// </summary>
        private string label;
        [System.Runtime.CompilerServices.SpecialName]
        public string GetLabel()
        {
            return label;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetLabel(string c)
        {
            label = c;
        }
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
            // The label is a string setting, so it travels through the extension hook, while the
            // child node travels through the tail hook below.
            SetLabel(ReadString(c, Core2.ResourceKeys.btrz()));
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
            WriteString(c, Core2.ResourceKeys.btrz(), GetLabel());
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
            // The child key aipm must match the one OnSaveTail writes, or a saved child is not
            // found on load.
            SetChild(ReadNode(c, Core2.ResourceKeys.aipm()));
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
            WriteNode(c, Core2.ResourceKeys.aipm(), GetChild());
        }
        /// <summary>
        /// Describes this node to the CodeBlock: name, category, texts, no setter or getter, an
        /// init of aipx, and one declaration for the child slot.
        /// </summary>
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(Core2.ResourceKeys.bufg());
            c.Category(Core2.ResourceKeys.bufh());
            c.Text(Core2.ResourceKeys.bubr());
            c.Fallback(Core2.ResourceKeys.bubs());
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(Core2.ResourceKeys.aipx());
            // Declares the child slot aipm with one DictionaryField bound to the label key btrz
            // and offering two entries; bufj is one of their keys, and GenerateBody compares the
            // label against that same bufj value.
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.aipm(), true, Core2.ResourceKeys.ahpr(), new FieldEntry[] { new DictionaryField(Core2.ResourceKeys.aipm(), Core2.ResourceKeys.btrz(), new Dictionary<string, string>()
            {
                { Core2.ResourceKeys.aipm(), Core2.ResourceKeys.bufi() },
                { Core2.ResourceKeys.bufj(), Core2.ResourceKeys.bufk() }
            }) }));
        }
        /// <summary>
        /// Renders the child and writes a two-argument call text, but only for untyped languages.
        /// </summary>
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            // The child is rendered before the language check, so RenderAlternate runs even when
            // the writer is typed and nothing is written below.
            string l = RenderAlternate(GetChild(), c, e, i);
            // The label passes through EnsureText before the comparison, and any result other than
            // bufj gives false.
            bool n = EnsureText(GetLabel()) == Core2.ResourceKeys.bufj();
            // Only untyped writers get output from this node; for a typed writer nothing is
            // written beyond what the base call wrote.
            if (!c.IsTypedLanguage)
            {
                // The bool is joined with string +, so it appears as .NET's bool text, True or
                // False. For example, a label equal to bufj and a child rendering to x give bufl +
                // x + aixa + True + aixb.
                c.WriteString(Core2.ResourceKeys.bufl() + l + Core2.ResourceKeys.aixa() + n + Core2.ResourceKeys.aixb());
            }
        }
        /// <summary>
        /// Seeds a default child: a TextValueNode2 resolved with the ajtx and bcmz keys and given
        /// the bucg text. It then sets resolved on the resolver. The label is left as it was.
        /// </summary>
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            TextValueNode2 e = c.ResolveModel<TextValueNode2>(Core2.ResourceKeys.ajtx(), Core2.ResourceKeys.bcmz());
            e.SetText(Core2.ResourceKeys.bucg());
            SetChild(e);
            c.resolved = true;
        }
        /// <summary>
        /// Returns aiym, the same value that ChildModeNode reports, so Kind alone does not tell the
        /// two apart.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.aiym();
        }
        }
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            // Adds a header copy for the child key and a plain property for the label key,
            // mirroring the split between tail and extension storage.
            c.AddHeaderCopy(Core2.ResourceKeys.aipm(), Core2.ResourceKeys.ahpr());
            c.AddProperty(Core2.ResourceKeys.btrz(), Core2.ResourceKeys.ahpr());
        }
    }

}
namespace ActionModels
{
    /// <summary>
    /// Node with three child slots that GenerateBody joins in the order first, second, third,
    /// separated by aixa. It has no string settings, so its extension hooks only forward to the
    /// base.
    /// </summary>
    internal class TripleChildNode : LineEndWriter
    {
        private NodeBase first;
        private NodeBase second;
        private NodeBase third;
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetFirst()
        {
            return first;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetFirst(NodeBase c)
        {
            first = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetSecond()
        {
            return second;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSecond(NodeBase c)
        {
            second = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetThird()
        {
            return third;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetThird(NodeBase c)
        {
            third = c;
        }
        /// <summary>
        /// Forwards to the base only; the three children are handled in the tail hooks.
        /// </summary>
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
            // The keys aipm, ainx and btrf map to first, second and third. OnSaveTail writes the
            // same pairs, and swapping any key would load a child into the wrong slot.
            SetFirst(ReadNode(c, Core2.ResourceKeys.aipm()));
            SetSecond(ReadNode(c, Core2.ResourceKeys.ainx()));
            SetThird(ReadNode(c, Core2.ResourceKeys.btrf()));
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
            WriteNode(c, Core2.ResourceKeys.aipm(), GetFirst());
            WriteNode(c, Core2.ResourceKeys.ainx(), GetSecond());
            WriteNode(c, Core2.ResourceKeys.btrf(), GetThird());
        }
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(Core2.ResourceKeys.bufm());
            c.Category(Core2.ResourceKeys.bufn());
            c.Text(Core2.ResourceKeys.bubr());
            c.Fallback(Core2.ResourceKeys.bubs());
            // Marked abstract here, as SingleChildNode is, unlike ChildLabelNode and
            // ChildModeNode.
            c.IsAbstract(true);
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(Core2.ResourceKeys.aipx());
            // Each slot gets its own declaration with one ScalarField (bufo, bufp, bufq), keyed by
            // the same name as in the tail hooks.
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.aipm(), true, Core2.ResourceKeys.aipx(), new FieldEntry[] { new ScalarField(Core2.ResourceKeys.bufo(), Core2.ResourceKeys.ahpr()) }));
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.ainx(), true, Core2.ResourceKeys.aipx(), new FieldEntry[] { new ScalarField(Core2.ResourceKeys.bufp(), Core2.ResourceKeys.ahpr()) }));
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.btrf(), true, Core2.ResourceKeys.aipx(), new FieldEntry[] { new ScalarField(Core2.ResourceKeys.bufq(), Core2.ResourceKeys.ahpr()) }));
        }
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            // All three children are rendered up front, in slot order, before either branch runs.
            string l = RenderAlternate(GetFirst(), c, e, i);
            string n = RenderAlternate(GetSecond(), c, e, i);
            string o = RenderAlternate(GetThird(), c, e, i);
            // Typed writers also register a namespace built from auzn and use the prefix bufr;
            // untyped writers use bufs. The separators and the closing aixb are the same in both.
            if (c.IsTypedLanguage)
            {
                c.RegisterNameSpace(i.CreateTertiaryNameSpace(Core2.ResourceKeys.auzn()));
                // For example, children rendering to a, b and c give bufr + a + aixa + b + aixa +
                // c + aixb.
                c.WriteString(Core2.ResourceKeys.bufr() + l + Core2.ResourceKeys.aixa() + n + Core2.ResourceKeys.aixa() + o + Core2.ResourceKeys.aixb());
            }
            else
            {
                c.WriteString(Core2.ResourceKeys.bufs() + l + Core2.ResourceKeys.aixa() + n + Core2.ResourceKeys.aixa() + o + Core2.ResourceKeys.aixb());
            }
        }
        /// <summary>
        /// Seeds every slot with its own TextValueNode2, each resolved separately with ajtx and
        /// bcmz and given a different text: beds for second, awcx for third and buft for first.
        /// </summary>
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            TextValueNode2 e = c.ResolveModel<TextValueNode2>(Core2.ResourceKeys.ajtx(), Core2.ResourceKeys.bcmz());
            e.SetText(Core2.ResourceKeys.beds());
            SetSecond(e);
            TextValueNode2 i = c.ResolveModel<TextValueNode2>(Core2.ResourceKeys.ajtx(), Core2.ResourceKeys.bcmz());
            i.SetText(Core2.ResourceKeys.awcx());
            SetThird(i);
            TextValueNode2 l = c.ResolveModel<TextValueNode2>(Core2.ResourceKeys.ajtx(), Core2.ResourceKeys.bcmz());
            l.SetText(Core2.ResourceKeys.buft());
            SetFirst(l);
            // Marks the resolver as resolved only after all three slots are filled.
            c.resolved = true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.bufu();
        }
        }
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            // Each child key gets a header copy with its own second key (bufv, bufw, bufx), so the
            // three slots stay distinct in the layout.
            c.AddHeaderCopy(Core2.ResourceKeys.aipm(), Core2.ResourceKeys.bufv());
            c.AddHeaderCopy(Core2.ResourceKeys.ainx(), Core2.ResourceKeys.bufw());
            c.AddHeaderCopy(Core2.ResourceKeys.btrf(), Core2.ResourceKeys.bufx());
        }
    }

}
namespace ActionModels
{
    /// <summary>
    /// Node with one child slot stored under aipm and no string settings; the way GenerateBody
    /// places the child text depends on IsTypedLanguage.
    /// </summary>
    internal class SingleChildNode : NodeBase
    {
        private NodeBase child;
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild()
        {
            return child;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase c)
        {
            child = c;
        }
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
            SetChild(ReadNode(c, Core2.ResourceKeys.aipm()));
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
            WriteNode(c, Core2.ResourceKeys.aipm(), GetChild());
        }
        /// <summary>
        /// Same property shape as the other single-child nodes, but marked abstract, with one
        /// ScalarField named buga for the child.
        /// </summary>
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(Core2.ResourceKeys.bufy());
            c.Category(Core2.ResourceKeys.bufz());
            c.Text(Core2.ResourceKeys.bubr());
            c.Fallback(Core2.ResourceKeys.bubs());
            c.IsAbstract(true);
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(Core2.ResourceKeys.aipx());
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.aipm(), true, Core2.ResourceKeys.aipx(), new FieldEntry[] { new ScalarField(Core2.ResourceKeys.buga(), Core2.ResourceKeys.ahpr()) }));
        }
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            // The child is rendered once and used by whichever branch runs.
            string l = RenderAlternate(GetChild(), c, e, i);
            // Written in both branches, before the child text.
            c.WriteString(Core2.ResourceKeys.ahpr());
            if (c.IsTypedLanguage)
            {
                c.RegisterNameSpace(i.CreateTertiaryNameSpace(Core2.ResourceKeys.auzn()));
                // Typed output wraps the child: bugb + child + aixb, after the namespace from auzn
                // is registered.
                c.WriteString(Core2.ResourceKeys.bugb() + l + Core2.ResourceKeys.aixb());
            }
            else
            {
                // Untyped output has no prefix; the child text comes first, followed by bugc.
                c.WriteString(l + Core2.ResourceKeys.bugc());
            }
        }
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            TextValueNode2 e = c.ResolveModel<TextValueNode2>(Core2.ResourceKeys.ajtx(), Core2.ResourceKeys.bcmz());
            // The default child is a TextValueNode2 with the bugd text, resolved with the same
            // keys as in the other nodes.
            e.SetText(Core2.ResourceKeys.bugd());
            SetChild(e);
            c.resolved = true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.buge();
        }
        }
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            // The header copy pairs aipm with bugf, where ChildLabelNode and ChildModeNode pass
            // ahpr.
            c.AddHeaderCopy(Core2.ResourceKeys.aipm(), Core2.ResourceKeys.bugf());
        }
    }

}
namespace ActionModels
{
    /// <summary>
    /// Node with one child and a mode string. The mode picks one of three output templates in
    /// GenerateBody, separately for typed and untyped writers.
    /// </summary>
    internal class ChildModeNode : NodeBase
    {
        private NodeBase child;
        /// <summary>
        /// Mode setting, stored under btnf and compared against aiol and aipg after EnsureText.
        /// </summary>
        private string mode;
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild()
        {
            return child;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase c)
        {
            child = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetMode()
        {
            return mode;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetMode(string c)
        {
            mode = c;
        }
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
            // Mode is a string setting and so lives in the extension hooks; the child is under
            // aipm in the tail hooks.
            SetMode(ReadString(c, Core2.ResourceKeys.btnf()));
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
            WriteString(c, Core2.ResourceKeys.btnf(), GetMode());
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
            SetChild(ReadNode(c, Core2.ResourceKeys.aipm()));
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
            WriteNode(c, Core2.ResourceKeys.aipm(), GetChild());
        }
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(Core2.ResourceKeys.bugg());
            c.Category(Core2.ResourceKeys.bugh());
            c.Text(Core2.ResourceKeys.bubr());
            c.Fallback(Core2.ResourceKeys.bubs());
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            c.Init(Core2.ResourceKeys.aipx());
            // Choices for the mode field: bugi, aiol and aipg. aiol and aipg are exactly the
            // values GenerateBody tests, while bugi is also the DictionaryField's first argument
            // and falls to the default branch there.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add(Core2.ResourceKeys.bugi(), Core2.ResourceKeys.bugj());
            d.Add(Core2.ResourceKeys.aiol(), Core2.ResourceKeys.bugk());
            d.Add(Core2.ResourceKeys.aipg(), Core2.ResourceKeys.bugl());
            // The DictionaryField is bound to btnf, the same key the mode is saved under.
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.aipm(), true, Core2.ResourceKeys.aipx(), new FieldEntry[] { new DictionaryField(Core2.ResourceKeys.bugi(), Core2.ResourceKeys.btnf(), d) }));
        }
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l = RenderAlternate(GetChild(), c, e, i);
            // The mode is normalized by EnsureText before any comparison, and it is compared with
            // ==, so it must match aiol or aipg exactly.
            string n = EnsureText(GetMode());
            // Typed writers register the auzn namespace once, before choosing among the three
            // templates.
            if (c.IsTypedLanguage)
            {
                c.RegisterNameSpace(i.CreateTertiaryNameSpace(Core2.ResourceKeys.auzn()));
                // In typed output the two named modes share the suffix bucu and differ only in
                // prefix (bugm or bugn); every other mode uses bugo with suffix aixb.
                if (n == Core2.ResourceKeys.aiol())
                {
                    c.WriteString(Core2.ResourceKeys.bugm() + l + Core2.ResourceKeys.bucu());
                }
                else if (n == Core2.ResourceKeys.aipg())
                {
                    c.WriteString(Core2.ResourceKeys.bugn() + l + Core2.ResourceKeys.bucu());
                }
                else
                {
                    c.WriteString(Core2.ResourceKeys.bugo() + l + Core2.ResourceKeys.aixb());
                }
            }
            else
            {
                // Untyped output gives the named modes prefixes bugp or bugq with suffix aixb. The
                // default puts the child first and appends bugr; for example, mode aipg and child
                // x give bugq + x + aixb.
                if (n == Core2.ResourceKeys.aiol())
                {
                    c.WriteString(Core2.ResourceKeys.bugp() + l + Core2.ResourceKeys.aixb());
                }
                else if (n == Core2.ResourceKeys.aipg())
                {
                    c.WriteString(Core2.ResourceKeys.bugq() + l + Core2.ResourceKeys.aixb());
                }
                else
                {
                    c.WriteString(l + Core2.ResourceKeys.bugr());
                }
            }
        }
        internal override void BuildAttributes(ModelResolver c)
        {
            base.BuildAttributes(c);
            TextValueNode2 e = c.ResolveModel<TextValueNode2>(Core2.ResourceKeys.ajtx(), Core2.ResourceKeys.bcmz());
            // The default child gets the bugs text; the mode is not set, so GenerateBody takes the
            // default branch until a mode is assigned.
            e.SetText(Core2.ResourceKeys.bugs());
            SetChild(e);
            c.resolved = true;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Same Kind value as ChildLabelNode.
            return Core2.ResourceKeys.aiym();
        }
        }
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            c.AddHeaderCopy(Core2.ResourceKeys.aipm(), Core2.ResourceKeys.ahpr());
            // As in ChildLabelNode, the child key gets a header copy and the setting key gets a
            // plain property.
            c.AddProperty(Core2.ResourceKeys.btnf(), Core2.ResourceKeys.ahpr());
        }
    }

}
namespace CodeGen.Pages
{
    /// <summary>
    /// Adds no members to CodeNode. Every child slot in this document is typed as it, through the
    /// NodeBase alias at the top.
    /// </summary>
    internal class NodeBase : CodeNode
    {
    }

}
namespace ActionModels
{
    /// <summary>
    /// Leaf node holding one string, which GenerateBody passes through LookupText and writes with
    /// no surrounding text.
    /// </summary>
    internal class NamedValueNode : NodeBase
    {
        private string value;
        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue()
        {
            return value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string c)
        {
            value = c;
        }
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
            // The value lives in a nested record: the aifd entry holds a sub-record whose ajwg
            // entry is the string. OnSaveExtension builds the same shape, so both sides must
            // change together.
            com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
            SetValue(e.GetStringValue(Core2.ResourceKeys.ajwg()));
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
            // A new sub-record is created on each save and attached under aifd after its ajwg
            // entry is set.
            com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
            e.SetValue(Core2.ResourceKeys.ajwg(), GetValue());
            c.SetISetDataValue(Core2.ResourceKeys.aifd(), e);
        }
        /// <summary>
        /// No child nodes, so the tail hooks only forward to the base.
        /// </summary>
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
        }
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            // The stored value is resolved through LookupText with the catalog and options, not
            // written literally.
            string l = LookupText(GetValue(), e, i);
            c.WriteString(l);
        }
        /// <summary>
        /// Creates the node through FlowModelRegister._CreateShape with the aqij key and the given
        /// registry, then stores e as its value. The as cast gives a NamedValueNode only if the
        /// registered shape is one, so that registration is a precondition.
        /// </summary>
        internal static NodeBase Create(TypeRegistry c, string e)
        {
            NamedValueNode i = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), c) as NamedValueNode;
            i.SetValue(e);
            return i;
        }
    }

}
namespace AndroidWriting
{
    /// <summary>
    /// Inherits all storage and output from NamedValueNode unchanged; only its type and namespace
    /// differ.
    /// </summary>
    internal class NamedValueVariant : ActionModels.NamedValueNode
    {
    }

}
namespace Nodes
{
    /// <summary>
    /// Record of eleven optional strings that are loaded and saved field by field, with no child
    /// nodes.
    /// </summary>
    internal class TextFieldSet : ModelBase2
    {
        /// <summary>
        /// Each of these eleven fields has its own key, used in both ReadFields and WriteFields.
        /// </summary>
        private string name;
        private string title;
        private string description;
        private string category;
        private string source;
        private string target;
        private string format;
        private string pattern;
        private string unit;
        private string note;
        private string remark;
        [System.Runtime.CompilerServices.SpecialName]
        public string GetName()
        {
            return name;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetName(string c)
        {
            name = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetTitle()
        {
            return title;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetTitle(string c)
        {
            title = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetDescription()
        {
            return description;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetDescription(string c)
        {
            description = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetCategory()
        {
            return category;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetCategory(string c)
        {
            category = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetSource()
        {
            return source;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetSource(string c)
        {
            source = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetTarget()
        {
            return target;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetTarget(string c)
        {
            target = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetFormat()
        {
            return format;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetFormat(string c)
        {
            format = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetPattern()
        {
            return pattern;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetPattern(string c)
        {
            pattern = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetUnit()
        {
            return unit;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetUnit(string c)
        {
            unit = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetNote()
        {
            return note;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetNote(string c)
        {
            note = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetRemark()
        {
            return remark;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetRemark(string c)
        {
            remark = c;
        }
        /// <summary>
        /// Each field is read with GetNullableStringValue under its own key, after the base reads
        /// its own fields.
        /// </summary>
        internal override void ReadFields(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.ReadFields(c);
            SetName(c.GetNullableStringValue(Core2.ResourceKeys.ajwg()));
            SetTitle(c.GetNullableStringValue(Core2.ResourceKeys.ahqd()));
            SetDescription(c.GetNullableStringValue(Core2.ResourceKeys.ajsv()));
            SetCategory(c.GetNullableStringValue(Core2.ResourceKeys.ahwr()));
            SetSource(c.GetNullableStringValue(Core2.ResourceKeys.akso()));
            SetTarget(c.GetNullableStringValue(Core2.ResourceKeys.boaw()));
            SetFormat(c.GetNullableStringValue(Core2.ResourceKeys.boax()));
            SetPattern(c.GetNullableStringValue(Core2.ResourceKeys.boay()));
            SetUnit(c.GetNullableStringValue(Core2.ResourceKeys.boaz()));
            SetNote(c.GetNullableStringValue(Core2.ResourceKeys.boba()));
            SetRemark(c.GetNullableStringValue(Core2.ResourceKeys.bobb()));
        }
        /// <summary>
        /// Writes the same eleven key and field pairs as ReadFields, so a save followed by a load
        /// restores every field. Only title and name appear in the opposite order. The fields are
        /// read directly rather than through the getters.
        /// </summary>
        internal override void WriteFields(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.WriteFields(c);
            c.SetValueNotNull(Core2.ResourceKeys.ahqd(), title);
            c.SetValueNotNull(Core2.ResourceKeys.ajwg(), name);
            c.SetValueNotNull(Core2.ResourceKeys.ajsv(), description);
            c.SetValueNotNull(Core2.ResourceKeys.ahwr(), category);
            c.SetValueNotNull(Core2.ResourceKeys.akso(), source);
            c.SetValueNotNull(Core2.ResourceKeys.boaw(), target);
            c.SetValueNotNull(Core2.ResourceKeys.boax(), format);
            c.SetValueNotNull(Core2.ResourceKeys.boay(), pattern);
            c.SetValueNotNull(Core2.ResourceKeys.boaz(), unit);
            c.SetValueNotNull(Core2.ResourceKeys.boba(), note);
            c.SetValueNotNull(Core2.ResourceKeys.bobb(), remark);
        }
    }

}
namespace ActionModels
{
    /// <summary>
    /// Node with one child and a nested string value, built on LineEndWriter. It overrides no
    /// BuildProperties, Kind or BuildLayout, so those come from its base chain.
    /// </summary>
    internal class ChildWithValueNode : LineEndWriter
    {
        private NodeBase child;
        private string value;
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild()
        {
            return child;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase c)
        {
            child = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue()
        {
            return value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string c)
        {
            value = c;
        }
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
            // Same nested layout as NamedValueNode: the sub-record under aifd holds the value at
            // ajwg.
            com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
            SetValue(e.GetStringValue(Core2.ResourceKeys.ajwg()));
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
            com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
            e.SetValue(Core2.ResourceKeys.ajwg(), GetValue());
            c.SetISetDataValue(Core2.ResourceKeys.aifd(), e);
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
            // This node keeps its child under avjq, not the aipm key used by the earlier nodes.
            SetChild(ReadNode(c, Core2.ResourceKeys.avjq()));
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
            WriteNode(c, Core2.ResourceKeys.avjq(), GetChild());
        }
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            // The child is rendered through RenderNodeWith with the aizx key, not through the
            // RenderAlternate call used by the earlier nodes.
            string l = RenderNodeWith(GetChild(), Core2.ResourceKeys.aizx(), c, e, i);
            string n = LookupText(GetValue(), e, i);
            // The output is the value text, btrw, the child text, then aiyq; for example, value v
            // and child x give v + btrw + x + aiyq.
            c.WriteString(n + Core2.ResourceKeys.btrw() + l + Core2.ResourceKeys.aiyq());
        }
    }

}
namespace ActionModels
{
    /// <summary>
    /// Node with one child under bdas and a nested string value. GenerateBody writes the value text
    /// before the child.
    /// </summary>
    internal class ChildFlagNode : NodeBase
    {
        private NodeBase child;
        private string value;
        [System.Runtime.CompilerServices.SpecialName]
        public NodeBase GetChild()
        {
            return child;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetChild(NodeBase c)
        {
            child = c;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetValue()
        {
            return value;
        }
        [System.Runtime.CompilerServices.SpecialName]
        public void SetValue(string c)
        {
            value = c;
        }
        internal override void OnLoadExtension(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadExtension(c);
            com.jalvanix.ixritec.appcom.common.framework.IGetData e = c.GetIGetDataValue(Core2.ResourceKeys.aifd());
            // Reads the value from the aifd sub-record at ajwg, the layout that OnSaveExtension
            // writes.
            SetValue(e.GetStringValue(Core2.ResourceKeys.ajwg()));
        }
        internal override void OnSaveExtension(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveExtension(c);
            com.jalvanix.ixritec.appcom.common.framework.ISetData e = c.CreateISetData();
            e.SetValue(Core2.ResourceKeys.ajwg(), GetValue());
            c.SetISetDataValue(Core2.ResourceKeys.aifd(), e);
        }
        internal override void OnLoadTail(com.jalvanix.ixritec.appcom.common.framework.IGetData c)
        {
            base.OnLoadTail(c);
            // The child key bdas matches the declaration in BuildProperties and the header copy in
            // BuildLayout.
            SetChild(ReadNode(c, Core2.ResourceKeys.bdas()));
        }
        internal override void OnSaveTail(com.jalvanix.ixritec.appcom.common.framework.ISetData c)
        {
            base.OnSaveTail(c);
            WriteNode(c, Core2.ResourceKeys.bdas(), GetChild());
        }
        internal override void BuildProperties(CodeBlock c)
        {
            base.BuildProperties(c);
            c.Name(Core2.ResourceKeys.ahpr());
            c.Category(Core2.ResourceKeys.ahpr());
            c.Text(Core2.ResourceKeys.aktz());
            c.Fallback(Core2.ResourceKeys.bugt());
            c.HasSetter(false);
            c.HasGetter(false);
            c.HasInit(true);
            // Init takes ahpr here, where the other nodes with a property description pass aipx.
            c.Init(Core2.ResourceKeys.ahpr());
            // Declares the bdas slot with three entries. The middle RawField names aifd, the key
            // under which the value sub-record is stored, between two ScalarFields.
            c.AddDeclaration(new MethodDeclaration(Core2.ResourceKeys.bdas(), true, Core2.ResourceKeys.aipx(), new FieldEntry[] { new ScalarField(Core2.ResourceKeys.bugu(), Core2.ResourceKeys.ahpr()), new RawField(Core2.ResourceKeys.ajep(), Core2.ResourceKeys.aifd()), new ScalarField(Core2.ResourceKeys.bugv(), Core2.ResourceKeys.ahpr()) }));
        }
        internal override void GenerateBody(LanguageWriter c, ItemCatalog e, WriteOptions i)
        {
            base.GenerateBody(c, e, i);
            string l = LookupText(GetValue(), e, i);
            // The child is rendered through RenderNodeWith with ahpr as the key argument.
            string n = RenderNodeWith(GetChild(), Core2.ResourceKeys.ahpr(), c, e, i);
            // The output is the value text, ajzs, the child text, then apxo; for example, value v
            // and child x give v + ajzs + x + apxo.
            c.WriteString(l + Core2.ResourceKeys.ajzs() + n + Core2.ResourceKeys.apxo());
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal override string Kind
        {
        get
        {
            // Returns bugw, a Kind value no other node in this document reports.
            return Core2.ResourceKeys.bugw();
        }
        }
        internal override void BuildLayout(ScriptGenerator c)
        {
            base.BuildLayout(c);
            // AddMethod on aifd and the header copy of bdas take the same second argument, bugx.
            c.AddMethod(Core2.ResourceKeys.aifd(), Core2.ResourceKeys.bugx());
            c.AddHeaderCopy(Core2.ResourceKeys.bdas(), Core2.ResourceKeys.bugx());
        }
    }

}
