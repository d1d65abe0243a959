/*
 * One billing report row: affiliate, invoice, position, location, MID and TID as strings, plus a
 * required activation date.
 */
using System;

namespace Middleware.DataModel
{
    public class SpKmsReportTalveNoEquipmentBilling
    {
        public string Affiliate { get; set; }
        
        public string Invoice { get; set; }

        public string PositionId { get; set; }

        public string LocationId { get; set; }

        public string MID { get; set; }

        public string TID { get; set; }
        
        public DateTime ActivationDate { get; set; }
    }
}
