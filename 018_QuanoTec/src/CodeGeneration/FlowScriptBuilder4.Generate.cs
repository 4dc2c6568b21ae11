/*
 * Builds one script class by adding methods to a single ClassDef and then rendering it as ZmScript
 * text. Generate stores its inputs in the four properties, resets a ScriptBuilder and passes that
 * builder's ClassDef and one SysGlobal to each Build method. BuildInitFlow always runs first and
 * BuildMinimalFlow always runs last; the long series between them runs only when the model's
 * IsVisible is true. Each builder uses the same steps: it makes a fresh ItemCatalog and
 * TypeRegistry, creates a method, creates shapes through FlowModelRegister._CreateShape, chains
 * them through Child, and hands the root shape to ScriptHelper.EmitStep. Variable names returned
 * by AddType or AppendStep are passed into later shapes so those shapes refer to the same
 * variables.
 */
using System.Text;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.SoftInit;
using Core;
using Core2;
using Nodes;
using App.Export;
using PageGeneration;
using ActionModels;
using AndroidWriting;
using CodeGen.Pages;
using NodeBase = CodeGen.Pages.NodeBase;

namespace CodeGeneration
{
    internal partial class FlowScriptBuilder4 : ScriptHelper
    {
        /// <summary>
        /// Set only by Generate from its serialize argument. BuildMainFlow2 reads TertiaryMaster
        /// and LowerAlias through it, so it must be assigned before that builder runs.
        /// </summary>
        public GenerateModel Context
        {
            get
            {
                return context;
            }
            private set
            {
                context = value;
            }
        }

        /// <summary>
        /// Holds the syssettable argument of Generate. The private setter means only code in this
        /// class can replace it.
        /// </summary>
        public SysSetTable SetTable
        {
            get
            {
                return setTable;
            }
            private set
            {
                setTable = value;
            }
        }

        /// <summary>
        /// Holds the localconfig argument of Generate. Generate also reads the SysGlobal straight
        /// from localconfig rather than through this property.
        /// </summary>
        public InitConfig InitConfig
        {
            get
            {
                return initConfig;
            }
            private set
            {
                initConfig = value;
            }
        }

        /// <summary>
        /// Holds the message StringBuilder given to Generate. The generated script is returned from
        /// Generate, not appended to this builder by the code here.
        /// </summary>
        public StringBuilder Output
        {
            get
            {
                return output;
            }
            private set
            {
                output = value;
            }
        }

