/*
 * Holds process-wide static values: one shared HttpClient and a fixed MD5 hash string.
 */
using System.Net.Http;

namespace Middleware.Common
{
    public class CommonResources
    {
        public static HttpClient httpClient = new HttpClient();

        public static string NoCameraDetectedImageMd5Hash = "37E2402A060E378868698323A6126C00";
    }
}
