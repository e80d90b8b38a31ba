/*
 * Backs the pairing-required screen. Its one command asks GalleryProxy to open the companion app
 * on the Gallery tab, then records the click with Analytics under pairingRequiredClicked.
 */
using MagicMove.MVVM;
using MagicMove.Services;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    class PairViewModel : ViewModelBase
    {
        public PairViewModel()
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

            Analytics.Instance.OpenGallery(AnalyticsOpEnum.pairingRequiredClicked);
        }
    }
}
