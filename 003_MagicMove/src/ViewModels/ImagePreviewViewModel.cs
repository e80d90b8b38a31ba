/*
 * Backs the full-screen preview. It holds the photo collection and the selected photo, moves the
 * selection one step with the Previous and Next commands, and sets CanSlideImageLeft and
 * CanSlideImageRight from where the selection sits. Every selection change goes through
 * SetSelectedPhoto, which records analytics and recomputes both flags. updatePhotos reuses it
 * after the list is replaced, keeping the current photo if the new list still has it and falling
 * back to the first one otherwise.
 */
using MagicMove.MVVM;
using MagicMove.Models;
using MagicMove.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    class ImagePreviewViewModel : ViewModelBase
    {
        #region members

        /// <summary>
        /// Bound to the previous button; false when the selection is the first photo.
        /// </summary>
        private bool _canSlideImageLeft;
        private bool _canSlideImageRight;
        private PhotoModel _selectedPhoto;
        private ObservableCollection<PhotoModel> _photos;

        #endregion

        #region C'tor

        public ImagePreviewViewModel()
        {
            PreviousImageCommand = new RelayCommand(p => { ExecutePreviousImageCommand(p); });
            NextImageCommand = new RelayCommand(p => { ExecuteNextImageCommand(p); });
        }
        #endregion


        #region Public Properties

        public bool CanSlideImageLeft
        {
            get => _canSlideImageLeft;

            set => Set(ref _canSlideImageLeft, value);
        }

        public bool CanSlideImageRight
        {
            get => _canSlideImageRight;

            set => Set(ref _canSlideImageRight, value);
        }

        public PhotoModel SelectedPhoto
        {
            get => _selectedPhoto;

            // Every assignment is logged, including one that does not change the selection.
            set
            {
                GalleryProxy.Instance.Log("Image opened to preview from MM");
                Set(ref _selectedPhoto, value);
            }
        }

        public ObservableCollection<PhotoModel> Photos
        {
            get => _photos;

            set => Set(ref _photos, value);
        }
        #endregion


        #region Commands
        public ICommand PreviousImageCommand { get; private set; }
        public ICommand NextImageCommand { get; private set; }

        public void ExecutePreviousImageCommand(object p)
        {
            try
            {
                // IndexOf gives -1 when the selection is not in the list, so the check below stops
                // at both the first photo and a missing one.
                int idx = Photos.IndexOf(SelectedPhoto);
                if (idx <= 0)
                {
                    // Shouldn't happen, but - issue
                    return;
                }
                SetSelectedPhoto(Photos[idx - 1], false);
                GalleryProxy.Instance.Log("Previous button clicked in preview");
            }
            catch (Exception e)
            {
                GalleryProxy.Instance.Log(LogLevel.err, $"Caught ex={e}", "ExecutePreviousImageCommand");
            }
        }

        public void ExecuteNextImageCommand(object p)
        {
            try
            {
                // Example: with 3 photos and idx 2 the selection is already last, so nothing
                // moves; -1 means it is not in the list.
                int idx = Photos.IndexOf(SelectedPhoto);
                if (idx < 0 || idx >= Photos.Count - 1)
                {
                    // Shouldn't happen, but - issue
                    return;
                }

                SetSelectedPhoto(Photos[idx + 1], false);
                GalleryProxy.Instance.Log("Next button clicked in preview");
            }
            catch (Exception e)
            {
                GalleryProxy.Instance.Log(LogLevel.err, $"Caught ex={e}", "ExecuteNextImageCommand");
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// With an empty list this returns early and keeps the previous selection and slide flags.
        /// fromThumbnail only chooses which analytics source is recorded.
        /// </summary>
        public void SetSelectedPhoto(PhotoModel photoModel, bool fromThumbnail)
        {
            if (Photos.Count == 0) 
            {
                return;
            }

            GC.Collect();
            
            //Assigning new selection
            SelectedPhoto = photoModel;

            if (fromThumbnail)
            {
                Analytics.Instance.PreviewImageShown(AnalyticsOpEnum.thumbnail);
            }
            else
            {
                Analytics.Instance.PreviewImageShown(AnalyticsOpEnum.nextPrevPreviewButtons);
            }
            
            // The selected image is the first in the list
            if (Photos.First() == SelectedPhoto)
            {
                CanSlideImageLeft = false;
            }
            else
            {
                CanSlideImageLeft = true;
            }

            // The selected image is the last in the list
            if (Photos.Last() == SelectedPhoto)
            {
                CanSlideImageRight = false;
            }
            else
            {
                CanSlideImageRight = true;
            }
        }

        /// <summary>
        /// The selection is kept when the new list holds an equal photo, otherwise the first photo
        /// is used; this is recorded as a thumbnail opening.
        /// </summary>
        public void updatePhotos(ObservableCollection<PhotoModel> photos)
        {
            Photos = photos;

            // Check if we should update the current photo
            PhotoModel photo = photos.FirstOrDefault(p => p.Equals(_selectedPhoto));
            if (photo == null)
            {
                photo = Photos.FirstOrDefault();
            }
            // Update internal state
            SetSelectedPhoto(photo, true);
        }
        #endregion
    }
}
