/*
 * Holds one database connection setting and the naming rules that rewrite table, column and view
 * names. The connection parts feed ConnStr, which builds the string once and caches it in
 * ConnStrOld, and WriteHashParams, which copies most of them into a ZmHash. ToTableName and
 * ToColumnName share TableNameInitial: map lookup, prefix and suffix stripping, optional
 * lowercasing, then ToCamelCase and replaceColumnName. ToViewName builds on ToTableName and keeps
 * adding view-name text until the result no longer collides with existing names. ReadData and
 * WriteData persist the settings under matching keys, so the two must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using Utilities;
using QuanoTec.Framework.ETL;
using QuanoTec.Sys.Global;

namespace QuanoTec.Sys.Model
{
	/// <summary>
	/// 表示SysSetDatabase实体模型。
	/// </summary>
	[Serializable]
	[XmlRoot("SysSetDatabase")]
	public class SysSetDatabase : PackageRemarkModelBase
	{
		#region 字段
		/// <summary>
		/// Extra values accessed through the Get/Set pairs below. ReadData and WriteData persist
		/// each of them, ConnStr and WriteHashParams read _extraOrder, and DbTypeText reads
		/// _extraRank and _extraTag.
		/// </summary>
		private string _extraText;
		private int _extraFlag;
		private int _extraCount;
		private int _extraLevel;
		private string _extraLabel;
		private string _extraNote;
		private int _extraOrder;
		private int _extraRank;
		private string _extraTag;
		/// <summary>
		/// Cache filled on the first read of ExcludeObjs; it is not rebuilt when ExcludeObjStr
		/// changes afterwards.
		/// </summary>
		private List<string> _excludeObjs;

		/// <summary>
		/// Exact-name overrides for ToTableName and ToColumnName. A key equal to the incoming name
		/// returns its value directly, skipping prefix and suffix removal and case conversion.
		/// These maps are not serialized.
		/// </summary>
		[XmlIgnore] public Dictionary<string, string> TableNameMap = new Dictionary<string, string>();
		[XmlIgnore] public Dictionary<string, string> ColNameMap = new Dictionary<string, string>();
		#endregion

		#region 属性
		/// <summary>
		/// 获取或设置IsMain
		/// </summary>
		[XmlAttribute]
		public int IsMain { get; set; }

		/// <summary>
		/// 原共用的连接字符串
		/// </summary>
		public string ConnStrOld { get; set; }

		/// <summary>
		/// 数据库连接字符串：数据源是独立的屏蔽数据源及参数，构建类连接字符串
		/// </summary>
		[XmlAttribute]
		public string ConnStr
		{
			// Built once and cached in ConnStrOld. Later changes to DbType, the Db* values or the
			// extra order are not reflected until ConnStrOld is set back to null or empty. A
			// non-empty ConnStrOld assigned directly is returned as is.
			get
			{
				if (string.IsNullOrEmpty(ConnStrOld))
				{
					// AppEnvironment combines the data source with the extra order value and
					// DbPort, and BuildConnStr is not given the port separately.
					var dataSource = AppEnvironment.BuildCurProjectDbSource(this.DbDataSource, GetExtraOrder(), DbPort);

					ConnStrOld = AppEnvironment.BuildConnStr(
						DbType,
						dataSource,
						DbDbName,
						DbUserName,
						DbUserPwd);
				}

				return ConnStrOld;
			}
		}

		/// <summary>
		/// 数据源：数据库IP/文件路径/API地址
		/// </summary>
		public string DbDataSource { get; set; }

		/// <summary>
		/// 数据库端口
		/// </summary>
		public int DbPort { get; set; }

		/// <summary>
		/// 数据库账户名称
		/// </summary>
		public string DbUserName { get; set; }

		/// <summary>
		/// 数据库账户密码
		/// </summary>
		public string DbUserPwd { get; set; }

		/// <summary>
		/// 数据库名，Oracle时存储服务名
		/// </summary>
		public string DbDbName { get; set; }

		/// <summary>
		/// 获取或设置ReserveInt
		/// </summary>
		public int ReserveInt { get; set; }

		/// <summary>
		/// 获取或设置ReserveString
		/// </summary>
		public string ReserveString { get; set; }

		/// <summary>
		/// 获取或设置DbType
		/// </summary>
		[XmlAttribute]
		public DatabaseType DbType { get; set; }

		/// <summary>
		/// 获取DbTypeText
		/// </summary>
		public string DbTypeText
		{
			get
			{
				// A positive extra rank switches the displayed type to the extra tag; zero or a
				// negative rank falls back to the enum name of DbType.
				if (GetExtraRank() > 0)
				{
					return GetExtraTag();
				}

				return DbType.ToString();
			}
		}

		/// <summary>
		/// 获取DefaultKeyName
		/// </summary>
		public string DefaultKeyName
		{
			get
			{
				// A null or empty ColKeyName falls back to a fixed resource value; DefaultKeyAlias
				// below does the same with ColKeyAlias.
				if (!string.IsNullOrEmpty(ColKeyName))
				{
					return ColKeyName;
				}

				return Core2.ResourceKeys.axkd();
			}
		}

		/// <summary>
		/// 获取DefaultKeyAlias
		/// </summary>
		public string DefaultKeyAlias
		{
			get
			{
				if (!string.IsNullOrEmpty(ColKeyAlias))
				{
					return ColKeyAlias;
				}

				return Core2.ResourceKeys.ajyg();
			}
		}

		/// <summary>
		/// Assigned inside this assembly, by ReadData in this class. DefaultKeyName falls back when
		/// it is empty, as DefaultKeyAlias does for ColKeyAlias.
		/// </summary>
		[XmlIgnore] public string ColKeyName { get; internal set; }

		[XmlIgnore] public string ColKeyAlias { get; internal set; }

		/// <summary>
		/// 获取或设置TableNameType
		/// </summary>
		public DbNameType TableNameType { get; set; }

		/// <summary>
		/// 获取或设置ColNameType
		/// </summary>
		public DbNameType ColNameType { get; set; }

		/// <summary>
		/// 自动生成表名，表名后缀
		/// </summary>
		public string TableSuffix { get; set; }

		/// <summary>
		/// 获取或设置ColSuffix
		/// </summary>
		public string ColSuffix { get; set; }

		/// <summary>
		/// 自动生成表名，表名前缀
		/// </summary>
		public string TablePrefix { get; set; }

		/// <summary>
		/// 获取或设置ColPrefix
		/// </summary>
		public string ColPrefix { get; set; }

		/// <summary>
		/// 获取或设置TableNameDic
		/// </summary>
		public string TableNameDic { get; set; }

		/// <summary>
		/// 获取或设置ColNameDic
		/// </summary>
		public string ColNameDic { get; set; }

		/// <summary>
		/// 排除字符串组
		/// </summary>
		public string ExcludeObjStr { get; set; }

		/// <summary>
		/// 命名截断字符
		/// </summary>
		[XmlIgnore] public string ViewNameStr { get; internal set; }

		/// <summary>
		/// Read and written by ReadData and WriteData; nothing else in this class uses it.
		/// </summary>
		[XmlIgnore] public int KeyType { get; internal set; }

		/// <summary>
		/// 命名方式
		/// </summary>
		[XmlIgnore] public DbViewNameType ViewNameType { get; internal set; }

		/// <summary>
		/// 排除字符串数组
		/// </summary>
		public List<string> ExcludeObjs
		{
			get
			{
				// The first read splits ExcludeObjStr on commas and caches the list. Entries are
				// not trimmed, and empty entries such as the one from "a,,b" are kept. Callers
				// receive the cached list itself, so edits to it persist.
				if (_excludeObjs == null)
				{
					_excludeObjs = new List<string>();
					if (!string.IsNullOrEmpty(ExcludeObjStr))
					{
						SplitInto(ExcludeObjStr, _excludeObjs);
					}
				}

				return _excludeObjs;
			}
		}

		/// <summary>
		/// MySQL ifnull
		/// SQLServer isnull
		/// </summary>
		public string IfNullString
		{
			get
			{
				// Every database type other than SqlServer gets the same function name.
				if (DbType != DatabaseType.SqlServer)
				{
					return Core2.ResourceKeys.aiui();
				}

				return Core2.ResourceKeys.aiup();
			}
		}
		#endregion

		#region 扩展值
		internal string GetExtraText()
		{
			return _extraText;
		}

		internal void SetExtraText(string value)
		{
			_extraText = value;
		}

		internal int GetExtraFlag()
		{
			return _extraFlag;
		}

		internal void SetExtraFlag(int value)
		{
			_extraFlag = value;
		}

		internal int GetExtraCount()
		{
			return _extraCount;
		}

		internal void SetExtraCount(int value)
		{
			_extraCount = value;
		}

		internal int GetExtraLevel()
		{
			return _extraLevel;
		}

		internal void SetExtraLevel(int value)
		{
			_extraLevel = value;
		}

		internal string GetExtraLabel()
		{
			return _extraLabel;
		}

		internal void SetExtraLabel(string value)
		{
			_extraLabel = value;
		}

		internal string GetExtraNote()
		{
			return _extraNote;
		}

		internal void SetExtraNote(string value)
		{
			_extraNote = value;
		}

		/// <summary>
		/// 数据源类型
		/// </summary>
		internal int GetExtraOrder()
		{
			// This value is passed to AppEnvironment as the path type in ConnStr and
			// WriteHashParams; SetConnStrPart stores its dbPathType argument here.
			return _extraOrder;
		}

		/// <summary>
		/// 数据源类型
		/// </summary>
		internal void SetExtraOrder(int value)
		{
			_extraOrder = value;
		}

		internal int GetExtraRank()
		{
			return _extraRank;
		}

		internal void SetExtraRank(int value)
		{
			_extraRank = value;
		}

		internal string GetExtraTag()
		{
			return _extraTag;
		}

		internal void SetExtraTag(string value)
		{
			_extraTag = value;
		}
		#endregion

		#region 构造方法
		/// <summary>
		/// 无参构造函数
		/// </summary>
		public SysSetDatabase()
		{
		}
		#endregion

		#region 其他
		/// <summary>
		/// 数据存储用的是","分割的拼接字符串
		/// </summary>
		/// <param name="codeString"></param>
		/// <param name="list"></param>
		internal static void SplitInto(string codeString, List<string> list)
		{
			// Null or empty input adds nothing. Otherwise the pieces are appended to whatever the
			// list already holds, so a list reused across calls accumulates entries.
			if (string.IsNullOrEmpty(codeString)) return;

			list.AddRange(codeString.Split(','));
		}

		/// <summary>
		/// 原始表名，去除前后缀并转换命名方式
		/// </summary>
		/// <param name="objName"></param>
		/// <returns></returns>
		internal string ToTableName(string objName)
		{
			return TableNameInitial(objName, TableNameType, TablePrefix, TableSuffix, TableNameMap);
		}

		/// <summary>
		/// 属于的命名方式
		/// 汉语拼音都分大小写
		/// 转换为基本匈牙利名称
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static string replaceColumnName(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				// Returns a fixed resource value for null or empty input, before value[0] is read.
				return Core2.ResourceKeys.ahpr();
			}

			// The first character is uppercased. A later uppercase character is lowered when the
			// input character before it is also unchanged by ToUpper (or it is the second
			// character) and neither is a digit, so runs of capitals collapse: "UserID" gives
			// "UserId". Non-letters such as '_' count as uppercase in these tests, so "a_B" gives
			// "A_b".
			string strFirst = value[0].ToString().ToUpper();
			string result = strFirst;
			for (int i = 1; i < value.Length; i++)
			{
				char previous = value[i - 1];
				char current = value[i];

				// The tests look at the original input, not at characters already lowered in
				// result.
				if (!char.IsDigit(previous) && !char.IsDigit(current))
				{
					// 条件1 当前字母是大写
					if (previous.ToString().ToUpper() == previous.ToString() || i == 1)
					{

						if (current.ToString().ToUpper() == current.ToString())
						{

							result += value[i].ToString().ToLower();
							continue;
						}

					}
				}

				result += value[i].ToString();

			}

			// A trailing character unchanged by ToUpper is lowered. For example, "UserX" ends as
			// "Userx", and a one-letter input "a" is uppercased above and lowered again here.
			string strLast = result[result.Length - 1].ToString();
			if (strLast == strLast.ToUpper())
			{
				result = result.Substring(0, result.Length - 1) + strLast.ToLower();
			}

			return result;
		}

		/// <summary>
		/// 提取一些固化逻辑
		/// </summary>
		/// <param name="objName"></param>
		/// <param name="nameType"></param>
		/// <param name="objPrefix"></param>
		/// <param name="objSuffix"></param>
		/// <param name="nameMap"></param>
		/// <returns></returns>
		private string TableNameInitial(string objName, DbNameType nameType, string objPrefix, string objSuffix, Dictionary<string, string> nameMap)
		{

			string result = objName;
			// The map lookup uses the raw name before any other step; a null name throws here,
			// since Dictionary rejects null keys.
			if (nameMap.ContainsKey(result))
				return nameMap[result];

			if (!string.IsNullOrEmpty(objPrefix))
			{
				// The prefix is removed once and only when the name starts with it; this
				// StartsWith overload is case-sensitive.
				if (result.StartsWith(objPrefix))
				{
					result = result.Substring(objPrefix.Length);
				}
			}

			if (!string.IsNullOrEmpty(objSuffix))
			{

				// Suffix removal runs on the name already shortened by the prefix step. With
				// prefix "T_" and suffix "_BAK", "T_ORDER_BAK" becomes "ORDER".
				if (result.EndsWith(objSuffix))
				{
					result = result.Substring(0, (result.Length - objSuffix.Length));
				}
			}

			//XXX_DATA
			//存储全部小写
			if (nameType == DbNameType.UpperUnderline)
			{
				// Only UpperUnderline names are lowered first, so "ORDER" becomes "order" before
				// conversion; other name types keep their case.
				result = result.ToLower();
			}

			// Every name that missed the map goes through both ToCamelCase and replaceColumnName.
			result = replaceColumnName(CaseConverter.ToCamelCase(result));

			return result;
		}

		/// <summary>
		/// 列名初始化方法
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		internal string ToColumnName(string columnName)
		{
			return TableNameInitial(columnName, ColNameType, ColPrefix, ColSuffix, ColNameMap);
		}

		/// <summary>
		/// 使用命令名称初始化函数
		/// </summary>
		/// <param name="objName"></param>
		/// <param name="existNames">如果生成的名称同样存在这个集合里时，会进行替代</param>
		/// <returns></returns>
		internal string ToViewName(string objName, List<string> existNames)
		{

			// The table-name rules run first; the view text is then added according to
			// ViewNameType.
			var tableName = ToTableName(objName);

			var viewNameType = ViewNameType;

			string viewNamestr = ViewNameStr;
			// An unset ViewNameStr falls back to a fixed resource value.
			if (string.IsNullOrEmpty(viewNamestr)) viewNamestr = Core2.ResourceKeys.amcf();

			//强制添加前缀
			if (viewNameType == DbViewNameType.ForceAddPrefix)
			{
				// The forced modes add the text once here, before any collision check;
				// ApplyViewPrefix may add it again.
				tableName = viewNamestr + tableName;
			}
			else if (viewNameType == DbViewNameType.ForceAddSuffix)
			{
				tableName = tableName + viewNamestr;
			}

			tableName = ApplyViewPrefix(tableName, existNames, viewNameType, viewNamestr);

			return tableName;
		}

		/// <summary>
		/// 使用命名名称初始化函数。内循环
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="existNames"></param>
		/// <param name="viewNameType"></param>
		/// <param name="viewNameStr"></param>
		internal string ApplyViewPrefix(string tableName, List<string> existNames, DbViewNameType viewNameType, string viewNameStr)
		{
			if (string.IsNullOrEmpty(viewNameStr)) viewNameStr = Core2.ResourceKeys.amcf();

			// The collision test uses the NormalizeWithUnderscore form compared case-insensitively
			// with existNames. The returned name keeps its unnormalized form.
			string findTableName = CaseConverter.NormalizeWithUnderscore(tableName);
			//存在了，替换一下
			if (PhysicalFactory.ContainsNameIgnoreCase(existNames, findTableName))
			{
				// ForceAddPrefix and AddPrefix prepend the text; every other view name type
				// appends it. Each collision adds one more copy. With text "X" and AddPrefix, if
				// the normalized forms of "Order" and "XOrder" are both in existNames, the result
				// is "XXOrder".
				if (viewNameType == DbViewNameType.ForceAddPrefix || viewNameType == DbViewNameType.AddPrefix)
				{
					tableName = viewNameStr + tableName;
				}
				else
				{
					tableName = tableName + viewNameStr;
				}


				// Recursion continues until the name is absent from existNames, with one stack
				// frame per added copy.
				return ApplyViewPrefix(tableName, existNames, viewNameType, viewNameStr);
			}

			return tableName;
		}

		/// <summary>
		/// 只保留字母，数字转换为单词
		/// </summary>
		/// <param name="columnName"></param>
		/// <returns></returns>
		internal static string ToSafeIdentifier(string columnName)
		{

			// Letters are copied, digits are replaced through DigitToString, and any other
			// character is replaced by a fixed resource value, so the output length can differ
			// from the input. A null columnName throws on value.Length.
			var result = new StringBuilder();
			string value = columnName;

			for (int i = 0; i < value.Length; i++)
			{
				char chvalue = value[i];

				if (char.IsLetter(chvalue))
				{
					result.Append(chvalue);
				}
				else if (char.IsDigit(chvalue))
				{
					result.Append(DigitToString(chvalue));
				}
				else
				{
					result.Append(Core2.ResourceKeys.bjts());
				}


			}

			return result.ToString();

		}

		public static string DigitToString(int val)
		{

			// The char from ToSafeIdentifier arrives as its UTF-16 code, so the cases compare
			// character codes. Any value without a case, including non-ASCII digits that
			// char.IsDigit accepts, reaches the default return.
			switch (val)
			{
				case 57:
					return Core2.ResourceKeys.bver();
				case 56:
					return Core2.ResourceKeys.bves();
				case 55:
					return Core2.ResourceKeys.bvet();
				case 54:
					return Core2.ResourceKeys.bljj();
				case 53:
					return Core2.ResourceKeys.blji();
				case 52:
					return Core2.ResourceKeys.bljh();
				case 51:
					return Core2.ResourceKeys.baqm();
				case 50:
					return Core2.ResourceKeys.baqn();
				case 48:
					return Core2.ResourceKeys.bveu();

			}

			return Core2.ResourceKeys.baqo();

		}

		/// <summary>
		/// 构建
		/// </summary>
		/// <param name="setDatabase"></param>
		/// <param name="cstr">连接字符串</param>
		public static void BuilderConnectionString(SysSetDatabase setDatabase, string cstr)
		{
			// The string is parsed according to setDatabase.DbType, so DbType must be set first.
			// Only the source, user, password and database name are copied; DbPort and the cached
			// ConnStrOld are left as they are.
			var conn = new PhysicalConnectionStringBuilder(setDatabase.DbType, cstr);
			setDatabase.DbDataSource = conn.DataSource;
			setDatabase.DbUserName = conn.UserID;
			setDatabase.DbUserPwd = conn.Password;
			setDatabase.DbDbName = conn.InitialCatalog;
		}

		#endregion

		#region 快捷赋值
		/// <summary>
		/// 快捷赋值
		/// </summary>
		/// <param name="runDatabaseType"></param>
		/// <param name="mainBusDataSource"></param>
		/// <param name="mainDbName"></param>
		/// <param name="mainBusUserName"></param>
		/// <param name="mainBusUserPwd"></param>
		/// <param name="dbPathType"></param>
		/// <param name="dbPort"></param>
		public void SetConnStrPart(DatabaseType runDatabaseType, string mainBusDataSource, string mainDbName, string mainBusUserName, string mainBusUserPwd, int dbPathType, int dbPort)
		{
			// ConnStrOld is not cleared here, so a string that ConnStr has already built keeps the
			// old parts.
			this.DbType = runDatabaseType;
			this.DbDataSource = mainBusDataSource;
			this.DbUserName = mainBusUserName;
			this.DbUserPwd = mainBusUserPwd;
			this.DbDbName = mainDbName;
			this.DbPort = dbPort;
			SetExtraOrder(dbPathType);
		}
		#endregion

		#region Xml序列化

		internal override void ReadData(IGetData getData)
		{
			// The base class reads its values first. Each key here must match the one WriteData
			// uses for the same value.
			base.ReadData(getData);
			IsMain = getData.GetIntValue(Core2.ResourceKeys.bved());

			// When TryReadEnum fails, the enum property keeps its current value instead of being
			// reset; the same holds for the other enums below.
			if (TryReadEnum<DatabaseType>(getData, Core2.ResourceKeys.bjgf(), out var dbType))
			{
				DbType = dbType;
			}

			// ColKeyName, ColKeyAlias, KeyType, ViewNameType and ViewNameStr have internal setters
			// and are filled here.
			ColKeyName = getData.GetStringValue(Core2.ResourceKeys.bvee());
			ColKeyAlias = getData.GetStringValue(Core2.ResourceKeys.bvef());

			if (TryReadEnum<DbNameType>(getData, Core2.ResourceKeys.bveg(), out var tableNameType))
			{
				TableNameType = tableNameType;
			}

			if (TryReadEnum<DbNameType>(getData, Core2.ResourceKeys.bveh(), out var columnNameType))
			{
				ColNameType = columnNameType;
			}

			TableSuffix = getData.GetStringValue(Core2.ResourceKeys.bvei());
			ColSuffix = getData.GetStringValue(Core2.ResourceKeys.bvej());
			TablePrefix = getData.GetStringValue(Core2.ResourceKeys.bvek());
			ColPrefix = getData.GetStringValue(Core2.ResourceKeys.bvel());
			TableNameDic = getData.GetStringValue(Core2.ResourceKeys.bvem());
			ColNameDic = getData.GetStringValue(Core2.ResourceKeys.bven());
			// An ExcludeObjs list already built before this call is not rebuilt from the new
			// string.
			ExcludeObjStr = getData.GetStringValue(Core2.ResourceKeys.bveo());
			ReserveString = getData.GetStringValue(Core2.ResourceKeys.bjbs());
			ReserveInt = getData.GetIntValue(Core2.ResourceKeys.bjbq());
			KeyType = getData.GetIntValue(Core2.ResourceKeys.baep());

			if (TryReadEnum<DbViewNameType>(getData, Core2.ResourceKeys.bvep(), out var viewNameType))
			{
				ViewNameType = viewNameType;
			}
			ViewNameStr = getData.GetStringValue(Core2.ResourceKeys.bveq());

			DbDataSource = getData.GetStringValue(Core2.ResourceKeys.bqly());
			DbPort = getData.GetIntValue(Core2.ResourceKeys.bqma());
			DbUserName = getData.GetStringValue(Core2.ResourceKeys.bqlz());
			DbUserPwd = getData.GetStringValue(Core2.ResourceKeys.bqmb());
			DbDbName = getData.GetStringValue(Core2.ResourceKeys.bqmc());
			SetExtraText(getData.GetStringValue(Core2.ResourceKeys.bqmd()));
			SetExtraFlag(getData.GetIntValue(Core2.ResourceKeys.bqme()));
			SetExtraCount(getData.GetIntValue(Core2.ResourceKeys.bqmf()));
			SetExtraLevel(getData.GetIntValue(Core2.ResourceKeys.bqmg()));
			SetExtraLabel(getData.GetStringValue(Core2.ResourceKeys.bqmh()));
			SetExtraNote(getData.GetStringValue(Core2.ResourceKeys.bqmi()));
			SetExtraOrder(getData.GetIntValue(Core2.ResourceKeys.bqpf()));
			SetExtraRank(getData.GetIntValue(Core2.ResourceKeys.bqpg()));
			SetExtraTag(getData.GetStringValue(Core2.ResourceKeys.bqph()));

		}

		/// <summary>
		/// 数据存储用的是","分割的拼接字符串
		/// </summary>
		/// <param name="list"></param>
		/// <returns></returns>
		internal static string JoinList(List<string> list)
		{
			// This is the inverse of SplitInto. An item containing a comma splits into several
			// entries on the next read.
			return string.Join(',', list);
		}


		internal override void WriteData(ISetData setData)
		{
			// Base values are written first, mirroring ReadData; a new setting needs the same key
			// in both methods.
			base.WriteData(setData);
			setData.SetValue(Core2.ResourceKeys.bved(), IsMain);
			WriteEnum(setData, Core2.ResourceKeys.bjgf(), DbType);
			setData.SetValue(Core2.ResourceKeys.bvee(), ColKeyName);
			setData.SetValue(Core2.ResourceKeys.bvef(), ColKeyAlias);
			WriteEnum(setData, Core2.ResourceKeys.bveg(), TableNameType);
			WriteEnum(setData, Core2.ResourceKeys.bveh(), ColNameType);
			setData.SetValue(Core2.ResourceKeys.bvei(), TableSuffix);
			setData.SetValue(Core2.ResourceKeys.bvej(), ColSuffix);
			setData.SetValue(Core2.ResourceKeys.bvek(), TablePrefix);
			setData.SetValue(Core2.ResourceKeys.bvel(), ColPrefix);
			setData.SetValue(Core2.ResourceKeys.bvem(), TableNameDic);
			setData.SetValue(Core2.ResourceKeys.bven(), ColNameDic);
			setData.SetValue(Core2.ResourceKeys.bveo(), ExcludeObjStr);
			setData.SetValue(Core2.ResourceKeys.bjbs(), ReserveString);
			setData.SetValue(Core2.ResourceKeys.bjbq(), ReserveInt);
			setData.SetValue(Core2.ResourceKeys.bveq(), ViewNameStr);
			setData.SetValue(Core2.ResourceKeys.baep(), KeyType);
			WriteEnum(setData, Core2.ResourceKeys.bvep(), ViewNameType);

			setData.SetValue(Core2.ResourceKeys.bqly(), DbDataSource);
			setData.SetValue(Core2.ResourceKeys.bqma(), DbPort);
			setData.SetValue(Core2.ResourceKeys.bqlz(), DbUserName);
			setData.SetValue(Core2.ResourceKeys.bqmb(), DbUserPwd);
			setData.SetValue(Core2.ResourceKeys.bqmc(), DbDbName);
			setData.SetValue(Core2.ResourceKeys.bqmd(), GetExtraText());
			setData.SetValue(Core2.ResourceKeys.bqme(), GetExtraFlag());
			setData.SetValue(Core2.ResourceKeys.bqmf(), GetExtraCount());
			setData.SetValue(Core2.ResourceKeys.bqmg(), GetExtraLevel());
			setData.SetValue(Core2.ResourceKeys.bqmh(), GetExtraLabel());
			setData.SetValue(Core2.ResourceKeys.bqmi(), GetExtraNote());
			setData.SetValue(Core2.ResourceKeys.bqpf(), GetExtraOrder());
			setData.SetValue(Core2.ResourceKeys.bqpg(), GetExtraRank());
			setData.SetValue(Core2.ResourceKeys.bqph(), GetExtraTag());
		}

		#endregion

		#region 旧数据初始化操作

		/// <summary>
		/// 将一些组件添加到ZMHash中作为固定传参数
		/// </summary>
		/// <param name="zmHash"></param>
		internal void WriteHashParams(ZmHash zmHash)
		{
			//固有的
			zmHash.Add(Core2.ResourceKeys.bjfl(), AppEnvironment.BuildCurProjectDbSourceForPathType(DbDataSource, GetExtraOrder()));
			// The data source is always added, built by AppEnvironment from the extra order value.
			// The database name, user and password are added only when non-empty, and the port
			// only when positive, so those keys are otherwise absent.
			if (!string.IsNullOrEmpty(DbDbName))
			{
				zmHash.Add(Core2.ResourceKeys.apoc(), DbDbName);
			}
			if (DbPort > 0)
			{
				zmHash.Add(Core2.ResourceKeys.akik(), DbPort);
			}
			if (!string.IsNullOrEmpty(DbUserName))
			{
				zmHash.Add(Core2.ResourceKeys.bjfm(), DbUserName);
			}
			if (!string.IsNullOrEmpty(DbUserPwd))
			{
				zmHash.Add(Core2.ResourceKeys.akju(), DbUserPwd);
			}
		}
		#endregion
	}
}
