/*
 * Looks up and lists drawing content and converts values for the sheet generator. Alignment, block
 * definition, layer, annotation-scale and plan-group lookups each walk a Database, usually inside
 * a short transaction. The block and layer collectors take an ObjectHostStatus: the Direct flag
 * reads the given database's own tables, and the Nested flag passes the same collector to
 * TELBEZOIterateNestedObjects so results pile into one list. The remaining helpers parse
 * station-style input, format station and length text, and derive scale and unit factors from the
 * current drawing and the INSUNITS system variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using TELBEZO.CIM.SheetGenerator.ENUMS;
using TELBEZO.CIM.SheetGenerator.Properties;
using TELBEZO.IMTOKEN.SheetGenerator2021;

using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using System.ComponentModel;

namespace TELBEZO.CIM.SheetGenerator
{
    internal static partial class SheetGenerator
    {
        /// <summary>
        /// Returns the first alignment whose Name equals name under a case-sensitive ordinal
        /// comparison, or null if none matches. Both direct and nested alignments are searched.
        /// </summary>
        internal static Civil3DAlignment GetAlignmentByName(Database database, string name)
        {
            Civil3DAlignment alignment = null;
            foreach (Civil3DAlignment alignment2 in GetAlignments(database, ObjectHostStatus.All))
            {
                if (string.Equals(alignment2.Name, name))
                {
                    alignment = alignment2;
                    break;
                }
            }
            return alignment;
        }
        /// <summary>
        /// Returns the first alignment whose AlignmentId Value equals id, or null if there is no
        /// match.
        /// </summary>
        internal static Civil3DAlignment GetAlignmentById(Database database, long id)
        {
            Civil3DAlignment alignment = null;
            foreach (Civil3DAlignment alignment2 in GetAlignments(database, ObjectHostStatus.All))
            {
                if (alignment2.AlignmentId.Value == id)
                {
                    alignment = alignment2;
                    break;
                }
            }
            return alignment;
        }

        /// <summary>
        /// Keeps only the text after the last pipe, as in dependent symbol names like "XREF|Layer".
        /// For example, "A|B|C" gives "C" and "A|" gives an empty string. Text without a pipe comes
        /// back unchanged.
        /// </summary>
        internal static string GetTextAfterPipe(string text)
        {
            if (text.Contains('|'))
            {
                return text.Split(new char[] { '|' }).Last();
            }
            return text;
        }
        private static string GetParentPrefix(string prefix, string prefixString, bool spaceIfPipe = true)
        {
            // The third format argument is a pipe character when spaceIfPipe is true and an empty
            // string otherwise. The prefixString argument is first reduced to its text after the
            // last pipe.
            return string.Format(IMTOKENStrings.Constant_3145, prefix, GetTextAfterPipe(prefixString), (spaceIfPipe) ? '|'.ToString() : string.Empty);
        }

        /// <summary>
        /// Any exception during collection is shown to the user, not rethrown, so callers receive
        /// whatever was gathered before the failure, possibly an empty list.
        /// </summary>
        internal static List<AutoCADBlockDefinition> GetBlocks(Database database, ObjectHostStatus hostStatus)
        {
            List<AutoCADBlockDefinition> blockDefinitions = new List<AutoCADBlockDefinition>();
            try { CollectBlockDefinitions(blockDefinitions, null, new DatabaseInfo(database), hostStatus); }
            catch (Exception ex) { Common.ShowException(ex, LanguageData.A_3193); }
            return blockDefinitions;
        }
        /// <summary>
        /// Reads block definitions from the installed template drawing instead of the current one.
        /// It returns an empty list when the file is missing.
        /// </summary>
        internal static List<AutoCADBlockDefinition> GetBlocks()
        {
            List<AutoCADBlockDefinition> blockDefinitions = new List<AutoCADBlockDefinition>();
            string templateLocation = GetEmbeddedTemplateLocation();
            if (File.Exists(templateLocation))
            {
                // This is a side database with no document attached. ReadDwgFile opens it for read
                // with sharing allowed.
                Database embeddedTemplateDatabase = new Database(false, true);
                embeddedTemplateDatabase.ReadDwgFile(templateLocation, FileOpenMode.OpenForReadAndAllShare, false, string.Empty);
                // Only definitions held directly in the template are taken. Names listed in the
                // PlanLayout_DefaultBlock_Exclusions setting are removed.
                blockDefinitions = GetBlocks(embeddedTemplateDatabase, ObjectHostStatus.Direct).Where(x => !Settings.Default.PlanLayout_DefaultBlock_Exclusions.Contains(x.Name)).ToList();
            }
            return blockDefinitions;
        }
        internal static string GetEmbeddedTemplateLocation()
        {
            // The path sits under the Program Files folder, includes the product version, and ends
            // in the template file name.
            return Path.Combine(new string[] { Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "", "" + Common.GetProductVersion(), "", "", "", "Road_Plan_TEMPLATE.dwg" });
        }
        private static void CollectBlockDefinitions(List<AutoCADBlockDefinition> blockDefinitions, RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostStatus)
        {
            if (hostStatus.HasFlag(ObjectHostStatus.Direct))
            {
                using (Transaction tr = databaseInfo.Database.TransactionManager.StartTransaction())
                {
                    using (BlockTable blockTable = tr.GetObject(databaseInfo.Database.BlockTableId, OpenMode.ForRead) as BlockTable)
                    {
                        foreach (ObjectId btrId in blockTable)
                        {
                            using (BlockTableRecord btr = tr.GetObject(btrId, OpenMode.ForRead) as BlockTableRecord)
                            {
                                // Layout records (model and paper space) and anonymous blocks are
                                // skipped. Definitions that IsDefaultModel reports are also left
                                // out.
                                if (!btr.IsLayout && (!btr.IsAnonymous))
                                {
                                    AutoCADBlockDefinition definition = new AutoCADBlockDefinition(databaseInfo, btrId, btr.Name);
                                    if (!definition.IsDefaultModel())
                                    {
                                        blockDefinitions.Add(definition);
                                    }
                                }
                            }
                        }
                    }
                    tr.Commit();
                }
            }
            if (hostStatus.HasFlag(ObjectHostStatus.Nested))
            {
                // This method passes itself as the callback, so each database visited by
                // TELBEZOIterateNestedObjects goes through the same Direct/Nested handling and
                // adds to the same list.
                TELBEZOIterateNestedObjects(databaseInfo, blockDefinitions, rxClass, new Action<List<AutoCADBlockDefinition>, RXClass, DatabaseInfo, ObjectHostStatus>(CollectBlockDefinitions));
            }
        }


        internal static AutoCADBlockDefinition GetBlockDefinitionByName(Database database, string name)
        {
            // This overload collects every block definition in the database on each call. Callers
            // doing several lookups can use the list overload instead.
            return GetBlockDefinitionByName(GetBlocks(database, ObjectHostStatus.All), name);
        }
        /// <summary>
        /// Matching is case-sensitive and ordinal, and the first match wins. The result is null
        /// when nothing matches or the list is empty.
        /// </summary>
        internal static AutoCADBlockDefinition GetBlockDefinitionByName(List<AutoCADBlockDefinition> blocks, string name)
        {
            AutoCADBlockDefinition blockDefinition = null;
            foreach (AutoCADBlockDefinition blockDefinition2 in blocks)
            {
                if (string.Equals(blockDefinition2.Name, name))
                {
                    blockDefinition = blockDefinition2;
                    break;
                }
            }
            return blockDefinition;
        }
        /// <summary>
        /// Finds the named scale in the drawing's annotation scale collection and returns its
        /// drawing-unit side. An unknown name falls back to 1, so callers always get a usable
        /// multiplier.
        /// </summary>
        internal static double GetAnnotationScaleUnits(Database database, string scale)
        {
            double num;
            AnnotationScale contextObject = database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES").GetContext(scale) as AnnotationScale;
            if (contextObject != null)
            {
                num = contextObject.DrawingUnits;
            }
            else
            {
                num = 1;
            }
            return num;
        }
        /// <summary>
        /// Returns the first definition whose ObjectId Value equals id, or null.
        /// </summary>
        internal static AutoCADBlockDefinition GetBlockDefinitionById(List<AutoCADBlockDefinition> blocks, long id)
        {
            AutoCADBlockDefinition blockDefinition = null;
            foreach (AutoCADBlockDefinition blockDefinition2 in blocks)
            {
                if (blockDefinition2.ObjectId.Value == id)
                {
                    blockDefinition = blockDefinition2;
                    break;
                }
            }
            return blockDefinition;
        }

        /// <summary>
        /// Opens its own transaction for callers that do not already have one, then delegates to
        /// the transaction overload.
        /// </summary>
        internal static Point2d GetBlockDefinitionDimenstions(Database database, ObjectId blockTableRecordId)
        {
            Point2d dimensions = new Point2d(0, 0);
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                dimensions = GetBlockDefinitionDimenstions(tr, blockTableRecordId);
                tr.Commit();
            }
            return dimensions;
        }
        /// <summary>
        /// For use inside an existing transaction. The record is opened for read only.
        /// </summary>
        internal static Point2d GetBlockDefinitionDimenstions(Transaction transaction, ObjectId blockTableRecordId)
        {
            Point2d dimensions;
            using (BlockTableRecord btr = transaction.GetObject(blockTableRecordId, OpenMode.ForRead) as BlockTableRecord)
            {
                dimensions = GetBlockDefinitionDimenstions(btr);
            }
            return dimensions;
        }
        /// <summary>
        /// Some records report no Bounds. In that case a temporary, unsaved reference is placed at
        /// the origin to measure them, and it is disposed right after.
        /// </summary>
        internal static Point2d GetBlockDefinitionDimenstions(BlockTableRecord blockTableRecord)
        {
            Extents3d? extents = blockTableRecord.Bounds;
            if (extents == null)
            {
                using (BlockReference br = new BlockReference(Point3d.Origin, blockTableRecord.Id))
                {
                    extents = br.Bounds;
                }
            }
            return GetExtentsDimensions(extents);
        }
        /// <summary>
        /// Returns width (X span) and height (Y span). For example, Min (2,3) and Max (12,8) give
        /// (10,5). Missing extents give (0,0).
        /// </summary>
        private static Point2d GetExtentsDimensions(Extents3d? extent)
        {
            Point2d point = new Point2d(0, 0);
            if (extent != null)
            {
                if (extent.HasValue)
                {
                    point = new Point2d(((Extents3d)extent).MaxPoint.X - ((Extents3d)extent).MinPoint.X, ((Extents3d)extent).MaxPoint.Y - ((Extents3d)extent).MinPoint.Y);
                }
            }
            return point;
        }
        internal static Point2d GetBlockReferenceDimenstions(BlockReference blockReference)
        {
            return GetExtentsDimensions(blockReference.Bounds);
        }
        /// <summary>
        /// Errors are reported to the user and a partial or empty list is returned.
        /// </summary>
        internal static List<NamedDBObject> GetLayers(Database database, ObjectHostStatus hostStatus)
        {
            List<NamedDBObject> layers = new List<NamedDBObject>();
            try { CollectLayers(layers, null, new DatabaseInfo(database), hostStatus); }
            catch (Exception ex) { Common.ShowException(ex, LanguageData.A_3295); }
            return layers;
        }
        internal static List<string> GetAnnotationScales(Database database)
        {
            List<string> annotationScales = new List<string>();
            try
            {
                // Names come back in the order the context collection enumerates them.
                foreach (ObjectContext context in database.ObjectContextManager.GetContextCollection("ACDB_ANNOTATIONSCALES"))
                {
                    annotationScales.Add(context.Name);
                }
            }
            catch (Exception ex) { Common.ShowException(ex, LanguageData.A_3345); }
            return annotationScales;
        }
        internal static List<string> GetEnumDescriptionList(Type type)
        {
            List<string> descriptionList = new List<string>();
            try
            {
                // Enum members without a DescriptionAttribute add nothing, so the list can be
                // shorter than the member count.
                foreach (string name in Enum.GetNames(type))
                {
                    foreach (DescriptionAttribute descriptionAttribute in ((DescriptionAttribute[])type.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), true)))
                    {
                        descriptionList.Add(descriptionAttribute.Description);
                    }
                }
            }
            catch (Exception ex) { Common.ShowException(ex, LanguageData.A_3392); }
            return descriptionList;
        }
        internal static BlockLayoutType GetEnumByDescription(Type enumType, string description)
        {
            // Starts with the first enum value. If the search throws, that value is returned.
            BlockLayoutType returnValue = Enum.GetValues(enumType).Cast<BlockLayoutType>().FirstOrDefault<BlockLayoutType>();
            // When no description matches, FirstOrDefault yields default(BlockLayoutType), the
            // zero value, which replaces the first-value default set above.
            try { returnValue = Enum.GetValues(enumType).Cast<BlockLayoutType>().Where<BlockLayoutType>(x => ((DescriptionAttribute[])enumType.GetField(x.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), true)).Any(attribute => attribute.Description == description)).FirstOrDefault<BlockLayoutType>(); }
            catch (Exception ex) { Common.ShowException(ex, LanguageData.A_3390); }
            return returnValue;
        }
        internal static List<string> GetPlanGroups(Database database)
        {
            // The list always starts with this fixed entry, even if no plan groups load, so
            // callers never receive an empty list.
            List<string> groups = new List<string> { LanguageData.A_3514 };
            try {
                using (database.TransactionManager.StartTransaction())
                {
                    List<PlanGroup> planGroups = LoadPlanGroups(database);
                    if (planGroups != null)
                    {
                        foreach (PlanGroup planGroup in planGroups)
                        {
                            groups.Add(planGroup.PlanGroupName);
                        }
                    }
                }
            }
            catch (Exception ex) { Common.ShowException(ex, LanguageData.A_3513); }
            return groups;
        }
        private static void CollectLayers(List<NamedDBObject> layers, RXClass rxClass, DatabaseInfo databaseInfo, ObjectHostStatus hostStatus)
        {
            if (hostStatus.HasFlag(ObjectHostStatus.Direct))
            {
                using (Transaction tr = databaseInfo.Database.TransactionManager.StartTransaction())
                {
                    // Unlike block collection, every layer record is considered here. Only
                    // IsDefaultModel filters them.
                    foreach (ObjectId layerId in tr.GetObject(databaseInfo.Database.LayerTableId, OpenMode.ForRead) as LayerTable)
                    {
                        var layerTableRecord = tr.GetObject(layerId, OpenMode.ForRead) as LayerTableRecord;
                        NamedDBObject layer = new NamedDBObject(databaseInfo, layerTableRecord.Id, layerTableRecord.Name);
                        if (!layer.IsDefaultModel())
                        {
                            layers.Add(layer);
                        }
                    }
                    tr.Commit();
                }
            }
            if (hostStatus.HasFlag(ObjectHostStatus.Nested))
            {
                TELBEZOIterateNestedObjects(databaseInfo, layers, rxClass, new Action<List<NamedDBObject>, RXClass, DatabaseInfo, ObjectHostStatus>(CollectLayers));
            }
        }
        /// <summary>
        /// Parses station text of the form "major+minor" or "major-minor" as major*scale plus or
        /// minus minor. For example, "12+34.5" with scale 100 gives 1234.5, and "-3+10" gives
        /// -(300+10) = -310.
        /// </summary>
        internal static bool TryEvaluateString(string value, double scale, out double returnResult)
        {
            bool success = false;
            returnResult = 0;
            // All leading minus signs are stripped before splitting, but the sign is only negated
            // once. A leading minus therefore applies to the whole result, not just the major
            // part.
            string processing = value.TrimStart(new char[] { '-' });
            int sign = ((value.StartsWith("-")) ? -1 : 1);
            if (processing.Contains('+'))
            {
                string[] valSplit = processing.Split(new char[] { '+' });
                // Exactly two parts must parse. Input such as "1+2+3" fails and leaves the result
                // at 0.
                if (valSplit.Length == 2 && double.TryParse(valSplit[0].Trim(), out double val1) && double.TryParse(valSplit[1].Trim(), out double val2))
                {
                    returnResult = (sign) * ((val1 * scale) + val2);
                    success = true;
                }
            }
            else if (processing.Contains('-'))
            {
                string[] valSplit = processing.Split(new char[] { '-' });
                if (valSplit.Length == 2 && double.TryParse(valSplit[0].Trim(), out double val1) && double.TryParse(valSplit[1].Trim(), out double val2))
                {
                    returnResult = (sign) * ((val1 * scale) - val2);
                    success = true;
                }
            }
            else if (double.TryParse(value, out returnResult))
            {
                success = true;
            }
            return success;
        }
        /// <summary>
        /// Splits a distance into a whole count of factor units and a remainder, then joins them
        /// through PlusSignFormat. For example, 1234.5 with factor 100 gives 12 and 34.5.
        /// </summary>
        internal static string GetCivilStationValue(double value, double factor, bool addPlus = true)
        {
            string prefix = Math.Sign(value) < 0 ? "-" : string.Empty;
            // The remainder's integer digits are zero-padded to log10(factor) places, so factor
            // 100 pads to two digits and 1000 to three. A factor below 1 gives a negative count,
            // and new string then throws.
            int formatPlaces = (int)Math.Log10(factor);
            // The absolute value is used here. The sign is carried only by prefix.
            value = RoundToIncrement(Math.Abs(value), 0.01);
            double str = Math.Floor(value / factor);
            string str2;
            double sMcc = (value % factor);
            // The format's ending depends on addPlus: Strings.Constant_3693 when true, "-"
            // otherwise.
            str2 = sMcc.ToString(new string('0', formatPlaces) + Constant_3194 + ((addPlus) ? Strings.Constant_3693 : "-"));
            return string.Format(PlusSignFormat, prefix, str, str2);
        }
        internal static string GetLengthValue(double value)
        {
            return string.Format(Constant_3847, value);
        }
        internal static double GetDBScale(Database database)
        {
            // The annotation scale's Scale is paper units over drawing units. Inverting it gives
            // 50 for a 1:50 scale.
            return (1 / database.Cannoscale.Scale);
        }
        internal static ApplicationUnits GetApplicationUnits()
        {
            // Casts INSUNITS straight to ApplicationUnits, so the enum values must match that
            // variable's codes.
            return (ApplicationUnits)Convert.ToInt32(Application.GetSystemVariable("INSUNITS"));
        }
        internal static double GetMMtoUnits()
        {
            // Returns 12 only for InchesAndFeet and 1000 for every other unit setting.
            if (GetApplicationUnits() != ApplicationUnits.InchesAndFeet)
            {
                return 1000;
            }
            return 12;
        }
        internal static bool TryEvaluateInt(string value, out double returnResult)
        {
            // Uses double parsing, so fractional input such as "2.5" also succeeds. On failure the
            // output is 0.
            if (double.TryParse(value, out returnResult))
            {
                return true;
            }
            return false;
        }
        internal static bool TryEvaluateDouble(string value, out double returnResult)
        {
            // Parses with the current culture's number format. On failure the output is 0.
            return double.TryParse(value, out returnResult);
        }
    }
}
