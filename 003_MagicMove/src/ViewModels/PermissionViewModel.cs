/*
 * Matches the pairing screen except for the Analytics operation: the command opens the companion
 * app's Gallery tab through GalleryProxy, then records the click under permissionRequiredClicked.
 */
using MagicMove.MVVM;
using MagicMove.Services;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    class PermissionViewModel : ViewModelBase
    {
        public PermissionViewModel()
        {
            LetsStartCommand = new RelayCommand((p) =>
            {
                ExecuteLetsStartCommand(p);
            });
        }

        /// <summary>
        /// open the gallery tab of the companion app
        /// </summary>
        public ICommand LetsStartCommand { get; private set; }

        private void ExecuteLetsStartCommand(object p)
        {
            GalleryProxy.Instance.OpenUnison(UnisonTabs.Gallery);
            Services.Analytics.Instance.OpenGallery(AnalyticsOpEnum.permissionRequiredClicked);
        }
    }
}
