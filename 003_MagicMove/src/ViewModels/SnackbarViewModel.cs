/*
 * Holds a snackbar's message, its optional link and the tab to open, plus a running count of
 * uploaded photos. SetUploadMsg adds each batch to that count and shows a singular or plural
 * message. If the total would pass ImageGridViewModel.MAX_FILES_IN_UPLOAD, it shows the limit
 * message instead and returns false. The open command opens the companion app on TabToOpen, then
 * raises OnClose, the same event the close command raises.
 */
using MagicMove.MVVM;
using MagicMove.Properties;
using MagicMove.Services;
using System.Windows.Input;
using static MagicMove.Utils.Events;

namespace MagicMove.ViewModels
{
    class SnackbarViewModel : ViewModelBase
    {
        public event Notify OnClose;

        public ICommand OnCloseCommand { get; private set; }
        public SnackbarViewModel()
        {
            OnCloseCommand = new RelayCommand((p) =>
            {
                ExecuteOnCloseCommand(p);
            });
            OpenExternalGallery = new RelayCommand((p) =>
            {
                ExecuteOpenExternalGalleryCommand(p);
            });
        }

        private string _message = string.Empty;
        public string Message
        {
            get { return _message; }
            set { Set(ref _message, value); }
        }
        private string _link = string.Empty;
        public string Link
        {
            get { return _link; }
            set { Set(ref _link, value); }
        }

        public UnisonTabs TabToOpen { get; set; } = UnisonTabs.Gallery;


        public ICommand OpenExternalGallery { get; set; }

        private void ExecuteOnCloseCommand(object p)
        {
            OnClose?.Invoke();
        }
        private void ExecuteOpenExternalGalleryCommand(object p)
        {
            GalleryProxy.Instance.OpenUnison(TabToOpen);
            OnClose?.Invoke();
        }

        /// <summary>
        /// The check uses the total after adding, so a batch that lands exactly on the limit is
        /// accepted; a rejected batch leaves _totalUploadNum unchanged.
        /// </summary>
        public bool SetUploadMsg(int uploadedPhotos)
        {
            if (_totalUploadNum + uploadedPhotos > ImageGridViewModel.MAX_FILES_IN_UPLOAD)
            {
                SetNoUpload();
                return false;
            }

            _totalUploadNum += uploadedPhotos;

            // Example: a batch of 1 shows the single message, and a later batch of 2 shows the
            // plural one formatted with 3.
            if (_totalUploadNum == 1)
            {
                Message = Resource.snack_upload_single;
            }
            else
            {
                Message = string.Format(Resource.snack_upload, _totalUploadNum);
            }

            TabToOpen = UnisonTabs.Gallery;

            return true;
        }
        public void SetNoUpload()
        {
            TabToOpen = UnisonTabs.Gallery;
            Message = string.Format(Resource.snack_can_not_upload, ImageGridViewModel.MAX_FILES_IN_UPLOAD);
        }

        /// <summary>
        /// Leaves the upload count as it is; a later SetUploadMsg still adds to the earlier total
        /// and sets TabToOpen back to Gallery.
        /// </summary>
        public void SetUnsupported(int numOfFiles, bool supportedByApp)
        {
            TabToOpen = UnisonTabs.FileTransfer;
            Message = string.Format(Resource.snack_unsupported, numOfFiles);

            if (supportedByApp)
            {
                Link = Resource.snack_link;
            }
            else
            {
                Link = string.Empty;
            }
        }

        /// <summary>
        /// The only place the running count returns to zero.
        /// </summary>
        public void Reset()
        {
            TabToOpen = UnisonTabs.Gallery;
            Message = string.Empty;
            Link = string.Empty;

            _totalUploadNum = 0;
        }

        private int _totalUploadNum = 0;
    }
}
