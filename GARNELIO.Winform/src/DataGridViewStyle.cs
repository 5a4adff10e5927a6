using System.Drawing;
using System.Windows.Forms;

namespace GARNELIO.Winform
{
    /// <summary>
    /// 列表样式
    /// </summary>
    public static class DataGridViewStyle
    {
        /// <summary>
        /// The selection colour of the current skin.
        /// </summary>
        public static Color SelectedRowBackColor { get; set; } = Color.SteelBlue;

        /// <summary>
        /// Read-only rows with a check-box column first, the only one that can be changed; a tick
        /// counts as soon as it is made.
        /// </summary>
        public static void AdjustStyle_ReadOnly_ExceptChooseColumn(DataGridView dgv)
        {
            if (!HasChooseColumn(dgv))
                dgv.Columns.Insert(0, new DataGridViewCheckBoxColumn { Name = "选择", HeaderText = "选择", Width = 40, FalseValue = false, TrueValue = true });
            dgv.CellBeginEdit += (sender, e) => e.Cancel = e.ColumnIndex != 0;
            dgv.CellContentClick += (sender, e) =>
            {
                if (e.ColumnIndex == 0)
                    dgv.EndEdit();
            };
            AdjustStyle_ReadOnly_GridView(dgv);
        }

        private static bool HasChooseColumn(DataGridView dgv)
        {
            return dgv.Columns.Count > 0 && dgv.Columns[0] is DataGridViewCheckBoxColumn;
        }

        /// <summary>
        /// Read-only rows; a choose column stays open to ticks.
        /// </summary>
        public static void AdjustStyle_ReadOnly_GridView(DataGridView dgv)
        {
            dgv.ReadOnly = !HasChooseColumn(dgv);
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.MultiSelect = false;
            dgv.BackgroundColor = Color.White;
            dgv.DefaultCellStyle.SelectionBackColor = SelectedRowBackColor;
        }
    }
}
