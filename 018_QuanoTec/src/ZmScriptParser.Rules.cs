using System;
using System.Globalization;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using DallaRen.Expressions;

/// <summary>
/// Rules no generated piece holds: literals, blocks, the simple-statement dispatch, variable
/// declarators and primitive types, written in the style of the generated rules (backtracking
/// fails quietly, a real parse throws).
/// </summary>
public partial class ZmScriptParser
{
	sealed class ExpressionScope : AstParserRuleReturnScope<object, IToken>
	{
		public Expression Value;
	}

	sealed class BlockResult : AstParserRuleReturnScope<object, IToken>
	{
		public BlockStatement BlockStatement;
		public BlockStatement blockStmt { get { return BlockStatement; } }
		public BlockStatement Block { get { return BlockStatement; } }
	}

	sealed class SimpleStatementResult : AstParserRuleReturnScope<object, IToken>
	{
		public Statement ThenStatement;
	}

	sealed class ForInitResult : AstParserRuleReturnScope<object, IToken>
	{
		public VariableDeclarationStatement Declarator;
		public VariableDeclarationStatement InitStatement { get { return Declarator; } }
	}

	private static readonly int[] PrimitiveTypes = { BOOLEAN, BYTE, CHAR, SHORT, INT, LONG, FLOAT, DOUBLE };

	private static readonly int[] PunctuatorTypes =
	{
		LBRACE, RBRACE, LPAREN, RPAREN, LBRACK, RBRACK, DOT, SEMIC, COMMA, LT, GT, LTE, GTE, EQ, NEQ, SAME, NSAME,
		ADD, SUB, MUL, MOD, INC, DEC, SHL, SHR, SHU, AND, OR, XOR, NOT, INV, LAND, LOR, QUE, COLON, ASSIGN, ADDASS,
		SUBASS, MULASS, MODASS, SHLASS, SHRASS, SHUASS, ANDASS, ORASS, XORASS, DIV, DIVASS
	};

	private static readonly int[] KeywordTypes =
	{
		BREAK, CASE, CATCH, CONTINUE, DEFAULT, DO, ELSE, FINALLY, FOR, FUNCTION, IF, IN, INSTANCEOF, NEW,
		RETURN, SWITCH, THIS, THROW, TRY, TYPEOF, VAR, VOID, WHILE, WITH
	};


	private static readonly int[] FutureReservedTypes =
	{
		ABSTRACT, BOOLEAN, BYTE, CHAR, CLASS, CONST, DEBUGGER, DOUBLE, ENUM, EXPORT, EXTENDS, FINAL, FLOAT, GOTO,
		IMPLEMENTS, IMPORT, INT, INTERFACE, LONG, NATIVE, PACKAGE, PRIVATE, PROTECTED, PUBLIC, SHORT, STATIC, SUPER,
		SYNCHRONIZED, THROWS, TRANSIENT, VOLATILE
	};

	/// <summary>Ends a rule: a dead end fails while speculating and throws otherwise.</summary>
	private bool Fail(string rule)
	{
		if (state.backtracking > 0)
		{
			state.failed = true;
			return true;
		}
		throw new NoViableAltException(rule, 0, 0, input);
	}

	/// <summary>Matches one token whose type is in the set.</summary>
	private AstParserRuleReturnScope<object, IToken> MatchOneOf(string rule, int[] types)
	{
		var retval = new AstParserRuleReturnScope<object, IToken>();
		retval.Start = input.LT(1);
		if (Array.IndexOf(types, input.LA(1)) >= 0)
		{
			input.Consume();
			state.errorRecovery = false;
			state.failed = false;
		}
		else
		{
			Fail(rule);
		}
		retval.Stop = input.LT(-1);
		return retval;
	}

	private AstParserRuleReturnScope<object, IToken> ParsePunctuator() { return MatchOneOf("punctuator", PunctuatorTypes); }
	private AstParserRuleReturnScope<object, IToken> ParseNumericLiteral() { return MatchOneOf("numericLiteral", new[] { DecimalLiteral, OctalIntegerLiteral, HexIntegerLiteral }); }
	private AstParserRuleReturnScope<object, IToken> ParseKeyword() { return MatchOneOf("keyword", KeywordTypes); }
	private AstParserRuleReturnScope<object, IToken> ParseFutureReservedWord() { return MatchOneOf("futureReservedWord", FutureReservedTypes); }
	private AstParserRuleReturnScope<object, IToken> ParseBooleanLiteral() { return MatchOneOf("booleanLiteral", new[] { TRUE, FALSE }); }

	/// <summary>primitiveType: one of the built-in type keywords.</summary>
	private PrimitiveTypeResult PrimitiveType()
	{
		var retval = new PrimitiveTypeResult(this);
		retval.Start = input.LT(1);
		if (Array.IndexOf(PrimitiveTypes, input.LA(1)) >= 0)
		{
			IToken t = input.LT(1);
			input.Consume();
			state.failed = false;
			if (state.backtracking == 0)
			{
				retval.MemType = new MemType(t.Text);
			}
		}
		else
		{
			Fail("primitiveType");
		}
		retval.Stop = input.LT(-1);
		return retval;
	}

