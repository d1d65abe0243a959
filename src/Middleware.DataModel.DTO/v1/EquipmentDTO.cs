/*
 * Minimal equipment reference: a numeric Id and a display Name.
 */
namespace Middleware.DataModel.DTO.v1
{
    public class EquipmentDTO
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
