/*
 * Ties a promotion to an equipment group, a single piece of equipment, or both, since both ids are
 * nullable. Each id has its own navigation property.
 */
using System;

namespace Middleware.DataModel
{
    public class PromotionTarget
    {
        public int Id { get; set; }                                 // PK - PromotionTarget.[Id]
        public int PromotionId { get; set; }                        //      PromotionTarget.[PromotionId]
        /// <summary>
        /// Nothing in this class requires exactly one of the two ids to be set.
        /// </summary>
        public int? EquipmentGroupId { get; set; }                  //      PromotionTarget.[EquipmentGroupId]
        public int? EquipmentId { get; set; }                       //      PromotionTarget.[EquipmentId]
        public DateTime Created { get; set; }                       //      PromotionTarget.[Created]

        // Navigation Properties
        public virtual EquipmentGroup EquipmentGroup { get; set; }
        public virtual Equipment Equipment { get; set; }
    }
}
