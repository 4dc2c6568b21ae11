/*
 * Builds the text of one generated script class from a GenerateModel and an InitConfig. Each
 * Build*Flow method starts a fresh ItemCatalog and flow, then adds one method to the shared
 * ClassDef. It declares that method's parameters and assembles a tree of nodes from
 * FlowModelRegister, linked through Child, SetExpression and table slots. It then hands the root
 * node to EmitStep. BuildScript stores the inputs in private fields that the builders read back,
 * calls the builders in a fixed order, and renders the whole class as ZmScript. The static
 * CreateChain and AppendKeyValueChain turn name/value pairs into a linked run of reference nodes
 * that ends in a call step.
 */
using System.Collections.Generic;
using System.Text;
using QuanoTec.Tools.SoftInit;
using DallaRen;
using QuanoTec.Flow;
using QuanoTec.Sys.Model;
using Core2;
using Nodes;
using CodeGen.Pages;
using PageGeneration;
using ActionModels;
using AndroidWriting;
using Core;
using App.Export;


namespace CodeGeneration
{
    /// <summary>
    /// Holds the per-build inputs as instance state, so one instance should not run two BuildScript
    /// calls at once: the second call would replace the context the first call's builders are still
    /// reading.
    /// </summary>
    internal class FlowScriptBuilder : ScriptHelper
    {
        /// <summary>
        /// Set only by BuildScript and read by the builders through ReadFlowContext. Until
        /// BuildScript has run it is null, so a builder called directly would throw at its first
        /// ReadFlowContext() member access.
        /// </summary>
        private GenerateModel flowContext;
        public GenerateModel ReadFlowContext() { return flowContext; }
        private void SetFlowContext(GenerateModel c) { flowContext = c; }
        /// <summary>
        /// Supplies ModeType, which BuildFunctionFlow and BuildEntryFlow test before building their
        /// optional blocks. Like flowContext, it is only assigned inside BuildScript.
        /// </summary>
        private InitConfig initConfig;
        public InitConfig ReadInitConfig() { return initConfig; }
        private void SetInitConfig(InitConfig c) { initConfig = c; }
        /// <summary>
        /// Receives the logger StringBuilder passed to BuildScript. Within this class it is only
        /// stored and exposed through ReadScriptBuffer.
        /// </summary>
        private StringBuilder scriptBuffer;
        public StringBuilder ReadScriptBuffer() { return scriptBuffer; }
        private void SetScriptBuffer(StringBuilder c) { scriptBuffer = c; }

        /// <summary>
        /// Entry point: returns the rendered ZmScript for the whole class. The parameter supplies
        /// names, columns and flags, configSetting supplies the SysGlobal and ModeType, and logger
        /// is kept in scriptBuffer.
        /// </summary>
        internal string BuildScript(
           GenerateModel parameter
           , InitConfig configSetting
           , StringBuilder logger)
        {
            // The three setters must run before any Build*Flow call, because those methods reach
            // the model and config only through ReadFlowContext and ReadInitConfig, not through
            // parameters.
            SetFlowContext(parameter);
            SetInitConfig(configSetting);
            SetScriptBuffer(logger);
            // A new ScriptBuilder per call, reset before use, so methods from an earlier build
            // cannot leak into this script. Its ClassDef is the one container every builder adds
            // its method to.
            var scriptBuilder = new ScriptBuilder();
            scriptBuilder.Reset();
            var methodContext = scriptBuilder.ClassDef;
            // The same SysGlobal instance is passed to every builder and ends up in each EmitStep
            // call.
            var sys = configSetting.GetSysGlobal();
            // Each builder creates its method through classDef.CreateMethod, so this call order is
            // the order in which the methods are created on the class. Any new builder must be
            // called here, or its method is never created.
            BuildFunctionFlow(methodContext, sys);
            BuildLookupFlow(methodContext, sys);
            BuildEntryFlow(methodContext, sys);
            BuildSaveFlow(methodContext, sys);
            BuildModifyFlow(methodContext, sys);
            BuildCreateFlow(methodContext, sys);
            BuildRemoveFlow(methodContext, sys);
            BuildPageFlow(methodContext, sys);
            BuildListFlow(methodContext, sys);
            BuildSearchFlow(methodContext, sys);
            BuildTreeFlow(methodContext, sys);
            BuildDetailFlow(methodContext, sys);
            BuildSummaryFlow(methodContext, sys);
            // BuildLinkFlow is only added for models whose IsActive flag is false. This matches
            // the !IsActive blocks in BuildEntryFlow and BuildCreateFlow, which reference the
            // label ajbi()+Name that BuildLinkFlow uses as its method name.
            if (!parameter.IsActive)
            {
                BuildLinkFlow(methodContext, sys);
            }
            // Rendering happens once, after all methods are on the class. Anything added to
            // classDef after this line would not appear in the returned string.
            return scriptBuilder.BuildScript(DallaRen.LanguageType.ZmScript);
        }

