/*
 * A paging bar that keeps one PageArgs (page 1 and 50 rows a page at start) and a page count. It
 * shows them in a label next to first, previous, next and last buttons. The buttons never change
 * the page themselves. GoTo only raises PageIndexChanged with the wanted page, and the page shown
 * changes only when the owner sets PageIndex. Calling Reset with a new total recounts the pages.
 * Both paths end in ShowInfo, which redraws the label and enables the buttons.
 */
using System;
using System.Windows.Forms;
using Light.Framework.Model;

namespace GARNELIO.Winform.UC
{
    /// <summary>
    /// 分页栏：PageIndexChanged passes the page asked for as sender.
    /// </summary>
    public class PageBar : UserControl
    {
        private readonly Button btnFirst = new Button { Text = "首页" };
        private readonly Button btnPrevious = new Button { Text = "上一页" };
        private readonly Button btnNext = new Button { Text = "下一页" };
        private readonly Button btnLast = new Button { Text = "末页" };
        private readonly Label lblInfo = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private PageArgs pageArgs = new PageArgs { PageIndex = 1, PageSize = 50 };

        public event EventHandler PageIndexChanged;

        public PageBar()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            // A RightToLeft flow puts the first control of the array at the right edge. Read left
            // to right, this order shows the label, then first, previous, next and last.
            panel.Controls.AddRange(new Control[] { btnLast, btnNext, btnPrevious, btnFirst, lblInfo });
            Controls.Add(panel);
            btnFirst.Click += (s, e) => GoToFirst();
            btnPrevious.Click += (s, e) => GoToPrevious();
            btnNext.Click += (s, e) => GoToNext();
            btnLast.Click += (s, e) => GoToLast();
        }

        public int PageAmount { get; set; }

        public PageArgs PageArgs
        {
            get { return pageArgs; }
            // Replacing PageArgs does not redraw. The label and buttons keep their old state until
            // PageIndex is set or Reset is called.
            set { pageArgs = value; }
        }

        public int PageIndex
        {
            get { return pageArgs.PageIndex; }
            set
            {
                pageArgs.PageIndex = value;
                ShowInfo();
            }
        }

        /// <summary>
        /// Counts the pages anew for the number of rows found.
        /// </summary>
        public void Reset(int totalResults)
        {
            pageArgs.TotalResults = totalResults;
            // This is ceiling division that gives at least one page. For example, 120 rows at 50 a
            // page gives (120 + 49) / 50 = 3, while 0 rows gives 49 / 50 = 0, which is raised to
            // 1. A PageSize of 0 or less counts as 1 in the divisor.
            PageAmount = Math.Max(1, (totalResults + pageArgs.PageSize - 1) / Math.Max(1, pageArgs.PageSize));
            ShowInfo();
        }

        public void GoToPrevious()
        {
            GoTo(PageIndex - 1);
        }

        public void GoToNext()
        {
            GoTo(PageIndex + 1);
        }

        public void GoToFirst()
        {
            GoTo(1);
        }

        public void GoToLast()
        {
            GoTo(PageAmount);
        }

        private void GoTo(int page)
        {
            // A page outside 1..PageAmount, or equal to the current one, raises nothing. Nothing
            // is raised either when no handler is attached, so Previous on page 1 or Next on the
            // last page have no effect.
            if (page >= 1 && page <= PageAmount && page != PageIndex && PageIndexChanged != null)
                PageIndexChanged(page, EventArgs.Empty);
        }

        private void ShowInfo()
        {
            lblInfo.Text = string.Format("第 {0}/{1} 页  共 {2} 条", PageIndex, PageAmount, pageArgs.TotalResults);
            // Both pairs are disabled when there is a single page. On page 1 of 3, only Next and
            // Last are enabled.
            btnFirst.Enabled = btnPrevious.Enabled = PageIndex > 1;
            btnNext.Enabled = btnLast.Enabled = PageIndex < PageAmount;
        }
    }
}
