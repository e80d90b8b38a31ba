/*
 * Supplies the IGalleryPlugin that every MagicMove test runs against. Each test class calls Reset
 * in a field initializer, which confirms the proxy wraps Instance, clears the transfer handler and
 * all recorded lists, and returns Instance, so each test starts clean. Calls from the app land in
 * the public lists and the Settings dictionary. RaiseTransfer feeds TransferStatusChanged as a
 * host transfer would.
 */
using System;
using System.Collections.Generic;
using MagicMove.Services;

namespace MagicMove.Tests
{
    /// <summary>
    /// Test double of the host's IGalleryPlugin: keeps settings in memory, records what MagicMove
    /// asks of it and raises transfer events on demand. GalleryProxy keeps the first plugin it is
    /// given for the whole process, so every test shares Instance through Reset.
    /// </summary>
    public class FakeGalleryPlugin : IGalleryPlugin
    {
        /// <summary>
        /// Reset compares the proxy's file prefix with this value to tell whether the proxy wraps
        /// this fake or some other plugin.
        /// </summary>
        private const string PREFIX = "fake-prefix";

        public static readonly FakeGalleryPlugin Instance = new FakeGalleryPlugin();

        public readonly Dictionary<string, object> Settings = new Dictionary<string, object>();
        public readonly List<UnisonTabs> OpenedTabs = new List<UnisonTabs>();
        public readonly List<(string Name, Dictionary<string, string> Param)> Analytics = new List<(string, Dictionary<string, string>)>();
        public readonly List<string> Logs = new List<string>();

        /// <summary>
        /// Clears what was recorded and the proxy's transfer handler, and binds the proxy to
        /// Instance.
        /// </summary>
        public static FakeGalleryPlugin Reset()
        {
            // If the proxy wraps another plugin, the prefix differs and tests would record into
            // the wrong object, so Reset throws rather than carry on.
            GalleryProxy proxy = GalleryProxy.Create(Instance);
            if (proxy.GetFilePrefix() != PREFIX)
            {
                throw new InvalidOperationException("GalleryProxy was created with another plugin: tests must share FakeGalleryPlugin.Instance");
            }

            // Without this, a handler left by an earlier test's view model would still react to
            // RaiseTransfer.
            proxy.OnTransferStatus = null;
            Instance.Settings.Clear();
            Instance.OpenedTabs.Clear();
            Instance.Analytics.Clear();
            Instance.Logs.Clear();
            return Instance;
        }

        public void RaiseTransfer(int finished, int failed, int total)
        {
            // Only TransferStatusChanged is stored. The other events have empty accessors, so
            // subscribing to them does nothing and they never fire.
            TransferStatusChanged?.Invoke(this, new TransferArgs { Status = new TransferStatus { FinishedFiles = finished, FailedFiles = failed, TotalFiles = total } });
        }

        public event EventHandler<TransferArgs> TransferStatusChanged;
        public event EventHandler<ConnectionArgs> ConnectionStatusChanged { add { } remove { } }
        public event EventHandler<bool> DarkModeStateChanged { add { } remove { } }
        public event EventHandler<string> WorkingFolderChanged { add { } remove { } }
        public event EventHandler<int> NotifyFilesUpdated { add { } remove { } }
        public event EventHandler StopWatchingFolder { add { } remove { } }
        public event EventHandler<string> OpenPreviewImage { add { } remove { } }
        public event EventHandler ClosePreviewImage { add { } remove { } }
        public event EventHandler<string> UploadImage { add { } remove { } }
        public event EventHandler EOLStatusChanged { add { } remove { } }

        public bool IsDarkMode => false;

        public string GetWorkingFolder() => string.Empty;

        public string GetFilePrefix() => PREFIX;

        public void TransferFiles(string[] files)
        {
        }

        public void CancelAllTransfers()
        {
        }

        public void OpenUnison(UnisonTabs tab) => OpenedTabs.Add(tab);

        public ConnectionStatus GetConnectionStatus() => new ConnectionStatus();

        public SupportedExtensions GetSupportedExtensions() => new SupportedExtensions();

        public void NotifyUIOpened()
        {
        }

        public void LogFunction(string mtd = "", string file = "")
        {
        }

        /// <summary>
        /// Keeps only the message and ignores level, method and file. AnalyticsTests compares
        /// against exactly this text.
        /// </summary>
        public void Log(LogLevel level, string message, string mtd = "", string file = "") => Logs.Add(message);

        public void RefreshWebRTC()
        {
        }

        /// <summary>
        /// The details dictionary is kept as the same reference it was passed as.
        /// </summary>
        public void SendAnalytics(string analytics, Dictionary<string, string> param) => Analytics.Add((analytics, param));

        /// <summary>
        /// Settings are stored boxed, and GetSetting casts back to T. A value stored as one type
        /// and read as another throws InvalidCastException instead of falling back to the default.
        /// </summary>
        public void SetSetting<T>(string key, T value) => Settings[key] = value;

        public T GetSetting<T>(string key, T defaultValue) => Settings.TryGetValue(key, out object value) ? (T)value : defaultValue;
    }
}
