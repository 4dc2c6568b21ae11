/*
 * Names the parse states and node kinds used when handling text with ifdef, ifndef and endif
 * markers.
 */
namespace QuanoTec.Design
{
    // 代码解析中，移除 预编译处理代码
    // 声明在文档头，已经删除
    public enum QfPreCompileParseState
    {
        Text,
        Notes,
        AfterPrefix,
        AfterTag

    }
    public enum QfPreCompileNodeType
    {
        Text,
        Ifdef,
        Ifndef,
        Endif
    }
}
