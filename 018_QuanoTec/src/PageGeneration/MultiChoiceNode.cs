/*
 * Builds an action node that wraps one rendered child link in one of seven call forms, chosen by a
 * stored mode string. The mode is stored through the extension hooks under TargetNameKey, and the
 * link through the tail hooks under TargetLinkKey. BuildProperties offers the seven modes as a
 * dictionary field bound to TargetNameKey. GenerateBody first picks a prefix, which is the result
 * type name for typed languages and UntypedPrefix otherwise, and then picks a template by mode.
 * BuildAttributes attaches a literal block as the default target.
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
    internal class MultiChoiceNode : NodeBase
    {
        /// <summary>
        /// Child whose rendered text goes inside the chosen template. It is written even when it
        /// renders empty.
        /// </summary>
        private NodeBase targetLink;
        /// <summary>
        /// Mode key taken from the seven-entry dictionary in BuildProperties.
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
            block.Name(ResourceKeys.MultiChoiceNodeCon1);
            block.Category(ResourceKeys.MultiChoiceNodeCon2);
            block.Text(ResourceKeys.ActionNodeText);
            block.Fallback(ResourceKeys.ActionNodeFallback);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.StringAlia);
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.TargetLinkKey, true, ResourceKeys.StringAlia, new FieldEntry[]
            {
                new DictionaryField(ResourceKeys.MultiChoiceNodeCon3, ResourceKeys.TargetNameKey, new Dictionary<string, string>
                {
                    { ResourceKeys.MultiChoiceNodeCon3, ResourceKeys.MultiChoiceNodeCon4 },
                    { ResourceKeys.MultiChoiceNodeCon5, ResourceKeys.MultiChoiceNodeCon6 },
                    { ResourceKeys.MultiChoiceNodeCon7, ResourceKeys.MultiChoiceNodeCon8 },
                    { ResourceKeys.MultiChoiceNodeCon9, ResourceKeys.MultiChoiceNodeCon10 },
                    { ResourceKeys.MultiChoiceNodeCon11, ResourceKeys.MultiChoiceNodeCon12 },
                    { ResourceKeys.MultiChoiceNodeCon13, ResourceKeys.MultiChoiceNodeCon14 },
                    { ResourceKeys.MultiChoiceNodeCon15, ResourceKeys.MultiChoiceNodeCon16 }
                })
            }));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            string target = RenderAlternate(GetTargetLink(), lwr, ctx, targetInfo);
            // Modes are compared with plain string equality. MultiChoiceNodeCon3 has no branch of
            // its own, so it falls through to the last template, as any unknown mode does.
            string mode = EnsureText(GetTargetName());
            string prefix = ResourceKeys.UntypedPrefix;
            // Typed languages register the result type namespace and use that same type name as
            // the prefix. The namespace must be registered before any text is written.
            if (lwr.IsTypedLanguage)
            {
                lwr.RegisterNameSpace(targetInfo.CreatePrimaryNameSpace(ResourceKeys.ResultTypeName()));
                prefix = ResourceKeys.ResultTypeName();
            }

            if (mode == ResourceKeys.MultiChoiceNodeCon5)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.MultiChoiceNodeCon17}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.MultiChoiceNodeCon7)
            {
                // This is the only mode that writes no prefix; its output starts directly with
                // MultiChoiceNodeCon18.
                lwr.WriteString($"{ResourceKeys.MultiChoiceNodeCon18}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.MultiChoiceNodeCon9)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.MultiChoiceNodeCon19}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.MultiChoiceNodeCon11)
            {
                // This mode uses the prefix twice: prefix, Con19, target, Con20, prefix, Con21.
                // The Con19 opener is shared with the MultiChoiceNodeCon9 mode.
                lwr.WriteString($"{prefix}{ResourceKeys.MultiChoiceNodeCon19}{target}{ResourceKeys.MultiChoiceNodeCon20}{prefix}{ResourceKeys.MultiChoiceNodeCon21}");
                return;
            }
            if (mode == ResourceKeys.MultiChoiceNodeCon13)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.MultiChoiceNodeCon22}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.MultiChoiceNodeCon15)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.MultiChoiceNodeCon23}{target}{ResourceKeys.EndBrackets}");
                return;
            }
            lwr.WriteString($"{prefix}{ResourceKeys.MultiChoiceNodeCon24}{target}{ResourceKeys.EndBrackets}");
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock target = resolver.ResolveModel<LiteralBlock>(ResourceKeys.LiteralBlockModel, ResourceKeys.ModelGroup);
            // The default target is a literal block holding MultiChoiceNodeCon25, so a new node
            // renders without any loaded data.
            target.SetValue(ResourceKeys.MultiChoiceNodeCon25);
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
            // Shows the link as a copied header and the mode as a property, using the same keys as
            // storage.
            generator.AddHeaderCopy(ResourceKeys.TargetLinkKey, ResourceKeys.DefaultText());
            generator.AddProperty(ResourceKeys.TargetNameKey, ResourceKeys.DefaultText());
        }
    }
}
