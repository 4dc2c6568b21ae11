/*
 * Compiles script source into method definitions whose bodies are flow models. CompileScript
 * creates a compiler and its builder, and TryCompileSource cuts the script at the first separator,
 * wraps it in fixed lines chosen by act, parses it and calls LoadUnit. LoadUnit sends each class
 * or interface method to EmitFunction. EmitFunction fills a MethodDef on the builder's ClassDef
 * from modifiers, annotations and parameters, installs a fresh TypeRegistry as FlowModel and walks
 * the body with the Visit methods. Those methods pass results only through the shared CurrentValue
 * field, and statement nodes are linked into a chain through LineEndWriter.Child.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using QuanoTec.Flow;
using QuanoTec;

using DallaRen;
using DallaRen.Expressions;
using DallaRen.Native;

using QuanoTec.Sys;
using QuanoTec.Sys.Global;

using Newtonsoft.Json;

namespace Nodes
{
    /// <summary>
    /// 类:脚本流程序列化流程类
    /// <para>
    ///   ZmScript流程图脚本序列化类
    /// </para>
    /// </summary>
    internal class FlowCompiler : Storage.IStatementVisitor
    {
        /// <summary>
        /// Holds the builder whose ClassDef collects every MethodDef this compiler produces.
        /// InitWriter must run before any EmitFunction call, because GetResult reads
        /// Writer.ClassDef and EmitFunction adds its method there.
        /// </summary>
        public App.Export.ScriptBuilder Writer { get; set; }
        #region ScriptGenerate
        /// <summary>
        /// EmitFunction compares moduleKind against the same key axhz, and only on a match do
        /// return-kind annotations take effect. CompileScript overwrites both fields before
        /// compiling, so these initial values matter only for a compiler built another way.
        /// </summary>
        public string moduleKind = Core2.ResourceKeys.axhz();
        public string moduleName = Core2.ResourceKeys.boaj();
        /// <summary>
        /// The block visitor sets this to each child statement in turn and restores the outer value
        /// after the loop, so a nested block leaves its parent's statement in place when it
        /// returns.
        /// </summary>
        public DallaRen.Expressions.Statement CurrentStatement { get; set; }

        /// <summary>
        /// 保存脚本流程结果
        /// </summary>
        public App.Export.TypeRegistry FlowModel { get; set; }

        /// <summary>
        /// Single result slot shared by every visitor method. Each Visit overwrites it, so a caller
        /// must read it right after Accept and before the next Accept. It can hold an identifier or
        /// type text as a string, a PropertyReference, a flow node, or null.
        /// </summary>
        public object CurrentValue { get; set; }

        /// <summary>
        /// Every EmitFunction call adds to this same ClassDef, so after LoadUnit it holds one
        /// MethodDef per compiled function, in source order.
        /// </summary>
        public ClassDef GetResult()
        {
            return Writer.ClassDef;
        }

        /// <summary>
        /// Gives the compiler a new, reset builder. Calling it again discards every method
        /// collected so far.
        /// </summary>
        private void InitWriter()
        {
            Writer = new App.Export.ScriptBuilder();
            Writer.Reset();
        }

        /// <summary>
        /// Works on its own builder, with no compiler and no parsing. The output is whatever
        /// BuildScript emits for a reset builder to which no methods were added.
        /// </summary>
        internal static string GenerateEmptyScript()
        {
            App.Export.ScriptBuilder builder = new App.Export.ScriptBuilder();
            builder.Reset();
            _ = builder.ClassDef;//得到所有流程汇总信息

            return builder.BuildScript(LanguageType.ZmScript);
        }

        /// <summary>
        /// Compiles script text taken from resource values with act 1, then renders the resulting
        /// ClassDef as a method block into an in-memory string builder. Writing that text to disk
        /// is gated by the writeToFile flag.
        /// </summary>
        internal static void ExportScriptFile()
        {
            string projectType = Core2.ResourceKeys.axhz();
            string keyScript = Core2.ResourceKeys.bdcd();
            bool writeToFile = false;
            string scriptText = Core2.ResourceKeys.boad();

            ClassDef classDef = CompileScript(projectType, keyScript, scriptText, 1);
            System.Text.StringBuilder output = new System.Text.StringBuilder();

            App.Export.CodeBuilder.WriteMethodBlock(projectType, Core2.ResourceKeys.azlx(), classDef, keyScript, output);

            if (writeToFile)
            {
                System.IO.File.WriteAllText(Core2.ResourceKeys.boae() + keyScript + Core2.ResourceKeys.avna(), output.ToString(), System.Text.Encoding.UTF8);
            }
        }

        /// <summary>
        /// 方法：生成脚本方法
        /// <para>生成脚本方法</para>
        /// </summary>
        /// <param name="act">1生成普通的流程脚本，2生成类脚本，项目脚本</param>
        public static ClassDef CompileScript(string projectType, string keyScript, string scriptText, int act)
        {
            // A failed compile reaches the caller only as a null return. The message text stays in
            // this local builder.
            System.Text.StringBuilder errors = new System.Text.StringBuilder();
            FlowCompiler compiler = new FlowCompiler();
            compiler.InitWriter();

            // Both fields are set before TryCompileSource runs, because EmitFunction reads
            // moduleKind while the unit is loaded.
            compiler.moduleName = keyScript;
            compiler.moduleKind = projectType;

            // The act value decides the wrapper: 1 adds four lines before the script and one after
            // it, 2 adds six before and two after, and 0 or less compiles the text as is.
            if (!TryCompileSource(compiler, scriptText, compiler.moduleName, act, errors))
            {
                return null;
            }
            return compiler.GetResult();
        }

        /// <summary>
        /// Returns true both on success and when there is nothing to compile. In the empty case
        /// LoadUnit is never called, so the compiler's ClassDef stays empty. It returns false only
        /// when parsing or loading throws, after appending a message to errors.
        /// </summary>
        public static bool TryCompileSource(FlowCompiler compiler, string script, string sourceName, int act, System.Text.StringBuilder errors)
        {
            if (string.IsNullOrEmpty(script)) {
                return true;//无脚本，返回

            }

            // Only the text before the first separator is compiled. The class separator is checked
            // first, so the method separator is looked for only when the class separator is
            // absent. For "A<sep>B" the compiled text is "A". If the script begins with the
            // separator, part 0 is empty and the method returns true.
            if (script.Contains(AppEnvironment.SplitClassScript))
            {
                script = script.Split(AppEnvironment.SplitClassScript)[0];
                if (string.IsNullOrEmpty(script))
                {
                    return true;//无脚本，返回
                }
            }
            else if (script.Contains(AppEnvironment.SplitMethodScript))
            {
                script = script.Split(AppEnvironment.SplitMethodScript)[0];
                if (string.IsNullOrEmpty(script))
                {
                    return true;//无脚本，返回
                }
            }

            int lineBaseLen = 0;
            System.Text.StringBuilder source = new System.Text.StringBuilder();
            // The first four prefix lines are written for every positive act. Each AppendLine adds
            // exactly one line and one count, which keeps lineBaseLen equal to the number of lines
            // ahead of the script.
            if (act > 0)
            {//对于类的函数，需要先写入类引用名称，对于项目，需要先写入项目名称
                source.AppendLine(Core2.ResourceKeys.beem());
                lineBaseLen++;
                source.AppendLine(Core2.ResourceKeys.been());
                lineBaseLen++;
                source.AppendLine(Core2.ResourceKeys.beeo());
                lineBaseLen++;
                source.AppendLine(Core2.ResourceKeys.aiyn());
                lineBaseLen++;

                if (act == 2)
                {//类脚本带入流程脚本，需要强制独立执行类名称
                    source.AppendLine(Core2.ResourceKeys.beep());
                    lineBaseLen++;

                    source.AppendLine(Core2.ResourceKeys.aiyn());
                    lineBaseLen++;
                }
            }
            //追加内容：行
            source.AppendLine(script);
            // The closing lines come after the script, so they do not shift its line numbers and
            // are not counted. Act 2 writes ahoy twice, matching its two extra opening lines, and
            // act 1 writes it once.
            if (act > 0)
            {
                if (act == 2)
                {//类脚本带入流程脚本，需要强制独立执行类名称
                    source.AppendLine(Core2.ResourceKeys.ahoy());
                }
                source.AppendLine(Core2.ResourceKeys.ahoy());
            }

            try
            {
                // LoadUnit runs inside the same try block as the parser. Exceptions thrown while
                // the flow is built, such as NotSupportedException from an unsupported node, are
                // therefore caught and reported like parse errors.
                CompilationUnit unit = Binding.ScriptParser.Parse(source.ToString(), sourceName, true);
                compiler.LoadUnit(unit);
            }
            catch (DallaRen.DallaRenException ze)
            {
                // Only DallaRenException carries a position. Its line is shifted by lineBaseLen
                // and joined with the column between two fixed separators. Any other exception
                // contributes just its message.
                errors.Append(ze.Message + Core2.ResourceKeys.aksa() + (ze.Line - lineBaseLen) + Core2.ResourceKeys.aksb() + ze.Col);
                return false;
            }
            catch (Exception se)
            {
                errors.Append(se.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The struct part is tested first, so a declaration that has both a struct and an
        /// interface part is treated as a class. Enum declarations are handed to this visitor
        /// through Accept, not to ProcessClassMembers. Declarations with none of the three parts
        /// are skipped.
        /// </summary>
        public void LoadUnit(DallaRen.Expressions.CompilationUnit expression)
        {

            foreach (TypeDeclaration typeDeclaration in expression.TypeDeclarations)
            {
                //类定义：ClassDeclaration:Statement1 
                if (typeDeclaration.StructPart != null)
                {
                    ProcessClassMembers(expression, typeDeclaration, typeDeclaration.StructPart.GetName());

                }//枚举：EnumDeclaration
                else if (typeDeclaration.EnumPart != null)
                {
                    typeDeclaration.EnumPart.Accept(this);
                }//接口：InterfaceDeclaration
                else if (typeDeclaration.InterfacePart != null)
                {
                    ProcessClassMembers(expression, typeDeclaration, typeDeclaration.InterfacePart.Name);
                }
            }
        }

        /// <summary>
        /// 后续要继承，所以需要virtual
        /// </summary>
        /// <param name="expression"></param>
        /// <param name="typeDeclaration"></param>
        /// <param name="className">类名称</param>
        public virtual void ProcessClassMembers(DallaRen.Expressions.CompilationUnit expression, DallaRen.Expressions.TypeDeclaration typeDeclaration, string className)
        {
            //接口：只有函数声明，没有类体
            if (typeDeclaration.StructPart == null)
            {
                // With no struct part, the declaration is treated as an interface. Each declared
                // method is emitted with its own Code text, which EmitFunction uses to resolve the
                // comment from annotations.
                foreach (DallaRen.Expressions.FunctionDeclarationStatement method in typeDeclaration.InterfacePart.Methods)
                {
                    EmitFunction(method.Code, method);
                }
                return;
            }
            //1、把作用域定位到父类的子类中
            foreach (Binding.ScopedStatement fixedClassMemberNode in typeDeclaration.StructPart.ClassBody.Items)
            {
                //a、函数
                if (fixedClassMemberNode.GetContext().Method != null)
                {//FunctionDeclarationStatement 
                    // Only class body items whose context carries a Method are emitted, so every
                    // other kind of member is skipped here.
                    EmitFunction(fixedClassMemberNode.GetContext().Code, fixedClassMemberNode.GetContext().Method.GetFunction());
                }
            }
        }

        /// <summary>
        /// 函数声明
        /// </summary>
        /// <param name="statement"></param>
        public void EmitFunction(string typeFullName, DallaRen.Expressions.FunctionDeclarationStatement statement)
        {
            // The MethodDef joins the shared ClassDef before any field is set. Every later step
            // writes into an entry that is already part of the result.
            MethodDef method = GetResult().AddMethod();
            //0、注释
            List<DallaRen.Expressions.Annotation> annotations = statement.GetModifiers().Annotations;
            // The resolved text is parsed only when it is non-empty. hasComment then decides
            // whether the rules, parameter notes and examples gathered below are used at all.
            string commentText = Utilities.ScriptHelpers.ResolveNameFromAnnotations(typeFullName, annotations);
            bool hasComment = false;
            List<string> rules = new List<string>();
            Dictionary<string, List<string>> paramComments = new Dictionary<string, List<string>>();
            List<string> examples = new List<string>();
            if (!string.IsNullOrEmpty(commentText))
            {
                hasComment = OutBaseVisitor.ParseClassOrMembersCommentIsOk(commentText, rules, paramComments, examples);
            }


            //1、函数基本信息：访问权限，静态标志，返回类型，函数名，参数类型
            DallaRen.Expressions.Modifiers modifiers = statement.GetModifiers();

            //获取注释
            List<string> modifierNameList = new List<string>();
            foreach (DallaRen.Expressions.Annotation annotation in modifiers.Annotations)
            {
                modifierNameList.Add(annotation.GetLabel());
            }
            //s2、函数访问权限
            string accessLevel = Core2.ResourceKeys.ahwu();
            // The test flags == (flags | X) holds exactly when every bit of X is already set.
            // Public is tested first, so flags holding both Public and Private give the Public
            // value. When none of the three is set, the value stays the default, which is the same
            // key as Public.
            if (modifiers.ModifierFlags == (modifiers.ModifierFlags | DallaRen.Expressions.ModifyFlags.Public))
            {
                accessLevel = Core2.ResourceKeys.ahwu();
            }
            else if (modifiers.ModifierFlags == (modifiers.ModifierFlags | DallaRen.Expressions.ModifyFlags.Private))
            {
                accessLevel = Core2.ResourceKeys.ahws();
            }
            else if (modifiers.ModifierFlags == (modifiers.ModifierFlags | DallaRen.Expressions.ModifyFlags.Protected))
            {
                accessLevel = Core2.ResourceKeys.ahwt();
            }
            method.Access = accessLevel;

            //s3、函数作用域
            string memScope = Core2.ResourceKeys.akjy();
            // Static is tested on its own, so it combines freely with any access level chosen
            // above.
            if (modifiers.ModifierFlags == (modifiers.ModifierFlags | DallaRen.Expressions.ModifyFlags.Static))
            {
                memScope = Core2.ResourceKeys.ahxe();
            }
            method.Modifier = memScope;

            //s4、函数类型
            string memType = Core2.ResourceKeys.akjy();
            // Abstract is tested before Sealed, so flags carrying both record the abstract value.
            // With neither, the same default key as the scope is kept.
            if (modifiers.ModifierFlags == (modifiers.ModifierFlags | DallaRen.Expressions.ModifyFlags.Abstract))
            {
                memType = Core2.ResourceKeys.aifz();
            }
            else if (modifiers.ModifierFlags == (modifiers.ModifierFlags | DallaRen.Expressions.ModifyFlags.Sealed))
            {
                memType = Core2.ResourceKeys.aifw();
            }
            method.ExtraModifier = memType;

            {
                //s6、函数泛型
                string funcGenerictype = Core2.ResourceKeys.ahpr();
                TypeParameters funcTypeParameters = statement.GetTypeParameters();
                // The suffix is built only when at least one type parameter exists. Parameters T
                // and U give aihh + "T" + aixa + "U" + aihj, and this suffix is appended to the
                // method name below.
                if ((funcTypeParameters != null) && (funcTypeParameters.TypeParameterList != null) && (funcTypeParameters.TypeParameterList.Count >= 1))
                {
                    List<string> genericList = new List<string>();
                    foreach (TypeParameter genericItem in funcTypeParameters.TypeParameterList)
                    {
                        genericList.Add(genericItem.Name);
                    }
                    if (genericList.Count > 0)
                    {
                        funcGenerictype = Core2.ResourceKeys.aihh() + string.Join(Core2.ResourceKeys.aixa(), genericList.ToArray()) + Core2.ResourceKeys.aihj();
                    }
                }

                //s2、函数返回类型
                string returnType = Core2.ResourceKeys.ahxr();
                // A return type whose TypeName equals that of MemType.CreateDefault() is recorded as
                // ahxr. Any other type, including a null one, goes through Visit(MemType). That
                // yields the type name plus its generic suffix, or ahpr for null.
                if ((statement.GetReturnType() != null) && (statement.GetReturnType().TypeName == DallaRen.Expressions.MemType.CreateDefault().TypeName))
                {
                    returnType = Core2.ResourceKeys.ahxr();
                }
                else
                {
                    Visit(statement.GetReturnType());
                    // CurrentValueText reads the text that Visit(MemType) just left in
                    // CurrentValue, before any other visit can replace it.
                    returnType = CurrentValueText();
                }
                method.TypeName = returnType;

                //s3、函数名称
                string cmmName = statement.Name;
                method.Name = cmmName + funcGenerictype;

                //按顺序把参数录入进去 
                foreach (FormalParameter arg in statement.Parameters)
                {

                    // A parameter's Kind starts as amhy. It becomes bnzy as soon as one
                    // annotation's label equals bjbb, and the loop stops at that first match.
                    string paramRequirement = Core2.ResourceKeys.amhy();
                    if (arg.Annotations != null)
                    {
                        foreach (Annotation on in arg.Annotations)
                        {
                            if (on.GetLabel() == Core2.ResourceKeys.bjbb())
                            {
                                paramRequirement = Core2.ResourceKeys.bnzy();
                                break;
                            }
                        }
                    }

                    // The parameter type text comes from the shared slot right after the visit, in
                    // the same way as the return type.
                    Visit(arg.GetParameterType());
                    string funcArgType = CurrentValueText();

                    //从注释实体中获取参数说明
                    string argPropertyName = arg.GetName();
                    string zhushiStr = Core2.ResourceKeys.ahpr();
                    // A description is attached only when the comment parsed and holds an entry
                    // under the parameter's exact name. Several lines for one parameter are joined
                    // with aiym, and all other parameters get ahpr.
                    if (hasComment)
                    {
                        if (paramComments.ContainsKey(argPropertyName))
                        {//必有
                            zhushiStr = string.Join(Core2.ResourceKeys.aiym(), paramComments[argPropertyName]);
                        }
                    }
                    method.AddParameter(argPropertyName, funcArgType, zhushiStr).Kind = paramRequirement;

                }

                //追加js实现的数据类型
                string returnRequirement = Core2.ResourceKeys.amhy();
                // Return annotations count only for the axhz module kind. They are checked in the
                // order boaf, boag, aize, so the first label present decides the Kind. Otherwise
                // it stays amhy.
                if (moduleKind == Core2.ResourceKeys.axhz())
                {
                    if (modifierNameList.Contains(Core2.ResourceKeys.boaf()))
                    {
                        returnRequirement = Core2.ResourceKeys.bkcq();
                    }
                    else if (modifierNameList.Contains(Core2.ResourceKeys.boag()))
                    {
                        returnRequirement = Core2.ResourceKeys.aqbw();
                    }
                    else if (modifierNameList.Contains(Core2.ResourceKeys.aize()))
                    {
                        //struct
                        returnRequirement = Core2.ResourceKeys.bkcs();
                    }
                }
                method.Kind = returnRequirement;

                //s6、加入代码设计约定：要求有注释，有处理标准，有示例标准
                method.Prefix = Core2.ResourceKeys.ahpr();
                method.Body = Core2.ResourceKeys.ahpr();
                method.Condition = Core2.ResourceKeys.ahpr();
                if (hasComment)
                {
                    if (rules.Count > 0)
                    {
                        method.Condition = string.Join(Core2.ResourceKeys.aiym(), rules); //内部语序约定
                    }
                }
                method.ElseText = Core2.ResourceKeys.ahpr();
                if (hasComment)
                {
                    if (examples.Count > 0)
                    {
                        method.ElseText = string.Join(Core2.ResourceKeys.aiym(), examples);//示例给定
                    }
                }
            }

            //1、函数流程脚本
            if (statement.Statement != null)
            {
                // A function with a body gets its own catalog and registry, and the registry
                // becomes FlowModel. Every node created while visiting this body is therefore set
                // up against this function's variables. A function without a body keeps the Body
                // value assigned above.
                ItemCatalog catalog = new ItemCatalog();
                App.Export.TypeRegistry registry = new App.Export.TypeRegistry();
                registry.SetItems(catalog.FieldSets);

                //1、发送变量
                this.FlowModel = registry;

                //2、前置方法
                foreach (ParamDef itemRVarInfo in method.parameters)
                {
                    // Parameters are registered first, in declaration order, with their types and
                    // descriptions. Identifiers in the body that name a parameter then find it
                    // already in the registry.
                    registry.AddItem(itemRVarInfo.Name, itemRVarInfo.TypeName
                        , Core2.ResourceKeys.ahpr(), itemRVarInfo.Text);
                }

                //3、返回
                registry.AddItem(Core2.ResourceKeys.ahxj(), Core2.ResourceKeys.ahpr()
                            , Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());
                //4、后置方法 定义ActionTag变量方便流程的跳转；
                registry.AddItem(Core2.ResourceKeys.ajca(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

                // The block visitor leaves the head of its statement chain in CurrentValue.
                // TakeCodeBlock hands that head back, or null when the block produced nothing.
                Visit(statement.Statement as BlockStatement);
                CodeGen.Pages.LineEndWriter body = TakeCodeBlock();
                if (body != null)
                {
                    catalog.Entries.Add(body);

                    LanguageType languageType = LanguageType.ZmScript;
                    string header = Core2.ResourceKeys.ahpr();
                    string footer = Core2.ResourceKeys.ahpr();
                    // RenderModel fills header and footer through ref. JoinMethodScript then
                    // combines the rendered code, header, the catalog's JSON and the footer into
                    // the method body.
                    string code = App.Export.ScriptCodeGen.RenderModel(catalog, AppEnvironment.CurGlobal, languageType, ref header, ref footer);
                    method.Body = DataAccess2.SheetCodeGenerator.JoinMethodScript(code, header, catalog.ToJson(), footer, Core2.ResourceKeys.ahpr());
                }
                else
                {
                    method.Body = Core2.ResourceKeys.ahpr();
                }
            }
        }

        #region 不需要的部分了
        /// <summary>
        /// Intentionally empty and leaves CurrentValue unchanged. Functions are compiled through
        /// EmitFunction, not through this visitor method.
        /// </summary>
        public void Visit(DallaRen.Expressions.FunctionDeclarationStatement expression)
        {

        }
        #endregion

        /// <summary>
        /// 赋值表达式
        /// <para>a.b.e.c = ef.dd;</para>
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.AssignmentExpression statement)
        {
            //左标识信息，可采集成功集合
            statement.GetTarget().Accept(this);
            // The target's result is copied out before the value is visited, because that visit
            // overwrites CurrentValue.
            object lValue = CurrentValue;

            //右标识信息，可采集成功集合
            statement.GetValue().Accept(this);
            object rValue = CurrentValue;

            //运算符：对象类型运算
            if (statement.GetOperator() == DallaRen.Expressions.AssignmentOperator.Assign)
            {//左右标识解析
                // Only plain assignment is handled. A bare name target, as in a = b, becomes a
                // ChildWithValueNode that holds the variable from GetOrAddVariable("a") and a
                // child built by ToNode from the right side. A PropertyReference target takes the
                // branch below, and any other target or operator throws NotSupportedException.
                if (lValue is string)
                {
                    if (rValue is CodeGen.Pages.NodeBase || rValue is string)
                    {
                        ActionModels.ChildWithValueNode flowElement = (ActionModels.ChildWithValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgr());
                        flowElement.ApplyDefaults(FlowModel);
                        flowElement.SetValue(FlowModel.GetOrAddVariable((string)lValue));
                        flowElement.SetChild(ToNode(rValue));
                        CurrentValue = flowElement;
                        return;
                    }
                }
                if (lValue is PropertyReference)
                {
                    if (rValue is CodeGen.Pages.NodeBase || rValue is string)
                    {
                        PropertyReference propertyRef = (PropertyReference)lValue;
                        //变量对象的第一个属性
                        ActionModels.ReferenceNode2 flowCmmPropertyValueIAssignActivity = (ActionModels.ReferenceNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awuz());
                        flowCmmPropertyValueIAssignActivity.ApplyDefaults(FlowModel);
                        // Target is cast to string, so the owner must have come from an identifier
                        // visit, as in obj.p = v. Alias is then obj's registered variable and
                        // Name2 is the property name p.
                        flowCmmPropertyValueIAssignActivity.Alias = FlowModel.GetOrAddVariable((string)propertyRef.Target);
                        flowCmmPropertyValueIAssignActivity.Name2 = propertyRef.Expression.GetName();
                        flowCmmPropertyValueIAssignActivity.Target = ToNode(rValue);
                        CurrentValue = flowCmmPropertyValueIAssignActivity;
                        return;
                    }
                }
                throw new System.NotSupportedException();
            }
            else
            {
                throw new System.NotSupportedException();
            }
        }

        /// <summary>
        /// 块状逻辑
        /// <para>循环、判断等包含的具体逻辑</para>
        /// <para>1、将多个单句合并为一个整体</para>
        /// <para>2、初始化、指示器，当前状态，前置，后置等</para>
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.BlockStatement statement)
        {
            // Each child contributes up to three links in order: its Code text, its own result and
            // its Comment text. Each is merged only when it yields a code block. Afterwards
            // CurrentValue holds the head of the chain, or null when nothing was produced, and the
            // caller's CurrentStatement is restored.
            Statement preStatement = CurrentStatement;
            CodeGen.Pages.LineEndWriter wholeStatement = null;
            CodeGen.Pages.LineEndWriter endStatement = null;
            foreach (Statement childItem in statement.GetStatements())
            {
                //1、设置起手状态
                CurrentStatement = childItem;
                // Clearing the slot means a child starts with no leftover value from the statement
                // before it.
                CurrentValue = null;

                //2、前置初始化处理
                EmitCodeText(childItem.Code);
                MergeStatement(ref wholeStatement, ref endStatement);

                //3、中间处理
                childItem.Accept(this);
                MergeStatement(ref wholeStatement, ref endStatement);

                //4、追加后置处理
                EmitCodeText(childItem.Comment);
                MergeStatement(ref wholeStatement, ref endStatement);
            }
            //父级赋值回赋
            CurrentStatement = preStatement;
            CurrentValue = wholeStatement;
        }

        /// <summary>
        /// 手中代码表达式
        /// </summary>
        /// <param name="wholeCodeExpression"></param>
        /// <param name="endCodeExpression"></param>
        private void MergeStatement(ref CodeGen.Pages.LineEndWriter wholeCodeExpression, ref CodeGen.Pages.LineEndWriter endCodeExpression)
        {
            //合并操作
            CodeGen.Pages.LineEndWriter thisStatement = TakeCodeBlock();
            // The head and tail are kept separately, so appending costs one step. For blocks A, B
            // and C, the head is A, A.Child is B, B.Child is C and the tail ends at C. Values that
            // TakeCodeBlock cannot turn into a block are dropped.
            if (thisStatement != null)
            {
                if (wholeCodeExpression == null)
                {
                    wholeCodeExpression = thisStatement;//并赋值为第一个部分
                    endCodeExpression = thisStatement;//结尾部分，用于下一个结语的级联
                }
                else
                {
                    endCodeExpression.Child = thisStatement;
                    endCodeExpression = thisStatement;
                }
            }
        }

        //表示没有值流程，如double a;
        private void EmitCodeText(string inValue)
        {
            // Empty or null text leaves CurrentValue null, so the merge that follows adds nothing.
            // Otherwise the text is wrapped in a single-string node.
            if (!string.IsNullOrEmpty(inValue))
            {
                ActionModels.SingleStringNode flowGotoIfElseActivityContent = (ActionModels.SingleStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtt());
                flowGotoIfElseActivityContent.ApplyDefaults(FlowModel);

                if (inValue.StartsWith(Core2.ResourceKeys.ahrc()))
                {
                    // TrimStart removes every leading slash, not just the ones in the matched
                    // prefix, so "///x" becomes "x".
                    inValue = inValue.TrimStart('/');
                }
                // Replacements run left to right: ahyc and ahyd both become aiym, then aiww
                // becomes aiyr.
                inValue = inValue.Replace(Core2.ResourceKeys.ahyc(), Core2.ResourceKeys.aiym())
                    .Replace(Core2.ResourceKeys.ahyd(), Core2.ResourceKeys.aiym())
                    .Replace(Core2.ResourceKeys.aiww(), Core2.ResourceKeys.aiyr());
                flowGotoIfElseActivityContent.SetValue(inValue);
                this.CurrentValue = flowGotoIfElseActivityContent;
            }
            else
            {
                this.CurrentValue = null;
            }
        }

        /// <summary>
        /// 跳出
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.BreakStatement statement)
        {
            // Break and continue differ only in the keyword given to CreateFlowControl. Both
            // produce the same node kind.
            CurrentValue = CreateFlowControl(Core2.ResourceKeys.ahzo());
        }

        /// <summary>
        /// 后续方法
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.ContinueStatement statement)
        {
            CurrentValue = CreateFlowControl(Core2.ResourceKeys.aiac());
        }

        /// <summary>
        /// Builds the node used for loop jumps. The keyword is its whole content, and there is no
        /// target or condition.
        /// </summary>
        private object CreateFlowControl(string keyword)
        {
            PageGeneration.ScriptNode flowRecursionIfElseObj = (PageGeneration.ScriptNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awua());
            flowRecursionIfElseObj.ApplyDefaults(FlowModel);
            flowRecursionIfElseObj.SetValue(keyword);
            return flowRecursionIfElseObj;
        }



        /// <summary>
        /// 后续方法
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.DoWhileStatement expression)
        {
            // Throwing here aborts the entire compilation. The exception travels up to
            // TryCompileSource, which records its message and returns false.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 空表达式
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.EmptyStatement expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Forwards to the inner expression, whose result stays in CurrentValue for the enclosing
        /// block to merge.
        /// </summary>
        public void Visit(DallaRen.Expressions.ExpressionStatement statement)
        {
            statement.GetExpression().Accept(this);
        }

        #region ForEach In Statement

        /// <summary>
        /// <para>示例：foreach (var  item in dsEnumObj) {},</para>
        /// <para>翻译体：遍历（）{}</para> 
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.ForEachInStatement statement)
        {
            //本规则：遍历 的执行标识器采用 表达式Statement封装
            AndroidWriting.PairNode flowForeachlistItemStatementObj = (AndroidWriting.PairNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhx());
            // Loop variable, collection and body are read in that order, and each value is taken
            // from CurrentValue right after its own visit.
            flowForeachlistItemStatementObj.ApplyDefaults(FlowModel);

            //1、获取需要遍历的东西
            //常规声明
            if (statement.InitialisationStatement is DallaRen.Expressions.VariableDeclarationStatement)
            {
                //调整为常规的语法树设计：AST声明，AST赋值两段执行
                statement.InitialisationStatement.Accept(this);
                // The declaration visit registers the loop variable in FlowModel. A declaration
                // without an initializer, as in foreach (var item in list), leaves a ReferenceNode
                // whose registered name becomes the node's BindingName.
                ActionModels.ReferenceNode flowActionObj = CurrentValue as ActionModels.ReferenceNode;
                flowForeachlistItemStatementObj.BindingName = flowActionObj.GetReference();
            }
            else if (statement.InitialisationStatement is DallaRen.Expressions.Identifier)
            {
                //以表达式声明
                ((Identifier)statement.InitialisationStatement).GetName();
                throw new System.Exception(Core2.ResourceKeys.ahpr());
            }
            else
            {
                throw new System.NotSupportedException(Core2.ResourceKeys.bect());
            }

            statement.GetCollection().Accept(this);//Expression
            // ConvertToNode turns a bare collection name into a variable node through
            // GetOrAddVariable. A node that is already built is used as is.
            flowForeachlistItemStatementObj.SetChildNode(ConvertToNode());//Accept参数


            statement.Statement.Accept(this);//内部循环循环，需要反复执行
            // The body's statement chain is stored as the node's extra part. It is taken
            // immediately, before CurrentValue is replaced with the loop node.
            flowForeachlistItemStatementObj.SetExtraNode(TakeCodeBlock());//Exe参数

            CurrentValue = flowForeachlistItemStatementObj;
        }
        #endregion


        /// <summary>
        /// <para>循环语义：为了防止无限循环，必须提供明确的变量与表达式</para>
        /// <para>for(var  i=0; i<=100; i++){sm=s+1} </para>
        /// 
        /// <para>翻译：作为subject（背景）对象：（以下的关键词和参数全部自定义）</para>
        /// <para>subject.在subject下初始化循环变量</para>
        /// <para>subject.条件循环表达式</para>
        /// <para>subject.条件循环中的常规语句</para>
        /// <para>subject.循环变量i的控制</para>
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.ForStatement statement)
        {
            // For for (var i = 0; i <= 100; i++), the single initializer yields a KeyedLookupNode.
            // Its registered name for i becomes BindingName and its value, the literal 0, becomes
            // the primary child. The condition must leave a comparison node, of which only the
            // right side, 100, is kept as the secondary child.
            AndroidWriting.CompositeNode flowForStatementObj = (AndroidWriting.CompositeNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcyc());
            flowForStatementObj.ApplyDefaults(FlowModel);

            //封装循环条件初始化逻辑
            bool isManyItemsAssignSign = false;
            // Only a comma statement with more than one part takes this path. Its Accept is made
            // without reading any result, and the single-initializer branch below is skipped.
            if (statement.InitialisationStatement != null &&
                statement.InitialisationStatement is DallaRen.Expressions.CommaOperatorStatement &&
                ((DallaRen.Expressions.CommaOperatorStatement)statement.InitialisationStatement).GetStatements().Count > 1)
            {//多部分组合定义
                isManyItemsAssignSign = true;
                statement.InitialisationStatement.Accept(this);
            }

            if (!isManyItemsAssignSign && statement.InitialisationStatement != null)
            {
                statement.InitialisationStatement.Accept(this);
                ActionModels.KeyedLookupNode flowActionObj = CurrentValue as ActionModels.KeyedLookupNode;
                flowForStatementObj.BindingName = flowActionObj.GetReference();
                flowForStatementObj.SetPrimaryChild(flowActionObj.GetExpression());
            }
            //发送循环判断条件
            if (statement.GetCondition() != null)
            {
                statement.GetCondition().Accept(this);//Expression
                PageGeneration.DictionaryTypeSpec condBinnaryExpressionObj = CurrentValue as PageGeneration.DictionaryTypeSpec;
                flowForStatementObj.SetSecondaryChild(condBinnaryExpressionObj.ValueType);
            }

            //发送循环引起变量的变化
            if (statement.GetIncrement() != null)
            {//如果有循环表达式，必然需要增加循环过程，如果没有则直接在当前下次传入固定值
                statement.GetIncrement().Accept(this);//Expression
                // Whenever an increment exists, it is visited and the stored step is a number
                // literal built from "1" plus ahpr. The step is the same for any increment
                // expression.
                flowForStatementObj.SetTertiaryChild(CreateNumberLiteral(1.ToString(), Core2.ResourceKeys.ahpr()) as PageGeneration.LiteralBlock);
            }

            statement.Statement.Accept(this);
            // The loop body's chain becomes the fallback node, taken right after the body visit
            // and before CurrentValue becomes the loop node.
            flowForStatementObj.SetFallbackNode(TakeCodeBlock());

            CurrentValue = flowForStatementObj;
        }

        #region If Statement

        /// <summary>
        /// if表达式中可能存在ZmScript.Expressions.IfStatement下的条件表达式
        /// <para> 如：if (sm > 0) {...} else if (bpond == true){...} else {}</para>
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.IfStatement statement)
        {
            // The condition becomes KeyNode and the then-branch chain becomes ItemNode. For if (a)
            // X else if (b) Y else if (c) Z else W, the inner if (c) holds c/Z with footer W. The
            // middle adds c/Z to its lists, and the outer adds b/Y and then c/Z, with Count 2 and
            // footer W.
            PageGeneration.TableNode flowIfElseActivityObj = (PageGeneration.TableNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgo());
            flowIfElseActivityObj.ApplyDefaults(FlowModel);


            statement.GetCondition().Accept(this);
            flowIfElseActivityObj.KeyNode(ConvertToNode());

            statement.GetThenBranch().Accept(this);
            flowIfElseActivityObj.ItemNode(TakeCodeBlock());

            if (statement.GetElseBranch() != null)
            {
                // Marking the nested if before visiting it tells the node kind it is an else-if
                // link. Its result is flattened into this node rather than kept as a nested
                // branch.
                if (statement.GetElseBranch() is DallaRen.Expressions.IfStatement)
                {
                    ((DallaRen.Expressions.IfStatement)statement.GetElseBranch()).IsIfElse = true;
                    statement.GetElseBranch().Accept(this);

                    PageGeneration.TableNode flowBranchTreeConValueObj = CurrentValue as PageGeneration.TableNode;
                    flowIfElseActivityObj.Keys().Add(flowBranchTreeConValueObj.KeyNode());
                    flowIfElseActivityObj.Items().Add(flowBranchTreeConValueObj.ItemNode());

                    // The nested node's own key and item were added just above. Its list entries,
                    // from deeper else-if links, follow, which keeps conditions and branches in
                    // source order.
                    if (flowBranchTreeConValueObj.Keys().Count > 0)
                    {
                        flowIfElseActivityObj.Keys().AddRange(flowBranchTreeConValueObj.Keys());
                        flowIfElseActivityObj.Items().AddRange(flowBranchTreeConValueObj.Items());
                    }
                    flowIfElseActivityObj.Count(flowIfElseActivityObj.Keys().Count);

                    // A final plain else can only sit at the deepest link. Its footer is copied
                    // upward one level per link, so the outermost node ends up holding it.
                    if (flowBranchTreeConValueObj.IsEnabled())
                    {
                        flowIfElseActivityObj.IsEnabled(true);
                        flowIfElseActivityObj.FooterNode(flowBranchTreeConValueObj.FooterNode());
                    }

                }
                else
                {
                    statement.GetElseBranch().Accept(this);

                    // A plain else enables the footer and stores the else-branch chain there.
                    flowIfElseActivityObj.IsEnabled(true);
                    flowIfElseActivityObj.FooterNode(TakeCodeBlock());
                }
            }

            CurrentValue = flowIfElseActivityObj;
        }
        #endregion

        /// <summary>
        /// return
        /// <para>功能超时值为 return Result(状态标识，输出内容)</para>
        /// <para>方法返回值：return 3 + 4;</para>
        /// <para>核心流程序列化服务基本实现方法之一</para>
        /// </summary>
        /// <param name="statement"></param>
        public void Visit(DallaRen.Expressions.ReturnStatement statement)
        {
            //本规则：return功能，采用return function 表达式封装，
            ActionModels.ContainerStep returnActivtyControler = new ActionModels.ContainerStep();
            // Built directly rather than through _CreateShape. With no return value, neither body
            // nor name is set, so a bare return gives an empty container.
            returnActivtyControler.ApplyDefaults(FlowModel);

            if (statement.Value != null)
            {
                statement.Value.Accept(this);
                returnActivtyControler.SetBody(ConvertToNode());
                returnActivtyControler.SetName(Core2.ResourceKeys.alrh());
            }
            CurrentValue = returnActivtyControler;
        }

        public void Visit(DallaRen.Expressions.SwitchStatement expression)
        {
            throw new System.NotSupportedException();
        }
        public void Visit(DallaRen.Expressions.WithStatement expression)
        {
            throw new System.NotSupportedException();
        }
        public void Visit(DallaRen.Expressions.ThrowStatement expression)
        {
            throw new System.NotSupportedException();
        }
        public void Visit(DallaRen.Expressions.TryStatement expression)
        {
            throw new System.NotSupportedException();
        }


        /// <summary>
        /// The type text and the registered name are found before the initializer is visited,
        /// because that visit overwrites CurrentValue. AddType's returned name is the one
        /// referenced by the nodes built below.
        /// </summary>
        public void Visit(DallaRen.Expressions.VariableDeclarationStatement statement)
        {
            Visit(statement.Type);
            string typeName = CurrentValueText();
            string variableName = statement.VariableName;
            string registeredName = FlowModel.AddType(variableName, typeName, Core2.ResourceKeys.ahpr(), Core2.ResourceKeys.ahpr());

            if (statement.Initializer != null)
            {
                statement.Initializer.Accept(this);
                // ToCodeNode turns a bare identifier into a variable node. A property initializer
                // such as obj.p is not converted there, so it becomes a PairStringNode below. Any
                // other value that is not a code node throws NotSupportedException.
                CodeNode initValue = ToCodeNode();
                if (initValue == null)
                {
                    if (CurrentValue != null && CurrentValue is PropertyReference)
                    {
                        PropertyReference propertyRef = (PropertyReference)CurrentValue;
                        ActionModels.PairStringNode flowCmmPropertyValueIAssignActivity = (ActionModels.PairStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre());
                        flowCmmPropertyValueIAssignActivity.ApplyDefaults(FlowModel);
                        flowCmmPropertyValueIAssignActivity.SecondValue = FlowModel.GetOrAddVariable((string)propertyRef.Target);
                        flowCmmPropertyValueIAssignActivity.FirstValue = propertyRef.Expression.GetName();
                        initValue = flowCmmPropertyValueIAssignActivity;
                    }
                    else
                    {
                        throw new System.NotSupportedException();
                    }
                }

                // For int x = 5, the literal is a node, so the result is a KeyedLookupNode holding
                // that literal, the registered reference, the key "x" and the type text as label.
                // Any other value is treated as a ReferenceElement, which takes a declaration node
                // as its target and becomes the result itself.
                if (initValue is CodeGen.Pages.NodeBase)
                {
                    ActionModels.KeyedLookupNode flowVariableDefindActivtyControler = (ActionModels.KeyedLookupNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgc());
                    flowVariableDefindActivtyControler.ApplyDefaults(FlowModel);
                    flowVariableDefindActivtyControler.SetExpression((CodeGen.Pages.NodeBase)initValue);
                    flowVariableDefindActivtyControler.SetReference(registeredName);
                    flowVariableDefindActivtyControler.SetKey(variableName);
                    flowVariableDefindActivtyControler.SetLabel(typeName);
                    CurrentValue = flowVariableDefindActivtyControler;
                }
                else
                {
                    ActionModels.TripleStringNode flowCmmPropertyDefindActivity = (ActionModels.TripleStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhw());
                    flowCmmPropertyDefindActivity.ApplyDefaults(FlowModel);
                    flowCmmPropertyDefindActivity.ThirdValue = registeredName;
                    flowCmmPropertyDefindActivity.FirstValue = variableName;
                    flowCmmPropertyDefindActivity.SecondValue = typeName;

                    AndroidWriting.ReferenceElement referenceElement = initValue as AndroidWriting.ReferenceElement;
                    referenceElement.SetTarget(flowCmmPropertyDefindActivity);
                    this.CurrentValue = referenceElement;
                }
            }
            else
            {
                // A declaration without an initializer records only the registered name. This
                // ReferenceNode is what the foreach visitor reads its BindingName from.
                ActionModels.ReferenceNode flowVariableDefindActivity = (ActionModels.ReferenceNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgi());
                flowVariableDefindActivity.ApplyDefaults(FlowModel);
                flowVariableDefindActivity.SetReference(registeredName);
                CurrentValue = flowVariableDefindActivity;
            }
        }


        #region 作为唯一的正确表单业务的右值存在
        /// <summary>
        ///功能入口（唯一的接口）
        /// </summary>
        /// <returns></returns>
        private CodeGen.Pages.NodeBase ConvertToNode()
        {
            // Converts whatever the last visit produced. Callers use it right after Accept, while
            // CurrentValue still holds that visit's result.
            CodeGen.Pages.NodeBase iassignValueActivity = ToNode(CurrentValue);
            return iassignValueActivity;
        }
        //声明时调用（已实现）
        private CodeGen.Pages.NodeBase ToNode(object value)
        {
            // A bare name such as "count" becomes a variable node bound through
            // GetOrAddVariable("count"). A PropertyReference becomes a node holding the owner's
            // variable and the property name. Any other value is returned only if it is already a
            // NodeBase, otherwise null.
            if (value != null)
            {
                if (value is string)
                {
                    ActionModels.NamedValueNode flowVariableExpression = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij());
                    flowVariableExpression.ApplyDefaults(FlowModel);
                    flowVariableExpression.SetValue(FlowModel.GetOrAddVariable((string)value));
                    return flowVariableExpression;
                }
                if (value is PropertyReference)
                {
                    PropertyReference propertyRef = (PropertyReference)value;
                    ActionModels.PairStringNode flowCmmPropertyValueIAssignActivity = (ActionModels.PairStringNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awre());
                    flowCmmPropertyValueIAssignActivity.ApplyDefaults(FlowModel);
                    flowCmmPropertyValueIAssignActivity.SecondValue = FlowModel.GetOrAddVariable((string)propertyRef.Target);
                    flowCmmPropertyValueIAssignActivity.FirstValue = propertyRef.Expression.GetName();
                    return flowCmmPropertyValueIAssignActivity;
                }
            }
            return value as CodeGen.Pages.NodeBase;
        }
        //声明时调用（已实现）
        private CodeNode ToCodeNode()
        {
            // Unlike ToNode, only a bare name is converted here. A PropertyReference returns null,
            // which lets the declaration visitor build its own property node.
            if (CurrentValue != null && CurrentValue is string)
            {
                ActionModels.NamedValueNode flowVariableExpression = (ActionModels.NamedValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqij());
                flowVariableExpression.ApplyDefaults(FlowModel);
                flowVariableExpression.SetValue(FlowModel.GetOrAddVariable((string)CurrentValue));
                return flowVariableExpression;
            }
            return CurrentValue as CodeNode;
        }
        #endregion

        #region 作为唯一的正确表达式CodeExpressionBlock的入口存在
        /// <summary>
        /// 单语句级联
        /// </summary>
        private CodeGen.Pages.LineEndWriter TakeCodeBlock()
        {
            // Statement nodes are returned unchanged. Method-call results are rebuilt as statement
            // nodes by the two builders below. Anything else, including bare expressions and null,
            // gives null and so is left out of every chain.
            if (CurrentValue != null)
            {
                if (CurrentValue is CodeGen.Pages.LineEndWriter)
                {
                    return CurrentValue as CodeGen.Pages.LineEndWriter;
                }
                else if (CurrentValue is AndroidWriting.LinkElement)//函数的后续连级标识符(调用方法)
                {
                    return BuildReferenceElement(CurrentValue as AndroidWriting.LinkElement);
                }
                else if (CurrentValue is AndroidWriting.ValueElement)//属性的后续连级标识符(属性方法)
                {
                    return BuildTextElement(CurrentValue as AndroidWriting.ValueElement);
                }
            }
            return null;
        }

        /// <summary>
        /// Copies label, footer, owner text and argument nodes from the call node. Indent2 is set
        /// to the number of arguments copied, for example 2 for f(a, b).
        /// </summary>
        private CodeGen.Pages.LineEndWriter BuildTextElement(AndroidWriting.ValueElement chainStatement)
        {
            AndroidWriting.TextElement MethodObj = (AndroidWriting.TextElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcwh());
            MethodObj.ApplyDefaults(FlowModel);
            MethodObj.Label2(chainStatement.Label2());
            MethodObj.Footer2(chainStatement.Footer2());
            MethodObj.Text2(chainStatement.Value2());

            MethodObj.Children(new List<CodeGen.Pages.NodeBase>());
            MethodObj.Children().AddRange(chainStatement.Children());
            MethodObj.Indent2(MethodObj.Children().Count);
            return MethodObj;
        }

        /// <summary>
        /// Same copy as the text builder, but it carries the mapped variable name of an instance
        /// call instead of plain owner text.
        /// </summary>
        private CodeGen.Pages.LineEndWriter BuildReferenceElement(AndroidWriting.LinkElement chainStatement)
        {
            AndroidWriting.ReferenceElement MethodObj = (AndroidWriting.ReferenceElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqif());
            MethodObj.ApplyDefaults(FlowModel);
            MethodObj.Label2(chainStatement.Label2());
            MethodObj.Footer2(chainStatement.Footer2());
            MethodObj.ReferenceName2(chainStatement.LinkTarget2());
            MethodObj.Children(new List<CodeGen.Pages.NodeBase>());
            MethodObj.Children().AddRange(chainStatement.Children());
            MethodObj.Indent2(MethodObj.Children().Count);
            return MethodObj;
        }
        #endregion


        /// <summary>
        /// 以循环方式发生固定次数
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.WhileStatement expression)
        {
            // While loops are not supported. Reaching one ends the compilation with
            // NotSupportedException.
            throw new System.NotSupportedException();
        }

        public void Visit(DallaRen.Expressions.ArrayDeclaration expression)
        {
            throw new System.NotSupportedException();
        }

        public void Visit(DallaRen.Expressions.CommaOperatorStatement expression)
        {
            throw new System.NotSupportedException();
        }

        public void Visit(DallaRen.Expressions.FunctionExpression expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Member is visited before Target, so its value is already in CurrentValue when Target is
        /// visited. With Member an identifier obj and Target a property p, the result is a
        /// PropertyReference to p whose owner is "obj".
        /// </summary>
        public void Visit(DallaRen.Expressions.MemberExpression expression)
        {
            if (expression.Member != null)
            {
                expression.Member.Accept(this);
            }
            expression.Target.Accept(this);
        }

        /// <summary>
        /// 方法调用序列化流程实现
        /// </summary>
        /// <param name="methodCall"></param>
        public void Visit(DallaRen.Expressions.MethodCall methodCall)
        {
            //准备一个左值，便于下面后续的处理
            var zuoValue = CurrentValue as PropertyReference;

            // The call relies on the previous visit having left a PropertyReference. Its owner
            // gives the variable or type text (ahpr when the owner is null), and its property
            // gives the method name. Both are read before the arguments are visited and overwrite
            // CurrentValue.
            string csharpVarname = (zuoValue.Target?.ToString() ?? Core2.ResourceKeys.ahpr());
            string csharpMethodName = zuoValue.Expression.GetName();

            if (methodCall.Generics.Count > 0)
            {
                this.EmitGenerics(methodCall.Generics);
                csharpMethodName = csharpMethodName + CurrentValueText();
            }

            // Arguments are visited in order, and each result is converted right away, before the
            // next argument's visit replaces it. The array is sized to the argument count, so a
            // call without arguments leaves it empty.
            CodeGen.Pages.NodeBase[] argRef = new CodeGen.Pages.NodeBase[methodCall.Arguments.Count];

            /*
             * 如果参数列表有值，对于流程需要把值拷贝Copy出来供给后续流程服务使用
             */
            List<Expression> jupArgsList = methodCall.Arguments;
            if (jupArgsList.Count > 0)
            {
                for (int i = 0; i < jupArgsList.Count; i++)
                {
                    jupArgsList[i].Accept(this);
                    argRef[i] = ConvertToNode();
                }
            }

            ActionModels.ElementGroup jupMCMObj = null;
            // An owner known to FlowModel is treated as an instance variable and linked through
            // its mapped name. Any other owner, such as a type name, is kept as plain text. For
            // list.Add(x) with list registered, Label2 is "Add", the children are [x's node] and
            // Indent2 is 1.
            if (FlowModel.FindItem(csharpVarname) != null)
            {//针对具体的实例对象变量
                jupMCMObj = (AndroidWriting.LinkElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqhp());
                ((AndroidWriting.LinkElement)jupMCMObj).LinkTarget2(FlowModel.MapName(csharpVarname));
            }
            else
            {//它是由通用类型对象构成的属性
                jupMCMObj = (AndroidWriting.ValueElement)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awru());
                ((AndroidWriting.ValueElement)jupMCMObj).Value2(csharpVarname);
            }
            jupMCMObj.ApplyDefaults(FlowModel);
            jupMCMObj.Label2(csharpMethodName);//记录方法名称： 如果是 实例属性或者方法 则方法名称前面为null

            jupMCMObj.Footer2(csharpVarname);
            jupMCMObj.Children(new List<CodeGen.Pages.NodeBase>());
            jupMCMObj.Children().AddRange(argRef);
            jupMCMObj.Indent2(jupMCMObj.Children().Count);
            CurrentValue = jupMCMObj;
        }
        public void Visit(DallaRen.Expressions.Annotation expression)
        {
            throw new System.NotSupportedException();
        }
        public void Visit(DallaRen.Expressions.Indexer expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 调用对象属性时
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.PropertyExpression expression)
        {
            // Wraps the value left by the previous visit as this property's owner. Chained
            // accesses therefore nest one reference inside another, and only a bare-name owner can
            // later be cast to string by the assignment and ToNode paths.
            expression.GetName();
            CurrentValue = new PropertyReference(expression, CurrentValue);
        }

        public void Visit(DallaRen.Expressions.PropertyDeclarationExpression expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 当看到标识的时候，一定是准备调用对象或者变量了
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.Identifier expression)
        {
            // The name is left as a plain string and becomes a flow variable only when ToNode,
            // ToCodeNode or the assignment visitor consumes it.
            CurrentValue = expression.GetName();
        }

        public void Visit(DallaRen.Expressions.ClassIdentifier expression)
        {
            CurrentValue = expression.GetName();
        }


        public void Visit(DallaRen.Expressions.JsonExpression expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 新加类实例化对象时使用，如new Userinfo[] num
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.NewExpression expression)
        {
            // The type text is read before EmitGenerics, because that call overwrites
            // CurrentValue. For new Box<int>, the value becomes "Box" plus the generic suffix
            // built from int.
            expression.TypeExpression.Accept(this);
            string valueTypeName = CurrentValueText();

            this.EmitGenerics(expression.Generics);
            valueTypeName = valueTypeName + CurrentValueText();

            ActionModels.SingleStringNode2 assignCreateValueActivity = (ActionModels.SingleStringNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcux());
            assignCreateValueActivity.ApplyDefaults(FlowModel);
            assignCreateValueActivity.Value = valueTypeName;
            CurrentValue = assignCreateValueActivity;
        }

        /// <summary>
        /// 双目运算
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.BinaryExpression expression)
        {
            // Both operands are captured before the operator is examined, left first. And and Or
            // produce logical nodes, the six comparisons produce comparison nodes, and the five
            // arithmetic operators produce arithmetic nodes. Any other operator throws
            // NotSupportedException with message bedh.
            expression.GetLeft().Accept(this);
            object left = CurrentValue;
            expression.GetRight().Accept(this);
            object right = CurrentValue;
            switch (expression.GetOperatorType())
            {
                case DallaRen.Expressions.BinaryExpressionType.And:
                    CurrentValue = CreateLogical(Core2.ResourceKeys.ahzh(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Or:
                    CurrentValue = CreateLogical(Core2.ResourceKeys.aidf(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.NotEqual:
                    CurrentValue = CreateComparison(Core2.ResourceKeys.aicy(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.LesserOrEqual:
                    CurrentValue = CreateComparison(Core2.ResourceKeys.aicn(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.GreaterOrEqual:
                    CurrentValue = CreateComparison(Core2.ResourceKeys.aibl(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Lesser:
                    CurrentValue = CreateComparison(Core2.ResourceKeys.aicm(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Greater:
                    CurrentValue = CreateComparison(Core2.ResourceKeys.aibk(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Equal:
                    CurrentValue = CreateComparison(Core2.ResourceKeys.aiav(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Minus:
                    CurrentValue = CreateArithmetic(Core2.ResourceKeys.aiot(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Plus:
                    CurrentValue = CreateArithmetic(Core2.ResourceKeys.ahzf(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Times:
                    CurrentValue = CreateArithmetic(Core2.ResourceKeys.bndg(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Div:
                    CurrentValue = CreateArithmetic(Core2.ResourceKeys.bmtk(), left, right);
                    break;
                case DallaRen.Expressions.BinaryExpressionType.Pow:
                    CurrentValue = CreateArithmetic(Core2.ResourceKeys.boah(), left, right);
                    break;
                default:
                    throw new System.NotSupportedException(Core2.ResourceKeys.bedh());
            }
        }

        /// <summary>
        ///  a-b 
        /// </summary>        
        private object CreateArithmetic(string culaobj, object left, object right)
        {
            // For a - 1, FirstName holds the operator key aiot, FirstType the variable node for a
            // and SecondType the number literal. Both operands go through ToNode, so bare names
            // become variables.
            PageGeneration.QualifiedNameSpec arithmetic = (PageGeneration.QualifiedNameSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcyw());
            arithmetic.ApplyDefaults(FlowModel);
            arithmetic.FirstName = culaobj;
            arithmetic.FirstType = ToNode(left);
            arithmetic.SecondType = ToNode(right);
            return arithmetic;
        }

        /// <summary>
        /// Comparison nodes keep the operator in Label and the two sides in KeyType and ValueType.
        /// The for visitor reads ValueType as the loop bound.
        /// </summary>
        private object CreateComparison(string comparison, object left, object right)
        {
            PageGeneration.DictionaryTypeSpec condBinnaryExpressionObj = (PageGeneration.DictionaryTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgp());
            condBinnaryExpressionObj.ApplyDefaults(FlowModel);
            condBinnaryExpressionObj.Label = comparison;
            condBinnaryExpressionObj.KeyType = ToNode(left);
            condBinnaryExpressionObj.ValueType = ToNode(right);
            return condBinnaryExpressionObj;
        }

        /// <summary>
        /// Built the same way as a comparison, but with a separate node kind, so And and Or can be
        /// told apart from relational tests.
        /// </summary>
        private object CreateLogical(string expgx, object left, object right)
        {
            PageGeneration.KeyValueSpec condBinnaryExpressionObj = (PageGeneration.KeyValueSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.awtx());
            condBinnaryExpressionObj.ApplyDefaults(FlowModel);
            condBinnaryExpressionObj.Label = expgx;
            condBinnaryExpressionObj.KeyType = ToNode(left);
            condBinnaryExpressionObj.ValueType = ToNode(right);
            return condBinnaryExpressionObj;
        }



        /// <summary>
        /// 三目运算符
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.TernaryExpression expression)
        {
            // The conditional operator is not supported, and reaching it ends the compilation.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 单目运算的序列化实现服务
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.UnaryExpression expression)
        {
            // Only Not and Void change the result. Not wraps the operand in a negation node, and
            // Void replaces it with JsUndefined.Instance. Every other operator except New leaves
            // the operand's own value, so -x and x++ yield the same value as x. New visits nothing
            // and leaves CurrentValue as it was.
            switch (expression.Operator)
            {
                case DallaRen.Expressions.UnaryExpressionType.TypeOf:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.Not:
                    expression.Operand.Accept(this);
                    CurrentValue = CreateNotNode(CurrentValue);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.Negate:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.Positive:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.PrefixPlusPlus:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.PrefixMinusMinus:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.PostfixPlusPlus:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.PostfixMinusMinus:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.Delete:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.Void:
                    expression.Operand.Accept(this);
                    CurrentValue = DallaRen.Native.JsUndefined.Instance;
                    break;
                case DallaRen.Expressions.UnaryExpressionType.Inv:
                    expression.Operand.Accept(this);
                    break;
                case DallaRen.Expressions.UnaryExpressionType.New:
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// 单目运算核心方法
        /// </summary>        
        private object CreateNotNode(object value)
        {
            // The operand is stored only when it is already a NodeBase. Any other value is not
            // converted here, and MemberType becomes null.
            PageGeneration.MemberTypeSpec flowNotBinnaryActivityControler = (PageGeneration.MemberTypeSpec)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqip());
            flowNotBinnaryActivityControler.ApplyDefaults(FlowModel);
            flowNotBinnaryActivityControler.MemberType = value as CodeGen.Pages.NodeBase;
            return flowNotBinnaryActivityControler;
        }



        /// <summary>
        /// 所有值表达式
        /// </summary>        
        public void Visit(DallaRen.Expressions.ValueExpression expression)
        {
            // Numbers keep their text and get a suffix by type: akfu for Single, beds for Decimal
            // and boai for Int64, with Double and Int32 taking ahpr. For example, an Int64 value 3
            // becomes "3" followed by boai. Type codes not listed here fall back to a plain text
            // node.
            switch (expression.Code3())
            {
                case TypeCode.Single:
                    //单精度浮点 float
                    CurrentValue = CreateNumberLiteral(expression.Value, Core2.ResourceKeys.akfu());
                    break;
                case TypeCode.Double:
                    //双精度浮点 double
                    CurrentValue = CreateNumberLiteral(expression.Value, Core2.ResourceKeys.ahpr());
                    break;
                case TypeCode.Decimal:
                    //高精度浮点 
                    CurrentValue = CreateNumberLiteral(expression.Value, Core2.ResourceKeys.beds());
                    break;
                case TypeCode.Int32:
                    //整数 
                    CurrentValue = CreateNumberLiteral(expression.Value, Core2.ResourceKeys.ahpr());
                    break;
                case TypeCode.Int64:
                    //长整数 
                    CurrentValue = CreateNumberLiteral(expression.Value, Core2.ResourceKeys.boai());
                    break;
                case TypeCode.String:
                    //字符串 
                    CurrentValue = CreateStringLiteral(expression.Value);
                    break;
                case TypeCode.Boolean:
                    //布尔值 
                    CurrentValue = CreateBoolLiteral(expression.Value);
                    break;
                default:
                    //默认值 
                    CurrentValue = CreateObjectLiteral(expression.Value);
                    break;
            }
        }

        /// <summary>
        /// 建立对象AST
        /// </summary>
        /// <param name="objValue"></param>
        private object CreateObjectLiteral(object objValue)
        {
            // The text starts as ahpr and is replaced by the value's ToString when a value exists,
            // so null gives ahpr.
            ActionModels.PlainText flowObjConValueExpressionObj = (ActionModels.PlainText)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.bcvw());
            flowObjConValueExpressionObj.ApplyDefaults(FlowModel);
            flowObjConValueExpressionObj.SetText(Core2.ResourceKeys.ahpr());
            if (objValue != null)
            {
                flowObjConValueExpressionObj.SetText(objValue?.ToString() ?? Core2.ResourceKeys.ahpr());
            }
            return flowObjConValueExpressionObj;
        }

        /// <summary>
        ///  数值
        /// </summary>        
        private object CreateNumberLiteral(object objValue, string appendName = "")
        {
            // A null value leaves ahpr. Otherwise the text is the value followed by appendName,
            // which defaults to an empty string.
            PageGeneration.LiteralBlock literal = null;

            literal = (PageGeneration.LiteralBlock)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgn());
            literal.ApplyDefaults(FlowModel);
            literal.SetValue(Core2.ResourceKeys.ahpr());
            if (objValue != null)
            {
                literal.SetValue(objValue?.ToString() + appendName);
            }
            return literal;
        }


        /// <summary>
        /// 字符串
        /// </summary>        
        private object CreateStringLiteral(object objValue)
        {
            // Only the value's text is stored, and null leaves ahpr.
            PageGeneration.TextValueNode2 Tvcc_String_AnyFlowControl = (PageGeneration.TextValueNode2)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.ajtx());
            Tvcc_String_AnyFlowControl.ApplyDefaults(FlowModel);
            Tvcc_String_AnyFlowControl.SetText(Core2.ResourceKeys.ahpr());
            if (objValue != null)
            {
                Tvcc_String_AnyFlowControl.SetText(objValue.ToString());
            }
            return Tvcc_String_AnyFlowControl;
        }


        /// <summary>
        /// 布尔值
        /// </summary>        
        private PageGeneration.TextValueNode CreateBoolLiteral(object objValue)
        {
            // Defaults to aibb and switches to aiey only when the value's uppercased text equals
            // aiey. The match ignores case on the value side alone, and null keeps the default.
            PageGeneration.TextValueNode flowBoolConValueExpressionObj = (PageGeneration.TextValueNode)QuanoTec.Flow.FlowModelRegister._CreateShape(Core2.ResourceKeys.aqgt());
            flowBoolConValueExpressionObj.ApplyDefaults(FlowModel);
            string boolArgValue = Core2.ResourceKeys.aibb();
            if (objValue != null && objValue.ToString().ToUpper() == Core2.ResourceKeys.aiey())
            {
                boolArgValue = Core2.ResourceKeys.aiey();
            }
            flowBoolConValueExpressionObj.ValueText(boolArgValue);
            return flowBoolConValueExpressionObj;
        }

        public void Visit(DallaRen.Expressions.RegexpExpression expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 类CompilationUnit  [ImportsStatement*] ZmPackageStatement?  [TypeDeclarationStatement*]
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.CompilationUnit expression)
        {
            throw new System.NotSupportedException();
        }


        public void Visit(DallaRen.Expressions.Statement expression)
        {
            throw new System.NotSupportedException();
        }
        public void Visit(DallaRen.Expressions.Modifiers expression, DallaRen.Expressions.Statement curStatement, DallaRen.Native.JsConstructor curClass)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 对象类型
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.MemType expression)
        {
            // A null type gives ahpr. Otherwise the result is TypeName plus the generic suffix.
            // EmitGenerics overwrites CurrentValue, so the base name is held in typeName first.
            string typeName = Core2.ResourceKeys.ahpr();
            if (expression != null)
            {
                typeName = expression.TypeName;
                //泛型
                this.EmitGenerics(expression.GenericArguments);
                typeName = typeName + CurrentValueText();
            }
            CurrentValue = typeName;
        }

        /// <summary>
        /// Null gives ahpr. Any other value gives its ToString, so a node left in the slot yields
        /// whatever text that node produces.
        /// </summary>
        private string CurrentValueText()
        {
            if (CurrentValue != null)
            {
                return CurrentValue?.ToString() ?? Core2.ResourceKeys.ahpr();
            }
            return Core2.ResourceKeys.ahpr();
        }

        /// <summary>
        /// A null or empty list gives an empty string, not ahpr. Each item goes through
        /// Visit(MemType), which calls this method again, so nested generics nest. Arguments [A,
        /// B&lt;C&gt;] give aihh + "A" + aixa + "B" + aihh + "C" + aihj + aihj. Each item is
        /// visited after the separator is written, and the builder is local, so inner calls cannot
        /// disturb it.
        /// </summary>
        public virtual void EmitGenerics(List<DallaRen.Expressions.MemType> expression)
        {
            System.Text.StringBuilder generTypeStringBuilder = new System.Text.StringBuilder();
            if ((expression != null) && (expression.Count > 0))
            {
                generTypeStringBuilder.Append(Core2.ResourceKeys.aihh());
                bool isfrist = true;
                foreach (MemType memItemType in expression)
                {
                    if (isfrist)
                    {
                        isfrist = false;
                    }
                    else
                    {
                        generTypeStringBuilder.Append(Core2.ResourceKeys.aixa());
                    }
                    Visit(memItemType);
                    generTypeStringBuilder.Append(CurrentValueText());
                }
                generTypeStringBuilder.Append(Core2.ResourceKeys.aihj());
            }
            CurrentValue = generTypeStringBuilder.ToString();
        }



        /// <summary>
        /// 类EnumConstantStatement   
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.EnumDeclaration expression)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// 类EnumConstantStatement 
        /// </summary>
        /// <param name="expression"></param>
        public void Visit(DallaRen.Expressions.EnumConstant expression)
        {
            throw new System.NotSupportedException();
        }

        public void Visit(DallaRen.Expressions.InterfaceDeclaration expression)
        {
            throw new System.NotSupportedException();
        }


        public void Visit(DallaRen.Expressions.Program expression)
        {
            throw new System.NotSupportedException();
        }
        #endregion
        /// <summary>
        /// 属性类
        /// </summary>
        public class PropertyReference
        {
            /// <summary>
            /// Pairs a property node with the owner value left by the visit before it. The owner is
            /// a bare name for obj.p and another PropertyReference for deeper chains. Assignment,
            /// declaration, ToNode and method-call handling all read both parts.
            /// </summary>
            private DallaRen.Expressions.PropertyExpression expression;
            private object target;
            public PropertyReference(DallaRen.Expressions.PropertyExpression member, object value)
            {
                this.expression = member;
                this.Target = value;
            }

            public object Target
            {
                get { return target; }
                set { target = value; }
            }

            public DallaRen.Expressions.PropertyExpression Expression
            {
                get { return expression; }
            }
        }
    }
}
