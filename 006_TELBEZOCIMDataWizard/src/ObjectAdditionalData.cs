using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// This class should contain all the data for an object in the file that we
    /// wish to store which is no already available through the existing xml 
    /// structure.
    /// </summary>
    [Serializable]
    public class ObjectAdditionalData
    {
        /// <summary>
        /// This is a handle for the object.
        /// </summary>
        public Handle Handle { get; set; }

        /// <summary>
        /// Object type name, i.e. line, polyline, arc, etc...
        /// </summary>
        public string ObjectTypeName { get; set; }

        /// <summary>
        /// The object name, i.e. ctcline, etc...
        /// </summary>
        public string ObjectName { get; set; }

        /// <summary>
        /// Not public, unlike the other text properties, yet Clone still copies it.
        /// </summary>
        internal string Description { get; set; }

        /// <summary>
        /// A custom description for the object, i.e. pipe size, etc...
        /// </summary>
        private string customDescription;
        /// <summary>
        /// Starts as an empty string instead of null, so callers can read it without a null check.
        /// </summary>
        public string CustomDescription
        {
            get { return customDescription; }
            set { customDescription = value; }
        }

        /// <summary>
        /// This collection will contain the Properties for this particular
        /// item and the values for those properties.
        /// </summary>
        public List<string> Attributes { get; set; }

        /// <summary>
        /// User defined properties.
        /// </summary>
        public List<string> UserDefinedProperties { get; set; }

        /// <summary>
        /// Holds the data about the referenced object, if this object is an Xref.
        /// </summary>
        public List<string> ObjectData { get; set; }

        /// <summary>
        /// Property sets.
        /// </summary>
        public List<string> PropertySets { get; set; }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ObjectAdditionalData()
        {
            // Every list starts empty so a new instance never holds a null collection.
            customDescription = string.Empty;
            Attributes = new List<string>();
            UserDefinedProperties = new List<string>();
            ObjectData = new List<string>();
            PropertySets = new List<string>();
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        internal ObjectAdditionalData Clone()
        {
            //Create new item
            var oTemp = new ObjectAdditionalData();

            //Copy over the values
            oTemp.Handle = Handle;
            // The strings and the Handle value are copied directly, and changing them on the copy
            // leaves the source unchanged.
            oTemp.ObjectTypeName = ObjectTypeName;
            oTemp.ObjectName = ObjectName;
            oTemp.Description = Description;
            oTemp.CustomDescription = CustomDescription;

            // The lists are shared with the original, not copied, so adding or removing an entry
            // on the clone also changes the source.
            oTemp.Attributes = Attributes;
            oTemp.UserDefinedProperties = UserDefinedProperties;
            oTemp.ObjectData = ObjectData;
            oTemp.PropertySets = PropertySets;

            //Return the new Copy
            return oTemp;
        }
    }
}
