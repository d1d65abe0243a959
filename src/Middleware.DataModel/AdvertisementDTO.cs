/*
 * Carries one advertisement between layers: its placement, title and text, an optional start and
 * end date, display flags, the data file holding its media, and an optional linked product.
 */
using System;
using System.Collections.Generic;

namespace Middleware.DataModel
{
    public class AdvertisementDTO
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public AdvertisementPlacementTypes PlacementType { get; set; }
        /// <summary>
        /// Stored apart from PlacementType; nothing in this class keeps the two in step.
        /// </summary>
        public string PlacementTypeName { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public bool ScreenSaver { get; set; }
        public bool HomeScreen { get; set; }
        public bool Fullscreen { get; set; }
        public bool ShowTitle { get; set; }
        public int DataFileId { get; set; }
        public Guid DataFileGuid { get; set; }
        public DateTime Created { get; set; }
        public DateTime LastUpdated { get; set; }
        public int? ProductId { get; set; }
        public List<string> TargetSources { get; set; }

        public virtual Product Product { get; set; }
    }
}
