namespace App.Export
{
    /// <summary>
    /// Creates a print element for a registered print key. The state passed in is not used by the
    /// registered factories (PrintModelRegister passes null).
    /// </summary>
    internal delegate App.Layouts.ElementBase PayloadConverter(object state);

    /// <summary>
    /// Creates a new block (CodeNode) for a type registered in FlowModelRegister.
    /// </summary>
    internal delegate Nodes.CodeNode ObjectCreator(object state);

    /// <summary>
    /// Creates the layout builder registered under a key in ViewFactoryRegistry; it receives the key.
    /// </summary>
    internal delegate PageLayoutCalculator ObjectMapper(string key);
}
