/*
 * Writes lists of ZmHash rows into Excel workbooks with NPOI and reads workbooks back into lists
 * of hashes. Callers fill a configs ZmHash through the Add* methods under the keys head, body,
 * col, row, cells and colDataType. The export core then resolves every style property per cell,
 * with a matching cells entry winning over the head or body style. Export creates an XSSF workbook
 * for a ".xlsx" extension and HSSF otherwise, treats list position 0 as the header row, and sends
 * the bytes to a file or to the response of a ZmActiveRequest. Import turns each sheet into a list
 * of hashes keyed by column index strings.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.plugin.excel;
using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace com.jalvanix.ixritec.pluginImpl.excel;

/// <summary>
/// Keeps no instance state: every method works only on the configs hash, workbook or request passed
/// in, so one instance can serve many exports.
/// </summary>
public class NPOIExcel : IExcel
{
    /// <summary>
    /// Top-level keys of the configs hash: head and body hold whole-row styles, row holds heights
    /// by row index, col holds widths by column key, and cells holds per-cell styles nested as row
    /// index then column key.
    /// </summary>
    public const string head = "head";
    public const string body = "body";
    public const string row = "row";
    public const string col = "col";
    public const string cells = "cells";

    public const string width = "width";
    public const string height = "height";

    /// <summary>
    /// Property keys inside a style hash; the export reads fontColor as a hex string, fontWeight as
    /// a bool and fontSize as an int.
    /// </summary>
    public const string fontColor = "fontColor";
    public const string fontWeight = "fontWeight";
    public const string fontSize = "fontSize";

    // 文字对齐（非缩进方式）
    public const string horizontalAlignment = "horizontalAlignment";

    // 对齐方式
    public const string verticalAlignment = "verticalAlignment";

    // 背景颜色
    public const string foregroundColor = "foregroundColor";

    /// <summary>
    /// Each border is drawn as a thin black line whenever its key holds any non-empty string; the
    /// value itself is not inspected.
    /// </summary>
    public const string borderLeft = "borderLeft";
    public const string borderRight = "borderRight";
    public const string borderTop = "borderTop";
    public const string borderBottom = "borderBottom";

    /// <summary>
    /// Values matched by ordinal string equality in the export; top, center and bottom are read for
    /// vertical alignment, and left, center and right for horizontal.
    /// </summary>
    public const string top = "top";
    public const string center = "center";
    public const string bottom = "bottom";
    public const string left = "left";
    public const string right = "right";
    public const string thin = "thin";

    /// <summary>
    /// Key of the configs sub-hash that maps a column key to one of the four type names below; any
    /// other or missing name is written as a string.
    /// </summary>
    public const string colDataType = "colDataType";
    public const string boolDataType = "bool";
    public const string numericDataType = "numeric";
    public const string dateDataType = "date";
    public const string stringDataType = "string";

    /// <summary>
    /// Divisor for column widths: a configured width is multiplied by 256, the unit SetColumnWidth
    /// counts in (1/256 of a character), and divided by this constant.
    /// </summary>
    public const double
        excelCharPerWidth = 7.001699924468994;

    // 设置表头整体样式
    public void AddHeadCellStyle(ZmHash configs, ZmHash headCell)
    {
        // Used as the fallback style for every property of row 0 that has no matching cells entry.
        configs.Set(head, headCell);
    }

    // 设置Body整体样式
    public void AddBodyCellStyle(ZmHash configs, ZmHash bodyCell)
    {
        // Used as the fallback style for every row after the first.
        configs.Set(body, bodyCell);
    }

    // 设置列数据类型
    public void AddColDataType(ZmHash configs, string key, string dataType)
    {
        // The colDataType sub-hash is created on first use and reused afterwards, so all columns'
        // types share one hash.
        var colDataTypeObj = new ZmHash();
        if (configs.ContainsKey(colDataType))
            colDataTypeObj = configs.GetHashValue(colDataType);
        else
            configs.Add(colDataType, colDataTypeObj);
        colDataTypeObj.Add(key, dataType);
    }

    public void AddColDataTypeNumeric(ZmHash configs, string key)
    {
        AddColDataType(configs, key, numericDataType);
    }

    public void AddColDataTypeString(ZmHash configs, string key)
    {
        AddColDataType(configs, key, stringDataType);
    }

    public void AddColDataTypeDate(ZmHash configs, string key)
    {
        AddColDataType(configs, key, dateDataType);
    }

    public void AddColDataTypeBool(ZmHash configs, string key)
    {
        AddColDataType(configs, key, boolDataType);
    }

    // 获取列数据类型
    private string GetColDataType(ZmHash configs, string key)
    {
        // An empty result falls to the default branch of SetCellValueByDataType, so untyped
        // columns are written as strings.
        if (configs.ContainsKey(colDataType)) return configs.GetHashValue(colDataType).GetStringValue(key);
        return "";
    }

    // 设置列整体宽度
    public void AddColWidthStyle(ZmHash configs, string key, int width)
    {
        // Widths are keyed by column key, the same key the content rows use, and are only read
        // while the header row is written.
        var colStyleSize = new ZmHash();
        if (configs.ContainsKey(col))
            colStyleSize = configs.GetHashValue(col);
        else
            configs.Add(col, colStyleSize);
        colStyleSize.Add(key, width);
    }

    // 设置行高
    public void AddRowHeightStyle(ZmHash configs, int index, int height)
    {
        // Row indexes are turned into strings because ZmHash keys are strings; index 0 is the
        // header row.
        var rowIndexKey = index.ToString();
        var rowStyleHeight = new ZmHash();
        if (configs.ContainsKey(row))
            rowStyleHeight = configs.GetHashValue(row);
        else
            configs.Add(row, rowStyleHeight);
        rowStyleHeight.Set(rowIndexKey, height);
    }

    // 获取某一行的行高
    private int GetRowStyleHeight(ZmHash configs, int rowIndex)
    {
        // Zero means no height is set, and the export only applies heights above zero.
        if (configs.ContainsKey(row)) return configs.GetHashValue(row).GetIntValue(rowIndex.ToString());
        return 0;
    }

    // 获取列宽度
    private int GetColStyleWidth(ZmHash configs, string key)
    {
        if (configs.ContainsKey(col)) return configs.GetHashValue(col).GetIntValue(key);
        return 0;
    }

    // 单独样式>公共样式
    private string GetCellStringStyleByKey(ZmHash configs, bool isHead, int rowIndex, string colKey,
        string propKey)
    {
        // Each property is resolved on its own: a cells entry wins only if it holds this propKey,
        // otherwise the head or body style is used. Example: cells["2"]["price"] =
        // {fontColor:"FF0000"} and body = {fontColor:"0000FF", fontWeight:true} gives row 2 price
        // a red but bold font.
        var cellStyle = GetCellStyle(configs, rowIndex, colKey);
        if (cellStyle != null && cellStyle.Count > 0 && cellStyle.ContainsKey(propKey))
            return cellStyle.GetStringValue(propKey);
        var headBodyStyle = GetHeadBodyStyle(configs, isHead);
        if (headBodyStyle != null && headBodyStyle.Count > 0)
            return headBodyStyle.GetStringValue(propKey);
        // An empty string means the property is not set, and every caller tests for it with
        // IsNullOrEmpty.
        return "";
    }

    /// <summary>
    /// Same precedence as the string lookup; 0 means not set, which is why font sizes are applied
    /// only when above zero.
    /// </summary>
    private int GetCellIntStyleByKey(ZmHash configs, bool isHead, int rowIndex, string colKey, string propKey)
    {
        var cellStyle = GetCellStyle(configs, rowIndex, colKey);
        if (cellStyle != null && cellStyle.Count > 0 && cellStyle.ContainsKey(propKey))
            return cellStyle.GetIntValue(propKey);
        var headBodyStyle = GetHeadBodyStyle(configs, isHead);
        if (headBodyStyle != null && headBodyStyle.Count > 0)
            return headBodyStyle.GetIntValue(propKey);
        return 0;
    }

    /// <summary>
    /// Same precedence as the string lookup; false means not set, so a cell style cannot turn off
    /// bold that the head or body style turns on.
    /// </summary>
    private bool GetCellBoolStyleByKey(ZmHash configs, bool isHead, int rowIndex, string colKey, string propKey)
    {
        var cellStyle = GetCellStyle(configs, rowIndex, colKey);
        if (cellStyle != null && cellStyle.Count > 0 && cellStyle.ContainsKey(propKey))
            return cellStyle.GetBoolValue(propKey);
        var headBodyStyle = GetHeadBodyStyle(configs, isHead);
        if (headBodyStyle != null && headBodyStyle.Count > 0)
            return headBodyStyle.GetBoolValue(propKey);
        return false;
    }

    /// <summary>
    /// isHead is true only for list position 0, so row 0 falls back to head and every later row to
    /// body.
    /// </summary>
    private ZmHash? GetHeadBodyStyle(ZmHash configs, bool isHead)
    {
        if (isHead)
        {
            if (configs.ContainsKey(head)) return configs.GetHashValue(head);
        }
        else
        {
            if (configs.ContainsKey(body)) return configs.GetHashValue(body);
        }

        return null;
    }


    /// <summary>
    /// Walks three levels, cells, then the row index string, then the column key, and returns null
    /// if any level is absent.
    /// </summary>
    private ZmHash? GetCellStyle(ZmHash configs, int rowIndex, string colKey)
    {
        if (configs.ContainsKey(cells))
        {
            var cellsObj = configs.GetHashValue(cells);
            var rowIndexStr = rowIndex.ToString();
            if (cellsObj.ContainsKey(rowIndexStr))
            {
                var rowIndexObj = cellsObj.GetHashValue(rowIndexStr);
                if (rowIndexObj.ContainsKey(colKey)) return rowIndexObj.GetHashValue(colKey);
            }
        }

        return null;
    }

    // 单独设置一个格子的样式
    public void AddCellsSingleStyle(ZmHash configs, int rowIndex, string colKey, ZmHash cellStyle)
    {
        // Creates the cells and row levels on first use, so callers need no setup before styling a
        // single cell.
        var cellsObj = new ZmHash();
        if (configs.ContainsKey(cells))
            cellsObj = configs.GetHashValue(cells);
        else
            configs.Add(cells, cellsObj);
        var rowObjStr = rowIndex.ToString();
        var rowObj = new ZmHash();
        if (cellsObj.ContainsKey(rowObjStr))
            rowObj = cellsObj.GetHashValue(rowObjStr);
        else
            cellsObj.Add(rowObjStr, rowObj);
        // The style is stored under the column key inside that row's hash; rowIndex must be the
        // list position of the row in the exported content, header being 0.
        rowObj.Set(colKey, cellStyle);
    }

    /// <summary>
    /// The style setters below each add one property to the given hash and return it, so calls can
    /// be chained before passing the hash to AddHeadCellStyle, AddBodyCellStyle or
    /// AddCellsSingleStyle.
    /// </summary>
    public ZmHash AddCellBorderRightThin(ZmHash cellStyle)
    {
        cellStyle.Add(borderRight, thin);
        return cellStyle;
    }

    public ZmHash AddCellBorderTopThin(ZmHash cellStyle)
    {
        cellStyle.Add(borderTop, thin);
        return cellStyle;
    }

    public ZmHash AddCellBorderBottomThin(ZmHash cellStyle)
    {
        cellStyle.Add(borderBottom, thin);
        return cellStyle;
    }

    public ZmHash AddCellBorderLeftThin(ZmHash cellStyle)
    {
        cellStyle.Add(borderLeft, thin);
        return cellStyle;
    }


    public ZmHash AddCellVerticalAlignmentTop(ZmHash cellStyle)
    {
        cellStyle.Add(verticalAlignment, top);
        return cellStyle;
    }

    public ZmHash AddCellVerticalAlignmentCenter(ZmHash cellStyle)
    {
        cellStyle.Add(verticalAlignment, center);
        return cellStyle;
    }

    public ZmHash AddCellVerticalAlignmentBottom(ZmHash cellStyle)
    {
        cellStyle.Add(verticalAlignment, bottom);
        return cellStyle;
    }


    public ZmHash AddCellHorizontalAlignmentLeft(ZmHash cellStyle)
    {
        cellStyle.Add(horizontalAlignment, left);
        return cellStyle;
    }

    public ZmHash AddCellHorizontalAlignmentCenter(ZmHash cellStyle)
    {
        cellStyle.Add(horizontalAlignment, center);
        return cellStyle;
    }

    public ZmHash AddCellHorizontalAlignmentRight(ZmHash cellStyle)
    {
        cellStyle.Add(horizontalAlignment, right);
        return cellStyle;
    }

    /// <summary>
    /// colorRgb is parsed by ColorStringToBytes, so it must start with six hex digits RRGGBB; a
    /// leading "#" makes byte.Parse throw.
    /// </summary>
    public ZmHash AddCellForegroundColor(ZmHash cellStyle, string colorRgb)
    {
        cellStyle.Add(foregroundColor, colorRgb);
        return cellStyle;
    }

    public ZmHash AddCellFontColor(ZmHash cellStyle, string colorRgb)
    {
        cellStyle.Add(fontColor, colorRgb);
        return cellStyle;
    }

    /// <summary>
    /// Stored as a bool; only true has an effect in the export.
    /// </summary>
    public ZmHash AddCellFontWeight(ZmHash cellStyle, bool bold)
    {
        cellStyle.Add(fontWeight, bold);
        return cellStyle;
    }

    /// <summary>
    /// Stored as an int and applied as the font height in points when above zero.
    /// </summary>
    public ZmHash AddCellFontSize(ZmHash cellStyle, int size)
    {
        cellStyle.Add(fontSize, size);
        return cellStyle;
    }

    /// <summary>
    /// An existing file is read and opened so new sheets are added to its sheets; a missing file
    /// gives an empty workbook. The extension check is exact, so ".XLSX" selects HSSF.
    /// </summary>
    private IWorkbook GetWorkbook(string fileName)
    {
        if (File.Exists(fileName))
        {
            // The stream is disposed once the workbook constructor has read it.
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                if (Path.GetExtension(fileName).Equals(".xlsx"))
                    return new XSSFWorkbook(fs);
                return new HSSFWorkbook(fs);
            }
        }

        if (Path.GetExtension(fileName).Equals(".xlsx"))
            return new XSSFWorkbook();
        return new HSSFWorkbook();
    }

    /// <summary>
    /// Never reads a file, because a response export has nothing on disk to extend.
    /// </summary>
    private IWorkbook GetWorkbookByExt(string fileName)
    {
        if (Path.GetExtension(fileName).Equals(".xlsx"))
            return new XSSFWorkbook();
        return new HSSFWorkbook();
    }

    // 无配置项导出多个工作表
    public ZmReturnMsg ExportMutiSheetToExcelFile(ZmHashList allSheets, string path)
    {
        var result = ZmReturnMsg.OkMsg();
        // The workbook at path, if present, is loaded first, so its sheets are kept and the
        // rewritten file holds old and new sheets.
        var workbook = GetWorkbook(path);
        ExportToExcelCore(workbook, allSheets);
        return saveToFile(workbook, path);
    }

    public ZmReturnMsg ExportMutiSheetToExcelResponse(ZmHashList allSheets, string fileName,
        ZmActiveRequest zmRequest)
    {
        var result = ZmReturnMsg.OkMsg();
        // Each response export starts from an empty workbook whose format follows the download
        // file name.
        var workbook = GetWorkbookByExt(fileName);
        ExportToExcelCore(workbook, allSheets);
        return saveToResponse(workbook, fileName, zmRequest);
    }

    public ZmReturnMsg ExportSingleSheetToExcelFile(ZmHashList contentList, string sheetName, ZmHash configs,
        string path)
    {
        var result = ZmReturnMsg.OkMsg();
        var workbook = GetWorkbook(path);
        ExportSheetToExcelCore(workbook, contentList, sheetName, configs);
        return saveToFile(workbook, path);
    }

    public ZmReturnMsg ExportSingleSheetToExcelResponse(ZmHashList contentList, string sheetName, ZmHash configs,
        string fileName, ZmActiveRequest zmRequest)
    {
        var result = ZmReturnMsg.OkMsg();
        var workbook = GetWorkbookByExt(fileName);
        ExportSheetToExcelCore(workbook, contentList, sheetName, configs);
        return saveToResponse(workbook, fileName, zmRequest);
    }

    // head体
    public ZmReturnMsg ExportSingleSheetHeadBodyToExcelFile(ZmHash heads, ZmHashList bodyList, string sheetName,
        ZmHash configs
        , string path)
    {
        // The head hash is written as row 0, so its values become the header text and head styles
        // and column widths apply to it.
        var newList = FromHeadBody(heads, bodyList);
        return ExportSingleSheetToExcelFile(newList, sheetName, configs, path);
    }


    public ZmReturnMsg ExportSingleSheetHeadBodyToExcelResponse(ZmHash heads, ZmHashList bodyList,
        string sheetName
        , ZmHash configs
        , string fileName, ZmActiveRequest zmRequest)
    {
        var newList = FromHeadBody(heads, bodyList);
        return ExportSingleSheetToExcelResponse(newList, sheetName, configs, fileName, zmRequest);
    }

    /// <summary>
    /// Rows are only concatenated: every row places its cells by its own key order, so body values
    /// line up under the head only if each body hash lists its keys in the same order.
    /// </summary>
    private ZmHashList FromHeadBody(ZmHash heads, ZmHashList bodyList)
    {
        var newList = new ZmHashList();
        newList.Add(heads);
        newList.AddRange(bodyList);
        return newList;
    }

    // 核心方法
    private ZmReturnMsg ExportToExcelCore(IWorkbook workbook, ZmHashList allSheets)
    {
        var result = ZmReturnMsg.OkMsg();
        // Each item describes one sheet with "name", "content" and "configs"; sheets are created
        // in list order.
        foreach (ZmHash item in allSheets)
        {
            var sheetName = item.GetStringValue("name");
            var contentList = item.GetHashListValue("content");
            var configs = item.GetHashValue("configs");
            ExportSheetToExcelCore(workbook, contentList, sheetName, configs);
        }

        return result;
    }

    private ZmReturnMsg ExportSheetToExcelCore(IWorkbook workbook, ZmHashList contentList, string sheetName,
        ZmHash configs)
    {
        var result = ZmReturnMsg.OkMsg();
        // Rows are created at their list position, so content index n is sheet row n and
        // row-height keys must use the same numbering.
        var sheet = workbook.CreateSheet(sheetName); // 默认第一行为表头
        var index = 0;
        foreach (ZmHash item in contentList)
        {
            // The header row is written as plain strings, ignoring column data types, and is the
            // only row that sets column widths.
            var isFirstRow = index == 0;
            var row = sheet.CreateRow(index);
            var rowStyleHeight = GetRowStyleHeight(configs, index);
            // The configured height passes through Convert.ToInt16, so a value above 32767 throws
            // OverflowException and stops the export.
            if (rowStyleHeight > 0) row.HeightInPoints = Convert.ToSingle(Convert.ToInt16(rowStyleHeight));
            var index1 = 0;
            // Cell positions follow the key order of each hash, starting at column 0.
            foreach (var key in item.Keys)
            {
                var cell = row.CreateCell(index1);
                if (isFirstRow)
                    cell.SetCellValue(item.GetStringValue(key));
                else
                    SetCellValueByDataType(cell, GetColDataType(configs, key), key, item); // 按数据类型设置单元格的值

                // A fresh style and font is made for every cell that has any style configured. It is
                // attached only when at least one property applied, so cells with no configured
                // style keep the workbook default.
                var hasCellStyle = HasAnyCellStyle(configs, isFirstRow, index, key);
                // When HasAnyCellStyle is false none of the branches below fire, so the shared
                // default style 0 and font 0 are never changed; any new property added below must
                // also be added to HasAnyCellStyle, or it would be written into the workbook-wide
                // default.
                var cellStyle = hasCellStyle ? workbook.CreateCellStyle() : workbook.GetCellStyleAt(0);
                var cellFont = hasCellStyle ? workbook.CreateFont() : workbook.GetFontAt(0);
                // isFontStyle decides whether the font is attached to the style; isCellStyle
                // decides whether the style is attached to the cell.
                var isFontStyle = false;
                var isCellStyle = false;
                // 字体颜色
                var fontColorStr = GetCellStringStyleByKey(configs, isFirstRow, index, key, fontColor);
                if (!string.IsNullOrEmpty(fontColorStr))
                {
                    SetFontColor(workbook, cellStyle, cellFont, fontColorStr);
                    isFontStyle = true;
                }

                // 加粗
                if (GetCellBoolStyleByKey(configs, isFirstRow, index, key, fontWeight))
                {
                    cellFont.IsBold = true;
                    isFontStyle = true;
                }

                // 字体大小
                var fontSizeInt = GetCellIntStyleByKey(configs, isFirstRow, index, key, fontSize);
                if (fontSizeInt > 0)
                {
                    cellFont.FontHeightInPoints = fontSizeInt;
                    isFontStyle = true;
                }

                // The font is attached only when a font property was set, so a style with only a
                // fill or border keeps the workbook's default font.
                if (isFontStyle)
                {
                    cellStyle.SetFont(cellFont);
                    isCellStyle = true;
                }

                // 背景颜色
                var foreGroundColorStr =
                    GetCellStringStyleByKey(configs, isFirstRow, index, key, foregroundColor);
                if (!string.IsNullOrEmpty(foreGroundColorStr))
                {
                    SetFillForegroundColorColor(workbook, cellStyle, foreGroundColorStr);
                    isCellStyle = true;
                }

                // 垂直样式
                var verticalAlignmentStr =
                    GetCellStringStyleByKey(configs, isFirstRow, index, key, verticalAlignment);
                // An unrecognised value still sets isCellStyle but leaves the alignment unchanged.
                if (!string.IsNullOrEmpty(verticalAlignmentStr))
                {
                    // 垂直对齐方式
                    if (verticalAlignmentStr == top)
                        cellStyle.VerticalAlignment = VerticalAlignment.Top;
                    else if (verticalAlignmentStr == bottom)
                        cellStyle.VerticalAlignment = VerticalAlignment.Bottom;
                    else if (verticalAlignmentStr == center)
                        cellStyle.VerticalAlignment = VerticalAlignment.Center;
                    isCellStyle = true;
                }

                // 水平样式
                var horizontalAlignmentStr =
                    GetCellStringStyleByKey(configs, isFirstRow, index, key, horizontalAlignment);
                if (!string.IsNullOrEmpty(horizontalAlignmentStr))
                {
                    // 水平对齐方式
                    if (horizontalAlignmentStr == left)
                        cellStyle.Alignment = HorizontalAlignment.Left;
                    else if (horizontalAlignmentStr == right)
                        cellStyle.Alignment = HorizontalAlignment.Right;
                    else if (horizontalAlignmentStr == center)
                        cellStyle.Alignment = HorizontalAlignment.Center;

                    isCellStyle = true;
                }

                // 左边框
                if (!string.IsNullOrEmpty(GetCellStringStyleByKey(configs, isFirstRow, index, key, borderLeft)))
                {
                    // Thin black borders are the only kind produced, whatever the configured
                    // value.
                    cellStyle.BorderLeft = BorderStyle.Thin;
                    cellStyle.LeftBorderColor = IndexedColors.Black.Index;
                    isCellStyle = true;
                }

                // 右边框
                if (!string.IsNullOrEmpty(GetCellStringStyleByKey(configs, isFirstRow, index, key, borderRight)))
                {
                    cellStyle.BorderRight = BorderStyle.Thin;
                    cellStyle.RightBorderColor = IndexedColors.Black.Index;
                    isCellStyle = true;
                }

                // 上边框
                if (!string.IsNullOrEmpty(GetCellStringStyleByKey(configs, isFirstRow, index, key, borderTop)))
                {
                    cellStyle.BorderTop = BorderStyle.Thin;
                    cellStyle.TopBorderColor = IndexedColors.Black.Index;
                    isCellStyle = true;
                }

                // 下边框
                if (!string.IsNullOrEmpty(GetCellStringStyleByKey(configs, isFirstRow, index, key,
                        borderBottom)))
                {
                    cellStyle.BorderBottom = BorderStyle.Thin;
                    cellStyle.BottomBorderColor = IndexedColors.Black.Index;
                    isCellStyle = true;
                }

                if (isCellStyle) cell.CellStyle = cellStyle;

                // 设置列宽度
                if (isFirstRow)
                {
                    var colWidth = GetColStyleWidth(configs, key);
                    if (colWidth > 0)
                    {
                        // Example: colWidth 100 gives 256 * 100 / 7.0017 ≈ 3656.3, which
                        // Convert.ToInt32 rounds to 3656 units.
                        var colWidth1 = Convert.ToInt32(256.0 * colWidth / excelCharPerWidth);
                        sheet.SetColumnWidth(index1, colWidth1);
                    }
                }

                index1++;
            }

            // Incremented only after all cells of the row, keeping the row index aligned with the
            // content list position.
            index++; // end row
        } // end items

        return result;
    }

    // 是否配置了任何单元格样式
    private bool HasAnyCellStyle(ZmHash configs, bool isHead, int rowIndex, string colKey)
    {
        // Uses the same lookups as the export core, so it is true exactly when at least one of the
        // export's style branches will apply.
        foreach (var propKey in new[]
                 {
                     fontColor, foregroundColor, verticalAlignment, horizontalAlignment, borderLeft, borderRight,
                     borderTop, borderBottom
                 })
            if (!string.IsNullOrEmpty(GetCellStringStyleByKey(configs, isHead, rowIndex, colKey, propKey)))
                return true;
        return GetCellBoolStyleByKey(configs, isHead, rowIndex, colKey, fontWeight) ||
               GetCellIntStyleByKey(configs, isHead, rowIndex, colKey, fontSize) > 0;
    }

    // 按数据类型设置值
    private void SetCellValueByDataType(ICell cell, string dataType, string key, ZmHash hash)
    {
        // The four type names select the typed getter; "string", an empty result from
        // GetColDataType and any unknown name all use the string getter.
        switch (dataType)
        {
            case numericDataType:
                cell.SetCellValue(hash.GetDoubleValue(key));
                break;
            case boolDataType:
                cell.SetCellValue(hash.GetBoolValue(key));
                break;
            case dateDataType:
                cell.SetCellValue(hash.GetDateTimeValue(key));
                break;
            default:
                cell.SetCellValue(hash.GetStringValue(key));
                break;
        }
    }

    private void SetFontColor(IWorkbook workbook, ICellStyle cellStyle, IFont font, string colorStr)
    {
        // The colour string is parsed before either branch, so a malformed string throws before
        // the font is touched.
        var rgb = ColorStringToBytes(colorStr);
        // HSSF cells refer to colours by palette index, so the index of the RGB in the custom
        // palette, or of its nearest palette colour, is stored in the font.
        if (workbook is HSSFWorkbook hssfWorkbook)
        {
            var palette = hssfWorkbook.GetCustomPalette();
            palette.SetColorAtIndex(0, rgb[0], rgb[1], rgb[2]);
            // FindColor looks for an exact palette match; FindSimilarColor gives the nearest
            // palette entry when there is none.
            var color = palette.FindColor(rgb[0], rgb[1], rgb[2]) ??
                        palette.FindSimilarColor(rgb[0], rgb[1], rgb[2]); //得到HSSFColor对象
            font.Color = color.Indexed;
        }
        else
        {
            // Every non-HSSF workbook built in this class is an XSSFWorkbook, so its fonts are
            // XSSFFont and take a full RGB colour.
            var xssfFont = (XSSFFont)font;
            xssfFont.SetColor(new XSSFColor(rgb));
        }
    }

    private void SetFillForegroundColorColor(IWorkbook workbook, ICellStyle cellStyle, string colorStr)
    {
        var rgb = ColorStringToBytes(colorStr);
        if (workbook is HSSFWorkbook hssfWorkbook)
        {
            // A fill colour only shows with a fill pattern set, so SolidForeground is set in both
            // branches before the colour.
            cellStyle.FillForegroundColor = 0;
            cellStyle.FillPattern = FillPattern.SolidForeground; // 设置单元格背景颜色（必须设置单元格底色属性）
            var palette = hssfWorkbook.GetCustomPalette();
            palette.SetColorAtIndex(0, rgb[0], rgb[1], rgb[2]);
            var color = palette.FindColor(rgb[0], rgb[1], rgb[2]) ??
                        palette.FindSimilarColor(rgb[0], rgb[1], rgb[2]); //得到HSSFColor对象
            cellStyle.FillForegroundColor = color.Indexed;
        }
        else
        {
            cellStyle.FillForegroundColor = 0;
            cellStyle.FillPattern = FillPattern.SolidForeground; // 设置单元格背景颜色（必须设置单元格底色属性）
            // The style's fill colour is read back as an XSSFColor and given the RGB bytes
            // directly.
            var xssfFont = (XSSFColor)cellStyle.FillForegroundColorColor;
            xssfFont.SetRgb(rgb);
        }
    }


    /// <summary>
    /// Reads exactly the first six characters as three hex pairs; "1E90FF" gives {30, 144, 255}.
    /// Fewer than six characters throw ArgumentOutOfRangeException, non-hex characters throw
    /// FormatException, and anything after the sixth is ignored.
    /// </summary>
    private byte[] ColorStringToBytes(string colorStr)
    {
        var r = colorStr.Substring(0, 2);
        var g = colorStr.Substring(2, 2);
        var b = colorStr.Substring(4, 2);
        return new[]
        {
            byte.Parse(r, System.Globalization.NumberStyles.HexNumber),
            byte.Parse(g, System.Globalization.NumberStyles.HexNumber),
            byte.Parse(b, System.Globalization.NumberStyles.HexNumber)
        };
    }

    private ZmReturnMsg saveToFile(IWorkbook workbook, string path)
    {
        var result = ZmReturnMsg.OkMsg();
        // The workbook is serialised to memory first, so the target file is only opened and
        // truncated after Write has succeeded.
        var ms = new MemoryStream();
        workbook.Write(ms);
        // FileMode.Create replaces any file at path, including the one GetWorkbook loaded, with
        // the full workbook.
        using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            var data = ms.ToArray();
            fs.Write(data, 0, data.Length);
            fs.Flush();
        }

        return result;
    }

    private ZmReturnMsg saveToResponse(IWorkbook workbook, string fileName, ZmActiveRequest zmRequest)
    {
        var result = ZmReturnMsg.OkMsg();
        var ms = new MemoryStream();
        workbook.Write(ms);
        var data = ms.ToArray();
        // The file name goes into the header unchanged, and the content type is
        // application/ms-excel for both XLS and XLSX.
        zmRequest.AddHeader("Content-Disposition", "attachment;filename=" + fileName);
        zmRequest.SetContentType("application/ms-excel");
        zmRequest.ResponseWriteBytes(data, 0, data.Length);
        return result;
    }

    public ZmHashList? ExcelFirstSheetToHashList(string fileName)
    {
        // A missing file gives an empty workbook with no sheets, so the result is null rather than
        // an error.
        var workbook = GetWorkbook(fileName);
        return ExcelFirstSheetToHashList(workbook);
    }

    private ZmHashList? ExcelFirstSheetToHashList(IWorkbook workbook)
    {
        if (workbook.NumberOfSheets > 0)
        {
            var sheet = workbook.GetSheetAt(0);
            if (sheet != null) return ExcelSheetToHashList(sheet);
        }

        return null;
    }


    /// <summary>
    /// Produces one hash per sheet with the same "name" and "content" keys that ExportToExcelCore
    /// reads.
    /// </summary>
    private ZmHashList ExcelWorkbookToHashList(IWorkbook workbook)
    {
        var result = new ZmHashList();
        for (var i = 0; i < workbook.NumberOfSheets; i++)
        {
            var sheet = workbook.GetSheetAt(i);
            if (sheet != null)
            {
                var item = new ZmHash();
                var excelSheetToHashList = ExcelSheetToHashList(sheet);
                item.Add("name", sheet.SheetName);
                item.Add("content", excelSheetToHashList);
                result.Add(item);
            }
        }

        return result;
    }

    /// <summary>
    /// Every row, the first included, is read the same way; keys are column index strings. Example:
    /// a row with cells only in columns B and D has FirstCellNum 1 and LastCellNum 4, giving keys
    /// "1", "2" and "3" with "2" null.
    /// </summary>
    private ZmHashList ExcelSheetToHashList(ISheet sheet)
    {
        var lastRowIndex = sheet.LastRowNum;
        var result = new ZmHashList();
        for (var i = 0; i <= lastRowIndex; i++) //默认第一行是列名
        {
            var sourceRow = sheet.GetRow(i);
            // Absent rows are skipped, so list positions stop matching sheet row numbers after a
            // blank row.
            if (sourceRow != null)
            {
                var rowList = new ZmHash();
                for (var j = sourceRow.FirstCellNum; j < sourceRow.LastCellNum; j++)
                {
                    string? value = null;
                    if (sourceRow.GetCell(j) != null)
                        value = sourceRow.GetCell(j).ToString();
                    rowList.Add(j.ToString(), value);
                }

                result.Add(rowList);
            }
        }

        return result;
    }


    public ZmReturnMsg ImportFromExcelFile(string fileName)
    {
        var result = ZmReturnMsg.OkMsg();
        try
        {
            var workbook = GetWorkbook(fileName);
            var gotSheetList = ExcelWorkbookToHashList(workbook);
            var count = gotSheetList.Count;
            // OtherData carries the sheet count as a string, alongside the sheet list under
            // "sheetList".
            result.OtherData = count.ToString();
            result.Add("sheetList", gotSheetList);
        }
        catch (Exception ex)
        {
            // Any exception while loading or reading is returned as an error message instead of
            // being thrown.
            return ZmReturnMsg.ErrorMsg(ex.Message);
        }

        return result;
    }

    public ZmReturnMsg ImportFromExcelRequest(ZmActiveRequest zmRequest)
    {
        var uploadFiles = zmRequest.GetUploadInfos();
        var result = ZmReturnMsg.OkMsg();
        try
        {
            if (uploadFiles.Count > 0)
            {
                // Only the first uploaded file is read; any further files are ignored.
                var item = uploadFiles[0];
                var fileName = item.GetStringValue("FileName");
                var fileLength = item.GetLongValue("FileLength");
                using (var ms = new MemoryStream(item.GetByteArrayValue("FileContent")))
                {
                    // The upload is always parsed as XLSX whatever its name, so an XLS upload
                    // throws and comes back as an error message.
                    var workbook = new XSSFWorkbook(ms);
                    var gotSheetList = ExcelWorkbookToHashList(workbook);
                    var count = gotSheetList.Count;
                    result.OtherData = count.ToString();
                    result.Add("sheetList", gotSheetList);
                    return result;
                }
            }
        }
        catch (Exception ex)
        {
            return ZmReturnMsg.ErrorMsg(ex.Message);
        }

        // Reached only when the request carries no uploaded file.
        return ZmReturnMsg.ErrorMsg("没有获取到上传的文件");
    }
}
