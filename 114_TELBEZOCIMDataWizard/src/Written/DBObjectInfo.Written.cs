using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using Entity = Autodesk.AutoCAD.DatabaseServices.Entity;

namespace TELBEZO.CIM.DataWizard
{
    /// <summary>
    /// Reading a drawing object into its properties (written from the callers: DataWizard.GetObjects makes one for each
    /// object of a matched type; the grouping, filters, sorting, export and legend read its properties, kept under the
    /// data columns' names, its drawing properties under CustomPropertyNames, and its attributes, object data and point
    /// user-defined properties as additional data). A new object is checked; an xref insert or a multileader without a
    /// block is not valid.
    /// </summary>
    public partial class DBObjectInfo
    {
        internal DBObjectInfo(DatabaseInfo databaseInfo, DBObject dbObject, ObjectType objectType, List<AutoCADLayer> layers)
            : base(databaseInfo, dbObject.ObjectId)
        {
            _objectType = objectType;
            _valueIndexer = this;
            _isChecked = true;
            IsValid = true;
            DataProperties = new List<PropertyData>();

            if (dbObject is Entity entity)
            {
                Layer = layers.FirstOrDefault(l => l.Name.Equals(entity.Layer));
                Name = GetStyleDisplayName(entity);
                DataProperties.Add(new PropertyData("Layer", Layer.Name));
                DataProperties.Add(new PropertyData("Layer Description", Layer.Description));
                DataProperties.Add(new PropertyData(CustomPropertyNames.Linetype, GetStyleName(entity)));
                DataProperties.Add(new PropertyData(CustomPropertyNames.LineWeight, GetLineWeight(entity)));
                DataProperties.Add(new PropertyData(CustomPropertyNames.LinetypeScale, entity.LinetypeScale));
                var color = entity.Color.IsByLayer ? Layer.Color.ColorValue : entity.Color.ColorValue;
                DataProperties.Add(new PropertyData(CustomPropertyNames.Color, string.Format("{0}-{1}-{2}", color.R, color.G, color.B)));
                foreach (var table in databaseInfo.FDODefinitions)
                {
                    IList<object> values = table.GetObjectValues(entity.ObjectId);
                    for (int i = 0; values != null && i < values.Count && i < table.FieldNames.Count; i++)
                        DataProperties.Add(values[i] is double number
                            ? new PropertyData(table.FieldNames[i], number, PropertyDataType.ObjectDataProperty)
                            : new PropertyData(table.FieldNames[i], values[i]?.ToString() ?? string.Empty, PropertyDataType.ObjectDataProperty));
                }
            }

            switch (dbObject)
            {
                case BlockReference block:
                    using (var record = (BlockTableRecord)block.BlockTableRecord.GetObject(OpenMode.ForRead))
                    {
                        if (record.IsFromExternalReference)
                        {
                            IsValid = false;
                            return;
                        }
                    }
                    Name = block.IsDynamicBlock ? ((BlockTableRecord)block.DynamicBlockTableRecord.GetObject(OpenMode.ForRead)).Name : block.Name;
                    DataProperties.Add(new PropertyData("Object Name", block.Name));
                    foreach (ObjectId attributeId in block.AttributeCollection)
                    {
                        var attribute = (AttributeReference)attributeId.GetObject(OpenMode.ForRead);
                        DataProperties.Add(new PropertyData(attribute.Tag, attribute.TextString, PropertyDataType.AttributeReference) { IsVisible = !attribute.Invisible });
                    }
                    AddPlacement(block.Position, block.Rotation);
                    break;
                case CogoPoint point:
                    Name = point.RawDescription;
                    foreach (UDP udp in databaseInfo.AlignmentUdpDefinitions)
                    {
                        object value = point.GetUDPValue(udp);
                        DataProperties.Add(value is double number
                            ? new PropertyData(udp.Name, number, PropertyDataType.UserDefinedProperty)
                            : new PropertyData(udp.Name, value?.ToString() ?? string.Empty, PropertyDataType.UserDefinedProperty));
                    }
                    DataProperties.Add(new PropertyData("Object Name", point.PointName));
                    DataProperties.Add(new PropertyData("Raw Description", point.RawDescription));
                    DataProperties.Add(new PropertyData("Full Description", point.FullDescription));
                    AddPlacement(point.Location, point.MarkerRotation);
                    if (!point.PrimaryPointGroupId.IsNull)
                        DataProperties.Add(new PropertyData("Point Group", ((PointGroup)point.PrimaryPointGroupId.GetObject(OpenMode.ForRead)).Name));
                    if (!point.StyleId.IsNull)
                        PopulateStyleAdditional((StyleBase)point.StyleId.GetObject(OpenMode.ForRead));
                    break;
                case MLeader leader:
                    if (leader.BlockContentId.IsNull)
                    {
                        IsValid = false;
                        return;
                    }
                    Name = ((BlockTableRecord)leader.BlockContentId.GetObject(OpenMode.ForRead)).Name;
                    if (!leader.MLeaderStyle.IsNull)
                        DataProperties.Add(new PropertyData("Style", ((MLeaderStyle)leader.MLeaderStyle.GetObject(OpenMode.ForRead)).Name));
                    AddPlacement(leader.BlockPosition, leader.BlockRotation);
                    break;
                case Hatch hatch:
                    Name = GetStyleDisplayName(hatch);
                    DataProperties.Add(new PropertyData("Area", hatch.Area));
                    DataProperties.Add(new PropertyData(CustomPropertyNames.HatchPatternName, hatch.PatternName));
                    DataProperties.Add(new PropertyData(CustomPropertyNames.HatchPatternType, hatch.PatternType.ToString()));
                    DataProperties.Add(new PropertyData(CustomPropertyNames.HatchPatternScale, hatch.PatternScale));
                    DataProperties.Add(new PropertyData(CustomPropertyNames.HatchPatternAngle, hatch.PatternAngle));
                    DataProperties.Add(new PropertyData(CustomPropertyNames.HatchStyle, hatch.HatchStyle.ToString()));
                    DataProperties.Add(new PropertyData("Northing", hatch.Origin.Y));
                    DataProperties.Add(new PropertyData("Easting", hatch.Origin.X));
                    break;
                case Curve curve:
                    DataProperties.Add(new PropertyData(curve is Polyline3d || curve is FeatureLine ? "3D Length" : "2D Length", curve.Length));
                    if (curve is FeatureLine featureLine)
                        DataProperties.Add(new PropertyData("2D Length", featureLine.Length2D));
                    if (curve.Closed)
                        DataProperties.Add(new PropertyData("Area", curve.Area));
                    AddPlacement(curve.StartPoint, null);
                    if (curve is Autodesk.Civil.DatabaseServices.Entity civil)
                    {
                        DataProperties.Add(new PropertyData("Object Name", civil.Name));
                        DataProperties.Add(new PropertyData("Raw Description", civil.Description));
                        DataProperties.Add(new PropertyData("Full Description", civil.Description));
                        if (civil is Feature feature && feature.SiteName != null)
                            DataProperties.Add(new PropertyData("Site Name", feature.SiteName));
                        if (!civil.StyleId.IsNull)
                        {
                            var style = (StyleBase)civil.StyleId.GetObject(OpenMode.ForRead);
                            PopulateStyleAdditional(style);
                            if (civil is Parcel parcel)
                                Name = style.Name + (parcel.SiteName == null ? string.Empty : " (Site: " + parcel.SiteName + ")");
                        }
                    }
                    else
                    {
                        DataProperties.Add(new PropertyData("Style", GetStyleName(curve)));
                        DataProperties.Add(new PropertyData("Style Description", GetStyleDescription(curve)));
                    }
                    break;
                case PointGroup group:
                    Name = group.Name;
                    break;
                case Site site:
                    Name = site.Name;
                    break;
                case StyleBase civilStyle:
                    Name = civilStyle.Name;
                    break;
            }
            QualifiedName = databaseInfo.GetFullSectionPath() + Name;
        }

        private void AddPlacement(Autodesk.AutoCAD.Geometry.Point3d position, double? rotation)
        {
            DataProperties.Add(new PropertyData("Northing", position.Y));
            DataProperties.Add(new PropertyData("Easting", position.X));
            DataProperties.Add(new PropertyData("Elevation", position.Z));
            if (rotation.HasValue)
                DataProperties.Add(new PropertyData("Rotation Angle", rotation.Value));
        }

        /// <summary>The object's attributes (visible or not), as the legend's blocks take them.</summary>
        internal List<PropertyData> AdditionalAttributes => DataProperties.Where(p => p.DataType == PropertyDataType.AttributeReference).ToList();

        /// <summary>What the object is grouped by: its name, and the site it is in when it has one ("Lot (Site 1)").</summary>
        internal string GetAssetAndSiteName()
        {
            string site = GetProperty("Site Name");
            return string.IsNullOrEmpty(site) ? Name : Name + " (" + site + ")";
        }

        /// <summary>The object's class.</summary>
        internal RXClass ObjectClass => ObjectId.ObjectClass;

        internal bool IsBlockReference() => ObjectClass.IsDerivedFrom(RXObject.GetClass(typeof(BlockReference)));
    }
}
