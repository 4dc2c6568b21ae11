/*
 * Holds one dependency setting: its code, parent, target, caption, path, source and target field
 * names, three enum types, and a set of extra values kept behind Get/Set methods. Every string
 * property except Remark passes its value through TextHelper.TrimOrNull when set, so values read
 * from storage and values assigned in code go through the same helper. ReadData and WriteData
 * persist each value under a matching key, after the base class's own values.
 */
using System;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Storage;

namespace QuanoTec.Sys.Model
{
	/// <summary>
	/// 表示SysSetDependency实体模型。
	/// </summary>
	[Serializable]
	[XmlRoot("SysSetDependency")]
	public class SysSetDependency : BasicModelBase
	{
		/// <summary>
		/// Backing fields. Those from _remarkText onward have no property and are reached only
		/// through the Get/Set methods below, which store values without the TrimOrNull step.
		/// </summary>
		private string _code;
		private string _remark;
		private string _parentCode;
		private string _parentName;
		private SetDependencySourceType _sourceType;
		private BillFunctionType _functionType;
		private SetDependencyType _dependencyType;
		private string _targetCode;
		private string _targetName;
		private string _caption;
		private string _path;
		private string _fieldName;
		private string _sourceField;
		private string _targetField;
		private string _remarkText;
		private string _nameText;
		private int _sortNo;
		private int _level;
		private int _rank;
		private string _extraTextA;
		private string _extraTextB;
		private string _extraTextC;

		[XmlAttribute]
		internal string Code
		{
			get { return _code; }
			// Assignment goes through TrimOrNull, so the getter can return something other than
			// what was assigned; the other trimmed properties behave the same way.
			set { _code = TextHelper.TrimOrNull(value); }
		}

		/// <summary>
		/// 备注
		/// </summary>
		[XmlAttribute]
		public string Remark
		{
			get { return _remark; }
			// Unlike the other string properties, Remark is stored exactly as given.
			set { _remark = value; }
		}

