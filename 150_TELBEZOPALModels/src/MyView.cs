/*
 * Describes views and the viewports that place them on sheets. MyViewExpanded is a view that also
 * carries its viewports. Each display label joins a type and a name; each constructor starts those
 * two strings as empty rather than null.
 */
namespace TELBEZO.PAL.Models
{
    public class MyView
    {
        public int ElementId { get; set; }
        public string Name { get; set; }
        public string ViewType { get; set; }
        public string LevelName { get; set; }
        public string PhaseName { get; set; }
        /// <summary>
        /// Joins with " - ", e.g. ViewType "Plan" and Name "Level 1" give "Plan - Level 1"; a null
        /// part adds nothing.
        /// </summary>
        public string ViewTypeAndName
        {
            get
            {
                return ViewType + " - " + Name;
            }
        }

        public MyView()
        {
            Name = string.Empty;
            ViewType = string.Empty;
        }
    }

    public class MyViewExpanded : MyView
    {
        public System.Collections.Generic.List<MyVport> Vports { get; set; }

        public MyViewExpanded()
        {
            // Starts empty rather than null.
            Vports = new System.Collections.Generic.List<MyVport>();
        }
    }

    public class MyVport
    {
        public int VportId { get; set; }
        public int ViewId { get; set; }
        public int SheetId { get; set; }
        public string SheetNumber { get; set; }
        public string SheetName { get; set; }
        public string DetailNumber { get; set; }
        public string DetailTitle { get; set; }
        public string ViewName { get; set; }
        public string ViewType { get; set; }
        /// <summary>
        /// Uses ViewName, not a Name property, so the label matches MyView's format.
        /// </summary>
        public string ViewTypeAndName
        {
            get
            {
                return ViewType + " - " + ViewName;
            }
        }

        public MyVport()
        {
            ViewName = string.Empty;
            ViewType = string.Empty;
        }
    }
}
