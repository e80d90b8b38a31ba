using MagicMove.Enums;
using MagicMove.MVVM;
using MagicMove.Services;
using MagicMove.Utils;
using System;
using System.Windows;

namespace MagicMove.ViewModels
{
    /// <summary>
    /// ViewModel class for the Main window.
    /// This class is responsible for notifying Main when
    /// different overlay control should appear.
    /// the class also provides the required ViewModels for the
    /// overlay controls
    /// </summary>
    class MainViewModel : ViewModelBase
    {
        public delegate void HideHowItWorks();
        public delegate void ShowHowItWorks();

        public ShowHowItWorks ShowHowItWorksHandler;
        public HideHowItWorks HideHowItWorksHandler;

        private bool _pendingPairScreen = false;
        private bool _pendingPerScreen = false;
        private bool _isEOLAlreadyShown = false;

        // overlay control visibilities
        private bool _isFTUVisible = false;
        private bool _isPermissionVisible = false;
        private bool _isPairVisible = false;
        private bool _isEOLVisible = false;

        private FTUViewModel _ftuViewModel = null;
        private EOLViewModel _eolViewModel = null;
        private HowItWorksViewModel _howItWorksViewModel = null;
        
        // main content
        private ImageGridViewModel _imageGridViewModel = null;
        private bool _isImageGridVisible = true;

        /// <summary>
        /// Starts with the first-use screen only on the first launch, and clears the flag at once
        /// so later launches skip it even if this one is closed early.
        /// </summary>
        public MainViewModel()
        {
            IsFTUVisible = SettingsService.FirstRun;
            SettingsService.FirstRun = false;

            GalleryProxy.Instance.OnConnection += OnConnectionStatusChange;
            GalleryProxy.Instance.OnDarkModeChange += OnDarkModeChange;
            GalleryProxy.Instance.OnEOLStatusChange += OnEOLStatusChange;
            ImageService.Instance.OnPaired += new OnPairedChange(OnNotifyPaired);
            // Applies the end-of-support status already stored before any change event arrives.
            UpdateEOLVisibility();
        }

        public void CanCloseWindow(Action closeAction)
        {
            // Throws if the grid view model was never requested through ImageGridViewModel,
            // because the field is only filled by that getter.
            _imageGridViewModel.CanCloseWindow(closeAction);
        }

        #region overlay visibilities
        public bool IsFTUVisible
        {
            get
            {
                return _isFTUVisible;
            }

            set
            {
                Set(ref _isFTUVisible, value);
                UpdateImageGridVisibility();
            }
        }

        public bool IsPermissionVisible
        {
            get
            {
                return _isPermissionVisible;
            }

            set
            {
                Set(ref _isPermissionVisible, value);
                UpdateImageGridVisibility();
            }
        }

        public bool IsPairVisible
        {
            get
            {
                return _isPairVisible;
            }

            set
            {
                Set(ref _isPairVisible, value);
                UpdateImageGridVisibility();
            }
        }

        public bool IsEOLVisible
        {
            get
            {
                return _isEOLVisible;
            }

            set
            {
                Set(ref _isEOLVisible, value);
                UpdateImageGridVisibility();
            }
        }
        #endregion

        public bool IsImageGridVisible
        {
            get
            {
                return _isImageGridVisible;
            }

            set
            {
                Set(ref _isImageGridVisible, value);
            }
        }

        // the image grid is visible only while no overlay control is shown, so we need to update it
        // as we go.
        private void UpdateImageGridVisibility()
        {
            // An open tutorial counts as an overlay as well, so the grid stays hidden until
            // HowItWorksViewModel is set back to null.
            IsImageGridVisible = (!IsEOLVisible && !IsPairVisible && !IsPermissionVisible && !IsFTUVisible && _howItWorksViewModel == null);
        }

        private void UpdateEOLVisibility()
        {
            // The end-of-support overlay is raised at most once per run, so dismissing it is not
            // undone by later status events; the blocking flag is still refreshed each time.
            if (!_isEOLAlreadyShown)
            {
                IsEOLVisible = SettingsService.EOLStatus == EOLStatus.NonBlocking || SettingsService.EOLStatus == EOLStatus.Blocking;
                if (IsEOLVisible)
                {
                    _isEOLAlreadyShown = true;
                }
            }

            // Reading EOLViewModel here creates it on first use and hooks up the OK handler.
            EOLViewModel.IsBlocking = SettingsService.EOLStatus == EOLStatus.Blocking;
            UpdateImageGridVisibility();
        }

        #region view model constructors
        public FTUViewModel FTUViewModel
        {
            get
            {
                if (_ftuViewModel == null)
                {
                    _ftuViewModel = new FTUViewModel();
                    _ftuViewModel.OnLetsStart += OnLetsStartClick;
                }

                return _ftuViewModel;
            }
        }

