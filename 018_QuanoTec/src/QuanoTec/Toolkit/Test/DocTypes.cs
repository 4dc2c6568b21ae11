namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// 文档输出格式
    /// </summary>
    public enum GenDocType
    {
        Md,
        QuanoTec
    }

    /// <summary>
    /// 文档类别: which class list a document is built from.
    /// </summary>
    public enum ClassDocType
    {
        AppJs,
        ServerAsp,
        CodeFlow,
        Print,
        WorkFlow,
        UICs,
        UIDesign,
        QuanoTec
    }

    /// <summary>
    /// Markdown 行类型
    /// </summary>
    public enum MdLineType
    {
        Text,
        EmptyLine,
        Sharp,
        Table,
        Image,
        Script
    }
}