        /// <summary>
        /// Returns the whole class rendered by one BuildScript call. If serialize.IsVisible is
        /// false, the class holds only the methods added by BuildInitFlow and BuildMinimalFlow. The
        /// properties are assigned before any builder runs, so a builder that reads Context sees
        /// this call's model.
        /// </summary>
        internal string Generate(GenerateModel serialize, SysSetTable syssettable, InitConfig localconfig, StringBuilder message)
        {
            Context = serialize;
            SetTable = syssettable;
            InitConfig = localconfig;
            Output = message;
            // Reset runs before ClassDef is read, so every method below is added to the class in
            // its reset state.
            ScriptBuilder builder = new ScriptBuilder();
            builder.Reset();
            ClassDef classDef = builder.ClassDef;
            // Fetched once and shared: each builder passes this same global on to EmitStep.
            SysGlobal global = localconfig.GetSysGlobal();
            // Runs whatever IsVisible is, so the init method is always the first one added.
            BuildInitFlow(classDef, global);
            // Each builder adds its method to the same classDef taken from builder.ClassDef, so
            // BuildScript sees every method added here.
            if (serialize.IsVisible)
            {
                // This whole series is skipped when IsVisible is false. The calls add their
                // methods in the order listed.
                BuildQueryFlow(classDef, global);
                BuildPrimaryFlow2(classDef, global);
                BuildSecondaryFlow2(classDef, global);
                BuildTertiaryFlow(classDef, global);
                BuildSimpleFlow(classDef, global);
                Build(classDef, global);
                BuildPrimaryFlow3(classDef, global);
                BuildSecondaryFlow3(classDef, global);
                BuildPaymentFlow(classDef, global);
                BuildRefundFlow(classDef, global);
                BuildPaymentFlow2(classDef, global);
                BuildMainFlow(classDef, global);
                BuildSecondaryFlow(classDef, global);
                BuildRecordFlow(classDef, global);
                BuildSummaryFlow(classDef, global);
                BuildMainFlow2(classDef, global);
                BuildPrimaryFlow5(classDef, global);
                BuildSecondaryFlow5(classDef, global);
                BuildScriptFlow(classDef, global);
                BuildFirstFlow(classDef, global);
                BuildSecondFlow(classDef, global);
                BuildThirdFlow(classDef, global);
                BuildScriptFlow2(classDef, global);
            }
            // Outside the IsVisible check, so this method is always added, and always last.
            BuildMinimalFlow(classDef, global);
            // Called only after every builder has finished adding to classDef; the same ZmScript
            // language type is also passed to each EmitStep.
            return builder.BuildScript(DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Builds one method whose body is a TableNode. Its key node links to secondStep. Its item
        /// node is a chain: keyLookup, lookup1 to lookup7, call, then innerCall. Its footer node is
        /// footerLookup followed by footerCall. The two step names returned by AppendStep are the
        /// targets for several of these links, so the steps must be appended before any shape that
        /// uses them.
        /// </summary>
        internal void BuildMainFlow2(ClassDef classDef, SysGlobal global)
        {
            // A new catalog and registry for each method keep the variables registered by AddType
            // here apart from those of other methods.
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bnbi(), ResourceKeys.ahxr(), ResourceKeys.bnbj());
            method.Access = ResourceKeys.ahws();
            // AppendStep returns a name that later shapes use as a target. firstStep is the target
            // of link6, innerCall and footerCall; secondStep is the target of the table's key
            // link, keyLinkInner and the footer pair.
            string firstStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.aqjg(), ResourceKeys.aqge(), ResourceKeys.bnbk());
            string secondStep = ScriptHelper.AppendStep(registry, method, ResourceKeys.bnbl(), ResourceKeys.aqon(), ResourceKeys.bnbm());
            registry.AddBaseImports();
            TableNode table = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), registry) as TableNode;
            // Count is set to 0 and the node is enabled before the key, item and footer nodes are
            // attached.
            table.Count(0);
            table.IsEnabled(true);
            LinkElement keyLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            keyLink.Label2(ResourceKeys.bnbn());
            keyLink.LinkTarget2(secondStep);
            keyLink.Indent2(0);
            keyLink.Footer2(ResourceKeys.bnbl());
            // The table's own key link uses indent 0. The per-item links below use indent 1.
            table.KeyNode(keyLink);

