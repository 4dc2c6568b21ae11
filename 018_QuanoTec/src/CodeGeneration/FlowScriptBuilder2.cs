/*
 * Builds one ZmScript class text out of eight generated methods. BuildScript creates a
 * ScriptBuilder, takes its ClassDef and a SysGlobal from the InitConfig, and passes both to eight
 * Build*Flow methods in a fixed order before rendering. Each flow creates its method on the shared
 * ClassDef and gets a new ItemCatalog and TypeRegistry. It then registers steps, names and types
 * whose returned strings link the nodes to one another. Finally it assembles a tree of
 * FlowModelRegister shapes and hands the root to ScriptHelper.EmitStep. The trees are joined
 * through SetExpression, KeyNode, ItemNode and Child, and no node object is attached in more than
 * one place.
 */
namespace CodeGeneration {
    using System;
    using App.Export;
    using ActionModels;
    using AndroidWriting;
    using CodeGen.Pages;
    using Core;
    using Core2;
    using Nodes;
    using PageGeneration;
    using QuanoTec.Flow;
    using QuanoTec.Sys.Model;
    using QuanoTec.Tools.SoftInit;
    using DallaRen;
    using CompositeNode = AndroidWriting.CompositeNode;
    using NodeBase = CodeGen.Pages.NodeBase;
    
    
    /// <summary>
    /// Holds no fields, so each flow keeps all of its state in locals. The catalog, the registry
    /// and the strings returned by AppendStep, DeclareName and AddType belong to the one Build*Flow
    /// call that created them. Helpers such as ScriptHelper.CreateFlow, AppendStep and EmitStep are
    /// called through the ScriptHelper type name, not through this instance.
    /// </summary>
    internal class FlowScriptBuilder2 : ScriptHelper {
        
