using System;
using System.Globalization;
using System.Reflection;
using PropertyAttributes = DallaRen.Native.PropertyAttributes;
using DallaRen.Expressions;
using DallaRen.Native;

namespace DallaRen
{
    /// <summary>
    /// 执行脚本的访问器。作用域、函数调用与类的声明沿用 OutBaseVisitor；表达式求值与流程控制
    /// 在这里按脚本语义真正执行（OutBaseVisitor 只为输出代码而遍历）。
    /// </summary>
    public class ExecutionVisitor : OutBaseVisitor, Storage.IStatementVisitor
    {
        /// <summary>未处理的 break / continue 及其标签</summary>
        private bool breaking;
        private bool continuing;
        private string pendingLabel;

        public ExecutionVisitor(Options options)
            : base(options)
        {
        }

        public ExecutionVisitor(IGlobal globalObject, JsScope scope)
            : base(globalObject, scope)
        {
        }

        /// <summary>求表达式的值</summary>
        private JsInstance Evaluate(Expression expression)
        {
            Result = null;
            expression.Accept(this);
            return Result ?? JsUndefined.Instance;
        }

        /// <summary>是否应停止执行后续语句（return、break 或 continue 之后）</summary>
        private bool Interrupted
        {
            get { return exit || breaking || continuing; }
        }

        #region 值与名称
        public new void Visit(ValueExpression expression)
        {
            switch (expression.Code)
            {
                case TypeCode.String:
                case TypeCode.Char:
                    Result = Global.StringClass.CreateString(Convert.ToString(expression.Value, CultureInfo.InvariantCulture));
                    break;
                case TypeCode.Boolean:
                    Result = Global.BooleanClass.CreateBoolean((bool)expression.Value);
                    break;
                case TypeCode.Empty:
                case TypeCode.DBNull:
                    Result = expression.Value == null ? JsNull.Instance : Global.WrapClr(expression.Value);
                    break;
                default:
                    Result = expression.Value is IConvertible
                        ? Global.NumberClass.CreateNumber(Convert.ToDouble(expression.Value, CultureInfo.InvariantCulture))
                        : Global.WrapClr(expression.Value);
                    break;
            }
        }

        public new void Visit(Identifier expression)
        {
            string name = expression.GetName();
            Descriptor descriptor;
            if (CurrentScope.TryGetDescriptor(name, out descriptor))
            {
                SetResult(descriptor.ReadValue(CurrentScope), descriptor.GetOwner());
                return;
            }
            // 类的成员可以不加限定地引用：先查 this，再查 this 的类（静态成员）。
            JsInstance self;
            if (CurrentScope.TryGetValue(JsScope.This, out self))
            {
                var owner = self as JsDictionaryObject;
                JsInstance value;
                if (owner != null && owner.TryGetValue(name, out value))
                {
                    SetResult(value, owner);
                    return;
                }
                JsConstructor type = owner != null ? owner.GetConstructor() : null;
                if (type != null && type.TryGetValue(name, out value))
                {
                    SetResult(value, type);
                    return;
                }
            }
            throw new JsException(Global.ReferenceErrorClass.CreateError(name));
        }
        /// <summary>语句中的名称以 ClassIdentifier 出现，按同样的规则查找</summary>
        public new void Visit(ClassIdentifier expression)
        {
            Visit((Identifier)expression);
        }
        #endregion

        #region 运算
        public new void Visit(BinaryExpression expression)
        {
            var type = expression.GetOperatorType();
            JsInstance left = Evaluate(expression.GetLeft());
            // && 与 || 短路
            if (type == BinaryExpressionType.And)
            {
                Result = left.IsTruthy() ? Evaluate(expression.GetRight()) : left;
                return;
            }
            if (type == BinaryExpressionType.Or)
            {
                Result = left.IsTruthy() ? left : Evaluate(expression.GetRight());
                return;
            }
            JsInstance right = Evaluate(expression.GetRight());
            Result = Compute(type, left, right);
        }

