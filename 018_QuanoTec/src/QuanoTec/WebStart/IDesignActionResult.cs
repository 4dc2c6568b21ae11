namespace QuanoTec.WebStart
{
    /// <summary>
    /// 设计模式下控制器动作的返回结果（视图、内容、跳转或空结果）
    /// </summary>
    public interface IDesignActionResult
    {
    }
}
