namespace QuanoTec.Framework.CommonLibrary
{
    /// <summary>
    /// 权限节点级别类型 (SysRolePoint LevelType: number and name both stored).
    /// </summary>
    public enum EN_RolepointLevelType
    {
        /// <summary>权限级别: 全路径节点, the default role point's level</summary>
        QXJBQLJD
    }

    /// <summary>
    /// 权限节点生成类型 (SysRolePoint GenType).
    /// </summary>
    public enum EN_RolepointGenType
    {
        ysd
    }

    /// <summary>
    /// 权限节点功能类型 (SysRolePoint FunType).
    /// </summary>
    public enum EN_RolepointFunType
    {
        /// <summary>权限节点功能类型: 查询</summary>
        QXJDGNDLX_CX
    }
}
