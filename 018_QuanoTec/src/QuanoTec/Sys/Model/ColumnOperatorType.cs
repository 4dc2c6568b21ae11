namespace QuanoTec.Sys.Model
{
    public enum ColumnOperatorType
    {
        /// <summary>
        /// 无
        /// </summary>
        None = 0,

        /// <summary>
        /// 加法
        /// </summary>
        Add,

        /// <summary>
        /// 减法
        /// </summary>
        Subtract,

        /// <summary>
        /// 乘法
        /// </summary>
        Multiply,

        /// <summary>
        /// 除法
        /// </summary>
        Divide,

        /// <summary>
        /// Model is 5, between Divide (4) and AddParentheses (6). The two brackets are 6 and 7.
        /// </summary>
        Model,

        /// <summary>
        /// 左括号
        /// </summary>
        AddParentheses,

        /// <summary>
        /// 右括号
        /// </summary>
        SubtractParentheses

      
    }
}