        private JsInstance Compute(BinaryExpressionType type, JsInstance left, JsInstance right)
        {
            switch (type)
            {
                case BinaryExpressionType.Plus:
                    if (IsString(left) || IsString(right))
                    {
                        return Global.StringClass.CreateString(left.ToString() + right.ToString());
                    }
                    return Number(left.ToNumber() + right.ToNumber());
                case BinaryExpressionType.Minus:
                    return Number(left.ToNumber() - right.ToNumber());
                case BinaryExpressionType.Times:
                    return Number(left.ToNumber() * right.ToNumber());
                case BinaryExpressionType.Div:
                    return Number(left.ToNumber() / right.ToNumber());
                case BinaryExpressionType.Modulo:
                    return Number(left.ToNumber() % right.ToNumber());
                case BinaryExpressionType.Pow:
                    return Number(Math.Pow(left.ToNumber(), right.ToNumber()));
                case BinaryExpressionType.BitwiseAnd:
                    return Number(ToInt32(left) & ToInt32(right));
                case BinaryExpressionType.BitwiseOr:
                    return Number(ToInt32(left) | ToInt32(right));
                case BinaryExpressionType.BitwiseXOr:
                    return Number(ToInt32(left) ^ ToInt32(right));
                case BinaryExpressionType.LeftShift:
                    return Number(ToInt32(left) << (ToInt32(right) & 31));
                case BinaryExpressionType.RightShift:
                    return Number(ToInt32(left) >> (ToInt32(right) & 31));
                case BinaryExpressionType.UnsignedRightShift:
                    return Number((uint)ToInt32(left) >> (ToInt32(right) & 31));
                case BinaryExpressionType.Equal:
                    return Boolean(LooseEquals(left, right));
                case BinaryExpressionType.NotEqual:
                    return Boolean(!LooseEquals(left, right));
                case BinaryExpressionType.Same:
                    return JsInstance.StrictEquals(Global, left, right);
                case BinaryExpressionType.NotSame:
                    return Boolean(!JsInstance.StrictEquals(Global, left, right).IsTruthy());
                case BinaryExpressionType.Lesser:
                    return Boolean(Relation(left, right, c => c < 0));
                case BinaryExpressionType.LesserOrEqual:
                    return Boolean(Relation(left, right, c => c <= 0));
                case BinaryExpressionType.Greater:
                    return Boolean(Relation(left, right, c => c > 0));
                case BinaryExpressionType.GreaterOrEqual:
                    return Boolean(Relation(left, right, c => c >= 0));
                case BinaryExpressionType.InstanceOf:
                    {
                        var function = right as JsFunction;
                        return Boolean(function != null && function.IsInstanceOf(left as JsObject));
                    }
                case BinaryExpressionType.In:
                    {
                        var target = right as JsDictionaryObject;
                        if (target == null)
                        {
                            throw new JsException(Global.TypeErrorClass.CreateDefaultError());
                        }
                        return Boolean(target.HasProperty(left));
                    }
                default:
                    throw new NotSupportedException(type.ToString());
            }
        }

        private static bool IsString(JsInstance value)
        {
            return value is JsString || value.NativeValue() is string;
        }

        private static int ToInt32(JsInstance value)
        {
            double d = value.ToNumber();
            return double.IsNaN(d) || double.IsInfinity(d) ? 0 : unchecked((int)(long)d);
        }

        private JsInstance Number(double value)
        {
            return Global.NumberClass.CreateNumber(value);
        }

        private JsInstance Boolean(bool value)
        {
            return Global.BooleanClass.CreateBoolean(value);
        }

