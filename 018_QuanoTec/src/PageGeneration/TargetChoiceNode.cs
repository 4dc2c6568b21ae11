/*
 * Builds an action node that wraps one rendered child link in one of three call forms, chosen by a
 * stored mode string. The mode is stored under TargetNameKey through the extension hooks, and the
 * link under TargetLinkKey through the tail hooks. BuildProperties offers the three modes as a
 * dictionary field bound to the mode's key. GenerateBody uses the result type name as the prefix
 * for typed languages and UntypedPrefix otherwise, then writes prefix, a mode-specific opener, the
 * target and EndBrackets.
 */
using System.Collections.Generic;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using CodeGen.Pages;
using Nodes;
using QuanoTec.Sys.GenCode;

namespace PageGeneration
{
    internal class TargetChoiceNode : NodeBase
    {
        /// <summary>
        /// Child whose rendered text goes inside the call form. Output is written even when it
        /// renders empty.
        /// </summary>
        private NodeBase targetLink;
        /// <summary>
        /// Mode key taken from the three-entry dictionary. It is stored under TargetNameKey, the
        /// key the dictionary field is bound to.
        /// </summary>
        private string targetName;

        public NodeBase GetTargetLink()
        {
            return targetLink;
        }

        public void SetTargetLink(NodeBase link)
        {
            targetLink = link;
        }

        public string GetTargetName()
        {
            return targetName;
        }

        public void SetTargetName(string name)
        {
            targetName = name;
        }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            SetTargetName(ReadString(data, ResourceKeys.TargetNameKey));
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, ResourceKeys.TargetNameKey, GetTargetName());
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            SetTargetLink(ReadNode(data, ResourceKeys.TargetLinkKey));
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.TargetLinkKey, GetTargetLink());
        }

        internal override void BuildProperties(CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(ResourceKeys.TargetChoiceNodeCon1);
            block.Category(ResourceKeys.TargetChoiceNodeCon2);
            block.Text(ResourceKeys.ActionNodeText);
            block.Fallback(ResourceKeys.ActionNodeFallback);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.StringAlia);
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.TargetLinkKey, true, ResourceKeys.StringAlia, new FieldEntry[]
            {
                new DictionaryField(ResourceKeys.TargetChoiceNodeCon3, ResourceKeys.TargetNameKey, new Dictionary<string, string>
                {
                    { ResourceKeys.TargetChoiceNodeCon3, ResourceKeys.TargetChoiceNodeCon4 },
                    { ResourceKeys.TargetChoiceNodeCon5, ResourceKeys.TargetChoiceNodeCon6 },
                    { ResourceKeys.TargetChoiceNodeCon7, ResourceKeys.TargetChoiceNodeCon8 }
                })
            }));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            string target = RenderAlternate(GetTargetLink(), lwr, ctx, targetInfo);
            // Modes are compared with plain string equality. TargetChoiceNodeCon3 and any unknown
            // value fall through to the TargetChoiceNodeCon11 opener.
            string mode = EnsureText(GetTargetName());
            string prefix = ResourceKeys.UntypedPrefix;
            // The result type namespace is registered before anything is written, and the same
            // name becomes the prefix.
            if (lwr.IsTypedLanguage)
            {
                lwr.RegisterNameSpace(targetInfo.CreatePrimaryNameSpace(ResourceKeys.ResultTypeName()));
                prefix = ResourceKeys.ResultTypeName();
            }

            if (mode == ResourceKeys.TargetChoiceNodeCon5)
            {
                // For example, untyped with mode TargetChoiceNodeCon5 writes UntypedPrefix, Con9,
                // target and EndBrackets.
                lwr.WriteString($"{prefix}{ResourceKeys.TargetChoiceNodeCon9}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.TargetChoiceNodeCon7)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.TargetChoiceNodeCon10}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            lwr.WriteString($"{prefix}{ResourceKeys.TargetChoiceNodeCon11}{target}{ResourceKeys.EndBrackets}");
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock target = resolver.ResolveModel<LiteralBlock>(ResourceKeys.LiteralBlockModel, ResourceKeys.ModelGroup);
            // The default target literal holds TargetChoiceNodeCon12, so a new node renders
            // without loaded data.
            target.SetValue(ResourceKeys.TargetChoiceNodeCon12);
            SetTargetLink(target);
            resolver.resolved = true;
        }

        internal override string Kind
        {
        get
        {
            return ResourceKeys.ChoiceKindName;
        }
        }

        internal override void BuildLayout(ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            // Shows the link as a copied header and the mode as a property, using the storage
            // keys.
            generator.AddHeaderCopy(ResourceKeys.TargetLinkKey, ResourceKeys.DefaultText());
            generator.AddProperty(ResourceKeys.TargetNameKey, ResourceKeys.DefaultText());
        }
    }
}
