/*
 * Builds ZmScript flow scripts: one class script holding two generated methods, and two standalone
 * scripts, all stored on PickList by ApplyFlows. Each builder starts from a fresh ItemCatalog and
 * a registry from ScriptHelper.CreateFlow. It registers types on that registry, creates nodes
 * through FlowModelRegister._CreateShape with the same registry, and wires them into one tree
 * under a single KeyedLookupNode, which goes to the generator. Later nodes take the keys returned
 * by registry.AddType or ScriptHelper.AppendStep as values, references or link targets, so each
 * key is obtained before the node that uses it.
 */
using ActionModels;
using AndroidWriting;
using App.Export;
using CodeGeneration;
using Core;
using Nodes;
using PageGeneration;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using GenerationContext = CodeGeneration.GenerationContext;

namespace CodeGen.Pages
{
    /// <summary>
    /// Declares no fields, so each method builds new catalogs, registries and node trees on every
    /// call, and repeated calls produce independent results.
    /// </summary>
    internal class FlowScriptBuilder : GenerationContext
    {
        #region 初始化脚本
        /// <summary>
        /// 初始化脚本
        /// </summary>
        internal string BuildFlowScript()
        {
            // The builder is reset before use. Its ClassDef collects the methods created by the
            // two Add calls, and BuildScript then renders that whole class.
            var builder = new ScriptBuilder();
            builder.Reset();
            var classDef = builder.ClassDef;
            // One SysGlobal is read here and passed to both methods, while BuildCreateFlow and
            // BuildUpdateFlow each read their own when they render.
            var global = InitConfig.GetSysGlobal();
            // The bootstrap method is added to the class before the migration method.
            AddBootstrapFlow(classDef, global);
            AddMigrationFlow(classDef, global);

            return builder.BuildScript(DallaRen.LanguageType.ZmScript);
        }
        #endregion

        /// <summary>
        /// 创建流程模型
        /// </summary>
        internal void ApplyFlows()
        {
            // The class script goes to the text field, the create flow to the key field and the
            // update flow to the extra field. If a later build throws, the fields set before it
            // stay written.
            PickList.SetTextField(BuildFlowScript());
            PickList.SetKeyField(BuildCreateFlow());
            PickList.SetExtraField(BuildUpdateFlow());
        }

