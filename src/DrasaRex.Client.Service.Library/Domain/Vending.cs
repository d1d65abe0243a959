/*
 * Vending is one vended item within a purchase, with its original and delivery prices,
 * ProductIndex and Status. PurchaseID and ProductID are required foreign keys. Product is the
 * navigation for ProductID, and CreditTransfers lists the transfers whose VendingID points here.
 */
using System;
using System.Collections.Generic;

namespace DrasaRex.Client.Service.Library
{
    public class Vending
    {
        public int ID { get; set; }
        public bool Processed { get; set; }
        public decimal ProductDeliveryPrice { get; set; }
        public int ProductID { get; set; }
        public Product Product { get; set; }
        public int ProductIndex { get; set; }
        public string ProductName { get; set; }
        public decimal ProductOriginalPrice { get; set; }
        public int PurchaseID { get; set; }
        public string Status { get; set; }
        public DateTime VendedOn { get; set; }
        public List<CreditTransfer> CreditTransfers { get; set; }
    }
}
