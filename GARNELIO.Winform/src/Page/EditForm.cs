using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Light.Utility;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 编辑窗体：labelled fields, OK and Cancel. OK saves through Submit and closes; when saving
    /// fails the form stays open and shows the message.
    /// </summary>
    public abstract class EditForm : Form
    {
        private readonly TableLayoutPanel fields = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(10) };
        protected readonly Label lblMessage = new Label { Name = "lblMessage", ForeColor = Color.Red, AutoSize = true, MaximumSize = new Size(320, 0), Dock = DockStyle.Top };
        protected readonly Button btnOK = new Button { Name = "btnOK", Text = "确定" };
        protected readonly Button btnCancel = new Button { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel };

        protected EditForm()
        {
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.AddRange(new Control[] { buttons, lblMessage, fields });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Font = new Font("宋体", 9F);
            FormStyle.AdjustFixedSingle(this);
            btnOK.Click += btnOK_Click;
        }

        /// <summary>
        /// The form takes the size of its fields and buttons, and the focus starts on the first field.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FitContents();
            ActiveControl = fields.Controls[1];
        }

        private void FitContents()
        {
            var panels = Controls.Cast<Control>().ToList();
            ClientSize = new Size(panels.Max(c => c.PreferredSize.Width), panels.Sum(c => c.PreferredSize.Height));
        }

        protected T AddField<T>(string label, T control) where T : Control
        {
            fields.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            control.Name = label;
            control.Width = 200;
            fields.Controls.Add(control);
            return control;
        }

        protected static NumericUpDown Number(int decimalPlaces = 0)
        {
            return new NumericUpDown { Maximum = 100000000, DecimalPlaces = decimalPlaces };
        }

        /// <summary>
        /// Copies the fields into the object and stores it.
        /// </summary>
        protected abstract OperateResult Submit();

        private void btnOK_Click(object sender, EventArgs e)
        {
            var result = Submit();
            if (result.IsSucced)
                DialogResult = DialogResult.OK;
            else
            {
                lblMessage.Text = result.Message;
                FitContents();
            }
        }
    }
}
