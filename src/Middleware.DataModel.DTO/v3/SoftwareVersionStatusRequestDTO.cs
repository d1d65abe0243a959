/*
 * Requests version status for one software type, with a tag and a version string.
 */
using System;

namespace Middleware.DataModel.DTO.v3
{
    public class SoftwareVersionStatusRequestDTO
    {
        public Softwares SoftwareType { get; set; }
        public string Tag { get; set; }
        public string Version { get; set; }
    }
}
