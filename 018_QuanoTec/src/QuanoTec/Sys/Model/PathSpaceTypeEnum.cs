namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 拉取和提交功能块的 服务器前端路径配置类型
    /// </summary>
    /// <remarks>
    /// 
    ///  参见pull command line improve.png
    /// </remarks>
    public enum PathSpaceTypeEnum
    {
        /// <summary>
        /// 目录结构 project/app/category/controller/package
        /// </summary>
        Default,

        /// <summary>
        /// 目录结构 没有 app 层级 project/category/controller/package
        /// </summary>
        NoApp,
        
        /// <summary>
        /// NoCategory is 2 and NoController is 3. Default is 0.
        /// </summary>
        NoCategory,

        NoController
    }
}
