using System;

namespace DallaRen.Native
{
    /// <summary>
    /// 脚本成员说明的公共部分：名称、类型、类型所在包与说明文字。
    /// </summary>
    [Serializable]
    public class BaseNote
    {
        public string Name { get; set; }
        public string Type { get; set; }
        public string TypePackage { get; set; }
        public string Note { get; set; }
    }
}
