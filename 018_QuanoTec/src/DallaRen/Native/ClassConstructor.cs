/*
 * Turns a parsed class declaration into a runtime constructor and also writes that class out as
 * source code for several target languages. Initialize walks the class body's members, puts
 * instance methods, exposed methods and property accessors on the prototype, and adds hidden
 * backing fields and accessor bodies for properties that have none. EnsureStaticInit later puts
 * static fields and static methods on the constructor itself, at most once. WriteDeclaration
 * writes the class header, its base class and interfaces, then calls WriteMembers for fields, a
 * generated field constructor, methods and properties, and WriteScriptMetadata for
 * annotation-driven metadata gathered by CollectMetadata. Base-class links kept in ParentObject
 * are used by both property lookup (GetDescriptor) and call emission (EmitConstructorCall), which
 * fall back to the base class when a name is not found locally.
 */
using System;
using System.Collections.Generic;
using AndroidWriting;
using Utilities;
using Binding;
using Storage;
using ActionRoutes;
using DallaRen.Expressions;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using ResourceKeys = Core2.ResourceKeys;
namespace DallaRen.Native
{
    /// <summary>
    /// Constructor for one declared script class. Declaration must be assigned before Initialize,
    /// InitializePrototype, WriteDeclaration, WriteMembers or the static initialization run,
    /// because each of them reads the class body or modifiers through it without a null check at
    /// the start.
    /// </summary>
    public class ClassConstructor : JsConstructor
    {
        internal bool IsFlagged;

        /// <summary>
        /// Read and set only by EnsureStaticInit, so once it is true, later EnsureStaticInit calls
        /// skip InitStaticCore even if a different visitor is passed.
        /// </summary>
        internal bool StaticInitialized;

        /// <summary>
        /// 在类内部引用本类时所在的类
        /// </summary>
        internal JsConstructor ThisClass;

        internal ClassConstructor(IGlobal global) : base(global)
        {
        }

        #region override method

        /// <summary>
        /// Instance setup of the prototype: every non-static method and non-static property in the
        /// class body is turned into prototype entries here, while static methods are left for
        /// InitStaticCore, which puts them on the constructor instead.
        /// </summary>
        internal override void Initialize(IGlobal global)
        {
            GetPrototype();
            // The bridge builder is bound to this constructor and its state initialized before any
            // property is processed, because InitProperityDecl calls ApplyPropertyAnnotations on
            // it for each property and RegisterAccessorMethods runs only after the loop.
            PropertyBridgeBuilder BridgeBuilder = new PropertyBridgeBuilder();
            BridgeBuilder.SetOwnerConstructor(this);
            BridgeBuilder.InitializeBridgeState();
            // Collects the backing-field statements created for properties whose getter or setter
            // has no body; they cannot be added to ClassMemberDeclaration during the foreach
            // below, since that is the collection being enumerated.
            List<ScopedStatement> FunList = new List<ScopedStatement>();
            // Entries that are null or have no context are skipped silently, so a partially parsed
            // member never reaches the prototype.
            foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
            {
                if (ClassMemberDeclaration != null && ClassMemberDeclaration.GetContext() != null)
                {
                    if (ClassMemberDeclaration.GetContext().Method != null)
                    {
                        // Static check uses the flag mask, so a method marked Static together with
                        // other modifiers is still excluded here.
                        if ((ClassMemberDeclaration.GetContext().Method.GetFunction().GetModifiers().Modify & ModifyFlags.Static) != ModifyFlags.Static)
                        {
                            DeclareFunction(ClassMemberDeclaration.GetContext().Method.GetFunction());
                        }
                    }
                    else if (ClassMemberDeclaration.GetContext().Property != null)
                    {
                        if ((ClassMemberDeclaration.GetContext().Property.Modifiers.Modify & ModifyFlags.Static) != ModifyFlags.Static)
                        {
                            InitProperityDecl(ClassMemberDeclaration.GetContext().Property, FunList, BridgeBuilder);
                        }
                    }
                    else if (ClassMemberDeclaration.GetContext().ExposedMethod != null)
                    {
                        // Exposed methods are created regardless of any static modifier and become
                        // full DeclaredFunctionConstructor objects rather than plain functions
                        // built by BuildFunction.
                        CreateMethod(ClassMemberDeclaration.GetContext().ExposedMethod.GetFunction());
                    }
                }
            }
            if (FunList != null && FunList.Count > 0)
            {
                // Generated fields go to the front of the member list, in the order their
                // properties appeared, so later passes such as WriteMembers, GetFieldDecl and
                // InitStaticCore see them as ordinary field members before any method or property.
                Declaration.ClassBody.ClassMemberDeclaration.InsertRange(0, FunList);
            }
            // Called once after every property has passed through ApplyPropertyAnnotations, so it
            // sees the annotations of the whole class.
            BridgeBuilder.RegisterAccessorMethods();
        }

        /// <summary>
        /// Builds a declared function that shares this class's scope, initializes it against the
        /// same global, and publishes it on the prototype under the name the function reports, then
        /// returns it to the caller.
        /// </summary>
        internal DeclaredFunctionConstructor CreateMethod(FunctionDeclarationStatement functionst)
        {
            DeclaredFunctionConstructor function = new DeclaredFunctionConstructor(Global);
            function.SetDeclaration(functionst);
            function.SetScope(GetScope());
            function.DefineSelfProperties();
            function.Initialize(Global);

            GetPrototype().AddProperty(function.GetFunctionName(), function);
            return function;
        }

