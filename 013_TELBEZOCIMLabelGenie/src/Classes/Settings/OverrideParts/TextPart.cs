/*
 * Label part holding fixed text typed by the user, returned unchanged for display, preview and
 * field text. Opt-in serialization stores only Text.
 */
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject(MemberSerialization.OptIn)]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class TextPart : OverridePart
    {
        public override IOverridePartDefinition Definition => TextOverrideDefinition.Instance;

        /// <summary>
        /// Initial text for a newly added part before the user edits it.
        /// </summary>
        private string _Text = "Type Here";

        [JsonProperty]
        public string Text
        {
            get => _Text;
            set
            {
                _Text = value;
                // Raises a change notification for Text on every set, even when the value is
                // unchanged.
                RaisePropertyChanged(nameof(Text));
            }
        }

        public override string GetDisplay()
        {
            return Text;
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences location)
        {
            return Text;
        }

        public override string GetPreview()
        {
            return Text;
        }
    }
}
