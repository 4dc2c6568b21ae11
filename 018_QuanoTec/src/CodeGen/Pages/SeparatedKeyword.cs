/*
 * Keyword node that combines its parts with a delimiter between them and writes only the combined
 * text as SQL. The first constructor uses Lang.KeyWords.Comma as the text for tokens of the
 * separator type, and the token's own text otherwise. The four-argument constructor sets the
 * delimiter and whether it is used.
 */
using System;
using System.Text;
using Antlr.Runtime;
using TalreVia;
using TalreVia.Expressions;

namespace CodeGen.Pages
{
    internal class SeparatedKeyword : CombinedKeywords
    {
        bool _space = true;
        string _delimiter = Lang.KeyWords.Comma;

        internal SeparatedKeyword(IToken token)
            : base(token, token.Type == 109 ? Lang.KeyWords.Comma : token.Text, false, null, true, null)
        {
        }

        internal SeparatedKeyword(IToken token, string text, bool bracket, string delimiter)
            : base(token, text, false, null, true, null)
        {
            // The bracket argument is what turns delimiter insertion on or off in PreCombine.
            _space = bracket;
            _delimiter = delimiter;
        }

        internal SeparatedKeyword(SeparatedKeyword comma) : this(comma.Token, comma.Text, comma._space, comma._delimiter)
        {
        }

        protected override bool PreCombine(int count, StringBuilder builder, IToken token)
        {
            // For counts 0, 1 and 2 the delimiter is appended at 1 and 2 only, so none comes
            // before the first part. The method returns true in every case.
            if (_space && count > 0)
            {
                builder.Append(_delimiter);
            }
            return true;
        }

        public override Expression DupNode()
        {
            return new SeparatedKeyword(this);
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            visitor.Sql(ToString());
        }

        internal static int SeparatorTokenType()
        {
            return 109;
        }
        internal static bool IsSeparatedKeywordNode(Expression token)
        {
            if (token == null || token.IsNil)
            {
                return false;
            }
            // Either test is enough, so a SeparatedKeyword instance matches whatever its token
            // type is.
            return token.Token.Type == 109
                || token is SeparatedKeyword;
        }
    }
}
