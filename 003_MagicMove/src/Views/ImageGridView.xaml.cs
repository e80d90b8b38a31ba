/*
 * Code-behind for the image grid that passes drag-and-drop, mouse, stylus and key input on the
 * images to the ImageGridViewModel in _gridViewModel. It reacts to that view model by playing
 * status-bar storyboards and by adding or removing a connection spinner. _gridViewModel is set,
 * and its two events are subscribed, only in UserControl_DataContextChanged, so the input handlers
 * assume a view model is already attached. The constructor finds the list's inner ScrollViewer
 * once, and the scroll and stylus handlers use that cached reference. Popups close on outside
 * presses or Escape by clearing flags on the view model.
 */
using MagicMove.Controls;
using MagicMove.Services;
using MagicMove.Utils;
using MagicMove.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for ImageGridView.xaml
    /// </summary>
    public partial class ImageGridView : UserControl
    {
        /// <summary>
        /// Inner ScrollViewer of ImagesGrid, looked up once in the constructor and read by
        /// ListBox_ScrollChanged and Image_StylusSystemGesture.
        /// </summary>
        ScrollViewer _scrollViewer = null;
        ImageGridViewModel _gridViewModel;
        private DonutSpinnerControl _connectionSpinner;

        public ImageGridView()
        {
            InitializeComponent();
            ThemingHelper.Add(GetType().Name, Resources.MergedDictionaries);
            FixPopupPlacement();
            _scrollViewer = GetDescendantByType(ImagesGrid, typeof(ScrollViewer)) as ScrollViewer;

            GridTransfer.Text = String.Format(Properties.Resource.grid_trans, ImageService.MAX_IMAGES);
        }

        /// <summary>
        /// Shows the spinner by adding it and hides it by removing it; the null checks make a
        /// repeated call with the same value do nothing, so ConnectionSpinner holds at most one
        /// spinner from this method.
        /// </summary>
        private void OnShowConnectionSpinner(bool toShow)
        {

            if (toShow)
            {
                if (_connectionSpinner != null)
                {
                    return;
                }

                _connectionSpinner = new DonutSpinnerControl();
                ConnectionSpinner.Children.Add(_connectionSpinner);
            }
            else
            {
                if (_connectionSpinner == null)
                {
                    return;
                }

                ConnectionSpinner.Children.Remove(_connectionSpinner);
                _connectionSpinner = null;
                GC.Collect();
            }
        }

        private void ImageGridView_StatusBarVisibilityChanged(bool isVisible)
        {
            if (isVisible)
            {
                ((Storyboard)Resources["showStatusBar"]).Begin(this);
            }
            else
            {
                ((Storyboard)Resources["hideStatusBar"]).Begin(this);
            }
        }

        /// <summary>
        /// The fixed offsets for the menu and error popups apply only when PopupAlignment.Get()
        /// returns true; otherwise the XAML placement is kept.
        /// </summary>
        private void FixPopupPlacement()
        {
            if (!PopupAlignment.Get())
            {
                return;
            }
            
            MenuPopup.VerticalOffset = 7;
            MenuPopup.HorizontalOffset = 5;
            PopBTError.HorizontalOffset = 50;
            PopWifiError.HorizontalOffset = 80;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);

            // WebRTC is refreshed first, and then the view model decides whether the dropped data
            // is accepted. Only an accepted drop is counted as a drag transfer and reported as
            // Move, but the event is marked handled either way.
            GalleryProxy.Instance.RefreshWebRTC();
            if (_gridViewModel.OnInImageFileDrop(e))
            {
                Analytics.Instance.TransferToPhoneInitiated(AnalyticsOpEnum.drag);
                e.Effects = DragDropEffects.Move;
            }
            e.Handled = true;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // Every drag over the grid shows the Move effect; whether the data can be used is
            // checked only in OnDrop.
            e.Effects = DragDropEffects.Move;
            e.Handled = true;
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            base.OnDragLeave(e);

            // The view model's drag-leave command runs only when no drop effect is set on the drag
            // that is leaving.
            if (e.Effects == DragDropEffects.None)
            {
                _gridViewModel.ExecuteImageListDragLeaveCommand(this);
            }
            e.Handled = true;
        }

        private void Image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Mouse events promoted from stylus or touch carry a StylusDevice and are skipped, so
            // touch drags are handled only through Image_StylusSystemGesture.
            if (sender == null || e.StylusDevice != null)
            {
                return;
            }
            // GetPosition(null) gives the point relative to the root element; the view model
            // stores it as the drag start point for its later OnMouseMove calls.
            _gridViewModel.SetDDPoint(e.GetPosition(null));
        }

        private void Image_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (sender == null || e.StylusDevice != null)
            {
                return;
            }
            _gridViewModel.OnMouseMove(sender as Image, e);
        }

        private void ListBoxItem_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Space)
            {
                // Return or Space on a focused item opens that item's preview, unless
                // IsDefaultVisible is true, in which case the key does nothing here.
                if (_gridViewModel.IsDefaultVisible)
                {
                    return;
                }
                if (sender is ListBoxItem item)
                {
                    _gridViewModel.ExecuteShowPreviewCommand(item.Content);
                }
            }
        }

        private void Image_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // GiveFeedback is raised on the drag source again and again during an outgoing drag,
            // so the view model can follow the drag's location.
            _gridViewModel.OnOutDragUpdateLocation(e);
        }

        private void Image_StylusSystemGesture(object sender, StylusSystemGestureEventArgs e)
        {
            if (sender == null || !(sender is Image))
            {
                return;
            }
            // RightDrag is the press-and-hold-then-drag gesture. Dropping onto this view and
            // scrolling the list are turned off for as long as OnHoldTapTouch runs, and turned
            // back on after it returns.
            if (e.SystemGesture == SystemGesture.RightDrag)
            {
                AllowDrop = false;
                _scrollViewer.IsEnabled = false;
                _gridViewModel.OnHoldTapTouch(sender as Image);
                _scrollViewer.IsEnabled = true;
                AllowDrop = true;
            }
        }

        private void ListBox_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            if (_gridViewModel == null)
            {
                return;
            }
            // The footer appears only at the exact bottom and hides only once the offset is more
            // than 50 above it; in between it keeps its state. For example, with ScrollableHeight
            // 1000, offset 1000 shows it, 960 leaves it as it is, and 940 (940+50=990<1000) hides
            // it. A list that cannot scroll has 0 == 0, so the footer shows.
            if (_scrollViewer.VerticalOffset == _scrollViewer.ScrollableHeight)
            {
                // show the footer once the user reaches the bottom of the list
                _gridViewModel.IsFooterVisible = true;
            }
            else if (_scrollViewer.VerticalOffset + 50 < _scrollViewer.ScrollableHeight)
            {
                _gridViewModel.IsFooterVisible = false;
            }
        }

        /// <summary>
        /// Depth-first search that returns the first visual, in pre-order, whose runtime type
        /// equals type exactly, so subclasses do not match. It returns null when element is null or
        /// nothing matches.
        /// </summary>
        private Visual GetDescendantByType(Visual element, Type type)
        {
            if (element == null)
            {
                return null;
            }
            if (element.GetType() == type)
            {
                return element;
            }
            Visual foundElement = null;
            // Applying the template first creates template parts such as the ListBox's
            // ScrollViewer, which lets the constructor find that part before the control is
            // loaded.
            if (element is FrameworkElement)
            {
                (element as FrameworkElement).ApplyTemplate();
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                Visual visual = VisualTreeHelper.GetChild(element, i) as Visual;
                foundElement = GetDescendantByType(visual, type);
                if (foundElement != null)
                {
                    break;
                }
            }
            return foundElement;
        }

        private void MenuPopup_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The menu closes when a press lands outside both the popup and MenuButton; presses on
            // MenuButton are left to the button.
            if (!MenuPopup.IsMouseOver && !MenuButton.IsMouseOver)
            {
                _gridViewModel.IsMenuOpen = false;
            }
        }

        private void PopBTError_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Same outside-press rule as the menu, using PopBTError and BtnBTError.
            if (!PopBTError.IsMouseOver && !BtnBTError.IsMouseOver)
            {
                _gridViewModel.IsBTErrorOpen = false;
            }
        }

        private void PopWifiError_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!PopWifiError.IsMouseOver && !BtnWifiError.IsMouseOver)
            {
                _gridViewModel.IsWifiErrorOpen = false;
            }
        }

        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The cast expects an ImageGridViewModel. Handlers are attached to each new view
            // model, and nothing here detaches them from an earlier one.
            _gridViewModel = (ImageGridViewModel)e.NewValue;
            _gridViewModel.StatusBarVisibilityChanged += new ImageGridViewModel.NotifyStatusBarVisibilityChanged(ImageGridView_StatusBarVisibilityChanged);
            _gridViewModel.ShowConnectionSpinnerHandler += new ImageGridViewModel.ShowConnectionSpinner(OnShowConnectionSpinner);
        }

        private void MenuPopup_Opened(object sender, EventArgs e)
        {
            // Moving focus into the opened menu lets MenuView_KeyDown receive Escape.
            UIElement child = MenuPopup.Child;
            if (child != null)
            {
                child.Focus();
            }
        }

        private void MenuView_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the menu and puts focus back on MenuButton, so focus does not stay
            // inside the closed popup.
            if (e.Key == Key.Escape && MenuPopup.IsOpen)
            {
                MenuPopup.IsOpen = false;
                MenuButton.Focus();
            }
        }

        private void PopWifiError_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the Wi-Fi error popup through the view model and puts focus back on
            // BtnWifiError.
            if (e.Key == Key.Escape && _gridViewModel.IsWifiErrorOpen)
            {
                _gridViewModel.IsWifiErrorOpen = false;
                BtnWifiError.Focus();
            }
        }

        private void PopBTError_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && _gridViewModel.IsBTErrorOpen)
            {
                _gridViewModel.IsBTErrorOpen = false;
                BtnBTError.Focus();
            }
        }

        private void Snackbar_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!Snackbar.IsMouseOver && !Snackbar.IsMouseOver)
            {
                _gridViewModel.IsSnackbarOpen = false;
            }
        }

        private void Snackbar_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the snackbar; unlike the popups, no focus is moved.
            if (e.Key == Key.Escape && _gridViewModel.IsSnackbarOpen)
            {
                _gridViewModel.IsSnackbarOpen = false;
            }
        }
    }
}
