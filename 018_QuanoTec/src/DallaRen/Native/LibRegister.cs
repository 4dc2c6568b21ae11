namespace DallaRen.Native
{
    /// <summary>
    /// 向脚本全局对象登记库对象的注册器。Current 是当前使用的注册器。
    /// </summary>
    public class LibRegister
    {
        internal static LibRegister Current { get; set; }

        /// <summary>登记本注册器的全部对象</summary>
        internal virtual void RegisterInstances(IGlobal global)
        {
            RegisterBaseInstances(global);
        }

        /// <summary>基本登记：基类本身没有要登记的对象</summary>
        internal virtual void RegisterBaseInstances(IGlobal global)
        {
        }
    }
}
