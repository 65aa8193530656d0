/*
 * Converts earthwork quantities from the drawing's own units into the volume or area unit named by
 * a field's numeric formatting. It hands back the converted number, the unit label from the
 * resources and a changed flag through ref parameters. Each conversion first checks
 * GetDrawingUnitType: a Feet drawing treats the input as cubic or square feet, and any other
 * drawing treats it as cubic or square meters. The same partial class also maps justification
 * choices onto AutoCAD MText attachment points and lists the MText ids in model space inside a
 * caller's transaction. It also shows an informational warning when MText is applied while no
 * label data column is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using TELBEZO.CIM.EarthworkProcessor.Enums;
using TELBEZO.CIM.EarthworkProcessor.Forms;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.CIM.EarthworkProcessor2017.Properties;
using TELBEZO.CIM.EarthworkProcessor.Commands;
using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : AddinHelper
    {
        //Converts a value to the volume unit named by the field formatting
        static void ConvertVolumeUnit(ref double writeValue, NumericFieldFormattings numFormat, ref string VolumeUnitType, ref bool hasChanged)
        {
            // If the unit name cannot be parsed, Enum.Parse throws and the empty catch leaves
            // writeValue, VolumeUnitType and hasChanged exactly as the caller passed them.
            try
            {
                // Parsing ignores case, so "cubicyard" and "CubicYard" both match; a numeric
                // string also parses and, if it names no member, falls to the default case.
                Enums.VolumeUnit enumValue = (Enums.VolumeUnit)Enum.Parse(typeof(Enums.VolumeUnit), numFormat.Unit, true);
                // Set once the name parses and before the switch, so a parsed value that reaches
                // the default case still reports a change while the value and label stay
                // untouched.
                hasChanged = true;
                switch (enumValue)
                {
                    case Enums.VolumeUnit.CubicMeter:
                        // Feet drawing example: 353.15 cubic feet / 35.315 gives 10 cubic meters;
                        // in a metric drawing the value is already in cubic meters and passes
                        // through unchanged.
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 35.315 : writeValue * 1.0);
                        VolumeUnitType = Resources.CBM;
                        break;
                    case Enums.VolumeUnit.CubicFoot:
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue * 1.0 : writeValue * 35.315);
                        VolumeUnitType = Resources.CBF;
                        break;
                    case Enums.VolumeUnit.CubicYard:
                        // Feet drawing: 270 cubic feet / 27 gives 10 cubic yards; metric drawing:
                        // 10 cubic meters * 1.308 gives 13.08 cubic yards.
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 27.0 : writeValue * 1.308);
                        VolumeUnitType = Resources.CBY;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }
        //Converts a value to the area unit named by the field formatting
        static void ConvertAreaUnit(ref double writeValue, NumericFieldFormattings numFormat, ref string areaUnit, ref bool hasChanged)
        {
            // As with volumes, a failed parse is caught and all three ref values keep what they
            // came in with.
            try
            {
                Enums.AreaUnit enumValue = (Enums.AreaUnit)Enum.Parse(typeof(Enums.AreaUnit), numFormat.Unit, true);
                // Marked before the switch, so any parsed name counts as a change even when no
                // case below matches it.
                hasChanged = true;
                switch (enumValue)
                {
                    case Enums.AreaUnit.SquareMeter:
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 10.7639 : writeValue * 1.0);
                        areaUnit = Resources.SQM;
                        break;
                    case Enums.AreaUnit.SquareFoot:
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue * 1.0 : writeValue * 10.7639);
                        areaUnit = Resources.SQF;
                        break;
                    case Enums.AreaUnit.Acre:
                        // Feet drawing: 87120 square feet / 43560 gives 2 acres; metric drawing:
                        // 8094 square meters / 4047 gives 2 acres.
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 43560.0 : writeValue / 4047.0);
                        areaUnit = Resources.ACRES;
                        break;
                    case Enums.AreaUnit.Hectare:
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 107639.0 : writeValue / 10000.0);
                        areaUnit = Resources.HECTARE;
                        break;
                    case Enums.AreaUnit.SquareKilometer:
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 10763910.416709721 : writeValue / 1000000.0);
                        areaUnit = Resources.SQKM;
                        break;
                    case Enums.AreaUnit.SquareMile:
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 27878400.0 : writeValue / 2590000.0);
                        areaUnit = Resources.SQML;
                        break;
                    case Enums.AreaUnit.SquareYard:
                        // Feet drawing: 90 square feet / 9 gives 10 square yards; metric drawing:
                        // 10 square meters * 1.196 gives 11.96 square yards.
                        writeValue = ((GetDrawingUnitType() == Autodesk.Civil.Settings.DrawingUnitType.Feet) ? writeValue / 9 : writeValue * 1.196);
                        areaUnit = Resources.SQY;
                        break;
                    default:
                        break;
                }
            }
            catch
            {
            }
        }

        //Gets the right attachment point value by using the corresponding justification selection
        public static AttachmentPoint getAttachmentPoint(Enums.Justification selection)
        {
            // One-to-one mapping of the nine positions; any Justification value without a case
            // throws ArgumentException instead of falling back to a default point.
            switch (selection)
            {
                case Enums.Justification.TopLeft:
                    return AttachmentPoint.TopLeft;
                case Enums.Justification.TopCenter:
                    return AttachmentPoint.TopCenter;
                case Enums.Justification.TopRight:
                    return AttachmentPoint.TopRight;
                case Enums.Justification.MiddleLeft:
                    return AttachmentPoint.MiddleLeft;
                case Enums.Justification.MiddleCenter:
                    return AttachmentPoint.MiddleCenter;
                case Enums.Justification.MiddleRight:
                    return AttachmentPoint.MiddleRight;
                case Enums.Justification.BottomLeft:
                    return AttachmentPoint.BottomLeft;
                case Enums.Justification.BottomCenter:
                    return AttachmentPoint.BottomCenter;
                case Enums.Justification.BottomRight:
                    return AttachmentPoint.BottomRight;
                default:
                    throw new ArgumentException("The layer name was not determined for the screen shot");
            }
        }

        #region Methods to allow MText to exist on more than one assignment layer

        //Gets the ids of the MText objects in the model space
        static List<ObjectId> ModelSpaceMTextIds(Transaction trans, Database db)
        {
            // Both opens are read-only, and the bundle is disposed at the end of the using block,
            // so the ids have to be gathered before leaving it.
            using (ModelSpaceBundle modelSpace = new ModelSpaceBundle(trans, db, OpenMode.ForRead, OpenMode.ForRead))
            {
                // First get all the objects in the model space
                ObjectId[] mSpaceIds = modelSpace.ObjectIds.Cast<ObjectId>().ToArray();

                //Select the objectIds into a list that are text from the model space
                RXClass rxClass = RXObject.GetClass(typeof(MText));
                // ObjectClass is read from each id without opening the entity, and IsDerivedFrom
                // also accepts classes derived from MText.
                var ids = from id in mSpaceIds
                          where id.ObjectClass.IsDerivedFrom(rxClass)
                          select id;

                // Building the list forces the deferred query to run now, while the model space
                // bundle is still open.
                return new List<ObjectId>(ids);
            }
        }
        #endregion

        //Warns when MText is applied but no label data column is active
        internal static void MTextLayerCheck(List<EarthworkSetWrapper> dataSets)
        {
            //if atleast one assignemnts will be using MText then check
            if (dataSets.Exists(ds =>   ds.ApplyMText && 
                                        ds.LayerStatus != LayerStatus.Delete))
            {
                //Check for all the fields that this MText will be
                //If the combination of field to labels does not have an associated
                //MData category it will get an error
                if (!UserSettings.GetInstance().EarthworkProcessorSettings.LabelSettings.DataColumns.Exists(c => c.IsActive))
                {
                    // Reached only when at least one set applies MText and is not marked Delete,
                    // and no data column in the label settings is active; the message is
                    // informational and does not stop the caller.
                    MessageBox.Show("Warning: At least one of your assignments in the DAP tool is using MData that is currently not being used.\n" +
                                    "Please check the default assignments in the Earthwork Settings under the Tools menu.",
                                        "No Label Dectected", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
    }
}
