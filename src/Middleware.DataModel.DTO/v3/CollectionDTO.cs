/*
 * Records one counted denomination and its quantity for a piece of equipment on a collection date;
 * ProcessedDate is nullable and stays null until set.
 */
using System;

namespace Middleware.DataModel.DTO.v3
{
    public class CollectionDTO
    {
        public int EquipmentId { get; set; }
        public DateTime CollectionDate { get; set; }
        public decimal Denomination { get; set; }
        public int Quantity { get; set; }
        public DateTime? ProcessedDate { get; set; }
    }
}
