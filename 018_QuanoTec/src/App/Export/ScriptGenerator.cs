/*
 * Builds script text for registered flow models and splices it into files on disk. Instances
 * collect ZmHash records in Hashes, each made by CreateHash from a kind key and two strings. The
 * static GenerateScripts works in two phases. First it renders each model's CodeBlock into a
 * script string and writer text, keyed by the node's type name. Then it rewrites every file in the
 * root's subdirectories whose extension-less name matches a key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Flow;

namespace App.Export
{
    class ScriptGenerator
    {
        public ZmHashList Hashes = new ZmHashList();
        private string target;
        public string Target() { return target; }
        internal void Target(string c) { target = c; }

        public bool IsDefault()
        {
            return Target() == Core2.ResourceKeys.aqyh();
        }

        public bool IsAlternate()
        {
            return Target() == Core2.ResourceKeys.ajvb();
        }

        internal ZmHash CreateMethodHash(string c, string e)
        {
            return CreateHash(Core2.ResourceKeys.bdem(), c, e);
        }
        internal ZmHash CreatePropertyHash(string c, string e)
        {
            return CreateHash(Core2.ResourceKeys.bden(), c, e);
        }
        internal ZmHash CreateEventHash(string c, string e)
        {
            return CreateHash(Core2.ResourceKeys.bdeo(), c, e);
        }
        /// <summary>
        /// Each record holds the kind c and the two caller values under three fixed keys, and it is
        /// appended to Hashes before it is returned.
        /// </summary>
        private ZmHash CreateHash(string c, string e, string i)
        {
            ZmHash l = new ZmHash();
            l.Add(Core2.ResourceKeys.ahqd(), c);
            l.Add(Core2.ResourceKeys.ajsv(), e);
            l.Add(Core2.ResourceKeys.ajwu(), i);
            Hashes.Add(l);
            return l;
        }

        internal void AddHeader(string c, string e)
        {
            CreateHash(Core2.ResourceKeys.bdep(), c, e);
        }
        /// <summary>
        /// Creates a record of its own kind, then adds the two integers under two further keys.
        /// </summary>
        internal void AddIndexed(string c, string e, int i, int l)
        {
            ZmHash n = CreateHash(Core2.ResourceKeys.bdeq(), c, e);
            n.Add(Core2.ResourceKeys.akqx(), i);
            n.Add(Core2.ResourceKeys.bder(), l);
        }
        /// <summary>
        /// AddProperty, AddPropertyEntry and AddPropertyAlias make identical property records, and
        /// AddHeaderCopy makes the same record as AddHeader.
        /// </summary>
        internal void AddProperty(string c, string e)
        {
            CreatePropertyHash(c, e);
        }
        internal void AddHeaderCopy(string c, string e)
        {
            this.AddHeader(c, e);
        }
        internal void AddMethod(string c, string e)
        {
            CreateMethodHash(c, e);
        }
        internal void AddPlaceholder(string c, string e) { }
        internal void AddPropertyEntry(string c, string e)
        {
            CreatePropertyHash(c, e);
        }
        internal void AddPropertyAlias(string c, string e)
        {
            CreatePropertyHash(c, e);
        }
        internal void AddIgnored(string c, string e) { }
        internal void AddSkipped(string c, string e) { }
        internal void AddEvent(string c, string e)
        {
            CreateEventHash(c, e);
        }


        /// <summary>
        /// Entries are keyed by the node's runtime type name, not the model key. Two models whose
        /// nodes share a type therefore make scripts.Add throw ArgumentException.
        /// </summary>
        internal static void GenerateScripts()
        {
            Dictionary<string, FormNode> models = FlowModelRegister.Instance.models;

            Dictionary<string, string> scripts = new Dictionary<string, string>();
            Dictionary<string, string> outputs = new Dictionary<string, string>();
            foreach (string key in models.Keys)
            {
                QuanoTec.Sys.GenCode.LanguageWriter writer = new QuanoTec.Sys.GenCode.LanguageWriter(
                        DallaRen.LanguageType.ZmScript);
                Nodes.CodeNode node = models[key].Parent(null);
                node.Title = key;
                CodeBlock block = new CodeBlock();
                node.BuildProperties(block);
                // A node with a non-empty DefaultLabel gets no script, so its matching file is
                // left untouched.
                if (string.IsNullOrEmpty(node.DefaultLabel))
                {
                    writer.WriteLine();
                    writer.WriteString(Core2.ResourceKeys.bdes());
                    // Render writes the declaration lines into writer and returns the scalar-name
                    // lists that are wrapped below.
                    string fields = block.Render(writer);
                    writer.WriteLine();
                    writer.WriteString(Core2.ResourceKeys.bdet());
                    string script =
                               Core2.ResourceKeys.bdeu()
                                + fields
                                + Core2.ResourceKeys.bdev();
                    string typeName = node.GetType().Name;
                    scripts.Add(typeName, script);
                    outputs.Add(typeName, writer.ToString());
                }
            }
            // Only files in the root's immediate subdirectories are scanned. Files in the root
            // itself are not, and one subdirectory with a fixed name is skipped.
            DirectoryInfo root = new DirectoryInfo(Core2.ResourceKeys.bdew());
            DirectoryInfo[] flowDirs = root.GetDirectories();
            foreach (DirectoryInfo dir in flowDirs)
            {
                if (dir.Name == Core2.ResourceKeys.andb())
                {
                    continue;
                }
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    var fileName = (file.Extension.Length == 0 ? file.Name : file.Name.Replace(file.Extension, Core2.ResourceKeys.ahpr())).Trim();
                    if (scripts.ContainsKey(fileName))
                    {
                        var tags2 = scripts[fileName];
                        var tags_2 = outputs[fileName];

                        string fileContent = System.IO.File.ReadAllText(file.FullName, System.Text.Encoding.UTF8);

                        // Markers at positions 10, 50 and 90 give bodyEnd 90 and bodyStart 50, so
                        // everything from position 50 on is replaced. With fewer than two markers
                        // a LastIndexOf returns -1 and Substring throws
                        // ArgumentOutOfRangeException, after earlier files have already been
                        // rewritten.
                        var bodyEnd = fileContent.LastIndexOf(Core2.ResourceKeys.ahoy());
                        var headBodyStr = fileContent.Substring(0, bodyEnd);
                        var bodyStart = headBodyStr.LastIndexOf(Core2.ResourceKeys.ahoy());
                        var headStr = headBodyStr.Substring(0, bodyStart);
                        // Writes the head, then the script and the writer text each after the same
                        // separator string, then a closing string. Both markers and the old tail
                        // are dropped.
                        headStr +=
                            Core2.ResourceKeys.baip()
                            + tags2
                            + Core2.ResourceKeys.baip()
                            + tags_2
                            + Core2.ResourceKeys.bdex();
                        System.IO.File.WriteAllText(file.FullName, headStr, System.Text.Encoding.UTF8);
                    }
                }
            }
        }
    }
}
