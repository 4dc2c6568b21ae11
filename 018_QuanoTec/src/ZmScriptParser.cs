using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Antlr.Runtime;
using Antlr.Runtime.Tree;
using Utilities;
using DallaRen.Debugger;
using DallaRen.Expressions;

#pragma warning disable 168, 219
#pragma warning disable 162

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "3.5.2-dev")]
[System.CLSCompliant(false)]
public partial class ZmScriptParser : Parser {
	public const int EOF = -1;
	public const int ABSTRACT = 4;
	public const int ADD = 5;
	public const int ADDASS = 6;
	public const int AND = 7;
	public const int ANDASS = 8;
	public const int ARGS = 9;
	public const int ARRAY = 10;
	public const int ASSIGN = 11;
	public const int BEGIN = 12;
	public const int BLOCK = 13;
	public const int BOOLEAN = 14;
	public const int BREAK = 15;
	public const int BSLASH = 16;
	public const int BYFIELD = 17;
	public const int BYINDEX = 18;
	public const int BYTE = 19;
	public const int BackslashSequence = 20;
	public const int CALL = 21;
	public const int CASE = 22;
	public const int CATCH = 23;
	public const int CEXPR = 24;
	public const int CHAR = 25;
	public const int CLASS = 26;
	public const int COLON = 27;
	public const int COMMA = 28;
	public const int CONST = 29;
	public const int CONTINUE = 30;
	public const int CR = 31;
	public const int CharacterEscapeSequence = 32;
	public const int DEBUGGER = 33;
	public const int DEC = 34;
	public const int DEFAULT = 35;
	public const int DELEGATE = 36;
	public const int DIV = 37;
	public const int DIVASS = 38;
	public const int DO = 39;
	public const int DOT = 40;
	public const int DOUBLE = 41;
	public const int DQUOTE = 42;
	public const int DecimalDigit = 43;
	public const int DecimalIntegerLiteral = 44;
	public const int DecimalLiteral = 45;
	public const int ELSE = 46;
	public const int END = 47;
	public const int ENUM = 48;
	public const int EOL = 49;
	public const int EQ = 50;
	public const int EVENT = 51;
	public const int EXPORT = 52;
	public const int EXPR = 53;
	public const int EXTENDS = 54;
	public const int EscapeSequence = 55;
	public const int ExponentPart = 56;
	public const int FALSE = 57;
	public const int FF = 58;
	public const int FINAL = 59;
	public const int FINALLY = 60;
	public const int FLOAT = 61;
	public const int FOR = 62;
	public const int FOREACH = 63;
	public const int FORITER = 64;
	public const int FORSTEP = 65;
	public const int FUNCTION = 66;
	public const int GOTO = 67;
	public const int GT = 68;
	public const int GTE = 69;
	public const int HexDigit = 70;
	public const int HexEscapeSequence = 71;
	public const int HexIntegerLiteral = 72;
	public const int IF = 73;
	public const int IMPLEMENTS = 74;
	public const int IMPORT = 75;
	public const int IN = 76;
	public const int INC = 77;
	public const int INCLUDE = 78;
	public const int INSTANCEOF = 79;
	public const int INT = 80;
	public const int INTERFACE = 81;
	public const int INV = 82;
	public const int ITEM = 83;
	public const int Identifier = 84;
	public const int IdentifierNameASCIIStart = 85;
	public const int IdentifierPart = 86;
	public const int IdentifierStartASCII = 87;
	public const int LABELLED = 88;
	public const int LAND = 89;
	public const int LBRACE = 90;
	public const int LBRACK = 91;
	public const int LF = 92;
	public const int LFUN = 93;
	public const int LONG = 94;
	public const int LOR = 95;
	public const int LPAREN = 96;
	public const int LS = 97;
	public const int LT = 98;
	public const int LTE = 99;
	public const int LineTerminator = 100;
	public const int MOD = 101;
	public const int MODASS = 102;
	public const int MUL = 103;
	public const int MULASS = 104;
	public const int MultiLineComment = 105;
	public const int NAMEDVALUE = 106;
	public const int NAMESPACE = 107;
	public const int NATIVE = 108;
	public const int NBSP = 109;
	public const int NEG = 110;
	public const int NEQ = 111;
	public const int NEW = 112;
	public const int NOT = 113;
	public const int NSAME = 114;
	public const int NULL = 115;
	public const int OBJECT = 116;
	public const int OR = 117;
	public const int ORASS = 118;
	public const int OVERRIDE = 119;
	public const int OctalDigit = 120;
	public const int OctalEscapeSequence = 121;
	public const int OctalIntegerLiteral = 122;
	public const int PACKAGE = 123;
	public const int PAREXPR = 124;
	public const int PDEC = 125;
	public const int PINC = 126;
	public const int POS = 127;
	public const int PRIVATE = 128;
	public const int PROTECTED = 129;
	public const int PS = 130;
	public const int PUBLIC = 131;
	public const int QUE = 132;
	public const int RBRACE = 133;
	public const int RBRACK = 134;
	public const int RETURN = 135;
	public const int RPAREN = 136;
	public const int RegularExpressionChar = 137;
	public const int RegularExpressionFirstChar = 138;
	public const int RegularExpressionLiteral = 139;
	public const int SAME = 140;
	public const int SEMIC = 141;
	public const int SHL = 142;
	public const int SHLASS = 143;
	public const int SHORT = 144;
	public const int SHR = 145;
	public const int SHRASS = 146;
	public const int SHU = 147;
	public const int SHUASS = 148;
	public const int SP = 149;
	public const int SQUOTE = 150;
	public const int STATIC = 151;
	public const int SUB = 152;
	public const int SUBASS = 153;
	public const int SUPER = 154;
	public const int SWITCH = 155;
	public const int SYNCHRONIZED = 156;
	public const int SingleLineComment = 157;
	public const int StringLiteral = 158;
	public const int TAB = 159;
	public const int THIS = 160;
	public const int THROW = 161;
	public const int THROWS = 162;
	public const int TRANSIENT = 163;
	public const int TRUE = 164;
	public const int TRY = 165;
	public const int TYPEOF = 166;
	public const int USE = 167;
	public const int USING = 168;
	public const int USP = 169;
	public const int UnicodeEscapeSequence = 170;
	public const int VAR = 171;
	public const int VIRTUAL = 172;
	public const int VOID = 173;
	public const int VOLATILE = 174;
	public const int VT = 175;
	public const int WHILE = 176;
	public const int WITH = 177;
	public const int WhiteSpace = 178;
	public const int XOR = 179;
	public const int XORASS = 180;
	public const int ZeroToThree = 181;
	public const int AtSign = 182;
	public const int T__183 = 183;
	public const int T__184 = 184;
	public const int T__185 = 185;
	public const int T__186 = 186;
	public const int GetKeyword = 187;
	public const int T__188 = 188;
	public const int T__189 = 189;
	public const int SetKeyword = 190;
	public const int T__191 = 191;

