using System.Collections.Generic;
using System.Data;
using ActionModels;
using App.Export;
using DallaRen;
using Nodes;
using QuanoTec.Flow;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Tools.GenSql;
using Xunit;
using Keys = Core2.ResourceKeys;

namespace Program.Tests
{
    /// <summary>
    /// Generates the create-table and insert script of 018 from a small table design (a SysSetTable
    /// with its SysSetColumns) the way the app-package export runs TableSql.GenCode; and stores a
    /// small flow design (steps made by FlowModelRegister) as a method script the way the flow
    /// builders do (ColumnFlowFactory), then reads it back the way the designer does (ScriptCodeGen,
    /// which re-creates each block through FlowModelRegister).
    /// </summary>
    public class CodeGenTests
    {
        static SysSetColumn Col(string name, DbCommonDataType type, int length, int keyType)
        {
            return new SysSetColumn { ColumnDbName = name, DataType = type, Length = length, KeyType = keyType };
        }

        static TableSql Gen(List<SysSetColumn> cols, DataTable rows)
        {
            var sql = new TableSql
            {
                tablemodel = new SysSetTable { PhysicalName = "T_ORDER", Alias = "orders" },
                collist = cols,
                datatable = rows,
                DBType = DatabaseType.SQLite,
            };
            sql.GenCode();
            return sql;
        }

        [Fact]
        public void TableDesign_GivesCreateTableAndOneInsertPerRow()
        {
            var rows = new DataTable();
            rows.Columns.Add("ORDER_ID", typeof(int));
            rows.Columns.Add("ORDER_NO", typeof(string));
            rows.Rows.Add(1, "A1");
            rows.Rows.Add(2, "B2");
            var sql = Gen(new List<SysSetColumn>
            {
                Col("ORDER_ID", DbCommonDataType.INT, 0, 1),
                Col("ORDER_NO", DbCommonDataType.VARCHAR, 20, 0),
            }, rows);

            string create = sql.CreateTable.ToString();
            Assert.StartsWith("CREATE TABLE T_ORDER", create);
            Assert.Contains("ORDER_ID", create);
            Assert.Contains("ORDER_NO", create);
            Assert.True(sql.HasIdentityColumu);
            Assert.Single(sql.InsertDataList);
            string inserts = sql.InsertData.ToString();
            Assert.Equal(2, inserts.Split("INSERT INTO T_ORDER (ORDER_ID,ORDER_NO) VALUES (").Length - 1);
            Assert.Contains("'A1'", inserts);
            Assert.Contains("'B2'", inserts);
        }

        [Fact]
        public void ComponentVariables_WithANullValue_AreSavedAndReadBack()
        {
            var attr = new Attributes.ComponentAttr();
            attr.ScriptValues["default"] = new Dictionary<string, Dictionary<string, object>>
            {
                ["order"] = new Dictionary<string, object> { ["amount"] = null, ["count"] = 2 },
            };
            var saved = new Newtonsoft.Json.Linq.JObject();
            attr.SaveBindingsJson(saved, new Core.PreCompileWrapper());

            var back = new Attributes.ComponentAttr();
            back.LoadBindingsJson(saved, new Core.PreCompileWrapper());
            Dictionary<string, object> order = back.ScriptValues["default"]["order"];
            Assert.True(order.ContainsKey("amount"));
            Assert.Null(order["amount"]);
            Assert.Equal(2, order["count"]);
        }

        static readonly SysGlobal Global = new SysGlobal { CompanyCode = "Acme", ProductCode = "Shop", Name = "Orders" };

        static ContainerStep Step(string name, CodeGen.Pages.NodeBase body)
        {
            var step = (ContainerStep)FlowModelRegister.Create(Keys.ContainerStepKey());
            step.SetName(name);
            step.SetBody(body);
            return step;
        }

        static string[] Store(ItemCatalog design)
        {
            return ColumnFlowFactory.GenerateScriptForLanguage(design, Global, LanguageType.ZmScript).Split(AppEnvironment.SplitMethodScript);
        }

