namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// WebSocket 状态类型（值为库中存的数字）
    /// </summary>
    public enum WebSocketStatusType
    {
    }
}
