using MagicMove.Models;
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace MagicMove.Utils.DD
{
    /// <summary>
    /// Drags photos of the grid out to the PC as files, with the photo following the cursor.
    /// </summary>
    class DDHelper
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(out POINT point);

        private Point _startPoint;
        private Popup _dragVisual;
        private Matrix _fromDevice;

        /// <summary>
        /// True while a drag that started in the grid runs.
        /// </summary>
        public bool IsDrag { get; private set; }

        /// <summary>
        /// The press point, in window coordinates, from which a mouse move may start a drag.
        /// </summary>
        public void SetPotentialStartPoint(Point point)
        {
            _startPoint = point;
        }

        /// <summary>
        /// Starts the drag once the pressed mouse has moved past the system's drag distance.
        /// Returns true when a drag was made.
        /// </summary>
        public bool OnPreviewMouseMove(Image image, MouseEventArgs e)
        {
            if (IsDrag || e.LeftButton != MouseButtonState.Pressed)
            {
                return false;
            }

            Vector moved = e.GetPosition(null) - _startPoint;
            if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return false;
            }

            StartDrag(image);
            return true;
        }

        /// <summary>
        /// Drags the file of the image's photo; returns once it is dropped or the drag is
        /// cancelled.
        /// </summary>
        public void StartDrag(Image image)
        {
            if (!(image.DataContext is PhotoModel photo))
            {
                return;
            }

            _fromDevice = PresentationSource.FromVisual(image)?.CompositionTarget.TransformFromDevice ?? Matrix.Identity;
            _dragVisual = new Popup
            {
                Child = new Image { Source = image.Source, Width = image.ActualWidth, Height = image.ActualHeight, Opacity = 0.7 },
                Placement = PlacementMode.AbsolutePoint,
                AllowsTransparency = true,
                IsHitTestVisible = false
            };

            IsDrag = true;
            try
            {
                UpdateLocation();
                _dragVisual.IsOpen = true;
                DragDrop.DoDragDrop(image, new DataObject(DataFormats.FileDrop, new[] { photo.FileLocation }), DragDropEffects.Copy);
            }
            finally
            {
                IsDrag = false;
                _dragVisual.IsOpen = false;
                _dragVisual = null;
            }
        }

        /// <summary>
        /// Moves the dragged photo beside the cursor; called on each drag feedback.
        /// </summary>
        public void UpdateLocation()
        {
            if (_dragVisual == null || !GetCursorPos(out POINT cursor))
            {
                return;
            }

            Point at = _fromDevice.Transform(new Point(cursor.X, cursor.Y));
            _dragVisual.HorizontalOffset = at.X + 8;
            _dragVisual.VerticalOffset = at.Y + 8;
        }
    }
}
