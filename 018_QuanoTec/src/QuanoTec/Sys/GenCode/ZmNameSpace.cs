/*
 * Holds a dotted name as an ordered list of non-empty segments and joins it back in several ways.
 * ParseNameSegments and CreateNameSegments build a fresh instance, and NewSelfNameSpace extends a
 * copy of an existing one. The Join* methods render the segments, or loose strings, with chosen
 * separators. Null and empty parts are dropped when segments are added through these methods.
 */
using System.Collections.Generic;
using System.IO;
using Core2;

namespace QuanoTec.Sys.GenCode
{
    public class ZmNameSpace
    {
        internal List<string> segments = new List<string>();
        // 分隔符等隐藏字符串：各自返回自身键名
        internal const string LeftExtText = "LeftExtText";
        internal const string NameSp = "NameSp";
        internal const string ParaSplit = "ParaSplit";
        internal const string PathSplit = "PathSplit";
        internal const string RightExtText = "RightExtText";
        internal const string Separator = "Separator";
        internal const string StringNameAndAliasNameSplitter = "StringNameAndAliasNameSplitter";
        internal const string StringNameSpaceDot = "StringNameSpaceDot";
        internal const string TableSplit = "TableSplit";
        /// <summary>
        /// Splits only on '.' and drops empty pieces, so a..b yields two segments. A null name
        /// throws NullReferenceException from Split.
        /// </summary>
        internal static ZmNameSpace ParseNameSegments(string name)
        {
            return CreateNameSegments(name.Split('.'));
        }

        #region 初始化

        internal static ZmNameSpace CreateNameSegments(params string[] names)
        {
            ZmNameSpace ns = new ZmNameSpace();
            ns.segments.AddRange(ns.segments.ToArray());
            ns.AddNameSpaceArray(names);
            return ns;
        }

        /// <summary>
        /// The new instance gets its own copy of this list, so appending to it leaves this
        /// namespace unchanged. For example, A.B extended with C and an empty string gives A.B.C.
        /// </summary>
        public ZmNameSpace NewSelfNameSpace(params string[] names)
        {
            ZmNameSpace ns = new ZmNameSpace();
            ns.segments.AddRange(segments.ToArray());
            ns.AddNameSpaceArray(names);
            return ns;
        }

        private void AddNameSpaceArray(params string[] names)
        {
            foreach (string item in names)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    segments.Add(item);
                }
            }
        }

        /// <summary>
        /// Drops null and empty parts before Path.Combine, which throws on null. When every part is
        /// empty, the result is the empty string.
        /// </summary>
        internal static string CombinePath(params string[] names)
        {
            List<string> list = new List<string>();
            foreach (string item in names)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    list.Add(item);
                }
            }
            return Path.Combine(list.ToArray());
        }

        #endregion

        /// <summary>
        /// Always writes the separator before name, so with no segments the result still begins
        /// with it.
        /// </summary>
        internal string JoinWithSeparator(string name)
        {
            return string.Join(ResourceKeys.aige(), segments) + ResourceKeys.aige() + name;
        }

        internal string JoinAll(string split)
        {
            return JoinFrom(0, split);
        }

        /// <summary>
        /// Skips the first num segments. For A, B, C, JoinFrom(1, ".") gives B.C. A num at or past
        /// the count gives an empty string, and zero or a negative num keeps all segments.
        /// </summary>
        internal string JoinFrom(int num, string split)
        {
            int idx = 0;
            List<string> list = new List<string>();
            foreach (string item in segments)
            {
                if (idx >= num)
                {
                    list.Add(item);
                }
                idx++;
            }
            return string.Join(split, list);
        }


        /// <summary>
        /// Drops null and empty items so separators never double up: (",", a, "", b) gives a,b.
        /// </summary>
        public static string JoinNotEmpty(string join, params string[] names)
        {
            List<string> list = new List<string>();
            foreach (string item in names)
            {
                if (!string.IsNullOrEmpty(item))
                {
                    list.Add(item);
                }
            }
            return string.Join(join, list);
        }


        /// <summary>
        /// Keeps every position by turning null or empty items into a fixed placeholder, so three
        /// inputs always give three joined parts.
        /// </summary>
        public static string JoinNotNull(string join, params string[] names)
        {
            List<string> list = new List<string>();
            foreach (string item in names)
            {
                if (string.IsNullOrEmpty(item))
                {
                    list.Add(ResourceKeys.ahpr());
                    continue;
                }
                list.Add(item);
            }
            return string.Join(join, list);
        }

        internal string ToWrappedString()
        {
            return ResourceKeys.aufj() + JoinAll(ResourceKeys.aige()) + ResourceKeys.aiyq();
        }
    }
}
