/*
 * Builds a two-level button menu from ControlInfo items and lays it out by hand. Initialize
 * creates one button per first-level item and per child matched to it, then calls Arrange. Every
 * click and every SetStyle call also ends in Arrange, which stacks the buttons downward from
 * Top_Indent and shows only the children of the open first-level button. Two fields carry state
 * between clicks: opened, the first-level button whose children show, and selected, the last
 * button clicked, which gets the active color and the selected image.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PH
{
    /// <summary>
    /// A two-level accordion of buttons: clicking a first-level button opens its second-level
    /// buttons and closes the others. Each button is named by its ControlName and is the sender of
    /// Lv1_Btn_Click or Lv2_Btn_Click.
    /// </summary>
    public class SideMenu : UserControl
    {
        private readonly List<Button> level1 = new List<Button>();
        private readonly Dictionary<Button, List<Button>> level2 = new Dictionary<Button, List<Button>>();
        private Button opened;
        private Button selected;
        private Color activeColor = Color.Gray;
        private Image lv1Back, lv1Selected, lv2Back, lv2Selected;

        public event EventHandler Lv1_Btn_Click;
        public event EventHandler Lv2_Btn_Click;

        public Font Lv1_Button_Font { get; set; } = new Font("宋体", 11F);
        public int Lv1_Button_Height { get; set; } = 40;
        public Font Lv2_Button_Font { get; set; } = new Font("宋体", 9F);
        public int Lv2_Button_Height { get; set; } = 32;
        public int Lv2_Indent { get; set; }
        public int Top_Indent { get; set; }

        public void Initialize(List<ControlInfo> items)
        {
            Controls.Clear();
            level1.Clear();
            level2.Clear();
            // First-level buttons follow Location order. Items with equal Locations keep their
            // input order because OrderBy is stable.
            foreach (var lv1 in items.Where(i => string.IsNullOrEmpty(i.ParentControl)).OrderBy(i => i.Location))
            {
                var button = NewButton(lv1, Lv1_Button_Font, Lv1_Btn_Click_Handler);
                level1.Add(button);
                // A child is matched to its parent by exact, case-sensitive ControlName, and items
                // whose ParentControl names no first-level item get no button. If two first-level
                // items share a ControlName, each gets its own set of buttons built from the same
                // children.
                level2[button] = items.Where(i => i.ParentControl == lv1.ControlName).OrderBy(i => i.Location)
                    .Select(i => NewButton(i, Lv2_Button_Font, Lv2_Btn_Click_Handler)).ToList();
            }
            Arrange();
        }

        public void SetStyle(Color activeColor, Image lv1SelImage, Image lv1HeadImage, Image lv1BackImage, Image lv1HotImage,
            Image lv2SelImage, Image lv2BackImage, Image lv2HotImage)
        {
            this.activeColor = activeColor;
            // lv1HeadImage is used for the selected first-level button only when lv1SelImage is
            // null.
            lv1Selected = lv1SelImage ?? lv1HeadImage;
            lv1Back = lv1BackImage;
            lv2Selected = lv2SelImage;
            lv2Back = lv2BackImage;
            Arrange();
        }

        private Button NewButton(ControlInfo info, Font font, EventHandler click)
        {
            var button = new Button { Name = info.ControlName, Text = info.Caption, Font = font, FlatStyle = FlatStyle.Flat, BackgroundImageLayout = ImageLayout.Stretch };
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void Lv1_Btn_Click_Handler(object sender, EventArgs e)
        {
            var button = (Button)sender;
            // Clicking the open button again closes it. Clicking another button opens that one and
            // closes the first, because opened holds only one button. The clicked button becomes
            // selected either way.
            opened = opened == button ? null : button;
            selected = button;
            Arrange();
            // The event is raised after Arrange, so handlers see the menu already laid out again.
            // The button itself is the sender, and its Name is the item's ControlName.
            Lv1_Btn_Click?.Invoke(button, e);
        }

        private void Lv2_Btn_Click_Handler(object sender, EventArgs e)
        {
            selected = (Button)sender;
            Arrange();
            Lv2_Btn_Click?.Invoke(sender, e);
        }

        private void Arrange()
        {
            int top = Top_Indent;
            foreach (var button in level1)
            {
                // top advances by the height of each placed button. With Top_Indent 0, a 40-high
                // first-level button sits at 0 and its open group's two 32-high children sit at 40
                // and 72. The next first-level button then starts at 104.
                Place(button, 0, ref top, Lv1_Button_Height, button == selected ? lv1Selected : lv1Back);
                foreach (var child in level2[button])
                {
                    // Hidden children take up no space, because only visible ones reach Place,
                    // which is what moves top.
                    child.Visible = button == opened;
                    if (child.Visible)
                        Place(child, Lv2_Indent, ref top, Lv2_Button_Height, child == selected ? lv2Selected : lv2Back);
                }
            }
        }

        private void Place(Button button, int indent, ref int top, int height, Image image)
        {
            // The width fills the client area less the indent, but never less than 1. The Right
            // anchor keeps the button stretched when the menu is resized between arrangements.
            button.SetBounds(indent, top, Math.Max(ClientSize.Width - indent, 1), height);
            button.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            button.BackgroundImage = image;
            // Every placed button is recolored on each Arrange, so at most one button carries the
            // active color at a time.
            button.BackColor = button == selected ? activeColor : SystemColors.Control;
            button.Visible = true;
            top += height;
        }
    }
}
