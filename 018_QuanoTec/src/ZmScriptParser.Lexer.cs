using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using Antlr.Runtime;

/// <summary>
/// Token names of the parser, taken from its token-type constants, and the encoding used to
/// decode octal and hex escapes in string literals.
/// </summary>
public partial class ZmScriptParser
{
	internal static readonly string[] tokenNames = BuildTokenNames();

	private static readonly Encoding byteEncoding = Encoding.GetEncoding(28591);

	private static string[] BuildTokenNames()
	{
		var fields = typeof(ZmScriptParser).GetFields(BindingFlags.Public | BindingFlags.Static);
		int max = 0;
		foreach (var f in fields)
		{
			if (f.IsLiteral && f.FieldType == typeof(int))
			{
				max = Math.Max(max, (int)f.GetRawConstantValue());
			}
		}
		var names = new string[max + 1];
		names[0] = "<invalid>";
		names[1] = "<EOR>";
		names[2] = "<DOWN>";
		names[3] = "<UP>";
		foreach (var f in fields)
		{
			if (f.IsLiteral && f.FieldType == typeof(int) && (int)f.GetRawConstantValue() >= 4)
			{
				names[(int)f.GetRawConstantValue()] = f.Name;
			}
		}
		return names;
	}
}

/// <summary>
/// Lexer of the script language: splits the text into the token types ZmScriptParser defines.
/// Whitespace, line ends and comments go to the hidden channel; line ends stay visible to the
/// parser's automatic semicolon check.
/// </summary>
public class ZmJsLexer : ITokenSource
{
	private static readonly Dictionary<string, int> Keywords = new Dictionary<string, int>
	{
		{ "abstract", ZmScriptParser.ABSTRACT }, { "boolean", ZmScriptParser.BOOLEAN }, { "break", ZmScriptParser.BREAK },
		{ "byte", ZmScriptParser.BYTE }, { "case", ZmScriptParser.CASE }, { "catch", ZmScriptParser.CATCH },
		{ "char", ZmScriptParser.CHAR }, { "class", ZmScriptParser.CLASS }, { "const", ZmScriptParser.CONST },
		{ "continue", ZmScriptParser.CONTINUE }, { "debugger", ZmScriptParser.DEBUGGER }, { "default", ZmScriptParser.DEFAULT },
		{ "delegate", ZmScriptParser.DELEGATE }, { "do", ZmScriptParser.DO }, { "double", ZmScriptParser.DOUBLE },
		{ "else", ZmScriptParser.ELSE }, { "enum", ZmScriptParser.ENUM }, { "event", ZmScriptParser.EVENT },
		{ "export", ZmScriptParser.EXPORT }, { "extends", ZmScriptParser.EXTENDS }, { "false", ZmScriptParser.FALSE },
		{ "final", ZmScriptParser.FINAL }, { "finally", ZmScriptParser.FINALLY }, { "float", ZmScriptParser.FLOAT },
		{ "for", ZmScriptParser.FOR }, { "foreach", ZmScriptParser.FOREACH }, { "function", ZmScriptParser.FUNCTION },
		{ "goto", ZmScriptParser.GOTO }, { "if", ZmScriptParser.IF }, { "implements", ZmScriptParser.IMPLEMENTS },
		{ "import", ZmScriptParser.IMPORT }, { "in", ZmScriptParser.IN }, { "include", ZmScriptParser.INCLUDE },
		{ "instanceof", ZmScriptParser.INSTANCEOF }, { "int", ZmScriptParser.INT }, { "interface", ZmScriptParser.INTERFACE },
		{ "long", ZmScriptParser.LONG }, { "namespace", ZmScriptParser.NAMESPACE }, { "native", ZmScriptParser.NATIVE },
		{ "new", ZmScriptParser.NEW }, { "null", ZmScriptParser.NULL }, { "override", ZmScriptParser.OVERRIDE },
		{ "package", ZmScriptParser.PACKAGE }, { "private", ZmScriptParser.PRIVATE }, { "protected", ZmScriptParser.PROTECTED },
		{ "public", ZmScriptParser.PUBLIC }, { "return", ZmScriptParser.RETURN }, { "short", ZmScriptParser.SHORT },
		{ "static", ZmScriptParser.STATIC }, { "super", ZmScriptParser.SUPER }, { "switch", ZmScriptParser.SWITCH },
		{ "synchronized", ZmScriptParser.SYNCHRONIZED }, { "this", ZmScriptParser.THIS }, { "throw", ZmScriptParser.THROW },
		{ "throws", ZmScriptParser.THROWS }, { "transient", ZmScriptParser.TRANSIENT }, { "true", ZmScriptParser.TRUE },
		{ "try", ZmScriptParser.TRY }, { "typeof", ZmScriptParser.TYPEOF }, { "use", ZmScriptParser.USE },
		{ "using", ZmScriptParser.USING }, { "var", ZmScriptParser.VAR }, { "virtual", ZmScriptParser.VIRTUAL },
		{ "void", ZmScriptParser.VOID }, { "volatile", ZmScriptParser.VOLATILE }, { "while", ZmScriptParser.WHILE },
		{ "with", ZmScriptParser.WITH }, { "get", ZmScriptParser.GetKeyword }, { "set", ZmScriptParser.SetKeyword },
	};

