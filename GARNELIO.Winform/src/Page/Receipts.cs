/*
 * Lists receipts and prints the selected ones, one page per receipt, through a template-driven
 * print preview. Print stores the receipt-bill template, the field mappings and the selected ids
 * in fields, sizes the page setup from the template and opens the preview. The preview raises
 * PrintPage once per page, and PrintPage walks pageIndex through that shared state, so it depends
 * on Print having run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Light.Framework.Castle;
using GARNELIO.Common.Contract;
using Light.Framework.Contract;
using GARNELIO.Common.Model;
using GARNELIO.Winform.Helper;
using GARNELIO.Winform.Const;
using Light.Utility;

namespace GARNELIO.Winform.Page {
	public class Receipts : BaseListPage {
        private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Receipts));
            this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // Receipts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "Receipts";
            this.Text = "待收房租";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// pageIndex is the position in selecteds of the receipt the next PrintPage call draws;
        /// pageCount is how many pages the job has.
        /// </summary>
        private int pageIndex = 0;
        private int pageCount = 0;
        private Template tpl = null;
        private List<int> selecteds = new List<int>();
        private Dictionary<string, string> mappings = new Dictionary<string, string>();

        public Receipts() {
            InitializeComponent();
            InitializeDatas();
        }

        public override Form GetCreateForm() {
            return new ReceiptEdit();
        }

        public override Form GetEditForm(int id) {
            return new ReceiptEdit(id);
        }

        public override event EventHandler AfterOpenedPage;

        public override event EventHandler AfterClosedPage;

        public override IComponent IComponent {
            get { return ServerApplication.ComponentFactory.Create<IReceiptComponent>(); }
        }

        public override void Print() {
            tpl = ServerApplication.ComponentFactory.Create<ITemplateComponent>().Get(TemplateUseAt.ReceiptBill);
            if (tpl == null) {
                MsgBox.Warning("没有找到可用的打印模板！");
                return;
            }
            mappings = XmlHelper.ReceiptMapping;

            selecteds = this.GetSelectedValues();
            // There is one page per selected id, and an empty selection ends the call with a
            // warning before any dialog opens.
            pageCount = selecteds.Count;
            if (pageCount == 0) {
                MsgBox.Warning("请选择要打印的单据！");
            } else {
                this.printDialog1.Document = this.printDocument1;
                this.pageSetupDialog1.Document = this.printDocument1;
                this.printPreviewDialog1.Document = this.printDocument1;
                this.printDocument1.OriginAtMargins = true;
                this.pageSetupDialog1.EnableMetric = true;

                // The template's XML content supplies the page size, margins and orientation that
                // preset the page setup dialog; PaperSize takes its width and height in hundredths
                // of an inch.
                DrawPage dp = DrawHelper.GetDrawPageFromXmlString(tpl.Content);
                this.pageSetupDialog1.PageSettings.PaperSize = new System.Drawing.Printing.PaperSize("Custom Size", dp.Size.Width, dp.Size.Height);
                this.pageSetupDialog1.PageSettings.Margins = dp.Margins;
                this.pageSetupDialog1.PageSettings.Landscape = dp.Landscape;
                // Only an OK in page setup opens the preview, which renders by raising PrintPage.
                if (this.pageSetupDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    this.printPreviewDialog1.ShowDialog();
                }
            }
        }

        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            Receipt r = ((IReceiptComponent)IComponent).Get(selecteds[pageIndex]);

            // The template is parsed again for every page so each receipt starts from the
            // untouched placeholder texts, because the replacements below change these items in
            // place.
            List<DrawItem> ds = DrawHelper.GetDrawItemFromXmlString(tpl.Content);
            foreach (DrawItem di in ds) {
                DrawText dt = di as DrawText;
                // A text item whose text is a mapping key is a placeholder: the mapped property is
                // read from the receipt by reflection, and a null value prints as an empty string.
                if (dt != null && mappings.Keys.Contains(dt.Text)) {
                    string mappingname = mappings[dt.Text];
                    object val = ReflectionHelper.GetPropertyValue(r, mappingname);
                    dt.Text = val == null ? "" : val.ToString();
                }
            }
            DrawHelper.Draw(e.Graphics, ds);
            // With three receipts, pageIndex goes from 0 to 1 and from 1 to 2 with more pages to
            // come, then returns to 0 on the third page, so a later print starts at the first
            // receipt again.
            if (pageIndex < pageCount - 1) {
                pageIndex++;
                e.HasMorePages = true;
            } else {
                pageIndex = 0;
                e.HasMorePages = false;
            }
        }

        public override void SetFuncBtnState() {
            base.SetFuncBtnState();
            PageLoader.MainForm.SetFuncBtnState(FuncBtn.Print, true);
        }
	}
}
