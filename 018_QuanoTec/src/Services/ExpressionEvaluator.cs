/*
 * Evaluates infix expressions by converting them to postfix order and reducing that order with a
 * value stack. A string enters through Evaluate. ToPostfix splits it into int or double operands
 * and operator objects. ReorderTokens reorders them using the GetPriority table, and
 * EvaluatePostfix hands each operator and its two operands to ApplyOperator. Pre-split token
 * arrays take the same path through EvaluateTokens. ApplyOperator chooses a common numeric type,
 * or a boolean, string or DateTime handler, from the operands' runtime types, and the typed Apply
 * methods return boxed results or throw EvaluationException; every member is static and nothing is
 * kept between calls.
 */
namespace Services
{
    /// <summary>
    /// 辅助工具
    /// </summary>
    internal class ExpressionEvaluator
    {
        /// <summary>
        /// Matches the symbolic operator spellings, including both parentheses; ReorderTokens uses
        /// it with IsOperatorName to decide whether a token is stacked as an operator or passed to
        /// output as an operand.
        /// </summary>
        private static bool IsOperatorSymbol(string c)
        {
            switch (c)
            {
                case "+":
                case "-":
                case "*":
                case "%":
                case "/":
                case ">":
                case "<":
                case "&":
                case "|":
                case "(":
                case ")":
                case ">=":
                case "<=":
                case "==":
                case "!=":
                case "&&":
                case "||":
                    {
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// Matches the alternate operator spellings returned by the Core2.ResourceKeys accessors;
        /// the four groups are the same groups GetPriority ranks 5, 6, 7 and 8, so any spelling
        /// accepted here gets a priority below the default 9.
        /// </summary>
        private static bool IsOperatorName(string c)
        {
            if (c == Core2.ResourceKeys.aptz() || c == Core2.ResourceKeys.apud() || c == Core2.ResourceKeys.apua() || c == Core2.ResourceKeys.apub())
            {
                return true;
            }
            if (c == Core2.ResourceKeys.apuc() || c == Core2.ResourceKeys.alyr() || c == Core2.ResourceKeys.akie() || c == Core2.ResourceKeys.apue() || c == Core2.ResourceKeys.apuf() || c == Core2.ResourceKeys.apug())
            {
                return true;
            }
            if (c == Core2.ResourceKeys.apuh() || c == Core2.ResourceKeys.apuj())
            {
                return true;
            }
            if (c == Core2.ResourceKeys.apui() || c == Core2.ResourceKeys.apuk() || c == Core2.ResourceKeys.apul())
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists numeric kinds in the same widening order as SignedNumericTypes, from the 16-bit
        /// integer up to Decimal.
        /// </summary>
        public enum NumericRank
        {
            Short,
            Int,
            Long,
            Float,
            Double,
            Decimal
        }

        /// <summary>
        /// 优先级
        /// </summary>
        private static int GetPriority(string c)
        {
            // Higher numbers bind tighter: logical and bitwise operators 5, comparisons 6,
            // additive 7, multiplicative 8. Anything unmatched, including parentheses, gets 9, so
            // the strict greater-than test in ReorderTokens fails against a stacked '(' and the
            // incoming operator goes to the loop that stops at that bracket.
            switch (c)
            {
                case "||":
                case "|":
                case "&&":
                case "&":
                    {
                        return 5;
                    }

                case ">=":
                case ">":
                case "<=":
                case "<":
                case "!=":
                case "==":
                    {
                        return 6;
                    }

                case "+":
                case "-":
                    {
                        return 7;
                    }

                case "*":
                case "/":
                case "%":
                    {
                        return 8;
                    }
            }

            // Alternate spellings from the resource keys share the ranks of their symbolic groups.
            if (c == Core2.ResourceKeys.aptz() || c == Core2.ResourceKeys.apud() || c == Core2.ResourceKeys.apua() || c == Core2.ResourceKeys.apub())
            {
                return 5;
            }
            if (c == Core2.ResourceKeys.apuc() || c == Core2.ResourceKeys.alyr() || c == Core2.ResourceKeys.akie() || c == Core2.ResourceKeys.apue() || c == Core2.ResourceKeys.apuf() || c == Core2.ResourceKeys.apug())
            {
                return 6;
            }
            if (c == Core2.ResourceKeys.apuh() || c == Core2.ResourceKeys.apuj())
            {
                return 7;
            }
            if (c == Core2.ResourceKeys.apui() || c == Core2.ResourceKeys.apuk() || c == Core2.ResourceKeys.apul())
            {
                return 8;
            }
            return 9;
        }

        /// <summary>
        /// Index order is the widening rank ApplyOperator uses for mixed operands: the higher index
        /// wins, so Int32 (1) with Double (4) yields Double.
        /// </summary>
        private static readonly string[] SignedNumericTypes = new string[] { "System.Int16", "System.Int32", "System.Int64", "System.Single", "System.Double", "System.Decimal" };

        /// <summary>
        /// Consulted only when both operands are unsigned; otherwise an unsigned type is first
        /// renamed to its signed counterpart and ranked in the signed list.
        /// </summary>
        private static readonly string[] UnsignedNumericTypes = new string[] { "System.UInt16", "System.UInt32", "System.UInt64" };

        /// <summary>
        /// 是否数值类型
        /// </summary>
        private static bool IsNumericType(string c)
        {
            // Byte, SByte and other numeric types are not listed, so such operands fall through to
            // the non-numeric branches of ApplyOperator.
            switch (c)
            {
                case "System.Double":
                case "System.Single":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                case "System.Decimal":
                    {
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        /// <summary>
        /// 字符串 分离运算符 转后缀运算
        /// </summary>
        internal static System.Collections.Generic.Stack<object> ToPostfix(string c)
        {
            // Spaces are removed first, so '1 + 2' and '1+2' split identically, and '1 0' joins
            // into 10.
            c = c.Replace(" ", string.Empty);
            // Only + - * / % and parentheses split the text; comparison and logical symbols stay
            // inside the operand text, so '1>2' reaches int.Parse and throws FormatException.
            System.Collections.Generic.List<object> list = new System.Collections.Generic.List<object>();
            // pos marks the start of the operand being read; after each operator it points just
            // past that operator.
            int pos = 0;
            int i = 0;
            for (; i < c.Length; i++)
            {
                switch (c[i])
                {
                    case '+':
                    case '-':
                    case '*':
                    case '/':
                    case '%':
                    case '(':
                    case ')':
                        // An empty span between two operators adds no operand. Example '12*(3+4)':
                        // '12' is added at the '*', then '*' and '(' follow with nothing between
                        // them.
                        if (pos < i)
                        {
                            list.Add(ParseNumber(c.Substring(pos, i - pos)));

                            pos = i;
                        }

                        // ReorderTokens recognises operators only by the runtime type of this
                        // mapped object, so the mapping decides whether a character is treated as
                        // an operator.
                        list.Add(OperatorMapper.SymbolToOperator(c[i].ToString()));

                        // Both branches leave pos at i + 1: either pos was moved to i above, or it
                        // already equalled i.
                        pos = pos + 1;
                        break;
                }
            }

            // Text after the last operator is the final operand; when the text ends with an
            // operator or ')', pos equals i and nothing is added.
            if (pos < i)
            {
                // The last number follows the same rule.
                list.Add(ParseNumber(c.Substring(pos, i - pos)));
            }

            return ReorderTokens(list.ToArray());
        }

        /// <summary>
        /// Text without a '.' becomes an int and otherwise a double, so '7/2' divides two ints and
        /// gives 3 while '7.0/2' gives 3.5. A value beyond the int range makes int.Parse throw
        /// OverflowException.
        /// </summary>
        private static object ParseNumber(string text)
        {
            if (text.IndexOf('.') == -1)
            {
                return int.Parse(text);
            }
            return double.Parse(text);
        }
        /// <summary>
        /// 解析后缀运算规则
        /// </summary>
        internal static System.Collections.Generic.Stack<object> ReorderTokens(object[] c)
        {
            // stack receives output in postfix order, so its top holds the last emitted token;
            // stack1 holds pending operators and '(' markers.
            System.Collections.Generic.Stack<object> stack = new System.Collections.Generic.Stack<object>();
            System.Collections.Generic.Stack<object> stack1 = new System.Collections.Generic.Stack<object>();
            for (int i = 0; i < c.Length; i++)
            {
                string name;
                // A null token keeps the empty name and is passed to output as an operand.
                if (c[i] != null)
                {
                    name = c[i].GetType().FullName;
                }
                else
                {
                    name = "";
                    c[i] = null;
                }
                // Operators are recognised by runtime type name only; every other object,
                // including strings, numbers and null, is an operand.
                if (name != "QuanoTec.ZmTemplate.Operator")
                {
                    stack.Push(c[i]);
                    continue;
                }
                else
                {
                    string s = c[i].ToString();
                    // Both the symbol and the resource-key spelling of an opening bracket are
                    // stored as the plain string '(', which the loops below compare against.
                    if (s == "(" || s == Core2.ResourceKeys.apuy())
                    {
                        stack1.Push("(");
                        continue;
                    }
                    if (s == ")" || s == Core2.ResourceKeys.apuz())
                    {
                        object pop;
                        // Pops operators to output until the matching '(', which is discarded.
                        // Without a '(' the loop empties stack1 and the ')' adds nothing.
                        while (stack1.Count > 0 && (pop = stack1.Pop()).ToString() != "(")
                        {
                            stack.Push(pop);
                        }
                        continue;
                    }
                    // Operator objects matching neither table skip this block and are passed to
                    // output like an operand.
                    if (IsOperatorSymbol(s) || IsOperatorName(s))
                    {
                        if (stack1.Count == 0)
                        {
                            stack1.Push(c[i]);
                            continue;
                        }
                        object peek = stack1.Peek();
                        object token = c[i];
                        // Only a strictly higher priority stacks directly; equal priority goes to
                        // the loop, which makes same-rank operators left-associative. Example
                        // 8-3-2: the second '-' pops the first, giving 8 3 - 2 - and the result 3.
                        if (ExpressionEvaluator.GetPriority(token.ToString()) > ExpressionEvaluator.GetPriority(peek.ToString()))
                        {
                            stack1.Push(token);
                            continue;
                        }
                        else
                        {
                            // Stacked operators of equal or higher rank move to output for each
                            // incoming operator. A '(' on top is kept so the
                            // matching ')' can still stop at it, and the new operator is stacked
                            // above it.
                            while (stack1.Count > 0 && stack1.Peek().ToString() != "(" && ExpressionEvaluator.GetPriority(token.ToString()) <= ExpressionEvaluator.GetPriority(stack1.Peek().ToString()))
                            {
                                stack.Push(stack1.Pop());
                            }
                            stack1.Push(token);
                            continue;
                        }
                    }
                    stack.Push(c[i]);
                }
            }
            // Remaining operators leave in stack order. For 1+2*3 the output becomes 1 2 3 * + as
            // '*' and then '+' are popped here.
            while (stack1.Count > 0)
            {
                stack.Push(stack1.Pop());
            }
            // Popping the returned stack yields postfix in reverse; EvaluatePostfix reverses it
            // again before reducing.
            return stack;
        }

        /// <summary>
        /// Null is given typeof(object) so ApplyOperator can read a type name without a null check;
        /// that name matches none of the numeric, Boolean, String or DateTime cases.
        /// </summary>
        private static System.Type GetValueType(object c)
        {
            if (c == null)
            {
                return typeof(object);
            }
            return c.GetType();
        }

        /// <summary>
        /// 后缀运算规则 的运算
        /// </summary>
        /// <exception cref="EvaluationException"></exception>
        internal static object ApplyOperator(object c, object e, string i)
        {
            // '||' and '&&' are decided by truthiness before any type check, so operands of any
            // type, including null, are accepted; both operands are already evaluated by this
            // point.
            if (i == "||")
            {
                return ExpressionEvaluator.ApplyOr(c, e, i);
            }
            if (i == "&&")
            {
                return ExpressionEvaluator.ApplyAnd(c, e, i);
            }
            System.Type type = ExpressionEvaluator.GetValueType(c);
            System.Type type1 = ExpressionEvaluator.GetValueType(e);
            if (ExpressionEvaluator.IsNumericType(type.FullName) && ExpressionEvaluator.IsNumericType(type1.FullName))
            {
                System.Type type2;
                // The same runtime type keeps that type, so two UInt64 values reach the UInt64
                // case below.
                if (type == type1)
                {
                    type2 = type;
                }
                else
                {
                    int i1;
                    int i2;
                    // Two unsigned types are ranked within their own list: UInt16 with UInt64
                    // picks UInt64.
                    if (type.Name[0] == 'U' && type1.Name[0] == 'U')
                    {
                        i1 = System.Array.IndexOf<string>(ExpressionEvaluator.UnsignedNumericTypes, type.FullName);
                        i2 = System.Array.IndexOf<string>(ExpressionEvaluator.UnsignedNumericTypes, type1.FullName);
                    }
                    else
                    {
                        // Mixed signedness drops the leading 'U' to get the signed type of the
                        // same width, so UInt32 with Int16 ranks as Int32 (1) against Int16 (0)
                        // and picks Int32.
                        if (type.Name[0] == 'U')
                        {
                            type = System.Type.GetType("System." + type.Name.Remove(0, 1));
                        }
                        if (type1.Name[0] == 'U')
                        {
                            type1 = System.Type.GetType("System." + type1.Name.Remove(0, 1));
                        }
                        i1 = System.Array.IndexOf<string>(ExpressionEvaluator.SignedNumericTypes, type.FullName);
                        i2 = System.Array.IndexOf<string>(ExpressionEvaluator.SignedNumericTypes, type1.FullName);
                    }
                    // Ties keep the second operand's type; after renaming, a tie means both map to
                    // the same signed type.
                    if (i1 > i2)
                    {
                        type2 = type;
                    }
                    else
                    {
                        type2 = type1;
                    }
                }
                // Each operand is converted through its string form to the chosen type. A value
                // outside that type's range makes the Convert call throw OverflowException; for
                // example, a UInt16 of 40000 paired with an Int16 is converted with ToInt16.
                switch (type2.FullName)
                {
                    case "System.Double":
                        return ExpressionEvaluator.ApplyDoubleOperator(System.Convert.ToDouble(c.ToString()), System.Convert.ToDouble(e.ToString()), i);
                    case "System.Int16":
                        return ExpressionEvaluator.ApplyInt16Operator(System.Convert.ToInt16(c.ToString()), System.Convert.ToInt16(e.ToString()), i);
                    case "System.Int32":
                        return ExpressionEvaluator.ApplyInt32Operator(System.Convert.ToInt32(c.ToString()), System.Convert.ToInt32(e.ToString()), i);
                    case "System.Int64":
                        return ExpressionEvaluator.ApplyInt64Operator(System.Convert.ToInt64(c.ToString()), System.Convert.ToInt64(e.ToString()), i);
                    case "System.Single":
                        return ExpressionEvaluator.ApplyFloatOperator(System.Convert.ToSingle(c.ToString()), System.Convert.ToSingle(e.ToString()), i);
                    case "System.Decimal":
                        return ExpressionEvaluator.ApplyDecimalOperator(System.Convert.ToDecimal(c.ToString()), System.Convert.ToDecimal(e.ToString()), i);
                    // Unsigned operands are widened one step so their whole range fits: UInt16 to
                    // Int32, UInt32 to Int64, UInt64 to Decimal.
                    case "System.UInt16":
                        return ExpressionEvaluator.ApplyInt32Operator(System.Convert.ToInt32(c.ToString()), System.Convert.ToInt32(e.ToString()), i);
                    case "System.UInt32":
                        return ExpressionEvaluator.ApplyInt64Operator(System.Convert.ToInt64(c.ToString()), System.Convert.ToInt64(e.ToString()), i);
                    case "System.UInt64":
                        return ExpressionEvaluator.ApplyDecimalOperator(System.Convert.ToDecimal(c.ToString()), System.Convert.ToDecimal(e.ToString()), i);
                }
                return null;
            }
            // Both operands must have exactly the named type; a bool paired with a string falls
            // through to the generic cases below.
            if (type.FullName == "System.Boolean" && type1.FullName == "System.Boolean")
            {
                return ExpressionEvaluator.ApplyBooleanOperator((bool)c, (bool)e, i);
            }
            // Two strings never reach the float parsing below, so '10' > '9' with both as strings
            // goes to ApplyStringOperator and throws.
            if (type.FullName == "System.String" && type1.FullName == "System.String")
            {
                return ExpressionEvaluator.ApplyStringOperator(c.ToString(), e.ToString(), i);
            }
            if (type.FullName == "System.DateTime" && type1.FullName == "System.DateTime")
            {
                return ExpressionEvaluator.ApplyDateTimeOperator((System.DateTime)c, (System.DateTime)e, i);
            }
            // For mixed or other types, '+' concatenates the text forms, so the string 'a' plus 1
            // gives 'a1'; equality needs the same runtime type, so the string '1' == the int 1 is
            // false.
            switch (i)
            {
                case "+":
                    return c.ToString() + e.ToString();
                case "==":
                    return ExpressionEvaluator.AreEqual(c, e, type, type1);
                case "!=":
                    return !ExpressionEvaluator.AreEqual(c, e, type, type1);
                case ">":
                case ">=":
                case "<":
                case "<=":
                    // Ordering first tries to read both operands as float, so the string '10' >
                    // the int 9 compares 10 with 9 and gives true.
                    if (c != null && e != null)
                    {
                        string cc;
                        if (!string.IsNullOrEmpty(cc = c.ToString()))
                        {
                            string ecc = e.ToString();
                            string ecc1 = ecc;
                            float f;
                            float f1;
                            if (!string.IsNullOrEmpty(ecc) && float.TryParse(cc, out f) && float.TryParse(ecc1, out f1))
                            {
                                return ExpressionEvaluator.ApplyFloatOperator(f, f1, i);
                            }
                        }
                    }
                    // When parsing fails, '>=' and '<=' fall back to equality and '>' and '<' give
                    // false, so two equal non-numeric values of the same type are >= each other
                    // but not > each other.
                    if (i.Length > 1)
                    {
                        return ExpressionEvaluator.AreEqual(c, e, type, type1);
                    }
                    return false;
            }
            // Any other operator on mixed or non-numeric operands, such as '-' on a string, ends
            // here.
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        /// <summary>
        /// Returns a bool from truthiness alone; since both operands were evaluated before this
        /// call, only the result is short-circuited, not the operand evaluation.
        /// </summary>
        private static object ApplyAnd(object c, object e, string i)
        {
            if (!IsTruthy(c))
            {
                return false;
            }
            if (!IsTruthy(e))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The result is always a bool, never one of the operands: an empty string || 'x' gives
        /// true, not 'x'.
        /// </summary>
        private static object ApplyOr(object c, object e, string i)
        {
            if (IsTruthy(c))
            {
                return true;
            }
            if (IsTruthy(e))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否为真 判断
        /// </summary>
        internal static bool IsTruthy(object c)
        {
            // Null is false, strings are true when non-empty, and types not listed here, such as
            // DateTime, are always true.
            if (c == null)
            {
                return false;
            }
            switch (c.GetType().FullName)
            {
                case "System.Boolean":
                    return (bool)c;
                case "System.String":
                    return !string.IsNullOrEmpty(c.ToString());
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                case "System.Int16":
                case "System.Int32":
                case "System.Int64":
                    // Integer types are judged by their text form against a resource-key string
                    // rather than by numeric value.
                    return c.ToString() != Core2.ResourceKeys.aizx();
                case "System.Decimal":
                    return (decimal)c != decimal.Zero;
                case "System.Double":
                    // NaN differs from 0, so a NaN double counts as true.
                    return (double)c != 0;
                case "System.Single":
                    return (float)c != 0;
            }
            return true;
        }

        /// <summary>
        /// Null equals only null; otherwise both values need the same type name and Equals must
        /// agree.
        /// </summary>
        private static bool AreEqual(object c, object e, System.Type i, System.Type l)
        {
            if (c == null || e == null)
            {
                return c == null && e == null;
            }
            return i.FullName == l.FullName && c.Equals(e);
        }

        /// <summary>
        /// 运算逻辑
        /// </summary>
        internal static object EvaluatePostfix(System.Collections.Generic.Stack<object> c)
        {
            // stack reverses the input so popping it yields postfix tokens in reading order;
            // stack1 holds operands and intermediate results. The input stack is emptied by this
            // call.
            System.Collections.Generic.Stack<object> stack = new System.Collections.Generic.Stack<object>();
            System.Collections.Generic.Stack<object> stack1 = new System.Collections.Generic.Stack<object>();
            while (c.Count > 0)
            {
                stack.Push(c.Pop());
            }
            while (stack.Count > 0)
            {
                object pop = stack.Pop();
                if (pop != null && pop.GetType().FullName == "QuanoTec.ZmTemplate.Operator")
                {
                    // The first pop is the right operand and the second the left, which keeps the
                    // order for '-', '/' and comparisons. Example 1 2 3 * +: '*' pops 3 then 2 and
                    // pushes 6, then '+' pops 6 then 1 and pushes 7.
                    object cc = stack1.Pop();
                    object cc1 = stack1.Pop();
                    // The operator object is turned back into a string because ApplyOperator and
                    // the typed methods switch on symbol strings.
                    stack1.Push(ExpressionEvaluator.ApplyOperator(cc1, cc, OperatorMapper.OperatorToSymbol((QuanoTec.ZmTemplate.Operator)pop)));
                    continue;
                }
                else
                {
                    stack1.Push(pop);
                }
            }
            // An empty input, or an operator without two operands, makes Pop throw
            // InvalidOperationException.
            return stack1.Pop();
        }

        /// <summary>
        /// Takes tokens that are already split, so operands may be any objects and comparison or
        /// logical operators can appear, which the string route cannot split.
        /// </summary>
        internal static object EvaluateTokens(object[] c)
        {
            return EvaluatePostfix(ReorderTokens(c));
        }

        /// <summary>
        /// 将字符串 分离为后缀逻辑计算
        /// </summary>
        internal static object Evaluate(string c)
        {
            // Only arithmetic and parentheses over int and double literals are possible on this
            // route, as ToPostfix splits on nothing else.
            return EvaluatePostfix(ToPostfix(c));
        }

        /// <summary>
        /// 实施根据运算符和两个值,参与运算,返回结果
        /// </summary>
        /// <exception cref="EvaluationException"></exception>
        internal static object ApplyBooleanOperator(bool c, bool e, string i)
        {
            // When called from ApplyOperator, only '==' and '!=' arrive, since '||' and '&&' are
            // handled earlier; other operators such as '>' throw.
            switch (i)
            {
                case "==":
                    return c == e;
                case "!=":
                    return c != e;
                case "||":
                    return (c || e);
                case "&&":
                    return (c && e);
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyStringOperator(string c, string e, string i)
        {
            // Equality uses the comparison mode returned by
            // Storage.ComparisonOptions.TextComparison; ordering operators are not supported and
            // throw.
            switch (i)
            {
                case "==":
                    return c.Equals(e, Storage.ComparisonOptions.TextComparison());
                case "!=":
                    return !c.Equals(e, Storage.ComparisonOptions.TextComparison());
                case "+":
                    return c + e;
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyDateTimeOperator(System.DateTime c, System.DateTime e, string i)
        {
            // Only comparisons are supported; '+' or '-' between two DateTime values throws.
            switch (i)
            {
                case "==":
                    return c == e;
                case "!=":
                    return c != e;
                case ">":
                    return c > e;
                case ">=":
                    return c >= e;
                case "<":
                    return c < e;
                case "<=":
                    return c <= e;
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyDoubleOperator(double c, double e, string i)
        {
            // Division by zero gives Infinity or NaN without an exception, as double arithmetic
            // defines.
            switch (i)
            {
                case "+":
                    return c + e;
                case "-":
                    return c - e;
                case "*":
                    return c * e;
                case "/":
                    return c / e;
                case "%":
                    return c % e;
                case ">=":
                    return (c >= e);
                case "<=":
                    return (c <= e);
                case "<":
                    return (c < e);
                case ">":
                    return (c > e);
                case "==":
                    return (c == e);
                case "!=":
                    return (c != e);
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyFloatOperator(float c, float e, string i)
        {
            // Also reached from the float-parsing fallback in ApplyOperator; as with double,
            // division by zero yields Infinity or NaN.
            switch (i)
            {
                case "+":
                    return c + e;
                case "-":
                    return c - e;
                case "*":
                    return c * e;
                case "/":
                    return c / e;
                case "%":
                    return c % e;
                case ">=":
                    return (c >= e);
                case "<=":
                    return (c <= e);
                case "<":
                    return (c < e);
                case ">":
                    return (c > e);
                case "==":
                    return (c == e);
                case "!=":
                    return (c != e);
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyDecimalOperator(decimal c, decimal e, string i)
        {
            // Unlike the floating-point versions, '/' or '%' by zero throws DivideByZeroException,
            // and a result beyond the decimal range throws OverflowException. UInt64 operands are
            // computed here.
            switch (i)
            {
                case "+":
                    return c + e;
                case "-":
                    return c - e;
                case "*":
                    return c * e;
                case "/":
                    return c / e;
                case "%":
                    return c % e;
                case ">=":
                    return (c >= e);
                case "<=":
                    return (c <= e);
                case "<":
                    return (c < e);
                case ">":
                    return (c > e);
                case "==":
                    return (c == e);
                case "!=":
                    return (c != e);
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }
        internal static object ApplyInt32Operator(int c, int e, string i)
        {
            // Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3, and
            // dividing by zero throws DivideByZeroException. '|' and '&' are bitwise here, so 6 &
            // 3 gives 2.
            switch (i)
            {
                case "+":
                    return c + e;
                case "-":
                    return c - e;
                case "*":
                    return c * e;
                case "/":
                    return c / e;
                case "%":
                    return c % e;
                case ">=":
                    return (c >= e);
                case "<=":
                    return (c <= e);
                case "<":
                    return (c < e);
                case ">":
                    return (c > e);
                case "==":
                    return (c == e);
                case "!=":
                    return (c != e);
                case "|":
                    return c | e;
                case "&":
                    return c & e;
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyInt64Operator(long c, long e, string i)
        {
            // Follows the same rules as the Int32 version; also used for UInt32 operands so their
            // full range fits.
            switch (i)
            {
                case "+":
                    return c + e;
                case "-":
                    return c - e;
                case "*":
                    return c * e;
                case "/":
                    return c / e;
                case "%":
                    return c % e;
                case ">=":
                    return (c >= e);
                case "<=":
                    return (c <= e);
                case "<":
                    return (c < e);
                case ">":
                    return (c > e);
                case "==":
                    return (c == e);
                case "!=":
                    return (c != e);
                case "|":
                    return c | e;
                case "&":
                    return c & e;
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }

        internal static object ApplyInt16Operator(short c, short e, string i)
        {
            // C# promotes short operands to int, so the arithmetic and bitwise cases return a
            // boxed Int32, not Int16: 1 + 2 between shorts gives the int 3.
            switch (i)
            {
                case "+":
                    return c + e;
                case "-":
                    return c - e;
                case "*":
                    return c * e;
                case "/":
                    return c / e;
                case "%":
                    return c % e;
                case ">=":
                    return (c >= e);
                case "<=":
                    return (c <= e);
                case "<":
                    return (c < e);
                case ">":
                    return (c > e);
                case "==":
                    return (c == e);
                case "!=":
                    return (c != e);
                case "|":
                    return c | e;
                case "&":
                    return c & e;
            }
            throw new EvaluationException("不支持的运算符[" + i + "]");
        }
    }
}
