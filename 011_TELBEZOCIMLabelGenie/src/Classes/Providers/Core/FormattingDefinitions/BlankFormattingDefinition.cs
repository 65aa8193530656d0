/*
 * A do-nothing formatting definition shared through one static instance: it gives the base null
 * for both name and display name, reports no formatting property, and both Validate overloads
 * return null.
 */
using TELBEZO.CIM.LabelGenie.Classes.Providers.Base;
using TELBEZO.CIM.LabelGenie.Classes.Settings;

namespace TELBEZO.CIM.LabelGenie.Classes.Providers.Core.FormattingDefinitions
{
    internal class BlankFormattingDefinition : FormattingDefinition
    {
        static readonly BlankFormattingDefinition instance = new BlankFormattingDefinition();
        public static BlankFormattingDefinition Instance => instance;
        /// <summary>
        /// The constructor is private, so Instance is the only object of this type.
        /// </summary>
        BlankFormattingDefinition() : base(null, null) { }
        public override FormattingProperty DBCCPAEEJJMIOMIFLMHDKNKFFKDNJALBOPJO() => null;
        public override string Validate(Autodesk.AutoCAD.DatabaseServices.Database database, string stringValue) => null;
        public override string Validate(string stringValue) => null;
    }
}
