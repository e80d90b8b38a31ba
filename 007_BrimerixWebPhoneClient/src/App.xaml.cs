/*
 * Runs the desktop side of the web phone client. At startup an elevated instance only updates
 * Bluetooth drivers and exits, and a second instance passes its activation to the running one and
 * quits. The primary instance reads its arguments, resolves the app-service pipe, and sends every
 * pipe message to a fixed set of IPC handlers. It starts the tray icon and the state senders once
 * a client connects. When the connection closes it waits for the UWP process to exit and restarts
 * the app service, unless a relaunch or quit is under way.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using Brimerix.Patterns;
using Brimerix.Threading;
using Brimerix.UiCommon;
using Brimerix.WebPhoneClient.BtDriver;
using Brimerix.WebPhoneClient.Di;
using Brimerix.WebPhoneClient.Input;
using Brimerix.WebPhoneClient.Migration;
using Brimerix.WebPhoneClient.PipeAppService;
using Brimerix.WebPhoneClient.SysEvents;
using Brimerix.WebPhoneClient.TrayIcon;
using WebPhoneUniversalClient.Utils;
using Windows.Foundation.Collections;
using Brimerix.Swig.bluetooth;
using Brimerix.Swig.common;
using Brimerix.Swig.input;
using level_enum = Brimerix.UiCommon.level_enum;

namespace Brimerix.WebPhoneClient
{
    public partial class App : Application
    {
        /// <summary>
        /// Resolved in InitTrayIcon; also receives the window-open flag on every activation.
        /// </summary>
        private ITrayIconMediator _trayIcon;

        private IPipeAppServiceManager _appServiceManager;

        private BluetoothPeerManager _bluetoothPeerManager;

        private HidIpcHandler _hidIpcHandler;

        private DriverIpcHandler _hidDriverIpcHandler;

        private FeatureMonitorIpcHandler _featureMonitorIpcHandler;

        private BtDriverUpdateUtilsIpcHandler _drvUpdateIpcHandler;

        private OldProductCleaner _cleaner;

        private SystemEventSender _sysEventSender;

        private FocusAssist _focusAssist;

        private AudioStateSender _audioStateSender;
        /// <summary>
        /// Set only after the first app-service Start completes; until then OnRequestActivate
        /// refuses to restart the service.
        /// </summary>
        private bool _started;

        /// <summary>
        /// Set by the tray icon; together with _quitting it makes pending activations and reconnect
        /// polls stop early.
        /// </summary>
        private bool _willQuit = false;
        /// <summary>
        /// Guards QuitApp against running twice, and is also set when another instance already owns
        /// the session.
        /// </summary>
        private bool _quitting = false;

        private bool _uwpWindowOpen;

        /// <summary>
        /// While true, OnAppServiceClosed skips its reconnect because
        /// FeatureMonitorIpcHandler_OnWaitForUwpToCloseThenLaunch is relaunching the UWP process
        /// itself.
        /// </summary>
        private bool _restartingScheduled;

        /// <summary>
        /// In milliseconds; ReconnectAppService polls every 100 ms, so 10000 gives at most 100
        /// checks.
        /// </summary>
        private const int RELAUNCH_TIMEOUT = 10000;

        private async void AppOnStartup(object sender, StartupEventArgs e)
        {
            // Any log call before LoggerInitializer.Init re-enables the logger is dropped.
            Logger.Enabled = false;

            MainThreadDispatcher.Dispatcher = new ThreadDispatcher(Current.Dispatcher);

            Singleton<ProcessUtils>.Instance.SecureProcess();

            // The elevated branch sets the log prefix before Init so its log is named apart, then
            // exits without running anything below.
            if (ProcessSecurity.IsElevated)
            {
                Common.log_name_prefix = "elevated.";
                LoggerInitializer.Init();
                BtDriverUpdateUtils.UpdateBtDriversAsElevated();
                Shutdown();
                return;
            }

            Singleton<ProcessUtils>.Instance.InitMainThreadVerifier();

            bool ipcActivatedUwp;
            // Returns true when another instance exists; OnRequestActivate is the callback this
            // instance gets for activations sent by later launches.
            if (Singleton<ProcessUtils>.Instance.InitSingleInstanceIpc(e.Args, OnRequestActivate, out ipcActivatedUwp))
            {
                // another instance is running,  that instance will handle the situation,  quitting now
                _quitting = true;
                if (!ipcActivatedUwp)
                {
                    // Only reaches the UWP client if a process with its name is running;
                    // TerminateProcess then relaunches the alias with the launch-error argument.
                    UwpProcessController.TerminateProcess(CmdLineProtocol.COMMAND_LAUNCHERROR);
                }
                    
                Shutdown();
                return;
            }

            LoggerInitializer.Init();

            // Unhandled exceptions are logged from here on; one posted through
            // MainThreadDispatcher also quits.
            Singleton<ExceptionHandler>.Instance.QuitApp = () => QuitApp();

            // Must run before the Resolve calls below and in InitTrayIcon.
            ClassContainer.Register();

            _uwpWindowOpen = true;

            // The quit and preinstall arguments end parsing at once, so later arguments are
            // ignored. Passing true to QuitApp skips the app-service wait, which could not run yet
            // because _appServiceManager is still unresolved.
            foreach (var arg in e.Args)
            {
                if (arg.Trim() == "/startup")
                {
                    Logger.Log("Launching from BG service");
                    _uwpWindowOpen = false;
                }
                
                else if (arg.Trim() == CmdLineProtocol.COMMAND_QUIT)
                {
                    Logger.Log("Got the command line to quit");

                    QuitApp(true);
                    return;
                }
                
                else if (arg.Trim() == CmdLineProtocol.COMMAND_PREINSTALL)
                {
                    Logger.Log("Run UWP process with /preinstall flag");
                    UwpProcessController.CreateProcess(CmdLineProtocol.COMMAND_PREINSTALL);

                    QuitApp(true);
                    return;
                }
            }

            if (_uwpWindowOpen)
            {
                Logger.Log("Launched from ui");

                // Force sending initial event
                _audioStateSender?.SendUpdate();
            }

            _appServiceManager = ClassContainer.Instance().Resolve<IPipeAppServiceManager>();
            // A second ConnectionClosed handler is added below; ShutdownApp removes only this one,
            // so the reconnect logic stops while HID cleanup still runs.
            _appServiceManager.ConnectionClosed += OnAppServiceClosed;

            // Needs _uwpWindowOpen already settled by the argument loop, since it passes the flag
            // to the tray icon.
            InitTrayIcon();

            _bluetoothPeerManager = new BluetoothPeerManager();
            _bluetoothPeerManager.start(false);
            _bluetoothPeerManager.enablePeerScans(false);
            _hidIpcHandler = new HidIpcHandler(new HIDDeviceClient(new KVStore()));
            _hidDriverIpcHandler = new DriverIpcHandler(_bluetoothPeerManager);

            _featureMonitorIpcHandler = new FeatureMonitorIpcHandler();
            _featureMonitorIpcHandler.OnWaitForUwpToCloseThenLaunch += FeatureMonitorIpcHandler_OnWaitForUwpToCloseThenLaunch;
            _drvUpdateIpcHandler = new BtDriverUpdateUtilsIpcHandler();
            _cleaner = new OldProductCleaner();
            // The balloon is shown through the dispatcher because the tray icon is touched from
            // the UI thread here, and only when the UWP window is open.
            _cleaner.ClosedOldProduct += async () =>
            {
                await Dispatcher.InvokeAsync(() =>
                {
                    if (_uwpWindowOpen)
                    {
                        _trayIcon.ShowClosedOldProductBalloon();
                    }
                });
            };
            
            // Every message goes to all five handlers in this order, and each one picks its own
            // messages (FeatureMonitorIpcHandler and FocusAssist check the "class" key).
            // FocusAssist subscribes separately below.
            _appServiceManager.MessageReceived += (message, response) =>
            {
                _hidIpcHandler.HandleMessage(message, response);
                _hidDriverIpcHandler.HandleMessage(message, response);
                _featureMonitorIpcHandler.HandleMessage(message, response);
                _drvUpdateIpcHandler.HandleMessage(message, response);
                _cleaner.HandleMessage(message, response);
            };

            _appServiceManager.ConnectionClosed += () =>
            {
                _hidIpcHandler.Disconnect();
            };
            
            // The lambda reads the fields when the event fires. The senders are created below but
            // before Start is awaited, so they exist once a client can connect.
            _appServiceManager.ClientConnected += async () =>
            {
                await Dispatcher.InvokeAsync(() =>
                {
                    Logger.Log("AppServiceManager.ClientConnected callback");

                    _trayIcon.Start();
                    _audioStateSender.Start();
                    _sysEventSender.Start();
                });
            };

            _hidIpcHandler.EventOccurred += (evt) =>
            {
                _appServiceManager.SendEvent(evt);
            };

            _sysEventSender = new SystemEventSender(_appServiceManager);
            _audioStateSender = new AudioStateSender(_appServiceManager);

            _focusAssist = new FocusAssist(_appServiceManager);

            // The async void handler yields here, so activations that arrive before Start
            // completes see _started false.
            bool status = await _appServiceManager.Start();
            Logger.Log(string.Format("AppService started = {0}", status));

            _started = true;
        }

        /// <summary>
        /// Waits up to 100 × 100 ms for the UWP process to exit. If it is still running, sends it
        /// the quit command, then launches a fresh one with no arguments. _restartingScheduled
        /// stays true for the whole sequence.
        /// </summary>
        private async void FeatureMonitorIpcHandler_OnWaitForUwpToCloseThenLaunch()
        {
            Logger.LogFunction();

            // this will prevent the relaunch routine of OnAppServiceClosed
            _restartingScheduled = true;

            await Dispatcher.InvokeAsync(async () =>
            {
                var isProcessRunning = UwpProcessController.IsProcessRunning;
                for (var i = 0; i < 100; ++i)
                {
                    isProcessRunning = UwpProcessController.IsProcessRunning;
                    if (isProcessRunning == false)
                        break;
                    await Task.Delay(100);
                }

                Logger.Log(string.Format("finished waiting (uwpWindowOpen={0} isProcessRunning={1})", _uwpWindowOpen, isProcessRunning));
                if (isProcessRunning)
                {
                    UwpProcessController.TerminateProcess(CmdLineProtocol.COMMAND_QUIT);

                    Logger.Log("after brute-force terminated the uwp process");
                }

                UwpProcessController.CreateProcess();

                Logger.Log("done relaunching a new uwp process");
                _restartingScheduled = false;
            });
        }

        /// <summary>
        /// QuitClicked only marks the pending quit. QuitApp quits this process, and when its
        /// argument is true it first asks the UWP process to quit through QuitAll.
        /// </summary>
        private void InitTrayIcon()
        {
            _trayIcon = ClassContainer.Instance().Resolve<ITrayIconMediator>();

            _trayIcon.SetUwpWindowOpen(_uwpWindowOpen);

            _trayIcon.QuitClicked += () =>
            {
                _willQuit = true;
            };

            _trayIcon.QuitApp += (all) =>
            {
                _willQuit = true;

                if (all)
                {
                    QuitAll();
                }
                else
                {
                    QuitApp();
                }
            };
        }

        /// <summary>
        /// Stops the service before deciding anything. It then passes the current window-open flag
        /// to ReconnectAppService, which gives up if that flag changes while it waits.
        /// </summary>
        private async void OnAppServiceClosed()
        {
            Logger.LogFunction();

            await _appServiceManager.Stop();
            Logger.Log("AppService stopped");

            if (_restartingScheduled)
            {
                Logger.Log("not going to reconnect, because restart is expected");
                return;
            }

            await Dispatcher.InvokeAsync(() =>
            {
                // wait some time to give the uwp process time to exit,
                // if uwp process indeed exit due to close button,
                // this function will do nothing.
                // because there will be an explicit calling from uwp process for delaunching.
                ReconnectAppService(RELAUNCH_TIMEOUT, _uwpWindowOpen);
            });
        }

        /// <summary>
        /// Runs for activation requests from later launches. The tray icon is updated for every
        /// activation type; background and foreground also restart the app service once startup has
        /// finished.
        /// </summary>
        private async void OnRequestActivate(SingleInstanceIpcWindow.ActivationType activationType)
        {
            Logger.Log("activation=" + activationType);

            if (_quitting || _willQuit)
            {
                Logger.Log(level_enum.warn, "Already quitting");
                return;
            }
                
            var needsToStartAppService = false;
            switch (activationType)
            {
                case SingleInstanceIpcWindow.ActivationType.ActivateQuit:
                    QuitApp();
                    break;

                case SingleInstanceIpcWindow.ActivationType.ActivateBackground:
                    _uwpWindowOpen = false;
                    needsToStartAppService = true;
                    break;

                case SingleInstanceIpcWindow.ActivationType.ActivateForeground:
                    _uwpWindowOpen = true;
                    needsToStartAppService = true;
                    break;
            }
            
            _trayIcon.SetUwpWindowOpen(_uwpWindowOpen);
            
            if (needsToStartAppService)
            {
                Logger.Log("Making sure app started");
                if (!_started)
                {
                    Logger.Log(level_enum.warn, "Not started");
                    return;
                }

                var status = await _appServiceManager.Start();
                Logger.Log($"Starting app service returned {status}");
            }
        }

        /// <summary>
        /// Wait for the Universal client process to exit, then start the app service again
        /// </summary>
        public async void ReconnectAppService(int timeout, bool uwpWindowOpen)
        {
            Logger.Log(string.Format("Wait up to {0} ms for UWP process to exit. uwpWindowOpen={1}", timeout, uwpWindowOpen));

            // Each pass checks for a quit, for a window-state change from a new activation, and
            // for the UWP process having exited; with 10000 ms that is up to 100 passes 100 ms
            // apart.
            for (var i = 0; i < timeout / 100; i++)
            {
                if (_quitting || _willQuit)
                {
                    Logger.Log("quitting");
                    return;
                }
                if (_uwpWindowOpen != uwpWindowOpen)
                {
                    Logger.Log(string.Format("uwpWindowOpen changed from {0} to {1} so no need to relaunch", uwpWindowOpen, _uwpWindowOpen));
                    return;
                }

                if (!UwpProcessController.IsProcessRunning)
                {
                    break;
                }

                await Task.Delay(100);
            }

            // If the process outlives the wait the service is left stopped; it restarts only when
            // the UWP process is gone.
            if (UwpProcessController.IsProcessRunning)
            {
                Logger.Log(level_enum.warn, "UWP process is still running. Weird!");
                
                return;
            }

            Logger.Log(
                    "UWP process probably crashed. Activate App Service so the UWP process will relaunch in the background");

            var status = await _appServiceManager.Start();
            Logger.Log(string.Format("AppService started = {0}", status));
        }

        /// <summary>
        /// Quit Desktop process, only after the app service is closed, or
        /// when there is no connected app service
        /// </summary>
        public void QuitApp(bool sessionEnding = false)
        {
            // Must run on the main thread; the _quitting check below makes every later call a
            // logged no-op.
            Singleton<ProcessUtils>.Instance.VerifyMainThread();

            Logger.LogFunction();

            if (_quitting)
            {
                Logger.Log("Already quitting");
                return;
            }

            _quitting = true;
            ShutdownApp(sessionEnding);
        }

        private async void ShutdownApp(bool sessionEnding)
        {
            Logger.LogFunction();

            try
            {
                if (!sessionEnding)
                {
                    // Unsubscribing first keeps the expected connection close from starting a
                    // reconnect.
                    _appServiceManager.ConnectionClosed -= OnAppServiceClosed;

                    if (_appServiceManager.IsConnected())
                    {
                        Logger.Log(level_enum.info, "Waiting for appservice to be closed");

                        // TrySetResult tolerates the event firing more than once. WhenAny caps the
                        // wait at 3000 ms if the client never closes.
                        var stoppedTask = new TaskCompletionSource<bool>();
                        _appServiceManager.ConnectionClosed += () => { stoppedTask.TrySetResult(true); };
                        await Task.WhenAny(stoppedTask.Task, Task.Delay(3000));

                        Logger.Log(level_enum.info, "appservice closed");
                    }
                }

                Logger.Log(level_enum.info, "starting shutdown sequence");

                // The null checks matter when quitting from the argument loop, before these
                // objects are created.
                _audioStateSender?.Stop();
                _sysEventSender?.Stop();
                _trayIcon?.Stop();

                Shutdown();

                Logger.Log(level_enum.info, "finished shutdown sequence");
            }
            catch (Exception e)
            {
                // An exception before Shutdown is only logged, and the process keeps running.
                Logger.Log(level_enum.err, "got exception: " + e.ToString());
            }
        }
        
        /// <summary>
        /// Sends the quit command to the UWP process only if one is running, then quits this
        /// process the normal way.
        /// </summary>
        public void QuitAll()
        {
            Logger.LogFunction();

            if (UwpProcessController.IsProcessRunning)
            {
                UwpProcessController.TerminateProcess(CmdLineProtocol.COMMAND_QUIT);
            }

            QuitApp();
        }
    }
}
