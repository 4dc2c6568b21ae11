using System.Collections.Generic;
using System.Data;
using CPF;
using CPF.Design;
using CPF.Drawing;
using CPF.Mvvm;
using CPF.Shapes;
using SkiaSharp;

namespace QuanoTec.FormLib.CommonTools
{
    partial class FormScriptToGenCodeModel:CpfObject
    {
		internal FormScriptToGenCodeModel(){}
		internal string lb_dbText { 
			get{ return GetValue<string>(@"lb_dbText"); }
			set{ SetValue(value, @"lb_dbText"); }
		}
	internal int ConvertTypeSelectIndex { 
			get{ return GetValue<int>(@"ConvertTypeSelectIndex"); }
			set{ SetValue(value, @"ConvertTypeSelectIndex"); }
		}
	internal List<string> ConvertTypeItemList { 
			get{ return GetValue<List<string>>(@"ConvertTypeItemList"); }
			set{ SetValue(value, @"ConvertTypeItemList"); }
		}
			[ComputedAttribute(@"ConvertTypeSelectIndex")]
	[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal CPF.Visibility TableDataVisibility{
		get	{
					if(ConvertTypeSelectIndex!=0)
			{
				return CPF.Visibility.Collapsed;
			}
			return CPF.Visibility.Visible;
		}
	}
			[ComputedAttribute(@"ConvertTypeSelectIndex")]
	[System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal CPF.Visibility TextDataVisibility{
		get	{
					if(ConvertTypeSelectIndex!=1)
			{
				return CPF.Visibility.Collapsed;
			}
			return CPF.Visibility.Visible;
		}
	}
	internal int ScriptTypeSelectIndex { 
			get{ return GetValue<int>(@"ScriptTypeSelectIndex"); }
			set{ SetValue(value, @"ScriptTypeSelectIndex"); }
		}
	internal List<string> ScriptTypeItemList { 
			get{ return GetValue<List<string>>(@"ScriptTypeItemList"); }
			set{ SetValue(value, @"ScriptTypeItemList"); }
		}
	internal int ScriptRecordSelectIndex { 
			get{ return GetValue<int>(@"ScriptRecordSelectIndex"); }
			set{ SetValue(value, @"ScriptRecordSelectIndex"); }
		}
	internal List<string> ScriptRecordItemList { 
			get{ return GetValue<List<string>>(@"ScriptRecordItemList"); }
			set{ SetValue(value, @"ScriptRecordItemList"); }
		}
	internal int ScriptTableSelectIndex { 
			get{ return GetValue<int>(@"ScriptTableSelectIndex"); }
			set{ SetValue(value, @"ScriptTableSelectIndex"); }
		}
	public Dictionary<string,List<string>> ScriptTableFieldList { get; private set; }
	internal List<string> ScriptTableItemList { 
			get{ return GetValue<List<string>>(@"ScriptTableItemList"); }
			set{ SetValue(value, @"ScriptTableItemList"); }
		}
	internal int ScriptColumnSelectIndex { 
			get{ return GetValue<int>(@"ScriptColumnSelectIndex"); }
			set{ SetValue(value, @"ScriptColumnSelectIndex"); }
		}
	public DataTable RecordTable { get; private set; }
	internal List<string> ScriptColumnItemList { 
			get{ return GetValue<List<string>>(@"ScriptColumnItemList"); }
			set{ SetValue(value, @"ScriptColumnItemList"); }
		}
	internal string CodeText { 
			get{ return GetValue<string>(@"CodeText"); }
			set{ SetValue(value, @"CodeText"); }
		}
	internal string ConvertTypeText { 
			get{ return GetValue<string>(@"ConvertTypeText"); }
			set{ SetValue(value, @"ConvertTypeText"); }
		}
		public string ScriptTypeText { get; private set; }
	}}
