/*
 * Provides the single shared definition for line breaks in label text. It creates NewlinePart
 * objects, recognises them by type, and turns any part into the platform's newline sequence.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings.OverrideParts;
using System;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.OverridePartDefinitions
{
    internal class NewLineDefinition : IOverridePartDefinition
    {
        private readonly static NewLineDefinition instance = new NewLineDefinition();

        public static NewLineDefinition Instance()
        {
            return instance;
        }

        public EditBehavior EditBehavior()
        {
            return Classes.Settings.OverrideParts.EditBehavior.None;
        }

        public string Description()
        {
            return "Crates a new line in the text.";
        }

        private NewLineDefinition() { }

        public OverridePart CreatePart(Classes.Settings.LabelSettings labelSettings)
        {
            return new NewlinePart();
        }

        /// <summary>
        /// The part argument is ignored, so the result is always Environment.NewLine, for example
        /// "\r\n" on Windows.
        /// </summary>
        public string CreateFieldCode(OverridePart part)
        {
            return Environment.NewLine;
        }

        /// <summary>
        /// The target attribute makes no difference; the output matches the single-argument
        /// overload.
        /// </summary>
        public string CreateFieldCode(OverridePart part, Autodesk.AutoCAD.DatabaseServices.ObjectId targetAttributeId)
        {
            return Environment.NewLine;
        }

        public bool CanRead(OverridePart part)
        {
            return part is NewlinePart;
        }

        /// <summary>
        /// The default shown for a newline part is its description text, whatever part is passed.
        /// </summary>
        public string DefaultValue(OverridePart part)
        {
            return this.Description();
        }
    }
}
