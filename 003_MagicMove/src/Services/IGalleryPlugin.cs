using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MagicMove.Services
{
    /// <summary>
    /// The bridge to the main app and the phone, handed in by the program that hosts MagicMove.
    /// Its events may be raised on any thread.
    /// </summary>
    public interface IGalleryPlugin
    {
        event EventHandler<ConnectionArgs> ConnectionStatusChanged;
        event EventHandler<TransferArgs> TransferStatusChanged;
        event EventHandler<bool> DarkModeStateChanged;
        event EventHandler<string> WorkingFolderChanged;
        /// <summary>Files arrived in the working folder; the argument is their number.</summary>
        event EventHandler<int> NotifyFilesUpdated;
        event EventHandler StopWatchingFolder;
        /// <summary>The phone asks to preview a photo, by its item id; empty means the first.</summary>
        event EventHandler<string> OpenPreviewImage;
        event EventHandler ClosePreviewImage;
        /// <summary>The phone side asks to send the file at this path to the phone.</summary>
        event EventHandler<string> UploadImage;
        event EventHandler EOLStatusChanged;

        bool IsDarkMode { get; }

        /// <summary>The folder the phone's photos are synced into.</summary>
        string GetWorkingFolder();

        /// <summary>The name prefix of the synced photo files.</summary>
        string GetFilePrefix();

        void TransferFiles(string[] files);

        void CancelAllTransfers();

        /// <summary>Opens the main app on the given tab.</summary>
        void OpenUnison(UnisonTabs tab);

        ConnectionStatus GetConnectionStatus();

        SupportedExtensions GetSupportedExtensions();

        void NotifyUIOpened();

        void LogFunction([CallerMemberName] string mtd = "", [CallerFilePath] string file = "");

        void Log(LogLevel level, string message, [CallerMemberName] string mtd = "", [CallerFilePath] string file = "");

        void RefreshWebRTC();

        void SendAnalytics(string analytics, Dictionary<string, string> param);

        void SetSetting<T>(string key, T value);

        T GetSetting<T>(string key, T defaultValue);
    }
}
