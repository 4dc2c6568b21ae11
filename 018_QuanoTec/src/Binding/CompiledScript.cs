using System.Collections.Generic;
using System.Security;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Utilities;

namespace Binding
{
    /// <summary>
    /// Turns script compilation units into source code of a target language: the units' classes
    /// are declared and then written by the output visitor of that language, and the written
    /// classes are collected per file.
    /// </summary>
    internal class CompiledScript : VisitorHolder
    {
        private readonly OutBaseVisitor visitor;
        private PermissionSet permissions = new PermissionSet(System.Security.Permissions.PermissionState.None);

        internal CompiledScript(LanguageType language)
        {
            visitor = CreateVisitor(language, Options.Ecmascript5);
        }

        /// <summary>The output visitor of each target language; others use the base visitor.</summary>
        private static OutBaseVisitor CreateVisitor(LanguageType language, Options options)
        {
            switch (language)
            {
                case LanguageType.WinCSharp:
                    return new App.Literals.CSharpVisitor(options);
                case LanguageType.WinJava:
                    return new Bindings.JavaWriter(options);
                case LanguageType.WinPHP:
                    return new Bindings.PhpVisitor(options);
                case LanguageType.Python:
                    return new Bindings.PythonVisitor(options);
                case LanguageType.NodeJavaScript:
                    return new App.Literals.NodeJsOutputVisitor(options);
                case LanguageType.IPhone:
                    return new App.Literals.IPhoneWriter(options);
                default:
                    return new OutBaseVisitor(options);
            }
        }

        internal override CommonVisitor GetVisitor()
        {
            return visitor;
        }

        internal IGlobal GetGlobal()
        {
            return visitor.Global;
        }

        /// <summary>The output visitor; its OutPutWriter holds the generated text.</summary>
        internal OutBaseVisitor OutputVisitor { get { return visitor; } }

        /// <summary>Context of the parsed units (the resolver that collected them).</summary>
        internal ScriptResolver GetUnitResult()
        {
            return GetContext();
        }

        #region 配置
        internal CompiledScript AddPermission(IPermission permission)
        {
            permissions.AddPermission(permission);
            visitor.PermissionSet = permissions;
            return this;
        }

        // 调用处使用的同义名
        internal CompiledScript SetUIPermission(IPermission permission) { return AddPermission(permission); }

        /// <summary>Snippet mode: the prepared snippet class stands in for the class of the same name.</summary>
        internal bool IsCodeSnippet
        {
            get { return visitor.CodeSnippet; }
            set { visitor.CodeSnippet = value; }
        }

        internal void SetCodeSnippetContext(SnippetClassConstructor snippet)
        {
            visitor.CodeSnippetContext = snippet;
        }

        /// <summary>Starts a new output: classes written before are dropped.</summary>
        internal void GenerateNewCode()
        {
            visitor.ClassList.Clear();
        }

        // 调用处使用的同义名
        internal void WritePreambles() { GenerateNewCode(); }
        #endregion

        #region 生成
        /// <summary>
        /// Declares the units' classes, writes them, and puts each written class into files
        /// (file path to code) or, without a dictionary, into files under basePath.
        /// </summary>
        internal void GenerateCodeFiles(List<CompilationUnit> units, bool declare, string basePath, Dictionary<string, string> files)
        {
            visitor.BasePath = basePath;
            if (declare)
            {
                foreach (CompilationUnit unit in units)
                {
                    visitor.Visit(unit);
                }
            }
            foreach (CompilationUnit unit in units)
            {
                visitor.RunCode(unit);
            }
            visitor.OutPutFile(files);
        }

        /// <summary>Same as GenerateCodeFiles for one unit.</summary>
        internal void Compile(CompilationUnit unit, bool declare, string basePath, Dictionary<string, string> files)
        {
            GenerateCodeFiles(new List<CompilationUnit> { unit }, declare, basePath, files);
        }
        #endregion
    }
}
