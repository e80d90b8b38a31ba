using System.Windows;

namespace MagicMove.Utils
{
    public static class PopupAlignment
    {
        /// <summary>
        /// True when Windows opens menus and popups to the left of their target (the right-handed
        /// tablet setting), so the popups need other offsets.
        /// </summary>
        public static bool Get()
        {
            return SystemParameters.MenuDropAlignment;
        }
    }
}
