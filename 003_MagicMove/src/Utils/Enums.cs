namespace MagicMove.Utils.Enums
{
    /// <summary>
    /// The answer to the confirmation asked before an ongoing upload is cancelled.
    /// </summary>
    public enum UserConfirmEnum
    {
        Yes,
        Cancel
    }

    /// <summary>
    /// What the status bar reports to its owner: the user's Cancel or Done, or the end of the
    /// transfer.
    /// </summary>
    public enum StatusBarEnum
    {
        UserCancel,
        UserDone,
        TransferDone
    }
}
