using Light.Framework;

namespace GARNELIO.Common
{
    /// <summary>
    /// Each area pairs a _View code for reading with a _Manage code for changing.
    /// </summary>
    public class Consts : Constants
    {
        /// <summary>
        /// 查看收费
        /// </summary>
        public const string TASKCODE_RECEIPT_VIEW = "Receipt_View";
        /// <summary>
        /// 管理收费
        /// </summary>
        public const string TASKCODE_RECEIPT_MANAGE = "Receipt_Manage";

        /// <summary>
        /// 查看客户信息
        /// </summary>
        public const string TASKCODE_CUSTOMER_VIEW = "Customer_View";
        /// <summary>
        /// 管理用户信息
        /// </summary>
        public const string TASKCODE_CUSTOMER_MANAGE = "Customer_Manage";

        /// <summary>
        /// 查看房间信息
        /// </summary>
        public const string TASKCODE_ROOM_VIEW = "Room_View";
        /// <summary>
        /// 管理房间信息
        /// </summary>
        public const string TASKCODE_ROOM_MANAGE = "Room_Manage";

        /// <summary>
        /// 查看合同信息
        /// </summary>
        public const string TASKCODE_CONTRACT_VIEW = "Contract_View";
        /// <summary>
        /// 管理合同信息
        /// </summary>
        public const string TASKCODE_CONTRACT_MANAGE = "Contract_Manage";

        /// <summary>
        /// Export and import have separate codes, so one can be granted without the other.
        /// </summary>
        public const string TASKCODE_DATA_EXPORT = "Data_Export";
        public const string TASKCODE_DATA_IMPORT = "Data_Import";


        /// <summary>
        /// 发送消息
        /// </summary>
        public const string TASKCODE_SEND_MESSAGE = "Send_Message";


        /// <summary>
        /// 信息管理
        /// </summary>
        public const string TASKCODE_INFORMATION_MANAGE = "Information_Manage";


        /// <summary>
        /// 消息管理
        /// </summary>
        public const string TASKCODE_MESSAGE_MANAGE = "Message_Manage";

        /// <summary>
        /// Default password paired with DEFAULT_USERNAME below for the initial login.
        /// </summary>
        public const string DEFAULT_PASSWORD = "88888888";

        /// <summary>
        /// 用户名
        /// </summary>
        public const string DEFAULT_USERNAME = "HouseManager";
    }
}
