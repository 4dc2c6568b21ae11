using System.Collections.Generic;
using QuanoTec.Sys.Model;

namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// 项目改造的表信息
    /// </summary>
    public class TestImportOaTable
    {
        public TestImportOaTable()
        {

        }

        /// <summary>
        /// Keeps the raw table HTML. trs and subTables stay empty until they are filled from
        /// outside.
        /// </summary>
        public TestImportOaTable(string tablestr)
        {
            this.tablestr = tablestr;
        }
        /// <summary>
        /// 表示新build试下一个TestImportOAtable
        /// </summary>
        public bool isTable;
        /// <summary>
        /// 表示html中的一个<table...</table>的字体内容
        /// </summary>
        public string tablestr;
        /// <summary>
        /// 一个 table 标签表示的下标行列表
        /// </summary>
        public List<TestImportOaTableTr> trs = new List<TestImportOaTableTr>();
       /// <summary>
       /// 当前一个row tr行 内的表格列表 如果不为空则表示当前是一个主表的一个表格 这些表格是用于明细表
       /// </summary>
        public List<List<TestImportOaTable>> subTables = new List<List<TestImportOaTable>>();
        /// <summary>
        /// 当前一个row tr行 内的表格列表
        /// </summary>
        /// <param name="tableList"></param>
        internal void AddSubTable(List<TestImportOaTable> tableList)
        {
            // One list is added per row that contains nested tables. It is stored by reference, so
            // later changes made by the caller show here.
            subTables.Add(tableList);


        }
    }

 
}
