/*
 * Names a software product by enum, tag and version string for a status request.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class SoftwareVersionStatusRequestDTO
    {
        public Softwares SoftwareType { get; set; }
        public string Tag { get; set; }
        public string Version { get; set; }
    }
}
