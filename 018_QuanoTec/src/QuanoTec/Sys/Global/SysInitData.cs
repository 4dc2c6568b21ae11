/*
 * Builds and caches three in-memory catalogues of built-in records (free pages, themes and
 * connectors), each a Dictionary keyed by serial number. Each catalogue is filled once, on the
 * first read of its static property, by an Init method. That method calls a Common factory for
 * every entry; the factory sets the shared defaults and adds the record, and the Init method then
 * sets the per-entry fields on the returned object. The copy helpers (Get*Copy, both CopyFreePages
 * overloads, TryGetFreePage and ResolveConnector) hand out new instances filled by DeepCopy rather
 * than the cached objects. The three dictionary properties themselves are public and return the
 * cached instances. FillPageTable writes DataRows for pages a table lacks.
 */
using System;
using System.Collections.Generic;
using QuanoTec.Sys.Model;
using System.Data;
using Res = Core2.ResourceKeys;

namespace QuanoTec.Sys.Global
{
    /// <summary>
    /// sys
    /// </summary>
    public class SysInitData
    {
        /// <summary>
        /// Public static fields, neither const nor readonly, so any code can reassign them at run
        /// time. nameof yields the identifier's text, so each one starts out holding its own name:
        /// OnSysMenuChangedScript holds the string "OnSysMenuChangedScript" and AppCommonCss holds
        /// "AppCommonCss".
        /// </summary>
        public static string OnSysMenuChangedScript = nameof(OnSysMenuChangedScript);
        public static string OnSysFunctionChangedScript = nameof(OnSysFunctionChangedScript);
        public static string AppCommonCss = nameof(AppCommonCss);
        /// <summary>
        /// Compile-time constant. As with every const below, its value is copied into any assembly
        /// that references it when that assembly is built, so changing it takes effect elsewhere
        /// only after those assemblies are rebuilt.
        /// </summary>
        public const string freeControllerSNO = "SFCframework00000000000000000000";
        /// <summary>
        /// Forty-five page serial constants, the same count as the pages InitData creates. InitData
        /// keys its entries by the Res.*Sno() helpers, not by these constants, so editing a
        /// constant here does not change any dictionary key and lookups with these constants only
        /// succeed while the two agree.
        /// </summary>
        public const string FreePageSnoaudiorecord = "SFPframeworkaudiorecord000000000";
        public const string FreePageSnoaudioview = "SFPframeworkaudioview00000000000";
        public const string FreePageSnocalendarctr = "SFPframeworkcalendarctr000000000";
        public const string FreePageSnocatewin = "SFPframeworklrwin000000000000000";
        public const string FreePageSnocheckboxlist = "SFPframeworkcheckboxlist00000000";
        public const string FreePageSnocollapseitem = "SFPframeworkcollapseitem00000000";
        public const string FreePageSnocollapses = "SFPframeworkcollapses00000000000";
        public const string FreePageSnoctrdatetime = "SFPframeworkctrdatetime000000000";
        public const string FreePageSnoctrlocation = "SFPframeworkctrlocation000000000";
        public const string FreePageSnoctrsorter = "SFPframeworkctrsorter00000000000";
        public const string FreePageSnoctrtime = "SFPframeworkctrtime0000000000000";
        public const string FreePageSnoctrtxtbtn = "SFPframeworkctrtxtbtn00000000000";
        public const string FreePageSnoddbtn = "SFPframeworkddbtn000000000000000";
        public const string FreePageSnoexportxls = "SFPframeworkexportxls00000000000";
        public const string FreePageSnoframeworkcmdbutton = "SFPframeworkframeworkcmdbutton00";
        public const string FreePageSnoframeworkcmdbuttonlist = "SFPframeworkframeworkcmdbuttonli";
        public const string FreePageSnoframeworkpopmenu = "SFPframeworkframeworkpopmenu0000";
        public const string FreePageSnoframeworksearchbar = "SFPframeworkframeworksearchbar00";
        public const string FreePageSnoframeworksearchheadbar = "SFPframeworkframeworksearchheadb";
        public const string FreePageSnogridfix = "SFPframeworkgridfix0000000000000";
        public const string FreePageSnogriditem = "SFPframeworkgriditem000000000000";
        public const string FreePageSnogridview = "SFPframeworkgridview000000000000";
        public const string FreePageSnohwsignature = "SFPframeworkhwsignature000000000";
        public const string FreePageSnoimportxls = "SFPframeworkimportxls00000000000";
        public const string FreePageSnolistwin = "SFPframeworklistwin0000000000000";
        public const string FreePageSnolocationwin = "SFPframeworklocationwin000000000";
        public const string FreePageSnomdeditor = "SFPframeworkmdeditor000000000000";
        public const string FreePageSnometricsdim = "SFPframeworkmetricsdim0000000000";
        public const string FreePageSnopickerlist = "SFPframeworkpickerlist0000000000";
        public const string FreePageSnopickerwin = "SFPframeworkpickerwin00000000000";
        public const string FreePageSnoradiolist = "SFPframeworkradiolist00000000000";
        public const string FreePageSnosinglelist = "SFPframeworksinglelist0000000000";
        public const string FreePageSnostepper = "SFPframeworkstepper0000000000000";
        public const string FreePageSnotabitem = "SFPframeworktabitem0000000000000";
        public const string FreePageSnotablist = "SFPframeworktabwin00000000000000";
        public const string FreePageSnotabs = "SFPframeworktabs0000000000000000";
        public const string FreePageSnotipwin = "SFPframeworktipwin00000000000000";
        public const string FreePageSnotooltip = "SFPframeworktooltip0000000000000";
        public const string FreePageSnotreefun = "SFPframeworktreefun0000000000000";
        public const string FreePageSnotreewin = "SFPframeworktreewin0000000000000";
        public const string FreePageSnowinricheditor = "SFPframeworkwinricheditor0000000";
        public const string FreePageSnowintextarea = "SFPframeworkwintextarea000000000";
        public const string FreePageSnoxcxbutton = "SFPframeworkxcxbutton00000000000";
        public const string FreePageSnozmoperates = "SFPframeworkzmoperates0000000000";
        public const string FreePageSnozmtree = "SFPframeworkzmtree00000000000000";
        /// <summary>
        /// Eleven theme serial constants, matching in count and naming the eleven themes
        /// InitThemesData builds. The dictionary keys themselves come from helpers such as
        /// Res.BlackThemeSno(), so these strings and the keys have to be kept in step by hand for
        /// lookups that use the constants.
        /// </summary>
        public const string SetThemeSnoblack = "STblack0000000000000000000000000";
        public const string SetThemeSnobluegreen = "STbluegreen000000000000000000000";
        public const string SetThemeSnodeep_sky_blue = "STdeep_sky_blue00000000000000000";
        public const string SetThemeSnogray = "STgray00000000000000000000000000";
        public const string SetThemeSnolight_sky_blue = "STlight_sky_blue0000000000000000";
        public const string SetThemeSnomedium_blue = "STmedium_blue0000000000000000000";
        public const string SetThemeSnored = "STred000000000000000000000000000";
        public const string SetThemeSnosky_blue = "STsky_blue0000000000000000000000";
        public const string SetThemeSnosteel_blue = "STsteel_blue00000000000000000000";
        public const string SetThemeSnotechblue = "STtechblue0000000000000000000000";
        public const string SetThemeSnoyellow = "STyellow000000000000000000000000";
        /// <summary>
        /// Twenty connector serial constants. Six of them are also read through nameof in
        /// InitConnectorsData to fill Alias and Remark; nameof takes the constant's identifier, not
        /// its value, so those connectors show the identifier text rather than the serial.
        /// </summary>
        public const string SetConnectorSnobaiduBce = "SSCbaiduBce000000000000000000000";
        public const string SetConnectorSnobaiduFanyi = "SSCbaiduFanyi0000000000000000000";
        public const string SetConnectorSnobaiduMt = "SSCbaiduMt0000000000000000000000";
        public const string SetConnectorSnobaiduNlp = "SSCbaiduNlp000000000000000000000";
        public const string SetConnectorSnobaiduOcr = "SSCbaiduOcr000000000000000000000";
        public const string SetConnectorSnodashscope = "SSCdashscope00000000000000000000";
        public const string SetConnectorSnodeepseek = "SSCdeepseek000000000000000000000";
        public const string SetConnectorSnodingDing = "SSCdingDing000000000000000000000";
        public const string SetConnectorSnofeiShu = "SSCfeiShu00000000000000000000000";
        public const string SetConnectorSnoopenaiGpt = "SSCopenaiGpt00000000000000000000";
        public const string SetConnectorSnoselfModel = "SSCselfModel00000000000000000000";
        public const string SetConnectorSnozmapi = "SSCzmapi000000000000000000000000";
        public const string SetConnectorSnogitee = "SSCgitee000000000000000000000000";
        public const string SetConnectorSnoopenQq = "SSCopenQq00000000000000000000000";
        public const string SetConnectorSnoopenWeixin = "SSCopenWeixin0000000000000000000";
        public const string SetConnectorSnoweixinGzh = "SSCweixinGzh00000000000000000000";
        public const string SetConnectorSnoweixinXcx = "SSCweixinXcx00000000000000000000";
        public const string SetConnectorSnoworkWeixin = "SSCworkWeixin0000000000000000000";
        public const string SetConnectorSnoalipay = "SSCalipay00000000000000000000000";
        public const string SetConnectorSnoamap = "8036eeebdb8d40218341584bf199fd95";
        /// <summary>
        /// Backing fields for the three lazily built catalogues. Each stays null until its property
        /// getter runs the matching Init method. It is assigned only after that method has
        /// returned, so a build that throws leaves it null and the next read tries again from
        /// scratch.
        /// </summary>
        private static Dictionary<string, SysFreePage> _SysFreePageDic;
        private static Dictionary<string, SysSetTheme> _SysSetThemeDic;
        private static Dictionary<string, SysSetConnector> _SysSetConnectorDic;
        /// <summary>
        /// One lock object per catalogue, so building one dictionary never waits on the build of
        /// another: _lock guards the free pages, _lock2 the themes and _lock4 the connectors.
        /// _lock2 is also held while the theme overload of CopyFreePages enumerates the theme
        /// dictionary.
        /// </summary>
        private static object _lock = new object();
        private static object _lock2 = new object();
        private static object _lock4 = new object();
        /// <summary>
        /// Fills the given dictionary with the 45 built-in free pages in the order written. Each
        /// block calls CommonFreePage, which creates the record, sets the shared defaults, adds it
        /// under its serial and returns it; the block then overwrites the page-specific fields on
        /// that same stored instance. A repeated serial makes Dictionary.Add throw
        /// ArgumentException and stops the fill part way. When called through SysFreePageDic, the
        /// partly filled local dictionary is then discarded.
        /// </summary>
        public static void InitData(Dictionary<string, SysFreePage> list)
        {
            // Arguments in order: created tick, edited tick, enabled flag, serial, name and row
            // number. The two longs are DateTime tick counts in 100-nanosecond units (10,000,000
            // ticks to the second), turned into CreatedTime and EditTime by new DateTime(ticks).
            // Every page call here passes true and row number 0.
            SysFreePage audioRecord = CommonFreePage(list, 638339322925370000, 638805638875870000, true, Res.AudioRecordSno(), Res.AudioRecordName(), 0);
            // Alias is a literal string in every page block except one, which takes it from a Res
            // helper. FillPageRow later copies Alias into the alias column of a page table row.
            audioRecord.Alias = "音频记录";
            audioRecord.PageGroupName = Res.AudioRecordGroup();
            audioRecord.Remark = string.Empty;
            audioRecord.TemplateName = Res.AudioRecordTemplate();
            audioRecord.TemplatePath = Res.AudioRecordTemplatePath();
            // SortFields, BindingName, PageStyle, PageScript, PageHeader, PageFooter,
            // CustomTemplate and OnLoadScript are set to string.Empty in every one of the 45
            // blocks. LayoutName is also empty everywhere except the search bar page. Each value
            // is assigned explicitly, so the result does not depend on SysFreePage's own initial
            // values.
            audioRecord.LayoutName = string.Empty;
            // ParamJson comes either from a page-specific helper like this one or from one of the
            // shared helpers (DefaultParamJson, ButtonParamJson, InputParamJson, CommandParamJson,
            // ListParamJson, FileParamJson, WindowParamJson, TreeParamJson). All pages sharing a
            // helper receive whatever that helper returns, so changing one shared helper changes
            // the parameters of every page that uses it.
            audioRecord.ParamJson = Res.AudioRecordParams();
            audioRecord.QueryConditions = Res.AudioRecordQuery();
            audioRecord.SortFields = string.Empty;
            audioRecord.DataSourcePath = Res.AudioRecordDataPath();
            audioRecord.DataSourceName = Res.AudioRecordDataName();
            audioRecord.BindingName = string.Empty;
            audioRecord.PageTitle2 = string.Empty;
            audioRecord.PageStyle = string.Empty;
            audioRecord.PageScript = string.Empty;
            audioRecord.PageHeader = string.Empty;
            audioRecord.PageFooter = string.Empty;
            audioRecord.CustomTemplate = string.Empty;
            // CustomStyle is set from a helper for every page, either its own or a shared one such
            // as ExcelCustomStyle, while PageStyle stays empty throughout.
            audioRecord.CustomStyle = Res.AudioRecordStyle();
            // RemarkText comes from one of the shared helpers (CommonRemarkText, ControlText,
            // FieldControlText), from a page-specific helper, or is left empty.
            audioRecord.RemarkText = Res.CommonRemarkText();
            audioRecord.OnLoadScript = string.Empty;
            // Shares its created tick with the previous page; the call differs only in edited
            // tick, serial and name helpers. ParamJson comes from the shared DefaultParamJson
            // helper, and DataSourceName is left empty here while the previous page sets one.
            SysFreePage audioView = CommonFreePage(list, 638339322925370000, 638803278120130000, true, Res.AudioViewSno(), Res.AudioViewName(), 0);
            audioView.Alias = "音频视图";
            audioView.PageGroupName = Res.AudioViewGroup();
            audioView.Remark = string.Empty;
            audioView.TemplateName = Res.AudioViewTemplate();
            audioView.TemplatePath = Res.AudioViewTemplatePath();
            audioView.LayoutName = string.Empty;
            audioView.ParamJson = Res.DefaultParamJson();
            audioView.QueryConditions = Res.AudioViewQuery();
            audioView.SortFields = string.Empty;
            audioView.DataSourcePath = Res.AudioViewDataPath();
            audioView.DataSourceName = string.Empty;
            audioView.BindingName = string.Empty;
            audioView.PageTitle2 = string.Empty;
            audioView.PageStyle = string.Empty;
            audioView.PageScript = string.Empty;
            audioView.PageHeader = string.Empty;
            audioView.PageFooter = string.Empty;
            audioView.CustomTemplate = string.Empty;
            audioView.CustomStyle = Res.AudioViewStyle();
            audioView.RemarkText = Res.CommonRemarkText();
            audioView.OnLoadScript = string.Empty;
            // The calendar control takes its own params, query, data path and data name helpers,
            // and RemarkText from the shared ControlText helper. Checkbox, collapse item, metrics,
            // radio, single list and tab item entries use ControlText as well.
            SysFreePage calendarCtr = CommonFreePage(list, 638330766864300000, 638720338279370000, true, Res.CalendarCtrSno(), Res.CalendarCtrName(), 0);
            calendarCtr.Alias = "日历控件";
            calendarCtr.PageGroupName = Res.CalendarCtrGroup();
            calendarCtr.Remark = string.Empty;
            calendarCtr.TemplateName = Res.CalendarCtrTemplate();
            calendarCtr.TemplatePath = Res.CalendarCtrTemplatePath();
            calendarCtr.LayoutName = string.Empty;
            calendarCtr.ParamJson = Res.CalendarCtrParams();
            calendarCtr.QueryConditions = Res.CalendarCtrQuery();
            calendarCtr.SortFields = string.Empty;
            calendarCtr.DataSourcePath = Res.CalendarCtrDataPath();
            calendarCtr.DataSourceName = Res.CalendarCtrDataName();
            calendarCtr.BindingName = string.Empty;
            calendarCtr.PageTitle2 = string.Empty;
            calendarCtr.PageStyle = string.Empty;
            calendarCtr.PageScript = string.Empty;
            calendarCtr.PageHeader = string.Empty;
            calendarCtr.PageFooter = string.Empty;
            calendarCtr.CustomTemplate = string.Empty;
            calendarCtr.CustomStyle = Res.CalendarCtrStyle();
            calendarCtr.RemarkText = Res.ControlText();
            calendarCtr.OnLoadScript = string.Empty;
            // Remark is a fixed literal here rather than empty or a helper value; the tab list
            // window further down also uses a literal Remark. DataSourceName and RemarkText stay
            // empty.
            SysFreePage cateWin = CommonFreePage(list, 637998679748430000, 639039850265230000, true, Res.CateWinSno(), Res.CateWinName(), 0);
            cateWin.Alias = "类别选择窗口";
            cateWin.PageGroupName = Res.CateWinGroup();
            cateWin.Remark = "左侧类别、右侧列表";
            cateWin.TemplateName = Res.CateWinTemplate();
            cateWin.TemplatePath = Res.CateWinTemplatePath();
            cateWin.LayoutName = string.Empty;
            cateWin.ParamJson = Res.CateWinParams();
            cateWin.QueryConditions = Res.CateWinQuery();
            cateWin.SortFields = string.Empty;
            cateWin.DataSourcePath = Res.CateWinDataPath();
            cateWin.DataSourceName = string.Empty;
            cateWin.BindingName = string.Empty;
            cateWin.PageTitle2 = string.Empty;
            cateWin.PageStyle = string.Empty;
            cateWin.PageScript = string.Empty;
            cateWin.PageHeader = string.Empty;
            cateWin.PageFooter = string.Empty;
            cateWin.CustomTemplate = string.Empty;
            cateWin.CustomStyle = Res.CateWinStyle();
            cateWin.RemarkText = string.Empty;
            cateWin.OnLoadScript = string.Empty;
            // DataSourceName comes from the shared Res.ListDataSourceName() helper, which five
            // pages use: this one, the location window, the radio list, the single list and the
            // stepper. Changing that helper changes the data source name of all five.
            SysFreePage checkboxList = CommonFreePage(list, 638384871134700000, 638723042622770000, true, Res.CheckboxListSno(), Res.CheckboxListName(), 0);
            checkboxList.Alias = "多选列表";
            checkboxList.PageGroupName = Res.CheckboxListGroup();
            checkboxList.Remark = string.Empty;
            checkboxList.TemplateName = Res.CheckboxListTemplate();
            checkboxList.TemplatePath = Res.CheckboxListTemplatePath();
            checkboxList.LayoutName = string.Empty;
            checkboxList.ParamJson = Res.DefaultParamJson();
            checkboxList.QueryConditions = Res.CheckboxListQuery();
            checkboxList.SortFields = string.Empty;
            checkboxList.DataSourcePath = Res.CheckboxListDataPath();
            checkboxList.DataSourceName = Res.ListDataSourceName();
            checkboxList.BindingName = string.Empty;
            checkboxList.PageTitle2 = string.Empty;
            checkboxList.PageStyle = string.Empty;
            checkboxList.PageScript = string.Empty;
            checkboxList.PageHeader = string.Empty;
            checkboxList.PageFooter = string.Empty;
            checkboxList.CustomTemplate = string.Empty;
            checkboxList.CustomStyle = Res.CheckboxListStyle();
            checkboxList.RemarkText = Res.ControlText();
            checkboxList.OnLoadScript = string.Empty;
            // Collapse item, collapses, checkbox list, tab item and tabs all pass the same created
            // tick, so their CreatedTime values are equal. Only the edited ticks tell them apart
            // in time.
            SysFreePage collapseItem = CommonFreePage(list, 638384871134700000, 638768564525470000, true, Res.CollapseItemSno(), Res.CollapseItemName(), 0);
            collapseItem.Alias = "折叠部件";
            collapseItem.PageGroupName = Res.CollapseItemGroup();
            collapseItem.Remark = string.Empty;
            collapseItem.TemplateName = Res.CollapseItemTemplate();
            collapseItem.TemplatePath = Res.CollapseItemTemplatePath();
            collapseItem.LayoutName = string.Empty;
            collapseItem.ParamJson = Res.DefaultParamJson();
            collapseItem.QueryConditions = Res.CollapseItemQuery();
            collapseItem.SortFields = string.Empty;
            collapseItem.DataSourcePath = Res.CollapseItemDataPath();
            collapseItem.DataSourceName = Res.CollapseItemDataName();
            collapseItem.BindingName = string.Empty;
            // PageTitle2 is filled only here and in the tab item page, both from
            // Res.TabPageTitle(); every other page leaves it empty.
            collapseItem.PageTitle2 = Res.TabPageTitle();
            collapseItem.PageStyle = string.Empty;
            collapseItem.PageScript = string.Empty;
            collapseItem.PageHeader = string.Empty;
            collapseItem.PageFooter = string.Empty;
            collapseItem.CustomTemplate = string.Empty;
            collapseItem.CustomStyle = Res.CollapseItemStyle();
            collapseItem.RemarkText = Res.ControlText();
            collapseItem.OnLoadScript = string.Empty;
            // Collapses uses DefaultParamJson and the shared CommonRemarkText for RemarkText,
            // together with its own query, data path, data name and style helpers.
            SysFreePage collapses = CommonFreePage(list, 638384871134700000, 638765953327600000, true, Res.CollapsesSno(), Res.CollapsesName(), 0);
            collapses.Alias = "折叠部件组合";
            collapses.PageGroupName = Res.CollapsesGroup();
            collapses.Remark = string.Empty;
            collapses.TemplateName = Res.CollapsesTemplate();
            collapses.TemplatePath = Res.CollapsesTemplatePath();
            collapses.LayoutName = string.Empty;
            collapses.ParamJson = Res.DefaultParamJson();
            collapses.QueryConditions = Res.CollapsesQuery();
            collapses.SortFields = string.Empty;
            collapses.DataSourcePath = Res.CollapsesDataPath();
            collapses.DataSourceName = Res.CollapsesDataName();
            collapses.BindingName = string.Empty;
            collapses.PageTitle2 = string.Empty;
            collapses.PageStyle = string.Empty;
            collapses.PageScript = string.Empty;
            collapses.PageHeader = string.Empty;
            collapses.PageFooter = string.Empty;
            collapses.CustomTemplate = string.Empty;
            collapses.CustomStyle = Res.CollapsesStyle();
            collapses.RemarkText = Res.CommonRemarkText();
            collapses.OnLoadScript = string.Empty;
            // RemarkText uses the shared FieldControlText helper, as do the location control, time
            // control and location window pages.
            SysFreePage ctrDateTime = CommonFreePage(list, 638377166907670000, 639050209712770000, true, Res.CtrDateTimeSno(), Res.CtrDateTimeName(), 0);
            ctrDateTime.Alias = "日期时间控件";
            ctrDateTime.PageGroupName = Res.CtrDateTimeGroup();
            ctrDateTime.Remark = string.Empty;
            ctrDateTime.TemplateName = Res.CtrDateTimeTemplate();
            ctrDateTime.TemplatePath = Res.CtrDateTimeTemplatePath();
            ctrDateTime.LayoutName = string.Empty;
            ctrDateTime.ParamJson = Res.CtrDateTimeParams();
            ctrDateTime.QueryConditions = Res.CtrDateTimeQuery();
            ctrDateTime.SortFields = string.Empty;
            ctrDateTime.DataSourcePath = Res.CtrDateTimeDataPath();
            ctrDateTime.DataSourceName = Res.CtrDateTimeDataName();
            ctrDateTime.BindingName = string.Empty;
            ctrDateTime.PageTitle2 = string.Empty;
            ctrDateTime.PageStyle = string.Empty;
            ctrDateTime.PageScript = string.Empty;
            ctrDateTime.PageHeader = string.Empty;
            ctrDateTime.PageFooter = string.Empty;
            ctrDateTime.CustomTemplate = string.Empty;
            ctrDateTime.CustomStyle = Res.CtrDateTimeStyle();
            ctrDateTime.RemarkText = Res.FieldControlText();
            ctrDateTime.OnLoadScript = string.Empty;
            // The location control has its own params helper, unlike the date-time-related time
            // control below, which uses the shared InputParamJson.
            SysFreePage ctrLocation = CommonFreePage(list, 638382384562670000, 638989733913070000, true, Res.CtrLocationSno(), Res.CtrLocationName(), 0);
            ctrLocation.Alias = "地址控件";
            ctrLocation.PageGroupName = Res.CtrLocationGroup();
            ctrLocation.Remark = string.Empty;
            ctrLocation.TemplateName = Res.CtrLocationTemplate();
            ctrLocation.TemplatePath = Res.CtrLocationTemplatePath();
            ctrLocation.LayoutName = string.Empty;
            ctrLocation.ParamJson = Res.CtrLocationParams();
            ctrLocation.QueryConditions = Res.CtrLocationQuery();
            ctrLocation.SortFields = string.Empty;
            ctrLocation.DataSourcePath = Res.CtrLocationDataPath();
            ctrLocation.DataSourceName = Res.CtrLocationDataName();
            ctrLocation.BindingName = string.Empty;
            ctrLocation.PageTitle2 = string.Empty;
            ctrLocation.PageStyle = string.Empty;
            ctrLocation.PageScript = string.Empty;
            ctrLocation.PageHeader = string.Empty;
            ctrLocation.PageFooter = string.Empty;
            ctrLocation.CustomTemplate = string.Empty;
            ctrLocation.CustomStyle = Res.CtrLocationStyle();
            ctrLocation.RemarkText = Res.FieldControlText();
            ctrLocation.OnLoadScript = string.Empty;
            // The sorter leaves TemplatePath, QueryConditions and DataSourceName empty and takes
            // ButtonParamJson, which the search bar and the standard button page also use. Its
            // EditTime is 48,242,730,000 ticks after its CreatedTime (638532900145600000 minus
            // 638532851902870000), about 80 minutes.
            SysFreePage ctrSorter = CommonFreePage(list, 638532851902870000, 638532900145600000, true, Res.CtrSorterSno(), Res.CtrSorterName(), 0);
            ctrSorter.Alias = "排序器控件";
            ctrSorter.PageGroupName = Res.CtrSorterGroup();
            ctrSorter.Remark = string.Empty;
            ctrSorter.TemplateName = Res.CtrSorterTemplate();
            ctrSorter.TemplatePath = string.Empty;
            ctrSorter.LayoutName = string.Empty;
            ctrSorter.ParamJson = Res.ButtonParamJson();
            ctrSorter.QueryConditions = string.Empty;
            ctrSorter.SortFields = string.Empty;
            ctrSorter.DataSourcePath = Res.CtrSorterDataPath();
            ctrSorter.DataSourceName = string.Empty;
            ctrSorter.BindingName = string.Empty;
            ctrSorter.PageTitle2 = string.Empty;
            ctrSorter.PageStyle = string.Empty;
            ctrSorter.PageScript = string.Empty;
            ctrSorter.PageHeader = string.Empty;
            ctrSorter.PageFooter = string.Empty;
            ctrSorter.CustomTemplate = string.Empty;
            ctrSorter.CustomStyle = Res.CtrSorterStyle();
            ctrSorter.RemarkText = Res.CtrSorterRemarkText();
            ctrSorter.OnLoadScript = string.Empty;
            // ParamJson comes from the shared InputParamJson helper, also used by the signature
            // page. Both pages change together if that helper changes.
            SysFreePage ctrTime = CommonFreePage(list, 638377166907670000, 639051080518400000, true, Res.CtrTimeSno(), Res.CtrTimeName(), 0);
            ctrTime.Alias = "时间控件";
            ctrTime.PageGroupName = Res.CtrTimeGroup();
            ctrTime.Remark = string.Empty;
            ctrTime.TemplateName = Res.CtrTimeTemplate();
            ctrTime.TemplatePath = Res.CtrTimeTemplatePath();
            ctrTime.LayoutName = string.Empty;
            ctrTime.ParamJson = Res.InputParamJson();
            ctrTime.QueryConditions = Res.CtrTimeQuery();
            ctrTime.SortFields = string.Empty;
            ctrTime.DataSourcePath = Res.CtrTimeDataPath();
            ctrTime.DataSourceName = Res.CtrTimeDataName();
            ctrTime.BindingName = string.Empty;
            ctrTime.PageTitle2 = string.Empty;
            ctrTime.PageStyle = string.Empty;
            ctrTime.PageScript = string.Empty;
            ctrTime.PageHeader = string.Empty;
            ctrTime.PageFooter = string.Empty;
            ctrTime.CustomTemplate = string.Empty;
            ctrTime.CustomStyle = Res.CtrTimeStyle();
            ctrTime.RemarkText = Res.FieldControlText();
            ctrTime.OnLoadScript = string.Empty;
            // Remark is a literal description here, and RemarkText is empty; the template, params,
            // query, data path and style all come from its own helpers.
            SysFreePage ctrTxtBtn = CommonFreePage(list, 638475675525200000, 638477442663970000, true, Res.CtrTxtBtnSno(), Res.CtrTxtBtnName(), 0);
            ctrTxtBtn.Alias = "文本按钮";
            ctrTxtBtn.PageGroupName = Res.CtrTxtBtnGroup();
            ctrTxtBtn.Remark = "直接是文本，点击执行OnClick";
            ctrTxtBtn.TemplateName = Res.CtrTxtBtnTemplate();
            ctrTxtBtn.TemplatePath = Res.CtrTxtBtnTemplatePath();
            ctrTxtBtn.LayoutName = string.Empty;
            ctrTxtBtn.ParamJson = Res.CtrTxtBtnParams();
            ctrTxtBtn.QueryConditions = Res.CtrTxtBtnQuery();
            ctrTxtBtn.SortFields = string.Empty;
            ctrTxtBtn.DataSourcePath = Res.CtrTxtBtnDataPath();
            ctrTxtBtn.DataSourceName = string.Empty;
            ctrTxtBtn.BindingName = string.Empty;
            ctrTxtBtn.PageTitle2 = string.Empty;
            ctrTxtBtn.PageStyle = string.Empty;
            ctrTxtBtn.PageScript = string.Empty;
            ctrTxtBtn.PageHeader = string.Empty;
            ctrTxtBtn.PageFooter = string.Empty;
            ctrTxtBtn.CustomTemplate = string.Empty;
            ctrTxtBtn.CustomStyle = Res.CtrTxtBtnStyle();
            ctrTxtBtn.RemarkText = string.Empty;
            ctrTxtBtn.OnLoadScript = string.Empty;
            // The drop-down button has its own params, query and data path helpers, but RemarkText
            // and DataSourceName stay empty, as they do for the other button and command entries.
            SysFreePage ddBtn = CommonFreePage(list, 637026993820000000, 639109184252530000, true, Res.DdBtnSno(), Res.DdBtnName(), 0);
            ddBtn.Alias = "下拉按钮";
            ddBtn.PageGroupName = Res.DdBtnGroup();
            ddBtn.Remark = string.Empty;
            ddBtn.TemplateName = Res.DdBtnTemplate();
            ddBtn.TemplatePath = Res.DdBtnTemplatePath();
            ddBtn.LayoutName = string.Empty;
            ddBtn.ParamJson = Res.DdBtnParams();
            ddBtn.QueryConditions = Res.DdBtnQuery();
            ddBtn.SortFields = string.Empty;
            ddBtn.DataSourcePath = Res.DdBtnDataPath();
            ddBtn.DataSourceName = string.Empty;
            ddBtn.BindingName = string.Empty;
            ddBtn.PageTitle2 = string.Empty;
            ddBtn.PageStyle = string.Empty;
            ddBtn.PageScript = string.Empty;
            ddBtn.PageHeader = string.Empty;
            ddBtn.PageFooter = string.Empty;
            ddBtn.CustomTemplate = string.Empty;
            ddBtn.CustomStyle = Res.DdBtnStyle();
            ddBtn.RemarkText = string.Empty;
            ddBtn.OnLoadScript = string.Empty;
            // The export page and the import page further down both pass Res.FileParamJson() and
            // Res.ExcelCustomStyle(), so any change to either helper affects both.
            SysFreePage exportXls = CommonFreePage(list, 638251904586600000, 638780700851100000, true, Res.ExportXlsSno(), Res.ExportXlsName(), 0);
            exportXls.Alias = "导出Excel文件";
            exportXls.PageGroupName = Res.ExportXlsGroup();
            // Remark repeats the value of the page's own name helper. The same holds for the
            // command button, import, list window, picker list, tree function, tree window,
            // operations and tree pages, so each of their Remarks equals their Name.
            exportXls.Remark = Res.ExportXlsName();
            exportXls.TemplateName = Res.ExportXlsTemplate();
            exportXls.TemplatePath = Res.ControlText();
            exportXls.LayoutName = string.Empty;
            exportXls.ParamJson = Res.FileParamJson();
            exportXls.QueryConditions = Res.ExportXlsQuery();
            exportXls.SortFields = string.Empty;
            exportXls.DataSourcePath = Res.ExportXlsDataPath();
            exportXls.DataSourceName = string.Empty;
            exportXls.BindingName = string.Empty;
            exportXls.PageTitle2 = string.Empty;
            exportXls.PageStyle = string.Empty;
            exportXls.PageScript = string.Empty;
            exportXls.PageHeader = string.Empty;
            exportXls.PageFooter = string.Empty;
            exportXls.CustomTemplate = string.Empty;
            exportXls.CustomStyle = Res.ExcelCustomStyle();
            exportXls.RemarkText = string.Empty;
            exportXls.OnLoadScript = string.Empty;
            // ParamJson comes from the shared CommandParamJson helper, which the pop-up menu and
            // one grid page also use.
            SysFreePage cmdButton = CommonFreePage(list, 637026987650000000, 639125634180570000, true, Res.CmdButtonSno(), Res.CmdButtonName(), 0);
            cmdButton.Alias = "命令按钮";
            cmdButton.PageGroupName = Res.CmdButtonGroup();
            cmdButton.Remark = Res.CmdButtonName();
            cmdButton.TemplateName = Res.CmdButtonTemplate();
            cmdButton.TemplatePath = Res.CmdButtonTemplatePath();
            cmdButton.LayoutName = string.Empty;
            cmdButton.ParamJson = Res.CommandParamJson();
            cmdButton.QueryConditions = Res.CmdButtonQuery();
            cmdButton.SortFields = string.Empty;
            cmdButton.DataSourcePath = Res.CmdButtonDataPath();
            cmdButton.DataSourceName = string.Empty;
            cmdButton.BindingName = string.Empty;
            cmdButton.PageTitle2 = string.Empty;
            cmdButton.PageStyle = string.Empty;
            cmdButton.PageScript = string.Empty;
            cmdButton.PageHeader = string.Empty;
            cmdButton.PageFooter = string.Empty;
            cmdButton.CustomTemplate = string.Empty;
            cmdButton.CustomStyle = Res.CmdButtonStyle();
            cmdButton.RemarkText = string.Empty;
            cmdButton.OnLoadScript = string.Empty;
            // The command button list leaves TemplatePath and QueryConditions empty and shares
            // ListParamJson with the tip window page.
            SysFreePage cmdButtonList = CommonFreePage(list, 637026993820000000, 639103831111970000, true, Res.CmdButtonListSno(), Res.CmdButtonListName(), 0);
            cmdButtonList.Alias = "命令按钮列表";
            cmdButtonList.PageGroupName = Res.CmdButtonListGroup();
            cmdButtonList.Remark = string.Empty;
            cmdButtonList.TemplateName = Res.CmdButtonListTemplate();
            cmdButtonList.TemplatePath = string.Empty;
            cmdButtonList.LayoutName = string.Empty;
            cmdButtonList.ParamJson = Res.ListParamJson();
            cmdButtonList.QueryConditions = string.Empty;
            cmdButtonList.SortFields = string.Empty;
            cmdButtonList.DataSourcePath = Res.CmdButtonListDataPath();
            cmdButtonList.DataSourceName = string.Empty;
            cmdButtonList.BindingName = string.Empty;
            cmdButtonList.PageTitle2 = string.Empty;
            cmdButtonList.PageStyle = string.Empty;
            cmdButtonList.PageScript = string.Empty;
            cmdButtonList.PageHeader = string.Empty;
            cmdButtonList.PageFooter = string.Empty;
            cmdButtonList.CustomTemplate = string.Empty;
            cmdButtonList.CustomStyle = Res.CmdButtonListStyle();
            cmdButtonList.RemarkText = string.Empty;
            cmdButtonList.OnLoadScript = string.Empty;
            // The pop-up menu sets a DataSourceName from its own helper but leaves TemplatePath
            // empty. Its ParamJson is the shared CommandParamJson.
            SysFreePage popMenu = CommonFreePage(list, 637176192570000000, 638157012775770000, true, Res.PopMenuSno(), Res.PopMenuName(), 0);
            popMenu.Alias = "弹出菜单";
            popMenu.PageGroupName = Res.PopMenuGroup();
            popMenu.Remark = string.Empty;
            popMenu.TemplateName = Res.PopMenuTemplate();
            popMenu.TemplatePath = string.Empty;
            popMenu.LayoutName = string.Empty;
            popMenu.ParamJson = Res.CommandParamJson();
            popMenu.QueryConditions = Res.PopMenuQuery();
            popMenu.SortFields = string.Empty;
            popMenu.DataSourcePath = Res.PopMenuDataPath();
            popMenu.DataSourceName = Res.PopMenuDataName();
            popMenu.BindingName = string.Empty;
            popMenu.PageTitle2 = string.Empty;
            popMenu.PageStyle = string.Empty;
            popMenu.PageScript = string.Empty;
            popMenu.PageHeader = string.Empty;
            popMenu.PageFooter = string.Empty;
            popMenu.CustomTemplate = string.Empty;
            popMenu.CustomStyle = Res.PopMenuStyle();
            popMenu.RemarkText = string.Empty;
            popMenu.OnLoadScript = string.Empty;
            SysFreePage searchBar = CommonFreePage(list, 637024330670000000, 639073557439800000, true, Res.SearchBarSno(), Res.SearchBarName(), 0);
            searchBar.Alias = "查询栏";
            searchBar.PageGroupName = Res.SearchBarGroup();
            searchBar.Remark = string.Empty;
            searchBar.TemplateName = Res.SearchBarTemplate();
            searchBar.TemplatePath = string.Empty;
            // LayoutName is non-empty only here, taken from Res.SearchBarLayout(); every other
            // page clears it.
            searchBar.LayoutName = Res.SearchBarLayout();
            searchBar.ParamJson = Res.ButtonParamJson();
            searchBar.QueryConditions = Res.SearchBarQuery();
            searchBar.SortFields = string.Empty;
            searchBar.DataSourcePath = Res.SearchBarDataPath();
            searchBar.DataSourceName = Res.SearchBarDataName();
            searchBar.BindingName = string.Empty;
            searchBar.PageTitle2 = string.Empty;
            searchBar.PageStyle = string.Empty;
            searchBar.PageScript = string.Empty;
            searchBar.PageHeader = string.Empty;
            searchBar.PageFooter = string.Empty;
            searchBar.CustomTemplate = string.Empty;
            searchBar.CustomStyle = Res.SearchBarStyle();
            searchBar.RemarkText = string.Empty;
            searchBar.OnLoadScript = string.Empty;
            // The search header bar has its own params helper instead of the shared
            // ButtonParamJson that the search bar above uses. It leaves TemplatePath and
            // DataSourceName empty.
            SysFreePage searchHeadBar = CommonFreePage(list, 637026739680000000, 639107290410270000, true, Res.SearchHeadBarSno(), Res.SearchHeadBarName(), 0);
            searchHeadBar.Alias = "查询头部栏";
            searchHeadBar.PageGroupName = Res.SearchHeadBarGroup();
            searchHeadBar.Remark = string.Empty;
            searchHeadBar.TemplateName = Res.SearchHeadBarTemplate();
            searchHeadBar.TemplatePath = string.Empty;
            searchHeadBar.LayoutName = string.Empty;
            searchHeadBar.ParamJson = Res.SearchHeadBarParams();
            searchHeadBar.QueryConditions = Res.SearchHeadBarQuery();
            searchHeadBar.SortFields = string.Empty;
            searchHeadBar.DataSourcePath = Res.SearchHeadBarDataPath();
            searchHeadBar.DataSourceName = string.Empty;
            searchHeadBar.BindingName = string.Empty;
            searchHeadBar.PageTitle2 = string.Empty;
            searchHeadBar.PageStyle = string.Empty;
            searchHeadBar.PageScript = string.Empty;
            searchHeadBar.PageHeader = string.Empty;
            searchHeadBar.PageFooter = string.Empty;
            searchHeadBar.CustomTemplate = string.Empty;
            searchHeadBar.CustomStyle = Res.SearchHeadBarStyle();
            searchHeadBar.RemarkText = string.Empty;
            searchHeadBar.OnLoadScript = string.Empty;
            // Alias here comes from a Res helper, the only page where it is not a literal. This is
            // also the only page with an empty DataSourcePath, so apart from the defaults it sets
            // little beyond template, ParamJson and style.
            SysFreePage gridFix = CommonFreePage(list, 638330414814100000, 638337431364870000, true, Res.GridFixSno(), Res.GridFixName(), 0);
            gridFix.Alias = Res.GridFixAlias();
            gridFix.PageGroupName = Res.GridFixGroup();
            gridFix.Remark = string.Empty;
            gridFix.TemplateName = Res.GridFixTemplate();
            gridFix.TemplatePath = string.Empty;
            gridFix.LayoutName = string.Empty;
            gridFix.ParamJson = Res.CommandParamJson();
            gridFix.QueryConditions = string.Empty;
            gridFix.SortFields = string.Empty;
            gridFix.DataSourcePath = string.Empty;
            gridFix.DataSourceName = string.Empty;
            gridFix.BindingName = string.Empty;
            gridFix.PageTitle2 = string.Empty;
            gridFix.PageStyle = string.Empty;
            gridFix.PageScript = string.Empty;
            gridFix.PageHeader = string.Empty;
            gridFix.PageFooter = string.Empty;
            gridFix.CustomTemplate = string.Empty;
            gridFix.CustomStyle = Res.GridFixStyle();
            gridFix.RemarkText = string.Empty;
            gridFix.OnLoadScript = string.Empty;
            // The grid item leaves TemplatePath, QueryConditions and DataSourceName empty and
            // relies on its own params, data path and style helpers.
            SysFreePage gridItem = CommonFreePage(list, 638330416555200000, 638363507678030000, true, Res.GridItemSno(), Res.GridItemName(), 0);
            gridItem.Alias = "表格条目";
            gridItem.PageGroupName = Res.GridItemGroup();
            gridItem.Remark = string.Empty;
            gridItem.TemplateName = Res.GridItemTemplate();
            gridItem.TemplatePath = string.Empty;
            gridItem.LayoutName = string.Empty;
            gridItem.ParamJson = Res.GridItemParams();
            gridItem.QueryConditions = string.Empty;
            gridItem.SortFields = string.Empty;
            gridItem.DataSourcePath = Res.GridItemDataPath();
            gridItem.DataSourceName = string.Empty;
            gridItem.BindingName = string.Empty;
            gridItem.PageTitle2 = string.Empty;
            gridItem.PageStyle = string.Empty;
            gridItem.PageScript = string.Empty;
            gridItem.PageHeader = string.Empty;
            gridItem.PageFooter = string.Empty;
            gridItem.CustomTemplate = string.Empty;
            gridItem.CustomStyle = Res.GridItemStyle();
            gridItem.RemarkText = string.Empty;
            gridItem.OnLoadScript = string.Empty;
            // The grid view fills TemplatePath and QueryConditions from its own helpers, unlike
            // the two grid pages just before it.
            SysFreePage gridView = CommonFreePage(list, 638330418081230000, 638358239968030000, true, Res.GridViewSno(), Res.GridViewName(), 0);
            gridView.Alias = "表格视图";
            gridView.PageGroupName = Res.GridViewGroup();
            gridView.Remark = string.Empty;
            gridView.TemplateName = Res.GridViewTemplate();
            gridView.TemplatePath = Res.GridViewTemplatePath();
            gridView.LayoutName = string.Empty;
            gridView.ParamJson = Res.GridViewParams();
            gridView.QueryConditions = Res.GridViewQuery();
            gridView.SortFields = string.Empty;
            gridView.DataSourcePath = Res.GridViewDataPath();
            gridView.DataSourceName = string.Empty;
            gridView.BindingName = string.Empty;
            gridView.PageTitle2 = string.Empty;
            gridView.PageStyle = string.Empty;
            gridView.PageScript = string.Empty;
            gridView.PageHeader = string.Empty;
            gridView.PageFooter = string.Empty;
            gridView.CustomTemplate = string.Empty;
            gridView.CustomStyle = Res.GridViewStyle();
            gridView.RemarkText = string.Empty;
            gridView.OnLoadScript = string.Empty;
            // The signature page shares InputParamJson with the time control and takes RemarkText
            // from its own helper, one of the few pages with a dedicated RemarkText helper.
            SysFreePage hwSignature = CommonFreePage(list, 638339322925370000, 638819559520230000, true, Res.HwSignatureSno(), Res.HwSignatureName(), 0);
            hwSignature.Alias = "电子签名";
            hwSignature.PageGroupName = Res.HwSignatureGroup();
            hwSignature.Remark = string.Empty;
            hwSignature.TemplateName = Res.HwSignatureTemplate();
            hwSignature.TemplatePath = Res.HwSignatureTemplatePath();
            hwSignature.LayoutName = string.Empty;
            hwSignature.ParamJson = Res.InputParamJson();
            hwSignature.QueryConditions = Res.HwSignatureQuery();
            hwSignature.SortFields = string.Empty;
            hwSignature.DataSourcePath = Res.HwSignatureDataPath();
            hwSignature.DataSourceName = string.Empty;
            hwSignature.BindingName = string.Empty;
            hwSignature.PageTitle2 = string.Empty;
            hwSignature.PageStyle = string.Empty;
            hwSignature.PageScript = string.Empty;
            hwSignature.PageHeader = string.Empty;
            hwSignature.PageFooter = string.Empty;
            hwSignature.CustomTemplate = string.Empty;
            hwSignature.CustomStyle = Res.HwSignatureStyle();
            hwSignature.RemarkText = Res.HwSignatureRemarkText();
            hwSignature.OnLoadScript = string.Empty;
            SysFreePage importXls = CommonFreePage(list, 638251860633530000, 638254754019800000, true, Res.ImportXlsSno(), Res.ImportXlsName(), 0);
            importXls.Alias = "导入excel文档";
            importXls.PageGroupName = Res.ImportXlsGroup();
            importXls.Remark = Res.ImportXlsName();
            importXls.TemplateName = Res.ImportXlsTemplate();
            importXls.TemplatePath = Res.ControlText();
            importXls.LayoutName = string.Empty;
            importXls.ParamJson = Res.FileParamJson();
            importXls.QueryConditions = Res.ImportXlsQuery();
            importXls.SortFields = string.Empty;
            importXls.DataSourcePath = Res.ImportXlsDataPath();
            importXls.DataSourceName = string.Empty;
            importXls.BindingName = string.Empty;
            importXls.PageTitle2 = string.Empty;
            importXls.PageStyle = string.Empty;
            importXls.PageScript = string.Empty;
            importXls.PageHeader = string.Empty;
            importXls.PageFooter = string.Empty;
            importXls.CustomTemplate = string.Empty;
            importXls.CustomStyle = Res.ExcelCustomStyle();
            importXls.RemarkText = string.Empty;
            importXls.OnLoadScript = string.Empty;
            // The list window has its own params helper. Several other window pages share helpers
            // instead: the tab list and tree window use WindowParamJson.
            SysFreePage listWin = CommonFreePage(list, 637998915922700000, 638989725710130000, true, Res.ListWinSno(), Res.ListWinName(), 0);
            listWin.Alias = "列表选择窗口";
            listWin.PageGroupName = Res.ListWinGroup();
            listWin.Remark = Res.ListWinName();
            listWin.TemplateName = Res.ListWinTemplate();
            listWin.TemplatePath = Res.ListWinTemplatePath();
            listWin.LayoutName = string.Empty;
            listWin.ParamJson = Res.ListWinParams();
            listWin.QueryConditions = Res.ListWinQuery();
            listWin.SortFields = string.Empty;
            listWin.DataSourcePath = Res.ListWinDataPath();
            listWin.DataSourceName = string.Empty;
            listWin.BindingName = string.Empty;
            listWin.PageTitle2 = string.Empty;
            listWin.PageStyle = string.Empty;
            listWin.PageScript = string.Empty;
            listWin.PageHeader = string.Empty;
            listWin.PageFooter = string.Empty;
            listWin.CustomTemplate = string.Empty;
            listWin.CustomStyle = Res.ListWinStyle();
            listWin.RemarkText = string.Empty;
            listWin.OnLoadScript = string.Empty;
            // The location window uses the shared ListDataSourceName and FieldControlText helpers
            // alongside its own params, query, data path and style.
            SysFreePage locationWin = CommonFreePage(list, 638382311327700000, 638689006198900000, true, Res.LocationWinSno(), Res.LocationWinName(), 0);
            locationWin.Alias = "地点选择窗口";
            locationWin.PageGroupName = Res.LocationWinGroup();
            locationWin.Remark = string.Empty;
            locationWin.TemplateName = Res.LocationWinTemplate();
            locationWin.TemplatePath = Res.LocationWinTemplatePath();
            locationWin.LayoutName = string.Empty;
            locationWin.ParamJson = Res.LocationWinParams();
            locationWin.QueryConditions = Res.LocationWinQuery();
            locationWin.SortFields = string.Empty;
            locationWin.DataSourcePath = Res.LocationWinDataPath();
            locationWin.DataSourceName = Res.ListDataSourceName();
            locationWin.BindingName = string.Empty;
            locationWin.PageTitle2 = string.Empty;
            locationWin.PageStyle = string.Empty;
            locationWin.PageScript = string.Empty;
            locationWin.PageHeader = string.Empty;
            locationWin.PageFooter = string.Empty;
            locationWin.CustomTemplate = string.Empty;
            locationWin.CustomStyle = Res.LocationWinStyle();
            locationWin.RemarkText = Res.FieldControlText();
            locationWin.OnLoadScript = string.Empty;
            // Remark here comes from a dedicated Res.MdEditorRemark() helper, the only page whose
            // Remark has its own helper rather than a literal, the name helper or string.Empty.
            SysFreePage mdEditor = CommonFreePage(list, 638330418081230000, 638733321465500000, true, Res.MdEditorSno(), Res.MdEditorName(), 0);
            mdEditor.Alias = "Md编辑器";
            mdEditor.PageGroupName = Res.MdEditorGroup();
            mdEditor.Remark = Res.MdEditorRemark();
            mdEditor.TemplateName = Res.MdEditorTemplate();
            mdEditor.TemplatePath = Res.MdEditorTemplatePath();
            mdEditor.LayoutName = string.Empty;
            mdEditor.ParamJson = Res.DefaultParamJson();
            mdEditor.QueryConditions = Res.MdEditorQuery();
            mdEditor.SortFields = string.Empty;
            mdEditor.DataSourcePath = Res.MdEditorDataPath();
            mdEditor.DataSourceName = Res.MdEditorDataName();
            mdEditor.BindingName = string.Empty;
            mdEditor.PageTitle2 = string.Empty;
            mdEditor.PageStyle = string.Empty;
            mdEditor.PageScript = string.Empty;
            mdEditor.PageHeader = string.Empty;
            mdEditor.PageFooter = string.Empty;
            mdEditor.CustomTemplate = string.Empty;
            mdEditor.CustomStyle = Res.MdEditorStyle();
            mdEditor.RemarkText = string.Empty;
            mdEditor.OnLoadScript = string.Empty;
            // The metrics page uses DefaultParamJson and the shared ControlText for RemarkText,
            // together with its own query, data path and data name helpers.
            SysFreePage metricsDim = CommonFreePage(list, 638335674447730000, 638363336031170000, true, Res.MetricsDimSno(), Res.MetricsDimName(), 0);
            metricsDim.Alias = "度量计量单位";
            metricsDim.PageGroupName = Res.MetricsDimGroup();
            metricsDim.Remark = string.Empty;
            metricsDim.TemplateName = Res.MetricsDimTemplate();
            metricsDim.TemplatePath = Res.MetricsDimTemplatePath();
            metricsDim.LayoutName = string.Empty;
            metricsDim.ParamJson = Res.DefaultParamJson();
            metricsDim.QueryConditions = Res.MetricsDimQuery();
            metricsDim.SortFields = string.Empty;
            metricsDim.DataSourcePath = Res.MetricsDimDataPath();
            metricsDim.DataSourceName = Res.MetricsDimDataName();
            metricsDim.BindingName = string.Empty;
            metricsDim.PageTitle2 = string.Empty;
            metricsDim.PageStyle = string.Empty;
            metricsDim.PageScript = string.Empty;
            metricsDim.PageHeader = string.Empty;
            metricsDim.PageFooter = string.Empty;
            metricsDim.CustomTemplate = string.Empty;
            metricsDim.CustomStyle = Res.MetricsDimStyle();
            metricsDim.RemarkText = Res.ControlText();
            metricsDim.OnLoadScript = string.Empty;
            SysFreePage pickerList = CommonFreePage(list, 637999616355300000, 638989029192330000, true, Res.PickerListSno(), Res.PickerListName(), 0);
            // Alias is a longer descriptive literal than on the other pages. It still travels
            // unchanged into the alias column when FillPageRow builds a row.
            pickerList.Alias = "选择列表-通过设置一对多显示固定数量的设置界面上的选项";
            pickerList.PageGroupName = Res.PickerListGroup();
            pickerList.Remark = Res.PickerListName();
            pickerList.TemplateName = Res.PickerListTemplate();
            pickerList.TemplatePath = Res.PickerListTemplatePath();
            pickerList.LayoutName = string.Empty;
            pickerList.ParamJson = Res.PickerListParams();
            pickerList.QueryConditions = Res.PickerListQuery();
            pickerList.SortFields = string.Empty;
            pickerList.DataSourcePath = Res.PickerListDataPath();
            pickerList.DataSourceName = string.Empty;
            pickerList.BindingName = string.Empty;
            pickerList.PageTitle2 = string.Empty;
            pickerList.PageStyle = string.Empty;
            pickerList.PageScript = string.Empty;
            pickerList.PageHeader = string.Empty;
            pickerList.PageFooter = string.Empty;
            pickerList.CustomTemplate = string.Empty;
            pickerList.CustomStyle = Res.PickerListStyle();
            pickerList.RemarkText = Res.PickerListRemarkText();
            pickerList.OnLoadScript = string.Empty;
            // Remark repeats the same literal text as Alias, so the two fields match for this
            // page.
            SysFreePage pickerWin = CommonFreePage(list, 638475692349100000, 638690120500230000, true, Res.PickerWinSno(), Res.PickerWinName(), 0);
            pickerWin.Alias = "选择窗口";
            pickerWin.PageGroupName = Res.PickerWinGroup();
            pickerWin.Remark = "选择窗口";
            pickerWin.TemplateName = Res.PickerWinTemplate();
            pickerWin.TemplatePath = Res.PickerWinTemplatePath();
            pickerWin.LayoutName = string.Empty;
            pickerWin.ParamJson = Res.PickerWinParams();
            pickerWin.QueryConditions = Res.PickerWinQuery();
            pickerWin.SortFields = string.Empty;
            pickerWin.DataSourcePath = Res.PickerWinDataPath();
            pickerWin.DataSourceName = string.Empty;
            pickerWin.BindingName = string.Empty;
            pickerWin.PageTitle2 = string.Empty;
            pickerWin.PageStyle = string.Empty;
            pickerWin.PageScript = string.Empty;
            pickerWin.PageHeader = string.Empty;
            pickerWin.PageFooter = string.Empty;
            pickerWin.CustomTemplate = string.Empty;
            pickerWin.CustomStyle = Res.PickerWinStyle();
            pickerWin.RemarkText = string.Empty;
            pickerWin.OnLoadScript = string.Empty;
            // The radio list uses DefaultParamJson, ListDataSourceName and ControlText, the same
            // three shared helpers as the checkbox list, single list and, apart from RemarkText,
            // the stepper.
            SysFreePage radioList = CommonFreePage(list, 638384874753730000, 638723042815900000, true, Res.RadioListSno(), Res.RadioListName(), 0);
            radioList.Alias = "单选列表";
            radioList.PageGroupName = Res.RadioListGroup();
            radioList.Remark = string.Empty;
            radioList.TemplateName = Res.RadioListTemplate();
            radioList.TemplatePath = Res.RadioListTemplatePath();
            radioList.LayoutName = string.Empty;
            radioList.ParamJson = Res.DefaultParamJson();
            radioList.QueryConditions = Res.RadioListQuery();
            radioList.SortFields = string.Empty;
            radioList.DataSourcePath = Res.RadioListDataPath();
            radioList.DataSourceName = Res.ListDataSourceName();
            radioList.BindingName = string.Empty;
            radioList.PageTitle2 = string.Empty;
            radioList.PageStyle = string.Empty;
            radioList.PageScript = string.Empty;
            radioList.PageHeader = string.Empty;
            radioList.PageFooter = string.Empty;
            radioList.CustomTemplate = string.Empty;
            radioList.CustomStyle = Res.RadioListStyle();
            radioList.RemarkText = Res.ControlText();
            radioList.OnLoadScript = string.Empty;
            // The single list's EditTime is 220,622,000 ticks (about 22 seconds) after its
            // CreatedTime: 638362531699800000 minus 638362509637600000.
            SysFreePage singleList = CommonFreePage(list, 638362509637600000, 638362531699800000, true, Res.SingleListSno(), Res.SingleListName(), 0);
            singleList.Alias = "唯一列表";
            singleList.PageGroupName = Res.SingleListGroup();
            singleList.Remark = string.Empty;
            singleList.TemplateName = Res.SingleListTemplate();
            singleList.TemplatePath = Res.ControlText();
            singleList.LayoutName = string.Empty;
            singleList.ParamJson = Res.DefaultParamJson();
            singleList.QueryConditions = Res.SingleListQuery();
            singleList.SortFields = string.Empty;
            singleList.DataSourcePath = Res.SingleListDataPath();
            singleList.DataSourceName = Res.ListDataSourceName();
            singleList.BindingName = string.Empty;
            singleList.PageTitle2 = string.Empty;
            singleList.PageStyle = string.Empty;
            singleList.PageScript = string.Empty;
            singleList.PageHeader = string.Empty;
            singleList.PageFooter = string.Empty;
            singleList.CustomTemplate = string.Empty;
            singleList.CustomStyle = Res.SingleListStyle();
            singleList.RemarkText = Res.ControlText();
            singleList.OnLoadScript = string.Empty;
            // The stepper shares ListDataSourceName with the list pages but takes RemarkText from
            // its own helper.
            SysFreePage stepper = CommonFreePage(list, 638384854852600000, 638989044087970000, true, Res.StepperSno(), Res.StepperName(), 0);
            stepper.Alias = "步进器";
            stepper.PageGroupName = Res.StepperGroup();
            stepper.Remark = string.Empty;
            stepper.TemplateName = Res.StepperTemplate();
            stepper.TemplatePath = Res.StepperTemplatePath();
            stepper.LayoutName = string.Empty;
            stepper.ParamJson = Res.DefaultParamJson();
            stepper.QueryConditions = Res.StepperQuery();
            stepper.SortFields = string.Empty;
            stepper.DataSourcePath = Res.StepperDataPath();
            stepper.DataSourceName = Res.ListDataSourceName();
            stepper.BindingName = string.Empty;
            stepper.PageTitle2 = string.Empty;
            stepper.PageStyle = string.Empty;
            stepper.PageScript = string.Empty;
            stepper.PageHeader = string.Empty;
            stepper.PageFooter = string.Empty;
            stepper.CustomTemplate = string.Empty;
            stepper.CustomStyle = Res.StepperStyle();
            stepper.RemarkText = Res.StepperRemarkText();
            stepper.OnLoadScript = string.Empty;
            SysFreePage tabItem = CommonFreePage(list, 638384871134700000, 638768565088130000, true, Res.TabItemSno(), Res.TabItemName(), 0);
            tabItem.Alias = "标签条目";
            tabItem.PageGroupName = Res.TabItemGroup();
            tabItem.Remark = string.Empty;
            tabItem.TemplateName = Res.TabItemTemplate();
            tabItem.TemplatePath = Res.CommonRemarkText();
            tabItem.LayoutName = string.Empty;
            tabItem.ParamJson = Res.DefaultParamJson();
            tabItem.QueryConditions = Res.TabItemQuery();
            tabItem.SortFields = string.Empty;
            tabItem.DataSourcePath = Res.TabItemDataPath();
            tabItem.DataSourceName = Res.TabItemDataName();
            tabItem.BindingName = string.Empty;
            tabItem.PageTitle2 = Res.TabPageTitle();
            tabItem.PageStyle = string.Empty;
            tabItem.PageScript = string.Empty;
            tabItem.PageHeader = string.Empty;
            tabItem.PageFooter = string.Empty;
            tabItem.CustomTemplate = string.Empty;
            tabItem.CustomStyle = Res.TabItemStyle();
            tabItem.RemarkText = Res.ControlText();
            tabItem.OnLoadScript = string.Empty;
            // Tab list and tree window both take the shared WindowParamJson; the tab list also
            // carries a literal Remark, like the category window.
            SysFreePage tabList = CommonFreePage(list, 637998679748430000, 638688369649370000, true, Res.TabListSno(), Res.TabListName(), 0);
            tabList.Alias = "标签选择窗口";
            tabList.PageGroupName = Res.TabListGroup();
            tabList.Remark = "左侧标签、右侧列表";
            tabList.TemplateName = Res.TabListTemplate();
            tabList.TemplatePath = Res.TabListTemplatePath();
            tabList.LayoutName = string.Empty;
            tabList.ParamJson = Res.WindowParamJson();
            tabList.QueryConditions = Res.TabListQuery();
            tabList.SortFields = string.Empty;
            tabList.DataSourcePath = Res.TabListDataPath();
            tabList.DataSourceName = string.Empty;
            tabList.BindingName = string.Empty;
            tabList.PageTitle2 = string.Empty;
            tabList.PageStyle = string.Empty;
            tabList.PageScript = string.Empty;
            tabList.PageHeader = string.Empty;
            tabList.PageFooter = string.Empty;
            tabList.CustomTemplate = string.Empty;
            tabList.CustomStyle = Res.TabListStyle();
            tabList.RemarkText = string.Empty;
            tabList.OnLoadScript = string.Empty;
            // The tabs page uses DefaultParamJson and CommonRemarkText, and its own query, data
            // path, data name and style helpers.
            SysFreePage tabs = CommonFreePage(list, 638384871134700000, 638991449660500000, true, Res.TabsSno(), Res.TabsName(), 0);
            tabs.Alias = "标签集合";
            tabs.PageGroupName = Res.TabsGroup();
            tabs.Remark = string.Empty;
            tabs.TemplateName = Res.TabsTemplate();
            tabs.TemplatePath = Res.TabsTemplatePath();
            tabs.LayoutName = string.Empty;
            tabs.ParamJson = Res.DefaultParamJson();
            tabs.QueryConditions = Res.TabsQuery();
            tabs.SortFields = string.Empty;
            tabs.DataSourcePath = Res.TabsDataPath();
            tabs.DataSourceName = Res.TabsDataName();
            tabs.BindingName = string.Empty;
            tabs.PageTitle2 = string.Empty;
            tabs.PageStyle = string.Empty;
            tabs.PageScript = string.Empty;
            tabs.PageHeader = string.Empty;
            tabs.PageFooter = string.Empty;
            tabs.CustomTemplate = string.Empty;
            tabs.CustomStyle = Res.TabsStyle();
            tabs.RemarkText = Res.CommonRemarkText();
            tabs.OnLoadScript = string.Empty;
            // The tip window shares ListParamJson with the command button list; tooltip below
            // instead has its own params helper.
            SysFreePage tipWin = CommonFreePage(list, 637026993820000000, 639096940519730000, true, Res.TipWinSno(), Res.TipWinName(), 0);
            tipWin.Alias = "提示窗口";
            tipWin.PageGroupName = Res.TipWinGroup();
            tipWin.Remark = string.Empty;
            tipWin.TemplateName = Res.TipWinTemplate();
            tipWin.TemplatePath = Res.TipWinTemplatePath();
            tipWin.LayoutName = string.Empty;
            tipWin.ParamJson = Res.ListParamJson();
            tipWin.QueryConditions = Res.TipWinQuery();
            tipWin.SortFields = string.Empty;
            tipWin.DataSourcePath = Res.TipWinDataPath();
            tipWin.DataSourceName = string.Empty;
            tipWin.BindingName = string.Empty;
            tipWin.PageTitle2 = string.Empty;
            tipWin.PageStyle = string.Empty;
            tipWin.PageScript = string.Empty;
            tipWin.PageHeader = string.Empty;
            tipWin.PageFooter = string.Empty;
            tipWin.CustomTemplate = string.Empty;
            tipWin.CustomStyle = Res.TipWinStyle();
            tipWin.RemarkText = string.Empty;
            tipWin.OnLoadScript = string.Empty;
            // Tooltip leaves DataSourceName and RemarkText empty and takes template, path, params,
            // query, data path and style from its own helpers.
            SysFreePage tooltip = CommonFreePage(list, 637026993820000000, 639097736133630000, true, Res.TooltipSno(), Res.TooltipName(), 0);
            tooltip.Alias = "提示气泡窗口";
            tooltip.PageGroupName = Res.TooltipGroup();
            tooltip.Remark = string.Empty;
            tooltip.TemplateName = Res.TooltipTemplate();
            tooltip.TemplatePath = Res.TooltipTemplatePath();
            tooltip.LayoutName = string.Empty;
            tooltip.ParamJson = Res.TooltipParams();
            tooltip.QueryConditions = Res.TooltipQuery();
            tooltip.SortFields = string.Empty;
            tooltip.DataSourcePath = Res.TooltipDataPath();
            tooltip.DataSourceName = string.Empty;
            tooltip.BindingName = string.Empty;
            tooltip.PageTitle2 = string.Empty;
            tooltip.PageStyle = string.Empty;
            tooltip.PageScript = string.Empty;
            tooltip.PageHeader = string.Empty;
            tooltip.PageFooter = string.Empty;
            tooltip.CustomTemplate = string.Empty;
            tooltip.CustomStyle = Res.TooltipStyle();
            tooltip.RemarkText = string.Empty;
            tooltip.OnLoadScript = string.Empty;
            // The tree function page and the operations page near the end both use
            // Res.TreeTemplateName() and Res.TreeParamJson(). They therefore share template and
            // parameters and differ only in serial, name, Remark, data path and style.
            SysFreePage treeFun = CommonFreePage(list, 637990202697630000, 638849925690630000, true, Res.TreeFunSno(), Res.TreeFunName(), 0);
            treeFun.Alias = "树形结构数据功能";
            treeFun.PageGroupName = Res.TreeFunGroup();
            treeFun.Remark = Res.TreeFunName();
            treeFun.TemplateName = Res.TreeTemplateName();
            treeFun.TemplatePath = string.Empty;
            treeFun.LayoutName = string.Empty;
            treeFun.ParamJson = Res.TreeParamJson();
            treeFun.QueryConditions = string.Empty;
            treeFun.SortFields = string.Empty;
            treeFun.DataSourcePath = Res.TreeFunDataPath();
            treeFun.DataSourceName = string.Empty;
            treeFun.BindingName = string.Empty;
            treeFun.PageTitle2 = string.Empty;
            treeFun.PageStyle = string.Empty;
            treeFun.PageScript = string.Empty;
            treeFun.PageHeader = string.Empty;
            treeFun.PageFooter = string.Empty;
            treeFun.CustomTemplate = string.Empty;
            treeFun.CustomStyle = Res.TreeFunStyle();
            treeFun.RemarkText = string.Empty;
            treeFun.OnLoadScript = string.Empty;
            // The tree window shares WindowParamJson with the tab list and repeats its name helper
            // in Remark.
            SysFreePage treeWin = CommonFreePage(list, 637998679748430000, 638989728088330000, true, Res.TreeWinSno(), Res.TreeWinName(), 0);
            treeWin.Alias = "树形选择窗口";
            treeWin.PageGroupName = Res.TreeWinGroup();
            treeWin.Remark = Res.TreeWinName();
            treeWin.TemplateName = Res.TreeWinTemplate();
            treeWin.TemplatePath = Res.TreeWinTemplatePath();
            treeWin.LayoutName = string.Empty;
            treeWin.ParamJson = Res.WindowParamJson();
            treeWin.QueryConditions = Res.TreeWinQuery();
            treeWin.SortFields = string.Empty;
            treeWin.DataSourcePath = Res.TreeWinDataPath();
            treeWin.DataSourceName = string.Empty;
            treeWin.BindingName = string.Empty;
            treeWin.PageTitle2 = string.Empty;
            treeWin.PageStyle = string.Empty;
            treeWin.PageScript = string.Empty;
            treeWin.PageHeader = string.Empty;
            treeWin.PageFooter = string.Empty;
            treeWin.CustomTemplate = string.Empty;
            treeWin.CustomStyle = Res.TreeWinStyle();
            treeWin.RemarkText = string.Empty;
            treeWin.OnLoadScript = string.Empty;
            // The rich editor and multi-line text pages share the same Remark literal and the
            // Editor helpers for template path, query and data path, plus FileParamJson. Only
            // serial, name, template and style come from their own helpers, so a change to any
            // shared Editor helper affects both.
            SysFreePage winRichEditor = CommonFreePage(list, 638480958892130000, 638480963281230000, true, Res.WinRichEditorSno(), Res.WinRichEditorName(), 0);
            winRichEditor.Alias = "富文本编辑器";
            winRichEditor.PageGroupName = Res.WinRichEditorGroup();
            winRichEditor.Remark = "tinymce";
            winRichEditor.TemplateName = Res.WinRichEditorTemplate();
            winRichEditor.TemplatePath = Res.EditorTemplatePath();
            winRichEditor.LayoutName = string.Empty;
            winRichEditor.ParamJson = Res.FileParamJson();
            winRichEditor.QueryConditions = Res.EditorQuery();
            winRichEditor.SortFields = string.Empty;
            winRichEditor.DataSourcePath = Res.EditorDataPath();
            winRichEditor.DataSourceName = string.Empty;
            winRichEditor.BindingName = string.Empty;
            winRichEditor.PageTitle2 = string.Empty;
            winRichEditor.PageStyle = string.Empty;
            winRichEditor.PageScript = string.Empty;
            winRichEditor.PageHeader = string.Empty;
            winRichEditor.PageFooter = string.Empty;
            winRichEditor.CustomTemplate = string.Empty;
            winRichEditor.CustomStyle = Res.WinRichEditorStyle();
            winRichEditor.RemarkText = string.Empty;
            winRichEditor.OnLoadScript = string.Empty;
            // Same shared Editor helpers as the rich editor page above; only the Win-prefixed
            // template and style helpers differ.
            SysFreePage winTextArea = CommonFreePage(list, 638480828377000000, 638480958538670000, true, Res.WinTextAreaSno(), Res.WinTextAreaName(), 0);
            winTextArea.Alias = "多行文本";
            winTextArea.PageGroupName = Res.WinTextAreaGroup();
            winTextArea.Remark = "tinymce";
            winTextArea.TemplateName = Res.WinTextAreaTemplate();
            winTextArea.TemplatePath = Res.EditorTemplatePath();
            winTextArea.LayoutName = string.Empty;
            winTextArea.ParamJson = Res.FileParamJson();
            winTextArea.QueryConditions = Res.EditorQuery();
            winTextArea.SortFields = string.Empty;
            winTextArea.DataSourcePath = Res.EditorDataPath();
            winTextArea.DataSourceName = string.Empty;
            winTextArea.BindingName = string.Empty;
            winTextArea.PageTitle2 = string.Empty;
            winTextArea.PageStyle = string.Empty;
            winTextArea.PageScript = string.Empty;
            winTextArea.PageHeader = string.Empty;
            winTextArea.PageFooter = string.Empty;
            winTextArea.CustomTemplate = string.Empty;
            winTextArea.CustomStyle = Res.WinTextAreaStyle();
            winTextArea.RemarkText = string.Empty;
            winTextArea.OnLoadScript = string.Empty;
            // The standard button takes the shared ButtonParamJson and leaves TemplatePath and
            // QueryConditions empty; RemarkText comes from its own helper.
            SysFreePage xcxButton = CommonFreePage(list, 638066118127870000, 638066983461030000, true, Res.XcxButtonSno(), Res.XcxButtonName(), 0);
            xcxButton.Alias = "标准操作按钮";
            xcxButton.PageGroupName = Res.XcxButtonGroup();
            xcxButton.Remark = string.Empty;
            xcxButton.TemplateName = Res.XcxButtonTemplate();
            xcxButton.TemplatePath = string.Empty;
            xcxButton.LayoutName = string.Empty;
            xcxButton.ParamJson = Res.ButtonParamJson();
            xcxButton.QueryConditions = string.Empty;
            xcxButton.SortFields = string.Empty;
            xcxButton.DataSourcePath = Res.XcxButtonDataPath();
            xcxButton.DataSourceName = string.Empty;
            xcxButton.BindingName = string.Empty;
            xcxButton.PageTitle2 = string.Empty;
            xcxButton.PageStyle = string.Empty;
            xcxButton.PageScript = string.Empty;
            xcxButton.PageHeader = string.Empty;
            xcxButton.PageFooter = string.Empty;
            xcxButton.CustomTemplate = string.Empty;
            xcxButton.CustomStyle = Res.XcxButtonStyle();
            xcxButton.RemarkText = Res.XcxButtonRemarkText();
            xcxButton.OnLoadScript = string.Empty;
            // The operations page reuses the tree template and tree params helpers of the tree
            // function page.
            SysFreePage zmOperates = CommonFreePage(list, 637991819810830000, 638000453972630000, true, Res.ZmOperatesSno(), Res.ZmOperatesName(), 0);
            zmOperates.Alias = "操作列表";
            zmOperates.PageGroupName = Res.ZmOperatesGroup();
            zmOperates.Remark = Res.ZmOperatesName();
            zmOperates.TemplateName = Res.TreeTemplateName();
            zmOperates.TemplatePath = string.Empty;
            zmOperates.LayoutName = string.Empty;
            zmOperates.ParamJson = Res.TreeParamJson();
            zmOperates.QueryConditions = string.Empty;
            zmOperates.SortFields = string.Empty;
            zmOperates.DataSourcePath = Res.ZmOperatesDataPath();
            zmOperates.DataSourceName = string.Empty;
            zmOperates.BindingName = string.Empty;
            zmOperates.PageTitle2 = string.Empty;
            zmOperates.PageStyle = string.Empty;
            zmOperates.PageScript = string.Empty;
            zmOperates.PageHeader = string.Empty;
            zmOperates.PageFooter = string.Empty;
            zmOperates.CustomTemplate = string.Empty;
            zmOperates.CustomStyle = Res.ZmOperatesStyle();
            zmOperates.RemarkText = string.Empty;
            zmOperates.OnLoadScript = string.Empty;
            // Last page added. After it, InitData returns, and when SysFreePageDic is the caller
            // the filled dictionary is published to _SysFreePageDic.
            SysFreePage zmTree = CommonFreePage(list, 637991819329730000, 638849765891400000, true, Res.ZmTreeSno(), Res.ZmTreeName(), 0);
            zmTree.Alias = "实时树形";
            zmTree.PageGroupName = Res.ZmTreeGroup();
            zmTree.Remark = Res.ZmTreeName();
            zmTree.TemplateName = Res.ZmTreeTemplate();
            zmTree.TemplatePath = Res.ZmTreeTemplatePath();
            zmTree.LayoutName = string.Empty;
            zmTree.ParamJson = Res.ZmTreeParams();
            zmTree.QueryConditions = Res.ZmTreeQuery();
            zmTree.SortFields = string.Empty;
            zmTree.DataSourcePath = Res.ZmTreeDataPath();
            zmTree.DataSourceName = string.Empty;
            zmTree.BindingName = string.Empty;
            zmTree.PageTitle2 = string.Empty;
            zmTree.PageStyle = string.Empty;
            zmTree.PageScript = string.Empty;
            zmTree.PageHeader = string.Empty;
            zmTree.PageFooter = string.Empty;
            zmTree.CustomTemplate = string.Empty;
            zmTree.CustomStyle = Res.ZmTreeStyle();
            zmTree.RemarkText = string.Empty;
            zmTree.OnLoadScript = string.Empty;
        }
        /// <summary>
        /// Fills the dictionary with the 20 built-in connectors through CommonConnector, then sets
        /// per-connector fields on each returned instance. Every connector is enabled, gets
        /// SetRetryCount(1) and an empty Host. RowNo is 1 for the first twelve, 5 for the six that
        /// follow the zmapi entry, and 20 and 120 for the final two. A repeated serial throws from
        /// Dictionary.Add and aborts the fill.
        /// </summary>
        public static void InitConnectorsData(Dictionary<string, SysSetConnector> list)
        {
            // Arguments are created tick, edited tick, enabled flag, serial, name and RowNo 1.
            // Before these assignments run, CommonConnector has already set IsSecure, cleared the
            // credential and connection fields, and added the record under its serial.
            SysSetConnector baiduBce = CommonConnector(list, 638355768696300000, 639194663252270000, true, Res.BaiduBceSno(), Res.BaiduBceName(), 1);
            baiduBce.Alias = "百度智能云/千帆大模型平台";
            baiduBce.Remark = "https://console.bce.baidu.com/support/#/";
            baiduBce.Address = Res.AiModelAddress();
            // Extra settings go through SetExtraInfo instead of a property. One shared extra-info
            // helper serves four of the first five connectors, and another serves three of the
            // later ones, so changes to a shared helper reach every connector using it.
            baiduBce.SetExtraInfo(Res.BaiduExtraInfo());
            baiduBce.SetRetryCount(1);
            // ScriptType sorts the connectors into four groups: five AiBigModel, three
            // AddressBook, five ThirdOauth and seven None.
            baiduBce.ScriptType = SetConnectorType.AiBigModel;
            baiduBce.UserName = Res.BaiduBceUserName();
            baiduBce.Host = string.Empty;
            baiduBce.Extension = Res.BaiduBceExtension();
            baiduBce.Title = Res.BaiduBceTitle();
            SysSetConnector baiduFanyi = CommonConnector(list, 638344373559670000, 638718440081070000, true, Res.BaiduFanyiSno(), Res.BaiduFanyiName(), 1);
            // nameof here yields the constant's identifier text, so Alias and Remark hold the
            // identifier rather than the serial value the constant stores.
            baiduFanyi.Alias = nameof(SetConnectorSnobaiduFanyi);
            baiduFanyi.Remark = nameof(SetConnectorSnobaiduFanyi);
            // Address stays empty for most connectors. Those that set it use a helper such as
            // AiModelAddress, PlatformAddress or a connector-specific one, and ResolveConnector
            // later rewrites the package name inside whatever Address holds.
            baiduFanyi.Address = string.Empty;
            baiduFanyi.SetExtraInfo(Res.BaiduFanyiExtraInfo());
            baiduFanyi.SetRetryCount(1);
            baiduFanyi.ScriptType = SetConnectorType.None;
            baiduFanyi.UserName = Res.BaiduFanyiUserName();
            baiduFanyi.Host = string.Empty;
            baiduFanyi.Extension = Res.BaiduFanyiExtension();
            baiduFanyi.Title = string.Empty;
            // Typed None, yet it fills Address and Title from shared helpers, which the OCR
            // connector below also uses.
            SysSetConnector baiduMt = CommonConnector(list, 638355768696300000, 638811917311070000, true, Res.BaiduMtSno(), Res.BaiduMtName(), 1);
            baiduMt.Alias = "百度机器翻译";
            baiduMt.Remark = "https://console.bce.baidu.com/support/#/api?product=mt";
            baiduMt.Address = Res.BaiduAddress();
            baiduMt.SetExtraInfo(Res.BaiduExtraInfo());
            baiduMt.SetRetryCount(1);
            baiduMt.ScriptType = SetConnectorType.None;
            baiduMt.UserName = Res.BaiduMtUserName();
            baiduMt.Host = string.Empty;
            baiduMt.Extension = Res.BaiduMtExtension();
            baiduMt.Title = Res.BaiduTitle();
            // Another nameof-based Alias and Remark. Address is empty but Title comes from its own
            // helper.
            SysSetConnector baiduNlp = CommonConnector(list, 638355768696300000, 638775648641170000, true, Res.BaiduNlpSno(), Res.BaiduNlpName(), 1);
            baiduNlp.Alias = nameof(SetConnectorSnobaiduNlp);
            baiduNlp.Remark = nameof(SetConnectorSnobaiduNlp);
            baiduNlp.Address = string.Empty;
            baiduNlp.SetExtraInfo(Res.BaiduExtraInfo());
            baiduNlp.SetRetryCount(1);
            baiduNlp.ScriptType = SetConnectorType.None;
            baiduNlp.UserName = Res.BaiduNlpUserName();
            baiduNlp.Host = string.Empty;
            baiduNlp.Extension = Res.BaiduNlpExtension();
            baiduNlp.Title = Res.BaiduNlpTitle();
            // Alias and Remark are the same literal, and Address and Title come from the same
            // shared helpers as the connector two entries above.
            SysSetConnector baiduOcr = CommonConnector(list, 638355768696300000, 638502440154230000, true, Res.BaiduOcrSno(), Res.BaiduOcrName(), 1);
            baiduOcr.Alias = "百度 OCR";
            baiduOcr.Remark = "百度 OCR";
            baiduOcr.Address = Res.BaiduAddress();
            baiduOcr.SetExtraInfo(Res.BaiduExtraInfo());
            baiduOcr.SetRetryCount(1);
            baiduOcr.ScriptType = SetConnectorType.None;
            baiduOcr.UserName = Res.BaiduOcrUserName();
            baiduOcr.Host = string.Empty;
            baiduOcr.Extension = Res.BaiduOcrExtension();
            baiduOcr.Title = Res.BaiduTitle();
            // Remark holds a long free-text note rather than a short label. Address and Title come
            // from the shared AiModelAddress and AiModelTitle helpers used by the other AI
            // entries.
            SysSetConnector dashscope = CommonConnector(list, 638355768696300000, 639197298610500000, true, Res.DashscopeSno(), Res.DashscopeName(), 1);
            dashscope.Alias = "通义千问";
            dashscope.Remark = "流式输出，通过多次接受者处理，追加到HistoryLog，最后输出相当于全文。发单次Q全文，按段流式输出。with stream=true;output=MessageOutput[]=outputResults;PostResult";
            dashscope.Address = Res.AiModelAddress();
            dashscope.SetExtraInfo(Res.DashscopeExtraInfo());
            dashscope.SetRetryCount(1);
            dashscope.ScriptType = SetConnectorType.AiBigModel;
            dashscope.UserName = Res.DashscopeUserName();
            dashscope.Host = string.Empty;
            dashscope.Extension = Res.DashscopeExtension();
            dashscope.Title = Res.AiModelTitle();
            // An AiBigModel connector with nameof-based Alias and Remark. Its Address and Title
            // come from the same shared AI helpers as the entry above, while extra info, UserName
            // and Extension come from its own helpers.
            SysSetConnector deepseek = CommonConnector(list, 638355768696300000, 639194645175130000, true, Res.DeepseekSno(), Res.DeepseekName(), 1);
            deepseek.Alias = nameof(SetConnectorSnodeepseek);
            deepseek.Remark = nameof(SetConnectorSnodeepseek);
            deepseek.Address = Res.AiModelAddress();
            deepseek.SetExtraInfo(Res.DeepseekExtraInfo());
            deepseek.SetRetryCount(1);
            deepseek.ScriptType = SetConnectorType.AiBigModel;
            deepseek.UserName = Res.DeepseekUserName();
            deepseek.Host = string.Empty;
            deepseek.Extension = Res.DeepseekExtension();
            deepseek.Title = Res.AiModelTitle();
            // First of three AddressBook connectors. All three leave Address empty; two take
            // Res.AddressBookTitle() and the one after this takes its own title helper.
            SysSetConnector dingDing = CommonConnector(list, 638302009713900000, 638327829235370000, true, Res.DingDingSno(), Res.DingDingName(), 1);
            dingDing.Alias = nameof(SetConnectorSnodingDing);
            dingDing.Remark = nameof(SetConnectorSnodingDing);
            dingDing.Address = string.Empty;
            dingDing.SetExtraInfo(Res.DingDingExtraInfo());
            dingDing.SetRetryCount(1);
            dingDing.ScriptType = SetConnectorType.AddressBook;
            dingDing.UserName = Res.DingDingUserName();
            dingDing.Host = string.Empty;
            dingDing.Extension = Res.DingDingExtension();
            dingDing.Title = Res.AddressBookTitle();
            // An AddressBook connector with the same literal in Alias and Remark and a dedicated
            // title helper.
            SysSetConnector feiShu = CommonConnector(list, 638309686779170000, 638327839687400000, true, Res.FeiShuSno(), Res.FeiShuName(), 1);
            feiShu.Alias = "飞书";
            feiShu.Remark = "飞书";
            feiShu.Address = string.Empty;
            feiShu.SetExtraInfo(Res.FeiShuExtraInfo());
            feiShu.SetRetryCount(1);
            feiShu.ScriptType = SetConnectorType.AddressBook;
            feiShu.UserName = Res.FeiShuUserName();
            feiShu.Host = string.Empty;
            feiShu.Extension = Res.FeiShuExtension();
            feiShu.Title = Res.FeiShuTitle();
            // Typed AiBigModel with the shared AiModelTitle, but its Address is empty, unlike the
            // first three AiBigModel entries.
            SysSetConnector amap = CommonConnector(list, 638355768696300000, 639194653955570000, true, Res.AmapSno(), Res.AmapName(), 1);
            amap.Alias = "高德";
            amap.Remark = "高德";
            amap.Address = string.Empty;
            amap.SetExtraInfo(Res.AmapExtraInfo());
            amap.SetRetryCount(1);
            amap.ScriptType = SetConnectorType.AiBigModel;
            amap.UserName = Res.AmapUserName();
            amap.Host = string.Empty;
            amap.Extension = Res.AmapExtension();
            amap.Title = Res.AiModelTitle();
            // Another AiBigModel entry with an empty Address and the shared AiModelTitle; its
            // extra info, UserName and Extension come from its own helpers.
            SysSetConnector selfModel = CommonConnector(list, 638355768696300000, 639194654653270000, true, Res.SelfModelSno(), Res.SelfModelName(), 1);
            selfModel.Alias = "百度千帆第三方模型";
            selfModel.Remark = "https://console.bce.baidu.com/support/#/";
            selfModel.Address = string.Empty;
            selfModel.SetExtraInfo(Res.SelfModelExtraInfo());
            selfModel.SetRetryCount(1);
            selfModel.ScriptType = SetConnectorType.AiBigModel;
            selfModel.UserName = Res.SelfModelUserName();
            selfModel.Host = string.Empty;
            selfModel.Extension = Res.SelfModelExtension();
            selfModel.Title = Res.AiModelTitle();
            SysSetConnector zmapi = CommonConnector(list, 638344373559670000, 638664935724530000, true, Res.ZmapiSno(), Res.ZmapiName(), 1);
            // Example of the nameof pattern: Alias and Remark both become the text
            // "SetConnectorSnozmapi", the identifier of the constant, not its serial value.
            // Address uses PlatformAddress, which the RowNo 20 connector also uses.
            zmapi.Alias = nameof(SetConnectorSnozmapi);
            zmapi.Remark = nameof(SetConnectorSnozmapi);
            zmapi.Address = Res.PlatformAddress();
            zmapi.SetExtraInfo(Res.ZmapiExtraInfo());
            zmapi.SetRetryCount(1);
            zmapi.ScriptType = SetConnectorType.None;
            zmapi.UserName = Res.ZmapiUserName();
            zmapi.Host = string.Empty;
            zmapi.Extension = Res.ZmapiExtension();
            zmapi.Title = string.Empty;
            // RowNo 5 starts here and covers six connectors; the first five are ThirdOauth and the
            // sixth is AddressBook.
            SysSetConnector gitee = CommonConnector(list, 638314911643730000, 638326438800000000, true, Res.GiteeSno(), Res.GiteeName(), 5);
            gitee.Alias = "码云";
            gitee.Remark = "码云";
            gitee.Address = string.Empty;
            gitee.SetExtraInfo(Res.GiteeExtraInfo());
            gitee.SetRetryCount(1);
            gitee.ScriptType = SetConnectorType.ThirdOauth;
            gitee.UserName = Res.GiteeUserName();
            gitee.Host = string.Empty;
            gitee.Extension = Res.GiteeExtension();
            gitee.Title = string.Empty;
            // A ThirdOauth entry with the same literal in Alias and Remark, and empty Address and
            // Title.
            SysSetConnector openQq = CommonConnector(list, 638314911643730000, 638326099138170000, true, Res.OpenQqSno(), Res.OpenQqName(), 5);
            openQq.Alias = "QQ 开放平台";
            openQq.Remark = "QQ 开放平台";
            openQq.Address = string.Empty;
            openQq.SetExtraInfo(Res.OpenQqExtraInfo());
            openQq.SetRetryCount(1);
            openQq.ScriptType = SetConnectorType.ThirdOauth;
            openQq.UserName = Res.OpenQqUserName();
            openQq.Host = string.Empty;
            openQq.Extension = Res.OpenQqExtension();
            openQq.Title = string.Empty;
            // The first of three connectors sharing one extra-info helper; its Address and Title
            // stay empty.
            SysSetConnector openWeixin = CommonConnector(list, 638314911643730000, 638326099234270000, true, Res.OpenWeixinSno(), Res.OpenWeixinName(), 5);
            openWeixin.Alias = "微信开放平台";
            openWeixin.Remark = "微信开放平台";
            openWeixin.Address = string.Empty;
            openWeixin.SetExtraInfo(Res.WeixinExtraInfo());
            openWeixin.SetRetryCount(1);
            openWeixin.ScriptType = SetConnectorType.ThirdOauth;
            openWeixin.UserName = Res.OpenWeixinUserName();
            openWeixin.Host = string.Empty;
            openWeixin.Extension = Res.OpenWeixinExtension();
            openWeixin.Title = string.Empty;
            // The only ThirdOauth connector with a non-empty Address and Title, both from its own
            // helpers.
            SysSetConnector weixinGzh = CommonConnector(list, 638314911643730000, 638775673067330000, true, Res.WeixinGzhSno(), Res.WeixinGzhName(), 5);
            weixinGzh.Alias = "微信公众号";
            weixinGzh.Remark = "微信公众号";
            weixinGzh.Address = Res.WeixinGzhAddress();
            weixinGzh.SetExtraInfo(Res.WeixinExtraInfo());
            weixinGzh.SetRetryCount(1);
            weixinGzh.ScriptType = SetConnectorType.ThirdOauth;
            weixinGzh.UserName = Res.WeixinGzhUserName();
            weixinGzh.Host = string.Empty;
            weixinGzh.Extension = Res.WeixinGzhExtension();
            weixinGzh.Title = Res.WeixinGzhTitle();
            // Shares the extra-info helper with the two entries above; Address and Title stay
            // empty.
            SysSetConnector weixinXcx = CommonConnector(list, 638314911643730000, 638774541348200000, true, Res.WeixinXcxSno(), Res.WeixinXcxName(), 5);
            weixinXcx.Alias = "微信小程序";
            weixinXcx.Remark = "微信小程序";
            weixinXcx.Address = string.Empty;
            weixinXcx.SetExtraInfo(Res.WeixinExtraInfo());
            weixinXcx.SetRetryCount(1);
            weixinXcx.ScriptType = SetConnectorType.ThirdOauth;
            weixinXcx.UserName = Res.WeixinXcxUserName();
            weixinXcx.Host = string.Empty;
            weixinXcx.Extension = Res.WeixinXcxExtension();
            weixinXcx.Title = string.Empty;
            // Last RowNo 5 entry and the third AddressBook connector, using the shared
            // AddressBookTitle like the first one.
            SysSetConnector workWeixin = CommonConnector(list, 638314911643730000, 638327829538330000, true, Res.WorkWeixinSno(), Res.WorkWeixinName(), 5);
            workWeixin.Alias = "企业微信";
            workWeixin.Remark = "企业微信";
            workWeixin.Address = string.Empty;
            workWeixin.SetExtraInfo(Res.WorkWeixinExtraInfo());
            workWeixin.SetRetryCount(1);
            workWeixin.ScriptType = SetConnectorType.AddressBook;
            workWeixin.UserName = Res.WorkWeixinUserName();
            workWeixin.Host = string.Empty;
            workWeixin.Extension = Res.WorkWeixinExtension();
            workWeixin.Title = Res.AddressBookTitle();
            // RowNo 20, nameof-based Alias and Remark, and Address from PlatformAddress shared
            // with zmapi.
            SysSetConnector alipay = CommonConnector(list, 638344373559670000, 638752961901300000, true, Res.AlipaySno(), Res.AlipayName(), 20);
            alipay.Alias = nameof(SetConnectorSnoalipay);
            alipay.Remark = nameof(SetConnectorSnoalipay);
            alipay.Address = Res.PlatformAddress();
            alipay.SetExtraInfo(Res.AlipayExtraInfo());
            alipay.SetRetryCount(1);
            alipay.ScriptType = SetConnectorType.None;
            alipay.UserName = Res.AlipayUserName();
            alipay.Host = string.Empty;
            alipay.Extension = Res.AlipayExtension();
            alipay.Title = string.Empty;
            // Final connector: RowNo 120, ScriptType None, Remark, Address and Title all empty.
            SysSetConnector bailian = CommonConnector(list, 638506809994830000, 638506818472230000, true, Res.BailianSno(), Res.BailianName(), 120);
            bailian.Alias = "阿里百炼";
            bailian.Remark = string.Empty;
            bailian.Address = string.Empty;
            bailian.SetExtraInfo(Res.BailianExtraInfo());
            bailian.SetRetryCount(1);
            bailian.ScriptType = SetConnectorType.None;
            bailian.UserName = Res.BailianUserName();
            bailian.Host = string.Empty;
            bailian.Extension = Res.BailianExtension();
            bailian.Title = string.Empty;
        }
        /// <summary>
        /// Builds the free-page catalogue lazily with double-checked locking. The outer null test
        /// skips the lock once the dictionary exists; the inner test stops a thread that waited on
        /// the lock from building it a second time. Every later read returns the same instance, so
        /// edits made through it change the defaults that all copy helpers hand out.
        /// </summary>
        public static Dictionary<string, SysFreePage> SysFreePageDic
        {
            get
            {
                if (_SysFreePageDic == null)
                {
                    lock (_lock)
                    {
                        if (_SysFreePageDic == null)
                        {
                            // The fill goes into a local and is stored only after InitData
                            // returns, so the field never refers to a half-filled dictionary. If
                            // InitData throws, the field stays null and the lock statement
                            // releases _lock on the way out.
                            var init = new Dictionary<string, SysFreePage>();
                            InitData(init);
                            _SysFreePageDic = init;
                        }
                    }
                }
                return _SysFreePageDic;
            }
        }
        /// <summary>
        /// Same lazy pattern for themes under _lock2, filled by InitThemesData. The theme overload
        /// of CopyFreePages reads this property before it takes _lock2, so any pending build
        /// finishes first.
        /// </summary>
        public static Dictionary<string, SysSetTheme> SysSetThemeDic
        {
            get
            {
                if (_SysSetThemeDic == null)
                {
                    lock (_lock2)
                    {
                        if (_SysSetThemeDic == null)
                        {
                            var init = new Dictionary<string, SysSetTheme>();
                            InitThemesData(init);
                            _SysSetThemeDic = init;
                        }
                    }
                }
                return _SysSetThemeDic;
            }
        }
        /// <summary>
        /// Same lazy pattern for connectors under _lock4, filled by InitConnectorsData.
        /// GetConnectorCopy, and through it ResolveConnector, read it.
        /// </summary>
        public static Dictionary<string, SysSetConnector> SysSetConnectorDic
        {
            get
            {
                if (_SysSetConnectorDic == null)
                {
                    lock (_lock4)
                    {
                        if (_SysSetConnectorDic == null)
                        {
                            var init = new Dictionary<string, SysSetConnector>();
                            InitConnectorsData(init);
                            _SysSetConnectorDic = init;
                        }
                    }
                }
                return _SysSetConnectorDic;
            }
        }
        /// <summary>
        /// Creates one connector with shared defaults, adds it to the dictionary under sno and
        /// returns that same instance for the caller to finish. new DateTime(long) throws
        /// ArgumentOutOfRangeException for a negative tick or one beyond DateTime.MaxValue.Ticks. A
        /// duplicate sno throws ArgumentException and a null sno ArgumentNullException from
        /// Dictionary.Add.
        /// </summary>
        private static SysSetConnector CommonConnector(
            Dictionary<string, SysSetConnector> list,
            long idtTick,
            long edtTick,
            bool acv,
            string sno,
            string name,
            int rno)
        {
            var model = new SysSetConnector();
            // Both times come from the raw tick counts with DateTimeKind.Unspecified; a gap of
            // 10,000,000 ticks between the two values is one second.
            model.CreatedTime = new DateTime(idtTick);
            model.EditTime = new DateTime(edtTick);
            model.IsEnabled = acv;
            model.SerialNo = sno;
            model.Name = name;
            model.RowNo = rno;
            // Every connector starts with IsSecure true, category None, Timeout 0, Flags and
            // Sequence 0, and with Password, Code, connection string, provider, account and
            // version empty. InitConnectorsData never sets Password or the connection string
            // afterwards.
            model.SetIsSecure(true);
            model.ExtraJson = string.Empty;
            model.Flags = 0;
            model.Server = string.Empty;
            model.Database = string.Empty;
            model.ConnectorCategory = ConnectorCatagoryType.None;
            model.Password = string.Empty;
            model.Code = string.Empty;
            model.Sequence = 0;
            model.SetTimeout(0);
            model.SetConnectionString(string.Empty);
            model.SetProviderName(string.Empty);
            model.SetAccount(string.Empty);
            model.SetVersion(string.Empty);
            // The add comes after all defaults, so a duplicate serial throws without touching the
            // dictionary. The caller's later assignments go to the very object now stored under
            // sno.
            list.Add(sno, model);

            return model;
        }
        /// <summary>
        /// 通用免费页面定义
        /// </summary>
        public static SysFreePage CommonFreePage(
            Dictionary<string, SysFreePage> list,
            long idt,
            long edt,
            bool acv,
            string sno,
            string name,
            int rno)
        {
            // Builds one free page with the shared defaults, adds it to the given dictionary under
            // sno and returns it for the caller to finish. Every page made here is IsSystem with
            // FreeType 1, VueClient view code type, DesignType None and GenerateType Inherit.
            // ViewCode is set to null, while the other text fields get string.Empty.
            var model = new SysFreePage();
            model.CreatedTime = new DateTime(idt);
            model.EditTime = new DateTime(edt);
            model.IsEnabled = acv;
            model.SerialNo = sno;
            model.Name = name;
            model.RowNo = rno;
            model.SortIndex = 0;
            model.PageCode2 = string.Empty;
            // RouteKey takes the Res empty-key helper, the same helper FillPageRow writes into the
            // free-must column.
            model.RouteKey = Res.KeyValueEmpty();
            model.IsSystem = true;
            model.FreeType = 1;
            model.CustomScript = string.Empty;
            model.ViewCode = null;
            model.ViewCodeType = ViewCodeTypeEnum.VueClient;
            model.QueryLabel = string.Empty;
            model.DesignType = DesignTypeEnum.None;
            model.GenerateType = GenerateTypeEnum.Inherit;
            model.ExtraJson = string.Empty;
            model.Flags = 0;
            model.ScriptType = 0;
            model.ExtraText = string.Empty;
            model.InitScript = string.Empty;
            model.AfterLoadScript = string.Empty;
            // Max rows, row filter, SQL text and SQL parameters go through setter methods rather
            // than properties, starting at zero and empty.
            model.SetMaxRows(0);
            model.SetRowFilter(string.Empty);
            model.SetSqlText(string.Empty);
            model.SetSqlParams(string.Empty);
            // Dictionary.Add throws ArgumentException on a serial already present, so every page
            // block needs a distinct serial helper value.
            list.Add(sno, model);

            return model;
        }
        /// <summary>
        /// Appends a row for each cached page whose serial is not yet in the table's serial column
        /// and leaves existing rows as they are, so a second run adds nothing. Each check is a
        /// linear scan, so the cost grows with pages times rows: 45 pages against a 100-row table
        /// is up to 4,500 cell comparisons.
        /// </summary>
        internal static void FillPageTable(DataTable data)
        {
            var list = SysFreePageDic;
            foreach (var k in list.Keys)
            {
                // Rows added earlier in this loop are scanned too, but since dictionary keys are
                // distinct they never match a later key.
                if (!ContainsRow(data, k))
                {
                    // NewRow uses the table's schema. Every column FillPageRow writes must exist
                    // or the DataRow indexer throws ArgumentException, and the row joins the table
                    // only at Rows.Add.
                    var daNew = data.NewRow();
                    FillPageRow(daNew, list[k]);
                    data.Rows.Add(daNew);
                }
            }
        }
        /// <summary>
        /// Tops up the caller's list with copies of every cached page whose serial it lacks. Items
        /// already in the list are kept as they are, so a caller's edited version of a built-in
        /// page wins over the default. Example: a list holding two built-in pages ends with those
        /// two plus 43 new copies.
        /// </summary>
        internal static void CopyFreePages(List<SysFreePage> list)
        {
            var dic = SysFreePageDic;
            foreach (var k in dic.Keys)
            {
                if (!ContainsSno(list, k))
                {
                    var it = new SysFreePage();
                    // DeepCopy fills a fresh SysFreePage from the cached one and only the fresh
                    // object goes into the list. Adding the cached instance itself would let edits
                    // through the list change the catalogue for everyone.
                    dic[k].DeepCopy(it);
                    list.Add(it);
                }
            }
        }
        /// <summary>
        /// Linear scan using ordinal, case-sensitive string equality. A null item in the list
        /// throws NullReferenceException when SerialNo is read.
        /// </summary>
        private static bool ContainsSno(List<SysFreePage> list, string sno)
        {
            foreach (var item in list)
            {
                if (item.SerialNo == sno)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Maps one page onto the columns of a page-table row, with every column name from a Res
        /// helper. The serial is written to both the serial and free-serial columns, and Name to
        /// the name, base database name and base table columns. The controller serial and base
        /// serial come from Res helpers and are the same for every page.
        /// </summary>
        private static void FillPageRow(DataRow daNew, SysFreePage it)
        {
            daNew[Res.ColumnSno()] = it.SerialNo;
            daNew[Res.ColumnName()] = it.Name;
            daNew[Res.ColumnControllerSno()] = Res.FrameworkControllerSno();
            daNew[Res.ColumnPropertySno()] = string.Empty;
            daNew[Res.ColumnAlias()] = it.Alias;
            // IsSystem is written as the integer 1, regardless of the page's own IsSystem value.
            daNew[Res.ColumnIsSystem()] = 1;
            daNew[Res.ColumnBaseSno()] = Res.DefaultBaseSno();
            daNew[Res.ColumnBaseDbName()] = it.Name;
            daNew[Res.ColumnBaseTable()] = it.Name;
            daNew[Res.ColumnFreeType()] = it.FreeType;
            daNew[Res.ColumnFreeMust()] = Res.KeyValueEmpty();
            daNew[Res.ColumnFreeSno()] = it.SerialNo;
            daNew[Res.ColumnFreeCode()] = string.Empty;
            // Free-line is written as 0 for every page, and the code, client, fields and data
            // columns get empty strings.
            daNew[Res.ColumnFreeLine()] = 0;
            daNew[Res.ColumnFreeClient()] = string.Empty;
            daNew[Res.ColumnFreeFields()] = string.Empty;
            // The enum columns receive the underlying int of each enum value, so those columns
            // must accept integers.
            daNew[Res.ColumnDesignType()] = (int)it.DesignType;
            daNew[Res.ColumnViewCodeType()] = (int)it.ViewCodeType;
            daNew[Res.ColumnGenerateType()] = (int)it.GenerateType;
            daNew[Res.ColumnFreeData()] = string.Empty;
            // These four columns receive DBNull.Value, a database null, unlike the empty strings
            // written into the text columns above.
            daNew[Res.ColumnBaseWhere()] = DBNull.Value;
            daNew[Res.ColumnAlarm()] = DBNull.Value;
            daNew[Res.ColumnBaseOrder()] = DBNull.Value;
            daNew[Res.ColumnControllerData()] = DBNull.Value;
        }
        /// <summary>
        /// Compares each row's serial cell as text. ToString turns a DBNull cell into an empty
        /// string, so rows without a serial never match a non-empty serial. The scan stops at the
        /// first match.
        /// </summary>
        private static bool ContainsRow(DataTable data, string sno)
        {
            foreach (var da in data.Rows)
            {
                // The as cast cannot yield null here, because every item in DataTable.Rows is a
                // DataRow.
                if ((da as DataRow)[Res.ColumnSno()].ToString() == sno)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Finds a cached page by serial when isSno is true, otherwise by Name, and returns a
        /// DeepCopy through GetFreePageCopy, never the cached instance. Serial lookup is a hash
        /// lookup; name lookup walks the keys, and the first page whose Name equals snoOrName
        /// exactly wins. When nothing matches, it is set to null and the method returns false.
        /// </summary>
        internal static bool TryGetFreePage(bool isSno, string snoOrName, out SysFreePage it)
        {
            var list = SysFreePageDic;
            if (isSno)
            {
                // ContainsKey throws ArgumentNullException for a null snoOrName. GetFreePageCopy
                // then looks the key up again, and it is present because it was just confirmed.
                if (list.ContainsKey(snoOrName))
                {
                    it = GetFreePageCopy(snoOrName);
                    return true;
                }
            }
            else
            {
                // Name matching is ordinal and case-sensitive, and order follows dictionary
                // enumeration. With 45 pages, a miss costs 45 comparisons.
                foreach (var k in list.Keys)
                {
                    var value = list[k];
                    if (value.Name == snoOrName)
                    {
                        it = GetFreePageCopy(value.SerialNo);
                        return true;
                    }
                }
            }
            // The out parameter must be assigned on every path, so the not-found path sets it to
            // null before returning false.
            it = null;
            return false;
        }
        /// <summary>
        /// Theme counterpart of the other factories: it sets tick-based times, enabled flag,
        /// serial, name, row number, IsSystem true, Flags 0 and ThemeType None, then adds under
        /// sno, throwing on a duplicate, and returns the stored instance.
        /// </summary>
        internal static SysSetTheme CommonTheme(Dictionary<string, SysSetTheme> list, long idtTick, long edtTick, bool acv, string sno, string name, int rno)
        {
            var model = new SysSetTheme();
            model.CreatedTime = new DateTime(idtTick);
            model.EditTime = new DateTime(edtTick);
            model.IsEnabled = acv;
            model.SerialNo = sno;
            model.Name = name;
            model.RowNo = rno;
            model.IsSystem = true;
            model.ExtraJson = string.Empty;
            model.Flags = 0;
            model.ThemeType = CommonThemeType.None;
            list.Add(sno, model);
            return model;
        }

        /// <summary>
        /// Theme overload with the same top-up rule: copies of cached themes whose serial the list
        /// lacks are appended, and themes already in the list are kept. Unlike the page overload,
        /// it enumerates while holding _lock2, the lock that also guards the theme build.
        /// </summary>
        internal static void CopyFreePages(List<SysSetTheme> list)
        {
            var mdl = SysSetThemeDic;
            // The property read above has already completed any pending build. This lock only
            // serialises the enumeration with other holders of _lock2, and since Monitor locks are
            // re-entrant, a thread already holding _lock2 does not block here.
            lock (_lock2)
            {
                foreach (var k in mdl.Keys)
                {
                    if (!ContainsSno(list, k))
                    {
                        var it = new SysSetTheme();
                        mdl[k].DeepCopy(it);
                        list.Add(it);
                    }

                }
            }
        }

        /// <summary>
        /// Same linear serial scan as the page overload, typed for themes; this one is internal
        /// rather than private.
        /// </summary>
        internal static bool ContainsSno(List<SysSetTheme> list, string sno)
        {
            foreach (var item in list)
            {
                if (item.SerialNo == sno)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns a new SysSetTheme filled from the cached one by DeepCopy. An unknown sno makes
        /// the indexer throw KeyNotFoundException, and a null sno ArgumentNullException.
        /// </summary>
        internal static SysSetTheme GetThemeCopy(string sno)
        {
            var it = SysSetThemeDic[sno];
            var mdl = new SysSetTheme();
            it.DeepCopy(mdl);
            return mdl;
        }
        /// <summary>
        /// Page version of the same copy. TryGetFreePage calls it only after confirming the key,
        /// while other callers must expect KeyNotFoundException for an unknown serial.
        /// </summary>
        internal static SysFreePage GetFreePageCopy(string sno)
        {
            var it = SysFreePageDic[sno];
            var mdl = new SysFreePage();
            it.DeepCopy(mdl);
            return mdl;
        }
        /// <summary>
        /// Connector overload of the linear serial scan, with ordinal, case-sensitive comparison
        /// and a stop at the first match.
        /// </summary>
        internal static bool ContainsSno(List<SysSetConnector> list, string sno)
        {
            foreach (var item in list)
            {
                if (item.SerialNo == sno)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Connector copy. It is the first step of ResolveConnector, so an unknown sno surfaces
        /// there as KeyNotFoundException.
        /// </summary>
        internal static SysSetConnector GetConnectorCopy(string sno)
        {
            var it = SysSetConnectorDic[sno];
            var mdl = new SysSetConnector();
            it.DeepCopy(mdl);
            return mdl;
        }
        /// <summary>
        /// Returns a connector copy with the default package name replaced by the caller's in
        /// UserName, Title, Address and Extension. The edits go to the copy, so the cached
        /// connector stays as built. Example: with a default name of "A.B." and NamePackageDot
        /// "X.Y.", an Extension of "A.B.Hook" becomes "X.Y.Hook".
        /// </summary>
        internal static SysSetConnector ResolveConnector(SysGlobal sysMdl, string sno)
        {
            var it = SysInitData.GetConnectorCopy(sno);
            var originalStr = Res.DefaultPackageName();
            // NamePackageDot is read once and used for all four fields. If it is null,
            // String.Replace removes every occurrence of the default name instead of substituting
            // text.
            var newStr = sysMdl.NamePackageDot;
            it.UserName = SysInitData.ReplacePackageName(it.UserName, originalStr, newStr);
            it.Title = SysInitData.ReplacePackageName(it.Title, originalStr, newStr);
            it.Address = SysInitData.ReplacePackageName(it.Address, originalStr, newStr);
            it.Extension = SysInitData.ReplacePackageName(it.Extension, originalStr, newStr);
            return it;
        }
        /// <summary>
        /// Null or empty input comes back as string.Empty, so the four resolved fields are never
        /// null. Otherwise every ordinal occurrence of unpack is replaced; an empty unpack makes
        /// String.Replace throw ArgumentException and a null one ArgumentNullException.
        /// </summary>
        internal static string ReplacePackageName(string oldScriptSNO, string unpack, string nameSpace)
        {
            if (string.IsNullOrEmpty(oldScriptSNO))
            {
                return string.Empty;
            }
            // Replace scans left to right and does not rescan inserted text, so a replacement that
            // itself contains unpack does not repeat.
            return oldScriptSNO.Replace(unpack, nameSpace);
        }
        /// <summary>
        /// 主题定义
        /// </summary>
        public static void InitThemesData(Dictionary<string, SysSetTheme> list)
        {
            // Fills the dictionary with the 11 built-in themes via CommonTheme, all at RowNo 0.
            // Nine are enabled; black and gray are created disabled and are the only two with a
            // ThemeScript, set to nameof(SysSetTheme.ThemeScript), which is the literal text
            // "ThemeScript". Those two take Alias from their name helper, the rest from an alias
            // helper.
            SysSetTheme black = CommonTheme(list, 637296311040000000, 639122155819700000, false, Res.BlackThemeSno(), Res.BlackThemeName(), 0);
            black.Alias = Res.BlackThemeName();
            black.Remark = string.Empty;
            black.ThemeScript = nameof(SysSetTheme.ThemeScript);
            black.ThemeDefault = Res.BlackThemeDefault();
            black.ThemeStyle = Res.BlackThemeStyle();
            black.ThemeTemplate = string.Empty;
            // Enabled theme with Remark and ThemeTemplate empty, as for most themes: only deep sky
            // blue and red set a Remark, and only red sets a ThemeTemplate.
            SysSetTheme blueGreen = CommonTheme(list, 637294853250000000, 639121979895670000, true, Res.BlueGreenThemeSno(), Res.BlueGreenThemeName(), 0);
            blueGreen.Alias = Res.BlueGreenThemeAlias();
            blueGreen.Remark = string.Empty;
            blueGreen.ThemeScript = string.Empty;
            blueGreen.ThemeDefault = Res.BlueGreenThemeDefault();
            blueGreen.ThemeStyle = Res.BlueGreenThemeStyle();
            blueGreen.ThemeTemplate = string.Empty;
            // Remark comes from the shared DefaultRemark helper; the only other theme with a
            // Remark, red, has its own helper.
            SysSetTheme deepSkyBlue = CommonTheme(list, 637296311040000000, 639122155916570000, true, Res.DeepSkyBlueThemeSno(), Res.DeepSkyBlueThemeName(), 0);
            deepSkyBlue.Alias = Res.DeepSkyBlueThemeAlias();
            deepSkyBlue.Remark = Res.DefaultRemark();
            deepSkyBlue.ThemeScript = string.Empty;
            deepSkyBlue.ThemeDefault = Res.DeepSkyBlueThemeDefault();
            deepSkyBlue.ThemeStyle = Res.DeepSkyBlueThemeStyle();
            deepSkyBlue.ThemeTemplate = string.Empty;
            // Disabled like black, with Alias equal to its name helper and ThemeScript holding the
            // text "ThemeScript".
            SysSetTheme gray = CommonTheme(list, 637296311020000000, 639122155948470000, false, Res.GrayThemeSno(), Res.GrayThemeName(), 0);
            gray.Alias = Res.GrayThemeName();
            gray.Remark = string.Empty;
            gray.ThemeScript = nameof(SysSetTheme.ThemeScript);
            gray.ThemeDefault = Res.GrayThemeDefault();
            gray.ThemeStyle = Res.GrayThemeStyle();
            gray.ThemeTemplate = string.Empty;
            // Enabled theme built from its own alias, default and style helpers, with an empty
            // ThemeScript.
            SysSetTheme lightSkyBlue = CommonTheme(list, 637296311040000000, 639122155948570000, true, Res.LightSkyBlueThemeSno(), Res.LightSkyBlueThemeName(), 0);
            lightSkyBlue.Alias = Res.LightSkyBlueThemeAlias();
            lightSkyBlue.Remark = string.Empty;
            lightSkyBlue.ThemeScript = string.Empty;
            lightSkyBlue.ThemeDefault = Res.LightSkyBlueThemeDefault();
            lightSkyBlue.ThemeStyle = Res.LightSkyBlueThemeStyle();
            lightSkyBlue.ThemeTemplate = string.Empty;
            SysSetTheme mediumBlue = CommonTheme(list, 637296311040000000, 639122155948670000, true, Res.MediumBlueThemeSno(), Res.MediumBlueThemeName(), 0);
            mediumBlue.Alias = Res.MediumBlueThemeAlias();
            mediumBlue.Remark = string.Empty;
            mediumBlue.ThemeScript = string.Empty;
            mediumBlue.ThemeDefault = Res.MediumBlueThemeDefault();
            mediumBlue.ThemeStyle = Res.MediumBlueThemeStyle();
            mediumBlue.ThemeTemplate = string.Empty;
            // Red has the fullest definition: its own alias, remark, default, style and template
            // helpers.
            SysSetTheme red = CommonTheme(list, 637150342440000000, 639122155948730000, true, Res.RedThemeSno(), Res.RedThemeName(), 0);
            red.Alias = Res.RedThemeAlias();
            red.Remark = Res.RedThemeRemark();
            red.ThemeScript = string.Empty;
            red.ThemeDefault = Res.RedThemeDefault();
            red.ThemeStyle = Res.RedThemeStyle();
            red.ThemeTemplate = Res.RedThemeTemplate();
            // Enabled theme with empty Remark, ThemeScript and ThemeTemplate; only alias, default
            // and style vary.
            SysSetTheme skyBlue = CommonTheme(list, 637296310970000000, 639122155948830000, true, Res.SkyBlueThemeSno(), Res.SkyBlueThemeName(), 0);
            skyBlue.Alias = Res.SkyBlueThemeAlias();
            skyBlue.Remark = string.Empty;
            skyBlue.ThemeScript = string.Empty;
            skyBlue.ThemeDefault = Res.SkyBlueThemeDefault();
            skyBlue.ThemeStyle = Res.SkyBlueThemeStyle();
            skyBlue.ThemeTemplate = string.Empty;
            SysSetTheme steelBlue = CommonTheme(list, 637296311040000000, 639122155948900000, true, Res.SteelBlueThemeSno(), Res.SteelBlueThemeName(), 0);
            steelBlue.Alias = Res.SteelBlueThemeAlias();
            steelBlue.Remark = string.Empty;
            steelBlue.ThemeScript = string.Empty;
            steelBlue.ThemeDefault = Res.SteelBlueThemeDefault();
            steelBlue.ThemeStyle = Res.SteelBlueThemeStyle();
            steelBlue.ThemeTemplate = string.Empty;
            SysSetTheme techBlue = CommonTheme(list, 637294853250000000, 639122155949000000, true, Res.TechBlueThemeSno(), Res.TechBlueThemeName(), 0);
            techBlue.Alias = Res.TechBlueThemeAlias();
            techBlue.Remark = string.Empty;
            techBlue.ThemeScript = string.Empty;
            techBlue.ThemeDefault = Res.TechBlueThemeDefault();
            techBlue.ThemeStyle = Res.TechBlueThemeStyle();
            techBlue.ThemeTemplate = string.Empty;
            // Last theme. After it, InitThemesData returns and SysSetThemeDic publishes the filled
            // dictionary to _SysSetThemeDic.
            SysSetTheme yellow = CommonTheme(list, 637150361610000000, 639122155949070000, true, Res.YellowThemeSno(), Res.YellowThemeName(), 0);
            yellow.Alias = Res.YellowThemeAlias();
            yellow.Remark = string.Empty;
            yellow.ThemeScript = string.Empty;
            yellow.ThemeDefault = Res.YellowThemeDefault();
            yellow.ThemeStyle = Res.YellowThemeStyle();
            yellow.ThemeTemplate = string.Empty;
        }
    }
}
