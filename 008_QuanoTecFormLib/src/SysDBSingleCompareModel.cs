/*
 * Holds one single-database-compare row for the grid and stores each property under its own name
 * through GetValue and SetValue, so bindings are notified of changes.
 * DBSingleCompareOperationCellTemplate binds its export and test buttons to the two computed
 * visibility properties. It also hands this object to the view model's click methods.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using CPF;
using CPF.Controls;
using CPF.Drawing;

namespace QuanoTec.FormLib;

internal class SysDBSingleCompareModel : CpfObject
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

	internal int DBSingleCompareId
	{
		get
		{
			return GetValue<int>("DBSingleCompareId");
		}
		set
		{
			SetValue<int>(value, "DBSingleCompareId");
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
	/// Visible only when CompareType and DbSchemaType are both 9, so 9 and 0 give Hidden. Through
	/// the attribute, re-evaluation is tied to changes in CompareType.
	/// </summary>
	[Computed(new string[] { "CompareType" })]
	internal Visibility DBSingleCompareExecBtnVisibility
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
	/// Shows the test button exactly when HasTestMethod is true.
	/// </summary>
	[Computed(new string[] { "HasTestMethod" })]
	internal Visibility DBSingleCompareDownBtnVisibility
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

	/// <summary>
	/// SrcTypeNote and DstTypeNote are plain stored strings, and nothing in this class reads them.
	/// </summary>
	internal string SrcTypeNote
	{
		get
		{
			return GetValue<string>("SrcTypeNote");
		}
		set
		{
			SetValue<string>(value, "SrcTypeNote");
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

	internal string DstTypeNote
	{
		get
		{
			return GetValue<string>("DstTypeNote");
		}
		set
		{
			SetValue<string>(value, "DstTypeNote");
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
	/// Closes whatever window a bound closeWin command passes in.
	/// </summary>
	internal void closeWin(Window win)
	{
		win.Close();
	}
}
