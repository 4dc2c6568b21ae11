/*
 * Abstract serializable base for statements, holding a label, a source span, and optional code and
 * comment text. Subclasses must implement Accept for an IStatementVisitor.
 */
using System;
using Storage;
using DallaRen.Debugger;

namespace DallaRen.Expressions;

[Serializable]
public abstract class Statement
{
	private string label;

	protected SourceCodeDescriptor source;

	private string code;

	private string comment;

	internal abstract void Accept(IStatementVisitor visitor);

	internal string Label
	{
		get
		{
			return label;
		}
		set
		{
			label = value;
		}
	}

	internal SourceCodeDescriptor SourceDescriptor
	{
		get
		{
			return source;
		}
		set
		{
			source = value;
		}
	}

	internal Statement()
	{
		// Label starts empty rather than null.
		Label = string.Empty;
	}

	/// <summary>
	/// Copies only Label and the descriptor reference, so both statements share one
	/// SourceCodeDescriptor; Code and Comment are not copied.
	/// </summary>
	internal virtual void CopyTo(Statement target)
	{
		target.Label = Label;
		target.source = source;
	}

	/// <summary>
	/// Null or empty text leaves Code and Comment untouched. Otherwise the text is trimmed of
	/// whitespace and line breaks, e.g. "  a = 1;\r\n" becomes "a = 1;".
	/// </summary>
	internal void SetText(string text, bool isCode)
	{
		if (!string.IsNullOrEmpty(text))
		{
			text = text.Trim().Trim('\r', '\n').Trim();
			if (isCode)
			{
				Code = text;
			}
			else
			{
				Comment = text;
			}
		}
	}

	internal string Code
	{
		get
		{
			return code;
		}
		set
		{
			code = value;
		}
	}

	internal string Comment
	{
		get
		{
			return comment;
		}
		set
		{
			comment = value;
		}
	}
}
