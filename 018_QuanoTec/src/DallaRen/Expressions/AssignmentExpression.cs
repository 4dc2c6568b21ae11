/*
 * Expression node for an assignment: a target expression, a value expression and the assignment
 * operator. The constructor sets nothing, so target and value stay null and the operator keeps its
 * enum default until the setters are called.
 */
using System;
using Storage;

namespace DallaRen.Expressions
{
    [Serializable]
    public class AssignmentExpression : Expression
    {
        private Expression target;
        private Expression value;
        private AssignmentOperator assignmentOperator;

        internal Expression GetTarget()
        {
            return target;
        }

        internal void SetTarget(Expression value)
        {
            target = value;
        }

        internal Expression GetValue()
        {
            return value;
        }

        internal void SetValue(Expression value)
        {
            this.value = value;
        }

        internal AssignmentOperator GetOperator()
        {
            return assignmentOperator;
        }

        internal void SetOperator(AssignmentOperator value)
        {
            assignmentOperator = value;
        }

        internal override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public AssignmentExpression()
        {
        }
    }
}
