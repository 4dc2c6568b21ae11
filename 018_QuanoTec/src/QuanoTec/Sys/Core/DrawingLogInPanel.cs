/*
 * Lays out a login panel at a fixed position and size, stacking the account row, the password row
 * and the button list vertically with a gap of 10 between them.
 */
using com.jalvanix.ixritec.appcom;
using com.jalvanix.ixritec.appcom.common.framework;

namespace QuanoTec.Sys.Core
{
    public class DrawingLogInPanel : DrawingControlBase
    {
        string title;
        DrawingBtnList btnList;
        DrawingFlexLayoutCell accountCell;
        DrawingFlexLayoutCell passwordCell;

        public string Title { get => title; internal set => title = value; }
        public DrawingBtnList drawingBtnList { get => btnList; internal set => btnList = value; }
        public DrawingFlexLayoutCell drawingAccount { get => accountCell; internal set => accountCell = value; }
        public DrawingFlexLayoutCell drawingPassword { get => passwordCell; internal set => passwordCell = value; }

        /// <summary>
        /// The position and width are set before the base call and the height after it. If the base
        /// keeps Y at 300, inputRowHeight 50 puts the account row at 300, the password row at 360
        /// and the button list at 420. All three must be assigned beforehand, or accessing them
        /// throws.
        /// </summary>
        public override void ArrangeSize(DrawingControlBase parent, DrawingControlBase prev, DrawingControlConfig config)
        {
            X = 400;
            Y = 300;
            Width = 700;
            base.ArrangeSize(parent, prev, config);
            Height = 400;
            int curPos = Y;
            int curLeft = X;
            drawingAccount.X = curLeft;
            drawingAccount.Y = curPos;
            drawingAccount.Width = Width;
            drawingAccount.Height = config.inputRowHeight;
            curPos = curPos + drawingAccount.Height + 10;
            drawingPassword.X = curLeft;
            drawingPassword.Y = curPos;
            drawingPassword.Width = Width;
            drawingPassword.Height = config.inputRowHeight;
            curPos = curPos + drawingPassword.Height + 10;
            drawingBtnList.X = curLeft;
            drawingBtnList.Y = curPos;
            drawingBtnList.Width = Width;
            // The button list's controls are arranged with the panel's own parent and prev passed
            // through.
            drawingBtnList.ArrangeControlsSize(parent, prev, drawingBtnList.Controls, config);
        }

        internal void ClearLayout()
        {
        }
    }
}
