namespace Storage
{
    /// <summary>
    /// Whether a ResponseBuilder collects HTML text or a JSON body.
    /// </summary>
    internal enum ElementRenderType
    {
        html,
        json
    }
}
