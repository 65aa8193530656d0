/*
 * View models that each expose one formatting property for binding by pairing a formatting
 * definition with the value stored for it. FormattingVM.Create looks up the stored property by the
 * definition's name in the label settings and chooses the concrete view model from the
 * definition's type. When no property is stored, the definition's default property is used
 * instead. Each typed Value setter writes a string into the property and calls
 * RaisePropertyChanged, which revalidates and raises ErrorsChanged so the bound UI can show
 * errors. Visibility changes only when UpdateVisibility is called with the current settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    internal partial class BlankFormattingVM : FormattingVM<BlankFormattingDefinition>
    {
        /// <summary>
        /// Create returns this one shared instance for every blank definition.
        /// </summary>
        private static readonly BlankFormattingVM instance = new BlankFormattingVM();

        public static BlankFormattingVM Instance
        {
            get { return instance; }
        }
    }

    internal class BoolFormattingVM : FormattingVM<BoolFormattingDefinition>
    {
        public static BoolFormattingVM Create(BoolFormattingDefinition definition, FormattingProperty property)
        {
            return new BoolFormattingVM(definition, property);
        }

        private BoolFormattingVM(BoolFormattingDefinition definition, FormattingProperty property) : base(definition, property)
        {
        }

        public bool Value
        {
            get
            {
                bool val;
                // Text that doesn't parse as a boolean, including null, reads as false.
                return Boolean.TryParse(Property.Value, out val) ? val : false; //default to false
            }

            // The value is stored as "True" or "False", which the getter parses back.
            set { Property.Value = value.ToString(); RaisePropertyChanged(); }
        }
    }

    internal class EnumFormattingVM : FormattingVM<EnumFormattingDefinition>
    {
        private readonly Type type;

        public static EnumFormattingVM Create(EnumFormattingDefinition definition, FormattingProperty property)
        {
            // The enum type comes from the definition's default value, so that default must be a
            // non-null enum member.
            return new EnumFormattingVM(definition, definition.DefaultValue.GetType(), property);
        }

        private EnumFormattingVM(EnumFormattingDefinition definition, Type type, FormattingProperty property) : base(definition, property)
        {
            this.type = type;
        }

        public IEnumerable<Item> Options
        {
            get { return Definition.Options; }
        }

        public Enum Value
        {
            get
            {
                // The IsDefined check comes first so that an unknown stored name reads as null
                // rather than making Parse throw.
                if (Enum.IsDefined(Type, Property.Value))
                    return Enum.Parse(Type, Property.Value) as Enum;
                return null;
            }

            // This stores the member's name rather than its number, so the getter's name-based
            // IsDefined check matches it.
            set { Property.Value = Enum.GetName(Type, value); RaisePropertyChanged(); }
        }

        private Type Type
        {
            get { return type; }
        }
    }

    internal abstract class FormattingVM : ViewModelBase, INotifyDataErrorInfo
    {
        public abstract string Name { get; }

        public abstract FormattingProperty Property { get; }

        public abstract void UpdateVisibility(LabelSettings settings);

        protected abstract List<string> Validate();

        protected FormattingVM()
        {
        }

        internal static FormattingVM Create(FormattingDefinition formattingDef, LabelSettings settings)
        {
            // The property is matched by name. A missing entry leaves property null, and the typed
            // constructor then substitutes the definition's default property.
            FormattingProperty property = settings.FormattingProperties.FirstOrDefault(p => p?.Name == formattingDef.Name);

            switch (formattingDef)
            {
                case BoolFormattingDefinition boolDef:
                    return BoolFormattingVM.Create(boolDef, property);
                case EnumFormattingDefinition enumDef:
                    return EnumFormattingVM.Create(enumDef, property);
                case SelectionFormattingDefinition selectionDef:
                    return SelectionFormattingVM.Create(selectionDef, property);
                case NumberFormattingDefinition numberDef:
                    return NumberFormattingVM.Create(numberDef, property);
                case BlankFormattingDefinition _:
                    return BlankFormattingVM.Instance;
                default:
                    // Any other definition type has no view model, so it throws.
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// This is null until the first RaisePropertyChanged, so until then HasErrors is false and
        /// GetErrors returns null.
        /// </summary>
        protected List<string> Errors { get; set; }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public bool HasErrors
        {
            get
            {
                List<string> errors = Errors;
                return errors != null && errors.Any();
            }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            // The same list is returned for every property name, so all bound properties of this
            // view model share its errors.
            return Errors;
        }

        /// <summary>
        /// Every change notification, including Visibility updates, reruns validation and then
        /// raises ErrorsChanged with the changed property's name.
        /// </summary>
        internal override void RaisePropertyChanged([CallerMemberName] string property = null)
        {
            base.RaisePropertyChanged(property);
            Errors = Validate();
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(property));
        }
    }

    internal abstract class FormattingVM<T> : FormattingVM where T : FormattingDefinition
    {
        private readonly FormattingProperty property;
        private readonly T definition;
        private bool visibility = true;

        protected FormattingVM(T definition, FormattingProperty property)
        {
            this.definition = definition ?? throw new ArgumentNullException(nameof(definition));
            // A missing stored property is replaced by a default one built by the definition, and
            // that default is not added to the label settings here.
            this.property = property ?? Definition.CreateDefaultProperty();
        }

        public override string Name
        {
            get { return Definition.DisplayName; }
        }

        public override FormattingProperty Property
        {
            get { return property; }
        }

        public T Definition
        {
            get { return definition; }
        }

        public bool Visibility
        {
            get { return visibility; }
        }

        public override void UpdateVisibility(LabelSettings settings)
        {
            // The result depends only on the settings passed in, so it stays as it is until this
            // method is called again after the settings change.
            visibility = Definition.IsVisible(settings);
            RaisePropertyChanged(nameof(Visibility));
        }

        protected override List<string> Validate()
        {
            var errors = new List<string>();
            // The value check runs first. The database check runs only if the value passes, so at
            // most one error is returned.
            string error = Definition.Validate(Property?.Value);
            if (error != null)
            {
                errors.Add(error);
            }
            else
            {
                // The current document is read on every validation, so validation needs a current
                // document to exist.
                string databaseError = Definition.Validate(Application.DocumentManager.CurrentDocument.Database, Property?.Value);
                if (databaseError != null)
                    errors.Add(databaseError);
            }
            return errors;
        }
    }

    internal class NumberFormattingVM : FormattingVM<NumberFormattingDefinition>
    {
        public static NumberFormattingVM Create(NumberFormattingDefinition definition, FormattingProperty property)
        {
            return new NumberFormattingVM(definition, property);
        }

        public NumberFormattingVM(NumberFormattingDefinition definition, FormattingProperty property) : base(definition, property)
        {
        }

        public string Value
        {
            get { return Property.Value; }

            set
            {
                // A fraction is stored as its decimal value, so "1/4" splits into numerator 1 and
                // denominator 4 and is stored as 0.25 in text form.
                string[] parts = value.Split('/');
                double numerator, denominator;
                if (parts.Length == 2 && double.TryParse(parts[0].Trim(), out numerator) && double.TryParse(parts[1].Trim(), out denominator))
                {
                    Property.Value = (numerator / denominator).ToString();
                    RaisePropertyChanged();
                    return;
                }
                // Input not in that two-part numeric form, including plain numbers, is stored
                // exactly as typed and left to validation.
                Property.Value = value;
                RaisePropertyChanged();
            }
        }
    }

    internal class SelectionFormattingVM : FormattingVM<SelectionFormattingDefinition>
    {
        public static SelectionFormattingVM Create(SelectionFormattingDefinition definition, FormattingProperty property)
        {
            return new SelectionFormattingVM(definition, property);
        }

        public SelectionFormattingVM(SelectionFormattingDefinition definition, FormattingProperty property) : base(definition, property)
        {
        }

        public bool AllowTextEdit
        {
            get { return Definition.AllowTextEdit; }
        }

        public string Value
        {
            get { return Property.Value; }

            // The value is stored as given, without a check against Options, and only the
            // validation that follows can flag it.
            set { Property.Value = value; RaisePropertyChanged(); }
        }

        public IEnumerable<string> Options
        {
            get { return Definition.Options; }
        }
    }
}
