/*
 * Builds three script strings by assembling trees of flow nodes and rendering each for
 * LanguageType.ZmScript, and PublishFlows stores them in the PickList text, key and extra fields.
 * BuildFirstFlow works at class level: it takes a ScriptBuilder's ClassDef, lets
 * AppendFirstFlowNodes and AppendSecondFlowNodes each add one method filled from its own catalog
 * and registry through ScriptHelper.EmitStep, then renders the whole builder. BuildSecondFlow and
 * BuildThirdFlow each put a single root node into a fresh ItemCatalog and render it with
 * ColumnFlowFactory. In every method, nodes come from FlowModelRegister._CreateShape with a
 * resource key and that flow's registry, and variables are declared through registry.AddType,
 * whose returned name is what later value nodes and link targets point at.
 */
using System;
using System.Linq;
using System.IO;
using App.Export;
using DallaRen;
namespace CodeGen.Pages;
/// <summary>
/// Every method here shares one pattern: create a catalog and the registry tied to it, declare
/// variables, build nodes child-first or parent-first, then attach only the root. Each node is cast
/// with `as`, so if the shape registered under a key is not of the cast type the local is null and
/// its next call throws NullReferenceException.
/// </summary>
internal class FlowExporter : CodeGeneration.GenerationContext {
    /// <summary>
    /// Reset runs before ClassDef is read so the class definition taken here is the one the builder
    /// holds after resetting. One SysGlobal is fetched and shared by both helpers, each of which
    /// adds its own method to classDef with CreateMethod. The two flows below are built on separate
    /// catalogs and registries, so a variable declared in one is not visible to the other; only the
    /// final BuildScript call sees both methods together.
    /// </summary>
    internal string BuildFirstFlow() {
        App.Export.ScriptBuilder builder = new App.Export.ScriptBuilder();
        builder.Reset();
        Nodes.ClassDef classDef = builder.ClassDef;
        QuanoTec.Sys.Model.SysGlobal sysGlobal = InitConfig.GetSysGlobal();
        AppendFirstFlowNodes(classDef, sysGlobal);
        AppendSecondFlowNodes(classDef, sysGlobal);
        return builder.BuildScript(DallaRen.LanguageType.ZmScript);
    }

    /// <summary>
    /// Each Build call constructs a new catalog, registry and node tree from scratch, and each
    /// fetches SysGlobal on its own, so the three strings are independent and calling PublishFlows
    /// again rebuilds all three rather than reusing earlier results. The first flow goes to the
    /// text field, the second to the key field and the third to the extra field.
    /// </summary>
    internal void PublishFlows() {
        PickList.SetTextField(BuildFirstFlow());
        PickList.SetKeyField(BuildSecondFlow());
        PickList.SetExtraField(BuildThirdFlow());
    }

