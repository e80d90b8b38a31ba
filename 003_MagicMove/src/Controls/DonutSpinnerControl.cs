/*
 * Builds a dashed ring, stroked with the AccentBrush resource, that turns a full circle each
 * second around its own center, without end.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MagicMove.Controls
{
    /// <summary>
    /// A ring with a gap that turns while it is shown, drawn in the theme's accent brush.
    /// </summary>
    public class DonutSpinnerControl : UserControl
    {
        public DonutSpinnerControl()
        {
            RotateTransform rotation = new RotateTransform();
            // The origin of 0.5, 0.5 puts the pivot at the ring's center; without it the ring
            // would swing around its top-left corner.
            Ellipse ring = new Ellipse
            {
                StrokeThickness = 2,
                StrokeDashArray = new DoubleCollection { 6, 3 },
                RenderTransformOrigin = new System.Windows.Point(0.5, 0.5),
                RenderTransform = rotation
            };
            // A resource reference, not a fixed brush, so the stroke follows the theme when
            // ThemingHelper swaps the merged dictionaries.
            ring.SetResourceReference(Shape.StrokeProperty, "AccentBrush");
            Content = ring;

            // Starts in the constructor, so the ring turns from the moment the control is created.
            rotation.BeginAnimation(RotateTransform.AngleProperty,
                new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever });
        }
    }
}
