/*
 * Builds the generated scripts for one form. ApplyFlows stores a request script in the form's
 * DealRequest and a query script in its QueryScript. For the request script, BuildTableFlow,
 * BuildFormFlow and BuildColumnFlow each add one method to a single ScriptBuilder class, in that
 * order, and the class is then rendered as ZmScript. Each of those methods, and the query builder,
 * starts its own ItemCatalog and TypeRegistry from CreateFlow. It creates every node through
 * FlowModelRegister._CreateShape against that registry, links the nodes into one tree, and passes
 * the root on to be rendered. Config, model, table and form are fixed at construction and are read
 * through the getters.
 */
using System.Text;
using App.Export;
using Core;
using Core2;
using Nodes;
using CodeGen.Pages;
using PageGeneration;
using ActionModels;
using AndroidWriting;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using DallaRen;
using NodeBase = CodeGen.Pages.NodeBase;
namespace CodeGeneration
{
    /// <summary>
    /// Each instance is bound to one config, model, table and form. The fields are readonly, so
    /// another form needs another builder.
    /// </summary>
    class FormFlowBuilder:ScriptHelper
    {
        private readonly InitConfig initConfig;
        private readonly GenerateModel model;
        private readonly SysSetTable table;
        private readonly SysSetForm form;
        private readonly StringBuilder output;
        /// <summary>
        /// Only stores the references and performs no checks. A null table or form shows up later,
        /// when a build method dereferences it, for example through GetForm().Name or
        /// GetTable().PhysicalTableName.
        /// </summary>
        public FormFlowBuilder(InitConfig config , GenerateModel generateModel , SysSetTable setTable , SysSetForm setForm , StringBuilder log)
        {
            initConfig=config;model=generateModel;table=setTable;form=setForm;output=log;
        }
        /// <summary>
        /// These getters are how every build method below reaches its inputs. None of the methods
        /// reads the fields directly.
        /// </summary>
        public InitConfig GetInitConfig() => initConfig; public GenerateModel GetContext() => model; public SysSetTable GetTable() => table; public SysSetForm GetForm() => form; public StringBuilder GetOutput() => output;
        /// <summary>
        /// Overwrites both form properties. The request script is built first, but the two builds
        /// share no catalog or registry, so neither result depends on the other.
        /// </summary>
        internal void ApplyFlows()
        {
            GetForm().DealRequest=BuildRequestScript();
            GetForm().QueryScript=BuildQueryScript();
        }
        /// <summary>
        /// Produces a one-entry catalog. The entry is a reference node whose alias is a type
        /// reference registered for the table's Name and whose target is a fixed text node.
        /// </summary>
        private string BuildQueryScript()
        {
            ItemCatalog catalog=new ItemCatalog();
            // CreateFlow pairs the registry with this catalog. Every shape below is created
            // against this registry, so the type reference from AddType and the nodes that use it
            // come from the same registry.
            TypeRegistry registry=CreateFlow(catalog);
            registry.AddBaseImports();
            // AddType returns a string reference rather than a node. Here that string becomes the
            // reference node's Alias.
            string tableRef=registry.AddType(ResourceKeys.ajua(),GetTable().Name,ResourceKeys.ahpr(),ResourceKeys.ahpr());
            // The as cast yields null if _CreateShape returns a shape of another type. In that
            // case the assignment on the next line throws, so the key passed here must produce a
            // ReferenceNode2.
            ReferenceNode2 reference=FlowModelRegister._CreateShape(ResourceKeys.awuz(),registry) as ReferenceNode2;
            reference.Name2 = ResourceKeys.bjel();
            reference.Alias = tableRef;
            TextValueNode2 text=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            text.SetText(ResourceKeys.amio());
            reference.Target = text;
            // The reference, with its text target already attached, is the only entry added to
            // catalog.Entries.
            catalog.Entries.Add(reference);
            // The catalog is rendered as ZmScript using the SysGlobal taken from the init config.
            return ColumnFlowFactory.GenerateScriptForLanguage(catalog,GetInitConfig().GetSysGlobal(),LanguageType.ZmScript);
        }
        /// <summary>
        /// Gathers three methods into one class definition and renders that class once. The
        /// returned text is what ApplyFlows stores in DealRequest.
        /// </summary>
        internal string BuildRequestScript()
        {
            ScriptBuilder builder=new ScriptBuilder();
            // Reset is called before ClassDef is read, so the three flows write into the class
            // definition as it stands after the reset.
            builder.Reset();
            ClassDef classDef=builder.ClassDef;
            SysGlobal global=GetInitConfig().GetSysGlobal();
            // All three calls receive the same classDef and global. Each one adds its own method
            // through CreateMethod, in the order table, form, column.
            BuildTableFlow(classDef,global);
            BuildFormFlow(classDef,global);
            BuildColumnFlow(classDef,global);
            return builder.BuildScript(LanguageType.ZmScript);
        }
        /// <summary>
        /// Adds one method whose body is a tree rooted at a keyed lookup on the context reference.
        /// The lookup's child is a table node with a key spec, an item step and a child reference
        /// element. The tree is built top-down but wired bottom-up: child links are set just before
        /// EmitStep.
        /// </summary>
        internal void BuildTableFlow(ClassDef classDef , SysGlobal global)
        {
            ItemCatalog catalog=new ItemCatalog();
            TypeRegistry registry=CreateFlow(catalog);
            // Creates the method on the shared class. Kind is set next, before any step is emitted
            // into the method.
            MethodDef method=classDef.CreateMethod(ResourceKeys.bltd(),ResourceKeys.aqon(),ResourceKeys.blwb());
            method.Kind = ResourceKeys.aqbw();
            // AppendStep registers a step on the method and returns a reference string. That
            // string is only used later, by stepItem inside the reference element.
            string stepRef=AppendStep(registry,method,ResourceKeys.bkoq(),ResourceKeys.aipx(),ResourceKeys.bltf());
            registry.AddBaseImports();
            // This is the root of the tree. It has a key, a label and the contextRef registered
            // just below, and its expression is the contextValue element.
            KeyedLookupNode contextLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            contextLookup.SetKey(ResourceKeys.awuc());
            contextLookup.SetLabel(ResourceKeys.aqon());
            // contextRef is reused by every NamedValueNode in this method except stepItem: the
            // link's first child, the item step, the reference element's first child and the inner
            // step.
            string contextRef=registry.AddType(ResourceKeys.awuc(),ResourceKeys.aqon(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            contextLookup.SetReference(contextRef);
            ValueElement contextValue=FlowModelRegister._CreateShape(ResourceKeys.awru(),registry) as ValueElement;
            contextValue.Label2(ResourceKeys.blwc());
            contextValue.Value2(ResourceKeys.aqon());
            contextValue.Indent2(0);
            contextValue.Footer2(ResourceKeys.aqon());
            contextLookup.SetExpression(contextValue);
            // The outer table node is created with count 0 and IsEnabled false. Its key is
            // memberSpec, its item is step, and its child is the reference element.
            TableNode tableNode=FlowModelRegister._CreateShape(ResourceKeys.aqgo(),registry) as TableNode;
            tableNode.Count(0);
            tableNode.IsEnabled(false);
            MemberTypeSpec memberSpec=FlowModelRegister._CreateShape(ResourceKeys.aqip(),registry) as MemberTypeSpec;
            // The link's children keep their insertion order: context reference, form name, form
            // name plus suffix, then the kind text.
            LinkElement link=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            link.Label2(ResourceKeys.blpm());
            link.LinkTarget2(registry.GetBaseSupport());
            link.Indent2(4);
            link.Footer2(ResourceKeys.ajca());
            NamedValueNode contextItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            contextItem.SetValue(contextRef);
            link.Children().Add(contextItem);
            TextValueNode2 formNameText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            formNameText.SetText(GetForm().Name);
            link.Children().Add(formNameText);
            TextValueNode2 formSuffixText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            // This is plain string concatenation. For a form named Order, the text is Order
            // followed by the text returned by ResourceKeys.blwd().
            formSuffixText.SetText(GetForm().Name+ResourceKeys.blwd());
            link.Children().Add(formSuffixText);
            TextValueNode kindText=FlowModelRegister._CreateShape(ResourceKeys.aqgt(),registry) as TextValueNode;
            kindText.ValueText(ResourceKeys.aiey());
            link.Children().Add(kindText);
            memberSpec.MemberType = link;
            tableNode.KeyNode(memberSpec);
            ContainerStep step=FlowModelRegister._CreateShape(ResourceKeys.aqii(),registry) as ContainerStep;
            step.SetName(ResourceKeys.alrh());
            NamedValueNode stepValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            stepValue.SetValue(contextRef);
            step.SetBody(stepValue);
            tableNode.ItemNode(step);
            // The reference element carries two children, contextRef and then stepRef, which link
            // the context to the step from AppendStep. Its child is innerStep.
            ReferenceElement reference=FlowModelRegister._CreateShape(ResourceKeys.aqif(),registry) as ReferenceElement;
            reference.Label2(ResourceKeys.aqik());
            reference.ReferenceName2(registry.GetBaseSupport());
            reference.Indent2(2);
            reference.Footer2(ResourceKeys.ajca());
            NamedValueNode referenceValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            referenceValue.SetValue(contextRef);
            reference.Children().Add(referenceValue);
            NamedValueNode stepItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            stepItem.SetValue(stepRef);
            reference.Children().Add(stepItem);
            ContainerStep innerStep=FlowModelRegister._CreateShape(ResourceKeys.aqii(),registry) as ContainerStep;
            innerStep.SetName(ResourceKeys.alrh());
            NamedValueNode innerValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            innerValue.SetValue(contextRef);
            innerStep.SetBody(innerValue);
            // innerStep repeats the pattern of the item step: a container step with the same name
            // whose body is contextRef.
            reference.Child = innerStep;
            tableNode.Child = reference;
            // This closes the chain contextLookup to tableNode to reference to innerStep. Only the
            // root is passed on, so nodes that are not reachable from it take no part in the
            // emitted step.
            contextLookup.Child = tableNode;
            // EmitStep writes the tree rooted at contextLookup into the method, using this
            // method's own catalog and registry and rendering it as ZmScript.
            ScriptHelper.EmitStep(method,catalog,contextLookup,registry,global,LanguageType.ZmScript);
        }
        /// <summary>
        /// Everything up to the item step matches BuildTableFlow. The method differs in its
        /// CreateMethod and AppendStep arguments and in the table node's child: here the child is
        /// an enabled inner table with a header key, an item lookup, a footer lookup and a closing
        /// step.
        /// </summary>
        internal void BuildFormFlow(ClassDef classDef , SysGlobal global)
        {
            ItemCatalog catalog=new ItemCatalog();
            TypeRegistry registry=CreateFlow(catalog);
            MethodDef method=classDef.CreateMethod(ResourceKeys.blwe(),ResourceKeys.aqon(),ResourceKeys.ahpr());
            method.Kind = ResourceKeys.aqbw();
            // stepRef is consumed only by the header value inside the inner table.
            string stepRef=AppendStep(registry,method,ResourceKeys.blwf(),ResourceKeys.aipx(),ResourceKeys.ahpr());
            registry.AddBaseImports();
            KeyedLookupNode contextLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            contextLookup.SetKey(ResourceKeys.awuc());
            contextLookup.SetLabel(ResourceKeys.aqon());
            string contextRef=registry.AddType(ResourceKeys.awuc(),ResourceKeys.aqon(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            contextLookup.SetReference(contextRef);
            ValueElement contextValue=FlowModelRegister._CreateShape(ResourceKeys.awru(),registry) as ValueElement;
            contextValue.Label2(ResourceKeys.blwc());
            contextValue.Value2(ResourceKeys.aqon());
            contextValue.Indent2(0);
            contextValue.Footer2(ResourceKeys.aqon());
            contextLookup.SetExpression(contextValue);
            TableNode tableNode=FlowModelRegister._CreateShape(ResourceKeys.aqgo(),registry) as TableNode;
            tableNode.Count(0);
            tableNode.IsEnabled(false);
            MemberTypeSpec memberSpec=FlowModelRegister._CreateShape(ResourceKeys.aqip(),registry) as MemberTypeSpec;
            LinkElement link=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            link.Label2(ResourceKeys.blpm());
            link.LinkTarget2(registry.GetBaseSupport());
            link.Indent2(4);
            link.Footer2(ResourceKeys.ajca());
            NamedValueNode contextItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            contextItem.SetValue(contextRef);
            link.Children().Add(contextItem);
            TextValueNode2 formNameText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            formNameText.SetText(GetForm().Name);
            link.Children().Add(formNameText);
            TextValueNode2 formSuffixText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            formSuffixText.SetText(GetForm().Name+ResourceKeys.blwd());
            link.Children().Add(formSuffixText);
            TextValueNode kindText=FlowModelRegister._CreateShape(ResourceKeys.aqgt(),registry) as TextValueNode;
            kindText.ValueText(ResourceKeys.aiey());
            link.Children().Add(kindText);
            memberSpec.MemberType = link;
            tableNode.KeyNode(memberSpec);
            ContainerStep step=FlowModelRegister._CreateShape(ResourceKeys.aqii(),registry) as ContainerStep;
            step.SetName(ResourceKeys.alrh());
            NamedValueNode stepValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            stepValue.SetValue(contextRef);
            step.SetBody(stepValue);
            tableNode.ItemNode(step);
            // innerTable is the only table node in this file with IsEnabled set to true. Its count
            // is still 0.
            TableNode innerTable=FlowModelRegister._CreateShape(ResourceKeys.aqgo(),registry) as TableNode;
            innerTable.Count(0);
            innerTable.IsEnabled(true);
            // The header value is the inner table's key. It also has Key2 set, and its children
            // are stepRef followed by a fixed header text.
            ValueElement headerValue=FlowModelRegister._CreateShape(ResourceKeys.awru(),registry) as ValueElement;
            headerValue.Label2(ResourceKeys.akie());
            headerValue.Value2(ResourceKeys.auzn());
            headerValue.Indent2(2);
            headerValue.Footer2(ResourceKeys.auzn());
            headerValue.Key2(ResourceKeys.ajcv());
            NamedValueNode stepItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            stepItem.SetValue(stepRef);
            headerValue.Children().Add(stepItem);
            TextValueNode2 headerText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            headerText.SetText(ResourceKeys.alhp());
            headerValue.Children().Add(headerText);
            innerTable.KeyNode(headerValue);
            // The item lookup registers itemRef and uses itemLink as its expression. Its child is
            // a reference element on contextRef whose children are the key text blwg and itemRef.
            // The lookup key and the key text use the same resource string.
            KeyedLookupNode itemLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            itemLookup.SetKey(ResourceKeys.blwg());
            itemLookup.SetLabel(ResourceKeys.ajaw());
            string itemRef=registry.AddType(ResourceKeys.blwg(),ResourceKeys.ajaw(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            itemLookup.SetReference(itemRef);
            LinkElement itemLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            itemLink.Label2(ResourceKeys.blwh());
            itemLink.LinkTarget2(registry.GetBaseSupport());
            itemLink.Indent2(0);
            itemLink.Footer2(ResourceKeys.ajca());
            itemLookup.SetExpression(itemLink);
            ReferenceElement itemReference=FlowModelRegister._CreateShape(ResourceKeys.aqif(),registry) as ReferenceElement;
            itemReference.Label2(ResourceKeys.ajbf());
            itemReference.ReferenceName2(contextRef);
            itemReference.Indent2(2);
            itemReference.Footer2(ResourceKeys.awuc());
            TextValueNode2 itemKey=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            itemKey.SetText(ResourceKeys.blwg());
            itemReference.Children().Add(itemKey);
            NamedValueNode itemValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            itemValue.SetValue(itemRef);
            itemReference.Children().Add(itemValue);
            itemLookup.Child = itemReference;
            innerTable.ItemNode(itemLookup);
            // This mirrors the item lookup, but the link label comes from blwi instead of blwh.
            // footerRef comes from its own AddType call with the same arguments as itemRef; what a
            // repeated call returns is decided by the registry.
            KeyedLookupNode footerLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            footerLookup.SetKey(ResourceKeys.blwg());
            footerLookup.SetLabel(ResourceKeys.ajaw());
            string footerRef=registry.AddType(ResourceKeys.blwg(),ResourceKeys.ajaw(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            footerLookup.SetReference(footerRef);
            LinkElement footerLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            footerLink.Label2(ResourceKeys.blwi());
            footerLink.LinkTarget2(registry.GetBaseSupport());
            footerLink.Indent2(0);
            footerLink.Footer2(ResourceKeys.ajca());
            footerLookup.SetExpression(footerLink);
            ReferenceElement footerReference=FlowModelRegister._CreateShape(ResourceKeys.aqif(),registry) as ReferenceElement;
            footerReference.Label2(ResourceKeys.ajbf());
            footerReference.ReferenceName2(contextRef);
            footerReference.Indent2(2);
            footerReference.Footer2(ResourceKeys.awuc());
            TextValueNode2 footerKey=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            footerKey.SetText(ResourceKeys.blwg());
            footerReference.Children().Add(footerKey);
            NamedValueNode footerValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            footerValue.SetValue(footerRef);
            footerReference.Children().Add(footerValue);
            footerLookup.Child = footerReference;
            innerTable.FooterNode(footerLookup);
            // The closing step becomes the inner table's child. Like every container step here, it
            // is named alrh and its body is contextRef.
            ContainerStep closingStep=FlowModelRegister._CreateShape(ResourceKeys.aqii(),registry) as ContainerStep;
            closingStep.SetName(ResourceKeys.alrh());
            NamedValueNode closingValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            closingValue.SetValue(contextRef);
            closingStep.SetBody(closingValue);
            innerTable.Child = closingStep;
            // Wiring runs bottom-up: innerTable goes under tableNode, and tableNode goes under the
            // root, before emission.
            tableNode.Child = innerTable;
            contextLookup.Child = tableNode;
            ScriptHelper.EmitStep(method,catalog,contextLookup,registry,global,LanguageType.ZmScript);
        }
        /// <summary>
        /// The head matches BuildTableFlow up to the item step, but there is no AppendStep, so no
        /// step reference exists. Below the table node sits one chain: owner lookup, query lookup,
        /// query holder, row lookup, pair, row reference and closing step. The pair also carries a
        /// name and value subtree as its extra node.
        /// </summary>
        internal void BuildColumnFlow(ClassDef classDef , SysGlobal global)
        {
            ItemCatalog catalog=new ItemCatalog();
            TypeRegistry registry=CreateFlow(catalog);
            MethodDef method=classDef.CreateMethod(ResourceKeys.blwj(),ResourceKeys.aqon(),ResourceKeys.blwk());
            method.Kind = ResourceKeys.aqbw();
            registry.AddBaseImports();
            KeyedLookupNode contextLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            contextLookup.SetKey(ResourceKeys.awuc());
            contextLookup.SetLabel(ResourceKeys.aqon());
            string contextRef=registry.AddType(ResourceKeys.awuc(),ResourceKeys.aqon(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            contextLookup.SetReference(contextRef);
            ValueElement contextValue=FlowModelRegister._CreateShape(ResourceKeys.awru(),registry) as ValueElement;
            contextValue.Label2(ResourceKeys.blwc());
            contextValue.Value2(ResourceKeys.aqon());
            contextValue.Indent2(0);
            contextValue.Footer2(ResourceKeys.aqon());
            contextLookup.SetExpression(contextValue);
            TableNode tableNode=FlowModelRegister._CreateShape(ResourceKeys.aqgo(),registry) as TableNode;
            tableNode.Count(0);
            tableNode.IsEnabled(false);
            MemberTypeSpec memberSpec=FlowModelRegister._CreateShape(ResourceKeys.aqip(),registry) as MemberTypeSpec;
            LinkElement link=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            link.Label2(ResourceKeys.blpm());
            link.LinkTarget2(registry.GetBaseSupport());
            link.Indent2(4);
            link.Footer2(ResourceKeys.ajca());
            NamedValueNode contextItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            contextItem.SetValue(contextRef);
            link.Children().Add(contextItem);
            TextValueNode2 formNameText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            formNameText.SetText(GetForm().Name);
            link.Children().Add(formNameText);
            TextValueNode2 formSuffixText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            formSuffixText.SetText(GetForm().Name+ResourceKeys.blwd());
            link.Children().Add(formSuffixText);
            TextValueNode kindText=FlowModelRegister._CreateShape(ResourceKeys.aqgt(),registry) as TextValueNode;
            kindText.ValueText(ResourceKeys.aiey());
            link.Children().Add(kindText);
            memberSpec.MemberType = link;
            tableNode.KeyNode(memberSpec);
            ContainerStep step=FlowModelRegister._CreateShape(ResourceKeys.aqii(),registry) as ContainerStep;
            step.SetName(ResourceKeys.alrh());
            NamedValueNode stepValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            stepValue.SetValue(contextRef);
            step.SetBody(stepValue);
            tableNode.ItemNode(step);
            KeyedLookupNode ownerLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            ownerLookup.SetKey(ResourceKeys.aqha());
            ownerLookup.SetLabel(ResourceKeys.aslr());
            // This AddType call takes three arguments rather than four. The returned ownerRef is
            // the link target for both queryLink and rowLink.
            string ownerRef=registry.AddType(ResourceKeys.aqha(),ResourceKeys.aslr(),ResourceKeys.ahpr());
            ownerLookup.SetReference(ownerRef);
            LinkElement ownerLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            ownerLink.Label2(ResourceKeys.aslq());
            ownerLink.LinkTarget2(registry.GetBaseSupport());
            ownerLink.Indent2(0);
            ownerLink.Footer2(ResourceKeys.ajca());
            ownerLookup.SetExpression(ownerLink);
            KeyedLookupNode queryLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            queryLookup.SetKey(ResourceKeys.aqnh());
            queryLookup.SetLabel(ResourceKeys.aipx());
            string queryRef=registry.AddType(ResourceKeys.aqnh(),ResourceKeys.aipx(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            queryLookup.SetReference(queryRef);
            TextValueNode2 queryText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            // The query text is the table's PhysicalTableName placed between two resource strings.
            // For a table named t_order, it is blwl's text, then t_order, then aknd's text.
            queryText.SetText(ResourceKeys.blwl()+GetTable().PhysicalTableName+ResourceKeys.aknd());
            queryLookup.SetExpression(queryText);
            // The holder carries queryRef as its value and the four-item list as its child. Later,
            // the row lookup becomes its Child.
            ChildWithValueNode queryHolder=FlowModelRegister._CreateShape(ResourceKeys.aqgr(),registry) as ChildWithValueNode;
            queryHolder.SetValue(queryRef);
            ListNode queryList=FlowModelRegister._CreateShape(ResourceKeys.aqgw(),registry) as ListNode;
            NamedValueNode queryItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            queryItem.SetValue(queryRef);
            LinkElement queryLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            queryLink.Label2(ResourceKeys.aiuj());
            queryLink.LinkTarget2(ownerRef);
            queryLink.Indent2(2);
            queryLink.Footer2(ResourceKeys.aqha());
            TextValueNode2 firstText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            firstText.SetText(ResourceKeys.blwm());
            queryLink.Children().Add(firstText);
            TextValueNode2 secondText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            secondText.SetText(ResourceKeys.akan());
            queryLink.Children().Add(secondText);
            TextValueNode2 thirdText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            thirdText.SetText(ResourceKeys.blwn());
            TextValueNode2 fourthText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            fourthText.SetText(ResourceKeys.blwo());
            // The array order sets the list order: the query reference, the link on ownerRef with
            // its own two texts, then two plain texts.
            queryList.AddItems(new NodeBase[]{queryItem, queryLink, thirdText, fourthText});
            queryHolder.SetChild(queryList);
            KeyedLookupNode rowLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            rowLookup.SetKey(ResourceKeys.apsl());
            rowLookup.SetLabel(ResourceKeys.ajaw());
            string rowRef=registry.AddType(ResourceKeys.apsl(),ResourceKeys.ajaw(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            rowLookup.SetReference(rowRef);
            // rowLink targets ownerRef and carries queryRef as its only child. This ties the row
            // lookup to the owner and query lookups above it in the chain.
            LinkElement rowLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            rowLink.Label2(ResourceKeys.blwp());
            rowLink.LinkTarget2(ownerRef);
            rowLink.Indent2(1);
            rowLink.Footer2(ResourceKeys.aqha());
            NamedValueNode rowItem=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            rowItem.SetValue(queryRef);
            rowLink.Children().Add(rowItem);
            rowLookup.SetExpression(rowLink);
            PairNode pair=FlowModelRegister._CreateShape(ResourceKeys.aqhx(),registry) as PairNode;
            // pairRef is registered here, and the pair node binds it by name. The name link, the
            // value link and both reference elements then target pairRef.
            string pairRef=registry.AddType(ResourceKeys.ajua(),ResourceKeys.ajbc(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            pair.BindingName = pairRef;
            NamedValueNode pairValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            pairValue.SetValue(rowRef);
            pair.SetChildNode(pairValue);
            // The name and value lookups share one shape: a link on pairRef with a text child
            // equal to the lookup's own key (blwq or blwr).
            KeyedLookupNode nameLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            nameLookup.SetKey(ResourceKeys.blwq());
            nameLookup.SetLabel(ResourceKeys.aizl());
            string nameRef=registry.AddType(ResourceKeys.blwq(),ResourceKeys.aizl(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            nameLookup.SetReference(nameRef);
            LinkElement nameLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            nameLink.Label2(ResourceKeys.aqib());
            nameLink.LinkTarget2(pairRef);
            nameLink.Indent2(1);
            nameLink.Footer2(ResourceKeys.ajua());
            TextValueNode2 nameText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            nameText.SetText(ResourceKeys.blwq());
            nameLink.Children().Add(nameText);
            nameLookup.SetExpression(nameLink);
            KeyedLookupNode valueLookup=FlowModelRegister._CreateShape(ResourceKeys.aqgc(),registry) as KeyedLookupNode;
            valueLookup.SetKey(ResourceKeys.blwr());
            valueLookup.SetLabel(ResourceKeys.aizl());
            string valueRef=registry.AddType(ResourceKeys.blwr(),ResourceKeys.aizl(),ResourceKeys.ahpr(),ResourceKeys.ahpr());
            valueLookup.SetReference(valueRef);
            LinkElement valueLink=FlowModelRegister._CreateShape(ResourceKeys.aqhp(),registry) as LinkElement;
            valueLink.Label2(ResourceKeys.aqib());
            valueLink.LinkTarget2(pairRef);
            valueLink.Indent2(1);
            valueLink.Footer2(ResourceKeys.ajua());
            TextValueNode2 valueText=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            valueText.SetText(ResourceKeys.blwr());
            valueLink.Children().Add(valueText);
            valueLookup.SetExpression(valueLink);
            // The name reference, keyed aknj, holds nameRef. Its child, valueReference keyed akni,
            // holds a list that alternates text and references: blws, nameRef, blwt, valueRef.
            ReferenceElement nameReference=FlowModelRegister._CreateShape(ResourceKeys.aqif(),registry) as ReferenceElement;
            nameReference.Label2(ResourceKeys.ajbf());
            nameReference.ReferenceName2(pairRef);
            nameReference.Indent2(2);
            nameReference.Footer2(ResourceKeys.ajua());
            TextValueNode2 nameKey=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            nameKey.SetText(ResourceKeys.aknj());
            nameReference.Children().Add(nameKey);
            NamedValueNode nameValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            nameValue.SetValue(nameRef);
            nameReference.Children().Add(nameValue);
            ReferenceElement valueReference=FlowModelRegister._CreateShape(ResourceKeys.aqif(),registry) as ReferenceElement;
            valueReference.Label2(ResourceKeys.ajbf());
            valueReference.ReferenceName2(pairRef);
            valueReference.Indent2(2);
            valueReference.Footer2(ResourceKeys.ajua());
            TextValueNode2 valueKey=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            valueKey.SetText(ResourceKeys.akni());
            valueReference.Children().Add(valueKey);
            ListNode valueList=FlowModelRegister._CreateShape(ResourceKeys.aqgw(),registry) as ListNode;
            TextValueNode2 firstPart=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            firstPart.SetText(ResourceKeys.blws());
            NamedValueNode secondPart=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            secondPart.SetValue(nameRef);
            TextValueNode2 thirdPart=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            thirdPart.SetText(ResourceKeys.blwt());
            NamedValueNode fourthPart=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            fourthPart.SetValue(valueRef);
            valueList.AddItems(new NodeBase[]{firstPart, secondPart, thirdPart, fourthPart});
            valueReference.Children().Add(valueList);
            // The nesting is nameLookup, then valueLookup, then nameReference, then
            // valueReference. Its top node becomes the pair's extra node, separate from the pair's
            // Child set below.
            nameReference.Child = valueReference;
            valueLookup.Child = nameReference;
            nameLookup.Child = valueLookup;
            pair.SetExtraNode(nameLookup);
            // The row reference points at contextRef, with the key text blwu and rowRef as its
            // children. Its child is the closing step.
            ReferenceElement rowReference=FlowModelRegister._CreateShape(ResourceKeys.aqif(),registry) as ReferenceElement;
            rowReference.Label2(ResourceKeys.ajbf());
            rowReference.ReferenceName2(contextRef);
            rowReference.Indent2(2);
            rowReference.Footer2(ResourceKeys.awuc());
            TextValueNode2 rowKey=FlowModelRegister._CreateShape(ResourceKeys.ajtx(),registry) as TextValueNode2;
            rowKey.SetText(ResourceKeys.blwu());
            rowReference.Children().Add(rowKey);
            NamedValueNode rowValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            rowValue.SetValue(rowRef);
            rowReference.Children().Add(rowValue);
            ContainerStep closingStep=FlowModelRegister._CreateShape(ResourceKeys.aqii(),registry) as ContainerStep;
            closingStep.SetName(ResourceKeys.alrh());
            NamedValueNode closingValue=FlowModelRegister._CreateShape(ResourceKeys.aqij(),registry) as NamedValueNode;
            closingValue.SetValue(contextRef);
            closingStep.SetBody(closingValue);
            rowReference.Child = closingStep;
            // Wiring runs from the innermost node outward, so by the time EmitStep runs,
            // contextLookup reaches every lookup in the chain.
            pair.Child = rowReference;
            rowLookup.Child = pair;
            queryHolder.Child = rowLookup;
            queryLookup.Child = queryHolder;
            ownerLookup.Child = queryLookup;
            tableNode.Child = ownerLookup;
            contextLookup.Child = tableNode;
            ScriptHelper.EmitStep(method,catalog,contextLookup,registry,global,LanguageType.ZmScript);
        }
    }
}
