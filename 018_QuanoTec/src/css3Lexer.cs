using Antlr.Runtime;

/// <summary>
/// Lexer for css3Parser: turns CSS text into tokens with the parser's token types. Comments and
/// white space go on the hidden channel. Literal tokens (LiteralToken29..51) are the parser's
/// punctuation and at-keywords.
/// </summary>
[System.CLSCompliant(false)]
public class css3Lexer : Lexer
{
	// Longest literals first, so '::' wins over ':' and '@import' over '@'.
	private static readonly string[] Literals = { "@include", "@import", "::", "|=", "~=",
		"#", "(", ")", "*", "+", ",", "-", ".", "/", ":", ";", "=", ">", "@", "[", "]", "{", "}" };
	private static readonly int[] LiteralTypes = { css3Parser.LiteralToken45, css3Parser.LiteralToken44,
		css3Parser.LiteralToken39, css3Parser.LiteralToken49, css3Parser.LiteralToken51,
		css3Parser.LiteralToken29, css3Parser.LiteralToken30, css3Parser.LiteralToken31, css3Parser.LiteralToken32,
		css3Parser.LiteralToken33, css3Parser.LiteralToken34, css3Parser.LiteralToken35, css3Parser.LiteralToken36,
		css3Parser.LiteralToken37, css3Parser.LiteralToken38, css3Parser.LiteralToken40, css3Parser.LiteralToken41,
		css3Parser.LiteralToken42, css3Parser.LiteralToken43, css3Parser.LiteralToken46, css3Parser.LiteralToken47,
		css3Parser.LiteralToken48, css3Parser.LiteralToken50 };
	private static readonly string[] Units = { "khz", "grad", "deg", "rad", "px", "cm", "mm", "in", "pt", "pc",
		"em", "ex", "ms", "hz", "s", "%" };

	private int lastType;

	public css3Lexer(ICharStream input)
		: base(input, new RecognizerSharedState())
	{
	}

	public override IToken NextToken()
	{
		IToken token = base.NextToken();
		if (token.Channel == TokenChannels.Default)
		{
			lastType = token.Type;
		}
		else
		{
			lastType = 0;
		}
		return token;
	}

	public override void mTokens()
	{
		int c = input.LA(1);
		if (c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\f')
		{
			while (c == ' ' || c == '\t' || c == '\r' || c == '\n' || c == '\f')
			{
				input.Consume();
				c = input.LA(1);
			}
			HiddenToken(css3Parser.WS);
		}
		else if (c == '/' && input.LA(2) == '*')
		{
			Match("/*");
			while (!(input.LA(1) == '*' && input.LA(2) == '/'))
			{
				MatchAny();
			}
			Match("*/");
			HiddenToken(css3Parser.COMMENT);
		}
		else if (c == '/' && input.LA(2) == '/')
		{
			while (input.LA(1) != '\n' && input.LA(1) != '\r' && input.LA(1) != CharStreamConstants.EndOfFile)
			{
				input.Consume();
			}
			HiddenToken(css3Parser.SL_COMMENT);
		}
		else if (c == '"' || c == '\'')
		{
			input.Consume();
			while (input.LA(1) != c)
			{
				if (input.LA(1) == '\n' || input.LA(1) == '\r' || input.LA(1) == CharStreamConstants.EndOfFile)
				{
					throw new MismatchedTokenException(c, input);
				}
				input.Consume();
			}
			input.Consume();
			state.type = css3Parser.STRING;
		}
		else if (lastType == css3Parser.NUM && MatchUnit())
		{
			state.type = css3Parser.UNIT;
		}
		else if (IsDigit(c) || (c == '.' && IsDigit(input.LA(2))) || (c == '-' && (IsDigit(input.LA(2)) || (input.LA(2) == '.' && IsDigit(input.LA(3))))))
		{
			if (c == '-')
			{
				input.Consume();
			}
			while (IsDigit(input.LA(1)))
			{
				input.Consume();
			}
			if (input.LA(1) == '.' && IsDigit(input.LA(2)))
			{
				input.Consume();
				while (IsDigit(input.LA(1)))
				{
					input.Consume();
				}
			}
			state.type = css3Parser.NUM;
		}
		else if (IsNameStart(c) || (c == '-' && IsNameStart(input.LA(2))))
		{
			input.Consume();
			while (IsNameStart(input.LA(1)) || IsDigit(input.LA(1)) || input.LA(1) == '-')
			{
				input.Consume();
			}
			state.type = css3Parser.IDENT;
		}
		else if (c == '#' && IsHexColor())
		{
			input.Consume();
			while (IsHex(input.LA(1)))
			{
				input.Consume();
			}
			state.type = css3Parser.COLOR;
		}
		else
		{
			for (int i = 0; i < Literals.Length; i++)
			{
				if (LookingAt(Literals[i]))
				{
					ConsumeChars(Literals[i].Length);
					state.type = LiteralTypes[i];
					return;
				}
			}
			if (c == CharStreamConstants.EndOfFile)
			{
				throw new MismatchedTokenException(c, input);
			}
			// Anything else (e.g. !important) runs up to white space or punctuation as one unquoted value.
			while (input.LA(1) != CharStreamConstants.EndOfFile && " \t\r\n\f;,{}()\"'".IndexOf((char)input.LA(1)) < 0)
			{
				input.Consume();
			}
			state.type = css3Parser.NO_QUOTE_STRING;
		}
	}

	private void ConsumeChars(int count)
	{
		for (int i = 0; i < count; i++)
		{
			input.Consume();
		}
	}

	private void HiddenToken(int type)
	{
		state.type = type;
		state.channel = TokenChannels.Hidden;
	}

	private bool MatchUnit()
	{
		foreach (string unit in Units)
		{
			if (LookingAt(unit) && !IsNameStart(input.LA(unit.Length + 1)) && !IsDigit(input.LA(unit.Length + 1)))
			{
				ConsumeChars(unit.Length);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// '#' followed only by hex digits is a colour; '#' before any other name is the id selector.
	/// </summary>
	private bool IsHexColor()
	{
		int i = 2;
		while (IsHex(input.LA(i)))
		{
			i++;
		}
		return i > 2 && !IsNameStart(input.LA(i)) && input.LA(i) != '-';
	}

	private bool LookingAt(string text)
	{
		for (int i = 0; i < text.Length; i++)
		{
			if (char.ToLowerInvariant((char)input.LA(i + 1)) != text[i])
			{
				return false;
			}
		}
		return true;
	}

	private static bool IsDigit(int c)
	{
		return c >= '0' && c <= '9';
	}

	private static bool IsHex(int c)
	{
		return IsDigit(c) || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
	}

	private static bool IsNameStart(int c)
	{
		return c == '_' || (c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || c >= 0x100;
	}
}
