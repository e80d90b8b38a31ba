// Stand-in for the main app and the phone behind MagicMove's IGalleryPlugin (neither is in this
// repository): the phone's photos are a working folder on this PC, watched as the main app does,
// so that a file added to it or removed from it is announced with the number of files it holds;
// the settings live in a local store for the run, files "sent to the phone" are copied into an
// outbox folder with transfer progress, the phone is always connected, and logs and analytics go
// to the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Brimerix.Logging;
using Brimerix.UiCommon;
using MagicMove.Services;
using Windows.Foundation.Collections;

namespace MagicMoveHost
{
    public class GalleryPluginStandIn : IGalleryPlugin
    {
        private readonly string _workingFolder;
        private readonly string _outbox;
        private readonly SettingsStore _settings = new SettingsStore();
        private readonly FileSystemWatcher _watcher;
        private CancellationTokenSource _transfers = new CancellationTokenSource();

        public event EventHandler<TransferArgs> TransferStatusChanged;
        public event EventHandler<int> NotifyFilesUpdated;

        // The main app and the phone would raise these; here nothing changes.
#pragma warning disable CS0067
        public event EventHandler<ConnectionArgs> ConnectionStatusChanged;
        public event EventHandler<bool> DarkModeStateChanged;
        public event EventHandler<string> WorkingFolderChanged;
        public event EventHandler StopWatchingFolder;
        public event EventHandler<string> OpenPreviewImage;
        public event EventHandler ClosePreviewImage;
        public event EventHandler<string> UploadImage;
        public event EventHandler EOLStatusChanged;
#pragma warning restore CS0067

        /// <summary>
        /// MagicMove watches the working folder only below a folder named LocalState, as the main
        /// app's own folder is.
        /// </summary>
        public GalleryPluginStandIn(string workingFolder, string outbox)
        {
            _workingFolder = workingFolder;
            _outbox = outbox;
            Directory.CreateDirectory(_workingFolder);
            Directory.CreateDirectory(_outbox);
            _watcher = new FileSystemWatcher(_workingFolder) { NotifyFilter = NotifyFilters.FileName };
            _watcher.Created += OnWorkingFolderFilesChanged;
            _watcher.Deleted += OnWorkingFolderFilesChanged;
            _watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// The main app's part: a file that reaches the working folder from the phone, or leaves
        /// it, is announced with the number of files the folder now holds.
        /// </summary>
        private void OnWorkingFolderFilesChanged(object sender, FileSystemEventArgs e)
        {
            NotifyFilesUpdated?.Invoke(this, Directory.GetFiles(_workingFolder).Length);
        }

        public bool IsDarkMode => false;

        public string GetWorkingFolder()
        {
            return _workingFolder;
        }

        /// <summary>
        /// Every file of the working folder counts as a photo of the phone.
        /// </summary>
        public string GetFilePrefix()
        {
            return string.Empty;
        }

        /// <summary>
        /// Copies the files into the outbox one after the other, reporting after each; a file
        /// that can't be copied counts as failed.
        /// </summary>
        public void TransferFiles(string[] files)
        {
            CancellationToken cancel = _transfers.Token;
            Task.Run(() =>
            {
                var status = new TransferStatus { TotalFiles = files.Length };
                foreach (string file in files)
                {
                    if (cancel.IsCancellationRequested)
                    {
                        Logger.Log("Transfer cancelled");
                        return;
                    }
                    try
                    {
                        File.Copy(file, Path.Combine(_outbox, Path.GetFileName(file)), true);
                        status.FinishedFiles++;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(level_enum.warn, $"Failed to send {file}: {ex.Message}");
                        status.FailedFiles++;
                    }
                    TransferStatusChanged?.Invoke(this, new TransferArgs { Status = status });
                }
            });
        }

        public void CancelAllTransfers()
        {
            _transfers.Cancel();
            _transfers = new CancellationTokenSource();
        }

        public void OpenUnison(UnisonTabs tab)
        {
            Logger.Log($"The main app would open its {tab} tab");
        }

        public ConnectionStatus GetConnectionStatus()
        {
            return new ConnectionStatus { IsInternetConnected = true, IsBluetoothConnected = true, PeerStatus = PeerConnectionStatus.Connected };
        }

        public SupportedExtensions GetSupportedExtensions()
        {
            return new SupportedExtensions
            {
                FeatureExtensions = new List<string> { ".jpg", ".jpeg", ".png", ".bmp", ".gif" },
                AppExtensions = new List<string> { ".pdf", ".txt", ".mp4", ".heic" }
            };
        }

        public void NotifyUIOpened()
        {
            Logger.Log("MagicMove window opened");
        }

        public void LogFunction([CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            Logger.LogWithTag(level_enum.debug, LoggingUtils.FileToTag(file), "", mtd);
        }

        public void Log(LogLevel level, string message, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            Logger.LogWithTag((level_enum)Enum.Parse(typeof(level_enum), level.ToString()), LoggingUtils.FileToTag(file), message, mtd);
        }

        public void RefreshWebRTC()
        {
            Logger.Log("The phone's connection would be refreshed");
        }

        public void SendAnalytics(string analytics, Dictionary<string, string> param)
        {
            Logger.Log($"Analytics {analytics}: {string.Join(", ", param ?? new Dictionary<string, string>())}");
        }

        public void SetSetting<T>(string key, T value)
        {
            _settings.Set(key, value);
        }

        public T GetSetting<T>(string key, T defaultValue)
        {
            return _settings.Get(key, defaultValue);
        }

        /// <summary>
        /// The shared library's local settings over a property set of this run.
        /// </summary>
        private class SettingsStore : Brimerix.LocalSettings.LocalSettings
        {
            public SettingsStore()
                : base(new PropertySet())
            {
            }
        }
    }
}
