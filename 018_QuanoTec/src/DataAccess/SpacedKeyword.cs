/*
 * Keyword node written as its text, a space, and then its children separated by
 * Lang.KeyWords.Space.
 */
using Antlr.Runtime;
using TalreVia;

namespace DataAccess
{
    internal class SpacedKeyword : Expression
    {
        internal SpacedKeyword(Expression child)
            : base(child.Token)
        {
        }

        internal SpacedKeyword(IToken token)
            : base(token)
        {
        }



        public override Expression DupNode()
        {
            return new SpacedKeyword(this);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            visitor.Sql(ToString());
            visitor.Space();
            // Same helper BaseFunction calls with its parameter delimiter, given a space here.
            InternalVisitSql(visitor, true, Lang.KeyWords.Space);
        }
    }
}
