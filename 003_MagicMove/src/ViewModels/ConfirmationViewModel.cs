/*
 * Connects a confirmation dialog's two buttons to a callback the caller supplies. The constructor
 * stores the delegate and wraps each button in a RelayCommand; OK reports Yes and Cancel reports
 * Cancel, and the callback alone decides what happens next.
 */
using MagicMove.MVVM;
using System.Windows.Input;

namespace MagicMove.ViewModels
{
    class ConfirmationViewModel : ViewModelBase
    {
        /// <summary>
        /// May be null; both handlers invoke it with ?., so without a callback the buttons do
        /// nothing.
        /// </summary>
        private ConfirmationActionDelegate _confAction;
        
        public ConfirmationViewModel(ConfirmationActionDelegate confAction)
        {
            _confAction = confAction;

            OkCommand = new RelayCommand((p) =>
            {
                ExecuteOkCommand(p);
            });

            CancelCommand = new RelayCommand((p) =>
            {
                ExecuteCancelCommand(p);
            });
        }

        public delegate void ConfirmationActionDelegate(Utils.Enums.UserConfirmEnum userChoice);

        /* Commands */

        public ICommand OkCommand { get; set; }
        private void ExecuteOkCommand(object p)
        {
            _confAction?.Invoke(Utils.Enums.UserConfirmEnum.Yes);
        }

        public ICommand CancelCommand { get; set; }
        private void ExecuteCancelCommand(object p)
        {
            _confAction?.Invoke(Utils.Enums.UserConfirmEnum.Cancel);
        }
    }
}
