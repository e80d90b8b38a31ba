using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MagicMove.MVVM
{
    /// <summary>
    /// Base of the bindable models: raises PropertyChanged when a property gets a new value.
    /// </summary>
    public abstract class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores value, and notifies under the caller's name when it differs from the old one;
        /// returns whether it did.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            bool changed = !EqualityComparer<T>.Default.Equals(field, value);
            field = value;
            if (changed)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
            return changed;
        }
    }
}
