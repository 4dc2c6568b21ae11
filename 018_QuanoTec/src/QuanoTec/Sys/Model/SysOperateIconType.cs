namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 操作按钮的图标类型
    /// </summary>
    public enum SysOperateIconType
    {
        None,
        Icon,
        TextIcon
    }
}
