/*
 * Drives the main photo grid. Photo lists arrive from ImageService through OnFileChange, and
 * connection updates from GalleryProxy set the error flags and the spinner. Drops, the menu and
 * proxy requests all reach HandleFileUpload, which filters files by extension, chooses a snackbar
 * message, shows the status bar and passes the accepted files to GalleryProxy. Status bar events
 * come back through OnStatusBarAction; after TransferDone a timer hides the bar and the snackbar.
 * A close requested during an upload waits in _pendingCloseAction until the user answers the
 * confirmation view. Previews are handed to ImagePreviewViewModel, which is given the same Photos
 * collection instance.
 */
using MagicMove.MVVM;
using MagicMove.Models;
using MagicMove.Services;
using MagicMove.Utils.DD;
using MagicMove.Utils.Enums;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using MagicMove.Properties;


namespace MagicMove.ViewModels
{
    /// <summary>
    /// Owns the child view models for the menu, status bar, confirmation and preview, and the
    /// visibility flags the grid view binds to.
    /// </summary>
    class ImageGridViewModel : ViewModelBase
    {
        /// <summary>
        /// Close action held back while the user is asked whether to cancel an ongoing upload. It
        /// is invoked and cleared once the user confirms, and dropped when the user cancels.
        /// </summary>
        private Action _pendingCloseAction;

        #region members
        public delegate void NotifyStatusBarVisibilityChanged(bool isVisible);
        public delegate void ShowConnectionSpinner(bool toShow);

        /// <summary>
        /// Invoked from OnConnectionStatusChange with true only while the peer status is
        /// Connecting, and with false otherwise.
        /// </summary>
        public ShowConnectionSpinner ShowConnectionSpinnerHandler;
        /// <summary>
        /// Raised only when IsStatusBarVisible really changes value, before the new value is
        /// stored.
        /// </summary>
        public NotifyStatusBarVisibilityChanged StatusBarVisibilityChanged;

        /// <summary>
        /// Seconds the status bar stays on screen after TransferDone before the timer hides it.
        /// </summary>
        private const int STATUSBAR_VISIBLE_DELAY = 5;
        /// <summary>
        /// A batch with more files than this is rejected as a whole: nothing is uploaded and the
        /// no-upload snackbar is shown.
        /// </summary>
        public const int MAX_FILES_IN_UPLOAD = 45;

        /// <summary>
        /// Lock registered with WPF for _photos so bound views may be updated from other threads.
        /// </summary>
        private readonly object _collectionLock = new object();
        /// <summary>
        /// Tracks drag-out gestures from thumbnails; its IsDrag also switches off the drop
        /// highlight in ExecuteImageListDragOverCommand.
        /// </summary>
        private readonly DDHelper _ddHelper = new DDHelper();
        /// <summary>
        /// Hides the status bar after a finished transfer; it is stopped whenever a new upload
        /// starts or the user dismisses the bar.
        /// </summary>
        private readonly DispatcherTimer _statusBarCloseTimer = new DispatcherTimer();
        private ImagePreviewViewModel _imagePreviewViewModel = new ImagePreviewViewModel();

        private ObservableCollection<PhotoModel> _photos = new ObservableCollection<PhotoModel>();

        private bool _isStatusBarVisible;
        private bool _isSnackbarOpen;
        private bool _isWifiErrVisible;
        private bool _isBTErrVisible;
        private bool _isBTErrorOpen;
        private bool _isWifiErrorOpen;
        private bool _isMenuOpen;
        private bool _isDragOver;
        private bool _isPreviewScreenVisible;
        private bool _isFooterVisible;
        private bool _isDefaultVisible;

        private MenuViewModel _menuViewModel;
        private StatusBarViewModel _statusBarViewModel;
        private SnackbarViewModel _snackbarViewModel;
        private ConfirmationViewModel _confirmationViewModel;
        private bool _isConfirmationViewVisible;
        #endregion


        #region C'tors

