/*
 * Builds script methods as trees of flow shapes and emits each tree into a class definition as a
 * ZmScript method. Each builder follows the same sequence: create a fresh ItemCatalog and
 * TypeRegistry, add the method and its parameters to the ClassDef, add base imports, create shapes
 * through FlowModelRegister._CreateShape, wire them together through Child, ItemNode, KeyNode and
 * expression links, and pass the root shape to ScriptHelper.EmitStep. The strings returned by
 * AppendStep and AddType are the only way later shapes refer to parameters and named lookups, so a
 * shape that uses one must be built after it is registered. The secondary, tertiary and simple
 * flows all start from a link labelled with the primary method's name, so they depend on the
 * method BuildPrimaryFlow2 declares.
 */
using App.Export;
using ActionModels;
using AndroidWriting;
using Core;
using Core2;
using Nodes;
using PageGeneration;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using DallaRen;

namespace CodeGeneration
{
    /// <summary>
    /// 生成流程脚本方法
    /// </summary>
    internal partial class FlowScriptBuilder4 : ScriptHelper
    {
        /// <summary>
        /// Builds the primary method as a chain of three keyed lookups, with a table node hanging
        /// off the third. The third lookup's expression is a link that passes the method parameter
        /// and the first lookup's reference. The table's key is a dictionary spec built on the
        /// third lookup, and its item is a result lookup that contains a nested table.
        /// </summary>
        internal void BuildPrimaryFlow2(ClassDef classDef, SysGlobal sysGlobal)
        {
            // Each builder creates its own catalog and registry, so references registered here
            // apply only to this method's flow and are never shared with the other builders.
            var catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            // The name given here is the same PrimaryMethodName that the other three builders use
            // as a link label, so changing one of them means changing the others to match.
            MethodDef method = classDef.CreateMethod(ResourceKeys.PrimaryMethodName(), ResourceKeys.ResultTypeName(), ResourceKeys.NoValue());
            // The returned string is the parameter's reference, which later goes into a
            // NamedValueNode argument of the third lookup's link.
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.StepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            // Every builder in this file calls this after appending its parameters and before
            // creating any shape. New builders should keep that order.
            registry.AddBaseImports();

            // Because of the `as` cast, a shape of any other type becomes null here, and the first
            // setter call on it throws a NullReferenceException. The same applies to every cast in
            // this file.
            var first = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            first.SetKey(ResourceKeys.FirstLookupKey());
            first.SetLabel(ResourceKeys.FirstLookupLabel());
            // AddType registers the lookup under its key and label and returns the reference
            // string. That string is what SetReference stores and what later links target, so
            // registration must come before any use of it.
            string firstRef = registry.AddType(ResourceKeys.FirstLookupKey(), ResourceKeys.FirstLookupLabel(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            first.SetReference(firstRef);
            // The first lookup's expression is a single string node holding the same text as its
            // label.
            var firstValue = FlowModelRegister._CreateShape(ResourceKeys.SingleStringModel(), registry) as SingleStringNode2;
            firstValue.Value = ResourceKeys.FirstLookupLabel();
            first.SetExpression(firstValue);

            var second = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            second.SetKey(ResourceKeys.SecondLookupKey());
            second.SetLabel(ResourceKeys.SecondLookupLabel());
            string secondRef = registry.AddType(ResourceKeys.SecondLookupKey(), ResourceKeys.SecondLookupLabel(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            second.SetReference(secondRef);
            // Unlike the first lookup, the second lookup's expression is an identifier node and
            // not a string value.
            var identifier = FlowModelRegister._CreateShape(ResourceKeys.IdentifierModel(), registry) as Identifier2;
            identifier.SetName(ResourceKeys.IdentifierName());
            second.SetExpression(identifier);

            var third = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            third.SetKey(ResourceKeys.ThirdLookupKey());
            third.SetLabel(ResourceKeys.ThirdLookupLabel());
            string thirdRef = registry.AddType(ResourceKeys.ThirdLookupKey(), ResourceKeys.ThirdLookupLabel(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            third.SetReference(thirdRef);
            // The link points at the second lookup's reference and also uses that reference as its
            // footer. It is the only place in this method that reads secondRef.
            var call = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            call.Label2(ResourceKeys.LinkLabel());
            call.LinkTarget2(secondRef);
            call.Indent2(5);
            call.Footer2(secondRef);
            var callText = FlowModelRegister._CreateShape(ResourceKeys.TextValue2Model(), registry) as TextValueNode2;
            callText.SetText(ResourceKeys.LinkText());
            // Children are added to the link in sequence: the text node, the parameter reference,
            // the first lookup's reference, then two default text values. Keep this order when
            // adding or removing entries.
            call.Children().Add(callText);
            var inputArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            inputArg.SetValue(inputStep);
            call.Children().Add(inputArg);
            var firstArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            firstArg.SetValue(firstRef);
            call.Children().Add(firstArg);
            // Two separate TextValueNode instances with identical text are created, not one node
            // added twice, so each child slot gets its own shape.
            var defaultArg1 = FlowModelRegister._CreateShape(ResourceKeys.TextValueModel(), registry) as TextValueNode;
            defaultArg1.ValueText(ResourceKeys.DefaultValueText());
            call.Children().Add(defaultArg1);
            var defaultArg2 = FlowModelRegister._CreateShape(ResourceKeys.TextValueModel(), registry) as TextValueNode;
            defaultArg2.ValueText(ResourceKeys.DefaultValueText());
            call.Children().Add(defaultArg2);
            third.SetExpression(call);

            // 遍历
            var loop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            // Every table node in this file gets Count(0) and IsEnabled(false) before its key and
            // item are attached.
            loop.Count(0);
            loop.IsEnabled(false);
            // The outer table's key is a dictionary spec: its key type is a link to the third
            // lookup with indent 0 and footer ThirdLookupKey, and its value type is a literal
            // block.
            var keySpec = FlowModelRegister._CreateShape(ResourceKeys.DictionarySpecModel(), registry) as DictionaryTypeSpec;
            keySpec.Label = ResourceKeys.MapLabel();
            var keyLink = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            keyLink.Label2(ResourceKeys.KeyLinkLabel());
            keyLink.LinkTarget2(thirdRef);
            keyLink.Indent2(0);
            keyLink.Footer2(ResourceKeys.ThirdLookupKey());
            keySpec.KeyType = keyLink;
            var keyLiteral = FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockModel, registry) as LiteralBlock;
            keyLiteral.SetValue(ResourceKeys.LiteralValue());
            keySpec.ValueType = keyLiteral;
            loop.KeyNode(keySpec);

            // The result lookup is registered under ResultKey and becomes the outer table's item.
            // Its reference is used twice inside the nested table below.
            var result = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            result.SetKey(ResourceKeys.ResultKey());
            result.SetLabel(ResourceKeys.ResultTypeName());
            string resultRef = registry.AddType(ResourceKeys.ResultKey(), ResourceKeys.ResultTypeName(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            result.SetReference(resultRef);
            // This link has the same target and footer as keyLink above. It differs only in label
            // and indent (1 instead of 0), and it holds the literal as a child instead of as a
            // value type.
            var valueLink = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            valueLink.Label2(ResourceKeys.ValueLinkLabel());
            valueLink.LinkTarget2(thirdRef);
            valueLink.Indent2(1);
            valueLink.Footer2(ResourceKeys.ThirdLookupKey());
            var valueLiteral = FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockModel, registry) as LiteralBlock;
            valueLiteral.SetValue(ResourceKeys.LiteralValue());
            valueLink.Children().Add(valueLiteral);
            result.SetExpression(valueLink);

            // The nested table is keyed by a second dictionary spec whose key is a string pair
            // (FirstPairValue, result reference). Its item is a container step whose body names
            // the result reference.
            var innerLoop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            innerLoop.Count(0);
            innerLoop.IsEnabled(false);
            var innerSpec = FlowModelRegister._CreateShape(ResourceKeys.DictionarySpecModel(), registry) as DictionaryTypeSpec;
            innerSpec.Label = ResourceKeys.SecondMapLabel();
            var pair = FlowModelRegister._CreateShape(ResourceKeys.PairStringModel(), registry) as PairStringNode;
            pair.FirstValue = ResourceKeys.FirstPairValue();
            pair.SecondValue = resultRef;
            innerSpec.KeyType = pair;
            var innerLiteral = FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockModel, registry) as LiteralBlock;
            innerLiteral.SetValue(ResourceKeys.LiteralValue());
            innerSpec.ValueType = innerLiteral;
            innerLoop.KeyNode(innerSpec);
            var innerStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            innerStep.SetName(ResourceKeys.ContainerName());
            var resultValue = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            resultValue.SetValue(resultRef);
            innerStep.SetBody(resultValue);
            innerLoop.ItemNode(innerStep);
            // The nested table is attached as the result lookup's Child, and the result lookup
            // becomes the outer table's item. So the nesting runs outer table, then result lookup,
            // then nested table.
            result.Child = innerLoop;
            loop.ItemNode(result);

            // The final container step goes on the outer table's Child, the same link that chains
            // first, second and third, and not on its ItemNode.
            var finalStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            finalStep.SetName(ResourceKeys.ContainerName());
            var finalText = FlowModelRegister._CreateShape(ResourceKeys.PlainTextModel(), registry) as PlainText;
            finalText.SetText(ResourceKeys.PlainTextValue());
            finalStep.SetBody(finalText);
            loop.Child = finalStep;

            // Wiring happens only after every shape is complete. EmitStep receives only `first`,
            // so any shape not reachable from it through these links is left out of the emitted
            // method.
            third.Child = loop;
            first.Child = second;
            second.Child = third;
            // The method, the catalog and the registry passed here must be the ones created at the
            // top of this builder, since the registered references only exist in them.
            ScriptHelper.EmitStep(method, catalog, first, registry, sysGlobal, LanguageType.ZmScript);
        }

        /// <summary>
        /// Builds a method with three parameters. A result lookup is created from the primary
        /// method's link, using the first parameter. A table keyed on the result contains an item
        /// lookup built from the second and third parameters, and that lookup contains a nested
        /// table keyed on itself.
        /// </summary>
        internal void BuildSecondaryFlow2(ClassDef classDef, SysGlobal sysGlobal)
        {
            var catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.SecondaryMethodName(), ResourceKeys.SecondaryReturnType(), ResourceKeys.NoValue());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.StepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            // The two extra parameters are appended in this order. Their reference strings are
            // later passed to the pair link as key and then value.
            string keyStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.SecondStepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            string valueStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.ThirdStepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            registry.AddBaseImports();

            var result = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            result.SetKey(ResourceKeys.ResultKey());
            result.SetLabel(ResourceKeys.ResultTypeName());
            string resultRef = registry.AddType(ResourceKeys.ResultKey(), ResourceKeys.ResultTypeName(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            result.SetReference(resultRef);
            // The link is labelled with the primary method's name, targets the registry's base
            // support reference, and passes only the first parameter. The tertiary and simple
            // flows build an identical start.
            var create = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            create.Label2(ResourceKeys.PrimaryMethodName());
            create.LinkTarget2(registry.GetBaseSupport());
            create.Indent2(1);
            create.Footer2(ResourceKeys.DefaultFooter());
            var inputArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            inputArg.SetValue(inputStep);
            create.Children().Add(inputArg);
            result.SetExpression(create);

            // The table's key is a value element that carries the result reference as its only
            // child.
            var loop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            loop.Count(0);
            loop.IsEnabled(false);
            var condition = FlowModelRegister._CreateShape(ResourceKeys.ValueElementModel(), registry) as ValueElement;
            condition.Label2(ResourceKeys.ValueElementLabel());
            condition.Value2(ResourceKeys.ValueElementValue());
            condition.Indent2(1);
            condition.Footer2(ResourceKeys.ValueElementValue());
            var resultArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            resultArg.SetValue(resultRef);
            condition.Children().Add(resultArg);
            loop.KeyNode(condition);

            // The item lookup is registered under ItemLookupKey. Its expression is a link with
            // indent 2 whose children are the key parameter followed by the value parameter.
            var item = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            item.SetKey(ResourceKeys.ItemLookupKey());
            item.SetLabel(ResourceKeys.ItemLookupLabel());
            string itemRef = registry.AddType(ResourceKeys.ItemLookupKey(), ResourceKeys.ItemLookupLabel(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            item.SetReference(itemRef);
            var pairCall = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            pairCall.Label2(ResourceKeys.PairLinkLabel());
            pairCall.LinkTarget2(registry.GetBaseSupport());
            pairCall.Indent2(2);
            pairCall.Footer2(ResourceKeys.DefaultFooter());
            var keyArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            keyArg.SetValue(keyStep);
            var valueArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            valueArg.SetValue(valueStep);
            pairCall.Children().Add(keyArg);
            pairCall.Children().Add(valueArg);
            item.SetExpression(pairCall);

            // The nested table's key is a dictionary spec built on the item lookup's reference,
            // mirroring the key spec in the primary flow but targeting itemRef with footer
            // ItemLookupKey.
            var innerLoop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            innerLoop.Count(0);
            innerLoop.IsEnabled(false);
            var spec = FlowModelRegister._CreateShape(ResourceKeys.DictionarySpecModel(), registry) as DictionaryTypeSpec;
            spec.Label = ResourceKeys.MapLabel();
            var keyLink = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            keyLink.Label2(ResourceKeys.KeyLinkLabel());
            keyLink.LinkTarget2(itemRef);
            keyLink.Indent2(0);
            keyLink.Footer2(ResourceKeys.ItemLookupKey());
            spec.KeyType = keyLink;
            var literal = FlowModelRegister._CreateShape(ResourceKeys.LiteralBlockModel, registry) as LiteralBlock;
            literal.SetValue(ResourceKeys.LiteralValue());
            spec.ValueType = literal;
            innerLoop.KeyNode(spec);
            // The nested table's item is a container step holding AlternateValueText.
            var breakStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            breakStep.SetName(ResourceKeys.ContainerName());
            var alternateValue = FlowModelRegister._CreateShape(ResourceKeys.TextValueModel(), registry) as TextValueNode;
            alternateValue.ValueText(ResourceKeys.AlternateValueText());
            breakStep.SetBody(alternateValue);
            innerLoop.ItemNode(breakStep);
            item.Child = innerLoop;
            loop.ItemNode(item);

            // The end step, with DefaultValueText, goes on the outer table's Child, not on its
            // item. The result lookup is the root passed to EmitStep.
            var endStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            endStep.SetName(ResourceKeys.ContainerName());
            var defaultValue = FlowModelRegister._CreateShape(ResourceKeys.TextValueModel(), registry) as TextValueNode;
            defaultValue.ValueText(ResourceKeys.DefaultValueText());
            endStep.SetBody(defaultValue);
            loop.Child = endStep;
            result.Child = loop;
            ScriptHelper.EmitStep(method, catalog, result, registry, sysGlobal, LanguageType.ZmScript);
        }

        /// <summary>
        /// Builds a method with two parameters on the same start as the secondary flow. Here the
        /// outer table's item is a nested table directly, with no lookup between them, and the
        /// nested table's key checks the second parameter together with a pair tied to the result
        /// reference.
        /// </summary>
        internal void BuildTertiaryFlow(ClassDef classDef, SysGlobal sysGlobal)
        {
            var catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.TertiaryMethodName(), ResourceKeys.TertiaryReturnType(), ResourceKeys.NoValue());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.StepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            string extraStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.ExtraStepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            registry.AddBaseImports();

            var result = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            result.SetKey(ResourceKeys.ResultKey());
            result.SetLabel(ResourceKeys.ResultTypeName());
            string resultRef = registry.AddType(ResourceKeys.ResultKey(), ResourceKeys.ResultTypeName(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            result.SetReference(resultRef);
            var create = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            create.Label2(ResourceKeys.PrimaryMethodName());
            create.LinkTarget2(registry.GetBaseSupport());
            create.Indent2(1);
            create.Footer2(ResourceKeys.DefaultFooter());
            var inputArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            inputArg.SetValue(inputStep);
            create.Children().Add(inputArg);
            result.SetExpression(create);

            var loop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            loop.Count(0);
            loop.IsEnabled(false);
            var condition = FlowModelRegister._CreateShape(ResourceKeys.ValueElementModel(), registry) as ValueElement;
            condition.Label2(ResourceKeys.ValueElementLabel());
            condition.Value2(ResourceKeys.ValueElementValue());
            condition.Indent2(1);
            condition.Footer2(ResourceKeys.ValueElementValue());
            var resultArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            resultArg.SetValue(resultRef);
            condition.Children().Add(resultArg);
            loop.KeyNode(condition);

            // The nested table is used directly as the outer table's item, so no lookup is
            // registered for it.
            var innerLoop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            innerLoop.Count(0);
            innerLoop.IsEnabled(false);
            // The check element has indent 2, one deeper than the outer condition. Its children
            // are the extra parameter, then a string pair (SecondPairValue, result reference),
            // added in that order.
            var check = FlowModelRegister._CreateShape(ResourceKeys.ValueElementModel(), registry) as ValueElement;
            check.Label2(ResourceKeys.SecondValueLabel());
            check.Value2(ResourceKeys.SecondValueValue());
            check.Indent2(2);
            check.Footer2(ResourceKeys.SecondValueValue());
            var extraArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            extraArg.SetValue(extraStep);
            check.Children().Add(extraArg);
            var pair = FlowModelRegister._CreateShape(ResourceKeys.PairStringModel(), registry) as PairStringNode;
            pair.FirstValue = ResourceKeys.SecondPairValue();
            pair.SecondValue = resultRef;
            check.Children().Add(pair);
            innerLoop.KeyNode(check);
            // The nested table's item holds AlternateValueText, and the outer table's Child holds
            // DefaultValueText, the same item and end values used in the secondary flow.
            var breakStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            breakStep.SetName(ResourceKeys.ContainerName());
            var alternateValue = FlowModelRegister._CreateShape(ResourceKeys.TextValueModel(), registry) as TextValueNode;
            alternateValue.ValueText(ResourceKeys.AlternateValueText());
            breakStep.SetBody(alternateValue);
            innerLoop.ItemNode(breakStep);
            loop.ItemNode(innerLoop);

            var endStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            endStep.SetName(ResourceKeys.ContainerName());
            var defaultValue = FlowModelRegister._CreateShape(ResourceKeys.TextValueModel(), registry) as TextValueNode;
            defaultValue.ValueText(ResourceKeys.DefaultValueText());
            endStep.SetBody(defaultValue);
            loop.Child = endStep;
            result.Child = loop;
            ScriptHelper.EmitStep(method, catalog, result, registry, sysGlobal, LanguageType.ZmScript);
        }

        /// <summary>
        /// Builds a one-parameter method whose return type is the same ParameterType as its input.
        /// It starts from the result lookup and a table keyed on it, like the other two, but the
        /// table's item is a single container step holding a string pair with no nested table.
        /// </summary>
        internal void BuildSimpleFlow(ClassDef classDef, SysGlobal sysGlobal)
        {
            var catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.SimpleMethodName(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.StepInput(), ResourceKeys.ParameterType(), ResourceKeys.NoValue());
            registry.AddBaseImports();

            var result = FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupModel(), registry) as KeyedLookupNode;
            result.SetKey(ResourceKeys.ResultKey());
            result.SetLabel(ResourceKeys.ResultTypeName());
            string resultRef = registry.AddType(ResourceKeys.ResultKey(), ResourceKeys.ResultTypeName(), ResourceKeys.NoValue(), ResourceKeys.NoValue());
            result.SetReference(resultRef);
            var create = FlowModelRegister._CreateShape(ResourceKeys.LinkElementModel(), registry) as LinkElement;
            create.Label2(ResourceKeys.PrimaryMethodName());
            create.LinkTarget2(registry.GetBaseSupport());
            create.Indent2(1);
            create.Footer2(ResourceKeys.DefaultFooter());
            var inputArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            inputArg.SetValue(inputStep);
            create.Children().Add(inputArg);
            result.SetExpression(create);

            var loop = FlowModelRegister._CreateShape(ResourceKeys.TableModel(), registry) as TableNode;
            loop.Count(0);
            loop.IsEnabled(false);
            var condition = FlowModelRegister._CreateShape(ResourceKeys.ValueElementModel(), registry) as ValueElement;
            condition.Label2(ResourceKeys.ValueElementLabel());
            condition.Value2(ResourceKeys.ValueElementValue());
            condition.Indent2(1);
            condition.Footer2(ResourceKeys.ValueElementValue());
            var resultArg = FlowModelRegister._CreateShape(ResourceKeys.NamedValueModel(), registry) as NamedValueNode;
            resultArg.SetValue(resultRef);
            condition.Children().Add(resultArg);
            loop.KeyNode(condition);

            var returnStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            returnStep.SetName(ResourceKeys.ContainerName());
            var pair = FlowModelRegister._CreateShape(ResourceKeys.PairStringModel(), registry) as PairStringNode;
            // ThirdPairValue distinguishes this pair from the ones in the primary and tertiary
            // flows. Its second value is again the result reference.
            pair.FirstValue = ResourceKeys.ThirdPairValue();
            pair.SecondValue = resultRef;
            returnStep.SetBody(pair);
            loop.ItemNode(returnStep);

            var endStep = FlowModelRegister._CreateShape(ResourceKeys.ContainerStepModel(), registry) as ContainerStep;
            endStep.SetName(ResourceKeys.ContainerName());
            // SetText is never called on this text node, so the end step's body is a
            // TextValueNode2 holding whatever default the shape starts with.
            var emptyText = FlowModelRegister._CreateShape(ResourceKeys.TextValue2Model(), registry) as TextValueNode2;
            endStep.SetBody(emptyText);
            loop.Child = endStep;
            result.Child = loop;
            ScriptHelper.EmitStep(method, catalog, result, registry, sysGlobal, LanguageType.ZmScript);
        }
    }
}
