/*
 * Edits a plugin XML file whose document element holds groups of dependency entries and data-copy
 * entries, both groups using the same element name. RemoveFromFile strips listed dependencies and
 * every prefixed data-copy entry, then writes the result to a second path. AddDependencyNodes
 * appends one new group for missing dependencies and one for missing data copies. The augh prefix
 * ties the two: data-copy names written by AddDependencyNodes carry it, and RemoveFromFile removes
 * whatever starts with it.
 */
using QuanoTec.Design;
using System.Collections.Generic;
using System.Xml;
using QuanoTec.Sys.Formula;
using QuanoTec.Sys.GenCode;


namespace DataAccess2
{
    internal class PluginXmlEditor
    {
        #region 依赖

        /// <summary>
        /// Reads the file at c joined with fileSec and writes the result to the same relative path
        /// under e.
        /// </summary>
        internal static void RemoveFromFiles(string c, string e, Dictionary<string, ZmPluginDependence> i, params string[] fileSec)
        {
            List<string> o = new List<string> { c, };
            o.AddRange(fileSec);
            string tempPath = System.IO.Path.Combine(o.ToArray());
            List<string> cp = new List<string> { e, };
            cp.AddRange(fileSec);
            string targetPath = System.IO.Path.Combine(cp.ToArray());
            RemoveFromFile(i, tempPath, targetPath);
        }

        private static void RemoveFromFile(Dictionary<string, ZmPluginDependence> c, string e, string i)
        {
            if (!System.IO.File.Exists(e))
            {
                return;
            }
            // Set when anything is removed; it decides between saving the edited document and
            // copying the source file byte for byte.
            bool dataDownsize = false;
            XmlDocument document = new XmlDocument();
            // With a null or empty dictionary the document is never loaded and the source is
            // copied unchanged, data-copy entries included.
            if (c != null && c.Count > 0)
            {
                document.Load(e);
                XmlNode root = document.DocumentElement;
                List<XmlNode> deleteGroup = new List<XmlNode>();
                foreach (XmlNode item in root.ChildNodes)
                {
                    // Entries are gathered first and removed after the inner loop, since removing
                    // while enumerating item.ChildNodes would alter the collection being walked.
                    if (item.Name == Core2.ResourceKeys.auge())
                    {
                        List<XmlNode> unuseChild = new List<XmlNode>();
                        foreach (XmlNode p in item.ChildNodes)
                        {
                            if (p.Name == Core2.ResourceKeys.augf())
                            {
                                XmlAttribute nameAttr = p.Attributes[Core2.ResourceKeys.augg()];
                                if (nameAttr != null && c.ContainsKey(nameAttr.Value))
                                {
                                    unuseChild.Add(p);
                                }
                            }
                            else if (p.Name == Core2.ResourceKeys.aigd())
                            {
                                XmlAttribute nameAttr = p.Attributes[Core2.ResourceKeys.alwi()];
                                // Data-copy entries are removed by prefix alone, whatever the
                                // dictionary holds, so once any dependency is listed all prefixed
                                // entries go.
                                if (nameAttr != null && nameAttr.Value.StartsWith(Core2.ResourceKeys.augh()))
                                {
                                    unuseChild.Add(p);
                                }
                            }
                        }
                        if (unuseChild.Count > 0)
                        {
                            foreach (XmlNode p in unuseChild)
                            {
                                item.RemoveChild(p);
                                dataDownsize = true;
                            }
                            // Only a group that lost children here and is now empty is removed;
                            // groups that were empty beforehand stay.
                            if (item.ChildNodes == null || item.ChildNodes.Count <= 0)
                            {
                                deleteGroup.Add(item);
                            }
                        }
                    }
                }
                if (deleteGroup.Count > 0)
                {
                    foreach (XmlNode item in deleteGroup)
                    {
                        root.RemoveChild(item);
                        dataDownsize = true;
                    }
                }
            }
            if (dataDownsize)
            {
                document.Save(i);
            }
            else
            {
                // Copying rather than saving keeps the original formatting when nothing changed;
                // the overwrite flag replaces any existing file at i.
                System.IO.File.Copy(e, i, true);
            }
        }

