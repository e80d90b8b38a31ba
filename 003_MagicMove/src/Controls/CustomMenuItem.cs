using System.Windows;
using System.Windows.Controls;

namespace MagicMove.Controls
{
    /// <summary>
    /// An entry of the menu popup: a button whose text starts at its left edge.
    /// </summary>
    public class CustomMenuItem : Button
    {
        public CustomMenuItem()
        {
            HorizontalContentAlignment = HorizontalAlignment.Left;
        }
    }
}
