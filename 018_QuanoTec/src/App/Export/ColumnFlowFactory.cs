/*
 * Builds flow designs as ItemCatalog trees and turns them into script text. Each builder makes its
 * own TypeRegistry, calls ApplyDefaults(flow) on every node it creates, places nodes with SetRange
 * and links them through Child, SetBody, SetExpression or the branch blocks. Only one root node
 * per catalog is put into design.Entries, so every other node must be reachable from that root
 * through these links. BuildColumnFlow chains a column-reading flow, with an optional test chain
 * that opens a connection, runs a detail query and branches on the result. BuildFieldDialog builds
 * a request form with an item table, and the Generate methods render a catalog into a script
 * through ScriptCodeGen and SheetCodeGenerator.
 */
using Core2;
using Nodes;
using CodeGen.Pages;
using PageGeneration;
using ActionModels;
using App.Literals;
using AndroidWriting;
using App.Caching;
using DataAccess2;
using zmSystemModel = QuanoTec.Sys.Model;
namespace App.Export
{
    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls and each method
    /// starts from a fresh registry.
    /// </summary>
    internal class ColumnFlowFactory
    {
        /// <summary>
        /// The chain starts at valueD, then startMain, then the detail and test nodes, then
        /// startCalAreaMain, and ends at the loop step. Only valueD is added to the catalog, so a
        /// node left unlinked here is lost from the design.
        /// </summary>
        internal static ItemCatalog BuildColumnFlow(string mainSql, string detailSql, string detailRelation, string detailTableName, int detailNum, zmSystemModel.SysSetColumn columnDetailCode, zmSystemModel.SysSetColumn columnMain, zmSystemModel.SysOperateCreate opCreate)
        {
            ItemCatalog design = new ItemCatalog();
            string columnMainName = columnMain.RawName;
            string logicMainName = ResourceKeys.LogicMainName();
            TypeRegistry flow = new TypeRegistry();
            // The registry is bound to the catalog's FieldSets before GenId and before any AddType
            // call, and every later AddType goes through this registry.
            flow.SetItems(design.FieldSets);
            flow.GenId();
            // AddType returns a string that later nodes use as a reference. logicMain,
            // logicMainSql, logicColumnMain and logicDetailSql are all passed to the
            // MetadataUpgradeTasks builders below.
            string logicMain = flow.AddType(logicMainName, ResourceKeys.TypeObject(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
            string logicColumnMain = flow.AddType(columnMainName, ResourceKeys.TypeColumn(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
            ReturnStatement2 valueD = new ReturnStatement2();
            valueD.ApplyDefaults(flow);
            valueD.SetRange(100, 30);
            // The variable name is read from valueD after ApplyDefaults and SetRange. The same
            // GetValue result becomes the loop body text at the end of the method, which ties the
            // loop to this variable.
            string logicMainSql = flow.AddType(valueD.GetValue(), ResourceKeys.TypeString(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
            FieldNode startMain = new FieldNode();
            startMain.ApplyDefaults(flow);
            startMain.SetRange(100, 630);
            string logicDetailSql = flow.AddType(ResourceKeys.DetailVariableName(), ResourceKeys.TypeDetail(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
            // valueD is the root of the chain, and startMain is always its first child, whatever
            // detailNum is.
            valueD.Child = startMain;
            Button2 startCalAreaMain = new Button2();
            startCalAreaMain.ApplyDefaults(flow);
            startCalAreaMain.SetRange(100, 830);
            startCalAreaMain.ApplyPrefix(detailTableName);
            // currentFlow is the node the final loop step hangs under. It stays startCalAreaMain
            // unless the test branch replaces it.
            LineEndWriter currentFlow = startCalAreaMain;
            string logicCodeColumn = ResourceKeys.ValueEmptyConstant();
            string logicDetailClass = ResourceKeys.ValueEmptyConstant();
            ContainerStep step;
            // Three shapes come out of this test. With detailNum 0 or less, startMain leads
            // straight to startCalAreaMain. With a positive detailNum and no test, valueDetail
            // sits between them. With a positive detailNum and opCreate.IsTest, the test chain is
            // inserted and startCalAreaMain moves inside the branch.
            if (detailNum > 0)
            {
                CallStatement valueDetail = new CallStatement();
                valueDetail.ApplyDefaults(flow);
                valueDetail.SetRange(100, 430);
                // mainSql goes to SetType and detailSql to SetValue on the same call node.
                valueDetail.SetType(mainSql);
                valueDetail.SetValue(detailSql);
                startMain.Child = valueDetail;
                LineEndWriter detailLast = valueDetail;
                if (opCreate.IsTest)
                {
                    // BuildDetailFlow may append nodes after valueDetail. Its return value becomes
                    // the new tail, and the test chain is attached to that tail.
                    detailLast = MetadataUpgradeTasks.BuildDetailFlow(opCreate, detailLast, design, flow, logicDetailSql, logicMain, logicMainSql, logicColumnMain);
                    // The as cast leaves testTime null if the factory does not return a
                    // KeyedLookupNode for this kind, and the next call would then throw.
                    KeyedLookupNode testTime = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupKind(), flow) as KeyedLookupNode;
                    testTime.SetKey(ResourceKeys.TestTimeVariable());
                    testTime.SetLabel(ResourceKeys.NowTypeName());
                    // Each lookup below follows the same order. It registers its variable with
                    // AddType, points SetReference at the returned string, sets an expression, and
                    // then becomes the Child of the previous lookup.
                    logicDetailClass = flow.AddType(ResourceKeys.TestTimeVariable(), ResourceKeys.NowTypeName(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    testTime.SetReference(logicDetailClass);
                    SingleStringNode2 testTimeValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.SingleStringKind(), flow) as SingleStringNode2;
                    testTimeValue.Value = ResourceKeys.NowTypeName();
                    testTime.SetExpression(testTimeValue);
                    detailLast.Child = testTime;

                    KeyedLookupNode connection = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupKind(), flow) as KeyedLookupNode;
                    connection.SetKey(ResourceKeys.ConnectionVariable());
                    connection.SetLabel(ResourceKeys.ConnectionType());
                    string connectionVar = flow.AddType(ResourceKeys.ConnectionVariable(), ResourceKeys.ConnectionType(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    connection.SetReference(connectionVar);
                    LinkElement openConnection = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.LinkElementKind(), flow) as LinkElement;
                    openConnection.Label2(ResourceKeys.OpenConnectionLabel());
                    // GetLastVariable is called straight after the AddType above, so its result
                    // depends on that registration order. Moving the AddType changes what the link
                    // points to.
                    openConnection.LinkTarget2(flow.GetLastVariable());
                    openConnection.Indent2(0);
                    openConnection.Footer2(ResourceKeys.ConnectionFooter());
                    connection.SetExpression(openConnection);
                    testTime.Child = connection;

                    KeyedLookupNode command = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupKind(), flow) as KeyedLookupNode;
                    command.SetKey(ResourceKeys.CommandVariable());
                    command.SetLabel(ResourceKeys.CommandType());
                    string commandVar = flow.AddType(ResourceKeys.CommandVariable(), ResourceKeys.CommandType(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    command.SetReference(commandVar);
                    LinkElement createCommand = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.LinkElementKind(), flow) as LinkElement;
                    createCommand.Label2(ResourceKeys.CreateCommandLabel());
                    // Like the connection link, this relies on the commandVar registration just
                    // above being the most recent one.
                    createCommand.LinkTarget2(flow.GetLastVariable());
                    createCommand.Indent2(1);
                    createCommand.Footer2(ResourceKeys.ConnectionFooter());
                    NamedValueNode commandArg = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow) as NamedValueNode;
                    // The create-command link takes connectionVar as its argument, so the command
                    // node refers to the connection registered earlier.
                    commandArg.SetValue(connectionVar);
                    createCommand.Children().Add(commandArg);
                    command.SetExpression(createCommand);
                    connection.Child = command;

                    KeyedLookupNode reader = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupKind(), flow) as KeyedLookupNode;
                    reader.SetKey(ResourceKeys.ReaderVariable());
                    reader.SetLabel(ResourceKeys.CommandType());
                    string readerVar = flow.AddType(ResourceKeys.ReaderVariable(), ResourceKeys.CommandType(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    reader.SetReference(readerVar);
                    LinkElement execute = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.LinkElementKind(), flow) as LinkElement;
                    execute.Label2(ResourceKeys.ExecuteLabel());
                    // Unlike the two links above, execute names commandVar directly rather than
                    // asking the registry. The query text comes from DetailQueryText.
                    execute.LinkTarget2(commandVar);
                    execute.Indent2(1);
                    execute.Footer2(ResourceKeys.CommandVariable());
                    TextValueNode2 queryText = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.TextValueKind(), flow) as TextValueNode2;
                    queryText.SetText(ResourceKeys.DetailQueryText());
                    execute.Children().Add(queryText);
                    reader.SetExpression(execute);
                    command.Child = reader;

                    KeyedLookupNode codeLookup = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupKind(), flow) as KeyedLookupNode;
                    codeLookup.SetKey(ResourceKeys.TestCodeVariable());
                    codeLookup.SetLabel(ResourceKeys.TypeObject());
                    logicCodeColumn = flow.AddType(ResourceKeys.TestCodeVariable(), ResourceKeys.TypeObject(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    codeLookup.SetReference(logicCodeColumn);
                    LinkElement read = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.LinkElementKind(), flow) as LinkElement;
                    read.Label2(ResourceKeys.ReadLabel());
                    // The read takes readerVar as its target, and its text argument is the
                    // LogicMainName key.
                    read.LinkTarget2(readerVar);
                    read.Indent2(1);
                    read.Footer2(ResourceKeys.ReaderVariable());
                    TextValueNode2 readName = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.TextValueKind(), flow) as TextValueNode2;
                    readName.SetText(ResourceKeys.LogicMainName());
                    read.Children().Add(readName);
                    codeLookup.SetExpression(read);
                    reader.Child = codeLookup;

                    // HasKeyLink decides whether BuildMainFlow adds nodes between startCalAreaMain
                    // and the second object node.
                    bool hasTestSteps = MetadataUpgradeTasks.HasKeyLink(opCreate);
                    string resultVar = flow.AddType(ResourceKeys.ResultVariable(), ResourceKeys.ResultType(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    // The branch tests resultVar. The Then block runs first, startCalAreaMain, the
                    // optional main flow and then second. The Else block runs third, the message
                    // lookup and an output container. The ElseIf block is fourth. All four object
                    // nodes take logicDetailSql as their argument.
                    BranchBlock branch = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.BranchKind(), flow) as BranchBlock;
                    branch.ApplyDefaults(flow);
                    branch.VariableName = resultVar;
                    ObjectCreateNode first = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ObjectCreateKind(), flow) as ObjectCreateNode;
                    first.SetName(ResourceKeys.FirstObjectName());
                    first.SetArgument(logicDetailSql);
                    first.Child = startCalAreaMain;
                    // The table key is set on startCalAreaMain only on this test path.
                    startCalAreaMain.SetKey(ResourceKeys.TableKey());
                    LineEndWriter afterTable = startCalAreaMain;
                    if (hasTestSteps)
                    {
                        afterTable = MetadataUpgradeTasks.BuildMainFlow(opCreate, startCalAreaMain, design, flow, logicDetailSql, logicMain, logicMainSql, logicColumnMain);
                    }
                    ObjectCreateNode second = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ObjectCreateKind(), flow) as ObjectCreateNode;
                    second.SetName(ResourceKeys.SecondObjectName());
                    second.SetArgument(logicDetailSql);
                    // second is attached after whatever node ends the Then path. Without main-flow
                    // steps that node is startCalAreaMain itself.
                    afterTable.Child = second;
                    branch.ThenBlock = first;

                    ObjectCreateNode third = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ObjectCreateKind(), flow) as ObjectCreateNode;
                    third.SetName(ResourceKeys.ThirdObjectName());
                    third.SetArgument(logicDetailSql);
                    KeyedLookupNode messageLookup = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.KeyedLookupKind(), flow) as KeyedLookupNode;
                    string messageVar = flow.AddType(ResourceKeys.MessageVariable(), ResourceKeys.TypeObject(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
                    messageLookup.SetReference(messageVar);
                    TypeAssertNode typeAssert = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.TypeAssertKind(), flow) as TypeAssertNode;
                    typeAssert.SetName(ResourceKeys.ValueName());
                    // The type assert names resultVar as its type, so the message is read from the
                    // same result the branch tests.
                    typeAssert.SetTypeName(resultVar);
                    messageLookup.SetExpression(typeAssert);
                    third.Child = messageLookup;
                    ContainerStep container = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ContainerKind(), flow) as ContainerStep;
                    container.SetName(ResourceKeys.ContainerName());
                    OutputWriter output = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.OutputKind(), flow) as OutputWriter;
                    output.SetName(ResourceKeys.OutputName());
                    NamedValueNode messageValue = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.NamedValueKind(), flow) as NamedValueNode;
                    messageValue.SetValue(messageVar);
                    output.SetChild(messageValue);
                    container.SetBody(output);
                    // The output node writes messageVar, and the container wraps that output as
                    // the step after the message lookup.
                    messageLookup.Child = container;
                    branch.ElseBlock = third;

                    ObjectCreateNode fourth = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.ObjectCreateKind(), flow) as ObjectCreateNode;
                    fourth.SetName(ResourceKeys.FourthObjectName());
                    fourth.SetArgument(logicDetailSql);
                    branch.ElseIfBlock = fourth;
                    // The branch replaces startCalAreaMain as currentFlow, so the loop step
                    // follows the whole branch. The branch itself follows codeLookup.
                    currentFlow = branch;
                    codeLookup.Child = currentFlow;
                }
                else
                {
                    // With no test, the detail tail leads straight to startCalAreaMain.
                    detailLast.Child = startCalAreaMain;
                }
            }
            else
            {
                // With no detail rows, the detail call node is not created at all.
                startMain.Child = startCalAreaMain;
            }

