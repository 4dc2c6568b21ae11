using System;
using DallaRen.Expressions;

namespace Utilities;

[Serializable]
internal partial class ExpressionBlock
{
	private Expression condition;

	private BlockStatement hsb;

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
			return hsb;
		}
		private set
		{
			hsb = value;
		}
	}

	internal ExpressionBlock()
	{
		Body = new BlockStatement();
	}
}
