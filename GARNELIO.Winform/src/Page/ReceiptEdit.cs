/*
 * A bill editing form built on EditForm. Two public constructors prepare a new or a stored Receipt
 * and pass it to a private one that lays out the fields and fills them. For a new bill, leaving
 * the number or address field looks the room up and copies its last values in. Submit copies every
 * field back into the receipt, then creates it or updates it through the receipt component. The
 * status and 收费日期 fields exist only for stored bills.
 */
using System;
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Utility;
using GARNELIO.Common;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 房租单编辑：a new bill names its room by number and address (a room not found is created
    /// with it) and starts from the room's last readings and fees and the settings' prices; an
    /// existing bill can be set paid with its 收费日期.
    /// </summary>
    public class ReceiptEdit : EditForm
    {
        /// <summary>
        /// Made once with the form and used by Submit for both create and update.
        /// </summary>
        private readonly IReceiptComponent component = ServerApplication.ComponentFactory.Create<IReceiptComponent>();
        private readonly Receipt receipt;
        private readonly TextBox txtNumber, txtAddress, txtCustomerName, txtCustomerPhone, txtRemark;
        private readonly NumericUpDown numBasic, numWaterPrice, numLastWater, numWater, numPowerPrice, numLastPower, numPower,
            numTV, numGarbage, numNetwork, numManagement, numOthers;
        private readonly ComboBox cmbStatus;
        private readonly DateTimePicker dtpReceived;

        /// <summary>
        /// A new bill starts with the address and the water and power prices from the settings.
        /// </summary>
        public ReceiptEdit() : this(new Receipt
        {
            Room = new Room { Address = ServerHelper.Settings.Address },
            WaterPrice = ServerHelper.Settings.WaterPrice,
            PowerPrice = ServerHelper.Settings.PowerPrice
        })
        {
            Text = "新增房租单";
            // The room lookup runs only for new bills; a stored bill locks both room fields.
            txtNumber.Leave += Room_Leave;
            txtAddress.Leave += Room_Leave;
        }

        /// <summary>
        /// The id must name a stored bill, since the private constructor reads its Room at once.
        /// </summary>
        public ReceiptEdit(int id) : this(ServerApplication.ComponentFactory.Create<IReceiptComponent>().Get(id))
        {
            Text = "编辑房租单";
            txtNumber.Enabled = txtAddress.Enabled = false;
        }

        private ReceiptEdit(Receipt receipt)
        {
            this.receipt = receipt;
            txtNumber = AddField("房号", new TextBox { Text = receipt.Room.RoomNumber });
            txtAddress = AddField("地址", new TextBox { Text = receipt.Room.Address });
            txtCustomerName = AddField("租户姓名", new TextBox { Text = receipt.CustomerName });
            txtCustomerPhone = AddField("租户电话", new TextBox { Text = receipt.CustomerPhone });
            numBasic = AddField("基本房租", Number(2));
            numWaterPrice = AddField("水费单价", Number(2));
            numLastWater = AddField("上月水表", Number());
            numWater = AddField("本月水表", Number());
            numPowerPrice = AddField("电费单价", Number(2));
            numLastPower = AddField("上月电表", Number());
            numPower = AddField("本月电表", Number());
            numTV = AddField("电视费", Number(2));
            numGarbage = AddField("卫生费", Number(2));
            numNetwork = AddField("网费", Number(2));
            numManagement = AddField("管理费", Number(2));
            numOthers = AddField("其他费用", Number(2));
            txtRemark = AddField("备注", new TextBox { Text = receipt.Remark });
            // For a new bill cmbStatus and dtpReceived stay null; Submit returns before it reads
            // them.
            if (!receipt.IsNew)
            {
                cmbStatus = AddField("状态", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
                cmbStatus.Items.AddRange(new object[] { ReceiptStatus.UnPay.GetEnumDescription(), ReceiptStatus.Paid.GetEnumDescription() });
                cmbStatus.SelectedIndex = receipt.Status == ReceiptStatus.Paid ? 1 : 0;
                // The picker's box is ticked only when a date is stored; an unticked picker still
                // shows today.
                dtpReceived = AddField("收费日期", new DateTimePicker { ShowCheckBox = true, Value = receipt.TimeReceived ?? DateTime.Today, Checked = receipt.TimeReceived != null });
            }
            // Each value must lie between 0 and 100000000, the range Number gives, or setting it
            // throws.
            numBasic.Value = receipt.Basic;
            numWaterPrice.Value = receipt.WaterPrice;
            numLastWater.Value = receipt.LastWaterQuantity;
            numWater.Value = receipt.WaterQuantity;
            numPowerPrice.Value = receipt.PowerPrice;
            numLastPower.Value = receipt.LastPowerQuantity;
            numPower.Value = receipt.PowerQuantity;
            ShowFees(receipt.TV, receipt.Garbage, receipt.Network, receipt.Management);
            numOthers.Value = receipt.Others;
        }

        private void ShowFees(decimal tv, decimal garbage, decimal network, decimal management)
        {
            numTV.Value = tv;
            numGarbage.Value = garbage;
            numNetwork.Value = network;
            numManagement.Value = management;
        }

        private Room FindRoom()
        {
            // Both fields are trimmed and the number is upper-cased, so "a12" and "A12" find the
            // same room.
            return ServerApplication.ComponentFactory.Create<IRoomComponent>().GetByNumber(txtAddress.Text.Trim(), txtNumber.Text.Trim().ToUpper());
        }

        /// <summary>
        /// A room that is found gives the bill its last price, readings, fees and tenant.
        /// </summary>
        private void Room_Leave(object sender, EventArgs e)
        {
            var room = FindRoom();
            if (room == null)
                return;
            numBasic.Value = room.LastPrice;
            // Last and this month's readings both take the room's last reading, so usage starts at
            // zero; a last water reading of 350 fills both fields with 350.
            numLastWater.Value = numWater.Value = room.LastWaterQuantity;
            numLastPower.Value = numPower.Value = room.LastPowerQuantity;
            ShowFees(room.TV, room.Garbage, room.Network, room.Management);
            txtCustomerName.Text = room.LastCustomerName;
            txtCustomerPhone.Text = room.LastCustomerPhone;
        }

        protected override OperateResult Submit()
        {
            if (receipt.IsNew)
                receipt.Room = FindRoom() ?? new Room { RoomNumber = txtNumber.Text.Trim(), Address = txtAddress.Text.Trim(), Price = numBasic.Value };
            receipt.CustomerName = txtCustomerName.Text.Trim();
            receipt.CustomerPhone = txtCustomerPhone.Text.Trim();
            receipt.Basic = numBasic.Value;
            receipt.WaterPrice = numWaterPrice.Value;
            receipt.LastWaterQuantity = numLastWater.Value;
            receipt.WaterQuantity = numWater.Value;
            receipt.PowerPrice = numPowerPrice.Value;
            receipt.LastPowerQuantity = numLastPower.Value;
            receipt.PowerQuantity = numPower.Value;
            receipt.TV = numTV.Value;
            receipt.Garbage = numGarbage.Value;
            receipt.Network = numNetwork.Value;
            receipt.Management = numManagement.Value;
            receipt.Others = numOthers.Value;
            receipt.Remark = txtRemark.Text.Trim();
            if (receipt.IsNew)
                return component.Create(receipt);
            receipt.TimeReceived = dtpReceived.Checked && receipt.Status == ReceiptStatus.Paid ? dtpReceived.Value : (DateTime?)null;
            // Index 1 is Paid, following the order in which the items were added.
            receipt.Status = cmbStatus.SelectedIndex == 1 ? ReceiptStatus.Paid : ReceiptStatus.UnPay;
            return component.Update(receipt);
        }
    }
}
