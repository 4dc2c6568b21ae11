using Antlr.Runtime;
using Antlr.Runtime.Tree;
using DallaRen.Expressions;

/// <summary>
/// Return scopes of the parser rules that no other piece declares: each carries the rule's
/// tree and the values the rule hands back to its caller.
/// </summary>
public partial class ZmScriptParser
{
    sealed class AdditiveExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Right;
        public AdditiveExpressionResult(ZmScriptParser parser) { }
    }

    sealed class AnnotationListReturn : AstParserRuleReturnScope<object, IToken>
    {
        public System.Collections.Generic.List<DallaRen.Expressions.Annotation> Annotations;
        public DallaRen.Expressions.Annotation Annotation;
        public System.Collections.Generic.List<DallaRen.Expressions.Expression> Items;
        public System.Collections.Generic.List<DallaRen.Expressions.Annotation> a_list { get { return Annotations; } }
        public System.Collections.Generic.List<DallaRen.Expressions.Annotation> result { get { return Annotations; } }
        public AnnotationListReturn(ZmScriptParser parser) { }
    }

    sealed class AnnotationResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Annotation Annotation;
        public System.Collections.Generic.List<DallaRen.Expressions.Expression> Items;
        public AnnotationResult(ZmScriptParser parser) { }
    }

    sealed class ArgScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Argument;
        public ArgScope(ZmScriptParser parser) { }
    }

    sealed class ArgumentsResult : AstParserRuleReturnScope<object, IToken>
    {
        public System.Collections.Generic.List<DallaRen.Expressions.Expression> Items;
        public ArgumentsResult(ZmScriptParser parser) { }
    }

    sealed class ArrayItemResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Body;
        public ArrayItemResult(ZmScriptParser parser) { }
    }

    sealed class ArrayLiteralResult : AstParserRuleReturnScope<object, IToken>
    {
        public ArrayDeclaration exp;
        public ArrayLiteralResult(ZmScriptParser parser) { }
    }

    sealed class ArrayScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.ForStatement ForStatement;
        public Utilities.IStatementHolder ForControl;
        public ArrayScope(ZmScriptParser parser) { }
    }

    sealed class BitwiseAndExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Key;
        public BitwiseAndExpressionResult(ZmScriptParser parser) { }
    }

    sealed class BitwiseOrExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Target;
        public BitwiseOrExpressionResult(ZmScriptParser parser) { }
    }

    sealed class BitwiseXorExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Content;
        public BitwiseXorExpressionResult(ZmScriptParser parser) { }
    }

    sealed class BlockScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.DoWhileStatement Block;
        public BlockScope(ZmScriptParser parser) { }
    }

    sealed class BreakStatementScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.BreakStatement Initializer;
        public BreakStatementScope(ZmScriptParser parser) { }
    }

    sealed class CallScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Callee;
        public CallScope(ZmScriptParser parser) { }
    }

    sealed class CaseClauseReturn : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.ExpressionBlock Shape;
        public CaseClauseReturn(ZmScriptParser parser) { }
    }

    sealed class CatchClauseReturn : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.VariableDeclaration Signature;
        public CatchClauseReturn(ZmScriptParser parser) { }
    }

    sealed class CatchScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.WithStatement CatchBody;
        public CatchScope(ZmScriptParser parser) { }
    }

    sealed class ClassIdentifierResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.ClassIdentifier exp;
        public ClassIdentifierResult(ZmScriptParser parser) { }
    }

    sealed class ConditionScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Condition;
        public DallaRen.Expressions.NewExpression Result;
        public System.Collections.Generic.List<DallaRen.Expressions.Annotation> Annotations;
        public DallaRen.Expressions.Annotation Annotation;
        public System.Collections.Generic.List<DallaRen.Expressions.Expression> Items;
        public ConditionScope(ZmScriptParser parser) { }
    }

    sealed class ConditionalResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression ElseExpression;
        public ConditionalResult(ZmScriptParser parser) { }
    }

    sealed class ContentScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.ReturnStatement ReturnStatement;
        public ContentScope(ZmScriptParser parser) { }
    }

    sealed class ContinueStatementScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.ContinueStatement Declaration;
        public ContinueStatementScope(ZmScriptParser parser) { }
    }

    sealed class DefaultClauseReturn : AstParserRuleReturnScope<object, IToken>
    {
        public BlockStatement defaultStmt;
        public DefaultClauseReturn(ZmScriptParser parser) { }
    }

    sealed class DefaultScope : AstParserRuleReturnScope<object, IToken>
    {
        public DataAccess.FunctionStatement fdelem;
        public DataAccess.FunctionStatement Function { get { return fdelem; } }
        public DefaultScope(ZmScriptParser parser) { }
    }

    sealed class ElementScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Element;
        public ElementScope(ZmScriptParser parser) { }
    }

    sealed class EmptyStatementScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.WhileStatement EmptyStatement;
        public EmptyStatementScope(ZmScriptParser parser) { }
    }

    sealed class ExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression InitExpression;
        public ExpressionResult(ZmScriptParser parser) { }
    }

    sealed class ExpressionResult2 : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression UpdateExpression;
        public ExpressionResult2(ZmScriptParser parser) { }
    }

    sealed class FinallyClauseReturn : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.StatementWrapper Output;
        public FinallyClauseReturn(ZmScriptParser parser) { }
    }

    sealed class FinallyScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Statement FinallyBody;
        public FinallyScope(ZmScriptParser parser) { }
    }

    sealed class ForBodyScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Statement ForBody;
        public ForBodyScope(ZmScriptParser parser) { }
    }

    sealed class ForControlExpressionScope : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.IStatementHolder Modifiers;
        public ForControlExpressionScope(ZmScriptParser parser) { }
    }

    sealed class ForControlResult : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.IStatementHolder TypeArg;
        public ForControlResult(ZmScriptParser parser) { }
    }

    sealed class ForControlVarResult : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.IStatementHolder Parameters;
        public ForControlVarResult(ZmScriptParser parser) { }
    }

    sealed class ForStatementResult : AstParserRuleReturnScope<object, IToken>
    {
        public Utilities.IStatementHolder TypeSpec;
        public ForStatementResult(ZmScriptParser parser) { }
    }

    sealed class FunctionExpressionReturn : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.FunctionExpression result;
        public DallaRen.Expressions.FunctionExpression Function { get { return result; } }
        public FunctionExpressionReturn(ZmScriptParser parser) { }
    }

    sealed class IndexScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Index;
        public IndexScope(ZmScriptParser parser) { }
    }

    sealed class LabelledStatementReturn : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Statement ThrowStatement;
        public LabelledStatementReturn(ZmScriptParser parser) { }
    }

    sealed class LogicalAndResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Source;
        public LogicalAndResult(ZmScriptParser parser) { }
    }

    sealed class LogicalOrResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Receiver;
        public LogicalOrResult(ZmScriptParser parser) { }
    }

    sealed class MemberScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Member;
        public MemberScope(ZmScriptParser parser) { }
    }

    sealed class MultiplicativeExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Left;
        public MultiplicativeExpressionResult(ZmScriptParser parser) { }
    }

    sealed class NewExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.NewExpression Result;
        public System.Collections.Generic.List<DallaRen.Expressions.Annotation> Annotations;
        public DallaRen.Expressions.Annotation Annotation;
        public System.Collections.Generic.List<DallaRen.Expressions.Expression> Items;
        public NewExpressionResult(ZmScriptParser parser) { }
    }

    sealed class ParamScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.PropertyDeclarationExpression Property;
        public DallaRen.Expressions.Expression Condition;
        public DallaRen.Expressions.NewExpression Result;
        public System.Collections.Generic.List<DallaRen.Expressions.Annotation> Annotations;
        public DallaRen.Expressions.Annotation Annotation;
        public System.Collections.Generic.List<DallaRen.Expressions.Expression> Items;
        public ParamScope(ZmScriptParser parser) { }
    }

    sealed class PostfixOpScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.UnaryExpressionType Operator;
        public DallaRen.Expressions.Expression Left;
        public PostfixOpScope(ZmScriptParser parser) { }
    }

    sealed class PostfixOperatorResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.UnaryExpressionType Operator;
        public PostfixOperatorResult(ZmScriptParser parser) { }
    }

    sealed class PrefixScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Inner;
        public PrefixScope(ZmScriptParser parser) { }
    }

    sealed class PrimaryExpressionResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Expression Operand;
        public PrimaryExpressionResult(ZmScriptParser parser) { }
    }

    sealed class ReturnStatementScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.ThrowStatement ReturnStatement;
        public ReturnStatementScope(ZmScriptParser parser) { }
    }

    sealed class StatementResult : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.Statement BodyStatement;
        public StatementResult(ZmScriptParser parser) { }
    }

    sealed class TryScope : AstParserRuleReturnScope<object, IToken>
    {
        public DallaRen.Expressions.TryStatement trySt;
        public TryScope(ZmScriptParser parser) { }
    }
}
