/*
 * Lays out a grid drawing: its height covers a header row plus a fixed number of data rows,
 * columns are placed left to right until they overflow, and the operate column follows the last
 * column placed.
 */
using System.Collections.Generic;
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;
using QuanoTec.Sys.Model;
using DallaRen;

namespace QuanoTec.Sys.Core
{
    public class DrawingGrid : DrawingControlBase
    {
        public List<DrawingGridColumn> Columns = new List<DrawingGridColumn>();
        public int DataRowCount = 12;

        ZmHashList dataList;
        DrawingGridColumn operateColumn;

        public ZmHashList DataList { get => dataList; set => dataList = value; }
        public DrawingGridColumn OperateColumn { get => operateColumn; set => operateColumn = value; }

        public int RenderColumnCount = 0;

        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            ArrangeTopPageControlSize(parent, prev, config);
            base.ArrangeSize(parent, prev, config);
            int rowHeight = config.GridRowHeight;
            // One header row plus DataRowCount rows; with the defaults of 12 rows and
            // GridRowHeight 50 this gives 650.
            Height = (1 + DataRowCount) * rowHeight;
            
            int totalWidth = Width;
            if(OperateColumn != null)
            {
                totalWidth = totalWidth - OperateColumn.Width;
            }
            // When a column's running right edge passes Width minus the operate column width,
            // RenderColumnCount becomes that column's index. Example: Width 1500, operate column
            // 200, columns 500 wide give running widths 500, 1000 and 1500; the third passes 1300,
            // so the count is 2.
            int tmpX = 0;
            for (int i = 0; i < Columns.Count; i++)
            {
                DrawingGridColumn column = Columns[i];
                column.X = X + tmpX;
                tmpX = tmpX + column.Width;
                if(tmpX > totalWidth)
                {
                    RenderColumnCount = i;
                    break;
                }
            }
            // A count below 1, including the case where the first column already overflows, is
            // replaced by the total column count.
            if(RenderColumnCount < 1)
            {
                RenderColumnCount = 0;
                if(Columns.Count > 0)
                {
                    RenderColumnCount = Columns.Count;
                }
            }

            DrawingGridColumn lastRenderColumn = RenderColumnCount > 0 ? Columns[RenderColumnCount - 1] : null;
            // The operate column starts at the right edge of the last rendered column, or at the
            // grid's X when none is rendered. Its controls are arranged in order, each receiving
            // the previous one as prev.
            if (OperateColumn != null)
            {
                OperateColumn.X = lastRenderColumn != null ? lastRenderColumn.X + lastRenderColumn.Width : X;
                DrawingControlBase level = null;
                foreach(DrawingControlBase op in OperateColumn.Controls)
                {
                    op.ArrangeSize(OperateColumn, level, config);
                    level = op;
                }
            }
        }
    }
}
