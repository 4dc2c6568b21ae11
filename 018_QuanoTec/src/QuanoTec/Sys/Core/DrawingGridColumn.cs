/*
 * Describes one grid column for drawing: header text, bound field, column type, a reference number
 * and a data type. DrawingGrid sets its X and reads its Width; RefNo and DataType can be set only
 * inside the assembly.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;

namespace QuanoTec.Sys.Core
{
    public class DrawingGridColumn : DrawingControlBase
    {
        string text;
        string field;
        DrawingGridColumnType colType;
        string refNo;
        DbCommonDataType dataType;

        public string Text { get => text; set => text = value; }
        public string Field { get => field; set => field = value; }
        public DrawingGridColumnType ColType { get => colType; set => colType = value; }
        public string RefNo { get => refNo; internal set => refNo = value; }
        public DbCommonDataType DataType { get => dataType; internal set => dataType = value; }
    }
}
