/*
 * Registers this control's resources with the theming helper, shows the hand image packaged in the
 * application assembly, and opens a button's own text as a link.
 */
using MagicMove.Utils;

using System.Diagnostics;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for EOLView.xaml
    /// </summary>
    public partial class EOLView : UserControl
    {
        public EOLView()
        {
            InitializeComponent();
            ThemingHelper.Add(this.GetType().Name, Resources.MergedDictionaries);

            // The pack URI is built from the executing assembly's name, so it points at the image
            // compiled into that assembly.
            string imgRes = "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/Images/hand.png";
            HandIcon.Source = new ImageSourceConverter().ConvertFromString(imgRes) as ImageSource;
        }

        private void LinkBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The button's content is the target; UseShellExecute hands it to its default shell
            // handler.
            Process.Start(new ProcessStartInfo(((Button)sender).Content.ToString()){ UseShellExecute = true });
        }
    }
}
