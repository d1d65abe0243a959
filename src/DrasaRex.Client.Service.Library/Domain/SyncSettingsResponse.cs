/*
 * Result of a settings sync: overall success and whether non-local settings changed.
 */
namespace DrasaRex.Client.Service.Library
{
    public struct SyncSettingsResponse
    {
        public bool Success { get; set; }
        public bool NonLocalSettingsUpdated { get; set; }
    }
}