            // 读取列开始
            startCalAreaMain.AddRule(columnMain.PhysicalColumnName,
                ResourceKeys.MainSource(),
                columnMainName,
                columnMain.DataType.ToString(), columnMain.Length, columnMain.Precision, columnMain.Scale);
            // This check runs apart from detailNum, so these two rules are added even when the
            // test chain above was not built. The code column is VARCHAR with length 50. The time
            // column is DATETIME with length, precision and scale all 0.
            if (opCreate.IsTest)
            {
                startCalAreaMain.AddRule(
                    ResourceKeys.TestCodeColumn(),
                    ResourceKeys.MainSource(),
                    ResourceKeys.TestCodeVariable(),
                    zmSystemModel.DbCommonDataType.VARCHAR.ToString(),
                    50, 0, 0);
                startCalAreaMain.AddRule(
                    ResourceKeys.TestTimeColumn(),
                    ResourceKeys.MainSource(),
                    ResourceKeys.TestTimeVariable(),
                    zmSystemModel.DbCommonDataType.DATETIME.ToString(),
                    0, 0, 0);
            }

            // The field links LogicMainName in the main source to the detail code column's
            // physical name, type, length, precision and scale.
            startCalAreaMain.AddField(ResourceKeys.FieldPrefix(),
                ResourceKeys.MainSource(),
                logicMainName,
                columnDetailCode.PhysicalColumnName,
                columnDetailCode.DataType.ToString(),
                columnDetailCode.Length,
                columnDetailCode.Precision,
                columnDetailCode.Scale);
            // 读取列结束

