/*
 * Window contract of show with an origin, and hide.
 */
namespace MagicMoveLogic.Triggers
{
    public interface IMagicMoveWindow
    {
        bool ShowUI(string origin);
        bool HideUI();
    }
}
