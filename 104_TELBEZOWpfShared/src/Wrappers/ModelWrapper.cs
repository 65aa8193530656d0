// ModelWrapper<T> is built in TELBEZO.Wpf.Shared but declared in the namespace TELBEZO.CIM: its callers (the
// wrappers of TELBEZO.CIM.AutoGrader, TELBEZO.CIM.EarthworkProcessor.Wrappers and TELBEZO.CIM.PipePlanner.Wrappers)
// name it with no using of another namespace, so it stands where all three find it through their enclosing
// namespace. Written from those callers, with only the members they use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TELBEZO.CIM
{
    /// <summary>
    /// Wraps a model for binding: properties read and write the model's property of the same name, each change is
    /// announced and checked against the wrapper property's validation attributes, and the errors are reported
    /// through INotifyDataErrorInfo.
    /// </summary>
    public class ModelWrapper<T> : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        /// <summary>
        /// The error messages of each property that has any.
        /// </summary>
        protected readonly Dictionary<string, List<string>> Errors = new Dictionary<string, List<string>>();

        private readonly List<INotifyDataErrorInfo> _complexProperties = new List<INotifyDataErrorInfo>();

        private readonly Dictionary<string, object> _originalValues = new Dictionary<string, object>();

        /// <summary>
        /// Wraps the model, then lets the derived wrapper copy its simple, complex and collection properties.
        /// </summary>
        public ModelWrapper(T model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            Model = model;
            InitializeSimpleProperties(model);
            InitializeComplexProperties(model);
            InitializeCollectionProperties(model);
        }

        public T Model { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// True while this wrapper or one of its registered complex properties has an error.
        /// </summary>
        public bool HasErrors => Errors.Any() || _complexProperties.Any(c => c.HasErrors);

        protected virtual void InitializeSimpleProperties(T model)
        {
        }

        protected virtual void InitializeComplexProperties(T model)
        {
        }

        protected virtual void InitializeCollectionProperties(T model)
        {
        }

        /// <summary>
        /// Reads the model's property named after the calling property.
        /// </summary>
        protected TValue GetValue<TValue>([CallerMemberName] string propertyName = null)
        {
            return (TValue)GetModelProperty(propertyName).GetValue(Model);
        }

        /// <summary>
        /// Writes the model's property named after the calling property; a new value is announced and validated.
        /// </summary>
        public void SetValue<TValue>(TValue value, [CallerMemberName] string propertyName = null)
        {
            var property = GetModelProperty(propertyName);
            var currentValue = property.GetValue(Model);
            if (Equals(currentValue, value))
            {
                return;
            }

            if (!_originalValues.ContainsKey(propertyName))
            {
                _originalValues[propertyName] = currentValue;
            }

            property.SetValue(Model, value);
            OnPropertyChanged(propertyName);
            ValidateProperty(propertyName, value);
        }

        /// <summary>
        /// Puts back the model values that this wrapper's setters changed, and announces every property.
        /// </summary>
        public void RejectChanges()
        {
            foreach (var original in _originalValues)
            {
                GetModelProperty(original.Key).SetValue(Model, original.Value);
            }

            _originalValues.Clear();
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Counts the errors of a wrapped complex property in this wrapper's HasErrors.
        /// </summary>
        protected void RegisterComplex<TModel>(ModelWrapper<TModel> wrapper)
        {
            if (wrapper == null || _complexProperties.Contains(wrapper))
            {
                return;
            }

            _complexProperties.Add(wrapper);
            wrapper.ErrorsChanged += (sender, e) => OnPropertyChanged(nameof(HasErrors));
        }

        /// <summary>
        /// Keeps the model's list in step with the wrapper collection: wrappers added or removed add or remove their
        /// models, and clearing the collection clears the list.
        /// </summary>
        protected void RegisterCollection<TWrapper, TModel>(ObservableCollection<TWrapper> wrapperCollection, List<TModel> modelCollection)
            where TWrapper : ModelWrapper<TModel>
        {
            wrapperCollection.CollectionChanged += (sender, e) =>
            {
                if (e.Action == NotifyCollectionChangedAction.Reset)
                {
                    modelCollection.Clear();
                    modelCollection.AddRange(wrapperCollection.Select(w => w.Model));
                    return;
                }

                if (e.OldItems != null)
                {
                    foreach (TWrapper item in e.OldItems)
                    {
                        modelCollection.Remove(item.Model);
                    }
                }

                if (e.NewItems != null)
                {
                    foreach (TWrapper item in e.NewItems)
                    {
                        modelCollection.Add(item.Model);
                    }
                }
            };
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (propertyName != null && Errors.TryGetValue(propertyName, out var errors))
            {
                return errors;
            }

            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Adds an error message to a property; a message it already has is not added twice.
        /// </summary>
        public void AddError(string propertyName, string error)
        {
            if (!Errors.TryGetValue(propertyName, out var errors))
            {
                errors = new List<string>();
                Errors[propertyName] = errors;
            }

            if (!errors.Contains(error))
            {
                errors.Add(error);
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Removes all error messages of a property.
        /// </summary>
        public void RemoveError(string propertyName)
        {
            if (Errors.Remove(propertyName))
            {
                OnErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// Removes all error messages of a property (PipePlanner's depth ranges clear theirs before checking again).
        /// </summary>
        public void ClearErrors(string propertyName) => RemoveError(propertyName);

        protected virtual void OnErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
            OnPropertyChanged(nameof(HasErrors));
        }

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Announces a changed property; null announces every property.
        /// </summary>
        public virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private System.Reflection.PropertyInfo GetModelProperty(string propertyName)
        {
            return typeof(T).GetProperty(propertyName)
                   ?? throw new ArgumentException(typeof(T).Name + " has no property " + propertyName + ".", nameof(propertyName));
        }

        /// <summary>
        /// Replaces the property's errors with what its validation attributes on this wrapper report for the value.
        /// </summary>
        private void ValidateProperty(string propertyName, object value)
        {
            if (GetType().GetProperty(propertyName) == null)
            {
                return;
            }

            var results = new List<ValidationResult>();
            Validator.TryValidateProperty(value, new ValidationContext(this) { MemberName = propertyName }, results);

            bool hadErrors = Errors.Remove(propertyName);
            foreach (var result in results)
            {
                AddError(propertyName, result.ErrorMessage);
            }

            if (hadErrors && results.Count == 0)
            {
                OnErrorsChanged(propertyName);
            }
        }
    }
}
