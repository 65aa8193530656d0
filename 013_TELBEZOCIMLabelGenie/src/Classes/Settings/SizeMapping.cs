/*
 * One size entry inside a family mapping. It holds a size name, a description and three style
 * names, one each for plan, profile and section. Every property setter raises property changed.
 * Clone copies the five strings into a new instance and calls ResetEdit on it, so the copy starts
 * without the edits its initializer made. The parameterless constructor is available for Json.NET
 * and for the object initializer in Clone.
 */
using System.Reflection;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Extensions;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings
{
    [JsonObject, Obfuscation(Exclude = true)]
    internal class SizeMapping : SettingsBase
    {
        public SizeMapping()
        {

        }

        /// <summary>
        /// Goes through the property setters, so each assignment raises property changed just as
        /// later edits do. The size argument is stored as Name.
        /// </summary>
        public SizeMapping(string size, string description, string style, string profileStyle, string sectionStyle)
        {
            Name = size;
            Description = description;
            Style = style;
            ProfileStyle = profileStyle;
            SectionStyle = sectionStyle;
        }

        private string _Name;
        [JsonProperty]
        public string Name { get => _Name; set { _Name = value; RaisePropertyChanged(); } }

        private string _Description;
        [JsonProperty]
        public string Description { get => _Description; set { _Description = value; RaisePropertyChanged(); } }

        private string _Style;
        [JsonProperty]
        public string Style { get => _Style; set { _Style = value; RaisePropertyChanged(); } }

        private string _ProfileStyle;
        [JsonProperty]
        public string ProfileStyle { get => _ProfileStyle; set { _ProfileStyle = value; RaisePropertyChanged(); } }

        private string _SectionStyle;
        [JsonProperty]
        public string SectionStyle { get => _SectionStyle; set { _SectionStyle = value; RaisePropertyChanged(); } }

        /// <summary>
        /// Strings are immutable, so copying the references gives a copy that is independent of the
        /// source.
        /// </summary>
        internal SizeMapping Clone()
        {
            var returnValue = new SizeMapping()
            {
                Name = Name,
                Description = Description,
                Style = Style,
                ProfileStyle = ProfileStyle,
                SectionStyle = SectionStyle,
            };
            returnValue.ResetEdit();
            return returnValue;
        }
    }
}
