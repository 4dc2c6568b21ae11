/*
 * Turns a plain-text column list into a table definition. Each non-empty line describes one column
 * as a display name followed by comma-separated key:value settings, with both ASCII and full-width
 * commas and colons accepted. ImportTableText splits the text into lines, and
 * ConvertTextRowsToZmTable parses each line through HandleNormalColumn into a SysSetColumn with
 * name, data type, nullability, editor kind and picklist reference. The finished table is written
 * into a hash and returned together with an import flag. A malformed line or an unknown setting
 * stops the import with an error message that quotes the line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.appcom.common.util;
using QuanoTec.Sys.Core;
using Core;
using QuanoTec.Sys.Global;
using QuanoTec.Sys.Model;
using QuanoTec.Util;
using QuanoTec.Util.Com;
using System.Data;
using Storage;
using Utilities;

namespace QuanoTec.Design
{
    public class TextImportExportUtil
    {

        /// <summary>
        /// 文本转为表格(excel/csv) 但只是组装领域类 非内存产生文件或数据库产生数据表
        /// </summary>
        /// <param name="sysSetTable">接收导入列的表</param>
        /// <param name="rows">文本转为line再转为row的行数组</param>
        /// <returns>组装领域类 非内存产生文件或数据库产生数据表</returns>
        private static ZmReturnMsg ConvertTextRowsToZmTable(SysSetTable sysSetTable, string[] rows)
        {
            // The ok message is returned only when every line succeeds. Each failure returns its
            // own error message at once, and the columns added before it stay on the table.
            ZmReturnMsg result = ZmReturnMsg.OkMsg();
            // Holds only names generated from aliases, so an explicitly given English name is
            // never checked against it.
            List<string> nameList = new List<string>();
            int i = 1;
            foreach (var line in rows)
            {
                // Lines that are blank after trimming are skipped. This also absorbs the empty
                // entries produced when CRLF text is split.
                string rowText = line.Trim(new char[] { '\r', '\n', '\t', ' ' }).Trim();
                if (string.IsNullOrEmpty(rowText))
                {
                    i++;
                    continue;
                }

                // Example: "Label,k1:v1，k2：v2" splits into three segments: the alias and two
                // settings.
                string[] rowArr = rowText.Split(new char[] { ',', '，' });

                // 字段列举
                ZmHash schemaHash = new ZmHash();

                string schemaText = CodeSpaceUtil.Fd1286Key_Empty;
                if (!HandleNormalColumn(rowArr, schemaHash, ref schemaText))
                {
                    return ZmReturnMsg.ErrorMsg(schemaText + Fd1286Key.textimportexport_01 + line + Fd1286Key.textimportexport_02);
                }

                string en_name = CodeSpaceUtil.Fd1286Key_Empty;
                string alias = CodeSpaceUtil.Fd1286Key_Empty;
                string dataType = CodeSpaceUtil.Fd1286Key_Empty;
                string notNull = CodeSpaceUtil.Fd1286Key_Empty;
                string pickup = CodeSpaceUtil.Fd1286Key_Empty;
                string exterCode = CodeSpaceUtil.Fd1286Key_Empty;

                    // Every key must be one of the six recognised settings. The first unknown key
                    // ends the import with an error that names it.
                    foreach (string key in schemaHash.Keys)
                    {
                        string curValue = schemaHash.GetStringValue(key);
                        if (key == CodeSpaceUtil.Fd1286Key_ZhCnLowLine)
                        {
                            alias = curValue;
                        }
                        else if (key == CodeSpaceUtil.Fd1286Key_EnUsLowLine)
                        {
                            en_name = curValue;
                        }
                        else if (key == CodeSpaceUtil.Fd1286Key_sys_data_type)
                        {
                            dataType = curValue;
                        }
                        else if (key == CodeSpaceUtil.Fd1286Key_sys_colNotNullLower)
                        {
                            notNull = curValue;
                        }
                        else if (key == CodeSpaceUtil.Fd1286Key_sys_picklistcolnm)
                        {
                            exterCode = curValue;
                        }
                        else if (key == CodeSpaceUtil.Fd1286Key_appCode)
                        {
                            pickup = curValue;
                        }
                        else
                        {
                            return ZmReturnMsg.ErrorMsg(Fd1286Key.textimportexport_03 + key + Fd1286Key.textimportexport_01 + line + Fd1286Key.textimportexport_02);
                        }
                    }

                    // A column cannot be created without a non-empty alias.
                    if (string.IsNullOrEmpty(alias))
                    {
                        return ZmReturnMsg.ErrorMsg(Fd1286Key.textimportexport_04 + line + Fd1286Key.textimportexport_02);
                    }

                    var col = new SysSetColumn();
                    if (string.IsNullOrEmpty(en_name))
                    {
                        // The name is built from the alias. If it already appears in nameList, the
                        // appCode text is appended, repeatedly, until the name is unique; only
                        // then is the first letter upper-cased.
                        en_name = PinyinConverter.ToInitials(alias);
                        en_name = SysSetDatabase.ToSafeIdentifier(en_name);
                        en_name = SysSetDatabase.replaceColumnName(en_name);

                        while (nameList.Contains(en_name))
                        {
                            en_name = en_name + CodeSpaceUtil.Fd1286Key_appCode;
                        }
                        nameList.Add(en_name);

                        col.Name = CaseConverter.UpperFirstLetter(en_name);
                    }
                    else
                    {
                        col.Name = en_name;
                    }

                    string extCode = CodeSpaceUtil.Fd1286Key_Empty;
                    bool isPickup = false;
                    if (!string.IsNullOrEmpty(exterCode))
                    {
                        // Single quotes are doubled before the code is joined into the lookup
                        // query text.
                        string safeExterCode = exterCode.Replace("'", "''");
                        DataTable exter = LoadGenData.SelectSql(Fd1286Key.textimportexport_05 + safeExterCode + Fd1286Key.textimportexport_06 + safeExterCode + Fd1286Key.textimportexport_07);
                        // An unknown picklist code fails the import. When the code is found, the
                        // first row supplies the reference code, and a grade flag of zero marks a
                        // flat picklist.
                        if (exter.Rows.Count > 0)
                        {
                            extCode = DbUtil.GetRowStringValue(exter.Rows[0], CodeSpaceUtil.Sys_picklistcode);
                            isPickup = DbUtil.GetRowIntValue(exter.Rows[0], CodeSpaceUtil.Sys_isgradelist) == 0;
                        }
                        else
                        {
                            return ZmReturnMsg.ErrorMsg(Fd1286Key.textimportexport_08 + exterCode + Fd1286Key.textimportexport_09 + line + Fd1286Key.textimportexport_02);
                        }
                    }

                    col.Alias = alias;
                    // An explicit type is mapped through the short data-type list. Otherwise the
                    // type is inferred from the name, with no sample values given.
                    if (!string.IsNullOrEmpty(dataType))
                    {
                        ExcelImportExportUtil.ApplyColumnDataType(col, dataType, PickListUtil.Sys_DataTypeShort);
                    }
                    else
                    {
                        SysSetColumn.InferDataTypeFromValues(col, en_name, new List<string>());
                    }
                    // Only the exact YesCn value sets 1; any other value, or no value, gives 0.
                    col.SupportNullCode = notNull == CodeSpaceUtil.Fd1286Key_YesCn ? 1 : 0;
                    col.KeyType = 0;
                    col.PropType = EntityPropType.Single;
                    // YesCn picks the enum editor and NoCn picks div. Any other value is looked up
                    // in the form tag type list and parsed case-insensitively as a TagType, and a
                    // value the lookup does not know fails the line.
                    if (!string.IsNullOrEmpty(pickup))
                    {
                        if (pickup == CodeSpaceUtil.Fd1286Key_YesCn)
                        {
                            col.SetExtraText(CodeSpaceUtil.Fd1286Key_enum);
                        }
                        else if (pickup == CodeSpaceUtil.Fd1286Key_NoCn)
                        {
                            col.SetExtraText(CodeSpaceUtil.Fd1286Key_div);
                        }
                        else
                        {
                            var tempValue = PickListUtil.GetPickValue(PickListUtil.Sys_FormTagType, pickup);
                            if (!string.IsNullOrEmpty(tempValue))
                            {
                                TagType v = TagType.inputtext;
                                Enum.TryParse(tempValue, true, out v);
                                col.SetExtraText(v.ToString());
                            }
                            else
                            {
                                return ZmReturnMsg.ErrorMsg(Fd1286Key.textimportexport_10 + dataType + Fd1286Key.textimportexport_09 + line + Fd1286Key.textimportexport_02);
                            }
                        }
                    }
                    else
                    {
                        // With no editor setting, the editor is derived from the property, key and
                        // data types, which at this point are Single, 0 and the chosen data type.
                        col.SetExtraText(SysSetColumn.GetEditorKindName(col.PropType, col.KeyType, col.DataType));
                    }

                    // A picklist reference overrides the editor chosen above. Flat lists become
                    // name-value enums; other lists become references whose default storage type
                    // follows the global primary key type.
                    if (!string.IsNullOrEmpty(extCode))
                    {
                        col.RefSno = extCode;
                        if (isPickup)
                        {
                            col.PropType = EntityPropType.NameValues;
                            col.SetExtraText(CodeSpaceUtil.Fd1286Key_enum);
                            // An explicit data type is kept. Only when none was given is the
                            // column reset to INT with zero length, precision and scale.
                            if (string.IsNullOrEmpty(dataType))
                            {
                                col.DataType = DbCommonDataType.INT;
                                col.Length = 0;
                                col.Precision = 0;
                                col.Scale = 0;
                            }
                        }
                        else
                        {
                            col.PropType = EntityPropType.RefNameValues;
                            col.SetExtraText(CodeSpaceUtil.Fd1286Key_div);
                            if (string.IsNullOrEmpty(dataType))
                            {
                                // Guid keys are stored as VARCHAR(50), LongIdentity keys as
                                // BIGINT, and any other key type as INT.
                                if (AppEnvironment.CurGlobal.PrimaryKeytype == PrimaryKeyType.Guid)
                                {
                                    col.DataType = DbCommonDataType.VARCHAR;
                                    col.Length = 50;
                                }
                                else
                                {
                                    col.DataType = AppEnvironment.CurGlobal.PrimaryKeytype == PrimaryKeyType.LongIdentity ?
                                        DbCommonDataType.BIGINT : DbCommonDataType.INT;
                                    col.Length = 0;
                                    col.Precision = 0;
                                    col.Scale = 0;
                                }
                            }
                        }
                    }
                    else if (col.GetExtraText() == TagType.richtext.ToString() || col.GetExtraText() == TagType.userfile.ToString() || col.GetExtraText() == TagType.other.ToString())
                    {
                        // Rich text, file and other editors store text. The type is forced to
                        // VARCHAR and the length raised to at least 300, so 100 becomes 300 while
                        // 500 is kept.
                        col.PropType = EntityPropType.ValueText;
                        if (col.DataType != DbCommonDataType.VARCHAR)
                        {
                            col.DataType = DbCommonDataType.VARCHAR;
                        }
                        if (col.Length < 300)
                        {
                            col.Length = 300;
                        }
                    }

                    sysSetTable.ColumnList.Add(col);

            }


            return result;
        }


        static bool HandleNormalColumn(string[] rowArr, ZmHash schemaHash, ref string schemaText)
        {
            for (int i = 0; i < rowArr.Length; i++)
            {
                // Segment 0 is always taken as the alias, even if it contains a colon.
                string rowText = rowArr[i].Trim();

                if (i == 0)
                {
                    schemaHash.Add(CodeSpaceUtil.Fd1286Key_ZhCnLowLine, rowText);
                    continue;
                }

                // Every later segment must split into exactly two parts. "a:b:c", or a segment
                // without a colon, stops parsing and reports the segment through schemaText.
                string[] attrArr = rowText.Split(new char[] { ':', '：' });
                if (attrArr.Length != 2)
                {
                    schemaText = CodeSpaceUtil.UF8 + rowText + Fd1286Key.textimportexport_11;
                    return false;
                }

                var attrArrKey = attrArr[0].Trim();
                var attrArrValue = attrArr[1].Trim();
                schemaHash.Set(attrArrKey, attrArrValue);
            }
            return true;
        }

        /*  行分解 为 有 数据的行头  一行数据的每列set值是 ， 为分段符  := = 为分隔符 */

        internal static ZmReturnMsg ImportTableText(string textTable, string entityName)
        {
            ZmReturnMsg result = ZmReturnMsg.OkMsg();
            // Null, empty or whitespace-only text is rejected before any parsing.
            if (string.IsNullOrEmpty(textTable) || string.IsNullOrWhiteSpace(textTable))
            {
                return ZmReturnMsg.ErrorMsg(Fd1286Key.textimportexport_12);
            }

            // Splitting on CR and LF separately turns each CRLF into an extra empty entry, which
            // the row parser skips.
            string[] lines = textTable.Split(new char[] { '\r', '\n' });
            //第二个参数没用
            SysSetTable sysSetTable = new SysSetTable() { PagePickList = new List<SysPickList>() };
            ZmReturnMsg convertMsg = ConvertTextRowsToZmTable(sysSetTable, lines);
            if (convertMsg.IsStatusError())
            {
                return convertMsg;
            }

            //此时 sysSetTable已经将文本（文本可能是excel 文本csv文件的内容）组装好了


            ZmHash sysModel = new ZmHash();
            // The table is written into sysModel only after every line has converted.
            sysSetTable.WriteData(sysModel);

            result.Add(CodeSpaceUtil.SysModel, sysModel);
            result.Add(CodeSpaceUtil.Fd1286Key_sys_import_excel, 1);   //总是 1 开启excel导入通道
            //默认 ", "表示逗号",":"表示冒号 有些青少年习惯使用中文, 和：
            return result;
        }

        static void AddIntoCommonDbCommonDataTypeList(Dictionary<string, DbCommonDataType> commonDataTypeList, string sys_data_type, DbCommonDataType cdt)
        {
            // Keeps the first mapping for a key and ignores any later one.
            if (!commonDataTypeList.ContainsKey(sys_data_type))
            {
                commonDataTypeList.Add(sys_data_type, cdt);
            }
        }

        internal static void LoadTypeMapJson()
        {
            string fileName = CodeSpaceUtil.Fd1286Key_QinShaoNianForm_d016;
            String filePath = Path.Combine(AppEnvironment.WwwrootPath, CodeSpaceUtil.F9_0IMPORT, fileName);
            // File.ReadAllText throws if the file does not exist.
            string text = File.ReadAllText(filePath, System.Text.Encoding.UTF8);
            // Import problems come back as an error message inside the result rather than as an
            // exception.
            var res = ImportTableText(text, CodeSpaceUtil.Fd1286Key_person_01);

            _ = JsonHelper.HashToJson(res).Length;
        }

    }
}
