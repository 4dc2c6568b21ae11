/*
 * Holds a variable name, a MemType and an initializer Statement. The two-argument constructor
 * leaves Type at its default value, so callers that need a type must set it themselves.
 */
using System;
using DallaRen.Expressions;

namespace Utilities;

[Serializable]
internal partial class VariableDeclaration
{
	private string name;

	private Statement initializer;

	private MemType type;

	internal string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	internal MemType Type
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
		}
	}

	internal Statement Initializer
	{
		get
		{
			return initializer;
		}
		set
		{
			initializer = value;
		}
	}

	internal VariableDeclaration(MemType memType, string variableName, Statement value)
	{
		Type = memType;
		Name = variableName;
		Initializer = value;
	}

	internal VariableDeclaration(string variableName, Statement value)
	{
		Name = variableName;
		Initializer = value;
	}
}