        /// <summary>
        /// Edits file i in place and returns if it is missing. Existing dependency names and
        /// data-copy names from all groups are collected first, so calling it again with the same
        /// input adds nothing more.
        /// </summary>
        internal static void AddDependencyNodes(List<ZmPluginDependence> c, List<DataCopyItem> e, string i)
        {
            if (!System.IO.File.Exists(i))
            {
                return;
            }
            List<string> dependenceNames = new List<string>();
            List<string> dataCopys = new List<string>();
            XmlDocument document = new XmlDocument();
            document.Load(i);
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == Core2.ResourceKeys.auge())
                {
                    foreach (XmlNode p in node.ChildNodes)
                    {
                        if (p.Name == Core2.ResourceKeys.augf())
                        {
                            XmlAttribute nameAttr = p.Attributes[Core2.ResourceKeys.augg()];
                            if (nameAttr != null)
                            {
                                dependenceNames.Add(nameAttr.Value);
                            }
                        }
                        else if (p.Name == Core2.ResourceKeys.aigd())
                        {
                            XmlAttribute nameAttr = p.Attributes[Core2.ResourceKeys.alwi()];
                            if (nameAttr != null)
                            {
                                dataCopys.Add(nameAttr.Value);
                            }
                        }
                    }
                }
            }
            XmlNode root = document.DocumentElement;
            XmlElement dependenceGroup = document.CreateElement(Core2.ResourceKeys.auge());
            if (c != null && c.Count > 0)
            {
                foreach (ZmPluginDependence item in c)
                {
                    if (!dependenceNames.Contains(item.Name))
                    {
                        XmlElement auth = document.CreateElement(Core2.ResourceKeys.augf());
                        XmlAttribute nameAttr = document.CreateAttribute(Core2.ResourceKeys.augg());
                        nameAttr.Value = item.Name;
                        auth.Attributes.Append(nameAttr);
                        // The version goes in as a second attribute next to the name.
                        auth.SetAttribute(Core2.ResourceKeys.asmm(), item.Version);
                        dependenceGroup.AppendChild(auth);
                    }
                }
            }
            XmlElement dataCopyGroup = document.CreateElement(Core2.ResourceKeys.auge());
            if (e != null && e.Count > 0)
            {
                foreach (DataCopyItem item in e)
                {
                    // Names are prefixed with augh so that RemoveFromFile recognizes them; the
                    // prefixed name, not item.Path, is checked against existing entries.
                    string itemName = Core2.ResourceKeys.augh() + item.Path;
                    if (!dataCopys.Contains(itemName))
                    {
                        XmlElement auth = document.CreateElement(Core2.ResourceKeys.aigd());
                        XmlAttribute nameAttr = document.CreateAttribute(Core2.ResourceKeys.alwi());
                        nameAttr.Value = itemName;
                        auth.Attributes.Append(nameAttr);
                        XmlElement tnode = document.CreateElement(Core2.ResourceKeys.augi());
                        tnode.InnerText = Core2.ResourceKeys.augj();
                        auth.AppendChild(tnode);

                        dataCopyGroup.AppendChild(auth);
                    }
                }
            }
            // Each group is appended only if it received entries. The file is saved only when at
            // least one group was appended, so an unchanged file is not rewritten.
            if (dependenceGroup.ChildNodes.Count > 0 || dataCopyGroup.ChildNodes.Count > 0)
            {
                if (dependenceGroup.ChildNodes.Count > 0)
                {
                    root.AppendChild(dependenceGroup);
                }
                if (dataCopyGroup.ChildNodes.Count > 0)
                {
                    root.AppendChild(dataCopyGroup);
                }
                document.Save(i);
            }
        }
        #endregion

    }
}