        public ImageGridViewModel(MenuViewModel.ShowHowItWorksDelegate showHowItWorks)
        {
            // Start the image service
            ImageService.Instance.OnFileUpdate += OnFileChange;
            // The OnFileUpdate handler is attached before Init, so an update raised during Init
            // still reaches OnFileChange.
            ImageService.Instance.Init();

            // Create tier-2 view models 
            _menuViewModel = new MenuViewModel(OnCloseMenu, showHowItWorks, HandleFileUpload);
            // The status bar reports user and transfer events back through OnStatusBarAction.
            _statusBarViewModel = new StatusBarViewModel(OnStatusBarAction);
            // The confirmation view answers through OnCancelConfirmationAction, both for window
            // closing and for a cancel from the status bar.
            _confirmationViewModel = new ConfirmationViewModel(OnCancelConfirmationAction);
            

            // Set subscriptions
            GalleryProxy.Instance.OnConnection += OnConnectionStatusChange;
            // Asked after OnConnection is subscribed, so a status delivered through the event
            // reaches OnConnectionStatusChange.
            GalleryProxy.Instance.GetConnectionStatus();
            GalleryProxy.Instance.OnPreviewAnImageOpen += OnPreviewImageOpen;
            GalleryProxy.Instance.OnPreviewAnImageClose += OnPreviewImageClose;
            // A single path sent by the proxy passes through the same extension and count checks
            // as dropped files.
            GalleryProxy.Instance.OnUploadAnImage += imagePath =>
            {
                HandleFileUpload(new string[] { imagePath });
            };
            // Registers only the collection instance held at this moment.
            BindingOperations.EnableCollectionSynchronization(_photos, _collectionLock);
            InitCommands();
        }

        /// <summary>
        /// Each command forwards its parameter to the matching Execute method and has no CanExecute
        /// condition.
        /// </summary>
        private void InitCommands()
        {
            ShowPreviewCommand = new RelayCommand(p => { ExecuteShowPreviewCommand(p); });
            HidePreviewCommand = new RelayCommand(p => { ExecuteHidePreviewCommand(p); });
            SaveCommand = new RelayCommand(p => { ExecuteSaveCommand(p); });
            OpenWifiErrorCommand = new RelayCommand(p => { ExecuteOpenWifiErrorCommand(p); });
            OpenBluetoothErrorCommand = new RelayCommand(p => { ExecuteOpenBluetoothErrorCommand(p); });
            OpenMenuCommand = new RelayCommand(p => { ExecuteOpenMenuCommand(p); });
            ImageListDragOverCommand = new RelayCommand(p => { ExecuteImageListDragOverCommand(p); });
            ImageListDragLeaveCommand = new RelayCommand(p => { ExecuteImageListDragLeaveCommand(p); });
            ShowPhotoDragIconCommand = new RelayCommand(p => { ExecuteShowPhotoDragIconCommand(p); });
            HidePhotoDragIconCommand = new RelayCommand(p => { ExecuteHidePhotoDragIconCommand(p); });
            OpenExternalGallery = new RelayCommand(p => { ExecuteOpenExternalGalleryCommand(p); });
            OpenExternalGalleryStatus = new RelayCommand(p => { ExecuteOpenExternalGalleryStatusCommand(p); });
        }
        #endregion

        #region Public properties
        public bool IsStatusBarVisible
        {
            get => _isStatusBarVisible;

            // Side effects run only on a real change; the child status bar is reset with the new
            // visibility before the value is stored and bindings are notified.
            set
            {
                if (_isStatusBarVisible != value)
                {
                    // Notify the parent component that the status bar visibility has changed
                    StatusBarVisibilityChanged?.Invoke(value);

                    // Reset the status bar when the status bar changes
                    _statusBarViewModel.Reset(value);
                }
                Set(ref _isStatusBarVisible, value);
            }
        }

        public bool IsSnackbarOpen
        {
            get => _isSnackbarOpen;

            set => Set(ref _isSnackbarOpen, value);
        }

        public bool IsWifiErrVisible
        {
            get => _isWifiErrVisible;

            set => Set(ref _isWifiErrVisible, value);
        }

        public bool IsBTErrVisible
        {
            get => _isBTErrVisible;

            set => Set(ref _isBTErrVisible, value);
        }

        public bool IsBTErrorOpen
        {
            get => _isBTErrorOpen;

            set => Set(ref _isBTErrorOpen, value);
        }

        public bool IsWifiErrorOpen
        {
            get => _isWifiErrorOpen;

            set => Set(ref _isWifiErrorOpen, value);
        }

        public bool IsMenuOpen
        {
            get => _isMenuOpen;

            set => Set(ref _isMenuOpen, value);
        }
        
        public bool IsDragOver
        {
            get => _isDragOver;

            set => Set(ref _isDragOver, value);
        }

        public bool IsPreviewScreenVisible
        {
            get => _isPreviewScreenVisible;

            set => Set(ref _isPreviewScreenVisible, value);
        }

