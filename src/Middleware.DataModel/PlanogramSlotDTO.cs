/*
 * Maps one slot number to the code of the product placed there.
 */
namespace Middleware.DataModel
{
    public class PlanogramSlotDTO
    {
        public int SlotNum { get; set; }

        public string ProductCode { get; set; }
    }
}
