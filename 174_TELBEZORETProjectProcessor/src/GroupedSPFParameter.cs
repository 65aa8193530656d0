namespace TELBEZO.RET.ProjectProcessor
{
    using System;
    using Autodesk.Revit.DB;
    using TELBEZO.Wpf.Shared.Models;

    /// <summary>
    /// A SPFGroupParameter with a checkbox.
    /// </summary>
    public class GroupedSPFParameter : SelectableCheckableItem
    {
        /// <summary>
        /// Backing field for type.
        /// </summary>
        private ParameterType type = ParameterType.Text;

        /// <summary>
        /// Backing field for name.
        /// </summary>
        private string parametername = "Default";

        /// <summary>
        /// Backing field for GUID.
        /// </summary>
        private Guid guid = Guid.Empty;

        /// <summary>
        /// Backing field for group.
        /// </summary>
        private SPFParameterGroup group;

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupedSPFParameter"/> class.
        /// </summary>
        /// <param name="group">DefinitionGroup it belongs to.</param>
        /// <param name="guid">Unique id.</param>
        /// <param name="name">Name of parameter.</param>
        /// <param name="type">Type of parameter.</param>
        internal GroupedSPFParameter(SPFParameterGroup group, Guid guid, string name, ParameterType type)
        {
            this.Group = group;
            this.GUID = guid;
            this.Name = name;
            this.Type = type;
            // The backing field is set directly, so the group is not told about the initial
            // unchecked state.
            this._isChecked = false;
        }

        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        public Guid GUID { get => this.guid; set => this.guid = value; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name { get => this.parametername; set => this.parametername = value; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public ParameterType Type { get => this.type; set => this.type = value; }

        /// <summary>
        /// Gets or sets the group.
        /// </summary>
        internal SPFParameterGroup Group { get => this.group; set => this.group = value; }

        /// <summary>
        /// Sets a new value of isChecked and notifies the group.
        /// </summary>
        /// <param name="value">bool if ROW isChecked.</param>
        protected override void SetIsChecked(bool? value)
        {
            // Setting the same value again does nothing, which also keeps the group from being
            // updated again.
            if (this._isChecked != value)
            {
                this._isChecked = value;

                // Check if all are selected
                if (this.Group != null)
                {
                    bool hasUnselected = false;
                    bool hasSelected = false;
                    foreach (var param in this.Group.Parameters)
                    {
                        if (hasUnselected == false)
                        {
                            // An item whose value is null counts as neither checked nor unchecked.
                            hasUnselected = param.IsChecked == false;
                        }

                        if (hasSelected == false)
                        {
                            hasSelected = param.IsChecked == true;
                        }
                    }

                    // With no checked items the group becomes false; if every item is checked it
                    // becomes true; a mix gives null (indeterminate).
                    if (hasSelected == false)
                    {
                        this.Group.IsChecked = false;
                    }
                    else if (hasUnselected == false)
                    {
                        this.Group.IsChecked = true;
                    }
                    else
                    {
                        this.Group.IsChecked = null;
                    }

                    // Reports a change on Group so that bindings through the group are refreshed.
                    this.RaisePropertyChanged(nameof(this.Group));
                }
            }
        }
    }
}
