/*
 * Identifies one piece of equipment by numeric Id and name.
 */
namespace Middleware.DataModel.DTO.v3
{
    public class EquipmentDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
