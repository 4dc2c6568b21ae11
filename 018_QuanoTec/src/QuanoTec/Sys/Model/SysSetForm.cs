/*
 * Holds the configuration of one form or list page: many script, HTML, filter, template and layout
 * strings, a set of flags and enums, and the list of SysSetFormField entries. ReadData fills the
 * object from an IGetData source. The base class reads first, then each value is pulled by a
 * ResourceKeys key. WriteData sends the same values back to an ISetData target under the same
 * keys, so the two methods must stay paired key for key. The field list travels as nested child
 * records that each SysSetFormField reads and writes itself. The export flag lives in the base
 * class's Flags through MfEnum, and the Append methods grow stored parameter strings in place.
 */
namespace QuanoTec.Sys.Model
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using com.jalvanix.ixritec.appcom.common.framework;
    using Core2;
    using DataAccess2;
    using Storage;

    /// <summary>
    /// 系统表单配置类
    /// </summary>
    [Serializable]
    [XmlRoot("SysSetForm")]
    public class SysSetForm : ListModelBase, IAppInfo, IPageEventNames
    {
        /// <summary>
        /// Backing fields for the properties and for the Get/Set method pairs below. Each holds one
        /// setting exactly as assigned, except category and defaultFilter, whose setters pass
        /// values through TextHelper.TrimOrNull. Strings start as null, numbers as 0, booleans as
        /// false and enums as their zero value until ReadData or a setter changes them.
        /// </summary>
        private string category;
        private int orderType;
        private bool isHidden;
        private string queryScript;
        private string cssClass;
        private string dealRequest;
        private bool allowAdd;
        private bool allowEdit;
        private string rowCssRule;
        private string columnCssRule;
        private string pageFinishLoadData;
        private string onPageBeforeSave;
        private string onPageAfterSave;
        private string onLoadScript;
        private string onRowBound;
        private string onRowClick;
        private string onRowDoubleClick;
        private string toolbarHtml;
        private string subSetDefaultScript;
        private string extraScriptOne;
        private string extraScriptTwo;
        private string extraScriptThree;
        private string onPageLoadSetData;
        private string onPageSaveCheckData;
        private string onPageSaveOkOrCancel;
        private string footerScript;
        private bool isSearchable;
        private string defaultFilter;
        private string searchFilter;
        private string helpUrl;
        private string exportTemplate;
        private string subSetLoadScript;
        private string subSetSaveScript;
        private string onPageSaveBeforePostData;
        private string subSetDeleteScript;
        private string rowNumberField;
        private string viewTemplate;
        private int listLevel;
        private string listName;
        /// <summary>
        /// Link to the owning SysMaster. Neither ReadData nor WriteData touches it, so after
        /// loading from storage it stays null until code outside these two methods assigns Master.
        /// </summary>
        private SysMaster master;
        private int runAt;
        private int listWidth;
        private string listFooter;
        private bool isTreeView;
        /// <summary>
        /// Reached only through GetTable and SetTable. Like master, it is not part of ReadData or
        /// WriteData, so it does not survive a storage round trip.
        /// </summary>
        private SysSetTable table;
        private string appNo;
        private string pageAfterLoadData;
        private string afterLoadFilter;
        private string reportTemplate;
        private string beforeQueryScript;
        private string beforeQueryParams;
        private string afterQueryParams;
        private string extraQueryOne;
        private string extraQueryTwo;
        private string pageLoadStart;
        private string pageLoadEnd;
        private string extraOnLoad;
        private string extraOnSave;
        private string extraOnDelete;
        private string extraOnCancel;
        private string extraOnExport;
        private string extraOnImport;
        private string customButtonsOne;
        private string customButtonsTwo;
        private string headerHtml;
        private string footerHtml;
        private string columnWidthRule;
        private string columnAlignRule;
        private string rowStyleRule;
        private string queryParamRule;
        private string extraQueryParams;
        private string submitParams;
        private string printTemplate;
        private string extraListParams;
        private string listExtraScript;
        private string listExtraHtml;
        private string listPageExtraOne;
        private string listPageExtraTwo;
        private string listPageExtraThree;
        private string listPageExtraFour;
        private string listPageExtraFive;
        private string listPageExtraSix;
        private string listPageExtraSeven;
        private string listPageExtraEight;
        private string listPageEditStart;
        private string listPageEdit;
        private string listPageDeleteStart;
        private string listPageDeleteEnd;
        private string listPageMutiDeleteStart;
        private string listPageMutiDeleteEnd;
        /// <summary>
        /// Created empty by the constructor. ReadData appends one SysSetFormField per child record,
        /// and WriteData writes one child record per entry, in list order.
        /// </summary>
        private List<SysSetFormField> fields;
        private ViewCodeTypeEnum viewCodeType;
        private string viewScript;
        private string viewHtml;
        private DesignTypeEnum designType;
        private bool isMultiSelect;
        private string exportScript;
        private string exportHtml;
        private PathSpaceTypeEnum pathSpaceType;
        private GenerateTypeEnum generateType;
        /// <summary>
        /// The fields from here through operateFilter have no properties, only internal Get/Set
        /// method pairs, and ReadData and WriteData persist them through those methods.
        /// </summary>
        private int pageSize;
        private string detailTitle;
        private string detailHeader;
        private string detailFooter;
        private int detailLimit;
        private string detailOrder;
        private string detailFilter;
        private string detailScript;
        private string detailStyle;
        private string detailClass;
        private int detailDepth;
        /// <summary>
        /// Like the other enum fields, this keeps its zero value when ReadData finds no readable
        /// enum under its key, because TryReadEnum only assigns on success.
        /// </summary>
        private DataChangeType dataChangeType;
        private string changeScript;
        private string changeHandler;
        private int changeCount;
        private int changeLimit;
        private string changeFilter;
        private string changeStyle;
        private string changeClass;
        private int changeDepth;
        private ListCommonSysOperateType operateType;
        private string operateScript;
        private string operateHandler;
        private string operateFilter;
        private string nativeScript;
        private string refColSno;
        private string refColValue;
        private bool autoRowCellEdit;
        private bool useMutiSelectOperates;
        private string listLayoutHtml;
        private string alias;
        private string submitAlias;
        private string submitHandler;

        internal const string FormLabel = "表单";

        /// <summary>
        /// 子表单列表
        /// </summary>
        internal List<SysSetSubForm> SubForms = new List<SysSetSubForm>();

        /// <summary>
        /// 操作列表
        /// </summary>
        internal List<SysOperate> Operates = new List<SysOperate>();

        /// <summary>
        /// 扩展对象字典
        /// </summary>
        public Dictionary<string, object> ExtendsObjects = new Dictionary<string, object>();

        /// <summary>
        /// 初始化SysSetForm类的新实例
        /// </summary>
        internal SysSetForm()
        {
            // Giving Fields an empty list here lets ReadData call Add and WriteData loop over it
            // without a null check. If the Fields setter later replaces it with null, both of
            // those methods will throw.
            this.Fields = new List<SysSetFormField>();
        }

        /// <summary>
        /// ListLevel, like the other plain properties in this class, only stores and returns its
        /// backing field. ReadData fills it from the RunBak1 key and WriteData writes it back under
        /// that same key, so key names need not echo property names.
        /// </summary>
        [XmlAttribute]
        internal int ListLevel
        {
            get
            {
                return this.listLevel;
            }

            set
            {
                this.listLevel = value;
            }
        }

        /// <summary>
        /// Stored under the RunbakSrc key in both ReadData and WriteData.
        /// </summary>
        [XmlAttribute]
        internal string ListName
        {
            get
            {
                return this.listName;
            }

            set
            {
                this.listName = value;
            }
        }

        /// <summary>
        /// Excluded from XML serialization and not read or written by ReadData or WriteData, so a
        /// loaded instance has no master until one is assigned.
        /// </summary>
        [XmlIgnore]
        internal SysMaster Master
        {
            get
            {
                return this.master;
            }

            set
            {
                this.master = value;
            }
        }

        /// <summary>
        /// 获取或设置运行位置标识
        /// </summary>
        [XmlAttribute]
        public int RunAt
        {
            // RunAt also decides IsMainPage at the end of the class, where 0 marks the main page.
            // A new instance reports 0, and so counts as a main page, until ReadData or a setter
            // assigns another value.
            get
            {
                return this.runAt;
            }

            set
            {
                this.runAt = value;
            }
        }

        /// <summary>
        /// ListWidth is read and written under the SelColor key, and ListFooter under SelstyleBak.
        /// These pairings must stay identical in ReadData and WriteData, or stored values land in
        /// the wrong property.
        /// </summary>
        [XmlAttribute]
        internal int ListWidth
        {
            get
            {
                return this.listWidth;
            }

            set
            {
                this.listWidth = value;
            }
        }

        [XmlAttribute]
        internal string ListFooter
        {
            get
            {
                return this.listFooter;
            }

            set
            {
                this.listFooter = value;
            }
        }

        /// <summary>
        /// 获取或设置是否为树形视图
        /// </summary>
        public virtual bool IsTreeView
        {
            // Unlike most persisted properties here it has no XmlAttribute and is virtual, so a
            // subclass can change what it returns. ReadData and WriteData still go through it with
            // the JqFormIsTreeView key, so an override that ignores the setter would drop the
            // loaded value.
            get { return this.isTreeView; }
            set { this.isTreeView = value; }
        }

        /// <summary>
        /// Stored under the TreeViewStyle key.
        /// </summary>
        [XmlAttribute]
        internal string HelpUrl
        {
            get
            {
                return this.helpUrl;
            }

            set
            {
                this.helpUrl = value;
            }
        }

        [XmlAttribute]
        public String Category
        {
            get { return this.category; }
            // The setter does not keep the raw value; it stores what TextHelper.TrimOrNull
            // returns. ReadData assigns through this setter, so a value read from storage is
            // normalized the same way before WriteData writes it back.
            set
            {
                this.category = TextHelper.TrimOrNull(value);
            }
        }

        /// <summary>
        /// 获取或设置排序类型标识
        /// </summary>
        [XmlAttribute]
        public int OrderType
        {
            get { return this.orderType; }
            set { this.orderType = value; }
        }

        /// <summary>
        /// IsHidden is stored as a boolean under the IsPicBtn key, and that key must stay the same
        /// in both directions.
        /// </summary>
        [XmlAttribute]
        internal bool IsHidden
        {
            get
            {
                return this.isHidden;
            }

            set
            {
                this.isHidden = value;
            }
        }

        /// <summary>
        /// QueryScript uses the Progress key and CssClass uses the FormId key in ReadData and
        /// WriteData.
        /// </summary>
        [XmlAttribute]
        internal string QueryScript
        {
            get
            {
                return this.queryScript;
            }

            set
            {
                this.queryScript = value;
            }
        }

        [XmlAttribute]
        internal string CssClass
        {
            get
            {
                return this.cssClass;
            }

            set
            {
                this.cssClass = value;
            }
        }

        /// <summary>
        /// Overrides the base class property but keeps its value in this class's own field. For
        /// instances of this type, the base class's own storage for DealRequest, if it has any, is
        /// not used.
        /// </summary>
        [XmlAttribute]
        public override String DealRequest
        {
            get { return this.dealRequest; }
            set { this.dealRequest = value; }
        }

        /// <summary>
        /// AllowAdd and AllowEdit are persisted as booleans under UseLocalScript and UseAppNoCode
        /// respectively.
        /// </summary>
        [XmlAttribute]
        internal bool AllowAdd
        {
            get
            {
                return this.allowAdd;
            }

            set
            {
                this.allowAdd = value;
            }
        }

        [XmlAttribute]
        internal bool AllowEdit
        {
            get
            {
                return this.allowEdit;
            }

            set
            {
                this.allowEdit = value;
            }
        }

        /// <summary>
        /// RowCssRule goes under IsUseCache and ColumnCssRule under SaveMethod.
        /// </summary>
        [XmlAttribute]
        internal string RowCssRule
        {
            get
            {
                return this.rowCssRule;
            }

            set
            {
                this.rowCssRule = value;
            }
        }

        [XmlAttribute]
        internal string ColumnCssRule
        {
            get
            {
                return this.columnCssRule;
            }

            set
            {
                this.columnCssRule = value;
            }
        }

        /// <summary>
        /// 获取或设置页面加载完成后脚本
        /// </summary>
        [XmlAttribute]
        public string PageFinishLoadData
        {
            // Persisted under the OnFinishLoadData key.
            get { return this.pageFinishLoadData; }
            set { this.pageFinishLoadData = value; }
        }

        /// <summary>
        /// The row event scripts OnLoadScript, OnRowBound, OnRowClick and OnRowDoubleClick use
        /// OnDefaultGetParam, OnParentNode, OnParentKeyField and OnSelfRelation as their keys.
        /// </summary>
        [XmlAttribute]
        internal string OnLoadScript
        {
            get
            {
                return this.onLoadScript;
            }

            set
            {
                this.onLoadScript = value;
            }
        }

        [XmlAttribute]
        internal string OnRowBound
        {
            get
            {
                return this.onRowBound;
            }

            set
            {
                this.onRowBound = value;
            }
        }

        [XmlAttribute]
        internal string OnRowClick
        {
            get
            {
                return this.onRowClick;
            }

            set
            {
                this.onRowClick = value;
            }
        }

        [XmlAttribute]
        internal string OnRowDoubleClick
        {
            get
            {
                return this.onRowDoubleClick;
            }

            set
            {
                this.onRowDoubleClick = value;
            }
        }

        [XmlAttribute]
        internal string ToolbarHtml
        {
            get
            {
                return this.toolbarHtml;
            }

            set
            {
                this.toolbarHtml = value;
            }
        }

        /// <summary>
        /// SubSetDefaultScript also backs the public OnPageSubSetDefaultData property, so assigning
        /// either name changes the same field. It is persisted once, under the
        /// OnPageSubSetDefaultData key.
        /// </summary>
        [XmlAttribute]
        internal string SubSetDefaultScript
        {
            get
            {
                return this.subSetDefaultScript;
            }

            set
            {
                this.subSetDefaultScript = value;
            }
        }

        /// <summary>
        /// The three extra scripts are stored under OnBarType, OnFormat and OnColumnWidth, in that
        /// order.
        /// </summary>
        [XmlAttribute]
        internal string ExtraScriptOne
        {
            get
            {
                return this.extraScriptOne;
            }

            set
            {
                this.extraScriptOne = value;
            }
        }

        [XmlAttribute]
        internal string ExtraScriptTwo
        {
            get
            {
                return this.extraScriptTwo;
            }

            set
            {
                this.extraScriptTwo = value;
            }
        }

        [XmlAttribute]
        internal string ExtraScriptThree
        {
            get
            {
                return this.extraScriptThree;
            }

            set
            {
                this.extraScriptThree = value;
            }
        }

        [XmlAttribute]
        internal string FooterScript
        {
            get
            {
                return this.footerScript;
            }

            set
            {
                this.footerScript = value;
            }
        }

        /// <summary>
        /// Stored as a boolean under the OnShowDynWidth key.
        /// </summary>
        [XmlAttribute]
        internal bool IsSearchable
        {
            get
            {
                return this.isSearchable;
            }

            set
            {
                this.isSearchable = value;
            }
        }

        [XmlAttribute]
        internal string DefaultFilter
        {
            get
            {
                return this.defaultFilter;
            }

            // As with Category, assigned values pass through TextHelper.TrimOrNull before they are
            // stored. ReadData relies on this setter, so the value read from OnShowDynHeight is
            // normalized too.
            set
            {
                this.defaultFilter = TextHelper.TrimOrNull(value);
            }
        }

        [XmlAttribute]
        internal string SearchFilter
        {
            get
            {
                return this.searchFilter;
            }

            set
            {
                this.searchFilter = value;
            }
        }

        /// <summary>
        /// The table is kept outside the property set and is not persisted by ReadData or
        /// WriteData. Callers that need it after loading must call SetTable themselves.
        /// </summary>
        internal SysSetTable GetTable()
        {
            return this.table;
        }

        internal void SetTable(SysSetTable c)
        {
            this.table = c;
        }

        [XmlAttribute]
        internal string ExportTemplate
        {
            get
            {
                return this.exportTemplate;
            }

            set
            {
                this.exportTemplate = value;
            }
        }

        /// <summary>
        /// 获取或设置行号列
        /// </summary>
        [XmlAttribute]
        public string RowNumberField
        {
            // Stored under the IdentityField key.
            get { return this.rowNumberField; }
            set { this.rowNumberField = value; }
        }

        [XmlAttribute]
        internal string ViewTemplate
        {
            get
            {
                return this.viewTemplate;
            }

            set
            {
                this.viewTemplate = value;
            }
        }

        /// <summary>
        /// AppNO is stored under the AppNoValue key.
        /// </summary>
        [XmlAttribute]
        public string AppNO
        {
            get { return this.appNo; }
            set { this.appNo = value; }
        }

        /// <summary>
        /// 获取或设置页面加载完成后但未加载数据脚本
        /// </summary>
        [XmlAttribute]
        public string PageAfterLoadData
        {
            // Stored under the OnResultNull key.
            get { return this.pageAfterLoadData; }
            set { this.pageAfterLoadData = value; }
        }

        [XmlAttribute]
        internal string AfterLoadFilter
        {
            get
            {
                return this.afterLoadFilter;
            }

            set
            {
                this.afterLoadFilter = value;
            }
        }

        [XmlAttribute]
        internal string ReportTemplate
        {
            get
            {
                return this.reportTemplate;
            }

            set
            {
                this.reportTemplate = value;
            }
        }

        /// <summary>
        /// BeforeQueryScript, BeforeQueryParams, AfterQueryParams, ExtraQueryOne and ExtraQueryTwo
        /// are stored under OnShareLink, OnShareTitle, OnShareImg, OnShareDesc and OnShareKeyWord.
        /// BeforeQueryParams, AfterQueryParams and ExtraQueryTwo are also rewritten by their Append
        /// methods further down.
        /// </summary>
        [XmlAttribute]
        internal string BeforeQueryScript
        {
            get
            {
                return this.beforeQueryScript;
            }

            set
            {
                this.beforeQueryScript = value;
            }
        }

        [XmlAttribute]
        internal string BeforeQueryParams
        {
            get
            {
                return this.beforeQueryParams;
            }

            set
            {
                this.beforeQueryParams = value;
            }
        }

        [XmlAttribute]
        internal string AfterQueryParams
        {
            get
            {
                return this.afterQueryParams;
            }

            set
            {
                this.afterQueryParams = value;
            }
        }

        [XmlAttribute]
        internal string ExtraQueryOne
        {
            get
            {
                return this.extraQueryOne;
            }

            set
            {
                this.extraQueryOne = value;
            }
        }

        [XmlAttribute]
        internal string ExtraQueryTwo
        {
            get
            {
                return this.extraQueryTwo;
            }

            set
            {
                this.extraQueryTwo = value;
            }
        }

        /// <summary>
        /// 获取或设置页面加载开始脚本
        /// </summary>
        [XmlAttribute]
        public string PageLoadStart
        {
            get { return this.pageLoadStart; }
            set { this.pageLoadStart = value; }
        }

        /// <summary>
        /// 获取或设置页面加载结束脚本
        /// </summary>
        [XmlAttribute]
        public string PageLoadEnd
        {
            get { return this.pageLoadEnd; }
            set { this.pageLoadEnd = value; }
        }

        /// <summary>
        /// The ExtraOn scripts are stored under NativeBackScript, JQFilterSpace and the four
        /// JQLayout keys, in declaration order.
        /// </summary>
        [XmlAttribute]
        internal string ExtraOnLoad
        {
            get
            {
                return this.extraOnLoad;
            }

            set
            {
                this.extraOnLoad = value;
            }
        }

        [XmlAttribute]
        internal string ExtraOnSave
        {
            get
            {
                return this.extraOnSave;
            }

            set
            {
                this.extraOnSave = value;
            }
        }

        [XmlAttribute]
        internal string ExtraOnDelete
        {
            get
            {
                return this.extraOnDelete;
            }

            set
            {
                this.extraOnDelete = value;
            }
        }

        [XmlAttribute]
        internal string ExtraOnCancel
        {
            get
            {
                return this.extraOnCancel;
            }

            set
            {
                this.extraOnCancel = value;
            }
        }

        [XmlAttribute]
        internal string ExtraOnExport
        {
            get
            {
                return this.extraOnExport;
            }

            set
            {
                this.extraOnExport = value;
            }
        }

        [XmlAttribute]
        internal string ExtraOnImport
        {
            get
            {
                return this.extraOnImport;
            }

            set
            {
                this.extraOnImport = value;
            }
        }

        [XmlAttribute]
        internal string CustomButtonsOne
        {
            get
            {
                return this.customButtonsOne;
            }

            set
            {
                this.customButtonsOne = value;
            }
        }

        [XmlAttribute]
        internal string CustomButtonsTwo
        {
            get
            {
                return this.customButtonsTwo;
            }

            set
            {
                this.customButtonsTwo = value;
            }
        }

        [XmlAttribute]
        internal string HeaderHtml
        {
            get
            {
                return this.headerHtml;
            }

            set
            {
                this.headerHtml = value;
            }
        }

        [XmlAttribute]
        internal string FooterHtml
        {
            get
            {
                return this.footerHtml;
            }

            set
            {
                this.footerHtml = value;
            }
        }

        [XmlAttribute]
        internal string ColumnWidthRule
        {
            get
            {
                return this.columnWidthRule;
            }

            set
            {
                this.columnWidthRule = value;
            }
        }

        [XmlAttribute]
        internal string ColumnAlignRule
        {
            get
            {
                return this.columnAlignRule;
            }

            set
            {
                this.columnAlignRule = value;
            }
        }

        [XmlAttribute]
        internal string RowStyleRule
        {
            get
            {
                return this.rowStyleRule;
            }

            set
            {
                this.rowStyleRule = value;
            }
        }

        /// <summary>
        /// Besides being persisted under ListFieldConfig, QueryParamRule is rewritten by
        /// AppendQueryParamRule, which replaces it with the result of JsonSettings.MergeIntoJson.
        /// </summary>
        [XmlAttribute]
        internal string QueryParamRule
        {
            get
            {
                return this.queryParamRule;
            }

            set
            {
                this.queryParamRule = value;
            }
        }

        /// <summary>
        /// Persisted under HideFieldList and extended by AppendExtraQueryParams, which reassigns
        /// the whole string rather than adding to it in place.
        /// </summary>
        [XmlAttribute]
        internal string ExtraQueryParams
        {
            get
            {
                return this.extraQueryParams;
            }

            set
            {
                this.extraQueryParams = value;
            }
        }

        [XmlAttribute]
        internal string SubmitParams
        {
            get
            {
                return this.submitParams;
            }

            set
            {
                this.submitParams = value;
            }
        }

        [XmlAttribute]
        internal string PrintTemplate
        {
            get
            {
                return this.printTemplate;
            }

            set
            {
                this.printTemplate = value;
            }
        }

        /// <summary>
        /// Persisted under JQGridWidth and extended by AppendExtraListParams.
        /// </summary>
        [XmlAttribute]
        internal string ExtraListParams
        {
            get
            {
                return this.extraListParams;
            }

            set
            {
                this.extraListParams = value;
            }
        }

        [XmlAttribute]
        internal string ListExtraScript
        {
            get
            {
                return this.listExtraScript;
            }

            set
            {
                this.listExtraScript = value;
            }
        }

        [XmlAttribute]
        internal string ListExtraHtml
        {
            get
            {
                return this.listExtraHtml;
            }

            set
            {
                this.listExtraHtml = value;
            }
        }

        /// <summary>
        /// The eight ListPageExtra strings map in order to the JQGridFormat, JQGridMaintain,
        /// JQGridFreeze, JQGridLockUtilNum, JQGridDataHighLight, JQGridDataFormat, JQGridShowFields
        /// and JqGridSysOperates keys.
        /// </summary>
        [XmlAttribute]
        internal string ListPageExtraOne
        {
            get
            {
                return this.listPageExtraOne;
            }

            set
            {
                this.listPageExtraOne = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraTwo
        {
            get
            {
                return this.listPageExtraTwo;
            }

            set
            {
                this.listPageExtraTwo = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraThree
        {
            get
            {
                return this.listPageExtraThree;
            }

            set
            {
                this.listPageExtraThree = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraFour
        {
            get
            {
                return this.listPageExtraFour;
            }

            set
            {
                this.listPageExtraFour = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraFive
        {
            get
            {
                return this.listPageExtraFive;
            }

            set
            {
                this.listPageExtraFive = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraSix
        {
            get
            {
                return this.listPageExtraSix;
            }

            set
            {
                this.listPageExtraSix = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraSeven
        {
            get
            {
                return this.listPageExtraSeven;
            }

            set
            {
                this.listPageExtraSeven = value;
            }
        }

        [XmlAttribute]
        internal string ListPageExtraEight
        {
            get
            {
                return this.listPageExtraEight;
            }

            set
            {
                this.listPageExtraEight = value;
            }
        }

        /// <summary>
        /// 获取或设置列表界面JqList编辑开始事件脚本
        /// </summary>
        [XmlAttribute]
        public string ListPageEditStart
        {
            // The six ListPage edit and delete scripts are stored under keys named the same as the
            // properties.
            get { return this.listPageEditStart; }
            set { this.listPageEditStart = value; }
        }

        /// <summary>
        /// 获取或设置列表界面JqList编辑事件脚本
        /// </summary>
        [XmlAttribute]
        public string ListPageEdit
        {
            get { return this.listPageEdit; }
            set { this.listPageEdit = value; }
        }

        /// <summary>
        /// 获取或设置列表界面JqList删除开始事件脚本
        /// </summary>
        [XmlAttribute]
        public string ListPageDeleteStart
        {
            get { return this.listPageDeleteStart; }
            set { this.listPageDeleteStart = value; }
        }

        /// <summary>
        /// 获取或设置列表界面JqList删除结束事件脚本
        /// </summary>
        [XmlAttribute]
        public string ListPageDeleteEnd
        {
            get { return this.listPageDeleteEnd; }
            set { this.listPageDeleteEnd = value; }
        }

        /// <summary>
        /// 获取或设置列表界面JqList多选删除开始事件脚本
        /// </summary>
        [XmlAttribute]
        public string ListPageMutiDeleteStart
        {
            get { return this.listPageMutiDeleteStart; }
            set { this.listPageMutiDeleteStart = value; }
        }

        /// <summary>
        /// 获取或设置列表界面JqList多选删除结束事件脚本
        /// </summary>
        [XmlAttribute]
        public string ListPageMutiDeleteEnd
        {
            get { return this.listPageMutiDeleteEnd; }
            set { this.listPageMutiDeleteEnd = value; }
        }

        /// <summary>
        /// XmlArray and XmlArrayItem both use the name Fields, so each entry element in XML is
        /// called Fields, as is the wrapper. The setter accepts any list, including null, but
        /// ReadData and WriteData both need a non-null list.
        /// </summary>
        [XmlArray("Fields")]
        [XmlArrayItem("Fields")]
        public List<SysSetFormField> Fields
        {
            get { return this.fields; }
            set { this.fields = value; }
        }

        /// <summary>
        /// ViewCodeType, DesignType, PathSpaceType and GenerateType are read with TryReadEnum, so
        /// each keeps its current value when the stored entry cannot be read as that enum. They are
        /// always written with WriteEnum.
        /// </summary>
        [XmlAttribute]
        internal ViewCodeTypeEnum ViewCodeType
        {
            get
            {
                return this.viewCodeType;
            }

            set
            {
                this.viewCodeType = value;
            }
        }

        [XmlAttribute]
        internal string ViewScript
        {
            get
            {
                return this.viewScript;
            }

            set
            {
                this.viewScript = value;
            }
        }

        [XmlAttribute]
        internal string ViewHtml
        {
            get
            {
                return this.viewHtml;
            }

            set
            {
                this.viewHtml = value;
            }
        }

        [XmlAttribute]
        internal DesignTypeEnum DesignType
        {
            get
            {
                return this.designType;
            }

            set
            {
                this.designType = value;
            }
        }

        /// <summary>
        /// Stored as a boolean under JqGridShowNotice. This is separate from UseMutiSelectOperates,
        /// which uses JqGridMutiSelect.
        /// </summary>
        [XmlAttribute]
        internal bool IsMultiSelect
        {
            get
            {
                return this.isMultiSelect;
            }

            set
            {
                this.isMultiSelect = value;
            }
        }

        /// <summary>
        /// Has no field of its own. It reinterprets base.Flags as MutiParamFlags, so reading and
        /// writing it changes the base class's integer and anything the base persists from it.
        /// </summary>
        public MutiParamFlags MfEnum
        {
            get
            {
                return (MutiParamFlags)base.Flags;
            }

            set
            {
                base.Flags = (int)value;
            }
        }

        /// <summary>
        /// True when the ExportExcel bit is set in base.Flags, whatever the other bits hold.
        /// </summary>
        internal bool HasExportExcel()
        {
            return this.MfEnum.HasFlag(MutiParamFlags.ExportExcel);
        }

        /// <summary>
        /// Sets or clears only the ExportExcel bit. Setting it twice leaves the same flags as
        /// setting it once, and clearing an unset bit changes nothing.
        /// </summary>
        internal void SetExportExcel(bool c)
        {
            if (c)
            {
                // OR keeps every other bit: any flags already set in Flags stay set, and
                // ExportExcel is added.
                this.MfEnum |= MutiParamFlags.ExportExcel;
                return;
            }

            // AND with the complement turns off just the ExportExcel bit and keeps the rest.
            this.MfEnum &= ~MutiParamFlags.ExportExcel;
        }

        [XmlAttribute]
        internal string ExportScript
        {
            get
            {
                return this.exportScript;
            }

            set
            {
                this.exportScript = value;
            }
        }

        [XmlAttribute]
        internal string ExportHtml
        {
            get
            {
                return this.exportHtml;
            }

            set
            {
                this.exportHtml = value;
            }
        }

        /// <summary>
        /// 获取或设置列表界面JqList相对程序目录的路径
        /// </summary>
        [XmlAttribute]
        public PathSpaceTypeEnum PathSpaceType
        {
            // Written with WriteEnum under JqGridPath and read back only if TryReadEnum succeeds.
            get { return this.pathSpaceType; }
            set { this.pathSpaceType = value; }
        }

        [XmlAttribute]
        internal GenerateTypeEnum GenerateType
        {
            get
            {
                return this.generateType;
            }

            set
            {
                this.generateType = value;
            }
        }

        /// <summary>
        /// 获取或设置页面加载默认设置数据脚本
        /// </summary>
        [XmlAttribute]
        public string OnPageLoadSetData
        {
            get { return this.onPageLoadSetData; }
            set { this.onPageLoadSetData = value; }
        }

        /// <summary>
        /// 获取或设置页面子表加载默认设置数据脚本
        /// </summary>
        [XmlAttribute]
        public string OnPageSubSetDefaultData
        {
            // Goes through the SubSetDefaultScript property rather than the field, so both names
            // always show the same value. Because XmlSerializer handles public members only, this
            // public alias is the name under which it can see the script.
            get { return this.SubSetDefaultScript; }
            set { this.SubSetDefaultScript = value; }
        }

        /// <summary>
        /// SubSetLoadScript, SubSetSaveScript and SubSetDeleteScript are stored under
        /// OnPageLoadProp, OnServError and OnServErrorStart.
        /// </summary>
        [XmlAttribute]
        internal string SubSetLoadScript
        {
            get
            {
                return this.subSetLoadScript;
            }

            set
            {
                this.subSetLoadScript = value;
            }
        }

        [XmlAttribute]
        internal string SubSetSaveScript
        {
            get
            {
                return this.subSetSaveScript;
            }

            set
            {
                this.subSetSaveScript = value;
            }
        }

        [XmlAttribute]
        internal string SubSetDeleteScript
        {
            get
            {
                return this.subSetDeleteScript;
            }

            set
            {
                this.subSetDeleteScript = value;
            }
        }

        /// <summary>
        /// Stored under a key named like the property, as are the other OnPageSave scripts and
        /// OnPageBeforeSave.
        /// </summary>
        [XmlAttribute]
        public string OnPageSaveOkOrCancel
        {
            get { return this.onPageSaveOkOrCancel; }
            set { this.onPageSaveOkOrCancel = value; }
        }

        /// <summary>
        /// 获取或设置提交之前脚本
        /// </summary>
        [XmlAttribute]
        public string OnPageSaveBeforePostData
        {
            get { return this.onPageSaveBeforePostData; }
            set { this.onPageSaveBeforePostData = value; }
        }

        /// <summary>
        /// 获取或设置检查数据脚本
        /// </summary>
        [XmlAttribute]
        public string OnPageSaveCheckData
        {
            get { return this.onPageSaveCheckData; }
            set { this.onPageSaveCheckData = value; }
        }

        /// <summary>
        ///获取或设置保存前处理脚本
        /// </summary>
        [XmlAttribute]
        public string OnPageBeforeSave
        {
            get { return this.onPageBeforeSave; }
            set { this.onPageBeforeSave = value; }
        }

        /// <summary>
        /// Page size and the detail settings below have only Get/Set methods. Page size uses the
        /// OutDays key, and the detail title, header, footer, limit and order use OnDays,
        /// NotOutDays, HolidayDays, IsLine and SMS.
        /// </summary>
        internal int GetPageSize()
        {
            return this.pageSize;
        }

        internal void SetPageSize(int c)
        {
            this.pageSize = c;
        }

        internal string GetDetailTitle()
        {
            return this.detailTitle;
        }

        internal void SetDetailTitle(string c)
        {
            this.detailTitle = c;
        }

        internal string GetDetailHeader()
        {
            return this.detailHeader;
        }

        internal void SetDetailHeader(string c)
        {
            this.detailHeader = c;
        }

        internal string GetDetailFooter()
        {
            return this.detailFooter;
        }

        internal void SetDetailFooter(string c)
        {
            this.detailFooter = c;
        }

        internal int GetDetailLimit()
        {
            return this.detailLimit;
        }

        internal void SetDetailLimit(int c)
        {
            this.detailLimit = c;
        }

        internal string GetDetailOrder()
        {
            return this.detailOrder;
        }

        internal void SetDetailOrder(string c)
        {
            this.detailOrder = c;
        }

        /// <summary>
        /// The detail filter is stored under FixList. The detail script, style, class and depth use
        /// keys named like themselves.
        /// </summary>
        internal string GetDetailFilter()
        {
            return this.detailFilter;
        }

        internal void SetDetailFilter(string c)
        {
            this.detailFilter = c;
        }

        internal string GetDetailScript()
        {
            return this.detailScript;
        }

        internal void SetDetailScript(string c)
        {
            this.detailScript = c;
        }

        internal string GetDetailStyle()
        {
            return this.detailStyle;
        }

        internal void SetDetailStyle(string c)
        {
            this.detailStyle = c;
        }

        internal string GetDetailClass()
        {
            return this.detailClass;
        }

        internal void SetDetailClass(string c)
        {
            this.detailClass = c;
        }

        internal int GetDetailDepth()
        {
            return this.detailDepth;
        }

        internal void SetDetailDepth(int c)
        {
            this.detailDepth = c;
        }

        /// <summary>
        /// ReadData sets this only when TryReadEnum can read the OnPageProject entry. Otherwise the
        /// previous value is kept, which on a new instance is the enum's zero value.
        /// </summary>
        internal DataChangeType GetDataChangeType()
        {
            return this.dataChangeType;
        }

        internal void SetDataChangeType(DataChangeType c)
        {
            this.dataChangeType = c;
        }

        internal string GetChangeScript()
        {
            return this.changeScript;
        }

        internal void SetChangeScript(string c)
        {
            this.changeScript = c;
        }

        internal string GetChangeHandler()
        {
            return this.changeHandler;
        }

        internal void SetChangeHandler(string c)
        {
            this.changeHandler = c;
        }

        /// <summary>
        /// The change count, limit, filter, style, class and depth are stored under HideInMenu,
        /// CheckPage, TopList, SubGridData, SubMappingField and SubIsTopAdd.
        /// </summary>
        internal int GetChangeCount()
        {
            return this.changeCount;
        }

        internal void SetChangeCount(int c)
        {
            this.changeCount = c;
        }

        internal int GetChangeLimit()
        {
            return this.changeLimit;
        }

        internal void SetChangeLimit(int c)
        {
            this.changeLimit = c;
        }

        internal string GetChangeFilter()
        {
            return this.changeFilter;
        }

        internal void SetChangeFilter(string c)
        {
            this.changeFilter = c;
        }

        internal string GetChangeStyle()
        {
            return this.changeStyle;
        }

        internal void SetChangeStyle(string c)
        {
            this.changeStyle = c;
        }

        internal string GetChangeClass()
        {
            return this.changeClass;
        }

        internal void SetChangeClass(string c)
        {
            this.changeClass = c;
        }

        internal int GetChangeDepth()
        {
            return this.changeDepth;
        }

        internal void SetChangeDepth(int c)
        {
            this.changeDepth = c;
        }

        internal ListCommonSysOperateType GetOperateType()
        {
            return this.operateType;
        }

        internal void SetOperateType(ListCommonSysOperateType c)
        {
            this.operateType = c;
        }

        /// <summary>
        /// Reports whether operates are placed in a top position. Top, Both, MobiInLinePcTop and
        /// InLineAndPcTop return true; for example, an operate type of Both gives true, while any
        /// value outside these four gives false.
        /// </summary>
        internal bool HasTopOperates()
        {
            // GetOperateType is called once per comparison, up to four times. It only returns a
            // field, so every call gives the same result.
            return GetOperateType() == ListCommonSysOperateType.Top
                   || GetOperateType() == ListCommonSysOperateType.Both
                   || GetOperateType() == ListCommonSysOperateType.MobiInLinePcTop
                   || GetOperateType() == ListCommonSysOperateType.InLineAndPcTop;
        }

        /// <summary>
        /// The operate script, handler and filter are stored under OnMessTitle, OnMessUrl and
        /// OnMessOpenMethod.
        /// </summary>
        internal string GetOperateScript()
        {
            return this.operateScript;
        }

        internal void SetOperateScript(string c)
        {
            this.operateScript = c;
        }

        internal string GetOperateHandler()
        {
            return this.operateHandler;
        }

        internal void SetOperateHandler(string c)
        {
            this.operateHandler = c;
        }

        internal string GetOperateFilter()
        {
            return this.operateFilter;
        }

        internal void SetOperateFilter(string c)
        {
            this.operateFilter = c;
        }

        /// <inheritdoc/>
        internal override void ReadData(IGetData c)
        {
            // The base class reads its own values first. Everything after it overwrites only this
            // class's settings, except SetExportExcel further down, which changes one bit of
            // base.Flags that the base may already have loaded.
            base.ReadData(c);

            // Every key used here must match the key WriteData uses for the same value. A
            // property's key often has an unrelated name, such as ListWidth under SelColor, so
            // copy pairs from here rather than guessing them from names.
            this.ListLevel = c.GetIntValue(ResourceKeys.RunBak1());
            this.ListName = c.GetStringValue(ResourceKeys.RunbakSrc());
            this.RunAt = c.GetIntValue(ResourceKeys.Runat());
            this.ListWidth = c.GetIntValue(ResourceKeys.SelColor());
            this.ListFooter = c.GetStringValue(ResourceKeys.SelstyleBak());
            this.HelpUrl = c.GetStringValue(ResourceKeys.TreeViewStyle());
            // Goes through the Category setter, so the stored value is the TrimOrNull result
            // rather than the raw string.
            this.Category = c.GetStringValue(ResourceKeys.Category());
            this.OrderType = c.GetIntValue(ResourceKeys.OrderType());
            this.IsHidden = c.GetBoolValue(ResourceKeys.IsPicBtn());
            this.QueryScript = c.GetStringValue(ResourceKeys.Progress());
            this.CssClass = c.GetStringValue(ResourceKeys.FormId());
            // NativeScript is read here but written near the end of WriteData. For keyed values
            // the order of calls does not matter, only the key.
            this.NativeScript = c.GetStringValue(ResourceKeys.NativeScript());
            this.DealRequest = c.GetStringValue(ResourceKeys.DealRequest());
            this.AllowAdd = c.GetBoolValue(ResourceKeys.UseLocalScript());
            this.AllowEdit = c.GetBoolValue(ResourceKeys.UseAppNoCode());
            this.RowCssRule = c.GetStringValue(ResourceKeys.IsUseCache());
            this.ColumnCssRule = c.GetStringValue(ResourceKeys.SaveMethod());
            this.PageFinishLoadData = c.GetStringValue(ResourceKeys.OnFinishLoadData());
            this.OnLoadScript = c.GetStringValue(ResourceKeys.OnDefaultGetParam());
            this.OnRowBound = c.GetStringValue(ResourceKeys.OnParentNode());
            this.OnRowClick = c.GetStringValue(ResourceKeys.OnParentKeyField());
            this.OnRowDoubleClick = c.GetStringValue(ResourceKeys.OnSelfRelation());
            this.ToolbarHtml = c.GetStringValue(ResourceKeys.SubGridMustValues());
            // Writes through the same property that OnPageSubSetDefaultData exposes.
            this.SubSetDefaultScript = c.GetStringValue(ResourceKeys.OnPageSubSetDefaultData());
            this.ExtraScriptOne = c.GetStringValue(ResourceKeys.OnBarType());
            this.ExtraScriptTwo = c.GetStringValue(ResourceKeys.OnFormat());
            this.ExtraScriptThree = c.GetStringValue(ResourceKeys.OnColumnWidth());
            this.FooterScript = c.GetStringValue(ResourceKeys.OnParentFlush());
            this.IsSearchable = c.GetBoolValue(ResourceKeys.OnShowDynWidth());
            this.DefaultFilter = c.GetStringValue(ResourceKeys.OnShowDynHeight());
            this.SearchFilter = c.GetStringValue(ResourceKeys.PageLinkUrl());
            this.ExportTemplate = c.GetStringValue(ResourceKeys.HtmlPreviewPath());
            this.RowNumberField = c.GetStringValue(ResourceKeys.IdentityField());
            this.ViewTemplate = c.GetStringValue(ResourceKeys.OnSubPageHeight());
            this.AppNO = c.GetStringValue(ResourceKeys.AppNoValue());
            this.PageAfterLoadData = c.GetStringValue(ResourceKeys.OnResultNull());
            this.AfterLoadFilter = c.GetStringValue(ResourceKeys.OnImgDupFields());
            this.BeforeQueryScript = c.GetStringValue(ResourceKeys.OnShareLink());
            this.BeforeQueryParams = c.GetStringValue(ResourceKeys.OnShareTitle());
            this.AfterQueryParams = c.GetStringValue(ResourceKeys.OnShareImg());
            this.ExtraQueryOne = c.GetStringValue(ResourceKeys.OnShareDesc());
            this.ExtraQueryTwo = c.GetStringValue(ResourceKeys.OnShareKeyWord());
            this.PageLoadStart = c.GetStringValue(ResourceKeys.PageLoadStart());
            this.PageLoadEnd = c.GetStringValue(ResourceKeys.PageLoadEnd());
            this.ExtraOnLoad = c.GetStringValue(ResourceKeys.NativeBackScript());
            this.ExtraOnSave = c.GetStringValue(ResourceKeys.JQFilterSpace());
            this.ExtraOnDelete = c.GetStringValue(ResourceKeys.JQLayoutWest());
            this.ExtraOnCancel = c.GetStringValue(ResourceKeys.JQLayoutCenter());
            this.ExtraOnExport = c.GetStringValue(ResourceKeys.JQLayoutWestMenu());
            this.ExtraOnImport = c.GetStringValue(ResourceKeys.JQLayoutEastMenu());
            this.CustomButtonsOne = c.GetStringValue(ResourceKeys.OnPageDesign());
            this.CustomButtonsTwo = c.GetStringValue(ResourceKeys.FormOnInitJq());
            this.HeaderHtml = c.GetStringValue(ResourceKeys.ListPageEditUrl());
            this.FooterHtml = c.GetStringValue(ResourceKeys.ListPageDeleteUrl());
            this.ColumnWidthRule = c.GetStringValue(ResourceKeys.ListRemark());
            this.ColumnAlignRule = c.GetStringValue(ResourceKeys.ReplaceContent());
            this.RowStyleRule = c.GetStringValue(ResourceKeys.QueryInitHeight());
            this.QueryParamRule = c.GetStringValue(ResourceKeys.ListFieldConfig());
            this.ExtraQueryParams = c.GetStringValue(ResourceKeys.HideFieldList());
            this.SubmitParams = c.GetStringValue(ResourceKeys.FrozenFieldList());
            this.ExtraListParams = c.GetStringValue(ResourceKeys.JQGridWidth());
            this.ListExtraScript = c.GetStringValue(ResourceKeys.JQGridHeight());
            this.ListExtraHtml = c.GetStringValue(ResourceKeys.JQGridRows());
            this.ListPageEditStart = c.GetStringValue(ResourceKeys.ListPageEditStart());
            this.ListPageEdit = c.GetStringValue(ResourceKeys.ListPageEdit());
            this.ListPageDeleteStart = c.GetStringValue(ResourceKeys.ListPageDeleteStart());
            this.ListPageDeleteEnd = c.GetStringValue(ResourceKeys.ListPageDeleteEnd());
            this.ListPageMutiDeleteStart = c.GetStringValue(ResourceKeys.ListPageMutiDeleteStart());
            this.ListPageMutiDeleteEnd = c.GetStringValue(ResourceKeys.ListPageMutiDeleteEnd());
            this.ListPageExtraOne = c.GetStringValue(ResourceKeys.JQGridFormat());
            this.ListPageExtraTwo = c.GetStringValue(ResourceKeys.JQGridMaintain());
            this.ListPageExtraThree = c.GetStringValue(ResourceKeys.JQGridFreeze());
            this.ListPageExtraFour = c.GetStringValue(ResourceKeys.JQGridLockUtilNum());
            this.ListPageExtraFive = c.GetStringValue(ResourceKeys.JQGridDataHighLight());
            this.ListPageExtraSix = c.GetStringValue(ResourceKeys.JQGridDataFormat());
            this.ListPageExtraSeven = c.GetStringValue(ResourceKeys.JQGridShowFields());
            this.ListPageExtraEight = c.GetStringValue(ResourceKeys.JqGridSysOperates());
            // Enum values use TryReadEnum with a local out variable and assign only on success. A
            // missing or unreadable entry therefore leaves the property at its current value
            // instead of resetting it.
            ViewCodeTypeEnum value;
            if (this.TryReadEnum(c, ResourceKeys.JQGridCustomer(),
                out value))
            {
                this.ViewCodeType = value;
            }

            this.ViewScript = c.GetStringValue(ResourceKeys.JQGridUseCode());
            this.ViewHtml = c.GetStringValue(ResourceKeys.JQGridUseFormCode());
            DesignTypeEnum value1;
            if (this.TryReadEnum(c, ResourceKeys.CustFormDesign(),
                out value1))
            {
                this.DesignType = value1;
            }

            // ExportScript goes under JqGridExportExcel and ExportHtml under JqGridExportHtml.
            // These are separate from the ExportExcel flag bit, which uses JqGridUseExportCut.
            this.ExportScript = c.GetStringValue(ResourceKeys.JqGridExportExcel());
            this.ExportHtml = c.GetStringValue(ResourceKeys.JqGridExportHtml());
            PathSpaceTypeEnum value2;
            if (this.TryReadEnum(c, ResourceKeys.JqGridPath(),
                out value2))
            {
                this.PathSpaceType = value2;
            }

            GenerateTypeEnum value3;
            if (this.TryReadEnum(c, ResourceKeys.JQGridAutoType(), out value3))
            {
                this.GenerateType = value3;
            }

            this.OnPageLoadSetData = c.GetStringValue(ResourceKeys.OnPageLoadSetData());
            this.SubSetLoadScript = c.GetStringValue(ResourceKeys.OnPageLoadProp());
            this.SubSetSaveScript = c.GetStringValue(ResourceKeys.OnServError());
            this.SubSetDeleteScript = c.GetStringValue(ResourceKeys.OnServErrorStart());
            this.OnPageSaveOkOrCancel = c.GetStringValue(ResourceKeys.OnPageSaveOkOrCancel());
            this.OnPageSaveBeforePostData = c.GetStringValue(ResourceKeys.OnPageSaveBeforePostData());
            this.OnPageSaveCheckData = c.GetStringValue(ResourceKeys.OnPageSaveCheckData());
            this.OnPageBeforeSave = c.GetStringValue(ResourceKeys.OnPageBeforeSave());
            this.OnPageAfterSave = c.GetStringValue(ResourceKeys.OnPageAfterSave());
            // Runs after base.ReadData, so the ExportExcel bit ends up matching this boolean key
            // whatever the base read into Flags. Every other bit keeps its loaded value.
            this.SetExportExcel(c.GetBoolValue(ResourceKeys.JqGridUseExportCut()));
            this.IsTreeView = c.GetBoolValue(ResourceKeys.JqFormIsTreeView());
            this.IsMultiSelect = c.GetBoolValue(ResourceKeys.JqGridShowNotice());
            this.AutoRowCellEdit = c.GetBoolValue(ResourceKeys.JqGridAutoRowCellEdit());
            this.UseMutiSelectOperates = c.GetBoolValue(ResourceKeys.JqGridMutiSelect());
            this.RefColSno = c.GetStringValue(ResourceKeys.RefColSno());
            this.RefColValue = c.GetStringValue(ResourceKeys.RefColValue());
            this.ListLayoutHtml = c.GetStringValue(ResourceKeys.ListLayoutHtml());
            // ReportTemplate and PrintTemplate are read near the end, under OnFormValids and
            // OnFormChecks.
            this.ReportTemplate = c.GetStringValue(ResourceKeys.OnFormValids());
            this.PrintTemplate = c.GetStringValue(ResourceKeys.OnFormChecks());
            this.Alias = c.GetStringValue(ResourceKeys.DesignName());
            this.SubmitAlias = c.GetStringValue(ResourceKeys.JQGridExportNotice());
            this.SubmitHandler = c.GetStringValue(ResourceKeys.FormFileName());
            // Page size and the detail, change and operate settings have no properties, so they
            // are loaded through their Set methods.
            this.SetPageSize(c.GetIntValue(ResourceKeys.OutDays()));
            this.SetDetailTitle(c.GetStringValue(ResourceKeys.OnDays()));
            this.SetDetailHeader(c.GetStringValue(ResourceKeys.NotOutDays()));
            this.SetDetailFooter(c.GetStringValue(ResourceKeys.HolidayDays()));
            this.SetDetailLimit(c.GetIntValue(
                ResourceKeys.IsLine()
            ));
            this.SetDetailOrder(c.GetStringValue(
                ResourceKeys.SMS()
            ));
            DataChangeType value4;
            if (this.TryReadEnum(c, ResourceKeys.OnPageProject(),
                out value4))
            {
                this.SetDataChangeType(value4);
            }

            // Declared ahead of the field loop but used only by the operate-type TryReadEnum call
            // after it.
            ListCommonSysOperateType value5;
            // Each child record becomes a new SysSetFormField that reads itself and is appended in
            // source order. The list is not cleared first, so calling ReadData twice on the same
            // instance keeps both sets of fields; an empty child list adds nothing.
            foreach (IGetData item in c.GetIGetDataListValue(ResourceKeys.FormFields()))
            {
                SysSetFormField field = new SysSetFormField();
                field.ReadData(item);
                this.Fields.Add(field);
            }

            this.SetDetailFilter(c.GetStringValue(
                ResourceKeys.FixList()
            ));
            this.SetDetailScript(c.GetStringValue(ResourceKeys.DetailScript()));
            this.SetDetailStyle(c.GetStringValue(ResourceKeys.DetailStyle()));
            this.SetDetailClass(c.GetStringValue(ResourceKeys.DetailClass()));
            this.SetDetailDepth(c.GetIntValue(ResourceKeys.DetailDepth()));
            this.SetChangeScript(c.GetStringValue(ResourceKeys.ChangeScript()));
            this.SetChangeHandler(c.GetStringValue(ResourceKeys.ChangeHandler()));
            this.SetChangeCount(c.GetIntValue(
                ResourceKeys.HideInMenu()
            ));
            this.SetChangeLimit(c.GetIntValue(
                ResourceKeys.CheckPage()
            ));
            this.SetChangeFilter(c.GetStringValue(
                ResourceKeys.TopList()
            ));
            this.SetChangeStyle(c.GetStringValue(
                ResourceKeys.SubGridData()
            ));
            this.SetChangeClass(c.GetStringValue(
                ResourceKeys.SubMappingField()
            ));
            this.SetChangeDepth(c.GetIntValue(
                ResourceKeys.SubIsTopAdd()
            ));
            // Assigns the operate type only when the SubMyOperate entry reads as
            // ListCommonSysOperateType. Otherwise HasTopOperates keeps working with the previous
            // value.
            if (this.TryReadEnum(c, ResourceKeys.SubMyOperate()
                , out value5))
            {
                this.SetOperateType(value5);
            }

            this.SetOperateScript(c.GetStringValue(ResourceKeys.OnMessTitle()
                ));
            this.SetOperateHandler(c.GetStringValue(
                ResourceKeys.OnMessUrl()
            ));
            this.SetOperateFilter(c.GetStringValue(
                ResourceKeys.OnMessOpenMethod()
            ));
        }

        /// <inheritdoc/>
        internal override void WriteData(ISetData c)
        {
            // The base class writes first, then each setting of this class follows under the same
            // key ReadData reads it from.
            base.WriteData(c);

            // Properties are written through their getters, so Category and DefaultFilter go out
            // in the normalized form their setters stored.
            c.SetValue(ResourceKeys.RunBak1(), ListLevel);
            c.SetValue(ResourceKeys.RunbakSrc(), ListName);
            c.SetValue(ResourceKeys.Runat(), RunAt);
            c.SetValue(ResourceKeys.SelColor(), ListWidth);
            c.SetValue(ResourceKeys.SelstyleBak(), ListFooter);
            c.SetValue(ResourceKeys.TreeViewStyle(), HelpUrl);
            c.SetValue(ResourceKeys.Category(), Category);
            c.SetValue(ResourceKeys.OrderType(), OrderType);
            c.SetValue(ResourceKeys.IsPicBtn(), IsHidden);
            c.SetValue(ResourceKeys.Progress(), QueryScript);
            c.SetValue(ResourceKeys.FormId(), CssClass);
            c.SetValue(ResourceKeys.DealRequest(), DealRequest);
            c.SetValue(ResourceKeys.UseLocalScript(), AllowAdd);
            c.SetValue(ResourceKeys.UseAppNoCode(), AllowEdit);
            c.SetValue(ResourceKeys.IsUseCache(), RowCssRule);
            c.SetValue(ResourceKeys.SaveMethod(), ColumnCssRule);
            c.SetValue(ResourceKeys.OnFinishLoadData(), PageFinishLoadData);
            c.SetValue(ResourceKeys.OnDefaultGetParam(), OnLoadScript);
            c.SetValue(ResourceKeys.OnParentNode(), OnRowBound);
            c.SetValue(ResourceKeys.OnParentKeyField(), OnRowClick);
            c.SetValue(ResourceKeys.OnSelfRelation(), OnRowDoubleClick);
            c.SetValue(ResourceKeys.SubGridMustValues(), ToolbarHtml);
            c.SetValue(ResourceKeys.OnPageSubSetDefaultData(), SubSetDefaultScript);
            c.SetValue(ResourceKeys.OnBarType(), ExtraScriptOne);
            c.SetValue(ResourceKeys.OnFormat(), ExtraScriptTwo);
            c.SetValue(ResourceKeys.OnColumnWidth(), ExtraScriptThree);
            c.SetValue(ResourceKeys.OnParentFlush(), FooterScript);
            c.SetValue(ResourceKeys.OnShowDynWidth(), IsSearchable);
            c.SetValue(ResourceKeys.OnShowDynHeight(), DefaultFilter);
            c.SetValue(ResourceKeys.PageLinkUrl(), SearchFilter);
            c.SetValue(ResourceKeys.HtmlPreviewPath(), ExportTemplate);
            c.SetValue(ResourceKeys.IdentityField(), RowNumberField);
            c.SetValue(ResourceKeys.OnSubPageHeight(), ViewTemplate);
            c.SetValue(ResourceKeys.AppNoValue(), AppNO);
            c.SetValue(ResourceKeys.OnResultNull(), PageAfterLoadData);
            c.SetValue(ResourceKeys.OnImgDupFields(), AfterLoadFilter);
            c.SetValue(ResourceKeys.OnShareLink(), BeforeQueryScript);
            c.SetValue(ResourceKeys.OnShareTitle(), BeforeQueryParams);
            c.SetValue(ResourceKeys.OnShareImg(), AfterQueryParams);
            c.SetValue(ResourceKeys.OnShareDesc(), ExtraQueryOne);
            c.SetValue(ResourceKeys.OnShareKeyWord(), ExtraQueryTwo);
            c.SetValue(ResourceKeys.PageLoadStart(), PageLoadStart);
            c.SetValue(ResourceKeys.PageLoadEnd(), PageLoadEnd);
            c.SetValue(ResourceKeys.NativeBackScript(), ExtraOnLoad);
            c.SetValue(ResourceKeys.JQFilterSpace(), ExtraOnSave);
            c.SetValue(ResourceKeys.JQLayoutWest(), ExtraOnDelete);
            c.SetValue(ResourceKeys.JQLayoutCenter(), ExtraOnCancel);
            c.SetValue(ResourceKeys.JQLayoutWestMenu(), ExtraOnExport);
            c.SetValue(ResourceKeys.JQLayoutEastMenu(), ExtraOnImport);
            c.SetValue(ResourceKeys.OnPageDesign(), CustomButtonsOne);
            c.SetValue(ResourceKeys.FormOnInitJq(), CustomButtonsTwo);
            c.SetValue(ResourceKeys.ListPageEditUrl(), HeaderHtml);
            c.SetValue(ResourceKeys.ListPageDeleteUrl(), FooterHtml);
            c.SetValue(ResourceKeys.ListRemark(), ColumnWidthRule);
            c.SetValue(ResourceKeys.ReplaceContent(), ColumnAlignRule);
            c.SetValue(ResourceKeys.QueryInitHeight(), RowStyleRule);
            c.SetValue(ResourceKeys.ListFieldConfig(), QueryParamRule);
            c.SetValue(ResourceKeys.HideFieldList(), ExtraQueryParams);
            c.SetValue(ResourceKeys.FrozenFieldList(), SubmitParams);
            c.SetValue(ResourceKeys.JQGridWidth(), ExtraListParams);
            c.SetValue(ResourceKeys.JQGridHeight(), ListExtraScript);
            c.SetValue(ResourceKeys.JQGridRows(), ListExtraHtml);
            c.SetValue(ResourceKeys.JQGridFormat(), ListPageExtraOne);
            c.SetValue(ResourceKeys.JQGridMaintain(), ListPageExtraTwo);
            c.SetValue(ResourceKeys.JQGridFreeze(), ListPageExtraThree);
            c.SetValue(ResourceKeys.JQGridLockUtilNum(), ListPageExtraFour);
            c.SetValue(ResourceKeys.JQGridDataHighLight(), ListPageExtraFive);
            c.SetValue(ResourceKeys.JQGridDataFormat(), ListPageExtraSix);
            c.SetValue(ResourceKeys.JQGridShowFields(), ListPageExtraSeven);
            c.SetValue(ResourceKeys.JqGridSysOperates(), ListPageExtraEight);
            c.SetValue(ResourceKeys.ListPageEditStart(), ListPageEditStart);
            c.SetValue(ResourceKeys.ListPageEdit(), ListPageEdit);
            c.SetValue(ResourceKeys.ListPageDeleteStart(), ListPageDeleteStart);
            c.SetValue(ResourceKeys.ListPageDeleteEnd(), ListPageDeleteEnd);
            c.SetValue(ResourceKeys.ListPageMutiDeleteStart(), ListPageMutiDeleteStart);
            c.SetValue(ResourceKeys.ListPageMutiDeleteEnd(), ListPageMutiDeleteEnd);
            // The read side uses TryReadEnum, but WriteEnum is called for every enum property. The
            // zero value is written too when nothing was ever read.
            this.WriteEnum(c, ResourceKeys.JQGridCustomer(), ViewCodeType);
            c.SetValue(ResourceKeys.JQGridUseCode(), ViewScript);
            c.SetValue(ResourceKeys.JQGridUseFormCode(), ViewHtml);
            this.WriteEnum(c, ResourceKeys.CustFormDesign(), DesignType);
            c.SetValue(ResourceKeys.JqGridExportExcel(), ExportScript);
            c.SetValue(ResourceKeys.JqGridExportHtml(), ExportHtml);
            this.WriteEnum(c, ResourceKeys.JqGridPath(), PathSpaceType);
            this.WriteEnum(c, ResourceKeys.JQGridAutoType(),
                GenerateType);
            c.SetValue(ResourceKeys.OnPageLoadSetData(), OnPageLoadSetData);
            c.SetValue(ResourceKeys.OnPageLoadProp(), SubSetLoadScript);
            c.SetValue(ResourceKeys.OnServError(), SubSetSaveScript);
            c.SetValue(ResourceKeys.OnServErrorStart(), SubSetDeleteScript);
            c.SetValue(ResourceKeys.OnPageSaveOkOrCancel(), OnPageSaveOkOrCancel);
            c.SetValue(ResourceKeys.OnPageSaveBeforePostData(), OnPageSaveBeforePostData);
            c.SetValue(ResourceKeys.OnPageSaveCheckData(), OnPageSaveCheckData);
            c.SetValue(ResourceKeys.OnPageBeforeSave(), OnPageBeforeSave);
            c.SetValue(ResourceKeys.OnPageAfterSave(), OnPageAfterSave);
            // The boolean comes from the ExportExcel bit of base.Flags, the same bit ReadData sets
            // from this key.
            c.SetValue(ResourceKeys.JqGridUseExportCut(), this.HasExportExcel());
            c.SetValue(ResourceKeys.JqFormIsTreeView(), this.IsTreeView);
            c.SetValue(ResourceKeys.JqGridShowNotice(), IsMultiSelect);
            c.SetValue(ResourceKeys.JqGridAutoRowCellEdit(), this.AutoRowCellEdit);
            c.SetValue(ResourceKeys.JqGridMutiSelect(), this.UseMutiSelectOperates);
            c.SetValue(ResourceKeys.RefColSno(), this.RefColSno);
            c.SetValue(ResourceKeys.RefColValue(), this.RefColValue);
            c.SetValue(ResourceKeys.ListLayoutHtml(), this.ListLayoutHtml);
            c.SetValue(ResourceKeys.OnFormValids(), ReportTemplate);
            c.SetValue(ResourceKeys.OnFormChecks(), PrintTemplate);
            c.SetValue(ResourceKeys.DesignName(), this.Alias);
            c.SetValue(ResourceKeys.JQGridExportNotice(), SubmitAlias);
            c.SetValue(ResourceKeys.FormFileName(), SubmitHandler);
            // Page size and the detail, change and operate settings are fetched with their Get
            // methods because they have no properties.
            c.SetValue(ResourceKeys.OutDays(), GetPageSize());
            c.SetValue(ResourceKeys.OnDays(), GetDetailTitle());
            c.SetValue(ResourceKeys.NotOutDays(), GetDetailHeader());
            c.SetValue(ResourceKeys.HolidayDays(), GetDetailFooter());
            c.SetValue(ResourceKeys.IsLine(), GetDetailLimit());
            c.SetValue(ResourceKeys.SMS(), GetDetailOrder());
            this.WriteEnum(c, ResourceKeys.OnPageProject(), GetDataChangeType());
            // Each field writes into its own fresh ISetData made by the target, and the whole list
            // is stored under FormFields in list order. An empty Fields list yields an empty child
            // list.
            List<ISetData> fieldDatas = new List<ISetData>();
            foreach (SysSetFormField field in this.Fields)
            {
                ISetData fieldData = c.CreateISetData();
                field.WriteData(fieldData);
                fieldDatas.Add(fieldData);
            }

            c.SetISetListDataValue(ResourceKeys.FormFields(), fieldDatas);
            c.SetValue(ResourceKeys.FixList(), GetDetailFilter());
            c.SetValue(ResourceKeys.DetailScript(), GetDetailScript());
            c.SetValue(ResourceKeys.DetailStyle(), GetDetailStyle());
            c.SetValue(ResourceKeys.DetailClass(), GetDetailClass());
            c.SetValue(ResourceKeys.DetailDepth(), GetDetailDepth());
            // Written here although ReadData reads it near the top; only the key matters, not the
            // position.
            c.SetValue(ResourceKeys.NativeScript(), NativeScript);
            c.SetValue(ResourceKeys.ChangeScript(), GetChangeScript());
            c.SetValue(ResourceKeys.ChangeHandler(), GetChangeHandler());
            c.SetValue(ResourceKeys.HideInMenu(), GetChangeCount());
            c.SetValue(ResourceKeys.CheckPage(), GetChangeLimit());
            c.SetValue(ResourceKeys.TopList(), GetChangeFilter());
            c.SetValue(ResourceKeys.SubGridData(), GetChangeStyle());
            c.SetValue(ResourceKeys.SubMappingField(), GetChangeClass());
            c.SetValue(ResourceKeys.SubIsTopAdd(), GetChangeDepth());
            // Written with WriteEnum even when ReadData did not assign a value, so a round trip
            // can store an entry the source did not have.
            this.WriteEnum(c, ResourceKeys.SubMyOperate(), GetOperateType());
            c.SetValue(ResourceKeys.OnMessTitle(), GetOperateScript());
            c.SetValue(ResourceKeys.OnMessUrl(), GetOperateHandler());
            c.SetValue(ResourceKeys.OnMessOpenMethod(), GetOperateFilter());
        }

        /// <summary>
        /// 获取或设置JS脚本内容
        /// </summary>
        public string NativeScript
        {
            // Has no XmlAttribute and is persisted through the NativeScript key in ReadData and
            // WriteData.
            get { return this.nativeScript; }
            set { this.nativeScript = value; }
        }

        /// <summary>
        /// 获取或设置保存数据后脚本
        /// </summary>
        [XmlAttribute]
        public string OnPageAfterSave
        {
            get { return this.onPageAfterSave; }
            set { this.onPageAfterSave = value; }
        }

        /// <summary>
        /// 获取或设置刷新父列表列表名
        /// </summary>
        public string RefColSno
        {
            // The setter is internal, so outside the assembly the value can be read but not
            // assigned; it is stored under the RefColSno key. RefColValue, AutoRowCellEdit,
            // UseMutiSelectOperates and ListLayoutHtml follow the same pattern, with keys
            // RefColValue, JqGridAutoRowCellEdit, JqGridMutiSelect and ListLayoutHtml.
            get { return this.refColSno; }
            internal set { this.refColSno = value; }
        }

        /// <summary>
        /// 获取或设置刷新父列表列编号
        /// </summary>
        public string RefColValue
        {
            get { return this.refColValue; }
            internal set { this.refColValue = value; }
        }

        /// <summary>
        /// 获取或设置点击列单元格是否允许编辑
        /// </summary>
        public bool AutoRowCellEdit
        {
            get { return this.autoRowCellEdit; }
            internal set { this.autoRowCellEdit = value; }
        }

        /// <summary>
        /// 获取或设置页面多选操作
        /// </summary>
        public bool UseMutiSelectOperates
        {
            get { return this.useMutiSelectOperates; }
            internal set { this.useMutiSelectOperates = value; }
        }

        /// <summary>
        /// 获取或设置列表自定义内容HTML布局
        /// </summary>
        public string ListLayoutHtml
        {
            get { return this.listLayoutHtml; }
            internal set { this.listLayoutHtml = value; }
        }

        /// <summary>
        /// Adds key/value pairs to ExtraQueryParams. A null or empty dictionary leaves it
        /// untouched. Otherwise the current value first goes through
        /// SheetCodeGenerator.StripClassScript, and that stripped result, not the original text,
        /// becomes the start of the new value.
        /// </summary>
        internal void AppendExtraQueryParams(Dictionary<string, string> oDic)
        {
            if (oDic == null || oDic.Count < 1)
            {
                return;
            }

            // Any part of the old value that StripClassScript drops is lost once the property is
            // reassigned below.
            string strFilter = SheetCodeGenerator.StripClassScript(this.ExtraQueryParams);
            // When there is earlier content, a ListSeparator joins it to the new pairs. When there
            // is none, the new text starts with ListPrefix instead.
            if (!string.IsNullOrEmpty(strFilter))
            {
                strFilter = strFilter + ResourceKeys.ListSeparator();
            }
            else
            {
                strFilter = ResourceKeys.ListPrefix();
            }

            List<string> oRs = new List<string>();
            // Pairs follow the dictionary's enumeration order. A null value adds just the key and
            // KeyValueSeparator, since string concatenation treats null as empty.
            foreach (string key in oDic.Keys)
            {
                oRs.Add(key + ResourceKeys.KeyValueSeparator() + oDic[key]);
            }

            // Example: a stripped old value "p" and pairs a=1, b=2 give "p" + ListSeparator + "a"
            // + KeyValueSeparator + "1" + ListSeparator + "b" + KeyValueSeparator + "2". With no
            // old value, the same pairs follow ListPrefix.
            this.ExtraQueryParams = strFilter + string.Join(ResourceKeys.ListSeparator(), oRs);
        }

        /// <summary>
        /// Appends a ready-made string to ExtraListParams. Null or empty input leaves it unchanged.
        /// </summary>
        internal void AppendExtraListParams(string strFilter)
        {
            if (string.IsNullOrEmpty(strFilter))
            {
                return;
            }

            // The old value is replaced by its StripClassScript form before the new text is added.
            string strFirstKeys = SheetCodeGenerator.StripClassScript(this.ExtraListParams);
            // No ListPrefix is used here. With empty stripped text the result is just strFilter,
            // so "" and "y" give "y", while "x" and "y" give "x" + ListSeparator + "y".
            if (!string.IsNullOrEmpty(strFirstKeys))
            {
                strFirstKeys = strFirstKeys + ResourceKeys.ListSeparator();
            }

            this.ExtraListParams = strFirstKeys + strFilter;
        }

        /// <summary>
        /// Builds AfterQueryParams the same way AppendExtraQueryParams builds its value, but with a
        /// different test on the old value.
        /// </summary>
        internal void AppendAfterQueryParams(Dictionary<string, string> oDic)
        {
            if (oDic == null || oDic.Count < 1)
            {
                return;
            }

            string strFilter = SheetCodeGenerator.StripClassScript(this.AfterQueryParams);
            // Whether the old value is kept depends on ContainsPlaceholder, not on emptiness. When
            // it returns false, the stripped old text is discarded and the result is ListPrefix
            // followed by only the new pairs.
            if (SheetCodeGenerator.ContainsPlaceholder(strFilter))
            {
                strFilter = strFilter + ResourceKeys.ListSeparator();
            }
            else
            {
                strFilter = ResourceKeys.ListPrefix();
            }

            List<string> oRs = new List<string>();
            foreach (string key in oDic.Keys)
            {
                // Each pair is key, KeyValueSeparator and value, built in dictionary enumeration
                // order and joined with ListSeparator.
                oRs.Add(key + ResourceKeys.KeyValueSeparator() + oDic[key]);
            }

            this.AfterQueryParams = strFilter + string.Join(ResourceKeys.ListSeparator(), oRs);
        }

        /// <summary>
        /// Appends strFilter to ExtraQueryTwo. Null or empty input returns without change.
        /// </summary>
        internal void AppendExtraQueryTwo(string strFilter)
        {
            if (string.IsNullOrEmpty(strFilter))
            {
                return;
            }

            string strFirstKeys = SheetCodeGenerator.StripClassScript(this.ExtraQueryTwo);
            // Only a value that ContainsPlaceholder accepts gets a ListSeparator. Otherwise the
            // stripped text, which may be non-empty, is joined directly to strFilter, so "x" and
            // "y" become "xy".
            if (SheetCodeGenerator.ContainsPlaceholder(strFirstKeys))
            {
                strFirstKeys = strFirstKeys + ResourceKeys.ListSeparator();
            }

            this.ExtraQueryTwo = strFirstKeys + strFilter;
        }

        /// <summary>
        /// A null or empty dictionary leaves BeforeQueryParams as it is. Otherwise the property is
        /// replaced by whatever JsonSettings.MergeIntoJson returns for the current text and the
        /// pairs.
        /// </summary>
        internal void AppendBeforeQueryParams(Dictionary<string, string> oDic)
        {
            if (oDic != null && oDic.Count > 0)
            {
                this.BeforeQueryParams = JsonSettings.MergeIntoJson(this.BeforeQueryParams, oDic);
            }
        }

        /// <summary>
        /// Same pattern as AppendBeforeQueryParams, applied to QueryParamRule.
        /// </summary>
        internal void AppendQueryParamRule(Dictionary<string, string> oDic)
        {
            if (oDic != null && oDic.Count > 0)
            {
                this.QueryParamRule = JsonSettings.MergeIntoJson(this.QueryParamRule, oDic);
            }
        }

        /// <summary>
        /// Returns the Name of each form in list order, keeping duplicates and null names. A null
        /// list or a null entry throws NullReferenceException, and empty input gives an empty list.
        /// </summary>
        internal static List<string> CollectNames(List<SysSetForm> forms)
        {
            List<string> names = new List<string>();
            foreach (SysSetForm form in forms)
            {
                names.Add(form.Name);
            }

            return names;
        }

        /// <summary>
        /// Same as CollectNames but with Alias. Forms without an alias contribute null entries, so
        /// the result stays index-aligned with the input.
        /// </summary>
        internal static List<string> CollectAliases(List<SysSetForm> forms)
        {
            List<string> aliases = new List<string>();
            foreach (SysSetForm form in forms)
            {
                aliases.Add(form.Alias);
            }

            return aliases;
        }

        /// <summary>
        /// 获取或设置界面名称
        /// </summary>
        [XmlAttribute]
        public string Alias
        {
            // Persisted under the DesignName key and gathered by CollectAliases.
            get { return this.alias; }
            set { this.alias = value; }
        }

        /// <summary>
        /// SubmitAlias is stored under JQGridExportNotice, and SubmitHandler under FormFileName.
        /// </summary>
        [XmlAttribute]
        internal string SubmitAlias
        {
            get
            {
                return this.submitAlias;
            }

            set
            {
                this.submitAlias = value;
            }

        }

        [XmlAttribute]
        internal string SubmitHandler
        {
            get
            {
                return this.submitHandler;
            }

            set
            {
                this.submitHandler = value;
            }
        }

        /// <summary>
        /// 是否为主页
        /// </summary>
        public override bool IsMainPage
        {
            get
            {
                // Read-only and derived from RunAt: 0 gives true, and any other value, including a
                // negative one, gives false. It has no storage of its own, so changing RunAt
                // changes the result at once.
                return this.RunAt == 0;
            }
        }
    }
}
