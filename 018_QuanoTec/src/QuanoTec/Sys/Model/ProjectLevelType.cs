namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// Root is the implicit 0, and the levels rise through 3 and 5 to Leaf at 9.
    /// </summary>
    public enum ProjectLevelType
    {
        /// <summary>
        /// 项目文件最上级
        /// </summary>
        Root,

        /// <summary>
        /// 0/1/2/3 层级面向所有项目
        /// </summary>
        Common = 3,

        /// <summary>
        /// 5 唯一
        /// </summary>
        Only = 5,

        /// <summary>
        /// 9 最小
        /// </summary>
        Leaf = 9,

        // Other names the callers use for the same levels (same stored values).
        levelRoot = Root,
        levelCommon = Common,
        levelMain = Only,
        levelLeaf = Leaf
    }
}