        /// <summary>
        /// Builds a method with three parameters whose body either runs a nested lookup-and-assign
        /// sequence or, when the mode or user-function test fails, is a single string node. Both
        /// branches create the method and its parameters first, so the signature is the same either
        /// way.
        /// </summary>
        internal void BuildFunctionFlow(ClassDef classDef, SysGlobal sys)
        {
            // Each builder uses its own catalog and flow. Types registered with flow.AddType in
            // one method therefore stay separate from every other method's.
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            // The three keys give the method name, type and description, in that order, as in
            // every other builder here. The returned method object is what AppendStep attaches
            // parameters to and what EmitStep fills.
            var method = classDef.CreateMethod(ResourceKeys.blnq(), ResourceKeys.ahxr(), ResourceKeys.blnr());
            // AppendStep returns the parameter's registered name as a string. Later nodes pass
            // that string to SetValue, LinkTarget2 or ReferenceName2 to refer to the parameter.
            // serviceParam, queryModelParam and objectParam are used that way further down.
            var serviceParam = AppendStep(flow, method, ResourceKeys.blns(), ResourceKeys.ajbc(), ResourceKeys.blnt());
            var queryModelParam = AppendStep(flow, method, ResourceKeys.bcuz(), ResourceKeys.ajbc(), ResourceKeys.blnu());
            var objectParam = AppendStep(flow, method, ResourceKeys.blnv(), ResourceKeys.aipx(), ResourceKeys.blnw());
            // Called after the parameters are added and before any node is created from this flow.
            // Every builder in this class keeps that same order.
            flow.AddBaseImports();
            // Both conditions must hold: ModeType is not 2 and userFunType is not Empty. If either
            // fails, control skips to the single-string body at the end of the method.
            if (ReadInitConfig().ModeType != 2 && ReadFlowContext().userFunType != UserFunType.Empty)
            {
                // Every shape comes from FlowModelRegister._CreateShape with a kind key and is
                // cast with `as`. If the registry returned another type for a key, the cast yields
                // null and the next member call throws NullReferenceException.
                var modelBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                modelBlock.SetKey(ResourceKeys.ayco());
                modelBlock.SetLabel(ResourceKeys.ajbc());
                // flow.AddType registers a local under the same key and label the block was given,
                // and returns the name that later nodes use to refer to it. Here modelKey is later
                // the link target for listLink and resultLink.
                var modelKey = flow.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                modelBlock.SetReference(modelKey);
                // The local's value is a link on the queryModelParam parameter whose one child is
                // the text LowerAlias followed by aqqu(). With LowerAlias "order", the text is
                // "order" plus that suffix.
                var modelLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                modelLink.Label2(ResourceKeys.ajbh());
                modelLink.LinkTarget2(queryModelParam);
                modelLink.Indent2(1);
                modelLink.Footer2(ResourceKeys.bcuz());
                var modelText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                modelText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.aqqu());
                modelLink.Children().Add(modelText);
                modelBlock.SetExpression(modelLink);
                // The second local is read from modelKey using the column's CamelCaseName. It must
                // be declared after modelKey, because its link targets the name that modelKey's
                // AddType returned.
                var listBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                listBlock.SetKey(ResourceKeys.blnx());
                listBlock.SetLabel(ResourceKeys.aipx());
                var listKey = flow.AddType(ResourceKeys.blnx(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                listBlock.SetReference(listKey);
                var listLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                listLink.Label2(ResourceKeys.aqib());
                listLink.LinkTarget2(modelKey);
                listLink.Indent2(1);
                listLink.Footer2(ResourceKeys.ayco());
                var listText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                listText.SetText(ReadFlowContext().Column.CamelCaseName);
                listLink.Children().Add(listText);
                listBlock.SetExpression(listLink);
                // The third local also reads from modelKey, with the fixed text awhh(). Its name,
                // resultKey, later becomes the key side of checkSpec.
                var resultBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                resultBlock.SetKey(ResourceKeys.axrt());
                resultBlock.SetLabel(ResourceKeys.ahwb());
                var resultKey = flow.AddType(ResourceKeys.axrt(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                resultBlock.SetReference(resultKey);
                var resultLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                resultLink.Label2(ResourceKeys.beng());
                resultLink.LinkTarget2(modelKey);
                resultLink.Indent2(1);
                resultLink.Footer2(ResourceKeys.ayco());
                var resultText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                resultText.SetText(ResourceKeys.awhh());
                resultLink.Children().Add(resultText);
                resultBlock.SetExpression(resultLink);
                // The fourth local is produced by a link on the flow's base library with one
                // ListNode argument. Its contents depend on IsRoleBased below.
                var objectBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                objectBlock.SetKey(ResourceKeys.awvb());
                objectBlock.SetLabel(ResourceKeys.ajaw());
                var objectKey = flow.AddType(ResourceKeys.awvb(), ResourceKeys.ajaw(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                objectBlock.SetReference(objectKey);
                var objectLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                objectLink.Label2(ResourceKeys.bkqn());
                objectLink.LinkTarget2(flow.GetBaseLibrary());
                objectLink.Indent2(1);
                objectLink.Footer2(ResourceKeys.ahxj());
                // Items are added to this list in order and SetCount is given the final count, so
                // every Add must happen before SetCount at the end.
                var argumentList = FlowModelRegister._CreateShape(ResourceKeys.aqgw(), flow) as ListNode;
                // In the role-based case the list receives five items: the role text, the key
                // column's GetSqlDot text, listKey as a named value, the key column text again,
                // and blny(). Otherwise it receives one fixed text.
                if (ReadFlowContext().IsRoleBased)
                {
                    var roleText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                    // The role text is joined from fixed keys and model values: LowerAlias appears
                    // twice, followed by the physical names of the sign, label and key columns, in
                    // that order. Changing the column order changes the generated text.
                    roleText.SetText(ResourceKeys.blnh() + ReadFlowContext().LowerAlias + ResourceKeys.blni() + ReadFlowContext().LowerAlias + ResourceKeys.blnj() + ReadFlowContext().SignColumn.PhysicalColumnName + ResourceKeys.ayct() + ReadFlowContext().LabelColumn.PhysicalColumnName + ResourceKeys.aycu() + ReadFlowContext().KeyColumn.PhysicalColumnName + ResourceKeys.ahyg());
                    argumentList.GetItems().Add(roleText);
                    var keyColumnText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                    keyColumnText.SetText(ReadFlowContext().KeyColumn.GetSqlDot());
                    argumentList.GetItems().Add(keyColumnText);
                    var listValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                    // The list local declared earlier is referenced here by name. listBlock must
                    // therefore be registered before objectBlock, which it is.
                    listValue.SetValue(listKey);
                    argumentList.GetItems().Add(listValue);
                    var keyColumnText2 = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                    keyColumnText2.SetText(ReadFlowContext().KeyColumn.GetSqlDot());
                    argumentList.GetItems().Add(keyColumnText2);
                    var roleTail = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                    roleTail.SetText(ResourceKeys.blny());
                    argumentList.GetItems().Add(roleTail);
                }
                else
                {
                    // In the non-role case the one text blnz() stands where the five role items
                    // would otherwise go.
                    var plainText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                    plainText.SetText(ResourceKeys.blnz());
                    argumentList.GetItems().Add(plainText);
                }
                // Three more items follow in both cases: the text bloa(), the objectParam
                // parameter, and the text aiyr().
                var closeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                closeText.SetText(ResourceKeys.bloa());
                argumentList.GetItems().Add(closeText);
                var objectValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                objectValue.SetValue(objectParam);
                argumentList.GetItems().Add(objectValue);
                var tailText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                tailText.SetText(ResourceKeys.aiyr());
                argumentList.GetItems().Add(tailText);
                // The count is read back from the list rather than hard-coded. The role branch
                // gives 5 + 3 = 8 items and the plain branch gives 1 + 3 = 4.
                argumentList.SetCount(argumentList.GetItems().Count);
                objectLink.Children().Add(argumentList);
                objectBlock.SetExpression(objectLink);
                // The PairNode binds a new local, pairKey, registered under bccq() as ajbc(), to
                // the objectKey value. itemsLink, valueLink and the tail of this method all refer
                // to pairKey.
                var pairNode = FlowModelRegister._CreateShape(ResourceKeys.aqhx(), flow) as PairNode;
                var pairKey = flow.AddType(ResourceKeys.bccq(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                pairNode.BindingName = pairKey;
                var pairValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                pairValue.SetValue(objectKey);
                pairNode.SetChildNode(pairValue);
                // itemsBlock is attached to pairNode through SetExtraNode further down, not
                // through Child. It declares itemsKey by reading apvr() from pairKey.
                var itemsBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                itemsBlock.SetKey(ResourceKeys.blob());
                itemsBlock.SetLabel(ResourceKeys.aipx());
                var itemsKey = flow.AddType(ResourceKeys.blob(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                itemsBlock.SetReference(itemsKey);
                var itemsLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                itemsLink.Label2(ResourceKeys.aqib());
                itemsLink.LinkTarget2(pairKey);
                itemsLink.Indent2(1);
                itemsLink.Footer2(ResourceKeys.bccq());
                var itemsText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                itemsText.SetText(ResourceKeys.apvr());
                itemsLink.Children().Add(itemsText);
                itemsBlock.SetExpression(itemsLink);
                // This table is enabled and uses three slots. Its key is checkSpec, its item is
                // assignElement, and its footer holds innerTable, so the two tables nest.
                var checkTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                checkTable.Count(0);
                checkTable.IsEnabled(true);
                // The dictionary spec pairs resultKey as KeyType with the literal aizx() as
                // ValueType, under the label aibk().
                var checkSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), flow) as DictionaryTypeSpec;
                checkSpec.Label = ResourceKeys.aibk();
                var checkValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                checkValue.SetValue(resultKey);
                checkSpec.KeyType = checkValue;
                var checkLiteral = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), flow) as LiteralBlock;
                checkLiteral.SetValue(ResourceKeys.aizx());
                checkSpec.ValueType = checkLiteral;
                checkTable.KeyNode(checkSpec);
                // Writes into the serviceParam parameter with the itemsKey local and the text
                // aiey(). The same shape appears twice more below; only the final text differs.
                var assignElement = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                assignElement.Label2(ResourceKeys.ajbf());
                assignElement.ReferenceName2(serviceParam);
                assignElement.Indent2(2);
                assignElement.Footer2(ResourceKeys.blns());
                var assignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                assignValue.SetValue(itemsKey);
                assignElement.Children().Add(assignValue);
                var assignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
                assignText.ValueText(ResourceKeys.aiey());
                assignElement.Children().Add(assignText);
                checkTable.ItemNode(assignElement);
                // The inner table, also enabled, keys on a ValueElement whose child is a link
                // reading bloc() from pairKey.
                var innerTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                innerTable.Count(0);
                innerTable.IsEnabled(true);
                var valueElement = FlowModelRegister._CreateShape(ResourceKeys.awru(), flow) as ValueElement;
                valueElement.Label2(ResourceKeys.bksa());
                valueElement.Value2(ResourceKeys.auzn());
                valueElement.Indent2(1);
                valueElement.Footer2(ResourceKeys.auzn());
                var valueLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                valueLink.Label2(ResourceKeys.aqib());
                valueLink.LinkTarget2(pairKey);
                valueLink.Indent2(1);
                valueLink.Footer2(ResourceKeys.bccq());
                var valueText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                valueText.SetText(ResourceKeys.bloc());
                valueLink.Children().Add(valueText);
                valueElement.Children().Add(valueLink);
                innerTable.KeyNode(valueElement);
                // The item slot of innerTable assigns itemsKey with the text aibb(). This is the
                // only one of the three assignments that uses aibb() rather than aiey().
                var trueAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                trueAssign.Label2(ResourceKeys.ajbf());
                trueAssign.ReferenceName2(serviceParam);
                trueAssign.Indent2(2);
                trueAssign.Footer2(ResourceKeys.blns());
                var trueAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                trueAssignValue.SetValue(itemsKey);
                trueAssign.Children().Add(trueAssignValue);
                var trueAssignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
                trueAssignText.ValueText(ResourceKeys.aibb());
                trueAssign.Children().Add(trueAssignText);
                innerTable.ItemNode(trueAssign);
                // The footer slot repeats the outer item's assignment with aiey(). Both footer and
                // item therefore need their own node instances, since each node is placed in one
                // slot.
                var falseAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                falseAssign.Label2(ResourceKeys.ajbf());
                falseAssign.ReferenceName2(serviceParam);
                falseAssign.Indent2(2);
                falseAssign.Footer2(ResourceKeys.blns());
                var falseAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                falseAssignValue.SetValue(itemsKey);
                falseAssign.Children().Add(falseAssignValue);
                var falseAssignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
                falseAssignText.ValueText(ResourceKeys.aiey());
                falseAssign.Children().Add(falseAssignText);
                innerTable.FooterNode(falseAssign);
                checkTable.FooterNode(innerTable);
                // The tree is wired from the inside out only after every node exists. The
                // resulting chain is modelBlock, listBlock, resultBlock, objectBlock, pairNode,
                // with itemsBlock and checkTable under pairNode.
                itemsBlock.Child = checkTable;
                pairNode.SetExtraNode(itemsBlock);
                objectBlock.Child = pairNode;
                resultBlock.Child = objectBlock;
                listBlock.Child = resultBlock;
                modelBlock.Child = listBlock;
                // modelBlock is the root handed to EmitStep. The return keeps the fallback body
                // below from being emitted a second time for the same method.
                EmitStep(method, catalog, modelBlock, flow, sys, DallaRen.LanguageType.ZmScript);
                return;
            }
            // Fallback body when the mode or user-function test fails: one string node with
            // blod(). The three parameters declared above remain on the method.
            var emptyBody = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            emptyBody.SetValue(ResourceKeys.blod());
            EmitStep(method, catalog, emptyBody, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Builds a method whose body is a disabled table keyed on a service call with five
        /// arguments, followed by a chain that records every parameter. BuildSaveFlow and
        /// BuildModifyFlow repeat this shape with a different method name and parameter list.
        /// </summary>
        internal void BuildLookupFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.bloe(), ResourceKeys.aizj(), ResourceKeys.blof());
            method.Kind = ResourceKeys.blog();
            // Collects what AppendRecordedStep records for each parameter. CreateChain later reads
            // the list as name/value pairs, so its entries must stay in pairs, as the hand-written
            // pairs in BuildEntryFlow show.
            List<string> queue_ServiceHandMappingActived = new List<string>();
            // The return value is not kept because nothing in the body refers to this first
            // parameter directly; it still reaches the chain through the recorded list.
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bepm(), ResourceKeys.azmh(), ResourceKeys.bloh());
            var serviceParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            var listParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blnv(), ResourceKeys.aipx(), ResourceKeys.blnw());
            var modelParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.apfp(), ResourceKeys.aipx(), ResourceKeys.bloj());
            var keyParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blok(), ResourceKeys.aizj(), ResourceKeys.blol());
            flow.AddBaseImports();
            // IsEnabled(false) here, unlike the enabled tables in BuildFunctionFlow. Every other
            // table built in this class after that method is also disabled.
            var ifStatement_AutoExecuteSql = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            ifStatement_AutoExecuteSql.Count(0);
            ifStatement_AutoExecuteSql.IsEnabled(false);
            // The key is a MemberTypeSpec wrapping a link labelled blom() on the base library.
            // That link's children are the service parameter, the model's Alias text, then the
            // list, model and key parameters, in that order.
            var methodInvoke_Service = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var addChildBlock_ParameterList = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            addChildBlock_ParameterList.Label2(ResourceKeys.blom());
            addChildBlock_ParameterList.LinkTarget2(flow.GetBaseLibrary());
            addChildBlock_ParameterList.Indent2(5);
            addChildBlock_ParameterList.Footer2(ResourceKeys.ahxj());
            var serviceValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            serviceValue.SetValue(serviceParam);
            addChildBlock_ParameterList.Children().Add(serviceValue);
            var aliasText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            aliasText.SetText(ReadFlowContext().Alias);
            addChildBlock_ParameterList.Children().Add(aliasText);
            var listValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            listValue.SetValue(listParam);
            addChildBlock_ParameterList.Children().Add(listValue);
            var modelValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            modelValue.SetValue(modelParam);
            addChildBlock_ParameterList.Children().Add(modelValue);
            var keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            keyValue.SetValue(keyParam);
            addChildBlock_ParameterList.Children().Add(keyValue);
            methodInvoke_Service.MemberType = addChildBlock_ParameterList;
            ifStatement_AutoExecuteSql.KeyNode(methodInvoke_Service);
            // The item slot is a ContainerStep named alrh() whose body is the text aibb(). The
            // same step shape recurs across the CRUD-style builders.
            var returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), flow) as ContainerStep;
            returnStep.SetName(ResourceKeys.alrh());
            var returnText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            returnText.ValueText(ResourceKeys.aibb());
            returnStep.SetBody(returnText);
            ifStatement_AutoExecuteSql.ItemNode(returnStep);
            // The chain hangs under the table as its Child and is built from every recorded entry,
            // so adding a recorded parameter also adds one assignment to the chain.
            ifStatement_AutoExecuteSql.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, ifStatement_AutoExecuteSql, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Builds a method that tests the valueParam parameter through a series of disabled tables.
        /// Each table reads one fixed or model-derived name from valueParam and assigns a result
        /// back into it. Which tables exist depends on IsActive and on the mode test; LinkChain
        /// joins them in list order and always ends with a call chain.
        /// </summary>
        internal void BuildEntryFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blon(), ResourceKeys.aizj(), ResourceKeys.bloo());
            method.Kind = ResourceKeys.blop();
            // AppendStep rather than AppendRecordedStep: the final chain here is given its pairs
            // by hand instead of from a recorded list.
            var serviceParam = AppendStep(flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            var listParam = AppendStep(flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blor());
            var valueParam = AppendStep(flow, method, ResourceKeys.ajay(), ResourceKeys.auzq(), ResourceKeys.bkxa());
            var modelParam = AppendStep(flow, method, ResourceKeys.blos(), ResourceKeys.aizj(), ResourceKeys.blot());
            var keyParam = AppendStep(flow, method, ResourceKeys.blou(), ResourceKeys.aizj(), ResourceKeys.blol());
            flow.AddBaseImports();
            // The first table, keyed on reading blow() from valueParam, is the root passed to
            // EmitStep. All later tables sit under its Child through LinkChain.
            var entryTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            entryTable.Count(0);
            entryTable.IsEnabled(false);
            var entryLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            entryLink.Label2(ResourceKeys.blov());
            entryLink.LinkTarget2(valueParam);
            entryLink.Indent2(1);
            entryLink.Footer2(ResourceKeys.ajay());
            var entryText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            entryText.SetText(ResourceKeys.blow());
            entryLink.Children().Add(entryText);
            entryTable.KeyNode(entryLink);
            // Declares blow() as a local of type ajbp() from a SingleStringNode2 value, then
            // writes it back into valueParam under the same name blow().
            var entryBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            entryBlock.SetKey(ResourceKeys.blow());
            entryBlock.SetLabel(ResourceKeys.ajbp());
            var entryKey = flow.AddType(ResourceKeys.blow(), ResourceKeys.ajbp(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            entryBlock.SetReference(entryKey);
            var entryValue = FlowModelRegister._CreateShape(ResourceKeys.bcux(), flow) as SingleStringNode2;
            entryValue.Value = ResourceKeys.ajbp();
            entryBlock.SetExpression(entryValue);
            var entryAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
            entryAssign.Label2(ResourceKeys.blox());
            entryAssign.ReferenceName2(valueParam);
            entryAssign.Indent2(2);
            entryAssign.Footer2(ResourceKeys.ajay());
            var entryAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            entryAssignText.SetText(ResourceKeys.blow());
            entryAssign.Children().Add(entryAssignText);
            var entryAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            entryAssignValue.SetValue(entryKey);
            entryAssign.Children().Add(entryAssignValue);
            entryBlock.Child = entryAssign;
            entryTable.ItemNode(entryBlock);
            // The default table is always first in the list. It writes bloy() into valueParam with
            // a fresh ajbp() string node.
            var defaultTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            defaultTable.Count(0);
            defaultTable.IsEnabled(false);
            var defaultLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            defaultLink.Label2(ResourceKeys.blov());
            defaultLink.LinkTarget2(valueParam);
            defaultLink.Indent2(1);
            defaultLink.Footer2(ResourceKeys.ajay());
            var defaultText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            defaultText.SetText(ResourceKeys.bloy());
            defaultLink.Children().Add(defaultText);
            defaultTable.KeyNode(defaultLink);
            var defaultAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
            defaultAssign.Label2(ResourceKeys.blox());
            defaultAssign.ReferenceName2(valueParam);
            defaultAssign.Indent2(2);
            defaultAssign.Footer2(ResourceKeys.ajay());
            var defaultAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            defaultAssignText.SetText(ResourceKeys.bloy());
            defaultAssign.Children().Add(defaultAssignText);
            var defaultAssignValue = FlowModelRegister._CreateShape(ResourceKeys.bcux(), flow) as SingleStringNode2;
            defaultAssignValue.Value = ResourceKeys.ajbp();
            defaultAssign.Children().Add(defaultAssignValue);
            defaultTable.ItemNode(defaultAssign);
            // Holds the tables in the order they should be linked. The active, mode and result
            // tables are added conditionally, and endNode is added last in every case.
            List<LineEndWriter> chain = new List<LineEndWriter>();
            chain.Add(defaultTable);
            // Declared before the conditional blocks but assigned only after them, so the call
            // chain is built once, from the same pairs, whichever blocks were added.
            ReferenceNode endNode;
            // Only models with IsActive false get this table, which reads LowerCamelName from
            // valueParam and assigns an id built from a new record.
            if (!ReadFlowContext().IsActive)
            {
                var activeTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                activeTable.Count(0);
                activeTable.IsEnabled(false);
                var activeLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                activeLink.Label2(ResourceKeys.blov());
                activeLink.LinkTarget2(valueParam);
                activeLink.Indent2(1);
                activeLink.Footer2(ResourceKeys.ajay());
                var activeText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                activeText.SetText(ReadFlowContext().LowerCamelName);
                activeLink.Children().Add(activeText);
                activeTable.KeyNode(activeLink);
                // recordKey comes from a link labelled aqgg() on the base library with no
                // children. activeIdLink then passes recordKey as the argument that produces the
                // id.
                var recordBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                recordBlock.SetKey(ResourceKeys.bloz());
                recordBlock.SetLabel(ResourceKeys.aqge());
                var recordKey = flow.AddType(ResourceKeys.bloz(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                recordBlock.SetReference(recordKey);
                var recordLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                recordLink.Label2(ResourceKeys.aqgg());
                recordLink.LinkTarget2(flow.GetBaseLibrary());
                recordLink.Indent2(0);
                recordLink.Footer2(ResourceKeys.ahxj());
                recordBlock.SetExpression(recordLink);
                // The id local takes its name from LowerCamelName and its type from GetIdType. Its
                // link label is ajbi() followed by Name, the same text BuildLinkFlow uses as its
                // method name.
                var activeIdBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                activeIdBlock.SetKey(ReadFlowContext().LowerCamelName);
                activeIdBlock.SetLabel(ReadFlowContext().GetIdType);
                var activeIdKey = flow.AddType(ReadFlowContext().LowerCamelName, ReadFlowContext().GetIdType, ResourceKeys.ahpr(), ResourceKeys.ahpr());
                activeIdBlock.SetReference(activeIdKey);
                var activeIdLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                activeIdLink.Label2(ResourceKeys.ajbi() + ReadFlowContext().Name);
                activeIdLink.LinkTarget2(flow.GetBaseLibrary());
                activeIdLink.Indent2(1);
                activeIdLink.Footer2(ResourceKeys.ahxj());
                var activeIdValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                activeIdValue.SetValue(recordKey);
                activeIdLink.Children().Add(activeIdValue);
                activeIdBlock.SetExpression(activeIdLink);
                var activeAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                activeAssign.Label2(ResourceKeys.blox());
                activeAssign.ReferenceName2(valueParam);
                activeAssign.Indent2(2);
                activeAssign.Footer2(ResourceKeys.ajay());
                var activeAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                activeAssignText.SetText(ReadFlowContext().LowerCamelName);
                activeAssign.Children().Add(activeAssignText);
                var activeAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                activeAssignValue.SetValue(activeIdKey);
                activeAssign.Children().Add(activeAssignValue);
                activeIdBlock.Child = activeAssign;
                recordBlock.Child = activeIdBlock;
                activeTable.ItemNode(recordBlock);
                chain.Add(activeTable);
            }
            // Same mode and user-function test as BuildFunctionFlow. When it holds, two more
            // tables join the chain: one for the mode pair and one for the result list.
            if (ReadInitConfig().ModeType != 2 && ReadFlowContext().userFunType != UserFunType.Empty)
            {
                var modeTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                modeTable.Count(0);
                modeTable.IsEnabled(false);
                // The mode table's key is a KeyValueSpec whose two sides both read from
                // valueParam, one with blpa() and one with blpb(). These are the same two names
                // the nested first and third tables test.
                var modePair = FlowModelRegister._CreateShape(ResourceKeys.awtx(), flow) as KeyValueSpec;
                modePair.Label = ResourceKeys.aidf();
                var modePairKey = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                modePairKey.Label2(ResourceKeys.blov());
                modePairKey.LinkTarget2(valueParam);
                modePairKey.Indent2(1);
                modePairKey.Footer2(ResourceKeys.ajay());
                var modePairKeyText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                modePairKeyText.SetText(ResourceKeys.blpa());
                modePairKey.Children().Add(modePairKeyText);
                modePair.KeyType = modePairKey;
                var modePairValue = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                modePairValue.Label2(ResourceKeys.blov());
                modePairValue.LinkTarget2(valueParam);
                modePairValue.Indent2(1);
                modePairValue.Footer2(ResourceKeys.ajay());
                var modePairValueText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                modePairValueText.SetText(ResourceKeys.blpb());
                modePairValue.Children().Add(modePairValueText);
                modePair.ValueType = modePairValue;
                modeTable.KeyNode(modePair);
                // Six locals are declared in sequence and each depends on the one before: idKey,
                // then queryKey from idKey, then serviceKey from queryKey, then keyName and
                // listKey both from serviceKey.
                var idBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                idBlock.SetKey(ResourceKeys.bcuy());
                idBlock.SetLabel(ResourceKeys.aqge());
                var idKey = flow.AddType(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                idBlock.SetReference(idKey);
                var idLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                idLink.Label2(ResourceKeys.aqgg());
                idLink.LinkTarget2(flow.GetBaseLibrary());
                idLink.Indent2(0);
                idLink.Footer2(ResourceKeys.ahxj());
                idBlock.SetExpression(idLink);
                var queryBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                queryBlock.SetKey(ResourceKeys.bcuz());
                queryBlock.SetLabel(ResourceKeys.ajbc());
                var queryKey = flow.AddType(ResourceKeys.bcuz(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                queryBlock.SetReference(queryKey);
                var queryLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                queryLink.Label2(ResourceKeys.bcva());
                queryLink.LinkTarget2(flow.GetBaseLibrary());
                queryLink.Indent2(1);
                queryLink.Footer2(ResourceKeys.ahxj());
                var queryValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                queryValue.SetValue(idKey);
                queryLink.Children().Add(queryValue);
                queryBlock.SetExpression(queryLink);
                var serviceBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                serviceBlock.SetKey(ResourceKeys.bcvb());
                serviceBlock.SetLabel(ResourceKeys.ajbc());
                var serviceKey = flow.AddType(ResourceKeys.bcvb(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                serviceBlock.SetReference(serviceKey);
                var serviceLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                serviceLink.Label2(ResourceKeys.ajbh());
                serviceLink.LinkTarget2(queryKey);
                serviceLink.Indent2(1);
                serviceLink.Footer2(ResourceKeys.bcuz());
                var serviceText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                serviceText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.aqqu());
                serviceLink.Children().Add(serviceText);
                serviceBlock.SetExpression(serviceLink);
                // The key's label joins ajbi(), GetSeqType and ajbj(). BuildLinkFlow builds its
                // call label the same way, so a change to one should be mirrored in the other.
                var keyBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                keyBlock.SetKey(ResourceKeys.aycp());
                keyBlock.SetLabel(ReadFlowContext().GetIdType);
                var keyName = flow.AddType(ResourceKeys.aycp(), ReadFlowContext().GetIdType, ResourceKeys.ahpr(), ResourceKeys.ahpr());
                keyBlock.SetReference(keyName);
                var keyLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                keyLink.Label2(ResourceKeys.ajbi() + ReadFlowContext().GetSeqType + ResourceKeys.ajbj());
                keyLink.LinkTarget2(serviceKey);
                keyLink.Indent2(1);
                keyLink.Footer2(ResourceKeys.bcvb());
                var keyText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                keyText.SetText(ReadFlowContext().Column.CamelCaseName);
                keyLink.Children().Add(keyText);
                keyBlock.SetExpression(keyLink);
                var listBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                listBlock.SetKey(ResourceKeys.ayab());
                listBlock.SetLabel(ResourceKeys.aipx());
                var listKey = flow.AddType(ResourceKeys.ayab(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                listBlock.SetReference(listKey);
                var listLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                listLink.Label2(ResourceKeys.aqib());
                listLink.LinkTarget2(serviceKey);
                listLink.Indent2(1);
                listLink.Footer2(ResourceKeys.bcvb());
                var listText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                listText.SetText(ResourceKeys.ajsv());
                listLink.Children().Add(listText);
                listBlock.SetExpression(listLink);
                // The first inner table checks blpa() and assigns keyName back under blpa(). Its
                // assignment carries secondTable as Child, which assigns listKey under blpc().
                var firstTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                firstTable.Count(0);
                firstTable.IsEnabled(false);
                var firstLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                firstLink.Label2(ResourceKeys.blov());
                firstLink.LinkTarget2(valueParam);
                firstLink.Indent2(1);
                firstLink.Footer2(ResourceKeys.ajay());
                var firstText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                firstText.SetText(ResourceKeys.blpa());
                firstLink.Children().Add(firstText);
                firstTable.KeyNode(firstLink);
                var firstAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                firstAssign.Label2(ResourceKeys.blox());
                firstAssign.ReferenceName2(valueParam);
                firstAssign.Indent2(2);
                firstAssign.Footer2(ResourceKeys.ajay());
                var firstAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                firstAssignText.SetText(ResourceKeys.blpa());
                firstAssign.Children().Add(firstAssignText);
                var firstAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                firstAssignValue.SetValue(keyName);
                firstAssign.Children().Add(firstAssignValue);
                // secondTable hangs from firstAssign rather than from firstTable, so it sits
                // inside the blpa() item instead of following the table.
                var secondTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                secondTable.Count(0);
                secondTable.IsEnabled(false);
                var secondLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                secondLink.Label2(ResourceKeys.blov());
                secondLink.LinkTarget2(valueParam);
                secondLink.Indent2(1);
                secondLink.Footer2(ResourceKeys.ajay());
                var secondText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                secondText.SetText(ResourceKeys.blpc());
                secondLink.Children().Add(secondText);
                secondTable.KeyNode(secondLink);
                var secondAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                secondAssign.Label2(ResourceKeys.blox());
                secondAssign.ReferenceName2(valueParam);
                secondAssign.Indent2(2);
                secondAssign.Footer2(ResourceKeys.ajay());
                var secondAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                secondAssignText.SetText(ResourceKeys.blpc());
                secondAssign.Children().Add(secondAssignText);
                var secondAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                secondAssignValue.SetValue(listKey);
                secondAssign.Children().Add(secondAssignValue);
                secondTable.ItemNode(secondAssign);
                firstAssign.Child = secondTable;
                firstTable.ItemNode(firstAssign);
                // The third table mirrors the first with blpb(), and its assignment likewise
                // carries fourthTable, which assigns listKey under blpd().
                var thirdTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                thirdTable.Count(0);
                thirdTable.IsEnabled(false);
                var thirdLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                thirdLink.Label2(ResourceKeys.blov());
                thirdLink.LinkTarget2(valueParam);
                thirdLink.Indent2(1);
                thirdLink.Footer2(ResourceKeys.ajay());
                var thirdText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                thirdText.SetText(ResourceKeys.blpb());
                thirdLink.Children().Add(thirdText);
                thirdTable.KeyNode(thirdLink);
                var thirdAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                thirdAssign.Label2(ResourceKeys.blox());
                thirdAssign.ReferenceName2(valueParam);
                thirdAssign.Indent2(2);
                thirdAssign.Footer2(ResourceKeys.ajay());
                var thirdAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                thirdAssignText.SetText(ResourceKeys.blpb());
                thirdAssign.Children().Add(thirdAssignText);
                var thirdAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                thirdAssignValue.SetValue(keyName);
                thirdAssign.Children().Add(thirdAssignValue);
                // fourthTable pairs with thirdTable the way secondTable pairs with firstTable;
                // only the names blpb() and blpd() differ.
                var fourthTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                fourthTable.Count(0);
                fourthTable.IsEnabled(false);
                var fourthLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                fourthLink.Label2(ResourceKeys.blov());
                fourthLink.LinkTarget2(valueParam);
                fourthLink.Indent2(1);
                fourthLink.Footer2(ResourceKeys.ajay());
                var fourthText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                fourthText.SetText(ResourceKeys.blpd());
                fourthLink.Children().Add(fourthText);
                fourthTable.KeyNode(fourthLink);
                var fourthAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                fourthAssign.Label2(ResourceKeys.blox());
                fourthAssign.ReferenceName2(valueParam);
                fourthAssign.Indent2(2);
                fourthAssign.Footer2(ResourceKeys.ajay());
                var fourthAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                fourthAssignText.SetText(ResourceKeys.blpd());
                fourthAssign.Children().Add(fourthAssignText);
                var fourthAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                fourthAssignValue.SetValue(listKey);
                fourthAssign.Children().Add(fourthAssignValue);
                fourthTable.ItemNode(fourthAssign);
                thirdAssign.Child = fourthTable;
                thirdTable.ItemNode(thirdAssign);
                // thirdTable follows firstTable as its Child, and the whole run hangs under
                // listBlock. The result is the chain idBlock, queryBlock, serviceBlock, keyBlock,
                // listBlock, firstTable, thirdTable.
                firstTable.Child = thirdTable;
                listBlock.Child = firstTable;
                keyBlock.Child = listBlock;
                serviceBlock.Child = keyBlock;
                queryBlock.Child = serviceBlock;
                idBlock.Child = queryBlock;
                modeTable.ItemNode(idBlock);
                chain.Add(modeTable);
                // Added to the list after modeTable, so inside the mode branch the result table
                // always follows the mode table.
                var resultTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                resultTable.Count(0);
                resultTable.IsEnabled(false);
                var resultLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                resultLink.Label2(ResourceKeys.blov());
                resultLink.LinkTarget2(valueParam);
                resultLink.Indent2(1);
                resultLink.Footer2(ResourceKeys.ajay());
                var resultText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                resultText.SetText(ResourceKeys.awui());
                resultLink.Children().Add(resultText);
                resultTable.KeyNode(resultLink);
                var resultBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                resultBlock.SetKey(ResourceKeys.awui());
                resultBlock.SetLabel(ResourceKeys.aipx());
                var resultKey = flow.AddType(ResourceKeys.awui(), ResourceKeys.aipx(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                resultBlock.SetReference(resultKey);
                // The result list comes from a link labelled blpe() on the base library with two
                // arguments: listParam, then valueParam.
                var resultArgs = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                resultArgs.Label2(ResourceKeys.blpe());
                resultArgs.LinkTarget2(flow.GetBaseLibrary());
                resultArgs.Indent2(2);
                resultArgs.Footer2(ResourceKeys.ahxj());
                var resultService = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                resultService.SetValue(listParam);
                resultArgs.Children().Add(resultService);
                var resultValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                resultValue.SetValue(valueParam);
                resultArgs.Children().Add(resultValue);
                resultBlock.SetExpression(resultArgs);
                var resultAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                resultAssign.Label2(ResourceKeys.blox());
                resultAssign.ReferenceName2(valueParam);
                resultAssign.Indent2(2);
                resultAssign.Footer2(ResourceKeys.ajay());
                var resultAssignText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                resultAssignText.SetText(ResourceKeys.awui());
                resultAssign.Children().Add(resultAssignText);
                var resultAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                resultAssignValue.SetValue(resultKey);
                resultAssign.Children().Add(resultAssignValue);
                resultBlock.Child = resultAssign;
                resultTable.ItemNode(resultBlock);
                chain.Add(resultTable);
            }
            // Pairs are given as name key then parameter. For example, anik() goes with
            // serviceParam and blou() with keyParam, giving five assignments. The method name
            // passed is ResourceKeys.blon(), the key given to CreateMethod above, rather than
            // method.Name.
            endNode = CreateChain(flow, ResourceKeys.blon(), new string[] { ResourceKeys.anik(), serviceParam, ResourceKeys.blpf(), listParam, ResourceKeys.ajay(), valueParam, ResourceKeys.blos(), modelParam, ResourceKeys.blou(), keyParam });
            chain.Add(endNode);
            // The list's order decides the order handed to LinkChain: default, then active if
            // present, then mode and result if present, then endNode.
            entryTable.Child = LinkChain(chain);
            EmitStep(method, catalog, entryTable, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Convenience wrapper that always asks for the call to be made as a ContainerStep, and
        /// discards the tail node that AppendKeyValueChain reports.
        /// </summary>
        internal static ReferenceNode CreateChain(
            TypeRegistry methodContext
            , string methodName
            , params string[] keyValues)
        {
            // Starts as null and is overwritten by AppendKeyValueChain before use, so the value
            // given here is never read.
            LineEndWriter mostCurrentBlock = null;
            return AppendKeyValueChain(methodContext, methodName, true, ref mostCurrentBlock, keyValues);
        }

        /// <summary>
        /// Builds a linked run: a head node holding a new local, one assignment per name/value
        /// pair, and a final call to methodName that passes that local. The ref parameter reports
        /// the last node so a caller could keep appending after it.
        /// </summary>
        internal static ReferenceNode AppendKeyValueChain(
              TypeRegistry methodContext
              , string methodName
              , bool automaticExecuteWhenConditionTruth
              , ref LineEndWriter mostCurrentBlock
              , params string[] keyValues)
        {
            // The head references a new local registered under blpg() with type ajbc(). Every pair
            // assignment and the final call use that local's name, vsID.
            var chainHead = FlowModelRegister._CreateShape(ResourceKeys.aqgi(), methodContext) as ReferenceNode;
            var vsID = methodContext.AddType(ResourceKeys.blpg(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            chainHead.SetReference(vsID);
            mostCurrentBlock = chainHead;
            // With null or fewer than two entries no assignments are built, and the chain goes
            // straight from the head to the call.
            if (keyValues != null && keyValues.Length > 1)
            {
                // Steps by two and stops while one full pair remains. With five entries, i takes 0
                // and 2, and index 4 has no partner and is skipped.
                for (int i = 0; i < keyValues.Length - 1; i += 2)
                {
                    var addChildBlock_ParameterList = FlowModelRegister._CreateShape(ResourceKeys.aqif(), methodContext) as ReferenceElement;
                    addChildBlock_ParameterList.Label2(ResourceKeys.ajbf());
                    addChildBlock_ParameterList.ReferenceName2(vsID);
                    addChildBlock_ParameterList.Indent2(2);
                    addChildBlock_ParameterList.Footer2(ResourceKeys.blpg());
                    var statementString = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), methodContext) as TextValueNode2;
                    // Even index: written as plain text, the name of the entry. The following odd
                    // index is written as a named value referring to the parameter.
                    statementString.SetText(keyValues[i]);
                    addChildBlock_ParameterList.Children().Add(statementString);
                    var statementObject = FlowModelRegister._CreateShape(ResourceKeys.aqij(), methodContext) as NamedValueNode;
                    statementObject.SetValue(keyValues[i + 1]);
                    addChildBlock_ParameterList.Children().Add(statementObject);
                    // The new node is attached to the current tail and then becomes the tail. This
                    // keeps pairs in input order: the first pair sits directly under the head.
                    mostCurrentBlock.Child = addChildBlock_ParameterList;
                    mostCurrentBlock = addChildBlock_ParameterList;
                }
            }
            // True: the call is wrapped in a ContainerStep named alrh() with a link body. False:
            // the call is a bare ReferenceElement. Both call methodName with vsID.
            if (automaticExecuteWhenConditionTruth)
            {
                var returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), methodContext) as ContainerStep;
                returnStep.SetName(ResourceKeys.alrh());
                var invokeLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), methodContext) as LinkElement;
                invokeLink.Label2(ResourceKeys.blph());
                invokeLink.LinkTarget2(methodContext.GetBaseLibrary());
                invokeLink.Indent2(2);
                invokeLink.Footer2(ResourceKeys.ahxj());
                // AddAction names the method to call and AddReference passes the vsID local. Both
                // register through methodContext, the same flow that declared vsID.
                invokeLink.AddAction(methodContext, methodName);
                invokeLink.AddReference(methodContext, vsID);
                returnStep.SetBody(invokeLink);
                mostCurrentBlock.Child = returnStep;
                mostCurrentBlock = returnStep;
            }
            else
            {
                // Non-step variant: the same label, target and arguments, but no alrh() container
                // around it.
                var invokeElement = FlowModelRegister._CreateShape(ResourceKeys.aqif(), methodContext) as ReferenceElement;
                invokeElement.Label2(ResourceKeys.blph());
                invokeElement.ReferenceName2(methodContext.GetBaseLibrary());
                invokeElement.Indent2(2);
                invokeElement.Footer2(ResourceKeys.ahxj());
                invokeElement.AddAction(methodContext, methodName);
                invokeElement.AddReference(methodContext, vsID);
                mostCurrentBlock.Child = invokeElement;
                mostCurrentBlock = invokeElement;
            }
            // Returns the head, not the tail, so callers can hang the whole run under a table's
            // Child or another node.
            return chainHead;
        }
        /// <summary>
        /// Same shape as BuildLookupFlow, with its own method name and description, a different
        /// first parameter (akhd() of type awut()), and blpl() as the key parameter's description.
        /// </summary>
        internal void BuildSaveFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blpi(), ResourceKeys.aizj(), ResourceKeys.blpj());
            method.Kind = ResourceKeys.blog();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            // Recorded but not stored: the first parameter only reaches the body through the chain
            // built from the recorded list.
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.akhd(), ResourceKeys.awut(), ResourceKeys.blpk());
            var serviceParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            var listParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blnv(), ResourceKeys.aipx(), ResourceKeys.blnw());
            var modelParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.apfp(), ResourceKeys.aipx(), ResourceKeys.bloj());
            var keyParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blok(), ResourceKeys.aizj(), ResourceKeys.blpl());
            flow.AddBaseImports();
            var ifStatement_AutoExecuteSql = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            ifStatement_AutoExecuteSql.Count(0);
            ifStatement_AutoExecuteSql.IsEnabled(false);
            var methodInvoke_Service = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var addChildBlock_ParameterList = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            addChildBlock_ParameterList.Label2(ResourceKeys.blom());
            addChildBlock_ParameterList.LinkTarget2(flow.GetBaseLibrary());
            addChildBlock_ParameterList.Indent2(5);
            addChildBlock_ParameterList.Footer2(ResourceKeys.ahxj());
            var serviceValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            serviceValue.SetValue(serviceParam);
            addChildBlock_ParameterList.Children().Add(serviceValue);
            var aliasText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            aliasText.SetText(ReadFlowContext().Alias);
            addChildBlock_ParameterList.Children().Add(aliasText);
            var listValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            listValue.SetValue(listParam);
            addChildBlock_ParameterList.Children().Add(listValue);
            var modelValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            modelValue.SetValue(modelParam);
            addChildBlock_ParameterList.Children().Add(modelValue);
            var keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            keyValue.SetValue(keyParam);
            addChildBlock_ParameterList.Children().Add(keyValue);
            methodInvoke_Service.MemberType = addChildBlock_ParameterList;
            ifStatement_AutoExecuteSql.KeyNode(methodInvoke_Service);
            var returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), flow) as ContainerStep;
            returnStep.SetName(ResourceKeys.alrh());
            var returnText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            returnText.ValueText(ResourceKeys.aibb());
            returnStep.SetBody(returnText);
            ifStatement_AutoExecuteSql.ItemNode(returnStep);
            // Every recorded parameter, including the first, is passed to the chain. Reordering
            // the AppendRecordedStep calls therefore reorders the assignments.
            ifStatement_AutoExecuteSql.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, ifStatement_AutoExecuteSql, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Same shape again, but with no extra first parameter: four recorded parameters, all also
        /// passed directly to the service call.
        /// </summary>
        internal void BuildModifyFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blpm(), ResourceKeys.aizj(), ResourceKeys.blpn());
            method.Kind = ResourceKeys.blog();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            // The service parameter is the first recorded entry here, so it becomes the chain's
            // first assignment.
            var serviceParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            var listParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blnv(), ResourceKeys.aipx(), ResourceKeys.blnw());
            var modelParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.apfp(), ResourceKeys.aipx(), ResourceKeys.bloj());
            var keyParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blok(), ResourceKeys.aizj(), ResourceKeys.blpl());
            flow.AddBaseImports();
            var ifStatement_AutoExecuteSql = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            ifStatement_AutoExecuteSql.Count(0);
            ifStatement_AutoExecuteSql.IsEnabled(false);
            var methodInvoke_Service = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var addChildBlock_ParameterList = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            addChildBlock_ParameterList.Label2(ResourceKeys.blom());
            addChildBlock_ParameterList.LinkTarget2(flow.GetBaseLibrary());
            addChildBlock_ParameterList.Indent2(5);
            addChildBlock_ParameterList.Footer2(ResourceKeys.ahxj());
            var serviceValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            serviceValue.SetValue(serviceParam);
            addChildBlock_ParameterList.Children().Add(serviceValue);
            var aliasText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            aliasText.SetText(ReadFlowContext().Alias);
            addChildBlock_ParameterList.Children().Add(aliasText);
            var listValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            listValue.SetValue(listParam);
            addChildBlock_ParameterList.Children().Add(listValue);
            var modelValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            modelValue.SetValue(modelParam);
            addChildBlock_ParameterList.Children().Add(modelValue);
            var keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            keyValue.SetValue(keyParam);
            addChildBlock_ParameterList.Children().Add(keyValue);
            methodInvoke_Service.MemberType = addChildBlock_ParameterList;
            ifStatement_AutoExecuteSql.KeyNode(methodInvoke_Service);
            var returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), flow) as ContainerStep;
            returnStep.SetName(ResourceKeys.alrh());
            var returnText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            returnText.ValueText(ResourceKeys.aibb());
            returnStep.SetBody(returnText);
            ifStatement_AutoExecuteSql.ItemNode(returnStep);
            ifStatement_AutoExecuteSql.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, ifStatement_AutoExecuteSql, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Builds a method with eight recorded parameters. When IsActive is false it first creates
        /// an id and writes it into the sql parameter before running the call chain. Otherwise the
        /// body is a fixed string followed by the chain.
        /// </summary>
        internal void BuildCreateFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blpo(), ResourceKeys.aizj(), ResourceKeys.blpp());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bepm(), ResourceKeys.azmh(), ResourceKeys.bloh());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            // Only two parameter names are kept, sql and paramModel, because these are the only
            // ones the inactive branch uses directly. All eight still reach the chain.
            var validParameterDefinition_sql = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blpr(), ResourceKeys.bank(), ResourceKeys.amnd());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blps(), ResourceKeys.bann(), ResourceKeys.bkza());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blpt(), ResourceKeys.banq(), ResourceKeys.bkzb());
            var validParameterDefinition_paramModel = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blos(), ResourceKeys.aizj(), ResourceKeys.blot());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blou(), ResourceKeys.aizj(), ResourceKeys.blol());
            flow.AddBaseImports();
            // The id-generation branch runs only for IsActive false, the same condition under
            // which BuildScript adds BuildLinkFlow.
            if (!ReadFlowContext().IsActive)
            {
                var recordBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                recordBlock.SetKey(ResourceKeys.bcuy());
                recordBlock.SetLabel(ResourceKeys.aqge());
                var recordKey = flow.AddType(ResourceKeys.bcuy(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
                recordBlock.SetReference(recordKey);
                var recordLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                recordLink.Label2(ResourceKeys.aqgg());
                recordLink.LinkTarget2(flow.GetBaseLibrary());
                recordLink.Indent2(0);
                recordLink.Footer2(ResourceKeys.ahxj());
                recordBlock.SetExpression(recordLink);
                // This disabled table is keyed on the paramModel parameter itself. Its item
                // creates the id, and its Child is the call chain.
                var modelTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
                modelTable.Count(0);
                modelTable.IsEnabled(false);
                var modelValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                modelValue.SetValue(validParameterDefinition_paramModel);
                modelTable.KeyNode(modelValue);
                recordBlock.Child = modelTable;
                // Declares a local named after the model's Name, of type GetIdType. Its value
                // comes from the ajbi()+Name link with recordKey as the one argument.
                var idBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
                idBlock.SetKey(ReadFlowContext().Name);
                idBlock.SetLabel(ReadFlowContext().GetIdType);
                var idKey = flow.AddType(ReadFlowContext().Name, ReadFlowContext().GetIdType, ResourceKeys.ahpr(), ResourceKeys.ahpr());
                idBlock.SetReference(idKey);
                var idLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
                idLink.Label2(ResourceKeys.ajbi() + ReadFlowContext().Name);
                idLink.LinkTarget2(flow.GetBaseLibrary());
                idLink.Indent2(1);
                idLink.Footer2(ResourceKeys.ahxj());
                var idValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                idValue.SetValue(recordKey);
                idLink.Children().Add(idValue);
                idBlock.SetExpression(idLink);
                modelTable.ItemNode(idBlock);
                // Writes four children into the sql parameter: the Name text, the separator
                // akie(), the new id local and a type-dependent text.
                var sqlAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
                sqlAssign.Label2(ResourceKeys.ajbf());
                sqlAssign.ReferenceName2(validParameterDefinition_sql);
                sqlAssign.Indent2(4);
                sqlAssign.Footer2(ResourceKeys.blpr());
                var nameText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                nameText.SetText(ReadFlowContext().Name);
                sqlAssign.Children().Add(nameText);
                var separatorText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
                separatorText.SetText(ResourceKeys.akie());
                sqlAssign.Children().Add(separatorText);
                var idAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
                idAssignValue.SetValue(idKey);
                sqlAssign.Children().Add(idAssignValue);
                var keyTypeText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
                // Guid keys get aiey() and every other PrimaryKeyType gets aibb(). This is the
                // only place in the class where the key type changes the output.
                keyTypeText.ValueText(ReadFlowContext().KeyType == PrimaryKeyType.Guid ? ResourceKeys.aiey() : ResourceKeys.aibb());
                sqlAssign.Children().Add(keyTypeText);
                idBlock.Child = sqlAssign;
                // In this branch the chain sits under the table, after the id item. The return
                // keeps the fallback body from also being emitted.
                modelTable.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
                EmitStep(method, catalog, recordBlock, flow, sys, DallaRen.LanguageType.ZmScript);
                return;
            }
            // For IsActive true no id is generated: the chain simply follows the string node
            // blpu().
            var instantiationObject = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            instantiationObject.SetValue(ResourceKeys.blpu());
            instantiationObject.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, instantiationObject, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Builds a method with ten plain parameters. Its body calls a service with the first
        /// eight, then a logging-style step with the date, logger and sql parameters. Unlike its
        /// neighbours it builds no call chain.
        /// </summary>
        internal void BuildRemoveFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blpv(), ResourceKeys.aizj(), ResourceKeys.blpw());
            method.Kind = ResourceKeys.blop();
            // AppendStep is used, not AppendRecordedStep, because every parameter is passed by
            // name below instead of through a recorded list.
            var validParameterDefinition_service = AppendStep(flow, method, ResourceKeys.bepm(), ResourceKeys.azmh(), ResourceKeys.bloh());
            var validParameterDefinition_serviceMethodName = AppendStep(flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            var validParameterDefinition_paramList = AppendStep(flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            var validParameterDefinition_sql = AppendStep(flow, method, ResourceKeys.blpr(), ResourceKeys.bank(), ResourceKeys.amnd());
            var validParameterDefinition_paramString = AppendStep(flow, method, ResourceKeys.blps(), ResourceKeys.bann(), ResourceKeys.bkza());
            var validParameterDefinition_keyName = AppendStep(flow, method, ResourceKeys.blpt(), ResourceKeys.banq(), ResourceKeys.bkzb());
            var validParameterDefinition_paramModel = AppendStep(flow, method, ResourceKeys.blos(), ResourceKeys.aizj(), ResourceKeys.blot());
            var validParameterDefinition_key = AppendStep(flow, method, ResourceKeys.blou(), ResourceKeys.aizj(), ResourceKeys.blol());
            var validParameterDefinition_dateTimeNow = AppendStep(flow, method, ResourceKeys.blpx(), ResourceKeys.ahwb(), ResourceKeys.blpy());
            var validParameterDefinition_paramStringLogger = AppendStep(flow, method, ResourceKeys.akmk(), ResourceKeys.aizl(), ResourceKeys.blpz());
            flow.AddBaseImports();
            var ifStatement_AutoExecuteSql = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            ifStatement_AutoExecuteSql.Count(0);
            ifStatement_AutoExecuteSql.IsEnabled(false);
            // The call's eight arguments are the first eight parameters in declaration order.
            // dateTimeNow and paramStringLogger are left out here and used only by logStep.
            var methodInvoke_Service = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var addChildBlock_ParameterList = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            // The label is ResourceKeys.blpo(), the same key BuildCreateFlow passes to
            // CreateMethod as its method name.
            addChildBlock_ParameterList.Label2(ResourceKeys.blpo());
            addChildBlock_ParameterList.LinkTarget2(flow.GetBaseLibrary());
            addChildBlock_ParameterList.Indent2(6);
            addChildBlock_ParameterList.Footer2(ResourceKeys.ahxj());
            var serviceValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            serviceValue.SetValue(validParameterDefinition_service);
            addChildBlock_ParameterList.Children().Add(serviceValue);
            var methodNameValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            methodNameValue.SetValue(validParameterDefinition_serviceMethodName);
            addChildBlock_ParameterList.Children().Add(methodNameValue);
            var paramListValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            paramListValue.SetValue(validParameterDefinition_paramList);
            addChildBlock_ParameterList.Children().Add(paramListValue);
            var sqlValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            sqlValue.SetValue(validParameterDefinition_sql);
            addChildBlock_ParameterList.Children().Add(sqlValue);
            var paramStringValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            paramStringValue.SetValue(validParameterDefinition_paramString);
            addChildBlock_ParameterList.Children().Add(paramStringValue);
            var keyNameValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            keyNameValue.SetValue(validParameterDefinition_keyName);
            addChildBlock_ParameterList.Children().Add(keyNameValue);
            var paramModelValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            paramModelValue.SetValue(validParameterDefinition_paramModel);
            addChildBlock_ParameterList.Children().Add(paramModelValue);
            var keyValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            keyValue.SetValue(validParameterDefinition_key);
            addChildBlock_ParameterList.Children().Add(keyValue);
            methodInvoke_Service.MemberType = addChildBlock_ParameterList;
            ifStatement_AutoExecuteSql.KeyNode(methodInvoke_Service);
            var returnStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), flow) as ContainerStep;
            returnStep.SetName(ResourceKeys.alrh());
            var returnText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            returnText.ValueText(ResourceKeys.aibb());
            returnStep.SetBody(returnText);
            ifStatement_AutoExecuteSql.ItemNode(returnStep);
            // The second step's link is labelled blqa(), the key BuildPageFlow passes to
            // CreateMethod. Its arguments are dateTimeNow, the logger and sql, in that order.
            var logStep = FlowModelRegister._CreateShape(ResourceKeys.aqii(), flow) as ContainerStep;
            logStep.SetName(ResourceKeys.alrh());
            var logLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            logLink.Label2(ResourceKeys.blqa());
            logLink.LinkTarget2(flow.GetBaseLibrary());
            logLink.Indent2(3);
            logLink.Footer2(ResourceKeys.ahxj());
            var dateTimeValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            dateTimeValue.SetValue(validParameterDefinition_dateTimeNow);
            logLink.Children().Add(dateTimeValue);
            var loggerValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            loggerValue.SetValue(validParameterDefinition_paramStringLogger);
            logLink.Children().Add(loggerValue);
            var logSqlValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            logSqlValue.SetValue(validParameterDefinition_sql);
            logLink.Children().Add(logSqlValue);
            logStep.SetBody(logLink);
            // logStep follows the table as its Child, so it comes after the call rather than
            // inside the item slot.
            ifStatement_AutoExecuteSql.Child = logStep;
            EmitStep(method, catalog, ifStatement_AutoExecuteSql, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Builds a method with three recorded parameters. The body declares a record and a model,
        /// then several locals read from the model, and ends with four checks that each write a
        /// model-derived value into the sql parameter through the logger. The call chain hangs
        /// under the result table.
        /// </summary>
        internal void BuildPageFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blqa(), ResourceKeys.aizj(), ResourceKeys.blqt());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            // The date/time and logger parameters are kept because the page table reads them by
            // name. All three still go into the chain.
            var dateTimeParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blpx(), ResourceKeys.ahwb(), ResourceKeys.blpy());
            var loggerParam = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.akmk(), ResourceKeys.aizl(), ResourceKeys.blpz());
            var validParameterDefinition_sql = AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blpr(), ResourceKeys.bank(), ResourceKeys.amnd());
            flow.AddBaseImports();
            // The record local, blqu() of type aqge(), comes from an aqgg() link with no
            // arguments. modelLink below then turns recordKey into the model.
            var recordBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            recordBlock.SetKey(ResourceKeys.blqu());
            recordBlock.SetLabel(ResourceKeys.aqge());
            var recordKey = flow.AddType(ResourceKeys.blqu(), ResourceKeys.aqge(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            recordBlock.SetReference(recordKey);
            var recordLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            recordLink.Label2(ResourceKeys.aqgg());
            recordLink.LinkTarget2(flow.GetBaseLibrary());
            recordLink.Indent2(0);
            recordLink.Footer2(ResourceKeys.ahxj());
            recordBlock.SetExpression(recordLink);
            // modelKey is the target of every later read here: the result local and the four page
            // locals all link to it.
            var modelBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            modelBlock.SetKey(ResourceKeys.ayco());
            modelBlock.SetLabel(ResourceKeys.ajbc());
            var modelKey = flow.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            modelBlock.SetReference(modelKey);
            var modelLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            modelLink.Label2(ResourceKeys.bcva());
            modelLink.LinkTarget2(flow.GetBaseLibrary());
            modelLink.Indent2(1);
            modelLink.Footer2(ResourceKeys.ahxj());
            var modelValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            modelValue.SetValue(recordKey);
            modelLink.Children().Add(modelValue);
            modelBlock.SetExpression(modelLink);
            // The three SingleStringNodes hold fixed strings (blqv(), blqx(), blqy()) placed
            // between the blocks. thirdNote is the one that carries pageTable as its Child.
            var firstNote = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            firstNote.SetValue(ResourceKeys.blqv());
            // The block's key is LowerAlias followed by axrt(), while AddType registers blqw().
            // The name later nodes use is resultKey, the value AddType returns.
            var resultBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            resultBlock.SetKey(ReadFlowContext().LowerAlias + ResourceKeys.axrt());
            resultBlock.SetLabel(ResourceKeys.ahwb());
            var resultKey = flow.AddType(ResourceKeys.blqw(), ResourceKeys.ahwb(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            resultBlock.SetReference(resultKey);
            var resultLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            resultLink.Label2(ResourceKeys.beng());
            resultLink.LinkTarget2(modelKey);
            resultLink.Indent2(1);
            resultLink.Footer2(ResourceKeys.ayco());
            var resultText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            resultText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.axrt());
            resultLink.Children().Add(resultText);
            resultBlock.SetExpression(resultLink);
            var secondNote = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            secondNote.SetValue(ResourceKeys.blqx());
            // Keyed on a dictionary spec that pairs resultKey with the literal akfx(). Its item is
            // thirdNote with the page checks, and its Child is the call chain.
            var resultTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            resultTable.Count(0);
            resultTable.IsEnabled(false);
            var resultSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), flow) as DictionaryTypeSpec;
            resultSpec.Label = ResourceKeys.aicy();
            var resultSpecKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            resultSpecKey.SetValue(resultKey);
            resultSpec.KeyType = resultSpecKey;
            var resultSpecValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), flow) as LiteralBlock;
            resultSpecValue.SetValue(ResourceKeys.akfx());
            resultSpec.ValueType = resultSpecValue;
            resultTable.KeyNode(resultSpec);
            var thirdNote = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            thirdNote.SetValue(ResourceKeys.blqy());
            // Holds four keys and four items, added in matching order. Each key compares
            // dateTimeParam with a different literal, and each item reads one model field and
            // writes it into sql.
            var pageTable = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            pageTable.Count(3);
            pageTable.IsEnabled(false);
            // Goes in through KeyNode. The next three specs are appended through Keys(), so this
            // one comes first in the key list.
            var firstSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), flow) as DictionaryTypeSpec;
            firstSpec.Label = ResourceKeys.aiav();
            var firstSpecKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            firstSpecKey.SetValue(dateTimeParam);
            firstSpec.KeyType = firstSpecKey;
            var firstSpecValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), flow) as LiteralBlock;
            firstSpecValue.SetValue(ResourceKeys.akfy());
            firstSpec.ValueType = firstSpecValue;
            pageTable.KeyNode(firstSpec);
            // Local named LowerAlias plus axub() of type aizl(), read from modelKey using
            // LowerAlias plus axtz().
            var firstBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            firstBlock.SetKey(ReadFlowContext().LowerAlias + ResourceKeys.axub());
            firstBlock.SetLabel(ResourceKeys.aizl());
            var firstKey = flow.AddType(ReadFlowContext().LowerAlias + ResourceKeys.axub(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            firstBlock.SetReference(firstKey);
            var firstLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            firstLink.Label2(ResourceKeys.aqib());
            firstLink.LinkTarget2(modelKey);
            firstLink.Indent2(1);
            firstLink.Footer2(ResourceKeys.ayco());
            var firstText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            firstText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.axtz());
            firstLink.Children().Add(firstText);
            firstBlock.SetExpression(firstLink);
            // An inner check on a ValueElement over the new local. Its item writes the logger, the
            // separator begx(), the local and aibb() into the sql parameter.
            var firstCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            firstCheck.Count(0);
            firstCheck.IsEnabled(false);
            var firstMember = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var firstValueElement = FlowModelRegister._CreateShape(ResourceKeys.awru(), flow) as ValueElement;
            firstValueElement.Label2(ResourceKeys.bksa());
            firstValueElement.Value2(ResourceKeys.auzn());
            firstValueElement.Indent2(1);
            firstValueElement.Footer2(ResourceKeys.auzn());
            var firstElementValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            firstElementValue.SetValue(firstKey);
            firstValueElement.Children().Add(firstElementValue);
            firstMember.MemberType = firstValueElement;
            firstCheck.KeyNode(firstMember);
            // Each page item writes four children in this order: the logger parameter, a separator
            // text, the page local, and aibb(). Only the local and, in the third block, the
            // separator change.
            var firstAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
            firstAssign.Label2(ResourceKeys.ajbf());
            firstAssign.ReferenceName2(validParameterDefinition_sql);
            firstAssign.Indent2(4);
            firstAssign.Footer2(ResourceKeys.blpr());
            var firstLoggerValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            firstLoggerValue.SetValue(loggerParam);
            firstAssign.Children().Add(firstLoggerValue);
            var firstSeparator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            firstSeparator.SetText(ResourceKeys.begx());
            firstAssign.Children().Add(firstSeparator);
            var firstAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            firstAssignValue.SetValue(firstKey);
            firstAssign.Children().Add(firstAssignValue);
            var firstAssignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            firstAssignText.ValueText(ResourceKeys.aibb());
            firstAssign.Children().Add(firstAssignText);
            firstCheck.ItemNode(firstAssign);
            firstBlock.Child = firstCheck;
            pageTable.ItemNode(firstBlock);
            // Appended with Keys().Add after the first key, making it the second of four. Its
            // literal is akga().
            var secondSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), flow) as DictionaryTypeSpec;
            secondSpec.Label = ResourceKeys.aiav();
            var secondSpecKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            secondSpecKey.SetValue(dateTimeParam);
            secondSpec.KeyType = secondSpecKey;
            var secondSpecValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), flow) as LiteralBlock;
            secondSpecValue.SetValue(ResourceKeys.akga());
            secondSpec.ValueType = secondSpecValue;
            pageTable.Keys().Add(secondSpec);
            var thirdSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), flow) as DictionaryTypeSpec;
            thirdSpec.Label = ResourceKeys.aiav();
            var thirdSpecKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            thirdSpecKey.SetValue(dateTimeParam);
            thirdSpec.KeyType = thirdSpecKey;
            var thirdSpecValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), flow) as LiteralBlock;
            thirdSpecValue.SetValue(ResourceKeys.akgx());
            thirdSpec.ValueType = thirdSpecValue;
            pageTable.Keys().Add(thirdSpec);
            var fourthSpec = FlowModelRegister._CreateShape(ResourceKeys.aqgp(), flow) as DictionaryTypeSpec;
            fourthSpec.Label = ResourceKeys.aiav();
            var fourthSpecKey = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            fourthSpecKey.SetValue(dateTimeParam);
            fourthSpec.KeyType = fourthSpecKey;
            var fourthSpecValue = FlowModelRegister._CreateShape(ResourceKeys.aqgn(), flow) as LiteralBlock;
            fourthSpecValue.SetValue(ResourceKeys.akgw());
            fourthSpec.ValueType = fourthSpecValue;
            pageTable.Keys().Add(fourthSpec);
            // Second page local, named LowerAlias plus blqz(), read from modelKey using LowerAlias
            // plus axub().
            var secondBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            secondBlock.SetKey(ReadFlowContext().LowerAlias + ResourceKeys.blqz());
            secondBlock.SetLabel(ResourceKeys.aizl());
            var secondKey = flow.AddType(ReadFlowContext().LowerAlias + ResourceKeys.blqz(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            secondBlock.SetReference(secondKey);
            var secondLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            secondLink.Label2(ResourceKeys.aqib());
            secondLink.LinkTarget2(modelKey);
            secondLink.Indent2(1);
            secondLink.Footer2(ResourceKeys.ayco());
            var secondText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            secondText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.axub());
            secondLink.Children().Add(secondText);
            secondBlock.SetExpression(secondLink);
            var secondCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            secondCheck.Count(0);
            secondCheck.IsEnabled(false);
            var secondMember = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var secondValueElement = FlowModelRegister._CreateShape(ResourceKeys.awru(), flow) as ValueElement;
            secondValueElement.Label2(ResourceKeys.bksa());
            secondValueElement.Value2(ResourceKeys.auzn());
            secondValueElement.Indent2(1);
            secondValueElement.Footer2(ResourceKeys.auzn());
            var secondElementValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            secondElementValue.SetValue(secondKey);
            secondValueElement.Children().Add(secondElementValue);
            secondMember.MemberType = secondValueElement;
            secondCheck.KeyNode(secondMember);
            var secondAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
            secondAssign.Label2(ResourceKeys.ajbf());
            secondAssign.ReferenceName2(validParameterDefinition_sql);
            secondAssign.Indent2(4);
            secondAssign.Footer2(ResourceKeys.blpr());
            var secondLoggerValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            secondLoggerValue.SetValue(loggerParam);
            secondAssign.Children().Add(secondLoggerValue);
            var secondSeparator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            secondSeparator.SetText(ResourceKeys.begx());
            secondAssign.Children().Add(secondSeparator);
            var secondAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            secondAssignValue.SetValue(secondKey);
            secondAssign.Children().Add(secondAssignValue);
            var secondAssignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            secondAssignText.ValueText(ResourceKeys.aibb());
            secondAssign.Children().Add(secondAssignText);
            secondCheck.ItemNode(secondAssign);
            secondBlock.Child = secondCheck;
            // Items().Add places this block second, beside secondSpec. Keep keys and items added
            // in step if a check is inserted.
            pageTable.Items().Add(secondBlock);
            // Third page local, named LowerAlias plus blra() and read with LowerAlias plus axvg().
            // Its separator is akie(), the text BuildCreateFlow uses; the other three page blocks
            // use begx().
            var thirdBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            thirdBlock.SetKey(ReadFlowContext().LowerAlias + ResourceKeys.blra());
            thirdBlock.SetLabel(ResourceKeys.aizl());
            var thirdKey = flow.AddType(ReadFlowContext().LowerAlias + ResourceKeys.blra(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            thirdBlock.SetReference(thirdKey);
            var thirdLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            thirdLink.Label2(ResourceKeys.aqib());
            thirdLink.LinkTarget2(modelKey);
            thirdLink.Indent2(1);
            thirdLink.Footer2(ResourceKeys.ayco());
            var thirdText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            thirdText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.axvg());
            thirdLink.Children().Add(thirdText);
            thirdBlock.SetExpression(thirdLink);
            var thirdCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            thirdCheck.Count(0);
            thirdCheck.IsEnabled(false);
            var thirdMember = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var thirdValueElement = FlowModelRegister._CreateShape(ResourceKeys.awru(), flow) as ValueElement;
            thirdValueElement.Label2(ResourceKeys.bksa());
            thirdValueElement.Value2(ResourceKeys.auzn());
            thirdValueElement.Indent2(1);
            thirdValueElement.Footer2(ResourceKeys.auzn());
            var thirdElementValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            thirdElementValue.SetValue(thirdKey);
            thirdValueElement.Children().Add(thirdElementValue);
            thirdMember.MemberType = thirdValueElement;
            thirdCheck.KeyNode(thirdMember);
            var thirdAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
            thirdAssign.Label2(ResourceKeys.ajbf());
            thirdAssign.ReferenceName2(validParameterDefinition_sql);
            thirdAssign.Indent2(4);
            thirdAssign.Footer2(ResourceKeys.blpr());
            var thirdLoggerValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            thirdLoggerValue.SetValue(loggerParam);
            thirdAssign.Children().Add(thirdLoggerValue);
            var thirdSeparator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            thirdSeparator.SetText(ResourceKeys.akie());
            thirdAssign.Children().Add(thirdSeparator);
            var thirdAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            thirdAssignValue.SetValue(thirdKey);
            thirdAssign.Children().Add(thirdAssignValue);
            var thirdAssignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            thirdAssignText.ValueText(ResourceKeys.aibb());
            thirdAssign.Children().Add(thirdAssignText);
            thirdCheck.ItemNode(thirdAssign);
            thirdBlock.Child = thirdCheck;
            pageTable.Items().Add(thirdBlock);
            // Fourth page local, named LowerAlias plus axud() and read with the same text, paired
            // with fourthSpec's literal akgw().
            var fourthBlock = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            fourthBlock.SetKey(ReadFlowContext().LowerAlias + ResourceKeys.axud());
            fourthBlock.SetLabel(ResourceKeys.aizl());
            var fourthKey = flow.AddType(ReadFlowContext().LowerAlias + ResourceKeys.axud(), ResourceKeys.aizl(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            fourthBlock.SetReference(fourthKey);
            var fourthLink = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            fourthLink.Label2(ResourceKeys.aqib());
            fourthLink.LinkTarget2(modelKey);
            fourthLink.Indent2(1);
            fourthLink.Footer2(ResourceKeys.ayco());
            var fourthText = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            fourthText.SetText(ReadFlowContext().LowerAlias + ResourceKeys.axud());
            fourthLink.Children().Add(fourthText);
            fourthBlock.SetExpression(fourthLink);
            var fourthCheck = FlowModelRegister._CreateShape(ResourceKeys.aqgo(), flow) as TableNode;
            fourthCheck.Count(0);
            fourthCheck.IsEnabled(false);
            var fourthMember = FlowModelRegister._CreateShape(ResourceKeys.aqip(), flow) as MemberTypeSpec;
            var fourthValueElement = FlowModelRegister._CreateShape(ResourceKeys.awru(), flow) as ValueElement;
            fourthValueElement.Label2(ResourceKeys.bksa());
            fourthValueElement.Value2(ResourceKeys.auzn());
            fourthValueElement.Indent2(1);
            fourthValueElement.Footer2(ResourceKeys.auzn());
            var fourthElementValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            fourthElementValue.SetValue(fourthKey);
            fourthValueElement.Children().Add(fourthElementValue);
            fourthMember.MemberType = fourthValueElement;
            fourthCheck.KeyNode(fourthMember);
            var fourthAssign = FlowModelRegister._CreateShape(ResourceKeys.aqif(), flow) as ReferenceElement;
            fourthAssign.Label2(ResourceKeys.ajbf());
            fourthAssign.ReferenceName2(validParameterDefinition_sql);
            fourthAssign.Indent2(4);
            fourthAssign.Footer2(ResourceKeys.blpr());
            var fourthLoggerValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            fourthLoggerValue.SetValue(loggerParam);
            fourthAssign.Children().Add(fourthLoggerValue);
            var fourthSeparator = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            fourthSeparator.SetText(ResourceKeys.begx());
            fourthAssign.Children().Add(fourthSeparator);
            var fourthAssignValue = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            fourthAssignValue.SetValue(fourthKey);
            fourthAssign.Children().Add(fourthAssignValue);
            var fourthAssignText = FlowModelRegister._CreateShape(ResourceKeys.aqgt(), flow) as TextValueNode;
            fourthAssignText.ValueText(ResourceKeys.aibb());
            fourthAssign.Children().Add(fourthAssignText);
            fourthCheck.ItemNode(fourthAssign);
            fourthBlock.Child = fourthCheck;
            pageTable.Items().Add(fourthBlock);
            // Wiring runs from the inside out: pageTable under thirdNote, thirdNote in the result
            // table's item, then the chain as the table's Child, then each note and block under
            // the one before it, up to recordBlock.
            thirdNote.Child = pageTable;
            resultTable.ItemNode(thirdNote);
            resultTable.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            secondNote.Child = resultTable;
            resultBlock.Child = secondNote;
            firstNote.Child = resultBlock;
            modelBlock.Child = firstNote;
            recordBlock.Child = modelBlock;
            // recordBlock is the root, so the method body starts with the record declaration and
            // everything else hangs from it.
            EmitStep(method, catalog, recordBlock, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// The body is only the call chain over nine recorded parameters, with no other nodes.
        /// </summary>
        internal void BuildListFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blrb(), ResourceKeys.aizj(), ResourceKeys.blrc());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bepm(), ResourceKeys.azmh(), ResourceKeys.bloh());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bbnl(), ResourceKeys.blrd(), ResourceKeys.blre());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.akiy(), ResourceKeys.ajbc(), ResourceKeys.blrf());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blpr(), ResourceKeys.bank(), ResourceKeys.amnd());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blps(), ResourceKeys.bann(), ResourceKeys.bkza());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blpt(), ResourceKeys.banq(), ResourceKeys.bkzb());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blos(), ResourceKeys.aizj(), ResourceKeys.blot());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blou(), ResourceKeys.aizj(), ResourceKeys.blol());
            flow.AddBaseImports();
            // Typed as LineEndWriter, the same type used for the chain list in BuildEntryFlow,
            // since only the root is needed for EmitStep.
            LineEndWriter methodInstantiation = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, methodInstantiation, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Four recorded parameters; the body is the fixed string blrk() followed by the call
        /// chain.
        /// </summary>
        internal void BuildSearchFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blrg(), ResourceKeys.aizj(), ResourceKeys.blrh());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.awsx(), ResourceKeys.aizj(), ResourceKeys.blri());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.ajay(), ResourceKeys.auzq(), ResourceKeys.blrj());
            flow.AddBaseImports();
            // The chain hangs under the string node, so the string comes first in the body.
            var searchBody = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            searchBody.SetValue(ResourceKeys.blrk());
            searchBody.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, searchBody, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Same pattern as BuildSearchFlow with a fifth parameter, blrn() of type aipx(), and the
        /// string blro().
        /// </summary>
        internal void BuildTreeFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blrl(), ResourceKeys.aizj(), ResourceKeys.blrm());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.awsx(), ResourceKeys.aizj(), ResourceKeys.blri());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.ajay(), ResourceKeys.auzq(), ResourceKeys.blrj());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blrn(), ResourceKeys.aipx(), ResourceKeys.ahpr());
            flow.AddBaseImports();
            var treeBody = FlowModelRegister._CreateShape(ResourceKeys.awtt(), flow) as SingleStringNode;
            treeBody.SetValue(ResourceKeys.blro());
            treeBody.Child = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, treeBody, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Same four parameters, in the same order, as BuildSearchFlow, but with no string node:
        /// the chain alone is the body.
        /// </summary>
        internal void BuildDetailFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blrp(), ResourceKeys.aizj(), ResourceKeys.blrq());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.awsx(), ResourceKeys.aizj(), ResourceKeys.blri());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.ajay(), ResourceKeys.auzq(), ResourceKeys.blrj());
            flow.AddBaseImports();
            LineEndWriter methodInstantiation = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, methodInstantiation, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Same five parameters, in the same order, as BuildTreeFlow, again with only the chain as
        /// the body.
        /// </summary>
        internal void BuildSummaryFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            var method = classDef.CreateMethod(ResourceKeys.blrr(), ResourceKeys.aizj(), ResourceKeys.blrs());
            method.Kind = ResourceKeys.blop();
            List<string> queue_ServiceHandMappingActived = new List<string>();
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.anik(), ResourceKeys.aqon(), ResourceKeys.bloi());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.awsx(), ResourceKeys.aizj(), ResourceKeys.blri());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.ajay(), ResourceKeys.auzq(), ResourceKeys.blrj());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.bloq(), ResourceKeys.aipx(), ResourceKeys.blpq());
            AppendRecordedStep(queue_ServiceHandMappingActived, flow, method, ResourceKeys.blrn(), ResourceKeys.aipx(), ResourceKeys.ahpr());
            flow.AddBaseImports();
            LineEndWriter methodInstantiation = CreateChain(flow, method.Name, queue_ServiceHandMappingActived.ToArray());
            EmitStep(method, catalog, methodInstantiation, flow, sys, DallaRen.LanguageType.ZmScript);
        }
        /// <summary>
        /// Only called from BuildScript when IsActive is false. It builds a method named
        /// ajbi()+Name that returns the id type, takes one record parameter, and returns a value
        /// read from a model built from that record.
        /// </summary>
        internal void BuildLinkFlow(ClassDef classDef, SysGlobal sys)
        {
            var catalog = new ItemCatalog();
            var flow = CreateFlow(catalog);
            // The name joins ajbi() and the model's Name. BuildEntryFlow and BuildCreateFlow use
            // the same text as a link label, so changing it here means changing it there too.
            var method = classDef.CreateMethod(ResourceKeys.ajbi() + ReadFlowContext().Name
                , ReadFlowContext().GetIdType, ResourceKeys.blrt());
            method.Kind = ResourceKeys.blru();
            // The one parameter, bcuy() of type aqge(), is the only argument passed to the bcva()
            // link below.
            var validParameterDefinition_paramList = AppendStep(flow, method, ResourceKeys.bcuy()
                , ResourceKeys.aqge(), ResourceKeys.ahpr());
            flow.AddBaseImports();
            // Declares ayco() of type ajbc() from the bcva() link on the base library. The same
            // pair of keys appears as modelBlock in BuildPageFlow.
            var appendBlock_MethodCall = FlowModelRegister._CreateShape(ResourceKeys.aqgc(), flow) as KeyedLookupNode;
            appendBlock_MethodCall.SetKey(ResourceKeys.ayco());
            appendBlock_MethodCall.SetLabel(ResourceKeys.ajbc());
            var validKeyString_VsID2 = flow.AddType(ResourceKeys.ayco(), ResourceKeys.ajbc(), ResourceKeys.ahpr(), ResourceKeys.ahpr());
            appendBlock_MethodCall.SetReference(validKeyString_VsID2);
            var appendBlock_KeyValueInvoke = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            appendBlock_KeyValueInvoke.Label2(ResourceKeys.bcva());
            appendBlock_KeyValueInvoke.LinkTarget2(flow.GetBaseLibrary());
            appendBlock_KeyValueInvoke.Indent2(1);
            appendBlock_KeyValueInvoke.Footer2(ResourceKeys.ahxj());
            var appendBlock_Statement = FlowModelRegister._CreateShape(ResourceKeys.aqij(), flow) as NamedValueNode;
            appendBlock_Statement.SetValue(validParameterDefinition_paramList);
            appendBlock_KeyValueInvoke.Children().Add(appendBlock_Statement);
            appendBlock_MethodCall.SetExpression(appendBlock_KeyValueInvoke);
            // The body ends in a ContainerStep named alrh() that wraps a link on the new local.
            // The step shape matches the one AppendKeyValueChain uses for its call.
            var instantiationObject = FlowModelRegister._CreateShape(ResourceKeys.aqii(), flow) as ContainerStep;
            instantiationObject.SetName(ResourceKeys.alrh());
            var instantiationObject_validNameSpace = FlowModelRegister._CreateShape(ResourceKeys.aqhp(), flow) as LinkElement;
            // The label is built like keyLink's in BuildEntryFlow: ajbi(), then GetSeqType, then
            // ajbj(). Its one child is the LowerCamelName text.
            instantiationObject_validNameSpace.Label2(ResourceKeys.ajbi() + ReadFlowContext().GetSeqType + ResourceKeys.ajbj());
            instantiationObject_validNameSpace.LinkTarget2(validKeyString_VsID2);
            instantiationObject_validNameSpace.Indent2(1);
            instantiationObject_validNameSpace.Footer2(ResourceKeys.ayco());
            var instantiationObject_Object = FlowModelRegister._CreateShape(ResourceKeys.ajtx(), flow) as TextValueNode2;
            instantiationObject_Object.SetText(ReadFlowContext().LowerCamelName);
            instantiationObject_validNameSpace.Children().Add(instantiationObject_Object);
            instantiationObject.SetBody(instantiationObject_validNameSpace);
            appendBlock_MethodCall.Child = instantiationObject;
            // appendBlock_MethodCall is the root, with the container step as its only Child.
            EmitStep(method, catalog, appendBlock_MethodCall, flow, sys, DallaRen.LanguageType.ZmScript);
        }
    }
}
