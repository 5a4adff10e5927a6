/*
 * Where a template is used: a rent receipt (0) or a rental contract (1).
 */
namespace GARNELIO.Common.Model
{
    public enum TemplateUseAt
    {
        [System.ComponentModel.Description("房租单")] ReceiptBill,

        [System.ComponentModel.Description("租房合同")] Contract
    }
}
