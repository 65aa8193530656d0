/*
 * Keeps validation errors per property name and reports them through INotifyDataErrorInfo for
 * data-bound views. AddError, RemoveError and ClearErrors all change the shared Errors map, and
 * each change goes through OnErrorsChanged, which raises ErrorsChanged and then a property-changed
 * notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TELBEZO.CIM.EarthworkProcessor.Models;

namespace TELBEZO.CIM.EarthworkProcessor.Wrappers
{
    public class NotifyDataErrorInfoBase : BindableBase, INotifyDataErrorInfo
    {
        protected readonly Dictionary<string, List<string>> Errors;

        protected NotifyDataErrorInfoBase()
        {
            Errors = new Dictionary<string, List<string>>();
        }


        /// <summary>
        /// True while any key remains; a key is created only together with its first error and is
        /// later removed whole.
        /// </summary>
        public bool HasErrors => Errors.Any();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected internal void AddError(string propertyName, string error)
        {
            if (!Errors.ContainsKey(propertyName))
            {
                Errors[propertyName] = new List<string>();
            }
            // A repeated message for the same property is ignored and raises no event.
            if (!Errors[propertyName].Contains(error))
            {
                Errors[propertyName].Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        internal void RemoveError(string e)
        {
            var propertyName = e;
            // Matches by substring, so "Name" also removes "DisplayName" and "LayerName"; the
            // ToList copy lets keys be removed during the loop.
            foreach (var i in Errors.Keys.Where(i => i.Contains(propertyName)).ToList())
            {
                Errors.Remove(i);
                OnErrorsChanged(i);
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName == null || !Errors.ContainsKey(propertyName))
            {
                return Enumerable.Empty<string>();
            }
            IEnumerable<string> deProftNetDiff = Errors[propertyName];
            return deProftNetDiff;
        }

        protected virtual void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged("");
        }

        protected void ClearErrors()
        {
            // Leaves any entry stored under the empty key in place.
            foreach (var i in Errors.Keys.Where(i => !i.Equals("")).ToList())
            {
                Errors.Remove(i);
                OnErrorsChanged(i);
            }
        }
    }
}
