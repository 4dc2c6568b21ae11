/*
 * Exposes the Excel plug-in's operations as static methods. These cover building cell style and
 * column type settings, exporting one or several sheets to a file path or to the response of a
 * ZmActiveRequest, and importing a workbook from a file or a request. Every method forwards its
 * arguments unchanged to one shared IExcel instance and returns its result without any checks of
 * its own. That instance is resolved through HttpContextStatic.GetService the first time
 * ExcelInstence is read, then kept in a static field for all later calls. The IExcel service
 * therefore has to be resolvable before any method here runs.
 */
using com.jalvanix.ixritec.appcom.common.framework;
using com.jalvanix.ixritec.plugin.excel;

namespace com.jalvanix.ixritec.appcom.common.util
{
    public class ExcelUtil
    {
        /// <summary>
        /// Cached service instance, shared by every caller for the lifetime of the type; only the
        /// ExcelInstence getter assigns it.
        /// </summary>
        private static IExcel excelInstence;
        public static IExcel ExcelInstence
        {
            get
            {
                // If the lookup returns null or an object that isn't an IExcel, the as cast leaves
                // the field null, so the lookup runs again on the next read.
                if (excelInstence == null)
                {
                    excelInstence = HttpContextStatic.GetService(typeof(IExcel)) as IExcel;
                }
                return excelInstence;
            }
        }
        /// <summary>
        /// headCell and bodyCell are cell style hashes, and configs is the same kind of settings
        /// hash that the single-sheet export methods take.
        /// </summary>
        public static void AddHeadCellStyle(ZmHash configs, ZmHash headCell)
        {
            ExcelInstence.AddHeadCellStyle(configs, headCell);
        }

        public static void AddBodyCellStyle(ZmHash configs, ZmHash bodyCell)
        {
            ExcelInstence.AddBodyCellStyle(configs, bodyCell);
        }

        /// <summary>
        /// The column is identified by key; the typed variants below set a fixed data type instead
        /// of taking it as a string.
        /// </summary>
        public static void AddColDataType(ZmHash configs, string key, string dataType)
        {
            ExcelInstence.AddColDataType(configs, key, dataType);
        }

        public static void AddColDataTypeNumeric(ZmHash configs, string key)
        {
            ExcelInstence.AddColDataTypeNumeric(configs, key);

        }

        public static void AddColDataTypeString(ZmHash configs, string key)
        {
            ExcelInstence.AddColDataTypeString(configs, key);
        }

        public static void AddColDataTypeDate(ZmHash configs, string key)
        {
            ExcelInstence.AddColDataTypeDate(configs, key);
        }
        public static void AddColDataTypeBool(ZmHash configs, string key)
        {
            ExcelInstence.AddColDataTypeBool(configs, key);
        }
        /// <summary>
        /// Width and height are plain ints and are passed on without any range check here.
        /// </summary>
        public static void AddColWidthStyle(ZmHash configs, string key, int width)
        {
            ExcelInstence.AddColWidthStyle(configs, key, width);
        }
        public static void AddRowHeightStyle(ZmHash configs, int index, int height)
        {
                ExcelInstence.AddRowHeightStyle(configs, index, height);           
        }

        /// <summary>
        /// Targets a single cell by its row index and column key.
        /// </summary>
        public static void AddCellsSingleStyle(ZmHash configs, int rowIndex, string colKey, ZmHash cellStyle)
        {
            ExcelInstence.AddCellsSingleStyle(configs, rowIndex, colKey, cellStyle);
        }
        /// <summary>
        /// The border, alignment, colour and font helpers take a cell style hash and return the
        /// ZmHash the service gives back. Calls can therefore be nested, as in
        /// AddCellFontSize(AddCellBorderTopThin(style), 12).
        /// </summary>
        public static ZmHash AddCellBorderRightThin(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellBorderRightThin(cellStyle);
        }
        
