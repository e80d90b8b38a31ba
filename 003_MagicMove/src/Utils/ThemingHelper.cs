using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;

namespace MagicMove.Utils
{
    /// <summary>
    /// Keeps the light or the dark theme dictionary merged into the resources of every view that
    /// registers itself, so the views' dynamic brushes follow the theme.
    /// </summary>
    public static class ThemingHelper
    {
        private static readonly string THEMES_PATH = "pack://application:,,,/" + Assembly.GetExecutingAssembly().GetName().Name + ";component/src/Themes/{0}.xaml";
        private static readonly Uri LIGHT_THEME = new Uri(string.Format(THEMES_PATH, "Light"));
        private static readonly Uri DARK_THEME = new Uri(string.Format(THEMES_PATH, "Dark"));

        private static readonly Dictionary<string, Collection<ResourceDictionary>> _views = new Dictionary<string, Collection<ResourceDictionary>>();
        private static bool _isDark = false;

        /// <summary>
        /// Chooses the theme and applies it to every registered view. The plugin reports dark mode
        /// on any thread, so the work is moved to the UI thread.
        /// </summary>
        public static void SwitchTheme(bool dark)
        {
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
            {
                dispatcher.Invoke(() => SwitchTheme(dark));
                return;
            }

            _isDark = dark;
            foreach (Collection<ResourceDictionary> resources in _views.Values)
            {
                UpdateResources(resources);
            }
        }

        /// <summary>
        /// Merges the current theme into a view's dictionaries and registers them for the next
        /// theme switch; a view made again replaces the one of the same name.
        /// </summary>
        public static void Add(string viewName, Collection<ResourceDictionary> resources)
        {
            _views[viewName] = resources;
            UpdateResources(resources);
        }

        /// <summary>
        /// Puts the current theme's dictionary in place of the one merged before.
        /// </summary>
        public static void UpdateResources(Collection<ResourceDictionary> resources)
        {
            foreach (ResourceDictionary theme in resources.Where(r => r.Source == LIGHT_THEME || r.Source == DARK_THEME).ToList())
            {
                resources.Remove(theme);
            }
            resources.Add(new ResourceDictionary { Source = _isDark ? DARK_THEME : LIGHT_THEME });
        }
    }
}
