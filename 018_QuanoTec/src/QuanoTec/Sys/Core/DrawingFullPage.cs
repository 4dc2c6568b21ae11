/*
 * Root of a drawing, pinned at 0,0 with the configured page width (the full width when
 * IsLeftRight) and as tall as its lowest child.
 */
namespace QuanoTec.Sys.Core
{
    public class DrawingFullPage : DrawingControlBase
    {
        bool m_IsLeftRight;
        public bool IsLeftRight { get => m_IsLeftRight; internal set => m_IsLeftRight = value; }

        #region 重写
        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            X = 0;
            Y = 0;
            if (IsLeftRight)
            {
                Width = config.PageFullWidth;
            }
            else
            {
                Width = config.PageWidth;
            }

            // Nothing is read from parent along this path, so the root can be arranged with a null
            // parent.
            base.ArrangeSize(parent, prev, config);

            SetHeightByMaxSubControl(config);
        }
        #endregion
    }
}
