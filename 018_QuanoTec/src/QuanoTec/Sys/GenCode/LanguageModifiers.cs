namespace QuanoTec.Sys.GenCode
{
    public enum LanguageModifiers
    {
        /// <summary>
        /// None is 0, the default when neither Virtual nor Override applies.
        /// </summary>
        None,

        /// <summary>
        /// virtual
        /// </summary>
        Virtual,

        /// <summary>
        /// override
        /// </summary>
        Override
    }
}
