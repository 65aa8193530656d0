using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.C3D.Shared.Classes;
using TELBEZO.CIM.LabelGenie.Classes.Settings.JsonConverters;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Enums;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    /// <summary>
    /// Concrete parts are written and read through OverridePartJsonConverter, which stores the
    /// runtime class name under a type tag so the right subclass can be rebuilt on load.
    /// </summary>
    [JsonObject]
    [JsonConverter(typeof(OverridePartJsonConverter))]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal abstract class OverridePart : SettingsBase
    {
        /// <summary>
        ///  The defintion for this part.
        /// </summary>
        public abstract IOverridePartDefinition Definition { get; }

        /// <summary>
        ///  The text that is displayed for this part.
        /// </summary>
        public abstract string GetDisplay();

        /// <summary>
        ///  The text used when previewing this part.
        /// </summary>
        public abstract string GetPreview();

        /// <summary>
        /// Returns the text placed in the label for one location, using values already gathered
        /// into the references rather than reading the drawing again.
        /// </summary>
        public abstract string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences references);

        /// <summary>
        /// What type of preprocess do we need to setup.
        /// </summary>
        [JsonIgnore]
        public virtual PreprocessOverrideParts Classification
        {
            // Parts that read no object data need no preprocessing, so the base reports None.
            get { return PreprocessOverrideParts.None; }
        }

        /// <summary>
        /// returns if we need a reference for this part.
        /// </summary>
        /// <param name="anchorProvider"></param>
        public virtual bool NeedsReferenceFrom(DataSourceProvider anchorProvider)
        {
            // By default a part needs no data gathered from any provider.
            return false;
        }
    }
}
