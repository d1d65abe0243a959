/*
 * Purchase is one purchase with its time span and product count. The three lists are the
 * navigation side of credit transfers, providers and vendings, each of which points back through
 * its purchase id column.
 */
using System;
using System.Collections.Generic;

namespace DrasaRex.Client.Service.Library
{
    public class Purchase
    {
        public int ID { get; set; }
        public string BadgeNum { get; set; }
        public DateTime EndTime { get; set; }
        public int NumberOfProducts { get; set; }
        public bool Processed { get; set; }
        public string PurchaseNumber { get; set; }
        public DateTime StartTime { get; set; }
        public List<CreditTransfer> CreditTransfers { get; set; }
        public List<Provider> Providers { get; set; }
        public List<Vending> Vendings { get; set; }
    }
}
