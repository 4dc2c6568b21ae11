namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 建筑结构模式
    /// </summary>
    public enum ArchitectureMode
    {
        /// <summary>
        /// Values step by 5, from Simple = 0 to ServiceMapperEntity = 25. A new mode needs its own
        /// explicit number.
        /// </summary>
        Simple = 0,

        /// <summary>
        /// 业务控制器 业务操作对象
        /// </summary>
        ThreeLayer = 5,

        /// <summary>
        /// 业务控制器 业务操作接口 实体对象 
        /// </summary>
        ThreeInterface = 10,

        /// <summary>
        /// 界面模板 业务控制器 业务操作对象 实体数据访问对象
        /// </summary>
        FourLayer = 15,

        /// <summary>
        /// 界面模板 业务控制器 业务操作接口 实体数据访问对象 实体数据
        /// </summary>
        FourInterface = 20,


        ServiceMapperEntity = 25
    }
}
