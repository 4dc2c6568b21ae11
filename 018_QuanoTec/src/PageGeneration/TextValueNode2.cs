namespace PageGeneration
{
    /// <summary>
    /// Text node that the flow builders fill through SetText (data parameters, labels, keys). It
    /// stores and writes its text exactly as ActionModels.PlainText does; FlowModelRegister creates
    /// it under its own key.
    /// </summary>
    internal class TextValueNode2 : ActionModels.PlainText
    {
    }
}
