/*
 * Maps one slot number to the product code it holds.
 */
namespace Middleware.DataModel.DTO.v1
{
    public class PlanogramSlotDTO
    {
        public int SlotNum { get; set; }
        public string ProductCode { get; set; }
    }
}
