/*
 * Code-behind for the image preview. While the view is visible it listens to its window's
 * PreviewKeyDown, so the Left and Right arrows step through images via ImagePreviewViewModel;
 * mouse presses refresh WebRTC.
 */
using MagicMove.Services;
using MagicMove.Utils;
using MagicMove.ViewModels;
using System.Windows;
using System.Windows.Input;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for ImagePreviewView.xaml
    /// </summary>
    public partial class ImagePreviewView
    {
        public ImagePreviewView()
        {
            InitializeComponent();
            ThemingHelper.Add(GetType().Name, Resources.MergedDictionaries);
            IsVisibleChanged += Preview_VisibleChanged;
        }

        private void Preview_VisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // The handler is attached to the window when the view becomes visible and removed when
            // it is hidden. Because it hooks the window's PreviewKeyDown, the arrows work whatever
            // element has focus, but only while the preview is shown.
            if ((bool)e.NewValue)
            {
                window.PreviewKeyDown += HandleKeyPress;
            }
            else
            {
                window.PreviewKeyDown -= HandleKeyPress;
            }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            GalleryProxy.Instance.RefreshWebRTC();
        }

        private void HandleKeyPress(object sender, KeyEventArgs e)
        {
            // DataContext is cast to ImagePreviewViewModel on each arrow press; other keys pass
            // through, and e.Handled is never set.
            if (e.Key == Key.Left)
            {
                ((ImagePreviewViewModel)DataContext).ExecutePreviousImageCommand(null);
            }
            else if (e.Key == Key.Right)
            {
                ((ImagePreviewViewModel)DataContext).ExecuteNextImageCommand(null);
            }
        }
    }
}
