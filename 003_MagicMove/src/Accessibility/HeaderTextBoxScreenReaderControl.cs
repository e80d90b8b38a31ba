/*
 * A TextBox made to read as a heading. The constructor makes it read-only, wrapped, borderless and
 * without a background. Its automation peer reports the Header control type, so UI Automation
 * clients see a header while the text stays selectable.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

namespace MagicMove.Accessibility
{
    /// <summary>
    /// Read-only text that takes focus and that screen readers announce as a heading.
    /// </summary>
    public class HeaderTextBoxScreenReaderControl : TextBox
    {
        public HeaderTextBoxScreenReaderControl()
        {
            IsReadOnly = true;
            TextWrapping = TextWrapping.Wrap;
            BorderThickness = new Thickness(0);
            Background = null;
            // A resource reference rather than a fixed brush, so the text colour follows the
            // ForegroundBrush resource when that changes.
            SetResourceReference(ForegroundProperty, "ForegroundBrush");
        }

        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new HeaderPeer(this);
        }

        private class HeaderPeer : TextBoxAutomationPeer
        {
            public HeaderPeer(TextBox owner) : base(owner)
            {
            }

            protected override AutomationControlType GetAutomationControlTypeCore()
            {
                return AutomationControlType.Header;
            }
        }
    }
}
