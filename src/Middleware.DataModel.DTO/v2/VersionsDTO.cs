/*
 * Holds up to six name/latest-version pairs as numbered properties rather than a list, so a
 * seventh entry needs new properties.
 */
namespace Middleware.DataModel.DTO.v2
{
    public class VersionsDTO
    {   
        /// <summary>
        /// Each VersionNName goes with the VersionNLatest of the same number.
        /// </summary>
        public string Version1Name {get; set;}
        public string Version1Latest {get; set;}

        public string Version2Name {get; set;}
        public string Version2Latest {get; set;}

        public string Version3Name {get; set;}
        public string Version3Latest {get; set;}

        public string Version4Name {get; set;}
        public string Version4Latest {get; set;}

        public string Version5Name {get; set;}
        public string Version5Latest {get; set;}

        public string Version6Name {get; set;}
        public string Version6Latest {get; set;}
    }
}
