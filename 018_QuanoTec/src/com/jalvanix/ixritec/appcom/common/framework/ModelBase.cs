using System.ComponentModel.DataAnnotations.Schema;
using System.Net.Http;
using System.Reflection;
using System.Reflection.Emit;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json.Linq;
using QuanoTec.Util;

namespace com.jalvanix.ixritec.appcom.common.framework
{
    /// <summary>
    /// 用于处理数据表模型，在Station中，将根据该基类自动装配数据表到数据容器
    /// </summary>
    public class ModelBase : IModelData
    {
        /// <summary>
        /// Starts as null and nothing here creates it, so callers must check it before use.
        /// [NotMapped] keeps it out of the mapped table columns.
        /// </summary>
        private ZmHash _testExtData = null;

        /// <summary>
        /// Test额外存储的数据，系统自动存，而不是根据字段属性读
        /// </summary>
        [NotMapped]
        public ZmHash TestExtData { get => _testExtData; set => _testExtData = value; }

        /// <summary>
        /// 判断某个属性可以获取
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public virtual bool hasAttr(string key)
        {
            // Same reflective access as ViewModelBase. All the conversion hooks below are empty,
            // so a subclass that does not override them reads and writes nothing.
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

        /// <summary>
        /// 按原始数据结构的JSON传入
        /// </summary>
        /// <param name="hash"></param>
        public virtual void fromJsonData(ZmHash hash)
        {
        }

        /// <summary>
        /// 按原始数据的JSON传出
        /// </summary>
        /// <param name="hash"></param>
        public virtual void toJsonData(ZmHash hash)
        {
        }

        /// <summary>
        /// 按接口层的数据格式装入
        /// </summary>
        /// <param name="hash"></param>
        public virtual void FormHash(ZmHash hash)
        {
        }

        /// <summary>
        /// 按接口层的数据格式传出
        /// </summary>
        /// <param name="hash"></param>
        public virtual void ToHash(ZmHash hash)
        {
        }

        /// <summary>
        /// 按接口层的数据格式传入
        /// </summary>
        /// <param name="hash"></param>
        public virtual void readFormData(IGetData hash)
        {
        }

        /// <summary>
        /// 按接口层的数据格式传出
        /// </summary>
        /// <param name="hash"></param>
        public virtual void writeToData(ISetData hash)
        {
        }

        /// <summary>
        /// 从数据库数据中装入
        /// </summary>
        /// <param name="hash"></param>
        public virtual void fromDb(ZmHash hash)
        {
        }

        /// <summary>
        /// 组装为数据库所接受的数据并搞成ZmHash
        /// </summary>
        /// <param name="hash"></param>
        public virtual void toDb(ZmHash hash)
        {
        }
    }
}
