/*
 * Serializable holder for one Statement reference; it accepts null and can be reassigned after
 * construction.
 */
using System;
using DallaRen.Expressions;

namespace Utilities;

[Serializable]
internal class StatementWrapper
{
	private Statement inner;

	internal Statement Inner
	{
		get
		{
			return inner;
		}
		set
		{
			inner = value;
		}
	}

	internal StatementWrapper(Statement statement)
	{
		Inner = statement;
	}
}
