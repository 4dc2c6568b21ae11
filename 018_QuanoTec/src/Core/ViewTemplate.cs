namespace Core
{
    /// <summary>
    /// 视图类生成器：ServiceMapperEntity 架构下代替表单脚本类，类名与表单脚本类相同，成员取自数据表各列。
    /// </summary>
    internal class ViewTemplate : TableEntityTemplate
    {
        internal override string GetEntityTypeName()
        {
            return GetQualifiedTypeName();
        }
    }
}