    /// <summary>
    /// Produces a tree rooted at resultNode: its expression is a link to the base library, its
    /// Child is listNode, whose expression is a two-item list and whose Child is pairNode. pairNode
    /// binds elementVariable, has resultValue as child node, entryNode as extra node and markerStep
    /// as Child. entryNode in turn holds a table whose key reads entry and list values and whose
    /// item returns the element.
    /// </summary>
    internal string BuildSecondFlow() {
        Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
        App.Export.TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
        // The input variable is declared before AddBaseImports and, unlike every other variable in
        // this method, receives InputDefault as its fourth argument instead of DefaultText. Its
        // returned name is kept because inputValue further down refers to it inside the list.
        string inputVariable = registry.AddType(Core2.ResourceKeys.InputName(), Core2.ResourceKeys.InputType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.InputDefault());
        // AddBaseImports is called after the up-front declaration and before the first node is
        // created, the same position it takes in the other flows.
        registry.AddBaseImports();
        ActionModels.KeyedLookupNode resultNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        // The key and label repeat the ResultName and ResultType passed to AddType just below,
        // while SetReference receives the name AddType returns, so the node refers to the
        // registered variable rather than to the raw key.
        resultNode.SetKey(Core2.ResourceKeys.ResultName());
        resultNode.SetLabel(Core2.ResourceKeys.ResultType());
        string resultVariable = registry.AddType(Core2.ResourceKeys.ResultName(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        resultNode.SetReference(resultVariable);
        // This link uses MainMethodName as its label, the same resource key AppendFirstFlowNodes
        // passes to CreateMethod, and targets GetBaseLibrary at indent 0; it becomes the root's
        // expression.
        AndroidWriting.LinkElement selfLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        selfLink.Label2(Core2.ResourceKeys.MainMethodName());
        selfLink.LinkTarget2(registry.GetBaseLibrary());
        selfLink.Indent2(0);
        selfLink.Footer2(Core2.ResourceKeys.SelfFooter());
        resultNode.SetExpression(selfLink);
        ActionModels.KeyedLookupNode listNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        listNode.SetKey(Core2.ResourceKeys.ListName());
        listNode.SetLabel(Core2.ResourceKeys.ObjectType());
        string listVariable = registry.AddType(Core2.ResourceKeys.ListName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        listNode.SetReference(listVariable);
        // The list holds exactly two items in this order: an empty-text node set from DefaultText,
        // then a value node naming the input variable declared at the top.
        Nodes.ListNode listItems = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ListNodeKey(), registry) as Nodes.ListNode;
        PageGeneration.TextValueNode2 emptyText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        emptyText.SetText(Core2.ResourceKeys.DefaultText());
        ActionModels.NamedValueNode inputValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        inputValue.SetValue(inputVariable);
        listItems.AddItems(new NodeBase[] { emptyText, inputValue });
        listNode.SetExpression(listItems);
        // elementVariable is declared here, before entryLink and elementStep are built, because
        // both of them take its returned name; pairNode binds it through BindingName.
        AndroidWriting.PairNode pairNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.PairNodeKey(), registry) as AndroidWriting.PairNode;
        string elementVariable = registry.AddType(Core2.ResourceKeys.ElementName(), Core2.ResourceKeys.ElementType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        pairNode.BindingName = elementVariable;
        // The pair's child node reads back the result variable declared for the root.
        ActionModels.NamedValueNode resultValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        resultValue.SetValue(resultVariable);
        pairNode.SetChildNode(resultValue);
        ActionModels.KeyedLookupNode entryNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        entryNode.SetKey(Core2.ResourceKeys.EntryName());
        entryNode.SetLabel(Core2.ResourceKeys.ObjectType());
        string entryVariable = registry.AddType(Core2.ResourceKeys.EntryName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        entryNode.SetReference(entryVariable);
        // entryLink targets the element variable at indent 1 and carries one child, a text node
        // set from FirstFieldName; it is used as entryNode's expression.
        AndroidWriting.LinkElement entryLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        entryLink.Label2(Core2.ResourceKeys.EntryLabel());
        entryLink.LinkTarget2(elementVariable);
        entryLink.Indent2(1);
        entryLink.Footer2(Core2.ResourceKeys.ElementName());
        PageGeneration.TextValueNode2 firstFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        firstFieldText.SetText(Core2.ResourceKeys.FirstFieldName());
        entryLink.Children().Add(firstFieldText);
        entryNode.SetExpression(entryLink);
        // Count is set to 0 and the table is disabled; it receives exactly one key node and one
        // item node in this method. BuildThirdFlow sets Count to 1 and adds a second pair through
        // Keys and Items.
        PageGeneration.TableNode table = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TableNodeKey(), registry) as PageGeneration.TableNode;
        table.Count(0);
        table.IsEnabled(false);
        // The key element sits at indent 2 and takes two value children in order: the entry
        // variable, then the list variable.
        AndroidWriting.ValueElement valueElement = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueElementKey(), registry) as AndroidWriting.ValueElement;
        valueElement.Label2(Core2.ResourceKeys.ValueLabel());
        valueElement.Value2(Core2.ResourceKeys.ValueText());
        valueElement.Indent2(2);
        valueElement.Footer2(Core2.ResourceKeys.ValueText());
        ActionModels.NamedValueNode entryValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        entryValue.SetValue(entryVariable);
        valueElement.Children().Add(entryValue);
        ActionModels.NamedValueNode listValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        listValue.SetValue(listVariable);
        valueElement.Children().Add(listValue);
        table.KeyNode(valueElement);
        // The item node is a step named StepName whose body is the element variable, so the
        // table's item returns the bound element.
        ActionModels.ContainerStep elementStep = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ContainerStepKey(), registry) as ActionModels.ContainerStep;
        elementStep.SetName(Core2.ResourceKeys.StepName());
        ActionModels.NamedValueNode elementValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        elementValue.SetValue(elementVariable);
        elementStep.SetBody(elementValue);
        table.ItemNode(elementStep);
        // Wiring proceeds bottom-up: the table becomes entryNode's Child, entryNode the pair's
        // extra node, the marker step the pair's Child, the pair listNode's Child and listNode the
        // root's Child.
        entryNode.Child = table;
        pairNode.SetExtraNode(entryNode);
        ActionModels.ContainerStep markerStep = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ContainerStepKey(), registry) as ActionModels.ContainerStep;
        markerStep.SetName(Core2.ResourceKeys.StepName());
        // The marker body comes from ScriptHelper.CreateMarkerNode and is built on this flow's
        // registry, like every other node here.
        markerStep.SetBody(Core.ScriptHelper.CreateMarkerNode(registry));
        pairNode.Child = markerStep;
        listNode.Child = pairNode;
        resultNode.Child = listNode;
        // Only the root is added to the catalog; every other node reaches the catalog through the
        // Child, expression and extra links set above.
        catalog.Entries.Add(resultNode);
        // SysGlobal is fetched again here rather than passed in, so this method needs no arguments
        // from its caller.
        return App.Export.ColumnFlowFactory.GenerateScriptForLanguage(catalog, InitConfig.GetSysGlobal(), DallaRen.LanguageType.ZmScript);
    }

    /// <summary>
    /// Produces a tree rooted at resultNode whose expression is the base-library link and whose
    /// Child is pairNode. pairNode binds rowVariable, has the first column as child node,
    /// rowEntryNode as extra node and resultReference as Child. rowEntryNode holds a table with two
    /// key/item pairs; each item reads the row through a link and feeds the result variable through
    /// a ChildWithValueNode.
    /// </summary>
    internal string BuildThirdFlow() {
        Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
        App.Export.TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
        // Five variables are declared before AddBaseImports. Only the source variable and the
        // extra variable below get non-DefaultText fourth arguments (SourceDefault and
        // ExtraDefault); the three column variables all use DefaultText.
        string sourceVariable = registry.AddType(Core2.ResourceKeys.SourceName(), Core2.ResourceKeys.SourceType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.SourceDefault());
        string firstColumnVariable = registry.AddType(Core2.ResourceKeys.FirstColumnName(), Core2.ResourceKeys.FirstColumnType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        string secondColumnVariable = registry.AddType(Core2.ResourceKeys.SecondColumnName(), Core2.ResourceKeys.SecondColumnType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        string thirdColumnVariable = registry.AddType(Core2.ResourceKeys.ThirdColumnName(), Core2.ResourceKeys.ThirdColumnType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        // The returned name is discarded: nothing in this method refers to the extra variable, but
        // it is still declared on the registry with ElementType.
        registry.AddType(Core2.ResourceKeys.ExtraName(), Core2.ResourceKeys.ElementType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.ExtraDefault());
        registry.AddBaseImports();
        ActionModels.KeyedLookupNode resultNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        resultNode.SetKey(Core2.ResourceKeys.ResultName());
        resultNode.SetLabel(Core2.ResourceKeys.ResultType());
        string resultVariable = registry.AddType(Core2.ResourceKeys.ResultName(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        resultNode.SetReference(resultVariable);
        AndroidWriting.LinkElement selfLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        selfLink.Label2(Core2.ResourceKeys.MainMethodName());
        selfLink.LinkTarget2(registry.GetBaseLibrary());
        selfLink.Indent2(0);
        selfLink.Footer2(Core2.ResourceKeys.SelfFooter());
        resultNode.SetExpression(selfLink);
        // rowVariable is declared here so the three row links built below can target it; the pair
        // binds it and takes the first column value as its child node.
        AndroidWriting.PairNode pairNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.PairNodeKey(), registry) as AndroidWriting.PairNode;
        string rowVariable = registry.AddType(Core2.ResourceKeys.RowName(), Core2.ResourceKeys.RowType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        pairNode.BindingName = rowVariable;
        ActionModels.NamedValueNode firstColumnValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        firstColumnValue.SetValue(firstColumnVariable);
        pairNode.SetChildNode(firstColumnValue);
        ActionModels.KeyedLookupNode rowEntryNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        rowEntryNode.SetKey(Core2.ResourceKeys.RowEntryName());
        rowEntryNode.SetLabel(Core2.ResourceKeys.ObjectType());
        string rowEntryVariable = registry.AddType(Core2.ResourceKeys.RowEntryName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        rowEntryNode.SetReference(rowEntryVariable);
        // rowLink targets the row at indent 0 with RowLabel; it is rowEntryNode's expression, and
        // rowEntryNode later receives the table as its Child.
        AndroidWriting.LinkElement rowLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        rowLink.Label2(Core2.ResourceKeys.RowLabel());
        rowLink.LinkTarget2(rowVariable);
        rowLink.Indent2(0);
        rowLink.Footer2(Core2.ResourceKeys.RowName());
        rowEntryNode.SetExpression(rowLink);
        // Count is 1 here, against 0 in BuildSecondFlow, and this table receives two key/item
        // pairs: the first through KeyNode and ItemNode, the second appended through Keys and
        // Items.
        PageGeneration.TableNode table = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TableNodeKey(), registry) as PageGeneration.TableNode;
        table.Count(1);
        table.IsEnabled(false);
        // The first key element reads the row-entry variable followed by a text node set from
        // SecondFieldName; the second key element further down reads the same variable but ends
        // with KeyText instead.
        AndroidWriting.ValueElement firstValueElement = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueElementKey(), registry) as AndroidWriting.ValueElement;
        firstValueElement.Label2(Core2.ResourceKeys.ValueLabel());
        firstValueElement.Value2(Core2.ResourceKeys.ValueText());
        firstValueElement.Indent2(2);
        firstValueElement.Footer2(Core2.ResourceKeys.ValueText());
        ActionModels.NamedValueNode firstRowEntryValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        firstRowEntryValue.SetValue(rowEntryVariable);
        firstValueElement.Children().Add(firstRowEntryValue);
        PageGeneration.TextValueNode2 secondFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        secondFieldText.SetText(Core2.ResourceKeys.SecondFieldName());
        firstValueElement.Children().Add(secondFieldText);
        table.KeyNode(firstValueElement);
        // keyEntryNode takes the row through keyRowLink as its expression and has keyChild as its
        // Child; keyChild carries the result variable as its value and keyResultLink as its child,
        // and keyResultLink targets the result at indent 2 with FirstFieldName text and the
        // key-entry value.
        ActionModels.KeyedLookupNode keyEntryNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        keyEntryNode.SetKey(Core2.ResourceKeys.KeyEntryName());
        keyEntryNode.SetLabel(Core2.ResourceKeys.ObjectType());
        string keyEntryVariable = registry.AddType(Core2.ResourceKeys.KeyEntryName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        keyEntryNode.SetReference(keyEntryVariable);
        AndroidWriting.LinkElement keyRowLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        keyRowLink.Label2(Core2.ResourceKeys.KeyRowLabel());
        keyRowLink.LinkTarget2(rowVariable);
        keyRowLink.Indent2(0);
        keyRowLink.Footer2(Core2.ResourceKeys.RowName());
        keyEntryNode.SetExpression(keyRowLink);
        ActionModels.ChildWithValueNode keyChild = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ChildWithValueNodeKey(), registry) as ActionModels.ChildWithValueNode;
        keyChild.SetValue(resultVariable);
        AndroidWriting.LinkElement keyResultLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        keyResultLink.Label2(Core2.ResourceKeys.KeyLabel());
        keyResultLink.LinkTarget2(resultVariable);
        keyResultLink.Indent2(2);
        keyResultLink.Footer2(Core2.ResourceKeys.ResultName());
        PageGeneration.TextValueNode2 firstFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        firstFieldText.SetText(Core2.ResourceKeys.FirstFieldName());
        keyResultLink.Children().Add(firstFieldText);
        ActionModels.NamedValueNode keyEntryValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        keyEntryValue.SetValue(keyEntryVariable);
        keyResultLink.Children().Add(keyEntryValue);
        keyChild.SetChild(keyResultLink);
        keyEntryNode.Child = keyChild;
        table.ItemNode(keyEntryNode);
        // The second key is built like the first and differs only in its text child, then is
        // appended through Keys rather than set through KeyNode.
        AndroidWriting.ValueElement secondValueElement = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ValueElementKey(), registry) as AndroidWriting.ValueElement;
        secondValueElement.Label2(Core2.ResourceKeys.ValueLabel());
        secondValueElement.Value2(Core2.ResourceKeys.ValueText());
        secondValueElement.Indent2(2);
        secondValueElement.Footer2(Core2.ResourceKeys.ValueText());
        ActionModels.NamedValueNode secondRowEntryValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        secondRowEntryValue.SetValue(rowEntryVariable);
        secondValueElement.Children().Add(secondRowEntryValue);
        PageGeneration.TextValueNode2 keyText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        keyText.SetText(Core2.ResourceKeys.KeyText());
        secondValueElement.Children().Add(keyText);
        table.Keys().Add(secondValueElement);
        // valueEntryNode mirrors keyEntryNode: its row link also uses KeyRowLabel, while its
        // result link uses ValueEntryLabel and takes ThirdFieldName text and the value-entry
        // variable. It is appended through Items to pair with the second key.
        ActionModels.KeyedLookupNode valueEntryNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        valueEntryNode.SetKey(Core2.ResourceKeys.ValueEntryName());
        valueEntryNode.SetLabel(Core2.ResourceKeys.ObjectType());
        string valueEntryVariable = registry.AddType(Core2.ResourceKeys.ValueEntryName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        valueEntryNode.SetReference(valueEntryVariable);
        AndroidWriting.LinkElement valueRowLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        valueRowLink.Label2(Core2.ResourceKeys.KeyRowLabel());
        valueRowLink.LinkTarget2(rowVariable);
        valueRowLink.Indent2(0);
        valueRowLink.Footer2(Core2.ResourceKeys.RowName());
        valueEntryNode.SetExpression(valueRowLink);
        ActionModels.ChildWithValueNode valueChild = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ChildWithValueNodeKey(), registry) as ActionModels.ChildWithValueNode;
        valueChild.SetValue(resultVariable);
        AndroidWriting.LinkElement valueResultLink = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.LinkElementKey(), registry) as AndroidWriting.LinkElement;
        valueResultLink.Label2(Core2.ResourceKeys.ValueEntryLabel());
        valueResultLink.LinkTarget2(resultVariable);
        valueResultLink.Indent2(2);
        valueResultLink.Footer2(Core2.ResourceKeys.ResultName());
        PageGeneration.TextValueNode2 thirdFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        thirdFieldText.SetText(Core2.ResourceKeys.ThirdFieldName());
        valueResultLink.Children().Add(thirdFieldText);
        ActionModels.NamedValueNode valueEntryValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        valueEntryValue.SetValue(valueEntryVariable);
        valueResultLink.Children().Add(valueEntryValue);
        valueChild.SetChild(valueResultLink);
        valueEntryNode.Child = valueChild;
        table.Items().Add(valueEntryNode);
        // The table becomes rowEntryNode's Child, and rowEntryNode is set as the pair's extra
        // node, not as its Child; the Child slot is filled with resultReference below.
        rowEntryNode.Child = table;
        pairNode.SetExtraNode(rowEntryNode);
        // The call target comes from registry.GetBaseSupport(), not from a declared variable.
        // Its indent is 4.
        AndroidWriting.ReferenceElement resultReference = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceElementKey(), registry) as AndroidWriting.ReferenceElement;
        resultReference.Label2(Core2.ResourceKeys.ResultLabel());
        resultReference.ReferenceName2(registry.GetBaseSupport());
        resultReference.Indent2(4);
        resultReference.Footer2(Core2.ResourceKeys.ResultFooter());
        // The reference takes four value children in this order: source, result, second column,
        // third column. The first column is absent from this list because it is already the pair's
        // child node.
        ActionModels.NamedValueNode sourceValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        sourceValue.SetValue(sourceVariable);
        resultReference.Children().Add(sourceValue);
        ActionModels.NamedValueNode resultValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        resultValue.SetValue(resultVariable);
        resultReference.Children().Add(resultValue);
        ActionModels.NamedValueNode secondColumnValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        secondColumnValue.SetValue(secondColumnVariable);
        resultReference.Children().Add(secondColumnValue);
        ActionModels.NamedValueNode thirdColumnValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        thirdColumnValue.SetValue(thirdColumnVariable);
        resultReference.Children().Add(thirdColumnValue);
        // resultReference becomes the pair's Child and the pair the root's Child; only the root is
        // added to the catalog, as in BuildSecondFlow.
        pairNode.Child = resultReference;
        resultNode.Child = pairNode;
        catalog.Entries.Add(resultNode);
        return App.Export.ColumnFlowFactory.GenerateScriptForLanguage(catalog, InitConfig.GetSysGlobal(), DallaRen.LanguageType.ZmScript);
    }

    /// <summary>
    /// Adds a method named MainMethodName to classDef and fills it with a tree rooted at
    /// resultNode: its expression is a string node holding ResultType and its Child is a text block
    /// whose Child is a step returning the result variable.
    /// </summary>
    internal void AppendFirstFlowNodes(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal) {
        Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
        App.Export.TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
        // The method is created on classDef, but the nodes are built on a separate registry and
        // catalog; EmitStep at the end is what places them into this method.
        Nodes.MethodDef method = classDef.CreateMethod(Core2.ResourceKeys.MainMethodName(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.MainMethodParameters());
        registry.AddBaseImports();
        ActionModels.KeyedLookupNode resultNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        resultNode.SetKey(Core2.ResourceKeys.ResultName());
        resultNode.SetLabel(Core2.ResourceKeys.ResultType());
        string resultVariable = registry.AddType(Core2.ResourceKeys.ResultName(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        resultNode.SetReference(resultVariable);
        // The root's expression is a plain string node whose Value is ResultType, the same key
        // used as the node's label.
        ActionModels.SingleStringNode2 typeNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.SingleStringNodeKey(), registry) as ActionModels.SingleStringNode2;
        typeNode.Value = Core2.ResourceKeys.ResultType();
        resultNode.SetExpression(typeNode);
        // The block text is TextPrefix, then Context.Name, then TextSuffix; if Context.Name is
        // "Orders" the text is prefix + "Orders" + suffix. Concatenating a null Name in C# yields
        // prefix + suffix with nothing between.
        ActionModels.TextBlock textBlock = ActionModels.TextBlock.Create(registry, Core2.ResourceKeys.TextPrefix() + Context.Name + Core2.ResourceKeys.TextSuffix());
        // The step named StepName has the result variable as body and becomes the text block's
        // Child, so the result is the last node on this path.
        ActionModels.ContainerStep returnStep = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ContainerStepKey(), registry) as ActionModels.ContainerStep;
        returnStep.SetName(Core2.ResourceKeys.StepName());
        ActionModels.NamedValueNode resultValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        resultValue.SetValue(resultVariable);
        returnStep.SetBody(resultValue);
        textBlock.Child = returnStep;
        resultNode.Child = textBlock;
        // EmitStep receives the method, this flow's catalog, the root, registry and the shared
        // SysGlobal; resultNode is not added to the catalog directly here, unlike in
        // BuildSecondFlow and BuildThirdFlow.
        Core.ScriptHelper.EmitStep(method, catalog, resultNode, registry, sysGlobal, DallaRen.LanguageType.ZmScript);
    }

    /// <summary>
    /// Adds a method named SecondMethodName to classDef and fills it with a chain elementNode →
    /// firstReference → secondReference → thirdReference → resultReference, linked through Child.
    /// The first three references are identical apart from their field text and value; the last
    /// reads the element into the result at a smaller indent.
    /// </summary>
    internal void AppendSecondFlowNodes(Nodes.ClassDef classDef, QuanoTec.Sys.Model.SysGlobal sysGlobal) {
        Nodes.ItemCatalog catalog = new Nodes.ItemCatalog();
        App.Export.TypeRegistry registry = Core.ScriptHelper.CreateFlow(catalog);
        Nodes.MethodDef method = classDef.CreateMethod(Core2.ResourceKeys.SecondMethodName(), Core2.ResourceKeys.SecondMethodType(), Core2.ResourceKeys.DefaultText());
        // Four variables are declared through AppendStep, which takes both the registry and the
        // method, and each returned name is kept for a value node below. All are declared before
        // AddBaseImports, as in the other flows.
        string resultVariable = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.ResultName(), Core2.ResourceKeys.ResultType(), Core2.ResourceKeys.DefaultText());
        string firstFieldVariable = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.FirstFieldName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText());
        string secondFieldVariable = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.SecondFieldName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText());
        string thirdFieldVariable = Core.ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.ThirdFieldName(), Core2.ResourceKeys.ObjectType(), Core2.ResourceKeys.DefaultText());
        registry.AddBaseImports();
        // elementNode both declares the element variable and supplies a string node with
        // ElementType as its expression, the same pattern AppendFirstFlowNodes uses for the
        // result.
        ActionModels.KeyedLookupNode elementNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.KeyedLookupNodeKey(), registry) as ActionModels.KeyedLookupNode;
        elementNode.SetKey(Core2.ResourceKeys.ElementName());
        elementNode.SetLabel(Core2.ResourceKeys.ElementType());
        string elementVariable = registry.AddType(Core2.ResourceKeys.ElementName(), Core2.ResourceKeys.ElementType(), Core2.ResourceKeys.DefaultText(), Core2.ResourceKeys.DefaultText());
        elementNode.SetReference(elementVariable);
        ActionModels.SingleStringNode2 typeNode = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.SingleStringNodeKey(), registry) as ActionModels.SingleStringNode2;
        typeNode.Value = Core2.ResourceKeys.ElementType();
        elementNode.SetExpression(typeNode);
        // Each of the three field references uses ElementLabel, targets the element variable at
        // indent 2, and takes two children in order: the field-name text, then the field's
        // variable.
        AndroidWriting.ReferenceElement firstReference = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceElementKey(), registry) as AndroidWriting.ReferenceElement;
        firstReference.Label2(Core2.ResourceKeys.ElementLabel());
        firstReference.ReferenceName2(elementVariable);
        firstReference.Indent2(2);
        firstReference.Footer2(Core2.ResourceKeys.ElementName());
        PageGeneration.TextValueNode2 firstFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        firstFieldText.SetText(Core2.ResourceKeys.FirstFieldName());
        firstReference.Children().Add(firstFieldText);
        ActionModels.NamedValueNode firstFieldValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        firstFieldValue.SetValue(firstFieldVariable);
        firstReference.Children().Add(firstFieldValue);
        AndroidWriting.ReferenceElement secondReference = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceElementKey(), registry) as AndroidWriting.ReferenceElement;
        secondReference.Label2(Core2.ResourceKeys.ElementLabel());
        secondReference.ReferenceName2(elementVariable);
        secondReference.Indent2(2);
        secondReference.Footer2(Core2.ResourceKeys.ElementName());
        PageGeneration.TextValueNode2 secondFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        secondFieldText.SetText(Core2.ResourceKeys.SecondFieldName());
        secondReference.Children().Add(secondFieldText);
        ActionModels.NamedValueNode secondFieldValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        secondFieldValue.SetValue(secondFieldVariable);
        secondReference.Children().Add(secondFieldValue);
        AndroidWriting.ReferenceElement thirdReference = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceElementKey(), registry) as AndroidWriting.ReferenceElement;
        thirdReference.Label2(Core2.ResourceKeys.ElementLabel());
        thirdReference.ReferenceName2(elementVariable);
        thirdReference.Indent2(2);
        thirdReference.Footer2(Core2.ResourceKeys.ElementName());
        PageGeneration.TextValueNode2 thirdFieldText = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.TextValueNodeKey(), registry) as PageGeneration.TextValueNode2;
        thirdFieldText.SetText(Core2.ResourceKeys.ThirdFieldName());
        thirdReference.Children().Add(thirdFieldText);
        ActionModels.NamedValueNode thirdFieldValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        thirdFieldValue.SetValue(thirdFieldVariable);
        thirdReference.Children().Add(thirdFieldValue);
        // The last reference targets the result variable at indent 1 with the ResultName footer
        // and takes the element variable as its only child.
        AndroidWriting.ReferenceElement resultReference = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ReferenceElementKey(), registry) as AndroidWriting.ReferenceElement;
        resultReference.Label2(Core2.ResourceKeys.ElementLabel());
        resultReference.ReferenceName2(resultVariable);
        resultReference.Indent2(1);
        resultReference.Footer2(Core2.ResourceKeys.ResultName());
        ActionModels.NamedValueNode elementValue = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.NamedValueNodeKey(), registry) as ActionModels.NamedValueNode;
        elementValue.SetValue(elementVariable);
        resultReference.Children().Add(elementValue);
        // Links are set innermost first: thirdReference gets resultReference, then second gets
        // third, first gets second, and elementNode gets first, so the emitted order is element,
        // first, second, third fields, then result.
        thirdReference.Child = resultReference;
        secondReference.Child = thirdReference;
        firstReference.Child = secondReference;
        elementNode.Child = firstReference;
        // Only elementNode is handed to EmitStep; every other node in this method reaches it
        // through the Child links set just above.
        Core.ScriptHelper.EmitStep(method, catalog, elementNode, registry, sysGlobal, DallaRen.LanguageType.ZmScript);
    }
}
