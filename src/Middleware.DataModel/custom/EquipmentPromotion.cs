/*
 * Links one promotion to one equipment by their ids, and also carries the linked Promotion object.
 */
namespace Middleware.DataModel
{
    public class EquipmentPromotion
    {
        public int Id { get; set; }
        public int PromotionId { get; set; }
        public int EquipmentId { get; set; }

        public virtual Promotion Promotion { get; set; }
    }
}
