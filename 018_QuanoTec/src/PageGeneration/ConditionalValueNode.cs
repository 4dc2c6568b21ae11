/*
 * Builds a conditional value node that wraps the rendered output of one child link in one of three
 * forms, chosen by a stored mode string. The mode is stored through the extension hooks and the
 * link through the tail hooks, each under its own key. BuildProperties offers the three modes as a
 * dictionary field bound to the mode's storage key. GenerateBody compares the mode against those
 * dictionary keys to pick a template, and typed target languages have their own set of templates.
 * BuildAttributes attaches a default text child.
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
    internal class ConditionalValueNode : NodeBase
    {
        /// <summary>
        /// Child whose rendered text GenerateBody wraps. If it renders to null or an empty string,
        /// nothing at all is emitted.
        /// </summary>
        private NodeBase valueLink;
        /// <summary>
        /// Mode key picked from the dictionary in BuildProperties. It is stored under the same key
        /// that the dictionary field is bound to.
        /// </summary>
        private string valueText;

        public NodeBase GetValueLink()
        {
            return valueLink;
        }

        public void SetValueLink(NodeBase link)
        {
            valueLink = link;
        }

        public string GetValueText()
        {
            return valueText;
        }

        public void SetValueText(string text)
        {
            valueText = text;
        }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            SetValueText(ReadString(data, ResourceKeys.ConditionalValueNodeCon1));
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, ResourceKeys.ConditionalValueNodeCon1, GetValueText());
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            SetValueLink(ReadNode(data, ResourceKeys.ValueLinkKey));
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.ValueLinkKey, GetValueLink());
        }

        internal override void BuildProperties(CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(ResourceKeys.ConditionalValueNodeCon2);
            block.Category(ResourceKeys.ConditionalValueNodeCon3);
            block.Text(ResourceKeys.ValueNodeText);
            block.Fallback(ResourceKeys.ValueNodeFallback);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.ConditionTypeName);
            // The dictionary field's first argument repeats the first entry's key. Its second
            // argument is the key valueText is saved under, which ties the editor choice to the
            // stored mode.
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.ValueLinkKey, true, ResourceKeys.ConditionTypeName, new FieldEntry[]
            {
                new DictionaryField(ResourceKeys.ConditionalValueNodeCon4, ResourceKeys.ConditionalValueNodeCon1, new Dictionary<string, string>
                {
                    { ResourceKeys.ConditionalValueNodeCon4, ResourceKeys.ConditionalValueNodeCon5 },
                    { ResourceKeys.ConditionalValueNodeCon6, ResourceKeys.ConditionalValueNodeCon7 },
                    { ResourceKeys.ConditionalValueNodeCon8, ResourceKeys.ConditionalValueNodeCon9 }
                })
            }));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            string value = RenderAlternate(GetValueLink(), lwr, ctx, targetInfo);
            // Modes are compared with plain string equality. The first dictionary key,
            // ConditionalValueNodeCon4, has no branch of its own, so it reaches the last template,
            // as any unknown mode does.
            string mode = EnsureText(GetValueText());
            if (!string.IsNullOrEmpty(value))
            {
                // Typed languages register the condition type namespace first and then put the
                // value between a prefix and EndBrackets. Untyped languages instead append text
                // after the value.
                if (lwr.IsTypedLanguage)
                {
                    lwr.RegisterNameSpace(targetInfo.CreatePrimaryNameSpace(ResourceKeys.ConditionTypeKey));
                    if (mode == ResourceKeys.ConditionalValueNodeCon8)
                    {
                        lwr.WriteString($"{ResourceKeys.ConditionalValueNodeCon10}{value}{ResourceKeys.EndBrackets}");
                        return;
                    }
                    if (mode == ResourceKeys.ConditionalValueNodeCon6)
                    {
                        lwr.WriteString($"{ResourceKeys.ConditionalValueNodeCon11}{value}{ResourceKeys.EndBrackets}");
                        return;
                    }
                    lwr.WriteString($"{ResourceKeys.ConditionalValueNodeCon12}{value}{ResourceKeys.EndBrackets}");
                    return;
                }
                if (mode == ResourceKeys.ConditionalValueNodeCon8)
                {
                    // This mode writes the rendered value twice, around a separator. The child is
                    // rendered only once and the string is reused.
                    lwr.WriteString($"{value}{ResourceKeys.ConditionalValueNodeCon13}{value}{ResourceKeys.ConditionalValueNodeCon14}");
                    return;
                }
                if (mode == ResourceKeys.ConditionalValueNodeCon6)
                {
                    lwr.WriteString($"{value}{ResourceKeys.ConditionalValueNodeCon15}");
                    return;
                }
                lwr.WriteString($"{value}{ResourceKeys.ConditionalValueNodeCon16}");
            }
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            TextValueNode2 value = resolver.ResolveModel<TextValueNode2>(ResourceKeys.TextValueModel(), ResourceKeys.ModelGroup);
            // The default child is given its starting text before it is attached, so a new node
            // renders something right away.
            value.SetText(ResourceKeys.TextValueDefault);
            SetValueLink(value);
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
            generator.AddHeaderCopy(ResourceKeys.ValueLinkKey, ResourceKeys.DefaultText());
            generator.AddProperty(ResourceKeys.ConditionalValueNodeCon1, ResourceKeys.DefaultText());
        }
    }
}
