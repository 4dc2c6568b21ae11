/*
 * Builds a spreadsheet and a JSON export of records parsed from a tree of files whose chunks are
 * parsed as HTML, and also holds tools that copy files between folder trees, write marker files,
 * download files and save HTTP responses to disk. ExportAllToExcel resets the shared Records list,
 * and ScanDirectory walks the tree and hands each matching file to ProcessFile. ProcessFile either
 * builds records through ParsePathInfo, ParseHtmlRecords and ReadRecordField, or, when
 * UseHtmlParsing is off, only writes marker files. ResolveRecordFiles then adds file-status and
 * asset-name columns before ExcelUtil and JsonHelper write the output. The static fields are
 * shared by every call, so set the flags before a run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Core2;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;

namespace App.Export
{
    class ContentSyncJob
    {
        /// <summary>
        /// When true, BuildAssetName also copies each record's source file into the bbld tree under
        /// its built name. When false, it only computes the name.
        /// </summary>
        public static bool CopyAssets = false;
        /// <summary>
        /// Collects the path of every file that the non-HTML branch of ProcessFile scanned without
        /// finding a single bblf/bblg match. It is only appended to here.
        /// </summary>
        public static StringBuilder UnmatchedFiles = new StringBuilder();
        /// <summary>
        /// Output rows for the export. ExportAllToExcel replaces it with a new list, and
        /// ParseHtmlRecords appends one hash per parsed chunk.
        /// </summary>
        public static ZmHashList Records = new ZmHashList();
        /// <summary>
        /// Selects which branch ProcessFile takes. True means records are built; false means only
        /// marker files are written and nothing is added to Records.
        /// </summary>
        public static bool UseHtmlParsing = true;
        /// <summary>
        /// Only runs ExportAllToExcel.
        /// </summary>
        public static void RunFullSync()
        {
            ExportAllToExcel();
        }
        /// <summary>
        /// Walks exactly two directory levels below bbjf/bbjg (group, then subgroup). Files sitting
        /// directly in the root or in a group folder are not visited. Files matching bbjh that have
        /// neither a bbji nor a bbjj sibling are mirrored into bbjf/bbjk under the same
        /// group/subgroup names.
        /// </summary>
        static void CopyUncheckedFiles()
        {
            string c = ResourceKeys.bbjf();
            string e = Path.Combine(c, ResourceKeys.bbjg());
            string i = Path.Combine(c, ResourceKeys.bbjk());
            string[] bs = Directory.GetDirectories(e);
            string l = ResourceKeys.ahpr();
            string n = ResourceKeys.ahpr();
            foreach (string bt in bs)
            {
                l = Path.GetFileName(bt);
                foreach (string zb in Directory.GetDirectories(bt))
                {
                    n = Path.GetFileName(zb);
                    foreach (string za in Directory.GetFiles(zb, ResourceKeys.bbjh()))
                    {
                        string w = Path.GetFileName(za);
                        // Cutting the last four characters assumes the matched name ends in a
                        // four-character extension including the dot. Sibling names are built from
                        // that base.
                        if (!File.Exists(za.Substring(0, za.Length - 4) + ResourceKeys.bbji()) && !File.Exists(za.Substring(0, za.Length - 4) + ResourceKeys.bbjj()))
                        {
                            string x = Path.Combine(i, l, n, w);
                            FileInfo y = new FileInfo(x);
                            if (!y.Directory.Exists)
                            {
                                y.Directory.Create();
                            }
                            // Overwrites any existing copy. The anhn companion is copied next, so
                            // a missing companion throws after the main file has already been
                            // copied.
                            File.Copy(za, x, true);
                            File.Copy(za.Substring(0, za.Length - 4) + ResourceKeys.anhn(), x.Substring(0, x.Length - 4) + ResourceKeys.anhn(), true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same two-level walk as CopyUncheckedFiles, but selects files that have a sibling named
        /// base + bbjm + c + ajrc, and copies only the file itself into bbjf/(bbjl + c). For
        /// example, c = "2" looks for base + bbjm + "2" + ajrc and copies into the folder bbjl +
        /// "2".
        /// </summary>
        static void CopyMarkedFiles(string c)
        {
            string e = ResourceKeys.bbjf();
            string i = Path.Combine(e, ResourceKeys.bbjg());
            string l = Path.Combine(e, ResourceKeys.bbjl() + c);
            string[] by = Directory.GetDirectories(i);
            string n = ResourceKeys.ahpr();
            string o = ResourceKeys.ahpr();
            foreach (string bz in by)
            {
                n = Path.GetFileName(bz);
                foreach (string zb in Directory.GetDirectories(bz))
                {
                    o = Path.GetFileName(zb);
                    foreach (string za in Directory.GetFiles(zb, ResourceKeys.bbjh()))
                    {
                        string w = Path.GetFileName(za);
                        if (File.Exists(za.Substring(0, za.Length - 4) + ResourceKeys.bbjm() + c + ResourceKeys.ajrc()))
                        {
                            string x = Path.Combine(l, n, o, w);
                            FileInfo y = new FileInfo(x);
                            if (!y.Directory.Exists)
                            {
                                y.Directory.Create();
                            }
                            File.Copy(za, x, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs ParsePathInfo on the fixed path bbjq and serializes the resulting hash. That path
        /// must satisfy the same layout rules ParsePathInfo needs.
        /// </summary>
        public static void ExportRecordJson()
        {
            string c = ResourceKeys.bbjq();
            ZmHash e = new ZmHash();
            ParsePathInfo(e, c);
            JsonHelper.HashToJson(e);
        }
        /// <summary>
        /// Takes the text after the first bbjr in path e, cut at the first '.', turns backslashes
        /// into '-', and splits that on ahpo. Index 0 is skipped, index 1 becomes the edition and
        /// index 2 the section. A path without bbjr or with fewer than three parts throws
        /// IndexOutOfRangeException.
        /// </summary>
        static void ParsePathInfo(ZmHash c, string e)
        {
            string i = e.Split(new string[]
            {
                ResourceKeys.bbjr()
            }, StringSplitOptions.None)[1].Split('.')[0];
            // Replacing '\\' with '-' happens before the ahpo split, so folder separators in the
            // path become part of the key stored under bbjs.
            i = i.Replace('\\', '-');
            string[] o = i.Split(ResourceKeys.ahpo());
            string l = FormatEdition(o[1]);
            string n = MapSectionName(o[2]);
            c.Add(ResourceKeys.bbjs(), i);
            c.Add(ResourceKeys.bbjt(), l);
            c.Add(ResourceKeys.bbju(), n);
        }
        /// <summary>
        /// Names starting with bbjv have every bbjv occurrence replaced by bbjw. Any other name
        /// gets the bbjx prefix instead.
        /// </summary>
        static string MapSectionName(string c)
        {
            if (c.StartsWith(ResourceKeys.bbjv()))
            {
                return c.Replace(ResourceKeys.bbjv(), ResourceKeys.bbjw());
            }
            return ResourceKeys.bbjx() + c;
        }
        /// <summary>
        /// Parses c as an integer, so non-numeric text throws. For example, "03" gives e = 3 and i
        /// = 1964 + 3 = 1967, and the result is bbjy + "3" + aiym + "1967". NormalizeName later
        /// replaces that aiym separator with ajsf when the value feeds an asset name.
        /// </summary>
        static string FormatEdition(string c)
        {
            int e = Convert.ToInt32(c);
            int i = 1964 + e;
            return ResourceKeys.bbjy() + e.ToString() + ResourceKeys.aiym() + i.ToString();
        }
        /// <summary>
        /// Order matters: Records is reset, the tree is scanned to fill it, and ResolveRecordFiles
        /// must run before export because it adds both record fields and header columns.
        /// </summary>
        public static void ExportAllToExcel()
        {
            string l = ResourceKeys.bbjz();
            ContentSyncJob.Records = new ZmHashList();
            ScanDirectory(l);
            // Header map from record key to column label, covering the three path fields from
            // ParsePathInfo and the six fields set by ReadRecordField. Only bbjs and ajxu get
            // labels that differ from their keys.
            ZmHash n = new ZmHash
            {
                {
                    ResourceKeys.bbjs(),
                    ResourceKeys.bbka()
                },
                {
                    ResourceKeys.bbjt(),
                    ResourceKeys.bbjt()
                },
                {
                    ResourceKeys.bbju(),
                    ResourceKeys.bbju()
                },
                {
                    ResourceKeys.bbkb(),
                    ResourceKeys.bbkb()
                },
                {
                    ResourceKeys.ajxu(),
                    ResourceKeys.bbkc()
                },
                {
                    ResourceKeys.bbkd(),
                    ResourceKeys.bbkd()
                },
                {
                    ResourceKeys.bbke(),
                    ResourceKeys.bbke()
                },
                {
                    ResourceKeys.auul(),
                    ResourceKeys.auul()
                },
                {
                    ResourceKeys.bbkf(),
                    ResourceKeys.bbkf()
                }
            };
            ResolveRecordFiles(n, ContentSyncJob.Records);
            ZmHash c = new ZmHash();
            string e = ResourceKeys.bbkg();
            string i = ResourceKeys.bbkh();
            // The existing spreadsheet is deleted first, so each run writes a fresh file rather
            // than reusing the old one.
            if (File.Exists(i))
            {
                File.Delete(i);
            }
            ExcelUtil.ExportSingleSheetHeadBodyToExcelFile(n, ContentSyncJob.Records, e, c, i);
            i = ResourceKeys.bbki();
            // The same Records list is written again as JSON to bbki. It then includes the columns
            // ResolveRecordFiles added.
            WriteTextFile(i, JsonHelper.HashListToJson(ContentSyncJob.Records));
        }
        /// <summary>
        /// For each record, maps its ajxu value to a file under bbkj/bbkk and classifies it. The
        /// first existing companion among s+bbkl, s+bbko, s+bbkq and s+bbks decides status t and
        /// detail v; otherwise the bbku/bbkv pair is used. If s itself is missing, t, v and w keep
        /// their ahpr defaults.
        /// </summary>
        static void ResolveRecordFiles(ZmHash c, ZmHashList e)
        {
            string i = ResourceKeys.bbkj();
            foreach (ZmHash n in e)
            {
                string db = n.GetStringValue(ResourceKeys.ajxu());
                List<string> o = new List<string>();
                o.Add(i);
                o.Add(ResourceKeys.bbkk());
                // Path pieces: the first ajsh-separated part is dropped, the middle parts become
                // folders, and the last part is further split on aige. Parts [p0, p1, p2, p3] give
                // bbkj/bbkk/p1/p2 followed by the pieces of p3.
                string[] p = db.Split(ResourceKeys.ajsh());
                for (int bs = 1; bs < p.Length - 1; bs++)
                {
                    o.Add(p[bs]);
                }
                string[] q = p[p.Length - 1].Split(ResourceKeys.aige());
                o.AddRange(q);
                string s = Path.Combine(o.ToArray());
                string t = ResourceKeys.ahpr();
                string v = ResourceKeys.ahpr();
                string w = ResourceKeys.ahpr();
                if (File.Exists(s))
                {
                    string x = s + ResourceKeys.bbkl();
                    if (File.Exists(x))
                    {
                        t = ResourceKeys.akle();
                        v = ResourceKeys.awsj();
                        string by = File.ReadAllText(x);
                        if (by.Contains(ResourceKeys.bbkm()))
                        {
                            // Keeps only the text between the first and second bbkm. If that file
                            // is not found under bbkj, the detail switches to bbkn while the
                            // status stays akle.
                            w = by.Split(ResourceKeys.bbkm())[1];
                            if (!File.Exists(Path.Combine(i, w)))
                            {
                                v = ResourceKeys.bbkn();
                            }
                        }
                        else
                        {
                            w = ResourceKeys.almk();
                        }
                    }
                    else if (File.Exists(s + ResourceKeys.bbko()))
                    {
                        t = ResourceKeys.bbkp();
                        v = File.ReadAllText(s + ResourceKeys.bbko());
                    }
                    else if (File.Exists(s + ResourceKeys.bbkq()))
                    {
                        t = ResourceKeys.bbkr();
                        v = File.ReadAllText(s + ResourceKeys.bbkq());
                    }
                    else if (File.Exists(s + ResourceKeys.bbks()))
                    {
                        t = ResourceKeys.bbkt();
                        v = ResourceKeys.bbkt();
                    }
                    else
                    {
                        t = ResourceKeys.bbku();
                        v = ResourceKeys.bbkv();
                    }
                }
                n.Add(ResourceKeys.bbkw(), t);
                n.Add(ResourceKeys.bbkx(), v);
                n.Add(ResourceKeys.bbky(), w);
                // BuildAssetName uses w plus the bbjt, bbju and auul fields already on the record,
                // so ParsePathInfo and ReadRecordField must have filled them. An empty w yields
                // ahpr and no copy.
                string z = BuildAssetName(w, n);
                n.Add(ResourceKeys.bbkz(), z);
                // Two variants of the asset name are derived by replacing ajox with anhn and with
                // bblb.
                string zb = z.Replace(ResourceKeys.ajox(), ResourceKeys.anhn());
                n.Add(ResourceKeys.bbla(), zb);
                string zc = z.Replace(ResourceKeys.ajox(), ResourceKeys.bblb());
                n.Add(ResourceKeys.bblc(), zc);
            }
            // Header columns are added once after the loop, each labeled with its own key. Called
            // on an empty list, only the header grows.
            c.Add(ResourceKeys.bbkw(), ResourceKeys.bbkw());
            c.Add(ResourceKeys.bbkx(), ResourceKeys.bbkx());
            c.Add(ResourceKeys.bbky(), ResourceKeys.bbky());
            c.Add(ResourceKeys.bbkz(), ResourceKeys.bbkz());
            c.Add(ResourceKeys.bbla(), ResourceKeys.bbla());
            c.Add(ResourceKeys.bblc(), ResourceKeys.bblc());
        }
        /// <summary>
        /// Builds a lowercased name from edition, section and auul joined with ajsg, then ajsf,
        /// then the file name of c. For example, normalized parts E, S, A and file f give E + ajsg
        /// + S + ajsg + A + ajsf + f.
        /// </summary>
        static string BuildAssetName(string c, ZmHash e)
        {
            if (string.IsNullOrEmpty(c))
            {
                return ResourceKeys.ahpr();
            }
            string i = Path.GetFileName(c);
            string l = NormalizeName(e.GetStringValue(ResourceKeys.auul()));
            string n = NormalizeName(e.GetStringValue(ResourceKeys.bbjt()));
            string o = NormalizeName(e.GetStringValue(ResourceKeys.bbju()));
            string p = n + ResourceKeys.ajsg() + o + ResourceKeys.ajsg() + l + ResourceKeys.ajsf() + i;
            if (ContentSyncJob.CopyAssets)
            {
                // The copy source is c taken relative to bbkj, while the target keeps only the
                // built flat name under bbld. Existing targets are overwritten.
                string t = Path.Combine(ResourceKeys.bbld(), p);
                string q = Path.Combine(ResourceKeys.bbkj(), c);
                FileInfo s = new FileInfo(t);
                if (!s.Directory.Exists)
                {
                    s.Directory.Create();
                }
                File.Copy(q, s.FullName, true);
            }
            return p;
        }
        static string NormalizeName(string c)
        {
            // Trims, replaces aiym and aiyi with ajsf, then lowercases using the current culture.
            return c.Trim().Replace(ResourceKeys.aiym(), ResourceKeys.ajsf()).Replace(ResourceKeys.aiyi(), ResourceKeys.ajsf()).ToLower();
        }
        /// <summary>
        /// Depth-first: files matching bble in a folder are processed before its subfolders are
        /// entered. The order of Records follows the order Directory returns entries.
        /// </summary>
        static void ScanDirectory(string c)
        {
            foreach (string n in Directory.GetFiles(c, ResourceKeys.bble()))
            {
                ProcessFile(n);
            }
            foreach (string l in Directory.GetDirectories(c))
            {
                ScanDirectory(l);
            }
        }
        static void ProcessFile(string c)
        {
            string e = File.ReadAllText(c, Encoding.UTF8);
            if (ContentSyncJob.UseHtmlParsing)
            {
                ZmHash bs = new ZmHash();
                ParsePathInfo(bs, c);
                ParseHtmlRecords(bs, e);
                return;
            }
            // Text before the first bblf is skipped (index 0). A chunk counts only when bblg
            // appears at an offset from 1 to 14, and the text before it becomes the marker key.
            string[] i = e.Split(ResourceKeys.bblf());
            bool l = false;
            for (int n = 1; n < i.Length; n++)
            {
                string o = i[n];
                int p = o.IndexOf(ResourceKeys.bblg());
                if (p > 0 && p < 15)
                {
                    l = true;
                    string q = o.Substring(0, p);
                    // Marker path is bblh plus the key with ajsh replaced by ahpo. Existing
                    // markers are left alone, so duplicates across files write once.
                    string s = Path.Combine(ResourceKeys.bblh(), q.Replace(ResourceKeys.ajsh(), ResourceKeys.ahpo()));
                    if (!File.Exists(s))
                    {
                        WriteTextFile(s, q);
                    }
                }
            }
            if (!l)
            {
                ContentSyncJob.UnmatchedFiles.AppendLine(c);
            }
            // Second pass over the same text. The aysi offset must be 16 to 29, and the captured
            // text is split on '/' into nested folders under bblj.
            i = e.Split(ResourceKeys.bbli());
            for (int t = 1; t < i.Length; t++)
            {
                string v = i[t];
                int w = v.IndexOf(ResourceKeys.aysi());
                if (w > 15 && w < 30)
                {
                    string x = v.Substring(0, w);
                    List<string> by = new List<string>
                    {
                        ResourceKeys.bblj()
                    };
                    string[] y = x.Split('/');
                    by.AddRange(y);
                    string za = Path.Combine(by.ToArray());
                    if (!File.Exists(za))
                    {
                        WriteTextFile(za, x);
                    }
                }
            }
        }
        /// <summary>
        /// Each chunk after the first bblk, with bbll at an offset above 15, becomes one record: a
        /// copy of the path fields in c, wrapped in bblm and bbln, parsed, and filled from nodes
        /// whose ahva attribute is present.
        /// </summary>
        public static void ParseHtmlRecords(ZmHash c, string e)
        {
            string[] i = e.Split(ResourceKeys.bblk());
            for (int l = 1; l < i.Length; l++)
            {
                string n = i[l];
                int p = n.IndexOf(ResourceKeys.bbll());
                if (p > 15)
                {
                    ZmHash q = new ZmHash();
                    q.CopyFrom(c);
                    string s = n.Substring(0, p);
                    ZmReturnMsg t = HtmlHelper.ParseHtml(ResourceKeys.bblm() + s + ResourceKeys.bbln());
                    if (t.IsStatusOk())
                    {
                        // Only the first child of the ajua node is examined, and its direct
                        // children are the nodes matched by their ahva attribute.
                        foreach (var v in HtmlHelper.getNodeChildNodes(HtmlHelper.getNodeChildNodes(t.GetHashValue(ResourceKeys.ajua())).GetItemAt(0)))
                        {
                            foreach (var w in HtmlHelper.getNodeAttributes(v))
                            {
                                string x = HtmlHelper.getHtmlAttrName(w);
                                string y = HtmlHelper.getHtmlAttrValue(w);
                                if (x == ResourceKeys.ahva())
                                {
                                    ReadRecordField(q, y, v);
                                }
                            }
                        }
                        // The record is added even if no child carried an ahva attribute, in which
                        // case it holds only the path fields.
                        ContentSyncJob.Records.Add(q);
                    }
                    else
                    {
                        // A parse failure throws out of ScanDirectory and ExportAllToExcel with no
                        // catch, so the whole export stops and Records stays partially filled.
                        throw new Exception(ResourceKeys.ajyd());
                    }
                    string za = q.GetStringValue(ResourceKeys.ajxu());
                    // Writes the record's ajxu value, when present, into a file at the local path
                    // derived from that value.
                    if (!string.IsNullOrEmpty(za))
                    {
                        WriteTextFile(BuildLocalPath(za, ResourceKeys.bbkk(), ResourceKeys.ahpr()), za);
                    }
                }
            }
        }
        /// <summary>
        /// e is the node's ahva attribute value. Anything containing bblo is ignored. Otherwise
        /// only the first match among bblp, bblq, bblr and bblw is applied, so a value containing
        /// several of them uses the earliest in that order.
        /// </summary>
        static void ReadRecordField(ZmHash c, string e, ZmHash i)
        {
            ZmHashList l = HtmlHelper.getNodeChildNodes(i);
            if (!e.Contains(ResourceKeys.bblo()))
            {
                if (e.Contains(ResourceKeys.bblp()))
                {
                    if (l.Count > 0)
                    {
                        string n = HtmlHelper.getNodeText(l[0]);
                        c.Add(ResourceKeys.bbkb(), n);
                        return;
                    }
                }
                else if (e.Contains(ResourceKeys.bblq()))
                {
                    if (l.Count > 0)
                    {
                        // bbkb is ensured before ajxu is set, so a record reaching this branch has
                        // a bbkb column even when no bblp node supplied one.
                        if (!c.ContainsKey(ResourceKeys.bbkb()))
                        {
                            c.Add(ResourceKeys.bbkb(), ResourceKeys.ahpr());
                        }
                        ZmHash dr = l[0];
                        // The ajww attribute of the first child becomes ajxu, which later drives
                        // ResolveRecordFiles and the file written in ParseHtmlRecords.
                        string o = HtmlHelper.getHtmlAttrValue(HtmlHelper.GetAttributeByKey(dr, ResourceKeys.ajww()));
                        c.Add(ResourceKeys.ajxu(), o);
                        ZmHashList p = HtmlHelper.getNodeChildNodes(dr);
                        if (p.Count > 0)
                        {
                            ZmHashList q = HtmlHelper.getNodeChildNodes(p[0]);
                            if (q.Count > 0)
                            {
                                string s = HtmlHelper.getNodeText(q[0]);
                                c.Add(ResourceKeys.bbkd(), s);
                                return;
                            }
                        }
                    }
                }
                else if (e.Contains(ResourceKeys.bblr()))
                {
                    foreach (ZmHash v in l)
                    {
                        string w = HtmlHelper.GetAttributeNotValueByKey(v, ResourceKeys.ahva());
                        if (w.Contains(ResourceKeys.bbls()))
                        {
                            ZmHashList ds = HtmlHelper.getNodeChildNodes(v);
                            List<string> x = new List<string>();
                            foreach (ZmHash bs in ds)
                            {
                                if (HtmlHelper.GetAttributeNotValueByKey(bs, ResourceKeys.ahva()).Contains(ResourceKeys.bblt()))
                                {
                                    string by = HtmlHelper.GetChildTextValue(bs);
                                    x.Add(by);
                                }
                            }
                            // Texts of the bblt-marked children are joined with aklh into one bbke
                            // value.
                            string y = string.Join(ResourceKeys.aklh(), x);
                            c.Add(ResourceKeys.bbke(), y);
                        }
                        else if (w.Contains(ResourceKeys.bblu()))
                        {
                            c.Add(ResourceKeys.auul(), HtmlHelper.GetChildTextValue(v));
                        }
                    }
                }
                else if (e.Contains(ResourceKeys.bblw()))
                {
                    foreach (ZmHash da in l)
                    {
                        if (HtmlHelper.GetAttributeNotValueByKey(da, ResourceKeys.ahva()).Contains(ResourceKeys.bblx()))
                        {
                            foreach (ZmHash db in HtmlHelper.getNodeChildNodes(da))
                            {
                                if (HtmlHelper.GetAttributeNotValueByKey(db, ResourceKeys.ahva()).Contains(ResourceKeys.bbly()))
                                {
                                    // Takes the text between the first '(' and the next ')'. For
                                    // example, "x (12) y" gives "12) y" and then "12". Text
                                    // without '(' throws.
                                    string @do = HtmlHelper.GetChildTextValue(db).Split('(')[1];
                                    @do = @do.Split(')')[0];
                                    c.Add(ResourceKeys.bbkf(), @do);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same two-pass marker extraction as the non-HTML branch of ProcessFile, read from the
        /// single file bbmc. Here the bblg offset must be 1 to 9, and existing files are
        /// overwritten instead of skipped.
        /// </summary>
        public static void RebuildFromIndex()
        {
            string c = ResourceKeys.bblz();
            string e = ResourceKeys.bbma();
            string i = ResourceKeys.bbmb();
            string l = File.ReadAllText(ResourceKeys.bbmc(), Encoding.UTF8);
            string[] n = l.Split(ResourceKeys.bblf());
            for (int o = 1; o < n.Length; o++)
            {
                string p = n[o];
                int q = p.IndexOf(ResourceKeys.bblg());
                if (q > 0 && q < 10)
                {
                    string s = p.Substring(0, q);
                    WriteTextFile(Path.Combine(c, s.Replace(ResourceKeys.ajsh(), ResourceKeys.ahpo())), s);
                }
            }
            n = l.Split(ResourceKeys.bbli());
            for (int t = 1; t < n.Length; t++)
            {
                string v = n[t];
                int w = v.IndexOf(ResourceKeys.aysi());
                if (w > 15 && w < 30)
                {
                    string x = v.Substring(0, w);
                    List<string> za = new List<string>
                    {
                        e
                    };
                    string[] y = x.Split('/');
                    za.AddRange(y);
                    WriteTextFile(Path.Combine(za.ToArray()), x);
                }
            }
            // Also writes one marker for bbmb itself under bblz.
            WriteTextFile(Path.Combine(c, i + ResourceKeys.bbmd()), i);
        }
        /// <summary>
        /// For each bbmf chunk after the first, text before aiww at an offset from 1 to 9 becomes a
        /// marker file name plus auig under bblz, holding that text.
        /// </summary>
        public static void RebuildFromManifest()
        {
            string[] c = File.ReadAllText(ResourceKeys.bbme(), Encoding.UTF8).Split(ResourceKeys.bbmf());
            for (int e = 1; e < c.Length; e++)
            {
                string i = c[e];
                int l = i.IndexOf(ResourceKeys.aiww());
                if (l > 0 && l < 10)
                {
                    string n = i.Substring(0, l);
                    WriteTextFile(Path.Combine(ResourceKeys.bblz(), n + ResourceKeys.auig()), n);
                }
            }
        }
        /// <summary>
        /// Each bble file under bbmg is read and its second bbmh segment, up to bbmi, becomes an
        /// id. The id builds a URL and a local path, the file is downloaded, and a status file
        /// named after the input plus a suffix records the outcome.
        /// </summary>
        public static void DownloadMissingFiles()
        {
            foreach (string i in Directory.GetFiles(ResourceKeys.bbmg(), ResourceKeys.bble()))
            {
                string[] l = File.ReadAllText(i, Encoding.UTF8).Split(ResourceKeys.bbmh());
                string n = ResourceKeys.akle();
                string o = ResourceKeys.akle();
                if (l.Length > 1)
                {
                    string p = l[1];
                    int q = p.IndexOf(ResourceKeys.bbmi());
                    if (q > 0)
                    {
                        string s = p.Substring(0, q);
                        // y without bbmj decides the local path, while the request URL t appends
                        // bbmj.
                        string y = ResourceKeys.bacc() + s + ResourceKeys.ajox();
                        string t = y + ResourceKeys.bbmj();
                        string v = BuildLocalPath(y, ResourceKeys.ahpr());
                        WebClient w = new WebClient();
                        try
                        {
                            FileInfo x = new FileInfo(v);
                            if (!x.Directory.Exists)
                            {
                                x.Directory.Create();
                            }
                            w.DownloadFile(t, v);
                            o = ResourceKeys.akle();
                        }
                        catch (Exception by)
                        {
                            // On failure the status suffix becomes bbkp and the file content is
                            // the exception message. On success both suffix and content stay akle.
                            n = by.Message;
                            o = ResourceKeys.bbkp();
                        }
                        WriteTextFile(i + o, n);
                        continue;
                    }
                }
                // Reached when there is no second segment or bbmi is at offset 0 or absent, so an
                // input without a usable id still gets a bbkt status file.
                WriteTextFile(i + ResourceKeys.bbkt(), ResourceKeys.bbkt());
            }
        }
        public static void PostConfigRequest()
        {
            string c = ResourceKeys.bbmk();
            string e = ResourceKeys.bbml() + c;
            ZmHash i = new ZmHash();
            i.Add(ResourceKeys.ajzb(), ResourceKeys.bbmm());
            i.Add(ResourceKeys.ajzd(), ResourceKeys.bbmn());
            // Headers are merged into the config after ConfigGet builds it and before
            // RequestByConfig sends it.
            ZmHash l = HttpUtil.ConfigGet(e, new ZmHash());
            HttpUtil.SetHeaderToConfig(l, i);
            ZmReturnMsg n = ZmReturnMsg.OkMsg();
            try
            {
                n = HttpUtil.RequestByConfig(l);
            }
            catch (Exception o)
            {
                // Exceptions become an error message holding the text and stack trace, so
                // SaveResponse always writes something for this URL.
                n = ZmReturnMsg.ErrorMsg(o.Message + o.StackTrace);
            }
            SaveResponse(n, e);
        }
        public static void FetchWithHeaders()
        {
            string c = ResourceKeys.bbmo();
            // The returned config is not used; the request goes through the WebClient below.
            HttpUtil.ConfigGet(c, new ZmHash());
            WebClient n = new WebClient
            {
                Headers = {
                    {
                        ResourceKeys.ajzb(),
                        ResourceKeys.bbmp()
                    },
                    {
                        ResourceKeys.ajzd(),
                        ResourceKeys.bbmn()
                    },
                    {
                        ResourceKeys.ajzf(),
                        ResourceKeys.bbmq()
                    }
                }
            };
            // There is no try/catch here, so a failing request throws to the caller and nothing is
            // saved.
            n.DownloadString(c);
        }
        /// <summary>
        /// Same flow as PostConfigRequest, but with the bbmo URL, three headers and an extra ajzi
        /// header set to bbmr.
        /// </summary>
        public static void SendConfigRequest()
        {
            string c = ResourceKeys.bbmo();
            ZmHash e = new ZmHash();
            e.Add(ResourceKeys.ajzb(), ResourceKeys.bbmp());
            e.Add(ResourceKeys.ajzd(), ResourceKeys.bbmn());
            e.Add(ResourceKeys.ajzf(), ResourceKeys.bbmq());
            string i = ResourceKeys.bbmr();
            e.Add(ResourceKeys.ajzi(), i);
            ZmHash l = HttpUtil.ConfigGet(c, new ZmHash());
            HttpUtil.SetHeaderToConfig(l, e);
            ZmReturnMsg n = ZmReturnMsg.OkMsg();
            try
            {
                n = HttpUtil.RequestByConfig(l);
            }
            catch (Exception o)
            {
                n = ZmReturnMsg.ErrorMsg(o.Message + o.StackTrace);
            }
            SaveResponse(n, c);
        }
        /// <summary>
        /// The file path comes from the request URL with suffix ajna. A successful response stores
        /// the body text, and a failure stores the serialized message under that path plus allz.
        /// </summary>
        static void SaveResponse(ZmReturnMsg c, string e)
        {
            string i = BuildLocalPath(e, ResourceKeys.ajna());
            if (c.IsStatusOk())
            {
                string l = HttpUtil.GetResponseString(c);
                WriteTextFile(i, l);
                return;
            }
            string n = JsonHelper.HashToJson(c);
            WriteTextFile(i + ResourceKeys.allz(), n);
        }
        /// <summary>
        /// Drops everything after the first '?', splits on '/', and builds
        /// BaseDirectory/bbms/[e]/segments. Empty segments and those containing aiyi are skipped.
        /// For example, "/x//y?q=1" yields the segments x and y, and y passes through
        /// AppendPathParts with suffix i.
        /// </summary>
        public static string BuildLocalPath(string c, string e, string i)
        {
            string[] l = c.Split('?')[0].Split('/');
            List<string> n = new List<string>();
            n.Add(AppDomain.CurrentDomain.BaseDirectory);
            n.Add(ResourceKeys.bbms());
            if (!string.IsNullOrEmpty(e))
            {
                n.Add(e);
            }
            for (int o = 0; o < l.Length; o++)
            {
                string p = l[o];
                if (!string.IsNullOrEmpty(p) && !p.Contains(ResourceKeys.aiyi()))
                {
                    // The suffix is applied only when the last segment itself is kept. A trailing
                    // '/' leaves an empty last segment, so no suffix is added at all.
                    if (o == l.Length - 1)
                    {
                        ContentSyncJob.AppendPathParts(n, p, i);
                    }
                    else
                    {
                        n.Add(p);
                    }
                }
            }
            return Path.Combine(n.ToArray());
        }
        /// <summary>
        /// Splits e on aige and appends every kept piece to c, adding suffix i only to the last. If
        /// that last piece is empty or contains aiyi, i is dropped.
        /// </summary>
        public static void AppendPathParts(List<string> c, string e, string i)
        {
            string[] l = e.Split(ResourceKeys.aige());
            for (int n = 0; n < l.Length; n++)
            {
                string o = l[n];
                if (!string.IsNullOrEmpty(o) && !o.Contains(ResourceKeys.aiyi()))
                {
                    if (n == l.Length - 1)
                    {
                        c.Add(o + i);
                    }
                    else
                    {
                        c.Add(o);
                    }
                }
            }
        }
        /// <summary>
        /// Passes ahpr as the subfolder argument of the three-argument overload.
        /// </summary>
        static string BuildLocalPath(string c, string e)
        {
            return BuildLocalPath(c, ResourceKeys.ahpr(), e);
        }
        /// <summary>
        /// Creates missing parent folders, then overwrites the file. Encoding.UTF8 makes
        /// File.WriteAllText emit a byte-order mark.
        /// </summary>
        static void WriteTextFile(string c, string e)
        {
            FileInfo i = new FileInfo(c);
            if (!i.Directory.Exists)
            {
                i.Directory.Create();
            }
            File.WriteAllText(c, e, Encoding.UTF8);
        }
    }
}
