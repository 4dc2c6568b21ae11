namespace TalreVia
{
    /// <summary>
    /// SQL 拼写用到的固定符号和关键字。
    /// </summary>
    public static class Lang
    {
        public static class KeyWords
        {
            public const string Brackets = "(";
            public const string BracketsEnd = ")";
            public const string Comma = ",";
            public const string Space = " ";
            public const string Table = "TABLE";
            /// <summary>
            /// 按位置传参的占位符
            /// </summary>
            public const string ProgramAddParameter = "?";
        }
    }
}
