/*
 * Defines function nodes that all report NeedConvert as true, so BaseFunction.VisitSql hands each
 * of them to the visitor's UserFunction instead of writing name(args) itself.
 * DelimitedConvertFunction also supplies its own ParamDelimiter. ConvertFirstArgFunction pulls its
 * first argument's text into its own token while the tree is built. Each DupNode passes the node
 * itself to the constructor that takes an Expression, which builds the copy from that node's
 * Token.
 */
using Antlr.Runtime;
using TalreVia;
using TalreVia.Expressions.Function;

namespace CodeGen.Pages
{
    internal class DelimitedConvertFunction : BaseFunction
    {
        internal DelimitedConvertFunction(Expression token)
            : base(token.Token)
        {
        }

        internal DelimitedConvertFunction(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new DelimitedConvertFunction(this);
        }

        public override string ParamDelimiter
        {
            // Replaces BaseFunction's comma with the string from Core2.ResourceKeys.aknl().
            // BaseFunction.VisitSql does not read it for this class, because NeedConvert is true.
            get { return Core2.ResourceKeys.aknl(); }
        }

        public override bool NeedConvert
        {
            get { return true; }
        }
    }

    internal class UserConvertFunction : BaseFunction
    {
        internal UserConvertFunction(Expression token)
            : base(token.Token)
        {
        }

        internal UserConvertFunction(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new UserConvertFunction(this);
        }

        public override bool NeedConvert
        {
            get { return true; }
        }
    }

    internal class ConvertCallFunction : BaseFunction
    {
        internal ConvertCallFunction(Expression token)
            : base(token.Token)
        {
        }

        internal ConvertCallFunction(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new ConvertCallFunction(this);
        }

        public override bool NeedConvert
        {
            get { return true; }
        }
    }

    internal class ConvertibleFunction : BaseFunction
    {
        internal ConvertibleFunction(Expression token)
            : base(token.Token)
        {
        }

        internal ConvertibleFunction(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new ConvertibleFunction(this);
        }

        public override bool NeedConvert
        {
            get { return true; }
        }
    }
}

namespace Bindings
{
    internal class ConvertFunctionCall : BaseFunction
    {
        internal ConvertFunctionCall(Expression token)
            : base(token.Token)
        {
        }

        internal ConvertFunctionCall(IToken token)
            : base(token)
        {
        }

        public override Expression DupNode()
        {
            return new ConvertFunctionCall(this);
        }

        public override bool NeedConvert
        {
            get { return true; }
        }
    }

    /// <summary>
    /// Turns its first argument into its own token text and keeps later arguments as children.
    /// </summary>
    internal class ConvertFirstArgFunction : BaseFunction
    {
        /// <summary>
        /// Counts arguments taken so far, and a value of 0 marks the next one as the first.
        /// </summary>
        int _count = 0;

        internal ConvertFirstArgFunction(Expression token)
            : base(new CommonToken(token.Token))
        {
            // Works on a fresh CommonToken copied from the source token, so setting Token.Text
            // here leaves the source node's token unchanged. Duplicating another
            // ConvertFirstArgFunction keeps its _count and text, so the copy will not capture a
            // new first argument. Built from any other expression, the text starts empty.
            ConvertFirstArgFunction source = token as ConvertFirstArgFunction;
            if (source != null)
            {
                _count = source._count;
            }
            else
            {
                Token.Text = string.Empty;
            }
        }

        internal ConvertFirstArgFunction(IToken token)
            : base(token)
        {
            // A node built from a raw token has empty text until its first argument arrives.
            Token.Text = string.Empty;
        }

        public override void AddChild(Expression t)
        {
            if (t == null)
            {
                // Null is forwarded unchanged and is not counted.
                InternalAddChild(t);
                return;
            }
            if (_count == 0)
            {
                // A non-nil first argument is not kept as a child; its text becomes this node's
                // token text. Adding x and then y leaves Text as x and a single child y.
                if (!t.IsNil)
                {
                    Token.Text = t.Text;
                }
                else if (t._children != null && t._children.Count > 0)
                {
                    // For a nil list node [a, b], a becomes the token text and is removed, and the
                    // remaining list [b] is added as one child.
                    Token.Text = t._children[0].Text;
                    t._children.RemoveAt(0);
                    InternalAddChild(t);
                }
            }
            else
            {
                InternalAddChild(t);
            }
            // Any non-nil argument counts, and so does a nil one whose child list exists. A nil
            // one with no list leaves _count at 0, so the next argument is still treated as the
            // first.
            if (!t.IsNil || t._children != null)
            {
                _count++;
            }
        }

        public override Expression DupNode()
        {
            return new ConvertFirstArgFunction(this);
        }

        public override bool NeedConvert
        {
            get { return true; }
        }
    }
}
