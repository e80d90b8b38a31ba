/*
 * Code-behind for the main window. The constructor applies the theme, creates MainViewModel as
 * DataContext and subscribes to its How It Works events, which add or remove a HowItWorksView in
 * ContentGrid. Activation, state changes, resizing and grid mouse presses each call RefreshWebRTC.
 * SetShowOrigin stores where the window was opened from, and OnVisible reports that origin once
 * when the window becomes visible. The custom caption handles dragging and double-click maximize,
 * and closing waits for the view model's CanCloseWindow callback.
 */
using MagicMove.Services;
using MagicMove.Utils;
using MagicMove.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : AspectRatioWindow
    {
        private HowItWorksView _howItWorksView;
        private MainViewModel _mainViewModel;

        /// <summary>
        /// Show origin stored by SetShowOrigin; OnVisible uses it and resets it to empty.
        /// </summary>
        string _originShow = "";

        public MainView()
        {
            // The theme is switched before InitializeComponent, so it is in place when the XAML is
            // built.
            ThemingHelper.SwitchTheme(SettingsService.DarkMode);
            InitializeComponent();
            ThemingHelper.Add(GetType().Name, Resources.MergedDictionaries);

            // Creating an object from a Microsoft.Xaml.Behaviors type makes the runtime load that
            // assembly; the object itself is discarded.
            new Microsoft.Xaml.Behaviors.DefaultTriggerAttribute(typeof(System.Windows.Trigger), typeof(Microsoft.Xaml.Behaviors.TriggerBase), null);

            // _mainViewModel is read a few lines below. It is filled by Main_DataContextChanged
            // when this assignment raises DataContextChanged, so those subscriptions depend on
            // that handler running here.
            DataContext = new MainViewModel();

            String assemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            // Pack URI for logo.png built into the running assembly, using the assembly name read
            // at run time.
            String uriString = "pack://application:,,,/" + assemblyName + ";component/Images/logo.png";
            LogoIcon.Source = (new ImageSourceConverter().ConvertFromString(uriString)) as ImageSource;

            _mainViewModel.ShowHowItWorksHandler += OnShowHowItWorks;
            _mainViewModel.HideHowItWorksHandler += OnHideHowItWorks;

            StateChanged += MainView_StateChanged;
            Activated += MainView_Activated;
        }

        private void MainView_Activated(object sender, EventArgs e)
        {
            GalleryProxy.Instance.Log(string.Format("MM window activated. IsActive={0}", IsActive));
            GalleryProxy.Instance.RefreshWebRTC();
        }

        private void MainView_StateChanged(object sender, EventArgs e)
        {
            GalleryProxy.Instance.Log(string.Format("MM window StateChanged. state={0}", WindowState));
            GalleryProxy.Instance.RefreshWebRTC();
        }

        public void SetShowOrigin(String origin)
        {
            GalleryProxy.Instance.Log("origin=" + origin);
            _originShow = origin;
        }

        private void OnShowHowItWorks()
        {
            // Only one HowItWorksView is created; further show requests do nothing until
            // OnHideHowItWorks clears it.
            if (_howItWorksView != null)
            {
                return;
            }
            _howItWorksView = new HowItWorksView();
            _howItWorksView.DataContext = _mainViewModel.HowItWorksViewModel;
            ContentGrid.Children.Add(_howItWorksView);
        }

        private void OnHideHowItWorks()
        {

            if (_howItWorksView == null)
            {
                return;
            }
            // The view is detached, its DataContext is cleared and the main view model's
            // HowItWorksViewModel is set to null, so the next show builds a fresh view.
            ContentGrid.Children.Remove(_howItWorksView);
            _howItWorksView.DataContext = null;
            this._mainViewModel.HowItWorksViewModel = null;
            _howItWorksView = null;
            GC.Collect();
        }

        protected void Main_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _mainViewModel = (MainViewModel)e.NewValue;
        }
        protected void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GalleryProxy.Instance.Log("MM Version - " + Globals.GetVersion());
            WindowLoaded(sender, e);
        }

        protected void OnVisible(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Analytics and NotifyUIOpened run only when an origin was set beforehand. The origin
            // is then cleared, so for example SetShowOrigin("x") followed by two shows reports "x"
            // once and logs "No show origin" the second time.
            if ((bool)e.NewValue)
            {
                if (String.IsNullOrEmpty(_originShow))
                {
                    GalleryProxy.Instance.Log("No show origin");
                    return;
                }
                Analytics.Instance.WindowOpened(_originShow, _mainViewModel.IsFTUVisible);
                GalleryProxy.Instance.NotifyUIOpened();
                _originShow = "";
            }
        }

        private void OnCaptionMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Non-left buttons are left unhandled so other handlers still get them.
            if (e.ChangedButton != MouseButton.Left)
            {
                e.Handled = false;
                return;
            }

            if (e.ClickCount == 1)
            {
                // When maximized, a one-click drag switches the resize buttons to their restored
                // form and moves with DragMoveWhileMax instead of DragMove.
                if (WindowState == WindowState.Maximized)
                {
                    btnResize_big.Visibility = Visibility.Collapsed;
                    btnResize_small.Visibility = Visibility.Visible;
                    DragMoveWhileMax();
                }
                else
                {
                    DragMove();
                }

            }
            else if (e.ClickCount == 2)
            {
                // A double-click toggles between maximized and normal through Resize.
                Resize();
                e.Handled = true;
            }
        }

        private void Resize()
        {
            GalleryProxy.Instance.RefreshWebRTC();
            if (WindowState == WindowState.Maximized)
            {
                WindowState = WindowState.Normal;
                btnResize_big.Visibility = Visibility.Collapsed;
                btnResize_small.Visibility = Visibility.Visible;
            }
            else
            {
                // SetMinMax is called before the state changes to Maximized.
                SetMinMax();
                WindowState = WindowState.Maximized;
                btnResize_big.Visibility = Visibility.Visible;
                btnResize_small.Visibility = Visibility.Collapsed;
            }
        }

        private void OnMinButtonClick(object sender, RoutedEventArgs e)
        {
            Analytics.Instance.WindowMinimized();
            WindowState = WindowState.Minimized;
        }

        private void OnResizeButtonClick(object sender, RoutedEventArgs e)
        {
            Resize();
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            GalleryProxy.Instance.LogFunction("OnCloseButtonClick");
            // CanCloseWindow gets the close step as a callback. Dispatcher.Invoke runs that step
            // on the UI thread, whatever thread the callback comes from.
            _mainViewModel.CanCloseWindow(() =>
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    GalleryProxy.Instance.Log("OnCloseButtonClick: Closing");
                    Analytics.Instance.WindowClosed();
                    Close();
                });
            });
        }

        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            GalleryProxy.Instance.RefreshWebRTC();
            // The press is left unhandled, so after the WebRTC refresh it continues to the
            // elements under the mouse.
            e.Handled = false;
        }
    }
}
