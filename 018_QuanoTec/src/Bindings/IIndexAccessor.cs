using DallaRen.Native;

namespace Bindings
{
    /// <summary>
    /// Reads and writes an object's indexed values in its place, e.g. for a host collection.
    /// </summary>
    public interface IIndexAccessor
    {
        JsInstance GetIndexed(JsObject instance, JsInstance index);

        void SetIndexed(JsObject instance, JsInstance index, JsInstance value);
    }
}
