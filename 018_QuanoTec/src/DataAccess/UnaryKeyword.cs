/*
 * Node written as its text immediately followed by its single child, with no space between.
 */
using Antlr.Runtime;
using TalreVia;

namespace DataAccess
{
    internal class UnaryKeyword : Expression
    {
        internal UnaryKeyword(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new UnaryKeyword(Token);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            // Anything other than exactly one child writes nothing at all.
            if (_children == null || _children.Count != 1)
            {
                return;
            }

            visitor.Sql(ToString());
            _children[0].VisitSql(visitor);
        }

        internal static int UnaryTokenType()
        {
            return 38;
        }
    }
}
