/*
 * Holds the program's translation keys as string constants and a lazily built, process-wide table
 * of cultures that turns those keys into display text. On first use, GetInstance builds one Lang
 * under a lock. Its constructor creates four culture records, fills each one through a populator
 * object, and stores it in the cultures dictionary under a tag from Core2.ResourceKeys. GetString,
 * GetResource and GetDefaultCultureTag look the requested tag up in that dictionary. Each of them
 * falls back to the default culture tag when the tag is empty or not loaded. GetString returns the
 * key itself when the chosen culture has no entry for it, so a missing translation yields the raw
 * key instead of failing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QuanoTec.Sys.Resources;
using QuanoTec.Sys;
namespace QuanoTec.Sys.Resources
{
    /// <summary>
    /// The constructor is private, so the only Lang object is the one GetInstance builds and keeps
    /// in the static instance field. Every public member is static and reaches the tables through
    /// that object. The lookup methods accept any string, not just the constants declared here.
    /// </summary>
    public class Lang
    {
        /// <summary>
        /// A key's value equals its field name, and GetString matches that exact string against the
        /// chosen culture's table. If a value changes while the populated tables keep the old key,
        /// GetString returns the raw key string. Because these are const fields, their values are
        /// copied into every assembly that reads them when that assembly is built, so such
        /// assemblies only see a changed value after a rebuild.
        /// </summary>
        public const string _About = "_About";

        public const string _About_Framework = "_About_Framework";

        public const string _Access = "_Access";

        public const string _Action = "_Action";

        /// <summary>
        /// Unlike its field name, the value is upper case. The translation dictionaries use the
        /// default string comparer, which is case-sensitive, so a table must hold exactly "_ACV"
        /// for GetString to find it.
        /// </summary>
        public const string _Acv = "_ACV";

        public const string _Actor_Type = "_Actor_Type";

        /// <summary>
        /// Example: GetString with a loaded tag whose table maps "_Add" returns that text. With an
        /// empty or unknown tag it reads the default culture instead, and if that table has no
        /// "_Add" entry the call returns "_Add" itself.
        /// </summary>
        public const string _Add = "_Add";

        /// <summary>
        /// Adding a key here is only half the work. Each of the four cultures the constructor loads
        /// needs its own entry, and a culture whose table lacks it gives back the key text, such as
        /// "_Add_Child_Level_ORG", as GetString's result.
        /// </summary>
        public const string _Add_Child_Level_ORG = "_Add_Child_Level_ORG";

        //添加下级菜单
        public const string _Add_Child_Menu = "_Add_Child_Menu";

        public const string _Add_Current_Level_ORG = "_Add_Current_Level_ORG";

        //添加组级别
        public const string _Add_Group_Level = "_Add_Group_Level";

        public const string _Add_Line = "_Add_Line";

        public const string _Add_Mapping_Field = "_Add_Mapping_Field";

        public const string _Add_New = "_Add_New";

        public const string _Add_New_Child_Cr_Data = "_Add_New_Child_Cr_Data";

        //添加新列
        public const string _Add_New_Column = "_Add_New_Column";

        public const string _Add_New_PickList_Step = "_Add_New_PickList_Step";

        public const string _Add_New_Extend_Tab = "_Add_New_Extend_Tab";

        public const string _Add_New_Field_Mapping = "_Add_New_Field_Mapping";

        public const string _Add_New_Form_Mapping = "_Add_New_Form_Mapping";

        public const string _Add_New_Nested_Report = "_Add_New_Nested_Report";

        public const string _Add_New_Print_Page = "_Add_New_Print_Page";

        public const string _Add_New_Cd = "_Add_New_Cd";

        public const string _Add_New_Root_Form_Mapping = "_Add_New_Root_Form_Mapping";

        public const string _Add_New_Cr_Data = "_Add_New_Cr_Data";

        public const string _Add_New_Sub_Form = "_Add_New_Sub_Form";

        public const string _Add_New_URL_Permission_Tag = "_Add_New_URL_Permission_Tag";

        //添加角色成员
        public const string _Add_Role_MembeSysOrgStaff = "_Add_Role_MembeSysOrgStaff";

        //添加根级菜单
        public const string _Add_Root_Menu = "_Add_Root_Menu";

        //添加步骤
        public const string _Add_Step = "_Add_Step";

        //添加时间
        public const string _Add_Time = "_Add_Time";

        //地址
        public const string _Address = "_Address";

        public const string _Alert = "_Alert";

        public const string _Alias = "_Alias";

        public const string _Align_Type = "_Align_Type";

        //页面构建成功
        public const string _All_Table_Built_Successful = "_All_Table_Built_Successful";

        /// <summary>
        /// Like _DESC, this value is upper case to match its name. A lookup of "_Asc" would not
        /// find the "_ASC" entry, because keys compare case-sensitively.
        /// </summary>
        public const string _ASC = "_ASC";

        public const string _Assembler_Is_Not_Found_In_Assemblers_PickList_Instance = "_Assembler_Is_Not_Found_In_Assemblers_PickList_Instance";

        public const string _Average = "_Average";

        public const string _Background_Color = "_Background_Color";

        public const string _Background_Image_Height = "_Background_Image_Height";

        public const string _Background_Image_Width = "_Background_Image_Width";

        public const string _Batch = "_Batch";
        //构建
        public const string _Build = "_Build";

        //构建数据窗体
        public const string _Build_All_Tables = "_Build_All_Tables";

        //业务设计
        public const string _Business_Design = "_Business_Design";

        public const string _Cache = "_Cache";

        public const string _Call_Workflow = "_Call_Workflow";

        /// <summary>
        /// These three keys, like _Must_Start_With_A_Letter and the "Is_Illegal" keys, are message
        /// keys only. This class performs none of the checks they describe.
        /// </summary>
        public const string _Can_Not_Be_All_Digital = "_Can_Not_Be_All_Digital";
        public const string _Can_Not_Be_All_Under_Char = "_Can_Not_Be_All_Under_Char";
        public const string _Can_Not_Be_Spaces_Or_Special_Char = "_Can_Not_Be_Spaces_Or_Special_Char";

        public const string _Cancel = "_Cancel";

        public const string _Cancel_Enable = "_Cancel_Enable";

        public const string _Category = "_Category";

        //分类名
        public const string _Category_Name = "_Category_Name";

        public const string _CheckBox_Batch_Submit_Button_Name = "_CheckBox_Batch_Submit_Button_Name";

        public const string _CheckBox_On_Batch_Submit_Formula = "_CheckBox_On_Batch_Submit_Formula";

        public const string _CheckBox_On_Cancel_Formula = "_CheckBox_On_Cancel_Formula";

        public const string _CheckBox_On_Checked_Formula = "_CheckBox_On_Checked_Formula";

        public const string _CheckBox_Status_Formula = "_CheckBox_Status_Formula";

        /// <summary>
        /// This is just a key. The languages actually available are the entries of the dictionary
        /// GetResources returns, which holds the four distinct tags loaded in the constructor.
        /// </summary>
        public const string _Choose_Language = "_Choose_Language";

        //清除
        public const string _Clear = "_Clear";

        //清空
        public const string _Clear_All = "_Clear_All";

        //清空所有列
        public const string _Clear_All_Columns = "_Clear_All_Columns";

        public const string _Click = "_Click";

        //点击下载Excel模板文件
        public const string _Click_Here_To_Download_The_Excel_Template_File = "_Click_Here_To_Download_The_Excel_Template_File";

        //请点击“导入数据”按钮
        public const string _Click_The_Import_Data_Button = "_Click_The_Import_Data_Button";

        //点击查看新的一组字符
        public const string _Click_To_See_A_New_Set_Of_Characters = "_Click_To_See_A_New_Set_Of_Characters";

        //点击查看完整尺寸
        public const string _Click_To_View_Full_Size = "_Click_To_View_Full_Size";

        public const string _Client_Device = "_Client_Device";

        public const string _Close = "_Close";

        public const string _Color = "_Color";

        public const string _Column_List = "_Column_List";

        public const string _Column_Name = "_Column_Name";

        public const string _Column_Name_Already_Exists_In_System = "_Column_Name_Already_Exists_In_System";

        //列名称的数据类型或大小错误
        public const string _Column_Name_Datatype_Or_Size_Is_Error = "_Column_Name_Datatype_Or_Size_Is_Error";

        public const string _Column_Name_Is_Illegal = "_Column_Name_Is_Illegal";

        public const string _Comment = "_Comment";

        public const string _Condition = "_Condition";
        public const string _Confirm = "_Confirm";

        //确定清空吗
        public const string _Confirm_Clear = "_Confirm_Clear";

        public const string _Confirm_Clear_All_Columns = "_Confirm_Clear_All_Columns";

        /// <summary>
        /// Confirmation keys such as this one are separate entries from the action keys like
        /// _Delete. Each table needs both, because a lookup never falls back from one key to a
        /// related one.
        /// </summary>
        public const string _Confirm_Delete = "_Confirm_Delete";

        public const string _Confirm_Kick_Out = "_Confirm_Kick_Out";

        public const string _Confirm_Password = "_Confirm_Password";

        public const string _Confirm_Password_Error = "_Confirm_Password_Error";

        public const string _Confirm_Remove_Column = "_Confirm_Remove_Column";

        public const string _Confirm_Unlock = "_Confirm_Unlock";

        public const string _Confrim_Lock = "_Confrim_Lock";

        public const string _Connection_Name = "_Connection_Name";

        public const string _Connection_String = "_Connection_String";

        public const string _Contact = "_Contact";

        public const string _Contain = "_Contain";

        public const string _Content = "_Content";
        //复制提供的文字内容
        public const string _Copy = "_Copy";
        //执行复制表命令失败，新的表名称在系统中已经存在
        public const string _Copy_Failed_New_Form_Name_Already_Exists_In_System = "_Copy_Failed_New_Form_Name_Already_Exists_In_System";

        //执行复制表命令失败，新的表名称在系统中已经存在
        public const string _Copy_Failed_New_Table_Name_Already_Exists_In_System = "_Copy_Failed_New_Table_Name_Already_Exists_In_System";

        //复制表单
        public const string _Copy_Form = "_Copy_Form";

        //复制打印页面
        public const string _Copy_Print = "_Copy_Print";

        public const string _Copy_Report = "_Copy_Report";

        //复制表表结构
        public const string _Copy_Table = "_Copy_Table";

        //更新数量
        public const string _Count = "_Count";

        //计数编号插件执行代码
        public const string _Count_Plugin_Code = "_Count_Plugin_Code";

        //生成授权码
        public const string _Create_Serial_Code = "_Create_Serial_Code";

        //由于未检测到安装了网卡，生成授权码操作执行失败，请检查硬件设备是否正确安装网卡后重新执行本操作。
        public const string _Create_Serial_Code_Fail_Because_No_Acv_NIC = "_Create_Serial_Code_Fail_Because_No_Acv_NIC";

        public const string _Create_Time = "_Create_Time";

        public const string _Current = "_Current";

        public const string _Custom_Item_Body_Enable = "_Custom_Item_Body_Enable";

        public const string _Custom_Item_Head_Enable = "_Custom_Item_Head_Enable";

        public const string _Custom_Message = "_Custom_Message";

        public const string _Custom_Value_Column_Enable = "_Custom_Value_Column_Enable";

        public const string _Data_Binding = "_Data_Binding";

        public const string _Data_Design = "_Data_Design";

        public const string _Data_Group = "_Data_Group";

        public const string _Data_Source = "_Data_Source";

        //数据类型
        public const string _Data_Type = "_Data_Type";

        //数据库
        public const string _Database = "_Database";
        //数据库服务器是否正常连接
        public const string _Database_Server_Is_Alive = "_Database_Server_Is_Alive";
        //数据库服务器不可用
        public const string _Database_Server_Test_Failed = "_Database_Server_Test_Failed";

        //数据库类型。
        public const string _Database_Type = "_Database_Type";

        //日期
        public const string _Date = "_Date";

        //日期格式
        public const string _Date_Format = "_Date_Format";

        //DateTime 日
        public const string _DateTime_Day = "_DateTime_Day";

        //DateTime 日期格式
        public const string _DateTime_Format = "_DateTime_Format";

        //DateTime 小时
        public const string _DateTime_Hour = "_DateTime_Hour";

        //DateTime 分钟
        public const string _DateTime_Minute = "_DateTime_Minute";

        //DateTime 月
        public const string _DateTime_Month = "_DateTime_Month";

        //DateTime 秒
        public const string _DateTime_Second = "_DateTime_Second";

        //DateTime 年
        public const string _DateTime_Year = "_DateTime_Year";

        //处理时间
        public const string _Deal_Time = "_Deal_Time";

        //默认网页
        public const string _Default_Aspx = "_Default_Aspx";

        //默认表单
        public const string _Default_Form = "_Default_Form";

        //删除
        public const string _Delete = "_Delete";

        //上级删除下级
        public const string _Delete_Cascade = "_Delete_Cascade";

        //清除当级
        public const string _Delete_Current_Level = "_Delete_Current_Level";

        public const string _Delete_Failed_Because_Node_Exist_Route_Line = "_Delete_Failed_Because_Node_Exist_Route_Line";

        //删除所选
        public const string _Delete_Selected = "_Delete_Selected";

        public const string _Delete_Selected_Cr_Data = "_Delete_Selected_Cr_Data";

        public const string _DESC = "_DESC";
        //设计窗体
        public const string _Design = "_Design";

        public const string _Desktop = "_Desktop";
        //详细信息
        public const string _Detail = "_Detail";

        //取值设计
        public const string _PickList_Design = "_PickList_Design";

        //取值列表
        public const string _PickList_List = "_PickList_List";

        //取值步骤详细信息
        public const string _PickList_Step_Detail = "_PickList_Step_Detail";

        //取值的单位
        public const string _PickList_Unit = "_PickList_Unit";

        //取值的单位类型
        public const string _PickList_Unit_Type = "_PickList_Unit_Type";

        //禁止复制表单
        public const string _Disable_Form_Copy = "_Disable_Form_Copy";

        public const string _Disable_Formula = "_Disable_Formula";

        //屏蔽移动设备视图比例
        public const string _Disable_Mobile_Device_View_Scale = "_Disable_Mobile_Device_View_Scale";

        //禁用提交按钮
        public const string _Disable_Submit_Button = "_Disable_Submit_Button";

        //禁用工具条
        public const string _Disable_Toolbar = "_Disable_Toolbar";

        public const string _Display = "_Display";

        //显示的文本
        public const string _Display_Text = "_Display_Text";

        //显示文本的列
        public const string _Display_Text_Column = "_Display_Text_Column";

        //正在显示
        public const string _Displaying = "_Displaying";

        //不存在
        public const string _Does_Not_Exist = "_Does_Not_Exist";

        //完成
        public const string _Done = "_Done";

        //完成并关闭
        public const string _Done_And_Close = "_Done_And_Close";

        //完成并新建
        public const string _Done_And_New = "_Done_And_New";

        //执行失败
        public const string _Done_Failed = "_Done_Failed";

        //执行成功
        public const string _Done_Successful = "_Done_Successful";

        public const string _Double_Click = "_Double_Click";

        public const string _Duplicate_Report_Field = "_Duplicate_Report_Field";

        public const string _Dynamic_Verify = "_Dynamic_Verify";

        public const string _Edit = "_Edit";

        public const string _Edit_Column = "_Edit_Column";

        public const string _Edit_Data = "_Edit_Data";
        //编辑表单
        public const string _Edit_Form = "_Edit_Form";

        public const string _Edit_Nested_Report = "_Edit_Nested_Report";

        public const string _Edit_Print_Page = "_Edit_Print_Page";

        public const string _Edit_Selected = "_Edit_Selected";

        public const string _Edit_Selected_Cr_Data = "_Edit_Selected_Cr_Data";

        public const string _Email = "_Email";

        //启用
        public const string _Enable = "_Enable";

        //结束
        public const string _End = "_End";

        public const string _End_Node = "_End_Node";

        //结束节点自动宽度
        public const string _End_Width = "_End_Width";

        public const string _Enter_Code = "_Enter_Code";

        //等于
        public const string _Equal_To = "_Equal_To";

        public const string _Error = "_Error";

        public const string _Error_Image_Format = "_Error_Image_Format";

        public const string _Formula_Package = "_Formula_Package";

        //本字段用于设置数据校验结果的公式
        public const string _Evaluator_Tip = "_Evaluator_Tip";

        public const string _Event_Code = "_Event_Code";

        public const string _Events = "_Events";

        //超出
        public const string _Excess = "_Excess";

        //导出
        public const string _Export = "_Export";

        public const string _Extend_Tabs = "_Extend_Tabs";
        //扩展标签列表
        public const string _Extend_Tabs_List = "_Extend_Tabs_List";

        public const string _Field = "_Field";

        public const string _Field_Can_Not_Be_Empty = "_Field_Can_Not_Be_Empty";
        public const string _Field_List = "_Field_List";

        //字段名称
        public const string _Field_Name = "_Field_Name";

        public const string _File = "_File";

        public const string _File_Format_Error = "_File_Format_Error";

        //文件名
        public const string _File_Name = "_File_Name";

        public const string _File_Save_Fail = "_File_Save_Fail";

        //传递过滤条件
        public const string _Filter = "_Filter";

        public const string _Font_Color = "_Font_Color";

        //外键列
        public const string _Foreign_Column = "_Foreign_Column";

        public const string _Form = "_Form";

        //表单不能为空
        public const string _Form_Can_Not_Be_Empty = "_Form_Can_Not_Be_Empty";

        public const string _Form_Copy_Successful = "_Form_Copy_Successful";

        public const string _Form_Detail = "_Form_Detail";

        public const string _Form_Edit = "_Form_Edit";

        public const string _Form_List = "_Form_List";

        public const string _Form_List_Filter = "_Form_List_Filter";

        public const string _Form_List_Sort = "_Form_List_Sort";

        public const string _Form_Mapping_Fields_Remove_Successful = "_Form_Mapping_Fields_Remove_Successful";

        public const string _Form_Operation = "_Form_Operation";

        public const string _Formula = "_Formula";

        //公式错误
        public const string _Formulas_Formula_Error = "_Formulas_Formula_Error";

        public const string _From = "_From";

        public const string _From_Field = "_From_Field";

        public const string _From_Form = "_From_Form";

        //起始表单和目标表单不能为空
        public const string _From_Form_And_To_Form_Is_Empty = "_From_Form_And_To_Form_Is_Empty";

        public const string _ORG = "_ORG";

        public const string _ORG_Enable = "_ORG_Enable";

        public const string _ORG_Manager = "_ORG_Manager";

        public const string _General = "_General";

        public const string _Get_OTP_Token_SN_Fail = "_Get_OTP_Token_SN_Fail";
        public const string _SNO = "_SNO";

        public const string _Global_Category = "_Global_Category";

        public const string _Global_Variables = "_Global_Variables";

        /// <summary>
        /// The comparison keys (_Equal_To, _Not_Equal_To, _Greater_Than, _Less_Than and their
        /// "Or_Equal_To" forms, plus _Contain and _Start_With) carry only display text for
        /// operators. Nothing in this class evaluates a comparison.
        /// </summary>
        public const string _Greater_Than = "_Greater_Than";

        public const string _Greater_Than_Or_Equal_To = "_Greater_Than_Or_Equal_To";

        public const string _Grid_Cr_Height_PX = "_Grid_Cr_Height_PX";

        public const string _Group_Level = "_Group_Level";

        public const string _Group_List = "_Group_List";

        public const string _Height = "_Height";

        public const string _Height_PX = "_Height_PX";

        public const string _Help = "_Help";

        public const string _Help_Documents = "_Help_Documents";

        public const string _History = "_History";

        public const string _Home = "_Home";

        public const string _Staff = "_Staff";

        public const string _Staff_Does_Not_Exist = "_Staff_Does_Not_Exist";

        public const string _Staff_Formula = "_Staff_Formula";

        public const string _Staff_List = "_Staff_List";

        public const string _Staff_Name = "_Staff_Name";

        public const string _Staff_Title = "_Staff_Title";

        public const string _Icon_File = "_Icon_File";

        public const string _Icon_Url = "_Icon_Url";

        public const string _ICP_Code = "_ICP_Code";

        public const string _Image = "_Image";

        public const string _Import = "_Import";

        public const string _Import_Data = "_Import_Data";

        public const string _Import_Cds_Data_Successful = "_Import_Cds_Data_Successful";

        public const string _Import_Cr_Data_Fail = "_Import_Cr_Data_Fail";

        public const string _Information = "_Information";

        public const string _Inherit_Status_Type = "_Inherit_Status_Type";

        public const string _Initialization_Wizard = "_Initialization_Wizard";

        public const string _IP_Area = "_IP_Area";

        /// <summary>
        /// _Is_Empty, _Is_Null and _Is_Null_Or_Empty are three distinct keys with three table
        /// entries. A culture that defines only one of them still returns the raw key for the
        /// others.
        /// </summary>
        public const string _Is_Empty = "_Is_Empty";

        //不允许为空
        public const string _Is_Null = "_Is_Null";

        public const string _Is_Null_Or_Empty = "_Is_Null_Or_Empty";

        public const string _Is_Private = "_Is_Private";

        public const string _Is_Property_Empty = "_Is_Property_Empty";

        public const string _Is_System = "_Is_System";

        public const string _Is_System_Reserved_Keyword = "_Is_System_Reserved_Keyword";

        /// <summary>
        /// The key holds no limits. GetString returns the stored text as it is and takes no
        /// formatting arguments, so any numbers a user sees come from the translated text itself or
        /// from whatever a caller appends to the returned string.
        /// </summary>
        public const string _Is_Too_Long_It_Must_Be_Between_Characters = "_Is_Too_Long_It_Must_Be_Between_Characters";

        public const string _Is_View_Model = "_Is_View_Model";

        public const string _Item = "_Item";

        public const string _Item_Head = "_Item_Head";

        //审查工作流
        public const string _IWF = "_IWF";

        public const string _IWF_List = "_IWF_List";

        //踢出
        public const string _Kick_Out = "_Kick_Out";

        public const string _Kick_Out_All_Users = "_Kick_Out_All_Users";

        public const string _Language = "_Language";

        public const string _Latest_Operation_Time = "_Latest_Operation_Time";

        public const string _Layout_Type = "_Layout_Type";

        public const string _Length = "_Length";

        public const string _Less_Than = "_Less_Than";

        public const string _Less_Than_Or_Equal_To = "_Less_Than_Or_Equal_To";

        /// <summary>
        /// The license keys only name the text shown for license data. No license state is read or
        /// checked in this class.
        /// </summary>
        public const string _License_Expiration = "_License_Expiration";

        public const string _License_File_Error = "_License_File_Error";

        public const string _License_Has_Expired = "_License_Has_Expired";

        public const string _License_ID = "_License_ID";

        public const string _License_Information = "_License_Information";

        public const string _License_Invalid = "_License_Invalid";

        public const string _License_Is_Not_Authorized = "_License_Is_Not_Authorized";

        public const string _License_Online_Users_Is_Full = "_License_Online_Users_Is_Full";

        public const string _License_Start_Date = "_License_Start_Date";

        public const string _License_Type = "_License_Type";

        public const string _Licensed_Number_Of_Online_Users = "_Licensed_Number_Of_Online_Users";

        public const string _Licensed_To = "_Licensed_To";

        public const string _List = "_List";

        public const string _Locked_Field = "_Locked_Field";

        public const string _Log = "_Log";

        public const string _Log_Detail = "_Log_Detail";

        public const string _Log_Time = "_Log_Time";

        public const string _Login = "_Login";

        public const string _Login_Aspx = "_Login_Aspx";

        public const string _Login_Enable_OTP = "_Login_Enable_OTP";

        public const string _Login_Time = "_Login_Time";

        public const string _Login_User = "_Login_User";

        public const string _Logo_Image_Height = "_Logo_Image_Height";

        public const string _Logo_Image_Width = "_Logo_Image_Width";

        public const string _Logout = "_Logout";

        public const string _Logout_Aspx = "_Logout_Aspx";

        public const string _Main_Form_And_The_Sub_Form_Does_Not_Match = "_Main_Form_And_The_Sub_Form_Does_Not_Match";

        public const string _Manage = "_Manage";

        public const string _Mapping_PickList = "_Mapping_PickList";

        public const string _Mapping_PickList_Unit = "_Mapping_PickList_Unit";

        public const string _Mapping_Type = "_Mapping_Type";

        public const string _Margin_Bottom = "_Margin_Bottom";

        public const string _Margin_Left = "_Margin_Left";

        public const string _Margin_Right = "_Margin_Right";

        public const string _Margin_Top = "_Margin_Top";

        public const string _Max = "_Max";

        public const string _Menu = "_Menu";

        public const string _Menu_Background_Color = "_Menu_Background_Color";

        public const string _Menu_Background_Image = "_Menu_Background_Image";

        public const string _Menu_Node_Color = "_Menu_Node_Color";

        public const string _Menu_Selected_Node_Background_Color = "_Menu_Selected_Node_Background_Color";

        public const string _Menu_Selected_Node_Color = "_Menu_Selected_Node_Color";

        public const string _Message = "_Message";

        public const string _Message_Detail = "_Message_Detail";

        public const string _Message_List = "_Message_List";

        public const string _Min = "_Min";

        //手机
        public const string _Mobile = "_Mobile";

        public const string _Modify = "_Modify";

        public const string _Modify_Extend_Tab = "_Modify_Extend_Tab";

        public const string _Modify_Field = "_Modify_Field";

        public const string _Modify_Cr_Data = "_Modify_Cr_Data";

        public const string _Modify_Sub_Form = "_Modify_Sub_Form";

        public const string _Modify_URL_Permission_Tag = "_Modify_URL_Permission_Tag";

        //四月
        public const string _Month_April = "_Month_April";

        //八月
        public const string _Month_August = "_Month_August";

        //十二月
        public const string _Month_December = "_Month_December";

        //二月
        public const string _Month_February = "_Month_February";

        //一月
        public const string _Month_January = "_Month_January";

        //七月
        public const string _Month_July = "_Month_July";

        //六月
        public const string _Month_June = "_Month_June";

        //三月
        public const string _Month_March = "_Month_March";

        //五月
        public const string _Month_May = "_Month_May";

        //十一月
        public const string _Month_November = "_Month_November";

        //十月
        public const string _Month_October = "_Month_October";

        //九月
        public const string _Month_September = "_Month_September";

        public const string _More = "_More";

        public const string _Move_Cr = "_Move_Cr";

        public const string _Multi_Level_Enable = "_Multi_Level_Enable";

        public const string _Must_Start_With_A_Letter = "_Must_Start_With_A_Letter";

        public const string _Name = "_Name";

        public const string _Name_Already_Exists_In_System = "_Name_Already_Exists_In_System";

        public const string _Name_Key_Word = "_Name_Key_Word";

        public const string _Nested_Report = "_Nested_Report";

        public const string _New_Batch = "_New_Batch";

        public const string _New_Form_Name = "_New_Form_Name";

        public const string _New_Group_Level = "_New_Group_Level";

        public const string _New_Node = "_New_Node";

        public const string _New_Password = "_New_Password";

        public const string _New_Print_Name = "_New_Print_Name";

        public const string _New_Report_Name = "_New_Report_Name";

        public const string _New_Cr_Data = "_New_Cr_Data";

        public const string _New_Table_Name = "_New_Table_Name";

        public const string _Next = "_Next";

        public const string _Next_Step = "_Next_Step";

        public const string _No = "_No";

        //永不过期
        public const string _No_Expiration = "_No_Expiration";

        public const string _No_Immediate_Loading_Grid_Data = "_No_Immediate_Loading_Grid_Data";

        public const string _No_Cds = "_No_Cds";

        public const string _Not_Contain = "_Not_Contain";

        public const string _Not_Equal_To = "_Not_Equal_To";

        public const string _Not_File = "_Not_File";

        public const string _Notice = "_Notice";

        public const string _Notice_List = "_Notice_List";

        public const string _Now = "_Now";

        public const string _Of = "_Of";

        public const string _Office_Phone = "_Office_Phone";

        public const string _OK = "_OK";

        public const string _Old_Password = "_Old_Password";

        public const string _Old_Password_Error = "_Old_Password_Error";

        /// <summary>
        /// The "_On_" keys are labels for event and formula names. Nothing in this class raises,
        /// orders or runs those events.
        /// </summary>
        public const string _On_Acv_Formula = "_On_Acv_Formula";

        public const string _On_Add_Complete = "_On_Add_Complete";

        public const string _On_Button_Add_Pre_Click = "_On_Button_Add_Pre_Click";

        public const string _On_Cancel = "_On_Cancel";

        public const string _On_Confirm_Lock = "_On_Confirm_Lock";

        public const string _On_Confirm_Unlock = "_On_Confirm_Unlock";

        public const string _On_Delete_Complete = "_On_Delete_Complete";

        public const string _On_Done = "_On_Done";

        public const string _On_Done_Formula = "_On_Done_Formula";

        public const string _On_Load_Complete = "_On_Load_Complete";

        public const string _On_No = "_On_No";

        public const string _On_Pre_Add = "_On_Pre_Add";

        public const string _On_Pre_Delete = "_On_Pre_Delete";

        public const string _On_Pre_Load = "_On_Pre_Load";

        public const string _On_Pre_Sync_Add = "_On_Pre_Sync_Add";

        public const string _On_Pre_Sync_Delete = "_On_Pre_Sync_Delete";

        public const string _On_Pre_Sync_Update = "_On_Pre_Sync_Update";

        public const string _On_Pre_Update = "_On_Pre_Update";

        public const string _On_Reject = "_On_Reject";

        public const string _On_Render_Cr = "_On_Render_Cr";

        public const string _On_Start = "_On_Start";

        public const string _On_Sync_Add_Complete = "_On_Sync_Add_Complete";

        public const string _On_Sync_Delete_Complete = "_On_Sync_Delete_Complete";

        public const string _On_Sync_Update_Complete = "_On_Sync_Update_Complete";

        public const string _On_Update_Complete = "_On_Update_Complete";

        public const string _On_Yes = "_On_Yes";

        public const string _OnClickFormula = "_OnClickFormula";

        public const string _Online_Users = "_Online_Users";

        public const string _OnPreClickFormula = "_OnPreClickFormula";

        public const string _Open_Designer = "_Open_Designer";

        public const string _Open_For_Anonymous = "_Open_For_Anonymous";

        public const string _Open_Operation = "_Open_Operation";

        public const string _Operate = "_Operate";

        public const string _Option = "_Option";

        public const string _Order = "_Order";

        public const string _Ordinal_Enable = "_Ordinal_Enable";

        public const string _OTP = "_OTP";

        public const string _OTP_Error = "_OTP_Error";

        public const string _OTP_Token = "_OTP_Token";

        public const string _OTP_Token_Successfully_Imported = "_OTP_Token_Successfully_Imported";

        public const string _Page = "_Page";

        public const string _Page_Content = "_Page_Content";

        public const string _Page_Foot = "_Page_Foot";

        public const string _Page_Head = "_Page_Head";

        public const string _Paper_Orientation = "_Paper_Orientation";

        public const string _Paper_Type = "_Paper_Type";

        public const string _Parent_Column = "_Parent_Column";

        public const string _Parse_Script = "_Parse_Script";

        public const string _Password = "_Password";

        public const string _Password_Error = "_Password_Error";

        public const string _Pending = "_Pending";

        public const string _Permission_Tag = "_Permission_Tag";

        public const string _Please_Enter_A_Valid_Char = "_Please_Enter_A_Valid_Char";

        public const string _Please_Select_The_Uploaded_File_To_Be_Imported = "_Please_Select_The_Uploaded_File_To_Be_Imported";

        public const string _Precision = "_Precision";

        public const string _Previous = "_Previous";

        public const string _Print = "_Print";

        public const string _Print_Copy_Successful = "_Print_Copy_Successful";

        public const string _Print_Design = "_Print_Design";

        public const string _Print_Detail = "_Print_Detail";

        public const string _Print_Edit = "_Print_Edit";

        public const string _Print_Page = "_Print_Page";

        //打印预览
        public const string _Print_Preview = "_Print_Preview";

        public const string _Processed = "_Processed";

        public const string _Product = "_Product";

        public const string _Product_Information = "_Product_Information";

        public const string _Product_Registration = "_Product_Registration";

        public const string _Push_Data = "_Push_Data";

        public const string _Push_Data_Design = "_Push_Data_Design";

        public const string _Quick_Search = "_Quick_Search";

        public const string _Reference_Display_Title_Field = "_Reference_Display_Title_Field";

        public const string _Reference_Display_Value_Field = "_Reference_Display_Value_Field";

        public const string _Reference_Display_Value_Formula = "_Reference_Display_Value_Formula";

        public const string _Reference_Main_Form = "_Reference_Main_Form";

        public const string _Reference_Sub_Form = "_Reference_Sub_Form";

        public const string _Reference_Title_Fields_Complement_PickList = "_Reference_Title_Fields_Complement_PickList";

        public const string _Refresh = "_Refresh";

        public const string _Reject = "_Reject";

        public const string _Relation_Type = "_Relation_Type";

        public const string _Remark = "_Remark";

        //移除
        public const string _Remove = "_Remove";

        //移除管理员
        public const string _Remove_Manager = "_Remove_Manager";

        public const string _Report = "_Report";

        public const string _Report_Can_Not_Be_Empty = "_Report_Can_Not_Be_Empty";

        public const string _Report_Copy_Successful = "_Report_Copy_Successful";

        public const string _Report_Design = "_Report_Design";

        public const string _Report_Detail = "_Report_Detail";

        public const string _Report_Edit = "_Report_Edit";

        public const string _Report_End = "_Report_End";

        public const string _Report_Filter = "_Report_Filter";

        public const string _Report_Head = "_Report_Head";

        public const string _Report_List = "_Report_List";

        public const string _Report_Operation = "_Report_Operation";

        public const string _Report_Sort = "_Report_Sort";

        public const string _Report_Status_Tracking_Acv_Formula = "_Report_Status_Tracking_Acv_Formula";

        public const string _Report_Status_Tracking_Content_Formula = "_Report_Status_Tracking_Content_Formula";

        public const string _Report_Status_Tracking_Display_Field = "_Report_Status_Tracking_Display_Field";

        public const string _Report_Status_Tracking_Main_Form = "_Report_Status_Tracking_Main_Form";

        public const string _Report_Status_Tracking_Sub_Form = "_Report_Status_Tracking_Sub_Form";

        public const string _Report_View = "_Report_View";

        public const string _Reset = "_Reset";

        public const string _Result = "_Result";

        public const string _Retry_Count = "_Retry_Count";

        public const string _Return = "_Return";

        public const string _Role = "_Role";

        public const string _Role_Authorization = "_Role_Authorization";

        public const string _Role_List = "_Role_List";

        public const string _Role_Manage = "_Role_Manage";

        public const string _Role_Members = "_Role_Members";

        public const string _Role_MembeSysOrgStaff_List = "_Role_MembeSysOrgStaff_List";

        //角色参与模式
        public const string _Role_Participation_Model = "_Role_Participation_Model";

        public const string _Route_List = "_Route_List";

        public const string _Save_Then_Add_Detail_Confirm = "_Save_Then_Add_Detail_Confirm";

        public const string _Save_Upload_File_Failed = "_Save_Upload_File_Failed";

        //比例
        public const string _Scale = "_Scale";

        public const string _Script = "_Script";

        public const string _Security = "_Security";

        public const string _Select_Form_Cd_Failed = "_Select_Form_Cd_Failed";

        public const string _Select_The_Uploaded_File_To_Be_Imported = "_Select_The_Uploaded_File_To_Be_Imported";

        public const string _Selected_Color = "_Selected_Color";

        public const string _RNO = "_RNO";

        public const string _Serial_Code = "_Serial_Code";

        public const string _Set_All_Disable = "_Set_All_Disable";

        public const string _Set_All_Enable = "_Set_All_Enable";

        //设成为管理员
        public const string _Set_AS_Manager = "_Set_AS_Manager";

        public const string _Set_ORG_Denied = "_Set_ORG_Denied";

        public const string _Setting = "_Setting";

        public const string _Short_Name = "_Short_Name";

        public const string _Size = "_Size";

        /// <summary>
        /// This key pairs with _Size_Can_Not_More_Than just below, and with the
        /// _Value_Can_Not_Less_Than and _Value_Can_Not_More_Than pair further down. Each is its own
        /// key, so the direction of a bound is chosen by picking the constant, not by passing an
        /// argument.
        /// </summary>
        public const string _Size_Can_Not_Less_Than = "_Size_Can_Not_Less_Than";

        public const string _Size_Can_Not_More_Than = "_Size_Can_Not_More_Than";

        public const string _Size_Error = "_Size_Error";

        public const string _SMS = "_SMS";

        public const string _SN = "_SN";

        public const string _Sort = "_Sort";

        public const string _Sort_Type = "_Sort_Type";

        public const string _Sql_Parameter = "_Sql_Parameter";

        public const string _SQL_Script = "_SQL_Script";

        public const string _Start = "_Start";

        public const string _Start_Condition = "_Start_Condition";

        public const string _Start_Node = "_Start_Node";

        public const string _Start_With = "_Start_With";

        public const string _Static_PickList_Data = "_Static_PickList_Data";

        public const string _Statistics_Type = "_Statistics_Type";

        public const string _Status = "_Status";

        public const string _Status_Filter = "_Status_Filter";

        /// <summary>
        /// _Step_1 to _Step_3 are three fixed keys, and no key is built from a step number. A
        /// further step needs a new constant plus a table entry in each culture.
        /// </summary>
        public const string _Step_1 = "_Step_1";

        public const string _Step_2 = "_Step_2";

        public const string _Step_3 = "_Step_3";

        public const string _Step_Name = "_Step_Name";

        //样式公式
        public const string _Style_Formula = "_Style_Formula";

        public const string _Step_Property = "_Step_Property";

        public const string _StringNotEmpty_Is_Empty = "_StringNotEmpty_Is_Empty";

        //子窗体
        public const string _Sub_Form = "_Sub_Form";

        public const string _Sub_Form_Edit = "_Sub_Form_Edit";

        public const string _Sub_Form_List = "_Sub_Form_List";

        public const string _Sub_Forms = "_Sub_Forms";

        public const string _Submit = "_Submit";

        public const string _Submit_Failed = "_Submit_Failed";

        public const string _Submit_Successful = "_Submit_Successful";

        public const string _Sum = "_Sum";

        public const string _Suppper_User = "_Suppper_User";

        public const string _Sync = "_Sync";

        public const string _Sync_Add = "_Sync_Add";

        //同步数据库
        public const string _Sync_Database = "_Sync_Database";

        public const string _Sync_Database_List = "_Sync_Database_List";

        public const string _Sync_Delete = "_Sync_Delete";

        public const string _Sync_Fail = "_Sync_Fail";

        public const string _Sync_Successful = "_Sync_Successful";

        public const string _Sync_Update = "_Sync_Update";

        public const string _System = "_System";

        public const string _System_Background_Image = "_System_Background_Image";

        public const string _System_Staff_Can_Not_Be_Deleted = "_System_Staff_Can_Not_Be_Deleted";

        //系统登录地址的扩展器的跳转地址(可以为外部链接)
        public const string _System_Login_Extend_Go_Url = "_System_Login_Extend_Go_Url";

        //系统登录地址的扩展器名称
        public const string _System_Login_Extend_Name = "_System_Login_Extend_Name";

        //系统标识
        public const string _System_Logo = "_System_Logo";

        public const string _System_Manager = "_System_Manager";

        public const string _System_Monitor = "_System_Monitor";

        public const string _System_Title = "_System_Title";

        public const string _System_User_Can_Not_Be_Deleted = "_System_User_Can_Not_Be_Deleted";

        public const string _Tab_Background_Color = "_Tab_Background_Color";

        public const string _Tab_Font_Color = "_Tab_Font_Color";

        public const string _Tab_Name = "_Tab_Name";

        public const string _Table = "_Table";

        //表单构建成功
        public const string _Table_Built_Successful = "_Table_Built_Successful";

        //表字段长度：字母和数字1.0倍，汉字2.0倍
        public const string _Table_Column_Length_Tip = "_Table_Column_Length_Tip";

        //复制表表结构成功
        public const string _Table_Copy_Successful = "_Table_Copy_Successful";

        public const string _Table_Join = "_Table_Join";

        //表名称在系统中已经存在
        public const string _Table_Name_Already_Exists_In_System = "_Table_Name_Already_Exists_In_System";

        //表名称不合法
        public const string _Table_Name_Is_Illegal = "_Table_Name_Is_Illegal";

        //目标表单
        public const string _Target_Form = "_Target_Form";

        //目标表单编号
        public const string _Target_SNO = "_Target_SNO";

        public const string _Target_Layout = "_Target_Layout";

        public const string _Target_Report = "_Target_Report";

        //目标类型
        public const string _Target_Type = "_Target_Type";

        //目标地址
        public const string _Target_Url = "_Target_Url";

        public const string _Tel = "_Tel";

        public const string _Temp_Aspx = "_Temp_Aspx";

        public const string _Test = "_Test";

        public const string _Test_Fail = "_Test_Fail";

        public const string _Test_Successfull = "_Test_Successfull";

        //参数中指定的文化创建标签在系统中不存在
        public const string _The_CultureTag_Does_Not_Exist_In_System = "_The_CultureTag_Does_Not_Exist_In_System";

        public const string _The_PickList_Does_Not_Exist = "_The_PickList_Does_Not_Exist";

        public const string _The_PickList_Name_Already_Exists_In_System = "_The_PickList_Name_Already_Exists_In_System";

        //参数中指定的表单编号不存在
        public const string _The_Form_SNO_Does_Not_Exist = "_The_Form_SNO_Does_Not_Exist";

        //参数中指定的表单编号不存在
        public const string _The_Form_Cd_Does_Not_Exist = "_The_Form_Cd_Does_Not_Exist";

        public const string _The_ORG_Does_Not_Exist_In_System = "_The_ORG_Does_Not_Exist_In_System";

        public const string _The_Next_Login_Does_Not_Load_Help = "_The_Next_Login_Does_Not_Load_Help";

        public const string _The_Primary_Database_Server_Is_Null = "_The_Primary_Database_Server_Is_Null";

        public const string _The_User_Does_Not_Exist = "_The_User_Does_Not_Exist";

        public const string _Title = "_Title";

        public const string _To_Close_All_Tabs = "_To_Close_All_Tabs";

        public const string _To_Field = "_To_Field";

        public const string _To_Form = "_To_Form";

        public const string _To_Phone = "_To_Phone";

        public const string _Toolbar = "_Toolbar";

        public const string _Topics = "_Topics";

        public const string _Type = "_Type";

        public const string _UI_Layout = "_UI_Layout";

        public const string _Up = "_Up";

        public const string _Update = "_Update";

        public const string _Update_Fail = "_Update_Fail";

        public const string _Update_License = "_Update_License";

        public const string _Update_Successful = "_Update_Successful";

        public const string _Update_Time = "_Update_Time";

        public const string _Upload = "_Upload";

        //上载失败
        public const string _Upload_Failed = "_Upload_Failed";

        //上载的文件为空
        public const string _Upload_File_Is_Empty = "_Upload_File_Is_Empty";

        //上载的文件类型错误
        public const string _Upload_File_Type_Error = "_Upload_File_Type_Error";

        public const string _Upload_Successful = "_Upload_Successful";

        public const string _Uploading = "_Uploading";

        public const string _URL = "_URL";

        public const string _URL_Extend_Formula = "_URL_Extend_Formula";

        public const string _URL_Mapping = "_URL_Mapping";

        public const string _URL_Mapping_Type = "_URL_Mapping_Type";

        public const string _URL_OF_Open = "_URL_OF_Open";

        public const string _URL_Query_String = "_URL_Query_String";

        public const string _User_ID = "_User_ID";

        public const string _User_ID_Already_Exists_In_System = "_User_ID_Already_Exists_In_System";

        public const string _User_Info = "_User_Info";

        public const string _User_Kick_Out_Note = "_User_Kick_Out_Note";

        public const string _User_Login = "_User_Login";

        public const string _User_Login_Failed = "_User_Login_Failed";

        public const string _User_Name = "_User_Name";

        //取值
        public const string _Value = "_Value";

        public const string _Value_Can_Not_Be_Empty = "_Value_Can_Not_Be_Empty";

        public const string _Value_Can_Not_Less_Than = "_Value_Can_Not_Less_Than";

        public const string _Value_Can_Not_More_Than = "_Value_Can_Not_More_Than";

        public const string _Value_Column = "_Value_Column";

        public const string _Value_Format = "_Value_Format";

        //本字段用于设置生成“值”的格式
        public const string _Value_Format_Tip = "_Value_Format_Tip";

        //本字段用于设置生成“值”的公式
        public const string _Value_Formula = "_Value_Formula";

        public const string _Value_Must_Be_An_Integer_Numbers = "_Value_Must_Be_An_Integer_Numbers";

        public const string _Verification_Code = "_Verification_Code";

        public const string _Verification_Code_Error = "_Verification_Code_Error";

        public const string _Verification_Code_Expired = "_Verification_Code_Expired";

        public const string _Vno = "_Vno";

        //查看设计窗体
        public const string _View = "_View";

        public const string _View_Design = "_View_Design";

        public const string _WebPart_List = "_WebPart_List";

        /// <summary>
        /// These seven weekday keys are declared alphabetically rather than in week order. Nothing
        /// here maps a DayOfWeek value to them, so code that needs that mapping chooses the
        /// constant itself.
        /// </summary>
        public const string _Week_Friday = "_Week_Friday";

        public const string _Week_Monday = "_Week_Monday";

        public const string _Week_Saturday = "_Week_Saturday";

        public const string _Week_Sunday = "_Week_Sunday ";

        public const string _Week_Thursday = "_Week_Thursday";

        public const string _Week_Tuesday = "_Week_Tuesday";

        public const string _Week_Wednesday = "_Week_Wednesday";

        public const string _Wellcome_To = "_Wellcome_To";

        public const string _Width = "_Width";

        public const string _Width_PX = "_Width_PX";

        public const string _Workflow = "_Workflow";

        public const string _Workflow_All_History = "_Workflow_All_History";

        public const string _Workflow_Design = "_Workflow_Design";

        public const string _Workflow_Detail = "_Workflow_Detail";

        public const string _Workflow_List = "_Workflow_List";

        public const string _Workflow_Run_Step_Detail = "_Workflow_Run_Step_Detail";

        public const string _Workflow_Status_Cancel = "_Workflow_Status_Cancel";

        public const string _Workflow_Status_End = "_Workflow_Status_End";

        public const string _Workflow_Status_NotRun = "_Workflow_Status_NotRun";

        public const string _Workflow_Status_Runing = "_Workflow_Status_Runing";

        public const string _Workflow_Step_History = "_Workflow_Step_History";

        public const string _WorkflowStepStatus_Cancel = "_WorkflowStepStatus_Cancel";

        public const string _WorkflowStepStatus_End = "_WorkflowStepStatus_End";

        public const string _WorkflowStepStatus_Error = "_WorkflowStepStatus_Error";

        public const string _WorkflowStepStatus_No = "_WorkflowStepStatus_No";

        public const string _WorkflowStepStatus_NotSet = "_WorkflowStepStatus_NotSet";

        public const string _WorkflowStepStatus_Reject = "_WorkflowStepStatus_Reject";

        public const string _WorkflowStepStatus_Start = "_WorkflowStepStatus_Start";

        public const string _WorkflowStepStatus_Yes = "_WorkflowStepStatus_Yes";

        public const string _Yes = "_Yes";

        public const string _Your_Bcrser_Does_Not_Support_JavaScript = "_Your_Bcrser_Does_Not_Support_JavaScript";

        /// <summary>
        /// Runs once, from GetInstance under the lock. By the time this body runs, the cultures
        /// field initializer has already created the empty dictionary, so AddCulture can fill it.
        /// If two calls yield the same tag, or a populator throws, the exception leaves this
        /// constructor and instance stays null. The next GetInstance call then builds everything
        /// again from scratch.
        /// </summary>
        private Lang()
        {
            // Each culture uses a different populator type. All of them are passed as the
            // PopulatorBase type AddCulture accepts, and AddCulture only calls Populate on them.
            AddCulture(cultures, Core2.ResourceKeys.FirstCultureTag(), new App.Localization.SymbolMapper());
            AddCulture(cultures, Core2.ResourceKeys.SecondCultureTag(), new App.Localization.SymbolNameMap());
            // This is the same tag the lookups fall back to. The fallback finds a table as long as
            // DefaultCultureTag keeps returning this value and no caller removes the entry through
            // the dictionary GetResources hands out.
            AddCulture(cultures, Core2.ResourceKeys.DefaultCultureTag(), new App.Localization.LocaleStringMap());
            AddCulture(cultures, Core2.ResourceKeys.FourthCultureTag(), new App.Localization.StringTableProvider());
        }

        /// <summary>
        /// Builds one culture record for the tag, lets the populator fill a fresh translation
        /// dictionary, and then stores the record in the cultures field under its Code. CultureInfo
        /// here is the program's own type with settable Name, Code and Translations, not
        /// System.Globalization.CultureInfo, which ServerCultureTag names in full.
        /// </summary>
        private void AddCulture(System.Collections.Generic.Dictionary<string, CultureInfo> target, string cultureTag, Services.PopulatorBase populator)
        {
            // Name, Description, Code and Alias all receive the tag itself, so a tag such as
            // "en-US" is also its own display name. Timestamp records local time when the
            // singleton was built, so all four records carry nearly the same moment.
            CultureInfo culture = new CultureInfo { Name = cultureTag, Description = cultureTag, Code = cultureTag, Alias = cultureTag, Timestamp = DateTime.Now };
            // Created with the default comparer, so keys match by exact, case-sensitive ordinal
            // comparison; "_add" does not find "_Add".
            System.Collections.Generic.Dictionary<string, string> translations = new System.Collections.Generic.Dictionary<string, string>();
            // The populator writes into the dictionary it is given. Apart from the raw-key
            // fallback, its entries are the only text GetString can return for this culture.
            populator.Populate(translations);
            culture.Translations = translations;
            // Keyed by Code, which equals the tag. Dictionary.Add throws ArgumentException if a
            // culture with the same tag was already added.
            cultures.Add(culture.Code, culture);
        }

        /// <summary>
        /// Maps a requested tag to one that can be used: a non-empty tag that is loaded comes back
        /// unchanged, and anything else becomes the default tag. Example: with tags A, B, C and D
        /// loaded, passing B returns B, while passing null, "" or "xx" returns the default tag.
        /// </summary>
        public static string GetDefaultCultureTag(string cultureTag)
        {
            if (GetInstance() == null)
            {
                return null;
            }
            // The IsNullOrEmpty test comes first so a null tag never reaches ContainsKey, which
            // would throw ArgumentNullException. The same guard comes first in GetResource and
            // GetString.
            if (!string.IsNullOrEmpty(cultureTag) && (GetInstance().cultures.ContainsKey(cultureTag)))
            {
                return cultureTag;
            }
            // The default tag is returned without checking that it is loaded. GetResource and
            // GetString make that check themselves before reading the dictionary.
            return Core2.ResourceKeys.DefaultCultureTag();//返回默认语言
        }

        /// <summary>
        /// Null until the constructor finishes. It is assigned only inside the lock in GetInstance
        /// and never reset.
        /// </summary>
        private static Lang instance;

        /// <summary>
        /// Lock object used while building instance. GetSyncRoot creates it on demand rather than
        /// when the type loads.
        /// </summary>
        private static object syncRoot;

        /// <summary>
        /// Double-checked creation. The outer check skips the lock once the instance exists, and
        /// the inner check stops a thread that waited on the lock from building a second Lang after
        /// the first one finished. Every public lookup goes through here, so the first lookup of
        /// any kind pays for running all four populators.
        /// </summary>
        private static Lang GetInstance()
        {
            if (instance == null)
            {
                lock (GetSyncRoot())
                {
                    if (instance == null)
                    {
                        instance = new Lang();
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// Maps each tag to its culture record and is filled only by AddCulture during
        /// construction. The default comparer is case-sensitive, so "en-us" and "en-US" would be
        /// different tags, and a caller passing the wrong case falls back to the default culture.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, CultureInfo> cultures = new System.Collections.Generic.Dictionary<string, CultureInfo>();

        /// <summary>
        /// Returns the whole culture record for a tag, with the same fallback as GetString: an
        /// empty or unloaded tag gives the default culture. The record returned is the one stored
        /// in the dictionary, so changes to its Translations are seen by every later lookup.
        /// </summary>
        public static CultureInfo GetResource(string cultureTag)
        {
            if (GetInstance() == null)
            {
                return null;
            }
            CultureInfo culture = null;
            if (!string.IsNullOrEmpty(cultureTag) && GetInstance().cultures.ContainsKey(cultureTag))
            {
                culture = GetInstance().cultures[cultureTag];
            }
            else
            {
                // GetString yields an empty string in this case, but this path returns null when
                // even the default culture is absent, so callers must handle a null record.
                if (!GetInstance().cultures.ContainsKey(Core2.ResourceKeys.DefaultCultureTag()))
                {
                    return null;
                }
                culture = GetInstance().cultures[Core2.ResourceKeys.DefaultCultureTag()];//返回默认语言
            }
            return culture;
        }

        /// <summary>
        /// Hands out the live dictionary itself. Adding or removing cultures through it changes
        /// what GetString, GetResource and GetDefaultCultureTag see for the rest of the process.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, CultureInfo> GetResources()
        {
            if (GetInstance() == null)
            {
                return null;
            }
            return GetInstance().cultures;
        }

        //多语言化获取文本
        public static string GetString(string cultureTag, string name)
        {
            // Resolves text in two steps. First it picks the culture: the requested tag if it is
            // non-empty and loaded, otherwise the default. Then it looks the key up in that
            // culture's table.
            if (GetInstance() == null)
            {
                return null;
            }
            CultureInfo culture = null;
            if (!string.IsNullOrEmpty(cultureTag) && (GetInstance().cultures.ContainsKey(cultureTag)))
            {
                culture = GetInstance().cultures[cultureTag];
            }
            else
            {
                if (!GetInstance().cultures.ContainsKey(Core2.ResourceKeys.DefaultCultureTag()))
                {
                    // Returns an empty string when the default culture is missing, so a caller
                    // cannot tell this case apart from a translation whose stored text is empty.
                    return string.Empty;
                }
                culture = GetInstance().cultures[Core2.ResourceKeys.DefaultCultureTag()];//返回默认语言
            }

            // A null name makes ContainsKey throw ArgumentNullException, and a name absent from
            // the table falls through to the return below. Only the selected culture is searched:
            // a key missing from a non-default culture is not looked for in the default culture.
            // For example, GetString(tag, Lang._Update) with no "_Update" entry yields "_Update".
            if (culture.Translations.ContainsKey(name))
            {
                return culture.Translations[name];
            }

            return name;//如果不存在name返回name
        }

        /// <summary>
        /// Creates the lock object lazily without a lock of its own. If two threads see null
        /// together, each makes an object, but CompareExchange stores only the first into syncRoot
        /// and the other is never stored. Both threads then return the stored object, so they lock
        /// on the same thing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private static object GetSyncRoot()
        {
            if (syncRoot == null)
            {
                object obj = new object();
                System.Threading.Interlocked.CompareExchange<object>(ref syncRoot, obj, null);
            }
            return syncRoot;
        }

        /// <summary>
        /// Reads the current thread's culture from the framework on every call, for example "zh-CN"
        /// when the thread culture is Chinese (PRC). The tag is not checked against the loaded
        /// cultures; passing it through GetDefaultCultureTag turns an unloaded tag into the default
        /// one.
        /// </summary>
        public static string ServerCultureTag { get => System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag; }

        //图表相关   
        public const string _SysReportChart = "_SysReportChart";

        /// <summary>
        /// The chart keys share the "_SysReportChart" prefix with the group key above them, but
        /// each is an independent table entry. The prefix plays no part in the lookup.
        /// </summary>
        public const string _SysReportChart_RptSNO = "_SysReportChart_RptSNO";

        public const string _SysReportChart_ChartType = "_SysReportChart_ChartType";

        public const string _SysReportChart_ChartWidth = "_SysReportChart_ChartWidth";

        public const string _SysReportChart_ChartHeight = "_SysReportChart_ChartHeight";

        public const string _SysReportChart_XAxisFieldId = "_SysReportChart_XAxisFieldId";

        public const string _SysReportChart_XAxisName = "_SysReportChart_XAxisName";

        public const string _SysReportChart_XAxisColor = "_SysReportChart_XAxisColor";

        public const string _SysReportChart_XAxisNumberPrefix = "_SysReportChart_XAxisNumberPrefix";

        public const string _SysReportChart_PYAxisFieldId = "_SysReportChart_PYAxisFieldId";

        public const string _SysReportChart_PYAxisName = "_SysReportChart_PYAxisName";

        public const string _SysReportChart_PYAxisColor = "_SysReportChart_PYAxisColor";

        public const string _SysReportChart_PYAxisNumberPrefix = "_SysReportChart_PYAxisNumberPrefix";

        public const string _SysReportChart_SYAxisFieldId = "_SysReportChart_SYAxisFieldId";

        public const string _SysReportChart_SYAxisName = "_SysReportChart_SYAxisName";

        public const string _SysReportChart_SYAxisColor = "_SysReportChart_SYAxisColor";

        public const string _SysReportChart_SYAxisNumberPrefix = "_SysReportChart_SYAxisNumberPrefix";

        public const string _SysReportChart_ShowValues = "_SysReportChart_ShowValues";

        public const string _SysReportChart_DecimalPrecision = "_SysReportChart_DecimalPrecision";

        public const string _SysReportChart_Bgcolor = "_SysReportChart_Bgcolor";

        public const string _SysReportChart_BgAlpha = "_SysReportChart_BgAlpha";

        public const string _SysReportChart_ShowColumnShadow = "_SysReportChart_ShowColumnShadow";

        public const string _SysReportChart_Divlinecolor = "_SysReportChart_Divlinecolor";

        public const string _SysReportChart_DivLineAlpha = "_SysReportChart_DivLineAlpha";

        public const string _SysReportChart_ShowAlternateHGridColor = "_SysReportChart_ShowAlternateHGridColor";

        public const string _SysReportChart_AlternateHGridColor = "_SysReportChart_AlternateHGridColor";

        public const string _SysReportChart_AlternateHGridAlpha = "_SysReportChart_AlternateHGridAlpha";

        public const string _SysReportChart_SYAxisMaxValue = "_SysReportChart_SYAxisMaxValue";

        public const string _SysReportChart_IsAddToWebPart = "_SysReportChart_IsAddToWebPart";

        public const string _SysReportChart_WebPartQueryParams = "_SysReportChart_WebPartQueryParams";

        // Keys the services and pages read (each key's value is its own name, as above).
        public const string AgriCommon_RecordNotFoundByField = "AgriCommon_RecordNotFoundByField";
        /// <summary>
        /// Like every other key, these match case-sensitively. The exact casing of names such as
        /// AgriType_SysPackageFundcasq must appear the same way in each culture's table.
        /// </summary>
        public const string AgriType_ErValue = "AgriType_ErValue";
        public const string AgriType_GogglesCHost = "AgriType_GogglesCHost";
        public const string AgriType_OwnerPickListSNO = "AgriType_OwnerPickListSNO";
        public const string AgriType_PickListConstName = "AgriType_PickListConstName";
        public const string AgriType_PickListConstSNO = "AgriType_PickListConstSNO";
        public const string AgriType_PickListConstVauCato = "AgriType_PickListConstVauCato";
        public const string AgriType_ReqObjType = "AgriType_ReqObjType";
        public const string AgriType_ReqPickList = "AgriType_ReqPickList";
        public const string AgriType_ReqPickListConst = "AgriType_ReqPickListConst";
        public const string AgriType_ReqSysPackageFun = "AgriType_ReqSysPackageFun";
        public const string AgriType_SysPackageFunName = "AgriType_SysPackageFunName";
        public const string AgriType_SysPackageFunSNO = "AgriType_SysPackageFunSNO";
        public const string AgriType_SysPackageFundcasq = "AgriType_SysPackageFundcasq";
        public const string mpur = "mpur";

        /// <summary>
        /// These nested keys are reached as Lang.SysSetDatabase.EntityList, but they are looked up
        /// in the same per-culture table as the outer keys, with no prefix added. A table entry
        /// named "EntityList" therefore serves any lookup of that string.
        /// </summary>
        public static class SysSetDatabase
        {
            public const string EntityList = "EntityList";
            public const string EntityMsg = "EntityMsg";
            public const string EntityName = "EntityName";
            public const string EntityTableName = "EntityTableName";
            public const string EntityTag = "EntityTag";
            public const string EntityType = "EntityType";
            public const string Page_CreateMetaView = "Page_CreateMetaView";
            public const string Page_CreateTable = "Page_CreateTable";
            public const string Page_CreateView = "Page_CreateView";
            /// <summary>
            /// These keys are separate from _Test_Fail and _Test_Successfull in the outer class, so
            /// each needs its own table entry even if the texts match.
            /// </summary>
            public const string TestConnectionFail = "TestConnectionFail";
            public const string TestConnectionSuccess = "TestConnectionSuccess";
        }

        /// <summary>
        /// These keys share the single key space above. The value is looked up as written, and the
        /// class name is not prepended.
        /// </summary>
        public static class SysSetDependency
        {
            public const string ItCanNotDependOnself = "ItCanNotDependOnself";
        }

    }
}
