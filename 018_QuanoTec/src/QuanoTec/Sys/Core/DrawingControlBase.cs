/*
 * Base node of a layout tree, holding an absolute X, Y, Width and Height and an ordered list of
 * child controls. ArrangeSize walks the children in list order, passing this control as parent and
 * the previous sibling as prev. Subclasses therefore set their own position and width first, then
 * arrange the children, then derive their height from them.
 */
using System.Collections.Generic;

namespace QuanoTec.Sys.Core
{
    public class DrawingControlBase
    {
        #region 布局

        int wd;
        int ht;
        int lf;
        int tp;

        public int Width { get => wd; set => wd = value; }
        public int Height { get => ht; set => ht = value; }
        public int X { get => lf; set => lf = value; }
        public int Y { get => tp; set => tp = value; }

        public virtual void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            ArrangeControlsSize(parent, prev, Controls, config);
        }
        #endregion

        #region 布局算法方法

        /// <summary>
        /// Stacks a control inside its parent with margins and leaves Height unset. With a parent
        /// at X 0 and Width 800 and both margins 10, X is 10 and Width is 780. After a sibling at Y
        /// 50 with Height 30, Y is 90.
        /// </summary>
        public virtual void ArrangeTopPageControlSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            X = parent.X + config.LeftRightMargin;
            Y = parent.Y + config.TopBottomMargin;

            if(prev != null)
            {
                Y = config.TopBottomMargin + prev.Y + prev.Height;
            }

            Width = parent.Width - 2 * (config.LeftRightMargin);
        }

        /// <summary>
        /// Children read this control's X, Y and Width, so those must be set before this runs. The
        /// first child gets null as prev.
        /// </summary>
        public virtual void ArrangeControlsSize(DrawingControlBase parent, DrawingControlBase prev, List<DrawingControlBase> controls, DrawingControlConfig config)
        {
            DrawingControlBase prevControl = null;
            foreach (var item in controls)
            {
                item.ArrangeSize(this, prevControl, config);
                prevControl = item;
            }
        }

        public virtual DrawingControlBase GetLastControl()
        {
            if (Controls.Count > 0)
            {
                return Controls[Controls.Count - 1];
            }
            return null;
        }

        public virtual int GetControlIndex(DrawingControlBase control)
        {
            if (Controls.Count > 0)
            {
                for(int i = 0; i < Controls.Count; i++)
                {
                    if(Controls[i] == control)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Measures to the last child's bottom edge plus one margin. With margin 10 and a last
        /// child at Y 200 with Height 30, Height is 240. With no children, Height is just the
        /// margin.
        /// </summary>
        public virtual void SetHeightByLastControl(DrawingControlConfig config)
        {
            int ht = config.TopBottomMargin;
            DrawingControlBase LastFormControl = GetLastControl();
            if (LastFormControl != null)
            {
                ht += LastFormControl.Y + LastFormControl.Height;
            }

            Height = ht;
        }

        /// <summary>
        /// Takes the largest Y plus Height over all children, so side-by-side children are covered.
        /// The margin is only a floor and is not added on top.
        /// </summary>
        public virtual void SetHeightByMaxSubControl(DrawingControlConfig config)
        {
            int ht = config.TopBottomMargin;

            for (int i = 0; i < Controls.Count; i++)
            {
                DrawingControlBase control = Controls[i];
                int controlHt = control.Y + control.Height;

                if (controlHt > ht)
                {
                    ht = controlHt;
                }
            }

            Height = ht;
        }

        /// <summary>
        /// Copies the last child's Height alone and ignores its position. The margin is used only
        /// when there are no children.
        /// </summary>
        public virtual void SetHeightEqualLastControl(DrawingControlConfig config)
        {
            int ht = config.TopBottomMargin;

            DrawingControlBase LastFormControl = GetLastControl();
            if (LastFormControl != null)
            {
                ht = LastFormControl.Height;
            }

            Height = ht;
        }
        #endregion


        #region 布局数据

        public List<DrawingControlBase> Controls = new List<DrawingControlBase>();

        #endregion

        /// <summary>
        /// Returns null for any index outside the list, negative ones included, instead of
        /// throwing.
        /// </summary>
        internal DrawingControlBase GetControlAt(int idx)
        {
            if (idx >= 0 && Controls.Count > idx)
            {
                return Controls[idx];
            }
            return null;
        }
    }
}
