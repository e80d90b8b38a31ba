namespace MagicMove.Utils
{
    /// <summary>
    /// Delegates shared by the view models' events.
    /// </summary>
    public static class Events
    {
        public delegate void Notify();
    }
}
