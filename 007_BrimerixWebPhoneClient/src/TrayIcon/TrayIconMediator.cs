using System;
using System.Windows.Forms;
using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.Properties;

namespace Brimerix.WebPhoneClient.TrayIcon
{
    /// <summary>
    /// The notification area icon: it shows while the client is connected, opens the client and
    /// quits from its menu, and shows the balloon that the old product was closed.
    /// </summary>
    public class TrayIconMediator : ITrayIconMediator
    {
        private const int BALLOON_TIMEOUT = 5000;

        private readonly NotifyIcon _notifyIcon;
        private bool _uwpWindowOpen;

        public event Action QuitClicked;
        public event Action<bool> QuitApp;

        public TrayIconMediator()
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(Resources.MenuOpen, null, (sender, args) => UwpProcessController.CreateProcess());
            menu.Items.Add(Resources.MenuQuit, null, (sender, args) => OnQuitClicked());

            _notifyIcon = new NotifyIcon
            {
                Icon = new System.Drawing.Icon(typeof(TrayIconMediator).Assembly.GetManifestResourceStream("Brimerix.WebPhoneClient.TrayIcon.ico")),
                Text = Resources.TrayIconBalloonTitle,
                ContextMenuStrip = menu,
            };
        }

        public void SetUwpWindowOpen(bool uwpWindowOpen)
        {
            _uwpWindowOpen = uwpWindowOpen;
        }

        public void ShowClosedOldProductBalloon()
        {
            _notifyIcon.ShowBalloonTip(BALLOON_TIMEOUT, Resources.TrayIconBalloonTitle, Resources.TrayIconBalloonClosedOldProductText, ToolTipIcon.Info);
        }

        public void Start()
        {
            Logger.LogFunction();
            _notifyIcon.Visible = true;
        }

        public void Stop()
        {
            Logger.LogFunction();
            _notifyIcon.Visible = false;
        }

        /// <summary>
        /// With the client's window open, the client is quit too; a client in the background has
        /// no window to close and goes with the app service connection.
        /// </summary>
        private void OnQuitClicked()
        {
            Logger.Log($"uwpWindowOpen={_uwpWindowOpen}");
            QuitClicked?.Invoke();
            QuitApp?.Invoke(_uwpWindowOpen);
        }
    }
}
