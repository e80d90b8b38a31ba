/*
 * Accepts a plugin request only when it names this plugin with the activate action. It also holds
 * the protocol URI, whose plugin(mm)=active query matches those two constants.
 */
using Brimerix.UiCommon;

namespace MagicMoveLogic
{
    public class MagicMoveCommandVerifier
    {
        private const string PLUGIN_ACTION_ACTIVATE = "active";
        private const string PLUGIN_MAGICMOVE = "mm";

        public readonly string PLUGIN_MAGICMOVE_URI = "intelunison:///?plugin(mm)=active";
        private const string PROTOCOL = "intelunison";

        /// <summary>
        /// The plugin is checked before the action, so each rejection logs one warning. For
        /// example, ("mm", "start") passes the first check, fails the second and returns false.
        /// </summary>
        public bool Verify(string plugin, string action)
        {
            Logger.LogKpi("plugin=" + plugin + ", action=" + action);

            if (plugin != PLUGIN_MAGICMOVE)  // verify plugin
            {
                Logger.Log(level_enum.warn, "Plugin '" + plugin + "' is not MagicMove");
                return false;
            }
            if (action != PLUGIN_ACTION_ACTIVATE)  // verify action
            {
                Logger.Log(level_enum.warn, "Plugin '" + plugin + "' - unknown action '" + action + "'");
                return false;
            }
            return true;
        }
    }
}
