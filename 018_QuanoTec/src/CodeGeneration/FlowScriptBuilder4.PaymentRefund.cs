/*
 * Builds two script methods on a given class definition, a payment flow and a refund flow, and
 * hands each finished tree to ScriptHelper.EmitStep. Both methods follow the same path: make a
 * fresh item catalog and flow registry, add the method to classDef, and create every node through
 * FlowModelRegister._CreateShape with that registry. They then register one variable per lookup
 * step with registry.AddType and wire the nodes together through Child, the TableNode slots and
 * Children lists. The variables AddType returns are the state shared inside a method, because
 * links, references and named values all point back at them. No field is read or written here;
 * only classDef and sysGlobal come from the caller.
 */
namespace CodeGeneration
{
    /// <summary>
    /// Builds script methods on a class definition. Each method is a tree of flow models with a
    /// lookup node at its root, handed to ScriptHelper.EmitStep in the DallaRen language.
    /// </summary>
    internal partial class FlowScriptBuilder4 : Core.ScriptHelper
    {
        /// <summary>
        /// Builds the payment method as one chain of lookup steps: root, context, item, detail,
        /// flag and result, then a reference step, amount and total, then a call whose Child is a
        /// table. That table nests a second table keyed on the flag variable, and its footer
        /// continues through six field steps and a params step that ends in a third table. Nodes
        /// are made in source order but linked bottom up near the end, so the tree is only complete
        /// just before EmitStep runs.
        /// </summary>
        internal void BuildPaymentFlow(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            // A new catalog and registry are made on every call. The registry is passed to each
            // _CreateShape and AddType call below, and both go to EmitStep at the end, so
            // variables registered here are separate from those of the refund flow, which makes
            // its own pair.
            var catalog = new Nodes.ItemCatalog();
            var registry = Core.ScriptHelper.CreateFlow(catalog);
            // CreateMethod takes the method name, the category and the title, in that order. Both
            // flows pass the same category and the same modifier and differ only in name and
            // title.
            var method = classDef.CreateMethod(Core2.ResourceKeys.PaymentMethodName(), Core2.ResourceKeys.MethodCategory(), Core2.ResourceKeys.PaymentMethodTitle());
            method.Modifier = Core2.ResourceKeys.MethodModifier();
            // AddBaseImports runs on the registry before any shape is made and before
            // GetBaseLibrary or GetBaseSupport is read further down; the refund flow keeps the
            // same order.
            registry.AddBaseImports();
            // Each lookup step follows one pattern: create a KeyedLookupNode by type key, set its
            // key and label, register a variable under that same key and label with EmptyValue for
            // the two remaining arguments, point the node at that variable, then set one
            // expression. The explicit cast throws InvalidCastException if _CreateShape returns a
            // non-null object of another class, so a type key and its cast must be changed
            // together.
            var rootNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            rootNode.SetKey(Core2.ResourceKeys.RootKey());
            rootNode.SetLabel(Core2.ResourceKeys.RootLabel());
            // rootVar is the most common target in this method. contextLink, amountLink and
            // totalLink link to it, and resultReference, invokeReference, paramsInvoke,
            // returnReference and fallbackReference all name it, each time with RootKey as the
            // footer.
            var rootVar = registry.AddType(Core2.ResourceKeys.RootKey(), Core2.ResourceKeys.RootLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            rootNode.SetReference(rootVar);
            var startLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            startLink.Label2(Core2.ResourceKeys.StartCaption());
            // This is the only link aimed at registry.GetBaseLibrary(), and its footer is
            // StartFooter. Every link aimed at a declared variable uses that variable's key as its
            // footer: RootKey for rootVar, ContextKey for contextVar, ParamsKey for paramsVar.
            startLink.LinkTarget2(registry.GetBaseLibrary());
            startLink.Indent2(0);
            startLink.Footer2(Core2.ResourceKeys.StartFooter());
            // The root step's expression is startLink on its own, with no children, unlike the
            // item, detail and total links below, which each carry one text child.
            rootNode.SetExpression(startLink);
            // The context step links back to rootVar. Its variable, contextVar, is then the target
            // of itemLink, detailLink and itemLink2.
            var contextNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            contextNode.SetKey(Core2.ResourceKeys.ContextKey());
            contextNode.SetLabel(Core2.ResourceKeys.ContextLabel());
            var contextVar = registry.AddType(Core2.ResourceKeys.ContextKey(), Core2.ResourceKeys.ContextLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            contextNode.SetReference(contextVar);
            // contextLink uses indent 0, like startLink and amountLink; every link to contextVar
            // below uses indent 1.
            var contextLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            contextLink.Label2(Core2.ResourceKeys.ContextCaption());
            contextLink.LinkTarget2(rootVar);
            contextLink.Indent2(0);
            contextLink.Footer2(Core2.ResourceKeys.RootKey());
            contextNode.SetExpression(contextLink);
            // The item step links to contextVar and gives the link one text child that holds
            // ItemKey, the same key the step registers. In this method itemVar is used once more,
            // as the sixth entry of the params list.
            var itemNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            itemNode.SetKey(Core2.ResourceKeys.ItemKey());
            itemNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var itemVar = registry.AddType(Core2.ResourceKeys.ItemKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            itemNode.SetReference(itemVar);
            var itemLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            itemLink.Label2(Core2.ResourceKeys.ItemCaption());
            itemLink.LinkTarget2(contextVar);
            itemLink.Indent2(1);
            itemLink.Footer2(Core2.ResourceKeys.ContextKey());
            // The text child is the TextValueNode2 shape filled through SetText. It is attached
            // through the link's Children list, while the link itself is set as the step's
            // expression.
            var itemText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            itemText.SetText(Core2.ResourceKeys.ItemKey());
            itemLink.Children().Add(itemText);
            itemNode.SetExpression(itemLink);
            // The detail step copies the item step's shape: the same label, caption, target,
            // indent and footer. It differs only in its key and in its text child, which holds
            // DetailKey. detailVar is later the key of both dictionary specs inside the map spec.
            var detailNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            detailNode.SetKey(Core2.ResourceKeys.DetailKey());
            detailNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var detailVar = registry.AddType(Core2.ResourceKeys.DetailKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            detailNode.SetReference(detailVar);
            var detailLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            detailLink.Label2(Core2.ResourceKeys.ItemCaption());
            detailLink.LinkTarget2(contextVar);
            detailLink.Indent2(1);
            detailLink.Footer2(Core2.ResourceKeys.ContextKey());
            var detailText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            detailText.SetText(Core2.ResourceKeys.DetailKey());
            detailLink.Children().Add(detailText);
            detailNode.SetExpression(detailLink);
            // The flag step's expression is a PageGeneration.TextValueNode created from
            // TextValueNodeType and filled through ValueText, not the TextValueNode2 with SetText
            // used elsewhere. No link or value element wraps it. flagVar is used once more, as the
            // key of innerTable.
            var flagNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            flagNode.SetKey(Core2.ResourceKeys.FlagKey());
            flagNode.SetLabel(Core2.ResourceKeys.FlagLabel());
            var flagVar = registry.AddType(Core2.ResourceKeys.FlagKey(), Core2.ResourceKeys.FlagLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            flagNode.SetReference(flagVar);
            var flagValue = (PageGeneration.TextValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeType(), registry);
            flagValue.ValueText(Core2.ResourceKeys.FlagText());
            flagNode.SetExpression(flagValue);
            // The result step's expression is a ValueElement whose only child is a LiteralBlock
            // holding ResultLiteral. resultVar is the most shared variable here: it is the
            // argument inside resultReference, of invokeReference and of returnReference, and the
            // last entry of the params list, each time through its own NamedValueNode.
            var resultNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            resultNode.SetKey(Core2.ResourceKeys.ResultKey());
            resultNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var resultVar = registry.AddType(Core2.ResourceKeys.ResultKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            resultNode.SetReference(resultVar);
            var resultValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            resultValue.Label2(Core2.ResourceKeys.ResultCaption());
            resultValue.Value2(Core2.ResourceKeys.ResultValue());
            resultValue.Indent2(1);
            // Every ValueElement in both flows repeats its Value2 argument as its footer:
            // ResultValue here, and later ValueName, FieldValue and ParamsValue. Keep the two in
            // step when changing either.
            resultValue.Footer2(Core2.ResourceKeys.ResultValue());
            var resultLiteral = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LiteralNodeType(), registry);
            resultLiteral.SetValue(Core2.ResourceKeys.ResultLiteral());
            resultValue.Children().Add(resultLiteral);
            resultNode.SetExpression(resultValue);
            // resultReference is not the expression of a lookup step. It is set as
            // resultNode.Child and itself has amountNode as Child, so it sits in the main chain
            // between the result and amount steps. Its children, in order, are a text holding
            // ReferenceText and a ValueElement that wraps resultVar.
            var resultReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            resultReference.Label2(Core2.ResourceKeys.ReferenceCaption());
            resultReference.ReferenceName2(rootVar);
            resultReference.Indent2(2);
            resultReference.Footer2(Core2.ResourceKeys.RootKey());
            var referenceText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            referenceText.SetText(Core2.ResourceKeys.ReferenceText());
            resultReference.Children().Add(referenceText);
            // referenceValue sits at indent 1 inside resultReference at indent 2. The same
            // pairing, value elements at 1 inside an element at 2, appears again in groupValue.
            var referenceValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            referenceValue.Label2(Core2.ResourceKeys.ValueCaption());
            referenceValue.Value2(Core2.ResourceKeys.ValueName());
            referenceValue.Indent2(1);
            referenceValue.Footer2(Core2.ResourceKeys.ValueName());
            // Each use of a variable gets its own NamedValueNode. No shape made by _CreateShape is
            // attached under two parents anywhere in this file.
            var referenceArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            referenceArgument.SetValue(resultVar);
            referenceValue.Children().Add(referenceArgument);
            resultReference.Children().Add(referenceValue);
            // The amount step links to rootVar at indent 0 with no text child, the same shape as
            // the context step. amountVar is then the only argument of callReference.
            var amountNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            amountNode.SetKey(Core2.ResourceKeys.AmountKey());
            amountNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var amountVar = registry.AddType(Core2.ResourceKeys.AmountKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            amountNode.SetReference(amountVar);
            var amountLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            amountLink.Label2(Core2.ResourceKeys.AmountCaption());
            amountLink.LinkTarget2(rootVar);
            amountLink.Indent2(0);
            amountLink.Footer2(Core2.ResourceKeys.RootKey());
            amountNode.SetExpression(amountLink);
            // The total step links to rootVar at indent 1 with a text child holding TotalText.
            // totalVar is later wrapped in the first ValueElement of the map's group value.
            var totalNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            totalNode.SetKey(Core2.ResourceKeys.TotalKey());
            totalNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var totalVar = registry.AddType(Core2.ResourceKeys.TotalKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            totalNode.SetReference(totalVar);
            var totalLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            totalLink.Label2(Core2.ResourceKeys.TotalCaption());
            totalLink.LinkTarget2(rootVar);
            totalLink.Indent2(1);
            totalLink.Footer2(Core2.ResourceKeys.RootKey());
            var totalText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            totalText.SetText(Core2.ResourceKeys.TotalText());
            totalLink.Children().Add(totalText);
            totalNode.SetExpression(totalLink);
            // The call's only child is the amountVar argument, and its Child is the outer table.
            // Everything from here down, including the field and params steps, therefore hangs
            // beneath this call.
            var callReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            callReference.Label2(Core2.ResourceKeys.CallCaption());
            // This call is aimed at registry.GetBaseSupport() rather than at a declared
            // variable, with CallFooter as its tail. The refund flow pairs the same target with
            // the same tail in two places.
            callReference.ReferenceName2(registry.GetBaseSupport());
            callReference.Indent2(1);
            callReference.Footer2(Core2.ResourceKeys.CallFooter());
            var callArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            callArgument.SetValue(amountVar);
            callReference.Children().Add(callArgument);
            // The outer table takes mapSpec as its key node, innerTable as its item node and
            // fallbackReference as its footer. All three tables in this method, and the one in the
            // refund flow, get Count(0) and IsEnabled(true) before their slots are filled.
            var table = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TableNodeType(), registry);
            table.Count(0);
            table.IsEnabled(true);
            // mapSpec is a two-level key/value type. Traced through the assignments below:
            // mapSpec.KeyType is innerMapSpec, whose KeyType is a dictionary from detailVar to
            // DictionaryValueText and whose ValueType is a dictionary from detailVar to
            // DictionaryValueText2; mapSpec.ValueType is groupValue. Both key/value specs carry
            // MapLabel.
            var mapSpec = (PageGeneration.KeyValueSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyValueNodeType(), registry);
            mapSpec.Label = Core2.ResourceKeys.MapLabel();
            var innerMapSpec = (PageGeneration.KeyValueSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyValueNodeType(), registry);
            innerMapSpec.Label = Core2.ResourceKeys.MapLabel();
            var detailDictionary = (PageGeneration.DictionaryTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.DictionaryNodeType(), registry);
            detailDictionary.Label = Core2.ResourceKeys.DictionaryLabel();
            var detailKeyName = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            detailKeyName.SetValue(detailVar);
            detailDictionary.KeyType = detailKeyName;
            var detailValueText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            detailValueText.SetText(Core2.ResourceKeys.DictionaryValueText());
            detailDictionary.ValueType = detailValueText;
            innerMapSpec.KeyType = detailDictionary;
            // The second dictionary spec differs from the first only in its value text,
            // DictionaryValueText2. It also keys on detailVar, through a separate NamedValueNode,
            // and carries the same DictionaryLabel.
            var detailDictionary2 = (PageGeneration.DictionaryTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.DictionaryNodeType(), registry);
            detailDictionary2.Label = Core2.ResourceKeys.DictionaryLabel();
            var detailKeyName2 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            detailKeyName2.SetValue(detailVar);
            detailDictionary2.KeyType = detailKeyName2;
            var detailValueText2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            detailValueText2.SetText(Core2.ResourceKeys.DictionaryValueText2());
            detailDictionary2.ValueType = detailValueText2;
            innerMapSpec.ValueType = detailDictionary2;
            mapSpec.KeyType = innerMapSpec;
            // groupValue, at indent 2, holds two ValueElements at indent 1: first totalValue
            // wrapping totalVar, then itemValue wrapping a link to contextVar. Both children use
            // ValueCaption and ValueName; only groupValue uses GroupCaption.
            var groupValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            groupValue.Label2(Core2.ResourceKeys.GroupCaption());
            groupValue.Value2(Core2.ResourceKeys.ValueName());
            groupValue.Indent2(2);
            groupValue.Footer2(Core2.ResourceKeys.ValueName());
            var totalValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            totalValue.Label2(Core2.ResourceKeys.ValueCaption());
            totalValue.Value2(Core2.ResourceKeys.ValueName());
            totalValue.Indent2(1);
            totalValue.Footer2(Core2.ResourceKeys.ValueName());
            var totalValueName = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            totalValueName.SetValue(totalVar);
            totalValue.Children().Add(totalValueName);
            groupValue.Children().Add(totalValue);
            var itemValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            itemValue.Label2(Core2.ResourceKeys.ValueCaption());
            itemValue.Value2(Core2.ResourceKeys.ValueName());
            itemValue.Indent2(1);
            itemValue.Footer2(Core2.ResourceKeys.ValueName());
            // itemLink2 matches itemLink in caption, target, indent and footer, but its text child
            // holds TotalKey instead of ItemKey.
            var itemLink2 = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            itemLink2.Label2(Core2.ResourceKeys.ItemCaption());
            itemLink2.LinkTarget2(contextVar);
            itemLink2.Indent2(1);
            itemLink2.Footer2(Core2.ResourceKeys.ContextKey());
            var itemLinkText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            itemLinkText.SetText(Core2.ResourceKeys.TotalKey());
            itemLink2.Children().Add(itemLinkText);
            itemValue.Children().Add(itemLink2);
            groupValue.Children().Add(itemValue);
            mapSpec.ValueType = groupValue;
            table.KeyNode(mapSpec);
            // innerTable is the outer table's item node. It takes flagVar as its key,
            // invokeReference as its item node and the field1Node chain as its footer.
            var innerTable = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TableNodeType(), registry);
            innerTable.Count(0);
            innerTable.IsEnabled(true);
            var flagName = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            flagName.SetValue(flagVar);
            innerTable.KeyNode(flagName);
            // invokeReference names rootVar at indent 2 and has two children in order: the
            // InvokeText text, then the resultVar argument. paramsInvoke below uses the same
            // caption, target, indent and first text, but a second text takes the place of the
            // argument.
            var invokeReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            invokeReference.Label2(Core2.ResourceKeys.InvokeCaption());
            invokeReference.ReferenceName2(rootVar);
            invokeReference.Indent2(2);
            invokeReference.Footer2(Core2.ResourceKeys.RootKey());
            var invokeText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            invokeText.SetText(Core2.ResourceKeys.InvokeText());
            invokeReference.Children().Add(invokeText);
            var invokeArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            invokeArgument.SetValue(resultVar);
            invokeReference.Children().Add(invokeArgument);
            innerTable.ItemNode(invokeReference);
            // Six field steps follow with one shape: key FieldKeyN, label ItemLabel, and a
            // ValueElement with ItemCaption and FieldValue at indent 1 that wraps a text
            // FieldTextN. They are chained field1 to field6 and then to paramsNode through Child,
            // and field1Node becomes innerTable's footer. Their variables are used only as entries
            // of the params list.
            var field1Node = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            field1Node.SetKey(Core2.ResourceKeys.FieldKey1());
            field1Node.SetLabel(Core2.ResourceKeys.ItemLabel());
            var field1Var = registry.AddType(Core2.ResourceKeys.FieldKey1(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            field1Node.SetReference(field1Var);
            var field1Value = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            field1Value.Label2(Core2.ResourceKeys.ItemCaption());
            field1Value.Value2(Core2.ResourceKeys.FieldValue());
            field1Value.Indent2(1);
            field1Value.Footer2(Core2.ResourceKeys.FieldValue());
            var field1Text = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            field1Text.SetText(Core2.ResourceKeys.FieldText1());
            field1Value.Children().Add(field1Text);
            field1Node.SetExpression(field1Value);
            var field2Node = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            field2Node.SetKey(Core2.ResourceKeys.FieldKey2());
            field2Node.SetLabel(Core2.ResourceKeys.ItemLabel());
            var field2Var = registry.AddType(Core2.ResourceKeys.FieldKey2(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            field2Node.SetReference(field2Var);
            var field2Value = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            field2Value.Label2(Core2.ResourceKeys.ItemCaption());
            field2Value.Value2(Core2.ResourceKeys.FieldValue());
            field2Value.Indent2(1);
            field2Value.Footer2(Core2.ResourceKeys.FieldValue());
            var field2Text = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            field2Text.SetText(Core2.ResourceKeys.FieldText2());
            field2Value.Children().Add(field2Text);
            field2Node.SetExpression(field2Value);
            var field3Node = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            field3Node.SetKey(Core2.ResourceKeys.FieldKey3());
            field3Node.SetLabel(Core2.ResourceKeys.ItemLabel());
            var field3Var = registry.AddType(Core2.ResourceKeys.FieldKey3(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            field3Node.SetReference(field3Var);
            var field3Value = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            field3Value.Label2(Core2.ResourceKeys.ItemCaption());
            field3Value.Value2(Core2.ResourceKeys.FieldValue());
            field3Value.Indent2(1);
            field3Value.Footer2(Core2.ResourceKeys.FieldValue());
            var field3Text = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            field3Text.SetText(Core2.ResourceKeys.FieldText3());
            field3Value.Children().Add(field3Text);
            field3Node.SetExpression(field3Value);
            var field4Node = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            field4Node.SetKey(Core2.ResourceKeys.FieldKey4());
            field4Node.SetLabel(Core2.ResourceKeys.ItemLabel());
            var field4Var = registry.AddType(Core2.ResourceKeys.FieldKey4(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            field4Node.SetReference(field4Var);
            var field4Value = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            field4Value.Label2(Core2.ResourceKeys.ItemCaption());
            field4Value.Value2(Core2.ResourceKeys.FieldValue());
            field4Value.Indent2(1);
            field4Value.Footer2(Core2.ResourceKeys.FieldValue());
            var field4Text = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            field4Text.SetText(Core2.ResourceKeys.FieldText4());
            field4Value.Children().Add(field4Text);
            field4Node.SetExpression(field4Value);
            var field5Node = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            field5Node.SetKey(Core2.ResourceKeys.FieldKey5());
            field5Node.SetLabel(Core2.ResourceKeys.ItemLabel());
            var field5Var = registry.AddType(Core2.ResourceKeys.FieldKey5(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            field5Node.SetReference(field5Var);
            var field5Value = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            field5Value.Label2(Core2.ResourceKeys.ItemCaption());
            field5Value.Value2(Core2.ResourceKeys.FieldValue());
            field5Value.Indent2(1);
            field5Value.Footer2(Core2.ResourceKeys.FieldValue());
            var field5Text = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            field5Text.SetText(Core2.ResourceKeys.FieldText5());
            field5Value.Children().Add(field5Text);
            field5Node.SetExpression(field5Value);
            // field6Var goes into the params list seventh, after itemVar, rather than sixth.
            var field6Node = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            field6Node.SetKey(Core2.ResourceKeys.FieldKey6());
            field6Node.SetLabel(Core2.ResourceKeys.ItemLabel());
            var field6Var = registry.AddType(Core2.ResourceKeys.FieldKey6(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            field6Node.SetReference(field6Var);
            var field6Value = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            field6Value.Label2(Core2.ResourceKeys.ItemCaption());
            field6Value.Value2(Core2.ResourceKeys.FieldValue());
            field6Value.Indent2(1);
            field6Value.Footer2(Core2.ResourceKeys.FieldValue());
            var field6Text = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            field6Text.SetText(Core2.ResourceKeys.FieldText6());
            field6Value.Children().Add(field6Text);
            field6Node.SetExpression(field6Value);
            // The params step's value element is at indent 8 and holds eight named values.
            // paramsVar is then the target of paramsLink and the second value of the return pair,
            // both inside paramsTable.
            var paramsNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            paramsNode.SetKey(Core2.ResourceKeys.ParamsKey());
            paramsNode.SetLabel(Core2.ResourceKeys.ParamsLabel());
            var paramsVar = registry.AddType(Core2.ResourceKeys.ParamsKey(), Core2.ResourceKeys.ParamsLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            paramsNode.SetReference(paramsVar);
            var paramsValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            paramsValue.Label2(Core2.ResourceKeys.ParamsCaption());
            paramsValue.Value2(Core2.ResourceKeys.ParamsValue());
            paramsValue.Indent2(8);
            paramsValue.Footer2(Core2.ResourceKeys.ParamsValue());
            // Arguments are added in this sequence: field1Var, field2Var, field3Var, field4Var,
            // field5Var, itemVar, field6Var, resultVar.
            var param1Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param1Name.SetValue(field1Var);
            paramsValue.Children().Add(param1Name);
            var param2Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param2Name.SetValue(field2Var);
            paramsValue.Children().Add(param2Name);
            var param3Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param3Name.SetValue(field3Var);
            paramsValue.Children().Add(param3Name);
            var param4Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param4Name.SetValue(field4Var);
            paramsValue.Children().Add(param4Name);
            var param5Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param5Name.SetValue(field5Var);
            paramsValue.Children().Add(param5Name);
            var param6Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param6Name.SetValue(itemVar);
            paramsValue.Children().Add(param6Name);
            var param7Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param7Name.SetValue(field6Var);
            paramsValue.Children().Add(param7Name);
            var param8Name = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            param8Name.SetValue(resultVar);
            paramsValue.Children().Add(param8Name);
            paramsNode.SetExpression(paramsValue);
            // paramsTable is the Child of paramsNode and the last table in the chain. Its key is a
            // link to paramsVar at indent 0, its item is paramsInvoke and its footer is
            // returnReference.
            var paramsTable = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TableNodeType(), registry);
            paramsTable.Count(0);
            paramsTable.IsEnabled(true);
            var paramsLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            paramsLink.Label2(Core2.ResourceKeys.ParamsLinkCaption());
            paramsLink.LinkTarget2(paramsVar);
            paramsLink.Indent2(0);
            paramsLink.Footer2(Core2.ResourceKeys.ParamsKey());
            paramsTable.KeyNode(paramsLink);
            var paramsInvoke = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            paramsInvoke.Label2(Core2.ResourceKeys.InvokeCaption());
            paramsInvoke.ReferenceName2(rootVar);
            paramsInvoke.Indent2(2);
            paramsInvoke.Footer2(Core2.ResourceKeys.RootKey());
            var paramsInvokeText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            paramsInvokeText.SetText(Core2.ResourceKeys.InvokeText());
            paramsInvoke.Children().Add(paramsInvokeText);
            var paramsInvokeText2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            paramsInvokeText2.SetText(Core2.ResourceKeys.InvokeText2());
            paramsInvoke.Children().Add(paramsInvokeText2);
            paramsTable.ItemNode(paramsInvoke);
            // returnReference names rootVar at indent 2 and has two children: a ListNode holding a
            // text and a pair, then the resultVar argument.
            var returnReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            returnReference.Label2(Core2.ResourceKeys.ReturnCaption());
            returnReference.ReferenceName2(rootVar);
            returnReference.Indent2(2);
            returnReference.Footer2(Core2.ResourceKeys.RootKey());
            var returnList = (Nodes.ListNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ListNodeType(), registry);
            var returnText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            returnText.SetText(Core2.ResourceKeys.ReturnText());
            // The pair's first value is the string from PairFirst, and its second is the paramsVar
            // object that AddType returned.
            var returnPair = (ActionModels.PairStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.PairNodeType(), registry);
            returnPair.FirstValue = Core2.ResourceKeys.PairFirst();
            returnPair.SecondValue = paramsVar;
            // The list items go in as one array, ReturnText first and the pair second.
            returnList.AddItems(new CodeGen.Pages.NodeBase[] { returnText, returnPair });
            returnReference.Children().Add(returnList);
            var returnArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            returnArgument.SetValue(resultVar);
            returnReference.Children().Add(returnArgument);
            paramsTable.FooterNode(returnReference);
            // Wiring runs from the deepest step upward: params to its table, then field6 back to
            // field1. Read top down, innerTable's footer chain is field1, field2, field3, field4,
            // field5, field6, params, paramsTable.
            paramsNode.Child = paramsTable;
            field6Node.Child = paramsNode;
            field5Node.Child = field6Node;
            field4Node.Child = field5Node;
            field3Node.Child = field4Node;
            field2Node.Child = field3Node;
            field1Node.Child = field2Node;
            innerTable.FooterNode(field1Node);
            table.ItemNode(innerTable);
            // fallbackReference is the outer table's footer. It names rootVar with the same
            // ReturnCaption as returnReference, but at indent 1, and carries only a ReturnText2
            // text with no resultVar argument.
            var fallbackReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            fallbackReference.Label2(Core2.ResourceKeys.ReturnCaption());
            fallbackReference.ReferenceName2(rootVar);
            fallbackReference.Indent2(1);
            fallbackReference.Footer2(Core2.ResourceKeys.RootKey());
            var fallbackText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            fallbackText.SetText(Core2.ResourceKeys.ReturnText2());
            fallbackReference.Children().Add(fallbackText);
            table.FooterNode(fallbackReference);
            // The main chain is closed from the call upward. Read top down it is root, context,
            // item, detail, flag, result, resultReference, amount, total, callReference, outer
            // table. Leaving out any of these assignments cuts every step below it off from the
            // tree under rootNode.
            callReference.Child = table;
            totalNode.Child = callReference;
            amountNode.Child = totalNode;
            resultReference.Child = amountNode;
            resultNode.Child = resultReference;
            flagNode.Child = resultNode;
            detailNode.Child = flagNode;
            itemNode.Child = detailNode;
            contextNode.Child = itemNode;
            rootNode.Child = contextNode;
            // EmitStep receives the new method, the catalog, the root of the finished tree, the
            // registry and sysGlobal, with DallaRen as the language. It is the last call, after
            // every link in the tree is set.
            Core.ScriptHelper.EmitStep(method, catalog, rootNode, registry, sysGlobal, DallaRen.LanguageType.DallaRen);
        }

        /// <summary>
        /// Builds the refund method as a shorter chain: root, an item step whose expression is
        /// plain text, two string nodes, then a refund step whose Child is a table. The table's key
        /// is a dictionary keyed on a link to the refund variable, its item is a result step
        /// followed by a call and an invoke, and its footer is a return reference. The root step,
        /// the method category and the modifier are the same as in the payment flow.
        /// </summary>
        internal void BuildRefundFlow(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal)
        {
            var catalog = new Nodes.ItemCatalog();
            var registry = Core.ScriptHelper.CreateFlow(catalog);
            var method = classDef.CreateMethod(Core2.ResourceKeys.RefundMethodName(), Core2.ResourceKeys.MethodCategory(), Core2.ResourceKeys.RefundMethodTitle());
            method.Modifier = Core2.ResourceKeys.MethodModifier();
            registry.AddBaseImports();
            var rootNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            rootNode.SetKey(Core2.ResourceKeys.RootKey());
            rootNode.SetLabel(Core2.ResourceKeys.RootLabel());
            // Here rootVar is named only by invokeReference and returnReference; no link in this
            // flow targets it.
            var rootVar = registry.AddType(Core2.ResourceKeys.RootKey(), Core2.ResourceKeys.RootLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            rootNode.SetReference(rootVar);
            var startLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            startLink.Label2(Core2.ResourceKeys.StartCaption());
            startLink.LinkTarget2(registry.GetBaseLibrary());
            startLink.Indent2(0);
            startLink.Footer2(Core2.ResourceKeys.StartFooter());
            rootNode.SetExpression(startLink);
            // Unlike in the payment flow, the item step's expression is a bare TextValueNode2
            // holding RefundItemText, with no link. itemVar's only other use is as the argument of
            // CreateEndNode under refundLink.
            var itemNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            itemNode.SetKey(Core2.ResourceKeys.ItemKey());
            itemNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var itemVar = registry.AddType(Core2.ResourceKeys.ItemKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            itemNode.SetReference(itemVar);
            var itemText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            itemText.SetText(Core2.ResourceKeys.RefundItemText());
            itemNode.SetExpression(itemText);
            // Two SingleStringNodes with the same StringValue are made here. They are not lookup
            // steps and register no variable; they are chained between itemNode and refundNode
            // through Child.
            var firstString = (ActionModels.SingleStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.StringNodeType(), registry);
            firstString.SetValue(Core2.ResourceKeys.StringValue());
            var secondString = (ActionModels.SingleStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.StringNodeType(), registry);
            secondString.SetValue(Core2.ResourceKeys.StringValue());
            // The refund step uses ContextLabel for both the node and its variable. refundVar is
            // then the target of the dictionary's key link and the first argument of
            // callReference.
            var refundNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            refundNode.SetKey(Core2.ResourceKeys.RefundKey());
            refundNode.SetLabel(Core2.ResourceKeys.ContextLabel());
            var refundVar = registry.AddType(Core2.ResourceKeys.RefundKey(), Core2.ResourceKeys.ContextLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            refundNode.SetReference(refundVar);
            // refundLink is the only link in this file whose child comes from CreateEndNode rather
            // than being a text node.
            var refundLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            refundLink.Label2(Core2.ResourceKeys.RefundCaption());
            refundLink.LinkTarget2(registry.GetBaseSupport());
            refundLink.Indent2(1);
            refundLink.Footer2(Core2.ResourceKeys.CallFooter());
            // CreateEndNode is given the registry and itemVar, and its result is the link's only
            // child.
            refundLink.Children().Add(Core.ScriptHelper.CreateEndNode(registry, itemVar));
            refundNode.SetExpression(refundLink);
            // The table is refundNode's Child, with refundDictionary as its key, resultNode as its
            // item and returnReference as its footer.
            var table = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TableNodeType(), registry);
            table.Count(0);
            table.IsEnabled(true);
            // The dictionary's key type is a link to refundVar at indent 0 with RefundKey as its
            // footer. Its value type is a LiteralBlock holding RefundLiteral.
            var refundDictionary = (PageGeneration.DictionaryTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.DictionaryNodeType(), registry);
            refundDictionary.Label = Core2.ResourceKeys.RefundDictionaryLabel();
            var refundKeyLink = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkNodeType(), registry);
            refundKeyLink.Label2(Core2.ResourceKeys.RefundLinkCaption());
            refundKeyLink.LinkTarget2(refundVar);
            refundKeyLink.Indent2(0);
            refundKeyLink.Footer2(Core2.ResourceKeys.RefundKey());
            refundDictionary.KeyType = refundKeyLink;
            var refundLiteral = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LiteralNodeType(), registry);
            refundLiteral.SetValue(Core2.ResourceKeys.RefundLiteral());
            refundDictionary.ValueType = refundLiteral;
            table.KeyNode(refundDictionary);
            // The result step is the table's item node, not part of the main chain. Its expression
            // is a ValueElement at indent 0 with no children, its Child is callReference, and
            // callReference's Child is invokeReference.
            var resultNode = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LookupNodeType(), registry);
            resultNode.SetKey(Core2.ResourceKeys.RefundResultKey());
            resultNode.SetLabel(Core2.ResourceKeys.ItemLabel());
            var resultVar = registry.AddType(Core2.ResourceKeys.RefundResultKey(), Core2.ResourceKeys.ItemLabel(), Core2.ResourceKeys.EmptyValue(), Core2.ResourceKeys.EmptyValue());
            resultNode.SetReference(resultVar);
            var resultValue = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueNodeType(), registry);
            resultValue.Label2(Core2.ResourceKeys.RefundResultCaption());
            resultValue.Value2(Core2.ResourceKeys.ValueName());
            resultValue.Indent2(0);
            resultValue.Footer2(Core2.ResourceKeys.ValueName());
            resultNode.SetExpression(resultValue);
            // The call passes two arguments in order, refundVar and then resultVar, each through
            // its own NamedValueNode.
            var callReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            callReference.Label2(Core2.ResourceKeys.RefundCallCaption());
            callReference.ReferenceName2(registry.GetBaseSupport());
            callReference.Indent2(2);
            callReference.Footer2(Core2.ResourceKeys.CallFooter());
            var refundArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            refundArgument.SetValue(refundVar);
            callReference.Children().Add(refundArgument);
            var resultArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            resultArgument.SetValue(resultVar);
            callReference.Children().Add(resultArgument);
            // invokeReference has the same shape as the payment flow's invoke: it names rootVar at
            // indent 2, then has a text, here RefundInvokeText, followed by the resultVar
            // argument.
            var invokeReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            invokeReference.Label2(Core2.ResourceKeys.InvokeCaption());
            invokeReference.ReferenceName2(rootVar);
            invokeReference.Indent2(2);
            invokeReference.Footer2(Core2.ResourceKeys.RootKey());
            var invokeText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            invokeText.SetText(Core2.ResourceKeys.RefundInvokeText());
            invokeReference.Children().Add(invokeText);
            var invokeArgument = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeType(), registry);
            invokeArgument.SetValue(resultVar);
            invokeReference.Children().Add(invokeArgument);
            callReference.Child = invokeReference;
            resultNode.Child = callReference;
            table.ItemNode(resultNode);
            // The footer reference names rootVar at indent 1 with only a RefundReturnText text,
            // like fallbackReference in the payment flow.
            var returnReference = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceNodeType(), registry);
            returnReference.Label2(Core2.ResourceKeys.ReturnCaption());
            returnReference.ReferenceName2(rootVar);
            returnReference.Indent2(1);
            returnReference.Footer2(Core2.ResourceKeys.RootKey());
            var returnText = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextNodeType(), registry);
            returnText.SetText(Core2.ResourceKeys.RefundReturnText());
            returnReference.Children().Add(returnText);
            table.FooterNode(returnReference);
            // Read top down, the main chain is root, item, first string, second string, refund
            // step, table. The result, call and invoke steps hang from the table's item slot.
            refundNode.Child = table;
            secondString.Child = refundNode;
            firstString.Child = secondString;
            itemNode.Child = firstString;
            rootNode.Child = itemNode;
            // EmitStep is called with the same arguments and language as in the payment flow,
            // after every link in this tree is in place.
            Core.ScriptHelper.EmitStep(method, catalog, rootNode, registry, sysGlobal, DallaRen.LanguageType.DallaRen);
        }
    }
}
