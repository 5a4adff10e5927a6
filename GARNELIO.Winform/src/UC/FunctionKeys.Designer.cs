namespace GARNELIO.Winform.UC
{
    partial class FunctionKeys
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolBar_Func;
        private System.Windows.Forms.ToolStripButton tsBtn_F1;
        private System.Windows.Forms.ToolStripButton tsBtn_F2;
        private System.Windows.Forms.ToolStripButton tsBtn_F3;
        private System.Windows.Forms.ToolStripButton tsBtn_F4;
        private System.Windows.Forms.ToolStripButton tsBtn_F5;
        private System.Windows.Forms.ToolStripButton tsBtn_F6;
        private System.Windows.Forms.ToolStripButton tsBtn_F7;
        private System.Windows.Forms.ToolStripButton tsBtn_F9;
        internal System.Windows.Forms.ToolStripButton tsBtn_F8;
        internal System.Windows.Forms.ToolStripButton tsBtn_F10;
        internal System.Windows.Forms.ToolStripButton tsBtn_F11;
        internal System.Windows.Forms.ToolStripButton tsBtn_F12;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolBar_Func = new System.Windows.Forms.ToolStrip();
            this.tsBtn_F1 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F2 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F3 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F4 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F5 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F6 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F7 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F8 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F9 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F10 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F11 = new System.Windows.Forms.ToolStripButton();
            this.tsBtn_F12 = new System.Windows.Forms.ToolStripButton();
            this.toolBar_Func.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar_Func
            // 
            this.toolBar_Func.BackColor = System.Drawing.SystemColors.Control;
            this.toolBar_Func.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.toolBar_Func.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolBar_Func.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtn_F1,
            this.tsBtn_F2,
            this.tsBtn_F3,
            this.tsBtn_F4,
            this.tsBtn_F5,
            this.tsBtn_F6,
            this.tsBtn_F7,
            this.tsBtn_F8,
            this.tsBtn_F9,
            this.tsBtn_F10,
            this.tsBtn_F11,
            this.tsBtn_F12});
            this.toolBar_Func.Location = new System.Drawing.Point(0, 0);
            this.toolBar_Func.Name = "toolBar_Func";
            this.toolBar_Func.Size = new System.Drawing.Size(987, 27);
            this.toolBar_Func.TabIndex = 2;
            this.toolBar_Func.Text = "toolStrip1";
            // 
            // tsBtn_F1
            // 
            this.tsBtn_F1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F1.Margin = new System.Windows.Forms.Padding(10, 1, 0, 2);
            this.tsBtn_F1.Name = "tsBtn_F1";
            this.tsBtn_F1.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F1.Text = "切换";
            // 
            // tsBtn_F2
            // 
            this.tsBtn_F2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F2.Name = "tsBtn_F2";
            this.tsBtn_F2.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F2.Text = "客户";
            // 
            // tsBtn_F3
            // 
            this.tsBtn_F3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F3.Name = "tsBtn_F3";
            this.tsBtn_F3.Size = new System.Drawing.Size(55, 24);
            this.tsBtn_F3.Text = "供应商";
            // 
            // tsBtn_F4
            // 
            this.tsBtn_F4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F4.Name = "tsBtn_F4";
            this.tsBtn_F4.Size = new System.Drawing.Size(69, 24);
            this.tsBtn_F4.Text = "货运公司";
            // 
            // tsBtn_F5
            // 
            this.tsBtn_F5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F5.Name = "tsBtn_F5";
            this.tsBtn_F5.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F5.Text = "商品";
            // 
            // tsBtn_F6
            // 
            this.tsBtn_F6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F6.Name = "tsBtn_F6";
            this.tsBtn_F6.Size = new System.Drawing.Size(69, 24);
            this.tsBtn_F6.Text = "历史报价";
            // 
            // tsBtn_F7
            // 
            this.tsBtn_F7.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F7.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F7.Name = "tsBtn_F7";
            this.tsBtn_F7.Size = new System.Drawing.Size(69, 24);
            this.tsBtn_F7.Text = "历史交易";
            // 
            // tsBtn_F8
            // 
            this.tsBtn_F8.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F8.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F8.Name = "tsBtn_F8";
            this.tsBtn_F8.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F8.Text = "财务";
            // 
            // tsBtn_F9
            // 
            this.tsBtn_F9.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F9.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F9.Name = "tsBtn_F9";
            this.tsBtn_F9.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F9.Text = "新建";
            // 
            // tsBtn_F10
            // 
            this.tsBtn_F10.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F10.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F10.Name = "tsBtn_F10";
            this.tsBtn_F10.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F10.Text = "编辑";
            // 
            // tsBtn_F11
            // 
            this.tsBtn_F11.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F11.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F11.Name = "tsBtn_F11";
            this.tsBtn_F11.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F11.Text = "删除";
            // 
            // tsBtn_F12
            // 
            this.tsBtn_F12.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsBtn_F12.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsBtn_F12.Name = "tsBtn_F12";
            this.tsBtn_F12.Size = new System.Drawing.Size(41, 24);
            this.tsBtn_F12.Text = "报表";
            // 
            // FunctionKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolBar_Func);
            this.Name = "FunctionKeys";
            this.Size = new System.Drawing.Size(987, 33);
            this.toolBar_Func.ResumeLayout(false);
            this.toolBar_Func.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