        [Fact]
        public void RecordSetBlock_AddsTheStoredValueToTheRecord()
        {
            FlowModelRegister.Register();
            var block = (AndroidWriting.ScriptBlock)FlowModelRegister.Create(Keys.AndroidScriptBlockKey());
            block.SetName("price");
            block.SetSuffix("Amount");
            var text = (PlainText)FlowModelRegister.Create(Keys.PlainTextKey());
            text.SetText("42");
            block.SetChild(text);
            var design = new ItemCatalog();
            design.Entries.Add(block);

            // the value is stored in _ and then handed on as the call's last argument
            Assert.Contains("记录添加条件(\"Amount\", _);", Store(design)[0]);
        }

        [Fact]
        public void FlowDesign_GivesOneStatementPerStepAndReadsBackTheSameDesign()
        {
            FlowModelRegister.Register();
            var design = new ItemCatalog();
            var field = new TextFieldSet();
            field.SetName("amount");
            field.SetDescription("order.Amount");
            design.FieldSets.Add(field);
            var value = (NamedValueNode)FlowModelRegister.Create(Keys.NamedValueNodeKey());
            value.SetValue("amount");
            var text = (PlainText)FlowModelRegister.Create(Keys.PlainTextKey());
            text.SetText("42");
            var first = Step("total", value);
            first.Child = Step("count", text);
            design.Entries.Add(first);

            string[] parts = Store(design);

            Assert.Equal(6, parts.Length);
            Assert.Equal(Keys.aqnj(), parts[2]);
            string body = parts[0];
            // one statement per step in chain order; the field is written as its description
            Assert.Equal(3, body.Split(Keys.bkwo()).Length);
            Assert.True(body.IndexOf("order.Amount") < body.IndexOf("42"));
            Assert.DoesNotContain("amount", body);

            ItemCatalog back = ScriptCodeGen.ParseModel(parts[3]);
            var step = Assert.IsType<ContainerStep>(Assert.Single(back.Entries));
            Assert.Equal("total", step.GetName());
            Assert.Equal("amount", Assert.IsType<NamedValueNode>(step.GetBody()).GetValue());
            var next = Assert.IsType<ContainerStep>(step.Child);
            Assert.Equal("count", next.GetName());
            Assert.Equal("42", Assert.IsType<PlainText>(next.GetBody()).GetText());
            string imports = "", refs = "";
            Assert.Equal(body, ScriptCodeGen.RenderModel(back, Global, LanguageType.ZmScript, ref imports, ref refs));
        }

        [Fact]
        public void LoopNodeWithoutABinding_IsStillWritten()
        {
            FlowModelRegister.Register();
            // a loop dropped into a flow before its item variable is chosen
            var loop = (AndroidWriting.PairNode)FlowModelRegister.Create(Keys.PairNodeKey());
            var items = (PlainText)FlowModelRegister.Create(Keys.PlainTextKey());
            items.SetText("orders");
            loop.SetChildNode(items);
            var design = new ItemCatalog();
            design.Entries.Add(loop);

            Assert.Contains("orders", Store(design)[0]);
        }

        [Fact]
        public void DrawerWindow_TakesItsSideFromPlacement()
        {
            var window = new AndroidWriting.WindowDesigner { WindowType = Keys.DrawerType(), Placement = "bottom" };
            var writer = new App.Codegen.HtmlPageWriter();
            window.OnRenderAfter(writer);

            // once as the placement attribute, once as the drawer side
            string html = writer.CurrentWriter().ToString();
            Assert.Equal(2, html.Split("bottom").Length - 1);
        }

        [Fact]
        public void NewListNode_IsWrittenAsAnEmptyList()
        {
            FlowModelRegister.Register();
            var list = (PageGeneration.ArrayNode)FlowModelRegister.Create(Keys.ArrayNodeKey());
            var design = new ItemCatalog();
            design.Entries.Add(Step("items", list));

            // JavaScript is one of the untyped languages, which write the list
            string script = ColumnFlowFactory.GenerateScriptForLanguage(design, Global, LanguageType.JavaScript);
            Assert.Contains(Keys.ajzs() + Keys.apxo(), script);
        }

