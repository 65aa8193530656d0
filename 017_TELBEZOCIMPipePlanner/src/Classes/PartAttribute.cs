/*
 * Describes one part attribute as settable metadata, plus delegate fields that read or write its
 * value on a database object inside a transaction. Values pass as strings, and setters return a
 * bool.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.DatabaseServices;
using TELBEZO.CIM.PipePlanner.Classes;
using TELBEZO.CIM.PipePlanner.Constants;
using TELBEZO.CIM.PipePlanner.Enums;
using TELBEZO.CIM.PipePlanner.Forms;
using TELBEZO.CIM.PipePlanner.Interfaces;
using TELBEZO.Util.DebugTools;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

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
        public PartContextType PartFieldContextType{ get; set; }
        public AttributeDataType DataType { get; set; }

        public bool IsDynamicAttribute { get; set; }
        public UnitType UnitType { get; set; }

        /// <summary>
        /// These are public fields, not properties, so each stays null until assigned, and invoking
        /// an unassigned one throws NullReferenceException.
        /// </summary>
        public Func<DBObject, Transaction, string, string> GetValue;
        /// <summary>
        /// The PipeInOut and catchment variants add an int argument that is passed through to the
        /// assigned function.
        /// </summary>
        public Func<DBObject, Transaction, string, int, string> GetValuePipeInOut;
        public Func<DBObject, Transaction, string, int, string> GetCatchmentValue;
        /// <summary>
        /// SetCatchmentValue takes the int before the string value, while SetValuePipeInOut takes
        /// it after, so argument order differs between them.
        /// </summary>
        public Func<DBObject, Transaction, string, int, string,bool> SetCatchmentValue;
        public Func<DBObject, Transaction, string, string, bool> SetValue;
        public Func<DBObject, Transaction, string, string,int, bool> SetValuePipeInOut;        
    }
}
