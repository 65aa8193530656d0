namespace TELBEZO.CIM.DataWizard
{
    /// <summary>What the callers read of a filter and ObjectTypeFilter doesn't hold (written from them).</summary>
    public partial class ObjectTypeFilter
    {
        /// <summary>The settings the filter belongs to.</summary>
        internal DataWizardSettings Settings => _ownerSettings;

        /// <summary>Whether the filter's objects go into the table and the spreadsheet: its object type is checked.</summary>
        internal bool WillShow => IsChecked == true;

        /// <summary>Whether the symbols of this filter's rows take the settings' symbol scale (the user set a number).</summary>
        internal bool HasSymbolScale() => _ownerSettings != null && double.TryParse(_ownerSettings.SymbolScale, out _);

        /// <summary>The settings a filter made again from this one belongs to (the options window's Default).</summary>
        internal DataWizardSettings ObjectTypeDescription => _ownerSettings;

        internal ObjectType GetObjectTypeValue() => ObjectType;
    }
}
