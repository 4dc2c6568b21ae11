namespace ActionRoutes;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Text.RegularExpressions;
using QuanoTec.Framework.ADO;

/// <summary>
/// Shared part of the ADO.NET providers: the parameter list, the timeout and connection string,
/// and the reads built on ExecDataReader. Parameters stay on the provider until ClearParameters;
/// PrepareCommand puts a fresh copy of them on the command before each execution.
/// </summary>
internal abstract class ProviderBase<TParam> : IDisposable where TParam : DbParameter, new() {
    class ParameterSpec {
        internal string Name;
        internal object Value;
        internal ParameterDirection Direction;
        internal int Size;
        internal DbType? DbType;
    }

    readonly List<ParameterSpec> parameters = new List<ParameterSpec>();

    public int CommandTimeout { get; set; }

    public string ConnectionString { get; set; }

    /// <summary>
    /// Prefix of parameter names in command text.
    /// </summary>
    public virtual char ParameterTag => '@';

    /// <summary>
    /// The command every Exec method of the provider reuses.
    /// </summary>
    protected abstract DbCommand GetCommand();

    protected abstract DbConnection GetConnection();

    protected abstract void DisposeResources();

    public abstract IDataReader ExecDataReader(string commandText);

    public void AddParameter(string paramName, object obj) {
        AddParameter(paramName, obj, ParameterDirection.Input, 0);
    }

    public void AddParameter(string paramName, object obj, ParameterDirection paramDirc, int paramSize) {
        parameters.Add(new ParameterSpec { Name = paramName, Value = obj, Direction = paramDirc, Size = paramSize });
    }

    public void AddParameter(string paramName, object obj, ParameterDirection paramDirc, int paramSize, DbType oleDbType) {
        parameters.Add(new ParameterSpec { Name = paramName, Value = obj, Direction = paramDirc, Size = paramSize, DbType = oleDbType });
    }

    public void ClearParameters() {
        parameters.Clear();
    }

    /// <summary>
    /// A new provider of the same kind on strConnection, with the same timeout.
    /// </summary>
    public IProvider Clone(bool keepParameters, string strConnection) {
        ProviderBase<TParam> clone = (ProviderBase<TParam>)Activator.CreateInstance(GetType(), strConnection, CommandTimeout);
        if (keepParameters) {
            clone.parameters.AddRange(parameters);
        }
        return (IProvider)clone;
    }

    /// <summary>
    /// Empty command text is rejected.
    /// </summary>
    protected bool IsInvalidCommand(string commandText) {
        return string.IsNullOrWhiteSpace(commandText);
    }

    /// <summary>
    /// Replaces the command's parameters with new ones built from the provider's list. A name
    /// without the tag gets it in front, e.g. "id" becomes "@id".
    /// </summary>
    protected void PrepareCommand() {
        DbCommand command = GetCommand();
        command.Parameters.Clear();
        foreach (ParameterSpec spec in parameters) {
            TParam p = new TParam();
            p.ParameterName = spec.Name.Length > 0 && spec.Name[0] == ParameterTag ? spec.Name : ParameterTag + spec.Name;
            p.Direction = spec.Direction;
            if (spec.DbType.HasValue) {
                p.DbType = spec.DbType.Value;
            }
            if (spec.Size > 0) {
                p.Size = spec.Size;
            }
            p.Value = spec.Value ?? DBNull.Value;
            command.Parameters.Add(p);
        }
    }

    /// <summary>
    /// The project's SQL writes parameters as ":name" for every database. Each such placeholder
    /// whose name is in the parameter list is written with this provider's tag, e.g. ":id" becomes
    /// "@id"; other text is left as it is.
    /// </summary>
    protected string ToCommandText(string commandText) {
        if (ParameterTag == ':' || string.IsNullOrEmpty(commandText) || commandText.IndexOf(':') < 0) {
            return commandText;
        }
        foreach (ParameterSpec spec in parameters) {
            string name = spec.Name.TrimStart(ParameterTag);
            if (name.Length > 0) {
                commandText = Regex.Replace(commandText, "(?<![\\w:]):" + Regex.Escape(name) + "(?!\\w)", ParameterTag + name);
            }
        }
        return commandText;
    }

    /// <summary>
    /// Closes the connection after a command unless a transaction still runs on it. Parameters
    /// stay on the command so output values can be read with GetParameterValue.
    /// </summary>
    protected void ReleaseCommand() {
        DbCommand command = GetCommand();
        if (command.Transaction == null && command.Connection != null && command.Connection.State != ConnectionState.Closed) {
            command.Connection.Close();
        }
    }

    public Hashtable ExecHashtable(string commandText) {
        return ExecHashtable(commandText, false);
    }

    /// <summary>
    /// The first row as column name to value, or null when there is no row.
    /// </summary>
    public Hashtable ExecHashtable(string commandText, bool keyLower) {
        using (IDataReader reader = ExecDataReader(commandText)) {
            return reader.Read() ? ReadRow(reader, keyLower) : null;
        }
    }

    public List<Hashtable> ExecHashtableList(string commandText) {
        return ExecHashtableList(commandText, false);
    }

    public List<Hashtable> ExecHashtableList(string commandText, bool keyLower) {
        List<Hashtable> result = new List<Hashtable>();
        using (IDataReader reader = ExecDataReader(commandText)) {
            while (reader.Read()) {
                result.Add(ReadRow(reader, keyLower));
            }
        }
        return result;
    }

    static Hashtable ReadRow(IDataReader reader, bool keyLower) {
        Hashtable row = new Hashtable();
        for (int i = 0; i < reader.FieldCount; i++) {
            string name = keyLower ? reader.GetName(i).ToLowerInvariant() : reader.GetName(i);
            row[name] = reader.IsDBNull(i) ? null : reader.GetValue(i);
        }
        return row;
    }

    /// <summary>
    /// One T per row; each column fills the writable property of the same name (case ignored).
    /// A single-column result of a simple type gives the column values themselves.
    /// </summary>
    public List<T> ExecList<T>(string commandText) {
        List<T> result = new List<T>();
        Type type = typeof(T);
        Type target = Nullable.GetUnderlyingType(type) ?? type;
        bool simple = target.IsPrimitive || target == typeof(string) || target == typeof(decimal) || target == typeof(DateTime) || target == typeof(Guid);
        using (IDataReader reader = ExecDataReader(commandText)) {
            while (reader.Read()) {
                if (simple) {
                    result.Add(reader.IsDBNull(0) ? default(T) : (T)ConvertTo(reader.GetValue(0), target));
                    continue;
                }
                T item = Activator.CreateInstance<T>();
                for (int i = 0; i < reader.FieldCount; i++) {
                    PropertyInfo prop = type.GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                    if (prop != null && prop.CanWrite && !reader.IsDBNull(i)) {
                        Type propType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                        prop.SetValue(item, ConvertTo(reader.GetValue(i), propType));
                    }
                }
                result.Add(item);
            }
        }
        return result;
    }

    static object ConvertTo(object value, Type type) {
        if (type.IsInstanceOfType(value)) {
            return value;
        }
        if (type.IsEnum) {
            return Enum.ToObject(type, Convert.ToInt64(value));
        }
        if (type == typeof(Guid)) {
            return Guid.Parse(value.ToString());
        }
        return Convert.ChangeType(value, type);
    }

    public DataTable GetSchema(string collectionName, string[] restrictionValues) {
        return GetConnection().GetSchema(collectionName, restrictionValues);
    }

    public void Dispose() {
        DisposeResources();
    }
}
