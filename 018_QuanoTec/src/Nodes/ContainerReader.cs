/*
 * Describes a data source by kind, with path, column, table, schema and parameter strings, and
 * turns it either into code text or into a flow node. Three kinds are recognized: alpx() uses only
 * the path, awsf() uses path and table (plus schema and parameter), and alqb() uses path and
 * column. BuildModel maps each kind to a shape from FlowModelRegister and registers the path as a
 * variable or type in the TypeRegistry. CreateFrom reads the fields from data first and then calls
 * BuildModel.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.GenCode;

namespace Nodes;

internal class ContainerReader : App.Export.ModelBase2
{
    private string kind;
    private string path;
    private string column;
    private string table;
    private string schema;
    private string parameter;

    public string GetKind()
    {
        return this.kind;
    }
    public void SetKind(string value)
    {
        this.kind = value;
    }

    public string GetPath()
    {
        return this.path;
    }
    public void SetPath(string value)
    {
        this.path = value;
    }

    public string GetColumn()
    {
        return this.column;
    }
    public void SetColumn(string value)
    {
        this.column = value;
    }

    public string GetTable()
    {
        return this.table;
    }
    public void SetTable(string value)
    {
        this.table = value;
    }

    public string GetSchema()
    {
        return this.schema;
    }
    public void SetSchema(string value)
    {
        this.schema = value;
    }

    public string GetParameter()
    {
        return this.parameter;
    }
    public void SetParameter(string value)
    {
        this.parameter = value;
    }

    /// <summary>
    /// True only for the three kinds that WriteCode and BuildModel handle. Any other value produces
    /// no code and a null model.
    /// </summary>
    public bool IsKnownKind() => this.kind == Core2.ResourceKeys.alpx() || this.kind == Core2.ResourceKeys.awsf() || this.kind == Core2.ResourceKeys.alqb();

    internal override void ReadFields(IGetData getData)
    {
        base.ReadFields(getData);
        this.kind = getData.GetStringValue(Core2.ResourceKeys.boei());
        this.path = getData.GetStringValue(Core2.ResourceKeys.boej());
        this.column = getData.GetStringValue(Core2.ResourceKeys.boek());
        this.table = getData.GetStringValue(Core2.ResourceKeys.atmz());
        this.schema = getData.GetStringValue(Core2.ResourceKeys.boel());
        this.parameter = getData.GetStringValue(Core2.ResourceKeys.boem());
    }

    internal override void WriteFields(ISetData setData)
    {
        // Null or empty fields are saved as the ahpr() value, so a later ReadFields yields that
        // value rather than null.
        setData.SetValue(Core2.ResourceKeys.boei(), string.IsNullOrEmpty(this.kind) ? Core2.ResourceKeys.ahpr() : this.kind);
        setData.SetValue(Core2.ResourceKeys.boej(), string.IsNullOrEmpty(this.path) ? Core2.ResourceKeys.ahpr() : this.path);
        setData.SetValue(Core2.ResourceKeys.boek(), string.IsNullOrEmpty(this.column) ? Core2.ResourceKeys.ahpr() : this.column);
        setData.SetValue(Core2.ResourceKeys.atmz(), string.IsNullOrEmpty(this.table) ? Core2.ResourceKeys.ahpr() : this.table);
        setData.SetValue(Core2.ResourceKeys.boel(), string.IsNullOrEmpty(this.schema) ? Core2.ResourceKeys.ahpr() : this.schema);
        setData.SetValue(Core2.ResourceKeys.boem(), string.IsNullOrEmpty(this.parameter) ? Core2.ResourceKeys.ahpr() : this.parameter);
        
        base.WriteFields(setData);
    }
    
    internal virtual void WriteCode(LanguageWriter writer, ItemCatalog initMethod, App.Export.WriteOptions flowSetData)
    {
        if (this.kind == Core2.ResourceKeys.awsf())
        {
            // For the awsf() kind, the namespace is registered only when both schema and table are
            // non-empty, and this happens before the typed declaration for that kind is written.
            if (!string.IsNullOrEmpty(this.schema) && !string.IsNullOrEmpty(this.table))
            {
                writer.RegisterNameSpace(flowSetData.CreateNameSpace(this.schema, this.table));
            }
        }
        
        // Exactly one branch runs for each known kind; any other kind writes nothing.
        if (this.kind == Core2.ResourceKeys.alpx())
        {
            writer.WriteString(path);
        }

        else if (this.kind == Core2.ResourceKeys.awsf())
        {
            writer.WriteTypedDeclaration(this.path, this.table);
        }

        else if (this.kind == Core2.ResourceKeys.alqb())
        {
            writer.WriteKeyValue(this.path, this.column);
        }
    }

    internal static CodeGen.Pages.NodeBase CreateFrom(IGetData data, App.Export.TypeRegistry spec)
    {
        var model = new ContainerReader();
        model.ReadFields(data);
        return BuildModel(model, spec);
    }

    /// <summary>
    /// Each branch creates the shape by key and applies defaults before filling fields, so the
    /// defaults cannot overwrite them. The as-cast result is used directly, so the shape registered
    /// under that key must be of the cast type.
    /// </summary>
    internal static CodeGen.Pages.NodeBase BuildModel(ContainerReader model, App.Export.TypeRegistry spec)
    {
        if (model.kind == Core2.ResourceKeys.alpx())
        {
            var key = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcxu()) as ActionModels.SingleKeyNode;
            key.ApplyDefaults(spec);
            key.Key = spec.GetOrAddVariable(model.path);
            return key;
        }

        if (model.kind == Core2.ResourceKeys.awsf())
        {
            var set = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhw()) as ActionModels.TripleStringNode;
            set.ApplyDefaults(spec);
            // AddType receives path, table, schema and parameter, and its result becomes the third
            // value.
            set.ThirdValue = spec.AddType(model.path, model.table, model.schema, model.parameter);
            return set;
        }

        if (model.kind == Core2.ResourceKeys.alqb())
        {
            var gen = QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcxr()) as ActionModels.KeyValueStringNode;
            gen.ApplyDefaults(spec);
            // The path is turned into a variable reference through GetOrAddVariable, while the
            // column is stored unchanged as the first value.
            gen.SecondValue = spec.GetOrAddVariable(model.path);
            gen.FirstValue = model.column;
            return gen;
        }

        // Unknown or empty kinds yield null, so callers must handle a missing node.
        return null;
    }
}
