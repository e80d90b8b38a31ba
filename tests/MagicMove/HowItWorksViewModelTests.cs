/*
 * Runs the how-it-works tutorial forward and back for each combination of the MagicMoveAllowed and
 * MagicTapAllowed settings. First and Second always show. Third appears only when the key is
 * allowed, and Fourth only when tap is allowed, as the InlineData rows expect.
 */
using System.Collections.Generic;
using System.Linq;
using MagicMove.Enums;
using MagicMove.Properties;
using MagicMove.ViewModels;
using Xunit;

namespace MagicMove.Tests
{
    public class HowItWorksViewModelTests
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();

        [Theory]
        [InlineData(true, true, "First Second Third Fourth")]
        [InlineData(true, false, "First Second Third")]
        [InlineData(false, true, "First Second Fourth")]
        [InlineData(false, false, "First Second")]
        public void NextAndBackWalkTheSlidesTheSettingsAllowAndNextOnTheLastCloses(bool keyAllowed, bool tapAllowed, string slides)
        {
            _plugin.Settings["MagicMoveAllowed"] = keyAllowed;
            _plugin.Settings["MagicTapAllowed"] = tapAllowed;
            var tutorial = new HowItWorksViewModel(HowItWorksTabEnum.First);
            int hidden = 0;
            tutorial.OnHide += () => hidden++;

            var shown = new List<(HowItWorksTabEnum Tab, string Next)>();
            // Next is pressed until OnHide fires, so the list ends with the last slide shown.
            // Pressing Next on that slide closes the tutorial instead of moving on.
            while (hidden == 0)
            {
                shown.Add((tutorial.CurrentTab, tutorial.NextButtonText));
                tutorial.NextScreenCommand.Execute(null);
            }

            Assert.Equal(slides, string.Join(" ", shown.Select(s => s.Tab)));
            // Every slide but the last labels its button with how_btn_next, and the last uses
            // how_btn_got_it.
            Assert.All(shown.Take(shown.Count - 1), s => Assert.Equal(Resource.how_btn_next, s.Next));
            Assert.Equal(Resource.how_btn_got_it, shown.Last().Next);

            var back = new List<HowItWorksTabEnum>();
            while (tutorial.CanGoBack)
            {
                tutorial.PreviousScreenCommand.Execute(null);
                back.Add(tutorial.CurrentTab);
            }
            // Back retraces the forward path without the slide it starts on. For example, First
            // Second Fourth gives Second, then First.
            Assert.Equal(shown.Select(s => s.Tab).Reverse().Skip(1), back);
        }
    }
}
