/*
 * Holds one named formatting value: the name is fixed at construction, and the value can change,
 * raising a change notification each time.
 */
using TELBEZO.C3D.Shared.Classes;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject]
    internal class FormattingProperty : SettingsBase
    {
        #region Ctor

        public FormattingProperty(string name, string value = null)
        {
            _name = name;
            Value = value;
            // Runs after Value is assigned, so it works from the value passed to the constructor.
            ResetEdit();
        }

        #endregion Ctor

        #region Properties

        #region PrivateFields

        private readonly string _name;
        private string _Value;

        #endregion PrivateFields

        [JsonProperty]
        public string Name => _name;

        [JsonProperty]
        public string Value
        {
            get => _Value;
            set
            {
                _Value = value;
                RaisePropertyChanged(nameof(Value));
            }
        }

        #endregion Properties
    }
}
