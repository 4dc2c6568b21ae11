/*
 * Builds an abstract action node that renders two child links and writes them as a pair, with an
 * opener, a separator and a closing bracket. Both links are stored through the tail hooks under
 * two separate keys. BuildProperties declares a string-typed method entry for each link plus a
 * class entry. The only branch in GenerateBody is on whether the target language is typed, which
 * changes the opener and adds a namespace registration. BuildAttributes fills both links with
 * separate literal blocks that hold different starting values.
 */
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace PageGeneration
{
    internal class LinkedPairNode : NodeBase
    {
        /// <summary>
        /// First child. Its rendered text comes before the separator.
        /// </summary>
        private NodeBase firstLink;
        /// <summary>
        /// Second child. Its rendered text comes after the separator.
        /// </summary>
        private NodeBase secondLink;

        public NodeBase GetFirstLink()
        {
            return firstLink;
        }

        public void SetFirstLink(NodeBase link)
        {
            firstLink = link;
        }

        public NodeBase GetSecondLink()
        {
            return secondLink;
        }

        public void SetSecondLink(NodeBase link)
        {
            secondLink = link;
        }

        /// <summary>
        /// There is no scalar state, so the extension hooks only defer to the base class.
        /// </summary>
        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            // The first link is read under LinkedPairNodeCon1 and the second under
            // LinkedPairNodeCon2. OnSaveTail must keep the same pairing, or the children swap
            // places.
            SetFirstLink(ReadNode(data, ResourceKeys.LinkedPairNodeCon1));
            SetSecondLink(ReadNode(data, ResourceKeys.LinkedPairNodeCon2));
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.LinkedPairNodeCon1, GetFirstLink());
            WriteNode(data, ResourceKeys.LinkedPairNodeCon2, GetSecondLink());
        }

        internal override void BuildProperties(CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(ResourceKeys.LinkedPairNodeCon3);
            block.Category(ResourceKeys.LinkedPairNodeCon4);
            block.Text(ResourceKeys.ActionNodeText);
            block.Fallback(ResourceKeys.ActionNodeFallback);
            // Abstract action node whose init uses the string alias and which has no setter or
            // getter.
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.StringAlia);
            // One method entry per link, keyed by the same keys used for storage and layout, each
            // with a single scalar field.
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.LinkedPairNodeCon1, true, ResourceKeys.StringAlia, new FieldEntry[] { new ScalarField(ResourceKeys.LinkedPairNodeCon5, ResourceKeys.DefaultText()) }));
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.LinkedPairNodeCon2, true, ResourceKeys.StringAlia, new FieldEntry[] { new ScalarField(ResourceKeys.LinkedPairNodeCon6, ResourceKeys.DefaultText()) }));
            block.AddDeclaration(new ClassDeclaration(ResourceKeys.DefaultText(), false, ResourceKeys.DefaultText(), new FieldEntry[] { new ScalarField(ResourceKeys.LinkedPairNodeCon7, ResourceKeys.DefaultText()) }));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            // Both children are rendered every time. Unlike the conditional nodes, output is
            // written even when either child renders empty.
            string first = RenderAlternate(GetFirstLink(), lwr, ctx, targetInfo);
            string second = RenderAlternate(GetSecondLink(), lwr, ctx, targetInfo);
            if (lwr.IsTypedLanguage)
            {
                // In typed languages the string type namespace is registered before writing, and
                // the pair opens with LinkedPairNodeCon8.
                lwr.RegisterNameSpace(targetInfo.CreatePrimaryNameSpace(ResourceKeys.TypeStrName));
                lwr.WriteString($"{ResourceKeys.LinkedPairNodeCon8}{first}{ResourceKeys.Emumberic}{second}{ResourceKeys.EndBrackets}");
                return;
            }
            // Untyped output has the same shape, but opens with LinkedPairNodeCon9 and registers
            // no namespace.
            lwr.WriteString($"{ResourceKeys.LinkedPairNodeCon9}{first}{ResourceKeys.Emumberic}{second}{ResourceKeys.EndBrackets}");
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            // Each link gets its own resolved literal block, so editing one default does not
            // change the other.
            LiteralBlock first = resolver.ResolveModel<LiteralBlock>(ResourceKeys.LiteralBlockModel, ResourceKeys.ModelGroup);
            first.SetValue(ResourceKeys.LinkedPairNodeCon10);
            SetFirstLink(first);
            LiteralBlock second = resolver.ResolveModel<LiteralBlock>(ResourceKeys.LiteralBlockModel, ResourceKeys.ModelGroup);
            second.SetValue(ResourceKeys.LinkedPairNodeCon11);
            SetSecondLink(second);
            resolver.resolved = true;
        }

        internal override string Kind
        {
        get
        {
            return ResourceKeys.LinkedPairNodeCon12;
        }
        }

        internal override void BuildLayout(ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            // Each link becomes a copied header, labelled LinkedPairNodeCon13 and
            // LinkedPairNodeCon14 in link order.
            generator.AddHeaderCopy(ResourceKeys.LinkedPairNodeCon1, ResourceKeys.LinkedPairNodeCon13);
            generator.AddHeaderCopy(ResourceKeys.LinkedPairNodeCon2, ResourceKeys.LinkedPairNodeCon14);
        }
    }
}