	/// <summary>constant: string, number, boolean, null or regular expression literal.</summary>
	private ExpressionScope constant()
	{
		var retval = new ExpressionScope();
		retval.Start = input.LT(1);
		IToken t = input.LT(1);
		object value = null;
		TypeCode code = TypeCode.Empty;
		switch (t.Type)
		{
			case StringLiteral:
				value = UnescapeStringLiteral(t.Text);
				code = TypeCode.String;
				break;
			case DecimalLiteral:
				if (t.Text.IndexOfAny(new[] { '.', 'e', 'E' }) < 0)
				{
					long l = long.Parse(t.Text, CultureInfo.InvariantCulture);
					if (l >= int.MinValue && l <= int.MaxValue) { value = (int)l; code = TypeCode.Int32; }
					else { value = l; code = TypeCode.Int64; }
				}
				else
				{
					value = double.Parse(t.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
					code = TypeCode.Double;
				}
				break;
			case HexIntegerLiteral:
			case OctalIntegerLiteral:
				{
					long l = t.Type == HexIntegerLiteral ? Convert.ToInt64(t.Text.Substring(2), 16) : Convert.ToInt64(t.Text, 8);
					if (l >= int.MinValue && l <= int.MaxValue) { value = (int)l; code = TypeCode.Int32; }
					else { value = l; code = TypeCode.Int64; }
				}
				break;
			case TRUE:
			case FALSE:
				value = t.Type == TRUE;
				code = TypeCode.Boolean;
				break;
			case NULL:
				break;
			case RegularExpressionLiteral:
				input.Consume();
				if (state.backtracking == 0)
				{
					retval.Value = new RegexpExpression(ExtractRegexPattern(t.Text), ExtractRegexFlags(t.Text));
				}
				retval.Stop = input.LT(-1);
				return retval;
			default:
				Fail("constant");
				return retval;
		}
		input.Consume();
		state.failed = false;
		if (state.backtracking == 0)
		{
			retval.Value = new ValueExpression(value, code);
		}
		retval.Stop = input.LT(-1);
		return retval;
	}

	/// <summary>block: '{' statement* '}'</summary>
	private BlockResult ParseBlock()
	{
		var retval = new BlockResult();
		retval.Start = input.LT(1);
		var block = new BlockStatement();
		Match(input, LBRACE, null);
		if (state.failed) return retval;
		while (input.LA(1) != RBRACE && input.LA(1) != EOF)
		{
			var statement = ParseStatement();
			if (state.failed) return retval;
			if (state.backtracking == 0 && statement.BodyStatement != null)
			{
				block.GetStatements().AddLast(statement.BodyStatement);
			}
		}
		Match(input, RBRACE, null);
		if (state.failed) return retval;
		retval.Stop = input.LT(-1);
		if (state.backtracking == 0)
		{
			retval.BlockStatement = block;
			SetStatementLocation(block, retval.Start, retval.Stop);
		}
		return retval;
	}

	private BlockResult block() { return ParseBlock(); }

	/// <summary>
	/// simpleStatement: the statements other than a block, chosen by the first token. A typed
	/// local declaration starts with a type followed by a name.
	/// </summary>
	private SimpleStatementResult ParseSimpleStatement()
	{
		var retval = new SimpleStatementResult();
		retval.Start = input.LT(1);
		Statement result = null;
		switch (input.LA(1))
		{
			case SEMIC:
				Match(input, SEMIC, null);
				if (state.failed) return retval;
				if (state.backtracking == 0) result = new EmptyStatement();
				break;
			case IF:
				result = ParseIfStatement();
				if (state.failed) return retval;
				break;
			case DO:
			case WHILE:
			case FOR:
			case FOREACH:
				{
					var r = ParseIterationStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.ForBody;
				}
				break;
			case CONTINUE:
				{
					var r = ContinueStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.Declaration;
				}
				break;
			case BREAK:
				{
					var r = BreakStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.Initializer;
				}
				break;
			case RETURN:
				{
					var r = ReturnStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.ReturnStatement;
				}
				break;
			case WITH:
				{
					var r = WithStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.CatchBody;
				}
				break;
			case SWITCH:
				{
					var r = SwitchStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.FinallyBody;
				}
				break;
			case THROW:
				{
					var r = ThrowStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.ReturnStatement;
				}
				break;
			case TRY:
				{
					var r = TryStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.trySt;
				}
				break;
			case VAR:
			case CONST:
				{
					bool isConst = input.LA(1) == CONST;
					input.Consume();
					result = ParseDeclarators(null, isConst);
					if (state.failed) return retval;
				}
				break;
			default:
				if (input.LA(1) == Identifier && input.LA(2) == COLON)
				{
					var r = LabelledStatement();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = r.ThrowStatement;
				}
				else if (Speculate(LocalDeclarationHead))
				{
					var type = ParseType();
					if (state.failed) return retval;
					result = ParseDeclarators(type.memType, false);
					if (state.failed) return retval;
				}
				else
				{
					var e = ParseExpression2();
					if (state.failed) return retval;
					ParseSemic();
					if (state.failed) return retval;
					if (state.backtracking == 0) result = new ExpressionStatement(e.UpdateExpression);
				}
				break;
		}
		retval.Stop = input.LT(-1);
		if (state.backtracking == 0)
		{
			retval.ThenStatement = result;
			if (result != null && result.SourceDescriptor == null)
			{
				SetStatementLocation(result, retval.Start, retval.Stop);
			}
		}
		return retval;
	}

	/// <summary>A typed local declaration starts with a type and a name.</summary>
	private void LocalDeclarationHead()
	{
		ParseType();
		if (state.failed) return;
		Match(input, Identifier, null);
	}

	/// <summary>ifStatement: IF '(' expression ')' statement ( ELSE statement )?</summary>
	private Statement ParseIfStatement()
	{
		Match(input, IF, null);
		if (state.failed) return null;
		Match(input, LPAREN, null);
		if (state.failed) return null;
		var condition = ParseExpression2();
		if (state.failed) return null;
		Match(input, RPAREN, null);
		if (state.failed) return null;
		var then = ParseStatement();
		if (state.failed) return null;
		StatementResult otherwise = null;
		if (input.LA(1) == ELSE)
		{
			input.Consume();
			otherwise = ParseStatement();
			if (state.failed) return null;
		}
		if (state.backtracking > 0) return null;
		var statement = new IfStatement();
		statement.SetCondition(condition.UpdateExpression);
		statement.SetThenBranch(then.BodyStatement);
		if (otherwise != null)
		{
			statement.SetElseBranch(otherwise.BodyStatement);
		}
		return statement;
	}

	/// <summary>
	/// variableDeclarator ( ',' variableDeclarator )* semic. One declarator is returned alone,
	/// several are returned together in source order.
	/// </summary>
	private Statement ParseDeclarators(MemType type, bool isConst)
	{
		var list = new CommaOperatorStatement();
		do
		{
			if (list.GetStatements().Count > 0)
			{
				input.Consume();
			}
			var declarator = ParseVariableDeclarator();
			if (state.failed) return null;
			if (state.backtracking == 0)
			{
				declarator.Declarator.Type = type;
				declarator.Declarator.IsConstant = isConst;
				list.GetStatements().Add(declarator.Declarator);
			}
			else
			{
				list.GetStatements().Add(null);
			}
		}
		while (input.LA(1) == COMMA);
		ParseSemic();
		if (state.failed || state.backtracking > 0) return null;
		return list.GetStatements().Count == 1 ? list.GetStatements()[0] : list;
	}

	/// <summary>variableDeclarator: Identifier ( '=' assignmentExpression )?</summary>
	private ForInitResult ParseVariableDeclarator()
	{
		var retval = new ForInitResult();
		retval.Start = input.LT(1);
		IToken name = (IToken)Match(input, Identifier, null);
		if (state.failed) return retval;
		ExpressionResult init = null;
		if (input.LA(1) == ASSIGN)
		{
			input.Consume();
			init = ParseAssignmentExpression();
			if (state.failed) return retval;
		}
		retval.Stop = input.LT(-1);
		if (state.backtracking == 0)
		{
			var declaration = new VariableDeclarationStatement();
			declaration.VariableName = name.Text;
			declaration.Initializer = init != null ? init.InitExpression : null;
			SetStatementLocation(declaration, retval.Start, retval.Stop);
			retval.Declarator = declaration;
		}
		return retval;
	}

	private ForInitResult ParseFieldDeclarator() { return ParseVariableDeclarator(); }

	/// <summary>forInit: the variable of a for header, a declarator.</summary>
	private ForInitResult ParseForInit() { return ParseVariableDeclarator(); }

	// expression-start predicates
	private void ParameterItem() { PrimaryExpression(); }
	private void ReturnItem() { ParseFunctionExpression(); }
	private void DeclarationItem() { ParseAnnotation(); }

	// assignment: checked after the left-hand side is parsed, so only the operator remains
	private void ConditionalSection()
	{
		ParseAssignmentOperator();
	}

	// enum constant value in parentheses (optional)
	private void ParenthesizedArguments()
	{
		if (input.LA(1) != LPAREN) return;
		Match(input, LPAREN, null);
		if (state.failed) return;
		ParseAssignmentExpression();
		if (state.failed) return;
		Match(input, RPAREN, null);
	}
}
