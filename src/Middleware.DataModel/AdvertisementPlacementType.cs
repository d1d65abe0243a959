/*
 * Describes how one advertisement placement is offered on one equipment type: which advertisement
 * type and placement it pairs, whether it is the default, its display name and text, its media
 * types as a JSON string, and which display options it supports.
 */
using System;

namespace Middleware.DataModel
{
    public class EquipmentAdvertisementPlacementType
    {
        public int Id { get; set; }

        public int EquipmentTypeId { get; set; }

        public int AdvertisementTypeId { get; set; }

        public bool IsDefault { get; set; }

        public int AdvertisementPlacementTypeId { get; set; }

        public string DisplayName { get; set; }

        public string Description { get; set; }

        public string MediaTypesJSON { get; set; }

        public bool HomeScreenCapable { get; set; }

        public bool ScreensaverCapable { get; set; }

        public bool FullscreenCapable { get; set; }

        public bool FullscreenToggleable { get; set; }

        public bool ShowTitleCapable { get; set; }

        public DateTime Created { get; set; }

        public DateTime LastUpdated { get; set; }
    }
}
