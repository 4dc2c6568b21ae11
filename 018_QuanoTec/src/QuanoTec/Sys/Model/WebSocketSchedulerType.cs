namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// WebSocket 调度器类型（值为库中存的数字）
    /// </summary>
    public enum WebSocketSchedulerType
    {
    }
}
