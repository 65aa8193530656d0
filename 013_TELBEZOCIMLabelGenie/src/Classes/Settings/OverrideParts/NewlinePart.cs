/*
 * Represents a line break in a label: its field text and preview are both Environment.NewLine,
 * while the editor display shows the marker "<New Line>".
 */
using Autodesk.AutoCAD.DatabaseServices;
using TELBEZO.CIM.LabelGenie.Classes.Providers.Core;
using TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions;
using TELBEZO.CIM.LabelGenie.Enums;

using Newtonsoft.Json;

using System;
using System.Reflection;

namespace TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts
{
    [JsonObject]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class NewlinePart : OverridePart
    {
        public override IOverridePartDefinition Definition => NewLineDefinition.Instance;

        public override string GetDisplay()
        {
            return "<New Line>";
        }

        /// <summary>
        /// The break does not depend on the database, settings or references, so every label gets
        /// the same line break.
        /// </summary>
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
