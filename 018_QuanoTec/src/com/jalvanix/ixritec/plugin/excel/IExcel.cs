/*
 * Excel plugin contract in two parts. The Add methods put styles, column data types, widths and
 * row heights into a configs ZmHash. The export calls then take that configs hash with the content
 * and write either to a file path or to the active request under a file name.
 */
namespace com.jalvanix.ixritec.plugin.excel
{
    public interface IExcel
    {
        /// <summary>
        /// Header and body cell styles are stored into configs as whole ZmHash values.
        /// </summary>
        public void AddHeadCellStyle(appcom.common.framework.ZmHash configs, appcom.common.framework.ZmHash headCell);
        public void AddBodyCellStyle(appcom.common.framework.ZmHash configs, appcom.common.framework.ZmHash bodyCell);
        /// <summary>
        /// The column type is chosen by column key. The four typed shortcuts below fix the dataType
        /// argument, so callers do not pass a string.
        /// </summary>
        public void AddColDataType(appcom.common.framework.ZmHash configs, string key, string dataType);
        public void AddColDataTypeNumeric(appcom.common.framework.ZmHash configs, string key);
        public void AddColDataTypeString(appcom.common.framework.ZmHash configs, string key);
        public void AddColDataTypeDate(appcom.common.framework.ZmHash configs, string key);
        public void AddColDataTypeBool(appcom.common.framework.ZmHash configs, string key);
        /// <summary>
        /// Column widths are keyed by column name, but row heights are keyed by row index.
        /// </summary>
        public void AddColWidthStyle(appcom.common.framework.ZmHash configs, string key, int width);
        public void AddRowHeightStyle(appcom.common.framework.ZmHash configs, int index, int height);
        /// <summary>
        /// Styles a single cell, found by row index together with column key.
        /// </summary>
        public void AddCellsSingleStyle(appcom.common.framework.ZmHash configs, int rowIndex, string colKey,
            appcom.common.framework.ZmHash cellStyle);
        /// <summary>
        /// Each builder takes a cell style hash and returns a ZmHash, so calls can be nested, for
        /// example AddCellFontSize(AddCellFontWeight(style, true), 12).
        /// </summary>
        appcom.common.framework.ZmHash AddCellBorderRightThin(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellBorderTopThin(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellBorderBottomThin(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellBorderLeftThin(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellVerticalAlignmentTop(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellVerticalAlignmentCenter(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellVerticalAlignmentBottom(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellHorizontalAlignmentLeft(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellHorizontalAlignmentCenter(appcom.common.framework.ZmHash cellStyle);
        appcom.common.framework.ZmHash AddCellHorizontalAlignmentRight(appcom.common.framework.ZmHash cellStyle);
        /// <summary>
        /// Colors are passed as strings, in the colorRgb parameter.
        /// </summary>
        appcom.common.framework.ZmHash AddCellForegroundColor(appcom.common.framework.ZmHash cellStyle,
            string colorRgb);
        appcom.common.framework.ZmHash AddCellFontColor(appcom.common.framework.ZmHash cellStyle, string colorRgb);
        appcom.common.framework.ZmHash AddCellFontWeight(appcom.common.framework.ZmHash cellStyle, bool bold);
        appcom.common.framework.ZmHash AddCellFontSize(appcom.common.framework.ZmHash cellStyle, int size);
        /// <summary>
        /// The multi-sheet export takes one ZmHashList for all sheets. The File form takes a path;
        /// the Response form takes a file name and the request.
        /// </summary>
        appcom.common.framework.ZmReturnMsg ExportMutiSheetToExcelFile(appcom.common.framework.ZmHashList allSheets,
            string path);
        appcom.common.framework.ZmReturnMsg ExportMutiSheetToExcelResponse(appcom.common.framework.ZmHashList allSheets,
            string fileName, appcom.common.framework.ZmActiveRequest zmRequest);
        /// <summary>
        /// The single-sheet forms take the row list, a sheet name and configs. The head-body forms
        /// below take the header row as a separate ZmHash.
        /// </summary>
        appcom.common.framework.ZmReturnMsg ExportSingleSheetToExcelFile(
            appcom.common.framework.ZmHashList contentList, string sheetName,
            appcom.common.framework.ZmHash configs, string path);
        appcom.common.framework.ZmReturnMsg ExportSingleSheetToExcelResponse(
            appcom.common.framework.ZmHashList contentList, string sheetName,
            appcom.common.framework.ZmHash configs, string fileName,
            appcom.common.framework.ZmActiveRequest zmRequest);
        appcom.common.framework.ZmReturnMsg ExportSingleSheetHeadBodyToExcelFile(appcom.common.framework.ZmHash heads,
            appcom.common.framework.ZmHashList bodyList, string sheetName,
            appcom.common.framework.ZmHash configs, string path);
        appcom.common.framework.ZmReturnMsg ExportSingleSheetHeadBodyToExcelResponse(appcom.common.framework.ZmHash heads,
            appcom.common.framework.ZmHashList bodyList, string sheetName,
            appcom.common.framework.ZmHash configs, string fileName,
            appcom.common.framework.ZmActiveRequest zmRequest);
        /// <summary>
        /// Imports either from a named file or from the active request, returning a ZmReturnMsg.
        /// </summary>
        appcom.common.framework.ZmReturnMsg ImportFromExcelFile(string fileName);
        appcom.common.framework.ZmReturnMsg ImportFromExcelRequest(appcom.common.framework.ZmActiveRequest zmRequest);
    }
}
