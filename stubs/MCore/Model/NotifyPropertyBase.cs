// Part of the stand-in for the unavailable MCore framework: property change notification base.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace MCore.Model
{
    /// <summary>
    /// Base of bindable objects (also of database entities, so it holds no state of its own).
    /// </summary>
    public abstract class NotifyPropertyBase : INotifyPropertyChanged
    {
        /// <summary>Raised after a property changed.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises <see cref="PropertyChanged"/> for <paramref name="propertyName"/> (the calling member by default).</summary>
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Stores <paramref name="value"/> in <paramref name="field"/> and raises <see cref="PropertyChanged"/> when it differs; true when changed.</summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
