/*
 * Builds a CPF window with nine buttons in three rows and binds each button's click, by method
 * name, to a handler on FormMainToolModel, which NewWin creates, loads and sets as both
 * DataContext and CommandContext. Most handlers build a generator from the Toolkit.Test namespace,
 * run it, and show its StringBuilder output or a fixed message in a message box. The downWin path
 * fetches six JavaScript reference pages over HTTP and caches them under the solution's wwwroot.
 * It then cuts their HTML at fixed markers into method, parameter and return entries and hands
 * them to FormGenDoc to save. Static helpers write image bytes behind an ICO header.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
namespace QuanoTec.InnerTool
{
class FormMainTool: CPF.Controls.Window
{
    /// <summary>
    /// Rows sit at top margins 60, 100 and 140, so 38-high rows leave a 2-unit gap; in each row the
    /// first button is at a fixed left margin of 7 and the others at 35% and 65% of the row width.
    /// </summary>
    protected override void InitializeComponent()
    {
        this.LoadStyleFile("res://QuanoTec.InnerTool/Stylesheet1.css");
        this.Title = "内部工具";
        this.Width = 750;
        this.Height = 400;
        this.Background = null;
        var root = new CPF.Controls.Panel { Width = "100%", Height = "100%" };
        root.Children.Add(NewRow(60,
            NewButton("mdToDb", "md文档到数据库", 7),
            NewButton("apputilToMd", "apputil生成文档", "35%"),
            NewButton("downWin", "抓取文档", "65%")));
        root.Children.Add(NewRow(100,
            NewButton("genFwkCode", "生成框架代码", 7),
            NewButton("genFwkCtrs", "framework组件", "35%"),
            NewButton("genThemes", "主题代码", "65%")));
        root.Children.Add(NewRow(140,
            NewButton("imgToIco", "图片转ico", 7),
            NewButton("genConnectors", "系统连接器", "35%"),
            NewButton("genRazorToSharp", "Razor转代码", "65%")));
        Children.Add(new CPF.Controls.WindowFrame(this, root));
    }
    /// <summary>
    /// Wraps the given buttons, in argument order, in a fixed 650x38 panel with the "oneLine" style
    /// class; only the top margin varies per row.
    /// </summary>
    CPF.Controls.Panel NewRow(CPF.FloatField marginTop, params CPF.Controls.Button[] buttons)
    {
        var row = new CPF.Controls.Panel
        {
            MarginLeft = 19,
            MarginTop = marginTop,
            Classes = "oneLine",
            IsGroup = true,
            Height = 38,
            Width = 650
        };
        foreach (var button in buttons)
        {
            row.Children.Add(button);
        }
        return row;
    }
    /// <summary>
    /// The methodName string is the only link between a button and its action, so it must exactly
    /// match a handler declared on FormMainToolModel (for example "mdToDb"), which NewWin sets as
    /// CommandContext.
    /// </summary>
    CPF.Controls.Button NewButton(string methodName, string content, CPF.FloatField marginLeft)
    {
        var button = new CPF.Controls.Button
        {
            Content = content,
            Height = 34,
            Width = 150,
            MarginLeft = marginLeft
        };
        System.Func<CPF.UIElement, CPF.UIElement> find = null;
        button.Commands.Add("Click", methodName, find, this);
        return button;
    }
    protected override void OnInitialized()
    {
        base.OnInitialized();
    }
    /// <summary>
    /// Load runs before the window exists, so lb_dbText is already filled when the data binding
    /// first reads it; Program sets CurProject before this is called.
    /// </summary>
    internal static FormMainTool NewWin()
    {
        var model = new FormMainToolModel();
        model.Load();
        return new FormMainTool()
        {
            DataContext = model,
            CommandContext = model,
        };
    }
}

/// <summary>
/// Serves as both binding source and command target: its string properties are stored through
/// CpfObject GetValue/SetValue under a key equal to the property name, and its private handlers
/// take the owning window as their argument.
/// </summary>
class FormMainToolModel : CPF.CpfObject
{
    internal FormMainToolModel()
    {

    }

    /// <summary>
    /// 返回类型 Button Content 数据名称
    /// </summary>
    internal string lb_dbText { get { return this.GetValue<string>("lb_dbText"); } set { this.SetValue<string>(value, "lb_dbText"); } }

    /// <summary>
    /// With no current project the label shows the "no project" text; otherwise it shows the
    /// project's Name and Title joined by one space. Test then runs on every Load, so each NewWin
    /// call triggers it.
    /// </summary>
    internal void Load()
    {
        if(QuanoTec.Sys.Global.AppEnvironment.CurProject == null)
        {
            this.lb_dbText = "没有项目";
        }
        else
        {
            this.lb_dbText = QuanoTec.Sys.Global.AppEnvironment.CurProject.Name + " " + QuanoTec.Sys.Global.AppEnvironment.CurProject.Title;
        }
        Test();
    }
    private void Test()
    {
       var t = new TestDingTalk();
       t.Test();
    }
    /// <summary>
    /// 返回类型 Text
    /// </summary>
    internal string thisText { get { return this.GetValue<string>("thisText"); } set { this.SetValue<string>(value, "thisText"); } }
    /// <summary>
    /// 返回类型 Text
    /// </summary>
    internal string txt_oldText { get { return this.GetValue<string>("txt_oldText"); } set { this.SetValue<string>(value, "txt_oldText"); } }
    /// <summary>
    /// 返回类型 Text
    /// </summary>
    internal string txt_newText { get { return this.GetValue<string>("txt_newText"); } set { this.SetValue<string>(value, "txt_newText"); } }
    /// <summary>
    /// Matches a (log type, message, percent) callback shape; only the message is used, copied into
    /// thisText, and the 1 ms sleep briefly yields the thread after each message.
    /// </summary>
    void FromLogWriter(QuanoTec.Util.Com.LogType logType, string Msg, int percent)
    {
        thisText = Msg;
        System.Threading.Thread.Sleep(1);
    }
    internal void closeWin(CPF.Controls.Window win)
    {
        win.Close();
    }

    /// <summary>
    /// Start runs synchronously, so the completion box appears only after it returns.
    /// </summary>
    void mdToDb(CPF.Controls.Window win)
    {
        var g = new QuanoTec.Toolkit.Test.MdToDb();
        g.Start();
        CPF.Controls.MessageBox.Show("完成");
    }

    /// <summary>
    /// Start reports success as a bool: on true the generator's own ToString is shown, on false the
    /// messages it appended to sb are shown instead.
    /// </summary>
    void genFwkCode(CPF.Controls.Window win)
    {
        var code = new QuanoTec.Toolkit.Test.GenFwkCode();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        var ret = code.Start(sb);
        if (ret)
        {
            var info = code.ToString();
            CPF.Controls.MessageBox.Show(info);
        }
        else
        {
            CPF.Controls.MessageBox.Show(sb.ToString());
        }
    }
    /// <summary>
    /// Unlike genFwkCode, any return value of Start is ignored and sb is shown in both cases.
    /// </summary>
    void genFwkCtrs(CPF.Controls.Window win)
    {
        var fwkctrs = new QuanoTec.Toolkit.Test.GenFwkCtrs();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        fwkctrs.Start(sb);
        CPF.Controls.MessageBox.Show(sb.ToString());
    }
    void genThemes(CPF.Controls.Window win)
    {
        var fwkctrs = new QuanoTec.Toolkit.Test.GenThemes();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        fwkctrs.Start(sb);
        CPF.Controls.MessageBox.Show(sb.ToString());
    }

    void genRazorToSharp(CPF.Controls.Window win)
    {
        var razor = new RazorToCSharpCode();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        razor.Start(sb);
        CPF.Controls.MessageBox.Show(sb.ToString());
    }

    void genConnectors(CPF.Controls.Window win)
    {
        var connectors = new QuanoTec.Toolkit.Test.GenConnectors();
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        connectors.Start(sb);
        CPF.Controls.MessageBox.Show(sb.ToString());
    }

    void apputilToMd(CPF.Controls.Window win)
    {
        var g = new QuanoTec.Toolkit.Test.FormGenDoc();
        g.Start(Toolkit.Test.ClassDocType.AppJs);
        CPF.Controls.MessageBox.Show("完成");
    }

    /// <summary>
    /// Taken as the parent directory of the application root; for example a root of D:\sln\App
    /// gives D:\sln.
    /// </summary>
    string SolutionPath
    {
        get
        {
            DirectoryInfo rootinfo = new DirectoryInfo(QuanoTec.Sys.Global.AppEnvironment.RootPath);
            var slnPath = rootinfo.Parent.FullName;
            return slnPath;
        }
    }

    /// <summary>
    /// Pages are cached under &lt;solution&gt;\WebCustomPage\wwwroot\jshtml, and the folder is
    /// created first so the download writes in downClassDoc have somewhere to go.
    /// </summary>
    void downWin(CPF.Controls.Window win)
    {
        string docsPath = System.IO.Path.Combine(SolutionPath, "WebCustomPage", "wwwroot", "jshtml");
        if(!System.IO.Directory.Exists(docsPath))
        {
            System.IO.Directory.CreateDirectory(docsPath);
        }
        // Each entry pairs the reference page's file name (spath) with the name that later becomes
        // the key in genDoc.docList.
        List<QuanoTec.Toolkit.Test.ClassDoc> classDocs = new List<QuanoTec.Toolkit.Test.ClassDoc>();
        classDocs.Add(new QuanoTec.Toolkit.Test.ClassDoc(Toolkit.Test.GenDocType.QuanoTec)
        {
            spath = "jsref-obj-array.html",
            name = "Array",
            sname = "Array"
        });
        classDocs.Add(new QuanoTec.Toolkit.Test.ClassDoc(Toolkit.Test.GenDocType.QuanoTec)
        {
            spath = "jsref-obj-boolean.html",
            name = "Boolean",
            sname = "Boolean"
        });
        classDocs.Add(new QuanoTec.Toolkit.Test.ClassDoc(Toolkit.Test.GenDocType.QuanoTec)
        {
            spath = "jsref-obj-date.html",
            name = "Date",
            sname = "Date"
        });
        classDocs.Add(new QuanoTec.Toolkit.Test.ClassDoc(Toolkit.Test.GenDocType.QuanoTec)
        {
            spath = "jsref-obj-math.html",
            name = "Math",
            sname = "Math"
        });
        classDocs.Add(new QuanoTec.Toolkit.Test.ClassDoc(Toolkit.Test.GenDocType.QuanoTec)
        {
            spath = "jsref-obj-number.html",
            name = "Number",
            sname = "Number"
        });
        classDocs.Add(new QuanoTec.Toolkit.Test.ClassDoc(Toolkit.Test.GenDocType.QuanoTec)
        {
            spath = "jsref-obj-string.html",
            name = "String",
            sname = "String"
        });
        // Each page is downloaded and parsed here before FormGenDoc is created; an exception from
        // any page ends the handler before anything is saved.
        foreach (var classDoc in classDocs)
        {
            downClassDoc(classDoc, docsPath);
        }
        // LoadAndProcessJs runs before the six parsed classes are added, and SaveClassMethodJs
        // runs last so it sees both.
        var genDoc = new QuanoTec.Toolkit.Test.FormGenDoc();
        genDoc.LoadAndProcessJs();
        foreach (var classDoc in classDocs)
        {
            genDoc.docList.Add(classDoc.name, classDoc);
        }
        genDoc.SaveClassMethodJs(Toolkit.Test.ClassDocType.QuanoTec);
        CPF.Controls.MessageBox.Show("完成");
    }
    /// <summary>
    /// A page already on disk is reused rather than fetched again, so deleting the cached file is
    /// the way to force a fresh download.
    /// </summary>
    void downClassDoc(QuanoTec.Toolkit.Test.ClassDoc classDoc, string docsPath)
    {
        string relative_path = classDoc.spath;
        string thisfile = System.IO.Path.Combine(docsPath, relative_path);
        if (!System.IO.File.Exists(thisfile))
        {
            DownFile(relative_path, thisfile);
        }
        string content = System.IO.File.ReadAllText(thisfile, System.Text.Encoding.UTF8);
        // The method table spans from the first "对象方法</h2>" heading to the last "</table>", or for
        // String to the last "包装方法</h2>" heading.
        string split1 = "对象方法</h2>";
        var index1 = content.IndexOf(split1);
        string split2 = "</table>";
        if (classDoc.name == "String")
        {
            split2 = "包装方法</h2>";
        }
        var index2 = content.LastIndexOf(split2);
        // A section shorter than about 20 characters counts as a failed parse and throws.
        if (index2 > index1 + 20)
        {
            // The +1 keeps the first character of the end marker; splitting on "</tr>" and
            // skipping index 0 (the header row) and the last piece (text after the final row)
            // leaves one piece per method row, e.g. four pieces give rows 1 and 2.
            var datatext = content.Substring(index1, index2 - index1 + 1);
            var rows = datatext.Split("</tr>");
            for (int i = 1; i < rows.Length - 1; i++)
            {
                AddSingleMethod(classDoc, rows[i]);
            }
            // Returns.summary still holds the page file name stashed by AddSingleMethod;
            // ProcessClassMethod replaces Returns, so the URL has to be read before that call.
            foreach(var method in classDoc.Methods)
            {
                var url = method.Returns.summary;
                string thisfile2 = System.IO.Path.Combine(docsPath, url);
                if (!System.IO.File.Exists(thisfile2))
                {
                    DownFile(url, thisfile2);
                }
                string content2 = System.IO.File.ReadAllText(thisfile2, System.Text.Encoding.UTF8);
                ProcessClassMethod(method, content2);
            }
        }
        else
        {
            throw new Exception("error");
        }
    }

    /// <summary>
    /// Any text after the first "&lt;h2&gt;返回值&lt;/h2&gt;" heading is parsed as the return table,
    /// and only the text before it is searched for parameters.
    /// </summary>
    void ProcessClassMethod(QuanoTec.Toolkit.Test.MethodDoc method, string methodContent)
    {
        string mess = "<h2>参数</h2>";
        string mess2 = "<h2>参数值</h2>";
        string mess3 = "<h2>返回值</h2>";
        string content = methodContent;
        string content_return = methodContent;
        Dictionary<string,string> dics = new Dictionary<string,string>();
        Dictionary<string, string> dics2 = new Dictionary<string, string>();
        if (methodContent.Contains(mess3))
        {
            var ss = methodContent.Split(mess3);
            content = ss[0];
            content_return = ss[1];
            ParseToDics(dics2,content_return);
        }
        
        // Parameter tables are found under one of three headings, tried in order: "<h2>参数</h2>",
        // then "<h2>参数值</h2>", then a bare "参数</th>" header cell.
        if (content.Contains(mess))
        {
            var ss = content.Split(mess);
            content = ss[1];
            ParseToDics(dics, content);
        }
        else if (content.Contains(mess2))
        {
            var ss = content.Split(mess2);
            content = ss[1];
            ParseToDics(dics, content);
        }
        else if(content.Contains("参数</th>"))
        {
            var ss = content.Split("参数</th>");
            // The text after the split no longer holds the opening "<table " tag, so one is
            // prepended; ParseToDics needs it to find the table body.
            content = " <table ><tr><th>" + ss[1];
            ParseToDics(dics, content);
        }
        // paramlist is always replaced, and is left empty when no parameter table matched.
        method.paramlist = new List<QuanoTec.Toolkit.Test.MemberDoc>();
        if (dics.Count > 0)
        {
            foreach(var k in dics.Keys)
            {
                method.paramlist.Add(new QuanoTec.Toolkit.Test.MemberDoc()
                {
                    name = k,
                    summary = dics[k]
                });
            }
        }
        // Returns is always replaced with a fresh MemberDoc; only the first key enumerated from
        // the return table fills it, used as both name and returnType.
        method.Returns = new QuanoTec.Toolkit.Test.MemberDoc();
        if (dics2.Count > 0)
        {
            foreach (var k in dics2.Keys)
            {
                method.Returns.name = k;
                method.Returns.returnType = k;
                method.Returns.summary = dics2[k];
                break;
            }
        }
    }

    /// <summary>
    /// Content without "&lt;/table&gt;" leaves dics unchanged. Otherwise only the text before the
    /// first "&lt;/table&gt;" and after the first "&lt;table " is read as rows.
    /// </summary>
    void ParseToDics(Dictionary<string,string> dics, string content)
    {
        if(!content.Contains("</table>"))
        {
            return;
        }
        var ss = content.Split("</table>");
        var ss2 = ss[0];
        var ss3 = ss2.Split("<table ");
        var ss4 = ss3[1];
        if (ss3.Length > 2)
        {
            ss4 += ss[ss3.Length - 2];
        }
        var item1 = ss4.Split("</tr>");
        foreach(var item in item1)
        {
            if (!item.Contains("</td>"))
            {
                continue;
            }
            // A row like "<tr><td>a</td><td>b</td>" splits into ["<tr>", "a", "", "b", ""], so
            // exactly five pieces mean a two-cell row with key at index 1 and value at index 3.
            // Header rows without "</td>" are skipped above.
            var item2 = item.Split(new string[] { "<td>", "</td>" }, StringSplitOptions.None);
            if (item2.Length == 5)
            {
                var k = ReplaceEm(item2[1]);
                var v = ReplaceEm(item2[3]);
                // Dictionary.Add throws ArgumentException if one table names the same key twice.
                dics.Add(k, v);
            }
        }
        
    }

    /// <summary>
    /// For "&lt;em&gt;x&lt;/em&gt;" or "a &lt;em&gt;x&lt;/em&gt;" the split's second piece is "x",
    /// so only the first emphasized text is kept; other input is just trimmed.
    /// </summary>
    string ReplaceEm(string val)
    {
        if (val.Contains("</em>"))
        {
            var ss = val.Split(new string[] { "<em>","</em>"}, StringSplitOptions.None);
            return ss[1].Trim();
        }
        else
        {
            return val.Trim();
        }
    }

    /// <summary>
    /// 增加一个方法到类型里
    /// <td><a href="jsref-sqrt.html">Math.sqrt()</a></td>
    ///   <td>返回数的平方根</td>
    /// </summary>
    void AddSingleMethod(QuanoTec.Toolkit.Test.ClassDoc classDoc, string content)
    {
        // With the sample row in the summary, splitting on "</td>" gives three pieces: the link
        // cell, the description cell, and trailing text. Any other count throws.
        var ss = content.Split("</td>");
        if (ss.Length != 3)
        {
            throw new Exception("error");
        }
        var item1 = ss[0];
        // For the sample, this yields "jsref-sqrt" from the href and "Math.sqrt()" as the display
        // text; rows without an href are skipped.
        var item2 = item1.Split(".html\">");
        var item3 = item2[0].Split("href=\"");
        if (item3.Length < 2)
        {
            return;
        }
        var url = item3[1] + ".html";
        // A file name containing "/" points outside the flat cache folder, so that row is skipped.
        if (url.Contains("/"))
        {
            return;
        }

        var j = item2[1].Split("</a>")[0];
        var item4 = ss[1];
        var item5 = item4.Split("<td>")[1].Trim();
        // The page file name travels in the MemberDoc's summary, where downClassDoc later reads it
        // back as Returns.summary to fetch the method's own page.
        classDoc.AddMethod(item5,j,null,new QuanoTec.Toolkit.Test.MemberDoc() 
        { 
            summary = url,
            returnType = ""
        });
    }
    /// <summary>
    /// 下载文件
    /// </summary>
    /// <param name="pageName">页面名称</param>
    /// <param name="filePath">保存地址</param>
    void DownFile(string pageName, string filePath)
    {
        // The page name is appended to a fixed base URL, and the response text overwrites any file
        // at filePath in UTF-8.
        string url = "https://www.runoob.com/jsref/" + pageName;
        var a = QuanoTec.Util.HttpRequestUtil.HttpGetString(url);
        System.IO.File.WriteAllText(filePath, a, System.Text.Encoding.UTF8);
    }
    static readonly byte[] ICON_HEAD_TEMPLATE = new byte[]
    {
        0x00, 0x00, // 保留
        0x01, 0x00, // 图标类型
        0x01, 0x00, // 图标数量
        0x80, // 图标宽度
        0x80, // 图标高度
        0x00, // 调色板大小
        0x00, // 保留
        0x00, 0x00, // 颜色平面
        0x20, 0x00 // 位数
        , 0xC4, 0x6E, 0x00, 0x00 // 位图大小
        , 0x16, 0x00, 0x00, 0x00 // 位图偏移量
    };
    /// <summary>
    /// The 255 limit exists because width and height are each written into a single header byte.
    /// </summary>
    public static bool ConvertImageToIcon(string origin, string destination, Size iconSize)
    {
        if (iconSize.Width > 255 || iconSize.Height > 255)
        {
            return false;
        }
        List<byte> iconBytes = new List<byte>();
        iconBytes.AddRange(ICON_HEAD_TEMPLATE);
        byte[] imageBytes = File.ReadAllBytes(origin);
        // Bytes 6 and 7 are the width and height fields of the header template.
        iconBytes[6] = (byte)iconSize.Width;
        iconBytes[7] = (byte)iconSize.Height;
        #region Length
        // BitConverter uses the machine's byte order; on little-endian Windows an image of 1000
        // bytes writes E8 03 00 00 into bytes 14 to 17.
        byte[] length = BitConverter.GetBytes(imageBytes.Length);
        iconBytes[14] = length[0];
        iconBytes[15] = length[1];
        iconBytes[16] = length[2];
        iconBytes[17] = length[3];
        #endregion
        // The source file's bytes are appended unchanged after the header; FileMode.Create
        // truncates any existing destination.
        iconBytes.AddRange(imageBytes);
        var stream = new FileStream(destination, FileMode.Create);
        stream.Write(iconBytes.ToArray(), 0, iconBytes.Count);
        stream.Close();
        return File.Exists(destination);
    }
    /// <summary> 
    /// 将Png图片转换为Icon图标 
    /// </summary> 
    /// <param name="inputPath">Png图片路径</param> 
    /// <param name="outputPath">Icon图标路径</param> 
    /// <param name="size">Icon图标大小</param> 
    /// <param name="preserveAspectRatio">是否保持纵横比</param> 
    public static bool ConvertPNGToIcon(string inputPath, string outputPath, int size = 256, bool preserveAspectRatio = true)
    {
        // These defaults (256, keep aspect ratio) differ from the stream overload's (16, stretch);
        // the using blocks close both files after the conversion returns.
        using (var input = new FileStream(inputPath, FileMode.Open))
        using (var output = new FileStream(outputPath, FileMode.OpenOrCreate))
            return ConvertPNGToIcon(input, output, size, preserveAspectRatio);
    }

    /// <summary> 
    /// 将Png图片转换为Icon图标 
    /// </summary> 
    /// <param name="input">Png图片输入流</param> 
    /// <param name="output">Icon图标输出流</param> 
    /// <param name="size">Icon图标大小</param> 
    /// <param name="preserveAspectRatio">是否保持纵横比</param> 
    public static bool ConvertPNGToIcon(Stream input, Stream output, int size = 16, bool preserveAspectRatio = false)
    {
        // Returns false when the decoded image is not a Bitmap.
        var inputBitmap = Image.FromStream(input) as Bitmap;
        if(inputBitmap != null)
        {
            int width, height;
            // 按比例缩放 
            if (preserveAspectRatio)
            {
                width = size;
                // Integer scaling from the width: a 200x100 image at size 128 becomes 128x64.
                height = inputBitmap.Height * size / inputBitmap.Width;
            }
            else
            {
                width = height = size;
            }
            // 新建一个bmp图片
            var outputBitmap = new Bitmap(inputBitmap, new Size(width, height));
            if (outputBitmap != null)
            {
                // 保存图片
                using (MemoryStream memory = new MemoryStream())
                {
                    // 思路就是重新建立一个ico位图文件，然后将原png图片信息按照ico文件要求嵌套进去
                    outputBitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
                    BinaryWriter writer = new BinaryWriter(output);
                    if (output != null && writer != null)
                    {
                        // The ICO file header takes 6 bytes (two reserved, type, count) and the
                        // single directory entry 16 more, which is why the image data offset
                        // written below is 22.
                        writer.Write((byte)0); //保留 
                        writer.Write((byte)0); //保留 
                        writer.Write((short)1); //图标类型，总为1 
                        writer.Write((short)1); //图标数量 
                        // A size of 256 wraps to 0 in this byte, which the ICO format reads as
                        // 256.
                        writer.Write((byte)width); //宽度一个字节储存 
                        writer.Write((byte)height); //高度一个字节储存 
                        writer.Write((byte)0); //颜色数（像素位深大于等于8时为0） 
                        writer.Write((byte)0); //保留，总为0 
                        writer.Write((short)0); //颜色平面数 
                        writer.Write((short)32); //像素位深 
                        writer.Write((int)memory.Length);  //资源大小（按字节为单位） 
                        writer.Write(22); //资源的偏移量 
                        // The resized image is embedded as PNG data, not as a raw bitmap; the
                        // writer is flushed but not disposed, so the output stream stays open for
                        // the caller.
                        writer.Write(memory.ToArray());
                        writer.Flush();
                        return true;
                    }
                }
            }
            return false;
        }
        return false;
        
    }
    /// <summary>
    /// Converts one fixed file at 128 pixels wide, keeping the aspect ratio, then shows the
    /// completion message.
    /// </summary>
    void imgToIco(CPF.Controls.Window win)
    {
        ConvertPNGToIcon(@"C:\Users\demo\Desktop\images\logo2-04-128.png", @"C:\Users\demo\Desktop\logo2-04-128.ico", 128,true);
        CPF.Controls.MessageBox.Show("完成");
    }
}
}
