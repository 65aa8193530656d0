/*
 * Base type for one piece of label text, serialized through a custom JSON converter. Each subclass
 * supplies a display string, a preview string and the text to write for a given processing run and
 * its PartReferences.
 */
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Settings.JsonConverters;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    [JsonConverter(typeof(OverridePartJsonConverter))]
    internal abstract class OverridePart : SettingsBase
    {
        public abstract IOverridePartDefinition Definition { get; }
        public abstract string GetDisplay();
        public abstract string GetPreview();

        /// <summary>
        /// The references argument carries the data source tables already gathered for the current
        /// location.
        /// </summary>
        public abstract string GetFieldText(
            Database writeDb,
            ProcessingInfo processInfo,
            PartReferences references
        );

        /// <summary>
        /// Defaults to None, so a part asks for no preprocessing unless a subclass overrides this.
        /// </summary>
        [JsonIgnore]
        public virtual PreprocessOverrideParts Classification
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return PreprocessOverrideParts.None; }
        }

        /// <summary>
        /// Defaults to false, so a base part never needs tables from any provider.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool NeedsReferenceFrom(
            DataSourceProvider anchorProvider
        )
        {
            return false;
        }
    }
}