            // keyLookup has to be built first, because AddType returns keyVar here and lookup1 to
            // lookup5 all link to keyVar.
            KeyedLookupNode keyLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            keyLookup.SetKey(ResourceKeys.bnbo());
            keyLookup.SetLabel(ResourceKeys.ajbc());
            // AddType returns the variable name. It serves both as this lookup's reference and as
            // a link target or argument further down.
            string keyVar = registry.AddType(ResourceKeys.bnbo(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            keyLookup.SetReference(keyVar);
            LinkElement keyLinkInner = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            keyLinkInner.Label2(ResourceKeys.ajbh());
            keyLinkInner.LinkTarget2(secondStep);
            keyLinkInner.Indent2(1);
            keyLinkInner.Footer2(ResourceKeys.bnbl());
            TextValueNode2 keyText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            keyText.SetText(ResourceKeys.bnbo());
            keyLinkInner.Children().Add(keyText);
            keyLookup.SetExpression(keyLinkInner);

            // lookup1 to lookup5 share one pattern: key, label aipx, a variable registered under
            // the key, and a link to keyVar with footer bnbo whose text child repeats the key.
            KeyedLookupNode lookup1 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup1.SetKey(ResourceKeys.ajvx());
            lookup1.SetLabel(ResourceKeys.aipx());
            string var1 = registry.AddType(ResourceKeys.ajvx(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup1.SetReference(var1);
            LinkElement link1 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            link1.Label2(ResourceKeys.aqib());
            link1.LinkTarget2(keyVar);
            link1.Indent2(1);
            link1.Footer2(ResourceKeys.bnbo());
            TextValueNode2 text1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            text1.SetText(ResourceKeys.ajvx());
            link1.Children().Add(text1);
            lookup1.SetExpression(link1);

            // Built the same way as lookup1, but for key aisy. Its variable var2 becomes the
            // call's seventh child.
            KeyedLookupNode lookup2 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup2.SetKey(ResourceKeys.aisy());
            lookup2.SetLabel(ResourceKeys.aipx());
            string var2 = registry.AddType(ResourceKeys.aisy(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup2.SetReference(var2);
            LinkElement link2 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            link2.Label2(ResourceKeys.aqib());
            link2.LinkTarget2(keyVar);
            link2.Indent2(1);
            link2.Footer2(ResourceKeys.bnbo());
            TextValueNode2 text2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            text2.SetText(ResourceKeys.aisy());
            link2.Children().Add(text2);
            lookup2.SetExpression(link2);

            // var3, registered here, becomes the first child of the call.
            KeyedLookupNode lookup3 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup3.SetKey(ResourceKeys.bjfm());
            lookup3.SetLabel(ResourceKeys.aipx());
            string var3 = registry.AddType(ResourceKeys.bjfm(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup3.SetReference(var3);
            LinkElement link3 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            link3.Label2(ResourceKeys.aqib());
            link3.LinkTarget2(keyVar);
            link3.Indent2(1);
            link3.Footer2(ResourceKeys.bnbo());
            TextValueNode2 text3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            text3.SetText(ResourceKeys.bjfm());
            link3.Children().Add(text3);
            lookup3.SetExpression(link3);

            // var4, registered here, becomes the call's third child.
            KeyedLookupNode lookup4 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup4.SetKey(ResourceKeys.asow());
            lookup4.SetLabel(ResourceKeys.aipx());
            string var4 = registry.AddType(ResourceKeys.asow(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup4.SetReference(var4);
            LinkElement link4 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            link4.Label2(ResourceKeys.aqib());
            link4.LinkTarget2(keyVar);
            link4.Indent2(1);
            link4.Footer2(ResourceKeys.bnbo());
            TextValueNode2 text4 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            text4.SetText(ResourceKeys.asow());
            link4.Children().Add(text4);
            lookup4.SetExpression(link4);

            // var5, registered here, becomes the call's fourth child.
            KeyedLookupNode lookup5 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup5.SetKey(ResourceKeys.bnav());
            lookup5.SetLabel(ResourceKeys.aipx());
            string var5 = registry.AddType(ResourceKeys.bnav(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup5.SetReference(var5);
            LinkElement link5 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            link5.Label2(ResourceKeys.aqib());
            link5.LinkTarget2(keyVar);
            link5.Indent2(1);
            link5.Footer2(ResourceKeys.bnbo());
            TextValueNode2 text5 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            text5.SetText(ResourceKeys.bnav());
            link5.Children().Add(text5);
            lookup5.SetExpression(link5);

            // lookup6 departs from the pattern above: its link goes to firstStep with label aqhh
            // and footer aqjg, not to keyVar.
            KeyedLookupNode lookup6 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup6.SetKey(ResourceKeys.bnbd());
            lookup6.SetLabel(ResourceKeys.aipx());
            string var6 = registry.AddType(ResourceKeys.bnbd(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup6.SetReference(var6);
            LinkElement link6 = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            link6.Label2(ResourceKeys.aqhh());
            link6.LinkTarget2(firstStep);
            link6.Indent2(1);
            link6.Footer2(ResourceKeys.aqjg());
            TextValueNode2 text6 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            text6.SetText(ResourceKeys.bnbd());
            link6.Children().Add(text6);
            lookup6.SetExpression(link6);
            // Only lookup5, lookup6 and lookup7 are chained at this point. The rest of the chain
            // is joined after call is built, giving keyLookup → lookup1 → lookup2 → lookup3 →
            // lookup4 → lookup5 → lookup6 → lookup7 → call → innerCall.
            lookup5.Child = lookup6;

            KeyedLookupNode lookup7 = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            lookup7.SetKey(ResourceKeys.akjz());
            lookup7.SetLabel(ResourceKeys.aipx());
            string var7 = registry.AddType(ResourceKeys.akjz(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            lookup7.SetReference(var7);
            // lookup7 gets a ValueElement as its expression, not a link. Its var7 is used three
            // times: as the call's second and ninth child, and as listValue.
            ValueElement value7 = FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as ValueElement;
            value7.Label2(ResourceKeys.bmzy());
            value7.Value2(ResourceKeys.auzn());
            value7.Indent2(0);
            value7.Footer2(ResourceKeys.auzn());
            lookup7.SetExpression(value7);
            lookup6.Child = lookup7;

            // The default prefix is bmmp. When the tertiary master's source kind is Table, it
            // becomes ango + LowerAlias + bmmq. Both the item list and the footer list start with
            // this prefix.
            string prefix = ResourceKeys.bmmp();
            // Reads Context, so this method relies on Generate having set it first.
            if (Context.TertiaryMaster.GetSourceKind() == SourceKind.Table)
            {
                prefix = ResourceKeys.ango() + Context.LowerAlias + ResourceKeys.bmmq();
            }

            // The call's children are added in this order: var3, var7, var4, var5, two text nodes
            // with no SetText call, var1, var2, var7, var6. That makes ten children in all.
            ReferenceElement call = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            call.Label2(ResourceKeys.bmzz());
            call.ReferenceName2(registry.GetBaseLibrary());
            call.Indent2(9);
            call.Footer2(ResourceKeys.ahxj());
            NamedValueNode arg1 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg1.SetValue(var3);
            call.Children().Add(arg1);
            NamedValueNode arg2 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg2.SetValue(var7);
            call.Children().Add(arg2);
            NamedValueNode arg3 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg3.SetValue(var4);
            call.Children().Add(arg3);
            NamedValueNode arg4 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg4.SetValue(var5);
            call.Children().Add(arg4);
            TextValueNode2 emptyText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            call.Children().Add(emptyText1);
            TextValueNode2 emptyText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            call.Children().Add(emptyText2);
            NamedValueNode arg5 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg5.SetValue(var1);
            call.Children().Add(arg5);
            NamedValueNode arg6 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg6.SetValue(var2);
            call.Children().Add(arg6);
            NamedValueNode arg7 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg7.SetValue(var7);
            call.Children().Add(arg7);
            NamedValueNode arg8 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            arg8.SetValue(var6);
            call.Children().Add(arg8);

            // innerCall targets firstStep and holds one ListNode: the text prefix + bnbq, then
            // var7.
            ReferenceElement innerCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            innerCall.Label2(ResourceKeys.bnbp());
            innerCall.ReferenceName2(firstStep);
            innerCall.Indent2(1);
            innerCall.Footer2(ResourceKeys.aqjg());
            ListNode list = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            TextValueNode2 prefixText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            prefixText.SetText(prefix + ResourceKeys.bnbq());
            NamedValueNode listValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            listValue.SetValue(var7);
            list.AddItems(new NodeBase[] { prefixText, listValue });
            innerCall.Children().Add(list);
            call.Child = innerCall;
            // The chain is joined from the bottom up, after every node exists, so each Child
            // assignment links two nodes that are already fully set up.
            lookup7.Child = call;
            lookup4.Child = lookup5;
            lookup3.Child = lookup4;
            lookup2.Child = lookup3;
            lookup1.Child = lookup2;
            keyLookup.Child = lookup1;
            // keyLookup is the head of the item chain, so everything from lookup1 down to
            // innerCall reaches the table only through this node.
            table.ItemNode(keyLookup);

            // The footer follows the same lookup-then-call shape as the item chain. Its expression
            // is a ValueElement with a PairStringNode child holding blsi and secondStep.
            KeyedLookupNode footerLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            footerLookup.SetKey(ResourceKeys.anik());
            footerLookup.SetLabel(ResourceKeys.aipx());
            string footerVar = registry.AddType(ResourceKeys.anik(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            footerLookup.SetReference(footerVar);
            ValueElement footerValue = FlowModelRegister._CreateShape(ResourceKeys.awru(), registry) as ValueElement;
            footerValue.Label2(ResourceKeys.bnbr());
            footerValue.Value2(ResourceKeys.bkpn());
            footerValue.Indent2(1);
            footerValue.Footer2(ResourceKeys.bkpn());
            PairStringNode pair = FlowModelRegister._CreateShape(ResourceKeys.awre(), registry) as PairStringNode;
            pair.FirstValue = ResourceKeys.blsi();
            pair.SecondValue = secondStep;
            footerValue.Children().Add(pair);
            footerLookup.SetExpression(footerValue);

            // Set up like innerCall, with the same label, target and footer. Only its list
            // differs: prefix + bnbs, then footerVar.
            ReferenceElement footerCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            footerCall.Label2(ResourceKeys.bnbp());
            footerCall.ReferenceName2(firstStep);
            footerCall.Indent2(1);
            footerCall.Footer2(ResourceKeys.aqjg());
            ListNode footerList = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), registry) as ListNode;
            TextValueNode2 footerText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            footerText.SetText(prefix + ResourceKeys.bnbs());
            NamedValueNode footerListValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            footerListValue.SetValue(footerVar);
            footerList.AddItems(new NodeBase[] { footerText, footerListValue });
            footerCall.Children().Add(footerList);
            footerLookup.Child = footerCall;
            table.FooterNode(footerLookup);
            // Only table is passed as the root, so the key, item and footer chains are emitted
            // through it.
            ScriptHelper.EmitStep(method, catalog, table, registry, global, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Appends two steps but drops the names they return. The body is one SingleStringNode
        /// whose value, blxa, is also the third argument to CreateMethod.
        /// </summary>
        private void BuildMinimalFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.blwz(), ResourceKeys.ahxr(), ResourceKeys.blxa());
            ScriptHelper.AppendStep(registry, method, ResourceKeys.akeu(), ResourceKeys.aipx(), ResourceKeys.blxb());
            ScriptHelper.AppendStep(registry, method, ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.blxc());
            registry.AddBaseImports();
            SingleStringNode result = FlowModelRegister._CreateShape(ResourceKeys.awtt(), registry) as SingleStringNode;
            result.SetValue(ResourceKeys.blxa());
            ScriptHelper.EmitStep(method, catalog, result, registry, global, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// No steps are appended here. The body is a chain: ownerLookup, whose link targets
        /// registry.GetBaseSupport(), then valueLookup, then resultLookup, then queryCall, then
        /// ownerCall. Kind is set to aqbw, the same as in BuildInitFlow.
        /// </summary>
        internal void BuildQueryFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.blyx(), ResourceKeys.ahxr(), ResourceKeys.bnbt());
            method.Kind = ResourceKeys.aqbw();
            registry.AddBaseImports();
            // ownerLookup and resultLookup reuse the keys and labels that BuildInitFlow uses. Each
            // method has its own registry, so the AddType calls in the two methods do not affect
            // each other.
            KeyedLookupNode ownerLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            ownerLookup.SetKey(ResourceKeys.bcuy());
            ownerLookup.SetLabel(ResourceKeys.aqge());
            string ownerVar = registry.AddType(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            ownerLookup.SetReference(ownerVar);
            LinkElement ownerLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            ownerLink.Label2(ResourceKeys.aqgg());
            ownerLink.LinkTarget2(registry.GetBaseSupport());
            ownerLink.Indent2(0);
            ownerLink.Footer2(ResourceKeys.ajca());
            ownerLookup.SetExpression(ownerLink);

            // valueLookup links to ownerVar, so ownerLookup must already have registered it.
            KeyedLookupNode valueLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            valueLookup.SetKey(ResourceKeys.bnbu());
            valueLookup.SetLabel(ResourceKeys.aipx());
            string valueVar = registry.AddType(ResourceKeys.bnbu(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            valueLookup.SetReference(valueVar);
            LinkElement valueLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            valueLink.Label2(ResourceKeys.aqhh());
            valueLink.LinkTarget2(ownerVar);
            valueLink.Indent2(1);
            valueLink.Footer2(ResourceKeys.bcuy());
            TextValueNode2 valueText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            valueText.SetText(ResourceKeys.bnbu());
            valueLink.Children().Add(valueText);
            valueLookup.SetExpression(valueLink);

            // resultVar is set up from a SingleStringNode2 with value ajbc. It is then passed to
            // queryCall as the first argument and to ownerCall as the only argument.
            KeyedLookupNode resultLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            resultLookup.SetKey(ResourceKeys.ajay());
            resultLookup.SetLabel(ResourceKeys.ajbc());
            string resultVar = registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            resultLookup.SetReference(resultVar);
            SingleStringNode2 resultInit = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
            resultInit.Value = ResourceKeys.ajbc();
            resultLookup.SetExpression(resultInit);

            // queryCall targets the base library and takes three children in this order:
            // resultVar, valueVar, ownerVar.
            ReferenceElement queryCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            queryCall.Label2(ResourceKeys.aycy());
            queryCall.ReferenceName2(registry.GetBaseLibrary());
            queryCall.Indent2(3);
            queryCall.Footer2(ResourceKeys.ahxj());
            NamedValueNode queryArg1 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            queryArg1.SetValue(resultVar);
            queryCall.Children().Add(queryArg1);
            NamedValueNode queryArg2 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            queryArg2.SetValue(valueVar);
            queryCall.Children().Add(queryArg2);
            NamedValueNode queryArg3 = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            queryArg3.SetValue(ownerVar);
            queryCall.Children().Add(queryArg3);

            // ownerCall references the ownerVar variable itself rather than a library.
            ReferenceElement ownerCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            ownerCall.Label2(ResourceKeys.bnaq());
            ownerCall.ReferenceName2(ownerVar);
            ownerCall.Indent2(1);
            ownerCall.Footer2(ResourceKeys.bcuy());
            NamedValueNode ownerArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            ownerArg.SetValue(resultVar);
            ownerCall.Children().Add(ownerArg);
            // The chain is joined from the bottom up. After this, ownerLookup is the root passed
            // to EmitStep.
            queryCall.Child = ownerCall;
            resultLookup.Child = queryCall;
            valueLookup.Child = resultLookup;
            ownerLookup.Child = valueLookup;
            ScriptHelper.EmitStep(method, catalog, ownerLookup, registry, global, DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Unlike the other builders shown, this one passes ajbc rather than ahxr as the second
        /// argument to CreateMethod. The chain is ownerLookup, resultLookup, initCall, parentCall,
        /// then a ContainerStep whose body is resultVar. initCall's label blwz is the same key that
        /// BuildMinimalFlow passes as the first argument to CreateMethod.
        /// </summary>
        internal void BuildInitFlow(ClassDef classDef, SysGlobal global)
        {
            ItemCatalog catalog = new ItemCatalog();
            TypeRegistry registry = ScriptHelper.CreateFlow(catalog);
            MethodDef method = classDef.CreateMethod(ResourceKeys.bnbv(), ResourceKeys.ajbc(), ResourceKeys.bmai());
            method.Kind = ResourceKeys.aqbw();
            registry.AddBaseImports();
            KeyedLookupNode ownerLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            ownerLookup.SetKey(ResourceKeys.bcuy());
            ownerLookup.SetLabel(ResourceKeys.aqge());
            string ownerVar = registry.AddType(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            ownerLookup.SetReference(ownerVar);
            LinkElement ownerLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), registry) as LinkElement;
            ownerLink.Label2(ResourceKeys.aqgg());
            ownerLink.LinkTarget2(registry.GetBaseSupport());
            ownerLink.Indent2(0);
            ownerLink.Footer2(ResourceKeys.ajca());
            ownerLookup.SetExpression(ownerLink);

            KeyedLookupNode resultLookup = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), registry) as KeyedLookupNode;
            resultLookup.SetKey(ResourceKeys.ajay());
            resultLookup.SetLabel(ResourceKeys.ajbc());
            string resultVar = registry.AddType(ResourceKeys.ajay(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            resultLookup.SetReference(resultVar);
            SingleStringNode2 resultInit = FlowModelRegister._CreateShape(ResourceKeys.bcux(), registry) as SingleStringNode2;
            resultInit.Value = ResourceKeys.ajbc();
            resultLookup.SetExpression(resultInit);

            // initCall's children are, in order, the node from CreateNamedNode and then resultVar.
            ReferenceElement initCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            initCall.Label2(ResourceKeys.blwz());
            initCall.ReferenceName2(registry.GetBaseLibrary());
            initCall.Indent2(2);
            initCall.Footer2(ResourceKeys.ahxj());
            initCall.Children().Add(ScriptHelper.CreateNamedNode(registry, ResourceKeys.aqif()));
            NamedValueNode initArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            initArg.SetValue(resultVar);
            initCall.Children().Add(initArg);

            // parentCall targets registry.GetBaseSupport(). Its children are resultVar followed by
            // three text nodes, each holding blwy.
            ReferenceElement parentCall = FlowModelRegister._CreateShape(ResourceKeys.aqif(), registry) as ReferenceElement;
            parentCall.Label2(ResourceKeys.bnbw());
            parentCall.ReferenceName2(registry.GetBaseSupport());
            parentCall.Indent2(4);
            parentCall.Footer2(ResourceKeys.ajca());
            NamedValueNode parentArg = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            parentArg.SetValue(resultVar);
            parentCall.Children().Add(parentArg);
            TextValueNode2 parentText1 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            parentText1.SetText(ResourceKeys.blwy());
            parentCall.Children().Add(parentText1);
            TextValueNode2 parentText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            parentText2.SetText(ResourceKeys.blwy());
            parentCall.Children().Add(parentText2);
            TextValueNode2 parentText3 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), registry) as TextValueNode2;
            parentText3.SetText(ResourceKeys.blwy());
            parentCall.Children().Add(parentText3);

            // The ContainerStep closes the chain. It is named alrh and has resultVar as its body.
            ContainerStep returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), registry) as ContainerStep;
            returnStep.SetName(ResourceKeys.alrh());
            NamedValueNode returnValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), registry) as NamedValueNode;
            returnValue.SetValue(resultVar);
            returnStep.SetBody(returnValue);
            parentCall.Child = returnStep;
            initCall.Child = parentCall;
            resultLookup.Child = initCall;
            ownerLookup.Child = resultLookup;
            // ownerLookup is the root, so everything down to returnStep reaches EmitStep through
            // the Child links set above.
            ScriptHelper.EmitStep(method, catalog, ownerLookup, registry, global, DallaRen.LanguageType.ZmScript);
        }
    }
}
