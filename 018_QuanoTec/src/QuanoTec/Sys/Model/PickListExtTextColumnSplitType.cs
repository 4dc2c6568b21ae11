namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// whiteSpace is 0, so an unset split type uses it.
    /// </summary>
    public enum PickListExtTextColumnSplitType
    {
        /// <summary>
        /// bind= ", " 空格
        /// </summary>
        whiteSpace,

        /// <summary>
        /// bind= "- " 横线
        /// </summary>
        lineThrough,

        /// <summary>
        /// bind= "| " 垂线
        /// </summary>
        verticalLine,

        /// <summary>
        /// bind= "[] " 中括号
        /// </summary>
        squareBrackets
    }
}