        /// <summary>== ：null 与 undefined 相等；字符串与字符串比文本；其余有一方是数或布尔时比数值</summary>
        private static bool LooseEquals(JsInstance left, JsInstance right)
        {
            bool leftEmpty = left == JsNull.Instance || left == JsUndefined.Instance;
            bool rightEmpty = right == JsNull.Instance || right == JsUndefined.Instance;
            if (leftEmpty || rightEmpty)
            {
                return leftEmpty && rightEmpty;
            }
            if (IsString(left) && IsString(right))
            {
                return left.ToString() == right.ToString();
            }
            object l = left.NativeValue();
            object r = right.NativeValue();
            if (l is IConvertible && r is IConvertible)
            {
                return left.ToNumber() == right.ToNumber();
            }
            return ReferenceEquals(left, right) || (l != null && l.Equals(r));
        }

        /// <summary>关系比较：两个字符串按序数比较，其余按数值比较；有 NaN 时结果为假</summary>
        private static bool Relation(JsInstance left, JsInstance right, Func<int, bool> test)
        {
            if (IsString(left) && IsString(right))
            {
                return test(string.CompareOrdinal(left.ToString(), right.ToString()));
            }
            double l = left.ToNumber();
            double r = right.ToNumber();
            if (double.IsNaN(l) || double.IsNaN(r))
            {
                return false;
            }
            return test(l.CompareTo(r));
        }

        public new void Visit(UnaryExpression expression)
        {
            switch (expression.Operator)
            {
                case UnaryExpressionType.Not:
                    Result = Boolean(!Evaluate(expression.Operand).IsTruthy());
                    break;
                case UnaryExpressionType.Negate:
                    Result = Number(-Evaluate(expression.Operand).ToNumber());
                    break;
                case UnaryExpressionType.Positive:
                    Result = Number(Evaluate(expression.Operand).ToNumber());
                    break;
                case UnaryExpressionType.Inv:
                    Result = Number(~ToInt32(Evaluate(expression.Operand)));
                    break;
                case UnaryExpressionType.Void:
                    Evaluate(expression.Operand);
                    Result = JsUndefined.Instance;
                    break;
                case UnaryExpressionType.TypeOf:
                    Result = Global.StringClass.CreateString(Evaluate(expression.Operand).GetTypeName());
                    break;
                case UnaryExpressionType.PrefixPlusPlus:
                case UnaryExpressionType.PrefixMinusMinus:
                case UnaryExpressionType.PostfixPlusPlus:
                case UnaryExpressionType.PostfixMinusMinus:
                    {
                        double old = Evaluate(expression.Operand).ToNumber();
                        bool increment = expression.Operator == UnaryExpressionType.PrefixPlusPlus || expression.Operator == UnaryExpressionType.PostfixPlusPlus;
                        JsInstance updated = Number(increment ? old + 1 : old - 1);
                        AssignTo(expression.Operand, updated);
                        bool prefix = expression.Operator == UnaryExpressionType.PrefixPlusPlus || expression.Operator == UnaryExpressionType.PrefixMinusMinus;
                        Result = prefix ? updated : Number(old);
                    }
                    break;
                default:
                    base.Visit(expression);
                    break;
            }
        }

        public new void Visit(TernaryExpression expression)
        {
            Result = Evaluate(expression.Condition).IsTruthy() ? Evaluate(expression.WhenTrue) : Evaluate(expression.WhenFalse);
        }

