/*
 * Checks the texts SnackbarViewModel builds for uploads and unsupported files, and its link to the
 * file transfer tab.
 */
using MagicMove.Properties;
using MagicMove.Services;
using MagicMove.ViewModels;
using Xunit;

namespace MagicMove.Tests
{
    public class SnackbarViewModelTests
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();
        private readonly SnackbarViewModel _snackbar = new SnackbarViewModel();

        [Fact]
        public void UploadMessagesCountUpToFortyFivePhotosUntilReset()
        {
            // Counts add up across calls: 1, then 39 more, makes 40. When the total would pass 45,
            // as 40 + 6 = 46, SetUploadMsg returns false, shows the limit message and doesn't
            // count those files. So 5 more still fits at exactly 45, and Reset starts the count
            // again from zero.
            Assert.True(_snackbar.SetUploadMsg(1));
            Assert.Equal("Sending 1 photo to your phone", _snackbar.Message);

            Assert.True(_snackbar.SetUploadMsg(39));
            Assert.Equal("Sending 40 photos to your phone", _snackbar.Message);

            Assert.False(_snackbar.SetUploadMsg(6));
            Assert.Equal("You can send up to 45 files at a time.", _snackbar.Message);

            Assert.True(_snackbar.SetUploadMsg(5));
            Assert.Equal("Sending 45 photos to your phone", _snackbar.Message);

            _snackbar.Reset();
            Assert.True(_snackbar.SetUploadMsg(2));
            Assert.Equal("Sending 2 photos to your phone", _snackbar.Message);
        }

        [Fact]
        public void UnsupportedFilesLinkToFileTransferOnlyWhenTheAppTakesThem()
        {
            int closed = 0;
            _snackbar.OnClose += () => closed++;

            // The link shows only when the second argument is true. Following it opens
            // FileTransfer and raises OnClose once.
            _snackbar.SetUnsupported(2, true);
            Assert.Equal("2 file(s) can't be sent as photos.", _snackbar.Message);
            Assert.Equal(Resource.snack_link, _snackbar.Link);

            _snackbar.OpenExternalGallery.Execute(null);
            Assert.Equal(new[] { UnisonTabs.FileTransfer }, _plugin.OpenedTabs);
            Assert.Equal(1, closed);

            _snackbar.SetUnsupported(1, false);
            Assert.Equal(string.Empty, _snackbar.Link);
        }
    }
}