	private ITreeAdaptor treeAdaptor;
	private bool disallowNew;
	private int lastIndex;
	private AstParserRuleReturnScope<object, IToken> conditionalResult;
	private const char BackslashChar = '\\';
	private List<string> errors;
	private bool debugMode;
	private DecisionPredictor dfaTables;

    public ZmScriptParser(ITokenStream input) 
		: this(input, new RecognizerSharedState()) {
    }
	private LinkedList<Statement> pendingStatements = new LinkedList<Statement>();
	private object[] predicateArgs = { null };
	private string[] sourceLines = new string[] { };
	public ZmScriptParser(ITokenStream input, RecognizerSharedState state) : base(input, state)
    {
    	state.ruleMemo = new Dictionary<int, int>[448];
       this.TreeAdaptor = new CommonTreeAdaptor();

    }
    public ITreeAdaptor TreeAdaptor
    {
        get { return treeAdaptor; }
        set {
    	    this.treeAdaptor = value;
    	}
    }
    public override string[] TokenNames { get { return tokenNames; } }
    public override string GrammarFileName { get { return Core2.ResourceKeys.GrammarFile(); } }


	private bool IsAssignmentLookahead(Expression expr, object[] forInEvaled)
	{
		if (forInEvaled[0] != null) {
			return Convert.ToBoolean(forInEvaled[0]);
		}
		if (IsReferenceExpression(expr)) {
			switch (input.LA(1)) {
				case ASSIGN:
				case ADDASS:
				case XORASS:
				case ORASS:
				case MODASS:
				case DIVASS:
				case MULASS:
				case ANDASS:
				case SUBASS:
				case SHUASS:
				case SHRASS:
				case SHLASS:
					forInEvaled[0] = true;
					return true;
				default:
					forInEvaled[0] = false;
					return false;
			}
		} else {
			forInEvaled[0] = false;
			return false;
		}
	}

