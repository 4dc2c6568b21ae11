/*
 * Builds three generated methods on a class definition. For each one it assembles a chain of flow
 * shapes and hands the chain's root to EmitStep with the ZmScript language type. Each builder
 * creates a new ItemCatalog and gets the TypeRegistry that CreateFlow derives from it. It then
 * adds the method with CreateMethod and registers input steps with AppendStep, and every shape is
 * created by FlowModelRegister._CreateShape against that same registry. Shapes refer to steps and
 * registered entries only through the name strings returned by AppendStep and AddType, so each
 * name must be obtained before a shape uses it. The shapes are linked through Child assignments
 * made from the innermost node outward, and only the outermost lookup is passed to EmitStep.
 */
namespace CodeGeneration
{
    partial class FlowScriptBuilder4 : Core.ScriptHelper
    {
        /// <summary>
        /// Generates the first method, whose chain is five nodes long: status lookup, counter
        /// lookup, one reference element, result lookup and a return container. The builder
        /// argument is used only for CreateMethod, and global is passed through unchanged to
        /// EmitStep.
        /// </summary>
        internal void BuildFirstFlow(Nodes.ClassDef builder, QuanoTec.Sys.Model.SysGlobal global)
        {
            // A new catalog is created on each call. The registry below is derived from it, and
            // both are handed to EmitStep together at the end.
            Nodes.ItemCatalog context = new();
            // This registry is passed to every _CreateShape and AddType call below. Its
            // GetBaseSupport value becomes the link target of the status element.
            App.Export.TypeRegistry completeContext = CreateFlow(context);
            // The method's return type comes from the ResultType key, and the same key is reused
            // further down as the label of the result lookup.
            Nodes.MethodDef doScriptCallingorBuilder =
                builder.CreateMethod(Core2.ResourceKeys.FirstFlowMethod(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.FirstFlowSignature());
            doScriptCallingorBuilder.Kind = Core2.ResourceKeys.ReturnKind();
            // This summary key is shared with BuildSecondFlow, while BuildThirdFlow sets its own
            // ThirdFlowSummary.
            doScriptCallingorBuilder.ElseText = Core2.ResourceKeys.FlowSummary();
            // AppendStep adds an input step to the method and returns a variable name. That name
            // is the only thing linking the step to the tree: it becomes the value of the
            // NamedValueNode attached to the reference element.
            string gqlCallingVariableName = AppendStep
                (completeContext, doScriptCallingorBuilder, Core2.ResourceKeys.FirstStepName(), Core2.ResourceKeys.StepValueType(), Core2.ResourceKeys.FirstStepValue());
            // Base imports are added once, after the input steps and before any shape is created.
            completeContext.AddBaseImports();
            // This is the outermost node of the chain and the root given to EmitStep. The explicit
            // cast throws InvalidCastException if _CreateShape returns another node type for this
            // kind key.
            ActionModels.KeyedLookupNode resultType_2 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2.SetKey(Core2.ResourceKeys.StatusKey());
            resultType_2.SetLabel(Core2.ResourceKeys.StatusLabel());
            // AddType registers the status key and label with default values for its last two
            // arguments and returns a name. The name serves twice: as this node's reference here,
            // and later as the link target of the result element.
            string variableName = completeContext.AddType(Core2.ResourceKeys.StatusKey(), Core2.ResourceKeys.StatusLabel(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2.SetReference(variableName);
            // The status expression is a link element whose target is the registry's base support
            // value, not any name created in this method.
            AndroidWriting.LinkElement ifType = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType.Label2(Core2.ResourceKeys.StatusLinkLabel());
            ifType.LinkTarget2(completeContext.GetBaseSupport());
            ifType.Indent2(0);
            // The status link gets an indent of 0 and DefaultFooter. The reference element and
            // result link further down get indents of 2 and 4 and use CounterKey and StatusKey as
            // footers.
            ifType.Footer2(Core2.ResourceKeys.DefaultFooter());
            resultType_2.SetExpression(ifType);
            // The second lookup in the chain handles the counter entry; its expression is a plain
            // string node rather than a link.
            ActionModels.KeyedLookupNode resultType_2_3 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3.SetKey(Core2.ResourceKeys.CounterKey());
            resultType_2_3.SetLabel(Core2.ResourceKeys.CounterLabel());
            // ifVariableName is used twice later: as the reference name of the reference element
            // and as a NamedValueNode inside the result link. The counter entry therefore has to
            // be registered before either of those shapes is built.
            string ifVariableName = completeContext.AddType(Core2.ResourceKeys.CounterKey(), Core2.ResourceKeys.CounterLabel(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3.SetReference(ifVariableName);
            // The string node holds the counter label text itself as its value, not a registered
            // name.
            ActionModels.SingleStringNode2 pc_1 = (ActionModels.SingleStringNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.SingleStringKind(), completeContext);
            pc_1.Value = Core2.ResourceKeys.CounterLabel();
            resultType_2_3.SetExpression(pc_1);
            // This reference element targets the counter name. Its children are added as a text
            // node first, then the name returned by AppendStep.
            AndroidWriting.ReferenceElement ifType_IFAccountNotExist = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceKind(), completeContext);
            ifType_IFAccountNotExist.Label2(Core2.ResourceKeys.ReferenceLabel());
            ifType_IFAccountNotExist.ReferenceName2(ifVariableName);
            ifType_IFAccountNotExist.Indent2(2);
            ifType_IFAccountNotExist.Footer2(Core2.ResourceKeys.CounterKey());
            PageGeneration.TextValueNode2 input = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            // FirstReferenceText is also used by BuildSecondFlow for its first reference element.
            // BuildThirdFlow uses its own text keys.
            input.SetText(Core2.ResourceKeys.FirstReferenceText());
            ifType_IFAccountNotExist.Children().Add(input);
            // NamedValueNode carries a name string through SetValue; here that is the input step's
            // name from AppendStep.
            ActionModels.NamedValueNode variable_OR_Parameter = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter.SetValue(gqlCallingVariableName);
            ifType_IFAccountNotExist.Children().Add(variable_OR_Parameter);
            // The innermost lookup registers the result entry, whose name the return container
            // yields.
            ActionModels.KeyedLookupNode resultType_2_3_1 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3_1.SetKey(Core2.ResourceKeys.ResultKey());
            resultType_2_3_1.SetLabel(Core2.ResourceKeys.ResultType());
            // The result entry is registered with ResultKey and the ResultType label, the same
            // pair the method's return type is drawn from.
            string resultVariableName = completeContext.AddType(Core2.ResourceKeys.ResultKey(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3_1.SetReference(resultVariableName);
            // This link targets the status name from the first lookup. Its four children are added
            // as lead text, the flow's own result text, the counter name and trailing text, so the
            // counter name sits between the text fragments.
            AndroidWriting.LinkElement ifType_2 = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType_2.Label2(Core2.ResourceKeys.ResultLinkLabel());
            ifType_2.LinkTarget2(variableName);
            ifType_2.Indent2(4);
            ifType_2.Footer2(Core2.ResourceKeys.StatusKey());
            PageGeneration.TextValueNode2 input_if = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_if.SetText(Core2.ResourceKeys.ResultLeadText());
            ifType_2.Children().Add(input_if);
            PageGeneration.TextValueNode2 input_else = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            // This is the only child that differs between the builders' result links, apart from
            // BuildThirdFlow's lead text.
            input_else.SetText(Core2.ResourceKeys.FirstFlowResultText());
            ifType_2.Children().Add(input_else);
            // The counter name appears here as a value inside the result text, in addition to
            // being the reference element's target.
            ActionModels.NamedValueNode variable_OR_Parameter_2 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_2.SetValue(ifVariableName);
            ifType_2.Children().Add(variable_OR_Parameter_2);
            PageGeneration.TextValueNode2 input_if_2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_if_2.SetText(Core2.ResourceKeys.ResultTrailText());
            ifType_2.Children().Add(input_if_2);
            // The link becomes the result lookup's expression only after all four children are
            // added.
            resultType_2_3_1.SetExpression(ifType_2);
            // The container step named by ReturnStatementName has the result name as its body. It
            // is the leaf of the chain.
            ActionModels.ContainerStep callingOrBuilderType_SetVariable = (ActionModels.ContainerStep)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ContainerKind(), completeContext);
            callingOrBuilderType_SetVariable.SetName(Core2.ResourceKeys.ReturnStatementName());
            ActionModels.NamedValueNode variable_OR_Parameter_2_3_1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_2_3_1.SetValue(resultVariableName);
            // The body is a NamedValueNode holding resultVariableName, so the return step refers
            // to the result entry by the name AddType gave it.
            callingOrBuilderType_SetVariable.SetBody(variable_OR_Parameter_2_3_1);
            // Child links are set from the leaf outward: the result lookup gets the return step,
            // the reference element gets the result lookup, the counter lookup gets the reference
            // element, and the status lookup gets the counter lookup. A shape left out of these
            // assignments cannot be reached from the root handed to EmitStep.
            resultType_2_3_1.Child = callingOrBuilderType_SetVariable;
            ifType_IFAccountNotExist.Child = resultType_2_3_1;
            resultType_2_3.Child = ifType_IFAccountNotExist;
            resultType_2.Child = resultType_2_3;
            // This is the last call, made after the chain is fully linked. It passes the method,
            // the catalog, the root lookup, the registry, global and the ZmScript language type.
            EmitStep(doScriptCallingorBuilder, context, resultType_2, completeContext, global, DallaRen.LanguageType.ZmScript);
        }


        /// <summary>
        /// Follows the pattern of BuildFirstFlow but with a second input step. A count lookup and a
        /// second reference element sit between the first reference element and the result lookup,
        /// making a seven-node chain: status, counter, reference, count, reference, result and
        /// return.
        /// </summary>
        internal void BuildSecondFlow(Nodes.ClassDef builder, QuanoTec.Sys.Model.SysGlobal global)
        {
            Nodes.ItemCatalog context = new();
            App.Export.TypeRegistry completeContext = CreateFlow(context);
            Nodes.MethodDef doScriptCallingorBuilder =
                builder.CreateMethod(Core2.ResourceKeys.SecondFlowMethod(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.SecondFlowSignature());
            doScriptCallingorBuilder.Kind = Core2.ResourceKeys.ReturnKind();
            doScriptCallingorBuilder.ElseText = Core2.ResourceKeys.FlowSummary();
            string gqlCallingVariableName = AppendStep
                (completeContext, doScriptCallingorBuilder, Core2.ResourceKeys.FirstStepName(), Core2.ResourceKeys.StepValueType(), Core2.ResourceKeys.FirstStepValue());
            // The second step uses the same StepValueType key as the first. Its name feeds the
            // count link, while the first step's name feeds the first reference element.
            string gqlCallingVariableName_2 = AppendStep
                (completeContext, doScriptCallingorBuilder, Core2.ResourceKeys.SecondStepName(), Core2.ResourceKeys.StepValueType(), Core2.ResourceKeys.SecondStepValue());
            completeContext.AddBaseImports();
            // The status and counter lookups are built exactly as in BuildFirstFlow, with the same
            // keys, labels and link settings.
            ActionModels.KeyedLookupNode resultType_2 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2.SetKey(Core2.ResourceKeys.StatusKey());
            resultType_2.SetLabel(Core2.ResourceKeys.StatusLabel());
            string variableName = completeContext.AddType(Core2.ResourceKeys.StatusKey(), Core2.ResourceKeys.StatusLabel(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2.SetReference(variableName);
            AndroidWriting.LinkElement ifType = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType.Label2(Core2.ResourceKeys.StatusLinkLabel());
            ifType.LinkTarget2(completeContext.GetBaseSupport());
            ifType.Indent2(0);
            ifType.Footer2(Core2.ResourceKeys.DefaultFooter());
            resultType_2.SetExpression(ifType);
            ActionModels.KeyedLookupNode resultType_2_3 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3.SetKey(Core2.ResourceKeys.CounterKey());
            resultType_2_3.SetLabel(Core2.ResourceKeys.CounterLabel());
            string ifVariableName = completeContext.AddType(Core2.ResourceKeys.CounterKey(), Core2.ResourceKeys.CounterLabel(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3.SetReference(ifVariableName);
            ActionModels.SingleStringNode2 pc_1 = (ActionModels.SingleStringNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.SingleStringKind(), completeContext);
            pc_1.Value = Core2.ResourceKeys.CounterLabel();
            resultType_2_3.SetExpression(pc_1);
            // Two statements share this line: the reference element is created and then its label
            // is set.
            AndroidWriting.ReferenceElement ifType_IFAccountNotExist = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceKind(), completeContext); ifType_IFAccountNotExist.Label2(Core2.ResourceKeys.ReferenceLabel());
            ifType_IFAccountNotExist.ReferenceName2(ifVariableName);
            ifType_IFAccountNotExist.Indent2(2);
            ifType_IFAccountNotExist.Footer2(Core2.ResourceKeys.CounterKey());
            PageGeneration.TextValueNode2 input = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input.SetText(Core2.ResourceKeys.FirstReferenceText());
            ifType_IFAccountNotExist.Children().Add(input);
            ActionModels.NamedValueNode variable_OR_Parameter = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter.SetValue(gqlCallingVariableName);
            ifType_IFAccountNotExist.Children().Add(variable_OR_Parameter);
            // This count lookup does not exist in BuildFirstFlow. It is labelled with the
            // StepValueType key passed to AppendStep, and its registered name
            // resultVariableName_v1 becomes the named value of the second reference element.
            ActionModels.KeyedLookupNode resultType_2_3_1 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3_1.SetKey(Core2.ResourceKeys.SecondFlowCountKey());
            resultType_2_3_1.SetLabel(Core2.ResourceKeys.StepValueType());
            string resultVariableName_v1 = completeContext.AddType(Core2.ResourceKeys.SecondFlowCountKey(), Core2.ResourceKeys.StepValueType(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3_1.SetReference(resultVariableName_v1);
            // Like the status link, this link targets GetBaseSupport. Unlike it, it gets an indent
            // of 1 and a child: the second input step's name.
            AndroidWriting.LinkElement ifType_2_v1 = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType_2_v1.Label2(Core2.ResourceKeys.SecondFlowCountLabel());
            ifType_2_v1.LinkTarget2(completeContext.GetBaseSupport());
            ifType_2_v1.Indent2(1);
            ifType_2_v1.Footer2(Core2.ResourceKeys.DefaultFooter());
            ActionModels.NamedValueNode variable_OR_Parameter_v1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_v1.SetValue(gqlCallingVariableName_2);
            ifType_2_v1.Children().Add(variable_OR_Parameter_v1);
            // The count entry's expression therefore refers to the second input step, while the
            // first input step is attached only to the first reference element.
            resultType_2_3_1.SetExpression(ifType_2_v1);
            // Two statements share this line. The second reference element has the same label,
            // counter target, indent of 2 and footer as the first; only its text and named value
            // differ.
            AndroidWriting.ReferenceElement ifType_IFAccountNotExist2 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceKind(), completeContext); ifType_IFAccountNotExist2.Label2(Core2.ResourceKeys.ReferenceLabel());
            ifType_IFAccountNotExist2.ReferenceName2(ifVariableName);
            ifType_IFAccountNotExist2.Indent2(2);
            ifType_IFAccountNotExist2.Footer2(Core2.ResourceKeys.CounterKey());
            PageGeneration.TextValueNode2 input2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            // SecondReferenceText distinguishes this element from the first one, which uses
            // FirstReferenceText.
            input2.SetText(Core2.ResourceKeys.SecondReferenceText());
            ifType_IFAccountNotExist2.Children().Add(input2);
            ActionModels.NamedValueNode variable_OR_Parameter2 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            // The named value here is the count entry's name, so the count produced by the
            // previous lookup appears inside this element.
            variable_OR_Parameter2.SetValue(resultVariableName_v1);
            ifType_IFAccountNotExist2.Children().Add(variable_OR_Parameter2);
            // The result lookup is the same as in BuildFirstFlow, except that SecondFlowResultText
            // fills the second child of its link.
            ActionModels.KeyedLookupNode resultType_2_3_1_2 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3_1_2.SetKey(Core2.ResourceKeys.ResultKey());
            resultType_2_3_1_2.SetLabel(Core2.ResourceKeys.ResultType());
            string resultVariableName_2 = completeContext.AddType(Core2.ResourceKeys.ResultKey(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3_1_2.SetReference(resultVariableName_2);
            AndroidWriting.LinkElement ifType_2_2 = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType_2_2.Label2(Core2.ResourceKeys.ResultLinkLabel());
            // The result link again targets the status name registered by the outermost lookup.
            ifType_2_2.LinkTarget2(variableName);
            ifType_2_2.Indent2(4);
            ifType_2_2.Footer2(Core2.ResourceKeys.StatusKey());
            PageGeneration.TextValueNode2 input_if_2_2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_if_2_2.SetText(Core2.ResourceKeys.ResultLeadText());
            ifType_2_2.Children().Add(input_if_2_2);
            PageGeneration.TextValueNode2 input_else_2_2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_else_2_2.SetText(Core2.ResourceKeys.SecondFlowResultText());
            ifType_2_2.Children().Add(input_else_2_2);
            ActionModels.NamedValueNode variable_OR_Parameter_2_2_3_1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_2_2_3_1.SetValue(ifVariableName);
            ifType_2_2.Children().Add(variable_OR_Parameter_2_2_3_1);
            PageGeneration.TextValueNode2 input_if_2_2_3 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_if_2_2_3.SetText(Core2.ResourceKeys.ResultTrailText());
            ifType_2_2.Children().Add(input_if_2_2_3);
            resultType_2_3_1_2.SetExpression(ifType_2_2);
            // The return container, as in BuildFirstFlow, yields the result name registered just
            // above.
            ActionModels.ContainerStep callingOrBuilderType_SetVariable = (ActionModels.ContainerStep)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ContainerKind(), completeContext);
            callingOrBuilderType_SetVariable.SetName(Core2.ResourceKeys.ReturnStatementName());
            ActionModels.NamedValueNode variable_OR_Parameter_2_3_1_2 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_2_3_1_2.SetValue(resultVariableName_2);
            callingOrBuilderType_SetVariable.SetBody(variable_OR_Parameter_2_3_1_2);
            // Linking runs from the leaf outward. The count lookup and second reference element
            // are inserted between ifType_IFAccountNotExist and the result lookup, giving seven
            // nodes from resultType_2 to the return step.
            resultType_2_3_1_2.Child = callingOrBuilderType_SetVariable;
            ifType_IFAccountNotExist2.Child = resultType_2_3_1_2;
            resultType_2_3_1.Child = ifType_IFAccountNotExist2;
            ifType_IFAccountNotExist.Child = resultType_2_3_1;
            resultType_2_3.Child = ifType_IFAccountNotExist;
            resultType_2.Child = resultType_2_3;
            // EmitStep receives the same arguments as in BuildFirstFlow; only the chain under
            // resultType_2 is longer.
            EmitStep(doScriptCallingorBuilder, context, resultType_2, completeContext, global, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// This variant uses its own method, summary, step, label and text keys. It has two input
        /// steps, each attached to its own reference element on the counter name. The two reference
        /// elements are chained directly with no lookup between them, followed by the result lookup
        /// and the return step, for six nodes in all.
        /// </summary>
        internal void BuildThirdFlow(Nodes.ClassDef builder, QuanoTec.Sys.Model.SysGlobal global)
        {
            Nodes.ItemCatalog context = new();
            App.Export.TypeRegistry completeContext = CreateFlow(context);
            Nodes.MethodDef doScriptCallingorBuilder =
                builder.CreateMethod(Core2.ResourceKeys.ThirdFlowMethod(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.ThirdFlowSignature());
            doScriptCallingorBuilder.Kind = Core2.ResourceKeys.ReturnKind();
            // The summary uses ThirdFlowSummary rather than the FlowSummary shared by the other
            // two builders.
            doScriptCallingorBuilder.ElseText = Core2.ResourceKeys.ThirdFlowSummary();
            // Both steps use ThirdFlow name and value keys but the shared StepValueType key.
            string gqlCallingVariableName = AppendStep
                (completeContext, doScriptCallingorBuilder, Core2.ResourceKeys.ThirdFlowFirstStepName(), Core2.ResourceKeys.StepValueType(), Core2.ResourceKeys.ThirdFlowFirstStepValue());
            string gqlCallingVariableName_2 = AppendStep
                (completeContext, doScriptCallingorBuilder, Core2.ResourceKeys.ThirdFlowSecondStepName(), Core2.ResourceKeys.StepValueType(), Core2.ResourceKeys.ThirdFlowSecondStepValue());
            completeContext.AddBaseImports();
            // The status and counter lookups match those of the other builders.
            ActionModels.KeyedLookupNode resultType_2 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2.SetKey(Core2.ResourceKeys.StatusKey());
            resultType_2.SetLabel(Core2.ResourceKeys.StatusLabel());
            string variableName = completeContext.AddType(Core2.ResourceKeys.StatusKey(), Core2.ResourceKeys.StatusLabel(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2.SetReference(variableName);
            AndroidWriting.LinkElement ifType = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType.Label2(Core2.ResourceKeys.StatusLinkLabel());
            ifType.LinkTarget2(completeContext.GetBaseSupport());
            ifType.Indent2(0);
            ifType.Footer2(Core2.ResourceKeys.DefaultFooter());
            resultType_2.SetExpression(ifType);
            ActionModels.KeyedLookupNode resultType_2_3 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3.SetKey(Core2.ResourceKeys.CounterKey());
            resultType_2_3.SetLabel(Core2.ResourceKeys.CounterLabel());
            string ifVariableName = completeContext.AddType(Core2.ResourceKeys.CounterKey(), Core2.ResourceKeys.CounterLabel(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3.SetReference(ifVariableName);
            ActionModels.SingleStringNode2 pc_1 = (ActionModels.SingleStringNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.SingleStringKind(), completeContext);
            pc_1.Value = Core2.ResourceKeys.CounterLabel();
            resultType_2_3.SetExpression(pc_1);
            AndroidWriting.ReferenceElement ifType_IFAccountNotExist = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceKind(), completeContext);
            // Both reference elements in this method use ThirdFlowReferenceLabel rather than the
            // ReferenceLabel of the other builders.
            ifType_IFAccountNotExist.Label2(Core2.ResourceKeys.ThirdFlowReferenceLabel());
            ifType_IFAccountNotExist.ReferenceName2(ifVariableName);
            ifType_IFAccountNotExist.Indent2(2);
            ifType_IFAccountNotExist.Footer2(Core2.ResourceKeys.CounterKey());
            PageGeneration.TextValueNode2 input = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input.SetText(Core2.ResourceKeys.ThirdFlowFirstReferenceText());
            ifType_IFAccountNotExist.Children().Add(input);
            ActionModels.NamedValueNode variable_OR_Parameter = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            // The first step's name is the named value of the first reference element.
            variable_OR_Parameter.SetValue(gqlCallingVariableName);
            ifType_IFAccountNotExist.Children().Add(variable_OR_Parameter);
            // The second reference element has the same label, counter target, indent of 2 and
            // footer as the first. It carries ThirdFlowSecondReferenceText and the second step's
            // name.
            AndroidWriting.ReferenceElement ifType_IFAccountNotExist3 = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceKind(), completeContext);
            ifType_IFAccountNotExist3.Label2(Core2.ResourceKeys.ThirdFlowReferenceLabel());
            ifType_IFAccountNotExist3.ReferenceName2(ifVariableName);
            ifType_IFAccountNotExist3.Indent2(2);
            ifType_IFAccountNotExist3.Footer2(Core2.ResourceKeys.CounterKey());
            PageGeneration.TextValueNode2 input3 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input3.SetText(Core2.ResourceKeys.ThirdFlowSecondReferenceText());
            ifType_IFAccountNotExist3.Children().Add(input3);
            ActionModels.NamedValueNode variable_OR_Parameter3 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            // The second step's name reaches the tree only through this element, whereas
            // BuildSecondFlow routes its second step through a count lookup.
            variable_OR_Parameter3.SetValue(gqlCallingVariableName_2);
            ifType_IFAccountNotExist3.Children().Add(variable_OR_Parameter3);
            // This result lookup sits directly under the second reference element. ResultKey and
            // ResultType are registered exactly as in the other builders.
            ActionModels.KeyedLookupNode resultType_2_3_1_2 = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupKind(), completeContext);
            resultType_2_3_1_2.SetKey(Core2.ResourceKeys.ResultKey());
            resultType_2_3_1_2.SetLabel(Core2.ResourceKeys.ResultType());
            string resultVariableName_2 = completeContext.AddType(Core2.ResourceKeys.ResultKey(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultValue(), Core2.ResourceKeys.DefaultValue());
            resultType_2_3_1_2.SetReference(resultVariableName_2);
            AndroidWriting.LinkElement ifType_2_2 = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkKind(), completeContext);
            ifType_2_2.Label2(Core2.ResourceKeys.ResultLinkLabel());
            ifType_2_2.LinkTarget2(variableName);
            ifType_2_2.Indent2(4);
            ifType_2_2.Footer2(Core2.ResourceKeys.StatusKey());
            PageGeneration.TextValueNode2 input_if_2_2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            // The lead text comes from AltResultLeadText here instead of ResultLeadText. The
            // result link otherwise follows the other builders, apart from ThirdFlowResultText in
            // the second child.
            input_if_2_2.SetText(Core2.ResourceKeys.AltResultLeadText());
            ifType_2_2.Children().Add(input_if_2_2);
            PageGeneration.TextValueNode2 input_else_2_2 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_else_2_2.SetText(Core2.ResourceKeys.ThirdFlowResultText());
            ifType_2_2.Children().Add(input_else_2_2);
            ActionModels.NamedValueNode variable_OR_Parameter_2_2_3_1 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_2_2_3_1.SetValue(ifVariableName);
            ifType_2_2.Children().Add(variable_OR_Parameter_2_2_3_1);
            PageGeneration.TextValueNode2 input_if_2_2_3 = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueKind(), completeContext);
            input_if_2_2_3.SetText(Core2.ResourceKeys.ResultTrailText());
            ifType_2_2.Children().Add(input_if_2_2_3);
            resultType_2_3_1_2.SetExpression(ifType_2_2);
            // The return container again yields the registered result name.
            ActionModels.ContainerStep callingOrBuilderType_SetVariable = (ActionModels.ContainerStep)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ContainerKind(), completeContext);
            callingOrBuilderType_SetVariable.SetName(Core2.ResourceKeys.ReturnStatementName());
            ActionModels.NamedValueNode variable_OR_Parameter_2_3_1_2 = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueKind(), completeContext);
            variable_OR_Parameter_2_3_1_2.SetValue(resultVariableName_2);
            callingOrBuilderType_SetVariable.SetBody(variable_OR_Parameter_2_3_1_2);
            // The chain here has six nodes, because ifType_IFAccountNotExist takes
            // ifType_IFAccountNotExist3 as its Child directly.
            resultType_2_3_1_2.Child = callingOrBuilderType_SetVariable;
            ifType_IFAccountNotExist3.Child = resultType_2_3_1_2;
            ifType_IFAccountNotExist.Child = ifType_IFAccountNotExist3;
            resultType_2_3.Child = ifType_IFAccountNotExist;
            resultType_2.Child = resultType_2_3;
            // The root and registry go to EmitStep with ZmScript, as in the other two builders.
            EmitStep(doScriptCallingorBuilder, context, resultType_2, completeContext, global, DallaRen.LanguageType.ZmScript);
        }
    }
}
