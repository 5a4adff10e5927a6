/*
 * Lets a control be dragged around its parent with the mouse, using one set of static fields that
 * every hooked control shares. PrepareMove hooks a control's mouse events; MouseDown records the
 * grab point and starts the drag, MouseMove shifts TargetControl by the pointer's offset from that
 * point, and MouseUp ends it. Since TargetControl is a single field, the most recent PrepareMove
 * call decides which control moves, whichever hooked control is dragged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GARNELIO.Winform.Helper
{
    public class ControlHelper
    {
        private static bool beginMove = false;

        private static Point mouse_StartPoint = new Point();

        private static Control TargetControl = null;



        public static void PrepareMove(Control ctl)
        {
            TargetControl = ctl;
            ctl.MouseDown += new MouseEventHandler(ctl_MouseDown);
            ctl.MouseMove += new MouseEventHandler(ctl_MouseMove);
            ctl.MouseUp += new MouseEventHandler(ctl_MouseUp);
        }

        public static void PrepareMove(Control ctl, Control targetCtl)
        {
            PrepareMove(ctl);
            // PrepareMove(ctl) sets TargetControl to ctl first, so this assignment must come after
            // it for the separate target to take effect.
            TargetControl = targetCtl;
        }


        static void ctl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!beginMove)
                return;
            //按照鼠标移动的位置计算控件要移动的位置                          
            int offsetX = e.X - mouse_StartPoint.X;//计算横向偏移
            int offsetY = e.Y - mouse_StartPoint.Y;//计算纵向偏移
            //控件的位置向量=控件原位置+鼠标偏移的向量； 
            TargetControl.Location = new Point(TargetControl.Location.X + offsetX,
                                                        TargetControl.Location.Y + offsetY);
        }

        static void ctl_MouseDown(object sender, MouseEventArgs e)
        {
            beginMove = true;//鼠标按下时开始移动
            mouse_StartPoint = new Point(e.X, e.Y);//鼠标开始位置
        }

        static void ctl_MouseUp(object sender, MouseEventArgs e)
        {
            beginMove = false;
        }
    }
}
