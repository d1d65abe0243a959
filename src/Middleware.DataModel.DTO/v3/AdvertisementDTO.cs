/*
 * Holds one advertisement as plain get/set properties, which the equipment API client fills from
 * JSON lists; SizeInBytes is nullable, unlike Id.
 */
using System;

namespace Middleware.DataModel.DTO.v3
{
    public class AdvertisementDTO
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public bool ScreenSaver { get; set; }
        public bool Fullscreen { get; set; }
        public Guid DataFileGuid { get; set; }
        public string MimeType { get; set; }
        public string Filename { get; set; }
        public int? SizeInBytes { get; set; }
    }
}
