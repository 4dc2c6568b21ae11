/*
 * A conditional expression made of a test and two result expressions, one used when the test is
 * true and one when it is false.
 */
using System;
using System.Diagnostics;
using Core2;
using Storage;

namespace DallaRen.Expressions
{
    /// <summary>
    /// 三元表达式
    /// </summary>
    [Serializable()]
    public class TernaryExpression : Expression
    {
        internal TernaryExpression(Expression test, Expression trueValue, Expression falseValue)
        {
            _test = test;
            _tv = trueValue;
            _fv = falseValue;
        }

        internal Expression Condition
        {
            get { return _test; }
            set { _test = value; }
        }
        private Expression _test;

        internal Expression WhenTrue
        {
            get { return _tv; }
            set { _tv = value; }
        }
        private Expression _tv;

        internal Expression WhenFalse
        {
            get { return _fv; }
            set { _fv = value; }
        }
        private Expression _fv;

        [DebuggerStepThrough()]
        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Joins the three parts with ResourceKeys separators: test, QuestionMark(), true value,
        /// Colon(), false value, then ConditionalSuffix(). ToString is called on each part, so all
        /// three must be set.
        /// </summary>
        public override string ToString()
        {
            return _test.ToString() + ResourceKeys.QuestionMark() + _tv.ToString() + ResourceKeys.Colon() + _fv.ToString() + ResourceKeys.ConditionalSuffix();
        }
    }
}
