/*
 * Typed static accessors for a few persisted settings, each reading and writing a fixed string key
 * through GalleryProxy.Instance. Because every accessor goes through Instance, touching any of
 * them before GalleryProxy.Create has run throws.
 */
namespace MagicMove.Services
{
    public class SettingsService
    {
        /// <summary>
        /// These strings are the keys passed to the plugin. Renaming one makes reads use a key that
        /// earlier values were not saved under.
        /// </summary>
        private const string WORKING_FOLDER = "WorkingFolder";
        private const string IS_FIRST_RUN = "IsFirstRun";
        private const string IS_DARK_MODE = "IsDarkMode";
        private const string MAGICMOVE_ALLOWED = "MagicMoveAllowed";
        private const string MAGICTAP_ALLOWED = "MagicTapAllowed";
        private const string EOL_STATUS = "EOLStatus";

        public static string WorkingFolder
        {
            get
            {
                return GalleryProxy.Instance.GetSetting(WORKING_FOLDER, string.Empty);
            }

            set
            {
                GalleryProxy.Instance.SetSetting(WORKING_FOLDER, value);
            }
        }

        public static bool FirstRun
        {
            get
            {
                // Each flag below passes false as its default to GetSetting.
                return GalleryProxy.Instance.GetSetting(IS_FIRST_RUN, false);
            }

            set
            {
                GalleryProxy.Instance.SetSetting(IS_FIRST_RUN, value);
            }
        }

        public static bool DarkMode
        {
            get
            {
                return GalleryProxy.Instance.GetSetting(IS_DARK_MODE, false);
            }

            set
            {
                GalleryProxy.Instance.SetSetting(IS_DARK_MODE, value);
            }
        }

        public static bool IsKeyAllowed
        {
            get
            {
                return GalleryProxy.Instance.GetSetting(MAGICMOVE_ALLOWED, false);
            }

            set
            {
                GalleryProxy.Instance.SetSetting(MAGICMOVE_ALLOWED, value);
            }
        }

        public static bool IsTapAllowed
        {
            get
            {
                return GalleryProxy.Instance.GetSetting(MAGICTAP_ALLOWED, false);
            }

            set
            {
                GalleryProxy.Instance.SetSetting(MAGICTAP_ALLOWED, value);
            }
        }

        public static EOLStatus EOLStatus
        {
            get
            {
                // The enum is stored as an int, so the default -1 fixes T as int and the result is
                // cast back; -1 need not match a named EOLStatus member.
                return (EOLStatus)GalleryProxy.Instance.GetSetting(EOL_STATUS, -1);
            }

            set
            {
                // Casting to int keeps writes the same type as the int read in the getter.
                GalleryProxy.Instance.SetSetting(EOL_STATUS, (int)value);
            }
        }
    }
}
