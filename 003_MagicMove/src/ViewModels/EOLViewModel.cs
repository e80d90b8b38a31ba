/*
 * Exposes an OK command that raises OnOKClick to any subscriber, plus an IsBlocking flag for the
 * view to bind to, stored through the base class Set helper.
 */
using MagicMove.MVVM;
using System.Windows.Input;
using static MagicMove.Utils.Events;

namespace MagicMove.ViewModels
{
    class EOLViewModel : ViewModelBase
    {
        public event Notify OnOKClick;

        public ICommand OKButtonCommand { get; private set; }

        public EOLViewModel()
        {
            OKButtonCommand = new RelayCommand((p) =>
            {
                ExecuteOKButtonCommand(p);
            });
        }
        private bool _isBlocking = false;
        public bool IsBlocking
        {
            get { return _isBlocking; }
            set { Set(ref _isBlocking, value); }
        }

        private void ExecuteOKButtonCommand(object p)
        {
            // With no subscriber the click is ignored.
            OnOKClick?.Invoke();
        }
    }
}
