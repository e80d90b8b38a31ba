using MagicMove.Enums;
using MagicMove.MVVM;
using MagicMove.Services;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    /// <summary>
    /// Handles the selected menu entry and closes the menu; sending files to the phone and showing
    /// the tutorial are passed on to the owner through delegates.
    /// </summary>
    class MenuViewModel : ViewModelBase
    {
        // Delegates
        public delegate void CloseMenuDelegate();
        public delegate void ShowHowItWorksDelegate();
        public delegate bool UploadFilesDelegate(string[] files);

        // private
        private readonly CloseMenuDelegate _closeMenu;
        private readonly ShowHowItWorksDelegate _showHowItWorks;
        private readonly UploadFilesDelegate _uploadFiles;

        private static string SUPPORT_WEB_LINK = "https://help.example/support/articles/software.html";

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuViewModel(CloseMenuDelegate closeMenu, ShowHowItWorksDelegate showHowItWorks, UploadFilesDelegate uploadFiles)
        {
            _closeMenu = closeMenu;
            _showHowItWorks = showHowItWorks;
            _uploadFiles = uploadFiles;

            OnMenuEntry = new RelayCommand((p) => { ExecuteOnMenuEntryCommand(p); });
        }

        #region menu entry selection

        // the command will be fired on every entry in the menu, To see the index to ID
        // mapping, look int the XAML
        public ICommand OnMenuEntry { get; private set; }

        // the command checks the selected enty ID and handle it
        // all the except for the 'Add To Phone' occur synchronously
        // adding to phone opens a dialq window, and in this case the menu window
        // will be closed only after the selected files get uploaded.
        private void ExecuteOnMenuEntryCommand(object p)
        {
            // The command parameter must unbox to MenuOptionsEnum, otherwise the cast throws;
            // unknown values just close the menu.
            switch ((MenuOptionsEnum)p)
            {
                case MenuOptionsEnum.AddToPhone:
                    SelectFile();
                    break;
                case MenuOptionsEnum.OpenGallery:
                    Analytics.Instance.OpenGallery(AnalyticsOpEnum.hamburgerMenu);
                    GalleryProxy.Instance.OpenUnison(UnisonTabs.Gallery);
                    break;
                case MenuOptionsEnum.OpenSettings:
                    GalleryProxy.Instance.OpenUnison(UnisonTabs.Settings);
                    break;
                case MenuOptionsEnum.OpenSupport:
                    Analytics.Instance.FAQClicked();
                    // UseShellExecute lets the shell open the URL in the default browser.
                    Process.Start(new ProcessStartInfo(SUPPORT_WEB_LINK) { UseShellExecute = true });
                    break;
                case MenuOptionsEnum.HowItWorks:
                    if (_showHowItWorks != null)
                    {
                        Analytics.Instance.TutorialOpened(AnalyticsOpEnum.hamburgerMenu);
                        _showHowItWorks.Invoke();
                    }
                    break;
            }

            // it is possible that after the entry handle we will still want to show the menu,
            // but for now we want ot close it.
            _closeMenu?.Invoke();
        }

        /// <summary>
        /// Add to Phone implementation
        /// </summary>
        private void SelectFile()
        {
            var dialog = new OpenFileDialog();

            // Set filter for file extension and default file extension
            dialog.Filter = "Image files (*.png;*.jpeg;*.jpg;*.heic)|*.png;*.jpeg;*.jpg;*.heic";
            dialog.Multiselect = true;
            // Display OpenFileDialog by calling ShowDialog method
            bool? result = dialog.ShowDialog();

            // Upload the selected files
            if (result == true)
            {
                Analytics.Instance.TransferToPhoneInitiated(AnalyticsOpEnum.hamburgerMenu);
                // Not null-checked, unlike the other delegates, so a null upload callback throws
                // here; its return value is ignored.
                _uploadFiles(dialog.FileNames);
            }
        }

        #endregion
    }
}
