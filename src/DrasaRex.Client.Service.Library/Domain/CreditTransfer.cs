/*
 * CreditTransfer records one credit movement with its balances before and after. Amount,
 * PurchaseID and VendingID are all nullable, so a transfer may reference a purchase, a vending, or
 * neither.
 */
namespace DrasaRex.Client.Service.Library
{
    public class CreditTransfer
    {
        public int ID { get; set; }
        public decimal? Amount { get; set; }
        public decimal CreditAfter { get; set; }
        public decimal CreditBefore { get; set; }
        public string PaymentProvider { get; set; }
        public int? PurchaseID { get; set; }
        public string Type { get; set; }
        public int? VendingID { get; set; }
    }
}
