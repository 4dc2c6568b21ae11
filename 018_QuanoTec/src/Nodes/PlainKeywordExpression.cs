/*
 * Prints a clause node as its own text and a space, then its children with no separator resource
 * given.
 */
namespace Nodes
{
    // 组合语句的子句
    internal class PlainKeywordExpression : TalreVia.Expression
    {
        internal PlainKeywordExpression(Antlr.Runtime.IToken c)
            :
            base(c)
        {
        }

        public override TalreVia.Expression DupNode()
        {
            return new PlainKeywordExpression(this.Token);
        }

        #region SQL生成
        /*
         * SQL生成
         */

        public override void VisitSql(TalreVia.ISqlVisitor visitor)
        {
            visitor.Sql(ToString());
            visitor.Space();
            // The false flag and the null separator are passed through to InternalVisitSql, which
            // prints the children.
            InternalVisitSql(visitor, false, null);
        }
        #endregion
    }
}
