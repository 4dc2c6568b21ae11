///CodeGenFilePath:Assembly/Toolkit/src/Plugin/Core/chn.impl/cir.aq/089.WebPlungin.BusinessCodes.cs

using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using DallaRen;
using com.jalvanix.ixritec.appcom.common.db;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Flow;
using QuanoTec.Sys;
using QuanoTec.Sys.GenCode;
using System.Reflection;
using QuanoTec.Sys.Model;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.DAL;
using System.Text.Encodings.Web;

namespace App.Caching
{
    /// <summary>
    /// Generates query code from this node's required field rules and its relations. WriteQueryBody
    /// collects column, clause and extra fragments from each required rule, builds a table-to-alias
    /// map and join fragments, then assembles a from text and a clause text. The mode string picks
    /// the output form: string variable declarations joined into one expression, the pieces written
    /// inline, or, for any other mode, a data-access call whose name and arguments come from the
    /// target, flags, source, header and key settings. RunQueryWriter configures a fresh writer,
    /// options and child node from a parameter hash, runs WriteQueryBody, and returns the generated
    /// text with its using block.
    /// </summary>
    internal class SelectQueryWriter : AndroidWriting.TableDefinition
    {

        #region "GetMethodBody"
        /// <summary>
        /// Passes a fixed mode key and a null provider to WriteQueryBody, so field rules that take
        /// a provider receive null on this path.
        /// </summary>
        internal override void GenerateBody(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options)
        {
            WriteQueryBody(writer, catalog, options, Core2.ResourceKeys.aqnj(), null);
        }