	// Longest first, so the first match at a position is the longest operator.
	private static readonly KeyValuePair<string, int>[] Operators =
	{
		new KeyValuePair<string, int>(">>>=", ZmScriptParser.SHUASS),
		new KeyValuePair<string, int>("===", ZmScriptParser.SAME), new KeyValuePair<string, int>("!==", ZmScriptParser.NSAME),
		new KeyValuePair<string, int>(">>>", ZmScriptParser.SHU), new KeyValuePair<string, int>(">>=", ZmScriptParser.SHRASS),
		new KeyValuePair<string, int>("<<=", ZmScriptParser.SHLASS),
		new KeyValuePair<string, int>("==", ZmScriptParser.EQ), new KeyValuePair<string, int>("!=", ZmScriptParser.NEQ),
		new KeyValuePair<string, int>("<=", ZmScriptParser.LTE), new KeyValuePair<string, int>(">=", ZmScriptParser.GTE),
		new KeyValuePair<string, int>("&&", ZmScriptParser.LAND), new KeyValuePair<string, int>("||", ZmScriptParser.LOR),
		new KeyValuePair<string, int>("++", ZmScriptParser.INC), new KeyValuePair<string, int>("--", ZmScriptParser.DEC),
		new KeyValuePair<string, int>("+=", ZmScriptParser.ADDASS), new KeyValuePair<string, int>("-=", ZmScriptParser.SUBASS),
		new KeyValuePair<string, int>("*=", ZmScriptParser.MULASS), new KeyValuePair<string, int>("/=", ZmScriptParser.DIVASS),
		new KeyValuePair<string, int>("%=", ZmScriptParser.MODASS), new KeyValuePair<string, int>("&=", ZmScriptParser.ANDASS),
		new KeyValuePair<string, int>("|=", ZmScriptParser.ORASS), new KeyValuePair<string, int>("^=", ZmScriptParser.XORASS),
		new KeyValuePair<string, int>("<<", ZmScriptParser.SHL), new KeyValuePair<string, int>(">>", ZmScriptParser.SHR),
		new KeyValuePair<string, int>("{", ZmScriptParser.LBRACE), new KeyValuePair<string, int>("}", ZmScriptParser.RBRACE),
		new KeyValuePair<string, int>("(", ZmScriptParser.LPAREN), new KeyValuePair<string, int>(")", ZmScriptParser.RPAREN),
		new KeyValuePair<string, int>("[", ZmScriptParser.LBRACK), new KeyValuePair<string, int>("]", ZmScriptParser.RBRACK),
		new KeyValuePair<string, int>(".", ZmScriptParser.DOT), new KeyValuePair<string, int>(";", ZmScriptParser.SEMIC),
		new KeyValuePair<string, int>(",", ZmScriptParser.COMMA), new KeyValuePair<string, int>("<", ZmScriptParser.LT),
		new KeyValuePair<string, int>(">", ZmScriptParser.GT), new KeyValuePair<string, int>("+", ZmScriptParser.ADD),
		new KeyValuePair<string, int>("-", ZmScriptParser.SUB), new KeyValuePair<string, int>("*", ZmScriptParser.MUL),
		new KeyValuePair<string, int>("/", ZmScriptParser.DIV), new KeyValuePair<string, int>("%", ZmScriptParser.MOD),
		new KeyValuePair<string, int>("&", ZmScriptParser.AND), new KeyValuePair<string, int>("|", ZmScriptParser.OR),
		new KeyValuePair<string, int>("^", ZmScriptParser.XOR), new KeyValuePair<string, int>("!", ZmScriptParser.NOT),
		new KeyValuePair<string, int>("~", ZmScriptParser.INV), new KeyValuePair<string, int>("?", ZmScriptParser.QUE),
		new KeyValuePair<string, int>(":", ZmScriptParser.COLON), new KeyValuePair<string, int>("=", ZmScriptParser.ASSIGN),
		new KeyValuePair<string, int>("@", ZmScriptParser.AtSign),
	};

