namespace Utilities
{
    /// <summary>
    /// Instance built by a snippet class constructor (SnippetClassConstructor.Construct). The
    /// script visitor rejects it as the right side of the "in" operator.
    /// </summary>
    public class SnippetObject : DallaRen.Native.ClassObject
    {
        internal SnippetObject(DallaRen.Native.ClassConstructor c, DallaRen.Native.JsObject prototype)
            : base(c, prototype)
        {
        }
    }
}