        public new void Visit(AssignmentExpression statement)
        {
            JsInstance value;
            switch (statement.GetOperator())
            {
                case AssignmentOperator.Assign:
                    value = Evaluate(statement.GetValue());
                    break;
                case AssignmentOperator.Add:
                    value = Compute(BinaryExpressionType.Plus, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.Substract:
                    value = Compute(BinaryExpressionType.Minus, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.Multiply:
                    value = Compute(BinaryExpressionType.Times, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.Divide:
                    value = Compute(BinaryExpressionType.Div, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.Modulo:
                    value = Compute(BinaryExpressionType.Modulo, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.ShiftLeft:
                    value = Compute(BinaryExpressionType.LeftShift, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.ShiftRight:
                    value = Compute(BinaryExpressionType.RightShift, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.UnsignedRightShift:
                    value = Compute(BinaryExpressionType.UnsignedRightShift, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.And:
                    value = Compute(BinaryExpressionType.BitwiseAnd, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.Or:
                    value = Compute(BinaryExpressionType.BitwiseOr, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                case AssignmentOperator.XOr:
                    value = Compute(BinaryExpressionType.BitwiseXOr, Evaluate(statement.GetTarget()), Evaluate(statement.GetValue()));
                    break;
                default:
                    throw new NotSupportedException();
            }
            AssignTo(statement.GetTarget(), value);
            Result = value;
        }

        /// <summary>
        /// 赋值：名称写到声明它的作用域（未声明时写到全局作用域），属性写到对象上，索引按值写入。
        /// </summary>
        private void AssignTo(Expression target, JsInstance value)
        {
            var identifier = target as Identifier;
            if (identifier != null && !(target is PropertyExpression))
            {
                Descriptor descriptor;
                if (CurrentScope.TryGetDescriptor(identifier.GetName(), out descriptor))
                {
                    descriptor.WriteValue(descriptor.GetOwner(), value);
                }
                else
                {
                    GlobalScope.SetProperty(identifier.GetName(), value);
                }
                return;
            }
            var member = target as MemberExpression;
            if (member != null && member.Member != null)
            {
                var owner = Evaluate(member.Member) as JsDictionaryObject;
                if (owner == null)
                {
                    throw new JsException(Global.TypeErrorClass.CreateDefaultError());
                }
                var property = member.Target as PropertyExpression;
                if (property != null)
                {
                    owner.SetProperty(property.GetName(), value);
                    return;
                }
                var indexer = member.Target as Indexer;
                if (indexer != null)
                {
                    owner.SetByValue(Evaluate(indexer.GetIndex()), value);
                    return;
                }
            }
            throw new JsException(Global.ReferenceErrorClass.CreateError(target.ToString()));
        }
        #endregion

        #region 成员与调用
        /// <summary>
        /// Member 是被访问的对象（先求值），Target 是作用在它上面的属性、索引或调用。
        /// </summary>
        public new void Visit(MemberExpression expression)
        {
            if (expression.Member == null)
            {
                expression.Target.Accept(this);
                return;
            }
            JsInstance owner = Evaluate(expression.Member);
            if (expression.Target is MethodCall)
            {
                // 被调函数与其所在对象已由 Member 求得（SetResult），保持不变。
                expression.Target.Accept(this);
                return;
            }
            SetResult(owner, owner as JsDictionaryObject);
            expression.Target.Accept(this);
        }

        /// <summary>
        /// 读取调用目标的属性。脚本对象按属性查找；包装 CLR 对象时按同名公共属性或字段读取。
        /// </summary>
        public new void Visit(PropertyExpression expression)
        {
            var owner = CallTarget ?? Result as JsDictionaryObject;
            if (owner == null)
            {
                throw new JsException(Global.TypeErrorClass.CreateError(expression.GetName()));
            }
            string name = expression.GetName();
            JsInstance value;
            if (!owner.TryGetValue(name, out value))
            {
                value = ReadClrMember(owner.NativeValue(), name) ?? JsUndefined.Instance;
            }
            SetResult(value, owner);
        }

        private JsInstance ReadClrMember(object target, string name)
        {
            if (target == null)
            {
                return null;
            }
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                return Global.WrapClr(property.GetValue(target, null));
            }
            FieldInfo field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            return field != null ? Global.WrapClr(field.GetValue(target)) : null;
        }

        public new void Visit(Indexer expression)
        {
            var owner = CallTarget ?? Result as JsDictionaryObject;
            if (owner == null)
            {
                throw new JsException(Global.TypeErrorClass.CreateDefaultError());
            }
            JsInstance index = Evaluate(expression.GetIndex());
            SetResult(owner.GetByValue(index), owner);
        }

        /// <summary>
        /// 调用：参数依次求值后执行函数，结果放在 Result。
        /// </summary>
        public new void Visit(MethodCall methodCall)
        {
            // 被调函数是刚求得的值，this 是它所在的对象；从作用域取得的名称没有 this。
            JsInstance callee = Result;
            JsDictionaryObject that = CallTarget is JsScope ? null : CallTarget;
            var function = callee as JsFunction;
            if (function == null)
            {
                throw new JsException(Global.TypeErrorClass.CreateDefaultError());
            }
            var arguments = new JsInstance[methodCall.Arguments == null ? 0 : methodCall.Arguments.Count];
            for (int i = 0; i < arguments.Length; i++)
            {
                arguments[i] = Evaluate(methodCall.Arguments[i]);
            }
            Return(null);
            ExecuteFunction(function, that, arguments);
            Result = Returned ?? JsUndefined.Instance;
        }
        #endregion

        #region 类的声明
        /// <summary>
        /// 在当前作用域中声明单元里的各个类（类名即构造函数），全部声明后再初始化静态成员，
        /// 使静态字段可以引用同一单元中的其他类。执行时不写出任何代码。
        /// </summary>
        public new void Visit(CompilationUnit statement)
        {
            var declared = new System.Collections.Generic.List<ClassConstructor>();
            foreach (TypeDeclaration item in statement.TypeDeclarations)
            {
                if (item.StructPart == null)
                {
                    continue;
                }
                JsScope scope = CurrentScope;
                var constructor = new ClassConstructor(Global);
                constructor.Declaration = item.StructPart;
                constructor.SourceUnit = statement;
                constructor.Visitor = this;
                constructor.SetScope(scope);
                constructor.InitializePrototype();
                constructor.Initialize(Global);
                constructor.ResolveBaseClass(this);
                scope.AddProperty(constructor.GetFunctionName(), constructor);
                declared.Add(constructor);
            }
            foreach (ClassConstructor constructor in declared)
            {
                constructor.EnsureStaticInit(this);
            }
        }
        #endregion

        #region 类的成员
        /// <summary>求字段的初值并定义在所属对象（类或实例）上；常量只读</summary>
        internal void ExecuteFieldDecl(VariableDeclarationStatement declaration, FieldDecl field, JsDictionaryObject owner)
        {
            JsInstance value = declaration.Initializer != null ? Evaluate(declaration.Initializer) : JsUndefined.Instance;
            owner.DefineProperty(declaration.VariableName, value, declaration.IsConstant ? PropertyAttributes.ReadOnly : PropertyAttributes.None);
        }

        /// <summary>
        /// 定义枚举常量：有值时取该值，否则取 nextId；nextId 随后为该值加一。
        /// </summary>
        internal void ExecuteEnumConstantDecl(EnumConstant constant, JsDictionaryObject owner, ref int nextId)
        {
            int id = constant.GetValue() != null ? ToInt32(Evaluate(constant.GetValue())) : nextId;
            nextId = id + 1;
            owner.DefineProperty(constant.GetName(), Number(id), PropertyAttributes.ReadOnly);
        }

        /// <summary>以对象为 this 调用它的同名函数，结果放在 Result</summary>
        internal void ExecuteClassObjectFunction(JsDictionaryObject target, string functionName, JsInstance[] arguments)
        {
            var function = target.GetProperty(functionName) as JsFunction;
            if (function == null)
            {
                throw new JsException(Global.TypeErrorClass.CreateError(functionName));
            }
            Return(null);
            ExecuteFunction(function, target, arguments);
            Result = Returned ?? JsUndefined.Instance;
        }
        /// <summary>new：类型表达式须求得构造函数；以求值后的参数构造实例</summary>
        public new void Visit(NewExpression expression)
        {
            var constructor = Evaluate(expression.TypeExpression) as JsFunction;
            if (constructor == null)
            {
                throw new JsException(Global.ErrorClass.CreateError(Core2.ResourceKeys.NotAConstructor() + expression.TypeExpression));
            }
            var arguments = new JsInstance[expression.Arguments == null ? 0 : expression.Arguments.Count];
            for (int i = 0; i < arguments.Length; i++)
            {
                arguments[i] = Evaluate(expression.Arguments[i]);
            }
            Result = constructor.Construct(arguments, expression.Generics == null ? null : expression.Generics.ToArray(), this);
        }
        #endregion

        #region 语句
        public new void Visit(ExpressionStatement statement)
        {
            Evaluate(statement.GetExpression());
        }

        public new void Visit(VariableDeclarationStatement statement)
        {
            JsInstance value = statement.Initializer != null ? Evaluate(statement.Initializer) : JsUndefined.Instance;
            CurrentScope.AddProperty(statement.VariableName, value);
            Result = value;
        }

        public new void Visit(BlockStatement statement)
        {
            foreach (Statement item in statement.GetStatements())
            {
                item.Accept(this);
                if (Interrupted)
                {
                    return;
                }
            }
        }

        public new void Visit(IfStatement statement)
        {
            if (Evaluate(statement.GetCondition()).IsTruthy())
            {
                statement.GetThenBranch().Accept(this);
            }
            else if (statement.GetElseBranch() != null)
            {
                statement.GetElseBranch().Accept(this);
            }
        }

        public new void Visit(WhileStatement statement)
        {
            while (!exit && Evaluate(statement.Condition).IsTruthy())
            {
                statement.Body.Accept(this);
                if (EndOfIteration(statement))
                {
                    break;
                }
            }
        }

        public new void Visit(DoWhileStatement statement)
        {
            do
            {
                statement.GetBody().Accept(this);
                if (EndOfIteration(statement))
                {
                    break;
                }
            }
            while (!exit && Evaluate(statement.GetCondition()).IsTruthy());
        }

        public new void Visit(ForStatement statement)
        {
            if (statement.InitialisationStatement != null)
            {
                statement.InitialisationStatement.Accept(this);
            }
            while (!exit)
            {
                if (statement.GetCondition() != null)
                {
                    Result = null;
                    statement.GetCondition().Accept(this);
                    if (!(Result ?? JsUndefined.Instance).IsTruthy())
                    {
                        break;
                    }
                }
                statement.Statement.Accept(this);
                if (EndOfIteration(statement))
                {
                    break;
                }
                if (statement.GetIncrement() != null)
                {
                    statement.GetIncrement().Accept(this);
                }
            }
        }

        /// <summary>
        /// 一次循环结束：continue 被消费后继续；break 被消费后结束；return 结束。
        /// 带标签的 break / continue 只由同标签的循环消费。
        /// </summary>
        private bool EndOfIteration(Statement loop)
        {
            if (exit)
            {
                return true;
            }
            if (breaking)
            {
                if (string.IsNullOrEmpty(pendingLabel) || pendingLabel == loop.Label)
                {
                    breaking = false;
                    pendingLabel = null;
                }
                return true;
            }
            if (continuing)
            {
                if (string.IsNullOrEmpty(pendingLabel) || pendingLabel == loop.Label)
                {
                    continuing = false;
                    pendingLabel = null;
                    return false;
                }
                return true;
            }
            return false;
        }

        public new void Visit(BreakStatement statement)
        {
            breaking = true;
            pendingLabel = statement.Label;
        }

        public new void Visit(ContinueStatement statement)
        {
            continuing = true;
            pendingLabel = statement.Label;
        }

        public new void Visit(ReturnStatement statement)
        {
            Return(statement.Value != null ? Evaluate(statement.Value) : JsUndefined.Instance);
            exit = true;
        }
        #endregion
    }
}
