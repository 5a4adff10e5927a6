/*
 * A search bar that turns a chosen field, a keyword and an optional date range into SearchArgs.
 * The owner loads the field list with SetCmbSearchDataSource. It then reads GetSearchArgs when
 * Search_Click fires from the button, or when Search_KeyDown fires on Enter in the keyword box.
 * Both events pass the bar itself, not the inner control, as sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Light.Framework.Model;

namespace GARNELIO.Winform.UC
{
    /// <summary>
    /// 查询栏：a field to search in, a keyword, and, where IsContainDate, a range of creation
    /// dates that counts when both ends are ticked.
    /// </summary>
    public class SearchBar : UserControl
    {
        private readonly ComboBox cmbField = new ComboBox { Name = "cmbField", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        private readonly TextBox txtKeyword = new TextBox { Name = "txtKeyword", Width = 150 };
        private readonly DateTimePicker dtpStart = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 110 };
        private readonly DateTimePicker dtpEnd = new DateTimePicker { ShowCheckBox = true, Checked = false, Format = DateTimePickerFormat.Short, Width = 110 };
        private readonly Button btnSearch = new Button { Name = "btnSearch", Text = "查询" };

        public event EventHandler Search_Click;
        public event KeyEventHandler Search_KeyDown;

        public SearchBar()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
            // Read left to right, the RightToLeft flow shows the field list, keyword, start date,
            // end date and search button. WrapContents false keeps them all on one line.
            panel.Controls.AddRange(new Control[] { btnSearch, dtpEnd, dtpStart, txtKeyword, cmbField });
            Controls.Add(panel);
            btnSearch.Click += (s, e) => Search_Click?.Invoke(this, e);
            txtKeyword.KeyDown += (s, e) =>
            {
                // Keys other than Enter are not passed on, so Search_KeyDown handlers see only
                // Enter.
                if (e.KeyCode == Keys.Return)
                    Search_KeyDown?.Invoke(this, e);
            };
        }

        public bool IsContainDate
        {
            // Control.Visible reads false while any parent is hidden. GetSearchArgs therefore
            // treats the dates as absent until the bar is actually shown.
            get { return dtpStart.Visible; }
            set { dtpStart.Visible = dtpEnd.Visible = value; }
        }

        /// <summary>
        /// Display name to property name.
        /// </summary>
        public void SetCmbSearchDataSource(Dictionary<string, string> fields)
        {
            // DataSource accepts only an IList or IListSource, so the dictionary is turned into a
            // list of KeyValuePair items. The Key, the display name, is shown in the list. The
            // Value, the property name, comes back as SelectedValue.
            cmbField.DataSource = fields.ToList();
            cmbField.DisplayMember = "Key";
            cmbField.ValueMember = "Value";
        }

        public SearchArgs GetSearchArgs()
        {
            var args = new SearchArgs();
            // A blank or whitespace-only keyword adds no entry. Otherwise the trimmed keyword is
            // stored under the selected property name.
            if (cmbField.SelectedValue != null && txtKeyword.Text.Trim().Length > 0)
                args[(string)cmbField.SelectedValue] = txtKeyword.Text.Trim();
            if (IsContainDate && dtpStart.Checked && dtpEnd.Checked)
            {
                args.StartDate = dtpStart.Value.Date;
                // The end is pushed to the last moment of its day. An end day D becomes D plus one
                // day less 10 ticks, that is 23:59:59.999999 on D, so rows created at any time on
                // D fall inside the range.
                args.EndDate = dtpEnd.Value.Date.AddDays(1).AddTicks(-10);
            }
            return args;
        }
    }
}
