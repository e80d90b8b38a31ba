/*
 * String constants for the ThemeControl class: a SetTheme function and three theme names, Light,
 * Dark and System.
 */
namespace Brimerix
{
    public class ThemeControlApi
    {
        public const string ClassValue = "ThemeControl";
        public struct Func
        {
            public const string SetTheme ="SetTheme";
        }

        public struct Theme
        {
            public const string Light ="Light";
            public const string Dark ="Dark";
            public const string System ="System";
        }
    }
}
