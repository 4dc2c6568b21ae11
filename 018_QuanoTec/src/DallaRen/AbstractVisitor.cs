/*
 * Base visitor for the DallaRen tree that walks each node's children in a fixed order and does
 * nothing at leaves. Subclasses override only the Visit methods they need and call the base to
 * keep descending. It implements the expression, declaration and statement visitor interfaces at
 * once. Every step goes through Accept on the child, which dispatches back to the matching Visit
 * overload. Compound assignments are rewritten on the fly into temporary BinaryExpression nodes,
 * so subclasses see them as ordinary binary operations.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;

namespace DallaRen
{
    public class AbstractVisitor : DataAccess.IExpressionVisitor, ActionRoutes.IDeclarationVisitor, Storage.IStatementVisitor
    {
        public virtual void Visit(ArrayDeclaration expression)
        {
            // Elements are visited in index order, and GetElements() is called again on each pass
            // rather than held in a local.
            for (int i = 0; i < expression.GetElements().Count; i++)
            {
                expression.GetElements()[i].Accept(this);
            }
        }

        public virtual void Visit(AssignmentExpression statement)
        {
            // Plain assignment visits only the value. Every compound operator builds a
            // BinaryExpression of target and value with the matching type and visits that. Any
            // other operator throws NotSupportedException before the target is visited.
            switch (statement.GetOperator())
            {
                case AssignmentOperator.Assign:
                    statement.GetValue().Accept(this);
                    break;
                case AssignmentOperator.Multiply:
                    new BinaryExpression(BinaryExpressionType.Times, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Divide:
                    new BinaryExpression(BinaryExpressionType.Div, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Modulo:
                    new BinaryExpression(BinaryExpressionType.Modulo, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Add:
                    new BinaryExpression(BinaryExpressionType.Plus, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Substract:
                    new BinaryExpression(BinaryExpressionType.Minus, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.ShiftLeft:
                    new BinaryExpression(BinaryExpressionType.LeftShift, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.ShiftRight:
                    new BinaryExpression(BinaryExpressionType.RightShift, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.UnsignedRightShift:
                    new BinaryExpression(BinaryExpressionType.UnsignedRightShift, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.And:
                    new BinaryExpression(BinaryExpressionType.BitwiseAnd, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.Or:
                    new BinaryExpression(BinaryExpressionType.BitwiseOr, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                case AssignmentOperator.XOr:
                    new BinaryExpression(BinaryExpressionType.BitwiseXOr, statement.GetTarget(), statement.GetValue()).Accept(this);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The target is then visited as a MemberExpression, and a non-member target is wrapped
            // in one with a null Member. For x += 1 the visits are x and 1 inside the Plus
            // expression, then x again through the wrapper, so compound targets are seen twice.
            MemberExpression member = statement.GetTarget() as MemberExpression;
            if (member == null)
            {
                member = new MemberExpression(statement.GetTarget(), null);
            }
            member.Accept(this);
        }

        public virtual void Visit(BinaryExpression expression)
        {
            // Left operand before right.
            expression.GetLeft().Accept(this);
            expression.GetRight().Accept(this);
        }

        public virtual void Visit(BlockStatement statement)
        {
            foreach (Statement child in statement.GetStatements())
            {
                child.Accept(this);
            }
        }

        public virtual void Visit(BreakStatement statement)
        {
        }

        public virtual void Visit(ClassIdentifier expression)
        {
        }

        public virtual void Visit(InterfaceDeclaration expression)
        {
        }

        public virtual void Visit(CommaOperatorStatement statement)
        {
            foreach (Statement child in statement.GetStatements())
            {
                child.Accept(this);
            }
        }

        public virtual void Visit(CompilationUnit statement)
        {
            // Only type declarations with a StructPart are walked. For each member, the visit goes
            // straight to the function statement reached through its context's method.
            foreach (TypeDeclaration declaration in statement.TypeDeclarations)
            {
                if (declaration.StructPart != null)
                {
                    foreach (Binding.ScopedStatement scoped in declaration.StructPart.Body.Members)
                    {
                        scoped.GetContext().Method.GetFunction().Statement.Accept(this);
                    }
                }
            }
        }

        public virtual void Visit(ContinueStatement statement)
        {
        }

        public virtual void Visit(DoWhileStatement statement)
        {
            statement.GetBody().Accept(this);
            statement.GetCondition().Accept(this);
        }

        public virtual void Visit(EmptyStatement statement)
        {
        }

        public virtual void Visit(ExpressionStatement statement)
        {
            statement.GetExpression().Accept(this);
        }

        public virtual void Visit(ForEachInStatement statement)
        {
            statement.InitialisationStatement.Accept(this);
            statement.GetCollection().Accept(this);
            statement.Statement.Accept(this);
        }

        public virtual void Visit(ForStatement statement)
        {
            // Order follows execution: initialiser, condition, body, increment, then the condition
            // again, so a non-null condition is visited twice. Initialiser, condition and
            // increment may each be null; the body may not.
            if (statement.InitialisationStatement != null)
            {
                statement.InitialisationStatement.Accept(this);
            }
            if (statement.GetCondition() != null)
            {
                statement.GetCondition().Accept(this);
            }
            statement.Statement.Accept(this);
            if (statement.GetIncrement() != null)
            {
                statement.GetIncrement().Accept(this);
            }
            if (statement.GetCondition() != null)
            {
                statement.GetCondition().Accept(this);
            }
        }

        public virtual void Visit(FunctionDeclarationStatement statement)
        {
            // Delegate declarations, and declarations without a body, are skipped.
            if (statement.MethodDeclarationType != MethodDeclarationType.Delegate && statement.Statement != null)
            {
                statement.Statement.Accept(this);
            }
        }

        public virtual void Visit(FunctionExpression fe)
        {
            // The body is visited before the parameters.
            fe.Statement.Accept(this);
            foreach (FormalParameter parameter in fe.Parameters)
            {
                parameter.Accept(this);
            }
        }

        public virtual void Visit(Identifier expression)
        {
        }

        public virtual void Visit(IfStatement statement)
        {
            // Condition, then branch, then else branch, with none of them checked for null, so
            // GetElseBranch() must return a node here.
            statement.GetCondition().Accept(this);
            statement.GetThenBranch().Accept(this);
            statement.GetElseBranch().Accept(this);
        }

        public virtual void Visit(Indexer indexer)
        {
            // Only the index is walked here.
            indexer.GetIndex().Accept(this);
        }

        public virtual void Visit(JsonExpression json)
        {
            // Only entry values are visited; keys are plain strings.
            foreach (KeyValuePair<string, Expression> entry in json.Entries)
            {
                entry.Value.Accept(this);
            }
        }

        public virtual void Visit(MemberExpression expression)
        {
            // Member may be null, as it is for the wrappers built in the assignment visit; the
            // target is visited in every case.
            if (expression.Member != null)
            {
                expression.Member.Accept(this);
            }
            expression.Target.Accept(this);
        }

        public virtual void Visit(MemType expression)
        {
        }

        public virtual void Visit(MethodCall methodCall)
        {
        }

        public virtual void Visit(Annotation methodCall)
        {
        }

        public virtual void Visit(Modifiers modifiers, Statement curStatement, DallaRen.Native.JsConstructor curClass)
        {
        }

        public virtual void Visit(NewExpression expression)
        {
            // Type expression first, then generic arguments, then constructor arguments in order.
            expression.TypeExpression.Accept(this);
            foreach (MemType generic in expression.Generics)
            {
                generic.Accept(this);
            }
            foreach (Expression argument in expression.Arguments)
            {
                argument.Accept(this);
            }
        }

        public virtual void Visit(Program program)
        {
            foreach (Statement child in program.GetStatements())
            {
                child.Accept(this);
            }
        }

        public virtual void Visit(PropertyDeclarationExpression expression)
        {
            // The body is always visited; the getter and setter only when present.
            expression.Body.Accept(this);
            if (expression.Getter != null)
            {
                expression.Getter.Accept(this);
            }
            if (expression.Setter != null)
            {
                expression.Setter.Accept(this);
            }
        }

        public virtual void Visit(PropertyExpression expression)
        {
        }

        public virtual void Visit(RegexpExpression expression)
        {
        }

        public virtual void Visit(ReturnStatement statement)
        {
            // A bare return carries no value and visits nothing.
            if (statement.Value != null)
            {
                statement.Value.Accept(this);
            }
        }

        public virtual void Visit(Statement expression)
        {
        }

        public virtual void Visit(EnumDeclaration expression)
        {
        }

        public virtual void Visit(EnumConstant expression)
        {
        }

        public virtual void Visit(SwitchStatement statement)
        {
            // Subject, then each case body in order, then the default body. Cases and DefaultBody
            // may each be null.
            statement.Subject.Accept(this);
            if (statement.Cases != null)
            {
                foreach (Utilities.ExpressionBlock block in statement.Cases)
                {
                    block.Body.Accept(this);
                }
            }
            if (statement.DefaultBody != null)
            {
                statement.DefaultBody.Accept(this);
            }
        }

        public virtual void Visit(TernaryExpression expression)
        {
            expression.Condition.Accept(this);
            expression.WhenTrue.Accept(this);
            expression.WhenFalse.Accept(this);
        }

        public virtual void Visit(ThrowStatement statement)
        {
            // A throw without an exception expression visits nothing.
            if (statement.Exception != null)
            {
                statement.Exception.Accept(this);
            }
        }

        public virtual void Visit(TryStatement statement)
        {
            // Only Body is walked.
            statement.Body.Accept(this);
        }

        public virtual void Visit(UnaryExpression expression)
        {
            expression.Operand.Accept(this);
        }

        public virtual void Visit(ValueExpression expression)
        {
        }

        public virtual void Visit(VariableDeclarationStatement statement)
        {
            // The initializer is visited before the declared type.
            if (statement.Initializer != null)
            {
                statement.Initializer.Accept(this);
            }
            statement.Type.Accept(this);
        }

        public virtual void Visit(WhileStatement statement)
        {
            // Condition before body, the reverse of the do-while order.
            statement.Condition.Accept(this);
            statement.Body.Accept(this);
        }

        public virtual void Visit(WithStatement statement)
        {
            statement.Target.Accept(this);
            statement.Body.Accept(this);
        }
    }
}
