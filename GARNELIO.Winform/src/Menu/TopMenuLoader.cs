/*
 * Builds the top menu strip from PageLoader.MenuNodes as a two-level tree, or hides it when the
 * style setting turns it off. Each item's Name holds its node ID, and every item, parent or child,
 * shares one click handler that passes that ID to PageLoader.LoadPage_Lv1.
 */
using System;
using System.Windows.Forms;

namespace GARNELIO.Winform.Menu
{
    class TopMenuLoader
    {
        public static void Load(MenuStrip topMenuStrip)
        {
            if (!Helper.StyleHelper.TopMenu_Visible)
            {
                topMenuStrip.Visible = false;
                return;
            }

            topMenuStrip.Visible = true;
            // Clearing first lets Load run again without duplicating items.
            topMenuStrip.Items.Clear();

            foreach (MenuNode lv1 in PageLoader.MenuNodes)
            {
                ToolStripMenuItem mLv1 = new ToolStripMenuItem(lv1.DisplayText);
                mLv1.Name = lv1.ID;
                mLv1.Click += new EventHandler(mLv1_Click);

                foreach (MenuNode lv2 in lv1.Items)
                {
                    ToolStripMenuItem mLv2 = new ToolStripMenuItem(lv2.DisplayText);
                    mLv2.Click += new EventHandler(mLv1_Click);
                    mLv2.Name = lv2.ID;

                    mLv1.DropDownItems.Add(mLv2);
                }

                topMenuStrip.Items.Add(mLv1);
            }
        }

        static void mLv1_Click(object sender, EventArgs e)
        {
            PageLoader.LoadPage_Lv1(((ToolStripMenuItem)sender).Name);
        }
    }
}
