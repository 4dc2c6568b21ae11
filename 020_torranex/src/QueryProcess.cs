/*
 * Lists the pages that match the "query" verb's options, printing one line for each row returned
 * by LoadGenData.GetAllPages.
 */
using System;
using CommandLine;
using QuanoTec.Sys.Core;

namespace torranex
{
    class QueryProcess
    {
        internal int Process(QueryOptions o)
        {
            System.Console.WriteLine($"查询内容" + (string.IsNullOrEmpty(o.Content) ? "" : o.Content) + " 查询类型" + (string.IsNullOrEmpty(o.QueryType) ? "" : o.QueryType)
                + " 是否精准匹配：" + o.IsAccurate);

            // The third argument is the negation of -a, so without -a the search is inexact.
            var dt = LoadGenData.GetAllPages(o.Content,o.QueryType, !o.IsAccurate, o.IsDisplay);
            if (dt.Rows.Count > 0)
            {
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Columns are read by name, so the returned table must contain key_type,
                    // fun_key, page_name, title and sno.
                    System.Console.WriteLine(dr["key_type"].ToString() + " "+
                        dr["fun_key"].ToString() + " "+
                        dr["page_name"].ToString()+" "+
                        dr["title"]?.ToString() + " "+
                        dr["sno"]?.ToString());
                }
            }
            else
            {
                System.Console.WriteLine("无查询结果！");
            }
                return 1;
        }
    }
}
