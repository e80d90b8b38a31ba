/*
 * Checks the app's entry points. The menu opens the gallery or settings tab, or calls the tutorial
 * callback, and closes itself for every entry. The pair and permission screens both open the
 * gallery. Each analytics origin shows which screen opened what.
 */
using MagicMove.Enums;
using MagicMove.Services;
using MagicMove.ViewModels;
using Xunit;

namespace MagicMove.Tests
{
    public class OpeningTheAppTests
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();

        [Fact]
        public void MenuEntriesOpenTheirTabOrTheTutorialAndCloseTheMenu()
        {
            int closed = 0, tutorials = 0;
            // The first two callbacks count menu closes and tutorial openings.
            var menu = new MenuViewModel(() => closed++, () => tutorials++, files => true);

            menu.OnMenuEntry.Execute(MenuOptionsEnum.OpenGallery);
            menu.OnMenuEntry.Execute(MenuOptionsEnum.OpenSettings);
            menu.OnMenuEntry.Execute(MenuOptionsEnum.HowItWorks);

            // OpenSettings opens its tab but sends no analytics event, and HowItWorks opens no
            // tab. Every entry closes the menu, three closes in all.
            Assert.Equal(new[] { UnisonTabs.Gallery, UnisonTabs.Settings }, _plugin.OpenedTabs);
            Assert.Equal(1, tutorials);
            Assert.Equal(3, closed);
            Assert.Equal(new[] { ("OpenGallery", "hamburgerMenu"), ("TutorialOpened", "hamburgerMenu") },
                _plugin.Analytics.ConvertAll(a => (a.Name, a.Param["origin"])));
        }

        [Fact]
        public void PairAndPermissionScreensOpenTheGalleryUnderTheirOwnOrigin()
        {
            new PairViewModel().LetsStartCommand.Execute(null);
            new PermissionViewModel().LetsStartCommand.Execute(null);

            Assert.Equal(new[] { UnisonTabs.Gallery, UnisonTabs.Gallery }, _plugin.OpenedTabs);
            Assert.Equal(new[] { "pairingRequiredClicked", "permissionRequiredClicked" },
                _plugin.Analytics.ConvertAll(a => a.Param["origin"]));
        }
    }
}
