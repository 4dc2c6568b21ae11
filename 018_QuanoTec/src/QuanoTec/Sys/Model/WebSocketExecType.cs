namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// WebSocket 执行类型（值为库中存的数字）
    /// </summary>
    public enum WebSocketExecType
    {
    }
}
