/*
 * String constants for the MagicMove class, made up of top-level key names, sixteen function names
 * in Func and six event names in Event. The keys cover a working folder, Bluetooth and peer
 * status, file transfer counts, window minimizing, an origin, permission, image data, extension
 * lists and EOLStatus. Several function names pair with a key by name only, such as
 * SetWorkingFolder with WorkingFolder and SetEOLStatus with EOLStatus.
 */
using System;

namespace Brimerix.DesktopServicesContract
{
    public class MagicMoveApi
    {
        public const string ClassValue = "MagicMove";
        public const string WorkingFolder = "WorkingFolder";
        public const string IsBluetoothConnected = "IsBluetoothConnected";
        public const string PeerStatus = "PeerStatus";
        public const string IsIos = "IsIos";
        public const string UnisonTab = "UnisonTab";
        
        /// <summary>
        /// These five transfer keys are distinct strings, so NumOfFiles and TotalFiles can't stand
        /// in for each other.
        /// </summary>
        public const string FilesToTransfer = "FilesToTransfer";
        public const string TotalFiles = "TotalFiles";
        public const string FinishedFiles = "FinishedFiles";
        public const string FailedFiles = "FailedFiles";
        public const string NumOfFiles = "NumOfFiles";
        
        public const string MinimizeMainWindow = "MinimizeMainWindow";

        public const string Origin = "Origin";

        public const string IsAllowed = "IsAllowed";

        /// <summary>
        /// ImageId and ImagePath are separate keys, so an image can be named by either one.
        /// </summary>
        public const string ImageId = "ImageId";
        public const string ImagePath = "ImagePath";
        public const string AppExtensions = "AppExtensions";
        public const string FeatureExtensions = "FeatureExtensions";
        public const string EOLStatus = "EOLStatus";

        public struct Func
        {
            public const string SetWorkingFolder ="SetWorkingFolder";
            public const string StopWatchingFolder = "StopWatchingFolder";
            public const string SetBluetoothConnectionStatus = "SetBluetoothConnectionStatus";
            public const string SetPeerStatus = "SetPeerStatus";
            public const string SetPeerOs = "SetPeerOs";
            public const string SetTransferStatus = "SetTransferStatus";
            public const string OpenWindow = "OpenWindow";
            /// <summary>
            /// This value uses Ui casing while the MagicMoveUIOpen event uses UI, so the two
            /// strings differ even when compared without regard to the rest of their text.
            /// </summary>
            public const string IsMagicMoveUiOpen = "IsMagicMoveUiOpen";
            public const string NotifyFilesUpdated = "NotifyFilesUpdated";
            public const string SetKeyAllowed = "SetKeyAllowed";
            public const string SetTapAllowed = "SetTapAllowed";
            public const string SetSupportedExtensions = "SetSupportedExtensions";
            public const string SetEOLStatus = "SetEOLStatus";
            public const string OpenPreviewImage = "OpenPreviewImage";
            public const string ClosePreviewImage = "ClosePreviewImage";
            public const string UploadImage = "UploadImage";
        }

        /// <summary>
        /// Six event names; RefreshWebRTC and OpenUnison sit here as events even though they read
        /// like commands.
        /// </summary>
        public struct Event
        {
            public const string MagicMoveUIOpen = "MagicMoveUIOpen";
            public const string RefreshWebRTC = "RefreshWebRTC";
            public const string CancelAllTransfers = "CancelAllTransfers";
            public const string TransferFiles = "TransferFiles";
            public const string OpenUnison = "OpenUnison";
            public const string SendAnalytics = "SendAnalytics";
        }
    }
}
