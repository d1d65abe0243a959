/*
 * Describes, for each pairing of an equipment type and a promotion type, which promotion features
 * are allowed, using boolean capability flags, and keeps the allowed media types as JSON text; an
 * enum names four promotion kinds.
 */
using System;

namespace Middleware.DataModel
{
    public class EquipmentPromotionType
    {
        public int Id { get; set; }
        public int EquipmentTypeId { get; set; }
        public int PromotionTypeId { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public string MediaTypesJSON { get; set; }
        public bool TitleCapable { get; set; }
        public bool DescriptionCapable { get; set; }
        public bool ProductCapable { get; set; }
        public bool ProductRequired { get; set; }
        public bool StartEndDateCapable { get; set; }
        public bool ScreensaverCapable { get; set; }
        public bool HomeScreenCapable { get; set; }
        public bool RotatesMultipleMedia { get; set; }
        public bool FullscreenCapable { get; set; }
        public bool ShowTitleCapable { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 matches no named member.
    /// </summary>
    public enum PromotionTypes
    {
        MenuBarImage = 1,
        CarouselImage = 2,
        MarqueeImage = 3,
        CarouselVideo = 4
    }
}