        /// <summary>
        /// Turns one property declaration into an accessor on the prototype. A getter or setter
        /// without a body gets one that reads or writes a field on this named by
        /// CaseConverter.LowerFirstLetter applied to the property name, and HaveFieldDecl then
        /// makes a private field of the property's type get queued in FunList. A property with full
        /// bodies instead looks for a hand-written field of that derived name and links it back to
        /// the property. Either accessor may be absent, leaving that side of the descriptor null.
        /// </summary>
        private void InitProperityDecl(PropertyDeclarationExpression pde , List<ScopedStatement> FunList, PropertyBridgeBuilder BridgeBuilder)
        {
            BridgeBuilder.ApplyPropertyAnnotations(pde);
            JsFunction gets = null;
            JsFunction sets = null;
            if (pde.Getter != null)
            {
                FunctionDeclarationStatement get_FunDeclare = pde.Getter;
                // A missing getter body produces a block holding only a return of
                // this.<ScriptName>, where ScriptName is the derived field name set just above.
                if (get_FunDeclare.Statement == null)
                {
                    pde.HaveFieldDecl = true;
                    pde.ScriptName = CaseConverter.LowerFirstLetter(pde.Name);
                    BlockStatement BlockStatement = new BlockStatement();
                    MemberExpression ReturnExp = new MemberExpression(new PropertyExpression(pde.ScriptName), new Identifier(ResourceKeys.This()));
                    BlockStatement.GetStatements().AddLast(new ReturnStatement(ReturnExp));
                    get_FunDeclare.Statement = BlockStatement;
                }
                // BuildFunction hands Parameters straight to SetParameterNames, so a getter
                // declared without a list gets an empty one instead of null.
                if (get_FunDeclare.Parameters == null)
                {
                    get_FunDeclare.Parameters = new List<FormalParameter>();
                }
                gets = BuildFunction(get_FunDeclare);
                gets.functionType = FunctionTypeEnum.ProperityGet;
            }
            if (pde.Setter != null)
            {
                FunctionDeclarationStatement set_FunDeclare = pde.Setter;
                set_FunDeclare.Flag = false;
                if (set_FunDeclare.Statement == null)
                {
                    //创建自动生成的代码
                    pde.HaveFieldDecl = true;
                    pde.ScriptName = CaseConverter.LowerFirstLetter(pde.Name);
                    BlockStatement BlockStatement = new BlockStatement();
                    AssignmentExpression AssignmentExp = new AssignmentExpression();
                    // Auto setter body is a single statement, this.<ScriptName> = value, where the
                    // right-hand identifier matches the parameter name given to the setter below.
                    MemberExpression ReturnExp = new MemberExpression(new PropertyExpression(pde.ScriptName), new Identifier(ResourceKeys.This()));
                    AssignmentExp.SetTarget(ReturnExp);
                    AssignmentExp.SetValue(new Identifier(ResourceKeys.Value));
                    AssignmentExp.SetOperator(AssignmentOperator.Assign);
                    ExpressionStatement ExpressionStatement = new ExpressionStatement(AssignmentExp);
                    BlockStatement.GetStatements().AddLast(ExpressionStatement);
                    set_FunDeclare.Statement = BlockStatement;
                }
                // A setter declared without parameters gets exactly one, named
                // ResourceKeys.Value and typed as the property. The auto body above assigns from
                // an identifier with that same name.
                if (set_FunDeclare.Parameters == null || set_FunDeclare.Parameters.Count == 0)
                {
                    set_FunDeclare.Parameters = new List<FormalParameter>();
                    FormalParameter SetValue = new FormalParameter();
                    SetValue.SetName(ResourceKeys.Value);
                    SetValue.SetParameterType(pde.PropertyType);
                    set_FunDeclare.Parameters.Add(SetValue);
                }
                //将返回值修改为void
                set_FunDeclare.SetReturnType(new MemType(ResourceKeys.Void()));
                sets = BuildFunction(set_FunDeclare);
                sets.functionType = FunctionTypeEnum.ProperitySet;
            }
            // HaveFieldDecl is set only when at least one accessor body was generated, so one auto
            // accessor is enough to get a backing field even if the other accessor has a body.
            if (pde.HaveFieldDecl)
            {
                FieldDecl fielddecl = new FieldDecl();
                Modifiers fieldMofi = new Modifiers () ;
                fieldMofi.Modify = ModifyFlags.Private;
                fielddecl.SetModifiers(fieldMofi);
                VariableDeclarationStatement vds = new VariableDeclarationStatement();
                vds.Type = pde.PropertyType;
                vds.VariableName = pde.ScriptName;
                fielddecl.Vars.Add(vds);
                ScopedStatement field = new ScopedStatement();
                field.SetContext(new MemberStatement());
                field.GetContext().Field = fielddecl;
                // Queued rather than added to the class body directly; Initialize inserts FunList
                // after it finishes enumerating the members. The link back to pde set next lets
                // WriteMembers recognize this field as property-generated.
                FunList.Add(field);
                //记录该查询为自动化字段声明创建的
                fielddecl.SetPropertyDeclaration(pde);
            }
            else
            {
                //判断是否手动添加了字段
                string pName = CaseConverter.LowerFirstLetter(pde.Name);
                // This lookup runs while Initialize is still enumerating the member list, before
                // any queued generated field has been inserted, so only hand-written fields can
                // match here.
                FieldDecl fieldDecl = GetFieldDecl(pName);
                if (fieldDecl != null)
                {
                    fieldDecl.SetPropertyDeclaration(pde);
                }
            }

            JsObject proto = GetPrototype();
            // The accessor descriptor is keyed by the property's declared name, not the derived
            // field name, so script code reaches the accessors while the field lives under
            // ScriptName.
            AccessorDescriptor _Des = new AccessorDescriptor(Global, GetPrototype(), pde.Name);

            _Des.SetGetter(gets);
            _Des.SetSetter(sets);
            _Des.SetEnumerable(true);
            // Enumerable is set explicitly; the other attributes of the descriptor are left as
            // AccessorDescriptor sets them.
            proto.DefineOwnProperty(_Des);
        }

        /// <summary>
        /// 获取对应名称的字段，已确定是否为Auto的其他属性添加的
        /// </summary>
        private FieldDecl GetFieldDecl(string pName)
        {
            // Returns the first field member whose variable list holds a variable with exactly
            // this name (ordinal string equality, case-sensitive), or null when no field matches,
            // including when the body has no fields at all.
            foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
            {
                if (ClassMemberDeclaration != null 
                    && ClassMemberDeclaration.GetContext() != null 
                    && ClassMemberDeclaration.GetContext().Field != null
                    &&ClassMemberDeclaration.GetContext().Field .Vars != null 
                    && ClassMemberDeclaration.GetContext().Field .Vars .Count > 0 )
                {
                    foreach (VariableDeclarationStatement v in  ClassMemberDeclaration.GetContext().Field.Vars)
                    {
                        if(v.VariableName == pName )
                        {
                            return ClassMemberDeclaration.GetContext().Field ;
                        }
                    } 
                }
            }
            return null;
        }

        /// <summary>
        /// Instance methods built here are plain JsFunction objects stored on the prototype under
        /// the statement's own Name, so a later member with the same name replaces the earlier
        /// entry.
        /// </summary>
        internal void DeclareFunction(FunctionDeclarationStatement functionst)
        {
            JsFunction function = BuildFunction(functionst);
            GetPrototype().AddProperty(functionst.Name, function);
        }

        /// <summary>
        /// Wraps the declared statement in a new block and appends a return of the
        /// ResourceKeys.ThisReference() identifier after it. A body that ends without its own
        /// return therefore yields that value, while an explicit return inside the statement ends
        /// the function before the appended one runs.
        /// </summary>
        internal JsFunction BuildFunction(FunctionDeclarationStatement functionst)
        {
            JsFunction function = Global.FunctionClass.CreateFunction();
            BlockStatement bs = new BlockStatement();
            bs.GetStatements().AddLast(functionst.Statement);
            bs.GetStatements().AddLast(new ReturnStatement(new Identifier(ResourceKeys.ThisReference())));
            function.SetBody(bs);
            function.SetFunctionName(functionst.Name);
            // Every built function uses the class scope, so methods, accessors and static methods
            // all resolve free names against the same scope as the class.
            function.SetScope(GetScope());
            function.SetParameterNames(functionst.Parameters);
            function.SetModifiers(functionst.GetModifiers());
            return function;
        }

        /// <summary>
        /// The parsed class declaration this constructor stands for; its
        /// ClassBody.ClassMemberDeclaration list is read by nearly every method here and is changed
        /// by Initialize, which inserts generated fields at its front.
        /// </summary>
        internal MemberDeclaration Declaration { get; set; }

        internal CompilationUnit SourceUnit { get; set; }

        internal IStatementVisitor Visitor { get; set; }

        /// <summary>
        /// Names the constructor after the declaration and creates a fresh prototype object tied to
        /// this constructor.
        /// </summary>
        internal void InitializePrototype()
        {
            SetFunctionName(Declaration.GetName());
            // The prototype slot is defined read-only, non-enumerable and non-deletable, so it
            // cannot be replaced or removed through ordinary property writes afterward.
            DefineProperty(JsFunction.PrototypeKey, Global.ObjectClass.CreateObject(this), PropertyAttributes.ReadOnly | PropertyAttributes.DontEnum | PropertyAttributes.DontDelete);
        }

