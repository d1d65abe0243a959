namespace Middleware.DataModel
{
    /// <summary>
    /// Negative values are failures, 0 means unset, and positive values are outcomes. Keep new
    /// members in the matching range.
    /// </summary>
    public enum EquipmentSettingsStatus
    {
        GroupRevisionMismatch = -3, // The user updated settings groups while a kiosk was updating settings group
        InvalidRevision = -2, // Revision values are not sequential and the revision being updated is not required to be as a result of a group revision mismatch
        // This could techically occur if two users were updating the same revision group at the same time for the same kiosk
        // The expectation would be that the user would just retry

        UnknownError = -1, // Something unexpected occurred. Contact support.
        /// <summary>
        /// Default for an unset status, since 0 is an enum's default value.
        /// </summary>
        NoStatus = 0,
        Ok = 1, // Kiosk was successfully updated
        SendLocalSettings = 2, // Kiosk has only local changes. Kiosk would want to send updating group to server
        SendNonLocalSettings = 3, // Kiosk has only non-local changes.
        SendAllSettings = 4, // Kiosk has both local and non-local changes.
        NoChanges = 5, // Kiosk has no changes in settings that need to be updated
        NonLocalUpdatesDiscarded = 6,
        NonLocalUpdatesAccepted = 7,
    }
}
