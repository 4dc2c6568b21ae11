/*
 * Holds one database-compare row as a CPF object. Each property stores its value under its own
 * name through GetValue and SetValue, so bindings such as FormDBCompareDetail's text boxes see
 * changes. Two read-only computed properties turn this state into button visibility.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using CPF;
using CPF.Controls;
using CPF.Drawing;

namespace QuanoTec.FormLib;

internal class SysDBCompareModel : CpfObject
{
	internal bool HasTestMethod
	{
		get
		{
			return GetValue<bool>("HasTestMethod");
		}
		set
		{
			SetValue<bool>(value, "HasTestMethod");
		}
	}

	internal int DBCompareId
	{
		get
		{
			return GetValue<int>("DBCompareId");
		}
		set
		{
			SetValue<int>(value, "DBCompareId");
		}
	}

	internal string Name
	{
		get
		{
			return GetValue<string>("Name");
		}
		set
		{
			SetValue<string>(value, "Name");
		}
	}

	internal string CreateTime
	{
		get
		{
			return GetValue<string>("CreateTime");
		}
		set
		{
			SetValue<string>(value, "CreateTime");
		}
	}

	internal int CompareType
	{
		get
		{
			return GetValue<int>("CompareType");
		}
		set
		{
			SetValue<int>(value, "CompareType");
		}
	}

	/// <summary>
	/// Visible only when CompareType and DbSchemaType both equal 9, so CompareType 9 with
	/// DbSchemaType 3 gives Hidden. The attribute names CompareType as the property whose change
	/// re-evaluates this one.
	/// </summary>
	[Computed(new string[] { "CompareType" })]
	internal Visibility DBCompareExecBtnVisibility
	{
		get
		{
			if (CompareType != 9 || DbSchemaType != 9)
			{
				return Visibility.Hidden;
			}
			return Visibility.Visible;
		}
	}

	/// <summary>
	/// Follows HasTestMethod directly: true gives Visible and false gives Hidden.
	/// </summary>
	[Computed(new string[] { "HasTestMethod" })]
	internal Visibility DBCompareDownBtnVisibility
	{
		get
		{
			if (!HasTestMethod)
			{
				return Visibility.Hidden;
			}
			return Visibility.Visible;
		}
	}

	internal int DbSchemaType
	{
		get
		{
			return GetValue<int>("DbSchemaType");
		}
		set
		{
			SetValue<int>(value, "DbSchemaType");
		}
	}

	/// <summary>
	/// DbSchemaTypeText is a separately stored string and is not derived from the integer
	/// DbSchemaType here.
	/// </summary>
	internal string DbSchemaTypeText
	{
		get
		{
			return GetValue<string>("DbSchemaTypeText");
		}
		set
		{
			SetValue<string>(value, "DbSchemaTypeText");
		}
	}

	internal string DBCompareParams
	{
		get
		{
			return GetValue<string>("DBCompareParams");
		}
		set
		{
			SetValue<string>(value, "DBCompareParams");
		}
	}

	internal string Alias
	{
		get
		{
			return GetValue<string>("Alias");
		}
		set
		{
			SetValue<string>(value, "Alias");
		}
	}

	internal string CompareTypeText
	{
		get
		{
			return GetValue<string>("CompareTypeText");
		}
		set
		{
			SetValue<string>(value, "CompareTypeText");
		}
	}

	internal string DBCompareMsg
	{
		get
		{
			return GetValue<string>("DBCompareMsg");
		}
		set
		{
			SetValue<string>(value, "DBCompareMsg");
		}
	}

	internal string Version
	{
		get
		{
			return GetValue<string>("Version");
		}
		set
		{
			SetValue<string>(value, "Version");
		}
	}

	/// <summary>
	/// Target of the window's closeWin command, which passes the window itself as the parameter.
	/// </summary>
	internal void closeWin(Window win)
	{
		win.Close();
	}
}
