/*
 * Commands that can be sent to equipment, with explicit values 1 to 14.
 */
namespace Middleware.DataModel.DTO
{
    public enum RemoteCommands
    {
        HardReboot = 1,
        SoftReboot = 2,
        OpenServiceMenu = 3,
        CloseServiceMenu = 4,
        RestartUi = 5,
        DataSync = 6,
        SyncBadges = 7,
        SyncAds = 8,
        SyncSettings = 9,
        /// <summary>
        /// Values 10 to 12 each reset one decounter, and 13 sends the decounters.
        /// </summary>
        ResetWaterFilterDecounter = 10,
        ResetBrewerWasteDecounter = 11,
        ResetPaperRollDecounter = 12,
        SendDecounters = 13,
        SendMetadata = 14
    }
}
