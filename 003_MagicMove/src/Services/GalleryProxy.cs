/*
 * A process-wide singleton that sits between the UI and an IGalleryPlugin. The private constructor
 * hooks ten plugin events once. Each private handler forwards its payload to a single delegate
 * slot that the UI sets through a property, and does nothing while that slot is null. Calls in the
 * other direction, such as settings, logging, transfers and analytics, are passed straight to the
 * plugin. Create must run before Instance or anything that reads it, SettingsService included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace MagicMove.Services
{
    public class GalleryProxy
    {
        /// <summary>
        /// Each delegate type below matches one plugin event with its sender and event-args wrapper
        /// dropped, so UI code receives only the payload.
        /// </summary>
        public delegate void OnReceivedTransferStatus(TransferStatus status);
        public delegate void OnConnectionStatus(ConnectionStatus status);
        public delegate void OnDarkModeState(bool isDarkMode);
        public delegate void OnWorkingFolder(string workingFolder);
        public delegate void OnFilesUpdated(int numOfFiles);
        public delegate void OnStopWatching();
        public delegate void OnOpenPreviewImage(string imageId);
        public delegate void OnClosePreviewImage();
        public delegate void OnUploadImage(string imagePath);
        public delegate void OnEOLStatus();

        /// <summary>
        /// Holds the single instance; Create sets it once and nothing clears it, so the plugin
        /// subscriptions made in the constructor last for the rest of the process.
        /// </summary>
        private static GalleryProxy _this = null;

        /// <summary>
        /// Guards the check-and-create in Create so two threads cannot both build an instance and
        /// each subscribe to the plugin.
        /// </summary>
        private static readonly object _lock = new object();

        private IGalleryPlugin _plugin;

        /// <summary>
        /// Each of these fields holds one delegate, and the matching property setter replaces it.
        /// Plain assignment therefore drops whatever was set before, while += through the property
        /// combines with it.
        /// </summary>
        private OnReceivedTransferStatus _onTransferStatusDelegate;

        private OnConnectionStatus _onConnectionStatusDelegate;

        private OnDarkModeState _onDarkModeDelegate;

        private OnWorkingFolder _onWorkingFolderDelegate;

        private OnFilesUpdated _onFilesUpdatedDelegate;

        private OnStopWatching _onStopWatchingDelegate;

        private OnOpenPreviewImage _onOpenPreviewImageDelegate;

        private OnClosePreviewImage _onClosePreviewImageDelegate;

        private OnUploadImage _onUploadImageDelegate;

        private OnEOLStatus _onEOLStatusDelegate;

        /// <summary>
        /// Runs only from Create, so the ten handlers are attached to the plugin once.
        /// </summary>
        private GalleryProxy(IGalleryPlugin plugin)
        {
            _plugin = plugin;
            _plugin.ConnectionStatusChanged += OnConnectionStatusChange;
            _plugin.TransferStatusChanged += OnTransferStatusChange;
            _plugin.DarkModeStateChanged += OnDarkModeStateChange;
            _plugin.WorkingFolderChanged += OnWorkingFolderChange;
            _plugin.NotifyFilesUpdated += OnNotifyFilesUpdated;
            _plugin.StopWatchingFolder += OnStopWatchingChange;
            _plugin.OpenPreviewImage += OnPreviewImageOpen;
            _plugin.ClosePreviewImage += OnPreviewImageClose;
            _plugin.UploadImage += OnImageUpload;
            _plugin.EOLStatusChanged += OnEOLStatusChanged;
        }

        /// <summary>
        /// The first call decides which plugin is wrapped; later calls return the existing instance
        /// and ignore their argument, so passing a different plugin has no effect.
        /// </summary>
        public static GalleryProxy Create(IGalleryPlugin plugin)
        {
            lock (_lock)
            {
                if (_this == null)
                {
                    _this = new GalleryProxy(plugin);
                }
                return _this;
            }
        }

        /// <summary>
        /// Throws if Create has not yet run, rather than returning null.
        /// </summary>
        public static GalleryProxy Instance
        {
            get
            {
                if (_this == null)
                    throw new Exception("GalleryProxy was not created");
                return _this;
            }
        }

        public OnReceivedTransferStatus OnTransferStatus
        {
            get { return _onTransferStatusDelegate; }
            set { _onTransferStatusDelegate = value; }
        }

        public OnConnectionStatus OnConnection
        {
            get { return _onConnectionStatusDelegate; }
            set { _onConnectionStatusDelegate = value; }
        }

        public OnDarkModeState OnDarkModeChange
        {
            get { return _onDarkModeDelegate; }
            // Unlike the other setters, this one immediately calls the new delegate with the
            // plugin's current IsDarkMode, so a subscriber can show the right theme without
            // waiting for the next change event. Setting null skips the call.
            set
            {
                _onDarkModeDelegate = value;
                if (_onDarkModeDelegate != null)
                {
                    _onDarkModeDelegate(_plugin.IsDarkMode);
                }
            }
        }

        public OnWorkingFolder OnNewWorkingFolder
        {
            get { return _onWorkingFolderDelegate; }
            set { _onWorkingFolderDelegate = value; }
        }

        public OnStopWatching OnStopWatchingFolder
        {
            get { return _onStopWatchingDelegate; }
            set { _onStopWatchingDelegate = value; }
        }

        public OnOpenPreviewImage OnPreviewAnImageOpen
        {
            get { return _onOpenPreviewImageDelegate; }
            set { _onOpenPreviewImageDelegate = value; }
        }

        public OnClosePreviewImage OnPreviewAnImageClose
        {
            get { return _onClosePreviewImageDelegate; }
            set { _onClosePreviewImageDelegate = value; }
        }

        public OnUploadImage OnUploadAnImage
        {
            get { return _onUploadImageDelegate; }
            set { _onUploadImageDelegate = value; }
        }

        public OnEOLStatus OnEOLStatusChange
        {
            get { return _onEOLStatusDelegate; }
            set { _onEOLStatusDelegate = value; }
        }

        public OnFilesUpdated OnNewFilesUpdated
        {
            get { return _onFilesUpdatedDelegate; }
            set { _onFilesUpdatedDelegate = value; }
        }

        public string GetWorkingFolder()
        {
            return _plugin.GetWorkingFolder();
        }

        public string GetFilePrefix()
        {
            return _plugin.GetFilePrefix();
        }

        /// <summary>
        /// The list is copied into an array because the plugin takes an array; a null list throws
        /// before the plugin is reached.
        /// </summary>
        public void UploadFiles(List<string> files)
        {
            _plugin.TransferFiles(files.ToArray());
        }

        public void CancelUpload()
        {
            _plugin.CancelAllTransfers();
        }

        public void OpenUnison(UnisonTabs action)
        {
            _plugin.OpenUnison(action);
        }

        /// <summary>
        /// Returns nothing: the status fetched from the plugin is delivered through the
        /// OnConnection delegate, so with no delegate set the call has no visible result.
        /// </summary>
        public void GetConnectionStatus()
        {
            var status = _plugin.GetConnectionStatus();
            if (_onConnectionStatusDelegate != null)
            {
                _onConnectionStatusDelegate(status);
            }
        }

        public SupportedExtensions GetSupportedExtensions()
        {
            return _plugin.GetSupportedExtensions();
        }

        public void NotifyUIOpened()
        {
            _plugin.NotifyUIOpened();
        }

        /// <summary>
        /// The compiler fills in the caller's member name and file path at each call site, so
        /// callers normally pass no arguments.
        /// </summary>
        public void LogFunction([CallerMemberName] string mtd = "",[CallerFilePath] string file = "")
        {
            _plugin.LogFunction(mtd, file);
        }

        /// <summary>
        /// Shorthand that logs at debug level.
        /// </summary>
        public void Log(string message, [CallerMemberName] string mtd = "",[CallerFilePath] string file = "")
        {
            // mtd and file are passed on explicitly; leaving them out would make the compiler fill
            // them with this method's own name and file instead of the original caller's.
            Log(LogLevel.debug, message, mtd, file);
        }

        public void Log(LogLevel level,string message, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "")
        {
            _plugin.Log(level,message, mtd, file);
        }

        public void RefreshWebRTC()
        {
            _plugin.LogFunction();
            _plugin.RefreshWebRTC();
        }

        public void SendAnalytics(string analytics, Dictionary<string, string> param)
        {
            // Text logged when no parameters are given; the dictionary itself, null included, is
            // still passed to the plugin as is.
            string message = "[none]";
            if (param != null)
            {
                // One "[key, value]" line per pair.
                message = string.Join(Environment.NewLine, param);
            }

            // For analytics "open" with one pair a → 1, the logged text is "Analytics - open, [a,
            // 1]"; the log entry is written before the plugin sends the event.
            _plugin.Log(LogLevel.debug, "Analytics - " + analytics + ", " + message);
            _plugin.SendAnalytics(analytics, param);
        }

        public void SetSetting<T>(string key, T value)
        {
            _plugin.SetSetting(key, value);
        }

        /// <summary>
        /// The type of defaultValue fixes T, so the literal passed, such as -1 or false, decides
        /// which type the plugin is asked for.
        /// </summary>
        public T GetSetting<T>(string key, T defaultValue)
        {
            return _plugin.GetSetting(key, defaultValue);
        }

        /// <summary>
        /// The plugin event handlers below share one pattern: drop the sender, unwrap the payload
        /// and call the UI delegate only if one is set.
        /// </summary>
        private void OnTransferStatusChange(object sender, TransferArgs e)
        {
            if (_onTransferStatusDelegate != null)
            {
                _onTransferStatusDelegate(e.Status);
            }
        }

        private void OnConnectionStatusChange(object sender, ConnectionArgs e)
        {
            // Each connection change is logged before the UI is told, so the log records changes
            // even when no delegate is set.
            _plugin.Log(LogLevel.debug, $"Connection Status. Internet:{e.Status.IsInternetConnected}, BT: {e.Status.IsBluetoothConnected}, " +
                $"Status: {e.Status.PeerStatus}, iOS: {e.Status.IsIos}");

            if (_onConnectionStatusDelegate != null)
            {
                _onConnectionStatusDelegate(e.Status);
            }
        }

        /// <summary>
        /// Unlike the property setter, this forwards only the state carried by the event and does
        /// not read IsDarkMode.
        /// </summary>
        private void OnDarkModeStateChange(object sender, bool isDarkMode)
        {
            if (_onDarkModeDelegate != null)
            {
                _onDarkModeDelegate(isDarkMode);
            }
        }

        private void OnWorkingFolderChange(object sender, string workingFolder)
        {
            if (_onWorkingFolderDelegate != null)
            {
                _onWorkingFolderDelegate(workingFolder);
            }
        }

        private void OnStopWatchingChange(object sender, EventArgs e)
        {
            if (_onStopWatchingDelegate != null)
            {
                _onStopWatchingDelegate();
            }
        }

        private void OnPreviewImageOpen(object sender, string imageId)
        {
            if (_onOpenPreviewImageDelegate != null)
            {
                _onOpenPreviewImageDelegate(imageId);
            }
        }

        private void OnImageUpload(object sender, string imagePath)
        {
            if (_onUploadImageDelegate != null)
            {
                _onUploadImageDelegate(imagePath);
            }
        }

        private void OnEOLStatusChanged(object sender, EventArgs e)
        {
            if (_onEOLStatusDelegate != null)
            {
                _onEOLStatusDelegate();
            }
        }

        private void OnPreviewImageClose(object sender, EventArgs e)
        {
            if (_onClosePreviewImageDelegate != null)
            {
                _onClosePreviewImageDelegate();
            }
        }

        /// <summary>
        /// The file count is forwarded unchanged; the proxy keeps no count of its own.
        /// </summary>
        private void OnNotifyFilesUpdated(object sender, int numOfFiles)
        {
            if (_onFilesUpdatedDelegate != null)
            {
                _onFilesUpdatedDelegate(numOfFiles);
            }
        }
    }
}
