namespace MagicMove.Services
{
    /// <summary>
    /// The tabs of the main app that MagicMove can open.
    /// </summary>
    public enum UnisonTabs
    {
        Gallery,
        Settings,
        FileTransfer,
        MoreTransferInfo,
        GalleryMMStatus
    }

    public enum LogLevel
    {
        debug,
        warn,
        err
    }

    /// <summary>
    /// End-of-life notice; stored as int, and an unset setting reads as -1 (no notice).
    /// </summary>
    public enum EOLStatus
    {
        NonBlocking,
        Blocking
    }

    public enum PeerConnectionStatus
    {
        Connected,
        NotConnected,
        Connecting,
        MissingPermission,
        Unpaired
    }

    /// <summary>
    /// Where an action started, sent with the analytics events.
    /// </summary>
    public enum AnalyticsOpEnum
    {
        thumbnail,
        nextPrevPreviewButtons,
        hamburgerMenu,
        firstTimeUse,
        progressBar,
        drag,
        magicMoveClosed,
        pairingRequiredClicked,
        permissionRequiredClicked,
        galleryFooter,
        wifiError,
        bluetoothError
    }
}
