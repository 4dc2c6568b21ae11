/*
 * Holds one SysPackageFun record and moves its values in and out of key-based data stores.
 * ReadData lets BasicModelBase read its own part first, then pulls each value from an IGetData
 * using a ResourceKeys lookup. WriteData pushes the same values to an ISetData under the same keys
 * and in the same order, so every key that ReadData reads is also written by WriteData. Most
 * string properties pass their input through TextHelper.TrimOrNull. Remark, the Get/Set method
 * pairs, and PackageName, PackageAlias and PackageRno store what they are given unchanged.
 */
using System;
using System.Xml.Serialization;
using Core2;
using Storage;
using com.jalvanix.ixritec.appcom.common.framework;
namespace QuanoTec.Sys.Model
{
	/// <summary>
	/// 自定义功能
	/// </summary>
	[XmlRoot("SysPackageFun")]
	[Serializable]
	public class SysPackageFun : BasicModelBase
	{
		/// <summary>
		/// Backing fields for the accessors below. Go by the accessor code to see which field holds
		/// what: for example, Title stores into _PackageFunGroup and Category into
		/// _PackageFunBaseVer.
		/// </summary>
		private string _PackageFunCode;
		private string _PackageFunName;
		private string _PackageFunGroup;
		private string _UserDescribe;
		private PackageFunOverrideType _PackageFunTarget;
		private DbCommonDataType _DbDataType;
		private PackageFunTypeEnum _PackageFunType;
		private string _PackageFunBaseVer;
		private string _PackageFunParent;
		private string _PackageFunAppdll;
		private string _PackageFunEntity;
		private string _DBOperation;
		private string _DBModel;
		private string _DbModelOld;
		private string _DefaultValue;
		private string _PackageFunDb;
		private BillFunctionType _BillFunctionType;
		/// <summary>
		/// The only integer among these fields; ReadData fills it with GetIntValue and WriteData
		/// writes it back as an int through GetOrder and SetOrder.
		/// </summary>
		private int _OrgNumber;
		private PackageSubFunType _PackageGroup;
		private string _SourceModule;
		private string _PackageVersion;
		private string _PackageInfo;
		private DataChangeType _UpdateStatus;

