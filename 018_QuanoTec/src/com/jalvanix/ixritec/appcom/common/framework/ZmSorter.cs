/*
 * Describes one sort instruction, a field name plus a direction, and writes it either as data
 * through toJsonData or as a schema description through toSchema. SetAscending and SetDescending
 * take the direction from ResourceKeys values. toSchema marks the outer hash as a schema first,
 * then writes the direction and field keys into a nested hash from SchemaBuilder.
 */
using Core2;
using Storage;

namespace com.jalvanix.ixritec.appcom.common.@framework;

public class ZmSorter : IHashJsonWriter, ISchemaWriter
{
    private string direction;

    private string fieldName;

    private string sortKey;

    internal string Direction
    {
        get => direction;
        set => direction = value;
    }

    internal string FieldName
    {
        get => fieldName;
        set => fieldName = value;
    }

    internal string SortKey
    {
        get => sortKey;
        set => sortKey = value;
    }

    internal void SetAscending()
    {
        Direction = ResourceKeys.aiho();
    }

    internal void SetDescending()
    {
        Direction = ResourceKeys.aihp();
    }

    public void toJsonData(ZmHash hash)
    {
        // Only direction and field name are written. SortKey is not.
        hash.Set(ResourceKeys.akml(), Direction);
        hash.Set(ResourceKeys.akmk(), FieldName);
    }

    internal virtual void WriteDirectionSchema(ZmHash hash)
    {
        SchemaBuilder.AddTypedSchema(hash, ResourceKeys.akml());
        // Declares the same two keys that toJsonData fills.
        SchemaBuilder.AddTypedSchema(hash, ResourceKeys.akmk());
    }

    public virtual void toSchema(ZmHash hash)
    {
        WriteFieldSchema(hash);
        ZmHash hash2 = SchemaBuilder.CreateNestedSchema(hash);
        WriteDirectionSchema(hash2);
    }

    internal virtual void WriteFieldSchema(ZmHash hash)
    {
        SchemaBuilder.MarkAsSchema(hash);
        hash.Set(ResourceKeys.ahqd(), ResourceKeys.banm());
    }
}
