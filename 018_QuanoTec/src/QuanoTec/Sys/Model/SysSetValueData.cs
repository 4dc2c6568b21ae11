using System.Xml.Serialization;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 归集/拆分值实体
    /// </summary>
    public class SysSetValueData
    {
        /// <summary>
        /// 归集/拆分的父
        /// </summary>
        public SysSetColumn ParentCol { get; set; }

        /// <summary>
        /// 归集/拆分的子
        /// </summary>
        public SysSetColumn ChildCol { get; set; }
    }
}
