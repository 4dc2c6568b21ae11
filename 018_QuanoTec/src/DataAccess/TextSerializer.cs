namespace DataAccess;

using System.IO;
using ActionRoutes;
using Services;
using Storage;

/// <summary>
/// The connection string and database type live on the buffer, not on the serializer, so both
/// properties read and write buffer state.
/// </summary>
class TextSerializer : SerializerBase {
    internal string ConnectionString {
        get => buffer.ConnectionString;
        set => buffer.ConnectionString = value;
    }

    internal string DataBaseType {
        get => buffer.DataBaseType;
        set => buffer.DataBaseType = value;
    }

    protected TextBuffer buffer;

    internal TextSerializer() {
        this.buffer = new();
    }

    /// <summary>
    /// The text is read inside the using block, after WriteTo has handed both node and writer to
    /// the buffer.
    /// </summary>
    internal override object SerializeToString(DataNode node) {
        using (var writer = new StringWriter()) {
            WriteTo(node,writer);
            return writer.ToString();
        }
    }

    internal override void SerializeTo(DataNode node, TextWriter writer) {
        WriteTo(node,writer);
    }

    /// <summary>
    /// One buffer is reused across calls and keeps the last node and writer given to it. The node
    /// is set before the writer.
    /// </summary>
    /// <summary>
    /// Sets the text the next serialization writes out.
    /// </summary>
    protected void SetOutputText(string text) {
        buffer.SetText(text);
    }

    protected void WriteTo(DataNode node, TextWriter writer) {
        buffer.SetValue(node);
        buffer.SetValue(writer);
    }
}