        /// <summary>
        /// Renders all eight flows into one script string. The ScriptBuilder is local, so every
        /// call starts from a new builder, and nothing is carried over between calls. The
        /// InitConfig is used only to obtain the SysGlobal that each flow later hands to EmitStep.
        /// </summary>
        internal string BuildScript(InitConfig initConfig) {
            ScriptBuilder builder = new ScriptBuilder();
            // Reset runs before ClassDef is read, so the flows below add their methods to the
            // ClassDef of the freshly reset builder.
            builder.Reset();
            ClassDef classDef = builder.ClassDef;
            // One SysGlobal instance is shared by all eight flows. Each flow passes it unchanged
            // to ScriptHelper.EmitStep and does not read it for anything else.
            SysGlobal env = initConfig.GetSysGlobal();
            // The eight calls run in this fixed order, and each one calls classDef.CreateMethod
            // exactly once. Reordering them changes the order in which methods are created on the
            // ClassDef. An exception thrown in any flow, such as the NullReferenceException from a
            // failed as-cast, stops BuildScript before anything is rendered.
            this.BuildPrimaryFlow(classDef, env);
            this.BuildSecondaryFlow(classDef, env);
            this.BuildReportFlow(classDef, env);
            this.BuildSyncFlow(classDef, env);
            this.BuildSummaryFlow(classDef, env);
            this.BuildExportFlow(classDef, env);
            this.BuildQueryFlow(classDef, env);
            this.BuildAuditFlow(classDef, env);
            // Renders everything the flows added to builder.ClassDef, using the same
            // LanguageType.ZmScript that every EmitStep call below is given.
            return builder.BuildScript(LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key bmrn. Its root lookup registers aqch and refers to
        /// stepTarget. A single table with Count(1) sits under the root. Its key spec ties rootRef
        /// to a literal, and its item node leads into a chain of five reference elements. The table
        /// also receives an extra member in Keys() and an extra tail item in Items(), which no
        /// other flow in this file does.
        /// </summary>
        internal void BuildPrimaryFlow(ClassDef classDef, SysGlobal env) {
            // Every flow pairs a new ItemCatalog with the TypeRegistry returned by CreateFlow.
            // Both are passed to EmitStep at the end, so the strings registered here are only ever
            // fed into nodes of this same flow.
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            // CreateMethod takes three keys. BuildPrimaryFlow, BuildQueryFlow and BuildAuditFlow
            // pass ahxr as the second key. BuildSecondaryFlow, BuildSummaryFlow and
            // BuildExportFlow pass aizj, and BuildReportFlow and BuildSyncFlow pass ajbc.
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmrn(), ResourceKeys.ahxr(), ResourceKeys.bmro());
            // AppendStep returns a string that later nodes take as a value or as a reference
            // target. The strings from the first two calls are discarded. stepName, stepTarget and
            // stepSource are reused in the tree, where stepName feeds three reference elements and
            // the other two are targets of links and references.
            ScriptHelper.AppendStep(registry, method, ResourceKeys.basn(), ResourceKeys.aipx(), ResourceKeys.bmrp());
            ScriptHelper.AppendStep(registry, method, ResourceKeys.bmrq(), ResourceKeys.aipx(), ResourceKeys.bmrr());
            string stepName = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajwu(), ResourceKeys.aipx(), ResourceKeys.ahpr());
            string stepTarget = ScriptHelper.AppendStep(registry, method, ResourceKeys.auzo(), ResourceKeys.ajbc(), ResourceKeys.bmrs());
            string stepSource = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmrt(), ResourceKeys.bmru(), ResourceKeys.bmrv());
            // Every flow makes these two DeclareName calls, ahxj and then ajca, and none of them
            // uses the ajca result. Six flows keep the ahxj result as scopeName. This flow and
            // BuildAuditFlow discard it, so nothing in their trees refers to that name.
            this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // Every node in this class comes from FlowModelRegister._CreateShape with a key and is cast
            // with as. If the key yields another type, as gives null and the next call throws
            // NullReferenceException. Each key keeps one cast type throughout: aqgc
            // KeyedLookupNode, aqhp LinkElement, ajtx TextValueNode2, aqif ReferenceElement, aqij
            // NamedValueNode, aqgo TableNode, aqgn LiteralBlock.
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            // Each lookup follows the same sequence: ApplyDefaults first, then SetKey and
            // SetLabel, then registry.AddType with the same key and label pair, and finally
            // SetReference with the returned string. Keep the four calls in step when changing a
            // key, because rootRef is reused below as a link target, as a reference name and as a
            // value.
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.aqch());
            root.SetLabel(ResourceKeys.ajbc());
            // rootRef is used six times below. It is the target of keyLink, the reference name of
            // firstRef, secondRef and thirdRef, and the value child of fourthRef, fifthRef and
            // tailRef.
            string rootRef = registry.AddType(ResourceKeys.aqch(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            // Two rules hold for every LinkElement, ReferenceElement and ValueElement in this
            // file. The number passed to Indent2 equals the number of nodes then added to
            // Children(); here it is 1, for rootLinkText. The key passed to Footer2 is the key
            // whose AppendStep, AddType or DeclareName call produced the target string; here
            // stepTarget came from auzo. Adding or removing a child, or retargeting, should keep
            // both matches.
            LinkElement rootLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.ajbh());
            rootLink.LinkTarget2(stepTarget);
            rootLink.Indent2(1);
            rootLink.Footer2(ResourceKeys.auzo());
            // Text children come in two kinds. ajtx yields TextValueNode2, which is filled with
            // SetText. aqgt yields TextValueNode, which is filled with ValueText. The two are not
            // interchangeable in the casts below.
            TextValueNode2 rootLinkText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rootLinkText.ApplyDefaults(registry);
            rootLinkText.SetText(ResourceKeys.aqch());
            rootLink.Children().Add(rootLinkText);
            // The root's expression is rootLink, set through SetExpression. Its continuation is
            // set separately through Child, once the table is complete.
            root.SetExpression(rootLink);
            // Count(1) appears only on this table; every other table in the file uses Count(0).
            // All tables use IsEnabled(false) except rowTable in BuildQueryFlow.
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(1);
            table.IsEnabled(false);
            // The one-key-one-cast rule also holds for the keys the existing note leaves out. awtt
            // gives SingleStringNode, aqgp gives DictionaryTypeSpec, aqip gives MemberTypeSpec and
            // bcux gives SingleStringNode2. aqii gives ContainerStep, aqgt gives TextValueNode,
            // awru gives ValueElement and aqgr gives ChildWithValueNode. awtx gives KeyValueSpec,
            // bcyw gives QualifiedNameSpec, bcyc gives CompositeNode and aqgw gives ListNode.
            DictionaryTypeSpec tableKey = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            tableKey.ApplyDefaults(registry);
            tableKey.Label = ResourceKeys.aicm();
            LinkElement keyLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            keyLink.ApplyDefaults(registry);
            keyLink.Label2(ResourceKeys.bmrw());
            keyLink.LinkTarget2(rootRef);
            // Indent2(0) matches the absence of children: keyLink carries only its target,
            // rootRef, and its footer key, aqch.
            keyLink.Indent2(0);
            keyLink.Footer2(ResourceKeys.aqch());
            tableKey.KeyType = keyLink;
            LiteralBlock keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            keyValue.ApplyDefaults(registry);
            keyValue.SetValue(ResourceKeys.akfx());
            tableKey.ValueType = keyValue;
            // The key spec pairs keyLink, pointing at rootRef, with a literal of akfx.
            // BuildQueryFlow builds DictionaryTypeSpecs with the same literal value.
            table.KeyNode(tableKey);
            // itemNode is the head of the item branch. Its Child is set to firstRef only after the
            // whole reference chain has been built.
            SingleStringNode itemNode = FlowModelRegister._CreateShape(ResourceKeys.awtt()) as SingleStringNode;
            itemNode.ApplyDefaults(registry);
            itemNode.SetValue(ResourceKeys.bmrx());
            // firstRef, secondRef and thirdRef are built identically: label ajbf, target rootRef,
            // footer aqch and value stepName. They differ only in their text child, which is aywc,
            // aywd or aywe.
            ReferenceElement firstRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            firstRef.ApplyDefaults(registry);
            firstRef.Label2(ResourceKeys.ajbf());
            firstRef.ReferenceName2(rootRef);
            firstRef.Indent2(2);
            firstRef.Footer2(ResourceKeys.aqch());
            TextValueNode2 firstText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            firstText.ApplyDefaults(registry);
            firstText.SetText(ResourceKeys.aywc());
            firstRef.Children().Add(firstText);
            NamedValueNode firstValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            firstValue.ApplyDefaults(registry);
            firstValue.SetValue(stepName);
            firstRef.Children().Add(firstValue);
            ReferenceElement secondRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            secondRef.ApplyDefaults(registry);
            secondRef.Label2(ResourceKeys.ajbf());
            secondRef.ReferenceName2(rootRef);
            secondRef.Indent2(2);
            secondRef.Footer2(ResourceKeys.aqch());
            TextValueNode2 secondText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            secondText.ApplyDefaults(registry);
            secondText.SetText(ResourceKeys.aywd());
            secondRef.Children().Add(secondText);
            NamedValueNode secondValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            secondValue.ApplyDefaults(registry);
            secondValue.SetValue(stepName);
            secondRef.Children().Add(secondValue);
            ReferenceElement thirdRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            thirdRef.ApplyDefaults(registry);
            thirdRef.Label2(ResourceKeys.ajbf());
            thirdRef.ReferenceName2(rootRef);
            thirdRef.Indent2(2);
            thirdRef.Footer2(ResourceKeys.aqch());
            TextValueNode2 thirdText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            thirdText.ApplyDefaults(registry);
            thirdText.SetText(ResourceKeys.aywe());
            thirdRef.Children().Add(thirdText);
            NamedValueNode thirdValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            thirdValue.ApplyDefaults(registry);
            thirdValue.SetValue(stepName);
            thirdRef.Children().Add(thirdValue);
            // fourthRef differs from the three above it. It targets stepSource, has footer bmrt
            // and carries the aqch text with rootRef as its value, so here rootRef is an argument
            // and not the target.
            ReferenceElement fourthRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            fourthRef.ApplyDefaults(registry);
            fourthRef.Label2(ResourceKeys.bmry());
            fourthRef.ReferenceName2(stepSource);
            fourthRef.Indent2(2);
            fourthRef.Footer2(ResourceKeys.bmrt());
            TextValueNode2 fourthText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            fourthText.ApplyDefaults(registry);
            fourthText.SetText(ResourceKeys.aqch());
            fourthRef.Children().Add(fourthText);
            NamedValueNode fourthValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            fourthValue.ApplyDefaults(registry);
            fourthValue.SetValue(rootRef);
            fourthRef.Children().Add(fourthValue);
            // fifthRef mirrors fourthRef but targets stepTarget, with footer auzo. It is the last
            // element of the chain and gets no Child.
            ReferenceElement fifthRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            fifthRef.ApplyDefaults(registry);
            fifthRef.Label2(ResourceKeys.bkqj());
            fifthRef.ReferenceName2(stepTarget);
            fifthRef.Indent2(2);
            fifthRef.Footer2(ResourceKeys.auzo());
            TextValueNode2 fifthText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            fifthText.ApplyDefaults(registry);
            fifthText.SetText(ResourceKeys.aqch());
            fifthRef.Children().Add(fifthText);
            NamedValueNode fifthValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            fifthValue.ApplyDefaults(registry);
            fifthValue.SetValue(rootRef);
            fifthRef.Children().Add(fifthValue);
            // The chain is wired from its tail upward. The resulting order is itemNode, then
            // firstRef, secondRef, thirdRef, fourthRef and fifthRef. Inserting an element means
            // rewiring the two Child assignments around it.
            fourthRef.Child = fifthRef;
            thirdRef.Child = fourthRef;
            secondRef.Child = thirdRef;
            firstRef.Child = secondRef;
            itemNode.Child = firstRef;
            table.ItemNode(itemNode);
            // member is added to table.Keys() and not passed to KeyNode, so the table ends up with
            // both a key node and a separate keys list. Its link targets stepSource with a single
            // aqch text.
            MemberTypeSpec member = FlowModelRegister._CreateShape(ResourceKeys.aqip()) as MemberTypeSpec;
            member.ApplyDefaults(registry);
            LinkElement memberLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            memberLink.ApplyDefaults(registry);
            memberLink.Label2(ResourceKeys.ajbg());
            memberLink.LinkTarget2(stepSource);
            memberLink.Indent2(1);
            memberLink.Footer2(ResourceKeys.bmrt());
            TextValueNode2 memberLinkText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            memberLinkText.ApplyDefaults(registry);
            memberLinkText.SetText(ResourceKeys.aqch());
            memberLink.Children().Add(memberLinkText);
            member.MemberType = memberLink;
            table.Keys().Add(member);
            // tailNode carries value bmrz. Its tailRef is configured exactly like fourthRef, but
            // as a separate instance, because one node object is never attached in two places.
            SingleStringNode tailNode = FlowModelRegister._CreateShape(ResourceKeys.awtt()) as SingleStringNode;
            tailNode.ApplyDefaults(registry);
            tailNode.SetValue(ResourceKeys.bmrz());
            ReferenceElement tailRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            tailRef.ApplyDefaults(registry);
            tailRef.Label2(ResourceKeys.bmry());
            tailRef.ReferenceName2(stepSource);
            tailRef.Indent2(2);
            tailRef.Footer2(ResourceKeys.bmrt());
            TextValueNode2 tailText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            tailText.ApplyDefaults(registry);
            tailText.SetText(ResourceKeys.aqch());
            tailRef.Children().Add(tailText);
            NamedValueNode tailValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            tailValue.ApplyDefaults(registry);
            tailValue.SetValue(rootRef);
            tailRef.Children().Add(tailValue);
            tailNode.Child = tailRef;
            // Items().Add, like Keys().Add above, is used only in this flow. Every other table in
            // the file receives just one ItemNode.
            table.Items().Add(tailNode);
            root.Child = table;
            // EmitStep receives root, the top of the tree, together with the catalog and registry
            // this flow created. Nodes not reachable from root are not part of what is passed.
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Adds an item named name to the registry, filling the other three slots with ahpr. It
        /// then sets the field's name to name and returns what GetName gives back. The method, type
        /// and comment arguments do not take part in computing the result.
        /// </summary>
        private string DeclareName(TypeRegistry registry, MethodDef method, string name, string type, string comment) {
            TextFieldSet field = registry.AddItem(name, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            field.SetName(name);
            return field.GetName();
        }
        
        /// <summary>
        /// Emits the method created under key blom. The tree is nested three levels deep: root,
        /// then listLookup, then listTable. listTable's item branch is itemLookup and itemTable,
        /// holding a check reference and an update reference. listTable's continuation is fillRef
        /// and then pairTable, whose item is an add reference taking all four step values, and
        /// which finishes with an aiey end step.
        /// </summary>
        internal void BuildSecondaryFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.blom(), ResourceKeys.aizj(), ResourceKeys.ahpr());
            // firstStep, secondStep, thirdStep and fourthStep are all passed together to addRef.
            // thirdStep also feeds updateRef, firstStep feeds checkRef and fillRef, and fourthStep
            // feeds pairLink. fifthStep serves only as the key value of listMember and pairKey.
            string firstStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.ahpr());
            string secondStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.avbd(), ResourceKeys.aipx(), ResourceKeys.ahpr());
            string thirdStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsa(), ResourceKeys.aizl(), ResourceKeys.ahpr());
            string fourthStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsb(), ResourceKeys.aizl(), ResourceKeys.ahpr());
            string fifthStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.blou(), ResourceKeys.aizj(), ResourceKeys.ahpr());
            // scopeName is the target of rootLink, itemLink, checkRef, updateRef and addRef. Every
            // one of those uses ahxj as its footer key, because that is the key scopeName was
            // declared under.
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            // The root registers bcuy with label aqge. Its expression, rootLink, points at
            // scopeName with no children, which is why its Indent2 is 0.
            root.SetKey(ResourceKeys.bcuy());
            root.SetLabel(ResourceKeys.aqge());
            string rootRef = registry.AddType(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.aqgg());
            rootLink.LinkTarget2(scopeName);
            rootLink.Indent2(0);
            rootLink.Footer2(ResourceKeys.ahxj());
            root.SetExpression(rootLink);
            // listLookup hangs off root.Child and registers blns. listRef is later used as a value
            // in updateRef and fillRef and as the link target of pairLink.
            KeyedLookupNode listLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            listLookup.ApplyDefaults(registry);
            listLookup.SetKey(ResourceKeys.blns());
            listLookup.SetLabel(ResourceKeys.ajbc());
            string listRef = registry.AddType(ResourceKeys.blns(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listLookup.SetReference(listRef);
            // In every flow here, the Value of a SingleStringNode2 used as a lookup's expression
            // equals that lookup's label key. Here both are ajbc.
            SingleStringNode2 listValue = FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
            listValue.ApplyDefaults(registry);
            listValue.Value = ResourceKeys.ajbc();
            listLookup.SetExpression(listValue);
            root.Child = listLookup;
            // In listTable the key is listMember holding fifthStep, the item is itemLookup, and
            // the continuation Child, assigned later, is fillRef.
            TableNode listTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            listTable.ApplyDefaults(registry);
            listTable.Count(0);
            listTable.IsEnabled(false);
            // listMember and pairKey get ApplyDefaults only after MemberType has been assigned,
            // whereas pairValue and the MemberTypeSpec in BuildPrimaryFlow get it right after
            // creation. Keep this order in mind when making the two consistent.
            MemberTypeSpec listMember = FlowModelRegister._CreateShape(ResourceKeys.aqip()) as MemberTypeSpec;
            NamedValueNode listMemberValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listMemberValue.ApplyDefaults(registry);
            listMemberValue.SetValue(fifthStep);
            listMember.MemberType = listMemberValue;
            listMember.ApplyDefaults(registry);
            listTable.KeyNode(listMember);
            // itemLookup registers ayco with label ajbc. BuildSummaryFlow and BuildExportFlow
            // build their root with the same key, label and bcva link label. There the link value
            // is inputStep, which comes from the same bcuy/aqge keys that form rootRef here.
            KeyedLookupNode itemLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            itemLookup.ApplyDefaults(registry);
            itemLookup.SetKey(ResourceKeys.ayco());
            itemLookup.SetLabel(ResourceKeys.ajbc());
            string itemRef = registry.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            itemLookup.SetReference(itemRef);
            // itemLink points at scopeName and passes rootRef as its only child. This ties the
            // item lookup back to the root registered under bcuy.
            LinkElement itemLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            itemLink.ApplyDefaults(registry);
            itemLink.Label2(ResourceKeys.bcva());
            itemLink.LinkTarget2(scopeName);
            itemLink.Indent2(1);
            itemLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode itemLinkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            itemLinkValue.ApplyDefaults(registry);
            itemLinkValue.SetValue(rootRef);
            itemLink.Children().Add(itemLinkValue);
            itemLookup.SetExpression(itemLink);
            listTable.ItemNode(itemLookup);
            // itemTable is the Child of itemLookup. Its key is a ValueElement, its item is
            // checkRef, and its continuation is updateRef.
            TableNode itemTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            itemTable.ApplyDefaults(registry);
            itemTable.Count(0);
            itemTable.IsEnabled(false);
            // Unlike a link, a ValueElement takes a plain value through Value2 and not a
            // registered target. Its Footer2 repeats that same key, ajbc, which is consistent with
            // the footer rule above.
            ValueElement itemKey = FlowModelRegister._CreateShape(ResourceKeys.awru()) as ValueElement;
            itemKey.ApplyDefaults(registry);
            itemKey.Label2(ResourceKeys.bksa());
            itemKey.Value2(ResourceKeys.ajbc());
            itemKey.Indent2(1);
            itemKey.Footer2(ResourceKeys.ajbc());
            NamedValueNode itemKeyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            itemKeyValue.ApplyDefaults(registry);
            itemKeyValue.SetValue(itemRef);
            itemKey.Children().Add(itemKeyValue);
            itemTable.KeyNode(itemKey);
            // checkRef, with label bmsc, passes firstStep to scopeName, and its Child is a
            // ContainerStep carrying aibb. BuildExportFlow builds an element with the same bmsc
            // label but passes exportStep instead.
            ReferenceElement checkRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            checkRef.ApplyDefaults(registry);
            checkRef.Label2(ResourceKeys.bmsc());
            checkRef.ReferenceName2(scopeName);
            checkRef.Indent2(1);
            checkRef.Footer2(ResourceKeys.ahxj());
            NamedValueNode checkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            checkValue.ApplyDefaults(registry);
            checkValue.SetValue(firstStep);
            checkRef.Children().Add(checkValue);
            // Every ContainerStep here is named alrh. Those inside an item branch carry aibb as
            // their body. Those set directly as a table's Child carry aiey, except in
            // BuildReportFlow and BuildSyncFlow, where the body is rootRef.
            ContainerStep checkStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            checkStep.ApplyDefaults(registry);
            checkStep.SetName(ResourceKeys.alrh());
            TextValueNode checkStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            checkStepText.ApplyDefaults(registry);
            checkStepText.ValueText(ResourceKeys.aibb());
            checkStep.SetBody(checkStepText);
            checkRef.Child = checkStep;
            itemTable.ItemNode(checkRef);
            // updateRef, labelled blnq, passes three values in order: listRef, itemRef and
            // thirdStep, which is why its Indent2 is 3. It becomes itemTable's continuation and
            // gets no Child of its own.
            ReferenceElement updateRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            updateRef.ApplyDefaults(registry);
            updateRef.Label2(ResourceKeys.blnq());
            updateRef.ReferenceName2(scopeName);
            updateRef.Indent2(3);
            updateRef.Footer2(ResourceKeys.ahxj());
            NamedValueNode updateList = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            updateList.ApplyDefaults(registry);
            updateList.SetValue(listRef);
            updateRef.Children().Add(updateList);
            NamedValueNode updateItem = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            updateItem.ApplyDefaults(registry);
            updateItem.SetValue(itemRef);
            updateRef.Children().Add(updateItem);
            NamedValueNode updateStep = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            updateStep.ApplyDefaults(registry);
            updateStep.SetValue(thirdStep);
            updateRef.Children().Add(updateStep);
            itemTable.Child = updateRef;
            itemLookup.Child = itemTable;
            listLookup.Child = listTable;
            // fillRef becomes listTable's continuation. It points at firstStep, with footer anik,
            // the key that step came from. It passes the blns text and listRef, and its Child is
            // pairTable.
            ReferenceElement fillRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            fillRef.ApplyDefaults(registry);
            fillRef.Label2(ResourceKeys.ajbf());
            fillRef.ReferenceName2(firstStep);
            fillRef.Indent2(2);
            fillRef.Footer2(ResourceKeys.anik());
            TextValueNode2 fillText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            fillText.ApplyDefaults(registry);
            fillText.SetText(ResourceKeys.blns());
            fillRef.Children().Add(fillText);
            NamedValueNode fillValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            fillValue.ApplyDefaults(registry);
            fillValue.SetValue(listRef);
            fillRef.Children().Add(fillValue);
            listTable.Child = fillRef;
            // pairTable's key is a KeyValueSpec, the only one in the file. Its key type holds
            // fifthStep, and its value type is a member linking to listRef with fourthStep as the
            // single argument.
            TableNode pairTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            pairTable.ApplyDefaults(registry);
            pairTable.Count(0);
            pairTable.IsEnabled(false);
            KeyValueSpec pairSpec = FlowModelRegister._CreateShape(ResourceKeys.awtx()) as KeyValueSpec;
            pairSpec.ApplyDefaults(registry);
            pairSpec.Label = ResourceKeys.ahzh();
            MemberTypeSpec pairKey = FlowModelRegister._CreateShape(ResourceKeys.aqip()) as MemberTypeSpec;
            NamedValueNode pairKeyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            pairKeyValue.ApplyDefaults(registry);
            pairKeyValue.SetValue(fifthStep);
            pairKey.MemberType = pairKeyValue;
            pairKey.ApplyDefaults(registry);
            pairSpec.KeyType = pairKey;
            MemberTypeSpec pairValue = FlowModelRegister._CreateShape(ResourceKeys.aqip()) as MemberTypeSpec;
            pairValue.ApplyDefaults(registry);
            LinkElement pairLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            pairLink.ApplyDefaults(registry);
            pairLink.Label2(ResourceKeys.benh());
            pairLink.LinkTarget2(listRef);
            pairLink.Indent2(1);
            pairLink.Footer2(ResourceKeys.blns());
            NamedValueNode pairLinkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            pairLinkValue.ApplyDefaults(registry);
            pairLinkValue.SetValue(fourthStep);
            pairLink.Children().Add(pairLinkValue);
            pairValue.MemberType = pairLink;
            pairSpec.ValueType = pairValue;
            pairTable.KeyNode(pairSpec);
            // addRef passes all four steps, firstStep through fourthStep, in declaration order,
            // which gives Indent2(4). Its body is an aibb ContainerStep.
            ReferenceElement addRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            addRef.ApplyDefaults(registry);
            addRef.Label2(ResourceKeys.bmsd());
            addRef.ReferenceName2(scopeName);
            addRef.Indent2(4);
            addRef.Footer2(ResourceKeys.ahxj());
            NamedValueNode addFirst = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            addFirst.ApplyDefaults(registry);
            addFirst.SetValue(firstStep);
            addRef.Children().Add(addFirst);
            NamedValueNode addSecond = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            addSecond.ApplyDefaults(registry);
            addSecond.SetValue(secondStep);
            addRef.Children().Add(addSecond);
            NamedValueNode addThird = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            addThird.ApplyDefaults(registry);
            addThird.SetValue(thirdStep);
            addRef.Children().Add(addThird);
            NamedValueNode addFourth = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            addFourth.ApplyDefaults(registry);
            addFourth.SetValue(fourthStep);
            addRef.Children().Add(addFourth);
            ContainerStep addStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            addStep.ApplyDefaults(registry);
            addStep.SetName(ResourceKeys.alrh());
            TextValueNode addStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            addStepText.ApplyDefaults(registry);
            addStepText.ValueText(ResourceKeys.aibb());
            addStep.SetBody(addStepText);
            addRef.Child = addStep;
            pairTable.ItemNode(addRef);
            fillRef.Child = pairTable;
            // endStep, carrying aiey, ends the tree as pairTable's continuation. It is the deepest
            // node on the Child path from root.
            ContainerStep endStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            TextValueNode endStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            endStepText.ApplyDefaults(registry);
            endStepText.ValueText(ResourceKeys.aiey());
            endStep.SetBody(endStepText);
            pairTable.Child = endStep;
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key bcva. The tree is a root lookup, bmni, with a string
        /// expression, followed by a lookup, bmsg, whose link sends inputStep to scopeName. Next
        /// comes a table keyed by a link that passes listRef. Its item is a ChildWithValueNode
        /// holding rootRef and a link back to listRef, and the tree finishes with a step whose body
        /// is rootRef. BuildSyncFlow matches this node for node; only the method keys, the input
        /// step keys and the listLink label differ.
        /// </summary>
        internal void BuildReportFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bcva(), ResourceKeys.ajbc(), ResourceKeys.bmse());
            // inputStep, from bcuy/aqge, is the only AppendStep in this flow. It feeds only
            // listLinkValue.
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.bmsf());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // The root registers bmni. Its rootRef is both the value of the table item and the
            // body of endStep, so the same reference appears at the item and at the end of the
            // tree.
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.bmni());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.AddType(ResourceKeys.bmni(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            SingleStringNode2 rootValue = FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
            rootValue.ApplyDefaults(registry);
            rootValue.Value = ResourceKeys.ajbc();
            root.SetExpression(rootValue);
            // listLookup registers bmsg, and its expression is a link to scopeName labelled bmsh,
            // passing inputStep. BuildSyncFlow uses bmsn for this label.
            KeyedLookupNode listLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            listLookup.ApplyDefaults(registry);
            listLookup.SetKey(ResourceKeys.bmsg());
            listLookup.SetLabel(ResourceKeys.ajbc());
            string listRef = registry.AddType(ResourceKeys.bmsg(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listLookup.SetReference(listRef);
            LinkElement listLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            listLink.ApplyDefaults(registry);
            listLink.Label2(ResourceKeys.bmsh());
            listLink.LinkTarget2(scopeName);
            listLink.Indent2(1);
            listLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode listLinkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listLinkValue.ApplyDefaults(registry);
            listLinkValue.SetValue(inputStep);
            listLink.Children().Add(listLinkValue);
            listLookup.SetExpression(listLink);
            // The table key is a link to scopeName with label bmsi that passes listRef, so the
            // list registered just above is what the table is keyed by.
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            LinkElement tableKey = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bmsi());
            tableKey.LinkTarget2(scopeName);
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ahxj());
            NamedValueNode tableKeyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(listRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            // The item is a ChildWithValueNode that holds rootRef as its value and, through
            // SetChild, a link to listRef with the akjs text.
            ChildWithValueNode tableItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            tableItem.ApplyDefaults(registry);
            tableItem.SetValue(rootRef);
            LinkElement itemLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            itemLink.ApplyDefaults(registry);
            itemLink.Label2(ResourceKeys.ajbh());
            itemLink.LinkTarget2(listRef);
            itemLink.Indent2(1);
            itemLink.Footer2(ResourceKeys.bmsg());
            TextValueNode2 itemLinkText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            itemLinkText.ApplyDefaults(registry);
            itemLinkText.SetText(ResourceKeys.akjs());
            itemLink.Children().Add(itemLinkText);
            tableItem.SetChild(itemLink);
            table.ItemNode(tableItem);
            // The closing step's body is a NamedValueNode holding rootRef and not a text node.
            // BuildSyncFlow does the same, and the other flows use text bodies.
            ContainerStep endStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            NamedValueNode endValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            endValue.ApplyDefaults(registry);
            endValue.SetValue(rootRef);
            endStep.SetBody(endValue);
            // The three assignments build the nesting from the inside out: root, then listLookup,
            // then table, then endStep.
            table.Child = endStep;
            listLookup.Child = table;
            root.Child = listLookup;
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key bmsj. It builds the same tree as BuildReportFlow,
        /// with the same lookup keys bmni and bmsg, the same table key and item, and a closing step
        /// that returns rootRef. A change to one of the two flows usually needs the matching change
        /// in the other.
        /// </summary>
        internal void BuildSyncFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmsj(), ResourceKeys.ajbc(), ResourceKeys.bmsk());
            // The input step here comes from keys bmsl, aipx and bmsm, whereas BuildReportFlow
            // uses bcuy, aqge and bmsf. It is consumed in the same place, listLinkValue.
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsl(), ResourceKeys.aipx(), ResourceKeys.bmsm());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.bmni());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.AddType(ResourceKeys.bmni(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            SingleStringNode2 rootValue = FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
            rootValue.ApplyDefaults(registry);
            rootValue.Value = ResourceKeys.ajbc();
            root.SetExpression(rootValue);
            KeyedLookupNode listLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            listLookup.ApplyDefaults(registry);
            listLookup.SetKey(ResourceKeys.bmsg());
            listLookup.SetLabel(ResourceKeys.ajbc());
            string listRef = registry.AddType(ResourceKeys.bmsg(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listLookup.SetReference(listRef);
            LinkElement listLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            listLink.ApplyDefaults(registry);
            // bmsn is the one label in this tree that differs from BuildReportFlow, which uses
            // bmsh at this position.
            listLink.Label2(ResourceKeys.bmsn());
            listLink.LinkTarget2(scopeName);
            listLink.Indent2(1);
            listLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode listLinkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listLinkValue.ApplyDefaults(registry);
            listLinkValue.SetValue(inputStep);
            listLink.Children().Add(listLinkValue);
            listLookup.SetExpression(listLink);
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            LinkElement tableKey = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bmsi());
            tableKey.LinkTarget2(scopeName);
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ahxj());
            NamedValueNode tableKeyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(listRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            ChildWithValueNode tableItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            tableItem.ApplyDefaults(registry);
            tableItem.SetValue(rootRef);
            LinkElement itemLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            itemLink.ApplyDefaults(registry);
            itemLink.Label2(ResourceKeys.ajbh());
            itemLink.LinkTarget2(listRef);
            itemLink.Indent2(1);
            itemLink.Footer2(ResourceKeys.bmsg());
            TextValueNode2 itemLinkText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            itemLinkText.ApplyDefaults(registry);
            itemLinkText.SetText(ResourceKeys.akjs());
            itemLink.Children().Add(itemLinkText);
            tableItem.SetChild(itemLink);
            table.ItemNode(tableItem);
            ContainerStep endStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            NamedValueNode endValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            endValue.ApplyDefaults(registry);
            endValue.SetValue(rootRef);
            endStep.SetBody(endValue);
            table.Child = endStep;
            listLookup.Child = table;
            root.Child = listLookup;
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key bmso. The root lookup, ayco, links to scopeName
        /// passing inputStep. A single table sits under it. Its key is a ValueElement holding
        /// rootRef, its item is a bare aibb ContainerStep, and it finishes with an aiey step.
        /// </summary>
        internal void BuildSummaryFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmso(), ResourceKeys.aizj(), ResourceKeys.bmsp());
            // inputStep is built from the same keys, bcuy, aqge and bmsf, as in BuildReportFlow
            // and BuildExportFlow.
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.bmsf());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.ayco());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.bcva());
            rootLink.LinkTarget2(scopeName);
            rootLink.Indent2(1);
            rootLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode rootLinkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rootLinkValue.ApplyDefaults(registry);
            rootLinkValue.SetValue(inputStep);
            rootLink.Children().Add(rootLinkValue);
            root.SetExpression(rootLink);
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            // The table key is a ValueElement with value ajbc and label bksa, holding rootRef.
            // Only the key refers back to the root; the item is a fixed step.
            ValueElement tableKey = FlowModelRegister._CreateShape(ResourceKeys.awru()) as ValueElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bksa());
            tableKey.Value2(ResourceKeys.ajbc());
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ajbc());
            NamedValueNode tableKeyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(rootRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            // The item node is the ContainerStep itself, with nothing between it and the table.
            // BuildExportFlow instead places a reference and a string node before an equivalent
            // step.
            ContainerStep itemStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            itemStep.ApplyDefaults(registry);
            itemStep.SetName(ResourceKeys.alrh());
            TextValueNode itemStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            itemStepText.ApplyDefaults(registry);
            itemStepText.ValueText(ResourceKeys.aibb());
            itemStep.SetBody(itemStepText);
            table.ItemNode(itemStep);
            ContainerStep endStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            TextValueNode endStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            endStepText.ApplyDefaults(registry);
            endStepText.ValueText(ResourceKeys.aiey());
            endStep.SetBody(endStepText);
            table.Child = endStep;
            root.Child = table;
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key bmsq. It has the same root lookup, table key and aiey
        /// closing step as BuildSummaryFlow. The item differs: a bmsc reference passes exportStep
        /// to scopeName, and its Child is a bmst string node wrapping an aibb step.
        /// </summary>
        internal void BuildExportFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmsq(), ResourceKeys.aizj(), ResourceKeys.bmsr());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.bmsf());
            // exportStep, from akeq/ajbc/bmss, is the extra step this flow has compared with
            // BuildSummaryFlow. It is consumed only by exportValue.
            string exportStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akeq(), ResourceKeys.ajbc(), ResourceKeys.bmss());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.ayco());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.bcva());
            rootLink.LinkTarget2(scopeName);
            rootLink.Indent2(1);
            rootLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode rootLinkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rootLinkValue.ApplyDefaults(registry);
            rootLinkValue.SetValue(inputStep);
            rootLink.Children().Add(rootLinkValue);
            root.SetExpression(rootLink);
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            ValueElement tableKey = FlowModelRegister._CreateShape(ResourceKeys.awru()) as ValueElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bksa());
            tableKey.Value2(ResourceKeys.ajbc());
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ajbc());
            NamedValueNode tableKeyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(rootRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            // exportRef has one child, exportStep, so its Indent2 is 1. Its footer ahxj matches
            // scopeName, its target.
            ReferenceElement exportRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            exportRef.ApplyDefaults(registry);
            exportRef.Label2(ResourceKeys.bmsc());
            exportRef.ReferenceName2(scopeName);
            exportRef.Indent2(1);
            exportRef.Footer2(ResourceKeys.ahxj());
            NamedValueNode exportValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            exportValue.ApplyDefaults(registry);
            exportValue.SetValue(exportStep);
            exportRef.Children().Add(exportValue);
            // exportNode sits between exportRef and the aibb step. Both links are made through
            // Child, which gives the order exportRef, then exportNode, then exportStepNode.
            SingleStringNode exportNode = FlowModelRegister._CreateShape(ResourceKeys.awtt()) as SingleStringNode;
            exportNode.ApplyDefaults(registry);
            exportNode.SetValue(ResourceKeys.bmst());
            ContainerStep exportStepNode = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            exportStepNode.ApplyDefaults(registry);
            exportStepNode.SetName(ResourceKeys.alrh());
            TextValueNode exportStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            exportStepText.ApplyDefaults(registry);
            exportStepText.ValueText(ResourceKeys.aibb());
            exportStepNode.SetBody(exportStepText);
            exportNode.Child = exportStepNode;
            exportRef.Child = exportNode;
            table.ItemNode(exportRef);
            ContainerStep endStep = FlowModelRegister._CreateShape(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            TextValueNode endStepText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            endStepText.ApplyDefaults(registry);
            endStepText.ValueText(ResourceKeys.aiey());
            endStep.SetBody(endStepText);
            table.Child = endStep;
            root.Child = table;
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key aqig as one long Child chain that starts at idLookup.
        /// The chain runs through the lookups map, group, pair, range, bound and total, with a
        /// table under each where one is built. Five elements labelled bmtd appear along the way,
        /// and the row lookup with rowTable comes at the end. A CompositeNode, branch, splits the
        /// chain: its fallback holds the flag and count subtree, and its Child continues with
        /// totalLookup.
        /// </summary>
        internal void BuildQueryFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.aqig(), ResourceKeys.ahxr(), ResourceKeys.bmsu());
            // Six steps are appended here. idStep, leftStep, typeStep, rightStep, fromStep and
            // toStep are reused throughout the tree. fromStep and toStep are always the last two
            // children of every bmtd element.
            string idStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.bmsv());
            string leftStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqil(), ResourceKeys.ahwg(), ResourceKeys.bmsw());
            string typeStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.ahwg(), ResourceKeys.bmsx());
            string rightStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akmr(), ResourceKeys.ahwg(), ResourceKeys.bmsy());
            string fromStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsz(), ResourceKeys.aizl(), ResourceKeys.bmta());
            string toStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqgy(), ResourceKeys.aizl(), ResourceKeys.bmtb());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // idLookup registers aqfp with label ajaw. idRef is the first child of every bmtd
            // element and the value of idElement. BuildAuditFlow's first step uses the same
            // aqfp/ajaw pair.
            KeyedLookupNode idLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            idLookup.ApplyDefaults(registry);
            idLookup.SetKey(ResourceKeys.aqfp());
            idLookup.SetLabel(ResourceKeys.ajaw());
            string idRef = registry.AddType(ResourceKeys.aqfp(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            idLookup.SetReference(idRef);
            SingleStringNode2 idValue = FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
            idValue.ApplyDefaults(registry);
            idValue.Value = ResourceKeys.ajaw();
            idLookup.SetExpression(idValue);
            // mapLookup registers bmtc with label aksv, and its expression is aibb text. mapRef is
            // later the value of mapItem and the fifth child of both mapCall and listCall.
            KeyedLookupNode mapLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            mapLookup.ApplyDefaults(registry);
            mapLookup.SetKey(ResourceKeys.bmtc());
            mapLookup.SetLabel(ResourceKeys.aksv());
            string mapRef = registry.AddType(ResourceKeys.bmtc(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            mapLookup.SetReference(mapRef);
            TextValueNode mapText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            mapText.ApplyDefaults(registry);
            mapText.ValueText(ResourceKeys.aibb());
            mapLookup.SetExpression(mapText);
            // mapTable's key spec, labelled aibk, maps typeStep to an akfx literal. listTable
            // below builds an identical spec from fresh instances.
            TableNode mapTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            mapTable.ApplyDefaults(registry);
            mapTable.Count(0);
            mapTable.IsEnabled(false);
            DictionaryTypeSpec mapSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            mapSpec.ApplyDefaults(registry);
            mapSpec.Label = ResourceKeys.aibk();
            NamedValueNode mapKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            mapKey.ApplyDefaults(registry);
            mapKey.SetValue(typeStep);
            mapSpec.KeyType = mapKey;
            LiteralBlock mapValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            mapValue.ApplyDefaults(registry);
            mapValue.SetValue(ResourceKeys.akfx());
            mapSpec.ValueType = mapValue;
            mapTable.KeyNode(mapSpec);
            // mapItem holds mapRef, with aiey text set as its child through SetChild. mapCall
            // follows as the table's continuation.
            ChildWithValueNode mapItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            mapItem.ApplyDefaults(registry);
            mapItem.SetValue(mapRef);
            TextValueNode mapItemText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            mapItemText.ApplyDefaults(registry);
            mapItemText.ValueText(ResourceKeys.aiey());
            mapItem.SetChild(mapItemText);
            mapTable.ItemNode(mapItem);
            // Every bmtd element here has eight children, so Indent2 is 8. That matches the eight
            // steps BuildAuditFlow appends for the method it creates under bmtd. In each element
            // the first child is idRef, the fifth is a reference registered with label aksv (here
            // mapRef), and the last two are fromStep and toStep, which match that method's last
            // two step keys.
            ReferenceElement mapCall = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            mapCall.ApplyDefaults(registry);
            mapCall.Label2(ResourceKeys.bmtd());
            mapCall.ReferenceName2(scopeName);
            mapCall.Indent2(8);
            mapCall.Footer2(ResourceKeys.ahxj());
            NamedValueNode mapCallId = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            mapCallId.ApplyDefaults(registry);
            mapCallId.SetValue(idRef);
            mapCall.Children().Add(mapCallId);
            // The three texts follow the pattern X, Y, X, here bmte, bhre, bmte. listCall,
            // totalCall and resultCall use the same pattern with their own keys.
            TextValueNode2 mapCallText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            mapCallText1.ApplyDefaults(registry);
            mapCallText1.SetText(ResourceKeys.bmte());
            mapCall.Children().Add(mapCallText1);
            TextValueNode2 mapCallText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            mapCallText2.ApplyDefaults(registry);
            mapCallText2.SetText(ResourceKeys.bhre());
            mapCall.Children().Add(mapCallText2);
            TextValueNode2 mapCallText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            mapCallText3.ApplyDefaults(registry);
            mapCallText3.SetText(ResourceKeys.bmte());
            mapCall.Children().Add(mapCallText3);
            NamedValueNode mapCallRef = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            mapCallRef.ApplyDefaults(registry);
            mapCallRef.SetValue(mapRef);
            mapCall.Children().Add(mapCallRef);
            LiteralBlock mapCallLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            mapCallLiteral.ApplyDefaults(registry);
            mapCallLiteral.SetValue(ResourceKeys.akfx());
            mapCall.Children().Add(mapCallLiteral);
            NamedValueNode mapCallFrom = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            mapCallFrom.ApplyDefaults(registry);
            mapCallFrom.SetValue(fromStep);
            mapCall.Children().Add(mapCallFrom);
            NamedValueNode mapCallTo = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            mapCallTo.ApplyDefaults(registry);
            mapCallTo.SetValue(toStep);
            mapCall.Children().Add(mapCallTo);
            // listTable's key spec duplicates mapTable's, with typeStep mapped to akfx. Its item
            // is listCall, and its continuation, assigned later, is groupLookup.
            TableNode listTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            listTable.ApplyDefaults(registry);
            listTable.Count(0);
            listTable.IsEnabled(false);
            DictionaryTypeSpec listSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            listSpec.ApplyDefaults(registry);
            listSpec.Label = ResourceKeys.aibk();
            NamedValueNode listKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listKey.ApplyDefaults(registry);
            listKey.SetValue(typeStep);
            listSpec.KeyType = listKey;
            LiteralBlock listValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            listValue.ApplyDefaults(registry);
            listValue.SetValue(ResourceKeys.akfx());
            listSpec.ValueType = listValue;
            listTable.KeyNode(listSpec);
            ReferenceElement listCall = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            listCall.ApplyDefaults(registry);
            listCall.Label2(ResourceKeys.bmtd());
            listCall.ReferenceName2(scopeName);
            listCall.Indent2(8);
            listCall.Footer2(ResourceKeys.ahxj());
            NamedValueNode listCallId = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listCallId.ApplyDefaults(registry);
            listCallId.SetValue(idRef);
            listCall.Children().Add(listCallId);
            TextValueNode2 listCallText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            listCallText1.ApplyDefaults(registry);
            listCallText1.SetText(ResourceKeys.bmtf());
            listCall.Children().Add(listCallText1);
            TextValueNode2 listCallText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            listCallText2.ApplyDefaults(registry);
            listCallText2.SetText(ResourceKeys.bmtg());
            listCall.Children().Add(listCallText2);
            TextValueNode2 listCallText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            listCallText3.ApplyDefaults(registry);
            listCallText3.SetText(ResourceKeys.bmtf());
            listCall.Children().Add(listCallText3);
            NamedValueNode listCallRef = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listCallRef.ApplyDefaults(registry);
            listCallRef.SetValue(mapRef);
            listCall.Children().Add(listCallRef);
            // In listCall the sixth child is a QualifiedNameSpec, aiot, pairing typeStep with
            // akfx, where mapCall has a bare akfx literal. This keeps the child count at eight.
            QualifiedNameSpec listCallType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            listCallType.ApplyDefaults(registry);
            listCallType.FirstName = ResourceKeys.aiot();
            NamedValueNode listCallTypeKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listCallTypeKey.ApplyDefaults(registry);
            listCallTypeKey.SetValue(typeStep);
            listCallType.FirstType = listCallTypeKey;
            LiteralBlock listCallTypeValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            listCallTypeValue.ApplyDefaults(registry);
            listCallTypeValue.SetValue(ResourceKeys.akfx());
            listCallType.SecondType = listCallTypeValue;
            listCall.Children().Add(listCallType);
            NamedValueNode listCallFrom = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listCallFrom.ApplyDefaults(registry);
            listCallFrom.SetValue(fromStep);
            listCall.Children().Add(listCallFrom);
            NamedValueNode listCallTo = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            listCallTo.ApplyDefaults(registry);
            listCallTo.SetValue(toStep);
            listCall.Children().Add(listCallTo);
            listTable.ItemNode(listCall);
            // groupLookup registers bmth with label ahwg, and its expression is an akfx literal.
            // groupRef becomes the key of groupTable's spec, the value of groupItem, and the
            // primary child of branch.
            KeyedLookupNode groupLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            groupLookup.ApplyDefaults(registry);
            groupLookup.SetKey(ResourceKeys.bmth());
            groupLookup.SetLabel(ResourceKeys.ahwg());
            string groupRef = registry.AddType(ResourceKeys.bmth(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            groupLookup.SetReference(groupRef);
            LiteralBlock groupLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            groupLiteral.ApplyDefaults(registry);
            groupLiteral.SetValue(ResourceKeys.akfx());
            groupLookup.SetExpression(groupLiteral);
            TableNode groupTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            groupTable.ApplyDefaults(registry);
            groupTable.Count(0);
            groupTable.IsEnabled(false);
            // The spec's value type and groupItem's child are separate QualifiedNameSpec instances
            // with the same content: aiot, typeStep and akga. Changing one usually means changing
            // the other.
            DictionaryTypeSpec groupSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            groupSpec.ApplyDefaults(registry);
            groupSpec.Label = ResourceKeys.aicm();
            NamedValueNode groupKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            groupKey.ApplyDefaults(registry);
            groupKey.SetValue(groupRef);
            groupSpec.KeyType = groupKey;
            QualifiedNameSpec groupValueType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            groupValueType.ApplyDefaults(registry);
            groupValueType.FirstName = ResourceKeys.aiot();
            NamedValueNode groupValueKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            groupValueKey.ApplyDefaults(registry);
            groupValueKey.SetValue(typeStep);
            groupValueType.FirstType = groupValueKey;
            LiteralBlock groupValueLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            groupValueLiteral.ApplyDefaults(registry);
            groupValueLiteral.SetValue(ResourceKeys.akga());
            groupValueType.SecondType = groupValueLiteral;
            groupSpec.ValueType = groupValueType;
            groupTable.KeyNode(groupSpec);
            ChildWithValueNode groupItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            groupItem.ApplyDefaults(registry);
            groupItem.SetValue(groupRef);
            QualifiedNameSpec groupItemType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            groupItemType.ApplyDefaults(registry);
            groupItemType.FirstName = ResourceKeys.aiot();
            NamedValueNode groupItemKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            groupItemKey.ApplyDefaults(registry);
            groupItemKey.SetValue(typeStep);
            groupItemType.FirstType = groupItemKey;
            LiteralBlock groupItemLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            groupItemLiteral.ApplyDefaults(registry);
            groupItemLiteral.SetValue(ResourceKeys.akga());
            groupItemType.SecondType = groupItemLiteral;
            groupItem.SetChild(groupItemType);
            groupTable.ItemNode(groupItem);
            // pairLookup's expression is a nested QualifiedNameSpec. The outer aiot spec wraps an
            // inner ahzf spec of leftStep and rightStep, paired with an akfx literal.
            KeyedLookupNode pairLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            pairLookup.ApplyDefaults(registry);
            pairLookup.SetKey(ResourceKeys.bmti());
            pairLookup.SetLabel(ResourceKeys.ahwg());
            string pairRef = registry.AddType(ResourceKeys.bmti(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            pairLookup.SetReference(pairRef);
            QualifiedNameSpec pairType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            pairType.ApplyDefaults(registry);
            pairType.FirstName = ResourceKeys.aiot();
            QualifiedNameSpec pairInnerType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            pairInnerType.ApplyDefaults(registry);
            pairInnerType.FirstName = ResourceKeys.ahzf();
            NamedValueNode pairInnerLeft = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            pairInnerLeft.ApplyDefaults(registry);
            pairInnerLeft.SetValue(leftStep);
            pairInnerType.FirstType = pairInnerLeft;
            NamedValueNode pairInnerRight = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            pairInnerRight.ApplyDefaults(registry);
            pairInnerRight.SetValue(rightStep);
            pairInnerType.SecondType = pairInnerRight;
            pairType.FirstType = pairInnerType;
            LiteralBlock pairLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            pairLiteral.ApplyDefaults(registry);
            pairLiteral.SetValue(ResourceKeys.akfx());
            pairType.SecondType = pairLiteral;
            pairLookup.SetExpression(pairType);
            // rangeLookup's bmtk spec pairs pairRef with rightStep, so it depends on pairLookup
            // having been registered first. rangeRef feeds boundLookup, the totalTable value type
            // and resultCall.
            KeyedLookupNode rangeLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            rangeLookup.ApplyDefaults(registry);
            rangeLookup.SetKey(ResourceKeys.bmtj());
            rangeLookup.SetLabel(ResourceKeys.ahwg());
            string rangeRef = registry.AddType(ResourceKeys.bmtj(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rangeLookup.SetReference(rangeRef);
            QualifiedNameSpec rangeType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            rangeType.ApplyDefaults(registry);
            rangeType.FirstName = ResourceKeys.bmtk();
            NamedValueNode rangeLeft = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rangeLeft.ApplyDefaults(registry);
            rangeLeft.SetValue(pairRef);
            rangeType.FirstType = rangeLeft;
            NamedValueNode rangeRight = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rangeRight.ApplyDefaults(registry);
            rangeRight.SetValue(rightStep);
            rangeType.SecondType = rangeRight;
            rangeLookup.SetExpression(rangeType);
            // boundLookup's expression is just rangeRef. boundRef is the key of boundTable, the
            // value of boundItem, and the secondary child of branch.
            KeyedLookupNode boundLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            boundLookup.ApplyDefaults(registry);
            boundLookup.SetKey(ResourceKeys.bmtl());
            boundLookup.SetLabel(ResourceKeys.ahwg());
            string boundRef = registry.AddType(ResourceKeys.bmtl(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            boundLookup.SetReference(boundRef);
            NamedValueNode boundValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            boundValue.ApplyDefaults(registry);
            boundValue.SetValue(rangeRef);
            boundLookup.SetExpression(boundValue);
            // boundTable repeats groupTable's shape: the key is boundRef, and the value type and
            // item child are twin ahzf specs of typeStep and akga. It uses label aibk, where
            // groupTable's spec has aicm.
            TableNode boundTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            boundTable.ApplyDefaults(registry);
            boundTable.Count(0);
            boundTable.IsEnabled(false);
            DictionaryTypeSpec boundSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            boundSpec.ApplyDefaults(registry);
            boundSpec.Label = ResourceKeys.aibk();
            NamedValueNode boundKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            boundKey.ApplyDefaults(registry);
            boundKey.SetValue(boundRef);
            boundSpec.KeyType = boundKey;
            QualifiedNameSpec boundValueType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            boundValueType.ApplyDefaults(registry);
            boundValueType.FirstName = ResourceKeys.ahzf();
            NamedValueNode boundValueKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            boundValueKey.ApplyDefaults(registry);
            boundValueKey.SetValue(typeStep);
            boundValueType.FirstType = boundValueKey;
            LiteralBlock boundValueLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            boundValueLiteral.ApplyDefaults(registry);
            boundValueLiteral.SetValue(ResourceKeys.akga());
            boundValueType.SecondType = boundValueLiteral;
            boundSpec.ValueType = boundValueType;
            boundTable.KeyNode(boundSpec);
            ChildWithValueNode boundItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            boundItem.ApplyDefaults(registry);
            boundItem.SetValue(boundRef);
            QualifiedNameSpec boundItemType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            boundItemType.ApplyDefaults(registry);
            boundItemType.FirstName = ResourceKeys.ahzf();
            NamedValueNode boundItemKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            boundItemKey.ApplyDefaults(registry);
            boundItemKey.SetValue(typeStep);
            boundItemType.FirstType = boundItemKey;
            LiteralBlock boundItemLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            boundItemLiteral.ApplyDefaults(registry);
            boundItemLiteral.SetValue(ResourceKeys.akga());
            boundItemType.SecondType = boundItemLiteral;
            boundItem.SetChild(boundItemType);
            boundTable.ItemNode(boundItem);
            // CompositeNode here resolves to AndroidWriting.CompositeNode through the alias in the
            // using list. It has five slots. Three child slots hold groupRef, boundRef and an akfx
            // literal. SetFallbackNode gets the flag/count subtree, and Child continues with
            // totalLookup.
            CompositeNode branch = FlowModelRegister._CreateShape(ResourceKeys.bcyc()) as CompositeNode;
            branch.ApplyDefaults(registry);
            // The bedr key goes only to AddType and is not given to a SetKey call. The returned
            // branchRef becomes BindingName and is then used as countSpec's value type and as
            // three countCall arguments.
            string branchRef = registry.AddType(ResourceKeys.bedr(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            branch.BindingName = branchRef;
            NamedValueNode branchFirst = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            branchFirst.ApplyDefaults(registry);
            branchFirst.SetValue(groupRef);
            branch.SetPrimaryChild(branchFirst);
            NamedValueNode branchSecond = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            branchSecond.ApplyDefaults(registry);
            branchSecond.SetValue(boundRef);
            branch.SetSecondaryChild(branchSecond);
            LiteralBlock branchLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            branchLiteral.ApplyDefaults(registry);
            branchLiteral.SetValue(ResourceKeys.akfx());
            branch.SetTertiaryChild(branchLiteral);
            // flagLookup starts the fallback subtree. It registers bmtm with label aksv and aiey
            // text, and the chain below it is countLookup, then countTable, then countCall.
            KeyedLookupNode flagLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            flagLookup.ApplyDefaults(registry);
            flagLookup.SetKey(ResourceKeys.bmtm());
            flagLookup.SetLabel(ResourceKeys.aksv());
            string flagRef = registry.AddType(ResourceKeys.bmtm(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            flagLookup.SetReference(flagRef);
            TextValueNode flagText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            flagText.ApplyDefaults(registry);
            flagText.ValueText(ResourceKeys.aiey());
            flagLookup.SetExpression(flagText);
            // countLookup registers bmtn with label aizl. Its expression is bmto text, the same
            // key as the text in countCallList1.
            KeyedLookupNode countLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            countLookup.ApplyDefaults(registry);
            countLookup.SetKey(ResourceKeys.bmtn());
            countLookup.SetLabel(ResourceKeys.aizl());
            string countRef = registry.AddType(ResourceKeys.bmtn(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            countLookup.SetReference(countRef);
            TextValueNode2 countText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            countText.ApplyDefaults(registry);
            countText.SetText(ResourceKeys.bmto());
            countLookup.SetExpression(countText);
            // countSpec, labelled aiav, maps typeStep to branchRef. Only here is a table key typed
            // by the composite's binding.
            TableNode countTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            countTable.ApplyDefaults(registry);
            countTable.Count(0);
            countTable.IsEnabled(false);
            DictionaryTypeSpec countSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            countSpec.ApplyDefaults(registry);
            countSpec.Label = ResourceKeys.aiav();
            NamedValueNode countKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countKey.ApplyDefaults(registry);
            countKey.SetValue(typeStep);
            countSpec.KeyType = countKey;
            NamedValueNode countValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countValue.ApplyDefaults(registry);
            countValue.SetValue(branchRef);
            countSpec.ValueType = countValue;
            countTable.KeyNode(countSpec);
            // A ChildWithValueNode has two separate slots. SetChild takes the aibb text, and Child
            // takes countInner. totalItem below uses both slots the same way.
            ChildWithValueNode countItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            countItem.ApplyDefaults(registry);
            countItem.SetValue(flagRef);
            TextValueNode countItemText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            countItemText.ApplyDefaults(registry);
            countItemText.ValueText(ResourceKeys.aibb());
            countItem.SetChild(countItemText);
            ChildWithValueNode countInner = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            countInner.ApplyDefaults(registry);
            countInner.SetValue(countRef);
            // ListNode is created with the two-argument overload that receives the registry, and
            // no separate ApplyDefaults follows, unlike every other node. The same applies to
            // countCallList1 and countCallList2.
            ListNode countList = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            NamedValueNode countListValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countListValue.ApplyDefaults(registry);
            countListValue.SetValue(countRef);
            TextValueNode2 countListText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            countListText.ApplyDefaults(registry);
            countListText.SetText(ResourceKeys.bmtp());
            // AddItems receives the value and then the text (countRef, bmtp). The two lists inside
            // countCall receive the text first and then branchRef.
            countList.AddItems(new NodeBase[] { countListValue, countListText });
            countInner.SetChild(countList);
            countItem.Child = countInner;
            countTable.ItemNode(countItem);
            ReferenceElement countCall = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            countCall.ApplyDefaults(registry);
            countCall.Label2(ResourceKeys.bmtd());
            countCall.ReferenceName2(scopeName);
            countCall.Indent2(8);
            countCall.Footer2(ResourceKeys.ahxj());
            NamedValueNode countCallId = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallId.ApplyDefaults(registry);
            countCallId.SetValue(idRef);
            countCall.Children().Add(countCallId);
            // Each ListNode counts as one child of countCall. With the six NamedValueNodes added
            // around them, that makes eight children, matching Indent2(8).
            ListNode countCallList1 = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            TextValueNode2 countCallList1Text = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            countCallList1Text.ApplyDefaults(registry);
            countCallList1Text.SetText(ResourceKeys.bmto());
            NamedValueNode countCallList1Value = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallList1Value.ApplyDefaults(registry);
            countCallList1Value.SetValue(branchRef);
            countCallList1.AddItems(new NodeBase[] { countCallList1Text, countCallList1Value });
            countCall.Children().Add(countCallList1);
            ListNode countCallList2 = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            TextValueNode2 countCallList2Text = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            countCallList2Text.ApplyDefaults(registry);
            countCallList2Text.SetText(ResourceKeys.bmtp());
            NamedValueNode countCallList2Value = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallList2Value.ApplyDefaults(registry);
            countCallList2Value.SetValue(branchRef);
            countCallList2.AddItems(new NodeBase[] { countCallList2Text, countCallList2Value });
            countCall.Children().Add(countCallList2);
            // The fifth child of countCall is flagRef, the reference registered with label aksv,
            // which follows the bmtd pattern noted at mapCall.
            NamedValueNode countCallCount = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallCount.ApplyDefaults(registry);
            countCallCount.SetValue(countRef);
            countCall.Children().Add(countCallCount);
            NamedValueNode countCallFlag = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallFlag.ApplyDefaults(registry);
            countCallFlag.SetValue(flagRef);
            countCall.Children().Add(countCallFlag);
            NamedValueNode countCallBranch = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallBranch.ApplyDefaults(registry);
            countCallBranch.SetValue(branchRef);
            countCall.Children().Add(countCallBranch);
            NamedValueNode countCallFrom = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallFrom.ApplyDefaults(registry);
            countCallFrom.SetValue(fromStep);
            countCall.Children().Add(countCallFrom);
            NamedValueNode countCallTo = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            countCallTo.ApplyDefaults(registry);
            countCallTo.SetValue(toStep);
            countCall.Children().Add(countCallTo);
            countTable.Child = countCall;
            countLookup.Child = countTable;
            flagLookup.Child = countLookup;
            // The fallback subtree ends at countCall, which gets no Child. Nothing after this
            // point is reachable through the fallback path.
            branch.SetFallbackNode(flagLookup);
            // totalLookup registers bmtq with label aksv and aibb text. It becomes branch.Child,
            // so the main chain continues here and not through the fallback.
            KeyedLookupNode totalLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            totalLookup.ApplyDefaults(registry);
            totalLookup.SetKey(ResourceKeys.bmtq());
            totalLookup.SetLabel(ResourceKeys.aksv());
            string totalRef = registry.AddType(ResourceKeys.bmtq(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            totalLookup.SetReference(totalRef);
            TextValueNode totalText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            totalText.ApplyDefaults(registry);
            totalText.ValueText(ResourceKeys.aibb());
            totalLookup.SetExpression(totalText);
            // totalSpec, labelled aicm, maps typeStep to rangeRef. totalItem holds totalRef, with
            // aiey text through SetChild and totalCall through Child.
            TableNode totalTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            totalTable.ApplyDefaults(registry);
            totalTable.Count(0);
            totalTable.IsEnabled(false);
            DictionaryTypeSpec totalSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            totalSpec.ApplyDefaults(registry);
            totalSpec.Label = ResourceKeys.aicm();
            NamedValueNode totalKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalKey.ApplyDefaults(registry);
            totalKey.SetValue(typeStep);
            totalSpec.KeyType = totalKey;
            NamedValueNode totalValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalValue.ApplyDefaults(registry);
            totalValue.SetValue(rangeRef);
            totalSpec.ValueType = totalValue;
            totalTable.KeyNode(totalSpec);
            ChildWithValueNode totalItem = FlowModelRegister._CreateShape(ResourceKeys.aqgr()) as ChildWithValueNode;
            totalItem.ApplyDefaults(registry);
            totalItem.SetValue(totalRef);
            TextValueNode totalItemText = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            totalItemText.ApplyDefaults(registry);
            totalItemText.ValueText(ResourceKeys.aiey());
            totalItem.SetChild(totalItemText);
            ReferenceElement totalCall = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            totalCall.ApplyDefaults(registry);
            totalCall.Label2(ResourceKeys.bmtd());
            totalCall.ReferenceName2(scopeName);
            totalCall.Indent2(8);
            totalCall.Footer2(ResourceKeys.ahxj());
            NamedValueNode totalCallId = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalCallId.ApplyDefaults(registry);
            totalCallId.SetValue(idRef);
            totalCall.Children().Add(totalCallId);
            TextValueNode2 totalCallText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            totalCallText1.ApplyDefaults(registry);
            totalCallText1.SetText(ResourceKeys.bmtr());
            totalCall.Children().Add(totalCallText1);
            TextValueNode2 totalCallText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            totalCallText2.ApplyDefaults(registry);
            totalCallText2.SetText(ResourceKeys.bmts());
            totalCall.Children().Add(totalCallText2);
            TextValueNode2 totalCallText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            totalCallText3.ApplyDefaults(registry);
            totalCallText3.SetText(ResourceKeys.bmtr());
            totalCall.Children().Add(totalCallText3);
            NamedValueNode totalCallRef = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalCallRef.ApplyDefaults(registry);
            totalCallRef.SetValue(totalRef);
            totalCall.Children().Add(totalCallRef);
            // The sixth child is an ahzf spec of typeStep and akfx, where listCall has aiot at the
            // same position.
            QualifiedNameSpec totalCallType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            totalCallType.ApplyDefaults(registry);
            totalCallType.FirstName = ResourceKeys.ahzf();
            NamedValueNode totalCallTypeKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalCallTypeKey.ApplyDefaults(registry);
            totalCallTypeKey.SetValue(typeStep);
            totalCallType.FirstType = totalCallTypeKey;
            LiteralBlock totalCallTypeLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn()) as LiteralBlock;
            totalCallTypeLiteral.ApplyDefaults(registry);
            totalCallTypeLiteral.SetValue(ResourceKeys.akfx());
            totalCallType.SecondType = totalCallTypeLiteral;
            totalCall.Children().Add(totalCallType);
            NamedValueNode totalCallFrom = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalCallFrom.ApplyDefaults(registry);
            totalCallFrom.SetValue(fromStep);
            totalCall.Children().Add(totalCallFrom);
            NamedValueNode totalCallTo = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            totalCallTo.ApplyDefaults(registry);
            totalCallTo.SetValue(toStep);
            totalCall.Children().Add(totalCallTo);
            totalItem.Child = totalCall;
            totalTable.ItemNode(totalItem);
            // resultCall is totalTable's continuation. Its fifth and sixth children are totalRef
            // and rangeRef, so both lookups must be registered earlier in the method.
            ReferenceElement resultCall = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            resultCall.ApplyDefaults(registry);
            resultCall.Label2(ResourceKeys.bmtd());
            resultCall.ReferenceName2(scopeName);
            resultCall.Indent2(8);
            resultCall.Footer2(ResourceKeys.ahxj());
            NamedValueNode resultCallId = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            resultCallId.ApplyDefaults(registry);
            resultCallId.SetValue(idRef);
            resultCall.Children().Add(resultCallId);
            TextValueNode2 resultCallText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            resultCallText1.ApplyDefaults(registry);
            resultCallText1.SetText(ResourceKeys.bmtt());
            resultCall.Children().Add(resultCallText1);
            TextValueNode2 resultCallText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            resultCallText2.ApplyDefaults(registry);
            resultCallText2.SetText(ResourceKeys.bmtu());
            resultCall.Children().Add(resultCallText2);
            TextValueNode2 resultCallText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            resultCallText3.ApplyDefaults(registry);
            resultCallText3.SetText(ResourceKeys.bmtt());
            resultCall.Children().Add(resultCallText3);
            NamedValueNode resultCallTotal = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            resultCallTotal.ApplyDefaults(registry);
            resultCallTotal.SetValue(totalRef);
            resultCall.Children().Add(resultCallTotal);
            NamedValueNode resultCallRange = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            resultCallRange.ApplyDefaults(registry);
            resultCallRange.SetValue(rangeRef);
            resultCall.Children().Add(resultCallRange);
            NamedValueNode resultCallFrom = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            resultCallFrom.ApplyDefaults(registry);
            resultCallFrom.SetValue(fromStep);
            resultCall.Children().Add(resultCallFrom);
            NamedValueNode resultCallTo = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            resultCallTo.ApplyDefaults(registry);
            resultCallTo.SetValue(toStep);
            resultCall.Children().Add(resultCallTo);
            // idElement points at idStep with footer ajay, the key of that step. It passes the
            // aqfp text and idRef, the same key pair BuildAuditFlow uses for its first step.
            ReferenceElement idElement = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            idElement.ApplyDefaults(registry);
            idElement.Label2(ResourceKeys.ajbf());
            idElement.ReferenceName2(idStep);
            idElement.Indent2(2);
            idElement.Footer2(ResourceKeys.ajay());
            TextValueNode2 idElementText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            idElementText.ApplyDefaults(registry);
            idElementText.SetText(ResourceKeys.aqfp());
            idElement.Children().Add(idElementText);
            NamedValueNode idElementValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            idElementValue.ApplyDefaults(registry);
            idElementValue.SetValue(idRef);
            idElement.Children().Add(idElementValue);
            // rowLookup registers aqfx with label ajbc and a matching string expression. rowRef is
            // the target of rowLeft, rowType, rowRight, rowItem and rowFooter.
            KeyedLookupNode rowLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            rowLookup.ApplyDefaults(registry);
            rowLookup.SetKey(ResourceKeys.aqfx());
            rowLookup.SetLabel(ResourceKeys.ajbc());
            string rowRef = registry.AddType(ResourceKeys.aqfx(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rowLookup.SetReference(rowRef);
            SingleStringNode2 rowValue = FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
            rowValue.ApplyDefaults(registry);
            rowValue.Value = ResourceKeys.ajbc();
            rowLookup.SetExpression(rowValue);
            // Each of rowLeft, rowType and rowRight has a text child equal to the key of the step
            // passed as its value: aqil with leftStep, akeu with typeStep and akmr with rightStep.
            // They are chained through Child in that order.
            ReferenceElement rowLeft = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rowLeft.ApplyDefaults(registry);
            rowLeft.Label2(ResourceKeys.ajbf());
            rowLeft.ReferenceName2(rowRef);
            rowLeft.Indent2(2);
            rowLeft.Footer2(ResourceKeys.aqfx());
            TextValueNode2 rowLeftText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rowLeftText.ApplyDefaults(registry);
            rowLeftText.SetText(ResourceKeys.aqil());
            rowLeft.Children().Add(rowLeftText);
            NamedValueNode rowLeftValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rowLeftValue.ApplyDefaults(registry);
            rowLeftValue.SetValue(leftStep);
            rowLeft.Children().Add(rowLeftValue);
            ReferenceElement rowType = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rowType.ApplyDefaults(registry);
            rowType.Label2(ResourceKeys.ajbf());
            rowType.ReferenceName2(rowRef);
            rowType.Indent2(2);
            rowType.Footer2(ResourceKeys.aqfx());
            TextValueNode2 rowTypeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rowTypeText.ApplyDefaults(registry);
            rowTypeText.SetText(ResourceKeys.akeu());
            rowType.Children().Add(rowTypeText);
            NamedValueNode rowTypeValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rowTypeValue.ApplyDefaults(registry);
            rowTypeValue.SetValue(typeStep);
            rowType.Children().Add(rowTypeValue);
            ReferenceElement rowRight = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rowRight.ApplyDefaults(registry);
            rowRight.Label2(ResourceKeys.ajbf());
            rowRight.ReferenceName2(rowRef);
            rowRight.Indent2(2);
            rowRight.Footer2(ResourceKeys.aqfx());
            TextValueNode2 rowRightText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rowRightText.ApplyDefaults(registry);
            rowRightText.SetText(ResourceKeys.akmr());
            rowRight.Children().Add(rowRightText);
            NamedValueNode rowRightValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rowRightValue.ApplyDefaults(registry);
            rowRightValue.SetValue(rightStep);
            rowRight.Children().Add(rowRightValue);
            // rowTable is the only table built with IsEnabled(true) and the only one given a
            // FooterNode. Its spec, labelled aibk, maps leftStep to rightStep.
            TableNode rowTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo()) as TableNode;
            rowTable.ApplyDefaults(registry);
            rowTable.Count(0);
            rowTable.IsEnabled(true);
            DictionaryTypeSpec rowSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            rowSpec.ApplyDefaults(registry);
            rowSpec.Label = ResourceKeys.aibk();
            NamedValueNode rowKey = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rowKey.ApplyDefaults(registry);
            rowKey.SetValue(leftStep);
            rowSpec.KeyType = rowKey;
            NamedValueNode rowSpecValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rowSpecValue.ApplyDefaults(registry);
            rowSpecValue.SetValue(rightStep);
            rowSpec.ValueType = rowSpecValue;
            rowTable.KeyNode(rowSpec);
            // rowItem and rowFooter share the target, label and aqfq text. They differ only in
            // their second child, aiey for the item and aibb for the footer.
            ReferenceElement rowItem = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rowItem.ApplyDefaults(registry);
            rowItem.Label2(ResourceKeys.ajbf());
            rowItem.ReferenceName2(rowRef);
            rowItem.Indent2(2);
            rowItem.Footer2(ResourceKeys.aqfx());
            TextValueNode2 rowItemText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rowItemText.ApplyDefaults(registry);
            rowItemText.SetText(ResourceKeys.aqfq());
            rowItem.Children().Add(rowItemText);
            TextValueNode rowItemValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            rowItemValue.ApplyDefaults(registry);
            rowItemValue.ValueText(ResourceKeys.aiey());
            rowItem.Children().Add(rowItemValue);
            rowTable.ItemNode(rowItem);
            ReferenceElement rowFooter = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rowFooter.ApplyDefaults(registry);
            rowFooter.Label2(ResourceKeys.ajbf());
            rowFooter.ReferenceName2(rowRef);
            rowFooter.Indent2(2);
            rowFooter.Footer2(ResourceKeys.aqfx());
            TextValueNode2 rowFooterText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rowFooterText.ApplyDefaults(registry);
            rowFooterText.SetText(ResourceKeys.aqfq());
            rowFooter.Children().Add(rowFooterText);
            TextValueNode rowFooterValue = FlowModelRegister._CreateShape(ResourceKeys.aqgt()) as TextValueNode;
            rowFooterValue.ApplyDefaults(registry);
            rowFooterValue.ValueText(ResourceKeys.aibb());
            rowFooter.Children().Add(rowFooterValue);
            rowTable.FooterNode(rowFooter);
            // rowIdElement is the last node of the main chain. It points at idStep and passes the
            // aqfx text and rowRef.
            ReferenceElement rowIdElement = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rowIdElement.ApplyDefaults(registry);
            rowIdElement.Label2(ResourceKeys.ajbf());
            rowIdElement.ReferenceName2(idStep);
            rowIdElement.Indent2(2);
            rowIdElement.Footer2(ResourceKeys.ajay());
            TextValueNode2 rowIdElementText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rowIdElementText.ApplyDefaults(registry);
            rowIdElementText.SetText(ResourceKeys.aqfx());
            rowIdElement.Children().Add(rowIdElementText);
            NamedValueNode rowIdElementValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rowIdElementValue.ApplyDefaults(registry);
            rowIdElementValue.SetValue(rowRef);
            rowIdElement.Children().Add(rowIdElementValue);
            // This block wires the whole main chain from the bottom up. The resulting order from
            // the top is idLookup, mapLookup, mapTable, mapCall, listTable, groupLookup,
            // groupTable, pairLookup, rangeLookup, boundLookup, boundTable, branch, totalLookup,
            // totalTable, resultCall, idElement, rowLookup, rowLeft, rowType, rowRight, rowTable
            // and rowIdElement. A node left out of this block is unreachable from idLookup.
            rowTable.Child = rowIdElement;
            rowRight.Child = rowTable;
            rowType.Child = rowRight;
            rowLeft.Child = rowType;
            rowLookup.Child = rowLeft;
            idElement.Child = rowLookup;
            resultCall.Child = idElement;
            totalTable.Child = resultCall;
            totalLookup.Child = totalTable;
            branch.Child = totalLookup;
            boundTable.Child = branch;
            boundLookup.Child = boundTable;
            rangeLookup.Child = boundLookup;
            pairLookup.Child = rangeLookup;
            groupTable.Child = pairLookup;
            groupLookup.Child = groupTable;
            listTable.Child = groupLookup;
            mapCall.Child = listTable;
            mapTable.Child = mapCall;
            mapLookup.Child = mapTable;
            idLookup.Child = mapLookup;
            // The tree passed here starts at idLookup; there is no separate root variable in this
            // flow.
            ScriptHelper.EmitStep(method, catalog, idLookup, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Emits the method created under key bmtd. It appends eight steps, registers an aqcm
        /// lookup with a string expression, and then chains six reference elements that target
        /// rootRef. The last of them, rangeRef, continues into idRef, which passes rootRef to
        /// idStep.
        /// </summary>
        internal void BuildAuditFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmtd(), ResourceKeys.ahxr(), ResourceKeys.bmtv());
            // The eight step keys appear in this order: aqfp/ajaw, aknj, ajwu, badj, bbxt/aksv,
            // akeu/ahwg, bmsz and aqgy. The bmtd elements in BuildQueryFlow each pass eight
            // children, with the first, fifth and last two matching these positions.
            string idStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqfp(), ResourceKeys.ajaw(), ResourceKeys.bmtw());
            string firstStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aknj(), ResourceKeys.aizl(), ResourceKeys.bmtx());
            string secondStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajwu(), ResourceKeys.aizl(), ResourceKeys.awpj());
            string thirdStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.badj(), ResourceKeys.aizl(), ResourceKeys.bmty());
            string fourthStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bbxt(), ResourceKeys.aksv(), ResourceKeys.bmtz());
            string typeStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.ahwg(), ResourceKeys.aqdv());
            string fromStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsz(), ResourceKeys.aizl(), ResourceKeys.bmta());
            string toStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqgy(), ResourceKeys.aizl(), ResourceKeys.bmtb());
            this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // The root registers aqcm with label ajbc, and its string expression repeats ajbc.
            // rootRef is then targeted by six elements and passed as the value of idRef.
            KeyedLookupNode root = FlowModelRegister._CreateShape(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.aqcm());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.AddType(ResourceKeys.aqcm(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            SingleStringNode2 rootValue = FlowModelRegister._CreateShape(ResourceKeys.bcux()) as SingleStringNode2;
            rootValue.ApplyDefaults(registry);
            rootValue.Value = ResourceKeys.ajbc();
            root.SetExpression(rootValue);
            // firstRef through typeRef all follow one pattern: label ajbf, target rootRef, footer
            // aqcm, a text child equal to the key of a step, and that step as the value. For
            // example, firstRef has the aknj text and firstStep, which was appended under aknj.
            ReferenceElement firstRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            firstRef.ApplyDefaults(registry);
            firstRef.Label2(ResourceKeys.ajbf());
            firstRef.ReferenceName2(rootRef);
            firstRef.Indent2(2);
            firstRef.Footer2(ResourceKeys.aqcm());
            TextValueNode2 firstText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            firstText.ApplyDefaults(registry);
            firstText.SetText(ResourceKeys.aknj());
            firstRef.Children().Add(firstText);
            NamedValueNode firstValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            firstValue.ApplyDefaults(registry);
            firstValue.SetValue(firstStep);
            firstRef.Children().Add(firstValue);
            ReferenceElement secondRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            secondRef.ApplyDefaults(registry);
            secondRef.Label2(ResourceKeys.ajbf());
            secondRef.ReferenceName2(rootRef);
            secondRef.Indent2(2);
            secondRef.Footer2(ResourceKeys.aqcm());
            TextValueNode2 secondText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            secondText.ApplyDefaults(registry);
            secondText.SetText(ResourceKeys.ajwu());
            secondRef.Children().Add(secondText);
            NamedValueNode secondValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            secondValue.ApplyDefaults(registry);
            secondValue.SetValue(secondStep);
            secondRef.Children().Add(secondValue);
            ReferenceElement thirdRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            thirdRef.ApplyDefaults(registry);
            thirdRef.Label2(ResourceKeys.ajbf());
            thirdRef.ReferenceName2(rootRef);
            thirdRef.Indent2(2);
            thirdRef.Footer2(ResourceKeys.aqcm());
            TextValueNode2 thirdText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            thirdText.ApplyDefaults(registry);
            thirdText.SetText(ResourceKeys.badj());
            thirdRef.Children().Add(thirdText);
            NamedValueNode thirdValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            thirdValue.ApplyDefaults(registry);
            thirdValue.SetValue(thirdStep);
            thirdRef.Children().Add(thirdValue);
            ReferenceElement fourthRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            fourthRef.ApplyDefaults(registry);
            fourthRef.Label2(ResourceKeys.ajbf());
            fourthRef.ReferenceName2(rootRef);
            fourthRef.Indent2(2);
            fourthRef.Footer2(ResourceKeys.aqcm());
            TextValueNode2 fourthText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            fourthText.ApplyDefaults(registry);
            fourthText.SetText(ResourceKeys.bbxt());
            fourthRef.Children().Add(fourthText);
            NamedValueNode fourthValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            fourthValue.ApplyDefaults(registry);
            fourthValue.SetValue(fourthStep);
            fourthRef.Children().Add(fourthValue);
            ReferenceElement typeRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            typeRef.ApplyDefaults(registry);
            typeRef.Label2(ResourceKeys.ajbf());
            typeRef.ReferenceName2(rootRef);
            typeRef.Indent2(2);
            typeRef.Footer2(ResourceKeys.aqcm());
            TextValueNode2 typeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            typeText.ApplyDefaults(registry);
            typeText.SetText(ResourceKeys.akeu());
            typeRef.Children().Add(typeText);
            NamedValueNode typeValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            typeValue.ApplyDefaults(registry);
            typeValue.SetValue(typeStep);
            typeRef.Children().Add(typeValue);
            // rangeRef does not follow that pattern. It pairs the ajxu text with a nested ahzf
            // spec, where the inner spec holds fromStep and typeStep and the outer spec adds
            // toStep. That gives two children, so its Indent2 is 2.
            ReferenceElement rangeRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            rangeRef.ApplyDefaults(registry);
            rangeRef.Label2(ResourceKeys.ajbf());
            rangeRef.ReferenceName2(rootRef);
            rangeRef.Indent2(2);
            rangeRef.Footer2(ResourceKeys.aqcm());
            TextValueNode2 rangeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx()) as TextValueNode2;
            rangeText.ApplyDefaults(registry);
            rangeText.SetText(ResourceKeys.ajxu());
            rangeRef.Children().Add(rangeText);
            QualifiedNameSpec rangeType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            rangeType.ApplyDefaults(registry);
            rangeType.FirstName = ResourceKeys.ahzf();
            QualifiedNameSpec rangeInnerType = FlowModelRegister._CreateShape(ResourceKeys.bcyw()) as QualifiedNameSpec;
            rangeInnerType.ApplyDefaults(registry);
            rangeInnerType.FirstName = ResourceKeys.ahzf();
            NamedValueNode rangeFrom = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rangeFrom.ApplyDefaults(registry);
            rangeFrom.SetValue(fromStep);
            rangeInnerType.FirstType = rangeFrom;
            NamedValueNode rangeKind = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rangeKind.ApplyDefaults(registry);
            rangeKind.SetValue(typeStep);
            rangeInnerType.SecondType = rangeKind;
            rangeType.FirstType = rangeInnerType;
            NamedValueNode rangeTo = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            rangeTo.ApplyDefaults(registry);
            rangeTo.SetValue(toStep);
            rangeType.SecondType = rangeTo;
            rangeRef.Children().Add(rangeType);
            // idRef reverses the direction used above. It targets idStep, with footer aqfp, and
            // passes rootRef as its single child, hence Indent2(1).
            ReferenceElement idRef = FlowModelRegister._CreateShape(ResourceKeys.aqif()) as ReferenceElement;
            idRef.ApplyDefaults(registry);
            idRef.Label2(ResourceKeys.ajbf());
            idRef.ReferenceName2(idStep);
            idRef.Indent2(1);
            idRef.Footer2(ResourceKeys.aqfp());
            NamedValueNode idValue = FlowModelRegister._CreateShape(ResourceKeys.aqij()) as NamedValueNode;
            idValue.ApplyDefaults(registry);
            idValue.SetValue(rootRef);
            idRef.Children().Add(idValue);
            // The chain is wired from the bottom up. Its order from the top is root, firstRef,
            // secondRef, thirdRef, fourthRef, typeRef, rangeRef and idRef.
            rangeRef.Child = idRef;
            typeRef.Child = rangeRef;
            fourthRef.Child = typeRef;
            thirdRef.Child = fourthRef;
            secondRef.Child = thirdRef;
            firstRef.Child = secondRef;
            root.Child = firstRef;
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
    }
}
