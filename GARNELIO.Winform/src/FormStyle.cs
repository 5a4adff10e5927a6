/*
 * Applies a shared look to WinForms forms: a fixed single border with no maximize box and a
 * centred start position, a rounded-rectangle clip region, and the border style from UIStyle on
 * certain child controls. SetRoundRectRegion builds its region from the path made by
 * WinGetRoundedRectPath, using the form's size at the moment of the call.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GARNELIO.Winform.Const;

namespace GARNELIO.Winform{
    /// <summary>
    ///  UI统一风格类
    /// </summary>
    public static class FormStyle {
        /// <summary>
        /// 固定窗体大小：FixedSingle
        /// </summary>
        public static void AdjustFixedSingle(this Form frmWin) {
            frmWin.FormBorderStyle = FormBorderStyle.FixedSingle;
            frmWin.MaximizeBox = false;
            frmWin.StartPosition = FormStartPosition.CenterScreen;
        }
        /// <summary>
        ///  窗体设置成圆角
        /// </summary>
        /// <param name="frm"></param>
        public static void SetRoundRectRegion(Form frm) {
            Rectangle rect = new Rectangle(0, 0, frm.Width, frm.Height);
            // The region is computed once from the current Width and Height, so a later resize is
            // not clipped again unless this is called again; a diameter of 30 gives corners of
            // radius 15.
            frm.Region = new Region(WinGetRoundedRectPath(rect, 30));
        }
        /// <summary>
        ///  生成圆角背景的路径
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="diameter"></param>
        /// <returns></returns>
        private static GraphicsPath WinGetRoundedRectPath(Rectangle rect, int diameter) {
            Rectangle arcRect = new Rectangle(rect.Location, new Size(diameter, diameter));
            GraphicsPath path = new GraphicsPath();
            path.AddArc(arcRect, 180, 90);
            // The same square is moved clockwise around the corners. For a 400x300 rect it sits at
            // (0,0), (370,0), (370,270) and (0,270), and the path draws the straight edges between
            // the arcs.
            arcRect.X = rect.Right - diameter;
            path.AddArc(arcRect, 270, 90);
            arcRect.Y = rect.Bottom - diameter;
            path.AddArc(arcRect, 0, 90);
            arcRect.X = rect.Left;
            path.AddArc(arcRect, 90, 90);
            // CloseFigure adds the final left edge back to the first arc, so the region is a
            // closed shape.
            path.CloseFigure();
            return path;
        }

        /// <summary>
        ///  设置Form上所有控件的边线样式 
        /// </summary>
        public static void SetBorderStyle(this Form form) {
            // Only direct children of the form are visited, so controls inside panels or group
            // boxes keep their own border style.
            foreach (Control ctl in form.Controls) {
                if (ctl is TextBoxBase) ((TextBoxBase)ctl).BorderStyle = UIStyle.BorderStyle;
                else if (ctl is ListBox) ((ListBox)ctl).BorderStyle = UIStyle.BorderStyle;
                else if (ctl is TreeView) ((TreeView)ctl).BorderStyle = UIStyle.BorderStyle;
            }
        }
    }
}
