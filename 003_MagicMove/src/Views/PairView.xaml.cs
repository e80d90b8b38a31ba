/*
 * Registers theme resources, sets a new PairViewModel as the binding source, and fills the title
 * with inline elements parsed from XAML markup in a resource string.
 */
using MagicMove.Utils;
using MagicMove.ViewModels;

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace MagicMove.Views
{
    /// <summary>
    /// Interaction logic for PairView.xaml
    /// </summary>
    public partial class PairView : UserControl
    {
        public PairView()
        {
            InitializeComponent();
            
            ThemingHelper.Add(this.GetType().Name, Resources.MergedDictionaries);

            DataContext = new PairViewModel();

            textTitle.Inlines.AddRange(GetTextLines(Properties.Resource.pairing_sub));
        }

        private IEnumerable<Inline> GetTextLines(string text)
        {
            // Wrapping the text in a TextBlock with the WPF presentation namespace lets XamlReader
            // parse inline markup; invalid markup throws.
            TextBlock dynamicTextBlock = XamlReader.Parse("<TextBlock xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">" + text + "</TextBlock>") as TextBlock;

            // ToList gives the caller a snapshot of the parsed inlines.
            return dynamicTextBlock.Inlines.ToList();
        }
    }
}
