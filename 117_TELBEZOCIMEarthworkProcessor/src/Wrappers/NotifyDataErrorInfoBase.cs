using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.PipePlanner.Wrappers;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    /// <summary>
    /// Provides a simple change-tracking validation enabled base class which
    ///     notifies the UI about any errors via the <see cref="INotifyDataErrorInfo"/> interface.
    /// </summary>
    public class NotifyDataErrorInfoBase : BindableBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// The errors collection.
        /// </summary>
        protected readonly Dictionary<string, List<string>> Errors;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotifyDataErrorInfoBase"/> class.
        /// </summary>
        protected NotifyDataErrorInfoBase()
        {
            Errors = new Dictionary<string, List<string>>();
        }

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        public bool HasErrors => Errors.Any();

        /// <summary>
        /// Occurs when the validation errors have changed for a property or for the entire object.
        /// </summary>
        public event System.EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// Adds the error message for a specific property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="error">The error message.</param>
        protected internal void AddError(string propertyName, string error)
        {
            // The list is created on first error for a property; keys are removed when cleared, so
            // HasErrors stays true only while some key exists.
            if (!Errors.ContainsKey(propertyName))
                Errors[propertyName] = new List<string>();

            // Duplicate messages are ignored and raise no event, so repeated validation of the
            // same bad value does not flood listeners.
            if (!Errors[propertyName].Contains(error))
            {
                Errors[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Removes the errors of every property whose name contains the given name.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        internal void RemoveError(string propertyName)
        {
            // Matching is by substring, not equality: removing "Depth" also clears "SubgradeDepth"
            // and "StrippingDepth". The keys are copied to a list first because the dictionary is
            // modified inside the loop.
            List<string> matches = Errors.Keys.Where(i => i.Contains(propertyName)).ToList();
            foreach (var match in matches)
            {
                Errors.Remove(match);
                OnErrorsChanged(match);
            }
        }

        /// <summary>
        /// Called when errors changed, notifies the error listeners.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnErrorsChanged(string propertyName)
        {
            // Listeners are told per property, then HasErrors is re-announced because it is
            // computed from Errors and has no setter to raise its own change.
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged("HasErrors");
        }

        /// <summary>
        /// Clears all errors except those of the name property.
        /// </summary>
        protected void ClearErrors()
        {
            // Errors under the exact key "Name" survive; every other key is removed and raised one
            // at a time.
            var propNames = Errors.Keys.Where(i => !i.Equals("Name")).ToList();
            foreach (var propName in propNames)
            {
                Errors.Remove(propName);
                OnErrorsChanged(propName);
            }
        }

        /// <summary>
        /// Gets the validation errors for a specified property or for the entire entity.
        /// </summary>
        /// <param name="propertyName">Name of the property to retrieve validation errors for,
        ///     or <see langword="null" /> or <see cref="F:System.String.Empty" /> to retrieve entity-level errors.</param>
        /// <returns>The validation errors for the property or entity.</returns>
        public IEnumerable GetErrors(string propertyName)
        {
            // Null and unknown names give an empty sequence; entity-level errors are never
            // returned because no key is used for them.
            if (propertyName == null || !Errors.ContainsKey(propertyName))
                return Enumerable.Empty<string>();

            return Errors[propertyName];
        }
    }
}
