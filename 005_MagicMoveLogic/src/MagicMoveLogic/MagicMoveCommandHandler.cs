/*
 * Decides how an activation request is served. When the settings key is allowed and the foreground
 * connection is up, it shows the window in-process through the resolved UI manager. In every other
 * case it launches the verifier's protocol URI instead.
 */
using Brimerix.UiCommon;
using Brimerix.Factory;
using Brimerix.Os;

namespace MagicMoveLogic
{
    public class MagicMoveCommandHandler
    {
        private readonly IClassFactory _factory;

        public MagicMoveCommandHandler(IClassFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Returns true only when the window was shown directly, and false when the request went to
        /// the protocol launch. With allowed true but fgConnected false, the activation is still
        /// recorded in analytics before falling through.
        /// </summary>
        public bool Handle(string uwpProcessName, bool fgConnected)
        {
            var magicClient = _factory.Resolve<MagicMoveUiManager>();
            var allowed = MagicMove.Services.SettingsService.IsKeyAllowed;

            Logger.Log($"fgConnected={fgConnected}, allowed={allowed}");

            if (allowed)
            {
                // take the opportunity while we are here
                MagicMove.Services.Analytics.Instance.AliasActivated();

                if (fgConnected)
                {
                    Logger.Log("We are in FG mode and MagicMove is allowed, so just open MM window");
                    magicClient.ShowUI("magicKey");
                    return true;
                }
            }

            Logger.Log("Running UWP with protocol");

            var verifier = _factory.Resolve<MagicMoveCommandVerifier>();

            OsUtils.CreateProcessWithProtocol(verifier.PLUGIN_MAGICMOVE_URI);
            return false;
        }
    }
}