        public bool IsFooterVisible
        {
            get => _isFooterVisible;

            set => Set(ref _isFooterVisible, value);
        }

        public bool IsDefaultVisible
        {
            get => _isDefaultVisible;

            set => Set(ref _isDefaultVisible, value);
        }

        public MenuViewModel MenuViewModel
        {
            get => _menuViewModel;
        }

        public ImagePreviewViewModel ImagePreviewViewModel
        {
            get => _imagePreviewViewModel;
        }
        
        public StatusBarViewModel StatusBarViewModel
        {
            get => _statusBarViewModel;
        }

        /// <summary>
        /// Created on first read, and its OnClose is wired to OnSnackbarClose; _snackbarViewModel
        /// stays null until this getter has run.
        /// </summary>
        public SnackbarViewModel SnackbarViewModel
        {
            get
            {
                if (_snackbarViewModel == null)
                {
                    _snackbarViewModel = new SnackbarViewModel();
                    _snackbarViewModel.OnClose += OnSnackbarClose;
                }
                return _snackbarViewModel;
            }
        }

        public ConfirmationViewModel ConfirmationViewModel
        {
            get => _confirmationViewModel;
        }

        /// <summary>
        /// OnFileChange replaces this with a new collection on every file update instead of editing
        /// it in place.
        /// </summary>
        public ObservableCollection<PhotoModel> Photos
        {
            get => _photos;

            set => Set(ref _photos, value);
        }

        public ICommand OpenMenuCommand { get; set; }

        public ICommand OpenBluetoothErrorCommand { get; set; }

        public ICommand OpenWifiErrorCommand { get; set; }

        public ICommand HidePreviewCommand { get; set; }

        public ICommand ShowPreviewCommand { get; set; }

        public ICommand SaveCommand { get; set; }

        public ICommand ImageListDragOverCommand { get; set; }

        public ICommand ImageListDragLeaveCommand { get; set; }

        public ICommand ShowPhotoDragIconCommand { get; set; }

        public ICommand HidePhotoDragIconCommand { get; set; }
        public ICommand OpenExternalGallery { get; set; }
        public ICommand OpenExternalGalleryStatus { get; set; }

        public bool IsConfirmationViewVisible
        {
            get => _isConfirmationViewVisible;

            set => Set(ref _isConfirmationViewVisible, value);
        }
        #endregion

        #region Commands


        /// <summary>
        /// The parameter is parsed as an AnalyticsOpEnum name; a null or unknown string skips the
        /// analytics call, but the error popups are still closed and the Gallery tab is still
        /// opened.
        /// </summary>
        private void ExecuteOpenExternalGalleryCommand(object p)
        {
            if (Enum.TryParse(p as string, out AnalyticsOpEnum kind))
            {
                Analytics.Instance.OpenGallery(kind);
            }
            IsBTErrorOpen = false;
            IsWifiErrorOpen = false;
            GalleryProxy.Instance.OpenUnison(UnisonTabs.Gallery);
        }

        /// <summary>
        /// Same flow as ExecuteOpenExternalGalleryCommand, but it opens the GalleryMMStatus tab.
        /// </summary>
        private void ExecuteOpenExternalGalleryStatusCommand(object p)
        {
            if (Enum.TryParse(p as string, out AnalyticsOpEnum kind))
            { 

                Analytics.Instance.OpenGallery(kind);
            }
            IsBTErrorOpen = false;
            IsWifiErrorOpen = false;
            GalleryProxy.Instance.OpenUnison(UnisonTabs.GalleryMMStatus);
        }

        /// <summary>
        /// Toggles the menu, so the same command both opens and closes it.
        /// </summary>
        private void ExecuteOpenMenuCommand(object p)
        {
            IsMenuOpen = !IsMenuOpen;
            
        }

        private void ExecuteOpenBluetoothErrorCommand(object p)
        {
            IsBTErrorOpen = !IsBTErrorOpen;
        }

        private void ExecuteOpenWifiErrorCommand(object p)
        {
            IsWifiErrorOpen = !IsWifiErrorOpen;
        }

        /// <summary>
        /// Public because OnPreviewImageClose also uses it when the proxy asks to close the
        /// preview.
        /// </summary>
        public void ExecuteHidePreviewCommand(object p)
        {
            IsPreviewScreenVisible = false;
            GalleryProxy.Instance.Log("Image preview closed");
        }

