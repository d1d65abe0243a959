/*
 * Each row links a piece of equipment, a planogram and a slot number to the product in that slot,
 * with names for display.
 */
namespace Middleware.DataModel
{
    public class SpKmsDeleteCatalogPlanogramConflicts
    {
        public int EquipmentId { get; set; }

        public string EquipmentName { get; set; }

        public int PlanogramId { get; set; }

        public int SlotNum { get; set; }

        public int ProductId { get; set; }

        public string ProductName { get; set; }
    }
}
