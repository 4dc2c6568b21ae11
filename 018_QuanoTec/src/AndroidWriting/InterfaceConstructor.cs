/*
 * Represents a script interface as a constructor object that both resolves members at run time and
 * writes the interface declaration as output text. Initialize puts a toString on the prototype and
 * turns each declared function into a property of the constructor. WriteDeclaration writes the
 * header, resolves the base type through the visitor and stores it in Parent2, then WriteMembers
 * writes fields and functions into a pushed writer that is appended back. Parent2 is shared state:
 * GetDescriptor and EmitConstructorCall fall back to it when a name is not found locally, so it
 * must be set by WriteDeclaration, ResolveParent or ResolveStaticParent before lookups that need
 * the base.
 */
namespace AndroidWriting
{
    internal class InterfaceConstructor : DallaRen.Native.JsConstructor
    {
        private DallaRen.Native.JsObject parent;
        private DallaRen.Expressions.InterfaceDeclaration declaration;
        /// <summary>
        /// Becomes true after the first EnsureInitialized call finishes InitStaticValueCore, and
        /// blocks later runs.
        /// </summary>
        internal bool isInitialized = false;

        internal InterfaceConstructor(DallaRen.Native.IGlobal global) : base(global)
        {
        }

        internal override void Initialize(DallaRen.Native.IGlobal global)
        {
            // The toString is marked DontEnum so it is not enumerable. When Declaration is null,
            // this is all that Initialize installs.
            GetPrototype().DefineProperty(Core2.ResourceKeys.ToStringFunctionName(), global.FunctionClass.CreateEmptyFunctionObject<DallaRen.Native.JsDictionaryObject>(ToStringMethod), DallaRen.Native.PropertyAttributes.DontEnum);
            if (Declaration != null)
            {
                foreach (DallaRen.Expressions.FunctionDeclarationStatement decl in Declaration.Functions)
                {
                    // Declared functions become own properties of the constructor itself, not of
                    // its prototype.
                    AddStaticFunction(decl);
                }
            }
        }

        private void AddStaticFunction(DallaRen.Expressions.FunctionDeclarationStatement decl)
        {
            DallaRen.Native.JsFunction func = CreateFunction(decl);
            AddProperty(decl.Name, func);
        }

        /// <summary>
        /// Wraps the declared statement in a new block that ends by returning the identifier named
        /// by TempResultName. The function's result is therefore whatever that variable holds after
        /// the body runs. Its scope is this constructor's scope, so names in the body resolve
        /// through this interface.
        /// </summary>
        internal DallaRen.Native.JsFunction CreateFunction(DallaRen.Expressions.FunctionDeclarationStatement decl)
        {
            DallaRen.Native.JsFunction func = Global.FunctionClass.CreateEmptyFunctionObject();

            var bs = new DallaRen.Expressions.BlockStatement();
            bs.GetStatements().AddLast(decl.Statement);
            bs.GetStatements().AddLast(new DallaRen.Expressions.ReturnStatement(new DallaRen.Expressions.Identifier(Core2.ResourceKeys.TempResultName())));
            func.SetBody(bs);
            func.SetFunctionName(decl.Name);
            func.SetScope(this.GetScope());
            func.SetParameterNames(decl.Parameters);
            func.SetModifiers(decl.GetModifiers());
            return func;
        }

        /// <summary>
        /// The lookup order is: own properties, then Parent2, then this prototype, then Parent2's
        /// prototype if Parent2 is a JsFunction. For example, a name defined only on the base's
        /// prototype misses the first three steps and is found by the fourth. If none of them has
        /// the name, the result is null.
        /// </summary>
        internal override DallaRen.Native.Descriptor GetDescriptor(string var)
        {
            DallaRen.Native.Descriptor result = base.GetDescriptor(var);
            if (this.Parent2 != null && result == null)
            {
                result = this.Parent2.GetDescriptor(var);
            }
            if (result == null)
            {
                result = GetPrototype().GetDescriptor(var);
            }

            if (this.Parent2 != null && result == null)
            {
                DallaRen.Native.JsFunction func = Parent2 as DallaRen.Native.JsFunction;
                if (func != null)
                {
                    result = func.GetPrototype().GetDescriptor(var);
                }
            }

            return result;
        }

        internal virtual DallaRen.Native.JsInstance ToStringMethod(DallaRen.Native.JsDictionaryObject this_obj, DallaRen.Native.JsInstance[] args)
        {
            // Uses the .NET ToString of the receiver and wraps that text as a script string.
            return Global.StringClass.CreateInstance(this_obj.ToString());
        }

