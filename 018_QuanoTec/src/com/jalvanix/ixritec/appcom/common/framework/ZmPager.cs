/*
 * Carries paging settings, defaulting to page 1 with 10 rows, and writes them into a ZmHash. They
 * go in either as values or as a schema description under the same three key names.
 */
using Storage;

namespace com.jalvanix.ixritec.appcom.common.framework
{
	public class ZmPager : IHashJsonWriter, ISchemaWriter
	{

        internal int PageSize { get; set; }

        internal int PageNumber { get; set; }

        /// <summary>
        /// 一共有多少行数据
        /// </summary>
        internal int RecordCount { get; set; }

        internal void SetPageSize(int value) { PageSize = value; }
        internal void SetPageNumber(int value) { PageNumber = value; }
        internal void SetRecordCount(int value) { RecordCount = value; }

        /// <summary>
        ///  分页构造函数
        /// </summary>
        internal ZmPager()
        {
            PageSize = 10;//设置默认查询行数
            PageNumber = 1;//第一页
        }

        /// <summary>
        /// RecordCount is written as set and stays zero until SetRecordCount or the property
        /// assigns it.
        /// </summary>
        public void toJsonData(ZmHash hash)
        {
            hash.Set("pagesize", PageSize);
            hash.Set("curpage", PageNumber);
            hash.Set("rowcount", RecordCount);
        }
        
        internal virtual void WriteKeysTo(ZmHash hash)
        {
            SchemaBuilder.AddTypedSchema(hash, "pagesize");
            SchemaBuilder.AddTypedSchema(hash, "curpage");
            SchemaBuilder.AddTypedSchema(hash, "rowcount");
        }

        /// <summary>
        /// FillSchema marks the outer hash and sets its control class before the nested schema is
        /// created. The three paging keys then go into that nested hash, not the outer one.
        /// </summary>
        public virtual void toSchema(ZmHash hash)
        {
            this.FillSchema(hash);
            ZmHash pagerHash = SchemaBuilder.CreateNestedSchema(hash);
            WriteKeysTo(pagerHash);
        }
        
        /// <summary>
        /// 获取分页对象JSONSchema
        /// </summary>
        /// <param name="hash"></param>
        internal virtual void FillSchema(ZmHash hash)
        {
            SchemaBuilder.MarkAsSchema(hash);
            hash.Set("xns-controlclass", "Pagination");
        }
    }
}
