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
    /// Interaction logic for PermissionView.xaml
    /// </summary>
    public partial class PermissionView : UserControl
    {
        public PermissionView()
        {
            InitializeComponent();

            ThemingHelper.Add(this.GetType().Name, Resources.MergedDictionaries);

            DataContext = new PermissionViewModel();

            textTitle.Inlines.AddRange(GetTextLines(Properties.Resource.per_sub));
        }

        /// <summary>
        /// per_sub must be well-formed XAML content. A bare ampersand or angle bracket makes
        /// XamlReader.Parse throw, and the constructor fails with it.
        /// </summary>
        private IEnumerable<Inline> GetTextLines(string text)
        {
            // We need to parse the xaml for the inlines used in the format string we're
            // passing.
            TextBlock dynamicTextBlock = XamlReader.Parse("<TextBlock xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\">" + text + "</TextBlock>") as TextBlock;

            // Take the inlines apart so we can place them in our actual text block.
            return dynamicTextBlock.Inlines.ToList();
        }
    }
}
