// Stand-in for LottieSharp's LottieAnimationView (the package is not served here): an empty
// element that takes the animation file the XAML sets and plays nothing.
using System.Windows;

namespace LottieSharp.WPF
{
    public class LottieAnimationView : FrameworkElement
    {
        public static readonly DependencyProperty FileNameProperty =
            DependencyProperty.Register(nameof(FileName), typeof(string), typeof(LottieAnimationView));

        /// <summary>
        /// The animation's file, as a pack URI.
        /// </summary>
        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }
    }
}