	private static bool IsReferenceExpression(Expression expr) {
		if (expr == null)
			return true;
		return expr is DallaRen.Expressions.Identifier || expr is PropertyExpression || expr is MemberExpression;
	}

	private bool IsForInLookahead(Expression expr, object[] forInEvaled)
	{
		if (forInEvaled[0] != null) {
			return Convert.ToBoolean(forInEvaled[0]);
		}
		bool result;
		if (IsReferenceExpression(expr) && input.LA(1) == IN) {
			result = true;
		} else {
			result = false;
		}
		forInEvaled[0] = result;
		return result;
	}

	private void ApplyAsiLineBreak(ParserRuleReturnScope<IToken> rule) {
		IToken token = input.LT(1);
		int type = token.Type;
		if (type == SEMIC || type == EOF || type == RBRACE || type == EOL || type == MultiLineComment) {
			return;
		}
		
		for (int i = token.TokenIndex - 1; i > 0; i--) {
			token = input.Get(i);
			// token channel is the hidden channel, continue searching
			if (token.Channel == TokenChannels.Default) {
				break;
			}
			if (token.Type == EOL || token.Type == MultiLineComment 
					&& (token.Text.EndsWith(Core2.ResourceKeys.CommentEnding1()) || token.Text.EndsWith(Core2.ResourceKeys.CommentEnding2()))) {
				token.Channel = TokenChannels.Default;
				input.Seek(token.TokenIndex);
				if (rule != null) {
					rule.Start = token;
				}
				break;
			}
		}
	}

	private string ExtractRegexPattern(string token) {
		return token.Substring(1, token.LastIndexOf('/') - 1);
	}

	private string ExtractRegexFlags(string token) {
		if(token[token.Length - 1] != '/') {
			return token.Substring(token.LastIndexOf('/') + 1);
		}
		return string.Empty;
	}

