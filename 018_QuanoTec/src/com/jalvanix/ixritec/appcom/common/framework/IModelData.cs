/*
 * Three untyped members test, read and write a value by string key. Values pass as object, so
 * callers must cast what they read.
 */
namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 模型数据映射接口
    /// 所有获取和设置模型数据最好经由此接口实现。
    /// 此接口为在各种模型key-value数据结构操作中操作效率与跨平台兼容性的最佳平衡。
    /// 在zmabc,zmtable,zmform,zmexpr,zmhash,zmobject等结构中都会有此接口的实现。
    /// 这将帮助我们以最省力的方式实现跨平台共有框架设计。
    /// </summary>
    public interface IModelData
    {
        bool hasAttr(string key);

        object getAttr(string key);
        
        void setAttr(string key,object val);
    }
}
