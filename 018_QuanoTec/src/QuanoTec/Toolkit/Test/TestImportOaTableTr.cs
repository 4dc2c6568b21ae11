/*
 * Splits one table row's HTML on the cell separator and parses each piece into a
 * TestImportOaTableTd, passing along the context, the table and this row. The cells are kept in
 * source order.
 */
using System;
using System.Collections.Generic;

namespace QuanoTec.Toolkit.Test
{
    /// <summary>
    /// tr行 包含多个td数据单元
    /// </summary>
    public class TestImportOaTableTr
    {
        /// <summary>
        /// 当前行包含的是td 数据单元列表
        /// </summary>
        public List<TestImportOaTableTd> tds = new List<TestImportOaTableTd>();
        /// <summary>
        /// tr行 拆分
        /// </summary>
        /// <param name="dcs"></param>
        /// <param name="ds"></param>
        /// <param name="item"></param>
        internal void SplitCells(TestImportOaContext dcs, TestImportOaTable ds, string item)
        {
            string[] tdAr = item.Split(DocMarkup.ImportTdSplit(), System.StringSplitOptions.None);
            int ii = 0;
            foreach (var tdstr in tdAr)//循环tr单元
            {
                // The last split piece is skipped. With no separator in the row there is one piece
                // and no cells are added, and with n separators there are n cells.
                if (ii == tdAr.Length - 1)
                {
                    break;
                }
                var td = new TestImportOaTableTd();
                td.ParseTag(dcs, ds, this, tdstr);
                tds.Add(td);
                ii++;
            }
        

        }
    }


}
