namespace MagicMove.MVVM
{
    /// <summary>
    /// Base of the view models; the notification logic is the one of ModelBase.
    /// </summary>
    public abstract class ViewModelBase : ModelBase
    {
    }
}
