/*
 * Edits an XML dependency manifest. LoadDependencyRoot finds the element that holds the dependency
 * entries. RemoveFromFile drops entries whose name and version pair is listed and saves the
 * document to a second path. AddDependencies builds new entries as text and splices them in before
 * a marker in the same file. Both operations read each entry's name and version from child
 * elements in the same way, joining them with one key to form its identity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using QuanoTec.Design;
using QuanoTec.Sys.Formula;


namespace Core
{
    internal class XmlDependencyWriter
    {
        #region 依赖
        /// <summary>
        /// Builds matching paths from the same fileSec segments: the document is read under c and
        /// saved to the same relative path under e.
        /// </summary>
        internal static void RemoveFromFiles(string c, string e, Dictionary<string, ZmPluginDependence> i, params string[] fileSec)
        {
            List<string> o = new List<string>() { c };
            o.AddRange(fileSec);
            string targetPath = System.IO.Path.Combine(o.ToArray());
            List<string> cp = new List<string>() { e };
            cp.AddRange(fileSec);
            string tempPath = System.IO.Path.Combine(cp.ToArray());
            RemoveFromFile(i, targetPath, tempPath);
        }

        private static void RemoveFromFile(Dictionary<string, ZmPluginDependence> c, string e, string i)
        {
            XmlDocument document = new XmlDocument();
            // If the source file is missing, or has no dependency root, nothing is written to i.
            XmlNode root = LoadDependencyRoot(document, e);
            if (root == null)
            {
                return;
            }
            //删除项目
            List<XmlNode> deleteNodes = new List<XmlNode>();
            foreach (XmlNode item in root.ChildNodes)
            {
                if (item.Name == Core2.ResourceKeys.augk())
                {
                    string depName = Core2.ResourceKeys.ahpr();
                    string depVersion = Core2.ResourceKeys.ahpr();
                    // If an entry repeats the name or version element, the last one wins.
                    for (int itemI = 0; itemI < item.ChildNodes.Count; itemI++)
                    {
                        XmlNode p = item.ChildNodes[itemI];
                        if (p.Name == Core2.ResourceKeys.augl())
                        {
                            depName = p.InnerText;
                        }
                        else if (p.Name == Core2.ResourceKeys.augm())
                        {
                            depVersion = p.InnerText;
                        }
                    }
                    if (!string.IsNullOrEmpty(depName) && !string.IsNullOrEmpty(depVersion))
                    {
                        // The identity is the name, the ajsh key, then the version, so the
                        // dictionary keys must be built the same way to match; e.g. name A and
                        // version 1 give A + ajsh + 1.
                        string depFile = depName + Core2.ResourceKeys.ajsh() + depVersion;
                        if (c.ContainsKey(depFile))
                        {
                            deleteNodes.Add(item);
                        }
                    }
                }
            }
            // Removal happens after the scan because removing children while enumerating
            // root.ChildNodes would change the list being walked.
            foreach (XmlNode item in deleteNodes)
            {
                root.RemoveChild(item);
            }
            //保存修改
            using (FileStream fileStream = File.Create(i))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = false;
                settings.Encoding = new UTF8Encoding(false);
                settings.NewLineOnAttributes = true;
                XmlWriter xw = XmlWriter.Create(fileStream, settings);
                document.Save(xw);
                xw.Close();
            }
        }

        private static void WriteUtf8Text(string c, string e)
        {
            File.WriteAllText(c, e, new UTF8Encoding(false));
        }

        /// <summary>
        /// Loads e into the caller's document and searches the children of each top-level node for
        /// the root element. The break only leaves the inner loop, so if several top-level nodes
        /// hold a match, the last one is returned. Returns null when the file is missing or nothing
        /// matches; malformed XML makes Load throw.
        /// </summary>
        private static XmlNode LoadDependencyRoot(XmlDocument c, string e)
        {
            if (!System.IO.File.Exists(e))
            {
                return null;
            }
            c.Load(e);
            XmlNode root = null;
            foreach (var item in c.ChildNodes)
            {
                foreach (XmlNode p in ((XmlNode)item).ChildNodes)
                {
                    if (p.Name == Core2.ResourceKeys.augn())
                    {
                        root = p;
                        break;
                    }
                }
            }
            return root;
        }

        /// <summary>
        /// Edits file e in place and does nothing for a null or empty list, or for a file without a
        /// dependency root.
        /// </summary>
        internal static void AddDependencies(List<ZmPluginDependence> c, string e)
        {
            if (c == null || c.Count < 1)
                return;
            List<string> existDependence = new List<string>();
            XmlNode root = LoadDependencyRoot(new XmlDocument(), e);
            if (root == null)
            {
                return;
            }
            foreach (XmlNode item in root.ChildNodes)
            {
                if (item.Name == Core2.ResourceKeys.augk())
                {
                    string depName = Core2.ResourceKeys.ahpr();
                    string depVersion = Core2.ResourceKeys.ahpr();
                    for (int itemI = 0; itemI < item.ChildNodes.Count; itemI++)
                    {
                        XmlNode p = item.ChildNodes[itemI];
                        if (p.Name == Core2.ResourceKeys.augl())
                        {
                            depName = p.InnerText;
                        }
                        else if (p.Name == Core2.ResourceKeys.augm())
                        {
                            depVersion = p.InnerText;
                        }
                    }
                    if (!string.IsNullOrEmpty(depName) && !string.IsNullOrEmpty(depVersion))
                    {
                        existDependence.Add(depName + Core2.ResourceKeys.ajsh() + depVersion);
                    }
                }
            }
            List<string> addStrs = new List<string>();
            foreach (ZmPluginDependence item in c)
            {
                if (!existDependence.Contains(item.Name))
                {
                    string fileAt = Core2.ResourceKeys.ahpr();
                    string fileName = Core2.ResourceKeys.ahpr();
                    // Splits the name on '/': with two or more parts the first becomes fileAt and
                    // the second fileName, e.g. "a/b/c" gives "a" and "b". A single part only sets
                    // fileName.
                    string[] fileNames = item.Name.Split('/');
                    if (fileNames.Length > 1)
                    {
                        fileAt = fileNames[0];
                        fileName = fileNames[1];
                    }
                    else if (fileNames.Length == 1)
                    {
                        fileName = fileNames[0];
                    }
                    if (!string.IsNullOrEmpty(fileAt) && !string.IsNullOrEmpty(fileName))
                    {
                        string fileVersion = Core2.ResourceKeys.ahpr();
                        if (!string.IsNullOrEmpty(item.Version))
                        {
                            // The version is wrapped in the augo and augp keys only when present;
                            // otherwise fileVersion keeps its initial value.
                            fileVersion = Core2.ResourceKeys.augo() + item.Version + Core2.ResourceKeys.augp();
                        }
                        string auth = Core2.ResourceKeys.augq() + fileAt + Core2.ResourceKeys.augr() + fileName
                            + Core2.ResourceKeys.augs() + fileVersion + Core2.ResourceKeys.augt();
                        addStrs.Add(auth);
                    }
                }
            }
            if (addStrs.Count > 0)
            {
                string fileStr = System.IO.File.ReadAllText(e, Encoding.UTF8);
                int findI = fileStr.IndexOf(Core2.ResourceKeys.augu());
                // The marker must be found past index 0; otherwise the file is left untouched.
                if (findI > 0)
                {
                    string insertStrs = string.Join(Core2.ResourceKeys.ahpr(), addStrs.ToArray());
                    string writeStr = fileStr.Insert(findI, insertStrs);
                    WriteUtf8Text(e, writeStr);
                }
            }
        }
        #endregion

    }
}
