using QuanoTec.Util;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 视图模型基类，和ModelBase的区别在于ModelBase所表示的数据为对应的数据表
    /// <br />
    /// 而ViewModelBase用于做接受客户端的视图容器
    /// </summary>
    public class ViewModelBase
    {
        /// <summary>
        /// 根据JSON装入数据
        /// </summary>
        /// <param name="hash"></param>
        public virtual void fromJsonData(ZmHash hash)
        {
        }

        /// <summary>
        /// 将数据吐出JSON格式
        /// </summary>
        /// <param name="hash"></param>
        public virtual void toJsonData(ZmHash hash)
        {
        }

        /// <summary>
        /// 判断某个属性可以获取
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual bool hasAttr(string key)
        {
            // hasAttr, getAttr and setAttr all resolve the name through Storage.ReflectionAccessor
            // on this instance. A subclass that overrides one should override the others so they
            // agree on which keys exist.
            return Storage.ReflectionAccessor.HasProperty(this, key);
        }

        /// <summary>
        /// 获取某个属性
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual object getAttr(string key)
        {
            return Storage.ReflectionAccessor.GetMember(this, key);
        }

        /// <summary>
        /// 设置某个属性
        /// </summary>
        /// <param name="key"></param>
        /// <param name="val"></param>
        public virtual void setAttr(string key, object val)
        {
            Storage.ReflectionAccessor.SetMember(this, key, val);
        }
    }
}
