using System;
using System.Collections.Generic;
using System.Security;
using Antlr.Runtime;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Utilities;

// The engine tests (tests/Program.Tests/ScriptEngineTests.cs) drive the internal ScriptParser.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Program.Tests")]

namespace Binding
{
    /// <summary>
    /// Runs scripts: parses script text into compilation units, declares their classes in the
    /// global scope of an ExecutionVisitor and calls the function a ScriptBinding names.
    /// Configuration (permissions) happens between BeginConfigure and EndConfigure.
    /// </summary>
    internal class ScriptParser : VisitorHolder
    {
        private readonly ExecutionVisitor visitor;
        private PermissionSet permissions;

        internal ScriptParser()
            : this(Options.Ecmascript5)
        {
        }

        internal ScriptParser(Options options)
        {
            visitor = new ExecutionVisitor(options);
            if (LibRegister.Current != null)
            {
                LibRegister.Current.RegisterInstances(visitor.Global);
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

        #region 配置
        internal void BeginConfigure()
        {
            permissions = new PermissionSet(System.Security.Permissions.PermissionState.None);
        }

        internal void AddPermission(IPermission permission)
        {
            if (permissions == null)
            {
                BeginConfigure();
            }
            permissions.AddPermission(permission);
        }

        internal void EndConfigure()
        {
            visitor.PermissionSet = permissions;
        }
        #endregion

        #region 解析
        /// <summary>
        /// Parses one script text. Parser errors are joined one per line into a DallaRenException
        /// when throwOnError is set; otherwise the partial unit is returned.
        /// </summary>
        internal static CompilationUnit Parse(string code, string sourceName, bool throwOnError)
        {
            var stream = new ANTLRStringStream(code ?? string.Empty);
            stream.name = sourceName;
            var parser = new ZmScriptParser(new CommonTokenStream(new ZmJsLexer(stream)));
            CompilationUnit unit = parser.ParseCompilationUnit();
            if (throwOnError && parser.Errors != null && parser.Errors.Count > 0)
            {
                throw new DallaRenException(string.Join(Environment.NewLine, parser.Errors.ToArray()));
            }
            return unit;
        }

        /// <summary>
        /// Checks script text as ScriptValidator.ParserJs does for JavaScript: empty text or text
        /// equal to the original passes; a parse error is appended to log after the source name.
        /// </summary>
        internal static bool Validate(string code, string sourceName, int blockType, string original, System.Text.StringBuilder log)
        {
            if (string.IsNullOrEmpty(code) || code == original)
            {
                return true;
            }
            try
            {
                Parse(code, sourceName, true);
                return true;
            }
            catch (Exception ex)
            {
                log.Append(sourceName + " :" + ex.Message);
                return false;
            }
        }

        /// <summary>Parses each text; parser errors throw.</summary>
        internal static List<CompilationUnit> Parse(string[] codes)
        {
            var units = new List<CompilationUnit>();
            foreach (string code in codes)
            {
                units.Add(Parse(code, null, true));
            }
            return units;
        }

        /// <summary>Reads and parses each script file; parser errors throw.</summary>
        internal static List<CompilationUnit> PreCompileFiles(string[] files)
        {
            var units = new List<CompilationUnit>();
            foreach (string file in files)
            {
                units.Add(Parse(ScriptHelpers.ReadFileText(file), file, true));
            }
            return units;
        }

        /// <summary>
        /// Resolves the root item and, in turn, every script its units import: each resolved file
        /// item is parsed (when parse is set), owned by its item and added to the resolver.
        /// Callback items are completed by the resolver's callback itself.
        /// </summary>
        internal static void Complete(ScriptItem root, ScriptResolver resolver, bool parse)
        {
            var pending = new List<ScriptItem>();
            var first = new ScriptItem();
            if (resolver.TryResolve(first, root.GetFullName(), root))
            {
                resolver.Items.Add(first);
                pending.Add(first);
            }
            while (pending.Count > 0)
            {
                ScriptItem item = pending[0];
                pending.RemoveAt(0);
                if (!parse || item.DataType != ScriptDataType.File || item.Content == null)
                {
                    continue;
                }
                CompilationUnit unit = Parse(item.Content, item.Name, true);
                unit.SetOwner(item);
                var found = new List<ScriptItem>();
                resolver.ResolveUnit(unit, found);
                resolver.AddUnit(unit);
                pending.AddRange(found);
            }
        }
        #endregion

        #region 执行
        /// <summary>Declares the units' classes, then runs the binding.</summary>
        internal object Execute(List<CompilationUnit> units, bool nativeResult, ScriptBinding binding)
        {
            foreach (CompilationUnit unit in units)
            {
                ((Storage.IStatementVisitor)visitor).Visit(unit);
            }
            return Execute(visitor.GlobalScope, nativeResult, binding);
        }

        /// <summary>
        /// Calls the binding's function: the property Path of the object Name in the scope (or the
        /// binding's own Function), with Members as arguments and the object as this. Instances
        /// are set on the global object first. With an Executor, the executor makes the call.
        /// The returned value is unwrapped to its native value when nativeResult is set.
        /// </summary>
        internal object Execute(JsScope scope, bool nativeResult, ScriptBinding binding)
        {
            if (binding.Instances != null)
            {
                foreach (var instance in binding.Instances)
                {
                    visitor.Global.SetInstance(instance.Key, instance.Value);
                }
            }
            JsDictionaryObject that = binding.Scope;
            if (that == null && !string.IsNullOrEmpty(binding.Name))
            {
                that = scope.GetProperty(binding.Name) as JsDictionaryObject;
            }
            JsFunction function = binding.Function;
            if (function == null && that != null && !string.IsNullOrEmpty(binding.Path))
            {
                function = that.GetProperty(binding.Path) as JsFunction;
            }
            binding.Scope = that;
            binding.Function = function;
            if (binding.Executor != null)
            {
                binding.Executor(this, visitor, that, function, binding);
            }
            else if (function != null)
            {
                visitor.ExecuteFunction(function, that, binding.Members ?? JsInstance.EmptyInstanceArr);
            }
            JsInstance result = visitor.Returned;
            if (!nativeResult)
            {
                return result;
            }
            return result == null ? null : result.NativeValue();
        }
        #endregion
    }
}
