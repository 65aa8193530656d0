/*
 * Tracks how one shared parameter maps to a replacement family parameter and keeps a status string
 * in step with the chosen name. Setting ReplacementParameter records the suggested name and passes
 * it through ReplacementFamilyParameterName. That setter recomputes Status by comparing the name
 * with the suggestion, and IsMapped then reads Status back.
 */
using System;
using System.ComponentModel;

namespace TELBEZO.RET.ParameterJammer
{
    public partial class SharedParameterMapping
    {
        public SharedParameter SharedParameter
        {
            get;
            private set;
        }

        private string _replacementFamilyParameterName;
        private BindingList<string> _replacementFamilyParameterList;
        private string _replacementParameter;
        private string _status;

        internal SharedParameterMapping(SharedParameter sharedParameter)
        {
            this.SharedParameter = sharedParameter;
            // Starts as Not Mapped until a replacement name is assigned.
            this.Status = SharedParameter.NotMapped;
            ReplacementFamilyParameterList = new BindingList<string>();
        }

        internal string ReplacementParameter
        {
            get { return _replacementParameter; }
            set
            {
                // Stored before the next line so the setter below compares the value with itself,
                // which gives Mapped, or Not Mapped when the value is blank.
                _replacementParameter = value;
                ReplacementFamilyParameterName = value;
            }
        }

        public string ReplacementFamilyParameterName
        {
            get { return _replacementFamilyParameterName; }
            set
            {
                // For example, with ReplacementParameter "Width", setting "Width" gives Mapped.
                // Setting "width" or "Depth" gives User Mapped, because the comparison is ordinal
                // and case-sensitive. Null, empty or whitespace gives Not Mapped.
                if (string.IsNullOrWhiteSpace(value))
                {
                    this.Status = SharedParameter.NotMapped;
                }
                else if (string.Equals(value, ReplacementParameter))
                {
                    this.Status = SharedParameter.Mapped;
                }
                else
                {
                    this.Status = SharedParameter.UnMapped;
                }
                _replacementFamilyParameterName = value;
            }
        }
        internal BindingList<string> ReplacementFamilyParameterList
        {
            get { return _replacementFamilyParameterList; }
            set { _replacementFamilyParameterList = value; }
        }

        public string Status
        {
            get { return _status; }
            internal set { _status = value; }
        }
        internal bool IsMappedOrUnMapped(string MapType)
        {
            return string.Equals(this.Status, MapType);
        }

        internal bool IsMapped
        {
            // Only To Delete and Ignore give false; Not Mapped, Mapped and User Mapped all give
            // true.
            get { return !IsMappedOrUnMapped(SharedParameter.ToDelete) && !IsMappedOrUnMapped(SharedParameter.Ignore); }
        }
    }
}
