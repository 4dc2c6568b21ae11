/*
 * Turns Razor .cshtml views into C# source files ahead of time by running each one through a
 * RazorProjectEngine and writing its GeneratedCode to disk. Start is the main path. It walks every
 * subfolder of the app's Views directory and hands each .cshtml to ProcessSingleFile. That method
 * generates a class named folder_file, rewrites partial tags into direct PartialView calls, writes
 * the class under a sibling QuanoTec.StartViews folder, and appends a registration line to a
 * shared StringBuilder. After all views are done, Start wraps those lines into
 * ViewRegister.RegisterAll. Two static helpers run a simpler conversion for error pages, and two
 * small features switch off checksum and metadata output.
 */
using Microsoft.AspNetCore.Razor.Language;
using Microsoft.AspNetCore.Razor.Language.Extensions;
using Microsoft.AspNetCore.Razor.Language.Intermediate;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QuanoTec.InnerTool
{
    /// <summary>
    /// razor文件直接转成C#的cs文件，避免了编译时的消耗
    /// </summary>
    class RazorToCSharpCode
    {
        /// <summary>
        /// Converts each .cshtml in the error views folder; the path is relative, so it resolves
        /// against the process's current working directory.
        /// </summary>
        static void ToCSharpCodeMain(string[] args)
        {
            DirectoryInfo di = new DirectoryInfo("../Cnblogs.Web.ErrorPages/Views/Errors/");

            foreach (var item in di.GetFiles("*.cshtml"))
            {
                RazorToCSharp(item.Name);
            }
        }

        /// <summary>
        /// Runs the engine over a fixed Example.cshtml with the class renamed to MyClassName, and
        /// reads the syntax tree, intermediate document node and C# document into locals without
        /// writing any file.
        /// </summary>
        static void RazorToCSharp2(string filename)
        {
            var codeLanguage = RazorProjectEngine.Create(RazorConfiguration.Default,
                RazorProjectFileSystem.Create("C:/Users/devuser/source/repos/ConsoleApp4/ConsoleApp4"), (builder) =>
            {
                builder.ConfigureClass((document, classNode) =>
                {
                    classNode.ClassName = "MyClassName";
                });
            });

            var fileItem = codeLanguage.FileSystem.GetItem("C:\\Users\\devuser\\source\\repos\\ConsoleApp4\\ConsoleApp4\\Example.cshtml", FileKinds.Legacy);

            var codeDocument = codeLanguage.Process(fileItem);

            RazorSyntaxTree syntaxTree = codeDocument.GetSyntaxTree();
            DocumentIntermediateNode irDocument = codeDocument.GetDocumentIntermediateNode();
            RazorCSharpDocument cdocument = codeDocument.GetCSharpDocument();

        }

        static void RazorToCSharp(string filename)
        {
            // Only default.cshtml gets the generic page type, so its Model is an HttpStatusCode;
            // every other error view uses the non-generic RazorPage.
            string baseType = filename == "default.cshtml" ? "Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Net.HttpStatusCode>" : "Microsoft.AspNetCore.Mvc.Razor.RazorPage";
            RazorProjectFileSystem fileSystem = RazorProjectFileSystem.Create("../Cnblogs.Web.ErrorPages/Views/Errors/");

            var codeLanguage = RazorProjectEngine.Create(RazorConfiguration.Default,
            fileSystem, (builder) =>
            {
                builder.SetNamespace("Cnblogs.Web.ErrorPages")
                    .SetBaseType(baseType)
                    .ConfigureClass((doc, @class) =>
                    {
                        // For example 404.cshtml becomes class Error404 in namespace
                        // Cnblogs.Web.ErrorPages.
                        @class.ClassName = "Error" + Path.GetFileNameWithoutExtension(filename);
                    });
            });

            var fileItem = fileSystem.GetItem(filename, null);

            var codeDocument = codeLanguage.Process(fileItem);
            var cdocument = codeDocument.GetCSharpDocument();

            string generatedCode = cdocument.GeneratedCode;
            // Swaps the extension inside the full path, so .../Errors/404.cshtml is written to
            // .../Errors/404.Designer.cs next to its source view, replacing any earlier output.
            string dstFilename = fileItem.PhysicalPath.Replace(fileItem.Extension, ".Designer.cs");
            System.IO.File.WriteAllText(dstFilename, generatedCode);
        }

        /// <summary>
        /// Needs RootPath to hold a Views folder with one subfolder per group of views; completion
        /// is reported by appending "ok" to sbrMsg.
        /// </summary>
        internal void Start(StringBuilder sbrMsg)
        {
            var path = Sys.Global.AppEnvironment.RootPath;
            var di = new DirectoryInfo(path);
            string newName = "QuanoTec.StartViews";
            // Output goes to a sibling of the app folder: with RootPath C:/src/WebStart the target
            // is C:/src/QuanoTec.StartViews, and newName also serves as the namespace of every
            // generated class.
            var newPath = Path.Combine(di.Parent.FullName, newName);
            bool isGenAllCode = true;
            var tempFilename = Path.Combine(newPath, "ViewRegisterAutoGen.cs");
            // Collects one AddRegisterItem statement per view across all folders; the loop must
            // fill it before the register file is written below.
            var sbViewRegister = new StringBuilder();

            var views = "Views";
            var dstPath = Path.Combine(path, views);
            // Only .cshtml files exactly one level below Views are converted; files directly in
            // Views or in deeper subfolders are not visited.
            var dirs2 = Directory.GetDirectories(dstPath);
            foreach (var item1 in dirs2)
            {
                //dat/Data.cshtml
                var dirName = Path.GetFileName(item1);
                var files = Directory.GetFiles(item1, "*.cshtml");
                foreach (var file in files)
                {
                    var singleFileName = Path.GetFileNameWithoutExtension(file);
                    ProcessSingleFile(file, singleFileName, item1, dirName, dstPath, views, path, newName, newPath, sbViewRegister);
                }
            }

            if (isGenAllCode)
            {
                // Rewrites ViewRegisterAutoGen.cs on each run; braces are doubled for the
                // interpolated string, and the generated body calls AddRegisterItem and
                // ViewCreateDel, which the target project has to provide.
                File.WriteAllText(tempFilename, $@"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace QuanoTec.StartViews
{{
    internal partial class ViewRegister
    {{
        /// <summary>
        /// 注册视图
        /// </summary>
        public void RegisterAll()
        {{
           {sbViewRegister.ToString()}
        }}
    }}
}}


            ");
            }
            sbrMsg.Append("ok");
        }


        /// <summary>
        /// Converts one view; dirName and singleFileName form both the class name and the
        /// registration key, so Home/Index.cshtml becomes class Home_Index and same-named files in
        /// different folders do not clash.
        /// </summary>
        void ProcessSingleFile(string filename, string singleFileName, string dir, string dirName, string viewPath, string views, string projPath, string nameSpace, string dstPath, StringBuilder sbViewRegister)
        {
            var clsName = dirName + "_" + singleFileName;

            bool isLogin = singleFileName == "AutoLogin" || singleFileName == "Login";
            // Only views named Login or AutoLogin are typed to LoginModel; all others get object
            // as their model type.
            string baseType = isLogin ? "RazorViewBase<LoginModel>" : "RazorViewBase<object>";
            RazorProjectFileSystem fileSystem = RazorProjectFileSystem.Create(projPath);

            

            var codeLanguage = RazorProjectEngine.Create(RazorConfiguration.Default,
            fileSystem, (builder) =>
            {
                builder.SetNamespace(nameSpace)
                    .SetBaseType(baseType)
                    .ConfigureClass((doc, @class) =>
                    {
                        @class.ClassName = clsName;
                    });

                // Registers the @functions, @inherits and @section directives so views can use
                // them.
                FunctionsDirective.Register(builder);
                InheritsDirective.Register(builder);
                SectionDirective.Register(builder);
                var tagHelper = builder.Features.OfType<ITagHelperFeature>();

                // Drops the checksum and metadata attribute output from the generated class,
                // through the two feature classes at the end of this file.
                builder.Features.Add(new SuppressChecksumOptionsFeature());
                builder.Features.Add(new SuppressMetadataAttributesFeature());
                //添加引用的名称空间
                builder.AddDefaultImports(@"
                    @using System;
                    @using System.Collections.Generic;
                    @using System.Diagnostics;
                    @using System.Runtime.CompilerServices;
                    @using System.Runtime.InteropServices;
                    @using System.Threading.Tasks;
                    @using QuanoTec.WebStart
                    @using QuanoTec.WebStart.Models
                    @using System.Text;
                    @using System.Web;
                    @using System.Data;
                    @using QuanoTec.Sys.Model;
                    @using QuanoTec.WebStart.Helpers
                    @using QuanoTec.Util;

                ");
            });
            var fileItem = fileSystem.GetItem(filename, null);

            var codeDocument = codeLanguage.Process(fileItem);
            var cdocument = codeDocument.GetCSharpDocument();

            string generatedCode = cdocument.GeneratedCode;



            // Mirrors the source layout: the class lands in <target>/Views/<dirName>/<clsName>.cs,
            // creating the folder when it does not exist yet.
            var dstPath2 = Path.Combine(dstPath, views, dirName);
            if (!Directory.Exists(dstPath2))
            {
                Directory.CreateDirectory(dstPath2);
            }
            string dstFilename = Path.Combine(dstPath2, $"{clsName}.cs");


            #region 对partial进行处理
            // Finds partial tags inside normal string literals, where the generated WriteLiteral
            // calls show the quotes as backslash-quote.
            string pat = "<partial\\s+name=\\\\\"(?<vname>[^\\\\]*)\\\\\"[^>]*>";
            Regex r = new Regex(pat);
            generatedCode = r.Replace(generatedCode, match =>
            {
                return ProcessGetMatchValue(match, dirName, false);
            });

            // Second pass for verbatim literals, where the generator emitted the quotes doubled
            // instead of escaped.
            pat = "<partial\\s+name=\"\"(?<vname>[^\"]*)\"\"[^>]*>";//<partial name=""_UserIcon""></partial>
            r = new Regex(pat);
            generatedCode = r.Replace(generatedCode, match =>
            {
                return ProcessGetMatchValue(match, dirName, true);
            });
            #endregion

            if (isLogin)
            {
                // Replaces the literal write of " LoginModel" followed by CRLF in login views with
                // an empty write, so that text is not output.
                generatedCode = generatedCode.Replace("WriteLiteral(\" LoginModel\\r\\n\");", "WriteLiteral(\"\");");
            }
            File.WriteAllText(dstFilename, generatedCode);


            // Each registration maps the folder and file name to a factory delegate that creates a
            // new instance of the generated class.
            sbViewRegister.AppendLine($@"
            AddRegisterItem(""{dirName}"", ""{singleFileName}"", new ViewCreateDel((content) =>
            {{
                return new {clsName}();
            }}));");
        }

        /// <summary>
        /// Builds replacement text that closes the current WriteLiteral string, calls PartialView
        /// with a new instance of the partial's generated class, then reopens WriteLiteral;
        /// isDoubleQote adds @ so the rest stays a verbatim literal. Names start with a slash.
        /// /Shared/_Header splits into three parts and gives Shared__Header. /_UserIcon splits into
        /// two parts and keeps the current folder, giving Home__UserIcon for a Home view.
        /// </summary>
        private string ProcessGetMatchValue(Match match, string dirName, bool isDoubleQote)
        {
            var oriValue = match.Groups["vname"].Value;
            var items = oriValue.Split('/');
            string dirName2 = dirName;
            var name = "";

            if (items.Length == 3)
            {
                dirName2 = items[1];
                name = items[2];
            }
            else if (items.Length == 2)
            {
                name = items[1];
            }
            else
            {
                new Exception("不支持这种partial标签");
            }
            var clsName2 = dirName2 + "_" + name;
            var sign = isDoubleQote ? "@" : "";
            return $"\");PartialView(new {clsName2} ());WriteLiteral({sign}\"";
        }

    }

    /// <summary>
    /// Engine feature that sets SuppressChecksum on the code generation options it is given; Order
    /// stays 0 unless set.
    /// </summary>
    internal class SuppressChecksumOptionsFeature : RazorEngineFeatureBase, IConfigureRazorCodeGenerationOptionsFeature
    {
        public int Order { get; set; }

        public void Configure(RazorCodeGenerationOptionsBuilder options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            options.SuppressChecksum = true;
        }
    }

    /// <summary>
    /// Same pattern as the checksum feature, but sets SuppressMetadataAttributes instead.
    /// </summary>
    internal class SuppressMetadataAttributesFeature : RazorEngineFeatureBase, IConfigureRazorCodeGenerationOptionsFeature
    {
        public int Order { get; set; }

        public void Configure(RazorCodeGenerationOptionsBuilder options)
        {
            if (options == null)
            {
                throw new ArgumentNullException(nameof(options));
            }

            options.SuppressMetadataAttributes = true;
        }
    }
}
