/*
 * Builds the typed parameter table and row types of the SharedParametersFileDS data set. The table
 * defines nine columns, caches each in a field, and requires the GUID and name pair to be unique.
 * Its overrides make NewRow, cloning and the row events produce ParameterRow objects and pass them
 * to typed handlers. ParameterRow reads and writes cells through the table's cached columns and
 * maps its stored data-type string onto rows of the dashboard data. GetTypedTableSchema describes
 * the table for XML schema export and adds the data set's schema to a schema set unless an
 * identical one is already there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Xml.Schema;
using TELBEZO.Revit.DashboardData;

namespace TELBEZO.Revit.SharedParametersFileTools
{
    public partial class SharedParametersFileDS : DataSet
    {
        public partial class ParameterDataTable
        {
            /// <summary>
            /// Makes a clone whose cached column fields refer to its own columns, so the typed row
            /// accessors on the clone do not read through another table's column objects.
            /// </summary>
            public override DataTable Clone()
            {
                // base.Clone builds the new table through CreateInstance, which is why this cast
                // to ParameterDataTable succeeds.
                ParameterDataTable clone = (ParameterDataTable)base.Clone();
                // Copies the column schema first, then rebinds by name; reversing the order would
                // find no columns to bind.
                clone.BindColumns();
                return clone;
            }

            /// <summary>
            /// Called by DataTable when it needs a fresh table of the same type, as in Clone above.
            /// </summary>
            protected override DataTable CreateInstance()
            {
                return new ParameterDataTable();
            }

            /// <summary>
            /// Looks each column up by its name from the string table; a name absent from Columns
            /// leaves its field null, and the typed properties that use it will then fail.
            /// </summary>
            internal void BindColumns()
            {
                prefixColumn = Columns[ResourceHost.StringTable.GetString(1776)];
                guidColumn = Columns[ResourceHost.StringTable.GetString(1612)];
                nameColumn = Columns[ResourceHost.StringTable.GetString(6606)];
                dataTypeColumn = Columns[ResourceHost.StringTable.GetString(6618)];
                dataCategoryColumn = Columns[ResourceHost.StringTable.GetString(6638)];
                groupIdColumn = Columns[ResourceHost.StringTable.GetString(1758)];
                visibleColumn = Columns[ResourceHost.StringTable.GetString(1594)];
                tooltipTextColumn = Columns[ResourceHost.StringTable.GetString(6666)];
                userModifiableColumn = Columns[ResourceHost.StringTable.GetString(6692)];
            }

            /// <summary>
            /// Creates the columns in this order, so their positions in Columns follow it; the
            /// names must match those looked up in BindColumns.
            /// </summary>
            private void CreateColumns()
            {
                prefixColumn = new DataColumn(ResourceHost.StringTable.GetString(1776), typeof(string), null, MappingType.Element);
                Columns.Add(prefixColumn);
                guidColumn = new DataColumn(ResourceHost.StringTable.GetString(1612), typeof(string), null, MappingType.Element);
                Columns.Add(guidColumn);
                nameColumn = new DataColumn(ResourceHost.StringTable.GetString(6606), typeof(string), null, MappingType.Element);
                Columns.Add(nameColumn);
                dataTypeColumn = new DataColumn(ResourceHost.StringTable.GetString(6618), typeof(string), null, MappingType.Element);
                Columns.Add(dataTypeColumn);
                dataCategoryColumn = new DataColumn(ResourceHost.StringTable.GetString(6638), typeof(string), null, MappingType.Element);
                Columns.Add(dataCategoryColumn);
                // The group ID, visible and user-modifiable columns hold int values; every other
                // column holds strings.
                groupIdColumn = new DataColumn(ResourceHost.StringTable.GetString(1758), typeof(int), null, MappingType.Element);
                Columns.Add(groupIdColumn);
                visibleColumn = new DataColumn(ResourceHost.StringTable.GetString(1594), typeof(int), null, MappingType.Element);
                Columns.Add(visibleColumn);
                tooltipTextColumn = new DataColumn(ResourceHost.StringTable.GetString(6666), typeof(string), null, MappingType.Element);
                Columns.Add(tooltipTextColumn);
                userModifiableColumn = new DataColumn(ResourceHost.StringTable.GetString(6692), typeof(int), null, MappingType.Element);
                Columns.Add(userModifiableColumn);
                // The final argument makes this composite constraint the primary key, so adding a
                // second row with the same GUID and name pair throws a ConstraintException, while
                // equal GUIDs with different names are allowed.
                Constraints.Add(new UniqueConstraint(ResourceHost.StringTable.GetString(6724), new DataColumn[] { guidColumn, nameColumn }, true));
                // Every column rejects DBNull; the defaults below let a new row pass that check
                // without being filled in.
                prefixColumn.AllowDBNull = false;
                prefixColumn.DefaultValue = "";
                guidColumn.AllowDBNull = false;
                guidColumn.DefaultValue = "";
                nameColumn.AllowDBNull = false;
                nameColumn.DefaultValue = "";
                dataTypeColumn.AllowDBNull = false;
                dataTypeColumn.DefaultValue = "";
                dataCategoryColumn.AllowDBNull = false;
                dataCategoryColumn.DefaultValue = "";
                groupIdColumn.AllowDBNull = false;
                groupIdColumn.DefaultValue = 0;
                visibleColumn.AllowDBNull = false;
                // New rows default to visible, stored as 1.
                visibleColumn.DefaultValue = 1;
                // The tooltip and user-modifiable columns have no default, so a row must have both
                // set before it is added, or adding it fails the non-null rule.
                tooltipTextColumn.AllowDBNull = false;
                userModifiableColumn.AllowDBNull = false;
            }

            /// <summary>
            /// Returns a detached row typed as ParameterRow; it joins the table only once it is
            /// added to Rows.
            /// </summary>
            public ParameterRow NewParameterRow()
            {
                return (ParameterRow)NewRow();
            }

            /// <summary>
            /// Hook used by NewRow, which makes every row this table creates a ParameterRow.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ParameterRow(builder);
            }

            /// <summary>
            /// Tells DataTable the row type, used for typed row arrays.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ParameterRow);
            }

            /// <summary>
            /// Standard RowChanged subscribers are notified first, then any typed handler receives
            /// the row already cast to ParameterRow.
            /// </summary>
            protected override void OnRowChanged(DataRowChangeEventArgs e)
            {
                base.OnRowChanged(e);
                if (parameterRowChangedHandler != null)
                {
                    parameterRowChangedHandler(this, new ParameterRowChangeEvent((ParameterRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Runs before a change is committed, with the same ordering as OnRowChanged.
            /// </summary>
            protected override void OnRowChanging(DataRowChangeEventArgs e)
            {
                base.OnRowChanging(e);
                if (parameterRowChangingHandler != null)
                {
                    parameterRowChangingHandler(this, new ParameterRowChangeEvent((ParameterRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Raised after deletion, with the same ordering as OnRowChanged.
            /// </summary>
            protected override void OnRowDeleted(DataRowChangeEventArgs e)
            {
                base.OnRowDeleted(e);
                if (parameterRowDeletedHandler != null)
                {
                    parameterRowDeletedHandler(this, new ParameterRowChangeEvent((ParameterRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Raised before deletion, with the same ordering as OnRowChanged.
            /// </summary>
            protected override void OnRowDeleting(DataRowChangeEventArgs e)
            {
                base.OnRowDeleting(e);
                if (parameterRowDeletingHandler != null)
                {
                    parameterRowDeletingHandler(this, new ParameterRowChangeEvent((ParameterRow)e.Row, e.Action));
                }
            }

            /// <summary>
            /// Rows.Remove deletes the row and accepts the change, so the row leaves the table
            /// entirely rather than staying in the Deleted state.
            /// </summary>
            public void RemoveParameterRow(ParameterRow row)
            {
                Rows.Remove(row);
            }

            /// <summary>
            /// Builds the complex type that describes this table in a generated XML schema, and
            /// registers the data set's own schema in the given set as a side effect.
            /// </summary>
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
            {
                XmlSchemaComplexType tableType = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                SharedParametersFileDS dataSet = new SharedParametersFileDS();

                // Wildcard that allows any number of elements, from zero up, from the first
                // namespace; decimal.MaxValue is how the schema object model writes unbounded.
                XmlSchemaAny schemaAny = new XmlSchemaAny();
                schemaAny.Namespace = ResourceHost.StringTable.GetString(6344);
                schemaAny.MinOccurs = 0;
                schemaAny.MaxOccurs = decimal.MaxValue;
                schemaAny.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(schemaAny);

                // The second wildcard keeps the default MaxOccurs of 1, so exactly one such
                // element is required.
                XmlSchemaAny diffgramAny = new XmlSchemaAny();
                diffgramAny.Namespace = ResourceHost.StringTable.GetString(6412);
                diffgramAny.MinOccurs = 1;
                diffgramAny.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(diffgramAny);

                // Fixes the attribute value to the Namespace of a freshly constructed data set.
                XmlSchemaAttribute namespaceAttribute = new XmlSchemaAttribute();
                namespaceAttribute.Name = ResourceHost.StringTable.GetString(6498);
                namespaceAttribute.FixedValue = dataSet.Namespace;
                tableType.Attributes.Add(namespaceAttribute);

                // A second fixed attribute whose value also comes from the string table.
                XmlSchemaAttribute tableTypeNameAttribute = new XmlSchemaAttribute();
                tableTypeNameAttribute.Name = ResourceHost.StringTable.GetString(6520);
                tableTypeNameAttribute.FixedValue = ResourceHost.StringTable.GetString(6750);
                tableType.Attributes.Add(tableTypeNameAttribute);

                tableType.Particle = sequence;

                // The data set schema is added to the set at most once: an identical copy already
                // present makes the method return early.
                XmlSchema dataSetSchema = dataSet.GetSchemaSerializable();
                if (xs.Contains(dataSetSchema.TargetNamespace))
                {
                    using (MemoryStream ownStream = new MemoryStream())
                    using (MemoryStream otherStream = new MemoryStream())
                    {
                        // The data set schema is serialized once, and each candidate in the same
                        // target namespace is compared with it byte for byte.
                        dataSetSchema.Write(ownStream);
                        foreach (XmlSchema schema in xs.Schemas(dataSetSchema.TargetNamespace))
                        {
                            // Clears the buffer so a longer previous candidate leaves no trailing
                            // bytes.
                            otherStream.SetLength(0);
                            schema.Write(otherStream);
                            // Equal length is checked first; schemas of different sizes cannot
                            // match.
                            if (ownStream.Length == otherStream.Length)
                            {
                                ownStream.Position = 0;
                                otherStream.Position = 0;
                                // ReadByte advances both streams even on a mismatch. With two
                                // 100-byte streams that differ at byte 40, the loop stops with
                                // Position at 41, not 100, and the next schema is tried.
                                while (ownStream.Position != ownStream.Length && ownStream.ReadByte() == otherStream.ReadByte())
                                {
                                }
                                // Reaching the end means every byte matched, so the set already
                                // holds this schema and it is not added again.
                                if (ownStream.Position == ownStream.Length)
                                {
                                    return tableType;
                                }
                            }
                        }
                    }
                }
                // Reached when no schema in the set matched.
                xs.Add(dataSetSchema);
                return tableType;
            }
        }
        /// <summary>
        /// Typed row whose properties read and write cells through the owning table's cached
        /// columns.
        /// </summary>
        public class ParameterRow : DataRow
        {
            /// <summary>
            /// Cached in the constructor so each accessor avoids casting Table again.
            /// </summary>
            private ParameterDataTable parameterTable;

            /// <summary>
            /// Converts from the format stored in the SPF metadata to the format DataTypes defined by the data
            /// spec; the spec has moved on from when this data was added, to the point where the metadata is out-
            /// of-spec.
            /// </summary>
            public string GetParameterTypeDisplayName()
            {
                // Scans every ParameterType row without stopping early, so the last row whose
                // string equals DataType wins; with no match the result is the empty string.
                string displayName = string.Empty;
                foreach (DashboardDS.ParameterTypeRow row in Common.GetDashboardData().ParameterType)
                {
                    if (row.SharedParametersFileString == DataType)
                    {
                        displayName = row.DisplayName;
                    }
                }
                return displayName;
            }

            /// <summary>
            /// Converts from the format stored in the SPF metadata to the format DataTypes defined by the data
            /// spec; the spec has moved on from when this data was added, to the point where the metadata is out-
            /// of-spec.
            /// </summary>
            public Nullable<int> GetParameterTypeEnumValue()
            {
                // Same scan as the display-name method: the ID of the last matching row, or null
                // when none matches.
                Nullable<int> value = null;
                foreach (DashboardDS.ParameterTypeRow row in Common.GetDashboardData().ParameterType)
                {
                    if (row.SharedParametersFileString == DataType)
                    {
                        value = row.ID;
                    }
                }
                return value;
            }

            /// <summary>
            /// Scans the SpecTypeId rows and returns the TypeId of the last row whose string equals
            /// DataType, or null if none does. The comparison is ordinal and case-sensitive.
            /// </summary>
            public string GetSpecTypeIdTypeIdVersionless()
            {
                string value = null;
                foreach (DashboardDS.SpecTypeIdRow row in Common.GetDashboardData().SpecTypeId)
                {
                    if (row.SharedParametersFileString == DataType)
                    {
                        value = row.TypeId;
                    }
                }
                return value;
            }

            /// <summary>
            /// The builder comes from NewRowFromBuilder, so Table is always a ParameterDataTable
            /// here.
            /// </summary>
            internal ParameterRow(DataRowBuilder rb) : base(rb)
            {
                parameterTable = (ParameterDataTable)Table;
            }

            /// <summary>
            /// Setters go through the row indexer and so raise the table's changing and changed
            /// events; getters cast the raw cell, which throws if it holds DBNull.
            /// </summary>
            public string Prefix
            {
                get { return (string)this[parameterTable.PrefixColumn]; }
                set { this[parameterTable.PrefixColumn] = value; }
            }

            public string GUID
            {
                get { return (string)this[parameterTable.GUIDColumn]; }
                set { this[parameterTable.GUIDColumn] = value; }
            }

            public string Name
            {
                get { return (string)this[parameterTable.NameColumn]; }
                set { this[parameterTable.NameColumn] = value; }
            }

            public string DataType
            {
                get { return (string)this[parameterTable.DataTypeColumn]; }
                set { this[parameterTable.DataTypeColumn] = value; }
            }

            public string DataCategory
            {
                get { return (string)this[parameterTable.DataCategoryColumn]; }
                set { this[parameterTable.DataCategoryColumn] = value; }
            }

            /// <summary>
            /// The group ID, visible and user-modifiable values are ints, so assigning a value of
            /// another type through the indexer can fail the column's type conversion.
            /// </summary>
            public int GroupID
            {
                get { return (int)this[parameterTable.GroupIDColumn]; }
                set { this[parameterTable.GroupIDColumn] = value; }
            }

            public int Visible
            {
                get { return (int)this[parameterTable.VisibleColumn]; }
                set { this[parameterTable.VisibleColumn] = value; }
            }

            /// <summary>
            /// A new row has no tooltip default, so reading this before it is set throws on the
            /// DBNull cell.
            /// </summary>
            public string TooltipText
            {
                get { return (string)this[parameterTable.TooltipTextColumn]; }
                set { this[parameterTable.TooltipTextColumn] = value; }
            }

            public int UserModifiable
            {
                get { return (int)this[parameterTable.UserModifiableColumn]; }
                set { this[parameterTable.UserModifiableColumn] = value; }
            }

            /// <summary>
            /// Follows the parent relation named in the string table; the getter returns null when
            /// no parent row matches. The setter copies the parent's key values into this row's
            /// columns for that relation.
            /// </summary>
            public GroupRow GroupRow
            {
                get { return (GroupRow)GetParentRow(Table.ParentRelations[ResourceHost.StringTable.GetString(4130)]); }
                set { SetParentRow(value, Table.ParentRelations[ResourceHost.StringTable.GetString(4130)]); }
            }
        }
    }



}
