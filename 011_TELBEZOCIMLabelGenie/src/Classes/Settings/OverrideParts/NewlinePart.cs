/*
 * Inserts a line break into a label, both in generated text and in preview, using the platform's
 * newline sequence. It reads no references, so its output does not depend on the drawing or on
 * data sources.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    internal class NewlinePart : OverridePart
    {
        public override IOverridePartDefinition Definition => NewLineDefinition.Instance;
        public override string GetDisplay()
        {
            return "<New Line>";
        }

        public override string GetFieldText(Database writeDb, ProcessingInfo processInfo, PartReferences location)
        {
            return Environment.NewLine;
        }

        public override string GetPreview()
        {
            return Environment.NewLine;
        }
    }
}
