namespace GARNELIO.Winform.Page
{
    partial class UserPwdEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPwdEditor));
            this.txtPwd1 = new System.Windows.Forms.TextBox();
            this.txtPwd2 = new System.Windows.Forms.TextBox();
            this.新密码 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.fvErrorMsg = new PH.FlashValidate();
            this.SuspendLayout();
            // 
            // txtPwd1
            // 
            this.txtPwd1.Location = new System.Drawing.Point(72, 20);
            this.txtPwd1.Name = "txtPwd1";
            this.txtPwd1.PasswordChar = '$';
            this.txtPwd1.Size = new System.Drawing.Size(117, 21);
            this.txtPwd1.TabIndex = 0;
            this.txtPwd1.UseSystemPasswordChar = true;
            // 
            // txtPwd2
            // 
            this.txtPwd2.Location = new System.Drawing.Point(72, 55);
            this.txtPwd2.Name = "txtPwd2";
            this.txtPwd2.PasswordChar = '*';
            this.txtPwd2.Size = new System.Drawing.Size(117, 21);
            this.txtPwd2.TabIndex = 1;
            this.txtPwd2.UseSystemPasswordChar = true;
            this.txtPwd2.TextChanged += new System.EventHandler(this.txtPwd2_TextChanged);
            // 
            // 新密码
            // 
            this.新密码.AutoSize = true;
            this.新密码.Location = new System.Drawing.Point(12, 23);
            this.新密码.Name = "新密码";
            this.新密码.Size = new System.Drawing.Size(53, 12);
            this.新密码.TabIndex = 2;
            this.新密码.Text = "登录密码";
            this.新密码.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "再次输入";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(40, 107);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "确定[S]";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(140, 107);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "取消[Q]";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // fvErrorMsg
            // 
            this.fvErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fvErrorMsg.BackColor = System.Drawing.Color.Transparent;
            this.fvErrorMsg.Color_highlight = System.Drawing.Color.Red;
            this.fvErrorMsg.Color_normal = System.Drawing.Color.Black;
            this.fvErrorMsg.FlashText = null;
            this.fvErrorMsg.FlashTimes = 10;
            this.fvErrorMsg.Interval = 500;
            this.fvErrorMsg.Location = new System.Drawing.Point(9, 81);
            this.fvErrorMsg.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fvErrorMsg.Name = "fvErrorMsg";
            this.fvErrorMsg.Size = new System.Drawing.Size(206, 23);
            this.fvErrorMsg.TabIndex = 142;
            // 
            // UserPwdEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(227, 139);
            this.Controls.Add(this.fvErrorMsg);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.新密码);
            this.Controls.Add(this.txtPwd2);
            this.Controls.Add(this.txtPwd1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UserPwdEditor";
            this.Text = "设置登录密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtPwd1;
        private System.Windows.Forms.TextBox txtPwd2;
        private System.Windows.Forms.Label 新密码;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnClose;
        private PH.FlashValidate fvErrorMsg;
    }
}
