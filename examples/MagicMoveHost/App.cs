using System;
using System.IO;
using System.Windows;
using Brimerix.Factory;
using Brimerix.Threading;
using Brimerix.UiCommon;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using MagicMove.Services;
using MagicMoveLogic;
using MagicMoveLogic.Triggers;
using MagicTap;

namespace MagicMoveHost
{
    /// <summary>
    /// Does the host's part for MagicMove and no more: registers its classes, hands in the plugin,
    /// verifies and runs the magic-key command as the main app would send it, and starts the tap
    /// trigger.
    /// Arguments: [working folder] [outbox folder].
    /// </summary>
    public class App : Application
    {
        private readonly string[] _args;

        public App(string[] args)
        {
            _args = args;
            // Closing MagicMove only hides it, so the host ends when it is told to.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            new App(args).Run();
        }

        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MagicMoveHost");
            string workingFolder = _args.Length > 0 ? _args[0] : Path.Combine(root, "LocalState", "Photos");
            string outbox = _args.Length > 1 ? _args[1] : Path.Combine(root, "Outbox");

            var container = new WindsorContainer();
            var factory = new WindsorClassFactory(container);
            container.Register(
                Component.For<IClassFactory>().Instance(factory),
                Component.For<IGalleryPlugin>().Instance(new GalleryPluginStandIn(workingFolder, outbox)),
                Component.For<IEllipticLabsRpcInterop>().ImplementedBy<TapSensorServiceStandIn>(),
                Component.For<MagicMoveUiManager, IMagicMoveWindow>().ImplementedBy<MagicMoveUiManager>(),
                Component.For<MagicMoveCommandVerifier>(),
                Component.For<MagicMoveCommandHandler>(),
                Component.For<ITapSensorTrigger>().ImplementedBy<EllipticLabsSensor>(),
                Component.For<IMagicMoveTrigger>().ImplementedBy<MagicMoveTriggerHandler>());

            // The window is built on this thread's queue: a failure there reaches only this event.
            MainThreadDispatcher.ExceptionOccurredEvent += (sender, args) => Logger.Log(level_enum.err, $"MagicMove failed on the UI thread: {args.ExceptionObject}");

            // The main app tells the host that the key is allowed and sends the magic-key command,
            // plugin "mm" with action "active"; the plugin tells whether the phone is connected.
            factory.Resolve<MagicMoveUiManager>();
            SettingsService.IsKeyAllowed = true;
            if (factory.Resolve<MagicMoveCommandVerifier>().Verify("mm", "active"))
            {
                bool fgConnected = factory.Resolve<IGalleryPlugin>().GetConnectionStatus().PeerStatus == PeerConnectionStatus.Connected;
                factory.Resolve<MagicMoveCommandHandler>().Handle("", fgConnected);
            }

            IMagicMoveTrigger trigger = factory.Resolve<IMagicMoveTrigger>();
            // Taps arrive on a pool thread; the window is made on this one.
            trigger.TapTriggered += () => Dispatcher.InvokeAsync(() => factory.Resolve<IMagicMoveWindow>().ShowUI("tap"));
            Logger.Log($"Tap trigger started: {await trigger.StartTap()}");
        }
    }
}