        internal virtual void WriteQueryBody(LanguageWriter writer, Nodes.ItemCatalog catalog, App.Export.WriteOptions options, string mode, BaseProvider provider)
        {
            List<string> columns = new List<string>();
            List<string> clauseItems = new List<string>();
            List<string> extraItems = new List<string>();

            // Maps table name to alias and starts with the main table (GetNote) mapped to
            // GetOwner. A null main table name makes Dictionary.Add throw. Relations add an entry
            // only when the key is absent, so the main table's entry wins over a relation with the
            // same owner, and the first relation for an owner wins over later ones.
            Dictionary<string, string> tableAliases = new Dictionary<string, string>();
            tableAliases.Add(GetNote(), GetOwner());

            //保存各列的Tablename与TableAlias
            foreach (Nodes.RelationConfig relation in Relations)
            {
                if (!tableAliases.ContainsKey(relation.Owner))
                {
                    tableAliases.Add(relation.Owner, relation.Parent);
                }
            }

            // Join fragments are added in a fixed order: field rules first, then relations, then
            // the comment fragment.
            List<string> joins = new List<string>();
            // BuildSql fills these two maps; if either holds any entry, the default mode stores
            // the call result in a variable and emits one call per entry.
            Dictionary<string, string> primaryValues = new Dictionary<string, string>();
            Dictionary<string, string> secondaryValues = new Dictionary<string, string>();
            //添加指定数据库的支持
            foreach (Nodes.FieldConfig field in Rules)
            {
                // Rules that are not required add nothing: no column, clause, extra item, join or
                // value.
                if (field.IsRequired)
                {
                    field.BuildSql(tableAliases, columns, clauseItems, extraItems, GetTitle(), primaryValues, secondaryValues, mode, joins, provider);
                }
            }

            // Relations run after all field rules, so joins added by BuildSql come before relation
            // joins.
            foreach (Nodes.RelationConfig relation in Relations)
            {
                relation.AppendClause(tableAliases, joins);
            }


            // GetRank decides how the comment joins the list: 2 wraps it between two fixed
            // fragments, 1 adds it unchanged, and any other rank drops it.
            if (!string.IsNullOrWhiteSpace(GetComment()))
            {
                if (GetRank() == 2)
                {
                    joins.Add(Core2.ResourceKeys.boby() + GetComment() + Core2.ResourceKeys.bzqf());
                }
                else if (GetRank() == 1)
                {
                    joins.Add(GetComment());
                }
            }


            // The from text is the main table, then the owner alias if one is set, then every
            // join, each followed by the aiym fragment. With an owner and two joins it becomes
            // table, aiym, owner, aiym, j1, aiym, j2, aiym.
            var fromText = GetNote();
            if (!string.IsNullOrWhiteSpace(GetOwner()))
            {
                fromText += Core2.ResourceKeys.aiym() + GetOwner() + Core2.ResourceKeys.aiym();
            }
            if (joins.Count > 0)
            {
                fromText += Core2.ResourceKeys.aiym() + string.Join(Core2.ResourceKeys.aiym(), joins) + Core2.ResourceKeys.aiym();
            }


            // Text returned by BuildClause comes first, and the rule clause items are added after
            // it.
            var clauseText = BuildClause(writer, catalog, options, tableAliases);
            // GetPrecision works like GetRank above: 2 wraps the prefix, 1 adds it unchanged, and
            // any other value ignores it.
            if (!string.IsNullOrWhiteSpace(GetPrefix()))
            {
                if (GetPrecision() == 2)
                {
                    clauseItems.Add(Core2.ResourceKeys.boby() + GetPrefix() + Core2.ResourceKeys.bzqf());
                }
                else if (GetPrecision() == 1)
                {
                    clauseItems.Add(GetPrefix());
                }
            }
            // Items are joined with begz and end with aiym. They start with bzqg when BuildClause
            // returned nothing, or with begc when appended to its text. With no items the clause
            // text stays as BuildClause left it, possibly empty.
            if (clauseItems.Count > 0)
            {
                if (string.IsNullOrEmpty(clauseText))
                {
                    clauseText = Core2.ResourceKeys.bzqg() + string.Join(Core2.ResourceKeys.begz(), clauseItems) + Core2.ResourceKeys.aiym();
                }
                else
                {
                    clauseText += Core2.ResourceKeys.begc() + string.Join(Core2.ResourceKeys.begz(), clauseItems) + Core2.ResourceKeys.aiym();
                }
            }
            if (mode == Core2.ResourceKeys.aqnq())
            {
                // The direct cast needs the child to be a TripleStringNode: another type throws
                // InvalidCastException, and a null child throws when FirstValue is read.
                // FirstValue prefixes every variable name declared below.
                var childName = ((ActionModels.TripleStringNode)GetChild()).FirstValue;

                var columnsName = childName + Core2.ResourceKeys.bbsp();
                var columnText = string.Join(Core2.ResourceKeys.aixa(), columns);

                writer.WriteLine();
                writer.WriteTypedDeclaration(columnsName, Core2.ResourceKeys.aipx());
                writer.WriteTypeSeparator();
                writer.WriteQuote();
                writer.WriteString(columnText);
                writer.WriteQuote();
                writer.WriteSemicolon();


                // The suffix reassigns the columns variable to itself plus aiwx and the suffix.
                // Offset 2 writes the suffix as raw code, and offset 1 writes it quoted.
                if (!string.IsNullOrWhiteSpace(GetSuffix()))
                {
                    writer.WriteLine();

                    writer.WriteString(columnsName);
                    writer.WriteTypeSeparator();
                    writer.WriteString(columnsName);
                    writer.WriteString(Core2.ResourceKeys.aiwx());

                    if (GetOffset() == 2)
                    {
                        writer.WriteString(GetSuffix());
                    }
                    else if (GetOffset() == 1)
                    {
                        writer.WriteQuote();
                        writer.WriteString(GetSuffix());
                        writer.WriteQuote();
                    }
                    writer.WriteSemicolon();
                }

                var fromName = childName + Core2.ResourceKeys.bzqh();

                writer.WriteLine();
                writer.WriteTypedDeclaration(fromName, Core2.ResourceKeys.aipx());
                writer.WriteTypeSeparator();
                writer.WriteQuote();
                writer.WriteString(fromText);
                writer.WriteQuote();
                writer.WriteSemicolon();

                // The clause variable is declared only for non-empty clause text. The final
                // expression checks the same condition before using the variable, so the two
                // checks must stay in step.
                var clauseName = childName + Core2.ResourceKeys.bzqi();
                if (!string.IsNullOrEmpty(clauseText))
                {
                    writer.WriteLine();
                    writer.WriteTypedDeclaration(clauseName, Core2.ResourceKeys.aipx());
                    writer.WriteTypeSeparator();
                    writer.WriteQuote();
                    writer.WriteString(clauseText);
                    writer.WriteQuote();
                    writer.WriteSemicolon();
                }

                writer.WriteLine();
                // The child element is written first, then an expression that joins the fixed
                // fragments and the declared variable names with aiwx.
                WriteChildElement(writer, GetChild(), catalog, options);

                writer.WriteDoubleQuotesString(Core2.ResourceKeys.aknf());
                writer.WriteString(Core2.ResourceKeys.aiwx());
                writer.WriteString(columnsName);

                writer.WriteString(Core2.ResourceKeys.aiwx());
                writer.WriteDoubleQuotesString(Core2.ResourceKeys.aknc());
                writer.WriteString(Core2.ResourceKeys.aiwx());
                writer.WriteString(fromName);

                if (!string.IsNullOrEmpty(clauseText))
                {
                    writer.WriteString(Core2.ResourceKeys.aiwx());
                    writer.WriteDoubleQuotesString(Core2.ResourceKeys.aknd());
                    writer.WriteString(Core2.ResourceKeys.aiwx());
                    writer.WriteString(clauseName);
                }

                writer.WriteSemicolon();
            }
            else if (mode == Core2.ResourceKeys.aqnt())
            {
                // Writes the fragments and texts straight into the output with no declarations. A
                // suffix sits between two aiym fragments after the columns, and the clause part
                // appears only when its text is non-empty.
                writer.WriteString(Core2.ResourceKeys.aknf());
                var columnText = string.Join(Core2.ResourceKeys.aixa(), columns);
                writer.WriteString(columnText);

                if (!string.IsNullOrWhiteSpace(GetSuffix()))
                {
                    writer.WriteString(Core2.ResourceKeys.aiym());
                    writer.WriteString(GetSuffix());
                    writer.WriteString(Core2.ResourceKeys.aiym());
                }

                writer.WriteString(Core2.ResourceKeys.aknc());
                writer.WriteString(fromText);

                if (!string.IsNullOrEmpty(clauseText))
                {
                    writer.WriteString(Core2.ResourceKeys.aknd());
                    writer.WriteString(clauseText);
                }

            }
            else
            {
                // The argument order is fixed: target-specific values, from text, clause text,
                // extra text, an optional header, each column, and an optional suffix. The count
                // call gets only the from and clause texts.
                List<DataAccess2.ParamInfo> arguments = new();
                // The method name is built in steps: a base chosen by target, a flags suffix, an
                // optional source suffix, an optional header suffix, and an optional key prefix.
                var methodName = Core2.ResourceKeys.ahpr();
                if (GetTarget() == Core2.ResourceKeys.amhm())
                {
                    methodName = Core2.ResourceKeys.bzqj();
                    arguments.Add(new DataAccess2.ParamInfo(GetText()));
                    arguments.Add(new DataAccess2.ParamInfo(GetValue()));
                }
                else if (GetTarget() == Core2.ResourceKeys.amhn())
                {
                    methodName = Core2.ResourceKeys.bzqk();
                    arguments.Add(new DataAccess2.ParamInfo(GetText()));
                    arguments.Add(new DataAccess2.ParamInfo(GetValue()));
                }
                else if (GetTarget() == Core2.ResourceKeys.amhj() || GetTarget() == Core2.ResourceKeys.amhk() || GetTarget() == Core2.ResourceKeys.amhl())
                {
                    // These three targets share one method with one argument. For amhk and amhj a
                    // fixed key replaces the value, and for amhl the value's ToString result is
                    // passed.
                    var toLower = GetValue().ToString();
                    if (GetTarget() == Core2.ResourceKeys.amhk())
                    {
                        toLower = Core2.ResourceKeys.akgv();
                    }
                    else if (GetTarget() == Core2.ResourceKeys.amhj())
                    {
                        toLower = Core2.ResourceKeys.akfx();
                    }
                    methodName = Core2.ResourceKeys.bzql();
                    arguments.Add(new DataAccess2.ParamInfo(toLower));
                }
                else
                {
                    methodName = Core2.ResourceKeys.bbsp();
                }
                // Flags equal to 1 choose one name suffix, and every other flags value chooses the
                // other. The same test picks the key casing in the value loops below.
                if (GetFlags() == 1)
                {
                    methodName = methodName + Core2.ResourceKeys.ajbd();
                }
                else
                {
                    methodName = methodName + Core2.ResourceKeys.bzqm();
                }

                if (GetSource() == Core2.ResourceKeys.ajav())
                {
                    methodName = methodName + Core2.ResourceKeys.ajaz();
                }

                // The from and clause texts go into both lists, so the count call covers the same
                // source and condition as the main call.
                arguments.Add(new DataAccess2.ParamInfo(fromText, true));
                List<DataAccess2.ParamInfo> countArguments = new List<DataAccess2.ParamInfo>();
                countArguments.Add(new DataAccess2.ParamInfo(fromText, true));

                arguments.Add(new DataAccess2.ParamInfo(clauseText, true));
                countArguments.Add(new DataAccess2.ParamInfo(clauseText, true));


                // With width 1 the format joins the extra items before they are joined with begz.
                // With width 2 it goes after the joined text: wrapped alone if there are no items,
                // or attached with other fragments plus a namespace registration if there are.
                // Other widths ignore the format.
                if (!string.IsNullOrWhiteSpace(GetFormat()) && GetWidth() == 1)
                {
                    extraItems.Add(GetFormat());
                }

                var extraText = string.Join(Core2.ResourceKeys.begz(), extraItems);
                if (GetWidth() == 2 && !string.IsNullOrWhiteSpace(GetFormat()))
                {
                    if (string.IsNullOrEmpty(extraText))
                    {
                        extraText = Core2.ResourceKeys.boby() + GetFormat() + Core2.ResourceKeys.bzqf();
                    }
                    else
                    {
                        writer.RegisterNameSpace(options.CreateTertiaryNameSpace(Core2.ResourceKeys.auzn()));
                        extraText += Core2.ResourceKeys.bvyw() + GetFormat() + Core2.ResourceKeys.bzqn();
                    }
                }
                arguments.Add(new DataAccess2.ParamInfo(extraText, true));

                // A header adds a name suffix and an argument that sits after the extra text and
                // before the columns.
                if (!string.IsNullOrEmpty(GetHeader()))
                {
                    methodName = methodName + Core2.ResourceKeys.buma();
                    arguments.Add(new DataAccess2.ParamInfo(GetHeader()));
                }
                foreach (var value in columns)
                {
                    arguments.Add(new DataAccess2.ParamInfo(value, true));
                }

                // The suffix is passed with false for offset 2 and with true for offset 1. Any
                // other offset leaves it out.
                if (!string.IsNullOrWhiteSpace(GetSuffix()))
                {
                    if (GetOffset() == 2)
                    {
                        arguments.Add(new DataAccess2.ParamInfo(GetSuffix(), false));
                    }
                    else if (GetOffset() == 1)
                    {
                        arguments.Add(new DataAccess2.ParamInfo(GetSuffix(), true));
                    }
                }

                var countMethod = Core2.ResourceKeys.bxvn();
                // A matching key puts the same prefix on both the main and the count method names,
                // so they stay paired.
                if (GetKey() == Core2.ResourceKeys.bcvh())
                {
                    methodName = Core2.ResourceKeys.bume() + methodName;
                    countMethod = Core2.ResourceKeys.bume() + countMethod;
                }
                // Mode 1 first writes a statement that assigns the count call to GetExpression(),
                // then the main call follows.
                if (GetMode() == 1)
                {
                    writer.WriteLine();
                    writer.WriteString(GetExpression());
                    writer.WriteTypeSeparator();
                    WriteTitleText(writer, catalog, options, GetTitle());
                    writer.WriteCallArguments(countMethod, countArguments.ToArray(), true);
                }

                writer.WriteLine();

                if (primaryValues.Count > 0 || secondaryValues.Count > 0)
                {
                    writer.RegisterNameSpace(options.CreatePrimaryNameSpace(Core2.ResourceKeys.ajaw()));
                    // The variable name is a fixed prefix, the source, and the options counter
                    // text. The declared type depends on whether the source equals ajav.
                    var variableName = Core2.ResourceKeys.bzqo() + GetSource() + options.NextCounterText();
                    writer.WriteTypedDeclaration(variableName, GetSource() == Core2.ResourceKeys.ajav() ? Core2.ResourceKeys.ajaw() : Core2.ResourceKeys.ajbc());
                    writer.WriteTypeSeparator();

                    WriteTitleText(writer, catalog, options, GetTitle());
                    writer.WriteCallArguments(methodName, arguments.ToArray(), true);

                    // The default pair of per-entry methods is swapped for another pair when the
                    // source equals ajav, matching the variable type chosen above.
                    var firstMethod = Core2.ResourceKeys.bxkf();
                    var secondMethod = Core2.ResourceKeys.bxkm();
                    if (GetSource() == Core2.ResourceKeys.ajav())
                    {
                        firstMethod = Core2.ResourceKeys.bxko();
                        secondMethod = Core2.ResourceKeys.bxkr();
                    }

                    // For flags 1 the key stays as stored and the message adds awqu. For any other
                    // flags the key is camel-cased and the message is that camel-cased key plus
                    // ajto.
                    foreach (var value in primaryValues.Keys)
                    {
                        var key = value;
                        var msg = value + Core2.ResourceKeys.awqu();
                        if (GetFlags() != 1)
                        {
                            key = Utilities.CaseConverter.ToCamelCase(key);
                            msg = key + Core2.ResourceKeys.ajto();
                        }
                        writer.WriteLine();

                        writer.WriteCallWithPrefix(firstMethod, [new(variableName), new(key, true), new(msg, true), new(primaryValues[value], true)], true);
                    }

                    foreach (var value in secondaryValues.Keys)
                    {
                        var key = value;
                        var msg = value + Core2.ResourceKeys.awqu();
                        if (GetFlags() != 1)
                        {
                            key = Utilities.CaseConverter.ToCamelCase(key);
                            msg = key + Core2.ResourceKeys.ajto();
                        }
                        writer.WriteLine();

                        writer.WriteCallWithPrefix(secondMethod, [new(variableName), new(key, true), new(msg, true), new(secondaryValues[value], true)], true);
                    }


                    writer.WriteLine();

                    // With a child, its generated body is followed by the separator and the
                    // variable name. With no child, the variable is built but not passed on.
                    if (GetChild() != null)
                    {
                        GetChild().GenerateBody(writer, catalog, options);

                        writer.WriteTypeSeparator();
                        writer.WriteString(variableName);
                        writer.WriteSemicolon();
                    }
                }
                else
                {
                    // With no collected values, the child element and title come right before the
                    // call, and no variable is declared.
                    WriteChildElement(writer, GetChild(), catalog, options);
                    WriteTitleText(writer, catalog, options, GetTitle());
                    writer.WriteCallArguments(methodName, arguments.ToArray(), true);
                }
            }
        }
        #endregion

