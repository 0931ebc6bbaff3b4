// Part of the stand-in for the unavailable MCore framework: validation error store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MCore.Model
{
    /// <summary>
    /// Bindable object that keeps validation errors per property and reports them through
    /// <see cref="INotifyDataErrorInfo"/> (WPF marks the bound editors).
    /// </summary>
    public abstract class NotifyDataErrorInfoBase : NotifyPropertyBase, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        /// <summary>Raised when the errors of a property changed.</summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>True while any property has an error.</summary>
        public bool HasErrors => _errors.Count > 0;

        /// <summary>The errors of <paramref name="propertyName"/>, or of all properties for null or empty.</summary>
        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                return _errors.Values.SelectMany(e => e).ToList();
            }
            return _errors.TryGetValue(propertyName, out List<string> errors) ? errors : Enumerable.Empty<string>();
        }

        /// <summary>Adds <paramref name="error"/> to the errors of <paramref name="propertyName"/>.</summary>
        protected void AddError(string propertyName, string error)
        {
            if (!_errors.TryGetValue(propertyName, out List<string> errors))
            {
                _errors[propertyName] = errors = new List<string>();
            }
            errors.Add(error);
            OnErrorsChanged(propertyName);
        }

        /// <summary>Removes all errors of <paramref name="propertyName"/>.</summary>
        protected void ClearErrors(string propertyName)
        {
            if (_errors.Remove(propertyName))
            {
                OnErrorsChanged(propertyName);
            }
        }

        private void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged(nameof(HasErrors));
        }
    }
}
