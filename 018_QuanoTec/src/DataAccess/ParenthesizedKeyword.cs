/*
 * Keyword node written as its text followed by its first child in brackets. Further children are
 * not written, and with none the brackets are empty.
 */
using Antlr.Runtime;
using TalreVia;

namespace DataAccess
{
    internal class ParenthesizedKeyword : Expression
    {
        internal ParenthesizedKeyword(Expression child)
            : base(child.Token)
        {
        }

        internal ParenthesizedKeyword(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new ParenthesizedKeyword(this);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            visitor.Sql(ToString());
            visitor.Sql(Lang.KeyWords.Brackets);
            // A null child list is treated like an empty one.
            if (_children != null && _children.Count > 0)
            {
                _children[0].VisitSql(visitor);
            }
            visitor.Sql(Lang.KeyWords.BracketsEnd);
        }
    }
}
