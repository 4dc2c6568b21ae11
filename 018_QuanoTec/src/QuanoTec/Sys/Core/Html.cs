/*
 * Lays out button bars. A DrawingBtnList fills a grid cell or a top strip, and each DrawingBtn
 * places itself from its index in that list.
 */
namespace QuanoTec.Sys.Core
{
    public class DrawingBtnList : DrawingControlBase
    {
        DrawingBtnType bt;
        public DrawingBtnType BtnType { get => bt; set => bt = value; }

        #region 子类重载方法

        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            // InGrid fills the parent's box, and Custom keeps whatever position was set
            // beforehand. Other types take top page placement but sit one margin below the
            // parent's top whatever prev is.
            if (BtnType == DrawingBtnType.InGrid)
            {
                X = parent.X;
                Y = parent.Y;
                Width = parent.Width;
            }
            else if (BtnType != DrawingBtnType.Custom)
            {
                ArrangeTopPageControlSize(parent, prev, config);

                Y = parent.Y + config.TopBottomMargin;
            }

            base.ArrangeSize(parent, prev, config);

            SetHeightEqualLastControl(config);
        }

        #endregion
    }

    public class DrawingBtn : DrawingControlBase
    {
        string text;
        public string Text { get => text; set => text = value; }

        #region 重载


        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            // The parent must be a DrawingBtnList; any other parent makes the cast null, and this
            // line throws.
            bool IsInGrid = (parent as DrawingBtnList).BtnType == DrawingBtnType.InGrid;

            int idx = parent.GetControlIndex(this);

            Y = parent.Y;
            Height = config.inputRowHeight;
            if (IsInGrid)
            {
                X = parent.X + idx * (config.buttonHeight + config.LeftRightMargin);
                Width = config.buttonHeight;
            }
            else
            {
                //Right按钮
                int dir = parent.Controls.Count - idx;
                // Buttons are right-aligned counting from the end. With 3 buttons, Width 800,
                // TopBtnWidth 80 and margin 10, the last button (dir 1) sits at X 710 and the
                // first at 530.
                X = parent.X + parent.Width - dir * (config.TopBtnWidth + config.LeftRightMargin);
                Width = config.TopBtnWidth;
            }
        }
        #endregion
    }
}
