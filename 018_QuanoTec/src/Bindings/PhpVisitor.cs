/*
 * Specialises the shared output visitor for the WinPHP target. It writes the file header and a
 * backslash-separated namespace, prefixes variable and identifier names with one resource string,
 * and rewrites foreach headers. It drops generics, modifier flags, annotations and most type
 * names. Closure methods are handled by looking up the class constructor registered under the
 * method's name in the current scope and checking its annotations; these decide extra parameters,
 * a default value, and a preamble statement pushed to the front of the body before the base
 * visitor walks it.
 */
using Bindings;
using Utilities;
using Storage;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Bindings
{
    /// <summary>
    /// Overrides hooks of OutBaseVisitor. Output goes through the inherited CurWriter or
    /// OutPutWriter, and every literal piece of text comes from a ResourceKeys call.
    /// </summary>
    internal class PhpVisitor : OutBaseVisitor
    {
        public override LanguageType OutLanguage => LanguageType.WinPHP;
        internal PhpVisitor(Options options) : base(options) { }
        public override String FileExtension => Core2.ResourceKeys.avno();

        /// <summary>
        /// The same aifx() text is written before closure use-parameters in
        /// WriteFunctionDeclarationUseParm.
        /// </summary>
        public override string UsingKey => Core2.ResourceKeys.aifx();
        /// <summary>
        /// Writes one resource string with a single space on each side.
        /// </summary>
        public override void WriterExtends()
        {
            CurWriter.WriteWhiteSpace();
            CurWriter.WriteRaw2(Core2.ResourceKeys.ahvo());
            CurWriter.WriteWhiteSpace();
        }

        /// <summary>
        /// Overridden with an empty body, so nothing is written here for this target.
        /// </summary>
        public override void WriteDefaultUsingData()
        {
        }
        /// <summary>
        /// Builds the header and namespace line in a separate writer with no scope and appends it
        /// to sw first. Only then does it call the base, so this text always comes before whatever
        /// the base appends.
        /// </summary>
        public override void WritePackageAndUsing(StringBuilder sw, OutPutWriter outPutWriter)
        {
            OutPutWriter namespaceWriter = new OutPutWriter(OutScopeType.None);
            namespaceWriter.Language = OutLanguage;
            namespaceWriter.WriteWinPhpHeader();
            namespaceWriter.WriteRaw2(Keywords.WriterExtendsText);
            namespaceWriter.WriteWhiteSpace();
            String ns = outPutWriter.GetPackageName();
            // If the package name ends with one resource marker or contains another, and also
            // contains the brcg() separator, only the last segment after splitting is kept,
            // prefixed by bbno(). For example, if splitting gives three segments a, b and c, ns
            // becomes bbno() followed by c.
            if (ns.EndsWith(Core2.ResourceKeys.boey()) || ns.Contains(Core2.ResourceKeys.brcf()))
            {
                if (ns.Contains(Core2.ResourceKeys.brcg()))
                {
                    String[] segments = ns.Split(Core2.ResourceKeys.brcg());
                    ns = Core2.ResourceKeys.bbno() + segments[segments.Length - 1];
                }
            }
            // Dots become backslashes, so a.b.c is written as a\b\c, followed by a semicolon and a
            // newline.
            namespaceWriter.WriteString(ns.Replace('.', '\\'));
            namespaceWriter.WriteSemicolon();
            namespaceWriter.WriteNewLine();
            sw.Append(namespaceWriter.ToString());
            base.WritePackageAndUsing(sw, outPutWriter);
        }

        /// <summary>
        /// The key is ignored; only the value is written, one per line, with dots turned into
        /// backslashes, so x.y.Z becomes x\y\Z.
        /// </summary>
        public override void BuildUsingKeyValue(StringBuilder sb, String key, String useValue, OutPutWriter outPutWriter)
        {
            useValue = useValue.Replace('.', '\\');
            sb.AppendLine(useValue);
        }
        /// <summary>
        /// Writes the same fixed resource string whatever the class being visited.
        /// </summary>
        public override void WriterBaseName()
        {
            CurWriter.WriteString(Core2.ResourceKeys.bjhs());
        }
        public override void VisitForeachIn(ForEachInStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.aknl());
        }
        public override void VisitForeachKey(ForEachInStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.bjhu());
        }
        /// <summary>
        /// Writes the key text, then the collection expression, then the in text, then the loop
        /// variable, then a closing string. The collection is therefore written before the
        /// variable.
        /// </summary>
        public override void VisitForEachTop(ForEachInStatement statement, String identifier)
        {
            VisitForeachKey(statement);
            statement.GetCollection().Accept(this);
            VisitForeachIn(statement);
            // If the trimmed identifier already begins with the variable prefix, it is written as
            // given; otherwise WriterVariableName adds the prefix, so the prefix is not doubled.
            if (identifier.Trim().StartsWith(Core2.ResourceKeys.aiyo()))
            {
                CurWriter.WriteString(identifier);
            }
            else
            {
                WriterVariableName(identifier);
            }
            CurWriter.WriteString(Core2.ResourceKeys.avuw());
        }

        /// <summary>
        /// Modifier flags produce no output for this target; the Annotation override below does the
        /// same for annotations.
        /// </summary>
        public override void VisitModifyFlags(Modifiers modifiers)
        {
        }
        public override void Visit(Annotation methodCall)
        {
        }
        /// <summary>
        /// Instead of the declared return type, one fixed resource string and a space are written
        /// for every function.
        /// </summary>
        public override void WriteFunctionDeclarationReturnType(FunctionDeclarationStatement statement)
        {
            CurWriter.WriteRaw2(Core2.ResourceKeys.brch());
            CurWriter.WriteWhiteSpace();
        }
        public override void WriteFunctionDeclarationClosureMethodTag(FunctionDeclarationStatement statement)
        {
            OutPutWriter.WriteString(Core2.ResourceKeys.ahpr());
        }
        /// <summary>
        /// Type names are written only when the caller passes needType as true; otherwise this
        /// writes nothing.
        /// </summary>
        public override void WriterTypeName(JsInstance rResult, String propertyName, bool needType = false)
        {
            if (needType)
            {
                base.WriterTypeName(rResult, propertyName, needType);
            }
        }
        public override void VisitGenerics(List<MemType> list)
        {
            //不需要输出泛型
        }
        public override void VisitTypeParameters(TypeParameters typeParameters, JsInstance that)
        {
            //不需要输出泛型
        }
        /// <summary>
        /// Every variable name gets the aiyo() prefix. VisitForEachTop and the variadic parameter
        /// path both rely on it.
        /// </summary>
        public override void WriterVariableName(String name)
        {
            OutPutWriter.WriteString(Core2.ResourceKeys.aiyo() + name);
        }
        /// <summary>
        /// Uses the same prefix as variable names, except for a name equal to ahwp(), which is
        /// written bare; WriteSetDefaultValueNull writes that same string as a default value.
        /// </summary>
        public override void WriteIdentifierName(String propertyName)
        {
            if (propertyName == Core2.ResourceKeys.ahwp())
            {
                OutPutWriter.WriteString(propertyName);
                return;
            }
            OutPutWriter.WriteString(Core2.ResourceKeys.aiyo() + propertyName);
        }
        /// <summary>
        /// Closure methods are written with one fixed resource name instead of their own name; all
        /// other functions use the base naming.
        /// </summary>
        public override void WriteFunctionDeclarationName(FunctionDeclarationStatement statement)
        {
            if (statement.IsClosureMethod)
            {
                this.OutPutWriter.WriteString(Core2.ResourceKeys.bjhb());
            }
            else
            {
                base.WriteFunctionDeclarationName(statement);
            }
        }
        /// <summary>
        /// Runs only when there is at least one use-parameter, so a null or empty list writes
        /// nothing. It writes the aifx() text between spaces, then the use-parameters inside the
        /// writer's extends delimiters, reusing the same parameter writer as ordinary parameters.
        /// </summary>
        public override void WriteFunctionDeclarationUseParm(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            if (statement.UseParameters != null && statement.UseParameters.Count > 0)
            {
                CurWriter.WriteWhiteSpace();
                CurWriter.WriteString(Core2.ResourceKeys.aifx());
                CurWriter.WriteWhiteSpace();
                CurWriter.WriteExtendsStart();
                WriteFunctionDeclarationParmsCore(statement.UseParameters, statement, callTarget);
                CurWriter.WriteExtendsEnd();
            }
        }
        public override void WriterFunctionDeclarationSingleParameterName(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            // A variadic parameter is written as aklh() followed by the prefixed name, and returns
            // before the base writer runs.
            if (parm.IsVariadic())
            {
                OutPutWriter.WriteString(Core2.ResourceKeys.aklh());
                WriterVariableName(parm.GetName());
                return;
            }
            base.WriterFunctionDeclarationSingleParameterName(typeins, parm, statement, callTarget);
        }
        /// <summary>
        /// After the normal parameter list, a closure gets one more parameter when its constructor
        /// carries the apvz() annotation: a comma, the brbt() text and the using data for brbu().
        /// Nothing is added if statement.Name is not in the current scope or is not bound to a
        /// ClassConstructor. This pairs with the preamble that VisitFunctionStatement inserts for
        /// apvz().
        /// </summary>
        public override void WriteFunctionDeclarationParms(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            base.WriteFunctionDeclarationParms(statement, callTarget);
            if (statement.IsClosureMethod)
            {
                JsInstance typeInstance = null;
                if (CurrentScope.TryGetValue(statement.Name, out typeInstance))
                {
                    ClassConstructor constructor = typeInstance as ClassConstructor;
                    if (constructor != null)
                    {
                        Annotation anno = ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.apvz());
                        if (null != anno)
                        {
                            CurWriter.WriteComma();
                            CurWriter.WriteString(Core2.ResourceKeys.brbt());
                            WriteUsingData(Core2.ResourceKeys.brbu());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For a closure whose constructor carries bktn(), or failing that blbg(), writes a type
        /// separator and ahwp() as the parameter's default. In every other case, nothing is
        /// written.
        /// </summary>
        public override void WriteSetDefaultValueNull(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            if (statement.IsClosureMethod)
            {
                JsInstance typeInstance = null;
                if (CurrentScope.TryGetValue(statement.Name, out typeInstance))
                {
                    ClassConstructor constructor = typeInstance as ClassConstructor;
                    if (constructor != null)
                    {
                        Annotation anno = ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.bktn());
                        if (null == anno)
                        {
                            anno = ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.blbg());
                        }
                        if (null != anno)
                        {
                            CurWriter.WriteTypeSeparator();
                            CurWriter.WriteString(Core2.ResourceKeys.ahwp());
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Before the base visits a closure, one handler statement is added at the front of its
        /// body. WriteAnnotatedPreamble is chosen if the constructor has akkc(), bktn() or blbg(),
        /// checked in that order; otherwise WriteExtraParameterPreamble is chosen if it has apvz().
        /// Because AddFirst changes the body itself, the preamble becomes the first line written
        /// when the base walks the statements.
        /// </summary>
        public override void VisitFunctionStatement(FunctionDeclarationStatement statement)
        {
            if (statement.IsClosureMethod)
            {
                JsInstance typeInstance = null;
                if (CurrentScope.TryGetValue(statement.Name, out typeInstance))
                {
                    ClassConstructor constructor = typeInstance as ClassConstructor;
                    if (constructor != null)
                    {
                        Annotation anno = ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.akkc());
                        if (null == anno)
                        {
                            anno = ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.bktn());
                        }
                        if (null == anno)
                        {
                            anno = ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.blbg());
                        }
                        if (null != anno)
                        {
                            Binding.HandlerStatement handler = new Binding.HandlerStatement();
                            handler.SetVisitHandler(WriteAnnotatedPreamble);
                            (statement.Statement as BlockStatement).GetStatements().AddFirst(handler);
                        }
                        else if (ScriptHelpers.FindAnnotation(constructor.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.apvz()) != null)
                        {
                            Binding.HandlerStatement handler = new Binding.HandlerStatement();
                            handler.SetVisitHandler(WriteExtraParameterPreamble);
                            (statement.Statement as BlockStatement).GetStatements().AddFirst(handler);
                        }
                    }
                }
            }
            base.VisitFunctionStatement(statement);
        }
        /// <summary>
        /// Prototype declarations write nothing. The first time a name appears in the current
        /// scope, its type instance from GetTypeInstance is stored in Result and registered as a
        /// property; later duplicates of the same name are ignored. Non-prototype declarations go
        /// to the base.
        /// </summary>
        public override void Visit(VariableDeclarationStatement statement)
        {
            if (!statement.IsPrototype)
            {
                base.Visit(statement);
                return;
            }
            else if (!CurrentScope.IsOwnProperty(statement.VariableName))
            {
                Result = GetTypeInstance(statement.Type.TypeName);
                CurrentScope.AddProperty(statement.VariableName, Result);
            }
        }

        public override void WriteValueExpression(ValueExpression expression)
        {
            // Int64, Single and Decimal values are written with ToString and no suffix, so an
            // Int64 value of 42 writes 42; a null value writes nothing. Every other type code uses
            // the base writer.
            switch (expression.Code3())
            {
                case System.TypeCode.Int64:
                case System.TypeCode.Single:
                case System.TypeCode.Decimal:
                    if (expression.Value != null)
                    {
                        CurWriter.WriteString(expression.Value.ToString());
                    }
                    break;
                default:
                    base.WriteValueExpression(expression);
                    break;
            }
        }
        /// <summary>
        /// Callback for the handler statement inserted by VisitFunctionStatement. The visitor
        /// argument is not used; it writes brbv() and a line break.
        /// </summary>
        void WriteAnnotatedPreamble(IStatementVisitor visitor)
        {
            CurWriter.WriteString(Core2.ResourceKeys.brbv());
            CurWriter.WriteLine();
        }
        /// <summary>
        /// Same as above, but for constructors carrying only apvz(); it writes brbw() and a line
        /// break.
        /// </summary>
        void WriteExtraParameterPreamble(IStatementVisitor visitor)
        {
            CurWriter.WriteString(Core2.ResourceKeys.brbw());
            CurWriter.WriteLine();
        }
    }
}
