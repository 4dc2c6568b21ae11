/*
 * Node that absorbs the first separated keyword it receives into its token text, then writes its
 * four remaining children around that text, separated by spaces.
 */
using CodeGen.Pages;
using TalreVia;

namespace Nodes
{
    internal class BetweenOperator : Expression
    {
        int _count = 0;
        internal BetweenOperator(Antlr.Runtime.IToken token)
            : base(token)
        {
        }

        public override void AddChild(Expression t)
        {
            if (t == null)
            {
                InternalAddChild(t);
                return;
            }
            // Later separated keywords become ordinary children, and the copy made by DupNode
            // starts again at _count 0.
            if (_count == 0 && SeparatedKeyword.IsSeparatedKeywordNode(t))
            {
                Token.Text = t.ToString();
                _count++;
                return;
            }

            InternalAddChild(t);
        }

        public override Expression DupNode()
        {
            return new BetweenOperator(Token);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            // Exactly four children are required, otherwise nothing is written. With [a, b, c, d]
            // the output is a, space, text, space, b, space, c, space, d.
            if (_children == null || _children.Count != 4)
            {
                return;
            }
            _children[0].VisitSql(visitor);
            visitor.Space();
            visitor.Sql(ToString());
            visitor.Space();
            _children[1].VisitSql(visitor);
            visitor.Space();
            _children[2].VisitSql(visitor);
            visitor.Space();
            _children[3].VisitSql(visitor);
        }

        internal static int BetweenTokenType()
        {
            return 10;
        }
    }
}
