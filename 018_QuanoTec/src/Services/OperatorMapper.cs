/*
 * Converts between the template Operator enum and its text form. OperatorToSymbol returns a
 * resource-key string for each operator. SymbolToOperator parses text by length and then by first
 * character: one-character symbols are matched against literal characters, and two-character
 * symbols against the same resource keys OperatorToSymbol returns. Unrecognized text, including
 * null, gives Operator.None, and an operator without a case gives an empty string.
 */
namespace Services
{
    internal class OperatorMapper
    {
        /// <summary>
        /// Seventeen operators have a case, each returning its own key. The keys for Or, And,
        /// GreaterThanOrEqual, LessThanOrEqual, Equal and NotEqual are the same ones
        /// SymbolToOperator compares two-character text against.
        /// </summary>
        internal static string OperatorToSymbol(QuanoTec.ZmTemplate.Operator op) {
            switch (op) {
                case QuanoTec.ZmTemplate.Operator.Plus:
                    {
                        return Core2.ResourceKeys.aiwx();
                    }
                case QuanoTec.ZmTemplate.Operator.Minus:
                    {
                        return Core2.ResourceKeys.ahpo();
                    }
                case QuanoTec.ZmTemplate.Operator.Times:
                    {
                        return Core2.ResourceKeys.ajsi();
                    }
                case QuanoTec.ZmTemplate.Operator.Percent:
                    {
                        return Core2.ResourceKeys.ajul();
                    }
                case QuanoTec.ZmTemplate.Operator.Divided:
                    {
                        return Core2.ResourceKeys.ajsh();
                    }
                // LogicalOr and Or, like LogicAnd and And, are separate members with separate
                // keys. SymbolToOperator maps a single '|' or '&' to LogicalOr or LogicAnd, and
                // the matching two-character keys to Or or And.
                case QuanoTec.ZmTemplate.Operator.LogicalOr:
                    {
                        return Core2.ResourceKeys.ajsj();
                    }
                case QuanoTec.ZmTemplate.Operator.Or:
                    {
                        return Core2.ResourceKeys.ahwh();
                    }
                case QuanoTec.ZmTemplate.Operator.LogicAnd:
                    {
                        return Core2.ResourceKeys.aklh();
                    }
                case QuanoTec.ZmTemplate.Operator.And:
                    {
                        return Core2.ResourceKeys.ahwd();
                    }
                case QuanoTec.ZmTemplate.Operator.GreaterThan:
                    {
                        return Core2.ResourceKeys.aihj();
                    }
                case QuanoTec.ZmTemplate.Operator.GreaterThanOrEqual:
                    {
                        return Core2.ResourceKeys.ahvw();
                    }
                case QuanoTec.ZmTemplate.Operator.LessThan:
                    {
                        return Core2.ResourceKeys.aihh();
                    }
                case QuanoTec.ZmTemplate.Operator.LessThanOrEqual:
                    {
                        return Core2.ResourceKeys.ahwi();
                    }
                case QuanoTec.ZmTemplate.Operator.Equal:
                    {
                        return Core2.ResourceKeys.ahvm();
                    }
                case QuanoTec.ZmTemplate.Operator.NotEqual:
                    {
                        return Core2.ResourceKeys.ahwm();
                    }
                case QuanoTec.ZmTemplate.Operator.LeftParentheses:
                    {
                        return Core2.ResourceKeys.aiwz();
                    }
                case QuanoTec.ZmTemplate.Operator.RightParentheses:
                    {
                        return Core2.ResourceKeys.aixb();
                    }
                // Operator.None, and any value not listed here, including an out-of-range cast,
                // gives string.Empty rather than an exception.
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Dispatches first on length and then on the first character, so only texts of length 1 or
        /// 2 can match. Most other inputs are rejected without any string comparison.
        /// </summary>
        internal static QuanoTec.ZmTemplate.Operator SymbolToOperator(string symbol) {
            if (symbol != null) {
                var length = symbol.Length;
                switch (length) {
                    case 1:
                        {
                            // One-character symbols are compared as literal characters: for
                            // example '%' gives Percent and '|' gives LogicalOr. A lone '=' or '!'
                            // has no case and falls through to None.
                            switch (symbol[0]) {
                                case '%':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.Percent;
                                    }
                                case '&':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.LogicAnd;
                                    }
                                case '(':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.LeftParentheses;
                                    }
                                case ')':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.RightParentheses;
                                    }
                                case '*':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.Times;
                                    }
                                case '+':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.Plus;
                                    }
                                case '-':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.Minus;
                                    }
                                case '/':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.Divided;
                                    }
                                case '<':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.LessThan;
                                    }
                                case '>':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.GreaterThan;
                                    }
                                case '|':
                                    {
                                        return QuanoTec.ZmTemplate.Operator.LogicalOr;
                                    }
                            }

                            // An unmatched single character leaves the switch and reaches the
                            // final None return.
                            break;
                        }
                    case 2:
                        {
                            // The first character only narrows the candidates, and the whole
                            // symbol must still equal the key. For example, a two-character text
                            // starting with '>' becomes GreaterThanOrEqual only when it equals
                            // ResourceKeys.ahvw(), and otherwise None.
                            switch (symbol[0]) {
                                case '|':
                                    {
                                        if (symbol == Core2.ResourceKeys.ahwh()) {
                                            return QuanoTec.ZmTemplate.Operator.Or;
                                        }

                                        break;
                                    }
                                case '&':
                                    {
                                        if (symbol == Core2.ResourceKeys.ahwd()) {
                                            return QuanoTec.ZmTemplate.Operator.And;
                                        }

                                        break;
                                    }
                                case '>':
                                    {
                                        if (symbol == Core2.ResourceKeys.ahvw()) {
                                            return QuanoTec.ZmTemplate.Operator.GreaterThanOrEqual;
                                        }

                                        break;
                                    }
                                case '<':
                                    {
                                        if (symbol == Core2.ResourceKeys.ahwi()) {
                                            return QuanoTec.ZmTemplate.Operator.LessThanOrEqual;
                                        }

                                        break;
                                    }
                                // '=' and '!' are accepted only as the first of two characters,
                                // checked against the Equal and NotEqual keys.
                                case '=':
                                    {
                                        if (symbol == Core2.ResourceKeys.ahvm()) {
                                            return QuanoTec.ZmTemplate.Operator.Equal;
                                        }

                                        break;
                                    }
                                case '!':
                                    {
                                        if (symbol == Core2.ResourceKeys.ahwm()) {
                                            return QuanoTec.ZmTemplate.Operator.NotEqual;
                                        }

                                        break;
                                    }
                            }

                            break;
                        }
                }
            }

            // Reached for null, for lengths other than 1 or 2, and for every unmatched symbol, so
            // callers get None instead of an exception.
            return QuanoTec.ZmTemplate.Operator.None;
        }
    }
}
