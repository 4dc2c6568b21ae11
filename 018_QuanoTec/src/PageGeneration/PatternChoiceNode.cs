/*
 * Builds an action node that places one rendered child link between a mode-specific opener and a
 * suffix, choosing from six modes stored as a string. Storage follows the same pattern as the
 * other choice nodes: the mode under TargetNameKey through the extension hooks, and the link under
 * TargetLinkKey through the tail hooks. GenerateBody picks both a prefix and a suffix from whether
 * the language is typed. Every mode then writes prefix, opener, target, suffix and EndBrackets, so
 * only the opener changes between modes. BuildAttributes attaches a literal block as the default
 * target.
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
    internal class PatternChoiceNode : NodeBase
    {
        /// <summary>
        /// Child whose rendered text sits between the opener and the suffix. It is written even
        /// when it renders empty.
        /// </summary>
        private NodeBase targetLink;
        /// <summary>
        /// Mode key taken from the six-entry dictionary. It is stored under TargetNameKey, the key
        /// the dictionary field is bound to.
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
            block.Name(ResourceKeys.PatternChoiceNodeCon1);
            block.Category(ResourceKeys.PatternChoiceNodeCon2);
            block.Text(ResourceKeys.ActionNodeText);
            block.Fallback(ResourceKeys.ActionNodeFallback);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.StringAlia);
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.TargetLinkKey, true, ResourceKeys.StringAlia, new FieldEntry[]
            {
                new DictionaryField(ResourceKeys.PatternChoiceNodeCon3, ResourceKeys.TargetNameKey, new Dictionary<string, string>
                {
                    { ResourceKeys.PatternChoiceNodeCon3, ResourceKeys.PatternChoiceNodeCon4 },
                    { ResourceKeys.PatternChoiceNodeCon5, ResourceKeys.PatternChoiceNodeCon6 },
                    { ResourceKeys.PatternChoiceNodeCon7, ResourceKeys.PatternChoiceNodeCon8 },
                    { ResourceKeys.PatternChoiceNodeCon9, ResourceKeys.PatternChoiceNodeCon10 },
                    { ResourceKeys.PatternChoiceNodeCon11, ResourceKeys.PatternChoiceNodeCon12 },
                    { ResourceKeys.PatternChoiceNodeCon13, ResourceKeys.PatternChoiceNodeCon14 }
                })
            }));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            string target = RenderAlternate(GetTargetLink(), lwr, ctx, targetInfo);
            // Modes are compared with plain string equality. PatternChoiceNodeCon3 and any unknown
            // value reach the final template with opener PatternChoiceNodeCon22.
            string mode = EnsureText(GetTargetName());
            string prefix = ResourceKeys.UntypedPrefix;
            // Untyped output uses UntypedPrefix and PatternChoiceNodeCon15. Typed output swaps
            // these for the result type name and PatternChoiceNodeCon16, after registering that
            // namespace.
            string suffix = ResourceKeys.PatternChoiceNodeCon15;
            if (lwr.IsTypedLanguage)
            {
                lwr.RegisterNameSpace(targetInfo.CreatePrimaryNameSpace(ResourceKeys.ResultTypeName()));
                prefix = ResourceKeys.ResultTypeName();
                suffix = ResourceKeys.PatternChoiceNodeCon16;
            }

            if (mode == ResourceKeys.PatternChoiceNodeCon5)
            {
                // For example, in a typed language with mode PatternChoiceNodeCon5, this writes
                // the result type name, Con17, target, Con16 and EndBrackets.
                lwr.WriteString($"{prefix}{ResourceKeys.PatternChoiceNodeCon17}{target}{suffix}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.PatternChoiceNodeCon7)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.PatternChoiceNodeCon18}{target}{suffix}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.PatternChoiceNodeCon9)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.PatternChoiceNodeCon19}{target}{suffix}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.PatternChoiceNodeCon11)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.PatternChoiceNodeCon20}{target}{suffix}{ResourceKeys.EndBrackets}");
                return;
            }
            if (mode == ResourceKeys.PatternChoiceNodeCon13)
            {
                lwr.WriteString($"{prefix}{ResourceKeys.PatternChoiceNodeCon21}{target}{suffix}{ResourceKeys.EndBrackets}");
                return;
            }
            lwr.WriteString($"{prefix}{ResourceKeys.PatternChoiceNodeCon22}{target}{suffix}{ResourceKeys.EndBrackets}");
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            LiteralBlock target = resolver.ResolveModel<LiteralBlock>(ResourceKeys.LiteralBlockModel, ResourceKeys.ModelGroup);
            // The default target literal holds PatternChoiceNodeCon23.
            target.SetValue(ResourceKeys.PatternChoiceNodeCon23);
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
