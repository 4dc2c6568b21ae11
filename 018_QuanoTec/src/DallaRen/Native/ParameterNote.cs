using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 方法参数的说明。
    /// </summary>
    [Serializable]
    public class ParameterNote : BaseNote
    {
        public string DefaultValue { get; set; }
    }
}
