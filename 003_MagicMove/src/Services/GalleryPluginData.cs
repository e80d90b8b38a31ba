using System;
using System.Collections.Generic;

namespace MagicMove.Services
{
    /// <summary>
    /// Progress of the files being sent to the phone; the transfer is done when finished and
    /// failed add up to the total.
    /// </summary>
    public class TransferStatus
    {
        public int FinishedFiles { get; set; }
        public int FailedFiles { get; set; }
        public int TotalFiles { get; set; }
    }

    public class ConnectionStatus
    {
        public bool IsInternetConnected { get; set; }
        public bool IsBluetoothConnected { get; set; }
        public bool IsIos { get; set; }
        public PeerConnectionStatus PeerStatus { get; set; }
    }

    /// <summary>
    /// Lower-case extensions with their dot (".jpg"): those this feature sends, and those the main
    /// app can send as plain files.
    /// </summary>
    public class SupportedExtensions
    {
        public List<string> FeatureExtensions { get; set; } = new List<string>();
        public List<string> AppExtensions { get; set; } = new List<string>();
    }

    public class TransferArgs : EventArgs
    {
        public TransferStatus Status { get; set; }
    }

    public class ConnectionArgs : EventArgs
    {
        public ConnectionStatus Status { get; set; }
    }
}
