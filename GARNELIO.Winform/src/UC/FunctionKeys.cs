/*
 * Creates the function-key toolbar of twelve buttons and starts each of them disabled.
 */
using System.Windows.Forms;

namespace GARNELIO.Winform.UC
{
    public partial class FunctionKeys : UserControl
    {
        public FunctionKeys()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because only that call fills the toolbar's
            // Items.
            foreach (ToolStripItem c in this.toolBar_Func.Items)
            {
                c.Enabled = false;
            }
        }
    }
}
