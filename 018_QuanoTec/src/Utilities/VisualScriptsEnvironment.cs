/*
 * Mutable data holders that describe a script unit: its metadata, input parameters, routines,
 * members and per-parameter notes. Routines can chain to a parent routine, and items and modules
 * can reference each other, so the object graph may contain cycles. The only behavior is appending
 * parameter notes.
 */
using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace Utilities;

internal class FlagState
{
    internal bool Enabled { get; set; }
}

internal class RoutineDefinition
{
    internal DatabaseType ReturnType { get; set; }
    internal bool IsStatic { get; set; }
    internal string Name { get; set; }
    internal bool IsVirtual { get; set; }
    /// <summary>
    /// Nothing here prevents a routine from being its own ancestor.
    /// </summary>
    internal RoutineDefinition Parent { get; set; }
    internal List<ParameterDefinition> Parameters = new List<ParameterDefinition>();
}

internal class ScriptUnit
{
    internal string Title { get; set; }
    internal string Summary { get; set; }
    internal bool IsHidden { get; set; }
    internal bool IsDeprecated { get; set; }
    internal int Version { get; set; }
    internal bool IsAsync { get; set; }
    internal string Category { get; set; }
    internal string Remarks { get; set; }
    public string Author { get; internal set; }
    internal List<ParameterDefinition> inputs = new List<ParameterDefinition>();
    internal List<RoutineDefinition> routines = new List<RoutineDefinition>();
    internal List<ItemDefinition> members = new List<ItemDefinition>();
    internal List<DallaRen.Native.ParameterNote> parameterNotes = new List<DallaRen.Native.ParameterNote>();

    internal void AddParameterNote(string name, string note)
    {
        // Each call appends a new note without checking for duplicate names; Type is not taken
        // from the arguments but comes from a call made for every note.
        parameterNotes.Add(new DallaRen.Native.ParameterNote { Name = name, Type = Core2.ResourceKeys.aipx(), Note = note });
    }
}

internal class ItemDefinition
{
    public DatabaseType DataType { get; internal set; }
    public string Name { get; internal set; }
    public bool IsRequired { get; internal set; }
    /// <summary>
    /// Owner and ModuleDefinition.Container are set independently, so nothing keeps the two
    /// directions consistent.
    /// </summary>
    public ModuleDefinition Owner { get; set; }
}

internal class ModuleDefinition
{
    public ItemDefinition Container { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// Unlike the lists in the other classes, Entries has no initializer and stays null until
    /// assigned.
    /// </summary>
    public List<Nodes.TypeFilterSettings> Entries { get; set; }
}

internal class ParameterDefinition
{
    internal int Position { get; set; }
    internal TalreVia.SqlParamConvertType ConvertType;
    internal string Name { get; set; }
}
