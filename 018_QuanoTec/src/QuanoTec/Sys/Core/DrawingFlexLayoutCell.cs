/*
 * Places a cell in its parent's two-column grid by its index. Even indexes start a row on the
 * left, and odd ones sit on the right of the same row.
 */
using Core2;

namespace QuanoTec.Sys.Core
{
    public class DrawingFlexLayoutCell : DrawingControlBase
    {
        string tagX;
        string labelX;
        string valX;

        public string Tag { get => tagX; set => tagX = value; }
        public string label { get => labelX; set => labelX = value; }
        public string Value { get => valX; set => valX = value; }

        public bool IsMaxHeight { get => Tag == ResourceKeys.bjif(); }

        #region 重写
        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            int index = parent.GetControlIndex(this);
            //强制换行
            bool isHead = index % 2 == 0;

            X = parent.X;
            Y = parent.Y;
            // This is integer halving, so an odd width drops a pixel: 801 gives columns of 400.
            int halfWt = parent.Width / 2;
            Width = halfWt;

            if (!isHead)
            {
                X += halfWt;
                Y = prev.Y;
            }
            else
            {
                if(index > 0)
                {
                    // A new row starts 10 below the taller of the previous row's two cells. Both
                    // were arranged earlier, so their heights are already final.
                    DrawingControlBase last = parent.GetControlAt(index-2);
                    var maxHt = last.Height > prev.Height ? last.Height : prev.Height;
                    Y = 10 + prev.Y + maxHt;
                }
            }
            
            Height = IsMaxHeight ? config.inputRowHeight*3 : config.inputRowHeight;
        }
        #endregion
    }
}
