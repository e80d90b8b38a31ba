/*
 * Code-behind that loads the control's XAML, then registers its merged resource dictionaries with
 * ThemingHelper under the class name.
 */
using MagicMove.Utils;
using System.Windows.Controls;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for FTUView.xaml
    /// </summary>
    public partial class FTUView : UserControl
    {
        public FTUView()
        {
            InitializeComponent();
            ThemingHelper.Add(GetType().Name, Resources.MergedDictionaries);
        }
    }
}