        /// <summary>
        /// Base-class constructor, set by ResolveBaseClass or by WriteDeclaration when an extends
        /// clause is written; it stays null for a class with no base type or when the resolved base
        /// is not a JsConstructor.
        /// </summary>
        internal JsObject ParentObject { get; set; }

        /// <summary>
        /// Each construction creates a new ClassObject sharing this constructor's prototype, then
        /// lets that object run its own construction with the supplied arguments and type
        /// arguments.
        /// </summary>
        internal override JsObject Construct(JsInstance[] args, MemType[] BasicType , IZmScriptVisitor ZmScriptVisitor)
        {
            ClassObject obj = CreateClassObject();
            obj.Construct(args, BasicType, ZmScriptVisitor);
            return obj;
        }

        internal ClassObject CreateClassObject()
        {
            return new ClassObject(this, GetPrototype());
        }

        /// <summary>
        /// Looks a name up in four steps and stops at the first hit: own properties, ParentObject's
        /// own properties, this class's prototype, then the base class's prototype when
        /// ParentObject is a function.
        /// </summary>
        internal override Descriptor GetDescriptor(string propertyName)
        {
            var Descriptor = base.GetDescriptor(propertyName);
            // Because ParentObject's own properties are checked before this prototype, a
            // static-style property on the base constructor wins over an instance method of the
            // same name declared in this class.
            if (ParentObject != null && Descriptor == null)
            {
                Descriptor = ParentObject.GetDescriptor(propertyName);
            }
            if (Descriptor == null)
            {
                Descriptor = GetPrototype().GetDescriptor(propertyName);
            }
            // Final fallback for inherited instance members: a method only defined on the base
            // class prototype is found here, after this class's prototype has missed, so a
            // subclass method shadows the base one.
            if(ParentObject != null && Descriptor == null)
            {
                JsFunction fun = ParentObject as JsFunction;
                if (fun != null)
                {
                    Descriptor = fun.GetPrototype().GetDescriptor(propertyName);
                }
            }
            return Descriptor;
        }

        /// <summary>
        /// 注册本地类型
        /// </summary>
        private void OutWriteType(JsFunction function, OutBaseVisitor OutBaseVisitor, JsInstance[] args, MemType[] MemTypes)
        {
            // Type arguments are bound through ParseType when this class has a base constructor or
            // when the call supplied type arguments; with no declaration nothing is bound.
            if (Declaration != null)
            {
                if (ParentObject is JsConstructor)
                {
                    ParseType(MemTypes, OutBaseVisitor);
                }
                if (MemTypes != null && MemTypes.Length != 0)
                {
                    //注册本地类型
                    ParseType(MemTypes, OutBaseVisitor);
                }
            }
        }
         
        #endregion

        #region public method

        /// <summary>
        /// Resolves the declared base type by name through the visitor without producing output,
        /// keeps the result as ParentObject, and also stores it under the Proto key of this
        /// constructor.
        /// </summary>
        internal virtual void ResolveBaseClass(OutBaseVisitor OutBaseVisitor)
        {
            if (Declaration.GetMemType() != null && !string.IsNullOrEmpty(Declaration.GetMemType().Name))
            {
                ClassIdentifier BaseIdentifier = new ClassIdentifier(Declaration.GetMemType().Name);
                OutBaseVisitor.NoWriteExec(() => BaseIdentifier.Accept(OutBaseVisitor));
                JsConstructor ClasConstructor = OutBaseVisitor.Result as JsConstructor;
                ParentObject = ClasConstructor;
                // The Proto property receives the visitor result even when it is not a
                // JsConstructor, in which case ParentObject is null but the property is still set.
                AddProperty(ResourceKeys.Proto(), OutBaseVisitor.Result);
            }
        }

        /// <summary>
        /// Binds each declared type parameter, in order, to the type at the same position in
        /// MemTypes by visiting an identifier of that type's name and storing the visitor result as
        /// an own property named after the parameter. For a class declared with two type parameters
        /// A and B and called with types X and Y, property A holds the visited X and property B the
        /// visited Y.
        /// </summary>
        internal override void ParseType(MemType[] MemTypes, OutBaseVisitor visitor )
        {
            if (Declaration != null && Declaration.GetTypeParameters() != null)
            {
                int i = 0;
                foreach(TypeParameter tp in Declaration.GetTypeParameters().TypeParameterList )
                { 
                    // Positions must line up: MemTypes needs at least as many entries as the class
                    // has type parameters.
                    Identifier Identifier = new Identifier(MemTypes[i].Name);
                    ((IStatementVisitor)visitor).Visit(Identifier);
                    AddProperty(tp.Name , visitor.Result );
                    i++;
                }
            }
        }
        
