/*
 * Pairs a condition Expression with a BlockStatement body. The constructor creates an empty body,
 * which has a private setter; Condition starts null.
 */
using System;
using DallaRen.Expressions;

namespace Utilities;

[Serializable]
internal partial class ExpressionBlock
{
	private Expression condition;

	private BlockStatement body;

	internal Expression Condition
	{
		get
		{
			return condition;
		}
		set
		{
			condition = value;
		}
	}

	internal BlockStatement Body
	{
		get
		{
			return body;
		}
		private set
		{
			body = value;
		}
	}

	internal ExpressionBlock()
	{
		Body = new BlockStatement();
	}
}
