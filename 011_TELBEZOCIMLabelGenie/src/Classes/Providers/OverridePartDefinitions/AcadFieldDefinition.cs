/*
 * Describes a label part that shows a data source property as an AutoCAD field. The constructor
 * stores the source, the property, an optional display name and an optional customization.
 * ToOverridePart wraps this definition in a new AcadFieldPart. Equals(OverridePart) tells whether
 * an existing part came from this definition by checking its type, name and owner.
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal sealed class AcadFieldDefinition : IOverridePartDefinition
    {
        private readonly AcadFieldCustomizationDefinition _customization;
        private readonly string _name;
        private readonly DataSourceProvider _dataSource;
        private readonly string _property;
        private readonly string _customizationPath;
        public AcadFieldDefinition(DataSourceProvider dataSource, string property, string name = null, AcadFieldCustomizationDefinition customization = null, string customizationPath = null)
        {
            // With no name given, the property doubles as the name. Property then returns _name
            // while DataSourceField returns _property. For example, name null and property
            // "Diameter" make both return "Diameter".
            _name = name ?? property;
            _dataSource = dataSource;
            _property = property;
            _customizationPath = customizationPath;
            _customization = customization;
        }

        public AcadFieldCustomizationDefinition Customization => _customization;
        /// <summary>
        /// The part counts as editable through customization only when a customization object was
        /// passed to the constructor.
        /// </summary>
        public EditBehavior EditBehavior => (Customization == null) ? EditBehavior.None : EditBehavior.Customization;
        public string Property => _name;
        public DataSourceProvider DataSource => _dataSource;
        public string DataSourceField => _property;

        public string DisplayName
        {
            get 
            {
                return $"Database: {DataSource.Name} / Attribute Name: {DataSourceField} / Acad Field";
            }
        }

        public string CustomizationPath => _customizationPath;

        public OverridePart ToOverridePart(Settings.LabelSettings settings)
        {
            return new AcadFieldPart(this);
        }

        private bool TryGetPart(OverridePart part, out AcadFieldPart adfPart)
        {
            AcadFieldPart theirPart = part as AcadFieldPart;
            // The part matches only if it is an AcadFieldPart whose Name equals this definition's
            // Property (the resolved name, not the raw property) and whose Owner equals the data
            // source's Name.
            if (theirPart != null && theirPart.Name.Equals(Property) && theirPart.Owner.Equals(DataSource.Name))
            {
                adfPart = theirPart;
                return true;
            }
            else
            {
                adfPart = null;
                return false;
            }
        }

        /// <summary>
        /// This is an overload taking an OverridePart, not an override of object.Equals. It
        /// discards the matched part and returns only whether one was found.
        /// </summary>
        public bool Equals(OverridePart part)
        {
            AcadFieldPart adfPart;
            return TryGetPart(part, out adfPart);
        }
    }
}
