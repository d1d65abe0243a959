/*
 * Result codes for an equipment settings exchange. The sign carries meaning: negatives are errors,
 * 0 is no status, and positives are the success, warning and partial-success codes grouped by the
 * section comments.
 */
namespace Middleware.DataModel.DTO
{
    public enum EquipmentSettingsStatus
    {
        //
        //  ERRORS
        //
        GroupRevisionMismatch = -3,
        InvalidRevision = -2,
        UnknownError = -1,

        //
        //  NO STATUS
        //
        NoStatus = 0,

        //
        //  GOOD STATUS
        //
        Ok = 1,
        /// <summary>
        /// Values 2 to 4 say which subset of settings to send: local, non-local or all.
        /// </summary>
        SendLocalSettings = 2,
        SendNonLocalSettings = 3,
        SendAllSettings = 4,
        NoChanges = 5,

        //
        //  WARNINGS
        //
        NonLocalUpdatesDiscarded = 6,

        //
        //  PARTS OF SUCCESSFUL CASES
        //
        UpdatesAccepted = 7,
        RequestingFullSync = 8,
        RequestingFullSyncWithApiKeyChange = 9,
        FailSufficientRevision = 10,
        FailApiKeyChange = 11,
    }
}
