namespace App.Codegen
{
    /// <summary>
    /// Called by HtmlPageWriter.NotifyChanged after a design model was written.
    /// </summary>
    internal delegate void DesignModelAction(QuanoTec.Design.BaseDesignModel model);

    /// <summary>
    /// Called by HtmlPageWriter.NotifyInvoked with the model, the attribute key and its binding.
    /// </summary>
    internal delegate void DesignModelNotifier(QuanoTec.Design.BaseDesignModel model, string key, Core.BindingEntry binding);
}
