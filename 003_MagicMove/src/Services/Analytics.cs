using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace MagicMove.Services
{
    /// <summary>
    /// The usage events of the window. Each is named after its method and handed to the plugin
    /// through GalleryProxy.SendAnalytics, with its details as parameters.
    /// </summary>
    public class Analytics
    {
        private const string ORIGIN = "origin";

        public static Analytics Instance { get; } = new Analytics();

        private Analytics()
        {
        }

        public void OpenGallery(AnalyticsOpEnum origin) => Send(Origin(origin));

        public void FAQClicked() => Send(null);

        public void TutorialOpened(AnalyticsOpEnum origin) => Send(Origin(origin));

        public void TutorialClosed() => Send(null);

        public void TransferToPhoneInitiated(AnalyticsOpEnum origin) => Send(Origin(origin));

        public void TransferCanceled(AnalyticsOpEnum origin) => Send(Origin(origin));

        public void PreviewImageShown(AnalyticsOpEnum origin) => Send(Origin(origin));

        public void ImageDragOut() => Send(null);

        public void EOLDismissed() => Send(null);

        /// <summary>
        /// origin is where the show came from (a key, a tap...); isFtuVisible tells whether the
        /// first-use screen was up.
        /// </summary>
        public void WindowOpened(string origin, bool isFtuVisible)
        {
            Send(new Dictionary<string, string> { { ORIGIN, origin }, { "isFtuVisible", isFtuVisible.ToString() } });
        }

        public void WindowMinimized() => Send(null);

        public void WindowClosed() => Send(null);

        /// <summary>The window was asked for through the key alias.</summary>
        public void AliasActivated() => Send(null);

        private static Dictionary<string, string> Origin(AnalyticsOpEnum origin)
        {
            return new Dictionary<string, string> { { ORIGIN, origin.ToString() } };
        }

        private static void Send(Dictionary<string, string> param, [CallerMemberName] string name = "")
        {
            GalleryProxy.Instance.SendAnalytics(name, param);
        }
    }
}
