/*
 * Defines the fixed sets of values for configuration options and setting names; members without
 * explicit values are numbered from zero in declaration order, so reordering them changes their
 * numbers.
 */
namespace DrasaRex.Client.Service.Library
{
    /// <summary>
    /// Explicit values keep these numbers fixed whatever the member order: Advertisement is 1 and
    /// UI is 25, and 0 names no member.
    /// </summary>
    public enum SIType
    {
        Advertisement = 1,
        UI = 25
    }

    /// <summary>
    /// Implicit numbering: IdleEvent is 0 and None is 1, so None is not the default value of a
    /// TriggerType field.
    /// </summary>
    public enum TriggerType
    {
        IdleEvent,
        None
    }

    public enum TriggerParamType
    {
        IdleSeconds
    }

    public enum PlaybackPositionType
    {
        AsOverlay,
        Standard
    }

    public enum OverlayBackgroundPlaylistActionType
    {
        Continue,
        Pause
    }

    public enum FinishedActionType
    {
        Continue,
        PlayNextSpot
    }

    public enum MediaFileOperationType
    {
        Add,
        Update
    }

    public enum VmfConfigFileTypes
    {
        VmfServiceUserConfig,
        VmfMsaProviderUserConfig
    }



    public enum SettingNames
    {
        Ads_ImageDurationSeconds,
        Ads_ScreensaverTimeoutSeconds,
        Ads_SWF,
        Alerts_ResendHours,
        DurationMin_Heartbeat,
        DurationMin_NewInventoryEmailChecks,
        DurationMin_SyncBadges,
        DurationMin_SyncProducts,
        DurationMin_SyncAds,
        DurationMin_SyncSales,
        DurationMin_SyncSettings,
        DurationMin_StatusChecks,
        Equipment_Api_Key,
        Equipment_Api_URI,
        General_DownloadsBaseURI,
        General_LastInventoryFilenameSent,
        General_LastMetadataMD5Hash,
        General_ProductMediaDirectory,
        MSA_BadgeNumIndex,
        MSA_DateIndex,
        MSA_Delimiter,
        MSA_HasHeaderRow,
        MSA_MaxDaysOfBadgeBackupsToKeep,
        MSA_ReceiptEmail1Index,
        MSA_ReceiptEmail2Index,
        MSA_ReceiptEmailCopy,
        MSA_TimeIndex,
        VMF_SupportProductCount,
        VMF_LowInventoryThreshold,
        VMF_MsaGeneric_File,
        VMF_MsaGeneric_OutputFile,
        VMF_MsaGeneric_LineFormat,
        VMF_SendInventoryEmail,
        ServiceAsNonSystemAccount,
        SendAllReceiptsToSecondaryEmail
    }

    /// <summary>
    /// Each member matches a SettingNames member without its VMF_ prefix, but the numbers differ
    /// (LowInventoryThreshold is 0 here, while VMF_LowInventoryThreshold is 28 there), so the two
    /// enums cannot be mapped by numeric value.
    /// </summary>
    public enum VmfSettingNames
    {
        LowInventoryThreshold,
        MsaGeneric_File,
        MsaGeneric_OutputFile,
        SupportProductCount,
        MsaGeneric_LineFormat,
        SendInventoryEmail
    }
}
