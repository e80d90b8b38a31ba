/*
 * Declares an empty class with no fields or methods.
 */
using Brimerix.UiCommon;
using System.Windows.Forms;
using Brimerix.Logging;

namespace Brimerix.WebPhoneClient.TrayIcon
{
    public class TrayIconDebugMenu
    {
    }
}
