namespace WfModule
{
    /// <summary>
    /// 项目模型的常量
    /// </summary>
    public static class ProjectModel
    {
        /// <summary>
        /// 项目状态（与 SysProject.getProjectState() 比较的整数）
        /// </summary>
        public static class enumProjectState
        {
            /// <summary>
            /// 已部署（部署成功时写入的状态）
            /// </summary>
            public const int Published = 9;
        }
    }
}
