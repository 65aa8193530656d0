using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.ComponentModel;

namespace TELBEZO.CIM.PipePlanner.Wrappers
{
    /// <summary>
    /// A base class for objects that are bound to UserControls.
    /// Includes support for Property Change Notifications as well as Property Level Validation Support
    /// Standard behavior for the INotifyPropertyChanged and INotifyDataErrorInfo interfaces are available in this class.
    /// </summary>
    /// <see cref="https://www.codeproject.com/Articles/848536/NET-Web-Developers-Cheatsheet#AsyncValidationViewModel"/>
    public class NotifyDataErrorInfoBase : BindableBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// String key is a property name, value is a list of err strings
        /// used for property level validation
        /// </summary>
        protected readonly Dictionary<string, List<string>> Errors = new Dictionary<string, List<string>>();

        /// <summary>
        /// event to fire when validation errors have changed
        /// will be fired anytime AddError or ClearErrors are called
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Initializes the base class for derived types.
        /// </summary>
        protected NotifyDataErrorInfoBase()
        {
        }

        /// <summary>
        /// returns true if validation errors exist, otherwise false
        /// </summary>
        public bool HasErrors => Errors.Any();

        /// <summary>
        /// Adds an error to the module's OnDemandErrors Dictionary.
        /// </summary>
        /// <param name="propertyName">Name of the property being validated.</param>
        /// <param name="error">Error message to be displayed in the binded view.</param>
        protected internal void AddError(string propertyName, string error)
        {
            // The key is created before the duplicate check, so a property name passed here always
            // stays in Errors and HasErrors becomes true even if no new message is added.
            if (!Errors.ContainsKey(propertyName))
                Errors[propertyName] = new List<string>();

            // A duplicate message is ignored and raises no ErrorsChanged, so calling this
            // repeatedly during validation does not flood the view with notifications.
            if (!Errors[propertyName].Contains(error))
            {
                Errors[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Custom method used to remove errors of the specified key.
        /// </summary>
        /// <param name="propertyName">Name of the property being validated.</param>
        internal void ClearDependentErrors(string propertyName)
        {
            // This is a substring match, not equality, so clearing "Diameter" also clears
            // "InnerDiameter". Keys are copied to a list first because removing while enumerating
            // Keys would throw.
            var propertyErrors = Errors.Keys.Where(i => i.Contains(propertyName)).ToList();
            foreach (string key in propertyErrors)
            {
                Errors.Remove(key);
                // Raised per removed key so each bound control refreshes its own error template.
                OnErrorsChanged(key);
            }
        }

        /// <summary>
        /// get the validation errors for a specified property
        /// if propertyName is null or has no errors, then an empty sequence is returned
        /// Note this method always returns an IEnumerable, even when there are no errors
        /// </summary>
        /// <param name="propertyName">name of property to retrieve errors for</param>
        /// <returns>IEnumberable of errors</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // per MSDN docs, returning null means no errors exist for the entity
            return (null == propertyName || !Errors.ContainsKey(propertyName))
                ? Enumerable.Empty<string>()
                : (IEnumerable<string>)Errors[propertyName];
        }

        /// <summary>
        /// Event trigger for ErrorsChanged event
        /// Also sends PropertyChanged notification for HasErrors to enable UI triggers for data entity errors
        /// </summary>
        /// <param name="propertyName">The name of property to trigger ErrorsChanged event for</param>
        protected virtual void OnErrorsChanged(string propertyName)
        {
            // Raised before HasErrors changes so the view reads GetErrors for this property first,
            // then re-evaluates any HasErrors trigger.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));

            // notify the UI that HasErrors has changed
            OnPropertyChanged(nameof(HasErrors));
        }

        /// <summary>
        /// Removes all the OnDemand validation errors.
        /// </summary>
        protected void ClearErrors()
        {
            // Every key except one literally named HasErrors is removed. The ToList snapshot
            // allows removal inside the loop.
            foreach (string key in Errors.Keys.Where(i => !i.Equals(nameof(HasErrors).ToString())).ToList())
            {
                Errors.Remove(key);
                OnErrorsChanged(key);
            }                
        }
    }
}
