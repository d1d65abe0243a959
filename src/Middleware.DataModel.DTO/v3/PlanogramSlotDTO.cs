/*
 * Assigns one product code and a par value to a slot number.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class PlanogramSlotDTO
    {
        public int SlotNum { get; set; }
        public string ProductCode { get; set; }
        public int Par { get; set; }
    }
}
