/*
 * Contract for the tray icon: its lifetime, the UWP window state, an old-product balloon and two
 * quit events.
 */
using System;

namespace Brimerix.WebPhoneClient.TrayIcon
{
    public interface ITrayIconMediator
    {
        event Action QuitClicked;
        event Action<bool> QuitApp;

        void SetUwpWindowOpen(bool uwpWindowOpen);
        void ShowClosedOldProductBalloon();
        void Start();
        void Stop();
    }
}
