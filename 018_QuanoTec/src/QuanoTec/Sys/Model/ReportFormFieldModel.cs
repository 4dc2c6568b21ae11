/*
 * Holds the settings of one report form field on top of ColumnFieldModel and moves them between
 * three stores. ReadData and WriteData use a keyed IGetData/ISetData store. The first Fill
 * overload reads a DataRow, and the provider overload of Fill sends database parameters; GetColumn
 * names the same columns that overload sends. ReadData and WriteData call the base class first, so
 * inherited values travel before this class's own keys. The stores do not carry the same set:
 * Alignment, IsDirty and IsDelete move only through the keyed store, and the DataRow path reads
 * some columns only when the row's table has them. After loading, the Has… flags and the Build…
 * methods turn the stored enum values and bind/title pairs into yes/no decisions and lookup
 * dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Util.Com;
using ResourceKeys = Core2.ResourceKeys;

namespace QuanoTec.Sys.Model
{
	/// <summary>
	/// Apart from BindOrAlias, the flags near the end and the few setters noted below, every
	/// property is a plain field-backed accessor; the real behavior lives in the persistence
	/// methods and the derived members. Instances are mutable and nothing here takes a lock, so a
	/// caller sharing one instance across threads must coordinate access itself.
	/// </summary>
	[Serializable()]
	public class ReportFormFieldModel : ColumnFieldModel
	{
		#region Properties
		
		/// <summary>
		/// The statistics kind has no property and is reached only through GetStatisticsKind and
		/// SetStatisticsKind; ReadData, WriteData and both Fill overloads use these two methods, so
		/// a rename has to touch all four. Until something sets it, the field holds the zero value
		/// of StatisticsType.
		/// </summary>
		private StatisticsType _statisticsTypeAttr;
		internal StatisticsType GetStatisticsKind()
		{
			return this._statisticsTypeAttr;
		}
		internal void SetStatisticsKind(StatisticsType value)
		{
			this._statisticsTypeAttr = value;
		}

		/// <summary>
		/// Type is stored under the selection-mode key and column (SelectionModeKey,
		/// SelectionModeDb), not under a name of its own, so the property and those keys must be
		/// kept together in any rename. HasCellClick, HasLinkStyle and HasCellClickFunction all
		/// branch on it.
		/// </summary>
		private FieldMappingType _type;
		internal FieldMappingType Type
		{
			get{ return this._type; }
			set{ this._type = value; }
		}
		// 其他文件按 MappingType 读取 Type
		internal FieldMappingType MappingType => Type;

		/// <summary>
		/// Align is one of three AlignType settings; it travels through AlignKey in the keyed store
		/// and through the AlignDb column in both Fill overloads, whereas Alignment further down
		/// uses a different key and never reaches the database paths.
		/// </summary>
		private AlignType _align;
		internal AlignType Align
		{
			get{ return this._align; }
			set{ this._align = value; }
		}

		private string _propBind;
		internal string PropBind
		{
			get{ return this._propBind; }
			set{ this._propBind = value; }
		}

		private string _propVsBind;
		internal string PropVsBind
		{
			get{ return this._propVsBind; }
			set{ this._propVsBind = value; }
		}

		private string _propTitle;
		internal string PropTitle
		{
			get{ return this._propTitle; }
			set{ this._propTitle = value; }
		}

		private string _propVsTitle;
		internal string PropVsTitle
		{
			get{ return this._propVsTitle; }
			set{ this._propVsTitle = value; }
		}

		private string _propValue;
		internal string PropValue
		{
			get{ return this._propValue; }
			set{ this._propValue = value; }
		}

		/// <summary>
		/// When PropName is non-empty, KeyColumnName returns it verbatim in place of the generated
		/// temporary key column name.
		/// </summary>
		private string _propName;
		internal string PropName
		{
			get{ return this._propName; }
			set{ this._propName = value; }
		}

		private string _propVsValue;
		internal string PropVsValue
		{
			get{ return this._propVsValue; }
			set{ this._propVsValue = value; }
		}

		private string _propValueEntity;
		internal string PropValueEntity
		{
			get{ return this._propValueEntity; }
			set{ this._propValueEntity = value; }
		}

		private string _propValueMethod;
		internal string PropValueMethod
		{
			get{ return this._propValueMethod; }
			set{ this._propValueMethod = value; }
		}

		private string _propOptions;
		internal string PropOptions
		{
			get{ return this._propOptions; }
			set{ this._propOptions = value; }
		}

		private string _propBindFormat;
		internal string PropBindFormat
		{
			get{ return this._propBindFormat; }
			set{ this._propBindFormat = value; }
		}

		private string _propValueFormat;
		internal string PropValueFormat
		{
			get{ return this._propValueFormat; }
			set{ this._propValueFormat = value; }
		}

		private string _propAjaxBind;
		internal string PropAjaxBind
		{
			get{ return this._propAjaxBind; }
			set{ this._propAjaxBind = value; }
		}

		/// <summary>
		/// MinimumNumber starts at 0 on a new instance; ReadData overwrites it unconditionally with
		/// whatever GetIntValue returns for its key, and nothing here checks its range.
		/// </summary>
		private int _minimumNumber;
		internal int MinimumNumber
		{
			get{ return this._minimumNumber; }
			set{ this._minimumNumber = value; }
		}

		/// <summary>
		/// PropOverrideType decides whether BuildOverrideProps returns anything, because only
		/// AddProp, RemoveAndAddProp and ReserveAndAddProp make HasOverrideProp true.
		/// </summary>
		private PropOverrideType _propOverrideType;
		internal PropOverrideType PropOverrideType
		{
			get{ return this._propOverrideType; }
			set{ this._propOverrideType = value; }
		}

		/// <summary>
		/// PropBind1 to PropBind6 pair with PropTitle1 to PropTitle6 by number; BuildOverrideProps
		/// maps each non-empty bind to its title, and when two binds repeat the lower-numbered
		/// title is kept.
		/// </summary>
		private string _propBind1;
		internal string PropBind1
		{
			get{ return this._propBind1; }
			set{ this._propBind1 = value; }
		}

		private string _propTitle1;
		internal string PropTitle1
		{
			get{ return this._propTitle1; }
			set{ this._propTitle1 = value; }
		}

		private string _propBind2;
		internal string PropBind2
		{
			get{ return this._propBind2; }
			set{ this._propBind2 = value; }
		}

		private string _propTitle2;
		internal string PropTitle2
		{
			get{ return this._propTitle2; }
			set{ this._propTitle2 = value; }
		}

		private string _propBind3;
		internal string PropBind3
		{
			get{ return this._propBind3; }
			set{ this._propBind3 = value; }
		}

		private string _propTitle3;
		internal string PropTitle3
		{
			get{ return this._propTitle3; }
			set{ this._propTitle3 = value; }
		}

		private string _propBind4;
		internal string PropBind4
		{
			get{ return this._propBind4; }
			set{ this._propBind4 = value; }
		}

		private string _propTitle4;
		internal string PropTitle4
		{
			get{ return this._propTitle4; }
			set{ this._propTitle4 = value; }
		}

		private string _propBind5;
		internal string PropBind5
		{
			get{ return this._propBind5; }
			set{ this._propBind5 = value; }
		}

		private string _propTitle5;
		internal string PropTitle5
		{
			get{ return this._propTitle5; }
			set{ this._propTitle5 = value; }
		}

		private string _propBind6;
		internal string PropBind6
		{
			get{ return this._propBind6; }
			set{ this._propBind6 = value; }
		}

		private string _propTitle6;
		internal string PropTitle6
		{
			get{ return this._propTitle6; }
			set{ this._propTitle6 = value; }
		}

		/// <summary>
		/// PropValue1Column to PropValue6Column are persisted on every path alongside the six
		/// bind/title pairs, but nothing in this class reads them when building the override
		/// dictionary.
		/// </summary>
		private string _propValue1Column;
		internal string PropValue1Column
		{
			get{ return this._propValue1Column; }
			set{ this._propValue1Column = value; }
		}

		private string _propValue2Column;
		internal string PropValue2Column
		{
			get{ return this._propValue2Column; }
			set{ this._propValue2Column = value; }
		}

		private string _propValue3Column;
		internal string PropValue3Column
		{
			get{ return this._propValue3Column; }
			set{ this._propValue3Column = value; }
		}

		private string _propValue4Column;
		internal string PropValue4Column
		{
			get{ return this._propValue4Column; }
			set{ this._propValue4Column = value; }
		}

		private string _propValue5Column;
		internal string PropValue5Column
		{
			get{ return this._propValue5Column; }
			set{ this._propValue5Column = value; }
		}

		private string _propValue6Column;
		internal string PropValue6Column
		{
			get{ return this._propValue6Column; }
			set{ this._propValue6Column = value; }
		}

		/// <summary>
		/// PropSearchOverrideType uses the same enum as PropOverrideType and drives
		/// HasOverrideSearchProp; BuildSearchProps does not consult it.
		/// </summary>
		private PropOverrideType _propSearchOverrideType;
		internal PropOverrideType PropSearchOverrideType
		{
			get{ return this._propSearchOverrideType; }
			set{ this._propSearchOverrideType = value; }
		}

		/// <summary>
		/// PropSearchBind1 to 3 with PropSearchTitle1 to 3 are the three pairs BuildSearchProps
		/// turns into dictionary entries, in that order.
		/// </summary>
		private string _propSearchBind1;
		internal string PropSearchBind1
		{
			get{ return this._propSearchBind1; }
			set{ this._propSearchBind1 = value; }
		}

		private string _propSearchTitle1;
		internal string PropSearchTitle1
		{
			get{ return this._propSearchTitle1; }
			set{ this._propSearchTitle1 = value; }
		}

		private string _propSearchBind2;
		internal string PropSearchBind2
		{
			get{ return this._propSearchBind2; }
			set{ this._propSearchBind2 = value; }
		}

		private string _propSearchTitle2;
		internal string PropSearchTitle2
		{
			get{ return this._propSearchTitle2; }
			set{ this._propSearchTitle2 = value; }
		}

		private string _propSearchBind3;
		internal string PropSearchBind3
		{
			get{ return this._propSearchBind3; }
			set{ this._propSearchBind3 = value; }
		}

		private string _propSearchTitle3;
		internal string PropSearchTitle3
		{
			get{ return this._propSearchTitle3; }
			set{ this._propSearchTitle3 = value; }
		}

		/// <summary>
		/// The three cell-click bind/title pairs are used by BuildCellClickProps when it is called
		/// with false.
		/// </summary>
		private string _propClickFunCellBind1;
		internal string PropClickFunCellBind1
		{
			get{ return this._propClickFunCellBind1; }
			set{ this._propClickFunCellBind1 = value; }
		}

		private string _propClickFunCellTitle1;
		internal string PropClickFunCellTitle1
		{
			get{ return this._propClickFunCellTitle1; }
			set{ this._propClickFunCellTitle1 = value; }
		}

		private string _propClickFunCellBind2;
		internal string PropClickFunCellBind2
		{
			get{ return this._propClickFunCellBind2; }
			set{ this._propClickFunCellBind2 = value; }
		}

		private string _propClickFunCellTitle2;
		internal string PropClickFunCellTitle2
		{
			get{ return this._propClickFunCellTitle2; }
			set{ this._propClickFunCellTitle2 = value; }
		}

		private string _propClickFunCellBind3;
		internal string PropClickFunCellBind3
		{
			get{ return this._propClickFunCellBind3; }
			set{ this._propClickFunCellBind3 = value; }
		}

		private string _propClickFunCellTitle3;
		internal string PropClickFunCellTitle3
		{
			get{ return this._propClickFunCellTitle3; }
			set{ this._propClickFunCellTitle3 = value; }
		}

		/// <summary>
		/// The three search-click bind/display pairs are used by BuildCellClickProps when it is
		/// called with true; on this side the value half of each pair is named Display rather than
		/// Title.
		/// </summary>
		private string _propClickFunSearchBind1;
		internal string PropClickFunSearchBind1
		{
			get{ return this._propClickFunSearchBind1; }
			set{ this._propClickFunSearchBind1 = value; }
		}

		private string _propClickFunSearchDisplay1;
		internal string PropClickFunSearchDisplay1
		{
			get{ return this._propClickFunSearchDisplay1; }
			set{ this._propClickFunSearchDisplay1 = value; }
		}

		private string _propClickFunSearchBind2;
		internal string PropClickFunSearchBind2
		{
			get{ return this._propClickFunSearchBind2; }
			set{ this._propClickFunSearchBind2 = value; }
		}

		private string _propClickFunSearchDisplay2;
		internal string PropClickFunSearchDisplay2
		{
			get{ return this._propClickFunSearchDisplay2; }
			set{ this._propClickFunSearchDisplay2 = value; }
		}

		private string _propClickFunSearchBind3;
		internal string PropClickFunSearchBind3
		{
			get{ return this._propClickFunSearchBind3; }
			set{ this._propClickFunSearchBind3 = value; }
		}

		private string _propClickFunSearchDisplay3;
		internal string PropClickFunSearchDisplay3
		{
			get{ return this._propClickFunSearchDisplay3; }
			set{ this._propClickFunSearchDisplay3 = value; }
		}

		/// <summary>
		/// PropSearchWidth and PropSearchHeight are plain ints with no range check; any value read
		/// from the store or a row, zero and negative included, is kept as it is.
		/// </summary>
		private int _propSearchWidth;
		internal int PropSearchWidth
		{
			get{ return this._propSearchWidth; }
			set{ this._propSearchWidth = value; }
		}

		private int _propSearchHeight;
		internal int PropSearchHeight
		{
			get{ return this._propSearchHeight; }
			set{ this._propSearchHeight = value; }
		}

		private string _propSearchValue1Column;
		internal string PropSearchValue1Column
		{
			get{ return this._propSearchValue1Column; }
			set{ this._propSearchValue1Column = value; }
		}

		private string _propSearchValue2Column;
		internal string PropSearchValue2Column
		{
			get{ return this._propSearchValue2Column; }
			set{ this._propSearchValue2Column = value; }
		}

		private string _propSearchValue3Column;
		internal string PropSearchValue3Column
		{
			get{ return this._propSearchValue3Column; }
			set{ this._propSearchValue3Column = value; }
		}

		/// <summary>
		/// Unlike most string setters here, this one passes the value through
		/// Storage.TextHelper.TrimOrNull before storing it, so the value read back can differ from
		/// the one assigned; FormId, FieldId and TemplateFieldId do the same.
		/// </summary>
		private string _propSearchFieldId;
		[XmlAttribute]
		internal string PropSearchFieldId
		{
			get{ return this._propSearchFieldId;	}
			set{ this._propSearchFieldId	= Storage.TextHelper.TrimOrNull(value); }
		}

		private string _propSearchRequestEntity;
		internal string PropSearchRequestEntity
		{
			get{ return this._propSearchRequestEntity; }
			set{ this._propSearchRequestEntity = value; }
		}

		private string _propSearchRequestEntityTypeName;
		internal string PropSearchRequestEntityTypeName
		{
			get{ return this._propSearchRequestEntityTypeName; }
			set{ this._propSearchRequestEntityTypeName = value; }
		}

		/// <summary>
		/// PropSearchAlign is the third AlignType setting, separate from Align and Alignment, with
		/// its own key and column.
		/// </summary>
		private AlignType _propSearchAlign;
		internal AlignType PropSearchAlign
		{
			get{ return this._propSearchAlign; }
			set{ this._propSearchAlign = value; }
		}

		/// <summary>
		/// PropClickFunType feeds HasCellClick (UseExistMethod or CreateNewMethod) and
		/// HasCellClickFunction (CreateNewMethod only). UseExistMethod on its own therefore makes a
		/// cell clickable without counting as a special click function.
		/// </summary>
		private CommonFieldClickFunType _propClickFunType;
		internal CommonFieldClickFunType PropClickFunType
		{
			get{ return this._propClickFunType; }
			set{ this._propClickFunType = value; }
		}

		private string _propClickFunTitle;
		internal string PropClickFunTitle
		{
			get{ return this._propClickFunTitle; }
			set{ this._propClickFunTitle = value; }
		}

		private string _propClickFunCellValue;
		internal string PropClickFunCellValue
		{
			get{ return this._propClickFunCellValue; }
			set{ this._propClickFunCellValue = value; }
		}

		private string _propClickFunSearchValue;
		internal string PropClickFunSearchValue
		{
			get{ return this._propClickFunSearchValue; }
			set{ this._propClickFunSearchValue = value; }
		}

		private string _propSearchName;
		internal string PropSearchName
		{
			get{ return this._propSearchName; }
			set{ this._propSearchName = value; }
		}

		private string _propSearchValue;
		internal string PropSearchValue
		{
			get{ return this._propSearchValue; }
			set{ this._propSearchValue = value; }
		}

		private string _propSearchBindFormat;
		internal string PropSearchBindFormat
		{
			get{ return this._propSearchBindFormat; }
			set{ this._propSearchBindFormat = value; }
		}

		private string _propSearchValueFormat;
		internal string PropSearchValueFormat
		{
			get{ return this._propSearchValueFormat; }
			set{ this._propSearchValueFormat = value; }
		}

		private string _propSearchAjaxBind;
		internal string PropSearchAjaxBind
		{
			get{ return this._propSearchAjaxBind; }
			set{ this._propSearchAjaxBind = value; }
		}

		private string _propSearchOptions;
		internal string PropSearchOptions
		{
			get{ return this._propSearchOptions; }
			set{ this._propSearchOptions = value; }
		}

		/// <summary>
		/// Persisted as an int on both database paths and through WriteEnum in the keyed store; no
		/// other member of this class reads it.
		/// </summary>
		private CommonFieldSearchMappingType _propClickFunSearchMappingType;
		internal CommonFieldSearchMappingType PropClickFunSearchMappingType
		{
			get{ return this._propClickFunSearchMappingType; }
			set{ this._propClickFunSearchMappingType = value; }
		}

		/// <summary>
		/// FormId goes through TrimOrNull on every assignment, including the ones made by ReadData
		/// and by the DataRow Fill.
		/// </summary>
		private string _formId;
		[XmlAttribute]
		internal string FormId
		{
			get{ return this._formId;	}
			set{ this._formId	= Storage.TextHelper.TrimOrNull(value); }
		}

		/// <summary>
		/// FieldId uses the same TrimOrNull setter; ReadData, WriteData and the provider Fill each
		/// handle it next to FormId.
		/// </summary>
		private string _fieldId;
		[XmlAttribute]
		internal string FieldId
		{
			get{ return this._fieldId;	}
			set{ this._fieldId	= Storage.TextHelper.TrimOrNull(value); }
		}

		/// <summary>
		/// TemplateFieldId also goes through TrimOrNull on assignment, so its stored form is
		/// whatever that helper returns.
		/// </summary>
		private string _templateFieldId;
		[XmlAttribute]
		internal string TemplateFieldId
		{
			get{ return this._templateFieldId;	}
			set{ this._templateFieldId	= Storage.TextHelper.TrimOrNull(value); }
		}

		private string _propHiddenView;
		internal string PropHiddenView
		{
			get{ return this._propHiddenView; }
			set{ this._propHiddenView = value; }
		}

		/// <summary>
		/// OrderId is read with GetIntValue or DataConvert.ToInt and written back unchanged; this
		/// class does no sorting by it.
		/// </summary>
		private int _orderId;
		internal int OrderId
		{
			get{ return this._orderId; }
			set{ this._orderId = value; }
		}

		private string _displayName;
		internal string DisplayName
		{
			get{ return this._displayName; }
			set{ this._displayName = value; }
		}

		/// <summary>
		/// Alignment is read and written only under AlignmentKey in ReadData and WriteData; neither
		/// Fill overload nor GetColumn includes it, so a value set here does not reach the database
		/// through these methods.
		/// </summary>
		private AlignType _alignment;
		[XmlAttribute()]
		internal AlignType Alignment
		{
			get{ return this._alignment; }
			set{ this._alignment = value; }
		}

		private string _propDownload;
		internal string PropDownload
		{
			get{ return this._propDownload; }
			set{ this._propDownload = value; }
		}

		private string _propDownloadType;
		internal string PropDownloadType
		{
			get{ return this._propDownloadType; }
			set{ this._propDownloadType = value; }
		}

		/// <summary>
		/// Whenever BindName is non-empty, BindOrAlias returns it in preference to the inherited
		/// Alias.
		/// </summary>
		private string _bindName;
		internal string BindName
		{
			get{ return this._bindName; }
			set{ this._bindName = value; }
		}

		/// <summary>
		/// NextType is a raw int with no enum cast; the DataRow Fill reads it only when the table
		/// has the PropParentField column.
		/// </summary>
		private int _nextType;
		internal int NextType
		{
			get{ return this._nextType; }
			set{ this._nextType = value; }
		}

		/// <summary>
		/// The DataRow Fill checks whether the table has this property's column, and that check
		/// also decides whether PropDownload, PropDownloadType, BindName and NextType are read.
		/// </summary>
		private string _propParentField;
		internal string PropParentField
		{
			get{ return this._propParentField; }
			set{ this._propParentField = value; }
		}

		/// <summary>
		/// For example, BindName "" with Alias "t2" yields "t2", and BindName "Code" yields "Code"
		/// whatever Alias holds.
		/// </summary>
		public override string BindOrAlias
		{
			get
			{
				// The test is IsNullOrEmpty, so a whitespace-only BindName such as " " still takes
				// precedence over Alias.
				if (!string.IsNullOrEmpty(this.BindName))
				{
					return this.BindName;
				}
				return this.Alias;
			}
		}

		/// <summary>
		/// IsEnabled3 is stored under the Enabled key and column. The provider Fill sends it as an
		/// integer through DataConvert.ToInt32, and the DataRow Fill reads it only when that column
		/// exists.
		/// </summary>
		private bool _isEnabled3;
		[XmlAttribute()]
		internal bool IsEnabled3
		{
			get{ return this._isEnabled3; }
			set{ this._isEnabled3 = value; }
		}

		/// <summary>
		/// IsDirty and IsDelete are public, unlike most members, and move only through the keyed
		/// store in ReadData and WriteData; neither Fill overload nor GetColumn carries them.
		/// </summary>
		private bool _isDirty;
		public bool IsDirty
		{
			get{ return this._isDirty; }
			set{ this._isDirty = value; }
		}

		private bool _isDelete;
		public bool IsDelete
		{
			get{ return this._isDelete; }
			set{ this._isDelete = value; }
		}

		#endregion

		/// <summary>
		/// Loads this field's settings from a keyed store after the base class has loaded its own.
		/// Enum values go through TryReadEnum and are assigned only when it succeeds, so an absent
		/// or unreadable enum key leaves the property as it was. Strings, ints and bools are
		/// assigned unconditionally from GetStringValue, GetIntValue and GetBoolValue, so whatever
		/// those return for an absent key replaces the current value.
		/// </summary>
		internal override void ReadData(IGetData ds)
		{ 
			// Nothing below depends on the base values, but WriteData writes in the same
			// base-first order, so the two methods stay symmetric.
			base.ReadData(ds);

			// Alignment is read under AlignmentKey here and has no counterpart in either Fill
			// overload.
			AlignType alignmentValue;
			if ( TryReadEnum(ds, ResourceKeys.AlignmentKey(), out alignmentValue) )
			{
				this.Alignment = alignmentValue;
			}
			FieldMappingType enumValueType;
			// Type is read under the selection-mode key, which is the key WriteData uses for it.
			if ( TryReadEnum(ds, ResourceKeys.SelectionModeKey(), out enumValueType) )
			{
				this.Type = enumValueType;
			}
			// A failed statistics read leaves the previous kind in place; the value is set through
			// SetStatisticsKind like every other write to it.
			StatisticsType StatisticsTypeValue;
			if ( TryReadEnum(ds, ResourceKeys.StatisticsTypeKey(), out StatisticsTypeValue) )
			{
				this.SetStatisticsKind(StatisticsTypeValue);
			}
			AlignType alignTypeValue;
			// Align reads from AlignKey, a different key from the Alignment read above, so the two
			// values are independent of each other.
			if ( TryReadEnum(ds, ResourceKeys.AlignKey(), out alignTypeValue))
			{
				this.Align = alignTypeValue;
			}
			// Every key name comes from a ResourceKeys method. If the key used here and the one in
			// WriteData ever differ, that value will not survive a write-then-read round trip.
			this.PropBind = ds.GetStringValue(ResourceKeys.PropBindKey());
			this.PropVsBind = ds.GetStringValue(ResourceKeys.PropVsBindKey());
			this.PropTitle = ds.GetStringValue(ResourceKeys.PropTitleKey());
			this.PropVsTitle = ds.GetStringValue(ResourceKeys.PropVsTitleKey());
			this.PropValue = ds.GetStringValue(ResourceKeys.PropValueKey());
			this.PropName = ds.GetStringValue(ResourceKeys.PropNameKey());
			this.PropVsValue = ds.GetStringValue(ResourceKeys.PropVsValueKey());
			this.PropValueEntity = ds.GetStringValue(ResourceKeys.PropValueEntityKey());
			this.PropValueMethod = ds.GetStringValue(ResourceKeys.PropValueMethodKey());
			this.PropOptions = ds.GetStringValue(ResourceKeys.PropOptionsKey());
			this.PropBindFormat = ds.GetStringValue(ResourceKeys.PropBindFormatKey());
			this.PropValueFormat = ds.GetStringValue(ResourceKeys.PropValueFormatKey());
			this.PropAjaxBind = ds.GetStringValue(ResourceKeys.PropAjaxBindKey());
			// Ints are read with GetIntValue and, like the strings, replace the current value
			// whether or not the key was present.
			this.MinimumNumber = ds.GetIntValue(ResourceKeys.MinimumNumberKey());
			PropOverrideType enumValueTypePOT;
			// Same guarded pattern as the enums above: a failed read keeps the previous override
			// type.
			if ( TryReadEnum(ds, ResourceKeys.PropOverrideTypeKey(), out enumValueTypePOT))
			{
				this.PropOverrideType = enumValueTypePOT;
			}
			this.PropBind1 = ds.GetStringValue(ResourceKeys.PropBind1Key());
			this.PropTitle1 = ds.GetStringValue(ResourceKeys.PropTitle1Key());
			this.PropBind2 = ds.GetStringValue(ResourceKeys.PropBind2Key());
			this.PropTitle2 = ds.GetStringValue(ResourceKeys.PropTitle2Key());
			this.PropBind3 = ds.GetStringValue(ResourceKeys.PropBind3Key());
			this.PropTitle3 = ds.GetStringValue(ResourceKeys.PropTitle3Key());
			this.PropBind4 = ds.GetStringValue(ResourceKeys.PropBind4Key());
			this.PropTitle4 = ds.GetStringValue(ResourceKeys.PropTitle4Key());
			this.PropBind5 = ds.GetStringValue(ResourceKeys.PropBind5Key());
			this.PropTitle5 = ds.GetStringValue(ResourceKeys.PropTitle5Key());
			this.PropBind6 = ds.GetStringValue(ResourceKeys.PropBind6Key());
			this.PropTitle6 = ds.GetStringValue(ResourceKeys.PropTitle6Key());
			this.PropValue1Column = ds.GetStringValue(ResourceKeys.PropValue1ColumnKey());
			this.PropValue2Column = ds.GetStringValue(ResourceKeys.PropValue2ColumnKey());
			this.PropValue3Column = ds.GetStringValue(ResourceKeys.PropValue3ColumnKey());
			this.PropValue4Column = ds.GetStringValue(ResourceKeys.PropValue4ColumnKey());
			this.PropValue5Column = ds.GetStringValue(ResourceKeys.PropValue5ColumnKey());
			this.PropValue6Column = ds.GetStringValue(ResourceKeys.PropValue6ColumnKey());
			PropOverrideType propSearchOverrideType;
			// The search override type follows the same keep-on-failure rule, and its result is
			// what HasOverrideSearchProp tests.
			if ( TryReadEnum(ds, ResourceKeys.PropSearchOverrideTypeKey(), out propSearchOverrideType))
			{
				this.PropSearchOverrideType = propSearchOverrideType;
			}
			this.PropSearchBind1 = ds.GetStringValue(ResourceKeys.PropSearchBind1Key());
			this.PropSearchTitle1 = ds.GetStringValue(ResourceKeys.PropSearchTitle1Key());
			this.PropSearchBind2 = ds.GetStringValue(ResourceKeys.PropSearchBind2Key());
			this.PropSearchTitle2 = ds.GetStringValue(ResourceKeys.PropSearchTitle2Key());
			this.PropSearchBind3 = ds.GetStringValue(ResourceKeys.PropSearchBind3Key());
			this.PropSearchTitle3 = ds.GetStringValue(ResourceKeys.PropSearchTitle3Key());
			this.PropClickFunCellBind1 = ds.GetStringValue(ResourceKeys.PropClickFunCellBind1Key());
			this.PropClickFunCellTitle1 = ds.GetStringValue(ResourceKeys.PropClickFunCellTitle1Key());
			this.PropClickFunCellBind2 = ds.GetStringValue(ResourceKeys.PropClickFunCellBind2Key());
			this.PropClickFunCellTitle2 = ds.GetStringValue(ResourceKeys.PropClickFunCellTitle2Key());
			this.PropClickFunCellBind3 = ds.GetStringValue(ResourceKeys.PropClickFunCellBind3Key());
			this.PropClickFunCellTitle3 = ds.GetStringValue(ResourceKeys.PropClickFunCellTitle3Key());
			this.PropClickFunSearchBind1 = ds.GetStringValue(ResourceKeys.PropClickFunSearchBind1Key());
			this.PropClickFunSearchDisplay1 = ds.GetStringValue(ResourceKeys.PropClickFunSearchDisplay1Key());
			this.PropClickFunSearchBind2 = ds.GetStringValue(ResourceKeys.PropClickFunSearchBind2Key());
			this.PropClickFunSearchDisplay2 = ds.GetStringValue(ResourceKeys.PropClickFunSearchDisplay2Key());
			this.PropClickFunSearchBind3 = ds.GetStringValue(ResourceKeys.PropClickFunSearchBind3Key());
			this.PropClickFunSearchDisplay3 = ds.GetStringValue(ResourceKeys.PropClickFunSearchDisplay3Key());
			this.PropSearchWidth = ds.GetIntValue(ResourceKeys.PropSearchWidthKey());
			this.PropSearchHeight = ds.GetIntValue(ResourceKeys.PropSearchHeightKey());
			this.PropSearchValue1Column = ds.GetStringValue(ResourceKeys.PropSearchValue1ColumnKey());
			this.PropSearchValue2Column = ds.GetStringValue(ResourceKeys.PropSearchValue2ColumnKey());
			this.PropSearchValue3Column = ds.GetStringValue(ResourceKeys.PropSearchValue3ColumnKey());
			this.PropSearchRequestEntity = ds.GetStringValue(ResourceKeys.PropSearchRequestEntityKey());
			this.PropSearchRequestEntityTypeName = ds.GetStringValue(ResourceKeys.PropSearchRequestEntityTypeNameKey());
			AlignType PropSearchAlignTypeValue;
			// PropSearchAlign, PropClickFunType and PropClickFunSearchMappingType are the last
			// guarded enum reads; any of them keeps its old value when its key cannot be read.
			if ( TryReadEnum(ds, ResourceKeys.PropSearchAlignKey(), out PropSearchAlignTypeValue))
			{
				this.PropSearchAlign = PropSearchAlignTypeValue;
			}
			CommonFieldClickFunType commonFieldClickFunType;
			if ( TryReadEnum(ds, ResourceKeys.PropClickFunTypeKey(), out commonFieldClickFunType))
			{
				this.PropClickFunType = commonFieldClickFunType;
			}
			CommonFieldSearchMappingType propClickFunSearchMappingType;
			if ( TryReadEnum(ds, ResourceKeys.PropClickFunSearchMappingTypeKey(), out propClickFunSearchMappingType))
			{
				this.PropClickFunSearchMappingType = propClickFunSearchMappingType;
			}
			this.PropClickFunTitle = ds.GetStringValue(ResourceKeys.PropClickFunTitleKey());
			this.PropClickFunCellValue = ds.GetStringValue(ResourceKeys.PropClickFunCellValueKey());
			this.PropClickFunSearchValue = ds.GetStringValue(ResourceKeys.PropClickFunSearchValueKey());
			this.PropSearchName = ds.GetStringValue(ResourceKeys.PropSearchNameKey());
			this.PropSearchValue = ds.GetStringValue(ResourceKeys.PropSearchValueKey());
			this.PropSearchBindFormat = ds.GetStringValue(ResourceKeys.PropSearchBindFormatKey());
			this.PropSearchValueFormat = ds.GetStringValue(ResourceKeys.PropSearchValueFormatKey());
			this.PropSearchAjaxBind = ds.GetStringValue(ResourceKeys.PropSearchAjaxBindKey());
			this.PropSearchOptions = ds.GetStringValue(ResourceKeys.PropSearchOptionsKey());
			// FieldId, FormId, PropSearchFieldId and TemplateFieldId go through their TrimOrNull
			// setters here, so the text is processed on load as well as on direct assignment.
			this.FieldId = ds.GetStringValue(ResourceKeys.FieldIdKey());
			this.FormId = ds.GetStringValue(ResourceKeys.FormIdKey());
			this.PropSearchFieldId = ds.GetStringValue(ResourceKeys.PropSearchFieldIdKey());
			this.TemplateFieldId = ds.GetStringValue(ResourceKeys.TemplateFieldIdKey());
			this.PropHiddenView = ds.GetStringValue(ResourceKeys.PropHiddenViewKey());
			// IsDirty and IsDelete are restored from the keyed store; this is their only load path
			// in the class.
			this.IsDirty = ds.GetBoolValue(ResourceKeys.DirtyKey());
			this.IsDelete = ds.GetBoolValue(ResourceKeys.DeleteStateKey());
			this.OrderId = ds.GetIntValue(ResourceKeys.OrderIdKey());
			this.DisplayName = ds.GetStringValue(ResourceKeys.DisplayNameKey());
			this.PropParentField = ds.GetStringValue(ResourceKeys.PropParentFieldKey());
			this.PropDownload = ds.GetStringValue(ResourceKeys.PropDownloadKey());
			this.PropDownloadType = ds.GetStringValue(ResourceKeys.PropDownloadTypeKey());
			this.BindName = ds.GetStringValue(ResourceKeys.BindNameKey());
			this.NextType = ds.GetIntValue(ResourceKeys.NextTypeKey());
			// IsEnabled3 comes from EnabledKey as a bool, while both database paths carry it under
			// the Enabled column.
			this.IsEnabled3 = ds.GetBoolValue(ResourceKeys.EnabledKey());
		}

		/// <summary>
		/// Writes every setting that ReadData reads, under the same ResourceKeys names, after the
		/// base class writes its own. Enums go through WriteEnum so that ReadData's TryReadEnum can
		/// read them back; strings, ints and bools go straight to SetValue, with null strings
		/// passed as they are.
		/// </summary>
		internal override void WriteData(ISetData ds)
		{
			base.WriteData(ds);
			
			// The four enum settings are written first, in the order ReadData reads them; Type
			// again uses the selection-mode key.
			WriteEnum(ds, ResourceKeys.AlignmentKey(), this.Alignment);
			WriteEnum(ds, ResourceKeys.SelectionModeKey(), this.Type);
			// The statistics kind is written through its getter method, because it has no
			// property.
			WriteEnum(ds, ResourceKeys.StatisticsTypeKey(), this.GetStatisticsKind());
			WriteEnum(ds, ResourceKeys.AlignKey(), this.Align);
			ds.SetValue(ResourceKeys.PropBindKey(), PropBind);
			ds.SetValue(ResourceKeys.PropVsBindKey(), PropVsBind);
			ds.SetValue(ResourceKeys.PropTitleKey(), PropTitle);
			ds.SetValue(ResourceKeys.PropVsTitleKey(), PropVsTitle);
			ds.SetValue(ResourceKeys.PropValueKey(), PropValue);
			ds.SetValue(ResourceKeys.PropNameKey(), PropName);
			ds.SetValue(ResourceKeys.PropVsValueKey(), PropVsValue);
			ds.SetValue(ResourceKeys.PropValueEntityKey(), PropValueEntity);
			ds.SetValue(ResourceKeys.PropValueMethodKey(), PropValueMethod);
			ds.SetValue(ResourceKeys.PropOptionsKey(), PropOptions);
			ds.SetValue(ResourceKeys.PropBindFormatKey(), PropBindFormat);
			ds.SetValue(ResourceKeys.PropValueFormatKey(), PropValueFormat);
			ds.SetValue(ResourceKeys.PropAjaxBindKey(), PropAjaxBind);
			// MinimumNumber is the first int written; PropSearchWidth, PropSearchHeight, OrderId
			// and NextType take the same SetValue path.
			ds.SetValue(ResourceKeys.MinimumNumberKey(), MinimumNumber);
			WriteEnum(ds, ResourceKeys.PropOverrideTypeKey(), this.PropOverrideType);
			ds.SetValue(ResourceKeys.PropBind1Key(), PropBind1);
			ds.SetValue(ResourceKeys.PropTitle1Key(), PropTitle1);
			ds.SetValue(ResourceKeys.PropBind2Key(), PropBind2);
			ds.SetValue(ResourceKeys.PropTitle2Key(), PropTitle2);
			ds.SetValue(ResourceKeys.PropBind3Key(), PropBind3);
			ds.SetValue(ResourceKeys.PropTitle3Key(), PropTitle3);
			ds.SetValue(ResourceKeys.PropBind4Key(), PropBind4);
			ds.SetValue(ResourceKeys.PropTitle4Key(), PropTitle4);
			ds.SetValue(ResourceKeys.PropBind5Key(), PropBind5);
			ds.SetValue(ResourceKeys.PropTitle5Key(), PropTitle5);
			ds.SetValue(ResourceKeys.PropBind6Key(), PropBind6);
			ds.SetValue(ResourceKeys.PropTitle6Key(), PropTitle6);
			ds.SetValue(ResourceKeys.PropValue1ColumnKey(), PropValue1Column);
			ds.SetValue(ResourceKeys.PropValue2ColumnKey(), PropValue2Column);
			ds.SetValue(ResourceKeys.PropValue3ColumnKey(), PropValue3Column);
			ds.SetValue(ResourceKeys.PropValue4ColumnKey(), PropValue4Column);
			ds.SetValue(ResourceKeys.PropValue5ColumnKey(), PropValue5Column);
			ds.SetValue(ResourceKeys.PropValue6ColumnKey(), PropValue6Column);
			// Written through WriteEnum like PropOverrideType, to match ReadData's guarded read
			// under the same key.
			WriteEnum(ds, ResourceKeys.PropSearchOverrideTypeKey(), this.PropSearchOverrideType);
			ds.SetValue(ResourceKeys.PropSearchBind1Key(), PropSearchBind1);
			ds.SetValue(ResourceKeys.PropSearchTitle1Key(), PropSearchTitle1);
			ds.SetValue(ResourceKeys.PropSearchBind2Key(), PropSearchBind2);
			ds.SetValue(ResourceKeys.PropSearchTitle2Key(), PropSearchTitle2);
			ds.SetValue(ResourceKeys.PropSearchBind3Key(), PropSearchBind3);
			ds.SetValue(ResourceKeys.PropSearchTitle3Key(), PropSearchTitle3);
			ds.SetValue(ResourceKeys.PropClickFunCellBind1Key(), PropClickFunCellBind1);
			ds.SetValue(ResourceKeys.PropClickFunCellTitle1Key(), PropClickFunCellTitle1);
			ds.SetValue(ResourceKeys.PropClickFunCellBind2Key(), PropClickFunCellBind2);
			ds.SetValue(ResourceKeys.PropClickFunCellTitle2Key(), PropClickFunCellTitle2);
			ds.SetValue(ResourceKeys.PropClickFunCellBind3Key(), PropClickFunCellBind3);
			ds.SetValue(ResourceKeys.PropClickFunCellTitle3Key(), PropClickFunCellTitle3);
			ds.SetValue(ResourceKeys.PropClickFunSearchBind1Key(), PropClickFunSearchBind1);
			ds.SetValue(ResourceKeys.PropClickFunSearchDisplay1Key(), PropClickFunSearchDisplay1);
			ds.SetValue(ResourceKeys.PropClickFunSearchBind2Key(), PropClickFunSearchBind2);
			ds.SetValue(ResourceKeys.PropClickFunSearchDisplay2Key(), PropClickFunSearchDisplay2);
			ds.SetValue(ResourceKeys.PropClickFunSearchBind3Key(), PropClickFunSearchBind3);
			ds.SetValue(ResourceKeys.PropClickFunSearchDisplay3Key(), PropClickFunSearchDisplay3);
			ds.SetValue(ResourceKeys.PropSearchWidthKey(), PropSearchWidth);
			ds.SetValue(ResourceKeys.PropSearchHeightKey(), PropSearchHeight);
			ds.SetValue(ResourceKeys.PropSearchValue1ColumnKey(), PropSearchValue1Column);
			ds.SetValue(ResourceKeys.PropSearchValue2ColumnKey(), PropSearchValue2Column);
			ds.SetValue(ResourceKeys.PropSearchValue3ColumnKey(), PropSearchValue3Column);
			ds.SetValue(ResourceKeys.PropSearchRequestEntityKey(), PropSearchRequestEntity);
			ds.SetValue(ResourceKeys.PropSearchRequestEntityTypeNameKey(), PropSearchRequestEntityTypeName);
			// These three enums close the enum writes and pair with the last three TryReadEnum
			// calls in ReadData.
			WriteEnum(ds, ResourceKeys.PropSearchAlignKey(), PropSearchAlign);
			WriteEnum(ds, ResourceKeys.PropClickFunTypeKey(), PropClickFunType);
			WriteEnum(ds, ResourceKeys.PropClickFunSearchMappingTypeKey(), this.PropClickFunSearchMappingType);
			ds.SetValue(ResourceKeys.PropClickFunTitleKey(), PropClickFunTitle);
			ds.SetValue(ResourceKeys.PropClickFunCellValueKey(), PropClickFunCellValue);
			ds.SetValue(ResourceKeys.PropClickFunSearchValueKey(), PropClickFunSearchValue);
			ds.SetValue(ResourceKeys.PropSearchNameKey(), PropSearchName);
			ds.SetValue(ResourceKeys.PropSearchValueKey(), PropSearchValue);
			ds.SetValue(ResourceKeys.PropSearchBindFormatKey(), PropSearchBindFormat);
			ds.SetValue(ResourceKeys.PropSearchValueFormatKey(), PropSearchValueFormat);
			ds.SetValue(ResourceKeys.PropSearchAjaxBindKey(), PropSearchAjaxBind);
			ds.SetValue(ResourceKeys.PropSearchOptionsKey(), PropSearchOptions);
			// The four identifier values written here have already been through their setters'
			// TrimOrNull, so they are saved in that form.
			ds.SetValue(ResourceKeys.FormIdKey(), FormId);
			ds.SetValue(ResourceKeys.FieldIdKey(), FieldId);
			ds.SetValue(ResourceKeys.PropSearchFieldIdKey(), PropSearchFieldId);
			ds.SetValue(ResourceKeys.TemplateFieldIdKey(), TemplateFieldId);
			ds.SetValue(ResourceKeys.PropHiddenViewKey(), PropHiddenView);
			// IsDirty and IsDelete are saved here so that a later ReadData restores them; no
			// database path stores them.
			ds.SetValue(ResourceKeys.DirtyKey(), IsDirty);
			ds.SetValue(ResourceKeys.DeleteStateKey(), IsDelete); 
			ds.SetValue(ResourceKeys.OrderIdKey(), OrderId);
			ds.SetValue(ResourceKeys.DisplayNameKey(), DisplayName);
			ds.SetValue(ResourceKeys.PropParentFieldKey(), PropParentField);
			ds.SetValue(ResourceKeys.PropDownloadKey(), PropDownload);
			ds.SetValue(ResourceKeys.PropDownloadTypeKey(), PropDownloadType);
			ds.SetValue(ResourceKeys.BindNameKey(), BindName);
			ds.SetValue(ResourceKeys.NextTypeKey(), NextType);
			ds.SetValue(ResourceKeys.EnabledKey(), this.IsEnabled3);
		}

		/// <summary>
		/// Copies one database row into bll. Enum columns are read as integers and cast with no
		/// range check, so an unknown number becomes an undefined enum value rather than an error.
		/// Every column outside the two guarded groups is indexed directly, and DataRow's string
		/// indexer throws ArgumentException when the table lacks that column, so the row must
		/// contain all of them. Base-class columns are not read here, and Alignment, IsDirty and
		/// IsDelete are left untouched.
		/// </summary>
		internal static void Fill(ReportFormFieldModel bll,DataRow dr)
		{
			// Type comes from the selection-mode column; it and the statistics kind are converted
			// with DataConvert.ToInt32, while the other enum columns use DataConvert.ToInt.
			bll.Type = (FieldMappingType)DataConvert.ToInt32(dr[ResourceKeys.SelectionModeDb()]);
			bll.SetStatisticsKind((StatisticsType)DataConvert.ToInt32(dr[ResourceKeys.StatisticsTypeDb()]));
			bll.Align = (AlignType)DataConvert.ToInt(dr[ResourceKeys.AlignDb()]);
			bll.PropBind = DataConvert.ToString(dr[ResourceKeys.PropBindDb()]);
			bll.PropVsBind = DataConvert.ToString(dr[ResourceKeys.PropVsBindDb()]);
			bll.PropTitle = DataConvert.ToString(dr[ResourceKeys.PropTitleDb()]);
			bll.PropVsTitle = DataConvert.ToString(dr[ResourceKeys.PropVsTitleDb()]);
			bll.PropValue = DataConvert.ToString(dr[ResourceKeys.PropValueDb()]);
			bll.PropName = DataConvert.ToString(dr[ResourceKeys.PropNameDb()]);
			bll.PropVsValue = DataConvert.ToString(dr[ResourceKeys.PropVsValueDb()]);
			bll.PropValueEntity = DataConvert.ToString(dr[ResourceKeys.PropValueEntityDb()]);
			bll.PropValueMethod = DataConvert.ToString(dr[ResourceKeys.PropValueMethodDb()]);
			bll.PropOptions = DataConvert.ToString(dr[ResourceKeys.PropOptionsDb()]);
			bll.PropBindFormat = DataConvert.ToString(dr[ResourceKeys.PropBindFormatDb()]);
			bll.PropValueFormat = DataConvert.ToString(dr[ResourceKeys.PropValueFormatDb()]);
			bll.PropAjaxBind = DataConvert.ToString(dr[ResourceKeys.PropAjaxBindDb()]);
			bll.MinimumNumber = DataConvert.ToInt(dr[ResourceKeys.MinimumNumberDb()]);
			// PropOverrideType is cast straight from the stored int; a number that is none of the
			// three adding members leaves HasOverrideProp false.
			bll.PropOverrideType = (PropOverrideType)DataConvert.ToInt(dr[ResourceKeys.PropOverrideTypeDb()]);
			bll.PropBind1 = DataConvert.ToString(dr[ResourceKeys.PropBind1Db()]);
			bll.PropTitle1 = DataConvert.ToString(dr[ResourceKeys.PropTitle1Db()]);
			bll.PropBind2 = DataConvert.ToString(dr[ResourceKeys.PropBind2Db()]);
			bll.PropTitle2 = DataConvert.ToString(dr[ResourceKeys.PropTitle2Db()]);
			bll.PropBind3 = DataConvert.ToString(dr[ResourceKeys.PropBind3Db()]);
			bll.PropTitle3 = DataConvert.ToString(dr[ResourceKeys.PropTitle3Db()]);
			bll.PropBind4 = DataConvert.ToString(dr[ResourceKeys.PropBind4Db()]);
			bll.PropTitle4 = DataConvert.ToString(dr[ResourceKeys.PropTitle4Db()]);
			bll.PropBind5 = DataConvert.ToString(dr[ResourceKeys.PropBind5Db()]);
			bll.PropTitle5 = DataConvert.ToString(dr[ResourceKeys.PropTitle5Db()]);
			bll.PropBind6 = DataConvert.ToString(dr[ResourceKeys.PropBind6Db()]);
			bll.PropTitle6 = DataConvert.ToString(dr[ResourceKeys.PropTitle6Db()]);
			bll.PropValue1Column = DataConvert.ToString(dr[ResourceKeys.PropValue1ColumnDb()]);
			bll.PropValue2Column = DataConvert.ToString(dr[ResourceKeys.PropValue2ColumnDb()]);
			bll.PropValue3Column = DataConvert.ToString(dr[ResourceKeys.PropValue3ColumnDb()]);
			bll.PropValue4Column = DataConvert.ToString(dr[ResourceKeys.PropValue4ColumnDb()]);
			bll.PropValue5Column = DataConvert.ToString(dr[ResourceKeys.PropValue5ColumnDb()]);
			bll.PropValue6Column = DataConvert.ToString(dr[ResourceKeys.PropValue6ColumnDb()]);
			// The search override type is cast the same way and feeds HasOverrideSearchProp.
			bll.PropSearchOverrideType =(PropOverrideType) DataConvert.ToInt(dr[ResourceKeys.PropSearchOverrideTypeDb()]);
			bll.PropSearchBind1 = DataConvert.ToString(dr[ResourceKeys.PropSearchBind1Db()]);
			bll.PropSearchTitle1 = DataConvert.ToString(dr[ResourceKeys.PropSearchTitle1Db()]);
			bll.PropSearchBind2 = DataConvert.ToString(dr[ResourceKeys.PropSearchBind2Db()]);
			bll.PropSearchTitle2 = DataConvert.ToString(dr[ResourceKeys.PropSearchTitle2Db()]);
			bll.PropSearchBind3 = DataConvert.ToString(dr[ResourceKeys.PropSearchBind3Db()]);
			bll.PropSearchTitle3 = DataConvert.ToString(dr[ResourceKeys.PropSearchTitle3Db()]);
			bll.PropClickFunCellBind1 = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellBind1Db()]);
			bll.PropClickFunCellTitle1 = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellTitle1Db()]);
			bll.PropClickFunCellBind2 = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellBind2Db()]);
			bll.PropClickFunCellTitle2 = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellTitle2Db()]);
			bll.PropClickFunCellBind3 = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellBind3Db()]);
			bll.PropClickFunCellTitle3 = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellTitle3Db()]);
			bll.PropClickFunSearchBind1 = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchBind1Db()]);
			bll.PropClickFunSearchDisplay1 = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchDisplay1Db()]);
			bll.PropClickFunSearchBind2 = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchBind2Db()]);
			bll.PropClickFunSearchDisplay2 = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchDisplay2Db()]);
			bll.PropClickFunSearchBind3 = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchBind3Db()]);
			bll.PropClickFunSearchDisplay3 = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchDisplay3Db()]);
			bll.PropSearchWidth = DataConvert.ToInt(dr[ResourceKeys.PropSearchWidthDb()]);
			bll.PropSearchHeight = DataConvert.ToInt(dr[ResourceKeys.PropSearchHeightDb()]);
			bll.PropSearchValue1Column = DataConvert.ToString(dr[ResourceKeys.PropSearchValue1ColumnDb()]);
			bll.PropSearchValue2Column = DataConvert.ToString(dr[ResourceKeys.PropSearchValue2ColumnDb()]);
			bll.PropSearchValue3Column = DataConvert.ToString(dr[ResourceKeys.PropSearchValue3ColumnDb()]);
			bll.PropSearchRequestEntity = DataConvert.ToString(dr[ResourceKeys.PropSearchRequestEntityDb()]);
			bll.PropSearchRequestEntityTypeName = DataConvert.ToString(dr[ResourceKeys.PropSearchRequestEntityTypeNameDb()]);
			// These enum columns are cast in the same way, with no check that the number is a
			// defined member.
			bll.PropSearchAlign = (AlignType)DataConvert.ToInt(dr[ResourceKeys.PropSearchAlignDb()]);
			bll.PropClickFunType = (CommonFieldClickFunType)DataConvert.ToInt(dr[ResourceKeys.PropClickFunTypeDb()]);
			bll.PropClickFunTitle = DataConvert.ToString(dr[ResourceKeys.PropClickFunTitleDb()]);
			bll.PropClickFunCellValue = DataConvert.ToString(dr[ResourceKeys.PropClickFunCellValueDb()]);
			bll.PropClickFunSearchValue = DataConvert.ToString(dr[ResourceKeys.PropClickFunSearchValueDb()]);
			bll.PropSearchName = DataConvert.ToString(dr[ResourceKeys.PropSearchNameDb()]);
			bll.PropSearchValue = DataConvert.ToString(dr[ResourceKeys.PropSearchValueDb()]);
			bll.PropSearchBindFormat = DataConvert.ToString(dr[ResourceKeys.PropSearchBindFormatDb()]);
			bll.PropSearchValueFormat = DataConvert.ToString(dr[ResourceKeys.PropSearchValueFormatDb()]);
			bll.PropSearchAjaxBind = DataConvert.ToString(dr[ResourceKeys.PropSearchAjaxBindDb()]);
			bll.PropSearchOptions = DataConvert.ToString(dr[ResourceKeys.PropSearchOptionsDb()]);
			bll.PropClickFunSearchMappingType = (CommonFieldSearchMappingType)DataConvert.ToInt(dr[ResourceKeys.PropClickFunSearchMappingTypeDb()]);
			bll.FormId = DataConvert.ToString(dr[ResourceKeys.FormIdDb()]);
			bll.FieldId = DataConvert.ToString(dr[ResourceKeys.FieldIdDb()]);
			bll.TemplateFieldId = DataConvert.ToString(dr[ResourceKeys.TemplateFieldIdDb()]);
			bll.PropSearchFieldId = DataConvert.ToString(dr[ResourceKeys.PropSearchFieldIdDb()]);
			bll.PropHiddenView = DataConvert.ToString(dr[ResourceKeys.PropHiddenViewDb()]);
			bll.OrderId = DataConvert.ToInt(dr[ResourceKeys.OrderIdDb()]);
			bll.DisplayName = DataConvert.ToString(dr[ResourceKeys.DisplayNameDb()]);
			// Optional group: when the table has the PropParentField column, the PropDownload,
			// PropDownloadType, BindName and NextType columns are read too, so those four must
			// exist whenever that one does. When it is absent, all five properties keep their
			// prior values.
			if (dr.Table.Columns.Contains(ResourceKeys.PropParentFieldDb()))
			{
				bll.PropParentField = DataConvert.ToString(dr[ResourceKeys.PropParentFieldDb()]);
				bll.PropDownload = DataConvert.ToString(dr[ResourceKeys.PropDownloadDb()]);
				bll.PropDownloadType = DataConvert.ToString(dr[ResourceKeys.PropDownloadTypeDb()]);
				bll.BindName = DataConvert.ToString(dr[ResourceKeys.BindNameDb()]);
				bll.NextType = DataConvert.ToInt(dr[ResourceKeys.NextTypeDb()]);
			}
			// Enabled is checked separately, so a table may have it without the PropParentField
			// group or the other way round; without it IsEnabled3 keeps its prior value.
			if (dr.Table.Columns.Contains(ResourceKeys.EnabledDb()))
			{
				bll.IsEnabled3 = DataConvert.ToBoolean(dr[ResourceKeys.EnabledDb()]);
			}
		}

		/// <summary>
		/// Adds one parameter per persisted setting to provider, named with the same
		/// ResourceKeys…Db names that the DataRow Fill reads and GetColumn lists. Enums are sent as
		/// their int values, which are the numbers the DataRow Fill later casts back. Unlike the
		/// DataRow Fill, this always sends the optional columns: PropParentField, the download
		/// settings, BindName, NextType and Enabled. Alignment, IsDirty and IsDelete are not sent.
		/// </summary>
		internal static void Fill(QuanoTec.Framework.ADO.IProvider provider,ReportFormFieldModel bll)
		{
			// The statistics kind comes first here, ahead of selection mode, the reverse of the
			// DataRow Fill; GetColumn also lists it first.
			provider.AddParameter(ResourceKeys.StatisticsTypeDb(), (int)bll.GetStatisticsKind());
			provider.AddParameter(ResourceKeys.SelectionModeDb(), (int)bll.Type);
			provider.AddParameter(ResourceKeys.AlignDb(), (int)bll.Align);
			provider.AddParameter(ResourceKeys.PropBindDb(), bll.PropBind);
			provider.AddParameter(ResourceKeys.PropVsBindDb(), bll.PropVsBind);
			provider.AddParameter(ResourceKeys.PropTitleDb(), bll.PropTitle);
			provider.AddParameter(ResourceKeys.PropVsTitleDb(), bll.PropVsTitle);
			provider.AddParameter(ResourceKeys.PropValueDb(), bll.PropValue);
			provider.AddParameter(ResourceKeys.PropNameDb(), bll.PropName);
			provider.AddParameter(ResourceKeys.PropVsValueDb(), bll.PropVsValue);
			provider.AddParameter(ResourceKeys.PropValueEntityDb(), bll.PropValueEntity);
			provider.AddParameter(ResourceKeys.PropValueMethodDb(), bll.PropValueMethod);
			provider.AddParameter(ResourceKeys.PropOptionsDb(), bll.PropOptions);
			provider.AddParameter(ResourceKeys.PropBindFormatDb(), bll.PropBindFormat);
			provider.AddParameter(ResourceKeys.PropValueFormatDb(), bll.PropValueFormat);
			provider.AddParameter(ResourceKeys.PropAjaxBindDb(), bll.PropAjaxBind);
			provider.AddParameter(ResourceKeys.MinimumNumberDb(), bll.MinimumNumber);
			// Override types are sent as ints, so the DataRow Fill's casts get back the same
			// members.
			provider.AddParameter(ResourceKeys.PropOverrideTypeDb(), (int)bll.PropOverrideType);
			provider.AddParameter(ResourceKeys.PropBind1Db(), bll.PropBind1);
			provider.AddParameter(ResourceKeys.PropTitle1Db(), bll.PropTitle1);
			provider.AddParameter(ResourceKeys.PropBind2Db(), bll.PropBind2);
			provider.AddParameter(ResourceKeys.PropTitle2Db(), bll.PropTitle2);
			provider.AddParameter(ResourceKeys.PropBind3Db(), bll.PropBind3);
			provider.AddParameter(ResourceKeys.PropTitle3Db(), bll.PropTitle3);
			provider.AddParameter(ResourceKeys.PropBind4Db(), bll.PropBind4);
			provider.AddParameter(ResourceKeys.PropTitle4Db(), bll.PropTitle4);
			provider.AddParameter(ResourceKeys.PropBind5Db(), bll.PropBind5);
			provider.AddParameter(ResourceKeys.PropTitle5Db(), bll.PropTitle5);
			provider.AddParameter(ResourceKeys.PropBind6Db(), bll.PropBind6);
			provider.AddParameter(ResourceKeys.PropTitle6Db(), bll.PropTitle6);
			provider.AddParameter(ResourceKeys.PropValue1ColumnDb(), bll.PropValue1Column);
			provider.AddParameter(ResourceKeys.PropValue2ColumnDb(), bll.PropValue2Column);
			provider.AddParameter(ResourceKeys.PropValue3ColumnDb(), bll.PropValue3Column);
			provider.AddParameter(ResourceKeys.PropValue4ColumnDb(), bll.PropValue4Column);
			provider.AddParameter(ResourceKeys.PropValue5ColumnDb(), bll.PropValue5Column);
			provider.AddParameter(ResourceKeys.PropValue6ColumnDb(), bll.PropValue6Column);
			provider.AddParameter(ResourceKeys.PropSearchOverrideTypeDb(), (int)bll.PropSearchOverrideType);
			provider.AddParameter(ResourceKeys.PropSearchBind1Db(), bll.PropSearchBind1);
			provider.AddParameter(ResourceKeys.PropSearchTitle1Db(), bll.PropSearchTitle1);
			provider.AddParameter(ResourceKeys.PropSearchBind2Db(), bll.PropSearchBind2);
			provider.AddParameter(ResourceKeys.PropSearchTitle2Db(), bll.PropSearchTitle2);
			provider.AddParameter(ResourceKeys.PropSearchBind3Db(), bll.PropSearchBind3);
			provider.AddParameter(ResourceKeys.PropSearchTitle3Db(), bll.PropSearchTitle3);
			provider.AddParameter(ResourceKeys.PropClickFunCellBind1Db(), bll.PropClickFunCellBind1);
			provider.AddParameter(ResourceKeys.PropClickFunCellTitle1Db(), bll.PropClickFunCellTitle1);
			provider.AddParameter(ResourceKeys.PropClickFunCellBind2Db(), bll.PropClickFunCellBind2);
			provider.AddParameter(ResourceKeys.PropClickFunCellTitle2Db(), bll.PropClickFunCellTitle2);
			provider.AddParameter(ResourceKeys.PropClickFunCellBind3Db(), bll.PropClickFunCellBind3);
			provider.AddParameter(ResourceKeys.PropClickFunCellTitle3Db(), bll.PropClickFunCellTitle3);
			provider.AddParameter(ResourceKeys.PropClickFunSearchBind1Db(), bll.PropClickFunSearchBind1);
			provider.AddParameter(ResourceKeys.PropClickFunSearchDisplay1Db(), bll.PropClickFunSearchDisplay1);
			provider.AddParameter(ResourceKeys.PropClickFunSearchBind2Db(), bll.PropClickFunSearchBind2);
			provider.AddParameter(ResourceKeys.PropClickFunSearchDisplay2Db(), bll.PropClickFunSearchDisplay2);
			provider.AddParameter(ResourceKeys.PropClickFunSearchBind3Db(), bll.PropClickFunSearchBind3);
			provider.AddParameter(ResourceKeys.PropClickFunSearchDisplay3Db(), bll.PropClickFunSearchDisplay3);
			provider.AddParameter(ResourceKeys.PropSearchWidthDb(), bll.PropSearchWidth);
			provider.AddParameter(ResourceKeys.PropSearchHeightDb(), bll.PropSearchHeight);
			provider.AddParameter(ResourceKeys.PropSearchValue1ColumnDb(), bll.PropSearchValue1Column);
			provider.AddParameter(ResourceKeys.PropSearchValue2ColumnDb(), bll.PropSearchValue2Column);
			provider.AddParameter(ResourceKeys.PropSearchValue3ColumnDb(), bll.PropSearchValue3Column);
			provider.AddParameter(ResourceKeys.PropSearchRequestEntityDb(), bll.PropSearchRequestEntity);
			provider.AddParameter(ResourceKeys.PropSearchRequestEntityTypeNameDb(), bll.PropSearchRequestEntityTypeName);
			// PropSearchAlign and PropClickFunType are cast to int like the other enums.
			provider.AddParameter(ResourceKeys.PropSearchAlignDb(), (int)bll.PropSearchAlign);
			provider.AddParameter(ResourceKeys.PropClickFunTypeDb(), (int)bll.PropClickFunType);
			provider.AddParameter(ResourceKeys.PropClickFunTitleDb(), bll.PropClickFunTitle);
			provider.AddParameter(ResourceKeys.PropClickFunCellValueDb(), bll.PropClickFunCellValue);
			provider.AddParameter(ResourceKeys.PropClickFunSearchValueDb(), bll.PropClickFunSearchValue);
			provider.AddParameter(ResourceKeys.PropSearchNameDb(), bll.PropSearchName);
			provider.AddParameter(ResourceKeys.PropSearchValueDb(), bll.PropSearchValue);
			provider.AddParameter(ResourceKeys.PropSearchBindFormatDb(), bll.PropSearchBindFormat);
			provider.AddParameter(ResourceKeys.PropSearchValueFormatDb(), bll.PropSearchValueFormat);
			provider.AddParameter(ResourceKeys.PropSearchAjaxBindDb(), bll.PropSearchAjaxBind);
			provider.AddParameter(ResourceKeys.PropSearchOptionsDb(), bll.PropSearchOptions);
			provider.AddParameter(ResourceKeys.PropClickFunSearchMappingTypeDb(), (int)bll.PropClickFunSearchMappingType);
			// The four identifiers are sent as held, that is, after their setters have passed them
			// through TrimOrNull.
			provider.AddParameter(ResourceKeys.FieldIdDb(), bll.FieldId);
			provider.AddParameter(ResourceKeys.FormIdDb(), bll.FormId);
			provider.AddParameter(ResourceKeys.TemplateFieldIdDb(), bll.TemplateFieldId);
			provider.AddParameter(ResourceKeys.PropSearchFieldIdDb(), bll.PropSearchFieldId);
			provider.AddParameter(ResourceKeys.PropHiddenViewDb(), bll.PropHiddenView);
			provider.AddParameter(ResourceKeys.OrderIdDb(), bll.OrderId);
			provider.AddParameter(ResourceKeys.DisplayNameDb(), bll.DisplayName);
			provider.AddParameter(ResourceKeys.PropDownloadDb(), bll.PropDownload);
			provider.AddParameter(ResourceKeys.PropDownloadTypeDb(), bll.PropDownloadType);
			provider.AddParameter(ResourceKeys.BindNameDb(), bll.BindName);
			provider.AddParameter(ResourceKeys.NextTypeDb(), bll.NextType);
			provider.AddParameter(ResourceKeys.PropParentFieldDb(), bll.PropParentField);
			// IsEnabled3 is converted with DataConvert.ToInt32 before it is sent, and the DataRow
			// Fill reads it back with DataConvert.ToBoolean.
			provider.AddParameter(ResourceKeys.EnabledDb(), DataConvert.ToInt32(bll.IsEnabled3));
		}

		/// <summary>
		/// Returns a new array on each call, naming the same columns that the provider overload of
		/// Fill sends as parameters. Adding a persisted setting means adding its column here, in
		/// that Fill and in the DataRow Fill. The order differs from the parameter order in Fill;
		/// for example, TemplateFieldId comes before FormId here.
		/// </summary>
		internal static string[] GetColumn()
		{
			return new string[]{
				 ResourceKeys.StatisticsTypeDb(),
				 ResourceKeys.SelectionModeDb(),
				 ResourceKeys.AlignDb(),
				 ResourceKeys.PropBindDb(),
				 ResourceKeys.PropVsBindDb(),
				 ResourceKeys.PropTitleDb(),
				 ResourceKeys.PropVsTitleDb(),
				 ResourceKeys.PropValueDb(),
				 ResourceKeys.PropNameDb(),
				 ResourceKeys.PropVsValueDb(),
				 ResourceKeys.PropValueEntityDb(),
				 ResourceKeys.PropValueMethodDb(),
				 ResourceKeys.PropOptionsDb(),
				 ResourceKeys.PropBindFormatDb(),
				 ResourceKeys.PropValueFormatDb(),
				 ResourceKeys.PropAjaxBindDb(),
				 ResourceKeys.MinimumNumberDb(),
				 ResourceKeys.PropOverrideTypeDb(),
				 ResourceKeys.PropBind1Db(),
				 ResourceKeys.PropTitle1Db(),
				 ResourceKeys.PropBind2Db(),
				 ResourceKeys.PropTitle2Db(),
				 ResourceKeys.PropBind3Db(),
				 ResourceKeys.PropTitle3Db(),
				 ResourceKeys.PropBind4Db(),
				 ResourceKeys.PropTitle4Db(),
				 ResourceKeys.PropBind5Db(),
				 ResourceKeys.PropTitle5Db(),
				 ResourceKeys.PropBind6Db(),
				 ResourceKeys.PropTitle6Db(),
				 ResourceKeys.PropValue1ColumnDb(),
				 ResourceKeys.PropValue2ColumnDb(),
				 ResourceKeys.PropValue3ColumnDb(),
				 ResourceKeys.PropValue4ColumnDb(),
				 ResourceKeys.PropValue5ColumnDb(),
				 ResourceKeys.PropValue6ColumnDb(),
				 ResourceKeys.PropSearchOverrideTypeDb(),
				 ResourceKeys.PropSearchBind1Db(),
				 ResourceKeys.PropSearchTitle1Db(),
				 ResourceKeys.PropSearchBind2Db(),
				 ResourceKeys.PropSearchTitle2Db(),
				 ResourceKeys.PropSearchBind3Db(),
				 ResourceKeys.PropSearchTitle3Db(),
				 ResourceKeys.PropClickFunCellBind1Db(),
				 ResourceKeys.PropClickFunCellTitle1Db(),
				 ResourceKeys.PropClickFunCellBind2Db(),
				 ResourceKeys.PropClickFunCellTitle2Db(),
				 ResourceKeys.PropClickFunCellBind3Db(),
				 ResourceKeys.PropClickFunCellTitle3Db(),
				 ResourceKeys.PropClickFunSearchBind1Db(),
				 ResourceKeys.PropClickFunSearchDisplay1Db(),
				 ResourceKeys.PropClickFunSearchBind2Db(),
				 ResourceKeys.PropClickFunSearchDisplay2Db(),
				 ResourceKeys.PropClickFunSearchBind3Db(),
				 ResourceKeys.PropClickFunSearchDisplay3Db(),
				 ResourceKeys.PropSearchWidthDb(),
				 ResourceKeys.PropSearchHeightDb(),
				 ResourceKeys.PropSearchValue1ColumnDb(),
				 ResourceKeys.PropSearchValue2ColumnDb(),
				 ResourceKeys.PropSearchValue3ColumnDb(),
				 ResourceKeys.PropSearchRequestEntityDb(),
				 ResourceKeys.PropSearchRequestEntityTypeNameDb(),
				 ResourceKeys.PropSearchAlignDb(),
				 ResourceKeys.PropClickFunTypeDb(),
				 ResourceKeys.PropClickFunTitleDb(),
				 ResourceKeys.PropClickFunCellValueDb(),
				 ResourceKeys.PropClickFunSearchValueDb(),
				 ResourceKeys.PropSearchNameDb(),
				 ResourceKeys.PropSearchValueDb(),
				 ResourceKeys.PropSearchBindFormatDb(),
				 ResourceKeys.PropSearchValueFormatDb(),
				 ResourceKeys.PropSearchAjaxBindDb(),
				 ResourceKeys.PropSearchOptionsDb(),
				 ResourceKeys.PropClickFunSearchMappingTypeDb(),
				 ResourceKeys.TemplateFieldIdDb(),
				 ResourceKeys.PropSearchFieldIdDb(),
				 ResourceKeys.FormIdDb(),
				 ResourceKeys.FieldIdDb(),
				 ResourceKeys.PropHiddenViewDb(),
				 ResourceKeys.OrderIdDb(),
				 ResourceKeys.DisplayNameDb(),
				 ResourceKeys.PropParentFieldDb(),
				 ResourceKeys.PropDownloadDb(),
				 ResourceKeys.PropDownloadTypeDb(),
				 ResourceKeys.BindNameDb(),
				 ResourceKeys.EnabledDb(),
				 ResourceKeys.NextTypeDb(),
			};
		}

		/// <summary>
		/// True only for AddProp, RemoveAndAddProp and ReserveAndAddProp. Any other value,
		/// including an undefined one cast from the database, gives false and makes
		/// BuildOverrideProps return an empty dictionary.
		/// </summary>
		public bool HasOverrideProp
		{
			get
			{
				return this.PropOverrideType == PropOverrideType.AddProp || this.PropOverrideType == PropOverrideType.RemoveAndAddProp || this.PropOverrideType == PropOverrideType.ReserveAndAddProp;
			}
		}

		/// <summary>
		/// 検索プロピティオーバー可
		/// </summary>
		public bool HasOverrideSearchProp
		{
			get
			{
				// Same three-value test as HasOverrideProp, applied to PropSearchOverrideType;
				// BuildSearchProps does not call it.
				return this.PropSearchOverrideType == PropOverrideType.AddProp || this.PropSearchOverrideType == PropOverrideType.RemoveAndAddProp || this.PropSearchOverrideType == PropOverrideType.ReserveAndAddProp;
			}
		}

		/// <summary>
		/// Builds a new map from original bind names to replacement titles out of the six
		/// PropBind/PropTitle pairs, taken in order 1 to 6. Pairs with an empty bind or title are
		/// skipped, and a bind seen twice keeps its first title. For example, with HasOverrideProp
		/// true, PropBind1 "A"/PropTitle1 "X", PropBind2 "A"/PropTitle2 "Y" and PropBind3
		/// "B"/PropTitle3 "" give {A: X}.
		/// </summary>
		internal Dictionary<string, string> BuildOverrideProps()
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			// Without an adding override type the pairs are ignored entirely, even when they hold
			// values.
			if (this.HasOverrideProp)
			{
				ReportFormFieldModel.SetReplaceFieldValue(result, this.PropBind1, this.PropTitle1);
				ReportFormFieldModel.SetReplaceFieldValue(result, this.PropBind2, this.PropTitle2);
				ReportFormFieldModel.SetReplaceFieldValue(result, this.PropBind3, this.PropTitle3);
				ReportFormFieldModel.SetReplaceFieldValue(result, this.PropBind4, this.PropTitle4);
				ReportFormFieldModel.SetReplaceFieldValue(result, this.PropBind5, this.PropTitle5);
				ReportFormFieldModel.SetReplaceFieldValue(result, this.PropBind6, this.PropTitle6);
			}
			// A new dictionary is returned on each call, so changing it does not alter the model's
			// properties.
			return result;
		}
		/// <summary>
		/// Adds originColumnFullName mapped to replaceFieldsFullName only when both are non-null
		/// and non-empty and the key is not yet present, so a duplicate never throws and the
		/// earlier pair wins. The Build methods create their dictionaries with the default string
		/// comparer, which is case-sensitive ordinal, so "a" and "A" become separate entries.
		/// Whitespace-only strings pass this check.
		/// </summary>
		internal static void SetReplaceFieldValue(Dictionary<string, string> dictionary, string originColumnFullName, string replaceFieldsFullName)
		{
			if (!string.IsNullOrEmpty(originColumnFullName) && !string.IsNullOrEmpty(replaceFieldsFullName) && !dictionary.ContainsKey(originColumnFullName))
			{
				dictionary.Add(originColumnFullName, replaceFieldsFullName);
			}
		}

		/// <summary>
		/// Maps the three search bind/title pairs in order 1 to 3 through SetReplaceFieldValue,
		/// without looking at PropSearchOverrideType. With PropSearchBind1 "" and PropSearchBind2
		/// "K"/PropSearchTitle2 "Name", the result is {K: Name}.
		/// </summary>
		internal Dictionary<string, string> BuildSearchProps()
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			SetReplaceFieldValue(result, this.PropSearchBind1, this.PropSearchTitle1);
			SetReplaceFieldValue(result, this.PropSearchBind2, this.PropSearchTitle2);
			SetReplaceFieldValue(result, this.PropSearchBind3, this.PropSearchTitle3);
			return result;
		}


		/// <summary>
		/// Picks one of two sets of three pairs: true selects the search-click bind/display pairs,
		/// false the cell-click bind/title pairs. Either way the SetReplaceFieldValue rules apply,
		/// and a new dictionary is returned, empty when no pair is complete.
		/// </summary>
		internal Dictionary<string, string> BuildCellClickProps(bool IsSearch)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			if (IsSearch)
			{
				SetReplaceFieldValue(result, this.PropClickFunSearchBind1, this.PropClickFunSearchDisplay1);
				SetReplaceFieldValue(result, this.PropClickFunSearchBind2, this.PropClickFunSearchDisplay2);
				SetReplaceFieldValue(result, this.PropClickFunSearchBind3, this.PropClickFunSearchDisplay3);
			}
			else
			{
				SetReplaceFieldValue(result, this.PropClickFunCellBind1, this.PropClickFunCellTitle1);
				SetReplaceFieldValue(result, this.PropClickFunCellBind2, this.PropClickFunCellTitle2);
				SetReplaceFieldValue(result, this.PropClickFunCellBind3, this.PropClickFunCellTitle3);
			}
			return result;
		}


		/// <summary>
		/// リストのセルのクイッククリック有
		/// </summary>
		public bool HasCellClick
		{
			get
			{
				// True when the click type names an existing or a new method, or when Type is one
				// of the two popup-link kinds. For example, PropClickFunType UseExistMethod with
				// Type ClickFun gives true here but false from HasCellClickFunction.
				return this.PropClickFunType == CommonFieldClickFunType.UseExistMethod || this.PropClickFunType == CommonFieldClickFunType.CreateNewMethod || this.Type == FieldMappingType.PickListAndPopUpLink || this.Type == FieldMappingType.PopUpLink;
			}
		}



		/// <summary>
		/// リストのセルのリンkの体裁有(リスト、ポップのみ)
		/// </summary>
		public bool HasLinkStyle
		{
			get
			{
				// Depends only on Type: the two popup-link kinds and ClickFun. HasCellClick does
				// not test ClickFun, so for that Type a cell gets link styling while its
				// clickability rests on PropClickFunType alone.
				return this.Type == FieldMappingType.PickListAndPopUpLink || this.Type == FieldMappingType.PopUpLink || this.Type == FieldMappingType.ClickFun;
			}
		}

		/// <summary>
		/// リストのセルのクリック特別方法有
		/// </summary>
		public bool HasCellClickFunction
		{
			get
			{
				// Narrower than HasCellClick because UseExistMethod is left out; every case that
				// makes this true also makes HasCellClick true, but not the reverse.
				return this.PropClickFunType == CommonFieldClickFunType.CreateNewMethod || this.Type == FieldMappingType.PickListAndPopUpLink || this.Type == FieldMappingType.PopUpLink;
			}
		}


		/// <summary>
		/// Returns PropName when it has text. Otherwise it joins the
		/// ResourceKeys.TemporaryKeyColumn() prefix, alias and columnName by plain concatenation,
		/// with no separator. For alias "t1" and columnName "Id" the result is that prefix followed
		/// by "t1Id". A null argument concatenates as empty text, so a null alias gives the prefix
		/// followed by "Id".
		/// </summary>
		internal string KeyColumnName(string alias, string columnName)
		{
			// The test is IsNullOrEmpty, so a PropName of "" falls back to the generated name,
			// while " " is returned as it is.
			if(string.IsNullOrEmpty(PropName))
			{
				return ResourceKeys.TemporaryKeyColumn() + alias + columnName;
			}
			return PropName;
		}
	}
}
