/*
 * Describes one script source by name, text content, optional file path and a data type that
 * defaults to File. Two items compare equal when their data types match and either both names are
 * null or empty or the names match ignoring case. Every other pair gives -1, so CompareTo reports
 * equality only and never an ordering. Create builds an item named by a path and reads that file's
 * text at once.
 */
using System;
using DallaRen;


namespace Utilities
{
    /// <summary>
    /// 文件类 类型
    /// </summary>
    internal class ScriptItem : IComparable
    {
        /// <summary>
        /// 文件类名
        /// </summary>
        private string name;
        private string content;
        /// <summary>
        /// 文件类名
        /// </summary>
        internal string Name { get { return name; } set { name = value; } }
        internal string Content { get { return content; } set { content = value; } }
        /// <summary>
        /// 脚本文件路径
        /// </summary>
        internal string FilePath { get; set; }
        /// <summary>
        /// 文件类 类型
        /// </summary>
        internal ScriptDataType DataType = ScriptDataType.File;
        internal bool IsResolved;
        internal ScriptItem()
        {

        }
        internal ScriptItem(string name)
        {
            this.name = name;
        }
        internal static ScriptItem Create(string c)
        {
            ScriptItem e = new ScriptItem(c);
            e.Content = ScriptHelpers.ReadFileText(c);
            return e;
        }
        public int CompareTo(object obj)
        {
            // A null or non-ScriptItem argument becomes null here, and CompareByName then
            // dereferences it.
            return CompareByName(this, obj as ScriptItem);
        }
        /// <summary>
        /// Example: File "A.js" against File "a.js" gives 0. File "A.js" against a CallBack item
        /// named "A.js" leaves i false and gives -1.
        /// </summary>
        internal static int CompareByName(ScriptItem c, ScriptItem e)
        {
            bool i = false;
            do
            {
                if (c.DataType == e.DataType)
                {
                    if (string.IsNullOrEmpty(c.Name) && string.IsNullOrEmpty(e.Name))
                        i = true;
                    else if (string.IsNullOrEmpty(c.Name))
                        i = false;
                    else if (string.IsNullOrEmpty(e.Name))
                        i = false;
                    else if (c.Name.ToLower() == e.Name.ToLower())
                        i = true;

                    // The do/while(false) runs once; break jumps straight to the return.
                    break;
                }
            } while (false);
            return i == true ? 0 : -1;
        }
        internal string GetFullName()
        {
            if (DataType == ScriptDataType.File)
            { return this.Name; }
            // Non-file items are prefixed with their type name, so a CallBack item named x gives
            // "CallBack:x".
            return DataType.ToString() + ":" + this.Name;
        }
        /// <summary>
        /// Shared item with a null name and File type; it compares equal to any File item whose
        /// name is null or empty.
        /// </summary>
        internal static ScriptItem Empty = new ScriptItem();
    }
}
