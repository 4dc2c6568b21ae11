/*
 * Defines a value-binding node that stores one child node link, describes itself to the editor
 * through a code block, and emits one line built from its resolved name and the child's rendered
 * output. The link is stored through the tail hooks under a single key, so whatever OnSaveTail
 * writes, OnLoadTail reads back. BuildAttributes attaches a default text child, and BuildLayout
 * shows that same link as a header. The extension hooks add nothing beyond the base class.
 */
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Nodes;
using PageGeneration;
using QuanoTec.Sys.GenCode;

namespace AndroidWriting
{
    internal class ParameterDeclarationNode : ValueBinding
    {
        /// <summary>
        /// Child node whose rendered text fills the value slot of the generated line. It starts
        /// null and is filled by loading, by SetChildLink or by BuildAttributes.
        /// </summary>
        private NodeBase childLink;

        public NodeBase GetChildLink()
        {
            return childLink;
        }

        public void SetChildLink(NodeBase link)
        {
            childLink = link;
        }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
        }

        /// <summary>
        /// Reads the link under the same key that OnSaveTail writes it under. If only one of the
        /// two keys changes, the link is lost on reload.
        /// </summary>
        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            SetChildLink(ReadNode(data, ResourceKeys.ValueLinkKey));
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.ValueLinkKey, GetChildLink());
        }

        internal override void BuildProperties(CodeBlock block)
        {
            base.BuildProperties(block);
            // Turns on both the setter and the getter and turns off init, each with the default
            // text. This is unlike the sibling nodes, which use init only.
            block.Name(ResourceKeys.DefaultText());
            block.Category(ResourceKeys.ParameterDeclarationNodeCon1);
            block.Text(ResourceKeys.ValueNodeText);
            block.Fallback(ResourceKeys.ValueNodeFallback);
            block.HasSetter(true);
            block.Setter(ResourceKeys.DefaultText());
            block.HasGetter(true);
            block.Getter(ResourceKeys.DefaultText());
            block.HasInit(false);
            // Declares the link as a method entry with three fields. Its key is the same one used
            // for storage and for the layout header.
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.ValueLinkKey, true, ResourceKeys.DefaultText(), new FieldEntry[]
            {
                new ScalarField(ResourceKeys.ParameterDeclarationNodeCon2, ResourceKeys.DefaultText()),
                new RawField(ResourceKeys.ParameterDeclarationNodeCon3, ResourceKeys.ParameterDeclarationNodeCon4),
                new ScalarField(ResourceKeys.ParameterDeclarationNodeCon5, ResourceKeys.DefaultText())
            }));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            // The name is resolved once and written in two places, so both places in the output
            // always match.
            string name = ResolveValue(ctx, targetInfo);
            string value = RenderAlternate(GetChildLink(), lwr, ctx, targetInfo);
            lwr.WriteString($"{name}{ResourceKeys.ParameterDeclarationNodeCon6}{name}{ResourceKeys.ParameterDeclarationNodeCon7}{value}{ResourceKeys.ParameterDeclarationNodeCon8}");
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            // The resolved text node is attached exactly as it comes back, with no text set on it.
            // The resolver is then flagged as resolved.
            TextValueNode2 value = resolver.ResolveModel<TextValueNode2>(ResourceKeys.TextValueModel(), ResourceKeys.ModelGroup);
            SetChildLink(value);
            resolver.resolved = true;
        }

        internal override void BuildLayout(ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            // Adds a header for the link key. Its label is the same key as the third declared
            // field.
            generator.AddHeader(ResourceKeys.ValueLinkKey, ResourceKeys.ParameterDeclarationNodeCon5);
        }

        internal override string Kind
        {
        get
        {
            return ResourceKeys.ParameterDeclarationNodeCon9;
        }
        }
    }
}
