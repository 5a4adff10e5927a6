/*
 * Styles a tool strip of function buttons. Each non-separator item gets an "F" number tag and an
 * image whose name is taken from the item's Name. Mouse handlers then swap that image for a "_b"
 * pressed version while the button is held and restore it on release. Afterward the whole strip is
 * hidden if StyleHelper.FuncBar_Visible is false.
 */
using System;
using System.Windows.Forms;
using Light.Utility;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;

namespace GARNELIO.Winform.Style
{
    class FuncBtnStyle
    {
        public static void SetFunctionBtnStyle(ToolStrip ts)
        {
            for (int i = 0; i < ts.Items.Count; i++)
            {
                if (!(ts.Items[i] is ToolStripSeparator))
                {
                    // The number comes from the item's index, which also counts separators, so
                    // items [button, separator, button] get F1 and F3.
                    ts.Items[i].Tag = "F" + (i + 1);
                    // The file name is the part of Name after the first underscore, so "tsb_Save"
                    // loads "Save.png". A Name with no underscore makes Split return one element,
                    // and [1] throws IndexOutOfRangeException.
                    ts.Items[i].Image = ImageProcessor.GetImageFrom(UIConsts.ImageFolder_Public + ts.Items[i].Name.Split('_')[1] + ".png");
                    ts.Items[i].MouseDown += new MouseEventHandler(FuncBtn_MouseDown);
                    ts.Items[i].MouseUp += new MouseEventHandler(FuncBtn_MouseUp);
                }
            }
            if (!StyleHelper.FuncBar_Visible)
            {
                ts.Visible = false;
            }
        }
        #region 按钮事件

        private static void FuncBtn_MouseUp(object sender, MouseEventArgs e)
        {
            // Any item type can be hooked, but only ToolStripButton senders change their image.
            // For other item types the cast gives null and nothing changes.
            ToolStripButton btn = sender as ToolStripButton;
            if (btn != null)
            {
                btn.Image = ImageProcessor.GetImageFrom(UIConsts.ImageFolder_Public + btn.Name.Split('_')[1]+".png");
            }
        }

        private static void FuncBtn_MouseDown(object sender, MouseEventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            if (btn != null)
            {
                btn.Image = ImageProcessor.GetImageFrom(UIConsts.ImageFolder_Public + btn.Name.Split('_')[1] + "_b.png");
            }

        }
        #endregion
    }
}
