namespace QuanoTec.Tools.SoftInit
{
    /// <summary>
    /// 用户功能（权限）类型，值为库中存的功能类型数字
    /// </summary>
    public enum UserFunType
    {
        Empty = 0,
        UserFun = 1,
        UserRoleFun = 2,
        RoleFunDepartment = 3,
        WorkFlow = 4
    }
}
