/*
 * Holds a name together with a Revit built-in category as a plain serializable pair, with no logic
 * of its own.
 */
using System;
using Autodesk.Revit.DB;

namespace TELBEZO.RET.ProjectProcessor
{
    [Serializable()]
    public class SPCategory
    {
        #region Public Properties

        public string Name
        {
            get; set;
        }

        public BuiltInCategory BuiltInCategory
        {
            get; set;
        }
        #endregion
    }
}
