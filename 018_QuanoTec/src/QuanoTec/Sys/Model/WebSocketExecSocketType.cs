namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// WebSocket 定时执行周期
    /// </summary>
    public enum WebSocketExecSocketType
    {
        Minute,
        Hour,
        Day
    }
}
