/*
 * Generic wrappers around XmlSerializer that turn objects of type T0 into XML and back, using a
 * stream, byte array, text reader, file or string. Each call builds a serializer for typeof(T0),
 * and the stream and reader variants leave opening and closing to the caller.
 */
using System.IO;
using System.Xml.Serialization;


namespace Storage;
#pragma warning disable

/// <summary>
/// XML 序列化
/// </summary>
internal static class XmlHelper
{
    /// <summary>
    ///XML反序列化
    /// </summary>
    ///<param name="xmlStream">XML流</param>
    ///<typeparam name="T0">要反序列化的类型</typeparam>
    ///<returns></returns>
    ///<exception cref="InvalidOperationException"></exception>
    internal static T0 DeserializeFromStream<T0>(Stream xmlStream)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
        return (T0)xmlSerializer.Deserialize(xmlStream);
    }
   
    /// <summary>
    /// Wraps the bytes in a MemoryStream; malformed XML surfaces as the serializer's
    /// InvalidOperationException.
    /// </summary>
    internal static T0 DeserializeFromBytes<T0>(byte[] xmlStreamBytes) {
        MemoryStream m = new MemoryStream(xmlStreamBytes);
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
        return (T0)xmlSerializer.Deserialize(m);
    }
    internal static T0 DeserializeFromReader<T0>(TextReader textReader)
    {
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
        return (T0)xmlSerializer.Deserialize(textReader);
    }

    /// <summary>
    /// FileMode.Open requires the file to exist; the stream is disposed once deserialization
    /// finishes.
    /// </summary>
    internal static T0 DeserializeFromFile<T0>(string file) {
        using (FileStream f = new FileStream(file, FileMode.Open))
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
            return (T0)xmlSerializer.Deserialize(f);
        }
    }

   /// <summary>
   /// 序列化类型为 T0 的对象 o 到一个字符串
   /// </summary>
   /// <typeparam name="T0"></typeparam>
   /// <param name="o"></param>
   /// <returns></returns>
    internal static string SerializeToString<T0>(object o)
    {
        MemoryStream m = new MemoryStream();
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
        xmlSerializer.Serialize(m, o);

        // After serializing, the stream is rewound and its whole content is copied out, then
        // decoded as UTF-8.
        var bytesOut = new byte[m.Length];
        m.Position = 0;
        m.Read(bytesOut, 0, bytesOut.Length);

        return System.Text.Encoding.UTF8.GetString(bytesOut);
    }
    internal static void SerializeToStream<T0>(Stream fs, object o)
    {
     
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
        xmlSerializer.Serialize(fs, o);
    }

    /// <summary>
    /// StreamWriter replaces any existing file content.
    /// </summary>
    internal static void SerializeToFile<T0>(string file, object o)
    {
        using (TextWriter textWriter = new StreamWriter(file))
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
            xmlSerializer.Serialize(textWriter, o);
            textWriter.Close();
        }
    }

    /// <summary>
    /// Same steps as SerializeToString, but returns the raw bytes instead of decoding them.
    /// </summary>
    internal static byte[] SerializeToBytes<T0>(object o)
    {
        MemoryStream m = new MemoryStream();
        XmlSerializer xmlSerializer = new XmlSerializer(typeof(T0));
        xmlSerializer.Serialize(m, o);

        var bytesOut = new byte[m.Length];
        m.Position = 0;
        m.Read(bytesOut, 0, bytesOut.Length); 

        return bytesOut;
    }
}
