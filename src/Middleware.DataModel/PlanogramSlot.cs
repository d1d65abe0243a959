/*
 * Entity for one slot in a planogram: its slot number, the product placed there through ProductId,
 * and its Par value. The Product navigation resolves ProductId.
 */
using System;

namespace Middleware.DataModel
{
    public class PlanogramSlot
    {
        public int Id { get; set; }                                     // PK - PlanogramSlot.[Id]
        public int PlanogramId { get; set; }                            //      PlanogramSlot.[PlanogramId]
        public int SlotNum { get; set; }                                //      PlanogramSlot.[SlotNum]
        public int ProductId { get; set; }                              //      PlanogramSlot.[ProductId]
        /// <summary>
        /// Par is a non-nullable int, so a new slot holds 0 until it is assigned.
        /// </summary>
        public int Par { get; set; }                                    //      PlanogramSlot.[Par]
        public DateTime Created { get; set; }                           //      PlanogramSlot.[Created]
        public DateTime LastUpdated { get; set; }                       //      PlanogramSlot.[LastUpdated]

        // Navigation Properties
        public virtual Product Product { get; set; }
    }
}
