/*
 * A software name and version, with the URL it can be downloaded from.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class SoftwareVersionDTO
    {
        public string DownloadUrl { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
    }
}
