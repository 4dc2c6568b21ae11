/*
 * Turns a syntax tree into source text by overriding OutBaseVisitor hooks: a package line goes
 * ahead of the base using block, base lists follow a colon, annotations use square brackets,
 * functions get a throws list, and generic parameters come before a function. Delegates are
 * rewritten as a header plus an Invoke interface method.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;
using Utilities;

namespace Bindings;

class JavaWriter : OutBaseVisitor
{
    internal JavaWriter(Options options) : base(options)
    {
    }

    public override string FileExtension => ".cs";

    public override string UsingKey => "import";

    public override void WriterExtends()
    {
        // Writes " : " between a type and its base list.
        CurWriter.WriteWhiteSpace();
        CurWriter.WriteRaw2(":");
        CurWriter.WriteWhiteSpace();
    }

    public override void WriteDefaultUsingData()
    {
    }

    public override void WritePackageAndUsing(StringBuilder sw, OutPutWriter outPutWriter)
    {
        // A separate writer with OutScopeType.None builds the package line so it lands in sw
        // before the base class appends the usings.
        OutPutWriter writer = new OutPutWriter(OutScopeType.None);
        writer.WriteRaw2(Keywords.ClassBaseName);
        writer.WriteWhiteSpace();
        writer.WriteString(outPutWriter.GetPackageName());
        writer.WriteSemicolon();
        writer.WriteNewLine();
        
        sw.Append(writer.ToString());
        base.WritePackageAndUsing(sw, outPutWriter);
    }

    public override void WriterBaseName()
    {
        CurWriter.WriteString("_baseClass");
    }

    public override void VisitForeachIn(ForEachInStatement statement)
    {
        CurWriter.WriteString("foreach");
    }

    public override void VisitForeachKey(ForEachInStatement statement)
    {
        CurWriter.WriteString("var");
    }

    public override void Visit(Modifiers modifiers, Statement curStatement, JsConstructor curClass)
    {
        // With the Decorator flag set, an Override annotation goes on its own line before the base
        // writes the modifiers.
        if ((modifiers.ModifierFlags & ModifyFlags.Decorator) == ModifyFlags.Decorator)
        {
            Annotation annotation = new Annotation();
            annotation.SetLabel("Override");
            annotation.Accept(this);
            CurWriter.WriteLine();
        }

        base.Visit(modifiers, curStatement, curClass);
    }

    /// <summary>
    /// Empty because generics are written by VisitFunctionGenericAtStart instead.
    /// </summary>
    public override void VisitFunctionGenericAtEnd(MemType[] types)
    {
        
    }

    public override void VisitFunctionTypeParametersAtEnd(TypeParameters typeParameters)
    {
        
    }

    public override void VisitFunctionGenericAtStart(MemType[] types)
    {
        // Null or empty arrays write nothing; otherwise the array is copied into a list for
        // VisitGenerics.
        if (types != null && types.Length > 0)
        {
            List<MemType> typesLis = new List<MemType>();
            typesLis.AddRange(types);
            VisitGenerics(typesLis);
        }
    }

    public override void VisitFunctionTypeParametersAtStart(TypeParameters typeParameters)
    {
        VisitTypeParameters(typeParameters, null);
    }

    public override void VisitModifyFlags(Modifiers modifiers)
    {
    }

    public override void VisitAnnotationBegin()
    {
        CurWriter.WriteString("[");
    }

    public override void VisitAnnotationEnd()
    {
        CurWriter.WriteString("]");
    }

    public override void WriteValueExpression(ValueExpression expression)
    {
        // Decimal values are written as their ToString text, and a null Value writes nothing
        // without calling base; other type codes go to the base writer.
        if (expression.Code3() == TypeCode.Decimal)
        {
            if (expression.Value != null)
            {
                CurWriter.WriteString(expression.Value.ToString());
                return;
            }
        }
        else
        {
            base.WriteValueExpression(expression);
        }
    }

    public override void Visit(FunctionDeclarationStatement statement)
    {
        // A delegate becomes "public delegate Name", then a copy visited as an interface method
        // named Invoke, then a semicolon; only the copy gets the new type and name.
        if (statement.MethodDeclarationType == MethodDeclarationType.Delegate)
        {
            var writer = OutPutWriter;
            writer.WriteNewLine();
            writer.WriteString("public");
            writer.WriteWhiteSpace();
            writer.WriteString("delegate " + statement.Name);
            writer.WriteNewLine();
            FunctionDeclarationStatement methodStatement = new FunctionDeclarationStatement();
            statement.CopyTo(methodStatement);
            methodStatement.MethodDeclarationType = MethodDeclarationType.InterfaceMethod;
            methodStatement.Name = "Invoke";
            base.Visit(methodStatement);
            writer.WriteNewLine();
            writer.WriteString(";");
            writer.WriteNewLine();
            return;
        }

        base.Visit(statement);
    }

    public override void WriteFunctionDeclarationClosureMethodTag(FunctionDeclarationStatement statement)
    {
        OutPutWriter.WriteString("__c20");
    }

    public override void WriteFunctionDeclarationThrows(List<MemType> throws, JsDictionaryObject callTarget)
    {
        // Null or empty lists write nothing; otherwise the first flag skips the comma before the
        // first type, so [A, B] gives throws A, comma, B.
        if (throws != null && throws.Count > 0)
        {
            CurWriter.WriteString("throws");
            bool first = true;
            foreach (var memType in throws)
            {
                if (first)
                    first = false;
                else
                    CurWriter.WriteComma();
                memType.Accept(this);
            }
        }
    }
}   
