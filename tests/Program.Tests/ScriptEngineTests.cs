using System.Collections.Generic;
using System.Drawing;
using System.Security.Permissions;
using Binding;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Utilities;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Runs ZmScript through the script engine of 018 the way FormularForm.RunScriptUnit starts it:
    /// configure a ScriptParser, parse the script text into a compilation unit, then call the
    /// function a ScriptBinding names with the binding's members as arguments.
    /// </summary>
    [Collection("SettingsFile")] // the programs' starts set the frame register the engine reads
    public class ScriptEngineTests
    {
        public ScriptEngineTests()
        {
            // the engine bare, as before any program start: a started frame register adds its
            // server script class, whose script text is made of hidden keys in this build
            LibRegister.Current = null;
        }

        const string Calc =
            "class Calc {\n" +
            "  static int add(int a, int b) { int c = a * 2; if (c > b) { return c - b; } else { return b + 1; } }\n" +
            "  static int twice(int x) { return add(x, 0) + add(x, 0); }\n" +
            "  static int area(Shape s) { return s.width * s.height; }\n" +
            "}\n";

        static object Run(string className, string function, params object[] args)
        {
            var parser = new ScriptParser();
            parser.BeginConfigure();
            parser.AddPermission(new UIPermission(PermissionState.Unrestricted));
            parser.EndConfigure();
            CompilationUnit unit = ScriptParser.Parse(Calc, "calc", true);

            var members = new JsInstance[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                members[i] = args[i] as JsInstance ?? parser.GetGlobal().WrapClr(args[i]);
            }
            var binding = new ScriptBinding();
            binding.Name = className;
            binding.Path = function;
            binding.Members = members;
            return parser.Execute(new List<CompilationUnit> { unit }, true, binding);
        }

        [Fact]
        public void RunsAssignmentArithmeticIfElseAndCalls()
        {
            Assert.Equal(7.0, Run("Calc", "add", 5, 3));   // c = 10 > 3, so 10 - 3
            Assert.Equal(6.0, Run("Calc", "add", 1, 5));   // c = 2 <= 5, so the else branch
            Assert.Equal(16.0, Run("Calc", "twice", 4));   // two calls of add(4, 0)
        }

        [Fact]
        public void ReadsPropertiesOfAnObjectTheCallerHandsIn()
        {
            Assert.Equal(30.0, Run("Calc", "area", new Size(5, 6)));

            var parser = new ScriptParser();
            IGlobal global = parser.GetGlobal();
            JsObject shape = global.ObjectClass.CreateObject();
            shape.SetProperty("width", global.NumberClass.CreateNumber(3));
            shape.SetProperty("height", global.NumberClass.CreateNumber(4));
            Assert.Equal(12.0, Run("Calc", "area", shape));
        }

        [Fact]
        public void AppArrayTakesAnElementSetAtItsEnd()
        {
            IGlobal global = new ScriptParser().GetGlobal();
            var list = new App.Wrappers.JsArray(global.ObjectClass.CreateObject());
            JsObject row = global.ObjectClass.CreateObject();
            list.SetProperty("0", row);
            Assert.Same(row, list.GetProperty("0"));
            Assert.Null(list.GetProperty("1"));
        }

        [Fact]
        public void SyntaxErrorShowsTheParserError()
        {
            var error = Assert.Throws<DallaRenException>(() => ScriptParser.Parse("class Bad { static int f( { }", "bad", true));
            Assert.Contains("line 1:", error.Message);
        }

        [Fact]
        public void UnknownNameIsAReferenceError()
        {
            CompilationUnit unit = ScriptParser.Parse("class M { static int f() { return missing; } }", "m", true);
            var binding = new ScriptBinding { Name = "M", Path = "f", Members = new JsInstance[0] };
            Assert.Throws<JsException>(() => new ScriptParser().Execute(new List<CompilationUnit> { unit }, true, binding));
        }

        [Fact]
        public void ExpressionOperatorWorksOnTwoUnsignedValues()
        {
            Assert.Equal(5L, Services.ExpressionEvaluator.ApplyOperator(7u, 2u, "-"));
        }

        [Fact]
        public void StringLiteralEndingInANullEscapeParses()
        {
            CompilationUnit unit = ScriptParser.Parse("class S { static int f() { return \"a\\0\".length; } }", "s", true);
            var binding = new ScriptBinding { Name = "S", Path = "f", Members = new JsInstance[0] };
            Assert.Equal(2.0, new ScriptParser().Execute(new List<CompilationUnit> { unit }, true, binding));
        }

        [Fact]
        public void ZeroInRadixTwoIsWrittenAsZero()
        {
            IGlobal global = new ScriptParser().GetGlobal();
            var ints = new NullableIntConstructor(global);
            JsInstance text = ints.ToStringRadix(global.NumberClass.CreateNumber(0), new JsInstance[] { global.NumberClass.CreateNumber(2) });
            Assert.Equal("0", text.ToString());
        }

        [Fact]
        public void TernaryIsTranslatedWithBothBranches()
        {
            CompilationUnit unit = ScriptParser.Parse("package demo; class Pick { static int max(int a, int b) { return a > b ? a : b; } }", "pick", true);
            var script = new CompiledScript(LanguageType.WinCSharp);
            script.GenerateCodeFiles(new List<CompilationUnit> { unit }, true, "out", new Dictionary<string, string>());
            string code = script.OutputVisitor.ClassList["Pick"].ToString();
            Assert.Contains("a" + Core2.ResourceKeys.GreaterOperator() + "b" + Core2.ResourceKeys.QuestionMark() + "a" + Core2.ResourceKeys.Colon() + "b", code);
        }

        [Fact]
        public void ResultListSchemaDescribesAFieldOfItsOwnBesideThePager()
        {
            // the script host's result list, with its pager and one more field
            var result = new App.Wrappers.PagedResult<object> { Pager = new com.jalvanix.ixritec.appcom.common.framework.ZmPager() };
            result.SetValue("total", 3);
            var schema = new com.jalvanix.ixritec.appcom.common.framework.ZmHash();
            result.toSchema(schema);
            var fields = schema.GetHashValue(Core2.ResourceKeys.aknp());
            Assert.True(fields.ContainsKey("total"));
            Assert.True(fields.ContainsKey(Core2.ResourceKeys.akeu()));
        }

        // Python output of the script translator

        [Fact]
        public void PythonForeachNamesTheLoopVariableBeforeInAndTheCollectionAfter()
        {
            CompilationUnit unit = ScriptParser.Parse("package demo; class Loop { static int first(List<int> xs) { for (int x in xs) { return x; } return 0; } }", "loop", true);
            var script = new CompiledScript(LanguageType.Python);
            script.GenerateCodeFiles(new List<CompilationUnit> { unit }, true, "out", new Dictionary<string, string>());
            string code = script.OutputVisitor.ClassList["Loop"].ToString();
            Assert.Contains(Core2.ResourceKeys.ForKeyword() + "x" + Core2.ResourceKeys.InKeyword() + "xs", code);
        }

        [Fact]
        public void DeclaredNamesSkipAnEmptyClassEntry()
        {
            // the lone ';' in the class body is a statement with no member context
            CompilationUnit unit = ScriptParser.Parse("class M { int x; ; static int f() { return x; } }", "m", true);
            Assert.Equal(new[] { "x", "f" }, ScriptHelpers.GetDeclaredNames(unit));
        }

        // Flow compiler: the functions of a script become the methods of its class model

        [Fact]
        public void FlowCompilerTakesTheMethodsOfAnInterfaceScript()
        {
            Nodes.ClassDef model = Nodes.FlowCompiler.CompileScript(Core2.ResourceKeys.axhz(), "shapes", "interface Shapes { int area(int w, int h); }", 0);
            Assert.NotNull(model);
            Nodes.MethodDef area = Assert.Single(model.Methods);
            Assert.Equal("area" + Core2.ResourceKeys.ahpr(), area.Name);
            Assert.Equal(new[] { "w", "h" }, area.parameters.ConvertAll(p => p.Name));
        }
    }
}
