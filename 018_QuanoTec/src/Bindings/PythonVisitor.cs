/*
 * Writes Python output: reports LanguageType.Python, builds from-import lines, and leaves out
 * modifiers, annotations, generics, statement ends and class or member comments. Type names are
 * written only when needType is true. Non-static methods get self as their first parameter, and
 * constructors are renamed to PythonInitName. For constructors, the class is found in CurrentScope
 * by name, and its annotations decide three things: whether an extra args parameter and import are
 * added, whether parameters get a NoneValue default, and which init call is put at the start of
 * the body. VisitFunctionStatement puts that call into the body before calling the base, so the
 * base visit writes it with the other statements. Blocks open with the open-brace token and a
 * newline, and close with only a newline.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DallaRen.Expressions;
using DallaRen.Native;
using DallaRen;

namespace Bindings
{
    internal class PythonVisitor : OutBaseVisitor
    {
        public override LanguageType OutLanguage
        {
            get { return LanguageType.Python; }
        }

        internal PythonVisitor(Options opt) : base(opt)
        {

        }
        public override string FileExtension
        {
            get { return Core2.ResourceKeys.PythonFileExtension(); }
        }

        public override string UsingKey
        {
            get
            {
                return Core2.ResourceKeys.PythonUsingKey();
            }
        }

        /// <summary>
        /// The extends part is wrapped in the writer's ExtendsStart and ExtendsEnd texts.
        /// </summary>
        public override void WriterExtends()
        {
            this.CurWriter.WriteExtendsStart();
        }

        public override void WriterExtendsEnd()
        {
            this.CurWriter.WriteExtendsEnd();
        }

        /// <summary>
        /// Empty, so no default imports are registered.
        /// </summary>
        public override void WriteDefaultUsingData()
        {
        }

        /// <summary>
        /// Splits the key on DotText and joins the kept parts with '.'. For example, parts a, b, c,
        /// d, E give PythonFromText + "d.E" + PythonImportText + "E" + SpaceText. The last part is
        /// both the imported name and the end of the module path.
        /// </summary>
        public override void BuildUsingKeyValue(System.Text.StringBuilder sb, string key, string useValue, OutPutWriter outPutWriter)
        {
            string[] names = key.Split(Core2.ResourceKeys.DotText(), StringSplitOptions.None);
            string name = names[names.Length - 1];
            List<string> realClass = new List<string>();
            // With four or more parts the first three are dropped; shorter keys keep every part.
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
            sb.AppendLine(Core2.ResourceKeys.PythonFromText() + string.Join('.', realClass) + Core2.ResourceKeys.PythonImportText() + name + Core2.ResourceKeys.SpaceText());
        }

        /// <summary>
        /// Writes PythonBaseName wherever the base visitor asks for the base name.
        /// </summary>
        public override void WriterBaseName()
        {
            CurWriter.WriteString(Core2.ResourceKeys.PythonBaseName());
        }

        public override void VisitForeachIn(ForEachInStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.InKeyword());
        }

        public override void VisitForeachKey(ForEachInStatement statement)
        {
            CurWriter.WriteString(Core2.ResourceKeys.ForKeyword());
        }

        /// <summary>
        /// Writes the for keyword, the identifier, the in keyword, then the collection, in that
        /// order, as a Python for loop reads.
        /// </summary>
        public override void VisitForEachTop(ForEachInStatement statement, string identifier)
        {
            this.VisitForeachKey(statement);
            // An identifier that starts with VariablePrefix after trimming is written exactly as
            // given, untrimmed. Any other identifier goes through WriterVariableName.
            if (identifier.Trim().StartsWith(Core2.ResourceKeys.VariablePrefix()))
            {
                CurWriter.WriteString(identifier);
            }
            else
            {
                this.WriterVariableName(identifier);
            }
            this.VisitForeachIn(statement);
            statement.GetCollection().Accept(this);
            // ForEachEndText closes the loop header after the collection expression.
            CurWriter.WriteString(Core2.ResourceKeys.ForEachEndText());
        }

        public override void VisitModifyFlags(Modifiers modifiers)
        {
        }

        public override void Visit(Modifiers modifiers, Statement curStatement, JsConstructor curClass)
        {
        }

        public override void Visit(Annotation methodCall)
        {

        }

        /// <summary>
        /// Writes PythonReturnTypeText and a space in place of the declared return type.
        /// </summary>
        public override void WriteFunctionDeclarationReturnType(FunctionDeclarationStatement statement)
        {
            CurWriter.WriteRaw2(Core2.ResourceKeys.PythonReturnTypeText());
            CurWriter.WriteWhiteSpace();
        }
        /// <summary>
        /// Writes nothing unless needType is true, so callers that leave the default false get no
        /// type name.
        /// </summary>
        public override void WriterTypeName(JsInstance rResult, string propertyName, bool needType = false)
        {
            if (needType)
            {
                base.WriterTypeName(rResult, propertyName, needType);
            }
        }
        /// <summary>
        /// Generic argument lists and type parameter lists are dropped from the output.
        /// </summary>
        public override void VisitGenerics(List<MemType> list)
        {
        }

        public override void VisitTypeParameters(TypeParameters typeParameters, JsInstance that)
        {
        }

        public override void WriteFunctionDeclarationName(FunctionDeclarationStatement statement)
        {
            // A constructor is written as PythonInitName.
            if (statement.IsConstructor)
            {
                //add init
                OutPutWriter.WriteString(Core2.ResourceKeys.PythonInitName());
            }
            else
            {
                base.WriteFunctionDeclarationName(statement);
            }
        }


        /// <summary>
        /// For non-static functions, writes SelfKeyword and returns false. A static function writes
        /// nothing here and returns true, and the base caller receives that value.
        /// </summary>
        public override bool WriteFunctionDeclarationParmsBegin(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            if ((statement.GetModifiers().Flags & ModifyFlags.Static) != ModifyFlags.Static)
            {
                //for self
                this.OutPutWriter.WriteString(Core2.ResourceKeys.SelfKeyword());
                return false;
            }
            return true;
        }
        public override void WriteFunctionDeclarationParms(FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            // After the normal parameters, a constructor whose class has ArgsAnnotation gets a
            // comma, ArgsParameter, and ArgsImport registered through WriteUsingData.
            base.WriteFunctionDeclarationParms(statement, callTarget);
            if (statement.IsConstructor)
            {
                JsInstance jsClass = null;
                // The class is looked up in CurrentScope under the constructor's name. A missing
                // entry, or one that is not a ClassConstructor, adds nothing.
                if (this.CurrentScope.TryGetValue(statement.Name, out jsClass))
                {
                    ClassConstructor pc = jsClass as ClassConstructor;
                    if (pc != null)
                    {
                        if (Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.ArgsAnnotation()) != null)
                        {
                            CurWriter.WriteComma();
                            CurWriter.WriteString(Core2.ResourceKeys.ArgsParameter());
                            this.WriteUsingData(Core2.ResourceKeys.ArgsImport());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For constructor parameters only: if the class has BaseAnnotation or else
        /// ParentAnnotation, the parameter gets the type separator and NoneValue. In every other
        /// case nothing is written.
        /// </summary>
        public override void WriteSetDefaultValueNull(JsInstance typeins, FormalParameter parm, FunctionDeclarationStatement statement, JsDictionaryObject callTarget)
        {
            if (statement.IsConstructor)
            {
                JsInstance jsClass = null;
                if (this.CurrentScope.TryGetValue(statement.Name, out jsClass))
                {
                    ClassConstructor pc = jsClass as ClassConstructor;
                    if (pc != null)
                    {
                        Annotation jsAnnotation = Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.BaseAnnotation());
                        if (jsAnnotation == null) //constructor
                        {
                            jsAnnotation = Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.ParentAnnotation());
                        }
                        if (jsAnnotation != null)
                        {
                            CurWriter.WriteTypeSeparator();
                            CurWriter.WriteString(Core2.ResourceKeys.NoneValue());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The handler statement has to be put into the body before base.VisitFunctionStatement
        /// runs, so the base visit writes it as the body's first statement.
        /// </summary>
        public override void VisitFunctionStatement(FunctionDeclarationStatement statement)
        {
            if (statement.IsConstructor)
            {
                JsInstance jsClass = null;
                if (this.CurrentScope.TryGetValue(statement.Name, out jsClass))
                {
                    ClassConstructor pc = jsClass as ClassConstructor;
                    if (pc != null)
                    {
                        // Annotations are searched in the order Super, Base, then Parent, and the
                        // first one found is used. Any of them adds a SuperInitCall line. Only
                        // when none is present does ArgsAnnotation add an ArgsInitCall line
                        // instead, so at most one line is added.
                        Annotation jsAnnotation = Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.SuperAnnotation());
                        if (jsAnnotation == null) //is super
                        {
                            jsAnnotation = Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.BaseAnnotation());
                        }
                        if (jsAnnotation == null) //constructor
                        {
                            jsAnnotation = Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.ParentAnnotation());
                        }
                        if (jsAnnotation != null)
                        {
                            // The function body must be a BlockStatement here; with any other type
                            // the cast yields null and the GetStatements call throws.
                            BlockStatement blockStatement = statement.Statement as BlockStatement;
                            Binding.HandlerStatement pbType = new Binding.HandlerStatement();
                            pbType.SetVisitHandler((s) =>
                            {
                                CurWriter.WriteString(Core2.ResourceKeys.SuperInitCall());
                                CurWriter.WriteLine();
                            });
                            // AddFirst places the init call ahead of every existing statement in
                            // the body.
                            blockStatement.GetStatements().AddFirst(pbType);
                        }
                        else if (Utilities.ScriptHelpers.FindAnnotation(pc.Declaration.GetModifiers().Annotations, Core2.ResourceKeys.ArgsAnnotation()) != null)
                        {
                            Binding.HandlerStatement pbType = new Binding.HandlerStatement();
                            pbType.SetVisitHandler((s) =>
                            {
                                CurWriter.WriteString(Core2.ResourceKeys.ArgsInitCall());
                                CurWriter.WriteLine();
                            });
                            BlockStatement blockStatement = statement.Statement as BlockStatement;
                            blockStatement.GetStatements().AddFirst(pbType);
                        }
                    }
                }
            }
            base.VisitFunctionStatement(statement);
        }

        public override void Visit(VariableDeclarationStatement statement)
        {
            // A declare-only variable writes no text. If the current scope does not already own
            // the name, it is added with a type instance, so later lookups still find it.
            if (statement.IsDeclareOnly)
            {
                if (!CurrentScope.IsOwnProperty(statement.VariableName))
                {
                    this.Result = this.GetTypeInstance(statement.Type.TypeName);
                    CurrentScope.AddProperty(statement.VariableName, this.Result);
                }
            }
            else
            {
                base.Visit(statement);
            }
        }

        /// <summary>
        /// Int64, Single and Decimal values are written as the plain ToString() of the value, and a
        /// null value writes nothing. Other type codes go to the base writer.
        /// </summary>
        public override void WriteValueExpression(ValueExpression expression)
        {
            switch (expression.Code3())
            {
                case TypeCode.Int64:
                case TypeCode.Single:
                case TypeCode.Decimal:
                    {
                        if (expression.Value != null)
                        {
                            CurWriter.WriteString(expression.Value.ToString());
                        }
                        break;
                    }
                default:
                    base.WriteValueExpression(expression);
                    break;
            }
        }
        /// <summary>
        /// A block ends with only a newline and no closing token.
        /// </summary>
        public override void VisitBlockEnd()
        {
            this.OutPutWriter.WriteLine();
        }

        /// <summary>
        /// A block begins with the open-brace token and a newline.
        /// </summary>
        public override void VisitBlockBegin()
        {
            this.OutPutWriter.WriteOpenBrace();
            this.OutPutWriter.WriteLine();
        }
        /// <summary>
        /// Left empty, so class and member comments and annotations are not written.
        /// </summary>
        public override void WriteClassOrMembersCommentAnnotation(OutPutWriter writer, string comment, List<Annotation> annotations, bool addLine = false)
        {
            //no need   
        }

        #region  -------Special operation

        public override void WriteNewToken(NewExpression expression)
        {
            //This statement is not required. For example: I = new int ();
        }

        /// <summary>
        /// Left empty, so nothing is written between a variable's name and its type.
        /// </summary>
        public override void WriterVariableDeclarationNameTypeSplit(JsInstance jsInstance, VariableDeclarationStatement statement)
        {
        }

        /// <summary>
        /// Left empty, so statements get no terminator.
        /// </summary>
        public override void WriteStatementEnd()
        {
            //do nothings
        }

        #endregion


    }
}
