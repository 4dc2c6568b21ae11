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
    
    
    /// <summary>
    /// Builds one script class out of eight methods. Each method's body is a node tree built from
    /// ResourceKeys values, whose steps, lookups and references are tied together by the names
    /// returned from AppendStep, DeclareName and registry.agrc.
    /// </summary>
    internal class FlowScriptBuilder2 : ScriptHelper {
        
        /// <summary>
        /// Each Build call adds one method to the same classDef. env is read once from initConfig
        /// and shared by every flow. Every flow emits with LanguageType.ZmScript, the same language
        /// passed to builder.BuildScript at the end.
        /// </summary>
        internal string BuildScript(InitConfig initConfig) {
            ScriptBuilder builder = new ScriptBuilder();
            builder.Reset();
            ClassDef classDef = builder.Car();
            SysGlobal env = initConfig.GetSysGlobal();
            this.BuildPrimaryFlow(classDef, env);
            this.BuildSecondaryFlow(classDef, env);
            this.BuildReportFlow(classDef, env);
            this.BuildSyncFlow(classDef, env);
            this.BuildSummaryFlow(classDef, env);
            this.BuildExportFlow(classDef, env);
            this.BuildQueryFlow(classDef, env);
            this.BuildAuditFlow(classDef, env);
            return builder.BuildScript(LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds a root lookup whose link targets stepTarget, with one table under it. The
        /// table has a dictionary key spec and one item, itemNode, holding five nested references.
        /// It also gets one extra key (member) and one extra item (tailNode).
        /// </summary>
        internal void BuildPrimaryFlow(ClassDef classDef, SysGlobal env) {
            // Each flow creates its own catalog and registry. A name returned by AppendStep,
            // DeclareName or registry.agrc is only used inside the tree of the method that
            // produced it.
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmrn(), ResourceKeys.ahxr(), ResourceKeys.bmro());
            ScriptHelper.AppendStep(registry, method, ResourceKeys.basn(), ResourceKeys.aipx(), ResourceKeys.bmrp());
            ScriptHelper.AppendStep(registry, method, ResourceKeys.bmrq(), ResourceKeys.aipx(), ResourceKeys.bmrr());
            // Only the last three names are kept. stepName goes to the first three references, and
            // stepTarget to rootLink and fifthRef. stepSource goes to fourthRef, memberLink and
            // tailRef. The first two AppendStep results are discarded, though the calls still run
            // with registry and method.
            string stepName = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajwu(), ResourceKeys.aipx(), ResourceKeys.ahpr());
            string stepTarget = ScriptHelper.AppendStep(registry, method, ResourceKeys.auzo(), ResourceKeys.ajbc(), ResourceKeys.bmrs());
            string stepSource = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmrt(), ResourceKeys.bmru(), ResourceKeys.bmrv());
            // Both results are discarded here. Every flow declares ahxj then ajca in this order,
            // even where, as here, neither name is referenced afterwards.
            this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            // Every node in this class comes from FlowModelRegister.adzf with a key and is cast
            // with as. If the key yields another type, as gives null and the next call throws
            // NullReferenceException. Each key keeps one cast type throughout: aqgc
            // KeyedLookupNode, aqhp LinkElement, ajtx TextValueNode2, aqif ReferenceElement, aqij
            // NamedValueNode, aqgo TableNode, aqgn LiteralBlock.
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.aqch());
            root.SetLabel(ResourceKeys.ajbc());
            // agrc receives the same key and label that root got through SetKey and SetLabel, and
            // every KeyedLookupNode in the class keeps that pairing. The string it returns is how
            // keyLink, firstRef, secondRef, thirdRef and the values of fourthRef, fifthRef and
            // tailRef point back at this lookup.
            string rootRef = registry.agrc(ResourceKeys.aqch(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.ajbh());
            // LinkTarget2 and Footer2 go together everywhere in this class: the footer is the key
            // the target name was made from, here auzo for stepTarget. Indent2 equals the number
            // of nodes added to Children(). It is one here (the aqch text) and zero on links with
            // no children, such as keyLink.
            rootLink.LinkTarget2(stepTarget);
            rootLink.Indent2(1);
            rootLink.Footer2(ResourceKeys.auzo());
            TextValueNode2 rootLinkText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rootLinkText.ApplyDefaults(registry);
            rootLinkText.SetText(ResourceKeys.aqch());
            rootLink.Children().Add(rootLinkText);
            root.SetExpression(rootLink);
            TableNode table = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            // This is the only table in the class given Count(1). It is also the only one with
            // entries in Keys() and Items(), one each (member and tailNode). Every other table has
            // Count(0) and neither kind of entry.
            table.Count(1);
            table.IsEnabled(false);
            // tableKey's key type is keyLink, which has Indent2(0) and no children, points at
            // rootRef and uses footer aqch. Its value type is an akfx literal.
            DictionaryTypeSpec tableKey = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            tableKey.ApplyDefaults(registry);
            tableKey.Label(ResourceKeys.aicm());
            LinkElement keyLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            keyLink.ApplyDefaults(registry);
            keyLink.Label2(ResourceKeys.bmrw());
            keyLink.LinkTarget2(rootRef);
            keyLink.Indent2(0);
            keyLink.Footer2(ResourceKeys.aqch());
            tableKey.KeyType(keyLink);
            LiteralBlock keyValue = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            keyValue.ApplyDefaults(registry);
            keyValue.SetValue(ResourceKeys.akfx());
            tableKey.ValueType(keyValue);
            table.KeyNode(tableKey);
            SingleStringNode itemNode = FlowModelRegister.adzf(ResourceKeys.awtt()) as SingleStringNode;
            itemNode.ApplyDefaults(registry);
            itemNode.SetValue(ResourceKeys.bmrx());
            // Every ReferenceElement in this class is set up the same way. agwp takes a key and
            // ReferenceName2 takes the name being pointed at. agwv equals the number of nodes
            // later added to agwx(), here 2: a text and stepName. agwt is the key that the target
            // name was registered or appended with, here aqch for rootRef.
            ReferenceElement firstRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            firstRef.ApplyDefaults(registry);
            firstRef.agwp(ResourceKeys.ajbf());
            firstRef.ReferenceName2(rootRef);
            firstRef.agwv(2);
            firstRef.agwt(ResourceKeys.aqch());
            TextValueNode2 firstText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            firstText.ApplyDefaults(registry);
            firstText.SetText(ResourceKeys.aywc());
            firstRef.agwx().Add(firstText);
            NamedValueNode firstValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            firstValue.ApplyDefaults(registry);
            firstValue.SetValue(stepName);
            firstRef.agwx().Add(firstValue);
            // secondRef and thirdRef repeat firstRef except for their text keys, aywd and aywe
            // against aywc. All three pass stepName.
            ReferenceElement secondRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            secondRef.ApplyDefaults(registry);
            secondRef.agwp(ResourceKeys.ajbf());
            secondRef.ReferenceName2(rootRef);
            secondRef.agwv(2);
            secondRef.agwt(ResourceKeys.aqch());
            TextValueNode2 secondText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            secondText.ApplyDefaults(registry);
            secondText.SetText(ResourceKeys.aywd());
            secondRef.agwx().Add(secondText);
            NamedValueNode secondValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            secondValue.ApplyDefaults(registry);
            secondValue.SetValue(stepName);
            secondRef.agwx().Add(secondValue);
            ReferenceElement thirdRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            thirdRef.ApplyDefaults(registry);
            thirdRef.agwp(ResourceKeys.ajbf());
            thirdRef.ReferenceName2(rootRef);
            thirdRef.agwv(2);
            thirdRef.agwt(ResourceKeys.aqch());
            TextValueNode2 thirdText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            thirdText.ApplyDefaults(registry);
            thirdText.SetText(ResourceKeys.aywe());
            thirdRef.agwx().Add(thirdText);
            NamedValueNode thirdValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            thirdValue.ApplyDefaults(registry);
            thirdValue.SetValue(stepName);
            thirdRef.agwx().Add(thirdValue);
            // fourthRef points at stepSource with agwt(bmrt), the key stepSource was appended
            // with. fifthRef points at stepTarget with agwt(auzo). Both pass the aqch text with
            // rootRef, the name registered under aqch.
            ReferenceElement fourthRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            fourthRef.ApplyDefaults(registry);
            fourthRef.agwp(ResourceKeys.bmry());
            fourthRef.ReferenceName2(stepSource);
            fourthRef.agwv(2);
            fourthRef.agwt(ResourceKeys.bmrt());
            TextValueNode2 fourthText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            fourthText.ApplyDefaults(registry);
            fourthText.SetText(ResourceKeys.aqch());
            fourthRef.agwx().Add(fourthText);
            NamedValueNode fourthValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            fourthValue.ApplyDefaults(registry);
            fourthValue.SetValue(rootRef);
            fourthRef.agwx().Add(fourthValue);
            ReferenceElement fifthRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            fifthRef.ApplyDefaults(registry);
            fifthRef.agwp(ResourceKeys.bkqj());
            fifthRef.ReferenceName2(stepTarget);
            fifthRef.agwv(2);
            fifthRef.agwt(ResourceKeys.auzo());
            TextValueNode2 fifthText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            fifthText.ApplyDefaults(registry);
            fifthText.SetText(ResourceKeys.aqch());
            fifthRef.agwx().Add(fifthText);
            NamedValueNode fifthValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            fifthValue.ApplyDefaults(registry);
            fifthValue.SetValue(rootRef);
            fifthRef.agwx().Add(fifthValue);
            // These lines nest the references into one chain, itemNode > firstRef > secondRef >
            // thirdRef > fourthRef > fifthRef, rather than placing them side by side. Dropping one
            // line detaches everything below it from the table.
            fourthRef.Child(fifthRef);
            thirdRef.Child(fourthRef);
            secondRef.Child(thirdRef);
            firstRef.Child(secondRef);
            itemNode.Child(firstRef);
            table.ItemNode(itemNode);
            MemberTypeSpec member = FlowModelRegister.adzf(ResourceKeys.aqip()) as MemberTypeSpec;
            member.ApplyDefaults(registry);
            LinkElement memberLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            memberLink.ApplyDefaults(registry);
            memberLink.Label2(ResourceKeys.ajbg());
            memberLink.LinkTarget2(stepSource);
            memberLink.Indent2(1);
            memberLink.Footer2(ResourceKeys.bmrt());
            TextValueNode2 memberLinkText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            memberLinkText.ApplyDefaults(registry);
            memberLinkText.SetText(ResourceKeys.aqch());
            memberLink.Children().Add(memberLinkText);
            member.MemberType(memberLink);
            table.Keys().Add(member);
            SingleStringNode tailNode = FlowModelRegister.adzf(ResourceKeys.awtt()) as SingleStringNode;
            tailNode.ApplyDefaults(registry);
            tailNode.SetValue(ResourceKeys.bmrz());
            // tailRef repeats every setting of fourthRef as separate node instances: agwp bmry,
            // stepSource, agwv(2), agwt bmrt, the aqch text and rootRef.
            ReferenceElement tailRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            tailRef.ApplyDefaults(registry);
            tailRef.agwp(ResourceKeys.bmry());
            tailRef.ReferenceName2(stepSource);
            tailRef.agwv(2);
            tailRef.agwt(ResourceKeys.bmrt());
            TextValueNode2 tailText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            tailText.ApplyDefaults(registry);
            tailText.SetText(ResourceKeys.aqch());
            tailRef.agwx().Add(tailText);
            NamedValueNode tailValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            tailValue.ApplyDefaults(registry);
            tailValue.SetValue(rootRef);
            tailRef.agwx().Add(tailValue);
            tailNode.Child(tailRef);
            table.Items().Add(tailNode);
            root.Child(table);
            // EmitStep receives root together with the catalog and registry that every node above
            // was built with. Nodes not linked under root by the calls above are not part of that
            // tree.
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// Registers name through registry.agrd and returns the name read back from the field after
        /// SetName. Callers that keep the result use it as a ReferenceName2 or LinkTarget2 target,
        /// with the declared key as agwt or footer.
        /// </summary>
        private string DeclareName(TypeRegistry registry, MethodDef method, string name, string type, string comment) {
            TextFieldSet field = registry.agrd(name, ResourceKeys.ahpr(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            field.SetName(name);
            return field.GetName();
        }
        
        /// <summary>
        /// This builds root, whose link points at scopeName with no children (Indent2(0)). Under
        /// root, listLookup holds listTable. listTable's item is itemLookup with itemTable
        /// (checkRef as item, updateRef as child). listTable's child is fillRef, which holds
        /// pairTable (addRef as item, endStep as child).
        /// </summary>
        internal void BuildSecondaryFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.blom(), ResourceKeys.aizj(), ResourceKeys.ahpr());
            // All five names are used below. firstStep goes to checkRef, fillRef and addRef, and
            // secondStep only to addRef. thirdStep goes to updateRef and addRef, and fourthStep to
            // pairLink and addRef. fifthStep is used only as the member type of listMember and
            // pairKey.
            string firstStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.ahpr());
            string secondStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.avbd(), ResourceKeys.aipx(), ResourceKeys.ahpr());
            string thirdStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsa(), ResourceKeys.aizl(), ResourceKeys.ahpr());
            string fourthStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsb(), ResourceKeys.aizl(), ResourceKeys.ahpr());
            string fifthStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.blou(), ResourceKeys.aizj(), ResourceKeys.ahpr());
            // This is the only DeclareName result kept here. It is the ReferenceName2 target of
            // checkRef, updateRef and addRef and the link target of rootLink and itemLink, all of
            // which use ahxj as their agwt or footer key.
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.bcuy());
            root.SetLabel(ResourceKeys.aqge());
            string rootRef = registry.agrc(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.aqgg());
            rootLink.LinkTarget2(scopeName);
            rootLink.Indent2(0);
            rootLink.Footer2(ResourceKeys.ahxj());
            root.SetExpression(rootLink);
            KeyedLookupNode listLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            listLookup.ApplyDefaults(registry);
            listLookup.SetKey(ResourceKeys.blns());
            listLookup.SetLabel(ResourceKeys.ajbc());
            string listRef = registry.agrc(ResourceKeys.blns(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listLookup.SetReference(listRef);
            SingleStringNode2 listValue = FlowModelRegister.adzf(ResourceKeys.bcux()) as SingleStringNode2;
            listValue.ApplyDefaults(registry);
            listValue.Value(ResourceKeys.ajbc());
            listLookup.SetExpression(listValue);
            root.Child(listLookup);
            TableNode listTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            listTable.ApplyDefaults(registry);
            listTable.Count(0);
            listTable.IsEnabled(false);
            MemberTypeSpec listMember = FlowModelRegister.adzf(ResourceKeys.aqip()) as MemberTypeSpec;
            NamedValueNode listMemberValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listMemberValue.ApplyDefaults(registry);
            listMemberValue.SetValue(fifthStep);
            listMember.MemberType(listMemberValue);
            listMember.ApplyDefaults(registry);
            listTable.KeyNode(listMember);
            KeyedLookupNode itemLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            itemLookup.ApplyDefaults(registry);
            itemLookup.SetKey(ResourceKeys.ayco());
            itemLookup.SetLabel(ResourceKeys.ajbc());
            string itemRef = registry.agrc(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            itemLookup.SetReference(itemRef);
            LinkElement itemLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            itemLink.ApplyDefaults(registry);
            // Label2 takes bcva, the key BuildReportFlow gives its method, and that method appends
            // exactly one step. This link likewise carries one child, rootRef, which matches
            // Indent2(1).
            itemLink.Label2(ResourceKeys.bcva());
            itemLink.LinkTarget2(scopeName);
            itemLink.Indent2(1);
            itemLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode itemLinkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            itemLinkValue.ApplyDefaults(registry);
            itemLinkValue.SetValue(rootRef);
            itemLink.Children().Add(itemLinkValue);
            itemLookup.SetExpression(itemLink);
            listTable.ItemNode(itemLookup);
            TableNode itemTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            itemTable.ApplyDefaults(registry);
            itemTable.Count(0);
            itemTable.IsEnabled(false);
            ValueElement itemKey = FlowModelRegister.adzf(ResourceKeys.awru()) as ValueElement;
            itemKey.ApplyDefaults(registry);
            itemKey.Label2(ResourceKeys.bksa());
            itemKey.Value2(ResourceKeys.ajbc());
            itemKey.Indent2(1);
            itemKey.Footer2(ResourceKeys.ajbc());
            NamedValueNode itemKeyValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            itemKeyValue.ApplyDefaults(registry);
            itemKeyValue.SetValue(itemRef);
            itemKey.Children().Add(itemKeyValue);
            itemTable.KeyNode(itemKey);
            // checkRef adds one agwx entry, firstStep, to match agwv(1), and holds a ContainerStep
            // with the aibb text.
            ReferenceElement checkRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            checkRef.ApplyDefaults(registry);
            checkRef.agwp(ResourceKeys.bmsc());
            checkRef.ReferenceName2(scopeName);
            checkRef.agwv(1);
            checkRef.agwt(ResourceKeys.ahxj());
            NamedValueNode checkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            checkValue.ApplyDefaults(registry);
            checkValue.SetValue(firstStep);
            checkRef.agwx().Add(checkValue);
            ContainerStep checkStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            checkStep.ApplyDefaults(registry);
            checkStep.SetName(ResourceKeys.alrh());
            TextValueNode checkStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            checkStepText.ApplyDefaults(registry);
            checkStepText.ValueText(ResourceKeys.aibb());
            checkStep.SetBody(checkStepText);
            checkRef.Child(checkStep);
            itemTable.ItemNode(checkRef);
            ReferenceElement updateRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            updateRef.ApplyDefaults(registry);
            updateRef.agwp(ResourceKeys.blnq());
            updateRef.ReferenceName2(scopeName);
            // The three agwx entries added below, listRef, itemRef and thirdStep, match agwv(3).
            updateRef.agwv(3);
            updateRef.agwt(ResourceKeys.ahxj());
            NamedValueNode updateList = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            updateList.ApplyDefaults(registry);
            updateList.SetValue(listRef);
            updateRef.agwx().Add(updateList);
            NamedValueNode updateItem = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            updateItem.ApplyDefaults(registry);
            updateItem.SetValue(itemRef);
            updateRef.agwx().Add(updateItem);
            NamedValueNode updateStep = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            updateStep.ApplyDefaults(registry);
            updateStep.SetValue(thirdStep);
            updateRef.agwx().Add(updateStep);
            itemTable.Child(updateRef);
            itemLookup.Child(itemTable);
            listLookup.Child(listTable);
            ReferenceElement fillRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            fillRef.ApplyDefaults(registry);
            // fillRef points at firstStep with agwt(anik), the key firstStep was appended with. It
            // pairs the blns text with listRef, which was registered under blns.
            fillRef.agwp(ResourceKeys.ajbf());
            fillRef.ReferenceName2(firstStep);
            fillRef.agwv(2);
            fillRef.agwt(ResourceKeys.anik());
            TextValueNode2 fillText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            fillText.ApplyDefaults(registry);
            fillText.SetText(ResourceKeys.blns());
            fillRef.agwx().Add(fillText);
            NamedValueNode fillValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            fillValue.ApplyDefaults(registry);
            fillValue.SetValue(listRef);
            fillRef.agwx().Add(fillValue);
            listTable.Child(fillRef);
            TableNode pairTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            pairTable.ApplyDefaults(registry);
            pairTable.Count(0);
            pairTable.IsEnabled(false);
            KeyValueSpec pairSpec = FlowModelRegister.adzf(ResourceKeys.awtx()) as KeyValueSpec;
            pairSpec.ApplyDefaults(registry);
            pairSpec.Label(ResourceKeys.ahzh());
            MemberTypeSpec pairKey = FlowModelRegister.adzf(ResourceKeys.aqip()) as MemberTypeSpec;
            NamedValueNode pairKeyValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            pairKeyValue.ApplyDefaults(registry);
            pairKeyValue.SetValue(fifthStep);
            pairKey.MemberType(pairKeyValue);
            pairKey.ApplyDefaults(registry);
            pairSpec.KeyType(pairKey);
            MemberTypeSpec pairValue = FlowModelRegister.adzf(ResourceKeys.aqip()) as MemberTypeSpec;
            pairValue.ApplyDefaults(registry);
            LinkElement pairLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            pairLink.ApplyDefaults(registry);
            pairLink.Label2(ResourceKeys.benh());
            pairLink.LinkTarget2(listRef);
            pairLink.Indent2(1);
            pairLink.Footer2(ResourceKeys.blns());
            NamedValueNode pairLinkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            pairLinkValue.ApplyDefaults(registry);
            pairLinkValue.SetValue(fourthStep);
            pairLink.Children().Add(pairLinkValue);
            pairValue.MemberType(pairLink);
            pairSpec.ValueType(pairValue);
            pairTable.KeyNode(pairSpec);
            ReferenceElement addRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            addRef.ApplyDefaults(registry);
            addRef.agwp(ResourceKeys.bmsd());
            addRef.ReferenceName2(scopeName);
            // The four agwx entries are the first four steps in append order, matching agwv(4).
            // fifthStep is not passed here and appears only as a member type.
            addRef.agwv(4);
            addRef.agwt(ResourceKeys.ahxj());
            NamedValueNode addFirst = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            addFirst.ApplyDefaults(registry);
            addFirst.SetValue(firstStep);
            addRef.agwx().Add(addFirst);
            NamedValueNode addSecond = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            addSecond.ApplyDefaults(registry);
            addSecond.SetValue(secondStep);
            addRef.agwx().Add(addSecond);
            NamedValueNode addThird = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            addThird.ApplyDefaults(registry);
            addThird.SetValue(thirdStep);
            addRef.agwx().Add(addThird);
            NamedValueNode addFourth = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            addFourth.ApplyDefaults(registry);
            addFourth.SetValue(fourthStep);
            addRef.agwx().Add(addFourth);
            ContainerStep addStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            addStep.ApplyDefaults(registry);
            addStep.SetName(ResourceKeys.alrh());
            TextValueNode addStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            addStepText.ApplyDefaults(registry);
            addStepText.ValueText(ResourceKeys.aibb());
            addStep.SetBody(addStepText);
            addRef.Child(addStep);
            pairTable.ItemNode(addRef);
            fillRef.Child(pairTable);
            ContainerStep endStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            TextValueNode endStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            endStepText.ApplyDefaults(registry);
            endStepText.ValueText(ResourceKeys.aiey());
            endStep.SetBody(endStepText);
            // endStep is attached to pairTable with Child rather than ItemNode, so pairTable
            // carries addRef as its item and endStep as its child.
            pairTable.Child(endStep);
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds root, a bare string value under bmni, holding listLookup, whose link points
        /// at scopeName with inputStep as its one child. Under listLookup sits a table keyed by a
        /// link over listRef. It carries a ChildWithValueNode on rootRef and ends with a
        /// ContainerStep whose body is rootRef.
        /// </summary>
        internal void BuildReportFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            // bcva, the key of this method, also appears as Label2 of links in BuildSecondaryFlow,
            // BuildSummaryFlow and BuildExportFlow. Each of those links carries exactly one child,
            // which matches the single step appended below.
            MethodDef method = classDef.CreateMethod(ResourceKeys.bcva(), ResourceKeys.ajbc(), ResourceKeys.bmse());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.bmsf());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.bmni());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.agrc(ResourceKeys.bmni(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            SingleStringNode2 rootValue = FlowModelRegister.adzf(ResourceKeys.bcux()) as SingleStringNode2;
            rootValue.ApplyDefaults(registry);
            rootValue.Value(ResourceKeys.ajbc());
            root.SetExpression(rootValue);
            KeyedLookupNode listLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            listLookup.ApplyDefaults(registry);
            listLookup.SetKey(ResourceKeys.bmsg());
            listLookup.SetLabel(ResourceKeys.ajbc());
            string listRef = registry.agrc(ResourceKeys.bmsg(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listLookup.SetReference(listRef);
            LinkElement listLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            listLink.ApplyDefaults(registry);
            listLink.Label2(ResourceKeys.bmsh());
            listLink.LinkTarget2(scopeName);
            listLink.Indent2(1);
            listLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode listLinkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listLinkValue.ApplyDefaults(registry);
            listLinkValue.SetValue(inputStep);
            listLink.Children().Add(listLinkValue);
            listLookup.SetExpression(listLink);
            TableNode table = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            LinkElement tableKey = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bmsi());
            tableKey.LinkTarget2(scopeName);
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ahxj());
            NamedValueNode tableKeyValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(listRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            // tableItem binds rootRef and takes a link over listRef carrying the akjs text. The
            // link's footer is bmsg, the key listRef was registered under.
            ChildWithValueNode tableItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            tableItem.ApplyDefaults(registry);
            tableItem.SetValue(rootRef);
            LinkElement itemLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            itemLink.ApplyDefaults(registry);
            itemLink.Label2(ResourceKeys.ajbh());
            itemLink.LinkTarget2(listRef);
            itemLink.Indent2(1);
            itemLink.Footer2(ResourceKeys.bmsg());
            TextValueNode2 itemLinkText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            itemLinkText.ApplyDefaults(registry);
            itemLinkText.SetText(ResourceKeys.akjs());
            itemLink.Children().Add(itemLinkText);
            tableItem.SetChild(itemLink);
            table.ItemNode(tableItem);
            // The body here is rootRef itself. In the other flows, ContainerStep bodies are aibb
            // or aiey text nodes.
            ContainerStep endStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            NamedValueNode endValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            endValue.ApplyDefaults(registry);
            endValue.SetValue(rootRef);
            endStep.SetBody(endValue);
            table.Child(endStep);
            listLookup.Child(table);
            root.Child(listLookup);
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds the same tree as BuildReportFlow. Only three things differ: the method keys
        /// (bmsj, bmsk), the input step keys (bmsl, aipx, bmsm), and listLink's Label2 (bmsn
        /// instead of bmsh). A structural change made to one of the two leaves them out of step.
        /// </summary>
        internal void BuildSyncFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmsj(), ResourceKeys.ajbc(), ResourceKeys.bmsk());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsl(), ResourceKeys.aipx(), ResourceKeys.bmsm());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.bmni());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.agrc(ResourceKeys.bmni(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            SingleStringNode2 rootValue = FlowModelRegister.adzf(ResourceKeys.bcux()) as SingleStringNode2;
            rootValue.ApplyDefaults(registry);
            rootValue.Value(ResourceKeys.ajbc());
            root.SetExpression(rootValue);
            KeyedLookupNode listLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            listLookup.ApplyDefaults(registry);
            listLookup.SetKey(ResourceKeys.bmsg());
            listLookup.SetLabel(ResourceKeys.ajbc());
            string listRef = registry.agrc(ResourceKeys.bmsg(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            listLookup.SetReference(listRef);
            LinkElement listLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            listLink.ApplyDefaults(registry);
            listLink.Label2(ResourceKeys.bmsn());
            listLink.LinkTarget2(scopeName);
            listLink.Indent2(1);
            listLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode listLinkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listLinkValue.ApplyDefaults(registry);
            listLinkValue.SetValue(inputStep);
            listLink.Children().Add(listLinkValue);
            listLookup.SetExpression(listLink);
            TableNode table = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            LinkElement tableKey = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bmsi());
            tableKey.LinkTarget2(scopeName);
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ahxj());
            NamedValueNode tableKeyValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(listRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            ChildWithValueNode tableItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            tableItem.ApplyDefaults(registry);
            tableItem.SetValue(rootRef);
            LinkElement itemLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            itemLink.ApplyDefaults(registry);
            itemLink.Label2(ResourceKeys.ajbh());
            itemLink.LinkTarget2(listRef);
            itemLink.Indent2(1);
            itemLink.Footer2(ResourceKeys.bmsg());
            TextValueNode2 itemLinkText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            itemLinkText.ApplyDefaults(registry);
            itemLinkText.SetText(ResourceKeys.akjs());
            itemLink.Children().Add(itemLinkText);
            tableItem.SetChild(itemLink);
            table.ItemNode(tableItem);
            ContainerStep endStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            NamedValueNode endValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            endValue.ApplyDefaults(registry);
            endValue.SetValue(rootRef);
            endStep.SetBody(endValue);
            table.Child(endStep);
            listLookup.Child(table);
            root.Child(listLookup);
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds a lookup under ayco whose link points at scopeName with inputStep as its one
        /// child, then a table keyed by a ValueElement over rootRef. The table's item is a
        /// ContainerStep with the aibb text, and its child is a ContainerStep with the aiey text.
        /// </summary>
        internal void BuildSummaryFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmso(), ResourceKeys.aizj(), ResourceKeys.bmsp());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.bmsf());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.ayco());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.agrc(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            // Label2 takes bcva, the key of the one-step method built by BuildReportFlow. The
            // single child, inputStep, matches both that step count and Indent2(1).
            rootLink.Label2(ResourceKeys.bcva());
            rootLink.LinkTarget2(scopeName);
            rootLink.Indent2(1);
            rootLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode rootLinkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rootLinkValue.ApplyDefaults(registry);
            rootLinkValue.SetValue(inputStep);
            rootLink.Children().Add(rootLinkValue);
            root.SetExpression(rootLink);
            TableNode table = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            // The ValueElement takes Label2, Value2, Indent2 and Footer2 the same way a
            // LinkElement does, and Indent2(1) matches its one child, rootRef.
            ValueElement tableKey = FlowModelRegister.adzf(ResourceKeys.awru()) as ValueElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bksa());
            tableKey.Value2(ResourceKeys.ajbc());
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ajbc());
            NamedValueNode tableKeyValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(rootRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            ContainerStep itemStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            itemStep.ApplyDefaults(registry);
            itemStep.SetName(ResourceKeys.alrh());
            TextValueNode itemStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            itemStepText.ApplyDefaults(registry);
            itemStepText.ValueText(ResourceKeys.aibb());
            itemStep.SetBody(itemStepText);
            table.ItemNode(itemStep);
            ContainerStep endStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            TextValueNode endStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            endStepText.ApplyDefaults(registry);
            endStepText.ValueText(ResourceKeys.aiey());
            endStep.SetBody(endStepText);
            table.Child(endStep);
            root.Child(table);
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds the same tree as BuildSummaryFlow with two differences. It appends a second
        /// step, exportStep. Its table item is exportRef, which passes exportStep (agwv(1)) and
        /// holds a bmst string node with the ContainerStep under it, instead of a bare
        /// ContainerStep.
        /// </summary>
        internal void BuildExportFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmsq(), ResourceKeys.aizj(), ResourceKeys.bmsr());
            string inputStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.bmsf());
            string exportStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akeq(), ResourceKeys.ajbc(), ResourceKeys.bmss());
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.ayco());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.agrc(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            LinkElement rootLink = FlowModelRegister.adzf(ResourceKeys.aqhp()) as LinkElement;
            rootLink.ApplyDefaults(registry);
            rootLink.Label2(ResourceKeys.bcva());
            rootLink.LinkTarget2(scopeName);
            rootLink.Indent2(1);
            rootLink.Footer2(ResourceKeys.ahxj());
            NamedValueNode rootLinkValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rootLinkValue.ApplyDefaults(registry);
            rootLinkValue.SetValue(inputStep);
            rootLink.Children().Add(rootLinkValue);
            root.SetExpression(rootLink);
            TableNode table = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            table.ApplyDefaults(registry);
            table.Count(0);
            table.IsEnabled(false);
            ValueElement tableKey = FlowModelRegister.adzf(ResourceKeys.awru()) as ValueElement;
            tableKey.ApplyDefaults(registry);
            tableKey.Label2(ResourceKeys.bksa());
            tableKey.Value2(ResourceKeys.ajbc());
            tableKey.Indent2(1);
            tableKey.Footer2(ResourceKeys.ajbc());
            NamedValueNode tableKeyValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            tableKeyValue.ApplyDefaults(registry);
            tableKeyValue.SetValue(rootRef);
            tableKey.Children().Add(tableKeyValue);
            table.KeyNode(tableKey);
            ReferenceElement exportRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            exportRef.ApplyDefaults(registry);
            exportRef.agwp(ResourceKeys.bmsc());
            exportRef.ReferenceName2(scopeName);
            exportRef.agwv(1);
            exportRef.agwt(ResourceKeys.ahxj());
            NamedValueNode exportValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            exportValue.ApplyDefaults(registry);
            exportValue.SetValue(exportStep);
            exportRef.agwx().Add(exportValue);
            SingleStringNode exportNode = FlowModelRegister.adzf(ResourceKeys.awtt()) as SingleStringNode;
            exportNode.ApplyDefaults(registry);
            exportNode.SetValue(ResourceKeys.bmst());
            ContainerStep exportStepNode = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            exportStepNode.ApplyDefaults(registry);
            exportStepNode.SetName(ResourceKeys.alrh());
            TextValueNode exportStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            exportStepText.ApplyDefaults(registry);
            exportStepText.ValueText(ResourceKeys.aibb());
            exportStepNode.SetBody(exportStepText);
            exportNode.Child(exportStepNode);
            exportRef.Child(exportNode);
            table.ItemNode(exportRef);
            ContainerStep endStep = FlowModelRegister.adzf(ResourceKeys.aqii()) as ContainerStep;
            endStep.ApplyDefaults(registry);
            endStep.SetName(ResourceKeys.alrh());
            TextValueNode endStepText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            endStepText.ApplyDefaults(registry);
            endStepText.ValueText(ResourceKeys.aiey());
            endStep.SetBody(endStepText);
            table.Child(endStep);
            root.Child(table);
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds the deepest tree in the class. After the linking at the end, the outer path
        /// runs idLookup &gt; mapLookup &gt; mapTable &gt; mapCall &gt; listTable &gt; groupLookup
        /// &gt; groupTable &gt; pairLookup &gt; rangeLookup &gt; boundLookup &gt; boundTable &gt;
        /// branch &gt; totalLookup &gt; totalTable &gt; resultCall &gt; idElement &gt; rowLookup
        /// &gt; rowLeft &gt; rowType &gt; rowRight &gt; rowTable &gt; rowIdElement. Item nodes hang
        /// off the tables, and the count subtree hangs off branch's fallback slot.
        /// </summary>
        internal void BuildQueryFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.aqig(), ResourceKeys.ahxr(), ResourceKeys.bmsu());
            // Every name returned here is used below. idStep goes to idElement and rowIdElement.
            // leftStep goes to pairInnerType, rowLeft and rowSpec's key, and rightStep to
            // pairInnerType, rangeType, rowRight and rowSpec's value. typeStep is the key side of
            // most specs. fromStep and toStep are the last two entries of each bmtd reference.
            string idStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.bmsv());
            string leftStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqil(), ResourceKeys.ahwg(), ResourceKeys.bmsw());
            string typeStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.ahwg(), ResourceKeys.bmsx());
            string rightStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akmr(), ResourceKeys.ahwg(), ResourceKeys.bmsy());
            string fromStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsz(), ResourceKeys.aizl(), ResourceKeys.bmta());
            string toStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqgy(), ResourceKeys.aizl(), ResourceKeys.bmtb());
            // scopeName is the ReferenceName2 target of all five bmtd references, each with
            // agwt(ahxj), the key this name was declared under.
            string scopeName = this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode idLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            idLookup.ApplyDefaults(registry);
            idLookup.SetKey(ResourceKeys.aqfp());
            idLookup.SetLabel(ResourceKeys.ajaw());
            string idRef = registry.agrc(ResourceKeys.aqfp(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            idLookup.SetReference(idRef);
            SingleStringNode2 idValue = FlowModelRegister.adzf(ResourceKeys.bcux()) as SingleStringNode2;
            idValue.ApplyDefaults(registry);
            idValue.Value(ResourceKeys.ajaw());
            idLookup.SetExpression(idValue);
            KeyedLookupNode mapLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            mapLookup.ApplyDefaults(registry);
            mapLookup.SetKey(ResourceKeys.bmtc());
            mapLookup.SetLabel(ResourceKeys.aksv());
            string mapRef = registry.agrc(ResourceKeys.bmtc(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            mapLookup.SetReference(mapRef);
            // mapLookup starts from an aibb text, and mapItem binds mapRef to an aiey text.
            // totalLookup and totalItem use the same pairing, while flagLookup and countItem use
            // the reverse.
            TextValueNode mapText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            mapText.ApplyDefaults(registry);
            mapText.ValueText(ResourceKeys.aibb());
            mapLookup.SetExpression(mapText);
            TableNode mapTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            mapTable.ApplyDefaults(registry);
            mapTable.Count(0);
            mapTable.IsEnabled(false);
            DictionaryTypeSpec mapSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            mapSpec.ApplyDefaults(registry);
            mapSpec.Label(ResourceKeys.aibk());
            NamedValueNode mapKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            mapKey.ApplyDefaults(registry);
            mapKey.SetValue(typeStep);
            mapSpec.KeyType(mapKey);
            LiteralBlock mapValue = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            mapValue.ApplyDefaults(registry);
            mapValue.SetValue(ResourceKeys.akfx());
            mapSpec.ValueType(mapValue);
            mapTable.KeyNode(mapSpec);
            ChildWithValueNode mapItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            mapItem.ApplyDefaults(registry);
            mapItem.SetValue(mapRef);
            TextValueNode mapItemText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            mapItemText.ApplyDefaults(registry);
            mapItemText.ValueText(ResourceKeys.aiey());
            mapItem.SetChild(mapItemText);
            mapTable.ItemNode(mapItem);
            // mapCall adds eight agwx entries to match agwv(8): idRef, three texts (bmte, bhre,
            // bmte), mapRef, an akfx literal, fromStep and toStep. The first and third texts use
            // the same key.
            ReferenceElement mapCall = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            mapCall.ApplyDefaults(registry);
            mapCall.agwp(ResourceKeys.bmtd());
            mapCall.ReferenceName2(scopeName);
            mapCall.agwv(8);
            mapCall.agwt(ResourceKeys.ahxj());
            NamedValueNode mapCallId = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            mapCallId.ApplyDefaults(registry);
            mapCallId.SetValue(idRef);
            mapCall.agwx().Add(mapCallId);
            TextValueNode2 mapCallText1 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            mapCallText1.ApplyDefaults(registry);
            mapCallText1.SetText(ResourceKeys.bmte());
            mapCall.agwx().Add(mapCallText1);
            TextValueNode2 mapCallText2 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            mapCallText2.ApplyDefaults(registry);
            mapCallText2.SetText(ResourceKeys.bhre());
            mapCall.agwx().Add(mapCallText2);
            TextValueNode2 mapCallText3 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            mapCallText3.ApplyDefaults(registry);
            mapCallText3.SetText(ResourceKeys.bmte());
            mapCall.agwx().Add(mapCallText3);
            NamedValueNode mapCallRef = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            mapCallRef.ApplyDefaults(registry);
            mapCallRef.SetValue(mapRef);
            mapCall.agwx().Add(mapCallRef);
            LiteralBlock mapCallLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            mapCallLiteral.ApplyDefaults(registry);
            mapCallLiteral.SetValue(ResourceKeys.akfx());
            mapCall.agwx().Add(mapCallLiteral);
            NamedValueNode mapCallFrom = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            mapCallFrom.ApplyDefaults(registry);
            mapCallFrom.SetValue(fromStep);
            mapCall.agwx().Add(mapCallFrom);
            NamedValueNode mapCallTo = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            mapCallTo.ApplyDefaults(registry);
            mapCallTo.SetValue(toStep);
            mapCall.agwx().Add(mapCallTo);
            TableNode listTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            listTable.ApplyDefaults(registry);
            listTable.Count(0);
            listTable.IsEnabled(false);
            DictionaryTypeSpec listSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            listSpec.ApplyDefaults(registry);
            listSpec.Label(ResourceKeys.aibk());
            NamedValueNode listKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listKey.ApplyDefaults(registry);
            listKey.SetValue(typeStep);
            listSpec.KeyType(listKey);
            LiteralBlock listValue = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            listValue.ApplyDefaults(registry);
            listValue.SetValue(ResourceKeys.akfx());
            listSpec.ValueType(listValue);
            listTable.KeyNode(listSpec);
            // listCall follows mapCall slot for slot except for two things. Its texts are bmtf,
            // bmtg, bmtf. Its sixth entry is an aiot qualified name over typeStep and akfx instead
            // of mapCall's bare akfx literal.
            ReferenceElement listCall = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            listCall.ApplyDefaults(registry);
            listCall.agwp(ResourceKeys.bmtd());
            listCall.ReferenceName2(scopeName);
            listCall.agwv(8);
            listCall.agwt(ResourceKeys.ahxj());
            NamedValueNode listCallId = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listCallId.ApplyDefaults(registry);
            listCallId.SetValue(idRef);
            listCall.agwx().Add(listCallId);
            TextValueNode2 listCallText1 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            listCallText1.ApplyDefaults(registry);
            listCallText1.SetText(ResourceKeys.bmtf());
            listCall.agwx().Add(listCallText1);
            TextValueNode2 listCallText2 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            listCallText2.ApplyDefaults(registry);
            listCallText2.SetText(ResourceKeys.bmtg());
            listCall.agwx().Add(listCallText2);
            TextValueNode2 listCallText3 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            listCallText3.ApplyDefaults(registry);
            listCallText3.SetText(ResourceKeys.bmtf());
            listCall.agwx().Add(listCallText3);
            NamedValueNode listCallRef = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listCallRef.ApplyDefaults(registry);
            listCallRef.SetValue(mapRef);
            listCall.agwx().Add(listCallRef);
            QualifiedNameSpec listCallType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            listCallType.ApplyDefaults(registry);
            listCallType.FirstName(ResourceKeys.aiot());
            NamedValueNode listCallTypeKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listCallTypeKey.ApplyDefaults(registry);
            listCallTypeKey.SetValue(typeStep);
            listCallType.FirstType(listCallTypeKey);
            LiteralBlock listCallTypeValue = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            listCallTypeValue.ApplyDefaults(registry);
            listCallTypeValue.SetValue(ResourceKeys.akfx());
            listCallType.SecondType(listCallTypeValue);
            listCall.agwx().Add(listCallType);
            NamedValueNode listCallFrom = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listCallFrom.ApplyDefaults(registry);
            listCallFrom.SetValue(fromStep);
            listCall.agwx().Add(listCallFrom);
            NamedValueNode listCallTo = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            listCallTo.ApplyDefaults(registry);
            listCallTo.SetValue(toStep);
            listCall.agwx().Add(listCallTo);
            listTable.ItemNode(listCall);
            KeyedLookupNode groupLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            groupLookup.ApplyDefaults(registry);
            groupLookup.SetKey(ResourceKeys.bmth());
            groupLookup.SetLabel(ResourceKeys.ahwg());
            string groupRef = registry.agrc(ResourceKeys.bmth(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            groupLookup.SetReference(groupRef);
            LiteralBlock groupLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            groupLiteral.ApplyDefaults(registry);
            groupLiteral.SetValue(ResourceKeys.akfx());
            groupLookup.SetExpression(groupLiteral);
            TableNode groupTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            groupTable.ApplyDefaults(registry);
            groupTable.Count(0);
            groupTable.IsEnabled(false);
            DictionaryTypeSpec groupSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            groupSpec.ApplyDefaults(registry);
            groupSpec.Label(ResourceKeys.aicm());
            NamedValueNode groupKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            groupKey.ApplyDefaults(registry);
            groupKey.SetValue(groupRef);
            groupSpec.KeyType(groupKey);
            QualifiedNameSpec groupValueType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            groupValueType.ApplyDefaults(registry);
            groupValueType.FirstName(ResourceKeys.aiot());
            NamedValueNode groupValueKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            groupValueKey.ApplyDefaults(registry);
            groupValueKey.SetValue(typeStep);
            groupValueType.FirstType(groupValueKey);
            LiteralBlock groupValueLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            groupValueLiteral.ApplyDefaults(registry);
            groupValueLiteral.SetValue(ResourceKeys.akga());
            groupValueType.SecondType(groupValueLiteral);
            groupSpec.ValueType(groupValueType);
            groupTable.KeyNode(groupSpec);
            // groupItemType repeats groupValueType (aiot over typeStep and akga) with its own node
            // instances rather than reusing the node already set as groupSpec's value type.
            ChildWithValueNode groupItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            groupItem.ApplyDefaults(registry);
            groupItem.SetValue(groupRef);
            QualifiedNameSpec groupItemType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            groupItemType.ApplyDefaults(registry);
            groupItemType.FirstName(ResourceKeys.aiot());
            NamedValueNode groupItemKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            groupItemKey.ApplyDefaults(registry);
            groupItemKey.SetValue(typeStep);
            groupItemType.FirstType(groupItemKey);
            LiteralBlock groupItemLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            groupItemLiteral.ApplyDefaults(registry);
            groupItemLiteral.SetValue(ResourceKeys.akga());
            groupItemType.SecondType(groupItemLiteral);
            groupItem.SetChild(groupItemType);
            groupTable.ItemNode(groupItem);
            KeyedLookupNode pairLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            pairLookup.ApplyDefaults(registry);
            pairLookup.SetKey(ResourceKeys.bmti());
            pairLookup.SetLabel(ResourceKeys.ahwg());
            string pairRef = registry.agrc(ResourceKeys.bmti(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            pairLookup.SetReference(pairRef);
            QualifiedNameSpec pairType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            pairType.ApplyDefaults(registry);
            pairType.FirstName(ResourceKeys.aiot());
            QualifiedNameSpec pairInnerType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            pairInnerType.ApplyDefaults(registry);
            pairInnerType.FirstName(ResourceKeys.ahzf());
            NamedValueNode pairInnerLeft = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            pairInnerLeft.ApplyDefaults(registry);
            pairInnerLeft.SetValue(leftStep);
            pairInnerType.FirstType(pairInnerLeft);
            NamedValueNode pairInnerRight = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            pairInnerRight.ApplyDefaults(registry);
            pairInnerRight.SetValue(rightStep);
            pairInnerType.SecondType(pairInnerRight);
            pairType.FirstType(pairInnerType);
            LiteralBlock pairLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            pairLiteral.ApplyDefaults(registry);
            pairLiteral.SetValue(ResourceKeys.akfx());
            pairType.SecondType(pairLiteral);
            pairLookup.SetExpression(pairType);
            KeyedLookupNode rangeLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            rangeLookup.ApplyDefaults(registry);
            rangeLookup.SetKey(ResourceKeys.bmtj());
            rangeLookup.SetLabel(ResourceKeys.ahwg());
            string rangeRef = registry.agrc(ResourceKeys.bmtj(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rangeLookup.SetReference(rangeRef);
            // rangeType places pairRef first and rightStep second. The resulting rangeRef is
            // boundLookup's expression and totalSpec's value type, and resultCall passes it as its
            // sixth entry.
            QualifiedNameSpec rangeType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            rangeType.ApplyDefaults(registry);
            rangeType.FirstName(ResourceKeys.bmtk());
            NamedValueNode rangeLeft = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rangeLeft.ApplyDefaults(registry);
            rangeLeft.SetValue(pairRef);
            rangeType.FirstType(rangeLeft);
            NamedValueNode rangeRight = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rangeRight.ApplyDefaults(registry);
            rangeRight.SetValue(rightStep);
            rangeType.SecondType(rangeRight);
            rangeLookup.SetExpression(rangeType);
            KeyedLookupNode boundLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            boundLookup.ApplyDefaults(registry);
            boundLookup.SetKey(ResourceKeys.bmtl());
            boundLookup.SetLabel(ResourceKeys.ahwg());
            string boundRef = registry.agrc(ResourceKeys.bmtl(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            boundLookup.SetReference(boundRef);
            NamedValueNode boundValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            boundValue.ApplyDefaults(registry);
            boundValue.SetValue(rangeRef);
            boundLookup.SetExpression(boundValue);
            TableNode boundTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            boundTable.ApplyDefaults(registry);
            boundTable.Count(0);
            boundTable.IsEnabled(false);
            DictionaryTypeSpec boundSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            boundSpec.ApplyDefaults(registry);
            boundSpec.Label(ResourceKeys.aibk());
            NamedValueNode boundKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            boundKey.ApplyDefaults(registry);
            boundKey.SetValue(boundRef);
            boundSpec.KeyType(boundKey);
            QualifiedNameSpec boundValueType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            boundValueType.ApplyDefaults(registry);
            boundValueType.FirstName(ResourceKeys.ahzf());
            NamedValueNode boundValueKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            boundValueKey.ApplyDefaults(registry);
            boundValueKey.SetValue(typeStep);
            boundValueType.FirstType(boundValueKey);
            LiteralBlock boundValueLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            boundValueLiteral.ApplyDefaults(registry);
            boundValueLiteral.SetValue(ResourceKeys.akga());
            boundValueType.SecondType(boundValueLiteral);
            boundSpec.ValueType(boundValueType);
            boundTable.KeyNode(boundSpec);
            // boundItemType repeats boundValueType (ahzf over typeStep and akga) with fresh nodes,
            // the same way groupItemType repeats groupValueType.
            ChildWithValueNode boundItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            boundItem.ApplyDefaults(registry);
            boundItem.SetValue(boundRef);
            QualifiedNameSpec boundItemType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            boundItemType.ApplyDefaults(registry);
            boundItemType.FirstName(ResourceKeys.ahzf());
            NamedValueNode boundItemKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            boundItemKey.ApplyDefaults(registry);
            boundItemKey.SetValue(typeStep);
            boundItemType.FirstType(boundItemKey);
            LiteralBlock boundItemLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            boundItemLiteral.ApplyDefaults(registry);
            boundItemLiteral.SetValue(ResourceKeys.akga());
            boundItemType.SecondType(boundItemLiteral);
            boundItem.SetChild(boundItemType);
            boundTable.ItemNode(boundItem);
            // branch is the only CompositeNode in the class. It is bound through ResolveBinding
            // rather than SetKey and SetReference, and no node is given bedr, the key behind
            // branchRef. Its primary, secondary and tertiary slots hold groupRef, boundRef and an
            // akfx literal. The flag and count subtree goes into the fallback slot, and the total
            // and result subtree is attached through Child further down.
            CompositeNode branch = FlowModelRegister.adzf(ResourceKeys.bcyc()) as CompositeNode;
            branch.ApplyDefaults(registry);
            string branchRef = registry.agrc(ResourceKeys.bedr(), ResourceKeys.ahwg(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            branch.ResolveBinding(branchRef);
            NamedValueNode branchFirst = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            branchFirst.ApplyDefaults(registry);
            branchFirst.SetValue(groupRef);
            branch.SetPrimaryChild(branchFirst);
            NamedValueNode branchSecond = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            branchSecond.ApplyDefaults(registry);
            branchSecond.SetValue(boundRef);
            branch.SetSecondaryChild(branchSecond);
            LiteralBlock branchLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            branchLiteral.ApplyDefaults(registry);
            branchLiteral.SetValue(ResourceKeys.akfx());
            branch.SetTertiaryChild(branchLiteral);
            // flagRef is bound by countItem and passed as countCall's fifth agwx entry.
            KeyedLookupNode flagLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            flagLookup.ApplyDefaults(registry);
            flagLookup.SetKey(ResourceKeys.bmtm());
            flagLookup.SetLabel(ResourceKeys.aksv());
            string flagRef = registry.agrc(ResourceKeys.bmtm(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            flagLookup.SetReference(flagRef);
            TextValueNode flagText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            flagText.ApplyDefaults(registry);
            flagText.ValueText(ResourceKeys.aiey());
            flagLookup.SetExpression(flagText);
            KeyedLookupNode countLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            countLookup.ApplyDefaults(registry);
            countLookup.SetKey(ResourceKeys.bmtn());
            countLookup.SetLabel(ResourceKeys.aizl());
            string countRef = registry.agrc(ResourceKeys.bmtn(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            countLookup.SetReference(countRef);
            // countLookup's expression is the bmto text, the same key that opens the first
            // ListNode passed to countCall.
            TextValueNode2 countText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            countText.ApplyDefaults(registry);
            countText.SetText(ResourceKeys.bmto());
            countLookup.SetExpression(countText);
            TableNode countTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            countTable.ApplyDefaults(registry);
            countTable.Count(0);
            countTable.IsEnabled(false);
            DictionaryTypeSpec countSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            countSpec.ApplyDefaults(registry);
            countSpec.Label(ResourceKeys.aiav());
            NamedValueNode countKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countKey.ApplyDefaults(registry);
            countKey.SetValue(typeStep);
            countSpec.KeyType(countKey);
            NamedValueNode countValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countValue.ApplyDefaults(registry);
            // countSpec takes branchRef as its value type. countCall below passes branchRef three
            // times: inside each of its two ListNode entries and as its sixth agwx entry.
            countValue.SetValue(branchRef);
            countSpec.ValueType(countValue);
            countTable.KeyNode(countSpec);
            ChildWithValueNode countItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            countItem.ApplyDefaults(registry);
            countItem.SetValue(flagRef);
            TextValueNode countItemText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            countItemText.ApplyDefaults(registry);
            countItemText.ValueText(ResourceKeys.aibb());
            countItem.SetChild(countItemText);
            ChildWithValueNode countInner = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            countInner.ApplyDefaults(registry);
            countInner.SetValue(countRef);
            // countList holds countRef followed by a bmtp text. The first list passed to countCall
            // holds the text first and branchRef second, the opposite order.
            ListNode countList = FlowModelRegister.adzf(ResourceKeys.aqgw(), registry) as ListNode;
            NamedValueNode countListValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countListValue.ApplyDefaults(registry);
            countListValue.SetValue(countRef);
            TextValueNode2 countListText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            countListText.ApplyDefaults(registry);
            countListText.SetText(ResourceKeys.bmtp());
            countList.AddItems(new NodeBase[] { countListValue, countListText });
            countInner.SetChild(countList);
            countItem.Child(countInner);
            countTable.ItemNode(countItem);
            // countCall keeps eight agwx entries for agwv(8), but replaces the three texts with
            // two ListNode entries. After them it passes countRef, flagRef and branchRef, then
            // fromStep and toStep.
            ReferenceElement countCall = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            countCall.ApplyDefaults(registry);
            countCall.agwp(ResourceKeys.bmtd());
            countCall.ReferenceName2(scopeName);
            countCall.agwv(8);
            countCall.agwt(ResourceKeys.ahxj());
            NamedValueNode countCallId = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallId.ApplyDefaults(registry);
            countCallId.SetValue(idRef);
            countCall.agwx().Add(countCallId);
            ListNode countCallList1 = FlowModelRegister.adzf(ResourceKeys.aqgw(), registry) as ListNode;
            TextValueNode2 countCallList1Text = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            countCallList1Text.ApplyDefaults(registry);
            countCallList1Text.SetText(ResourceKeys.bmto());
            NamedValueNode countCallList1Value = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallList1Value.ApplyDefaults(registry);
            countCallList1Value.SetValue(branchRef);
            countCallList1.AddItems(new NodeBase[] { countCallList1Text, countCallList1Value });
            countCall.agwx().Add(countCallList1);
            ListNode countCallList2 = FlowModelRegister.adzf(ResourceKeys.aqgw(), registry) as ListNode;
            TextValueNode2 countCallList2Text = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            countCallList2Text.ApplyDefaults(registry);
            NamedValueNode countCallList2Value = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallList2Value.ApplyDefaults(registry);
            countCallList2Value.SetValue(branchRef);
            countCallList2.AddItems(new NodeBase[] { countCallList2Text, countCallList2Value });
            countCall.agwx().Add(countCallList2);
            NamedValueNode countCallCount = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallCount.ApplyDefaults(registry);
            countCallCount.SetValue(countRef);
            countCall.agwx().Add(countCallCount);
            NamedValueNode countCallFlag = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallFlag.ApplyDefaults(registry);
            countCallFlag.SetValue(flagRef);
            countCall.agwx().Add(countCallFlag);
            NamedValueNode countCallBranch = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallBranch.ApplyDefaults(registry);
            countCallBranch.SetValue(branchRef);
            countCall.agwx().Add(countCallBranch);
            NamedValueNode countCallFrom = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallFrom.ApplyDefaults(registry);
            countCallFrom.SetValue(fromStep);
            countCall.agwx().Add(countCallFrom);
            NamedValueNode countCallTo = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            countCallTo.ApplyDefaults(registry);
            countCallTo.SetValue(toStep);
            countCall.agwx().Add(countCallTo);
            countTable.Child(countCall);
            countLookup.Child(countTable);
            flagLookup.Child(countLookup);
            // flagLookup holds countLookup, which holds countTable with countItem and countCall.
            // The whole count path is reachable only through this fallback slot.
            branch.SetFallbackNode(flagLookup);
            // totalLookup's table is keyed by typeStep with rangeRef as value type. Its item binds
            // totalRef to an aiey text, with totalCall beneath.
            KeyedLookupNode totalLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            totalLookup.ApplyDefaults(registry);
            totalLookup.SetKey(ResourceKeys.bmtq());
            totalLookup.SetLabel(ResourceKeys.aksv());
            string totalRef = registry.agrc(ResourceKeys.bmtq(), ResourceKeys.aksv(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            totalLookup.SetReference(totalRef);
            TextValueNode totalText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            totalText.ApplyDefaults(registry);
            totalText.ValueText(ResourceKeys.aibb());
            totalLookup.SetExpression(totalText);
            TableNode totalTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            totalTable.ApplyDefaults(registry);
            totalTable.Count(0);
            totalTable.IsEnabled(false);
            DictionaryTypeSpec totalSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            totalSpec.ApplyDefaults(registry);
            totalSpec.Label(ResourceKeys.aicm());
            NamedValueNode totalKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalKey.ApplyDefaults(registry);
            totalKey.SetValue(typeStep);
            totalSpec.KeyType(totalKey);
            NamedValueNode totalValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalValue.ApplyDefaults(registry);
            totalValue.SetValue(rangeRef);
            totalSpec.ValueType(totalValue);
            totalTable.KeyNode(totalSpec);
            ChildWithValueNode totalItem = FlowModelRegister.adzf(ResourceKeys.aqgr()) as ChildWithValueNode;
            totalItem.ApplyDefaults(registry);
            totalItem.SetValue(totalRef);
            TextValueNode totalItemText = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            totalItemText.ApplyDefaults(registry);
            totalItemText.ValueText(ResourceKeys.aiey());
            totalItem.SetChild(totalItemText);
            // totalCall follows the listCall layout. Its texts are bmtr, bmts, bmtr, totalRef is
            // in the fifth slot, and the sixth slot holds an ahzf qualified name over typeStep and
            // akfx.
            ReferenceElement totalCall = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            totalCall.ApplyDefaults(registry);
            totalCall.agwp(ResourceKeys.bmtd());
            totalCall.ReferenceName2(scopeName);
            totalCall.agwv(8);
            totalCall.agwt(ResourceKeys.ahxj());
            NamedValueNode totalCallId = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalCallId.ApplyDefaults(registry);
            totalCallId.SetValue(idRef);
            totalCall.agwx().Add(totalCallId);
            TextValueNode2 totalCallText1 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            totalCallText1.ApplyDefaults(registry);
            totalCallText1.SetText(ResourceKeys.bmtr());
            totalCall.agwx().Add(totalCallText1);
            TextValueNode2 totalCallText2 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            totalCallText2.ApplyDefaults(registry);
            totalCallText2.SetText(ResourceKeys.bmts());
            totalCall.agwx().Add(totalCallText2);
            TextValueNode2 totalCallText3 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            totalCallText3.ApplyDefaults(registry);
            totalCallText3.SetText(ResourceKeys.bmtr());
            totalCall.agwx().Add(totalCallText3);
            NamedValueNode totalCallRef = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalCallRef.ApplyDefaults(registry);
            totalCallRef.SetValue(totalRef);
            totalCall.agwx().Add(totalCallRef);
            QualifiedNameSpec totalCallType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            totalCallType.ApplyDefaults(registry);
            totalCallType.FirstName(ResourceKeys.ahzf());
            NamedValueNode totalCallTypeKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalCallTypeKey.ApplyDefaults(registry);
            totalCallTypeKey.SetValue(typeStep);
            totalCallType.FirstType(totalCallTypeKey);
            LiteralBlock totalCallTypeLiteral = FlowModelRegister.adzf(ResourceKeys.aqgn()) as LiteralBlock;
            totalCallTypeLiteral.ApplyDefaults(registry);
            totalCallTypeLiteral.SetValue(ResourceKeys.akfx());
            totalCallType.SecondType(totalCallTypeLiteral);
            totalCall.agwx().Add(totalCallType);
            NamedValueNode totalCallFrom = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalCallFrom.ApplyDefaults(registry);
            totalCallFrom.SetValue(fromStep);
            totalCall.agwx().Add(totalCallFrom);
            NamedValueNode totalCallTo = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            totalCallTo.ApplyDefaults(registry);
            totalCallTo.SetValue(toStep);
            totalCall.agwx().Add(totalCallTo);
            totalItem.Child(totalCall);
            totalTable.ItemNode(totalItem);
            // resultCall keeps the eight-entry layout with texts bmtt, bmtu, bmtt, and puts
            // totalRef and rangeRef in slots five and six. It is attached to totalTable with
            // Child, not ItemNode, and the whole row subtree hangs beneath it through idElement.
            ReferenceElement resultCall = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            resultCall.ApplyDefaults(registry);
            resultCall.agwp(ResourceKeys.bmtd());
            resultCall.ReferenceName2(scopeName);
            resultCall.agwv(8);
            resultCall.agwt(ResourceKeys.ahxj());
            NamedValueNode resultCallId = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            resultCallId.ApplyDefaults(registry);
            resultCallId.SetValue(idRef);
            resultCall.agwx().Add(resultCallId);
            TextValueNode2 resultCallText1 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            resultCallText1.ApplyDefaults(registry);
            resultCallText1.SetText(ResourceKeys.bmtt());
            resultCall.agwx().Add(resultCallText1);
            TextValueNode2 resultCallText2 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            resultCallText2.ApplyDefaults(registry);
            resultCallText2.SetText(ResourceKeys.bmtu());
            resultCall.agwx().Add(resultCallText2);
            TextValueNode2 resultCallText3 = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            resultCallText3.ApplyDefaults(registry);
            resultCallText3.SetText(ResourceKeys.bmtt());
            resultCall.agwx().Add(resultCallText3);
            NamedValueNode resultCallTotal = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            resultCallTotal.ApplyDefaults(registry);
            resultCallTotal.SetValue(totalRef);
            resultCall.agwx().Add(resultCallTotal);
            NamedValueNode resultCallRange = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            resultCallRange.ApplyDefaults(registry);
            resultCallRange.SetValue(rangeRef);
            resultCall.agwx().Add(resultCallRange);
            NamedValueNode resultCallFrom = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            resultCallFrom.ApplyDefaults(registry);
            resultCallFrom.SetValue(fromStep);
            resultCall.agwx().Add(resultCallFrom);
            NamedValueNode resultCallTo = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            resultCallTo.ApplyDefaults(registry);
            resultCallTo.SetValue(toStep);
            resultCall.agwx().Add(resultCallTo);
            // idElement points at idStep with agwt(ajay), the key idStep was appended with. It
            // pairs the aqfp text with idRef, which was registered under aqfp. It is the parent of
            // the whole row subtree.
            ReferenceElement idElement = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            idElement.ApplyDefaults(registry);
            idElement.agwp(ResourceKeys.ajbf());
            idElement.ReferenceName2(idStep);
            idElement.agwv(2);
            idElement.agwt(ResourceKeys.ajay());
            TextValueNode2 idElementText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            idElementText.ApplyDefaults(registry);
            idElementText.SetText(ResourceKeys.aqfp());
            idElement.agwx().Add(idElementText);
            NamedValueNode idElementValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            idElementValue.ApplyDefaults(registry);
            idElementValue.SetValue(idRef);
            idElement.agwx().Add(idElementValue);
            // rowRef is the ReferenceName2 target of rowLeft, rowType, rowRight, rowItem and
            // rowFooter, each with agwt(aqfx), the key rowRef was registered under. rowLeft,
            // rowType and rowRight pair a step's key text with that step's name: aqil with
            // leftStep, akeu with typeStep, akmr with rightStep.
            KeyedLookupNode rowLookup = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            rowLookup.ApplyDefaults(registry);
            rowLookup.SetKey(ResourceKeys.aqfx());
            rowLookup.SetLabel(ResourceKeys.ajbc());
            string rowRef = registry.agrc(ResourceKeys.aqfx(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            rowLookup.SetReference(rowRef);
            SingleStringNode2 rowValue = FlowModelRegister.adzf(ResourceKeys.bcux()) as SingleStringNode2;
            rowValue.ApplyDefaults(registry);
            rowValue.Value(ResourceKeys.ajbc());
            rowLookup.SetExpression(rowValue);
            ReferenceElement rowLeft = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rowLeft.ApplyDefaults(registry);
            rowLeft.agwp(ResourceKeys.ajbf());
            rowLeft.ReferenceName2(rowRef);
            rowLeft.agwv(2);
            rowLeft.agwt(ResourceKeys.aqfx());
            TextValueNode2 rowLeftText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rowLeftText.ApplyDefaults(registry);
            rowLeftText.SetText(ResourceKeys.aqil());
            rowLeft.agwx().Add(rowLeftText);
            NamedValueNode rowLeftValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rowLeftValue.ApplyDefaults(registry);
            rowLeftValue.SetValue(leftStep);
            rowLeft.agwx().Add(rowLeftValue);
            ReferenceElement rowType = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rowType.ApplyDefaults(registry);
            rowType.agwp(ResourceKeys.ajbf());
            rowType.ReferenceName2(rowRef);
            rowType.agwv(2);
            rowType.agwt(ResourceKeys.aqfx());
            TextValueNode2 rowTypeText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rowTypeText.ApplyDefaults(registry);
            rowTypeText.SetText(ResourceKeys.akeu());
            rowType.agwx().Add(rowTypeText);
            NamedValueNode rowTypeValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rowTypeValue.ApplyDefaults(registry);
            rowTypeValue.SetValue(typeStep);
            rowType.agwx().Add(rowTypeValue);
            ReferenceElement rowRight = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rowRight.ApplyDefaults(registry);
            rowRight.agwp(ResourceKeys.ajbf());
            rowRight.ReferenceName2(rowRef);
            rowRight.agwv(2);
            rowRight.agwt(ResourceKeys.aqfx());
            TextValueNode2 rowRightText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rowRightText.ApplyDefaults(registry);
            rowRightText.SetText(ResourceKeys.akmr());
            rowRight.agwx().Add(rowRightText);
            NamedValueNode rowRightValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rowRightValue.ApplyDefaults(registry);
            rowRightValue.SetValue(rightStep);
            rowRight.agwx().Add(rowRightValue);
            TableNode rowTable = FlowModelRegister.adzf(ResourceKeys.aqgo()) as TableNode;
            rowTable.ApplyDefaults(registry);
            rowTable.Count(0);
            // rowTable is the only table in the class created with IsEnabled(true), and the only
            // one given a FooterNode. rowItem and rowFooter are built identically and differ only
            // in their value text, aiey against aibb.
            rowTable.IsEnabled(true);
            DictionaryTypeSpec rowSpec = FlowModelRegister.adzf(ResourceKeys.aqgp()) as DictionaryTypeSpec;
            rowSpec.ApplyDefaults(registry);
            rowSpec.Label(ResourceKeys.aibk());
            NamedValueNode rowKey = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rowKey.ApplyDefaults(registry);
            rowKey.SetValue(leftStep);
            rowSpec.KeyType(rowKey);
            NamedValueNode rowSpecValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rowSpecValue.ApplyDefaults(registry);
            rowSpecValue.SetValue(rightStep);
            rowSpec.ValueType(rowSpecValue);
            rowTable.KeyNode(rowSpec);
            ReferenceElement rowItem = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rowItem.ApplyDefaults(registry);
            rowItem.agwp(ResourceKeys.ajbf());
            rowItem.ReferenceName2(rowRef);
            rowItem.agwv(2);
            rowItem.agwt(ResourceKeys.aqfx());
            TextValueNode2 rowItemText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rowItemText.ApplyDefaults(registry);
            rowItemText.SetText(ResourceKeys.aqfq());
            rowItem.agwx().Add(rowItemText);
            TextValueNode rowItemValue = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            rowItemValue.ApplyDefaults(registry);
            rowItemValue.ValueText(ResourceKeys.aiey());
            rowItem.agwx().Add(rowItemValue);
            rowTable.ItemNode(rowItem);
            ReferenceElement rowFooter = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rowFooter.ApplyDefaults(registry);
            rowFooter.agwp(ResourceKeys.ajbf());
            rowFooter.ReferenceName2(rowRef);
            rowFooter.agwv(2);
            rowFooter.agwt(ResourceKeys.aqfx());
            TextValueNode2 rowFooterText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rowFooterText.ApplyDefaults(registry);
            rowFooterText.SetText(ResourceKeys.aqfq());
            rowFooter.agwx().Add(rowFooterText);
            TextValueNode rowFooterValue = FlowModelRegister.adzf(ResourceKeys.aqgt()) as TextValueNode;
            rowFooterValue.ApplyDefaults(registry);
            rowFooterValue.ValueText(ResourceKeys.aibb());
            rowFooter.agwx().Add(rowFooterValue);
            rowTable.FooterNode(rowFooter);
            // rowIdElement mirrors idElement. It also points at idStep with agwt(ajay), but passes
            // the aqfx text and rowRef where idElement passes aqfp and idRef.
            ReferenceElement rowIdElement = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rowIdElement.ApplyDefaults(registry);
            rowIdElement.agwp(ResourceKeys.ajbf());
            rowIdElement.ReferenceName2(idStep);
            rowIdElement.agwv(2);
            rowIdElement.agwt(ResourceKeys.ajay());
            TextValueNode2 rowIdElementText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rowIdElementText.ApplyDefaults(registry);
            rowIdElementText.SetText(ResourceKeys.aqfx());
            rowIdElement.agwx().Add(rowIdElementText);
            NamedValueNode rowIdElementValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rowIdElementValue.ApplyDefaults(registry);
            rowIdElementValue.SetValue(rowRef);
            rowIdElement.agwx().Add(rowIdElementValue);
            rowTable.Child(rowIdElement);
            // Each line hangs the subtree linked so far under the next outer node, ending at
            // idLookup. Removing any one line detaches everything built below it from the tree
            // passed to EmitStep.
            rowRight.Child(rowTable);
            rowType.Child(rowRight);
            rowLeft.Child(rowType);
            rowLookup.Child(rowLeft);
            idElement.Child(rowLookup);
            resultCall.Child(idElement);
            totalTable.Child(resultCall);
            totalLookup.Child(totalTable);
            branch.Child(totalLookup);
            boundTable.Child(branch);
            boundLookup.Child(boundTable);
            rangeLookup.Child(boundLookup);
            pairLookup.Child(rangeLookup);
            groupTable.Child(pairLookup);
            groupLookup.Child(groupTable);
            listTable.Child(groupLookup);
            mapCall.Child(listTable);
            mapTable.Child(mapCall);
            mapLookup.Child(mapTable);
            idLookup.Child(mapLookup);
            ScriptHelper.EmitStep(method, catalog, idLookup, registry, env, LanguageType.ZmScript);
        }
        
        /// <summary>
        /// This builds root, a bare string value under aqcm, holding a single chain of six
        /// references to rootRef and a last one to idStep. This flow has no tables.
        /// </summary>
        internal void BuildAuditFlow(ClassDef classDef, SysGlobal env) {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            // ResourceKeys.bmtd names this method and is also the agwp key of mapCall, listCall,
            // countCall, totalCall and resultCall in BuildQueryFlow. Each of those five passes
            // agwv(8) and adds eight nodes to agwx(), the same count as the eight steps appended
            // below. Adding or removing a step here leaves all five one argument off.
            MethodDef method = classDef.CreateMethod(ResourceKeys.bmtd(), ResourceKeys.ahxr(), ResourceKeys.bmtv());
            // idStep uses the key and label pair aqfp and ajaw, the same pair BuildQueryFlow gives
            // idLookup. In all five bmtd references there, the first agwx entry is idRef from that
            // lookup, lining up with this first step.
            string idStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqfp(), ResourceKeys.ajaw(), ResourceKeys.bmtw());
            string firstStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aknj(), ResourceKeys.aizl(), ResourceKeys.bmtx());
            string secondStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.ajwu(), ResourceKeys.aizl(), ResourceKeys.awpj());
            string thirdStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.badj(), ResourceKeys.aizl(), ResourceKeys.bmty());
            string fourthStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bbxt(), ResourceKeys.aksv(), ResourceKeys.bmtz());
            // typeStep is appended with the same akeu and ahwg keys as BuildQueryFlow's typeStep.
            string typeStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.ahwg(), ResourceKeys.aqdv());
            // fromStep and toStep use exactly the same key, type and comment keys as in
            // BuildQueryFlow. In each of the five bmtd references there, the last two agwx entries
            // are fromStep and toStep, lining up with the last two steps appended here.
            string fromStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bmsz(), ResourceKeys.aizl(), ResourceKeys.bmta());
            string toStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqgy(), ResourceKeys.aizl(), ResourceKeys.bmtb());
            this.DeclareName(registry, method, ResourceKeys.ahxj(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            this.DeclareName(registry, method, ResourceKeys.ajca(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            KeyedLookupNode root = FlowModelRegister.adzf(ResourceKeys.aqgc()) as KeyedLookupNode;
            root.ApplyDefaults(registry);
            root.SetKey(ResourceKeys.aqcm());
            root.SetLabel(ResourceKeys.ajbc());
            string rootRef = registry.agrc(ResourceKeys.aqcm(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            root.SetReference(rootRef);
            SingleStringNode2 rootValue = FlowModelRegister.adzf(ResourceKeys.bcux()) as SingleStringNode2;
            rootValue.ApplyDefaults(registry);
            rootValue.Value(ResourceKeys.ajbc());
            root.SetExpression(rootValue);
            // Each of the six references below points at rootRef with agwt(aqcm), the key rootRef
            // was registered under. The first five pair a text holding a step's key with that
            // step's name: aknj with firstStep, ajwu with secondStep, badj with thirdStep, bbxt
            // with fourthStep, akeu with typeStep. rangeRef instead carries the ajxu text and a
            // qualified name.
            ReferenceElement firstRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            firstRef.ApplyDefaults(registry);
            firstRef.agwp(ResourceKeys.ajbf());
            firstRef.ReferenceName2(rootRef);
            firstRef.agwv(2);
            firstRef.agwt(ResourceKeys.aqcm());
            TextValueNode2 firstText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            firstText.ApplyDefaults(registry);
            firstText.SetText(ResourceKeys.aknj());
            firstRef.agwx().Add(firstText);
            NamedValueNode firstValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            firstValue.ApplyDefaults(registry);
            firstValue.SetValue(firstStep);
            firstRef.agwx().Add(firstValue);
            ReferenceElement secondRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            secondRef.ApplyDefaults(registry);
            secondRef.agwp(ResourceKeys.ajbf());
            secondRef.ReferenceName2(rootRef);
            secondRef.agwv(2);
            secondRef.agwt(ResourceKeys.aqcm());
            TextValueNode2 secondText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            secondText.ApplyDefaults(registry);
            secondText.SetText(ResourceKeys.ajwu());
            secondRef.agwx().Add(secondText);
            NamedValueNode secondValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            secondValue.ApplyDefaults(registry);
            secondValue.SetValue(secondStep);
            secondRef.agwx().Add(secondValue);
            ReferenceElement thirdRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            thirdRef.ApplyDefaults(registry);
            thirdRef.agwp(ResourceKeys.ajbf());
            thirdRef.ReferenceName2(rootRef);
            thirdRef.agwv(2);
            thirdRef.agwt(ResourceKeys.aqcm());
            TextValueNode2 thirdText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            thirdText.ApplyDefaults(registry);
            thirdText.SetText(ResourceKeys.badj());
            thirdRef.agwx().Add(thirdText);
            NamedValueNode thirdValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            thirdValue.ApplyDefaults(registry);
            thirdValue.SetValue(thirdStep);
            thirdRef.agwx().Add(thirdValue);
            ReferenceElement fourthRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            fourthRef.ApplyDefaults(registry);
            fourthRef.agwp(ResourceKeys.ajbf());
            fourthRef.ReferenceName2(rootRef);
            fourthRef.agwv(2);
            fourthRef.agwt(ResourceKeys.aqcm());
            TextValueNode2 fourthText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            fourthText.ApplyDefaults(registry);
            fourthText.SetText(ResourceKeys.bbxt());
            fourthRef.agwx().Add(fourthText);
            NamedValueNode fourthValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            fourthValue.ApplyDefaults(registry);
            fourthValue.SetValue(fourthStep);
            fourthRef.agwx().Add(fourthValue);
            ReferenceElement typeRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            typeRef.ApplyDefaults(registry);
            typeRef.agwp(ResourceKeys.ajbf());
            typeRef.ReferenceName2(rootRef);
            typeRef.agwv(2);
            typeRef.agwt(ResourceKeys.aqcm());
            TextValueNode2 typeText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            typeText.ApplyDefaults(registry);
            typeText.SetText(ResourceKeys.akeu());
            typeRef.agwx().Add(typeText);
            NamedValueNode typeValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            typeValue.ApplyDefaults(registry);
            typeValue.SetValue(typeStep);
            typeRef.agwx().Add(typeValue);
            ReferenceElement rangeRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            rangeRef.ApplyDefaults(registry);
            rangeRef.agwp(ResourceKeys.ajbf());
            rangeRef.ReferenceName2(rootRef);
            rangeRef.agwv(2);
            rangeRef.agwt(ResourceKeys.aqcm());
            TextValueNode2 rangeText = FlowModelRegister.adzf(ResourceKeys.ajtx()) as TextValueNode2;
            rangeText.ApplyDefaults(registry);
            rangeText.SetText(ResourceKeys.ajxu());
            rangeRef.agwx().Add(rangeText);
            // rangeType nests two ahzf qualified names. The inner one holds fromStep then
            // typeStep, and the outer one holds that inner node then toStep.
            QualifiedNameSpec rangeType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            rangeType.ApplyDefaults(registry);
            rangeType.FirstName(ResourceKeys.ahzf());
            QualifiedNameSpec rangeInnerType = FlowModelRegister.adzf(ResourceKeys.bcyw()) as QualifiedNameSpec;
            rangeInnerType.ApplyDefaults(registry);
            rangeInnerType.FirstName(ResourceKeys.ahzf());
            NamedValueNode rangeFrom = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rangeFrom.ApplyDefaults(registry);
            rangeFrom.SetValue(fromStep);
            rangeInnerType.FirstType(rangeFrom);
            NamedValueNode rangeKind = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rangeKind.ApplyDefaults(registry);
            rangeKind.SetValue(typeStep);
            rangeInnerType.SecondType(rangeKind);
            rangeType.FirstType(rangeInnerType);
            NamedValueNode rangeTo = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            rangeTo.ApplyDefaults(registry);
            rangeTo.SetValue(toStep);
            rangeType.SecondType(rangeTo);
            rangeRef.agwx().Add(rangeType);
            // In this method rangeRef and idRef are ReferenceElement nodes, not the registry
            // strings those names hold in BuildQueryFlow. idRef points at idStep with agwt(aqfp),
            // the key idStep was appended with. Its single agwx entry, rootRef, matches agwv(1).
            ReferenceElement idRef = FlowModelRegister.adzf(ResourceKeys.aqif()) as ReferenceElement;
            idRef.ApplyDefaults(registry);
            idRef.agwp(ResourceKeys.ajbf());
            idRef.ReferenceName2(idStep);
            idRef.agwv(1);
            idRef.agwt(ResourceKeys.aqfp());
            NamedValueNode idValue = FlowModelRegister.adzf(ResourceKeys.aqij()) as NamedValueNode;
            idValue.ApplyDefaults(registry);
            idValue.SetValue(rootRef);
            idRef.agwx().Add(idValue);
            // Linking runs from the innermost node outward, giving root > firstRef > secondRef >
            // thirdRef > fourthRef > typeRef > rangeRef > idRef. Each reference sits inside the
            // previous one.
            rangeRef.Child(idRef);
            typeRef.Child(rangeRef);
            fourthRef.Child(typeRef);
            thirdRef.Child(fourthRef);
            secondRef.Child(thirdRef);
            firstRef.Child(secondRef);
            root.Child(firstRef);
            // EmitStep receives root. A reference left out of the Child chain above is not part of
            // root's tree.
            ScriptHelper.EmitStep(method, catalog, root, registry, env, LanguageType.ZmScript);
        }
    }
}
