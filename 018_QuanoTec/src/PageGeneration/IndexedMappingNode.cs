/*
 * Builds an abstract value node that combines a primary child, a secondary child and a stored mode
 * string into one of five expression forms. The mode is stored through the extension hooks, and
 * both links through the tail hooks under separate keys. BuildProperties declares the primary
 * link, a class entry holding the five-way mode dictionary, and the secondary link, in that order.
 * GenerateBody renders both children up front, then picks a template by mode, with separate
 * templates for typed target languages. It emits nothing when the primary renders empty, and only
 * two modes use the secondary.
 */
using System;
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
    internal class IndexedMappingNode : NodeBase
    {
        /// <summary>
        /// Main operand. If it renders to null or empty, GenerateBody writes nothing.
        /// </summary>
        private NodeBase primaryLink;
        /// <summary>
        /// Mode key taken from the five-entry dictionary. It is stored under
        /// IndexedMappingNodeCon1, the key the dictionary field is bound to.
        /// </summary>
        private string primaryText;
        /// <summary>
        /// Second operand. Only the IndexedMappingNodeCon10 mode and the fallback template read it.
        /// </summary>
        private NodeBase secondaryLink;

        public NodeBase GetPrimaryLink()
        {
            return primaryLink;
        }

        public void SetPrimaryLink(NodeBase link)
        {
            primaryLink = link;
        }

        public string GetPrimaryText()
        {
            return primaryText;
        }

        public void SetPrimaryText(string text)
        {
            primaryText = text;
        }

        public NodeBase GetSecondaryLink()
        {
            return secondaryLink;
        }

        public void SetSecondaryLink(NodeBase link)
        {
            secondaryLink = link;
        }

        internal override void OnLoadExtension(IGetData data)
        {
            base.OnLoadExtension(data);
            SetPrimaryText(ReadString(data, ResourceKeys.IndexedMappingNodeCon1));
        }

        internal override void OnSaveExtension(ISetData data)
        {
            base.OnSaveExtension(data);
            WriteString(data, ResourceKeys.IndexedMappingNodeCon1, GetPrimaryText());
        }

        internal override void OnLoadTail(IGetData data)
        {
            base.OnLoadTail(data);
            // Each link is read under its own key, matching the writes in OnSaveTail. Swapping the
            // two keys would swap the operands after a reload.
            SetPrimaryLink(ReadNode(data, ResourceKeys.IndexedMappingNodeCon2));
            SetSecondaryLink(ReadNode(data, ResourceKeys.IndexedMappingNodeCon3));
        }

        internal override void OnSaveTail(ISetData data)
        {
            base.OnSaveTail(data);
            WriteNode(data, ResourceKeys.IndexedMappingNodeCon2, GetPrimaryLink());
            WriteNode(data, ResourceKeys.IndexedMappingNodeCon3, GetSecondaryLink());
        }

        internal override void BuildProperties(CodeBlock block)
        {
            base.BuildProperties(block);
            block.Name(ResourceKeys.IndexedMappingNodeCon4);
            block.Category(ResourceKeys.IndexedMappingNodeCon5);
            block.Text(ResourceKeys.ValueNodeText);
            block.Fallback(ResourceKeys.ValueNodeFallback);
            // Marked abstract, unlike the choice nodes that share the init and no-accessor setup
            // below.
            block.IsAbstract(true);
            block.HasSetter(false);
            block.HasGetter(false);
            block.HasInit(true);
            block.Init(ResourceKeys.ConditionTypeName);
            // The primary link's method entry takes the condition type and one scalar field.
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.IndexedMappingNodeCon2, true, ResourceKeys.ConditionTypeName, new FieldEntry[] { new ScalarField(ResourceKeys.IndexedMappingNodeCon6, ResourceKeys.DefaultText()) }));
            // The class entry carries a scalar field plus the mode dictionary. Its first argument
            // repeats the first entry's key.
            block.AddDeclaration(new ClassDeclaration(ResourceKeys.DefaultText(), false, ResourceKeys.DefaultText(), new FieldEntry[]
            {
                new ScalarField(ResourceKeys.IndexedMappingNodeCon7, ResourceKeys.DefaultText()),
                new DictionaryField(ResourceKeys.IndexedMappingNodeCon8, ResourceKeys.IndexedMappingNodeCon1, new Dictionary<string, string>
                {
                    { ResourceKeys.IndexedMappingNodeCon8, ResourceKeys.IndexedMappingNodeCon9 },
                    { ResourceKeys.IndexedMappingNodeCon10, ResourceKeys.IndexedMappingNodeCon11 },
                    { ResourceKeys.IndexedMappingNodeCon12, ResourceKeys.IndexedMappingNodeCon13 },
                    { ResourceKeys.IndexedMappingNodeCon14, ResourceKeys.IndexedMappingNodeCon15 },
                    { ResourceKeys.IndexedMappingNodeCon16, ResourceKeys.IndexedMappingNodeCon17 }
                })
            }));
            // The secondary link's entry uses the string alias and declares no fields.
            block.AddDeclaration(new MethodDeclaration(ResourceKeys.IndexedMappingNodeCon3, true, ResourceKeys.StringAlia, Array.Empty<FieldEntry>()));
        }

        internal override void GenerateBody(LanguageWriter lwr, ItemCatalog ctx, WriteOptions targetInfo)
        {
            base.GenerateBody(lwr, ctx, targetInfo);

            string primary = RenderAlternate(GetPrimaryLink(), lwr, ctx, targetInfo);
            string mode = EnsureText(GetPrimaryText());
            // The secondary is rendered before the empty check, even when the chosen mode never
            // uses it.
            string secondary = RenderAlternate(GetSecondaryLink(), lwr, ctx, targetInfo);
            if (!string.IsNullOrEmpty(primary))
            {
                if (lwr.IsTypedLanguage)
                {
                    lwr.RegisterNameSpace(targetInfo.CreatePrimaryNameSpace(ResourceKeys.ConditionTypeKey));
                    // Typed output starts with IndexedMappingNodeCon18 in this mode and with
                    // IndexedMappingNodeCon19 in every other mode. For example, mode
                    // IndexedMappingNodeCon10 writes Con19, primary, Con20, secondary, Con21.
                    if (mode == ResourceKeys.IndexedMappingNodeCon16)
                    {
                        lwr.WriteString($"{ResourceKeys.IndexedMappingNodeCon18}{primary}{ResourceKeys.EndBrackets}");
                        return;
                    }
                    if (mode == ResourceKeys.IndexedMappingNodeCon10)
                    {
                        lwr.WriteString($"{ResourceKeys.IndexedMappingNodeCon19}{primary}{ResourceKeys.IndexedMappingNodeCon20}{secondary}{ResourceKeys.IndexedMappingNodeCon21}");
                        return;
                    }
                    if (mode == ResourceKeys.IndexedMappingNodeCon12)
                    {
                        lwr.WriteString($"{ResourceKeys.IndexedMappingNodeCon19}{primary}{ResourceKeys.IndexedMappingNodeCon22}");
                        return;
                    }
                    if (mode == ResourceKeys.IndexedMappingNodeCon14)
                    {
                        lwr.WriteString($"{ResourceKeys.IndexedMappingNodeCon19}{primary}{ResourceKeys.IndexedMappingNodeCon23}");
                        return;
                    }
                    // Fallback for IndexedMappingNodeCon8 and any unknown mode. It joins primary
                    // and secondary with the Emumberic separator.
                    lwr.WriteString($"{ResourceKeys.IndexedMappingNodeCon19}{primary}{ResourceKeys.Emumberic}{secondary}{ResourceKeys.IndexedMappingNodeCon21}");
                    return;
                }
                if (mode == ResourceKeys.IndexedMappingNodeCon16)
                {
                    lwr.WriteString($"{ResourceKeys.IndexedMappingNodeCon24}{primary}{ResourceKeys.EndBrackets}");
                    return;
                }
                if (mode == ResourceKeys.IndexedMappingNodeCon10)
                {
                    lwr.WriteString($"{primary}{ResourceKeys.IndexedMappingNodeCon25}{secondary}{ResourceKeys.IndexedMappingNodeCon26}");
                    return;
                }
                if (mode == ResourceKeys.IndexedMappingNodeCon12)
                {
                    lwr.WriteString($"{primary}{ResourceKeys.IndexedMappingNodeCon27}");
                    return;
                }
                if (mode == ResourceKeys.IndexedMappingNodeCon14)
                {
                    lwr.WriteString($"{primary}{ResourceKeys.IndexedMappingNodeCon28}");
                    return;
                }
                // The untyped fallback joins the operands with IndexedMappingNodeCon29 and closes
                // with EndBrackets, where the typed one closes with Con21.
                lwr.WriteString($"{primary}{ResourceKeys.IndexedMappingNodeCon29}{secondary}{ResourceKeys.EndBrackets}");
            }
        }

        internal override void BuildAttributes(ModelResolver resolver)
        {
            base.BuildAttributes(resolver);
            TextValueNode2 value = resolver.ResolveModel<TextValueNode2>(ResourceKeys.TextValueModel(), ResourceKeys.ModelGroup);
            // Only the primary gets a default text child. The secondary keeps whatever it already
            // held, which is null on a new node.
            value.SetText(ResourceKeys.TextValueDefault);
            SetPrimaryLink(value);
            resolver.resolved = true;
        }

        internal override string Kind
        {
        get
        {
            return ResourceKeys.IndexedMappingNodeCon30;
        }
        }

        internal override void BuildLayout(ScriptGenerator generator)
        {
            base.BuildLayout(generator);
            // Layout entries follow the declaration order: primary header, mode property,
            // secondary header.
            generator.AddHeaderCopy(ResourceKeys.IndexedMappingNodeCon2, ResourceKeys.IndexedMappingNodeCon31);
            generator.AddProperty(ResourceKeys.IndexedMappingNodeCon1, ResourceKeys.IndexedMappingNodeCon32);
            generator.AddHeaderCopy(ResourceKeys.IndexedMappingNodeCon3, ResourceKeys.DefaultText());
        }
    }
}