	private string UnescapeStringLiteral(string str) {
		StringBuilder sb = new StringBuilder(str.Length);
		int p = 1;
		int st = -1;
		while ((st = str.IndexOf(BackslashChar, p)) != -1) {
			sb.Append(str.Substring(p, st - p));
			char ch = str[st + 1];
			switch (ch) {
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9': {
					int octalLength = 0;
					int maxOctalLength = ch <= '3' ? 3 : 2;
					while (octalLength < maxOctalLength && str[st + 1 + octalLength] >= '0' && str[st + 1 + octalLength] <= '7') {
						octalLength++;
					}
					if (octalLength == 0) {
						sb.Append(ch);
						st += 1 + 1;
						break;
					}
					string octal = str.Substring(st + 1, octalLength);
					char oct = byteEncoding.GetChars(new byte[] { Convert.ToByte(octal, 8) })[0];
					sb.Append(oct);
					st += octalLength + 1;
					break;
				}
				case 'x': {
					string hexByte = str.Substring(st + 2, 2);
					char hex = byteEncoding.GetChars(new byte[] { Convert.ToByte(hexByte, 16) })[0];
					sb.Append(hex);
					st += 3 + 1;
					break;
				}
				case 'u': {
                    char hex = Convert.ToChar(int.Parse(str.Substring(st + 2, 4), NumberStyles.AllowHexSpecifier));
                    sb.Append(hex);
                    st += 5 + 1;
					break;
				}
				case 'b': {
					sb.Append('\b');
					st += 1 + 1;
					break;
				}
				case 'f': {
					sb.Append('\f');
					st += 1 + 1;
					break;
				}
				case 'n': {
					sb.Append('\n');
					st += 1 + 1;
					break;
				}
				case 'r': {
					sb.Append('\r');
					st += 1 + 1;
					break;
				}
				case 't': {
					sb.Append('\t');
					st += 1 + 1;
					break;
				}
				case 'v': {
					sb.Append('\v');
					st += 1 + 1;
					break;
				}
				case '\'': {
					sb.Append('\'');
					st += 1 + 1;
					break;
				}
				case '"': {
					sb.Append('"');
					st += 1 + 1;
					break;
				}
				case '\\': {
					sb.Append('\\');
					st += 1 + 1;
					break;
				}
				case '\r': {
                    if (str[st + 2] == '\n') {
                        st += 1 + 2;
                    } else {
                        st += 1 + 1;
                    }
                    break;
				}
				case '\n': {
					st += 1 + 1;
					break;
				}
				default: {
					sb.Append(ch);
					st += 1 + 1;
					break;
				}
			}
			p = st;
		}
		if (sb.Length == 0) {
			return str.Substring(1, str.Length - 2);
		}
		sb.Append(str.Substring(p, str.Length - p - 1));
		return sb.ToString();
	}
	
	
    /**
     * Gets Errors encountered, or null if no errors.
     */
    public List<string> Errors
    {
        get
        {
            return errors;
        }
        private set { errors = value; }
    }
    internal Expression ParseExpression()
    {
        var result = ParseExpression2();
        return result.UpdateExpression;
    }
    internal CompilationUnit ParseCompilationUnit()
    {
        var result = ParseCompilationUnit2();
        return result.value;
    }
    /// <summary>
    /// Whole script as top-level statements, one after another up to the end of input.
    /// </summary>
    internal Program ParseProgram()
    {
        Program program = new Program();
        while (input.LA(1) != EOF)
        {
            int index = input.Index;
            Statement statement = ParseStatement().BodyStatement;
            if (statement != null)
            {
                program.GetStatements().AddLast(statement);
            }
            // A statement that failed without consuming input is skipped, so the loop always ends.
            if (input.Index == index)
            {
                input.Consume();
            }
        }
        return program;
    }

    private void SetStatementLocation(Statement stmt, IToken start, IToken stop)
    {
        stmt.SourceDescriptor = this.BuildSourceDescriptor((CommonToken)start, (CommonToken)stop);
        stmt.SourceDescriptor.Suffix = start.InputStream.SourceName;
        ParserErrorHelper.AddStatementToContext(this, stmt, start, stop);
    }

    public override void DisplayRecognitionError(string[] tokenNames,
                                        RecognitionException e)
    {
        base.DisplayRecognitionError(tokenNames, e);
        if (Errors == null)
        {
            Errors = new List<string>();
        }
        string hdr = GetErrorHeader(e);
        string msg = GetErrorMessage(e, tokenNames);
        Errors.Add(msg + Core2.ResourceKeys.ErrorSeparator() + hdr);
    }
    public bool DebugMode
    {
        get { return debugMode; }
        set { debugMode = value; }
    }

    private SourceCodeDescriptor BuildSourceDescriptor(CommonToken start, CommonToken end)
    {
        if (DebugMode == false)
        {
            return new SourceCodeDescriptor(start.Line, start.CharPositionInLine, end.Line, end.CharPositionInLine, Core2.ResourceKeys.EmptySourceText());
        }
        try
        {
            StringBuilder sb = new StringBuilder();
            for (int line = start.Line - 1; line <= (end.Line - 1); line++)
            {
                int charPositionInLine = 0;
                int charPositionInLineStop = this.sourceLines[line].Length;
                if (line == (start.Line - 1))
                {
                    charPositionInLine = start.CharPositionInLine;
                }
                if (line == (end.Line - 1))
                {
                    charPositionInLineStop = end.CharPositionInLine;
                }
                int lengthToCopyFromLine = charPositionInLineStop - charPositionInLine;
                sb.Append(this.sourceLines[line].Substring(charPositionInLine, lengthToCopyFromLine)).Append(Environment.NewLine);
            }
            return new SourceCodeDescriptor(start.Line, start.CharPositionInLine, end.Line, end.CharPositionInLine, sb.ToString());
        }
        catch
        {
            return new SourceCodeDescriptor(start.Line, start.CharPositionInLine, end.Line, end.CharPositionInLine, Core2.ResourceKeys.EmptySourceText());
        }
    }

    public AssignmentOperator ResolveAssignmentOperator(string op)
    {
        if (op != null)
        {
            switch (op.Length)
            {
                case 2:
                    switch (op[0])
                    {
                        case '%':
                            if (op == Core2.ResourceKeys.ModuloAssignOperator())
                            {
                                return AssignmentOperator.Modulo;
                            }
                            break;
                        case '&':
                            if (op == Core2.ResourceKeys.AndAssignOperator())
                            {
                                return AssignmentOperator.And;
                            }
                            break;
                        case '*':
                            if (op == Core2.ResourceKeys.MultiplyAssignOperator())
                            {
                                return AssignmentOperator.Multiply;
                            }
                            break;
                        case '+':
                            if (op == Core2.ResourceKeys.AddAssignOperator())
                            {
                                return AssignmentOperator.Add;
                            }
                            break;
                        case '-':
                            if (op == Core2.ResourceKeys.SubtractAssignOperator())
                            {
                                return AssignmentOperator.Substract;
                            }
                            break;
                        case '^':
                            if (op == Core2.ResourceKeys.XorAssignOperator())
                            {
                                return AssignmentOperator.XOr;
                            }
                            break;
                        case '|':
                            if (op == Core2.ResourceKeys.OrAssignOperator())
                            {
                                return AssignmentOperator.Or;
                            }
                            break;
                        case '/':
                            if (op == Core2.ResourceKeys.DivideAssignOperator())
                            {
                                return AssignmentOperator.Divide;
                            }
                            break;
                    }
                    break;
                case 3:
                    switch (op[0])
                    {
                        case '<':
                            if (op == Core2.ResourceKeys.ShiftLeftAssignOperator())
                            {
                                return AssignmentOperator.ShiftLeft;
                            }
                            break;
                        case '>':
                            if (op == Core2.ResourceKeys.ShiftRightAssignOperator())
                            {
                                return AssignmentOperator.ShiftRight;
                            }
                            break;
                    }
                    break;
                case 1:
                    if (op == Core2.ResourceKeys.AssignOperator())
                    {
                        return AssignmentOperator.Assign;
                    }
                    break;
                case 4:
                    if (op == Core2.ResourceKeys.UnsignedShiftRightAssignOperator())
                    {
                        return AssignmentOperator.UnsignedRightShift;
                    }
                    break;
            }
        }
        throw new NotSupportedException(Core2.ResourceKeys.UnsupportedOperatorMessage() + op);
    }

    [GrammarRule("token")]
    private AstParserRuleReturnScope<object, IToken> ParseToken()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        int token_StartIndex = input.Index;
        object root_0 = null;

        IToken Identifier1 = null;
        IToken StringLiteral3 = null;
        AstParserRuleReturnScope<object, IToken> reservedWord2 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> punctuator4 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> numericLiteral5 = default(AstParserRuleReturnScope<object, IToken>);

        object Identifier1_tree = null;
        object StringLiteral3_tree = null;

        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 1))
            {
                return retval;
            }
            {
                int alt1 = 5;
                switch (input.LA(1))
                {
                    case ABSTRACT:
                    case BEGIN:
                    case BOOLEAN:
                    case BREAK:
                    case BYTE:
                    case CASE:
                    case CATCH:
                    case CHAR:
                    case CLASS:
                    case CONST:
                    case CONTINUE:
                    case DEBUGGER:
                    case DEFAULT:
                    case DELEGATE:
                    case DO:
                    case DOUBLE:
                    case ELSE:
                    case END:
                    case ENUM:
                    case EVENT:
                    case EXPORT:
                    case EXTENDS:
                    case FALSE:
                    case FINAL:
                    case FINALLY:
                    case FLOAT:
                    case FOR:
                    case FUNCTION:
                    case GOTO:
                    case IF:
                    case IMPLEMENTS:
                    case IMPORT:
                    case IN:
                    case INCLUDE:
                    case INSTANCEOF:
                    case INT:
                    case INTERFACE:
                    case LONG:
                    case NAMESPACE:
                    case NATIVE:
                    case NEW:
                    case NULL:
                    case OVERRIDE:
                    case PACKAGE:
                    case PRIVATE:
                    case PROTECTED:
                    case PUBLIC:
                    case RETURN:
                    case SHORT:
                    case STATIC:
                    case SUPER:
                    case SWITCH:
                    case SYNCHRONIZED:
                    case THIS:
                    case THROW:
                    case THROWS:
                    case TRANSIENT:
                    case TRUE:
                    case TRY:
                    case TYPEOF:
                    case USE:
                    case USING:
                    case VAR:
                    case VIRTUAL:
                    case VOID:
                    case VOLATILE:
                    case WHILE:
                    case WITH:
                        {
                            alt1 = 1;
                        }
                        break;
                    case Identifier:
                        {
                            alt1 = 2;
                        }
                        break;
                    case ADD:
                    case ADDASS:
                    case AND:
                    case ANDASS:
                    case ASSIGN:
                    case COLON:
                    case COMMA:
                    case DEC:
                    case DIV:
                    case DIVASS:
                    case DOT:
                    case EQ:
                    case GT:
                    case GTE:
                    case INC:
                    case INV:
                    case LAND:
                    case LBRACE:
                    case LBRACK:
                    case LFUN:
                    case LOR:
                    case LPAREN:
                    case LT:
                    case LTE:
                    case MOD:
                    case MODASS:
                    case MUL:
                    case MULASS:
                    case NEQ:
                    case NOT:
                    case NSAME:
                    case OR:
                    case ORASS:
                    case QUE:
                    case RBRACE:
                    case RBRACK:
                    case RPAREN:
                    case SAME:
                    case SEMIC:
                    case SHL:
                    case SHLASS:
                    case SHR:
                    case SHRASS:
                    case SHU:
                    case SHUASS:
                    case SUB:
                    case SUBASS:
                    case XOR:
                    case XORASS:
                        {
                            alt1 = 3;
                        }
                        break;
                    case DecimalLiteral:
                    case HexIntegerLiteral:
                    case OctalIntegerLiteral:
                        {
                            alt1 = 4;
                        }
                        break;
                    case StringLiteral:
                        {
                            alt1 = 5;
                        }
                        break;
                    default:
                        if (state.backtracking > 0) { state.failed = true; return retval; }
                        NoViableAltException nvae_d1s0 =
                            new NoViableAltException(Core2.ResourceKeys.NoViableAltDescription(), 1, 0, input, 1);

                        throw nvae_d1s0;
                }

                switch (alt1)
                {
                    case 1:
                        {
                            root_0 = treeAdaptor.Nil();

                            PushFollow(FollowSets.FollowSet1);
                            reservedWord2 = ParseReservedWord();

                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, reservedWord2.Tree);

                        }
                        break;
                    case 2:
                        {
                            root_0 = treeAdaptor.Nil();

                            Identifier1 = (IToken)Match(input, Identifier, FollowSets.FollowSet2); if (state.failed) return retval;
                            if (state.backtracking == 0)
                            {
                                Identifier1_tree = treeAdaptor.Create(Identifier1);
                                treeAdaptor.AddChild(root_0, Identifier1_tree);
                            }

                        }
                        break;
                    case 3:
                        {
                            root_0 = treeAdaptor.Nil();

                            PushFollow(FollowSets.FollowSet3);
                            punctuator4 = ParsePunctuator();

                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, punctuator4.Tree);

                        }
                        break;
                    case 4:
                        {
                            root_0 = treeAdaptor.Nil();

                            PushFollow(FollowSets.FollowSet4);
                            numericLiteral5 = ParseNumericLiteral();

                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, numericLiteral5.Tree);

                        }
                        break;
                    case 5:
                        {
                            root_0 = treeAdaptor.Nil();

                            StringLiteral3 = (IToken)Match(input, StringLiteral, FollowSets.FollowSet5); if (state.failed) return retval;
                            if (state.backtracking == 0)
                            {
                                StringLiteral3_tree = treeAdaptor.Create(StringLiteral3);
                                treeAdaptor.AddChild(root_0, StringLiteral3_tree);
                            }

                        }
                        break;

                }
                retval.Stop = input.LT(-1);

                if (state.backtracking == 0)
                {
                    retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                    treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
                }
            }
        }
        catch (RecognitionException e) {
            ReportError(e);
            Recover(input,e);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

        }
        finally
        {
            if (state.backtracking > 0)
            {
                Memoize(input, 1, token_StartIndex);
            }
        }
        return retval;
    }

    [GrammarRule("reservedWord")]
    private AstParserRuleReturnScope<object, IToken> ParseReservedWord()
    {
        AstParserRuleReturnScope<object, IToken> retval = new AstParserRuleReturnScope<object, IToken>();
        retval.Start = input.LT(1);
        int reservedWord_StartIndex = input.Index;
        object root_0 = null;

        IToken NULL8 = null;
        AstParserRuleReturnScope<object, IToken> keyword6 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> futureReservedWord7 = default(AstParserRuleReturnScope<object, IToken>);
        AstParserRuleReturnScope<object, IToken> booleanLiteral9 = default(AstParserRuleReturnScope<object, IToken>);

        object NULL8_tree = null;

        try
        {
            if (state.backtracking > 0 && AlreadyParsedRule(input, 2))
            {
                return retval;
            }
            {
                int alt2 = 4;
                switch (input.LA(1))
                {
                    case BREAK:
                    case CASE:
                    case CATCH:
                    case CONTINUE:
                    case DEFAULT:
                    case DELEGATE:
                    case DO:
                    case ELSE:
                    case EVENT:
                    case FINALLY:
                    case FOR:
                    case FUNCTION:
                    case IF:
                    case IN:
                    case INSTANCEOF:
                    case NEW:
                    case RETURN:
                    case SWITCH:
                    case THIS:
                    case THROW:
                    case TRY:
                    case TYPEOF:
                    case VAR:
                    case VOID:
                    case WHILE:
                    case WITH:
                        {
                            alt2 = 1;
                        }
                        break;
                    case ABSTRACT:
                    case BEGIN:
                    case BOOLEAN:
                    case BYTE:
                    case CHAR:
                    case CLASS:
                    case CONST:
                    case DEBUGGER:
                    case DOUBLE:
                    case END:
                    case ENUM:
                    case EXPORT:
                    case EXTENDS:
                    case FINAL:
                    case FLOAT:
                    case GOTO:
                    case IMPLEMENTS:
                    case IMPORT:
                    case INCLUDE:
                    case INT:
                    case INTERFACE:
                    case LONG:
                    case NAMESPACE:
                    case NATIVE:
                    case OVERRIDE:
                    case PACKAGE:
                    case PRIVATE:
                    case PROTECTED:
                    case PUBLIC:
                    case SHORT:
                    case STATIC:
                    case SUPER:
                    case SYNCHRONIZED:
                    case THROWS:
                    case TRANSIENT:
                    case USE:
                    case USING:
                    case VIRTUAL:
                    case VOLATILE:
                        {
                            alt2 = 2;
                        }
                        break;
                    case NULL:
                        {
                            alt2 = 3;
                        }
                        break;
                    case FALSE:
                    case TRUE:
                        {
                            alt2 = 4;
                        }
                        break;
                    default:
                        if (state.backtracking > 0) { state.failed = true; return retval; }
                        NoViableAltException nvae_d2s0 =
                            new NoViableAltException(Core2.ResourceKeys.NoViableAltDescription(), 2, 0, input, 1);

                        throw nvae_d2s0;
                }

                switch (alt2)
                {
                    case 1:
                        {
                            root_0 = treeAdaptor.Nil();

                            PushFollow(FollowSets.FollowSet6);
                            keyword6 = ParseKeyword();

                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, keyword6.Tree);

                        }
                        break;
                    case 2:
                        {
                            root_0 = treeAdaptor.Nil();

                            PushFollow(FollowSets.FollowSet7);
                            futureReservedWord7 = ParseFutureReservedWord();

                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, futureReservedWord7.Tree);

                        }
                        break;
                    case 3:
                        {
                            root_0 = treeAdaptor.Nil();

                            NULL8 = (IToken)Match(input, NULL, FollowSets.FollowSet8); if (state.failed) return retval;
                            if (state.backtracking == 0)
                            {
                                NULL8_tree = treeAdaptor.Create(NULL8);
                                treeAdaptor.AddChild(root_0, NULL8_tree);
                            }

                        }
                        break;
                    case 4:
                        {
                            root_0 = treeAdaptor.Nil();

                            PushFollow(FollowSets.FollowSet9);
                            booleanLiteral9 = ParseBooleanLiteral();

                            PopFollow();
                            if (state.failed) return retval;
                            if (state.backtracking == 0) treeAdaptor.AddChild(root_0, booleanLiteral9.Tree);

                        }
                        break;

                }
                retval.Stop = input.LT(-1);

                if (state.backtracking == 0)
                {
                    retval.Tree = treeAdaptor.RulePostProcessing(root_0);
                    treeAdaptor.SetTokenBoundaries(retval.Tree, retval.Start, retval.Stop);
                }
            }
        }
        catch (RecognitionException e) {
            ReportError(e);
            Recover(input,e);
            retval.Tree = treeAdaptor.ErrorNode(input, retval.Start, input.LT(-1), e);

        }
        finally
        {
            if (state.backtracking > 0)
            {
                Memoize(input, 2, reservedWord_StartIndex);
            }
        }
        return retval;
    }
}
