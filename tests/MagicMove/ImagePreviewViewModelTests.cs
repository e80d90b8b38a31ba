/*
 * Checks how ImagePreviewViewModel moves its selection through a photo list and keeps that
 * selection when the list is replaced. Photo builds a PhotoModel whose path differs only by folder
 * and whose time differs only by minute. This lets a new list hold a separate object for the same
 * photo.
 */
using System;
using System.Collections.ObjectModel;
using MagicMove.Models;
using MagicMove.ViewModels;
using Xunit;

namespace MagicMove.Tests
{
    public class ImagePreviewViewModelTests
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();
        private readonly ImagePreviewViewModel _preview = new ImagePreviewViewModel();

        private static PhotoModel Photo(string item, int minute)
        {
            return new PhotoModel($"/cache/{item}/photo.jpg", new DateTime(2024, 1, 1, 12, minute, 0));
        }

        [Fact]
        public void PreviousAndNextStayWithinThePhotosAndTellWhichWayIsOpen()
        {
            _preview.Photos = new ObservableCollection<PhotoModel> { Photo("a", 3), Photo("b", 2), Photo("c", 1) };
            _preview.SetSelectedPhoto(_preview.Photos[0], true);
            Assert.False(_preview.CanSlideImageLeft);
            Assert.True(_preview.CanSlideImageRight);

            // Previous on the first photo leaves the selection in place rather than wrapping
            // round.
            _preview.PreviousImageCommand.Execute(null);
            Assert.Same(_preview.Photos[0], _preview.SelectedPhoto);

            _preview.NextImageCommand.Execute(null);
            Assert.Same(_preview.Photos[1], _preview.SelectedPhoto);
            Assert.True(_preview.CanSlideImageLeft && _preview.CanSlideImageRight);

            // The second Next on the last photo does nothing. The analytics list has one entry for
            // the thumbnail selection and one for each Next that moved, so presses that don't move
            // send no event.
            _preview.NextImageCommand.Execute(null);
            _preview.NextImageCommand.Execute(null);
            Assert.Same(_preview.Photos[2], _preview.SelectedPhoto);
            Assert.False(_preview.CanSlideImageRight);

            Assert.Equal(new[] { "thumbnail", "nextPrevPreviewButtons", "nextPrevPreviewButtons" },
                _plugin.Analytics.ConvertAll(a => a.Param["origin"]));
        }

        [Fact]
        public void NewPhotosKeepTheSelectedPhotoOrFallBackToTheFirst()
        {
            _preview.Photos = new ObservableCollection<PhotoModel> { Photo("a", 3), Photo("b", 2) };
            _preview.SetSelectedPhoto(_preview.Photos[1], true);

            var withB = new ObservableCollection<PhotoModel> { Photo("new", 4), Photo("a", 3), Photo("b", 2) };
            // withB holds a different object for photo b, yet it becomes the selection, so
            // updatePhotos matches the old selection to an equal photo rather than by reference.
            // Once b is gone, the selection falls back to the first photo, which also disables
            // sliding left.
            _preview.updatePhotos(withB);
            Assert.Same(withB[2], _preview.SelectedPhoto);

            var withoutB = new ObservableCollection<PhotoModel> { Photo("new", 4), Photo("a", 3) };
            _preview.updatePhotos(withoutB);
            Assert.Same(withoutB[0], _preview.SelectedPhoto);
            Assert.False(_preview.CanSlideImageLeft);
        }
    }
}