	private readonly ICharStream input;
	private readonly string text;
	private int pos;
	private int line = 1;
	private int column;
	private int lastSignificantType = ZmScriptParser.EOF;

	public ZmJsLexer(ICharStream input)
	{
		this.input = input;
		this.text = input.Count > 0 ? input.Substring(0, input.Count) : string.Empty;
	}

	public string SourceName
	{
		get { return input.SourceName; }
	}

	public string[] TokenNames
	{
		get { return ZmScriptParser.tokenNames; }
	}

	public IToken NextToken()
	{
		if (pos >= text.Length)
		{
			var eof = new CommonToken(input, ZmScriptParser.EOF, TokenChannels.Default, pos, pos - 1);
			eof.Line = line;
			eof.CharPositionInLine = column;
			return eof;
		}
		int start = pos;
		int startLine = line;
		int startColumn = column;
		int type;
		int channel = TokenChannels.Default;
		char c = text[pos];
		if (c == '\r' || c == '\n' || c == '\u2028' || c == '\u2029')
		{
			if (c == '\r' && pos + 1 < text.Length && text[pos + 1] == '\n')
			{
				pos++;
			}
			pos++;
			type = ZmScriptParser.EOL;
			channel = TokenChannels.Hidden;
		}
		else if (char.IsWhiteSpace(c))
		{
			while (pos < text.Length && char.IsWhiteSpace(text[pos]) && text[pos] != '\r' && text[pos] != '\n')
			{
				pos++;
			}
			type = ZmScriptParser.WhiteSpace;
			channel = TokenChannels.Hidden;
		}
		else if (c == '/' && Peek(1) == '/')
		{
			while (pos < text.Length && text[pos] != '\r' && text[pos] != '\n')
			{
				pos++;
			}
			type = ZmScriptParser.SingleLineComment;
			channel = TokenChannels.Hidden;
		}
		else if (c == '/' && Peek(1) == '*')
		{
			int end = text.IndexOf("*/", pos + 2, StringComparison.Ordinal);
			if (end < 0)
			{
				throw new MismatchedTokenException('*', input);
			}
			pos = end + 2;
			type = ZmScriptParser.MultiLineComment;
			channel = TokenChannels.Hidden;
		}
		else if (c == '"' || c == '\'')
		{
			pos++;
			while (pos < text.Length && text[pos] != c)
			{
				if (text[pos] == '\\')
				{
					pos++;
				}
				else if (text[pos] == '\r' || text[pos] == '\n')
				{
					throw new MismatchedTokenException(c, input);
				}
				pos++;
			}
			if (pos >= text.Length)
			{
				throw new MismatchedTokenException(c, input);
			}
			pos++;
			type = ZmScriptParser.StringLiteral;
		}
		else if (char.IsDigit(c) || (c == '.' && char.IsDigit(Peek(1))))
		{
			type = ReadNumber();
		}
		else if (c == '_' || c == '$' || char.IsLetter(c))
		{
			while (pos < text.Length && (text[pos] == '_' || text[pos] == '$' || char.IsLetterOrDigit(text[pos])))
			{
				pos++;
			}
			int keyword;
			type = Keywords.TryGetValue(text.Substring(start, pos - start), out keyword) ? keyword : ZmScriptParser.Identifier;
		}
		else if (c == '/' && RegexAllowed())
		{
			type = ReadRegex();
		}
		else
		{
			type = 0;
			foreach (var op in Operators)
			{
				if (string.CompareOrdinal(text, pos, op.Key, 0, op.Key.Length) == 0)
				{
					type = op.Value;
					pos += op.Key.Length;
					break;
				}
			}
			if (type == 0)
			{
				throw new NoViableAltException(string.Empty, 0, 0, input);
			}
		}
		var token = new CommonToken(input, type, channel, start, pos - 1);
		token.Text = text.Substring(start, pos - start);
		token.Line = startLine;
		token.CharPositionInLine = startColumn;
		Advance(start, pos);
		if (channel == TokenChannels.Default)
		{
			lastSignificantType = type;
		}
		return token;
	}

