/*
 * Variable node that is either named, written by its text, or positional, written by a number
 * given through SetPosition. A compile visitor is told about positional variables only, and the
 * SQL visitor later receives the stored position.
 */
using Antlr.Runtime;
using System;

namespace TalreVia.Expressions
{
    /// <summary>
    /// 用户变量
    /// 以及参数类型的变量 对应 ？
    /// </summary>
    public class UserVariable : Expression
    {
        /// <summary>
        /// Stays -1 until SetPosition is called, and -1 is what VisitSql writes for a positional
        /// variable that was never numbered.
        /// </summary>
        int _position = -1;

        internal UserVariable(Expression expression)
            : base(expression)
        {

        }

        internal UserVariable(IToken token)
            : base(token)
        {

        }

        internal bool IsNamedVariable()
        {
            // Needs at least two characters starting with @, ? or :, as in @id or :id.
            // One-character text is never named, so this test and the positional one never both
            // hold.
            return !IsNil && Text.Length > 1 &&
                (Text[0] == '@'
                || Text[0] == '?'
                || Text[0] == ':');
        }

        internal bool IsPositionalVariable()
        {
            // Exactly one character, equal to Lang.KeyWords.ProgramAddParameter.
            return !IsNil && Text.Length == 1 && Text == Lang.KeyWords.ProgramAddParameter;
        }

        internal int GetPosition()
        {
            return _position;
        }

        internal void SetPosition(int position)
        {
            _position = position;
        }

        public override void VisitCompile(ICompileVisitor visitor)
        {
            if (IsPositionalVariable())
            {
                visitor.VisitPositionedVariable(this);
            }
        }

        public override void VisitSql(ISqlVisitor visitor)
        {
            if (IsPositionalVariable())
            {
                visitor.PositionedVariable(_position);
            }
            else if (this.IsNamedVariable())
            {
                // A variable that is neither positional nor named writes nothing.
                visitor.NamedVariable(Text);
            }
        }

        internal static int VariableTokenType()
        {
            return 116;
        }
        internal static bool IsUserVariableNode(Expression expression)
        {
            if (expression == null || expression.IsNil)
            {
                return false;
            }
            // Checks expression.Type rather than Token.Type, as the other node tests do.
            return expression.Type == 116;
        }

    }
}
