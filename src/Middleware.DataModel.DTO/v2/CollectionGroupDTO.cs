/*
 * Summarises one collection for one piece of equipment: its date, equipment, client and location
 * names, an item count and a total amount.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Middleware.DataModel.DTO.v2
{
    public class CollectionGroupDTO
    {
        public DateTime CollectionDate { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public string ClientName { get; set; }
        public string LocationName { get; set; }
        public int NumItems { get; set; }
        /// <summary>
        /// Maps TotalAmount to a decimal(10,2) column, which keeps two decimal places and allows at
        /// most 99999999.99.
        /// </summary>
        [Column(TypeName = "decimal(10,2)")]
        public decimal TotalAmount { get; set; }
    }
}
