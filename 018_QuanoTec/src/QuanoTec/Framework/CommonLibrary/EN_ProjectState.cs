namespace QuanoTec.Framework.CommonLibrary
{
    /// <summary>
    /// 工程状态 (stored in SysProject's ProjectState as the member's number).
    /// </summary>
    public enum EN_ProjectState
    {
        /// <summary>设计中: a new or copied project</summary>
        ezPsDesign
    }
}
