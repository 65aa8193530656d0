/*
 * Groups parameters under one name as a single checkable item, so checking or unchecking the group
 * passes the same state down to each parameter it holds.
 */
using System.Collections.Generic;
using TELBEZO.Wpf.Shared.Models;

namespace TELBEZO.RET.ProjectProcessor
{
    public class SPFParameterGroup : SelectableCheckableItem
    {

        public string Name
        {
            get; set;
        }

        public List<GroupedSPFParameter> Parameters
        {
            get; set;
        }

        internal SPFParameterGroup(string name)
        {
            Name = name;
            this.Parameters = new List<GroupedSPFParameter>();
            _isChecked = false;
        }

        /// <summary>
        /// Only a definite true or false cascades to the parameters. A null value is stored on the
        /// group alone, and setting the current value again does nothing.
        /// </summary>
        protected override void SetIsChecked(bool? value)
        {
            if (_isChecked != value)
            {
                _isChecked = value;
                if (value.HasValue)
                {
                    foreach (GroupedSPFParameter parameter in Parameters)
                        parameter.IsChecked = value;
                }
            }
        }

    }
}
