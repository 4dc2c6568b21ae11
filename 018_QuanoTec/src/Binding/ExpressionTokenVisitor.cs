/*
 * Token-to-node factories: each class implements IExpressionBuilder by handing the given ANTLR
 * token to one Expression subclass, and SqlTreeAdaptor's static table picks a factory by token
 * type whenever the parser creates a node. Apart from TokenDispatchFactory, each factory builds
 * the same node class for every token it gets. TokenDispatchFactory is registered under eleven
 * token types and switches on token.Type to pick the node class.
 */
using System;
using TalreVia;
using Core2;
using Utilities;

namespace Binding
{
    /// <summary>
    /// Registered for token type 47; the GroupColumn it builds has IsGroup set, so its children
    /// render inside the aiwz() and aixb() texts.
    /// </summary>
    internal class GroupColumnFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new TalreVia.Expressions.GroupColumn(token);
        }
    }

    /// <summary>
    /// Registered for token type 91.
    /// </summary>
    internal class NameNodeFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.GroupExpression(token);
        }
    }

    /// <summary>
    /// Registered for token type 45, the value ParenthesizedNode.ParenthesizedTokenType gives.
    /// </summary>
    internal class ParenthesizedFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.ParenthesizedNode(token);
        }
    }

    /// <summary>
    /// Registered for token type 32.
    /// </summary>
    internal class LiteralFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new App.Literals.LiteralNode(token);
        }
    }

    /// <summary>
    /// Registered for token type 38.
    /// </summary>
    internal class SelectItemFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new DataAccess.UnaryKeyword(token);
        }
    }

    /// <summary>
    /// Registered for token type 41, the type FromClauseNode.IsFromToken recognises.
    /// </summary>
    internal class FromClauseFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.FromClauseNode(token);
        }
    }

    /// <summary>
    /// Registered in SqlTreeAdaptor under exactly the eleven token types its switch names, so one
    /// class serves many keys; for example a token of type 62 becomes a ConvertibleFunction and one
    /// of type 94 a ConvertFunctionCall.
    /// </summary>
    internal class TokenDispatchFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            // A null token yields a plain Expression wrapping null rather than a typed node.
            if (token == null)
            {
                return new Expression(token);
            }
            switch (token.Type)
            {
                case 115:
                    return new Bindings.ConvertFirstArgFunction(token);
                case 100:
                    return new DataAccess.ParenthesizedSpecifier(token);
                case 22:
                    return new DataAccess.ParenthesizedModifier(token);
                case 70:
                    return new DataAccess.ParenthesizedClause(token);
                case 69:
                    return new DataAccess.ParenthesizedOperator(token);
                case 8:
                    return new DataAccess.ParenthesizedKeyword(token);
                case 18:
                    return new CodeGen.Pages.DelimitedConvertFunction(token);
                case 17:
                    return new DataAccess.SpacedKeyword(token);
                case 62:
                    return new CodeGen.Pages.ConvertibleFunction(token);
                case 61:
                    return new CodeGen.Pages.ConvertCallFunction(token);
                case 94:
                    return new Bindings.ConvertFunctionCall(token);
                // Only a type outside the eleven cases lands here; the adaptor looks builders up
                // by the token's own type, so its registrations do not route such a type here, and
                // the result is a non-null plain Expression, so the adaptor's SeparatedKeyword
                // fallback is not used.
                default:
                    return new Expression();
            }
        }
    }

    /// <summary>
    /// Registered for token type 9, the type AliasNameNode.IsIdentifierToken recognises.
    /// </summary>
    internal class AliasNameFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.AliasNameNode(token);
        }
    }
    /// <summary>
    /// Registered for token type 24, matching Column.ColumnTokenType.
    /// </summary>
    internal class ColumnFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new TalreVia.Expressions.Column(token);
        }
    }
    /// <summary>
    /// Registered for token type 10, the number BetweenOperator.BetweenTokenType gives.
    /// </summary>
    internal class ExpressionNodeFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.BetweenOperator(token);
        }
    }
    /// <summary>
    /// Registered for token type 5, the number BinaryOperatorNode.BinaryTokenType gives.
    /// </summary>
    internal class BinaryNodeFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.BinaryOperatorNode(token);
        }
    }
    /// <summary>
    /// Registered for token type 46, the type KeywordListNode.IsKeywordToken recognises.
    /// </summary>
    internal class KeywordsFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.KeywordListNode(token);
        }
    }

    /// <summary>
    /// Registered for token type 49, the type OrderByNode.IsOrderByToken checks.
    /// </summary>
    internal class OrderByFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.OrderByNode(token);
        }
    }

    /// <summary>
    /// Registered for token type 50.
    /// </summary>
    internal class JoinFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new DataAccess.InPredicate(token);
        }
    }

    /// <summary>
    /// Registered for token type 92.
    /// </summary>
    internal class WhereFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new DataAccess.WhereNode(token);
        }
    }

    /// <summary>
    /// Registered for token type 60.
    /// </summary>
    internal class JoinTableFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.CombinedKeywordList(token);
        }
    }

    /// <summary>
    /// Registered for token type 76.
    /// </summary>
    internal class ConditionFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.UnaryKeywordExpression(token);
        }
    }

    /// <summary>
    /// Registered for token type 84.
    /// </summary>
    internal class SelectFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.PlainKeywordExpression(token);
        }
    }

    /// <summary>
    /// Registered for token type 88.
    /// </summary>
    internal class ValueFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.OrderByClause(token);
        }
    }

    /// <summary>
    /// Registered for token type 89.
    /// </summary>
    internal class AliasFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new Nodes.DefaultTextExpression(token);
        }
    }

    /// <summary>
    /// Registered for token type 85.
    /// </summary>
    internal class FunctionFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.BinaryOperatorExpression(token);
        }
    }

    /// <summary>
    /// Registered for token type 101.
    /// </summary>
    internal class OperatorFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.ColumnList(token);
        }
    }

    /// <summary>
    /// Registered for token type 102.
    /// </summary>
    internal class ParameterFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new App.Literals.SelectStatement(token);
        }
    }

    /// <summary>
    /// Registered for token type 108.
    /// </summary>
    internal class TableFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new TalreVia.Expressions.Table(token);
        }
    }

    /// <summary>
    /// Registered for token type 109, the type Constant gives its own created token; it builds the
    /// same SeparatedKeyword the adaptor uses as its fallback.
    /// </summary>
    internal class DefaultNodeFactory : IExpressionBuilder
    {
        public Expression BuildExpression(Antlr.Runtime.IToken token)
        {
            return new CodeGen.Pages.SeparatedKeyword(token);
        }
    }
}
