/*
 * Holds the option lists as public static string[,] arrays, with each option's value in row 0, its
 * label in row 1 and one column per option. Also provides helpers that read, reshape and build
 * arrays of that shape. Most cells pass through Translate once, while the static fields are
 * initialized, and every caller shares the resulting arrays afterwards. GetDataValueLabelHashList
 * and its JSON wrapper turn an array into value/label hashes, GetPickText and GetPickValue map one
 * row onto the other, and the Build methods create the same shapes from typed lists through
 * caller-supplied selectors. PrependPickRow, PrependHashRow and ExcludePickKeys then add a leading
 * option or drop options by value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Enums.DbEnum;
using App.Common;

namespace QuanoTec.Util;

/// <summary>
/// 选项列表工具类
/// 
/// 功能说明：
/// - 提供选项列表的各种工具方法
/// - 包含大量静态选项数据
/// - 支持选项数据的转换和处理
/// - 提供选项搜索和过滤功能
/// 
/// 枚举列表：
/// dataProcessType            数据处理类型
/// dataProcessGetDataType     数据处理获取数据类型
/// dataProcessDefaultValueType 数据处理默认值类型
/// dataProcessCheckValueType  数据处理检查值类型
/// Sys_ExecPeriodType         执行周期类型
/// Sys_JobExecType            作业执行类型
/// JobStatusType              作业状态类型
/// JobSchedulerType           作业调度器类型
/// Sys_WebSocketExecType      WebSocket执行类型
/// WebSocketStatusType        WebSocket状态类型
/// WebSocketSchedulerType     WebSocket调度器类型
/// ProjectLevelType           项目级别类型
/// Sys_HttpMethod             HTTP方法类型
/// Sys_DataSource             数据源类型
/// Sys_HttpAsyncType          HTTP异步类型
/// Sys_Operate_TemplateType   操作模板类型
/// Sys_HttpQuerysPostParamType HTTP查询和发送参数类型
/// Sys_HttpPostType           HTTP发送类型
/// Sys_HttpAuthType           HTTP认证类型
/// Sys_HttpAuthConditionType  HTTP认证条件类型
/// Sys_FormOperateType        表单操作类型
/// Sys_FormSaveSuccessType    表单保存成功类型
/// Sys_HttpPositionType       HTTP位置类型
/// Sys_RightValueType         右值类型
/// Sys_NoneStrVariable        无字符串变量
/// Sys_NoneStr                无字符串
/// Sys_ReNameBillType         重命名单据类型
/// Sys_ReNameType             重命名类型
/// Sys_Null                   空类型
/// Sys_Bool                   布尔类型
/// Sys_LogType                日志类型
/// Sys_OrderType              订单类型
/// Sys_SubFormType            子表类型
/// Sys_SubFormCreateType      子表创建类型
/// Sys_YesNo                  是否类型
/// Sys_PcTplWidthType         PC模板宽度类型
/// Sys_PcTplFullWidthType     PC模板全宽类型
/// Sys_RootScrollerType       根滚动类型
/// Sys_CusCtrTextType         自定义控件文本类型
/// Sys_PrintType              打印类型
/// Sys_DefaultOrCustom        默认或自定义
/// Sys_DbPathType             数据库路径类型
/// Sys_BillCodeType           单据编号类型
/// Sys_PickListColorType      选项列表颜色类型
/// Sys_DefaultYesNo           默认是否
/// Sys_DebugLevel             调试级别
/// Sys_DataFun                数据功能
/// Sys_AddMenuType            添加菜单类型
/// Sys_PointAppType           指向应用类型
/// Sys_AppMenuType            应用菜单类型
/// Sys_GridFootFirstTextType  列表底部第一行文本
/// Sys_MutiDbCompatibleType   多数据库兼容
/// Sys_DbCompareType          数据库比较类型
/// Sys_DbSingleCompareType    数据库单比较类型
/// Sys_AppIconType            应用图标类型
/// Sys_AppPackageType         应用包类型
/// Sys_AppDependentType       应用依赖性类型
/// Sys_SubFormCollectionColType 子表集合列类型
/// Sys_Na                     NA
/// Sys_FreePageScriptType     自由页面脚本类型
/// OperatePageType            操作页面类型
/// IsSysBillTypeList          是否系统单据类型列表
/// DocExportType              文档导出类型
/// DocLanguageType            文档语言类型
/// MindExportType             思维导出类型
/// MeunExportLevelType        菜单导出级别类型
/// MenuCostPriceLevel         菜单成本价级别
/// MenuCostPriceBillType      菜单成本价单据类型
/// CommonListSysOperateType   通用列表系统操作类型
/// CommonListMutiSelectType   通用列表多选类型
/// OperateOverideType         操作覆盖类型
/// OperateInnerType           操作内部类型
/// Sys_OperateGroupType       操作组类型
/// OperateType                操作类型
/// ValueSourceType            值来源类型
/// Relation                   关系类型
/// GridView_ArchMode          网格视图归档模式
/// LeftBracket                左括号
/// RightBracket               右括号
/// ConditionLinkType          条件连接类型
/// Sys_ConnectorType          连接器类型
/// Sys_ScriptType             脚本类型
/// Sys_FlowType               流程类型
/// Sys_MsgType                消息类型
/// Sys_MsgTemplateType        消息模板类型
/// Sys_MsgSubType             消息子类型
/// Sys_BusinessType           业务类型
/// Sys_FlowLevelType          流程级别类型
/// Sys_SourceType             来源类型
/// ScriptCatagory             脚本分类
/// Sys_ControllerType         控制器类型
/// Sys_FormActionType         表单操作类型
/// Sys_ReportActionType       报表操作类型
/// UseType                    使用类型
/// DbViewNameType             数据库视图名称类型
/// DbNameType                 数据库名称类型
/// Sys_ThemeType              主题类型
/// EntityTableType            实体表类型
/// Sys_Field_ShowType         字段显示类型
/// Sys_Field_DisabledType     字段禁用类型
/// Sys_Field_OperatorType     字段操作类型
/// Sys_SqlModeType            SQL模式类型
/// ColumnCustomType           列自定义类型
/// ColumnCalcSplit            列计算分隔符
/// EntityPropType             实体属性类型
/// Sys_DevMode                开发模式
/// Sys_FunModeType            功能模式类型
/// Sys_DbKeyType              数据库键类型
/// Sys_TableKeyType           表键类型
/// Sys_Global_ScriptType      全局脚本类型
/// DesignConfig               设计配置
/// ViewCodeType               视图编码类型
/// ReportType                 报表类型
/// FormFormType               表单表单类型
/// Master_TabPosition         主表标签位置
/// Nav_Link_Position          导航链接位置
/// NavMenuDefaultStyle        导航菜单默认样式
/// NavMenuCollapseStyle       导航菜单折叠样式
/// FormCreateType             表单创建类型
/// FormEditType               表单编辑类型
/// LevelVersion               级别版本
/// GenerateType               生成类型
/// DbSelectSelectType         数据库查询选择类型
/// DbSelectResultType         数据库查询结果类型
/// DbSelectFieldOrderBy       数据库查询字段排序
/// DbSelectFieldType          数据库查询字段类型
/// Sys_FormTagType            表单标记类型
/// DbJoinType                 数据库连接类型
/// PathSpaceType              路径空间类型
/// Sys_DatabaseType           数据库类型
/// WF_TVal_Category           工作量验证分类
/// Sys_DataType               数据类型
/// Sys_DataTypeShort          数据类型简写
/// Sys_DataChangeType         数据变更类型
/// SysMenu_TargetType         菜单目标类型
/// SysFlow_TargetType         流程目标类型
/// SysMenu_TargetLayout       菜单目标布局
/// SysMenu_TargetPage         菜单目标页面
/// SysMenu_IconType           菜单图标类型
/// MasterType                 主类型
/// SysPickListUnitType        选项列表单元类型
/// SysPickListDynamicType     选项列表动态类型
/// SysPickListExtTextColumnType 选项列表扩展文本列类型
/// SysPickListExtTextColumnSplitType 选项列表扩展文本列分隔符类型
/// SysPickListViewType        选项列表视图类型
/// FixParam_FixParamType      固定参数类型
/// FixParam_ParamInPutType    固定参数输入类型
/// Sys_CommonDateTimeValue    通用日期时间值
/// FixParam_ParamOutPutType   固定参数输出类型
/// ScriptSupportTypes         脚本支持类型
/// WF_ActorType               工作流参与者类型
/// WF_RoleParticipationModel  工作流角色参与模式
/// WF_StepInheritStatusType   工作流步骤继承状态类型
/// SysReportFieldMappingType  报表字段映射类型
/// SearchFieldMappingType     搜索字段映射类型
/// FieldClickFunType          字段点击功能类型
/// RPT_StatisticsType         报表统计类型
/// SysReportFieldAlignType    报表字段对齐类型
/// SysCommonAlignType         通用对齐类型
/// SysPropOverrideType        属性覆盖类型
/// SysCtrDynType              控制器动态类型
/// Language                   语言类型
/// PRT_PaperType              纸张类型
/// PRT_PaperTypeAll           所有纸张类型
/// PRT_PaperOrientation       纸张方向
/// Url_Mapping                URL映射
/// GridView_LayoutType        网格视图布局类型
/// Sys_CustomMsg_Type         自定义消息类型
/// Sys_Report_Chart_Type      报表图表类型
/// Sys_ListHtmlType           列表HTML类型
/// Sys_ListViewType           列表视图类型
/// Sys_DeviceType             设备类型
/// Sys_DependencySourceType   依赖源类型
/// Sys_ParentType             父类型
/// Sys_DependencyType         依赖类型
/// Sys_App_Package_Bill_Type  应用包单据类型
/// Sys_PackageSubFunType      包子功能类型
/// Sys_PackageFunType         包功能类型
/// Sys_ColumnOperatorType     列操作符类型
/// Sys_ColumnOperatorTypeNum  列操作符类型数字
/// Sys_ColumnOperatorStringTypeNum 列操作符字符串类型数字
/// Sys_ColumnCalcType         列计算类型
/// Sys_ColumnCalcTypeNum      列计算类型数字
/// Sys_ColumnOperatorResultType 列操作符结果类型
/// Sys_ColumnOperatorResultTypeNum 列操作符结果类型数字
/// SysOperate_IconType        操作图标类型
/// SysOperate_WidthType       操作宽度类型
/// SysOperate_BtnRenderType   操作按钮渲染类型
/// SysOperate_Effect          操作效果类型
/// </summary>
public static class PickListUtil
{
    /***********************************************************************************/
    /*** 静态选项列表
    /***********************************************************************************/
    #region 静态选项列表
    /// 数据处理类型
    public static string[,] dataProcessType = new string[,] { { "dataProcessExe".Translate(), "dataProcessNo".Translate() }, { "dataProcessTime".Translate(), "notImplement".Translate() } };
    /// 数据处理获取数据类型
    public static string[,] dataProcessGetDataType = new string[,] { { "dataProcessExe".Translate(), "dataProcessNo".Translate() }, { "dataProcessTime".Translate(), "ypdReadTime".Translate() } };
    /// 数据处理默认值类型
    public static string[,] dataProcessDefaultValueType = new string[,] { { "dataProcessExe".Translate(), "dataProcessNo".Translate(), "ypdReadTime".Translate() }, { "dataProcessTime".Translate(), "inputDefaultValObj".Translate(), "ypdReadTime".Translate() } };
    /// 数据处理检查值类型
    public static string[,] dataProcessCheckValueType = new string[,] { { "dataProcessReadValNull".Translate(), "dataProcessWriteValNull".Translate(), "dataProcessGetStringSubstr".Translate(), "dataProcessCheckAttachExts".Translate(), "dataProcessAttachSize".Translate() }, { "dataProcessReadValNullDes".Translate(), "dataProcessWriteValNullDes".Translate(), "dataProcessGetStringSubstrDes".Translate(), "dataProcessCheckAttachExtsDes".Translate(), "dataProcessAttachSizeDes".Translate() } };
    /// 执行周期类型
    public static string[,] Sys_ExecPeriodType = new string[,] { { "execPeriodEveryMonth".Translate(), "periodPer5Min".Translate(), "descdPeriodPer5Min".Translate(), "descdPeriodOnceLoop".Translate() }, { "descExecPeriodEveryMonth".Translate(), "periodPer5MinDes".Translate(), "descdPeriodPer5MinDes".Translate(), "descdPeriodOnceLoopDes".Translate() } };
    /// 作业执行类型
    public static string[,] Sys_JobExecType = new string[,] { { "descJobAssemblyName".Translate(), "descJobExcModel".Translate() }, { "descJobAssemblyNameDep".Translate(), "descJobExcModelDes".Translate() } };
    /// 作业状态类型
    public static string[,] JobStatusType = new string[,] { { "sysStatusEnable".Translate(), "sysStatusDisable".Translate(), "sysStatusDeleted".Translate(), "sysStatusHisToryAverage".Translate() }, { "sysStatusEnableDes".Translate(), "sysStatusDisableDes".Translate(), "sysStatusDeletedDes".Translate(), "sysStatusHisToryAverageDes".Translate() } };    
    /// 作业调度器类型
    public static string[,] JobSchedulerType = new string[,] { { "noTranslate".Translate(), "operateScheduler".Translate() }, { "noTranslate".Translate(), "operateSchedulerDes".Translate() } };
    /// WebSocket执行类型
    public static string[,] Sys_WebSocketExecType = new string[,] { { "descJobAssemblyName".Translate(), "descJobExcModel".Translate() }, { "descJobAssemblyNameDep".Translate(), "descJobExcModelDes".Translate() } };
    /// WebSocket状态类型
    public static string[,] WebSocketStatusType = new string[,] { { "sysStatusEnable".Translate(), "sysStatusDisable".Translate(), "sysStatusDeleted".Translate(), "sysStatusHisToryAverage".Translate() }, { "sysStatusEnableDes".Translate(), "sysStatusDisableDes".Translate(), "sysStatusDeletedDes".Translate(), "sysStatusHisToryAverageDes".Translate() } };
    /// WebSocket调度器类型
    public static string[,] WebSocketSchedulerType = new string[,] { { "noTranslate".Translate(), "operateScheduler".Translate() }, { "noTranslate".Translate(), "operateSchedulerDes".Translate() } };
    /// 项目级别类型
    public static string[,] ProjectLevelType = new string[,] { { "projectLevelCommon".Translate(), "projectLevelPro".Translate(), "projectLevelIndustry".Translate(), "projectLevelPlatform".Translate() }, { "projectLevelCommonDes".Translate(), "projectLevelProDes".Translate(), "projectLevelIndustryDes".Translate(), "projectLevelPlatformDes".Translate() } };
    /// HTTP方法类型
    public static string[,] Sys_HttpMethod = new string[,] { { "GET", "Post" }, { "GET", "Post" } };
    /// 数据源类型
    public static string[,] Sys_DataSource = new string[,] { { "optionSettings".Translate(), "descSelect".Translate() }, { "descOptionSetting".Translate(), "descSelectDes".Translate() } };
    /// HTTP异步类型
    public static string[,] Sys_HttpAsyncType = new string[,] { { "descNotWait".Translate(), "descWait".Translate(), "descFinish".Translate() }, { "HttpAsyncNotWaitDes".Translate(), "HttpAsyncWaitDes".Translate(), "HttpAsyncFinishDes".Translate() } };
    /// 操作模板类型
    public static string[,] Sys_Operate_TemplateType = new string[,] { { "operateTpl1".Translate(), "operateTpl2".Translate(), "operateTpl3".Translate(), "operateTpl4".Translate() }, { "operateTpl1Des".Translate(), "operateTpl2Des".Translate(), "operateTpl3Des".Translate(), "operateTpl4Des".Translate() } };
    /// HTTP查询和发送参数类型
    public static string[,] Sys_HttpQuerysPostParamType = new string[,] { { "querysParam".Translate(), "HttpBodyParam".Translate() }, { "querysParamDes".Translate(), "HttpBodyParamDes".Translate() } };
    /// HTTP发送类型
    public static string[,] Sys_HttpPostType = new string[,] { { "descNo".Translate(), "httpPostFormData".Translate(), "httpPostForm".Translate(), "httpPostText".Translate(), "httpPostJson".Translate(), "httpPostBytes".Translate() }, { "descNo".Translate(), "httpPostFormData".Translate(), "httpPostForm".Translate(), "httpPostText".Translate(), "httpPostJson".Translate(), "httpPostBytes".Translate() } };
    /// HTTP认证类型
    public static string[,] Sys_HttpAuthType = new string[,] { { "descNo".Translate(), "httpAuthClient".Translate(), "httpAuthAliyunHmac".Translate(), "httpAuthAliyunOAuth".Translate(), "httpAuthCustImplement".Translate() }, { "descNo".Translate(), "httpAuthClientDes".Translate(), "httpAuthAliyunHmacDes".Translate(), "httpAuthAliyunOAuthDes".Translate(), "httpAuthCustImplementDes".Translate() } };
    /// HTTP认证条件类型
    public static string[,] Sys_HttpAuthConditionType = new string[,] { { "descWait".Translate(), "descLazy".Translate() }, { "HttpAuthConditionAwaitDes".Translate(), "HttpAuthConditionLazyDes".Translate() } };
    /// 表单操作类型
    public static string[,] Sys_FormOperateType = new string[,] { { "descNo".Translate(), "deletedVer".Translate(), "descDel".Translate(), "clearOperate".Translate() }, { "descNoDes".Translate(), "deletedVerDes".Translate(), "descDelDes".Translate(), "clearOperateDes".Translate() } };
    /// 表单保存成功类型
    public static string[,] Sys_FormSaveSuccessType = new string[,] { { "descNo".Translate(), "deletedVer".Translate(), "descDel".Translate(), "clearOperate".Translate(), "goDefinedPage".Translate(), "createAndDefinedPage".Translate(), "customMsgAndDefinedPage".Translate() }, { "descNoDes".Translate(), "deletedVerDes".Translate(), "descDelDes".Translate(), "clearOperateDes".Translate(), "goDefinedPageDes".Translate(), "createAndDefinedPageDes".Translate(), "customMsgAndDefinedPageDes".Translate() } };
    /// HTTP位置类型
    public static string[,] Sys_HttpPositionType = new string[,] { { "descDefault".Translate(), "descAtHeader".Translate(), "descAtQuery".Translate(), "descAtBody".Translate(), "descAtHeaderAndBody".Translate(), "descAtQuaryAndBody".Translate() }, { "descDefaultDes".Translate(), "descAtHeaderDes".Translate(), "descAtQueryDes".Translate(), "descAtBodyDes".Translate(), "descAtHeaderAndBodyDes".Translate(), "descAtQuaryAndBodyDes".Translate() } };
    /// 右值类型
    public static string[,] Sys_RightValueType = new string[,] { { "rvCtrValue".Translate(), "rvDefine".Translate(), "rvVariable".Translate(), "rvSqlFun".Translate(), "rvInput".Translate(), "rvUrlParam".Translate(), "rvUrlForm".Translate(), "rvSetting".Translate() }, { "rvCtrValueDes".Translate(), "rvDefineDes".Translate(), "rvVariableDes".Translate(), "rvSqlFunDes".Translate(), "rvInputDes".Translate(), "rvUrlParamDes".Translate(), "rvUrlFormDes".Translate(), "rvSettingDes".Translate() } };
    /// 无字符串变量
    public static string[,] Sys_NoneStrVariable = new string[,] { { "descNo".Translate(), "deletedVer".Translate(), "descDel".Translate() }, { "descAtHeader".Translate(), "descAtQuery".Translate(), "descAtBody".Translate() } };
    /// 无字符串
    public static string[,] Sys_NoneStr = new string[,] { { "descNo".Translate(), "deletedVer".Translate() }, { "descAtHeader".Translate(), "descAtQuery".Translate() } };
    /// 重命名单据类型
    public static string[,] Sys_ReNameBillType = new string[,] { { "descCopy".Translate(), "descMove".Translate(), "descNoUppercase".Translate(), "descNoLowercase".Translate(), "descMoveUppercase".Translate() }, { "descCopyDes".Translate(), "descMoveDes".Translate(), "descNoUppercaseDes".Translate(), "descNoLowercaseDes".Translate(), "descMoveUppercaseDes".Translate() } };
    /// 重命名类型
    public static string[,] Sys_ReNameType = new string[,] { { "descCopy".Translate(), "descMove".Translate() }, { "descCopyDes".Translate(), "descMoveDes".Translate() } };
    /// 空类型
    public static string[,] Sys_Null = null;
    /// 布尔类型
    public static string[,] Sys_Bool = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "descTrueDes".Translate(), "descFalseDes".Translate() } };
    /// 日志类型
    public static string[,] Sys_LogType = new string[,] { { "descDebug".Translate(), "descError".Translate() }, { "descDebugDes".Translate(), "descErrorDes".Translate() } };
    /// 订单类型
    public static string[,] Sys_OrderType = new string[,] { { "descUp".Translate(), "descDown".Translate() }, { "descUpDes".Translate(), "descDownDes".Translate() } };
    /// 子表类型
    public static string[,] Sys_SubFormType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "descSubFormTypeCommon".Translate(), "descSubFormTypeSelect".Translate() } };
    /// 子表创建类型
    public static string[,] Sys_SubFormCreateType = new string[,] { { "descSubFormCreateTypeIneffective".Translate(), "descSubFormCreateTypeValid".Translate() }, { "descSubFormCreateTypeIneffectiveDes".Translate(), "descSubFormCreateTypeValidDes".Translate() } };
    /// 是否类型
    public static string[,] Sys_YesNo = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "descTrueDes".Translate(), "descFalseDes".Translate() } };
    /// PC模板宽度类型
    public static string[,] Sys_PcTplWidthType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "descAutoWidthNb".Translate(), "descAutoWidthNbNotFull".Translate(), "descAutoWidthNbAutoFull".Translate() } };
    /// PC模板全宽类型
    public static string[,] Sys_PcTplFullWidthType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "openNewTarget".Translate(), "selfTarget".Translate() } };
    /// 根滚动类型
    public static string[,] Sys_RootScrollerType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "descDefault".Translate(), "rsHeader".Translate(), "rsContent".Translate() } };
    /// 自定义控件文本类型
    public static string[,] Sys_CusCtrTextType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "descCusCtrTextBefore".Translate(), "descCusCtrTextInner".Translate(), "descCusCtrTextAfter".Translate() } };
    /// 打印类型
    public static string[,] Sys_PrintType = new string[,] { { "descNo".Translate(), "descBrowerPrint".Translate(), "pvpDirectConvert".Translate(), "pvpPdfPrint".Translate(), "pvpPrinterPrint".Translate() }, { "descNoDes".Translate(), "descBrowerPrintDes".Translate(), "pvpDirectConvertDes".Translate(), "pvpPdfPrintDes".Translate(), "pvpPrinterPrintDes".Translate() } };
    /// 默认或自定义
    public static string[,] Sys_DefaultOrCustom = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "dataProcessTime".Translate(), "ypdReadTime".Translate() } };
    /// 数据库路径类型
    public static string[,] Sys_DbPathType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "DbpPgsqlServerPath".Translate(), "DbpPgsqlServerPathDes".Translate() } };
    /// 单据编号类型
    public static string[,] Sys_BillCodeType = new string[,] { { "descTrue".Translate(), "descDel".Translate(), "descDefaultDel".Translate(), "createAndDefinedPage".Translate() }, { "descFalse".Translate(), "dataBillCodeType1".Translate(), "dataBillCodeType2".Translate(), "dataBillCodeType3".Translate() } };
    /// 选项列表颜色类型
    public static string[,] Sys_PickListColorType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descDefaultDel".Translate() }, { "noTranslate".Translate(), "PickListColorTypeSolid".Translate(), "PickListColorTypeLine".Translate(), "PickListColorTypeCustom".Translate() } };
    /// 默认是否
    public static string[,] Sys_DefaultYesNo = new string[,] { { "descDefault".Translate(), "descTrue".Translate(), "descFalse".Translate() }, { "dataProcessTime".Translate(), "descTrueDes".Translate(), "descFalseDes".Translate() } };
    /// 调试级别
    public static string[,] Sys_DebugLevel = new string[,] { { "descSelectDebug".Translate(), "noAllowDebug".Translate(), "allowSecondLogicDebug".Translate() }, { "descSelectDebugDes".Translate(), "noAllowDebugDes".Translate(), "allowSecondLogicDebugDes".Translate() } };
    /// 数据功能
    public static string[,] Sys_DataFun = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descAutoWidthLeft".Translate(), "descAutoHeight".Translate(), "descAutoHeightTop".Translate() }, { "descNoCollapsed".Translate(), "textAutoWidth".Translate(), "textAutoWidthLeft".Translate(), "textAutoHeight".Translate(), "textAutoHeightTop".Translate() } };
    /// 添加菜单类型
    public static string[,] Sys_AddMenuType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descAutoMenu".Translate() }, { "descAddTop".Translate(), "descAddDirect".Translate(), "descAddBottom".Translate() } };
    /// 指向应用类型
    public static string[,] Sys_PointAppType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "descPointInner".Translate(), "descPointcat".Translate() } };
    /// 应用菜单类型
    public static string[,] Sys_AppMenuType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descAutoDock".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListApp_MenuTypeWide".Translate(), "descDefaultVersion".Translate() } };
    /// 列表底部第一行文本
    public static string[,] Sys_GridFootFirstTextType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "PickListGridFootFirstTextTypeSystem".Translate(), "PickListGridFootFirstTextTypeFromSql".Translate(), "PickListGridFootFirstTextTypeCalc".Translate() } };
    /// 多数据库兼容
    public static string[,] Sys_MutiDbCompatibleType = new string[,] { { "descNo".Translate(), "understand".Translate(), "descKnow".Translate(), "discernedPageMode".Translate() }, { "PickListColorTypeSolid".Translate(), "understand".Translate(), "descKnow".Translate(), "discernedPageMode".Translate() } };
    /// 数据库比较类型
    public static string[,] Sys_DbCompareType = new string[,] { { "descNo".Translate(), "deletedVer".Translate(), "descDel".Translate(), "clearOperate".Translate(), "createAndDefinedPage".Translate() }, { "dpForPickList".Translate(), "IsSysChangeField_ShowDynamic".Translate(), "dpForProp".Translate(), "dpForField".Translate(), "Sys_MenusName".Translate() } };
    /// 数据库单比较类型
    public static string[,] Sys_DbSingleCompareType = new string[,] { { "descNo".Translate(), "deletedVer".Translate(), "descDel".Translate(), "clearOperate".Translate() }, { "dpFieldValueSql".Translate(), "dpForField".Translate(), "dpForProp".Translate(), "dpForPickList".Translate() } };
    /// 应用图标类型
    public static string[,] Sys_AppIconType = new string[,] { { "descNo".Translate(), "descDefaultValue".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListColorTypeDefault".Translate() } };
    /// 应用包类型
    public static string[,] Sys_AppPackageType = new string[,] { { "descNo".Translate() }, { "PickListColorTypeSolid".Translate() } };
    /// 应用依赖性类型
    public static string[,] Sys_AppDependentType = new string[,] { { "descNo".Translate() }, { "PickListColorTypeSolid".Translate() } };
    /// 子表集合列类型
    public static string[,] Sys_SubFormCollectionColType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "PickListSubformCollectionColIndex".Translate(), "PickListSubformCollectionColName".Translate() } };
    /// NA
    public static string[,] Sys_Na = new string[,] { { "pleaseSelect".Translate() }, { "PickListNA".Translate() } };
    /// 自由页面脚本类型
    public static string[,] Sys_FreePageScriptType = new string[,] { { "descTrue".Translate(), "createAndDefinedPage".Translate(), "customMsgAndDefinedPage".Translate(), "descFalse".Translate() }, { "freePageScriptInit".Translate(), "freePageScriptLoad".Translate(), "freePageScriptCreate".Translate(), "freePageButtonClick".Translate() } };
    /// 操作页面类型
    public static string[,] OperatePageType = new string[,] { { "PickListView".Translate(), "PickListEdit".Translate(), "PickListPivot".Translate(), "PickListCalendar".Translate(), "PickListViewAll".Translate() }, { "PickListGrid".Translate(), "PickListForm".Translate(), "PickListPivot".Translate(), "PickListCalendar".Translate(), "PickListAll".Translate() } };
    /// 是否系统单据类型列表
    public static string[,] IsSysBillTypeList = new string[,] { { "pleaseSelect".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "sysBill".Translate(), "customBillType".Translate(), "extensionBillType".Translate() } };
    /// 文档导出类型
    public static string[,] DocExportType = new string[,] { { "PickListHtml".Translate(), "PickListWord".Translate(), "PickListPdf".Translate(), "PickListExcel".Translate(), "PickListPpt".Translate(), "PickListJsonAdmin".Translate(), "PickListXml".Translate(), "PickListMarkdown".Translate() }, { "PickListHtmlDes".Translate(), "PickListWordDes".Translate(), "PickListPdfDes".Translate(), "PickListExcelDes".Translate(), "PickListPptDes".Translate(), "PickListJsonAdminDes".Translate(), "PickListXmlDes".Translate(), "PickListMarkdownDes".Translate() } };
    /// 文档语言类型
    public static string[,] DocLanguageType = new string[,] { { "PickListChinese".Translate(), "Chinese".Translate(), "PickListJsTable".Translate() }, { "English".Translate(), "English".Translate(), "PickListJsTable".Translate() } };
    /// 思维导出类型
    public static string[,] MindExportType = new string[,] { { "PickListJsMind".Translate(), "PickListMarkmap".Translate(), "PickListMermaid".Translate() }, { "PickListJsMindDes".Translate(), "PickListMarkmapDes".Translate(), "PickListMermaidDes".Translate() } };
    /// 菜单导出级别类型
    public static string[,] MeunExportLevelType = new string[,] { { "descSystemLevel".Translate(), "descProjectLevel".Translate(), "descBillLevel".Translate(), "descOperateLevel".Translate() }, { "descSystemLevelDes".Translate(), "descProjectLevelDes".Translate(), "descBillLevelDes".Translate(), "descOperateLevelDes".Translate() } };
    /// 菜单成本价级别
    public static string[,] MenuCostPriceLevel = new string[,] { { "descBillLevel".Translate(), "descProjectLevel".Translate() }, { "descBillLevelDes".Translate(), "descProjectLevelDes".Translate() } };
    /// 菜单成本价单据类型
    public static string[,] MenuCostPriceBillType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "operateNeedCostPrice".Translate(), "operateNoNeedCostPrice".Translate() } };
    /// 通用列表系统操作类型
    public static string[,] CommonListSysOperateType = new string[,] { { "descTrue".Translate(), "PickListArchived".Translate(), "PickListLoadLog".Translate(), "PickListCpSord".Translate(), "PickListSorder".Translate() }, { "descPageMode".Translate(), "PickListShowArchivedView".Translate(), "PickListShowVersionLog".Translate(), "PickListShowCopiedSourceOrder".Translate(), "PickListShowReferencedTargetOrder".Translate() } };
    /// 通用列表多选类型
    public static string[,] CommonListMutiSelectType = new string[,] { { "descTrue".Translate(), "PickListNormal".Translate(), "PickListCustom".Translate() }, { "descPageMode".Translate(), "PickListShowNormalCheckbox".Translate(), "PickListShowCustomCheckbox".Translate() } };
    /// 操作覆盖类型
    public static string[,] OperateOverideType = new string[,] { { "PickListCreate".Translate(), "PickListEdit".Translate(), "PickListDetail".Translate(), "PickListList".Translate(), "PickListCentral".Translate(), "PickListGlobal".Translate() }, { "PickListCreateOverride".Translate(), "PickListEditOverride".Translate(), "PickListDetailOverride".Translate(), "PickListListOverride".Translate(), "PickListCentralOverride".Translate(), "PickListGlobalOverride".Translate() } };
    /// 操作内部类型
    public static string[,] OperateInnerType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate() }, { "descAtHeader".Translate(), "PickListInnerListGroup".Translate(), "PickListInnerToolGroup".Translate() } };
    /// 操作组类型
    public static string[,] Sys_OperateGroupType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "descVertical".Translate(), "descHorizontal".Translate() } };
    /// 操作类型
    public static string[,] OperateType = new string[,] { { "descNo".Translate(), "ContratSys_Field".Translate(), "descNormal".Translate(), "PickListCommon".Translate(), "operartStatus".Translate(), "PickListArchive".Translate(), "descDel".Translate(), "operatePermission".Translate(), "descReference".Translate(), "descMasterSlave".Translate(), "descLookup".Translate(), "descFollow".Translate(), "PickListUpload".Translate(), "PickListArchiveRollback".Translate(), "PickListArchiveView".Translate(), "descPrint".Translate() }, { "PickListNoDes".Translate(), "PickListSysFieldDes".Translate(), "PickListNormalDes".Translate(), "PickListCommonDes".Translate(), "operartStatusDes".Translate(), "PickListArchiveDes".Translate(), "descDelDes".Translate(), "operatePermissionDes".Translate(), "descReferenceDes".Translate(), "descMasterSlaveDes".Translate(), "descLookupDes".Translate(), "descFollowDes".Translate(), "PickListUploadDes".Translate(), "PickListArchiveRollbackDes".Translate(), "PickListArchiveViewDes".Translate(), "descPrintDes".Translate() } };
    /// 值来源类型
    // 值来源类型中按应用、按系统的两个键（ExcludePickKeys 的参数）；键名即自身的名字
    public static string SourceType_App = "SourceType_App".Translate();
    /// <summary>
    /// Evaluated once along with the other static initializers. It is neither const nor readonly,
    /// so an assignment anywhere replaces the key that every later caller passes to
    /// ExcludePickKeys. The same holds for every array field above: writing into one of their cells
    /// changes the list for all callers.
    /// </summary>
    public static string SourceType_Sys = "SourceType_Sys".Translate();
    /// <summary>
    /// Seven options: row 0, column i is a value and row 1, column i is its description. So
    /// GetPickText(ValueSourceType, v) returns the row-1 cell under the first column whose row-0
    /// cell equals v. The two rows always have equal length because a rectangular array initializer
    /// with uneven rows does not compile.
    /// </summary>
    public static string[,] ValueSourceType = new string[,] { { "descNo".Translate(), "descFixValue".Translate(), "PickListSourceValue".Translate(), "descFixOperator".Translate(), "descReference".Translate(), "descLookup".Translate(), "descUpload".Translate() }, { "descNoDescription".Translate(), "descFixValueDescription".Translate(), "PickListSourceValueDes".Translate(), "descFixOperatorDescrption".Translate(), "descReferenceDescription".Translate(), "descLookupDescription".Translate(), "descUploadDescription".Translate() } };
    /// 关系类型
    public static string[,] Relation = new string[,] { { "descNo".Translate(), "descValueType".Translate(), "descMasterSlave".Translate(), "descReference".Translate(), "descLookup".Translate(), "descFollow".Translate(), "descMulti".Translate(), "fieldRela1ToMore".Translate() }, { "descNoDescription".Translate(), "descValueTypeDes".Translate(), "descMasterSlaveDes".Translate(), "descReferenceDes".Translate(), "descLookupDes".Translate(), "descFollowDes".Translate(), "descMultiDes".Translate(), "fieldRela1ToMoreDes".Translate() } };
    /// 网格视图归档模式
    public static string[,] GridView_ArchMode = new string[,] { { "descTrue".Translate(), "descNonarchiveMode".Translate(), "descDownArchiveMode".Translate(), "descUpArchiveMode".Translate(), "descAutoDepthMode".Translate(), "descAutoBaseMode".Translate() }, { "descAtHeader".Translate(), "descNonarchiveModeDes".Translate(), "descDownArchiveModeDes".Translate(), "descUpArchiveModeDes".Translate(), "descAutoDepthModeDes".Translate(), "descAutoBaseModeDes".Translate() } };
    /// 左括号
    public static string[,] LeftBracket = new string[,] { { "childr".Translate(), "(", "{", "[", "{(" }, { "childr".Translate(), "(", "{", "[", "{(" } };
    /// 右括号
    public static string[,] RightBracket = new string[,] { { "childr".Translate(), ")", "}", "]", ")}" }, { "childr".Translate(), ")", "}", "]", ")}" } };
    /// 条件连接类型
    public static string[,] ConditionLinkType = new string[,] { { "childr".Translate(), "AND", "OR" }, { "childr".Translate(), "AND", "OR" } };
    /// 连接器类型
    public static string[,] Sys_ConnectorType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descDel".Translate(), "ConnectorTypeSkip".Translate() }, { "descPageMode".Translate(), "ConnectorTypeStop".Translate(), "descDelDes".Translate(), "ConnectorTypeSkipDes".Translate() } };
    /// 脚本类型
    public static string[,] Sys_ScriptType = new string[,] { { "descSelect".Translate(), "descFromSql".Translate(), "ScriptTypeLoadASync".Translate(), "ScriptTypeLoadSync".Translate(), "ScriptTypeInvokeTask".Translate(), "ScriptTypeCusCtrTextScript".Translate(), "ScriptTypeGlobalScript".Translate() }, { "descSelectDes".Translate(), "descFromSqlDes".Translate(), "ScriptTypeLoadASyncDes".Translate(), "ScriptTypeLoadSyncDes".Translate(), "ScriptTypeInvokeTaskDes".Translate(), "ScriptTypeCusCtrTextScriptDes".Translate(), "ScriptTypeGlobalScriptDes".Translate() } };
    /// 流程类型
    public static string[,] Sys_FlowType = new string[,] { { "descTableMode".Translate(), "PickListComponentMode".Translate(), "descTemplateMode".Translate() }, { "descTableMode".Translate(), "PickListComponentMode".Translate(), "descTemplateMode".Translate() } };
    /// 消息类型
    public static string[,] Sys_MsgType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descDefaultVersion".Translate() }, { "PickListMsgTypeInner".Translate(), "PickListMsgTypeHtmlTpl".Translate(), "PickListMsgTypeExternal".Translate() } };
    /// 消息模板类型
    public static string[,] Sys_MsgTemplateType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descDefaultVersion".Translate() }, { "PickListMsgTypeInnerParams".Translate(), "PickListMsgTypeHtmlTpl".Translate(), "PickListMsgTypeExternalParams".Translate() } };
    /// 消息子类型
    public static string[,] Sys_MsgSubType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate() }, { "msgSubTypeDefault".Translate(), "msgSubTypeCustom".Translate() } };
    /// 业务类型
    public static string[,] Sys_BusinessType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate() }, { "descSubformMode".Translate(), "descSubmitMode".Translate() } };
    /// 流程级别类型
    public static string[,] Sys_FlowLevelType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "flowLevelPublic".Translate(), "flowLevelProject".Translate(), "flowLevelPrivate".Translate() } };
    /// 来源类型
    public static string[,] Sys_SourceType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descDel".Translate(), "createAndDefinedPage".Translate(), "customMsgAndDefinedPage".Translate() }, { "PickListSourceType".Translate(), "scDataDefault".Translate(), "PickListSelectData".Translate(), "PickListSourFromSql".Translate(), "PickListSourOpcode".Translate() } };
    /// 脚本分类
    public static string[,] ScriptCatagory = new string[,] { { "descSelect".Translate(), "OperateScript".Translate(), "scCusCtrTextScript".Translate() }, { "descSelectDes".Translate(), "operateScriptDes".Translate(), "scCusCtrTextScriptDes".Translate() } };
    /// 控制器类型
    public static string[,] Sys_ControllerType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descDefaultVersion".Translate() }, { "Common_ControllerType".Translate(), "FormFormType".Translate(), "Sys_MasterType".Translate() } };
    /// 表单操作类型
    public static string[,] Sys_FormActionType = new string[,] { { "descNo".Translate(), "FormActionCurrent".Translate() }, { "operateLog".Translate(), "PickListTargetOperate".Translate() } };
    /// 报表操作类型
    public static string[,] Sys_ReportActionType = new string[,] { { "descNo".Translate() }, { "FormActionCurrent".Translate() } };
    /// 使用类型
    public static string[,] UseType = new string[,] { { "descTrue".Translate(), "descDefaultVal".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListDefaultVal".Translate() } };
    /// 数据库视图名称类型
    public static string[,] DbViewNameType = new string[,] { { "descNo".Translate(), "DepNo".Translate(), "descDel".Translate(), "createAndDefinedPage".Translate() }, { "MenuTypeView".Translate(), "descMove".Translate(), "Тext".Translate(), "PickListCtr".Translate() } };
    /// 数据库名称类型
    public static string[,] DbNameType = new string[,] { { "zoneDataBase".Translate(), "zoneSqlReportFiles".Translate(), "zoneOtherSqlPages".Translate(), "dbOtherFree".Translate() }, { "PickListColorTypeSolid".Translate(), "descMove".Translate(), "PickListColorTypeCustom".Translate(), "descDel".Translate() } };
    /// 主题类型
    public static string[,] Sys_ThemeType = new string[,] { { "PickListTheme".Translate(), "zoneDataBase".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListColorTypeSolid".Translate() } };
    /// 实体表类型
    public static string[,] EntityTableType = new string[,] { { "descTableMain".Translate(), "DepMaster".Translate(), "PickListCurrent".Translate() }, { "LMaster".Translate(), "PickListSlave".Translate(), "PickListCurrent".Translate() } };
    /// 字段显示类型
    public static string[,] Sys_Field_ShowType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descNo".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate(), "descAutoWidthHeight".Translate(), "descAutoNoShow".Translate(), "descAutoCtrWidthHeight".Translate(), "descAutoInnerWidth".Translate(), "descAutoInnerHeight".Translate() }, { "PickListSysFieldShowType1".Translate(), "PickListSysFieldShowType2".Translate(), "PickListSysFieldShowType3".Translate(), "PickListSysFieldShowType4".Translate(), "PickListSysFieldShowType5".Translate(), "PickListSysFieldShowType6".Translate(), "PickListSysFieldShowType7".Translate(), "PickListSysFieldShowType8".Translate(), "PickListSysFieldShowType9".Translate(), "PickListSysFieldShowType10".Translate() } };
    /// 字段禁用类型
    public static string[,] Sys_Field_DisabledType = new string[,] { { "descFalse".Translate(), "descTrue".Translate(), "descSelect".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate(), "descAutoWidthHeight".Translate(), "descAutoInner".Translate(), "descAutoIconWidthHeight".Translate(), "descAutoInnerWidth".Translate() }, { "DisableWrite0".Translate(), "DisableWrite1".Translate(), "DisableWrite2".Translate(), "PickListDisableWrite3".Translate(), "PickListDisableWrite4".Translate(), "PickListDisableWrite5".Translate(), "PickListDisableWrite6".Translate(), "PickListDisableWrite7".Translate(), "PickListDisableWrite8".Translate() } };
    /// 字段操作类型
    public static string[,] Sys_Field_OperatorType = new string[,] { { "desFieldNewGroup".Translate(), "descTrue".Translate(), "descAutoWidth".Translate() }, { "PickListColorTypeSolid".Translate(), "DisableWrite1".Translate(), "PickListColorTypeCustom".Translate() } };
    /// SQL模式类型
    public static string[,] Sys_SqlModeType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descDefaultVal".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListColorTypeCustom".Translate(), "deletedVer".Translate() } };
    /// 列自定义类型
    public static string[,] ColumnCustomType = new string[,] { { "noTranslate".Translate(), "PickListCheckbox".Translate(), "PickListOperate".Translate(), "PickListStatus".Translate(), "PickListCalc".Translate(), "PickListSubForm".Translate(), "PickListSubFormCollection".Translate(), "PickListMulti".Translate(), "PickListCustom".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListCheckboxDes".Translate(), "PickListOperateDes".Translate(), "PickListStatusDes".Translate(), "PickListCalcDes".Translate(), "PickListSubFormDes".Translate(), "PickListSubFormCollectionDes".Translate(), "PickListMultiDes".Translate(), "PickListCustomDes".Translate() } };
    /// 列计算分隔符
    public static string[,] ColumnCalcSplit = new string[,] { { "PickListSum".Translate(), "PickListAverage".Translate(), "PickListStretching".Translate() }, { "PickListSum2".Translate(), "PickListAverage2".Translate(), "PickListStretching2".Translate() } };
    /// 实体属性类型
    public static string[,] EntityPropType = new string[,] { { "Col_PropName".Translate(), "descInnerName".Translate(), "PickListSysProxy".Translate(), "PickListLabel".Translate(), "colComParameter".Translate(), "PickListComName".Translate(), "PickListEntiPropValue".Translate() }, { "Col_PropName".Translate(), "descInnerNameDes".Translate(), "PickListSysProxyDes".Translate(), "PickListLabelDes".Translate(), "colComParameterDes".Translate(), "PickListComNameDes".Translate(), "PickListEntiPropValueDes".Translate() } };
    /// 开发模式
    public static string[,] Sys_DevMode = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "PickListDevMode".Translate(), "descNoDevMode".Translate() } };
    /// 功能模式类型
    public static string[,] Sys_FunModeType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "PickListFunListMode".Translate(), "PickListFunEidtMode".Translate() } };
    /// 数据库键类型
    public static string[,] Sys_DbKeyType = new string[,] { { "descTrue".Translate(), "descDefaultVal".Translate(), "descUpload".Translate() }, { "PickListPreventRepetition".Translate(), "PickListNonRepeatable".Translate(), "PickListNotRequired".Translate() } };
    /// 表键类型
    public static string[,] Sys_TableKeyType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descDefaultVal".Translate(), "descUpload".Translate() }, { "PickListSystemGenerated".Translate(), "PickListTurnItOn".Translate(), "PickListOpenAfterSave".Translate(), "PickListClosedAfterSave".Translate() } };
    /// 全局脚本类型
    public static string[,] Sys_Global_ScriptType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descDefaultVal".Translate(), "descUpload".Translate() }, { "ScriptTypeGlobalScript".Translate(), "PickListInnerScript".Translate(), "PickListIzCurrent".Translate(), "PickListIzAppJump".Translate() } };
    /// 设计配置
    public static string[,] DesignConfig = new string[,] { { "PickListStayPut".Translate(), "PickListJustNow".Translate() }, { "noTranslate".Translate(), "PickListJustNow".Translate() } };
    /// 视图编码类型
    public static string[,] ViewCodeType = new string[,] { { "PickListFixed".Translate(), "PickListCurrent".Translate() }, { "children".Translate(), "PickListCurrent".Translate() } };
    /// 报表类型
    public static string[,] ReportType = new string[,] { { "MenuTypeForm".Translate(), "dataAnalysis".Translate(), "descType".Translate() }, { "PickListCtr".Translate(), "PickListStatisticalCategory".Translate(), "descType".Translate() } };
    /// 表单表单类型
    public static string[,] FormFormType = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "FormFormType1".Translate(), "FormFormType2".Translate() } };
    /// 主表标签位置
    public static string[,] Master_TabPosition = new string[,] { { "descTrue".Translate(), "descDefaultDel".Translate() }, { "MasterTabPosition1".Translate(), "MasterTabPosition2".Translate() } };
    /// 导航链接位置
    public static string[,] Nav_Link_Position = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate() }, { "navMenuInHeader".Translate(), "navMenuInFooter".Translate(), "navMenuInLeftDrawer".Translate() } };
    /// 导航菜单默认样式
    public static string[,] NavMenuDefaultStyle = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "describe".Translate(), "descDefaultVal".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListExpandDisable".Translate(), "operateWay".Translate(), "PickListOperatePanel".Translate() } };
    /// 导航菜单折叠样式
    public static string[,] NavMenuCollapseStyle = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "describe".Translate(), "childr".Translate(), "PickListDefaultVal".Translate() }, { "PickListColorTypeSolid".Translate(), "navMenuExpand".Translate(), "PickListColorTypeLine".Translate(), "navMenuExpandDefault".Translate(), "navMenuNotExpand".Translate() } };
    /// 表单创建类型
    public static string[,] FormCreateType = new string[,] { { "PickListSys_Form".Translate(), "PickListData_Keys".Translate(), "PickListSave_Hook".Translate() }, { "noTranslate".Translate(), "PickListDataKeys".Translate(), "PickListSave_Hook".Translate() } };
    /// 表单编辑类型
    public static string[,] FormEditType = new string[,] { { "descTrue".Translate(), "descDefaultVal".Translate(), "descDefaultValUpload".Translate(), "descAutoWidthHeight".Translate() }, { "FormEditType1".Translate(), "FormEditType2".Translate(), "FormEditType3".Translate(), "FormEditType4".Translate() } };
    /// 级别版本
    public static string[,] LevelVersion = new string[,] { { "descTrue".Translate(), "descDefaultVal".Translate(), "descDefaultValUpload".Translate(), "descAutoWidthHeight".Translate(), "descAutoHeightWidth".Translate() }, { "PickListColorTypeSolid".Translate(), "versionSource".Translate(), "PickListColorTypeCustom".Translate(), "versionBeginEnd".Translate(), "versionEnd".Translate() } };
    /// 生成类型
    public static string[,] GenerateType = new string[,] { { "descTrue".Translate(), "descDefaultVal".Translate(), "descDefaultValUpload".Translate() }, { "PickListColorTypeSolid".Translate(), "descGenerate".Translate(), "descCoverage".Translate() } };
    /// 数据库查询选择类型
    public static string[,] DbSelectSelectType = new string[,] { { "descNo".Translate(), "sourceTableAlias".Translate(), "aliasSourceTable".Translate(), "targetTableAlias".Translate(), "aliasTargetTable".Translate(), "dbSelectSubQuery".Translate() }, { "PickListColorTypeSolid".Translate(), "dbSelectSubQuerySourceAlias".Translate(), "sourceTable".Translate(), "dbSelectSubQueryTargetAlias".Translate(), "targetTable".Translate(), "dbSelectSubQueryDes".Translate() } };
    /// 数据库查询结果类型
    public static string[,] DbSelectResultType = new string[,] { { "descChildWindow".Translate(), "descPopWindow".Translate() }, { "descChildWindow".Translate(), "descPopWindow".Translate() } };
    /// 数据库查询字段排序
    public static string[,] DbSelectFieldOrderBy = new string[,] { { "desFieldNewGroup".Translate(), "descNo".Translate(), "descUpload".Translate() }, { "PickListSelectField".Translate(), "descNo".Translate(), "descUpload".Translate() } };
    /// 数据库查询字段类型
    public static string[,] DbSelectFieldType = new string[,] { { "PickListInternalCode".Translate(), "desFieldNewGroup".Translate(), "PickListFieldSys1".Translate(), "PickListDateTimeFormat_yyyy_MM".Translate(), "PickListDateTimeFormat_yyyy".Translate(), "PickListDateTimeFormat_MM_dd".Translate(), "PickListDefaultDateFormat".Translate(), "PickListFieldSys2".Translate(), "descCalcFormFieldName".Translate(), "descDepFileName".Translate(), "descReportName".Translate(), "PickListReportDetail".Translate(), "descNo".Translate() }, { "descFieldGroup".Translate(), "PickListSelectField".Translate(), "PickListFieldNullSys1".Translate(), "PickListDateTimeFormat_yyyy_MM".Translate(), "PickListDateTimeFormat_yyyy".Translate(), "PickListDateTimeFormat_MM_dd".Translate(), "PickListDefaultDateFormat".Translate(), "PickListFieldNullSys2".Translate(), "descCalcFormFieldName".Translate(), "descDepFileName".Translate(), "descReportName".Translate(), "PickListReportDetail".Translate(), "PickListNull".Translate() } };
    /// 表单标记类型
    public static string[,] Sys_FormTagType = new string[,] { { "descUpdateStatus".Translate(), "PickListDisable".Translate(), "descNo".Translate(), "descConfirm".Translate(), "PickListTplRow".Translate(), "descPageMode".Translate(), "PickListTplCol".Translate(), "PickListNonagency".Translate(), "descSubForm".Translate(), "PickListRelaTable".Translate(), "PickListExpression".Translate(), "childr".Translate() }, { "PickListupdateStatusDes".Translate(), "PickListDisableDes".Translate(), "PickListNoDes".Translate(), "PickListConfirmDes".Translate(), "PickListTplRowDes".Translate(), "PickListAgencyDes".Translate(), "PickListTplColDes".Translate(), "PickListNonagencyDes".Translate(), "PickListSubFormDes".Translate(), "PickListRelaTableDes".Translate(), "PickListExpressionDes".Translate(), "PickListchildrDes".Translate() } };
    /// 数据库连接类型
    public static string[,] DbJoinType = new string[,] { { "INNER JOIN", "LEFT JOIN" }, { "INNER JOIN", "LEFT JOIN" } };
    /// 路径空间类型
    public static string[,] PathSpaceType = new string[,] { { "zoneDataBase".Translate(), "zoneInnerFolder".Translate() }, { "PickListColorTypeSolid".Translate(), "zoneInnerFolder".Translate() } };
    /// 数据库类型
    public static string[,] Sys_DatabaseType = new string[,] { { "descPostgreSQL".Translate(), "descMySql".Translate(), "descSQLServer".Translate() } };
    /// 工作量验证分类
    public static string[,] WF_TVal_Category = new string[,] { { "PickListDateMaintenance Arithmetic".Translate() }, { "PickListColorTypeSolid".Translate() } };
    /// 数据类型
    public static string[,] Sys_DataType = new string[,] { { "PickListInt".Translate(), "PickListDecimal".Translate(), "PickListString".Translate(), "PickListBool".Translate(), "PickListDateTime".Translate(), "PickListDate".Translate(), "PickListObject".Translate(), "PickListArray".Translate(), "PickListSet".Translate(), "PickListByte".Translate(), "PickListAny".Translate() }, { "PickListInt2".Translate(), "PickListDecimal2".Translate(), "PickListString2".Translate(), "PickListBool2".Translate(), "PickListDateTime2".Translate(), "PickListDate2".Translate(), "PickListObject2".Translate(), "PickListArray2".Translate(), "PickListSet2".Translate(), "PickListByte2".Translate(), "PickListAny2".Translate() } };
    /// 数据类型简写
    public static string[,] Sys_DataTypeShort = new string[,] { { "PickListInt".Translate(), "PickListDecimal".Translate(), "PickListString".Translate(), "PickListBool".Translate(), "PickListDateTime".Translate(), "PickListDate".Translate(), "PickListObject".Translate(), "PickListArray".Translate(), "PickListSet".Translate(), "PickListByte".Translate(), "PickListAny".Translate() }, { "PickListInt3".Translate(), "PickListDecimal3".Translate(), "PickListString3".Translate(), "PickListBool3".Translate(), "PickListDateTime3".Translate(), "PickListDate3".Translate(), "PickListObject3".Translate(), "PickListArray3".Translate(), "PickListSet3".Translate(), "PickListByte3".Translate(), "PickListAny3".Translate() } };
    /// 数据变更类型
    public static string[,] Sys_DataChangeType = new string[,] { { "descNo".Translate(), "PickListIzInsert".Translate(), "PickListIzModify".Translate(), "PickListIzDel".Translate() }, { "noTranslate".Translate(), "PickListIzInsert".Translate(), "PickListIzModify".Translate(), "PickListIzDelete".Translate() } };
    /// 菜单目标类型
    public static string[,] SysMenu_TargetType = new string[,] { { "PickListMenus".Translate(), "PickListOperate".Translate(), "PickListLink".Translate(), "PickListCalendar".Translate(), "PickListViewAll".Translate() } };
    /// 流程目标类型
    public static string[,] SysFlow_TargetType = new string[,] { { "descIn".Translate(), "descOut".Translate() }, { "MenuTypeForm".Translate(), "PickListTargetOut".Translate() } };
    /// 菜单目标布局
    public static string[,] SysMenu_TargetLayout = new string[,] { { "PickListColorTypeSolid".Translate(), "PickListTargetLayoutFull".Translate() }, { "PickListDefaultVal".Translate(), "PickListTargetLayoutFullDes".Translate() } };
    /// 菜单目标页面
    public static string[,] SysMenu_TargetPage = new string[,] { { "noTranslate".Translate(), "PickListPivot".Translate() }, { "noTranslate".Translate(), "PickListPivot".Translate() } };
    /// 菜单图标类型
    public static string[,] SysMenu_IconType = new string[,] { { "PickListSelect".Translate(), "descPictureUrl".Translate() }, { "PickListSelect".Translate(), "descPictureUrl".Translate() } };
    /// 主类型
    public static string[,] MasterType = new string[,] { { "PickListColorTypeSolid".Translate(), "PickListMasterSingle".Translate(), "PickListMasterMulti".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListMasterSingle".Translate(), "PickListMasterMulti".Translate() } };
    /// 选项列表单元类型
    public static string[,] SysPickListUnitType = new string[,] { { "ContratSys_Field".Translate(), "PickListSourceFromForm".Translate() }, { "PickListWins".Translate(), "PickListRows".Translate() } };
    /// 选项列表动态类型
    public static string[,] SysPickListDynamicType = new string[,] { { "PickListSourceFromForm".Translate(), "No".Translate(), "Up".Translate(), "FieldDown".Translate(), "MajorDown".Translate() }, { "PickListQueryData".Translate(), "PickListCurrent".Translate(), "PickListNoModifications".Translate(), "PickListFieldUp".Translate(), "PickListMajorUp".Translate() } };
    /// 选项列表扩展文本列类型
    public static string[,] SysPickListExtTextColumnType = new string[,] { { "descNo".Translate(), "PickListSourceFromField".Translate(), "descDepFileName".Translate() }, { "IziCScript".Translate(), "PickListOstConfique".Translate(), "PickListoteFields".Translate() } };
    /// 选项列表扩展文本列分隔符类型
    public static string[,] SysPickListExtTextColumnSplitType = new string[,] { { "descWord".Translate(), "PickListPCodes".Translate(), "PickListPunctuationFields".Translate(), "noTranslate".Translate() }, { "descWord".Translate(), "descBilingual".Translate(), "descBilingualLine".Translate(), "PickListColumnsSeparatedByCommas".Translate() } };
    /// 选项列表视图类型
    public static string[,] SysPickListViewType = new string[,] { { "descTrue".Translate(), "descAutoWidth".Translate(), "PickListDefaultVal".Translate(), "descAutoWidthCombo".Translate(), "descAutoHeightValue".Translate(), "descAutoIcon".Translate() }, { "PickListColorTypeSolid".Translate(), "labelAndValue".Translate(), "PickListAverageDistribution".Translate(), "descWordsConnectedComboBox".Translate(), "PickListAutomaticHeight24".Translate(), "descdefaultSpecificIcon".Translate() } };
    /// 固定参数类型
    public static string[,] FixParam_FixParamType = new string[,] { { "PickListDataTables".Translate(), "PickListComputeAndProcessListFunctions".Translate(), "PickListAssemblyMethods".Translate(), "noTranslate".Translate(), "PickListTablePosition".Translate(), "PickListTableType".Translate(), "PickListBodyTemplates".Translate(), "PickListWordMappings".Translate(), "PickListInDatabaseConfiguration".Translate(), "PickListFieldconversion".Translate(), "PickListMultilingual".Translate() }, { "PickListData_Dictionary".Translate(), "PickListCalculationandHandling".Translate(), "PickListClassMethod".Translate(), "PickListFunction".Translate(), "PickListFormtable".Translate(), "PickListCustom".Translate(), "PickListMessageblanks".Translate(), "PickListWordMapping".Translate(), "PickListDatabase_Link".Translate(), "PickField_Translation".Translate(), "PickLanguage_Translation".Translate() } };
    /// 固定参数输入类型
    public static string[,] FixParam_ParamInPutType = new string[,] { { "PickListInputString".Translate(), "PickListInputNumber".Translate(), "PickListInputBool".Translate(), "PickListString".Translate(), "PickListBool".Translate() }, { "PickListStringWith".Translate(), "PickListNumericOnly".Translate(), "PickListBoolOnly".Translate(), "PickListString".Translate(), "PickListBool".Translate() } };
    /// 通用日期时间值
    public static string[,] Sys_CommonDateTimeValue = new string[,] { { "PickListToday".Translate(), "PickListPastWeek".Translate(), "PickListPrevious2Weeks".Translate(), "PickListLast2Weeks".Translate(), "PickListLast2Weeks".Translate(), "PickListPast2Weeks".Translate(), "PickListLastAndNextMonthQty".Translate(), "PickListNext2WeeksOnly".Translate(), "PickListNext2WeeksOnly".Translate(), "Return3MonthsWithinNext3Months".Translate(), "PickListLast3MonthsOnly".Translate(), "PickListNext3MonthsOnly".Translate(), "PickListCurrentSeason".Translate(), "PickListPast2SeasonsOnly".Translate(), "PickListLast2SeasonsOnly".Translate(), "PickListFuture2SeasonsOnly".Translate(), "PickListFuture2SeasonsOnly".Translate(), "PickListLastHalf-Half".Translate(), "PickListPastAndFutureHalvesQty".Translate(), "PickListCurrentYear".Translate() }, { "PickListYesterday2Days".Translate(), "PickListPastMonth".Translate(), "PickListLastMonth".Translate(), "PickListPastFiscalYear".Translate(), "PickListLast4Weeks".Translate(), "PickListLast6Weeks-Last4Weeks".Translate(), "PickListLastAndNext61DaysNoCurrentDay".Translate(), "PickListNextMonth".Translate(), "PickListNext2Months".Translate(), "PickListPast1Week".Translate(), "PickListLast2MonthsOnly".Translate(), "PickListNextMonth".Translate(), "PickListCurrentSemester".Translate(), "PickListPast2SemestersOnly".Translate(), "PickListLast2SemestersOnly".Translate(), "PickListFuture2SemestersOnly".Translate(), "PickListFuture2SemestersOnly".Translate(), "PickListFinalHalf".Translate(), "PickListLastAndNext2HalfQty".Translate(), "PickListYear".Translate() } };
    /// 固定参数输出类型
    public static string[,] FixParam_ParamOutPutType = new string[,] { { "PickListOutputString".Translate(), "PickListOutputNumber".Translate(), "PickListBool".Translate() }, { "PickListString".Translate(), "PickListNumber".Translate(), "PickListBoolean".Translate() } };
    /// 脚本支持类型
    public static string[,] ScriptSupportTypes = new string[,] { { "PickSupportTypesToday".Translate(), "SupportTypesNumber".Translate(), "SupportTypesBoolean".Translate(), "SupportTypesDataJson".Translate() }, { "PickSupportTypesToday".Translate(), "SupportTypesNumber".Translate(), "SupportTypesBoolean".Translate(), "SupportTypesDataJson".Translate() } };
    /// 工作流参与者类型
    public static string[,] WF_ActorType = new string[,] { { "pickListTodo".Translate(), "pickListCopy".Translate() }, { "pickListTodo".Translate(), "pickListCopy".Translate() } };
    /// 工作流角色参与模式
    public static string[,] WF_RoleParticipationModel = new string[,] { { "descNo".Translate(), "PickListSendSequencing".Translate(), "descNoRank".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListSendSequencing".Translate(), "descNoRank".Translate() } };
    /// 工作流步骤继承状态类型
    public static string[,] WF_StepInheritStatusType = new string[,] { { "descNo".Translate(), "labelTrue".Translate(), "descFalse".Translate(), "pcExpireDeadline".Translate(), "pcExpireAlarm".Translate() }, { "PickListColorTypeSolid".Translate(), "labelTrue".Translate(), "descFalse".Translate(), "pcExpireDeadline".Translate(), "pcExpireAlarm".Translate() } };
    /// 报表字段映射类型
    public static string[,] SysReportFieldMappingType = new string[,] { { "descNo".Translate(), "PickListFieldSys".Translate(), "PickListSearchField".Translate(), "PickListInternalCode".Translate(), "PickListFieldSys".Translate(), "PickListReportQuery".Translate(), "PickField_Translation".Translate(), "PickListVisibilityControl".Translate(), "PickListCreateFieldDisplay".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListFieldTipsSys".Translate(), "PickListReportSearch".Translate(), "PickListSystemQueryField".Translate(), "PickListNoteSystem".Translate(), "PickListReportQueryDes".Translate(), "PickListNameTranslationDes".Translate(), "PickListVisibilityControlDes".Translate(), "PickListCreateFieldDisplayDes".Translate() } };
    /// 搜索字段映射类型
    public static string[,] SearchFieldMappingType = new string[,] { { "descNo".Translate(), "PickListVisibilityControl".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListVisibleHiddenModes".Translate() } };
    /// 字段点击功能类型
    public static string[,] FieldClickFunType = new string[,] { { "descNo".Translate(), "PickListSwitchQuery".Translate(), "PickListFullTextSearch".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLeftOuterJoinQuery".Translate(), "PickListTheSameQuerySwitchCondition".Translate() } };
    /// 报表统计类型
    public static string[,] RPT_StatisticsType = new string[,] { { "descNo".Translate(), "LabelCountSys".Translate(), "PickListFieldSys".Translate(), "PickListFieldquantityunit".Translate(), "PickListFieldRows".Translate(), "PickListChartData".Translate() }, { "PickListReportStatistica".Translate(), "PickListCounteSys".Translate(), "PickListSystemField".Translate(), "PickListFieldNonother".Translate(), "PickListFieldStaStatistics".Translate(), "PickListDataVisualization".Translate() } };
    /// 报表字段对齐类型
    public static string[,] SysReportFieldAlignType = new string[,] { { "descNo".Translate(), "PickListLeftAlignment".Translate(), "PickListCentered".Translate(), "PickListRightJustified".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLeftAlignment".Translate(), "PickListCentered".Translate(), "PickListOnDirect".Translate() } };
    /// 通用对齐类型
    public static string[,] SysCommonAlignType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate() }, { "PickListInheritance".Translate(), "descAtHeader".Translate(), "PickListAlignmentInside".Translate(), "PickListAlignmentOutward".Translate() } };
    /// 属性覆盖类型
    public static string[,] SysPropOverrideType = new string[,] { { "descNo".Translate(), "PickListLabel".Translate(), "descHtmlSet".Translate(), "PickListPermission".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLabel".Translate(), "descHtmlSet".Translate(), "PickListPermission".Translate() } };
    /// 控制器动态类型
    public static string[,] SysCtrDynType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descDefaultVal".Translate(), "descDefaultValUpload".Translate(), "descFooter".Translate() }, { "PickListChart".Translate(), "PickListAlarm".Translate(), "PickListMetcric".Translate(), "PickListTimeline".Translate(), "PickListFooter".Translate() } };
    /// 语言类型
    public static string[,] Language = new string[,] { { "childr".Translate(), "PickListChinese".Translate(), "PickListChinese".Translate(), "PickListEnglish".Translate(), "PickListCustom".Translate() }, { "childr".Translate(), "PickListSimplifiedChinese".Translate(), "PickListTraditionalChinese".Translate(), "PickListEnglish".Translate(), "PickListCustom".Translate() } };
    /// 纸张类型
    public static string[,] PRT_PaperType = new string[,] { { "PickListColorTypeSolid".Translate(), "PickItem1".Translate(), "PickItem2".Translate(), "PickItem3".Translate(), "PickItem4".Translate(), "PickItem5".Translate() }, { "PickListColorTypeSolid".Translate(), "PickItem6".Translate(), "PickItem7".Translate(), "PickItem8".Translate(), "PickItem9".Translate(), "PickItem10".Translate() } };
    /// 所有纸张类型
    public static string[,] PRT_PaperTypeAll = new string[,] { { "PickListColorTypeSolid".Translate(), "PickItem11".Translate(), "PickItem1".Translate(), "PickItem12".Translate(), "PickItem13".Translate(), "PickItem14".Translate(), "PickItem15".Translate(), "PickItem2".Translate(), "PickItem16".Translate(), "PickItem17".Translate(), "PickItem18".Translate(), "PickItem19".Translate(), "PickItem20".Translate(), "PickItem3".Translate(), "PickItem21".Translate(), "PickItem22".Translate(), "PickItem23".Translate(), "PickItem24".Translate(), "PickItem25".Translate(), "PickItem26".Translate(), "PickItem4".Translate(), "PickItem27".Translate(), "PickItem28".Translate(), "PickItem5".Translate(), "PickItem29".Translate(), "PickItem30".Translate(), "PickItem31".Translate(), "PickItem32".Translate(), "PickItem33".Translate(), "PickItem34".Translate(), "PickItem35".Translate(), "PickItem36".Translate(), "PickItem37".Translate(), "PickItem38".Translate(), "PickItem39".Translate(), "PickItem40".Translate(), "PickItem41".Translate(), "PickItem42".Translate(), "PickItem43".Translate(), "PickItem44".Translate(), "PickItem45".Translate(), "PickItem46".Translate(), "PickItem47".Translate(), "PickItem48".Translate(), "PickItem49".Translate(), "PickItem50".Translate(), "PickItem51".Translate(), "PickItem52".Translate(), "PickItem53".Translate(), "PickItem54".Translate(), "PickItem55".Translate(), "PickItem56".Translate(), "PickItem57".Translate(), "PickItem58".Translate(), "PickItem59".Translate(), "PickItem60".Translate(), "PickItem61".Translate(), "PickItem62".Translate(), "PickItem63".Translate(), "PickItem64".Translate(), "PickItem65".Translate(), "PickItem66".Translate(), "PickItem67".Translate(), "PickItem68".Translate(), "PickItem69".Translate(), "PickItem70".Translate(), "PickItem71".Translate(), "PickItem72".Translate(), "PickItem73".Translate(), "PickItem74".Translate(), "PickItem75".Translate(), "PickItem76".Translate(), "PickItem77".Translate(), "PickItem78".Translate(), "PickItem79".Translate(), "PickItem80".Translate(), "PickItem81".Translate(), "PickItem82".Translate(), "PickItem83".Translate(), "PickItem84".Translate(), "PickItem85".Translate(), "PickItem86".Translate(), "PickItem87".Translate(), "PickItem88".Translate(), "PickItem89".Translate(), "PickItem90".Translate(), "PickItem91".Translate(), "PickItem92".Translate(), "PickItem93".Translate(), "PickItem94".Translate(), "PickItem95".Translate(), "PickItem96".Translate(), "PickItem97".Translate(), "PickItem98".Translate(), "PickItem99".Translate(), "PickItem100".Translate(), "PickItem101".Translate(), "PickItem102".Translate(), "PickItem103".Translate(), "PickItem104".Translate(), "PickItem105".Translate(), "PickItem106".Translate() }, { "PickListColorTypeSolid".Translate(), "PickItem107".Translate(), "PickItem6".Translate(), "PickItem108".Translate(), "PickItem109".Translate(), "PickItem110".Translate(), "PickItem111".Translate(), "PickItem7".Translate(), "PickItem112".Translate(), "PickItem113".Translate(), "PickItem114".Translate(), "PickItem115".Translate(), "PickItem116".Translate(), "PickItem8".Translate(), "PickItem117".Translate(), "PickItem118".Translate(), "PickItem119".Translate(), "PickItem120".Translate(), "PickItem121".Translate(), "PickItem122".Translate(), "PickItem9".Translate(), "PickItem123".Translate(), "PickItem124".Translate(), "PickItem10".Translate(), "PickItem125".Translate(), "PickItem126".Translate(), "PickItem127".Translate(), "PickItem128".Translate(), "PickItem129".Translate(), "PickItem130".Translate(), "PickItem131".Translate(), "PickItem132".Translate(), "PickItem133".Translate(), "PickItem134".Translate(), "PickItem135".Translate(), "PickItem136".Translate(), "PickItem137".Translate(), "PickItem138".Translate(), "PickItem139".Translate(), "PickItem140".Translate(), "PickItem141".Translate(), "PickItem142".Translate(), "PickItem143".Translate(), "PickItem144".Translate(), "PickItem145".Translate(), "PickItem146".Translate(), "PickItem147".Translate(), "PickItem148".Translate(), "PickItem149".Translate(), "PickItem150".Translate(), "PickItem151".Translate(), "PickItem152".Translate(), "PickItem153".Translate(), "PickItem154".Translate(), "PickItem155".Translate(), "PickItem156".Translate(), "PickItem157".Translate(), "PickItem158".Translate(), "PickItem159".Translate(), "PickItem160".Translate(), "PickItem161".Translate(), "PickItem162".Translate(), "PickItem163".Translate(), "PickItem164".Translate(), "PickItem165".Translate(), "PickItem166".Translate(), "PickItem167".Translate(), "PickItem168".Translate(), "PickItem169".Translate(), "PickItem170".Translate(), "PickItem171".Translate(), "PickItem172".Translate(), "PickItem173".Translate(), "PickItem174".Translate(), "PickItem175".Translate(), "PickItem176".Translate(), "PickItem177".Translate(), "PickItem178".Translate(), "PickItem179".Translate(), "PickItem180".Translate(), "PickItem181".Translate(), "PickItem182".Translate(), "PickItem183".Translate(), "PickItem184".Translate(), "PickItem185".Translate(), "PickItem186".Translate(), "PickItem187".Translate(), "PickItem188".Translate(), "PickItem189".Translate(), "PickItem190".Translate(), "PickItem191".Translate(), "PickItem192".Translate(), "PickItem193".Translate(), "PickItem194".Translate(), "PickItem195".Translate(), "PickItem196".Translate(), "PickItem197".Translate(), "PickItem198".Translate(), "PickItem199".Translate(), "PickItem200".Translate(), "PickItem201".Translate(), "PickItem202".Translate() } };
    /// 纸张方向
    public static string[,] PRT_PaperOrientation = new string[,] { { "PickItem203".Translate(), "PickItem204".Translate() }, { "PickItem205".Translate(), "PickItem206".Translate() } };
    /// URL映射
    public static string[,] Url_Mapping = new string[,] { { "PickListColorTypeSolid".Translate(), "PickListSysURL".Translate(), "childr".Translate(), "PickListEntryType".Translate(), "PickListTargetOperate".Translate(), "PickListParameterSplicing".Translate(), "PickListReferenceFormSplicing".Translate() } };
    /// 网格视图布局类型
    public static string[,] GridView_LayoutType = new string[,] { { "PickListLayout".Translate(), "childrenLayout".Translate(), "PickListSecondLayout".Translate() }, { "PickListLayoutDes".Translate(), "childrenLayoutDes".Translate(), "PickListSecondLayoutDes".Translate() } };
    /// 自定义消息类型
    public static string[,] Sys_CustomMsg_Type = new string[,] { { "PickListColorTypeSolid".Translate(), "PickListNotify".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListNotify".Translate() } };
    /// 报表图表类型
    public static string[,] Sys_Report_Chart_Type = new string[,] { { "PickListColorTypeSolid".Translate(), "PickListHistogram".Translate(), "PickListBarChart".Translate(), "PickListPieChart".Translate(), "PickListPolarCoordinateGraph".Translate(), "PickListRadarMap".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListHistogram".Translate(), "PickListBarChart".Translate(), "PickListPieChart".Translate(), "PickListPolarCoordinateGraph".Translate(), "PickListRadarMap".Translate() } };
    /// 列表HTML类型
    public static string[,] Sys_ListHtmlType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descUpload".Translate() }, { "PickListMermaid".Translate(), "PickListMd".Translate(), "PickListRichText".Translate(), "PickListTreeNodesMap".Translate() } };
    /// 列表视图类型
    public static string[,] Sys_ListViewType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descDefaultVal".Translate(), "descAutoWidthHeight".Translate(), "descAutoNoMasterLayout".Translate(), "descAutoCtrLayout".Translate(), "descAutoPanelLayout".Translate(), "descAutoRowLayout".Translate(), "descDefaultPageNo".Translate(), "descAutoPageHide".Translate(), "descDefaultPageSize".Translate(), "descDefaultPageSize".Translate(), "descAutoViewName".Translate(), "descAutoViewFavorites".Translate(), "descAutoViewFavoritesHide".Translate(), "descDynamicList".Translate(), "descAutoShowNo".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListFalse".Translate(), "PickListAutomaticAdaptiveWidth".Translate(), "PickListDefaultVal".Translate(), "PickListAutoWidthAndHeight".Translate(), "PickListNoMasterTableAutoLayout".Translate(), "PickListCtrAutoLayout".Translate(), "PickListAutoLayout".Translate(), "PickListRowAutoLayout".Translate(), "PickListStartFromPage1".Translate(), "PickListNoPage".Translate(), "PickListStartPageSize".Translate(), "PickListStartPageSize".Translate(), "PickListListTitle".Translate(), "operateProPanel".Translate(), "PickListNoPage".Translate(), "PickListDynamicList".Translate(), "descAutoShowNo".Translate() } };
    /// 设备类型
    public static string[,] Sys_DeviceType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descDefaultVal".Translate(), "descDefaultValUpload".Translate(), "descUpload".Translate(), "deletedVer".Translate(), "PickListAfterTouchPCMobileSwitch".Translate(), "PickListAfterTouchMobilePCSwitch".Translate(), "PickListMobilePageOpenSettings".Translate(), "PickListMobilePageMode".Translate(), "PickListPCToMobileLogic".Translate() }, { "noTranslate".Translate(), "PickListSwitchTiming".Translate(), "PickListSwitchDirection".Translate(), "docNormalForm".Translate(), "docMobileForm".Translate(), "docRPCForm".Translate(), "PickListDefaultMobile".Translate(), "PickListPCSwitch".Translate(), "PickListMobileSwitchPC".Translate(), "PickListWidth".Translate(), "PickMobileForm".Translate(), "PickListBoth".Translate() } };
    /// 依赖源类型
    public static string[,] Sys_DependencySourceType = new string[,] { { "dataProcessExe".Translate(), "dataProcessNo".Translate() }, { "dataProcessTime".Translate(), "ypdReadTime".Translate() } };
    /// 父类型
    public static string[,] Sys_ParentType = new string[,] { { "descTrue".Translate(), "Common_ControllerType".Translate(), "FormFormType".Translate(), "Subform".Translate(), "SubformContainer".Translate(), "FormOfflineDesigner".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListCustomTableName".Translate(), "PickListMasterTableName".Translate(), "PickListSlaveTableName".Translate(), "PickListTableContainerName".Translate(), "PickListFormOfflineDesignerName".Translate() } };
    /// 依赖类型
    public static string[,] Sys_DependencyType = new string[,] { { "GridView_LookName".Translate(), "PickListSys_Field".Translate(), "FormOfflineDesigner".Translate() }, { "PickListComTableName".Translate(), "PickListTableColumn".Translate(), "PickListFormOfflineDesignerName".Translate() } };
    /// 应用包单据类型
    public static string[,] Sys_App_Package_Bill_Type = new string[,] { { "PickupDataSourceDatabase1".Translate(), "PickupDataSourceDatabase2".Translate(), "PickupDataSourceDatabase3".Translate(), "PickupDataSourceDatabase4".Translate(), "PickupDataSourceDatabase5".Translate(), "PickupDataSourceDatabase6".Translate(), "PickupDataSourceDatabase7".Translate(), "PickupDataSourceDatabase8".Translate(), "PickupDataSourceDatabase9".Translate(), "PickupDataSourceDatabase10".Translate(), "PickupDataSourceDatabase11".Translate(), "PickupDataSourceDatabase12".Translate(), "PickupDataSourceDatabase13".Translate(), "PickupDataSourceDatabase14".Translate(), "PickupDataSourceDatabase15".Translate(), "PickupDataSourceDatabase16".Translate(), "PickupDataSourceDatabase17".Translate(), "PickupDataSourceDatabase18".Translate(), "PickupDataSourceDatabase19".Translate(), "PickupDataSourceDatabase20".Translate() }, { "PickListCompletelySame".Translate(), "PickupDataSourceDatabase21".Translate(), "PickListCtrMode".Translate(), "PickListFormTableMode".Translate(), "PickupDataSourceDatabase22".Translate(), "PickListSubFormType".Translate(), "PickListAllData".Translate(), "PickListMenuBuildMode".Translate(), "PickupDataSourceDatabase23".Translate(), "PickListReportMode".Translate(), "PickupDataSourceDatabase24".Translate(), "PickupDataSourceDatabase25".Translate(), "PickupDataSourceDatabase26".Translate(), "PickupDataSourceDatabase27".Translate(), "PickupDataSourceDatabase28".Translate(), "PickListCascadeMode".Translate(), "PickListDataSourceMode".Translate(), "PickupDataSourceDatabase29".Translate(), "PickListTextMode".Translate(), "PickListPerformanceMode".Translate() } };
    /// 包子功能类型
    public static string[,] Sys_PackageSubFunType = new string[,] { { "PickupDataSourceDatabase1".Translate(), "PickupDataSourceDatabase2".Translate(), "PickupDataSourceDatabase3".Translate(), "PickupDataSourceDatabase4".Translate(), "PickupDataSourceDatabase5".Translate(), "PickupDataSourceDatabase6".Translate(), "PickupDataSourceDatabase7".Translate(), "PickupDataSourceDatabase8".Translate(), "PickupDataSourceDatabase9".Translate(), "PickupDataSourceDatabase10".Translate(), "PickupDataSourceDatabase11".Translate(), "PickupDataSourceDatabase12".Translate(), "PickupDataSourceDatabase13".Translate(), "PickupDataSourceDatabase14".Translate(), "PickupDataSourceDatabase15".Translate(), "PickupDataSourceDatabase16".Translate(), "PickupDataSourceDatabase17".Translate(), "PickupDataSourceDatabase18".Translate(), "PickupDataSourceDatabase19".Translate(), "PickupDataSourceDatabase20".Translate() }, { "PickListCompletelySame".Translate(), "PickupDataSourceDatabase21".Translate(), "PickListCtrMode".Translate(), "PickListFormTableMode".Translate(), "PickupDataSourceDatabase22".Translate(), "PickListSubFormType".Translate(), "PickListAllData".Translate(), "PickListMenuBuildMode".Translate(), "PickupDataSourceDatabase23".Translate(), "PickListReportMode".Translate(), "PickupDataSourceDatabase24".Translate(), "PickupDataSourceDatabase25".Translate(), "PickupDataSourceDatabase26".Translate(), "PickupDataSourceDatabase27".Translate(), "PickupDataSourceDatabase28".Translate(), "PickListCascadeMode".Translate(), "PickListDataSourceMode".Translate(), "PickupDataSourceDatabase29".Translate(), "PickListTextMode".Translate(), "PickListPerformanceMode".Translate() } };
    /// 包功能类型
    public static string[,] Sys_PackageFunType = new string[,] { { "PickListCompletelySame".Translate(), "PickListKeepConfig".Translate(), "PickListKeepData".Translate(), "PickListAdd".Translate(), "PickListEditor".Translate(), "PickListDelete".Translate(), "PickupDataSourceDatabase22".Translate(), "PickupDataSourceDatabase16".Translate(), "PickupDataSourceDatabase24".Translate(), "PickupDataSourceDatabase25".Translate(), "PickupDataSourceDatabase19".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListCompletelySame".Translate(), "PickListKeepConfig".Translate(), "PickListKeepData".Translate(), "PickListAdd".Translate(), "PickListEditor".Translate(), "PickListDelete".Translate(), "PickupDataSourceDatabase22".Translate(), "PickupDataSourceDatabase16".Translate(), "PickupDataSourceDatabase24".Translate(), "PickupDataSourceDatabase25".Translate() } };
    /// 列操作符类型
    public static string[,] Sys_ColumnOperatorType = new string[,] { { "noTranslate".Translate(), "LangSys_QueryLog1".Translate(), "PickListLarger".Translate(), "PickListGreater".Translate(), "PickListInclude".Translate(), "PickListBetween".Translate(), "PickListTagged".Translate(), "PickListNull".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLike".Translate(), "PickListLess".Translate(), "PickListLessEqual".Translate(), "PickListGreaterEqual".Translate(), "PickListIntervalValueRange".Translate(), "PickListMighty".Translate(), "PickListNoNull".Translate() } };
    /// 列操作符类型数字
    public static string[,] Sys_ColumnOperatorTypeNum = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate(), "descAutoIcon".Translate(), "descAutoInnerWidth".Translate(), "descAutoCtrWidthHeight".Translate(), "descDefaultVal".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLike".Translate(), "PickListLess".Translate(), "PickListLessEqual".Translate(), "PickListGreaterEqual".Translate(), "PickListIntervalValueRange".Translate(), "PickListMighty".Translate(), "PickListNoNull".Translate() } };
    /// 列操作符字符串类型数字
    public static string[,] Sys_ColumnOperatorStringTypeNum = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate(), "descAutoIcon".Translate(), "descAutoInnerWidth".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLike".Translate(), "PickListStart".Translate(), "PickListEndsWith".Translate(), "PickListNotContain".Translate(), "PickListNotStart".Translate() } };
    /// 列计算类型
    public static string[,] Sys_ColumnCalcType = new string[,] { { "noTranslate".Translate(), "LabelRange".Translate() }, { "PickListSum".Translate(), "PickListRange".Translate() } };
    /// 列计算类型数字
    public static string[,] Sys_ColumnCalcTypeNum = new string[,] { { "descTrue".Translate(), "descFalse".Translate() }, { "PickListSum".Translate(), "PickListRange".Translate() } };
    /// 列操作符结果类型
    public static string[,] Sys_ColumnOperatorResultType = new string[,] { { "noTranslate".Translate(), "LangSys_QueryLog1".Translate(), "PickListLarger".Translate(), "PickListGreater".Translate(), "PickListInclude".Translate(), "PickListBetween".Translate(), "PickListTagged".Translate(), "PickListEmpty".Translate(), "PickListNoLabel".Translate(), "PickListNoNull".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLike".Translate(), "PickListLess".Translate(), "PickListLessEqual".Translate(), "PickListGreaterEqual".Translate(), "PickListInterval".Translate(), "PickListMighty".Translate(), "PickListOnlyNull".Translate(), "PickListOnlyLabel".Translate(), "PickListOnlyNotNull".Translate() } };
    /// 列操作符结果类型数字
    public static string[,] Sys_ColumnOperatorResultTypeNum = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate(), "descAutoHeight".Translate(), "descAutoIcon".Translate(), "descAutoInnerWidth".Translate(), "descAutoCtrWidthHeight".Translate(), "descDefaultVal".Translate(), "descAutoInner".Translate(), "descAutoIconWidthHeight".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListLike".Translate(), "PickListLess".Translate(), "PickListLessEqual".Translate(), "PickListGreaterEqual".Translate(), "PickListInterval".Translate(), "PickListMighty".Translate(), "PickListOnlyNull".Translate(), "PickListOnlyLabel".Translate(), "PickListOnlyNotNull".Translate() } };
    /// 操作图标类型
    public static string[,] SysOperate_IconType = new string[,] { { "descNo".Translate(), "descDefaultValue".Translate(), "descIcon".Translate(), "descUpload".Translate(), "descPictureUrl".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListColorTypeDefault".Translate(), "descIcon".Translate(), "PickListLabelUploadIcon".Translate(), "descReferenceImage".Translate() } };
    /// 操作宽度类型
    public static string[,] SysOperate_WidthType = new string[,] { { "descNo".Translate(), "descAutoWidth".Translate(), "descDefinedWidth".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListColorTypeDefault".Translate(), "PickListColorTypeCustom".Translate() } };
    /// 操作按钮渲染类型
    public static string[,] SysOperate_BtnRenderType = new string[,] { { "descTrue".Translate(), "descFalse".Translate(), "descAutoWidth".Translate() }, { "PickListColorTypeSolid".Translate(), "PickListSquare".Translate(), "PickListRound".Translate() } };
    /// 操作效果类型
    public static string[,] SysOperate_Effect = new string[,] { { "noTranslate".Translate(), "descDownload".Translate(), "descTrigger".Translate(), "descJumpDigitalSign".Translate(), "descLocalPrinting".Translate() }, { "PickListColorTypeSolid".Translate(), "descDownload".Translate(), "descTrigger".Translate(), "descJumpDigitalSign".Translate(), "descLocalPrinting".Translate() } };
    #endregion
    /***********************************************************************************/
    /*** 其他通用方法
    /***********************************************************************************/
    #region 其他通用方法
    /// <summary>
    /// 数据集 列表 列合并
    /// </summary> 
    public static ZmHashList GetDataValueLabelHashList(string[,] data)
    {
        // Created before the checks, and both return paths hand back this same new list. Callers
        // therefore always get a list and never null, even for Sys_Null, which is a null array.
        ZmHashList zmHashList = new ZmHashList();
        // data.Length counts every cell across both dimensions. A 2x0 array from
        // BuildPickListArray therefore has Length 0 and takes the empty path, just as a null array
        // does.
        if (data is not null && data.Length > 0)
        {
            // Labels normally come from row 1, following the usual two-row layout where row 0 is
            // the stored value and row 1 the shown text.
            var startIdx = 1;
            // One-row arrays such as Sys_DatabaseType, SysMenu_TargetType or Url_Mapping have no
            // label row, so the label is read from row 0 and each hash carries the same string as
            // value and label. Any row beyond the second would be ignored, because only rows 0 and
            // startIdx are read.
            if (data.GetLength(0) < 2)
                startIdx = 0;
            // GetLength(1) is the number of options. Each column yields exactly one hash, and
            // repeated values are not merged, so a list with a duplicated value produces two
            // hashes with that value.
            var length = data.GetLength(1);
            // Columns are visited left to right, so the resulting list keeps the option order
            // written in the static array.
            for (int i = 0; i < length; i++)
            {
                // Each option gets its own new hash, so changing one entry of the result does not
                // touch the others.
                ZmHash zmHash = new ZmHash();
                // The value goes under BoInnerField.keyValue; for example, column 1 of
                // Sys_HttpMethod gives keyValue "Post".
                zmHash.Add(BoInnerField.keyValue, data[0, i]);
                // The label goes under BoInnerField.keyLabel, taken from row startIdx. For column
                // 0 of Sys_HttpMethod both keys hold "GET", because that array repeats the same
                // literals in both rows.
                zmHash.Add(BoInnerField.keyLabel, data[startIdx, i]);
                // Appended in column order, so index i of the list corresponds to column i of the
                // array.
                zmHashList.Add(zmHash);
            }
            // For an array with n columns the returned list has exactly n entries; for example, 7
            // for ValueSourceType.
            return zmHashList;
        }
        else
        {
            // Null or empty input returns the still-empty list created above rather than null, so
            // callers can enumerate the result without a null check.
            return zmHashList;
        }
    }
    /// <summary>
    /// 数据集 列表 列合并
    /// </summary> 
    public static string GetDataValueLabelListJson(string[,] data)
    {
        // Serializes whatever GetDataValueLabelHashList builds. The JSON therefore carries the
        // same value/label pairs in column order, including the row-0 label fallback for one-row
        // arrays, and whatever HashListToJson emits for an empty list when data is null or has no
        // cells.
        return JsonHelper.HashListToJson(GetDataValueLabelHashList(data));
    }

    /// <summary>
    /// 查找 选项选择值
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="val">选项选择值</param>
    /// <returns>文本描述</returns>
    public static string GetPickText(string[,] list, string val)
    {
        // Guards against null arrays such as Sys_Null, arrays without columns, and a missing val.
        // A null or zero-length val is never looked up, even if some column stores such a value.
        if (list is null || list.GetLength(1) < 1 || string.IsNullOrEmpty(val))
        {
            // Invalid input and the not-found case both return the string form of
            // DataTypeEnum.String.GetEmpty(), so the result alone does not tell a missing option
            // apart from a bad argument.
            return DataTypeEnum.String.GetEmpty().ToString();
        }
        // Only the column count is read here. A match reads list[1, i], though, so the array needs
        // a second row; one-row arrays such as SysMenu_TargetType do not fit this lookup.
        var length = list.GetLength(1);
        // A linear scan over all columns. Cost grows with the option count, which matters mainly
        // for PRT_PaperTypeAll, whose rows have over a hundred columns.
        for (int i = 0; i < length; i++)
        {
            // Reads the value row only. The label row is not compared, so passing a label returns
            // nothing unless that label also equals some value.
            var v = list[0, i];
            // String == is an ordinal, case-sensitive comparison, so "post" does not match "Post"
            // in Sys_HttpMethod. val is compared with the stored cell, which is whatever Translate
            // returned at initialization, not the string that was given to Translate.
            if (val == v)
            {
                // Returns at the first match. If two columns hold the same value, the earlier
                // column's label wins; Sys_CommonDateTimeValue, for instance, passes the same key
                // to Translate for two adjacent value columns.
                return list[1, i];
            }
        }
        // Reached only when no column matched; it gives the same result as the guard above.
        return DataTypeEnum.String.GetEmpty().ToString();
    }

    /// <summary>
    /// 查找 描述文本
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="text">描述文本</param>
    /// <returns>选项选择值</returns>
    public static string GetPickValue(string[,] list, string text)
    {
        // The same guards as GetPickText, applied to the label argument. A null or zero-length
        // text returns the fallback without scanning.
        if (list is null || list.GetLength(1) < 1 || string.IsNullOrEmpty(text))
        {
            // The fallback for invalid input, identical to the not-found result at the end of the
            // method.
            return DataTypeEnum.String.GetEmpty().ToString();
        }
        // Only the column count is taken. Row 1 is read for every column, so even scanning
        // requires the array to have two rows.
        var length = list.GetLength(1);
        // Scans labels left to right and stops at the first hit.
        for (int i = 0; i < length; i++)
        {
            // Reads the label row and ignores the value row; this is the reverse of GetPickText. A
            // value passed as text matches only if it also equals some label.
            var t = list[1, i];
            // Ordinal, case-sensitive equality against the stored label, so text must be exactly
            // what Translate returned for that cell.
            if (text == t)
            {
                // The first match wins. In Sys_ListViewType, two columns pass "PickListNoPage" to
                // Translate for their labels, and the earlier column's value is the one returned.
                return list[0, i];
            }
        }
        // No label matched, so the method returns the same fallback as the guard instead of null.
        return DataTypeEnum.String.GetEmpty().ToString();
    }

    /// <summary>
    /// 获得 选项选择值
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <returns>选项选择值</returns>
    public static List<string> GetPickKeyArray(string[,] list)
    {
        // A new list on each call, so callers may add or remove items without affecting the static
        // array it was read from.
        List<string> retList = new();
        // Null arrays and arrays with no columns give an empty list. Only row 0 is read
        // afterwards, so one-row arrays such as Sys_DatabaseType also work here.
        if (list is null || list.GetLength(1) < 1)
        {
            // An empty, non-null result.
            return retList;
        }
        // One entry per column with duplicates kept, so on this path the list length always equals
        // the column count.
        var length = list.GetLength(1);
        // Column order is preserved, so index i here matches index i of GetPickTextArray called on
        // the same array.
        for (int i = 0; i < length; i++)
        {
            // Takes the row-0 value of column i; for Sys_HttpMethod the result is ["GET", "Post"].
            retList.Add(list[0, i]);
        }
        // Length equals list.GetLength(1); for example, 7 for ValueSourceType or 2 for Sys_Bool.
        return retList;
    }

    /// <summary>
    /// 获得 描述文本
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <returns>描述文本</returns>
    public static List<string> GetPickTextArray(string[,] list)
    {
        // A fresh list on each call, like GetPickKeyArray, so changing it leaves the source array
        // as it was.
        List<string> retList = new();
        // The same guards as GetPickKeyArray. Row 1 is read only after this check passes.
        if (list is null || list.GetLength(1) < 1)
        {
            // An empty, non-null list for null or column-less arrays.
            return retList;
        }
        // Every column contributes its label, repeated ones included, so the length equals the
        // column count.
        var length = list.GetLength(1);
        // Runs left to right, so labels line up index for index with the values from
        // GetPickKeyArray.
        for (int i = 0; i < length; i++)
        {
            // Reads row 1, so the array must have a second row. Sys_DatabaseType, which has only
            // one row, is not a valid input here.
            retList.Add(list[1, i]);
        }
        // For Sys_Bool the list has two entries: the row-1 cells of its true and false columns, in
        // that order.
        return retList;
    }

    /// <summary>
    /// DataRowCollection 转 list
    /// </summary>
    /// <param name="rows"></param>
    /// <returns></returns>
    public static List<DataRow> DataRowCollectionToList(DataRowCollection rows)
    {
        // Always a new list. The DataRow objects in it are the same instances as in the
        // collection; only the container is new.
        List<DataRow> retList = new();
        // Null or empty collections return the empty list instead of throwing, so callers can pass
        // a table's Rows without checking it first.
        if (rows is not null && rows.Count > 0)
        {
            // DataRowCollection enumerates through the non-generic interface, so var is object
            // here, which is why each element is cast below.
            foreach (var row in rows)
            {
                // An explicit cast to DataRow, keeping the collection's order, so index i of the
                // list is the i-th row of the collection.
                retList.Add((DataRow)row);
            }
        }
        // The list is a snapshot: adding or removing rows in the table afterwards does not change
        // its length or contents.
        return retList;
    }

    /// <summary>
    /// 创建选项列表 数组
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="keyFunc">key处理方法</param>
    /// <param name="textFunc">text处理方法</param>
    /// <returns>选项列表二维数组</returns>
    public static string[,] BuildPickListArray<T>(List<T> list, Func<T, string> keyFunc, Func<T, string> textFunc)
    {
        // The default result is an array with two rows and zero columns, not null. GetPickText,
        // GetPickKeyArray and GetDataValueLabelHashList all treat it as an empty pick list.
        string[,] retArray = new string[2, 0];
        // For a null or empty source list, the 2x0 array is returned without calling either
        // selector.
        if (list is null || list.Count == 0)
        {
            // Returns the empty 2x0 array.
            return retArray;
        }
        // Sized exactly to the item count with no filtering: three items give a 2x3 array, one
        // column per item.
        retArray = new string[2, list.Count];
        // Items map to columns in list order, so item i always ends up in column i.
        for (int i = 0; i < list.Count; i++)
        {
            // keyFunc runs once per item, before textFunc for the same item, and its result
            // becomes the row-0 value.
            retArray[0, i] = keyFunc(list[i]);
            // textFunc's output becomes the row-1 label. A null returned by either selector is
            // stored as null in the array.
            retArray[1, i] = textFunc(list[i]);
        }
        // Returns the filled 2xN array, shaped like the static lists above, so every lookup helper
        // in this class accepts it.
        return retArray;
    }

    /// <summary>
    /// 创建选项列表 数组
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="filterFunc">过滤方法</param>
    /// <param name="keyFunc">key处理方法</param>
    /// <param name="textFunc">text处理方法</param>
    /// <returns>选项列表二维数组</returns>
    public static string[,] BuildFilterPickListArray<T>(List<T> list, Func<T, bool> filterFunc, Func<T, string> keyFunc, Func<T, string> textFunc)
    {
        // Starts as a 2x0 array, so null or empty input still yields a usable pick list with no
        // columns.
        string[,] retArray = new string[2, 0];
        // Neither the filter nor the selectors run for null or empty input.
        if (list is null || list.Count == 0)
        {
            // Returns the empty 2x0 result.
            return retArray;
        }
        // Kept values are gathered first because the final array width is known only after the
        // filter has seen every item.
        List<string> keyList = new List<string>();
        // Labels are collected in step with keyList. Both lists always grow together, so index i
        // in each refers to the same source item.
        List<string> textList = new List<string>();
        // filterFunc runs exactly once per item, in list order.
        for (int i = 0; i < list.Count; i++)
        {
            // Selectors run only for items the filter accepts, so keyFunc and textFunc never see
            // rejected items.
            if (filterFunc(list[i]))
            {
                // The key selector runs before the text selector for each kept item.
                keyList.Add(keyFunc(list[i]));
                // Adds the label of the same kept item, keeping both lists the same length.
                textList.Add(textFunc(list[i]));
            }
        }
        // The width equals the number of kept items. With five items of which the filter keeps
        // items 1 and 4, the result is 2x2, with item 1 in column 0 and item 4 in column 1. If
        // nothing passes, the result is 2x0.
        retArray = new string[2, keyList.Count];
        // Copies the collected pairs into columns, preserving the source order.
        for (int i = 0; i < keyList.Count; i++)
        {
            // Row 0 gets the kept value.
            retArray[0, i] = keyList[i];
            // Row 1 gets the label collected for the same item.
            retArray[1, i] = textList[i];
        }
        // Returns the filtered 2xN array.
        return retArray;
    }

    /// <summary>
    /// 创建选项列表 哈希表列表
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="filterFunc">过滤方法</param>
    /// <param name="keyFunc">key处理方法</param>
    /// <param name="textFunc">text处理方法</param>
    /// <param name="typeFunc">附加列处理方法</param>
    /// <param name="typeNames">附加列名称</param>
    /// <returns>选项列表哈希数组</returns>
    public static ZmHashList BuildFilterPickListHashList<T>(List<T> list, Func<T, bool> filterFunc, Func<T, string> keyFunc, Func<T, string> textFunc, Func<T, string, string> typeFunc, params string[] typeNames)
    {
        // The result list is created up front, so null or empty input returns an empty list, not
        // null.
        ZmHashList retList = new ZmHashList();
        // No delegate runs when the source is null or empty.
        if (list is null || list.Count == 0)
        {
            // Returns the empty list.
            return retList;
        }
        // Walks the items in order, so the output keeps source order among the kept items.
        for (var i = 0; i < list.Count; i++)
        {
            // Rejected items produce no hash and trigger no selector calls.
            if (filterFunc(list[i]))
            {
                // One new hash for each kept item.
                ZmHash hash = new ZmHash();
                // The value goes under the same key GetDataValueLabelHashList uses, so hashes from
                // both methods have the same value/label shape.
                hash.Add(BoInnerField.keyValue, keyFunc(list[i]));
                // The label goes under BoInnerField.keyLabel, taken from textFunc for the same
                // item.
                hash.Add(BoInnerField.keyLabel, textFunc(list[i]));
                // typeFunc is called only inside this branch. When no typeNames are given, each
                // hash holds just value and label, and typeFunc is never invoked.
                if (typeNames is not null && typeNames.Length > 0)
                {
                    // Adds one extra entry per name, in the order the names were given.
                    foreach (var t in typeNames)
                    {
                        // typeFunc receives the item and the column name, and its result is stored
                        // under that name. For example, typeNames ["icon", "color"] give each hash
                        // four entries: value, label, icon and color.
                        hash.Add(t, typeFunc(list[i], t));
                    }
                }

                // Appended only after all its entries are set.
                retList.Add(hash);
            }
        }
        // Returns the list with one hash per kept item.
        return retList;
    }

    /// <summary>
    /// 在 选项列表 哈希表列表 开头插入一项
    /// </summary>
    /// <param name="keyValue">选项选择值</param>
    /// <param name="keyLabel">描述文本</param>
    /// <param name="retArray">选项列表哈希数组</param>
    /// <param name="typeKeyValues">附加列 名称和值 依次成对</param>
    /// <returns>插入后的选项列表哈希数组</returns>
    internal static ZmHashList PrependHashRow(string keyValue, string keyLabel, ZmHashList retArray, params string[] typeKeyValues)
    {
        // Builds the new first entry in the same shape as the hashes from
        // GetDataValueLabelHashList.
        ZmHash zmHash = new ZmHash();
        // The value of the inserted option.
        zmHash.Add(BoInnerField.keyValue, keyValue);
        // The label of the inserted option.
        zmHash.Add(BoInnerField.keyLabel, keyLabel);
        // Extra entries need at least one complete name/value pair, so a single element on its own
        // adds nothing.
        if (typeKeyValues is not null && typeKeyValues.Length > 1)
        {
            // Steps two at a time while i < Length - 1, so an unpaired trailing name is dropped.
            // For ["icon", "x", "color"], only i = 0 runs, and the hash gains icon = x.
            for (var i = 0; i < typeKeyValues.Length - 1; i += 2)
            {
                // The even index is the entry name and the following odd index is its value.
                zmHash.Add(typeKeyValues[i], typeKeyValues[i + 1]);
            }
        }
        // Inserting at position 0 puts the new option before every existing hash. retArray must
        // not be null, because Insert is called on it directly.
        retArray.Insert(0, zmHash);
        // Returns the same list object that was passed in, so the caller's reference and the
        // return value are one object.
        return retArray;
    }

    /// <summary>
    /// 在 选项列表 数组 开头插入一项
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="keyValue">选项选择值</param>
    /// <param name="keyLabel">描述文本</param>
    /// <returns>选项列表二维数组</returns>
    internal static string[,] PrependPickRow(string[,] list, string keyValue, string keyLabel)
    {
        // Allocates a new array one column wider and leaves the input array unchanged; a 2x3 input
        // gives a 2x4 result. list must be non-null with two rows, since GetLength is called on it
        // and both rows are read.
        string[,] retArray = new string[2, list.GetLength(1) + 1];
        // The new value goes into column 0.
        retArray[0, 0] = keyValue;
        // Its label goes into column 0 of row 1.
        retArray[1, 0] = keyLabel;
        // Copies every original column in order.
        for (var i = 0; i < list.GetLength(1); i++)
        {
            // Original column i moves to column i + 1. Prepending "none" to Sys_HttpMethod, for
            // example, gives row 0 as ["none", "GET", "Post"].
            retArray[0, i + 1] = list[0, i];
            // Labels shift by the same offset, so each value/label pair stays aligned.
            retArray[1, i + 1] = list[1, i];
        }
        // There is no duplicate check. If keyValue already exists, the result holds it twice, and
        // GetPickText returns the prepended label for it because that column is found first.
        return retArray;
    }

    /// <summary>
    /// 从 选项列表 数组 中排除指定选项
    /// </summary>
    /// <param name="list">list数据源</param>
    /// <param name="keyList">要排除的选项选择值</param>
    /// <returns>选项列表二维数组</returns>
    internal static string[,] ExcludePickKeys(string[,] list, params string[] keyList)
    {
        // Null or column-less arrays are returned as given, so a null input yields null rather
        // than an empty array.
        if (list is null || list.GetLength(1) < 1)
        {
            // Returns the same instance, not a copy.
            return list;
        }
        // 使用 Dictionary 来存储保留的键值对
        var dictionary = new Dictionary<string, string>();
        // Visits every column in order, testing each value against the exclusion keys.
        for (var i = 0; i < list.GetLength(1); i++)
        {
            // The column's value, used both for the exclusion test and as the dictionary key.
            var key = list[0, i];
            // The label stored alongside the value.
            var value = list[1, i];
            // 如果 排除列表 中不包含此 key，则添加
            if (keyList.Contains(key) == false)
            {
                // Dictionary.Add throws if a kept value appears twice or is null, so the values
                // left after exclusion must be unique and non-null.
                dictionary.Add(key, value);
            }
        }
        // 创建一个新的二维数组来存储排除后的结果
        var result = new string[2, dictionary.Count];
        // The next free column in the result.
        var index = 0;
        // Copies the retained pairs into the new array in the dictionary's enumeration order.
        foreach (var kvp in dictionary)
        {
            // The retained value goes into row 0.
            result[0, index] = kvp.Key;
            // Its label goes into row 1 of the same column.
            result[1, index] = kvp.Value;
            // Moves to the next column; after the loop, index equals the result width.
            index++;
        }
        // Returns a new array even when nothing was excluded. For example, excluding "GET" from
        // Sys_HttpMethod leaves a 2x1 array with "Post" in both rows.
        return result;
    }
    #endregion
}
