/*
 * Exposes one command that raises OnLetsStart, so the owner can react when the view runs it;
 * nothing happens if no handler is attached.
 */
using MagicMove.MVVM;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    class FTUViewModel : ViewModelBase
    {
        public event Utils.Events.Notify OnLetsStart;

        public FTUViewModel()
        {
            LetsStartCommand = new RelayCommand((p) => { ExecuteLetsStartCommand(p); });
        }

        #region Commands
        public ICommand LetsStartCommand { get; private set; }
        #endregion

        #region Actions to be performed by the commands
        private void ExecuteLetsStartCommand(object p)
        {
            OnLetsStart?.Invoke();
        }
        #endregion
    }
}
