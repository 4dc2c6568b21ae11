/*
 * Two node types with identical SQL output: the node's text followed by its first child inside
 * Lang.KeyWords.Brackets and BracketsEnd. Only the first child is written, and with no children
 * the text is followed by an empty bracket pair.
 */
using TalreVia;

namespace DataAccess
{
    internal class ParenthesizedClause : Expression
    {
        internal ParenthesizedClause(Expression token)
            : base(token.Token)
        {
        }

        internal ParenthesizedClause(Antlr.Runtime.IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new ParenthesizedClause(this);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            // No space is written between the text and the opening bracket.
            visitor.Sql(ToString());
            visitor.Sql(Lang.KeyWords.Brackets);
            if (_children != null && _children.Count > 0)
            {
                _children[0].VisitSql(visitor);
            }
            visitor.Sql(Lang.KeyWords.BracketsEnd);
        }
    }

    internal class ParenthesizedSpecifier : Expression
    {
        internal ParenthesizedSpecifier(Expression token)
            : base(token.Token)
        {
        }

        internal ParenthesizedSpecifier(Antlr.Runtime.IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new ParenthesizedSpecifier(this);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            // Same output rule as ParenthesizedClause: the text, then only the first child in
            // brackets.
            visitor.Sql(ToString());
            visitor.Sql(Lang.KeyWords.Brackets);
            if (_children != null && _children.Count > 0)
            {
                _children[0].VisitSql(visitor);
            }
            visitor.Sql(Lang.KeyWords.BracketsEnd);
        }
    }
}
