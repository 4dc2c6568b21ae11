/*
 * Turns model lists and data tables into shapes used for JSON output. ModelListToJson reads
 * SerialNo and Name from each list element and packs them as two parallel string arrays inside one
 * outer array. It then hands that text to a JSON object under the given model name.
 * FormatColumnNames renames every column of a DataTable in place through ToPascalCaseName, which
 * chains StringUtil.UnderScoreToCamelCase and StringUtil.FirstUpper.
 */
using com.jalvanix.ixritec.appcom.common.util;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QuanoTec.Design;
using QuanoTec.Sys.Model;
using QuanoTec.Util.Com;

namespace Core
{
    /// <summary>
    /// 伪泛型JSON生成工具(会自动转换表中的字段为驼峰式命名风格)
    /// </summary>
    class DataConverter
    {
        /// <summary>
        /// 生成模型JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="modelName"></param>
        /// <param name="modelList"></param>
        /// <returns></returns>
        internal static JSON ModelListToJson<T>(string modelName, List<T> modelList)
        {
            // Serial numbers and names are collected in two parallel builders, so position i in
            // each array belongs to the same model.
            StringBuilder serialNos = new StringBuilder();
            StringBuilder names = new StringBuilder();

            serialNos.Append('[');
            names.Append('[');
            int index, count; string json;
            for (index = 0, count = modelList.Count; index < count; index++)
            {
                if (index > 0)
                {
                    serialNos.Append(',');
                    names.Append(',');
                }
                // Each element must be a BasicModelBase; otherwise the as-cast yields null and the
                // next property read throws NullReferenceException.
                BasicModelBase model = modelList[index] as BasicModelBase;
                serialNos.Append('"'); names.Append('"');
                serialNos.Append(model.SerialNo);
                names.Append(model.Name);
                serialNos.Append('"'); names.Append('"');
            }
            serialNos.Append(']');
            names.Append(']');
            // Example: models (SerialNo A1, Name x) and (B2, y) give [["A1","B2"],["x","y"]], and
            // an empty list gives [[],[]]. Values are copied between the quotes unchanged.
            json = '[' + serialNos.ToString() + ',' + names.ToString() + ']';
            return new JSON().AddStringFlag(modelName, json, false);
        }


        /// <summary>
        /// 转换数据表里的字段（列名）为驼峰式命名风格
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        internal static System.Data.DataTable FormatColumnNames(System.Data.DataTable dataTable)
        {
            foreach (System.Data.DataColumn column in dataTable.Columns)
            {
                // The columns are renamed in place, so the returned table is the same instance
                // that was passed in.
                column.ColumnName = ToPascalCaseName(column.ColumnName);
            }
            return dataTable;
        }


        /// <summary>
        /// 转换字段为驼峰式命名风格
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        internal static string ToPascalCaseName(string columnName)
        {
            return StringUtil.FirstUpper(StringUtil.UnderScoreToCamelCase(columnName));
        }

    }
}
