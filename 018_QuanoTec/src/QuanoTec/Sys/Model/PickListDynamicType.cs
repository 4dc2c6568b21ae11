using System;

namespace QuanoTec.Sys.Model
{
    /// <summary>
    /// 图片料号数据源的类型
    /// </summary>
    /// <remarks>
    /// 此乃屌数据源，如果fromTable 为""或相等于未配置的字符串(非保留字在sql里 fromTable处理时被加上单引号的就算同名字也不比配)，应该差点掉
    /// 则打开的对话框会语法报错
    /// 
    ///    @CusEntity	解析 Entities.CusEntity 的业务类表要求如下
    ///	ListId	key	 	（Pick_list.ListId）
    ///	Mark		（Pick_list.Mark）
    ///	Text		（Pick_list.Mark）
    ///	TypeName	PickList	预留
    ///	FilterFieldValue		过滤表单界面内的栏目，用来实现串连显示 （可能需要增加Extranion【扩展，扩展都转json】 栏目）,为了提高效率，可以增加索引栏目如1~4
    ///	SortCode			（Pick_list.SortCode)
    ///	...自定义栏目 （Pick_list.Extranion）		数据源可以实现相互转换
    ///	
    /// list-Id	title	status	classify	filter-val
    /// 1	    东	    1	    s	        A,B
    /// 2	    西	    1	    s	        A,C
    /// 3	    南	    1	    f	        A,A
    /// 4	    北	    1	    f	        A
    /// dynamicType=2	 给的数据源格式 [{"id":"1","title":"东","status":"1","classify":"s","filterVal":"A,B"}]
    /// dynamicType=1	 给的数据源格式 [{"key":"1","value":"东"},{"key":"2","value":"南"},{"key":"3","value":"西"},{"key":"4","value":"北"}]
    /// 
    /// @CusHash,                 //                            static Hashtable CusHash
    /// 参数说明：使用静态[静态]key-value 对
    /// Tables.PickListsHashTable[ "tableName  ｜   extension"] 中取值，
    /// 存储格式bind	{[PickListExtension.FirstTitle]:"客户名称",[PickListExtension.FirstSecond]:"客户名称拼音","xx":"地址","yy":"电话1","zz":"电话2","aa":"电话3"}
    /// 解析都走 Picklist Hash
    /// </remarks>
    [Serializable]
    public enum PickListDynamicType
    {
        /// <summary>
        /// 从物理表中取静态数据源select TestText, TestValue from Test
        /// </summary>
        Table,

        /// <summary>
        /// Table is 0, so an unset source type means Table. CusEntity 1, CusHash 2, CusEntityHash 3
        /// and PyTable 4 are all implicit, so declaration order fixes their values.
        /// </summary>
        CusEntity,

        CusHash,

        CusEntityHash,

        PyTable
    }
}
