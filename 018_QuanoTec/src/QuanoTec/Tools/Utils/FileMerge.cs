/*
 * Concatenates the files named in list files. MergeByPath finds each list file in a directory by a
 * search pattern and passes it to MergeFile. MergeFile treats each non-empty line as a path
 * relative to the base directory and reads that file either directly as UTF-8 or through the
 * optional delegate. Every file's content goes after a header line built from its entry. All of it
 * is written to one output file named from the list file, and listed files that do not exist are
 * skipped.
 */
namespace QuanoTec.Tools.Utils
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class FileMerge
    {
        public static void MergeByPath(string path, FileMergeSingleFileDel del = null)
        {
            // Only the directory itself is searched, and each matching list file is merged
            // separately into its own output file.
            foreach (string str in Directory.GetFiles(path, Core2.ResourceKeys.axjt()))
            {
                MergeFile(str, path, del);
            }
        }

        internal static void MergeFile(string listFile, string basePath, FileMergeSingleFileDel readFile = null)
        {
            StringBuilder builder = new StringBuilder();
            foreach (string str in File.ReadAllLines(listFile, Encoding.UTF8))
            {
                if (!string.IsNullOrEmpty(str))
                {
                    string path = Path.Combine(basePath, str);
                    // Entries containing '/' are split into segments so Path.Combine joins them
                    // with the platform separator. Example: "sub/a.txt" under base B becomes
                    // Combine(B, "sub", "a.txt").
                    if (str.Contains('/'))
                    {
                        List<string> paths = new List<string>();
                        string[] strArray = str.Split('/', StringSplitOptions.None);
                        paths.Add(basePath);
                        paths.AddRange(strArray);
                        path = Path.Combine(paths.ToArray());
                    }
                    if (!File.Exists(path))
                    {
                        continue;
                    }
                    string text = Core2.ResourceKeys.ahpr();
                    // When a delegate is supplied, it alone produces the text for each file.
                    if (readFile != null)
                    {
                        text = readFile(path);
                    }
                    else
                    {
                        text = File.ReadAllText(path, Encoding.UTF8);
                    }
                    // The header uses the entry text up to its first dot. Example: "sub/a.txt"
                    // gives "sub/a", and "a.b.txt" gives "a".
                    builder.AppendLine(Core2.ResourceKeys.ahrd() + str.Split('.', StringSplitOptions.None)[0] + Core2.ResourceKeys.ahre());
                    builder.AppendLine(text);
                }
            }
            // The output path is listFile with every occurrence of a resource substring replaced.
            // If that substring is not in the path, the list file itself is overwritten with the
            // merged text.
            WriteMergedFile(listFile.Replace(Core2.ResourceKeys.axju(), Core2.ResourceKeys.ahpr()), builder);
        }

        private static void WriteMergedFile(string path, StringBuilder content)
        {
            File.WriteAllText(path, content.ToString(), Encoding.UTF8);
        }
    }
}