        #region "FormulaMethodName"

        internal override string Kind
        {
        get
        {
            return Core2.ResourceKeys.aqhv();
        }
        }
        #endregion

        /// <summary>
        /// Adds nothing beyond the base defaults.
        /// </summary>
        internal override void ApplyDefaults(App.Export.TypeRegistry registry)
        {
            base.ApplyDefaults(registry);
        }
        internal override void Bind(Nodes.ItemCatalog catalog, Nodes.JsonHashWriter writer)
        {
            base.Bind(catalog, writer);
            // Loads a hash entity list from the main business database using fixed keys, then
            // fills the writer from it after the base binding.
            var entries = QuanoTec.Sys.Global.AppEnvironment.GetCurDbByDb(QuanoTec.Sys.Global.AppEnvironment.MainBusinessDb).SelectHashEntityList(Core2.ResourceKeys.bzqp(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), [Core2.ResourceKeys.ajsi()]);
            writer.LoadFromHashList(entries);
        }

        /// <param name="sInState">输入状态</param>
        /// <param name="sInDatabase">输入数据库</param>
        /// <param name="xmlParams">输入参数</param>
        /// <returns>输出结果</returns>
        internal static ZmReturnMsg RunQueryWriter(string sInState, string sInDatabase, string sMark, ZmHash xmlParams, StringBuilder errorMessage, BaseProvider inputProvider)
        {
            int stage = 25;
            SysGlobal sysGlobal = QuanoTec.Sys.Global.AppEnvironment.CurGlobal;

            // The namespace is built from the current global's company code, product code and
            // name, in that order.
            ZmNameSpace nameSpace = new ZmNameSpace();
            nameSpace.segments.Add(sysGlobal.CompanyCode);
            nameSpace.segments.Add(sysGlobal.ProductCode);
            nameSpace.segments.Add(sysGlobal.Name);

            // A single LanguageWriter gathers all generated code. Its text and using block become
            // the returned result.
            LanguageWriter globalCode = new LanguageWriter((LanguageType)stage);

            App.Export.WriteOptions resolver = new App.Export.WriteOptions(globalCode);
            resolver.SetSysGlobal(sysGlobal);
            resolver.SetNameSpace(nameSpace);

            // The three inputs are stored in the resolver's Extra map under fixed keys for later
            // generation steps to read.
            resolver.Extra.Add(Core2.ResourceKeys.aqng(), sInState);
            resolver.Extra.Add(Core2.ResourceKeys.aqnn(), sInDatabase);
            resolver.Extra.Add(Core2.ResourceKeys.aqno(), sMark);


            Nodes.ItemCatalog models = new Nodes.ItemCatalog();
            var registry = Core.ScriptHelper.CreateFlow(models);

            var declaration = registry.AddType(sInDatabase, Core2.ResourceKeys.aipx(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            // OnLoad reads settings from the parameter hash first, then the title is set to sMark
            // and the main table name is read from the hash.
            SelectQueryWriter queryWriter = new SelectQueryWriter();
            queryWriter.OnLoad(xmlParams);
            queryWriter.SetTitle(sMark);
            queryWriter.SetNote(xmlParams.GetStringValue(Core2.ResourceKeys.akeq()));
            var provider = inputProvider;
            // A provider is looked up only when none was passed and the state equals aqnt. It
            // comes from the database setting named by GetTitle2, and falls back to the current
            // business database if the lookup fails or yields null. In every other state a null
            // input stays null.
            if (inputProvider == null && sInState == Core2.ResourceKeys.aqnt())
            {
                SysSetDatabase setting;
                if (new SysSetDatabaseDal().SelectByName(queryWriter.GetTitle2(), out setting, ref errorMessage))
                {
                    provider = QuanoTec.Sys.Formula.FrameRegister.GetDatabaseProvider(setting);
                }
                if (provider == null)
                {
                    provider = QuanoTec.Sys.Global.AppEnvironment.GetCurBusinessDb();
                }
            }
            // The as-cast yields null for a shape of another type, and ApplyDefaults would then
            // throw. FirstValue is set to sInDatabase, which the first mode uses as its variable
            // name prefix.
            var node = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhw()) as ActionModels.TripleStringNode;
            node.ApplyDefaults(registry);
            node.ThirdValue = declaration;
            node.FirstValue = sInDatabase;
            node.SecondValue = Core2.ResourceKeys.aipx();
            queryWriter.SetChild(node);
            queryWriter.WriteQueryBody(globalCode, models, resolver, sInState, provider);

            ZmReturnMsg result = new ZmReturnMsg();
            result.MsgContent = globalCode.ToString();
            result.OtherData = globalCode.BuildUsingBlock();
            return result;
        }

        public SelectQueryWriter() { }
    }
}
