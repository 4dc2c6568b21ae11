/*
 * Serializable holder for a line and column, optionally with a text value. The two-argument
 * constructor leaves Text null; the three-argument one chains to it and then sets Text.
 */
using System;

namespace Storage;

[Serializable]
internal class TextPosition
{
	private int line;

	private int column;

	private string text;

	internal int Line
	{
		get
		{
			return line;
		}
		set
		{
			line = value;
		}
	}

	internal int Column
	{
		get
		{
			return column;
		}
		set
		{
			column = value;
		}
	}

	internal string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	internal TextPosition(int lineNumber, int columnNumber)
	{
		Line = lineNumber;
		Column = columnNumber;
	}

	internal TextPosition(int lineNumber, int columnNumber, string value)
		: this(lineNumber, columnNumber)
	{
		Text = value;
	}
}