        /// <summary>
        /// Copies the file of the photo selected in the preview to a path the user chooses; it
        /// relies on the preview having a SelectedPhoto.
        /// </summary>
        public void ExecuteSaveCommand(object p)
        {
            GalleryProxy.Instance.Log("Save as button clicked");
            // The existence check below catches a file removed since the list was loaded, before
            // any dialog appears.
            string src = ImagePreviewViewModel.SelectedPhoto.FileLocation;

            // Check that the image we want to copy exists
            if (!File.Exists(src))
            {
                GalleryProxy.Instance.Log(LogLevel.err, "File not found");
                MessageBox.Show(Resource.err_file_not_found);
                return;
            }

            // Show the "Save As" dialog
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Set the file name to the selected image file name (src)
            saveFileDialog.FileName = ImagePreviewViewModel.SelectedPhoto.FileName;

            // ShowDialog returns bool?, so comparing with true treats both a cancel (false) and
            // null as no save.
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // Overwrite is allowed, because the Save As dialog has already asked about
                    // replacing an existing file. I/O and access errors are caught here.
                    File.Copy(src, saveFileDialog.FileName, true);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    GalleryProxy.Instance.Log(LogLevel.err, "File save failed");
                    MessageBox.Show(Resource.err_failed_to_save);
                }
            }
        }

        /// <summary>
        /// The preview gets the same collection instance as the grid, so both show the same list
        /// until OnFileChange swaps it.
        /// </summary>
        public void ExecuteShowPreviewCommand(object p)
        {
            // Initialize the corresponding view model
            ImagePreviewViewModel.Photos = Photos;
            // A parameter that is not a PhotoModel becomes null here.
            PhotoModel selectedPhoto = p as PhotoModel;
            ImagePreviewViewModel.SetSelectedPhoto(selectedPhoto, true);

            // Open the image preview screen
            IsPreviewScreenVisible = true;

            GalleryProxy.Instance.Log("Image thumbnail clicked to preview");
        }

        public void ExecuteImageListDragLeaveCommand(object p)
        {
            IsDragOver = false;
        }

        /// <summary>
        /// While _ddHelper reports an ongoing drag, the drop highlight is kept off instead of being
        /// shown.
        /// </summary>
        private void ExecuteImageListDragOverCommand(object p)
        {
            if (_ddHelper.IsDrag)
            {
                IsDragOver = false;
                return;
            }
            
            IsDragOver = true;
        }

        /// <summary>
        /// Sets the hover flag the thumbnail template uses to show its drag icon.
        /// </summary>
        private void ExecuteShowPhotoDragIconCommand(object p)
        {
            (p as PhotoModel).IsMouseOver = true;
        }

        private void ExecuteHidePhotoDragIconCommand(object p)
        {
            (p as PhotoModel).IsMouseOver = false;
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Closes drop down menu, connection errors if one is open.
        /// </summary>
        /// <returns>true, if any is closed, otherwise false</returns>
        public bool ResetPopups()
        {
            // All three popups are cleared together; the return value only says whether at least
            // one of them was open.
            if (IsMenuOpen || IsBTErrorOpen || IsWifiErrorOpen)
            {
                IsMenuOpen = IsBTErrorOpen = IsWifiErrorOpen = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks for confirmation only when the status bar is visible and an upload is running;
        /// otherwise closeAction runs at once.
        /// </summary>
        public void CanCloseWindow(Action closeAction)
        {
            // In case there is an on-going transfer
            if (IsStatusBarVisible && _statusBarViewModel.IsUploading)
            {
                _pendingCloseAction = closeAction;
                IsConfirmationViewVisible = true;
            }
            else
            {
                closeAction();
            }
        }

        /// <summary>
        /// Any answer other than Cancel counts as approval. This is also reached from a status bar
        /// cancel, where _pendingCloseAction is null, so approval then only cancels the upload and
        /// clears the UI.
        /// </summary>
        public void OnCancelConfirmationAction(UserConfirmEnum userChoice)
        {
            IsConfirmationViewVisible = false;

            // The user approved to close the application
            if (userChoice != UserConfirmEnum.Cancel)
            { 
                GalleryProxy.Instance.CancelUpload();
                Analytics.Instance.TransferCanceled(AnalyticsOpEnum.magicMoveClosed);

                // The held close action runs once and is cleared so a later confirmation cannot
                // run it again.
                _pendingCloseAction?.Invoke();
                _pendingCloseAction = null;

                // The timer is stopped so a pending auto-hide tick cannot fire after the UI has
                // been cleared here.
                _statusBarCloseTimer.Stop();
                IsStatusBarVisible = false;
                _snackbarViewModel.Reset();
                IsSnackbarOpen = false;
            }
            else
            {
                _pendingCloseAction = null;
            }
        }

        public void OnCloseMenu()
        {
            IsMenuOpen = false;
        }

        public void OnSnackbarClose()
        {
            IsSnackbarOpen = false;
        }

        /// <summary>
        /// numOfDoneFiles is not read by any of the cases below.
        /// </summary>
        public void OnStatusBarAction(StatusBarEnum transferStatus, int numOfDoneFiles = 0)
        {
            switch (transferStatus)
            {
                // Only opens the confirmation; the upload itself is cancelled in
                // OnCancelConfirmationAction if the user approves.
                case StatusBarEnum.UserCancel:
                    IsConfirmationViewVisible = true;
                    break;
                case StatusBarEnum.UserDone:
                    _statusBarCloseTimer.Stop();
                    IsStatusBarVisible = false;
                    IsSnackbarOpen = false;
                    break;
                case StatusBarEnum.TransferDone:
                    // Example: with STATUSBAR_VISIBLE_DELAY 5, the bar and snackbar hide 5 seconds
                    // after TransferDone unless a new upload or UserDone stops the timer first.
                    _statusBarCloseTimer.Interval = TimeSpan.FromSeconds(STATUSBAR_VISIBLE_DELAY);
                    _statusBarCloseTimer.Tick += (_, __) =>
                    {
                        _statusBarCloseTimer.Stop();
                        IsStatusBarVisible = false;
                        _snackbarViewModel.Reset();
                        IsSnackbarOpen = false;
                    };
                    _statusBarCloseTimer.Start();
                    break;
            }
        }

        /// <summary>
        /// Returns false without touching the UI when the drop does not carry file paths; otherwise
        /// it returns HandleFileUpload's result.
        /// </summary>
        public bool OnInImageFileDrop(DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return false;
            }

            // Note that you can have more than one file.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

            return HandleFileUpload(files);
        }

        /// <summary>
        /// Verify each individual file
        /// - Files with an extension supported by the feature are uploaded
        /// - Count invalid ones and show the snackbar
        /// </summary>
        /// <param name="files"></param>
        /// <returns></returns>
        public bool HandleFileUpload(string[] files)
        {
            // Set when at least one file's extension is in neither list, which lets the snackbar
            // tell apart files the app could open.
            bool unsupportedTypeNotInApp = false;
            int unsupportedType = 0;
            List<string> supportedFiles = new List<string>();
            // Any earlier snackbar is closed first, so only this batch's outcome is shown.
            IsSnackbarOpen = false;

            // Too many files to upload at once
            if (files.Length > MAX_FILES_IN_UPLOAD)
            {
                // The count check comes before any extension check, so a batch of 46 is refused
                // even if every file is supported.
                _snackbarViewModel.SetNoUpload();
                IsSnackbarOpen = true;
                return false;
            }

            SupportedExtensions supportedExtensions = GalleryProxy.Instance.GetSupportedExtensions();

            foreach (string file in files)
            {
                string fileExt = Path.GetExtension(file);
                // A file without an extension is counted as unsupported but does not set
                // unsupportedTypeNotInApp.
                if (string.IsNullOrEmpty(fileExt))
                {
                    GalleryProxy.Instance.Log(LogLevel.err, "File has no extension");
                    unsupportedType++;
                    continue;
                }

                // Lower-casing makes the lookup independent of the file name's case, for example
                // photo.JPG is looked up as .jpg.
                fileExt = fileExt.ToLower();
                if (supportedExtensions.FeatureExtensions.Contains(fileExt))
                {
                    GalleryProxy.Instance.Log("Extension " + fileExt + " is supported");
                    supportedFiles.Add(file);
                    continue;
                }

                GalleryProxy.Instance.Log(LogLevel.warn, "Extension " + fileExt + " is not supported by feature");

                // Counted as unsupported even when the app itself supports the extension, because
                // only FeatureExtensions are uploaded.
                unsupportedType++;
                if (supportedExtensions.AppExtensions.Contains(fileExt))
                {
                    GalleryProxy.Instance.Log("Extension " + fileExt + " is supported by app");
                } 
                else 
                {
                    GalleryProxy.Instance.Log(LogLevel.err, "Extension " + fileExt + " is not supported by app");

                    unsupportedTypeNotInApp = true;
                }
            }

            // Some files are unsupported
            if (unsupportedType > 0)
            {
                // Display the corresponding Snackbar
                _snackbarViewModel.SetUnsupported(unsupportedType, unsupportedTypeNotInApp);
                IsSnackbarOpen = true;
            }

            // All files are unsupported
            if (supportedFiles.Count == 0)
            {
                // Returns false with the unsupported snackbar left open.
                return false;
            }

            // SetUploadMsg is consulted only when every file passed; if it returns false the batch
            // is not uploaded and its snackbar message is shown.
            if (unsupportedType == 0 && !_snackbarViewModel.SetUploadMsg(supportedFiles.Count))
            {
                IsSnackbarOpen = true;
                return false;
            }

            // Show the status bar
            _statusBarCloseTimer.Stop();
            // Stopping the timer first keeps an auto-hide left over from an earlier transfer from
            // hiding the bar for this upload.
            IsStatusBarVisible = true;

            GalleryProxy.Instance.UploadFiles(supportedFiles);
            return true;
        }

        
        /// <summary>
        /// The event arguments are not used; only the helper's drag location is refreshed.
        /// </summary>
        public void OnOutDragUpdateLocation(GiveFeedbackEventArgs e)
        {
            _ddHelper.UpdateLocation();
        }

        public void OnMouseMove(System.Windows.Controls.Image image, MouseEventArgs e)
        {
            // Analytics record a drag-out only when the helper reports that this mouse move
            // started one.
            if (_ddHelper.OnPreviewMouseMove(image, e))
            {
                Analytics.Instance.ImageDragOut();
            }
        }

        public void OnHoldTapTouch(System.Windows.Controls.Image image)
        {
            // On touch screens - force drag when image is clicked
            _ddHelper.StartDrag(image);
        }

        /// <summary>
        /// Stores the point that later mouse moves are measured from to decide whether a drag
        /// begins.
        /// </summary>
        public void SetDDPoint(Point point)
        {
            _ddHelper.SetPotentialStartPoint(point);
        }

        //
        // Callback invoked by tier-3 when new list of files has arrived
        //
        public void OnFileChange(List<PhotoModel> imageList)
        {
            // The grid gets a new collection built from the list; the placeholder shows only when
            // that list is empty.
            Photos = new ObservableCollection<PhotoModel>(imageList);
            IsDefaultVisible = _photos.Count == 0;

            // A closed preview is not updated here; it gets the current collection the next time
            // ExecuteShowPreviewCommand runs.
            if (IsPreviewScreenVisible)
            {
                ImagePreviewViewModel.updatePhotos(Photos);
            }
        }

        private void OnConnectionStatusChange(ConnectionStatus status)
        {
            // The Bluetooth error applies only to iOS peers. The Wi-Fi error shows when there is
            // no internet or the peer is NotConnected, and a Connecting peer shows the spinner
            // instead.
            IsBTErrVisible = !status.IsBluetoothConnected && status.IsIos;
            IsWifiErrVisible = !status.IsInternetConnected || status.PeerStatus == PeerConnectionStatus.NotConnected;
            ShowConnectionSpinnerHandler?.Invoke(status.PeerStatus == PeerConnectionStatus.Connecting);
            IsDefaultVisible = _photos.Count == 0;
        }

        private void OnPreviewImageOpen(string imageId)
        {
            PhotoModel photo = null;
            // A null or empty id opens the first photo; with an empty grid nothing is found and
            // the error below is logged.
            if (string.IsNullOrEmpty(imageId))
            {
                if (Photos.Count > 0)
                {
                    photo = Photos[0];
                }
            }
            else
            {
                // Otherwise the photo whose ItemId equals the id is chosen, and the first one wins
                // if several match.
                photo = (from p in Photos where p.ItemId == imageId select p).FirstOrDefault();
            }

            if (photo == null)
            {
                GalleryProxy.Instance.Log(LogLevel.err, "Cannot find photo " + imageId);
                return;
            }

            ExecuteShowPreviewCommand(photo);
        }

        /// <summary>
        /// Closes the preview the same way the hide command does.
        /// </summary>
        private void OnPreviewImageClose()
        {
            ExecuteHidePreviewCommand(null);
        }

        #endregion
    }
}
