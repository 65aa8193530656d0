/*
 * Builds and backs the editable view models for label formatting properties. The static Create
 * matches a definition to the label settings' stored property by serialized name and dispatches on
 * the definition's type to a typed subclass. That subclass falls back to the definition's default
 * property when none is stored. Every change goes through OnPropertyChanged, which raises the
 * change notice, reruns Validate and then raises ErrorsChanged, so the errors match the latest
 * change. Validation checks the value alone first and, only if that passes, checks it against the
 * current drawing's database.
 */
using TELBEZO.C3D.Shared.ViewModels;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using TELBEZO.CIM.LabelGenie.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Diagnostics.CodeAnalysis;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    internal abstract partial class FormattingVM : CivilViewModelBase, INotifyDataErrorInfo
    {
        #region Factory

        [SuppressMessage("ReSharper", "SwitchStatementMissingSomeCases")]
        internal static FormattingVM Create(FormattingDefinition a, LabelSettings b)
        {
            var formattingDef = a;
            // Null entries in the list are skipped by p?.Name; if nothing matches, prop stays
            // null, and the typed constructor replaces it with the definition's default property.
            var prop = b.FormattingProperties.FirstOrDefault(p => p?.Name == formattingDef.SerializedName);

            switch (formattingDef)
            {
                case BoolFormattingDefinition f: return BoolFormattingVM.Create(f, prop);
                case EnumFormattingDefinition f: return EnumFormattingVM.Create(f, prop);
                case SelectionFormattingDefinition f: return SelectionFormattingVM.Create(f, prop);
                case NumberFormattingDefinition f: return NumberFormattingVM.Create(f, prop);
                // Blank definitions share one instance, so any state set on it is seen by every
                // blank entry.
                case BlankFormattingDefinition _: return BlankFormattingVM.Empty;
            }

            // Any definition type not matched above ends here.
            throw new NotImplementedException();
        }

        #endregion

        #region Properties

        public abstract string Name { get; }
        public abstract FormattingProperty Property { get; }

        #endregion

        public abstract void UpdateVisibility(LabelSettings a);
        public abstract void UpdateEnabled(LabelingType a);

        #region Validation

        /// <summary>
        /// Cached errors because getting errors is called freqently.
        /// </summary>
        private List<string> _errors;
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        protected List<string> Errors
        {
            get => _errors;
            set => _errors = value;
        }

        /// <summary>
        /// False until the first OnPropertyChanged, since the error list stays null until then.
        /// </summary>
        public bool HasErrors => Errors?.Any() == true;

        /// <summary>
        /// The property name is ignored: the same list is reported for every property, or null
        /// before any validation.
        /// </summary>
        public IEnumerable GetErrors(string _) => Errors;

        protected abstract List<string> Validate();

        #endregion

        #region OnPropertyChanged

        internal void OnPropertyChanged([CallerMemberName] string property = null)
        {
            RaisePropertyChanged(property);

            Errors = Validate();
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
        }

        #endregion
    }

    internal abstract class FormattingVM<T> : FormattingVM
        where T : FormattingDefinition
    {
        #region Constructor

        protected FormattingVM(T fDef, FormattingProperty prop)
        {
            this._formattingDef = fDef ?? throw new ArgumentNullException(nameof(fDef));
            this._prop = prop ?? fDef.GetDefaultProperty();

            // Visibility and enabled both start true until UpdateVisibility or UpdateEnabled is
            // called.
            _visibility = true;
            _enabled = true;
        }

        #endregion

        #region Private Members

        private readonly FormattingProperty _prop;
        private readonly T _formattingDef;

        private bool _visibility;
        private bool _enabled;

        #endregion

        #region Properties

        public override string Name => FormattingDef.DisplayName;
        public override FormattingProperty Property => _prop;

        public T FormattingDef => _formattingDef;
        public bool Visibility => _visibility;
        public bool Enabled => _enabled;

        #endregion

        #region Update Methods

        public override void UpdateVisibility(LabelSettings a)
        {
            _visibility = FormattingDef.IsVisible(a);
            OnPropertyChanged(nameof(Visibility));
        }

        public override void UpdateEnabled(LabelingType a)
        {
            // Model-space labeling disables the control; every other labeling type enables it.
            if (a == LabelingType.ModelSpace)
                _enabled = false;
            else
                _enabled = true;
            OnPropertyChanged(nameof(Enabled));
        }

        #endregion

        #region Validation

        protected override List<string> Validate()
        {
            var errors = new List<string>();

            var validation = FormattingDef.Validate(Property?.Value);
            if (validation != null)
            {
                errors.Add(validation);
                // Returning here skips the database check, so at most one error is ever reported.
                return errors;
            }

            // Reads the database of the active AutoCAD document, so the result depends on which
            // drawing is current when the change is made.
            var v = FormattingDef.Validate(Application.DocumentManager.CurrentDocument.Database, Property?.Value);
            if (v != null)
                errors.Add(v);

            return errors;
        }

        #endregion
    }
}
