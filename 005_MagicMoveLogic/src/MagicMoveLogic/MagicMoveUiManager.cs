/*
 * Owns the single main window and routes all its work through the main-thread dispatcher. ShowUI
 * creates the window lazily, then shows it and brings it to the front. A user close is cancelled
 * and turned into a hide, so the same instance is reused. Stop detaches that Closing handler so
 * the window really closes, and the field is reset so the next ShowUI builds a new window. The
 * constructor subscribes to the plugin's connection status, so a hidden window is torn down when
 * the peer unpairs.
 */
using System.Windows;
using MagicMove;
using MagicMove.Views;
using Brimerix.Threading;
using Brimerix.UiCommon;
using Brimerix.Factory;
using Brimerix.Os;
using MagicMoveLogic.Triggers;
using MagicMove.Services;

namespace MagicMoveLogic
{
    public class MagicMoveUiManager : IMagicMoveWindow
    {
        private readonly IClassFactory _factory;
        /// <summary>
        /// Created by ShowUI on the dispatcher and set back to null by Stop. Hiding leaves it alive
        /// for reuse.
        /// </summary>
        private MainView _magicMoveMainView;
        private readonly IGalleryPlugin _plugin;

        public MagicMoveUiManager(IClassFactory factory)
        {
            Logger.LogFunction();
            _factory = factory;

            _plugin = factory.Resolve<IGalleryPlugin>();
            _plugin.ConnectionStatusChanged += Plugin_ConnectionStatusChanged;

            GalleryProxy.Create(_plugin);
        }

        public void Stop()
        {
            Logger.LogFunction();

            if (_magicMoveMainView != null)
            {
                Logger.Log("Closing MagicMove window");
                // The handler must be detached first, or MagicMoveMainView_Closing would cancel
                // this Close and only hide the window.
                _magicMoveMainView.Closing -= MagicMoveMainView_Closing;
                _magicMoveMainView.Close();
                _magicMoveMainView = null;
            }
        }

        public bool ShowUI(string origin)
        {
            // ShowUI returns true at once, before the queued work has created or shown the window.
            MainThreadDispatcher.InvokeAsync(() =>
            {
                if (_magicMoveMainView == null)
                {
                    Logger.LogKpi("Creating MainView window");
                    CreateWindow();
                }

                _factory.Resolve<IGalleryPlugin>().RefreshWebRTC();

                _magicMoveMainView.SetShowOrigin(origin);

                Logger.LogKpi("Showing MainView window");
                _magicMoveMainView.Show();
                _magicMoveMainView.Activate();

                // if was minimized - restore
                if (_magicMoveMainView.WindowState == WindowState.Minimized)
                {
                    _magicMoveMainView.WindowState = WindowState.Normal;
                }

                // Switching Topmost on and then off raises the window above others once without
                // leaving it pinned on top.
                _magicMoveMainView.Topmost = true;
                _magicMoveMainView.Topmost = false;


            }, true);

            return true;
        }

        public bool HideUI()
        {
            // When no window exists nothing is queued, and the call still returns true.
            if (_magicMoveMainView != null)
            {
                MainThreadDispatcher.InvokeAsync(() =>
                {
                    _magicMoveMainView.Hide();

                }, true);
            }
            return true;
        }

        public bool IsMagicMoveUiOpen()
        {
            // The result is false when the window was never created, was stopped, or is only
            // hidden.
            Logger.Log($"Visible={_magicMoveMainView?.IsVisible}");
            return (_magicMoveMainView != null && _magicMoveMainView.IsVisible);
        }

        private void CreateWindow()
        {
            _magicMoveMainView = new MainView();
            _magicMoveMainView.Closing += MagicMoveMainView_Closing;
        }

        private void MagicMoveMainView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Logger.LogFunction();

            // Cancelling keeps the instance and its state for the next ShowUI. Only Stop, which
            // removes this handler, truly closes it.
            e.Cancel = true;
            _magicMoveMainView.Hide();
        }

        private void Plugin_ConnectionStatusChanged(object sender, ConnectionArgs e)
        {
            // CR20290104 - when Paired status changed to unpaired, the MagicMove window may still be open in background.
            // The next time it is opened, it will still have the old pair's video.
            // To prevent that, close the window and release resources if it's hidden
            if (e.Status.PeerStatus == PeerConnectionStatus.Unpaired &&
                _magicMoveMainView != null &&
                _magicMoveMainView.Visibility != Visibility.Visible)
            {
                Logger.Log("Peer unpaired, closing hidden MagicMove window");
                // After Stop the field is null, so the next ShowUI creates a fresh window.
                Stop();
            }
        }
    }
}
