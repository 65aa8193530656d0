/*
 * Holds a JSON-serialized formatting setting whose Name is fixed at construction while every Value
 * change raises the base class's property-changed notification.
 */
using Newtonsoft.Json;

using TELBEZO.C3D.Shared.Classes;
namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class FormattingProperty : SettingsBase
    {
        private readonly string _Name;
        private string _Value;

        #region Constructors

        public FormattingProperty(string name, string value = null)
        {
            _Name = name;
            // Assigns through the setter rather than the field, so the initial value also raises
            // RaisePropertyChanged before ResetEdit runs.
            Value = value;
            ResetEdit();
        }
        #endregion

        #region Properties
        [JsonProperty]
        public string Name => _Name;

        [JsonProperty]
        public string Value
        {
            get => _Value;
            set
            {
                _Value = value;
                RaisePropertyChanged();
            }
        }
        #endregion
    }
}
