/*
 * Static helpers for forms. One turns a FormStatus into a bilingual label. Three others find a
 * value's position in a list, for example to preselect an item. Each index helper returns 0 when
 * the value is absent, which cannot be told apart from a match at position 0.
 */
using System.Collections.Generic;

using QuanoTec.Sys.Model;

namespace QuanoTec.AppTools
{
    public class FormUtil
    {
        /// <summary>
        /// Any status other than Add or Modify falls through to the view label.
        /// </summary>
        public static string GetFormStatusText(FormStatus fstatus)
        {
            if (fstatus == FormStatus.Add)
            {
                return "添加Add";
            }
            else if (fstatus == FormStatus.Modify)
            {
                return "修改Modify";
            }
            return "查看View";
        }

        /// <summary>
        /// Compares with string ==, which is ordinal and case-sensitive. A null list throws when
        /// the foreach starts.
        /// </summary>
        public static int GetListStringIndex(List<string> list, string curitem)
        {
            int i = 0;
            foreach (string item in list)
            {
                if (item == curitem)
                {
                    return i;
                }
                i++;
            }
            // Not found returns 0, so with list ["a","b"] both "a" and "z" give index 0.
            return 0;
        }

        public static int GetListIntIndex(List<int> list, int curitem)
        {
            int i = 0;
            foreach (int item in list)
            {
                if (item == curitem)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }
        /// <summary>
        /// Same linear scan as the other helpers, but comparing enum values.
        /// </summary>
        public static int GetListDatabaseTypeIndex(List<DatabaseType> list, DatabaseType curitem)
        {
            int i = 0;
            foreach (DatabaseType item in list)
            {
                if (item == curitem)
                {
                    return i;
                }
                i++;
            }
            return 0;
        }


    }
}
