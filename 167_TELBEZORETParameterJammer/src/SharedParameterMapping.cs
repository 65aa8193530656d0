/*
 * Pairs a SharedParameter with the name of the family parameter meant to replace it, and keeps a
 * Status string in step with that name. The Required, Ready To Jam and Jammed statuses come from
 * the Name and replacement setters. Other statuses, such as No Match, are assigned directly
 * through the internal Status setter, and IsProcessed then leaves them out.
 */
using TELBEZO.Revit.DashboardData;
using TELBEZO.Revit.FamilyUtils.DashboardDiff;
using System;
using System.ComponentModel;

namespace TELBEZO.RET.ParameterJammer
{
    public class SharedParameterMapping
    {
        public SharedParameter SharedParameter { get; private set; }

        private string _Name;

        internal string Name
        {
            get => _Name;
            set
            {
                // _Name is stored before the replacement is set so the comparison in the
                // replacement setter sees the new name; setting Name to "Width" therefore yields
                // Ready To Jam rather than Jammed.
                _Name = value;
                ReplacementFamilyParameterName = value;
            }
        }

        public string ReplacementFamilyParameterName {
            get => _ReplacementFamilyParameterName;
            set
            {
                // Example with Name "Width": "" or "  " gives Required, "Width" gives Ready To
                // Jam, and "Depth" or "width" gives Jammed, because the comparison is ordinal and
                // case-sensitive.
                if (System.String.IsNullOrWhiteSpace(value))
                {
                    Status = SharedParameter.RequiredStatus;
                } 
                else if (System.String.Equals(value, Name))
                {
                    Status = SharedParameter.ReadyToJamStatus; 
                }
                else
                {
                    Status = SharedParameter.JammedStatus;
                }
                _ReplacementFamilyParameterName = value;
            }
        }
        private string _ReplacementFamilyParameterName;

        private BindingList<string> _CompatibleReplacementParameterNames;

        internal BindingList<string> CompatibleReplacementParameterNames
        {
            get => _CompatibleReplacementParameterNames;
            set => _CompatibleReplacementParameterNames = value;
        }

        public string Status { get; internal set; }

        internal bool IsStatus(string status) { return System.String.Equals(Status, status); }

        /// <summary>
        /// Name is not assigned here, so a new mapping stays Required until Name or the replacement
        /// name is set.
        /// </summary>
        internal SharedParameterMapping(SharedParameter sharedParameter)
        {
            this.SharedParameter = sharedParameter;
            Status = SharedParameter.RequiredStatus;
            CompatibleReplacementParameterNames = new BindingList<string>();
        }

        /// <summary>
        /// True for every status except No Match and the duplicate-GUID status.
        /// </summary>
        internal bool IsProcessed => !IsStatus(SharedParameter.NoMatch) && !IsStatus(SharedParameter.CanNotJamDuplicate);

        
    }
}
