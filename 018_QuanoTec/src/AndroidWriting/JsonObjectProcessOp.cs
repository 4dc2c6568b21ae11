/*
 * Two ListBlock subclasses that differ only in the Kind key they report; ListBlockAlternate
 * reports the same key that ListBlock's generation compares DefaultTitle against.
 */
using a = Core2;
namespace AndroidWriting
{
    /// <summary>
    /// 过程调用
    /// </summary>
    internal class ListBlockStandard : ActionModels.ListBlock
    {
        internal override string Kind
        {
        get
        {
            return a.ResourceKeys.bcwx();
        }
        }
    }
    /// <summary>
    /// 方法过程调用
    /// </summary>
    internal class ListBlockAlternate : ActionModels.ListBlock
    {
        internal override string Kind
        {
        get
        {
            return a.ResourceKeys.awue();
        }
        }
    }
}