        /// <summary>
        /// 写出类、方法注释、方法体、类结束
        /// </summary>
        internal override void WriteDeclaration(OutBaseVisitor OutBaseVisitor)
        {
            // Writes the class header, an optional extends clause with generics, an interface
            // list, then the body block with members and script metadata, all into the writer that
            // is current when the method starts.
            var OutPutWriter = OutBaseVisitor.OutPutWriter;//得到当前输出的域

            Annotation PHPClassAttribute = ScriptHelpers.FindAnnotation(Declaration.GetModifiers().Annotations, ResourceKeys.PhpClassAttribute());//得到是否是PHP类
            Annotation JavaAbstract = ScriptHelpers.FindAnnotation(Declaration.GetModifiers().Annotations, ResourceKeys.JavaAbstract());
            // The PHP class annotation only changes anything when the output language is PHP as
            // well.
            bool IsPHPClass = (PHPClassAttribute != null && OutBaseVisitor.OutLanguage == LanguageType.WinPHP);
            OutBaseVisitor.ApplyDeclaration(Declaration);
            // Modifiers are skipped when the writer's language is PHP; this checks the writer's
            // Language, while the annotation tests use the visitor's OutLanguage.
            if (OutPutWriter.Language != LanguageType.WinPHP)
            {
                OutBaseVisitor.Visit(Declaration.GetModifiers(), Declaration, this);
            }
            // A Java-abstract annotated class with Java output opens with the separator token
            // instead of the usual first token, and further down its members are not written.
            if ((JavaAbstract != null) && (OutBaseVisitor.OutLanguage == LanguageType.WinJava))
            {
                OutPutWriter.WriteSeparatorToken();
            }
            else
            {
                OutPutWriter.WriteFirstToken();
            }
            OutPutWriter.WriteWhiteSpace();
            OutPutWriter.WriteString(GetFunctionName()); //out className
            if (Declaration != null)
            {
                OutBaseVisitor.VisitTypeParameters(Declaration.GetTypeParameters(), this);
                bool Have = false;
                // Writing the extends clause also resolves the base class, setting ParentObject
                // and the Proto property in the same way ResolveBaseClass does, so a class written
                // out has its base link even if ResolveBaseClass was never called.
                if (Declaration.GetMemType() != null && !string.IsNullOrEmpty(Declaration.GetMemType().Name))
                {
                    OutBaseVisitor.WriterExtends();
                    new ClassIdentifier(Declaration.GetMemType().Name).Accept(OutBaseVisitor);
                    // ParentObject becomes null here if the visited identifier did not resolve to
                    // a JsConstructor.
                    ParentObject = OutBaseVisitor.Result as JsConstructor;
                    AddProperty(ResourceKeys.Proto(), OutBaseVisitor.Result);
                    OutBaseVisitor.VisitGenerics(Declaration.GetMemType().GenericArguments);
                    OutBaseVisitor.WriterExtendsEnd();
                    Have = true;
                }
                List<string> Implements = new List<string>();
                // For PHP output, interface types are not written; instead their entries are
                // removed from the visitor's using data. For other languages their names are
                // collected for the interface list.
                foreach (MemType basictype in Declaration.MemTypes)
                {
                    if (IsPHPClass || OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                    {
                        OutBaseVisitor.DeleteUsingDataByClassName(basictype.Name);
                    }
                    else
                    {
                        Implements.Add(basictype.Name);
                    }
                }
                // Nothing is written when no interface names were collected. In C# a comma
                // continues an already written base clause; otherwise, and for every other
                // language, the keyword token from WriteCSharpKeyword opens the list.
                if (Implements.Count > 0)
                {
                    if (OutPutWriter.Language == LanguageType.WinCSharp)
                    {
                        if (Have)
                        {
                            OutPutWriter.WriteComma();
                        }
                        else
                        {
                            OutPutWriter.WriteCSharpKeyword();
                        }
                    }
                    else
                    {
                        OutPutWriter.WriteCSharpKeyword();
                    }
                    OutPutWriter.WriteWhiteSpace();
                    OutPutWriter.WriteString(string.Join(ResourceKeys.JoinSeparator() ,Implements.ToArray()));
                }
            }
            // The indent level returned by AddCodeIndentBegin is kept so that AddCodeIndentEnd
            // restores exactly that level after members and metadata.
            OutBaseVisitor.VisitBlockBegin(); //out {
            int Curindentlevel = OutPutWriter.AddCodeIndentBegin();
            // Members are written for every class except a Java-abstract annotated one when the
            // output is Java; metadata is written in both cases.
            if ((JavaAbstract == null) || (OutBaseVisitor.OutLanguage != LanguageType.WinJava))
            {
                WriteMembers(OutBaseVisitor);
            }
            WriteScriptMetadata(OutBaseVisitor);
            OutPutWriter.WriteLine();
            OutPutWriter.AddCodeIndentEnd(Curindentlevel);
            OutBaseVisitor.VisitBlockEnd();
        }

        /// <summary>
        /// Emits class metadata built from property annotations, only for PHP, Python and the two
        /// Node targets. It writes anything only when CollectMetadata found at least one column, a
        /// non-empty class name from the init-tip annotation, and a key column from a key-attribute
        /// annotation.
        /// </summary>
        internal virtual void WriteScriptMetadata(OutBaseVisitor OutBaseVisitor)
        {
            if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP || OutBaseVisitor.OutLanguage == LanguageType.Python  || OutBaseVisitor.OutLanguage == LanguageType.NodeTypeScript || OutBaseVisitor.OutLanguage == LanguageType.NodeJavaScript)
            {
                Utilities.TableDefinition ClassInitInfo = CollectMetadata();
                List<ColumnDefinition> SetList = ClassInitInfo.Columns;
                OutPutWriter OutPutWriter = OutBaseVisitor.OutPutWriter;
                // KeyColumn is set only by a property carrying the ClassAddAttribute annotation,
                // so a class without one produces no metadata even if it has other annotated
                // properties.
                if (SetList != null && SetList.Count > 0 && !string.IsNullOrEmpty(ClassInitInfo.Name) && ClassInitInfo.KeyColumn != null)
                {
                    List<string> Setlogic = new List<string>();
                    List<string> Setpro = new List<string>();
                    List<string> Getpro = new List<string>();
                    List<string> Getlogic = new List<string>();
                    ZmHashList ApFieldInitList = new ZmHashList();

                    ZmHash hash;
                    // Each column adds entries to the text lists used by PHP comments and one hash
                    // with label, display name, type and enumerable flag used by the JSON form.
                    foreach (ColumnDefinition item in SetList)
                    {
                        // Required columns fill the set-logic, attribute and accessor lists; other
                        // columns fill only set-logic and, when they have a foreign key, the
                        // get-logic list.
                        if (item.IsRequired)
                        {
                            Setlogic.Add(ResourceKeys.Quote() + item.DefaultValue + ResourceKeys.AttributeNameSeparator() + item.Comment.ToLower() + ResourceKeys.Quote());
                            Setpro.Add(ResourceKeys.Quote() + item.Label + ResourceKeys.AttributeTypePrefix() + item.Description + ResourceKeys.AttributeValuePrefix() + item.RawValue + ResourceKeys.AttributeDefaultPrefix() + item.DefaultValue + ResourceKeys.AttributeEntryEnd());
                            Getpro.Add(ResourceKeys.AccessorPrefix() + item.Description + ResourceKeys.AccessorReturn() + item.Description + ResourceKeys.AccessorEnd());
                        }
                        else
                        {
                            // Description selects how the set-logic entry is formed: an exact
                            // match on the common attribute key, a prefix match on the
                            // other-attribute key, which uses only part of the text, or otherwise
                            // the whole description in lower case.
                            if (item.Description == ResourceKeys.AttributeCommon())
                            {
                                Setlogic.Add(ResourceKeys.Quote() + item.DisplayName + ResourceKeys.AttributeCommonSuffix());
                            }
                            else if (item.Description.StartsWith(ResourceKeys.AttributeOther()))
                            {
                                Setlogic.Add(ResourceKeys.Quote() + item.DisplayName + ResourceKeys.AttributeNameSeparator() + item.Description.Substring(8).ToLower() + ResourceKeys.Quote());
                            }
                            else
                            {
                                Setlogic.Add(ResourceKeys.Quote() + item.DisplayName + ResourceKeys.AttributeNameSeparator() + item.Description.ToLower() + ResourceKeys.Quote());
                            }

                            if (item.HasForeignKey)
                            {
                                Getlogic.Add(ResourceKeys.Quote() + item.DisplayName + ResourceKeys.Quote());
                            }
                        }

                        ZmHash ApFieldInit = new ZmHash();
                        ApFieldInit.Add(ResourceKeys.FieldPropertyName(), item.Label);
                        ApFieldInit.Add(ResourceKeys.ClassNameKey(), item.DisplayName);
                        ApFieldInit.Add(ResourceKeys.PropertyTypeKey(), item.Description);
                        // The stored flag is the inverse of IsIdentity, so an identity column is
                        // recorded with false under the not-enumerable key.
                        ApFieldInit.Add(ResourceKeys.NotEnumKey(), !item.IsIdentity);
                        ApFieldInitList.Add(ApFieldInit);
                    }
                    hash = new ZmHash();
                    // PHP output is written straight away as comment blocks; other targets only
                    // fill the hash here and write it as JSON in the index section below.
                    if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                    {
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.FrameInfoCommentBegin() + ClassInitInfo.Name + ResourceKeys.FrameInfoCommentLineEnd());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.FrameInfoClassNameBegin() + ClassInitInfo.KeyColumn.DisplayName + ResourceKeys.FrameInfoCommentLineEnd());
                        OutPutWriter.WriteLine();
                        // The contained-class-number line is written only when the key type is
                        // greater than one.
                        if (ClassInitInfo.KeyColumn.GetKeyType() > 1)
                        {
                            OutPutWriter.WriteString(ResourceKeys.ContainClassNumberBegin() + ClassInitInfo.KeyColumn.GetKeyType().ToString() + ResourceKeys.ContainClassNumberEnd());
                            OutPutWriter.WriteLine();
                        }
                        // The list comment block appears only when some non-required column had a
                        // foreign key.
                        if (Getlogic.Count > 0)
                        {
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(ResourceKeys.ListCommentBegin());
                            OutPutWriter.WriteString(string.Join(ResourceKeys.JoinSeparator(), Getlogic));
                            OutPutWriter.WriteString(ResourceKeys.ListCommentEnd());
                            OutPutWriter.WriteLine();
                        }
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.LogicCommentBegin());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(string.Join(ResourceKeys.JoinSeparator(), Setlogic));
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.ListCommentEnd());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.AttributeCommentBegin());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(string.Join(ResourceKeys.JoinSeparator(), Setpro));
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.ListCommentEnd());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.AccessorCommentBegin());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(string.Join(ResourceKeys.LineJoinSeparator(), Getpro));
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.BlockCommentEnd());
                        OutPutWriter.WriteLine();
                        OutPutWriter.WriteString(ResourceKeys.FrameInfoCommentEnd());
                        OutPutWriter.WriteLine();
                    }
                    else
                    {
                        // This hash is serialized only inside the index branch, so for non-PHP
                        // targets the JSON call is written only when the class also has at least
                        // one group-attribute property.
                        hash.Add(ResourceKeys.ClassNameKey(), ClassInitInfo.Name);
                        hash.Add(ResourceKeys.FrameInfoClassName(), ClassInitInfo.KeyColumn.DisplayName);
                        hash.Add(ResourceKeys.ContainClassNumberKey(), ClassInitInfo.KeyColumn.GetKeyType());
                        hash.Add(ResourceKeys.AttributeListKey(), ApFieldInitList);
                    }
                    // Indexes come from properties annotated as attribute groups; for PHP they
                    // produce extra comment blocks, otherwise an items list is added to the hash
                    // before it is serialized.
                    if (ClassInitInfo.Indexes != null && ClassInitInfo.Indexes.Count > 0)
                    {
                        List<string> CallPropertyByCallIndexTip = new List<string>();
                        List<string> CallPropertyByCallIndexOfPropertyTip = new List<string>();
                        ZmHashList ApItems = new ZmHashList();
                        foreach (ColumnDefinition item in ClassInitInfo.Indexes)
                        {
                            // Item type is the name of the first generic argument of the group
                            // property's type, which CollectMetadata copied into MemTypes; a group
                            // property whose type has no generic arguments has no element here.
                            string ItemType = item.MemTypes[0].Name;
                            CallPropertyByCallIndexTip.Add(ResourceKeys.Quote() + item.Label + ResourceKeys.AttributeNameSeparator() + ItemType + ResourceKeys.Quote());
                            CallPropertyByCallIndexOfPropertyTip.Add(ResourceKeys.OftenAttributeBegin()
                                + OutPutWriter.GetVariable(ResourceKeys.FieldPropertyName()) + ResourceKeys.OftenAttributeItemName()
                                + ItemType + ResourceKeys.AccessorReturn() + OutPutWriter.GetNewType(ItemType) + ResourceKeys.OftenAttributeItemEnd()
                                + OutPutWriter.GetSemic() + ResourceKeys.OftenAttributeEnd());
                            ZmHash ApItem = new ZmHash();
                            ApItem.Add(ResourceKeys.FieldPropertyName(), item.Label);
                            ApItem.Add(ResourceKeys.PropertyTypeKey(), ItemType);
                            ApItems.Add(ApItem);
                        }
                        if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                        {
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(ResourceKeys.ItemCommentBegin());
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(string.Join(ResourceKeys.JoinSeparator(), CallPropertyByCallIndexTip));
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(ResourceKeys.ListCommentEnd());
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(ResourceKeys.OftenAttributeValueBegin());
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(string.Join(ResourceKeys.LineJoinSeparator(), CallPropertyByCallIndexOfPropertyTip));
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(ResourceKeys.BlockCommentEnd());
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteString(ResourceKeys.FrameInfoCommentEnd());
                            OutPutWriter.WriteLine();
                        }
                        else
                        {
                            // The full hash, holding the class-level keys added above plus this
                            // items list, becomes one JSON string written as a single indented
                            // call ending with the target's statement terminator.
                            hash.Add(ResourceKeys.ItemsJsonKey(), ApItems);
                            string ItemJson = JsonHelper.HashToJson(hash);
                            OutPutWriter.WriteLine();
                            OutPutWriter.WriteCodeIndent(1);
                            OutPutWriter.WriteString(ResourceKeys.ItemCallBegin());
                            OutPutWriter.WriteString(ItemJson);
                            OutPutWriter.WriteString(OutPutWriter.GetSemic());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a TableDefinition from the class and property annotations. It never returns null:
        /// Columns and Indexes always start as empty lists, while Name and KeyColumn stay unset
        /// unless the matching annotations are found.
        /// </summary>
        internal Utilities.TableDefinition CollectMetadata()
        {
            Utilities.TableDefinition Result = new Utilities.TableDefinition();
            Result.Columns = new List<ColumnDefinition>();
            Result.Indexes = new List<ColumnDefinition>();
            if (Declaration != null)
            {
                // The class name for the metadata is the value of the first expression of the
                // init-tip annotation; a null value leaves Name unset.
                Annotation ClassInitTipAnnStat = ScriptHelpers.FindAnnotation(Declaration.GetModifiers().Annotations, ResourceKeys.ClassInitTip());
                if (ClassInitTipAnnStat != null  && ClassInitTipAnnStat.GetExpressions() != null && ClassInitTipAnnStat.GetExpressions().Count > 0)
                {
                    object Param = ScriptHelpers.GetExpressionValue(ClassInitTipAnnStat.GetExpressions()[0]);
                    if (Param != null)
                    {
                        Result.Name = Param.ToString();
                    }
                }
                // When the class carries the list-initializer annotation, every property also gets
                // a plain non-key column below, in addition to any columns its own annotations
                // produce.
                bool ClassPhpListInterInit = false; //类Php类表初始化器
                if (ScriptHelpers.FindAnnotation(Declaration.GetModifiers().Annotations, ResourceKeys.ClassListInitializer()) != null)
                {
                    ClassPhpListInterInit = true;
                }
                // Static and instance properties are treated alike here; fields and methods are
                // ignored.
                foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
                {
                    if (ClassMemberDeclaration != null &&  ClassMemberDeclaration.GetContext() != null && ClassMemberDeclaration.GetContext().Property != null)
                    {
                        PropertyDeclarationExpression pde = ClassMemberDeclaration.GetContext().Property;
                        List<Annotation> PropertyList = pde.Modifiers.Annotations;
                        if (PropertyList != null && PropertyList.Count > 0)
                        {
                            foreach (Annotation item in PropertyList)
                            {
                                // A property can carry several of these annotations, and each one
                                // adds its own entry, so one property can appear in Columns more
                                // than once.
                                if (item.GetLabel() == ResourceKeys.ClassInitItem())
                                {
                                    ColumnDefinition PropertyInitInfo = new ColumnDefinition();
                                    PropertyInitInfo.IsKey = false;
                                    PropertyInitInfo.Label = CaseConverter.LowerFirstLetter(pde.Name);
                                    PropertyInitInfo.Caption = ScriptHelpers.GetAnnotationText(item, ResourceKeys.Value, true);
                                    PropertyInitInfo.Description = pde.PropertyType.Name;
                                    PropertyInitInfo.Annotation = item;
                                    PropertyInitInfo.Declaration = pde;

                                    ColumnDefinition Pii = PropertyInitInfo;
                                    // ApplyAnnotation runs only when the init-item annotation has
                                    // more than one expression, so a single-argument annotation
                                    // keeps the defaults set above.
                                    if (item.GetExpressions().Count > 1)
                                    {
                                        Pii.ApplyAnnotation();
                                    }
                                    Result.Columns.Add(Pii);

                                }
                                else if (item.GetLabel() == ResourceKeys.ClassAddAttribute())
                                {
                                    // A key-attribute property is added both as a column and as
                                    // KeyColumn; with several such properties the last one in
                                    // member order becomes KeyColumn.
                                    ColumnDefinition PropertyInitInfo = new ColumnDefinition();
                                    PropertyInitInfo.IsKey = true;
                                    PropertyInitInfo.Label = CaseConverter.LowerFirstLetter(pde.Name);
                                    PropertyInitInfo.Caption = ScriptHelpers.GetAnnotationText(item, ResourceKeys.Value, true);
                                    PropertyInitInfo.TableIdType = ScriptHelpers.GetAnnotationText(item, ResourceKeys.PropertyTypeKey(), true);
                                    PropertyInitInfo.Description = pde.PropertyType.Name;
                                    PropertyInitInfo.Annotation = item;
                                    PropertyInitInfo.Declaration = pde;
                                    ColumnDefinition KeyInfo = PropertyInitInfo;
                                    Result.KeyColumn = KeyInfo;
                                    Result.Columns.Add(KeyInfo);
                                }
                                else if (item.GetLabel() == ResourceKeys.ClassAddAttributeGroup())
                                {
                                    ColumnDefinition PropertyInitInfo = new ColumnDefinition();
                                    PropertyInitInfo.IsKey = true;
                                    PropertyInitInfo.Label = CaseConverter.LowerFirstLetter(pde.Name);
                                    PropertyInitInfo.Caption = ScriptHelpers.GetAnnotationText(item, ResourceKeys.Value, true);
                                    PropertyInitInfo.Description = pde.PropertyType.Name;
                                    // Group entries keep the property type's generic arguments;
                                    // WriteScriptMetadata reads the first one as the item type.
                                    PropertyInitInfo.MemTypes = pde.PropertyType.GenericArguments;
                                    PropertyInitInfo.Annotation = item;
                                    PropertyInitInfo.Declaration = pde;
                                    ColumnDefinition GroupInfo = PropertyInitInfo;
                                    Result.Indexes.Add(GroupInfo);
                                }
                            }
                        }
                        // Runs for every property in a list-initializer class, even one with no
                        // annotations; Caption and Annotation are left null.
                        if (ClassPhpListInterInit)
                        {
                            ColumnDefinition PropertyInitInfo = new ColumnDefinition();
                            PropertyInitInfo.IsKey = false;
                            PropertyInitInfo.Label = CaseConverter.LowerFirstLetter(pde.Name);
                            PropertyInitInfo.Caption = null;
                            PropertyInitInfo.Description = pde.PropertyType.Name;
                            PropertyInitInfo.Annotation = null;
                            PropertyInitInfo.Declaration = pde;
                            ColumnDefinition ListInfo = PropertyInitInfo;
                            Result.Columns.Add(ListInfo);
                        }
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Holds the text produced for this class's members by the most recent WriteMembers call.
        /// </summary>
        internal string CompiledTextValue { get; set; }

        /// <summary>
        /// Writes fields, an optional field constructor, methods, exposed methods and properties
        /// into a new writer, appends that writer to the enclosing one, and records its text. For
        /// PHP and Java, a parent-class annotation can name an already known class constructor;
        /// members that class declares are then left out here, and its own members are written
        /// right after this class's.
        /// </summary>
        internal virtual void WriteMembers(OutBaseVisitor OutBaseVisitor)
        {
            ClassConstructor ParentConstructor = null;
            OutPutWriter OutPutWriter;
            OutPutWriter MemberWriter;
            // The parent-class annotation is honored only for PHP and Java output; other languages
            // never set ParentConstructor.
            if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP || OutBaseVisitor.OutLanguage == LanguageType.WinJava)
            {
                Annotation ParentAnnotation = ScriptHelpers.FindAnnotation(Declaration.GetModifiers().Annotations, ResourceKeys.ParentClassAnnotation());
                if (ParentAnnotation != null && ParentAnnotation.GetExpressions() != null && ParentAnnotation.GetExpressions().Count > 0)
                {
                    JsInstance[] Params = new JsInstance[ParentAnnotation.GetExpressions().Count];
                    OutBaseVisitor.WriteFunParams(Params, ParentAnnotation.GetExpressions());
                    // The first annotation argument is expected to evaluate to a string;
                    // surrounding double quotes are trimmed before the path is split.
                    string ParentPath = ((string)Params[0].NativeValue()).Trim('"');
                    if (!string.IsNullOrEmpty(ParentPath))
                    {
                        // Only the last path segment is used as the class name, and it is looked
                        // up in the visitor's current scope; a non-class value or a missing name
                        // leaves ParentConstructor null.
                        string[] PathParts = ParentPath.Split(ResourceKeys.PathSeparators(), StringSplitOptions.None);
                        string ParentName = PathParts[PathParts.Length - 1];
                        JsInstance ParentValue;
                        if (OutBaseVisitor.CurrentScope.TryGetValue(ParentName, out ParentValue))
                        {
                            ParentConstructor = ParentValue as ClassConstructor;
                        }
                    }
                }
            }
            // Members go into a freshly pushed writer that is popped and appended at the end, so
            // CompiledTextValue captures only this class's member text.
            OutBaseVisitor.CreateAndPushWriter(OutScopeType.None);
            OutPutWriter = OutBaseVisitor.OutPutWriter;
            if (Declaration != null)
            {
                List<VariableDeclarationStatement> parmList = new List<VariableDeclarationStatement>();
                // Field pass: each field's comment annotations are written, then each declared
                // variable gets its modifiers, its declaration, and an own property holding the
                // visitor result.
                foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
                {
                    if (ClassMemberDeclaration != null && ClassMemberDeclaration.GetContext() != null && ClassMemberDeclaration.GetContext().Field != null)
                    {
                        OutBaseVisitor.WriteClassOrMembersCommentAnnotation(OutPutWriter, ClassMemberDeclaration.GetContext().Code, ClassMemberDeclaration.GetContext().Field.GetModifiers().Annotations , false);
                        FieldDecl field = ClassMemberDeclaration.GetContext().Field;
                        List<Annotation> fieldAnn = null;
                        // Fields linked to a property are never written for PHP. For C#, one
                        // created for an auto property is also skipped, while a hand-written field
                        // linked to a property is still written.
                        if(field.GetPropertyDeclaration() != null)
                        {
                            if(OutBaseVisitor.OutLanguage == LanguageType.WinPHP )
                            {
                                continue;
                            }
                            fieldAnn = field.GetPropertyDeclaration().Modifiers.Annotations;
                            // fieldAnn was already taken from the property before this check, but
                            // the continue leaves the rest of this member unwritten.
                            if(field.GetPropertyDeclaration().HaveFieldDecl && OutBaseVisitor.OutLanguage == LanguageType.WinCSharp )
                            {
                                continue;
                            }
                        }
                        Annotation PHPClassAttribute = ScriptHelpers.FindAnnotation(field.GetModifiers().Annotations, ResourceKeys.PhpFieldAttribute());
                        Annotation JavaAbstract = ScriptHelpers.FindAnnotation(field.GetModifiers().Annotations, ResourceKeys.JavaFieldNotEnum());
                        foreach (VariableDeclarationStatement vds in field.Vars)
                        {
                            OutPutWriter.WriteLine();
                            // For Java, the linked property's annotations are added to a new
                            // Modifiers filled from the field's modifiers, and that combined set
                            // is written for the variable.
                            if (fieldAnn != null && fieldAnn.Count > 0 && OutBaseVisitor.OutLanguage == LanguageType.WinJava)
                            {
                                Modifiers modifiers = new Modifiers();
                                field.GetModifiers().CopyTo(modifiers);
                                if (modifiers.Annotations == null)
                                {
                                    modifiers.Annotations = new List<Annotation>();
                                }
                                modifiers.Annotations.AddRange(fieldAnn);
                                OutBaseVisitor.Visit(modifiers, vds, this);                                
                            }
                            else
                            {
                                OutBaseVisitor.Visit(field.GetModifiers(), vds, this);
                            }
                            OutPutWriter.WriteWhiteSpace();
                              
                            // Fields with the PHP field annotation, or else with the Java not-enum
                            // annotation, become parameters of the generated field constructor.
                            if (PHPClassAttribute != null)  
                            {
                                if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                                {
                                    string VariableName = vds.Type.Name;
                                    // For PHP, a type name starting with the global-variable
                                    // prefix loses its first character, and the visitor's using
                                    // data is renamed to match the new name.
                                    if (VariableName.StartsWith(ResourceKeys.GlobalVariablePrefix()))
                                    {
                                        string NewName = VariableName.Substring(1);
                                        vds.Type.Name = NewName;
                                        OutBaseVisitor.ReplaceUsingDataClassName(ResourceKeys.GlobalVariable() + VariableName, ResourceKeys.VariableScopeType() + NewName);
                                    }
                                } 
                                parmList.Add(vds);
                            }
                            else if(JavaAbstract != null )
                            {
                                parmList.Add(vds);
                            }
                            // The field is visited even when it was also queued for the
                            // constructor, and the result is stored as an own property of this
                            // constructor under the variable name.
                            OutBaseVisitor.Visit(vds);
                            AddProperty(vds.VariableName, OutBaseVisitor.Result);
                        }
                    }
                }
                // Java emits the field constructors only when a parent class was found, and then
                // writes two: one with no parameters and one taking every queued field. Other
                // languages write the single full constructor whenever any field was queued.
                if (parmList.Count > 0)
                {
                    if (OutBaseVisitor.OutLanguage == LanguageType.WinJava)
                    {
                        if (ParentConstructor != null)
                        {
                            EmitFieldConstructor(OutBaseVisitor, new List<VariableDeclarationStatement>());
                            EmitFieldConstructor(OutBaseVisitor, parmList);
                        }
                    }
                    else
                    {
                        EmitFieldConstructor(OutBaseVisitor, parmList);
                    }
                }
            }
            // Member pass in declaration order. A method, exposed method or property whose name
            // the parent class declares is skipped here, because the parent's WriteMembers call at
            // the end writes that member.
            foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
            {
                if (ClassMemberDeclaration != null && ClassMemberDeclaration.GetContext() != null)
                {
                    MemberStatement ClassMember = ClassMemberDeclaration.GetContext();
                    // IsMemberDeclared checks only method and property names, so an exposed method
                    // is skipped only when the parent has a method or property of the same name.
                    if (ClassMember.Method != null && !IsMemberDeclared(ParentConstructor, ClassMember.Method.GetFunction().Name))
                    {
                        OutBaseVisitor.WriteClassOrMembersCommentAnnotation(OutPutWriter, ClassMember.Code, ClassMember.Method.GetFunction().GetModifiers().Annotations, false);
                        OutBaseVisitor.Result = this;
                        OutBaseVisitor.Visit(ClassMember.Method.GetFunction());
                    }
                    else if (ClassMember.ExposedMethod != null && !IsMemberDeclared(ParentConstructor, ClassMember.ExposedMethod.GetFunction().Name))
                    {
                        OutBaseVisitor.WriteClassOrMembersCommentAnnotation(OutPutWriter, ClassMember.Code, ClassMember.ExposedMethod.GetFunction().GetModifiers().Annotations, false);
                        OutBaseVisitor.Result = this;
                        // For PHP the comment and Result are still set before continue, but the
                        // exposed method itself is not written, and the trailing-comment check for
                        // the last member is skipped too.
                        if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                        {
                            continue;
                        }
                        OutBaseVisitor.Visit(ClassMember.ExposedMethod.GetFunction());
                    }
                    else if (ClassMember.Property != null && !IsMemberDeclared(ParentConstructor, ClassMember.Property.Name))
                    {
                        OutBaseVisitor.WriteClassOrMembersCommentAnnotation(OutPutWriter, ClassMember.Code, ClassMember.Property.Modifiers.Annotations, false);
                        if (OutBaseVisitor.OutLanguage == LanguageType.WinJava)
                        {
                            // Java output clears the property's annotation list on the declaration
                            // itself after writing its comment, so any later pass over this
                            // declaration sees no property annotations.
                            ClassMember.Property.Modifiers.Annotations.Clear();
                        }
                        else if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                        {
                            continue;
                        }
                        OutBaseVisitor.Result = this;
                        OutBaseVisitor.Visit(ClassMember.Property);
                    }
                    // Compared by reference with the last list entry, so the trailing comment of
                    // the class body is written once, after the final member.
                    if (ClassMemberDeclaration == Declaration.ClassBody.ClassMemberDeclaration[Declaration.ClassBody.ClassMemberDeclaration.Count - 1])
                    {
                        OutBaseVisitor.WriteComment(OutPutWriter, ClassMemberDeclaration.Comment);
                    }
                }
            }
            // Final declarations are written into the member writer before it is popped, so they
            // are part of CompiledTextValue.
            OutBaseVisitor.WriteLastDeclarationList(this);
            MemberWriter = OutBaseVisitor.PopWrite();
            OutBaseVisitor.OutPutWriter.AppendWriter(MemberWriter);
            CompiledTextValue = MemberWriter.ToString();
            // With a parent class found, PHP also drops the parent's using data, and the parent's
            // members are then written into the same output. The parent's own WriteMembers repeats
            // this for its parent, so each level of the chain adds its members.
            if (ParentConstructor != null)
            {
                if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                {
                    OutBaseVisitor.DeleteUsingDataByClassName(ParentConstructor.GetFunctionName());
                }
                ParentConstructor.WriteMembers(OutBaseVisitor);
            }
        }

        /// <summary>
        /// Builds a public function named after the class, with one parameter per field, each typed
        /// as the field and carrying the type annotation, and a body assigning this.&lt;name&gt; =
        /// &lt;name&gt; per field, then writes it through the visitor like any other method. An
        /// empty list gives a constructor with no parameters and an empty body.
        /// </summary>
        internal virtual void EmitFieldConstructor(OutBaseVisitor OutBaseVisitor, List<VariableDeclarationStatement> parmList )
        {
            FunctionDeclarationStatement FunsetDeclarationStatement = new FunctionDeclarationStatement();
            FunsetDeclarationStatement.Name = GetFunctionName();
            FunsetDeclarationStatement.SetModifiers(new Modifiers());
            FunsetDeclarationStatement.GetModifiers().Modify = ModifyFlags.Public;
            BlockStatement BlockStatement = new BlockStatement();
            // For a field list x, y the generated body is this.x = x followed by this.y = y,
            // matching the parameter order.
            foreach (VariableDeclarationStatement cp in parmList)
            {
                //添加类型声明
                FormalParameter fp = new FormalParameter();
                Annotation OfTypeAs = new Annotation();
                OfTypeAs.SetLabel(ResourceKeys.OfTypeAttribute());
 
                fp.Annotations.Add(OfTypeAs);
                fp.SetName(cp.VariableName);
                fp.SetParameterType(cp.Type);
                FunsetDeclarationStatement.Parameters.Add(fp);
                //赋值操作表达式，为某个变量赋值
                AssignmentExpression assignmentExpression = new AssignmentExpression();
                MemberExpression memberExpression = new MemberExpression(new PropertyExpression(cp.VariableName), new Identifier(ResourceKeys.This()));
                assignmentExpression.SetTarget(memberExpression);
                assignmentExpression.SetValue(new Identifier(cp.VariableName));
                assignmentExpression.SetOperator(AssignmentOperator.Assign);
                ExpressionStatement expressionStatement1 = new ExpressionStatement(assignmentExpression);
                BlockStatement.GetStatements().AddLast(expressionStatement1);
            }
            FunsetDeclarationStatement.Statement = BlockStatement;
            OutBaseVisitor.Visit(FunsetDeclarationStatement);
        }

        /// <summary>
        /// 检查
        /// </summary>
        internal bool IsMemberDeclared (ClassConstructor ClassConstructor , string Name)
        {
            // Having no parent class means no member is treated as inherited, so every member is
            // written locally.
            if(ClassConstructor == null  )
            {
                return false;
            }
            return ClassConstructor.HasMemberNamed(Name);
        }

        /// <summary>
        /// Matches only methods and properties by exact name; fields and exposed methods are not
        /// considered, and the first match returns true.
        /// </summary>
        internal bool HasMemberNamed(string Name)
        {
            foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
            {
                if (ClassMemberDeclaration != null && ClassMemberDeclaration.GetContext() != null )
                {
                    if(ClassMemberDeclaration.GetContext().Method != null && Name == ClassMemberDeclaration.GetContext().Method.GetFunction().Name)
                    {
                        return true;
                    }
                    if(ClassMemberDeclaration.GetContext().Property != null && Name == ClassMemberDeclaration.GetContext().Property.Name )
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 写入函数
        /// </summary>
        internal override void EmitConstructorCall(JsFunction function, OutBaseVisitor OutBaseVisitor, JsInstance[] args, MemType[] MemTypes)
        {
            // A call to the constructor function binds type parameters through OutWriteType first
            // and then takes the base emission path.
            if (function.GetFunctionName() == ResourceKeys.Constructor())
            {
                OutWriteType(function, OutBaseVisitor, args, MemTypes);
                base.EmitConstructorCall(function, OutBaseVisitor, args, MemTypes);
                return;
            }
            // ThisCall and InCall record whether the name is an own property of the constructor or
            // of its prototype.
            bool ThisCall = IsOwnProperty(function.GetFunctionName());
            bool InCall = GetPrototype().IsOwnProperty(function.GetFunctionName());
            bool Have = false;
            bool ProtoHave = false;
            // The base class is searched only when the prototype does not own the name and a base
            // exists; Have covers the base's own properties and ProtoHave covers its prototype.
            if (!InCall && !InCall && ParentObject != null)
            {
                Have = ParentObject.IsOwnProperty(function.GetFunctionName());
                JsFunction fun = ParentObject as JsFunction;
                if (fun != null)
                {
                    ProtoHave = fun.GetPrototype().IsOwnProperty(function.GetFunctionName());
                }
            }
            // The call is written at this level when the name was found here or on the base class,
            // and also when there is no base class at all, so an unknown name on a root class is
            // still written.
            if (ThisCall || InCall || Have || ProtoHave || ParentObject == null)
            {
                // For PHP, the public modifier is written when the caller is Proto or
                // ThisType, or when the function is static or const; otherwise the function
                // keyword is written.
                if (OutBaseVisitor.OutLanguage == LanguageType.WinPHP)
                {
                    if (Caller != null && (Caller == ResourceKeys.Proto() || Caller == ResourceKeys.ThisType()))
                    {
                        OutBaseVisitor.CurWriter.WriteString(ResourceKeys.PublicModifier());
                    }
                    else if (function.IsStaticOrConst())
                    {
                        OutBaseVisitor.CurWriter.WriteString(ResourceKeys.PublicModifier());
                    }
                    else
                    {
                        OutBaseVisitor.CurWriter.WriteString(ResourceKeys.FunctionKeyword());
                    }
                }
                else
                {
                    OutBaseVisitor.CurWriter.WriteNameSeparator();
                }

                // Both ParseFunctionAgain overloads run in turn, the first with args and MemTypes
                // passed by reference, so the second receives the possibly updated args.
                ParseFunctionAgain(function, OutBaseVisitor, ref args, ref MemTypes);
                ParseFunctionAgain(function, OutBaseVisitor, args);
            }
            else
            {
                // When the name is found nowhere nearby, emission is handed to the base
                // constructor, which repeats this search one level higher in the chain.
                if (ParentObject != null)
                {
                    (ParentObject as JsConstructor).EmitConstructorCall(function, OutBaseVisitor, args, MemTypes);
                }
            }
        }

        /// <summary>
        /// Runs InitStaticCore once per constructor; the flag is set even when the visitor could
        /// not run the static field initializers.
        /// </summary>
        internal void EnsureStaticInit(IZmScriptVisitor visitor)
        {
            if (!StaticInitialized)
            {
                InitStaticCore(visitor);
                StaticInitialized = true;
            }
        }

        /// <summary>
        /// Static fields are executed one variable at a time through an ExecutionVisitor, and
        /// static methods are built by BuildFunction and stored as own properties of the
        /// constructor rather than on the prototype.
        /// </summary>
        protected virtual void InitStaticCore(IZmScriptVisitor visitor)
        {
            // Member order matters: static fields run in declaration order, so a static
            // initializer can only use static fields declared above it.
            foreach (ScopedStatement ClassMemberDeclaration in Declaration.ClassBody.ClassMemberDeclaration)
            {
                if (ClassMemberDeclaration != null && ClassMemberDeclaration.GetContext() != null)
                {
                    if (ClassMemberDeclaration.GetContext().Field != null)
                    {
                        FieldDecl field = ClassMemberDeclaration.GetContext().Field;
                        if ((field.GetModifiers().Modify & ModifyFlags.Static) == ModifyFlags.Static)
                        {
                            foreach (VariableDeclarationStatement vds in field.Vars)
                            {
                                // With any other visitor type the static field initializers are
                                // skipped; because EnsureStaticInit still marks the class
                                // initialized, they are not retried later.
                                ExecutionVisitor executionVisitor = visitor as ExecutionVisitor;
                                if (executionVisitor != null)
                                {
                                    executionVisitor.ExecuteFieldDecl(vds, field, this);
                                }
                            }
                        }
                    }
                    else if (ClassMemberDeclaration.GetContext().Method != null)
                    {
                        FunctionDeclarationStatement functionst = ClassMemberDeclaration.GetContext().Method.GetFunction();
                        if ((functionst.GetModifiers().Modify & ModifyFlags.Static) == ModifyFlags.Static)
                        {
                            JsFunction function = BuildFunction(functionst);
                            // Storing static methods on the constructor is the counterpart of
                            // Initialize skipping them, so GetDescriptor finds them among the
                            // class's own properties.
                            AddProperty(functionst.Name, function);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
