/*
 * Exports a DataTable, or the visible columns of a grid's bound table, to an .xls file in a folder
 * the user picks, and imports a user-picked file by handing its parsed DataSet to a named
 * IDataImport component from ServerApplication's component factory. Both dialog-and-file paths
 * catch any exception and show its message as a warning. A single static FileHelper does the file
 * reading and writing for every call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Framework.Contract;
using Light.Utility;

namespace GARNELIO.Winform.Helper
{
    internal class ExportHelper
    {
        /// <summary>
        /// 文件帮助类
        /// </summary>
        static FileHelper helper = new FileHelper();

        /// <summary>
        /// 导出文件
        /// </summary>
        /// <param name="dt"></param>
        public static void Export(DataTable dt)
        {
            try
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The file is named after the table: folder C:\Out and table Stock give
                    // C:\Out\Stock.xls.
                    string fileName = dlg.SelectedPath + "\\" + dt.TableName + ".xls";
                    helper.Export(dt, fileName, DataFileType.Excel);
                    // Exceptions from the export skip this and reach the warning in the catch
                    // block.
                    MsgBox.Information("导出成功！已保存为文件:" + fileName);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Warning(ex.Message);
            }
        }

        /// <summary>
        /// 导出DataGridView内数据到excel
        /// </summary>
        /// <param name="dgv"></param>
        public static void Export(DataGridView dgv)
        {
            DataTable dataSource = dgv.DataSource as DataTable;
            // Copy works on a separate table, so the column removals below leave the grid's bound
            // table unchanged. TableName is assigned from the source table.
            DataTable dt = dataSource.Copy();
            dt.TableName = dataSource.TableName;
            //移除隐藏的字段
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (!col.Visible)
                {
                    // Removal goes by the grid column's Name, which must match a DataTable column
                    // name. If a hidden grid column has no matching table column,
                    // DataColumnCollection.Remove throws.
                    dt.Columns.Remove(col.Name);
                }
            }
            Export(dt);
        }

        public static void Import(string componentNodeName)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    DataSet data = helper.Import(dlg.FileName);
                    // componentNodeName chooses the import component, which receives the whole
                    // DataSet. Its result message is shown as information whatever the outcome.
                    OperateResult result = ServerApplication.ComponentFactory.Create<IDataImport>(componentNodeName).Import(data);
                    MsgBox.Information(result.Message);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Warning(ex.Message);
            }
        }
    }
}
