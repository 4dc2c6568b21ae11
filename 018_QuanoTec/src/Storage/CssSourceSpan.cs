using Core2;

namespace Storage
{
    internal class CssSourceSpan
    {
        private string path;
        private string text;
        private int line;
        private int column;
        private string scope;
        /// <summary>
        /// Path is never assigned here, so it keeps its default of null. Only the text is taken
        /// from the arguments.
        /// </summary>
        internal static CssSourceSpan CreateFromText(object resource, string cssValue)
        {
            CssSourceSpan pv = new CssSourceSpan();
            pv.Text = cssValue;
            pv.Line = 1;
            pv.Column = 1;
            pv.Scope = ResourceKeys.ahpr();


            return pv;
        }
        internal string Path
        {
            get { return path; }
            set { this.path = value; }
        }

        internal string Text
        {
            get { return text; }
            set { this.text = value; }
        }

        internal int Line
        {
            get { return line; }
            set { this.line = value; }
        }

        internal int Column
        {
            get { return column; }
            set { this.column = value; }
        }

        internal string Scope
        {
            get { return scope; }
            set { scope = value; }
        }

        /// <summary>
        /// 创建属性
        /// </summary>
        internal static CssSourceSpan CreateAt(string path, string text, int line, int columnber)
        {
            // The caller's line and column are stored as given, with no range check, so zero or
            // negative positions pass through unchanged.
            CssSourceSpan pv = new CssSourceSpan();

            pv.Path = path;
            pv.Text = text;
            pv.Line = line;
            pv.Column = columnber;
            pv.Scope = ResourceKeys.ahpr();

            return pv;
        }

        internal static CssSourceSpan CreateFromName(string value)
        {
            CssSourceSpan pv = new CssSourceSpan();
            // Unlike CreateFromText, this sets Path as well, to the same ResourceKeys.ahpr() value
            // that is used for Scope.
            pv.Path = ResourceKeys.ahpr();
            pv.Text = value;
            pv.Line = 1;
            pv.Column = 1;
            pv.Scope = ResourceKeys.ahpr();


            return pv;
        }
    }
}
