namespace QuanoTec.Sys.Model
{
    public enum DesignTypeEnum
    {
        /// <summary>
        /// None is 0 and OnLine is 1.
        /// </summary>
        None,

        /// <summary>
        /// online on line
        /// </summary>
        OnLine
    }
}
