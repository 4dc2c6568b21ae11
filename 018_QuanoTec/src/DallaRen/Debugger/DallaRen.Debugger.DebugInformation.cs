/*
 * Serializable event data holding a string stack, a Statement and a JsDictionaryObject. Each sits
 * behind an internal get/set property that stores the reference as given, with no copying or
 * checks.
 */
using System;
using System.Collections.Generic;
using DallaRen.Expressions;
using DallaRen.Native;

namespace DallaRen.Debugger;

[Serializable]
public class DebugInformation : EventArgs
{
	private Stack<string> callStack;

	private Statement currentStatement;

	private JsDictionaryObject variables;

	internal Stack<string> CallStack
	{
		get
		{
			return callStack;
		}
		set
		{
			callStack = value;
		}
	}

	internal Statement CurrentStatement
	{
		get
		{
			return currentStatement;
		}
		set
		{
			currentStatement = value;
		}
	}

	internal JsDictionaryObject Variables
	{
		get
		{
			return variables;
		}
		set
		{
			variables = value;
		}
	}
}