            step = new ContainerStep();
            // The loop step is always created last and hung under currentFlow. Its body is an
            // expression whose text is the same valueD value named at the top.
            step.ApplyDefaults(flow);
            step.SetRange(100, 1030);
            step.SetName(ResourceKeys.LoopName());
            Operand forStep = new Operand();
            forStep.Kind = ResourceKeys.ExpressionKind();
            forStep.Text = valueD.GetValue();
            step.SetBody(Operand.BuildModel(forStep, flow));
            currentFlow.Child = step;
            // Only the root goes into Entries, and the whole chain is reached through it.
            design.Entries.Add(valueD);
            return design;
        }

        /// <summary>
        /// The tree runs from startV1 to the reader child and the request, then to the form, the
        /// script, the items form and the table. The table carries the item and footer nodes. Only
        /// startV1 is added to the catalog.
        /// </summary>
        internal static ItemCatalog BuildFieldDialog(
            string database,
            bool isGetJson,
            string dataSql,
            string tableName,
            string requestClassName,
            string requestBase64,
            zmSystemModel.SysSetColumn column)
        {
            ItemCatalog design = new ItemCatalog();
            TypeRegistry flow = new TypeRegistry();
            flow.SetItems(design.FieldSets);

            BranchExpressionNode startV1 = new BranchExpressionNode();
            startV1.ApplyDefaults(flow);
            startV1.SetRange(100, 130);

            ContainerReader startDataSql = new ContainerReader();
            startDataSql.SetKind(ResourceKeys.ReaderKind());
            startDataSql.SetPath(ResourceKeys.LogicMainName());
            // The reader node is built from the LogicMainName path and attached with SetChildNode,
            // not through Child.
            startV1.SetChildNode(ContainerReader.BuildModel(startDataSql, flow));

            // JSON mode sets only a label. Otherwise the node gets the data kind and a
            // save-to-context value.
            if (isGetJson)
            {
                startV1.SetLabel(ResourceKeys.JsonLabel());
            }
            else
            {
                startV1.SetKind(ResourceKeys.DataKind());
                startV1.SetThenValue(ResourceKeys.SaveToContext());
            }

            TripleChildNode request = new TripleChildNode();
            request.ApplyDefaults(flow);
            request.SetRange(100, 230);
            Operand requestName = new Operand();
            requestName.Kind = ResourceKeys.TextKind();
            // The request text is the prefix, the database name and the suffix joined together.
            // For database "sales" it is RequestPrefix() + "sales" + RequestSuffix().
            requestName.Text = string.Concat(ResourceKeys.RequestPrefix(), database, ResourceKeys.RequestSuffix());
            request.SetFirst(Operand.BuildModel(requestName, flow));
            startV1.Child = request;

            ActionModels.FormBlock form = new ActionModels.FormBlock();
            form.ApplyDefaults(flow);
            form.SetRange(300, 30);
            // The request holds its operand in SetFirst and the form in SetSecond.
            request.SetSecond(form);

            AndroidWriting.ScriptStep script = new AndroidWriting.ScriptStep();
            script.ApplyDefaults(flow);
            script.SetRange(300, 230);
            // dataSql becomes the script signature and tableName the body.
            script.SetSignature(dataSql);
            script.SetBody(tableName);
            script.AddArgument(requestBase64, ResourceKeys.ExpressionKind(), ResourceKeys.LogicMainName());
            // NeedsDot chooses the operand kind for the column's camel-case name, TextKind when
            // true and VariableKind otherwise. requestClassName is passed as the last argument.
            script.AddArgument(column.CamelCaseName, column.NeedsDot() ? ResourceKeys.TextKind() : ResourceKeys.VariableKind(), requestClassName);
            form.Header(script);

            ActionModels.FormBlock items = new ActionModels.FormBlock();
            items.ApplyDefaults(flow);
            items.SetRange(500, 30);
            items.AddChild(ResourceKeys.ItemsName(), flow);
            // The items form is the script's primary child. It adds an ItemsName child through the
            // registry.
            script.Primary(items);

            // Unlike the other factory calls, this one takes no registry, and the table receives
            // flow only through ApplyDefaults.
            TableNode table = QuanoTec.Flow.FlowModelRegister._CreateShape(ResourceKeys.TableKind()) as TableNode;
            table.ApplyDefaults(flow);
            table.SetRange(500, 230);
            Invocation invocation = StatementGroup.CreateInvocation(ResourceKeys.CallKind(), ResourceKeys.ItemsName(), ResourceKeys.IndexName(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.FieldPrefix(), ResourceKeys.TextKind(), ResourceKeys.ItemTypeName(), ResourceKeys.ValueEmptyConstant(), ResourceKeys.ValueEmptyConstant());
            // The table key is an item expression built from an invocation on ItemsName with
            // IndexName and the field prefix.
            table.KeyNode(FlowScriptBuilder.BuildItemExpression(invocation, flow));
            table.IsEnabled(true);
            items.Header(table);

            BodyBlock itemBody = new BodyBlock();
            itemBody.ApplyDefaults(flow);
            itemBody.SetRange(500, 330);
            Operand itemText = new Operand();
            itemText.Kind = ResourceKeys.TextKind();
            // Each item shows the database name followed by ResponseSuffix.
            itemText.Text = string.Concat(database, ResourceKeys.ResponseSuffix());
            itemBody.Body = Operand.BuildModel(itemText, flow);

            ValueStatementNode itemValue = new ValueStatementNode();
            itemValue.ApplyDefaults(flow);
            itemValue.SetRange(500, 430);
            itemBody.Child = itemValue;

            BodyBlock footer = new BodyBlock();
            footer.ApplyDefaults(flow);
            footer.SetRange(650, 330);
            Operand footerCall = new Operand();
            footerCall.Kind = ResourceKeys.CallKind();
            footerCall.Text = ResourceKeys.ItemsName();
            // The footer call on ItemsName carries ValueName as its target.
            footerCall.Target = ResourceKeys.ValueName();
            footer.Body = Operand.BuildModel(footerCall, flow);

            BlockStep footerStep = new BlockStep();
            footerStep.ApplyDefaults(flow);
            footerStep.SetRange(650, 430);
            Operand footerSource = new Operand();
            footerSource.Kind = ResourceKeys.MainSource();
            footerSource.Text = ResourceKeys.ItemsName();
            footerStep.SetBody(Operand.BuildModel(footerSource, flow));
            footer.Child = footerStep;

            table.ItemNode(itemBody);
            // The item body and the footer are attached to the table, and their own children ride
            // along with them.
            table.FooterNode(footer);

            design.Entries.Add(startV1);
            return design;
        }

        /// <summary>
        /// Wraps a module in a script step, places it with AppendToPage and returns a catalog with
        /// that one entry.
        /// </summary>
        internal static ItemCatalog CreateControlFlow(ModuleReference module)
        {
            TypeRegistry flow = new TypeRegistry();
            ActionModels.ScriptStep step = new ActionModels.ScriptStep();
            step.ApplyDefaults(flow);
            step.SetRange(100, 230);
            step.Module = module;
            return AppendToPage(step, flow);
        }

        /// <summary>
        /// Makes a catalog whose only entry is a body block holding the given text as a text
        /// operand. The block is positioned by AppendToPage.
        /// </summary>
        internal static ItemCatalog CreateTextFlow(string text)
        {
            TypeRegistry flow = new TypeRegistry();
            BodyBlock body = new BodyBlock();
            body.ApplyDefaults(flow);
            Operand operand = new Operand();
            operand.Kind = ResourceKeys.TextKind();
            operand.Text = text;
            body.Body = Operand.BuildModel(operand, flow);
            return AppendToPage(body, flow);
        }

        /// <summary>
        /// Places the node at the default position and makes it the sole entry of a new catalog.
        /// </summary>
        internal static ItemCatalog AppendToPage(LineEndWriter node, TypeRegistry flow)
        {
            ItemCatalog design = new ItemCatalog();
            PlaceAtDefault(flow, node);
            design.Entries.Add(node);
            return design;
        }

        /// <summary>
        /// Every node passed in gets the same position, 100 and 30, and the node itself is
        /// returned.
        /// </summary>
        internal static LineEndWriter PlaceAtDefault(TypeRegistry flow, LineEndWriter node)
        {
            node.SetRange(100, 30);
            return node;
        }

        /// <summary>
        /// Renders a control-step catalog through GenerateScript, which means the output is
        /// JavaScript.
        /// </summary>
        internal static string GenerateControlScript(ModuleReference module, zmSystemModel.SysGlobal opModel)
        {
            return GenerateScript(CreateControlFlow(module), opModel);
        }

        /// <summary>
        /// Fixes the language to JavaScript. Other languages go through GenerateScriptForLanguage
        /// directly.
        /// </summary>
        internal static string GenerateScript(ItemCatalog designApi, zmSystemModel.SysGlobal opModel)
        {
            DallaRen.LanguageType languageType = DallaRen.LanguageType.JavaScript;
            return GenerateScriptForLanguage(designApi, opModel, languageType);
        }

        internal static string GenerateScriptForLanguage(ItemCatalog designApi, zmSystemModel.SysGlobal opModel, DallaRen.LanguageType languageType)
        {
            string funcIdKey = ResourceKeys.ValueEmptyConstant();
            string outputValue = ResourceKeys.ValueEmptyConstant();
            // C# evaluates arguments left to right, so RenderModel fills funcIdKey and outputValue
            // through ref before those variables are read as later arguments. The catalog's JSON
            // is passed along with the rendered code.
            return SheetCodeGenerator.JoinMethodScript(ScriptCodeGen.RenderModel(designApi, opModel, languageType, ref funcIdKey, ref outputValue), funcIdKey, designApi.ToJson(), outputValue, ResourceKeys.ValueEmptyConstant());
        }

        /// <summary>
        /// Text counterpart of GenerateControlScript, and it is also rendered as JavaScript.
        /// </summary>
        internal static string GenerateTextScript(string text, zmSystemModel.SysGlobal opModel)
        {
            return GenerateScript(CreateTextFlow(text), opModel);
        }

        /// <summary>
        /// The default page's title and its loop step's expression text both come from
        /// DefaultTitle.
        /// </summary>
        internal static ItemCatalog CreateDefaultPage()
        {
            TypeRegistry flow = new TypeRegistry();
            App.Scripting.FormBlock page = new App.Scripting.FormBlock();
            page.ApplyDefaults(flow);
            page.SetTitle(ResourceKeys.DefaultTitle());
            ContainerStep step = new ContainerStep();
            step.ApplyDefaults(flow);
            Operand operand = new Operand();
            operand.Kind = ResourceKeys.ExpressionKind();
            operand.Text = ResourceKeys.DefaultTitle();
            step.SetBody(Operand.BuildModel(operand, flow));
            step.SetName(ResourceKeys.LoopName());
            // The page is positioned and becomes the catalog entry, and the step is reached only
            // through page.Child.
            return CreatePageWithChildren(page, step, flow);
        }

        /// <summary>
        /// Only the page is placed and added. The child keeps whatever position it already had.
        /// </summary>
        internal static ItemCatalog CreatePageWithChildren(LineEndWriter page, LineEndWriter child, TypeRegistry flow)
        {
            ItemCatalog design = new ItemCatalog();
            PlaceAtDefault(flow, page);
            page.Child = child;
            design.Entries.Add(page);
            return design;
        }

        /// <summary>
        /// The only path here that renders ZmScript, and it always uses the default page.
        /// </summary>
        internal static string GenerateZmScript(zmSystemModel.SysGlobal opModel)
        {
            return GenerateScriptForLanguage(CreateDefaultPage(), opModel, DallaRen.LanguageType.ZmScript);
        }
    }
}