        [Fact]
        public void TextTableImport_WithALineWithoutColon_IsAnError()
        {
            // each field after the caption must be key:value; "text" is not
            var result = QuanoTec.Design.TextImportExportUtil.ImportTableText("名称,text", "t");
            Assert.True(result.IsStatusError());
        }

        [Fact]
        public void FormTreeViewAndBusinessDataType_AreSavedAndReadBack()
        {
            var hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            new SysSetForm { IsTreeView = true }.WriteData(hash);
            var back = new SysSetForm();
            back.ReadData(hash);
            Assert.True(back.IsTreeView);

            hash = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            new SysSetBusinessType { DataType = DbCommonDataType.TEXT }.WriteData(hash);
            var type = new SysSetBusinessType();
            type.ReadData(hash);
            Assert.Equal(DbCommonDataType.TEXT, type.DataType);
        }

        [Fact]
        public void FieldHtmlAttributes_KeepTheFirstAttribute()
        {
            // a form field's Html as the code writers read it, starting right at a lower-case name
            var attrs = Storage.HtmlAttributes.Parse("showType=\"2\" title=\"Amount\"");
            Assert.Equal("2", attrs["showType"]);
            Assert.Equal("Amount", attrs["title"]);
            Assert.Equal("x", Storage.HtmlAttributes.Parse("Name=\"x\"")["name"]);
        }

        [Fact]
        public void PreCompile_TextEndingInTheRetainTag_KeepsTheText()
        {
            string code = "int total = 1;\n// retain__";
            Assert.Equal(code, Core.PreCompiler.Preprocess(code, "/*", "*/", LanguageType.WinCSharp));
        }

        [Fact]
        public void DesktopPageChildren_AreRegisteredByTheirVariables()
        {
            // a div holding an element and a pass-through container, converted for a desktop form
            var doc = new HtmlAgilityPack.HtmlDocument();
            doc.LoadHtml("<div><p></p><" + Keys.ajts() + "></" + Keys.ajts() + "></div>");
            var page = new Core.PageViewModel();
            page.TransType(QuanoTec.Sys.Core.TransType.WinForm);
            var top = new Core.ElementTransform();
            new Core.HtmlNodeConverter().ConvertNode(doc.DocumentNode.FirstChild, top, page);
            var writer = new QuanoTec.Sys.GenCode.UiTransWriter(LanguageType.WinCSharp) { NameGenerator = new DataAccess2.UniqueNameGenerator() };
            top.Children[0].WriteElement(writer, new Dictionary<string, object>());

            string code = writer.ToString();
            // only the element is registered on the div, by its own variable
            Assert.Equal(1, code.Split(Keys.ajbf()).Length - 1);
            Assert.Contains(Keys.ajbf() + Keys.ExtendsStartText() + top.Children[0].Children[0].VariableName + Keys.ExtendsEndText(), code);
        }

        [Fact]
        public void ConnectorExport_GivesAValueForEachInsertColumn()
        {
            var connector = new SysSetConnector { CreatedTime = new System.DateTime(1), EditTime = new System.DateTime(2), SerialNo = "C1", Name = "orders", Flags = 5 };
            var sb = new System.Text.StringBuilder();
            typeof(QuanoTec.Toolkit.Test.GenConnectors).GetMethod("genConnectorSqlString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(new QuanoTec.Toolkit.Test.GenConnectors(), new object[] { connector, sb });

            // columns IDT,EDT,Acv,SNO,Name,RNO,Ec,Mf: the extra JSON and the flags close the list
            Assert.Contains("(IDT,EDT,Acv,SNO,Name,RNO,Ec,Mf) values(1,2,0,'C1','orders',0,'" + Keys.ahpr() + "',5)", sb.ToString());
        }
    }
}
