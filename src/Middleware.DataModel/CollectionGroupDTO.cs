/*
 * Summarises one collection on one piece of equipment: its date, item count and total amount.
 */
using System;

namespace Middleware.DataModel
{
    public class CollectionGroupDTO
    {
        public DateTime CollectionDate { get; set; }

        public int EquipmentId { get; set; }

        public string EquipmentName { get; set; }

        public int NumItems { get; set; }

        public decimal TotalAmount { get; set; }
    }
}
