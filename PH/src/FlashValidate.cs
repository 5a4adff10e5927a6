/*
 * Flash sets the text, switches to the highlight color and restarts the timer from a zero count.
 * Each tick then toggles the color until the count reaches twice FlashTimes. StopFlash halts the
 * timer at once, clears the text and restores the normal color.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PH
{
    /// <summary>
    /// A label that shows a message and flashes it FlashTimes times, every Interval ms, between
    /// Color_highlight and Color_normal; it stays highlighted afterwards.
    /// </summary>
    public class FlashValidate : Label
    {
        private readonly Timer timer = new Timer();
        private int ticks;

        public FlashValidate()
        {
            timer.Tick += Timer_Tick;
        }

        public Color Color_highlight { get; set; }
        public Color Color_normal { get; set; }
        public string FlashText { get; set; }
        public int FlashTimes { get; set; }

        public int Interval
        {
            get { return timer.Interval; }
            set { timer.Interval = value; }
        }

        public void Flash(string text)
        {
            FlashText = Text = text;
            ForeColor = Color_highlight;
            // Resetting the count means a Flash called during a running flash starts a full new
            // cycle.
            ticks = 0;
            timer.Start();
        }

        public void StopFlash()
        {
            timer.Stop();
            FlashText = Text = string.Empty;
            ForeColor = Color_normal;
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            ticks++;
            // Odd ticks show the normal color and even ticks the highlight. With FlashTimes 3, the
            // timer stops on tick 6, an even tick, so the highlight stays. With FlashTimes 0 or
            // less, it stops on tick 1, which leaves the normal color.
            ForeColor = ticks % 2 == 1 ? Color_normal : Color_highlight;
            if (ticks >= FlashTimes * 2)
                timer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
