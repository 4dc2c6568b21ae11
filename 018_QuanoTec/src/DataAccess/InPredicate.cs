/*
 * Predicate node that folds the first separated keyword it receives into its own token text. It
 * writes the left operand, that text, and then either a select or a bracketed, comma-separated
 * list of values.
 */
using Antlr.Runtime;
using App.Literals;
using CodeGen.Pages;
using TalreVia;

namespace DataAccess
{
    internal class InPredicate : Expression
    {
        /// <summary>
        /// Becomes 1 once a separated keyword has been absorbed, so later ones are kept as ordinary
        /// children.
        /// </summary>
        int _count = 0;

        internal InPredicate(IToken token)
            : base(token)
        {
        }

        public override void AddChild(Expression t)
        {
            if (t == null)
            {
                // Null is forwarded unchanged and does not affect _count.
                InternalAddChild(t);
                return;
            }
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
            // The duplicate starts with _count at 0, so it will again absorb the first separated
            // keyword it is given.
            return new InPredicate(Token);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            // With fewer than two children there is no operand and value pair to write, so the
            // string from Core2.ResourceKeys.boex() is written instead.
            if (_children == null || _children.Count < 2)
            {
                visitor.Sql(Core2.ResourceKeys.boex());
                return;
            }
            _children[0].VisitSql(visitor);
            visitor.Space();
            visitor.Sql(ToString());
            // A select as the second child is written directly after the text, with no brackets
            // added here.
            if (SelectStatement.IsSelect(_children[1]))
            {
                _children[1].VisitSql(visitor);
                return;
            }
            visitor.Sql(Lang.KeyWords.Brackets);
            // Values start at index 1. Children [c, a, b] produce c, a space, the text, Brackets,
            // a, Comma, b, BracketsEnd.
            for (int i = 1; i < _children.Count; i++)
            {
                if (i != 1)
                {
                    visitor.Sql(Lang.KeyWords.Comma);
                }
                _children[i].VisitSql(visitor);
            }
            visitor.Sql(Lang.KeyWords.BracketsEnd);
        }

        internal static int InTokenType()
        {
            return 50;
        }
    }
}
