using System.Windows.Forms;
using Light.Utility;
using GARNELIO.Winform.Const;
using GARNELIO.Winform.Helper;

namespace GARNELIO.Winform.UC
{
    public partial class FunctionKeys : UserControl
    {
        public FunctionKeys()
        {
            InitializeComponent();
            foreach (var item in this.toolBar_Func.Items)
            {
                (item as ToolStripButton).Enabled = false;

            }
        }
    }
}
