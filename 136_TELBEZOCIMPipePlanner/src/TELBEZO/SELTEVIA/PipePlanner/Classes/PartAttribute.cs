/*
 * Describes one part attribute (identity, display name, grouping, network, data and unit types,
 * decimal range, pipe index) and carries delegate fields that read or write its value as a string
 * on an AutoCAD or Civil 3D database object inside a transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using Autodesk.Civil.ApplicationServices;

namespace TELBEZO.CIM.PipePlanner.Classes
{
    public partial class PartAttribute
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public bool IsReadOnly { get; set; }
        public AttributeGroup AttributeGroup { get; set; }
        public NetworkType NetworkType { get; set; }
        public AttributeType AttributeType { get; set; }
        public decimal StartRange { get; set; }
        public decimal EndRange { get; set; }
        public int PipeIndex { get; set; }
        public PartContextType PartFieldContextType { get; set; }
        public AttributeDataType DataType { get; set; }
        public bool IsDynamicAttribute { get; set; }
        public UnitType UnitType { get; set; }

        /// <summary>
        /// These readers and writers are public fields that stay null until assigned; invoking an
        /// unassigned one throws NullReferenceException.
        /// </summary>
        public System.Func<DBObject, Transaction, string, string> GetValue;
        /// <summary>
        /// Matches GetValue but takes an extra int argument.
        /// </summary>
        public System.Func<DBObject, Transaction, string, int, string> GetValuePipeInOut;
        public System.Func<DBObject, Document, Transaction, string, int, string> GetCatchmentValue;
        public System.Func<DBObject, Document, Transaction, string, int, string, bool> SetCatchmentValue;
        /// <summary>
        /// The setters return a bool instead of a string.
        /// </summary>
        public System.Func<DBObject, Transaction, CivilDocument, Document, string, string, bool> SetValue;
        public System.Func<DBObject, Transaction, CivilDocument, Document, string, string, int, bool> SetValuePipeInOut;
    }
}
