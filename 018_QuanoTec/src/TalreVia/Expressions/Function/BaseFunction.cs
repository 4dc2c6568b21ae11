/*
 * Base function node that writes name(arg, arg) with an overridable delimiter, or hands the whole
 * node to the visitor when a subclass sets NeedConvert.
 */
namespace TalreVia.Expressions.Function
{
    public class BaseFunction : Expression
    {
        internal BaseFunction(Antlr.Runtime.IToken token)
            : base(token)
        {

        }

        /// <summary>
        /// 参数分隔符
        /// </summary>
        public virtual string ParamDelimiter
        {
            get { return Lang.KeyWords.Comma; }
        }

        /// <summary>
        /// 是否需要特殊处理
        /// </summary>
        public virtual bool NeedConvert
        {
            get { return false; }
        }

        /// <summary>
        /// 写入函数
        /// </summary>
        public override void VisitSql(ISqlVisitor visitor)
        {
            if (NeedConvert)
            {
                // The visitor receives the node itself and does all the writing, so ParamDelimiter
                // is not read on this path.
                visitor.UserFunction(this);
            }
            else
            {
                visitor.Sql(ToString());
                visitor.Sql(Lang.KeyWords.Brackets);
                // Arguments are the children, joined by ParamDelimiter, which is a comma unless
                // overridden.
                InternalVisitSql(visitor, true, ParamDelimiter);
                visitor.Sql(Lang.KeyWords.BracketsEnd);
            }
        }
    }
}
