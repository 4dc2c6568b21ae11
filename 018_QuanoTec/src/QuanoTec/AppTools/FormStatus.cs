namespace QuanoTec.AppTools
{
    /// <summary>
    /// 编辑窗口的状态：新建或修改（其余值为查看）
    /// </summary>
    public enum FormStatus
    {
        Add = 0,
        New = Add,
        NEW = Add,
        add = Add,
        Create = Add,
        Modify = 1,
        Edit = Modify,
        EDIT = Modify
    }
}
