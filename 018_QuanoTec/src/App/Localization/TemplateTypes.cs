namespace App.Localization
{
    /// <summary>
    /// Where a template parameter's value comes from: the current model (the default) or a
    /// parameter written out by name.
    /// </summary>
    internal enum TemplateParamType
    {
        Model,
        Param
    }

    /// <summary>
    /// How a template parameter is read: by key from a hash, or as a property of the current object.
    /// </summary>
    internal enum TemplatePropType
    {
        Hash,
        Prop
    }
}
