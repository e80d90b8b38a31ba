using System.Windows;
using System.Windows.Input;

namespace MagicMove.Utils
{
    /// <summary>
    /// A window that keeps, while it is resized, the width to height ratio it had when it loaded,
    /// and that can be dragged out of the maximized state.
    /// </summary>
    public class AspectRatioWindow : Window
    {
        private double _aspectRatio;

        public void WindowLoaded(object sender, RoutedEventArgs e)
        {
            _aspectRatio = ActualWidth / ActualHeight;
            SizeChanged += OnSizeChanged;
        }

        /// <summary>
        /// The side the user moved decides; the other follows it.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (WindowState != WindowState.Normal)
            {
                return;
            }

            if (e.WidthChanged)
            {
                Height = e.NewSize.Width / _aspectRatio;
            }
            else if (e.HeightChanged)
            {
                Width = e.NewSize.Height * _aspectRatio;
            }
        }

        /// <summary>
        /// Restores the maximized window under the cursor, holding it at the same share of its
        /// width, and goes on dragging it.
        /// </summary>
        public void DragMoveWhileMax()
        {
            Point inWindow = Mouse.GetPosition(this);
            double widthShare = inWindow.X / ActualWidth;
            Point onScreen = PresentationSource.FromVisual(this).CompositionTarget.TransformFromDevice.Transform(PointToScreen(inWindow));

            WindowState = WindowState.Normal;
            Left = onScreen.X - RestoreBounds.Width * widthShare;
            Top = onScreen.Y - inWindow.Y;
            DragMove();
        }

        /// <summary>
        /// Bounds the maximized size by the work area, so the window, which draws its own caption,
        /// leaves the taskbar uncovered.
        /// </summary>
        public void SetMinMax()
        {
            MaxWidth = SystemParameters.WorkArea.Width;
            MaxHeight = SystemParameters.WorkArea.Height;
        }
    }
}