		[XmlAttribute]
		internal string ParentCode
		{
			get { return _parentCode; }
			set { _parentCode = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string ParentName
		{
			get { return _parentName; }
			set { _parentName = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal SetDependencySourceType SourceType
		{
			get { return _sourceType; }
			// Enum values are stored as given, with no check that the value is a defined member.
			set { _sourceType = value; }
		}

		[XmlAttribute]
		internal BillFunctionType FunctionType
		{
			get { return _functionType; }
			set { _functionType = value; }
		}

		/// <summary>
		/// 依赖类型
		/// </summary>
		[XmlAttribute]
		public SetDependencyType DependencyType
		{
			get { return _dependencyType; }
			set { _dependencyType = value; }
		}

		[XmlAttribute]
		internal string TargetCode
		{
			get { return _targetCode; }
			set { _targetCode = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string TargetName
		{
			get { return _targetName; }
			set { _targetName = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string Caption
		{
			get { return _caption; }
			set { _caption = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string Path
		{
			get { return _path; }
			set { _path = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string FieldName
		{
			get { return _fieldName; }
			set { _fieldName = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string SourceField
		{
			get { return _sourceField; }
			set { _sourceField = TextHelper.TrimOrNull(value); }
		}

		[XmlAttribute]
		internal string TargetField
		{
			get { return _targetField; }
			set { _targetField = TextHelper.TrimOrNull(value); }
		}

		internal string GetRemarkText()
		{
			// These are plain accessors without trimming or validation; ReadData and WriteData
			// load and save these values.
			return _remarkText;
		}

		internal void SetRemarkText(string value)
		{
			_remarkText = value;
		}

		internal string GetNameText()
		{
			return _nameText;
		}

		internal void SetNameText(string value)
		{
			_nameText = value;
		}

		internal int GetSortNo()
		{
			return _sortNo;
		}

		internal void SetSortNo(int value)
		{
			_sortNo = value;
		}

		internal int GetLevel()
		{
			return _level;
		}

		internal void SetLevel(int value)
		{
			_level = value;
		}

		internal int GetRank()
		{
			return _rank;
		}

		internal void SetRank(int value)
		{
			_rank = value;
		}

		internal string GetExtraTextA()
		{
			return _extraTextA;
		}

		internal void SetExtraTextA(string value)
		{
			_extraTextA = value;
		}

		internal string GetExtraTextB()
		{
			return _extraTextB;
		}

		internal void SetExtraTextB(string value)
		{
			_extraTextB = value;
		}

		internal string GetExtraTextC()
		{
			return _extraTextC;
		}

		internal void SetExtraTextC(string value)
		{
			_extraTextC = value;
		}

		public SysSetDependency()
		{
		}

		#region 序列化扩展方法

		internal override void ReadData(IGetData getData)
		{
			// Base values come first. Strings are assigned through the property setters, so
			// trimming also applies on load, while the extra values use the Set methods and keep
			// their stored form.
			base.ReadData(getData);
			Code = getData.GetStringValue(Core2.ResourceKeys.bjbw());
			Remark = getData.GetStringValue(Core2.ResourceKeys.atls());
			ParentCode = getData.GetStringValue(Core2.ResourceKeys.bjce());
			ParentName = getData.GetStringValue(Core2.ResourceKeys.bjdu());

			// A failed TryReadEnum leaves the current enum value in place, so a reused instance
			// can keep an older value.
			if (TryReadEnum<SetDependencySourceType>(getData, Core2.ResourceKeys.bjdv(), out var sourceType))
			{
				SourceType = sourceType;
			}
			if (TryReadEnum<BillFunctionType>(getData, Core2.ResourceKeys.bjcr(), out var functionType))
			{
				FunctionType = functionType;
			}
			if (TryReadEnum<SetDependencyType>(getData, Core2.ResourceKeys.bjdw(), out var dependencyType))
			{
				DependencyType = dependencyType;
			}

			TargetCode = getData.GetStringValue(Core2.ResourceKeys.bjdk());
			TargetName = getData.GetStringValue(Core2.ResourceKeys.bjdx());
			Caption = getData.GetStringValue(Core2.ResourceKeys.akrn());
			Path = getData.GetStringValue(Core2.ResourceKeys.bjdy());
			FieldName = getData.GetStringValue(Core2.ResourceKeys.bjcp());
			SourceField = getData.GetStringValue(Core2.ResourceKeys.bjdz());
			TargetField = getData.GetStringValue(Core2.ResourceKeys.bjcq());
			SetRemarkText(getData.GetStringValue(Core2.ResourceKeys.bjdo()));
			SetNameText(getData.GetStringValue(Core2.ResourceKeys.axqr()));
			SetSortNo(getData.GetIntValue(Core2.ResourceKeys.bjdp()));
			SetLevel(getData.GetIntValue(Core2.ResourceKeys.bjbr()));
			SetRank(getData.GetIntValue(Core2.ResourceKeys.bjbq()));
			SetExtraTextA(getData.GetStringValue(Core2.ResourceKeys.bjbs()));
			SetExtraTextB(getData.GetStringValue(Core2.ResourceKeys.bjbu()));
			SetExtraTextC(getData.GetStringValue(Core2.ResourceKeys.bjdq()));
		}

		internal override void WriteData(ISetData setData)
		{
			// Uses the same key for each value as ReadData; adding or renaming a value means
			// changing both methods together.
			base.WriteData(setData);
			setData.SetValue(Core2.ResourceKeys.bjbw(), Code);
			setData.SetValue(Core2.ResourceKeys.atls(), Remark);
			setData.SetValue(Core2.ResourceKeys.bjce(), ParentCode);
			setData.SetValue(Core2.ResourceKeys.bjdu(), ParentName);
			WriteEnum(setData, Core2.ResourceKeys.bjdv(), SourceType);
			WriteEnum(setData, Core2.ResourceKeys.bjcr(), FunctionType);
			WriteEnum(setData, Core2.ResourceKeys.bjdw(), DependencyType);
			setData.SetValue(Core2.ResourceKeys.bjdk(), TargetCode);
			setData.SetValue(Core2.ResourceKeys.bjdx(), TargetName);
			setData.SetValue(Core2.ResourceKeys.akrn(), Caption);
			setData.SetValue(Core2.ResourceKeys.bjdy(), Path);
			setData.SetValue(Core2.ResourceKeys.bjcp(), FieldName);
			setData.SetValue(Core2.ResourceKeys.bjdz(), SourceField);
			setData.SetValue(Core2.ResourceKeys.bjcq(), TargetField);
			setData.SetValue(Core2.ResourceKeys.bjdo(), GetRemarkText());
			setData.SetValue(Core2.ResourceKeys.axqr(), GetNameText());
			setData.SetValue(Core2.ResourceKeys.bjdp(), GetSortNo());
			setData.SetValue(Core2.ResourceKeys.bjbr(), GetLevel());
			setData.SetValue(Core2.ResourceKeys.bjbq(), GetRank());
			setData.SetValue(Core2.ResourceKeys.bjbs(), GetExtraTextA());
			setData.SetValue(Core2.ResourceKeys.bjbu(), GetExtraTextB());
			setData.SetValue(Core2.ResourceKeys.bjdq(), GetExtraTextC());
		}
		#endregion
	}
}
