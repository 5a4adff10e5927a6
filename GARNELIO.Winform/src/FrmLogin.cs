/*
 * A login dialog that checks the typed name and password through the user component and closes
 * with OK when they are accepted. The constructor fills the name from the name XmlHelper has saved
 * and ticks 记住用户名 when one came back. The click handler first checks that both fields are filled
 * and shows a loading notice. On failure it raises the count of today's failures and shows it. On
 * success it sets the count to zero and saves or clears the remembered name, following the check
 * box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Framework.Contract;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;

namespace GARNELIO.Winform
{
    /// <summary>
    /// 登录：keeps the name when 记住用户名 is ticked and counts the wrong passwords of the day.
    /// </summary>
    public class FrmLogin : Form
    {
        private readonly TextBox txtName = new TextBox { Name = "txtName", Location = new Point(90, 30), Width = 160 };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", Location = new Point(90, 65), Width = 160, PasswordChar = UIConsts.Notices.PassWordChar };
        private readonly CheckBox chkRemember = new CheckBox { Name = "chkRemember", Text = "记住用户名", Location = new Point(90, 98), AutoSize = true };
        private readonly Label lblMessage = new Label { Name = "lblMessage", Location = new Point(20, 125), Size = new Size(260, 30), ForeColor = Color.Red };
        private readonly Button btnLogin = new Button { Name = "btnLogin", Text = "登录", Location = new Point(90, 160) };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(175, 160), DialogResult = DialogResult.Cancel };

        public FrmLogin()
        {
            Text = XmlHelper.GetSoftTitle() + " - 登录";
            ClientSize = new Size(300, 200);
            Font = new Font("宋体", 9F);
            Controls.AddRange(new Control[]
            {
                new Label { Text = "用户名", Location = new Point(30, 33), AutoSize = true },
                new Label { Text = "密码", Location = new Point(30, 68), AutoSize = true },
                txtName, txtPassword, chkRemember, lblMessage, btnLogin, btnCancel
            });
            AcceptButton = btnLogin;
            CancelButton = btnCancel;
            FormStyle.AdjustFixedSingle(this);
            txtName.Text = XmlHelper.GetLoginName();
            // A saved name is taken as the sign that the user chose to be remembered, so the box
            // starts ticked exactly when a name was read back.
            chkRemember.Checked = txtName.Text.Length > 0;
            btnLogin.Click += btnLogin_Click;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed; the password goes to Login exactly as typed, so its spaces
            // count.
            string name = txtName.Text.Trim();
            if (name.Length == 0)
            {
                lblMessage.Text = UIConsts.Notices.Warm_Null_UserName;
                return;
            }
            if (txtPassword.Text.Length == 0)
            {
                lblMessage.Text = UIConsts.Notices.Warm_Null_PassWord;
                return;
            }
            lblMessage.Text = UIConsts.Notices.Warm_Login_Loading;
            // Refresh paints the notice at once, because the login call below runs on the UI
            // thread and holds back painting until it returns.
            lblMessage.Refresh();
            var result = ServerApplication.ComponentFactory.Create<IUserComponent>().Login(name, txtPassword.Text);
            if (!result.IsSucced)
            {
                // The stored count carries on only when the last failure was today; otherwise
                // counting restarts at one. Last failure yesterday with count 4 gives 0 + 1 = 1;
                // last failure earlier today with count 2 gives 3.
                int times = (XmlHelper.GetLastErrorTime().Date == DateTime.Today ? XmlHelper.GetErrorTimes() : 0) + 1;
                XmlHelper.SetErrorTimes(times, DateTime.Now);
                lblMessage.Text = string.Format("{0}（今日第 {1} 次）", result.Message, times);
                return;
            }
            XmlHelper.SetErrorTimes(0, DateTime.Now);
            if (chkRemember.Checked)
                XmlHelper.SetRemember(name);
            else
                XmlHelper.SetUnRemember();
            // Setting DialogResult closes the modal dialog with OK; the early returns above leave
            // it open for another try.
            DialogResult = DialogResult.OK;
        }
    }
}
