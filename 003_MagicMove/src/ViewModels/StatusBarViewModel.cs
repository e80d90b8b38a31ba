/*
 * Shows file-transfer progress. It subscribes to GalleryProxy transfer-status events and turns
 * each one into bound flags and messages, but only while Reset has marked the bar visible. Reset
 * clears the display unless an upload is in progress. When a status shows every file finished or
 * failed, it reports TransferDone to the parent delegate; the Done and Cancel commands report
 * UserDone and UserCancel the same way.
 */
using MagicMove.MVVM;
using MagicMove.Services;
using MagicMove.Utils.Enums;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    /// <summary>
    /// View Model class for the Status-Bar UI.
    /// This class determines what will be shown in the Status Bar.
    /// It gets a delegate to its parent to notify it upon a user's choice
    /// </summary>
    class StatusBarViewModel : ViewModelBase
    {

        /// <summary>
        /// numOfDoneFiles defaults to 0, which is what the command handlers send; only TransferDone
        /// passes a count.
        /// </summary>
        public delegate void StatusBarActionDelegate(StatusBarEnum userChoice, int numOfDoneFiles=0);

        /// <summary>
        /// May be null; every call goes through ?. so a missing parent is ignored.
        /// </summary>
        private StatusBarActionDelegate _statusBarAction = null;

        // variables
        private bool _isVisible = false;
        /// <summary>
        /// Set only by OnTransferStatus, and while true it makes Reset keep the current display.
        /// </summary>
        private bool _isUploading = false;
        private bool _isCancelVisible = false;
        private bool _isDoneVisible = false;
        private bool _isLinkVisible = false;
        private string _transferMessage;
        private string _progressMessage;
        private string _errorMessage;
        private bool _isProgressBarVisible = false;

        public StatusBarViewModel(StatusBarActionDelegate statusBarDone)
        {
            _statusBarAction = statusBarDone;
            GalleryProxy.Instance.OnTransferStatus += OnTransferStatus;

            // initialzie the commands
            StatusBarDoneCommand = new RelayCommand((p) => { ExecuteStatusBarDoneCommand(p); });
            StatusBarCancelCommand = new RelayCommand((p) => { ExecuteStatusBarCancelCommand(p); });
            OpenExternalGallery = new RelayCommand((p) => { ExecuteOpenExternalGalleryCommand(p); });

            // The bar starts hidden with all messages empty.
            Reset(false);
        }

        ~StatusBarViewModel()
        {
            // Removes the handler that the constructor added.
            GalleryProxy.Instance.OnTransferStatus -= OnTransferStatus;
        }

        public void Reset(bool visible)
        {
            // Stored before the upload check, so visibility is recorded even when Reset leaves the
            // display untouched; IsProgressBarVisible is never changed here.
            _isVisible = visible;
            if (IsUploading)
            {
                // if uploading, dont reset
                return;
            }

            IsCancelVisible = visible;
            IsDoneVisible = false;
            IsLinkVisible = visible;
            // A visible bar shows the connecting message until a transfer status replaces it.
            TransferMessage = visible ? Properties.Resource.status_connecting : string.Empty;
            ProgressMessage = "";
            ErrorMessage = "";
        }


        #region OnStatusChange
        private void OnTransferStatus(TransferStatus status)
        {
            GalleryProxy.Instance.Log(string.Format("FinishedFiles:{0}, FailedFiles: {1}, TotalFiles: {2}", status.FinishedFiles, status.FailedFiles, status.TotalFiles));

            // Events that arrive while the bar is hidden are only logged, so a transfer that
            // finishes then leaves the flags as they were and sends no TransferDone.
            if (!_isVisible)
            {
                GalleryProxy.Instance.Log("StatusBar invisible, skip reflecting transfer status");
                return;
            }

            // transfer done
            if ((status.FinishedFiles + status.FailedFiles) == status.TotalFiles)
            {
                IsUploading = false;
                IsCancelVisible = false;
                IsDoneVisible = true;
                IsProgressBarVisible = false;

                TransferMessage = Properties.Resource.trans_success;
                // ProgressMessage shows only the successful count, but the parent is then sent
                // TotalFiles, which includes failed files.
                ProgressMessage = string.Format(Properties.Resource.trans_completed, status.FinishedFiles);

                // let the parent know that the transfer is done
                _statusBarAction?.Invoke(StatusBarEnum.TransferDone, status.TotalFiles);
            }
            else
            {
                IsUploading = true;
                IsCancelVisible = true;
                IsDoneVisible = false;
                IsProgressBarVisible = true;

                // For example, 2 finished of 5 fills the progress format with 2 and 5; failed
                // files are not counted in this message.
                TransferMessage = string.Format(Properties.Resource.trans_progress, status.FinishedFiles, status.TotalFiles);
                ProgressMessage = "";
            }
            
            // Runs after either branch. With 0 total, only a warning is logged and ErrorMessage
            // keeps its previous value.
            if (status.TotalFiles == 0 )
            {
                GalleryProxy.Instance.Log(LogLevel.warn, "0 total files looks like an error");
            }
            else if (status.FailedFiles != 0)
            {
                ErrorMessage = string.Format(Properties.Resource.trans_failed, status.FailedFiles);
            }
            else
            {
                // Cleared once a status reports no failures.
                ErrorMessage = "";
            }
        }
        #endregion

        #region Binding properties
        public bool IsUploading
        {
            get
            {
                return _isUploading;
            }

            private set
            {
                Set(ref _isUploading, value);
            }
        }

        public bool IsCancelVisible
        {
            get
            {
                return _isCancelVisible;
            }

            set
            {
                Set(ref _isCancelVisible, value);
            }
        }

        public bool IsDoneVisible
        {
            get
            {
                return _isDoneVisible;
            }

            set
            {
                Set(ref _isDoneVisible, value);
            }
        }

        public bool IsLinkVisible
        {
            get
            {
                return _isLinkVisible;
            }

            set
            {
                Set(ref _isLinkVisible, value);
            }
        }

        public string TransferMessage
        {
            get
            {
                return _transferMessage;
            }

            set
            {
                Set(ref _transferMessage, value);
            }
        }

        public string ProgressMessage
        {
            get
            {
                return _progressMessage;
            }

            set
            {
                Set(ref _progressMessage, value);
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                Set(ref _errorMessage, value);
            }
        }

        public bool IsProgressBarVisible
        {
            get
            {
                return _isProgressBarVisible;
            }
            
            set
            {
                Set(ref _isProgressBarVisible, value);
            }
        }
        #endregion

        #region Commands and their implementation
        public ICommand StatusBarDoneCommand { get; set; }
        private void ExecuteStatusBarDoneCommand(object p)
        {
            // No count is passed, so the parent receives numOfDoneFiles 0.
            _statusBarAction?.Invoke(StatusBarEnum.UserDone);
        }

        public ICommand StatusBarCancelCommand { get; set; }
        private void ExecuteStatusBarCancelCommand(object p)
        {
            // Only reports to analytics and the parent; the bar's own state stays as it is until a
            // new status or Reset.
            Analytics.Instance.TransferCanceled(AnalyticsOpEnum.progressBar);
            _statusBarAction?.Invoke(StatusBarEnum.UserCancel);
        }

        public ICommand OpenExternalGallery { get; set; }
        private void ExecuteOpenExternalGalleryCommand(object p)
        {
            Analytics.Instance.OpenGallery(AnalyticsOpEnum.progressBar);
            // Opens the transfer-info tab through GalleryProxy without changing the bar's state.
            GalleryProxy.Instance.OpenUnison(UnisonTabs.MoreTransferInfo);
        }
        #endregion
    }
}
