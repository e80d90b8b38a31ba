/*
 * Registers this view's resources with the theming helper and refreshes them at once, then moves
 * keyboard focus to the header on load and after every Next or Back click.
 */
using MagicMove.Utils;

using System.Windows;
using System.Windows.Controls;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for HowItWorksView.xaml
    /// </summary>
    public partial class HowItWorksView : UserControl
    {
        public HowItWorksView()
        {
            InitializeComponent();
            ThemingHelper.Add(this.GetType().Name, Resources.MergedDictionaries);
            ThemingHelper.UpdateResources(Resources.MergedDictionaries);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            HowItWorksHeader.Focus();
        }

        /// <summary>
        /// Refocusing the header after each step puts keyboard focus back at the top of the
        /// content.
        /// </summary>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            HowItWorksHeader.Focus();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            HowItWorksHeader.Focus();
        }
    }
}