        internal DallaRen.Expressions.InterfaceDeclaration Declaration
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return declaration; }
            [System.Diagnostics.DebuggerStepThrough]
            set { declaration = value; }
        }

        internal void InitializeInterface()
        {
            // Requires Declaration to be non-null. Installs a new prototype object made through
            // ObjectClass.CreateInstance(this), marked read-only, non-enumerable and
            // non-deletable.
            SetFunctionName(Declaration.Name);
            DefineProperty(DallaRen.Native.JsFunction.PrototypeKey, Global.ObjectClass.CreateInstance(this), DallaRen.Native.PropertyAttributes.ReadOnly | DallaRen.Native.PropertyAttributes.DontEnum | DallaRen.Native.PropertyAttributes.DontDelete);
        }

        internal DallaRen.Native.JsObject Parent2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return parent; }
            [System.Diagnostics.DebuggerStepThrough]
            set { parent = value; }
        }

        /// <summary>
        /// 写出头部，类+名称+继承
        /// </summary>
        internal override void WriteDeclaration(global::DallaRen.OutBaseVisitor visitor)
        {
            DallaRen.OutPutWriter writer = visitor.OutPutWriter;
            // For WinPHP the interface keyword and its space are left out. Every target still gets
            // the separator token, a space and the name.
            if (writer.Language != DallaRen.LanguageType.WinPHP)
            {
                writer.WriteString(Core2.ResourceKeys.InterfaceKeyword());
                writer.WriteWhiteSpace();
            }
            writer.WriteSeparatorToken();
            writer.WriteWhiteSpace();
            writer.WriteString(GetFunctionName());

            //放泛型列表
            if (Declaration != null)
            {
                // Generic parameters are written directly after the name. The base type is handled
                // only when its name is non-empty.
                visitor.VisitTypeParameters(Declaration.GenericParameters, this);
                if (Declaration.BaseType != null && !string.IsNullOrEmpty(Declaration.BaseType.TypeName))
                {
                    visitor.WriterExtends();
                    var type = new DallaRen.Expressions.ClassIdentifier(Declaration.BaseType.TypeName);
                    // Visiting the identifier writes it and also leaves the resolved object in
                    // visitor.Result. That object becomes Parent2 (null when it is not a
                    // JsConstructor). It is stored as the superclass property either way.
                    type.Accept(visitor);
                    this.Parent2 = visitor.Result as DallaRen.Native.JsConstructor;
                    this.AddProperty(Core2.ResourceKeys.SuperclassField(), visitor.Result);
                    visitor.VisitGenerics(Declaration.BaseType.GenericArguments);//继承的泛型对象列表
                }
            }

            writer.WriteLine();
            writer.WriteClosingToken();
            WriteMembers(visitor);
            writer.WriteLine();
            writer.WriteEndToken();
            writer.WriteLine();
        }

        /// <summary>
        /// Members are written into a freshly pushed writer, and the local writer is taken after
        /// the push, so it is that writer. The writer is popped and appended to the outer one at
        /// the end, so the push and the pop must stay paired.
        /// </summary>
        internal virtual void WriteMembers(global::DallaRen.OutBaseVisitor visitor)
        {
            visitor.CreateAndPushWriter(DallaRen.OutScopeType.None);
            DallaRen.OutPutWriter writer = visitor.OutPutWriter;
            DallaRen.OutPutWriter memberWriter;

            if (Declaration != null)
            {
                //fields
                foreach (DallaRen.Expressions.FieldDecl field in Declaration.Fields)
                {
                    //属性头
                    visitor.WriteClassOrMembersCommentAnnotation(writer, field.Code, field.GetModifiers() == null ? null : field.GetModifiers().Annotations, false);

                    foreach (DallaRen.Expressions.VariableDeclarationStatement fieldItem in field.Variables)
                    {
                        writer.WriteLine();
                        // For the WinCSharp target, field modifiers are not written.
                        if (writer.Language != DallaRen.LanguageType.WinCSharp)
                            visitor.Visit(field.GetModifiers(), field, this);
                        writer.WriteWhiteSpace();

                        //写变量
                        visitor.Visit(fieldItem);
                        // Each variable is registered as a property whose value is what visiting
                        // that variable left in visitor.Result.
                        AddProperty(fieldItem.VariableName, visitor.Result);
                    }
                    // A comment is written only for the member that is the very object referenced
                    // by Declaration.Body.
                    if (ReferenceEquals(field, Declaration.Body))
                    {
                        visitor.WriteComment(writer, field.Comment);
                    }
                }

                //Functions
                foreach (DallaRen.Expressions.FunctionDeclarationStatement function in Declaration.Functions)
                {
                    //属性头
                    visitor.WriteClassOrMembersCommentAnnotation(writer, function.Code, function.GetModifiers().Annotations, false);

                    // Result is set to this constructor before each function is visited. A visit
                    // that reads Result at its start therefore sees this interface, not the
                    // previous member's value.
                    visitor.Result = this;
                    visitor.Visit(function);
                    if (ReferenceEquals(function, Declaration.Body))
                    {
                        visitor.WriteComment(writer, function.Comment);
                    }
                }
            }

            memberWriter = visitor.PopWrite();
            visitor.OutPutWriter.AppendWriter(memberWriter);
        }

        /// <summary>
        /// Resolves the base without writing output, through NoWriteExec, and only when Parent2 is
        /// still unset. ParseType runs when a base constructor is found. It also runs whenever
        /// memTypes is non-empty, so with both conditions true it runs twice.
        /// </summary>
        private void ResolveStaticParent(DallaRen.Native.JsFunction subClass, DallaRen.OutBaseVisitor subVisitor, DallaRen.Native.JsInstance[] args, DallaRen.Expressions.MemType[] memTypes)
        {
            if (Declaration != null)
            {
                if (Parent2 == null && Declaration.BaseType != null && !string.IsNullOrEmpty(Declaration.BaseType.TypeName))
                {
                    var id = new DallaRen.Expressions.ClassIdentifier(Declaration.BaseType.TypeName);
                    subVisitor.NoWriteExec(() => id.Accept(subVisitor));
                    DallaRen.Native.JsConstructor superctor = subVisitor.Result as DallaRen.Native.JsConstructor;
                    if (superctor != null)
                    {
                        ParseType(memTypes, subVisitor);
                    }
                    Parent2 = superctor;
                    AddProperty(Core2.ResourceKeys.SuperclassField(), subVisitor.Result);
                }
                if (memTypes != null && memTypes.Length != 0)
                {
                    ParseType(memTypes, subVisitor);
                }
            }
        }

        /// <summary>
        /// Unlike ResolveStaticParent, this overwrites Parent2 on every call and needs Declaration
        /// to be non-null.
        /// </summary>
        internal virtual void ResolveParent(DallaRen.OutBaseVisitor visitor)
        {
            if (Declaration.BaseType != null && !string.IsNullOrEmpty(Declaration.BaseType.TypeName))
            {
                var id = new DallaRen.Expressions.ClassIdentifier(Declaration.BaseType.TypeName);
                visitor.NoWriteExec(() => id.Accept(visitor));
                DallaRen.Native.JsConstructor superctor = visitor.Result as DallaRen.Native.JsConstructor;
                Parent2 = superctor;
                AddProperty(Core2.ResourceKeys.SuperclassField(), visitor.Result);
            }
        }

        /// <summary>
        /// There are three paths. A call named StaticConstraint resolves the static parent and then
        /// uses the base behavior. A name that is an own or prototype member writes an access token
        /// and then re-parses. Any other name is handed to Parent2 if there is one; otherwise
        /// nothing is written.
        /// </summary>
        internal override void EmitConstructorCall(DallaRen.Native.JsFunction subClass, DallaRen.OutBaseVisitor subVisitor, DallaRen.Native.JsInstance[] args, DallaRen.Expressions.MemType[] memTypes)
        {
            if (subClass.GetFunctionName() == Core2.ResourceKeys.StaticConstraint())
            {
                this.ResolveStaticParent(subClass, subVisitor, args, memTypes);
                base.EmitConstructorCall(subClass, subVisitor, args, memTypes);
                return;
            }
            bool isOwnMember = this.IsOwnProperty(subClass.GetFunctionName());
            bool isPrototypeMember = GetPrototype().IsOwnProperty(subClass.GetFunctionName());
            bool isThisMemberFunc = isOwnMember || isPrototypeMember;
            if (isThisMemberFunc)
            {
                if (subVisitor.OutLanguage == DallaRen.LanguageType.WinPHP)
                {
                    // In PHP output, calls through the superclass or class keyword, and calls to
                    // static or const members, get ClassMemberExecuteKeyword. Every other call
                    // gets StaticMemberExecuteKeyword.
                    if (Caller != null && (Caller == Core2.ResourceKeys.SuperclassField() || Caller == Core2.ResourceKeys.ClassKeyword()))
                    {
                        subVisitor.CurWriter.WriteString(Core2.ResourceKeys.ClassMemberExecuteKeyword());
                    }
                    else if (subClass.IsStaticOrConst())
                    {
                        subVisitor.CurWriter.WriteString(Core2.ResourceKeys.ClassMemberExecuteKeyword());
                    }
                    else
                    {
                        subVisitor.CurWriter.WriteString(Core2.ResourceKeys.StaticMemberExecuteKeyword());
                    }
                }
                else
                {
                    subVisitor.CurWriter.WriteNameSeparator();
                }

                // The first overload may replace args and memTypes through ref, and the second
                // then receives the updated args.
                ParseFunctionAgain(subClass, subVisitor, ref args, ref memTypes);
                ParseFunctionAgain(subClass, subVisitor, args);
                return;
            }

            if (this.Parent2 != null)
            {
                (this.Parent2 as DallaRen.Native.JsConstructor).EmitConstructorCall(subClass, subVisitor, args, memTypes);
            }
        }

        /// <summary>
        /// The flag is set only after InitStaticValueCore returns. If that method throws, the flag
        /// stays false and the next call tries again.
        /// </summary>
        internal void EnsureInitialized(DallaRen.Expressions.IZmScriptVisitor visitor)
        {
            if (!isInitialized)
            {
                InitStaticValueCore(visitor);

                isInitialized = true;
            }
        }

        /// <summary>
        /// Empty here; subclasses supply the actual static setup.
        /// </summary>
        protected virtual void InitStaticValueCore(DallaRen.Expressions.IZmScriptVisitor visitor)
        {
        }
    }
}
