/*
 * Describes a span of source text and renders it as a string. The span is a start and a stop
 * line/column pair plus a name and a free suffix. The nested Location holds one mutable
 * line/column pair. The constructor builds fresh Start and Stop objects, while the setters let
 * callers swap in or share Location instances.
 */
using System;

namespace DallaRen.Debugger;

[Serializable]
public class SourceCodeDescriptor
{
	[Serializable]
	public class Location
	{
		/// <summary>
		/// One static, non-readonly instance with -1 for line and column; its setters change it for
		/// every holder of Unknown.
		/// </summary>
		internal static Location Unknown = new Location(-1, -1);

		private int line;

		private int column;

		internal Location(int lineNumber, int columnNumber)
		{
			line = lineNumber;
			column = columnNumber;
		}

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
	}

	protected Location start;

	protected Location stop;

	private string sourceName;

	private string suffix;

	internal Location Start
	{
		get
		{
			return start;
		}
		set
		{
			start = value;
		}
	}

	internal Location Stop
	{
		get
		{
			return stop;
		}
		set
		{
			stop = value;
		}
	}

	internal string SourceName
	{
		get
		{
			return sourceName;
		}
		// SourceName can only be assigned inside this class, which here happens only in the
		// constructor.
		private set
		{
			sourceName = value;
		}
	}

	internal string Suffix
	{
		get
		{
			return suffix;
		}
		set
		{
			suffix = value;
		}
	}

	internal SourceCodeDescriptor(int startLine, int startColumn, int stopLine, int stopColumn, string name)
	{
		SourceName = name;
		Start = new Location(startLine, startColumn);
		Stop = new Location(stopLine, stopColumn);
	}

	public override string ToString()
	{
		// Puts start line and column, then stop line and column, then Suffix between resource
		// strings; a null Suffix adds nothing, since string concatenation treats null as empty.
		return Core2.ResourceKeys.ajee() + Start.Line + Core2.ResourceKeys.aixa() + Start.Column + Core2.ResourceKeys.ajef() + Stop.Line + Core2.ResourceKeys.aixa() + Stop.Column + Core2.ResourceKeys.ajeg() + Suffix;
	}
}
