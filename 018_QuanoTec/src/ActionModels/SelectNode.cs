/*
 * Builds a select-style statement from string settings, three optional node references and a list
 * of TypeFilterSettings children. Persistence is split over three pairs of hooks: OnLoad and
 * OnSave handle source, target, key and the child list; the Extension hooks handle output, value,
 * label and format; the Tail hooks handle the three node references. GenerateFooter branches on
 * the target name to set HasResult, TableAlias and ResultRef and to write declarations.
 * GenerateBody reads those three values, which only GenerateFooter sets, then writes the optional
 * order and from parts and a select template whose arguments are the result reference and the
 * where text.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using System.Collections.Generic;
using System.Linq;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.GenCode;
using CodeGen.Pages;
using DataAccess2;
using Nodes;
using App.Export;
using NodeBase = CodeGen.Pages.NodeBase;
using ResourceKeys = Core2.ResourceKeys;
namespace ActionModels;
internal class SelectNode:LineEndWriter
{
    private string sourceName;

    private string targetName;

    private string keyName;

    private string valueName;

    private string labelName;

    private string formatName;

    /// <summary>
    /// GenerateBody renders this with RenderAlternate to get the where text; when it is null the
    /// where text keeps its default resource key.
    /// </summary>
    private NodeBase inputRef;

    private string outputName;

    /// <summary>
    /// When non-null, GenerateFooter declares a numbered table-alias variable from its rendered
    /// text, and GenerateBody renders it as the from part only if HasResult is false.
    /// </summary>
    private NodeBase leftOperand;

    /// <summary>
    /// When set, GenerateBody renders it and writes the result first, ahead of the from part and
    /// the select template.
    /// </summary>
    private NodeBase rightOperand;

    /// <summary>
    /// Points at the generated data variable. GenerateFooter and GenerateLoop replace it at several
    /// steps, and GenerateBody passes it as the first call argument.
    /// </summary>
    private ParamInfo resultRef;

    /// <summary>
    /// Only GenerateFooter writes this, setting it to true for the three recognised target names;
    /// nothing in this class sets it back to false.
    /// </summary>
    private bool hasResult;

    /// <summary>
    /// Starts as a fixed key for recognised targets and becomes a numbered variable name when a
    /// left operand exists; GenerateLoop and the qualified calls use it as their receiver.
    /// </summary>
    private string tableAlias;

    [System.Runtime.CompilerServices.SpecialName]
    public string SourceName()
    {
        return this.sourceName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void SourceName(string value)
    {
        this.sourceName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string TargetName()
    {
        return this.targetName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void TargetName(string value)
    {
        this.targetName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string KeyName()
    {
        return this.keyName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void KeyName(string value)
    {
        this.keyName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string ValueName()
    {
        return this.valueName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ValueName(string value)
    {
        this.valueName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string LabelName()
    {
        return this.labelName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void LabelName(string value)
    {
        this.labelName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string FormatName()
    {
        return this.formatName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void FormatName(string value)
    {
        this.formatName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase InputRef()
    {
        return this.inputRef;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void InputRef(NodeBase value)
    {
        this.inputRef = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string OutputName()
    {
        return this.outputName;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void OutputName(string value)
    {
        this.outputName = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase LeftOperand()
    {
        return this.leftOperand;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void LeftOperand(NodeBase value)
    {
        this.leftOperand = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public NodeBase RightOperand()
    {
        return this.rightOperand;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void RightOperand(NodeBase value)
    {
        this.rightOperand = value;
    }

    internal override void OnLoadTail(IGetData data)
    {
        base.OnLoadTail(data);

        // Each reference is read under the same key that OnSaveTail writes, so all three
        // references round-trip.
        this.RightOperand(ReadNode(data, ResourceKeys.buku()));
        this.LeftOperand(ReadNode(data, ResourceKeys.buky()));
        this.InputRef(ReadNode(data, ResourceKeys.ayad()));
    }

    internal override void OnSaveTail(ISetData data)
    {
        base.OnSaveTail(data);

        this.WriteNode(data, ResourceKeys.buku(), this.RightOperand());
        this.WriteNode(data, ResourceKeys.buky(), this.LeftOperand());
        this.WriteNode(data, ResourceKeys.ayad(), this.InputRef());
    }

    internal override void OnLoadExtension(IGetData data)
    {
        base.OnLoadExtension(data);

        // OutputName is read through ReadString while the other three use GetStringValue, and
        // OnSaveExtension mirrors this with WriteString and SetValue.
        this.OutputName(ReadString(data, ResourceKeys.bogo()));
        this.ValueName(data.GetStringValue(ResourceKeys.aqnh()));
        this.LabelName(data.GetStringValue(ResourceKeys.bulx()));
        this.FormatName(data.GetStringValue(ResourceKeys.buly()));
    }

    internal override void OnSaveExtension(ISetData data)
    {
        base.OnSaveExtension(data);
        this.WriteString(data, ResourceKeys.bogo(), this.OutputName());
        data.SetValue(ResourceKeys.aqnh(), this.ValueName());
        data.SetValue(ResourceKeys.bulx(), this.LabelName());
        data.SetValue(ResourceKeys.buly(), this.FormatName());
    }

    public override void OnLoad(IGetData data)
    {
        base.OnLoad(data);

        this.SourceName(data.GetStringValue(ResourceKeys.ahwr()));
        this.TargetName(data.GetStringValue(ResourceKeys.aqni()));
        this.KeyName(data.GetStringValue(ResourceKeys.aqnk()));
        // Replaces the Children list with the one read from the store, so the empty list from the
        // field initializer lasts only until a load.
        this.Children = this.ReadChildList<TypeFilterSettings>(data, ResourceKeys.bjwv());

    }

    internal override void OnSave(ISetData data)
    {
        base.OnSave(data);

        data.SetValue(ResourceKeys.ahwr(), this.SourceName());
        data.SetValue(ResourceKeys.aqni(), this.TargetName());
        data.SetValue(ResourceKeys.aqnk(), this.KeyName());
        this.WriteChildList<TypeFilterSettings>(data, ResourceKeys.bjwv(), this.Children);
    }

    public override void GenerateFooter(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateFooter(writer, catalog, options);

        writer.RegisterNameSpace(options.CreatePrimaryNameSpace(ResourceKeys.aqhd()));
        writer.RegisterNameSpace(options.CreateTertiaryNameSpace(ResourceKeys.auzn()));

        // The name is the value key's text followed by the options' next counter text, so each
        // SelectNode gets its own data variable name; every branch below uses it.
        string dataVar = ResourceKeys.aqnh() + options.NextCounterText();

        // Only these three target names produce a table alias and set HasResult. Any other target,
        // null included, only resolves the value name against dataVar in the final else branch.
        if (this.TargetName() == ResourceKeys.altg()
            || this.TargetName() == ResourceKeys.alth()
            || this.TargetName() == ResourceKeys.alti()
            )
        {
            this.HasResult(true);
            // This is the default alias; the block below replaces it with a numbered one when a
            // left operand is present.
            this.TableAlias(ResourceKeys.aqha());

            // With a left operand, the alias becomes a declared variable initialised from the
            // operand's rendered text, so later calls and GenerateBody refer to that variable
            // instead of the default alias.
            if (this.LeftOperand() != null)
            {
                writer.RegisterNameSpace(options.CreateSecondaryNameSpace(ResourceKeys.aslr()));
                this.TableAlias(ResourceKeys.aqha() + options.NextCounterText());
                writer.WriteLine();
                string varName = this.TableAlias();
                writer.WriteTypedDeclaration(varName, ResourceKeys.aslr());
                writer.WriteString(ResourceKeys.ahyg());
                string sql = this.RenderAlternate(this.LeftOperand(), writer, catalog, options);
                writer.WriteString(sql);
                writer.WriteSemicolon();
            }

            if (this.TargetName() == ResourceKeys.alth())
            {
                // For this target, the value name is parsed as SQL and rewritten as a generated
                // script, with MySql as both database types and dataVar and the current table
                // alias passed in. ResultRef then points at dataVar.
                string sql = ProviderFactory.WriteSql(ProviderFactory.ParseSql(this.ValueName()), TalreVia.SqlVisitorType.GenScript, QuanoTec.Sys.Model.DatabaseType.MySql, QuanoTec.Sys.Model.DatabaseType.MySql, dataVar, this.TableAlias(), TalreVia.RequiredClause.All);
                writer.WriteLine();
                writer.WriteString(sql);
                this.ResultRef(new ParamInfo(dataVar));
            }
            else
            if (this.TargetName() == ResourceKeys.alti())
            {
                // With filter children, GenerateLoop writes one condition per child, sets
                // ResultRef to dataVar, and the value name is then assigned to dataVar. With no
                // children (or a null list), the value name is resolved directly and the result
                // kept as ResultRef.
                if (this.Children != null
                    && this.Children.Count > 0)
                {
                    this.GenerateLoop(writer, catalog, options, dataVar, this.TableAlias());

                    writer.WriteCloseKeyword();
                    writer.WriteNewLineEnd();

                    writer.WriteLine();

                    writer.ResolveAssignedOperand(this.ValueName(), dataVar, true, true);

                    writer.WriteLineStart();
                }
                else
                    this.ResultRef(writer.ResolveOperand(this.ValueName(), dataVar, true, false));
            }

            else
            {
                // Remaining recognised target: resolve the value into ResultRef, declare a second
                // numbered variable, and make a qualified call on the table alias with that
                // result. ResultRef is then repointed to the new variable, so GenerateBody passes
                // the call's output.
                writer.WriteLine();
                this.ResultRef(writer.ResolveOperand(this.ValueName(), dataVar, true, false));
                writer.WriteLine();
                string resultVar = writer.GetVariable(ResourceKeys.aqnh() + options.NextCounterText());
                writer.WriteTypedDeclaration(resultVar, ResourceKeys.aipx());
                writer.WriteString(ResourceKeys.ahyg());

                writer.WriteQualifiedCall(ResourceKeys.bqdc(), [this.ResultRef()], this.TableAlias(), true);

                this.ResultRef(new ParamInfo(resultVar));
            }
        }
        else
            this.ResultRef(writer.ResolveOperand(this.ValueName(), dataVar, true, false));
    }

    /// <summary>
    /// Declares a map variable from a qualified call on alias and declares dataVar, then points
    /// ResultRef at dataVar. For each child it writes that child's condition against the map
    /// variable, followed by an assignment of the child's owner name to dataVar. It indexes
    /// Children directly, so the caller must ensure the list is not null.
    /// </summary>
    internal void GenerateLoop(LanguageWriter writer, ItemCatalog catalog, WriteOptions options, string dataVar, string alias)
    {
        string varVarMap = writer.GetVariable(ResourceKeys.bulz() + options.NextCounterText());
        writer.WriteLine();
        writer.WriteTypedDeclaration(varVarMap, ResourceKeys.aipx());
        writer.WriteTypeSeparator();
        writer.WriteQualifiedCall(ResourceKeys.bqda(), null, alias, true);
        writer.WriteLine();
        writer.WriteTypedDeclaration(dataVar, ResourceKeys.aipx());
        writer.WriteTypeSeparator();
        writer.WriteQuote();

        writer.WriteQuote();

        writer.WriteSemicolon();

        this.ResultRef(new ParamInfo(dataVar));

        for (int index = 0; index < this.Children.Count; index++)
        {
            TypeFilterSettings filter = this.Children[index];

            writer.WriteLine();
            // The first child is preceded by WriteCommentLine and every later child by
            // WriteTryClose; with three children that is one of the former and two of the latter.
            if (index == 0)
            {
                writer.WriteCommentLine();
            }
            else
                writer.WriteTryClose();
            filter.WriteCondition(writer, varVarMap);
            writer.WriteSemicolonBreak();

            writer.WriteLine();
            writer.ResolveAssignedOperand(filter.GetOwnerName(), dataVar, true, true);

            writer.WriteLineStart();
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ParamInfo ResultRef()
    {
        return this.resultRef;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void ResultRef(ParamInfo value)
    {
        this.resultRef = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public bool HasResult()
    {
        return this.hasResult;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void HasResult(bool value)
    {
        this.hasResult = value;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public string TableAlias()
    {
        return this.tableAlias;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public void TableAlias(string value)
    {
        this.tableAlias = value;
    }

    /// <summary>
    /// Initialised empty and replaced by OnLoad; GenerateFooter treats a null list and an empty
    /// list the same way.
    /// </summary>
    public List<TypeFilterSettings> Children = [];

    internal override void GenerateBody(LanguageWriter writer, ItemCatalog catalog, WriteOptions options)
    {
        base.GenerateBody(writer, catalog, options);

        writer.RegisterNameSpace(options.CreateSecondaryNameSpace(ResourceKeys.aslr()));
        writer.WriteLine();
        // wherstr starts as a resource key and is replaced by the rendered input reference when
        // one exists. Whether it is empty later decides both the select suffix and whether it
        // becomes a call argument.
        string wherstr = ResourceKeys.ahpr();
        if (this.InputRef() != null)
        {
            wherstr = RenderAlternate(this.InputRef(), writer, catalog, options);
        }
        writer.WriteLine();
        if (this.RightOperand() != null)
        {
            string order = RenderAlternate(this.RightOperand(), writer, catalog, options);
            writer.WriteString(order);
            writer.WriteString(ResourceKeys.ahyg());
        }
        // HasResult takes precedence over a left operand: once GenerateFooter has set it, the
        // table alias is written and the left operand is not rendered again here.
        if (this.HasResult())
        {
            writer.WriteString(this.TableAlias());
            writer.WriteString(ResourceKeys.aige());
        }
        else
        if (this.LeftOperand() != null)
        {
            string frm = RenderAlternate(this.LeftOperand(), writer, catalog, options);
            writer.WriteString(frm);
            writer.WriteString(ResourceKeys.aige());
        }

        string wrs = string.IsNullOrEmpty(wherstr) ? ResourceKeys.ahpr() : ResourceKeys.buma();
        string sel = ResourceKeys.bumb();
        bool isDistinct = this.OutputName() == ResourceKeys.amck();
        // Template choice: one fixed template for the first label key, a distinct or plain pair
        // for the second label key, and another pair for any other label, each followed by wrs.
        // For example, a label matching neither key with a distinct output gives blwp followed by
        // wrs.
        if (this.LabelName() == ResourceKeys.ahwb())
        {
            sel = ResourceKeys.bkpx() + wrs;
        }
        else
            if (this.LabelName() == ResourceKeys.ajbc())
        {
            if (isDistinct)
            {
                sel = ResourceKeys.bnhl() + wrs;
            }
            else
                sel = ResourceKeys.bumc() + wrs;
        }
        else
        {
            if (isDistinct)
            {
                sel = ResourceKeys.blwp() + wrs;
            }
            else
                sel = ResourceKeys.bumd() + wrs;

        }

        // A matching format key adds a prefix to the chosen template; Button2 applies the same
        // prefix under the same key check.
        if (this.FormatName() == ResourceKeys.bcvh())
        {
            sel = ResourceKeys.bume() + sel;
        }
        writer.WriteString(sel);
        writer.WriteExtendsStart();

        // The arguments are the result reference first, then the where text only when it is
        // non-empty, all joined by a separator key.
        List<string> tags = [];
        writer.AddArgument(tags, this.ResultRef());

        if (!string.IsNullOrEmpty(wherstr))
            tags.Add(wherstr);

        writer.WriteString(string.Join(ResourceKeys.aixa(), tags.ToArray()));
        writer.WriteExtendsEnd();
        writer.WriteSemicolon();
    }

    internal override void ApplyDefaults(TypeRegistry registry)
    {
        // Source, value and label names are all set to the same key before the base defaults run.
        this.SourceName(ResourceKeys.ahpr());
        this.ValueName(ResourceKeys.ahpr());
        this.LabelName(ResourceKeys.ahpr());
        base.ApplyDefaults(registry);
    }


}