		/// <summary>
		/// The setter passes the value through TextHelper.TrimOrNull before storing it. Remark is
		/// the one string property in this block that skips that step.
		/// </summary>
		[XmlAttribute]
		internal string Code
		{
			get
			{
				return _PackageFunCode;
			}
			set
			{
				_PackageFunCode = TextHelper.TrimOrNull(value);
			}
		}
		/// <summary>
		/// Public, unlike its neighbours, and with no TrimOrNull call, so whatever ReadData gets
		/// for this key is kept as it is.
		/// </summary>
		[XmlAttribute]
		public string Remark
		{
			get
			{
				return _PackageFunName;
			}
			set
			{
				_PackageFunName = value;
			}
		}
		[XmlAttribute]
		internal string Title
		{
			get
			{
				return _PackageFunGroup;
			}
			set
			{
				_PackageFunGroup = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Path
		{
			get
			{
				return _UserDescribe;
			}
			set
			{
				_UserDescribe = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal PackageFunOverrideType OverrideType
		{
			get
			{
				return _PackageFunTarget;
			}
			set
			{
				_PackageFunTarget = value;
			}
		}
		[XmlAttribute]
		internal DbCommonDataType DbType
		{
			get
			{
				return _DbDataType;
			}
			set
			{
				_DbDataType = value;
			}
		}
		[XmlAttribute]
		internal PackageFunTypeEnum TypeEnum
		{
			get
			{
				return _PackageFunType;
			}
			set
			{
				_PackageFunType = value;
			}
		}
		[XmlAttribute]
		internal string Category
		{
			get
			{
				return _PackageFunBaseVer;
			}
			set
			{
				_PackageFunBaseVer = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Owner
		{
			get
			{
				return _PackageFunParent;
			}
			set
			{
				_PackageFunParent = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Icon
		{
			get
			{
				return _PackageFunAppdll;
			}
			set
			{
				_PackageFunAppdll = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Group
		{
			get
			{
				return _PackageFunEntity;
			}
			set
			{
				_PackageFunEntity = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Label
		{
			get
			{
				return _DBOperation;
			}
			set
			{
				_DBOperation = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Route
		{
			get
			{
				return _DBModel;
			}
			set
			{
				_DBModel = TextHelper.TrimOrNull(value);
			}
		}
		[XmlAttribute]
		internal string Target
		{
			get
			{
				return _DbModelOld;
			}
			set
			{
				_DbModelOld = TextHelper.TrimOrNull(value);
			}
		}
		/// <summary>
		/// From here on, each Get/Set pair is plain field access with no TrimOrNull step. Strings
		/// passed to SetSummary, SetDetail, SetTip, SetNote and SetCaption are stored as given.
		/// </summary>
		internal string GetSummary()
		{
			return _DefaultValue;
		}
		internal void SetSummary(string c)
		{
			_DefaultValue = c;
		}
		internal string GetDetail()
		{
			return _PackageFunDb;
		}
		internal void SetDetail(string c)
		{
			_PackageFunDb = c;
		}
		internal BillFunctionType GetBillFunction()
		{
			return _BillFunctionType;
		}
		internal void SetBillFunction(BillFunctionType c)
		{
			_BillFunctionType = c;
		}
		/// <summary>
		/// If ReadData stores 5 through SetOrder, GetOrder returns 5, and WriteData sends that 5
		/// back under the same key.
		/// </summary>
		internal int GetOrder()
		{
			return _OrgNumber;
		}
		internal void SetOrder(int c)
		{
			_OrgNumber = c;
		}
		internal PackageSubFunType GetSubFunType()
		{
			return _PackageGroup;
		}
		internal void SetSubFunType(PackageSubFunType c)
		{
			_PackageGroup = c;
		}
		internal string GetTip()
		{
			return _SourceModule;
		}
		internal void SetTip(string c)
		{
			_SourceModule = c;
		}
		internal string GetNote()
		{
			return _PackageVersion;
		}
		internal void SetNote(string c)
		{
			_PackageVersion = c;
		}
		internal string GetCaption()
		{
			return _PackageInfo;
		}
		internal void SetCaption(string c)
		{
			_PackageInfo = c;
		}
		internal DataChangeType GetChangeType()
		{
			return _UpdateStatus;
		}
		internal void SetChangeType(DataChangeType c)
		{
			_UpdateStatus = c;
		}
		/// <summary>
		/// 输出数据
		/// </summary>
		internal override void ReadData(IGetData c)
		{
			// The base class reads its own values before the ones below are assigned.
			base.ReadData(c);
			Code = c.GetStringValue(ResourceKeys.bjbw());
			Remark = c.GetStringValue(ResourceKeys.atls());
			Title = c.GetStringValue(ResourceKeys.ancs());
			Path = c.GetStringValue(ResourceKeys.anct());
			// An enum is assigned only when TryReadEnum returns true. Otherwise OverrideType keeps
			// the value it had before this call, which is its default on a new instance. The other
			// four enum reads work the same way.
			if (base.TryReadEnum<PackageFunOverrideType>(c, ResourceKeys.bjcl(), out var a))
			{
				OverrideType = a;
			}
			if (base.TryReadEnum<DbCommonDataType>(c, ResourceKeys.aimt(), out var b))
			{
				DbType = b;
			}
			if (base.TryReadEnum<PackageFunTypeEnum>(c, ResourceKeys.bjcm(), out var a2))
			{
				TypeEnum = a2;
			}
			Category = c.GetStringValue(ResourceKeys.ancw());
			Owner = c.GetStringValue(ResourceKeys.bjcn());
			Icon = c.GetStringValue(ResourceKeys.bjco());
			Group = c.GetStringValue(ResourceKeys.ancu());
			Label = c.GetStringValue(ResourceKeys.bjcp());
			Route = c.GetStringValue(ResourceKeys.ancv());
			Target = c.GetStringValue(ResourceKeys.bjcq());
			SetSummary(c.GetStringValue(ResourceKeys.bjce()));
			SetDetail(c.GetStringValue(ResourceKeys.bahc()));
			if (base.TryReadEnum<BillFunctionType>(c, ResourceKeys.bjcr(), out var a3))
			{
				SetBillFunction(a3);
			}
			// The result of GetIntValue is stored without any range check.
			SetOrder(c.GetIntValue(ResourceKeys.bjbr()));
			if (base.TryReadEnum<PackageSubFunType>(c, ResourceKeys.bjcs(), out var a4))
			{
				SetSubFunType(a4);
			}
			SetTip(c.GetStringValue(ResourceKeys.ancy()));
			SetNote(c.GetStringValue(ResourceKeys.ancz()));
			SetCaption(c.GetStringValue(ResourceKeys.ancx()));
			// These three have internal setters, so code outside this assembly can read them but
			// only code such as this method can fill them.
			PackageName = c.GetStringValue(ResourceKeys.bjct());
			PackageAlias = c.GetStringValue(ResourceKeys.bjcu());
			PackageRno = c.GetIntValue(ResourceKeys.bjcv());
			if (base.TryReadEnum<DataChangeType>(c, ResourceKeys.bjcw(), out var a5))
			{
				SetChangeType(a5);
			}
		}
		internal override void WriteData(ISetData c)
		{
			// The base class writes first, which matches the order used in ReadData.
			base.WriteData(c);
			c.SetValue(ResourceKeys.bjbw(), Code);
			c.SetValue(ResourceKeys.atls(), Remark);
			c.SetValue(ResourceKeys.ancs(), Title);
			c.SetValue(ResourceKeys.anct(), Path);
			// Enums go through the base WriteEnum helper, the counterpart of TryReadEnum in
			// ReadData. Each one is written even if ReadData left it unchanged.
			base.WriteEnum(c, ResourceKeys.bjcl(), OverrideType);
			base.WriteEnum(c, ResourceKeys.aimt(), DbType);
			base.WriteEnum(c, ResourceKeys.bjcm(), TypeEnum);
			c.SetValue(ResourceKeys.ancw(), Category);
			c.SetValue(ResourceKeys.bjcn(), Owner);
			c.SetValue(ResourceKeys.bjco(), Icon);
			c.SetValue(ResourceKeys.ancu(), Group);
			c.SetValue(ResourceKeys.bjcp(), Label);
			c.SetValue(ResourceKeys.ancv(), Route);
			c.SetValue(ResourceKeys.bjcq(), Target);
			c.SetValue(ResourceKeys.bjce(), GetSummary());
			c.SetValue(ResourceKeys.bahc(), GetDetail());
			base.WriteEnum(c, ResourceKeys.bjcr(), GetBillFunction());
			c.SetValue(ResourceKeys.bjbr(), GetOrder());
			base.WriteEnum(c, ResourceKeys.bjcs(), GetSubFunType());
			c.SetValue(ResourceKeys.ancy(), GetTip());
			c.SetValue(ResourceKeys.ancz(), GetNote());
			c.SetValue(ResourceKeys.ancx(), GetCaption());
			c.SetValue(ResourceKeys.bjct(), PackageName);
			c.SetValue(ResourceKeys.bjcu(), PackageAlias);
			c.SetValue(ResourceKeys.bjcv(), PackageRno);
			// The last write mirrors the last read in ReadData. A new field must be added to both
			// methods with the same key to take part in both directions.
			base.WriteEnum(c, ResourceKeys.bjcw(), GetChangeType());
		}

		private string _PackageName;

		/// <summary>
		/// Public getter with an internal setter; within this class, ReadData is the only place
		/// that assigns it.
		/// </summary>
		public string PackageName {
			get { return _PackageName; }
			internal set { _PackageName = value; }
		}

		private string _PackageAlias;
		public string PackageAlias {
			get { return _PackageAlias; }
			internal set { _PackageAlias = value; }
		}

		private int _PackageRno;
		public int PackageRno {
			get { return _PackageRno; }
			internal set { _PackageRno = value; }
		}
		/// <summary>
		/// Leaves every field at its default: strings null, the int fields zero and each enum at
		/// its zero value, until ReadData or a setter changes them.
		/// </summary>
		public SysPackageFun()
		{
		}
	}
}
