/*
 * Registers theme resources, and moves focus to a bound TextBlock whenever its binding pushes a
 * new value, so the updated status receives focus.
 */
using MagicMove.Utils;
using MagicMove.ViewModels;

using System.Windows.Controls;
using System.Windows.Data;

namespace MagicMove.Views
{
    public partial class StatusBarView : UserControl
    {
        public StatusBarView()
        {
            InitializeComponent();
            ThemingHelper.Add(this.GetType().Name, Resources.MergedDictionaries);
        }

        private void TextBlock_TargetUpdated(object sender, DataTransferEventArgs e)
        {
            ((TextBlock)sender).Focus();
        }
    }
}
