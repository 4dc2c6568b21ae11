namespace TalreLio.connector
{
    /// <summary>
    /// Sections of a connector's request config, named by their keys in the config hash.
    /// </summary>
    internal enum EnumConfigItemKey
    {
        /// <summary>The section merged over the request config before it is sent.</summary>
        prior
    }
}
