/*
 * A dialog for adding or editing one room. The public constructors either build a new Room with
 * one bedroom, living room and bathroom, or fetch a stored one by id, and pass it to the private
 * constructor, which adds the nine fields and fills them from that room. Submit copies the trimmed
 * texts and the numeric values back into the same Room object. It then creates the room when IsNew
 * is true and otherwise updates it, returning the component's result.
 */
using System.Windows.Forms;
using Light.Framework.Castle;
using Light.Utility;
using GARNELIO.Common.Contract;
using GARNELIO.Common.Model;

namespace GARNELIO.Winform.Page
{
    /// <summary>
    /// 房间编辑
    /// </summary>
    public class RoomEdit : EditForm
    {
        private readonly IRoomComponent component = ServerApplication.ComponentFactory.Create<IRoomComponent>();
        private readonly Room room;
        private readonly TextBox txtNumber, txtAddress, txtRemark;
        private readonly NumericUpDown numPrice, numFloor, numFloorTotal, numBedroom, numLivingroom, numBathroom;

        public RoomEdit() : this(new Room { BedroomQuantity = 1, LivingroomQuantity = 1, BathroomQuantity = 1 })
        {
            Text = "新增房间";
        }

        /// <summary>
        /// The room is fetched through a component created on the spot because instance fields such
        /// as component cannot be used in a constructor-initializer.
        /// </summary>
        public RoomEdit(int id) : this(ServerApplication.ComponentFactory.Create<IRoomComponent>().Get(id))
        {
            Text = "编辑房间";
        }

        private RoomEdit(Room room)
        {
            this.room = room;
            txtNumber = AddField("房号", new TextBox { Text = room.RoomNumber });
            txtAddress = AddField("地址", new TextBox { Text = room.Address });
            numPrice = AddField("价格", Number(2));
            numFloor = AddField("楼层", Number());
            numFloorTotal = AddField("总楼层", Number());
            numBedroom = AddField("室", Number());
            numLivingroom = AddField("厅", Number());
            numBathroom = AddField("卫", Number());
            txtRemark = AddField("备注", new TextBox { Text = room.Remark });
            // Setting NumericUpDown.Value throws ArgumentOutOfRangeException when the number lies
            // outside the control's Minimum and Maximum, so those ranges bound what a stored room
            // can hold when it is loaded here.
            numPrice.Value = room.Price;
            numFloor.Value = room.FloorNumber;
            numFloorTotal.Value = room.FloorTotal;
            numBedroom.Value = room.BedroomQuantity;
            numLivingroom.Value = room.LivingroomQuantity;
            numBathroom.Value = room.BathroomQuantity;
        }

        protected override OperateResult Submit()
        {
            room.RoomNumber = txtNumber.Text.Trim();
            room.Address = txtAddress.Text.Trim();
            room.Price = numPrice.Value;
            // NumericUpDown.Value is a decimal. These casts to int drop any fraction toward zero,
            // while Price takes the decimal unchanged.
            room.FloorNumber = (int)numFloor.Value;
            room.FloorTotal = (int)numFloorTotal.Value;
            room.BedroomQuantity = (int)numBedroom.Value;
            room.LivingroomQuantity = (int)numLivingroom.Value;
            room.BathroomQuantity = (int)numBathroom.Value;
            room.Remark = txtRemark.Text.Trim();
            return room.IsNew ? component.Create(room) : component.Update(room);
        }
    }
}