        public static ZmHash AddCellBorderTopThin(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellBorderTopThin(cellStyle);
        }
        public static ZmHash AddCellBorderBottomThin
            (ZmHash cellStyle)
        {
            return ExcelInstence.AddCellBorderBottomThin(cellStyle);
        }
        public static ZmHash AddCellBorderLeftThin(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellBorderLeftThin(cellStyle);
        }
        public static ZmHash AddCellVerticalAlignmentTop(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellVerticalAlignmentTop(cellStyle);
        }
        public static ZmHash AddCellVerticalAlignmentCenter(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellVerticalAlignmentCenter(cellStyle);
            
        }
        public static ZmHash AddCellVerticalAlignmentBottom(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellVerticalAlignmentBottom(cellStyle);
        }
        public static ZmHash AddCellHorizontalAlignmentLeft(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellHorizontalAlignmentLeft(cellStyle);
        }
        public static ZmHash AddCellHorizontalAlignmentCenter(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellHorizontalAlignmentCenter(cellStyle);
        }
        public static ZmHash AddCellHorizontalAlignmentRight(ZmHash cellStyle)
        {
            return ExcelInstence.AddCellHorizontalAlignmentRight(cellStyle);
        }
        /// <summary>
        /// colorRgb is passed through as a string and is not validated here.
        /// </summary>
        public static ZmHash AddCellForegroundColor(ZmHash cellStyle, string colorRgb)
        {
            return ExcelInstence.AddCellForegroundColor(cellStyle,colorRgb);
        }
        public static ZmHash AddCellFontColor(ZmHash cellStyle, string colorRgb)
        {
            return ExcelInstence.AddCellFontColor(cellStyle, colorRgb);
        }
        public static ZmHash AddCellFontWeight(ZmHash cellStyle, bool bold)
        {
            return ExcelInstence.AddCellFontWeight(cellStyle, bold);
        }
        public static ZmHash AddCellFontSize(ZmHash cellStyle, int size)
        {
            return ExcelInstence.AddCellFontSize(cellStyle, size);
        }
        /// <summary>
        /// The export methods come in pairs: the File forms write to a path, while the Response
        /// forms take a file name and a ZmActiveRequest instead. All of them return the service's
        /// ZmReturnMsg unchanged.
        /// </summary>
        public static ZmReturnMsg ExportMutiSheetToExcelFile
            (ZmHashList allSheets,string path)
        {
            return ExcelInstence.ExportMutiSheetToExcelFile(allSheets, path);
        }
        public static ZmReturnMsg ExportMutiSheetToExcelResponse
            (ZmHashList allSheets, string fileName, ZmActiveRequest zmRequest)
        {
            return ExcelInstence.ExportMutiSheetToExcelResponse(allSheets, fileName,zmRequest);
        }
        public static ZmReturnMsg ExportSingleSheetToExcelFile
            (ZmHashList contentList, string sheetName, ZmHash configs, string path)
        {
            return ExcelInstence.ExportSingleSheetToExcelFile(contentList, sheetName, configs, path);
        }
        public static ZmReturnMsg ExportSingleSheetToExcelResponse
            (ZmHashList contentList, string sheetName, ZmHash configs, string fileName, ZmActiveRequest zmRequest)
        {
            return ExcelInstence.ExportSingleSheetToExcelResponse(contentList, sheetName,configs, fileName, zmRequest);
        }

        /// <summary>
        /// The HeadBody variants take the header as a separate ZmHash next to the body rows,
        /// whereas ExportSingleSheet takes only a list of rows.
        /// </summary>
        public static ZmReturnMsg ExportSingleSheetHeadBodyToExcelFile
            (ZmHash heads, ZmHashList bodyList, string sheetName, ZmHash configs, string path)
        {
            return ExcelInstence.ExportSingleSheetHeadBodyToExcelFile(heads, bodyList, sheetName, configs,path);
        }
        public static ZmReturnMsg ExportSingleSheetHeadBodyToExcelResponse
            (ZmHash heads, ZmHashList bodyList, string sheetName, ZmHash configs, string fileName, ZmActiveRequest zmRequest)
        {
            return ExcelInstence.ExportSingleSheetHeadBodyToExcelResponse(heads, bodyList, sheetName,configs, fileName, zmRequest);
        }

        /// <summary>
        /// The import result comes back wrapped in a ZmReturnMsg, read either from a file name or
        /// from a ZmActiveRequest.
        /// </summary>
        public static ZmReturnMsg ImportFromExcelFile(string fileName)
        {
            return ExcelInstence.ImportFromExcelFile(fileName);
        }
        
        public static ZmReturnMsg ImportFromExcelRequest(ZmActiveRequest zmRequest)
        {
            return ExcelInstence.ImportFromExcelRequest(zmRequest);
        }


    }
}
