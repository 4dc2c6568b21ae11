namespace QuanoTec.Util
{
    /// <summary>
    /// The code's own name-hiding helper: like the hidden-string keys, each name comes back as itself.
    /// </summary>
    public static class OBF
    {
        public static string F(string key) => key;
    }
}