        /// <summary>
        /// 生成新增流程脚本
        /// </summary>
        internal string BuildCreateFlow()
        {
            // At the end the catalog receives only the root lookup, and every other node is
            // reached through links from that root.
            var catalog = new ItemCatalog();
            var registry = ScriptHelper.CreateFlow(catalog);
            // Registered before registry.AddBaseImports(); the lookup keys further down are registered after
            // it.
            var recordKey = registry.AddType(Core2.ResourceKeys.aknj(), Core2.ResourceKeys.awut(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.bkvr());
            registry.AddBaseImports();

            // Every node in this file comes from FlowModelRegister._CreateShape and is cast with "as". If
            // a key yields another type, the cast gives null and the next call throws
            // NullReferenceException.
            var rootLookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            // Pattern for every KeyedLookupNode here: SetKey and SetLabel take the same two
            // resource keys as the first two arguments of the AddType call that follows, and the
            // key returned by AddType becomes the node's reference.
            rootLookup.SetKey(Core2.ResourceKeys.aknq());
            rootLookup.SetLabel(Core2.ResourceKeys.ajaw());
            var rootKey = registry.AddType(Core2.ResourceKeys.aknq(), Core2.ResourceKeys.ajaw(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            rootLookup.SetReference(rootKey);

            // The root expression is a link to the registry's base library, with indent 0. Its
            // label uses the same resource key that AddBootstrapFlow uses as its method name.
            var rootLink = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            rootLink.Label2(Core2.ResourceKeys.bqdu());
            rootLink.LinkTarget2(registry.GetBaseLibrary());
            rootLink.Indent2(0);
            rootLink.Footer2(Core2.ResourceKeys.ahxj());
            rootLookup.SetExpression(rootLink);

            var listLookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            listLookup.SetKey(Core2.ResourceKeys.bqdv());
            listLookup.SetLabel(Core2.ResourceKeys.aipx());
            var listKey = registry.AddType(Core2.ResourceKeys.bqdv(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            listLookup.SetReference(listKey);

            // The list lookup's expression is a two-element list: a text node, then a value node
            // carrying recordKey. This is the only use of the key registered before
            // AddBaseImports.
            var itemList = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgw(), registry) as ListNode;
            var itemText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            itemText.SetText(Core2.ResourceKeys.ahpr());
            var itemValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            itemValue.SetValue(recordKey);
            itemList.AddItems(new NodeBase[] { itemText, itemValue });
            listLookup.SetExpression(itemList);

            // The pair's binding is registered with the same two resource keys that
            // AddMigrationFlow gives its lookup, and its child node carries rootKey.
            var pair = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhx(), registry) as PairNode;
            var pairKey = registry.AddType(Core2.ResourceKeys.ajay(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            pair.BindingName = pairKey;
            var pairValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            pairValue.SetValue(rootKey);
            pair.SetChildNode(pairValue);

            var childLookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            childLookup.SetKey(Core2.ResourceKeys.bqdw());
            childLookup.SetLabel(Core2.ResourceKeys.aipx());
            var childKey = registry.AddType(Core2.ResourceKeys.bqdw(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            childLookup.SetReference(childKey);

            // The child lookup's link targets pairKey, so it depends on the binding registered
            // just above. It gets a text node as an extra child after its settings.
            var childLink = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            childLink.Label2(Core2.ResourceKeys.aqib());
            childLink.LinkTarget2(pairKey);
            childLink.Indent2(1);
            childLink.Footer2(Core2.ResourceKeys.ajay());
            var childText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            childText.SetText(Core2.ResourceKeys.ajsv());
            childLink.Children().Add(childText);
            childLookup.SetExpression(childLink);

            // The table is created with a count of 0 and disabled. Its key node lists childKey and
            // then listKey, and its item node is a step whose body is pairKey.
            var table = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), registry) as TableNode;
            table.Count(0);
            table.IsEnabled(false);

            var tableValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), registry) as ValueElement;
            tableValue.Label2(Core2.ResourceKeys.akie());
            tableValue.Value2(Core2.ResourceKeys.auzn());
            tableValue.Indent2(2);
            tableValue.Footer2(Core2.ResourceKeys.auzn());
            var childValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            childValue.SetValue(childKey);
            tableValue.Children().Add(childValue);
            var listValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            listValue.SetValue(listKey);
            tableValue.Children().Add(listValue);
            table.KeyNode(tableValue);

            var step = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqii(), registry) as ContainerStep;
            step.SetName(Core2.ResourceKeys.alrh());
            var stepValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            stepValue.SetValue(pairKey);
            step.SetBody(stepValue);
            table.ItemNode(step);

            // Wiring runs from the inside out: the table goes under the child lookup, that lookup
            // becomes the pair's extra node, a marker step becomes the pair's child, the pair goes
            // under the list lookup, and that lookup goes under the root. Every link must be set
            // before GenerateScriptForLanguage runs, because only the root is in the catalog.
            childLookup.Child = table;
            pair.SetExtraNode(childLookup);

            // This step has the same name key as the table's item step, but its body comes from
            // ScriptHelper.CreateMarkerNode instead of a key value.
            var markerStep = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqii(), registry) as ContainerStep;
            markerStep.SetName(Core2.ResourceKeys.alrh());
            markerStep.SetBody(ScriptHelper.CreateMarkerNode(registry));
            pair.Child = markerStep;

            listLookup.Child = pair;
            rootLookup.Child = listLookup;
            catalog.Entries.Add(rootLookup);

            // Rendered with a freshly read SysGlobal into a standalone script, not a class as in
            // BuildFlowScript.
            return ColumnFlowFactory.GenerateScriptForLanguage(catalog, InitConfig.GetSysGlobal(), DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// 生成修改流程脚本
        /// </summary>
        internal string BuildUpdateFlow()
        {
            // Same construction as BuildCreateFlow without the list lookup: the pair sits directly
            // under the root, and it ends in a reference instead of a marker step.
            var catalog = new ItemCatalog();
            var registry = ScriptHelper.CreateFlow(catalog);
            // All five types here are registered before AddBaseImports. recordKey, secondKey and
            // thirdKey later become children of the final reference, and firstKey becomes the
            // pair's child node.
            var recordKey = registry.AddType(Core2.ResourceKeys.awuc(), Core2.ResourceKeys.bqdx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.bkvx());
            var firstKey = registry.AddType(Core2.ResourceKeys.bkor(), Core2.ResourceKeys.bank(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            var secondKey = registry.AddType(Core2.ResourceKeys.bkpp(), Core2.ResourceKeys.bann(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            var thirdKey = registry.AddType(Core2.ResourceKeys.bepk(), Core2.ResourceKeys.banq(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            registry.AddType(Core2.ResourceKeys.bkvv(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.bkvy());
            registry.AddBaseImports();

            var rootLookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            rootLookup.SetKey(Core2.ResourceKeys.aknq());
            rootLookup.SetLabel(Core2.ResourceKeys.ajaw());
            // Root setup after AddBaseImports is identical to BuildCreateFlow, including the link
            // to the base library.
            var rootKey = registry.AddType(Core2.ResourceKeys.aknq(), Core2.ResourceKeys.ajaw(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            rootLookup.SetReference(rootKey);

            var rootLink = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            rootLink.Label2(Core2.ResourceKeys.bqdu());
            rootLink.LinkTarget2(registry.GetBaseLibrary());
            rootLink.Indent2(0);
            rootLink.Footer2(Core2.ResourceKeys.ahxj());
            rootLookup.SetExpression(rootLink);

            var pair = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhx(), registry) as PairNode;
            var pairKey = registry.AddType(Core2.ResourceKeys.alpa(), Core2.ResourceKeys.banl(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            pair.BindingName = pairKey;
            var pairValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            pairValue.SetValue(firstKey);
            pair.SetChildNode(pairValue);

            var editLookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            editLookup.SetKey(Core2.ResourceKeys.bqdy());
            editLookup.SetLabel(Core2.ResourceKeys.aipx());
            var editKey = registry.AddType(Core2.ResourceKeys.bqdy(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            editLookup.SetReference(editKey);

            // Both the edit lookup and the detail lookup below link to pairKey with indent 0 and
            // footer alpa, the same key the pair's binding was registered with.
            var editLink = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            editLink.Label2(Core2.ResourceKeys.bqdz());
            editLink.LinkTarget2(pairKey);
            editLink.Indent2(0);
            editLink.Footer2(Core2.ResourceKeys.alpa());
            editLookup.SetExpression(editLink);

            // Set up like the table in BuildCreateFlow, except that the key node holds editKey
            // followed by a text node, and the item node is the whole detail lookup subtree rather
            // than a step.
            var table = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo(), registry) as TableNode;
            table.Count(0);
            table.IsEnabled(false);

            var tableValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.awru(), registry) as ValueElement;
            tableValue.Label2(Core2.ResourceKeys.akie());
            tableValue.Value2(Core2.ResourceKeys.auzn());
            tableValue.Indent2(2);
            tableValue.Footer2(Core2.ResourceKeys.auzn());
            var editValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            editValue.SetValue(editKey);
            tableValue.Children().Add(editValue);
            var tableText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            tableText.SetText(Core2.ResourceKeys.apls());
            tableValue.Children().Add(tableText);
            table.KeyNode(tableValue);

            var detailLookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            detailLookup.SetKey(Core2.ResourceKeys.bqea());
            detailLookup.SetLabel(Core2.ResourceKeys.aipx());
            var detailKey = registry.AddType(Core2.ResourceKeys.bqea(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            detailLookup.SetReference(detailKey);

            var detailLink = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            detailLink.Label2(Core2.ResourceKeys.bqeb());
            detailLink.LinkTarget2(pairKey);
            detailLink.Indent2(0);
            detailLink.Footer2(Core2.ResourceKeys.alpa());
            detailLookup.SetExpression(detailLink);

            // The wrapper carries rootKey as its value. It wraps a link back to rootKey whose
            // children are a text node and detailKey, so the detail lookup's own key is used
            // inside its child.
            var wrapper = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgr(), registry) as ChildWithValueNode;
            wrapper.SetValue(rootKey);

            var innerLink = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp(), registry) as LinkElement;
            innerLink.Label2(Core2.ResourceKeys.bqec());
            innerLink.LinkTarget2(rootKey);
            innerLink.Indent2(2);
            innerLink.Footer2(Core2.ResourceKeys.aknq());
            var innerText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            innerText.SetText(Core2.ResourceKeys.ajsv());
            innerLink.Children().Add(innerText);
            var innerValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            innerValue.SetValue(detailKey);
            innerLink.Children().Add(innerValue);
            wrapper.SetChild(innerLink);

            // Wired inside out as in BuildCreateFlow: the wrapper goes under the detail lookup,
            // which becomes the table's item node, and the table goes under the edit lookup, which
            // becomes the pair's extra node.
            detailLookup.Child = wrapper;
            table.ItemNode(detailLookup);
            editLookup.Child = table;
            pair.SetExtraNode(editLookup);

            // The pair's child is a reference to the registry's base support with indent 4. Its
            // four value children are added in this order: recordKey, rootKey, secondKey,
            // thirdKey.
            var reference = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
            reference.Label2(Core2.ResourceKeys.bpxa());
            reference.ReferenceName2(registry.GetBaseSupport());
            reference.Indent2(4);
            reference.Footer2(Core2.ResourceKeys.ajca());

            var recordValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            recordValue.SetValue(recordKey);
            reference.Children().Add(recordValue);

            var rootValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            rootValue.SetValue(rootKey);
            reference.Children().Add(rootValue);

            var secondValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            secondValue.SetValue(secondKey);
            reference.Children().Add(secondValue);

            var thirdValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            thirdValue.SetValue(thirdKey);
            reference.Children().Add(thirdValue);

            // The reference closes the pair and the pair sits under the root, and only the root
            // goes into the catalog.
            pair.Child = reference;
            rootLookup.Child = pair;
            catalog.Entries.Add(rootLookup);

            return ColumnFlowFactory.GenerateScriptForLanguage(catalog, InitConfig.GetSysGlobal(), DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Adds one method to classDef and emits into it a lookup whose expression is a single
        /// string node, followed by a text block and a step. No type is registered before
        /// AddBaseImports here.
        /// </summary>
        internal void AddBootstrapFlow(ClassDef classDef, SysGlobal global)
        {
            var catalog = new ItemCatalog();
            var registry = ScriptHelper.CreateFlow(catalog);
            // Its name key is the one the create and update flows use as their root link label.
            var method = classDef.CreateMethod(Core2.ResourceKeys.bqdu(), Core2.ResourceKeys.ajaw(), Core2.ResourceKeys.bqed());
            registry.AddBaseImports();

            var lookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup.SetKey(Core2.ResourceKeys.aknq());
            lookup.SetLabel(Core2.ResourceKeys.ajaw());
            var key = registry.AddType(Core2.ResourceKeys.aknq(), Core2.ResourceKeys.ajaw(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            lookup.SetReference(key);
            var valueNode = FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux(), registry) as SingleStringNode2;
            // The string node's value repeats the lookup's label key.
            valueNode.Value = Core2.ResourceKeys.ajaw();
            lookup.SetExpression(valueNode);

            // The text block's content is Context.Alias placed between two resource strings, so it
            // varies with the generation context. A null alias concatenates as empty text.
            var textBlock = TextBlock.Create(registry, Core2.ResourceKeys.bkux() + Context.Alias + Core2.ResourceKeys.bkuy());

            // The step's body carries the lookup's own key. The step becomes the text block's
            // child, and the text block becomes the lookup's child.
            var step = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqii(), registry) as ContainerStep;
            step.SetName(Core2.ResourceKeys.alrh());
            var stepValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            stepValue.SetValue(key);
            step.SetBody(stepValue);
            textBlock.Child = step;

            lookup.Child = textBlock;

            // The root lookup is passed to EmitStep directly and is never added to the catalog
            // here.
            ScriptHelper.EmitStep(method, catalog, lookup, registry, global, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Builds a chain of four references under one lookup and emits it into a new method on
        /// classDef.
        /// </summary>
        internal void AddMigrationFlow(ClassDef classDef, SysGlobal global)
        {
            var catalog = new ItemCatalog();
            var registry = ScriptHelper.CreateFlow(catalog);
            var method = classDef.CreateMethod(Core2.ResourceKeys.bqee(), Core2.ResourceKeys.ahxr(), Core2.ResourceKeys.ahpr());

            // The four steps are appended to the method before registry.AddBaseImports(), and their return
            // values become the values of the references below.
            var firstStep = ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.aknq(), Core2.ResourceKeys.ajaw(), Core2.ResourceKeys.ahpr());
            var secondStep = ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.ajsv(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr());
            var thirdStep = ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.apls(), Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr());
            var fourthStep = ScriptHelper.AppendStep(registry, method, Core2.ResourceKeys.bmwx(), Core2.ResourceKeys.aizj(), Core2.ResourceKeys.ahpr());

            registry.AddBaseImports();

            // The lookup uses the same key and label pair that BuildCreateFlow registers for its
            // pair binding.
            var lookup = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup.SetKey(Core2.ResourceKeys.ajay());
            lookup.SetLabel(Core2.ResourceKeys.ajbc());
            var key = registry.AddType(Core2.ResourceKeys.ajay(), Core2.ResourceKeys.ajbc(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
            lookup.SetReference(key);
            var valueNode = FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux(), registry) as SingleStringNode2;
            valueNode.Value = Core2.ResourceKeys.ajbc();
            lookup.SetExpression(valueNode);

            // The first three references share one shape: they reference the lookup's key with
            // indent 2 and footer ajay, and hold a text node followed by a step key. Each text
            // repeats the name of the step whose key follows it: ajsv with secondStep, apls with
            // thirdStep, bmwx with fourthStep.
            var firstRef = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
            firstRef.Label2(Core2.ResourceKeys.ajbf());
            firstRef.ReferenceName2(key);
            firstRef.Indent2(2);
            firstRef.Footer2(Core2.ResourceKeys.ajay());

            var firstText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            firstText.SetText(Core2.ResourceKeys.ajsv());
            firstRef.Children().Add(firstText);

            var firstValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            firstValue.SetValue(secondStep);
            firstRef.Children().Add(firstValue);

            var secondRef = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
            secondRef.Label2(Core2.ResourceKeys.ajbf());
            secondRef.ReferenceName2(key);
            secondRef.Indent2(2);
            secondRef.Footer2(Core2.ResourceKeys.ajay());

            var secondText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            secondText.SetText(Core2.ResourceKeys.apls());
            secondRef.Children().Add(secondText);

            var secondValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            secondValue.SetValue(thirdStep);
            secondRef.Children().Add(secondValue);

            var thirdRef = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
            thirdRef.Label2(Core2.ResourceKeys.ajbf());
            thirdRef.ReferenceName2(key);
            thirdRef.Indent2(2);
            thirdRef.Footer2(Core2.ResourceKeys.ajay());

            var thirdText = FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx(), registry) as TextValueNode2;
            thirdText.SetText(Core2.ResourceKeys.bmwx());
            thirdRef.Children().Add(thirdText);

            var thirdValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            thirdValue.SetValue(fourthStep);
            thirdRef.Children().Add(thirdValue);

            // The last reference turns the pattern around. It references firstStep with footer
            // aknq, the name that step was appended with, and its only child is the lookup's key.
            var lastRef = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif(), registry) as ReferenceElement;
            lastRef.Label2(Core2.ResourceKeys.ajbf());
            lastRef.ReferenceName2(firstStep);
            lastRef.Indent2(1);
            lastRef.Footer2(Core2.ResourceKeys.aknq());

            var lastValue = FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij(), registry) as NamedValueNode;
            lastValue.SetValue(key);
            lastRef.Children().Add(lastValue);

            // Linked inside out so that firstRef holds secondRef, which holds thirdRef, which
            // holds lastRef. The chain is then hung under the lookup.
            thirdRef.Child = lastRef;
            secondRef.Child = thirdRef;
            firstRef.Child = secondRef;

            lookup.Child = firstRef;

            // Emitted with the root lookup directly, as in AddBootstrapFlow.
            ScriptHelper.EmitStep(method, catalog, lookup, registry, global, DallaRen.LanguageType.ZmScript);
        }
    }
}
