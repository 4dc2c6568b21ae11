/*
 * Three visitors derive from OutBaseVisitor and override its writing hooks to change how imports,
 * package lines, declarations and literals come out. PackageVisitorBase places the base output
 * between a package line and an end token, shortens single imports to their package part, and
 * writes a plain assignment used as a parameter as its value only. CSharpStyleVisitor writes each
 * parameter or variable name before its type, joined by the open-brace token, and adds a return
 * type after the parameters unless it is the void or unit name. SlashImportVisitor builds import
 * lines from keys split on DotText and joins the parts with '/'. It also writes generics before a
 * function instead of after it, and its empty overrides drop modifiers and annotations. The base
 * visitor calls these hooks; each override either writes through CurWriter or OutPutWriter, or
 * writes nothing so the construct is left out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DallaRen.Expressions;
using DallaRen.Native;
using DallaRen;

namespace Bindings
{
    internal abstract class PackageVisitorBase : OutBaseVisitor
    {
        internal PackageVisitorBase(Options opt) : base(opt)
        {

        }

        /// <summary>
        /// Registers the three default imports from ResourceKeys, always in the order A, B, C.
        /// </summary>
        public override void WriteDefaultUsingData()
        {
            WriteUsingData(Core2.ResourceKeys.DefaultImportA());
            WriteUsingData(Core2.ResourceKeys.DefaultImportB());
            WriteUsingData(Core2.ResourceKeys.DefaultImportC());
        }

        public override void WriteSingleImportDeclarations(string importDeclarations)
        {
            // Keeps everything before the last '.', so "a.b.C" becomes "a.b". A value with no '.'
            // makes LastIndexOf return -1, and Substring then throws ArgumentOutOfRangeException.
            string packageName = importDeclarations.Substring(0, importDeclarations.LastIndexOf('.'));
            base.WriteSingleImportDeclarations(packageName);
        }
        /// <summary>
        /// Output goes into sw in this order: the using data, a package line, the main output from
        /// OutPutCore, then a newline and the end token.
        /// </summary>
        public override void WritePackageAndUsing(System.Text.StringBuilder sw, OutPutWriter outPutWriter)
        {
            this.BuildUsingData(sw, outPutWriter);
            // The package line is built in a separate writer with scope None, so its tokens stay
            // apart from the buffers of outPutWriter. The line is the extends text, a space, the
            // package name, a newline, the closing token and a second newline.
            OutPutWriter packageWriter = new OutPutWriter(OutScopeType.None);
            packageWriter.WriteRaw2(Utilities.Keywords.WriterExtendsText);
            packageWriter.WriteWhiteSpace();
            packageWriter.WriteString(outPutWriter.GetPackageName());
            packageWriter.WriteNewLine();
            packageWriter.WriteClosingToken();
            packageWriter.WriteNewLine();

            sw.Append(packageWriter.ToString());
            // OutPutCore runs after the package line and before the end token, so the main output
            // sits between them.
            OutPutCore(sw, outPutWriter);

            // The end token is appended last, after everything OutPutCore added to sw.
            OutPutWriter endWriter = new OutPutWriter(OutScopeType.None);
            endWriter.WriteNewLine(); endWriter.WriteEndToken();
            sw.Append(endWriter.ToString());
        }

        /// <summary>
        /// A plain Assign expression in parameter position is written as its right-hand value only,
        /// so "x = 5" comes out as "5". Any other operator, and every expression that is not an
        /// assignment, goes to the base writer.
        /// </summary>
        public override void WriteFunParamExpression(Expression expression)
        {
            if (expression as AssignmentExpression != null)
            {
                AssignmentExpression assignment = expression as AssignmentExpression;
                if (assignment.GetOperator() == AssignmentOperator.Assign)
                {
                    assignment.GetValue().Accept(this);
                    return;
                }
            }
            base.WriteFunParamExpression(expression);
        }

        /// <summary>
        /// Writes no blank line here; it only sets the indent level of OutPutWriter to 1.
        /// </summary>
        internal override void WriteLeadingBlankLine()
        {
            OutPutWriter.SetIndentLevel(1);
        }
    }

    /// <summary>
    /// Writes type information after names: "name", the open-brace token, then the type. Return
    /// types follow the parameter list.
    /// </summary>
    internal class CSharpStyleVisitor : OutBaseVisitor
    {
        internal CSharpStyleVisitor(Options opt) : base(opt)
        {

        }

        public override string FileExtension
        {
            get
            {
                return Core2.ResourceKeys.TypedFileExtension();
            }
        }

        public override string UsingKey
        {
            get
            {
                return Core2.ResourceKeys.TypedUsingKey();
            }
        }

        /// <summary>
        /// Only passes the call to the base. This class derives from OutBaseVisitor directly, so it
        /// does not get the package line that PackageVisitorBase writes.
        /// </summary>
        public override void WritePackageAndUsing(StringBuilder sw, OutPutWriter outPutWriter)
        {
            base.WritePackageAndUsing(sw, outPutWriter);
        }

        /// <summary>
        /// The base modifiers come first, then a space and Keywords.ListTypeName after them.
        /// </summary>
        public override void WriteFunDeclarationModifiers(Modifiers modifiers, Statement curStatement, JsConstructor curClass)
        {
            base.WriteFunDeclarationModifiers(modifiers, curStatement, curClass);
            CurWriter.WriteWhiteSpace();
            CurWriter.WriteRaw2(Utilities.Keywords.ListTypeName);
        }

        /// <summary>
        /// Order is the parameter name, the open-brace token, then the type. needType is passed as
        /// false.
        /// </summary>
        public override void WriterFunctionDeclarationSingleParameter(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            CurWriter.WriteString(parm.GetName());
            CurWriter.WriteOpenBrace();
            WriterTypeName(typeins, parm.GetParameterType().TypeName, false);
        }

        /// <summary>
        /// The DictionaryTypeName keyword, a space and the variable name go through OutPutWriter.
        /// The open-brace token and the type go through CurWriter.
        /// </summary>
        public override void WriterVariableDeclarationNameType(JsInstance jsInstance, VariableDeclarationStatement statement)
        {
            OutPutWriter.WriteRaw2(Utilities.Keywords.DictionaryTypeName);
            OutPutWriter.WriteWhiteSpace();
            OutPutWriter.WriteString(statement.VariableName);
            CurWriter.WriteOpenBrace();
            WriterTypeName(jsInstance, statement.Type.TypeName, false);
        }


        /// <summary>
        /// Name and parameters are written first so the return type can follow the parameter list.
        /// </summary>
        public override void WriteFunctionDeclarationTitle(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            this.WriteFunctionDeclarationNameParm(statement, callTarget);
            this.WriteFunctionDeclarationReturnType(statement);
        }
        public override void WriteFunctionDeclarationReturnType(FunctionDeclarationStatement statement)
        {
            // Writes nothing for a null return type, and nothing when the type name equals
            // VoidTypeName or UnitTypeName. Any other type gets the type separator, the
            // generic-close token, then the base type text.
            if (statement.GetReturnType() != null)
            {
                if (statement.GetReturnType().TypeName != Core2.ResourceKeys.VoidTypeName() && statement.GetReturnType().TypeName != Core2.ResourceKeys.UnitTypeName())
                {
                    CurWriter.WriteTypeSeparator();
                    CurWriter.WriteGenericClose();
                    base.WriteFunctionDeclarationReturnType(statement);
                }
            }
        }
        /// <summary>
        /// Left empty so that a new expression is written without any new token.
        /// </summary>
        public override void WriteNewToken(NewExpression expression)
        {
            //This statement is not required. For example: I = new int ();
        }

        public override void WriteIdentifierName(string propertyName)
        {
            // Only an exact match with SelfKeyword is replaced by SelfReplacement; every other
            // name goes to the base writer.
            if (propertyName == Core2.ResourceKeys.SelfKeyword())
            {
                CurWriter.WriteString(Core2.ResourceKeys.SelfReplacement());
            }
            else
            {
                base.WriteIdentifierName(propertyName);
            }
        }

        public override void WriterBaseName()
        {
            // Writes BaseKeyword wherever the base visitor asks for the base name.
            CurWriter.WriteString(Core2.ResourceKeys.BaseKeyword());
        }

        /// <summary>
        /// A declaration with no assigned value is written as the fixed NoAssignText.
        /// </summary>
        public override void WriteVariableDeclarationNoAssign(VariableDeclarationStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.NoAssignText());
        }
    }

    /// <summary>
    /// Emits slash-joined import lines, prefixes extends with spaces, and drops modifiers and
    /// annotations. It moves generics and type parameters to the start of a function and uses
    /// colon-style typing through the open-brace token.
    /// </summary>
    internal class SlashImportVisitor : OutBaseVisitor
    {
        internal SlashImportVisitor(Options opt) : base(opt)
        {

        }

        public override string FileExtension
        {
            get
            {
                return Core2.ResourceKeys.SlashFileExtension();
            }
        }

        public override string UsingKey
        {
            get
            {
                return Core2.ResourceKeys.TypedUsingKey();
            }
        }

        /// <summary>
        /// ExtendsKeyword gets a space on each side.
        /// </summary>
        public override void WriterExtends()
        {
            CurWriter.WriteWhiteSpace();
            CurWriter.WriteRaw2(Core2.ResourceKeys.ExtendsKeyword());
            CurWriter.WriteWhiteSpace();
        }

        /// <summary>
        /// Empty, so no default imports are registered, unlike in PackageVisitorBase.
        /// </summary>
        public override void WriteDefaultUsingData()
        {
        }

        /// <summary>
        /// Builds one import line from the key. For example, a key with parts a, b, c, D, E gives
        /// name "E" and path "D/E". The line is then ImportPrefix + "E" + ImportFromText + "D/E" +
        /// ImportSuffix.
        /// </summary>
        public override void BuildUsingKeyValue(StringBuilder sb, string key, string useValue, OutPutWriter outPutWriter)
        {
            string[] names = key.Split(Core2.ResourceKeys.DotText(), StringSplitOptions.None);
            string name = names[names.Length - 1];
            List<string> realClass = new List<string>();
            // With four or more parts the first three are dropped. With fewer, every part is kept,
            // so a key with parts x, Y gives path "x/Y".
            if (names.Length >= 4)
            {
                for (int i = 3; i < names.Length; i++)
                {
                    realClass.Add(names[i]);
                }
            }
            else
            {
                realClass.AddRange(names);
            }
            sb.AppendLine(Core2.ResourceKeys.ImportPrefix() + name + Core2.ResourceKeys.ImportFromText() + string.Join('/', realClass) + Core2.ResourceKeys.ImportSuffix());
        }

        public override void WriterBaseName()
        {
            CurWriter.WriteString(Core2.ResourceKeys.BaseKeyword());
        }

        /// <summary>
        /// Foreach loops use the fixed ForEachInText and ForEachKeyText in place of the base
        /// keywords.
        /// </summary>
        public override void VisitForeachIn(ForEachInStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.ForEachInText());
        }

        public override void VisitForeachKey(ForEachInStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.ForEachKeyText());
        }

        /// <summary>
        /// This empty override, and the ones below it, remove annotations, modifiers,
        /// end-of-function generics and modify flags from the output.
        /// </summary>
        public override void Visit(Annotation methodCall)
        {

        }

        public override void Visit(Modifiers modifiers, Statement curStatement, JsConstructor curClass)
        {
        }

        public override void VisitFunctionGenericAtEnd(MemType[] types)
        {
        }

        public override void VisitFunctionTypeParametersAtEnd(TypeParameters typeParameters)
        {
        }

        /// <summary>
        /// Generics are written before the function rather than after it. A null or empty array
        /// writes nothing.
        /// </summary>
        public override void VisitFunctionGenericAtStart(MemType[] types)
        {
            if (types != null && types.Length > 0)
            {
                List<MemType> list = new List<MemType>();
                list.AddRange(types);
                this.VisitGenerics(list);
            }
        }

        public override void VisitFunctionTypeParametersAtStart(TypeParameters typeParameters)
        {
            // Passes null as the instance argument to VisitTypeParameters.
            this.VisitTypeParameters(typeParameters, null);
        }

        public override void VisitModifyFlags(Modifiers modifiers)
        {
        }



        #region ----------need not virtual
        /// <summary>
        /// An annotation opens with AnnotationStart and closes with SpaceText.
        /// </summary>
        public override void VisitAnnotationBegin()
        {
            this.CurWriter.WriteString(Core2.ResourceKeys.AnnotationStart());
        }

        public override void VisitAnnotationEnd()
        {
            this.CurWriter.WriteString(Core2.ResourceKeys.SpaceText());
        }
        #endregion

        /// <summary>
        /// A Decimal value is written as the plain ToString() of the value, and a null value writes
        /// nothing. Every other type code goes to the base writer.
        /// </summary>
        public override void WriteValueExpression(ValueExpression expression)
        {
            //big Number
            if (expression.Code3() == TypeCode.Decimal)
            {
                if (expression.Value != null)
                {
                    CurWriter.WriteString(expression.Value.ToString());
                }
            }
            else
            {
                base.WriteValueExpression(expression);
            }
        }

        public override void WriteFunctionDeclarationName(FunctionDeclarationStatement statement)
        {
            // Constructors are named ConstructorName rather than their own name.
            if (statement.IsConstructor)
            {
                OutPutWriter.WriteString(Core2.ResourceKeys.ConstructorName());
            }
            else
            {
                base.WriteFunctionDeclarationName(statement);
            }
        }

        /// <summary>
        /// Writes only the name and parameters. The return type is added by
        /// WriteFunctionDeclarationNameParmEnd, after the open-brace token.
        /// </summary>
        public override void WriteFunctionDeclarationTitle(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            this.WriteFunctionDeclarationNameParm(statement, callTarget);
        }
        public override void WriteFunctionDeclarationNameParmEnd(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            this.CurWriter.WriteOpenBrace();
            this.WriteFunctionDeclarationReturnType(statement);
        }

        /// <summary>
        /// Each parameter comes out as its name, the open-brace token, then its type.
        /// </summary>
        public override void WriterFunctionDeclarationSingleParameterCore(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            this.WriterFunctionDeclarationSingleParameterName(typeins, parm, statement, callTarget);
            this.CurWriter.WriteOpenBrace();
            this.WriterFunctionDeclarationSingleParameterType(typeins, parm, statement, callTarget);
        }

        /// <summary>
        /// Order is VariableKeyword, the variable name, the open-brace token, the type name, then
        /// its generic arguments.
        /// </summary>
        public override void WriterVariableDeclarationNameType(JsInstance jsInstance, VariableDeclarationStatement statement)
        {
            this.OutPutWriter.WriteString(Core2.ResourceKeys.VariableKeyword());
            this.WriterVariableName(statement.VariableName);
            this.CurWriter.WriteOpenBrace();
            this.WriterTypeName(jsInstance, statement.Type.TypeName);
            this.VisitGenerics(statement.Type.GenericArguments);
        }

        /// <summary>
        /// Writes only MarkerKeyword, whatever the declaration data holds.
        /// </summary>
        internal override void ApplyDeclaration(Binding.MemberDeclaration data)
        {
            OutPutWriter.WriteString(Core2.ResourceKeys.MarkerKeyword());
        }
    }
}
