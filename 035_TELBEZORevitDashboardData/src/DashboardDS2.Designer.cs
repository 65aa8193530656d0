using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace TELBEZO.Revit.DashboardData {
    public partial class DashboardDS : DataSet
    {
        public partial class ProjectLevelRow : DataRow
        {
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            internal ProjectLevelRow(DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableProjectLevel = ((ProjectLevelDataTable)(this.Table));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int ElementID
            {
                get
                {
                    return ((int)(this[this.tableProjectLevel.ElementIDColumn]));
                }
                set
                {
                    this[this.tableProjectLevel.ElementIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.Guid ProjectFileSnapshotID
            {
                get
                {
                    return ((System.Guid)(this[this.tableProjectLevel.ProjectFileSnapshotIDColumn]));
                }
                set
                {
                    this[this.tableProjectLevel.ProjectFileSnapshotIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tableProjectLevel.NameColumn]));
                }
                set
                {
                    this[this.tableProjectLevel.NameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double ElevationInFeet
            {
                get
                {
                    return ((double)(this[this.tableProjectLevel.ElevationInFeetColumn]));
                }
                set
                {
                    this[this.tableProjectLevel.ElevationInFeetColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool Pinned
            {
                get
                {
                    return ((bool)(this[this.tableProjectLevel.PinnedColumn]));
                }
                set
                {
                    this[this.tableProjectLevel.PinnedColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double ProjectElevationInFeet
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectLevel.ProjectElevationInFeetColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'ProjectElevationInFeet' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectLevel.ProjectElevationInFeetColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string UniqueID
            {
                get
                {
                    return ((string)(this[this.tableProjectLevel.UniqueIDColumn]));
                }
                set
                {
                    this[this.tableProjectLevel.UniqueIDColumn] = value;
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectFileSnapshotRow ProjectFileSnapshotRow
            {
                get
                {
                    return ((ProjectFileSnapshotRow)(this.GetParentRow(this.Table.ParentRelations["ProjectFileSnapshotProjectLevel"])));
                }
                set
                {
                    this.SetParentRow(value, this.Table.ParentRelations["ProjectFileSnapshotProjectLevel"]);
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsProjectElevationInFeetNull()
            {
                return this.IsNull(this.tableProjectLevel.ProjectElevationInFeetColumn);
            }

            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            [DebuggerNonUserCode()]
            public void SetProjectElevationInFeetNull()
            {
                this[this.tableProjectLevel.ProjectElevationInFeetColumn] = global::System.Convert.DBNull;
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectViewRow[] GetProjectViewRows()
            {
                if ((this.Table.ChildRelations["ProjectLevelProjectView"] == null)) {
                    return new ProjectViewRow[0];
                }
                else
                {
                    return ((ProjectViewRow[])(this.GetChildRows(this.Table.ChildRelations["ProjectLevelProjectView"])));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectGroupInstanceRow[] GetProjectGroupInstanceRows()
            {
                if ((this.Table.ChildRelations["ProjectLevelProjectGroupInstance"] == null)) {
                    return new ProjectGroupInstanceRow[0];
                }
                else
                {
                    return ((ProjectGroupInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["ProjectLevelProjectGroupInstance"])));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectFamilyInstanceRow[] GetProjectFamilyInstanceRows()
            {
                if ((this.Table.ChildRelations["ProjectLevelProjectFamilyInstance"] == null)) {
                    return new ProjectFamilyInstanceRow[0];
                }
                else
                {
                    return ((ProjectFamilyInstanceRow[])(this.GetChildRows(this.Table.ChildRelations["ProjectLevelProjectFamilyInstance"])));
                }
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public ProjectWarningRow[] GetProjectWarningRows()
            {
                if ((this.Table.ChildRelations["ProjectLevelProjectWarning"] == null)) {
                    return new ProjectWarningRow[0];
                }
                else
                {
                    return ((ProjectWarningRow[])(this.GetChildRows(this.Table.ChildRelations["ProjectLevelProjectWarning"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ProjectViewRow : DataRow
        {
            private ProjectViewDataTable tableProjectView;

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            internal ProjectViewRow(DataRowBuilder rb) : 
                    base(rb)
            {
                this.tableProjectView = ((ProjectViewDataTable)(this.Table));
            }

            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int ElementID
            {
                get
                {
                    return ((int)(this[this.tableProjectView.ElementIDColumn]));
                }
                set
                {
                    this[this.tableProjectView.ElementIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public System.Guid ProjectFileSnapshotID
            {
                get
                {
                    return ((System.Guid)(this[this.tableProjectView.ProjectFileSnapshotIDColumn]));
                }
                set
                {
                    this[this.tableProjectView.ProjectFileSnapshotIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public string Name
            {
                get
                {
                    return ((string)(this[this.tableProjectView.NameColumn]));
                }
                set
                {
                    this[this.tableProjectView.NameColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsActiveView
            {
                get
                {
                    return ((bool)(this[this.tableProjectView.IsActiveViewColumn]));
                }
                set
                {
                    this[this.tableProjectView.IsActiveViewColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int ViewDetailLevelID
            {
                get
                {
                    return ((int)(this[this.tableProjectView.ViewDetailLevelIDColumn]));
                }
                set
                {
                    this[this.tableProjectView.ViewDetailLevelIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int ViewDisciplineID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tableProjectView.ViewDisciplineIDColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'ViewDisciplineID' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.ViewDisciplineIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int DisplayStyleID
            {
                get
                {
                    return ((int)(this[this.tableProjectView.DisplayStyleIDColumn]));
                }
                set
                {
                    this[this.tableProjectView.DisplayStyleIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int GeneratedByLevelElementID
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tableProjectView.GeneratedByLevelElementIDColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'GeneratedByLevelElementID' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.GeneratedByLevelElementIDColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsAssemblyView
            {
                get
                {
                    return ((bool)(this[this.tableProjectView.IsAssemblyViewColumn]));
                }
                set
                {
                    this[this.tableProjectView.IsAssemblyViewColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool IsTemplate
            {
                get
                {
                    return ((bool)(this[this.tableProjectView.IsTemplateColumn]));
                }
                set
                {
                    this[this.tableProjectView.IsTemplateColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double OriginX
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectView.OriginXColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'OriginX' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.OriginXColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double OriginY
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectView.OriginYColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'OriginY' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.OriginYColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double OriginZ
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectView.OriginZColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'OriginZ' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.OriginZColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool Pinned
            {
                get
                {
                    return ((bool)(this[this.tableProjectView.PinnedColumn]));
                }
                set
                {
                    this[this.tableProjectView.PinnedColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public bool RevealConstraintsMode
            {
                get
                {
                    return ((bool)(this[this.tableProjectView.RevealConstraintsModeColumn]));
                }
                set
                {
                    this[this.tableProjectView.RevealConstraintsModeColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double RightDirectionX
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectView.RightDirectionXColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'RightDirectionX' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.RightDirectionXColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double RightDirectionY
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectView.RightDirectionYColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'RightDirectionY' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.RightDirectionYColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public double RightDirectionZ
            {
                get
                {
                    try
                    {
                        return ((double)(this[this.tableProjectView.RightDirectionZColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'RightDirectionZ' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.RightDirectionZColumn] = value;
                }
            }
            
            [DebuggerNonUserCode()]
            [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "16.0.0.0")]
            public int Scale
            {
                get
                {
                    try
                    {
                        return ((int)(this[this.tableProjectView.ScaleColumn]));
                    }
                    catch (InvalidCastException e)
                    {
                        throw new global::System.Data.StrongTypingException("'Scale' column value is DBNull.", e);
                    }
                }
                set
                {
                    this[this.tableProjectView.ScaleColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
