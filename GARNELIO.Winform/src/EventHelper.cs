/*
 * Static handlers for text input controls: one selects all text on entry by sending Ctrl+A
 * keystrokes, one recolors text by its content, and two do nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace GARNELIO.Winform
{
    class EventHelper
    {
        public static void MaskTextBox_Enter(object sender, EventArgs e)
        {
            SendKeys.Send("^A");
        }

        public static void TxtDefaultText_Leave(object sender, EventArgs e)
        {
        }

        public static void TxtDefaultText_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 文本框文字变更的事件: 当文本框的文字包含“新增”时,字体颜色显示为灰色
        /// </summary>
        public static void TxtDefaultText_TextChange(object sender, EventArgs e)
        {
            // The sender must be a Control; any other sender makes the as-cast yield null before
            // Text is read.
            Control c = sender as Control;

            if (c.Text.Contains("新增"))
            {
                c.ForeColor = Color.Gray;
            }
            else
            {
                c.ForeColor = Color.Black;
            }
        }
    }
}