        public EOLViewModel EOLViewModel
        {
            get
            {
                if (_eolViewModel == null)
                {
                    _eolViewModel = new EOLViewModel();
                    _eolViewModel.OnOKClick += OnOKButtonClick;
                }

                return _eolViewModel;
            }
        }

        public HowItWorksViewModel HowItWorksViewModel
        {
            get
            {
                // Creating the tutorial view model hides the grid; only the setter with null
                // brings the grid back.
                if (_howItWorksViewModel == null)
                {
                    _howItWorksViewModel = new HowItWorksViewModel(HowItWorksTabEnum.None);
                    _howItWorksViewModel.OnHide += OnHowItWorksClose;
                    UpdateImageGridVisibility();
                }

                // Every read resets the tutorial to its first tab, so any binding that reads this
                // property again restarts the tutorial.
                _howItWorksViewModel.CurrentTab = HowItWorksTabEnum.First;
                return _howItWorksViewModel;
            }

            set
            {
                Set(ref _howItWorksViewModel, value);
                UpdateImageGridVisibility();
            }
        }

        public ImageGridViewModel ImageGridViewModel
        {
            get
            {
                if (_imageGridViewModel == null)
                {
                    _imageGridViewModel = new ImageGridViewModel(OnShowHowItWorks);
                }
                return _imageGridViewModel;
            }
        }
        #endregion
        public bool ResetPopups()
        {
            return _imageGridViewModel != null && _imageGridViewModel.ResetPopups();
        }

        #region Notifications

        private void OnNotifyPaired(bool isPaired)
        {
            // Closes any open preview when the phone unpairs, because the preview would show
            // content from a link that is gone.
            if (!isPaired && _imageGridViewModel != null)
            {
                _imageGridViewModel.ExecuteHidePreviewCommand(null);
            }

            // Remembered even when the screen is not changed, so the pair screen can be shown once
            // the first-use or permission screen closes.
            _pendingPairScreen = !isPaired;

            // If FTU or Permission window are open, just store as pending, otherwise change visibility.
            if (IsFTUVisible || IsPermissionVisible)
            {
                // no need to do anything
                return;
            }

            IsPairVisible = !isPaired;
        }
        
        private void OnConnectionStatusChange(ConnectionStatus status)
        {
            // If FTU window is open, just store as pending, otherwise change visibility.
            if (IsFTUVisible)
            {
                // Store permission state to true if the phone has missing permission
                // otherwise pending will be false and it will show connection image after close of FTU window
                _pendingPerScreen = status.PeerStatus == PeerConnectionStatus.MissingPermission;
            }
            else
            {
                IsPermissionVisible = status.PeerStatus == PeerConnectionStatus.MissingPermission;

                // If we finished showing the Permission window we can show the PairWindow.
                // If we started showing Permission window, but we didn't finish
                // we need to save the pair window as pending and check it later.
                if (!IsPermissionVisible)
                {
                    IsPairVisible = _pendingPairScreen;
                }
                else
                {
                    // While the permission screen is up, the pair screen is hidden but its state
                    // is kept so it comes back after permissions are granted.
                    _pendingPairScreen = _pendingPairScreen || IsPairVisible;
                    IsPairVisible = false;
                }
            }
        }

        private void OnDarkModeChange(bool darkMode)
        {
            SettingsService.DarkMode = darkMode;
            ThemingHelper.SwitchTheme(darkMode);
        }

        private void OnEOLStatusChange()
        {
            UpdateEOLVisibility();
        }
        #endregion Notifications

        #region State Change Events
        private void OnShowHowItWorks()
        {
            // Pending screens are raised after the handler runs, so the permission or pair overlay
            // ends up above the tutorial.
            ShowHowItWorksHandler?.Invoke();

            // Permission screen should get priority from Pair screen
            // If permission window when we are waiting to show it, show it.
            // otherwise check if we are waiting to show the pair screen.
            if (_pendingPerScreen)
            {
                IsPermissionVisible = true;
                _pendingPerScreen = false;
                return;
            }

            // The pair flag stays set while the phone is unpaired: later status events read it.
            if (_pendingPairScreen)
            {
                IsPairVisible = true;
            }
        }

        private void OnHowItWorksClose()
        {
            Analytics.Instance.TutorialClosed();
            HideHowItWorksHandler?.Invoke();
        }

        private void OnLetsStartClick()
        {
            // First-use is hidden before the tutorial opens so the pending permission or pair
            // screen can take over.
            IsFTUVisible = false;

            Analytics.Instance.TutorialOpened(AnalyticsOpEnum.firstTimeUse);

            OnShowHowItWorks();
        }

        private void OnOKButtonClick()
        {
            IsEOLVisible = false;
            Analytics.Instance.EOLDismissed();
        }
        #endregion
    }
}
