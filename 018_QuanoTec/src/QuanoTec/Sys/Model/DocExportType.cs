namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 文档导出类型
    /// </summary>
    public enum DocExportType
    {
        /// <summary>
        /// 数据库设计文档
        /// </summary>
        DbDoc = 0,

        /// <summary>
        /// 程序开发文档
        /// </summary>
        DevDoc = 1,

        /// <summary>
        /// 前后端 第三方接口文档
        /// </summary>
        ApiDoc = 2,

        /// <summary>
        /// 程序生产环境说明
        /// </summary>
        ProdDoc = 3,

        /// <summary>
        /// 程序操作 说明文档 
        /// </summary>
        OpDoc = 4,

        /// <summary>
        /// 程序开发方案解决
        /// </summary>
        DevSolution = 5,

        /// <summary>
        /// 源码说明
        /// </summary>
        SourceDoc = 6,

        /// <summary>
        /// 详细开发环境说明
        /// </summary>
        SoftEnvironment = 7,

        System = 8,

        
        /// <summary>
        /// SimpleDoc is 30, so 8 to 29 are free after SoftEnvironment (7).
        /// </summary>
        SimpleDoc = 30
    }
}
