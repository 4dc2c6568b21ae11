/*
 * Lays out a two-column flex block. It is placed like a top page control, arranges its cells, and
 * takes its height from the last cell.
 */
namespace QuanoTec.Sys.Core
{
    public class DrawingFlexLayout : DrawingControlBase
    {
        #region 重写
        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            //同TopPage的位置算法
            ArrangeTopPageControlSize(parent, prev, config);
            //调整子元素
            base.ArrangeSize(parent, prev, config);

            //调整高度
            SetHeightByLastControl(config);

            //下面处理计数
            if (Controls.Count > 1 && Controls.Count % 2 == 0)
            {
                // With an even cell count, the last two cells share a row. If the left cell is
                // taller, Height grows by the difference; for example, 90 against 30 adds 60.
                DrawingControlBase control1 = GetLastControl();
                DrawingControlBase control2 = GetControlAt(Controls.Count - 2);
                
                int lastControl = control2.Height;
                int ownControl = control1.Height;
                if (lastControl > ownControl)
                {
                    Height = Height + lastControl - ownControl;
                }
            }
        }
        #endregion
    }
}
