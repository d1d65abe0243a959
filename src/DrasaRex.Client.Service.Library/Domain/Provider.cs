/*
 * Provider is tied to one purchase through PurchaseId. The migration makes that a required foreign
 * key, so provider rows are deleted together with their purchase.
 */
namespace DrasaRex.Client.Service.Library
{
    public class Provider
    {
        public int Id { get; set; }
        public bool PppCanPay { get; set; }
        public string PppId { get; set; }
        public string PppStatus { get; set; }
        public bool ProviderIsGlobal { get; set; }
        public string ProviderName { get; set; }
        public int PurchaseId { get; set; }
    }
}
