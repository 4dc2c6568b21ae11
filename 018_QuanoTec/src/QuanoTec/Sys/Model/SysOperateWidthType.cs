namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 操作按钮的宽度类型
    /// </summary>
    public enum SysOperateWidthType
    {
        None,
        AllWidth,
        PcMobiWidth
    }
}
