/*
 * Dialog that asks for a new login password twice and hands back an encoded form of it. Every edit
 * in the second box rechecks the match and flashes a message or stops it. Submit, or the Save
 * shortcut, proceeds only when both trimmed entries match. It then stores
 * Base64StringCryptor.Encrypt of the trimmed first entry in Password and sets DialogResult to OK,
 * after which the caller reads Password.
 */
using System;
using System.Windows.Forms;
using Light.Utility.Security;
using Light.Framework.Contract;
using Light.Framework.Castle;
using GARNELIO.Winform.Helper;

namespace GARNELIO.Winform.Page
{
    public partial class UserPwdEditor : Form, IShortKeyUsable
    {
        public UserPwdEditor()
        {
            InitializeComponent();
            FormStyle.AdjustFixedSingle(this);
            ShortKeyHelper.SetShortKey(this);
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (this.ValidateInput())
            {
                // Trimming means " abc" and "abc" count as the same password and the stored value
                // has no outer spaces.
                this.Password = Base64StringCryptor.Encrypt(this.txtPwd1.Text.Trim());
                // Setting DialogResult closes a form shown with ShowDialog and returns OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //界面信息
        public string Password { get; set; }

        IUserComponent comp = ServerApplication.ComponentFactory.Create<IUserComponent>();
        #region IShortKeyUsable 成员

        public void Save()
        {
            // The Save shortcut goes through the same handler, so it gets the same validation; the
            // null arguments aren't read.
            this.btnSubmit_Click(null,null);
        }

        public void Quit()
        {
            this.Close();
        }

        public void Find()
        {
            
        }

        #endregion

        private void txtPwd2_TextChanged(object sender, EventArgs e)
        {
            this.ValidateInput();
        }
        bool ValidateInput()
        {
            bool isLegal = false;
            // Two empty boxes count as matching, so an empty password passes this check.
            if (txtPwd2.Text.Trim() != txtPwd1.Text.Trim())
            {
                isLegal = false;
                fvErrorMsg.Flash("两次密码输入不一致!");
            }
            else
            {
                isLegal = true;
                fvErrorMsg.StopFlash();
            }
            return isLegal;
        }
    }
}
