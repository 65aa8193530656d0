/*
 * Describes one part attribute as plain settable metadata, plus delegate fields that read or write
 * its value as a string on a drawing object inside a given Transaction.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Enums;
using System;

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
        /// These delegate fields start as null, so invoking one that was never assigned throws
        /// NullReferenceException; callers must assign or check them first.
        /// </summary>
        public Func<DBObject, Transaction, string, string> GetValue;
        /// <summary>
        /// These variants take one more int argument than GetValue does.
        /// </summary>
        public Func<DBObject, Transaction, string, int, string> GetValuePipeInOut;
        public Func<DBObject, Transaction, string, int, string> GetCatchmentValue;
        public Func<DBObject, Transaction, string, int, string, bool> SetCatchmentValue;

        /// <summary>
        /// The setters receive the new value as a string and return the delegate's bool result.
        /// </summary>
        public Func<DBObject, Transaction, string, string, bool> SetValue;
        public Func<DBObject, Transaction, string, string, int, bool> SetValuePipeInOut;
    }
}
