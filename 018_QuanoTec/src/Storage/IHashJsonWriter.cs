using com.jalvanix.ixritec.appcom.common.framework;

namespace Storage
{
    /// <summary>
    /// An object that writes its data into a hash for JSON output.
    /// </summary>
    public interface IHashJsonWriter
    {
        void toJsonData(ZmHash hash);
    }

    /// <summary>
    /// A list that writes its items into a hash list for JSON output.
    /// </summary>
    public interface IHashListJsonWriter
    {
        void toJsonList(ZmHashList hashlist);
    }

    /// <summary>
    /// An object that describes its own fields (names and types) into a hash.
    /// </summary>
    public interface ISchemaWriter
    {
        void toSchema(ZmHash hash);
    }
}
