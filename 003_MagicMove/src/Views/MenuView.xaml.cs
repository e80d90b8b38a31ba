/*
 * Loads the menu's XAML, creates and logs an automation peer for each of five named elements, then
 * registers the view's merged resource dictionaries with the theming helper.
 */
using System.Windows.Automation.Peers;
using MagicMove.Services;
using MagicMove.Utils;

namespace MagicMove.Views
{
    public partial class MenuView
    {
        public MenuView()
        {
            GalleryProxy.Instance.LogFunction();

            InitializeComponent();

            // These calls follow InitializeComponent because the named element fields are set only
            // once the XAML has loaded.
            CreateAutomationPeer(AddToPhone, nameof(AddToPhone));
            CreateAutomationPeer(OpenGallery, nameof(OpenGallery));
            CreateAutomationPeer(OpenSettings, nameof(OpenSettings));
            CreateAutomationPeer(OpenSupport, nameof(OpenSupport));
            CreateAutomationPeer(HowItWorks, nameof(HowItWorks));

            ThemingHelper.Add(GetType().Name, Resources.MergedDictionaries);
        }

        private void CreateAutomationPeer(System.Windows.UIElement element, string elementName)
        {
            // A null element gets no peer and no log entry.
            if (element == null)
                return;

            AutomationPeer automationPeer = UIElementAutomationPeer.CreatePeerForElement(element);
            // If no peer is returned, the null-conditional call keeps this from throwing and the
            // class name logs as empty.
            GalleryProxy.Instance.Log(
                $"Created automation peer for {elementName}, class name={automationPeer?.GetClassName()}");
        }
    }
}
