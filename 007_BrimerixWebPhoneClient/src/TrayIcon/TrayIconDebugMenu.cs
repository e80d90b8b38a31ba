using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.ContextMenu;
using System.Windows.Forms;
using Brimerix.Common.Diagnostics;
using Brimerix.Logging;
using Brimerix.Swig.ArmLink;
using Brimerix.WebPhoneClient.Settings;
using Brimerix.Common;
using Brimerix.Protocol.NamedPipeRPC;
using Brimerix.NamedPipeRPC.Adapter;
using Brimerix.NamedPipeRPC.Peer;

namespace Brimerix.WebPhoneClient.TrayIcon
{
    /// <summary>
    /// Has no members; keeps the tray-icon debug menu type in place.
    /// </summary>
    public class TrayIconDebugMenu
    {
    }
}
