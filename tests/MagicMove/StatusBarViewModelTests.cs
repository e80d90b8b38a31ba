/*
 * Drives StatusBarViewModel with transfer events from the fake plugin. It checks the bar's texts,
 * its visibility flags and the actions it reports to its owner. The owner callback receives an
 * action and a file count, which are recorded in _actions.
 */
using System.Collections.Generic;
using MagicMove.Properties;
using MagicMove.Services;
using MagicMove.Utils.Enums;
using MagicMove.ViewModels;
using Xunit;

namespace MagicMove.Tests
{
    public class StatusBarViewModelTests
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();
        private readonly List<(StatusBarEnum, int)> _actions = new List<(StatusBarEnum, int)>();
        private readonly StatusBarViewModel _bar;

        public StatusBarViewModelTests()
        {
            _bar = new StatusBarViewModel((action, doneFiles) => _actions.Add((action, doneFiles)));
        }

        [Fact]
        public void TransferStatusesShowProgressFailuresAndCompletionWhileTheBarIsShown()
        {
            // Before Reset(true) shows the bar, transfer events leave the message empty.
            _plugin.RaiseTransfer(0, 0, 3);
            Assert.Equal(string.Empty, _bar.TransferMessage);

            _bar.Reset(true);
            // On a fresh bar, Reset(true) shows the connecting text until the first event arrives.
            Assert.Equal(Resource.status_connecting, _bar.TransferMessage);

            // The message shows the finished count, 1 of 3, and failures are counted separately on
            // the error line.
            _plugin.RaiseTransfer(1, 1, 3);
            Assert.Equal("Sending 1 of 3", _bar.TransferMessage);
            Assert.Equal("1 failed", _bar.ErrorMessage);
            Assert.True(_bar.IsUploading && _bar.IsCancelVisible && _bar.IsProgressBarVisible);

            // Shown again during the upload, the bar keeps its progress.
            _bar.Reset(true);
            Assert.Equal("Sending 1 of 3", _bar.TransferMessage);

            // Done is reached once finished plus failed equals the total, 2 + 1 = 3. The owner is
            // then told TransferDone with 3.
            _plugin.RaiseTransfer(2, 1, 3);
            Assert.Equal("Done", _bar.TransferMessage);
            Assert.Equal("2 sent", _bar.ProgressMessage);
            Assert.Equal("1 failed", _bar.ErrorMessage);
            Assert.True(_bar.IsDoneVisible);
            Assert.False(_bar.IsUploading || _bar.IsCancelVisible || _bar.IsProgressBarVisible);
            Assert.Equal(new[] { (StatusBarEnum.TransferDone, 3) }, _actions);
        }

        [Fact]
        public void CancelDoneAndMoreInfoReachTheOwnerAndTheApp()
        {
            // Cancel and Done report to the owner with a count of 0, and more info opens the
            // MoreTransferInfo tab. Done sends no analytics event.
            _bar.StatusBarCancelCommand.Execute(null);
            _bar.StatusBarDoneCommand.Execute(null);
            _bar.OpenExternalGallery.Execute(null);

            Assert.Equal(new[] { (StatusBarEnum.UserCancel, 0), (StatusBarEnum.UserDone, 0) }, _actions);
            Assert.Equal(new[] { UnisonTabs.MoreTransferInfo }, _plugin.OpenedTabs);
            Assert.Equal(new[] { ("TransferCanceled", "progressBar"), ("OpenGallery", "progressBar") },
                _plugin.Analytics.ConvertAll(a => (a.Name, a.Param["origin"])));
        }
    }
}
