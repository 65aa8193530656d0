/*
 * Presents a formatting property whose string holds an enum member name, converting between that
 * name and the enum value for binding.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings;
using System;
using System.Collections.Generic;

namespace TELBEZO.CIM.LabelGenie.ViewModels.FormattingPropertyViewModels
{
    internal class EnumFormattingVM : FormattingVM<EnumFormattingDefinition>
    {
        #region Static Factory

        public static EnumFormattingVM Create(EnumFormattingDefinition a, FormattingProperty b)
        {
            // The enum type is taken from the runtime type of the definition's default value, so
            // Value parses against that enum.
            return new EnumFormattingVM(a, a.DefaultValue.GetType(), b);
        }

        #endregion

        #region Constructor and Private methods

        private readonly Type _type;

        private EnumFormattingVM(EnumFormattingDefinition a, Type b, FormattingProperty c)
            : base(a, c)
        {
            this._type = b;
        }

        private Type Type => _type;

        #endregion

        #region Form Binded Properties

        public IEnumerable<Item> Options => FormattingDef.Values;

        public Enum Value
        {
            get
            {
                // Given a string, IsDefined checks for an exactly matching member name, so a
                // stored name in a different case yields null rather than a value.
                if (Enum.IsDefined(Type, Property.Value))
                    return Enum.Parse(Type, Property.Value) as Enum;
                return null;
            }
            set
            {
                Property.Value = Enum.GetName(Type, value);
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
