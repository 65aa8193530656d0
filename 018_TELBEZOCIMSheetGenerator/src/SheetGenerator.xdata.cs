using Autodesk.AutoCAD.DatabaseServices;

namespace TELBEZO.CIM.SheetGenerator
{
    /// <summary>
    /// Represents an xrecordata container 
    /// </summary>
    internal interface ISheetGeneratorXData
    {
        /// <summary>
        /// Serializes the current xrecorata into a XML Document
        /// </summary>
        /// <returns>XML Document as a string</returns>
        string Serialize();
    }
}
