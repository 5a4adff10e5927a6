using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Light.Framework;
using Light.Framework.Contract;
using Light.Framework.Castle;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 角色界面
    /// </summary>
    public partial class Roles : BaseListPage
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Roles";
        }
    }
}