	private char Peek(int offset)
	{
		return pos + offset < text.Length ? text[pos + offset] : '\0';
	}

	private void Advance(int from, int to)
	{
		for (int i = from; i < to; i++)
		{
			if (text[i] == '\n' || (text[i] == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n')))
			{
				line++;
				column = 0;
			}
			else
			{
				column++;
			}
		}
	}

	private int ReadNumber()
	{
		if (text[pos] == '0' && (Peek(1) == 'x' || Peek(1) == 'X'))
		{
			pos += 2;
			while (pos < text.Length && Uri.IsHexDigit(text[pos]))
			{
				pos++;
			}
			return ZmScriptParser.HexIntegerLiteral;
		}
		if (text[pos] == '0' && char.IsDigit(Peek(1)))
		{
			while (pos < text.Length && text[pos] >= '0' && text[pos] <= '7')
			{
				pos++;
			}
			return ZmScriptParser.OctalIntegerLiteral;
		}
		while (pos < text.Length && char.IsDigit(text[pos]))
		{
			pos++;
		}
		if (pos < text.Length && text[pos] == '.' && char.IsDigit(Peek(1)))
		{
			pos++;
			while (pos < text.Length && char.IsDigit(text[pos]))
			{
				pos++;
			}
		}
		if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
		{
			int mark = pos;
			pos++;
			if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
			{
				pos++;
			}
			if (pos < text.Length && char.IsDigit(text[pos]))
			{
				while (pos < text.Length && char.IsDigit(text[pos]))
				{
					pos++;
				}
			}
			else
			{
				pos = mark;
			}
		}
		return ZmScriptParser.DecimalLiteral;
	}

	/// <summary>A slash starts a regular expression only where an operand is expected.</summary>
	private bool RegexAllowed()
	{
		switch (lastSignificantType)
		{
			case ZmScriptParser.Identifier:
			case ZmScriptParser.StringLiteral:
			case ZmScriptParser.DecimalLiteral:
			case ZmScriptParser.HexIntegerLiteral:
			case ZmScriptParser.OctalIntegerLiteral:
			case ZmScriptParser.RegularExpressionLiteral:
			case ZmScriptParser.RPAREN:
			case ZmScriptParser.RBRACK:
			case ZmScriptParser.RBRACE:
			case ZmScriptParser.THIS:
			case ZmScriptParser.NULL:
			case ZmScriptParser.TRUE:
			case ZmScriptParser.FALSE:
			case ZmScriptParser.INC:
			case ZmScriptParser.DEC:
				return false;
			default:
				return true;
		}
	}

	private int ReadRegex()
	{
		pos++;
		bool inClass = false;
		while (pos < text.Length && (inClass || text[pos] != '/'))
		{
			if (text[pos] == '\\')
			{
				pos++;
			}
			else if (text[pos] == '[')
			{
				inClass = true;
			}
			else if (text[pos] == ']')
			{
				inClass = false;
			}
			else if (text[pos] == '\r' || text[pos] == '\n')
			{
				throw new MismatchedTokenException('/', input);
			}
			pos++;
		}
		if (pos >= text.Length)
		{
			throw new MismatchedTokenException('/', input);
		}
		pos++;
		while (pos < text.Length && char.IsLetter(text[pos]))
		{
			pos++;
		}
		return ZmScriptParser.RegularExpressionLiteral;
	}
}
