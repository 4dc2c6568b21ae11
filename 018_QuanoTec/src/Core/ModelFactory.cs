namespace Core
{
    /// <summary>
    /// Builds the model registered for a tag style; the context carries the state, tag and text.
    /// </summary>
    internal delegate QuanoTec.Design.BaseModel ModelFactory(Attributes.ParseContext context);

    /// <summary>
    /// Builds a fresh design model for a registered designer tag.
    /// </summary>
    internal delegate QuanoTec.Design.BaseDesignModel DesignModelFactory(Attributes.ParseContext context);
}
