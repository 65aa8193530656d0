/*
 * Refreshes earthwork set data from the drawing and exports chosen sets into an AutoCAD table. Set
 * models are recomputed and their wrappers notified, region points are reloaded from drawing
 * objects by handle, and surface style handles are copied into a set's stored styles. Stored XData
 * on a surface can be checked against properties rebuilt from that surface. Table export runs as a
 * sequence: a dialog, then a table that is built, filled and committed in one transaction, then a
 * second transaction that sizes its columns before the screen is regenerated.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Styles;
using TELBEZO.CIM.AppLicensingUtils;
using TELBEZO.CIM.EarthworkProcessor.Classes;
using TELBEZO.CIM.EarthworkProcessor.Classes.Bundles;
using TELBEZO.CIM.EarthworkProcessor.Classes.ComTypes;
using TELBEZO.CIM.EarthworkProcessor.Classes.Exceptions;
using TELBEZO.CIM.EarthworkProcessor.Classes.ModelHelpers;
using TELBEZO.CIM.EarthworkProcessor.Classes.ModelHelpers.Exceptions;
using TELBEZO.CIM.EarthworkProcessor.Extensions;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.UserControls;
using TELBEZO.CIM.EarthworkProcessor.Windows;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;
using TELBEZO.RET.AppLicensing.AutoDesk;
using TELBEZO.Util;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.Controls.Interaction;
using TELBEZO.Util.SpreadsheetGear;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Aec.DatabaseServices;
using Autodesk.Civil.DatabaseServices.Stylesheet;
using Autodesk.Civil.Settings;
using TELBEZO.Analytics.Processors.AutocadCivil3D.ETO;
using TELBEZO.CIM.EarthworkProcessor.Classes.XData;
using Common = TELBEZO.CIM.EarthworkProcessor.Helpers.Common;
using Region = TELBEZO.CIM.EarthworkProcessor.Models.Region;


namespace TELBEZO.CIM.EarthworkProcessor
{
    internal partial class EarthworkProcessor : AddinHelper
    {
        #region To update earthwork sets - quantitaties etc

        /// <summary>
        /// Recomputes each wrapper's model inside one shared transaction and passes the
        /// cut/fill/net flag from UpdateAllModelProperties on to the wrapper. The flag is written
        /// to ForceUpdateESCutFillNet once per region, so a set with no regions keeps its previous
        /// value. The wrapper's model-changed handler runs only when that flag is true, but
        /// OnPropertyChanged is raised for every set either way.
        /// </summary>
        internal static void UpdateModelPropertiesAndESCutFillNet(List<EarthworkSetWrapper> sets)
        {

            // The helpers run with this transaction active; it is disposed without a Commit call.
            using (AppHelper.Document.Database.TransactionManager.StartTransaction())
            {
                foreach (EarthworkSetWrapper ewsw in sets)
                {
                    bool updatedCutfillnet;
                    EarthworkComputeHelper.UpdateAllModelProperties(ewsw.Model, out updatedCutfillnet, false, true, false);
                    foreach (Region region in ewsw.Model.Regions)
                    {
                        var regionWrapper =
                            ewsw.Regions.Where(r => r.Model.Handle == region.Handle).FirstOrDefault();
                        ewsw.ForceUpdateESCutFillNet = updatedCutfillnet;
                    }
                    if (updatedCutfillnet) ewsw.HandleModelDataChanged();
                    // Passing null instead of a property name raises one general change
                    // notification rather than one per property.
                    ewsw.OnPropertyChanged(null);
                }

            }
        }


        /// <summary>
        /// Replaces only the Points of each stored region with points read again from the drawing
        /// object it refers to by handle. Every other field of the region is kept. Each set gets
        /// its own transaction, which is disposed without being committed.
        /// </summary>
        internal static void UpdateEarthWorkSetPointData(List<EarthworkSet> sets)
        {
            foreach (EarthworkSet set in sets)
            {
                Database db = AppHelper.Document.Database;
                using (Transaction t = db.TransactionManager.StartTransaction())
                {
                    foreach (Region region in set.Regions)
                    {
                        ObjectId oid;
                        // A handle that no longer resolves in this database is skipped, so that
                        // region keeps its old points.
                        if (!db.TryGetObjectId(region.Handle, out oid)) continue;
                        Region newr = Region.Create(t, oid);
                        // If Region.Create gives null, the existing points are kept as well.
                        if (newr != null)
                        {
                            region.Points = newr.Points;
                        }
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Copies the current style handle of each surface in the map into the matching
        /// SurfacesStyles field, keyed by parameter name. Keys that match no case are ignored.
        /// MatchDefault is only ever cleared here, the first time any stored handle differs, and is
        /// never set back to true. GetObject on an ObjectId needs a transaction that is already
        /// active in the caller.
        /// </summary>
        private static void UpdateStylesToEarthworkSets(EarthworkSet e, Dictionary<string, ObjectId> surfaceParameterKeys)
        {
            Autodesk.Civil.DatabaseServices.Surface s;

            foreach (KeyValuePair<string, ObjectId> kvp in surfaceParameterKeys)
            {
                switch (kvp.Key)
                {
                    case Common.SurfaceParameterKeyNames.SubgradeDepthSurface:
                        // Each case compares the stored value with the raw value of the surface
                        // style's handle and writes it only when they differ. This leaves
                        // MatchDefault untouched when the styles already agree.
                        using (s = kvp.Value.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface)
                        {
                            if (e.SurfacesStyles.SubgradeDepthSurface.Equals(s.StyleId.Handle.Value) == false)
                            {
                                e.SurfacesStyles.SubgradeDepthSurface = s.StyleId.Handle.Value;
                                e.MatchDefault = false;
                            }
                        }
                        break;
                    case Common.SurfaceParameterKeyNames.SubgradeVolSurface:
                        using (s = kvp.Value.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface)
                        {
                            if (e.SurfacesStyles.SubgradeVolSurface.Equals(s.StyleId.Handle.Value) == false)
                            {
                                e.SurfacesStyles.SubgradeVolSurface = s.StyleId.Handle.Value;
                                e.MatchDefault = false;
                            }
                        }
                        break;
                    case Common.SurfaceParameterKeyNames.SubgradeTINSurface:
                        using (s = kvp.Value.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface)
                        {
                            if (e.SurfacesStyles.SubgradeTINSurface.Equals(s.StyleId.Handle.Value) == false)
                            {
                                e.SurfacesStyles.SubgradeTINSurface = s.StyleId.Handle.Value;
                                e.MatchDefault = false;
                            }
                        }
                        break;
                    case Common.SurfaceParameterKeyNames.StrippingDepthSurface:
                        using (s = kvp.Value.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface)
                        {
                            if (e.SurfacesStyles.StrippingDepthSurface.Equals(s.StyleId.Handle.Value) == false)
                            {
                                e.SurfacesStyles.StrippingDepthSurface = s.StyleId.Handle.Value;
                                e.MatchDefault = false;
                            }
                        }
                        break;
                    case Common.SurfaceParameterKeyNames.StrippingVolSurface:
                        using (s = kvp.Value.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface)
                        {
                            if (e.SurfacesStyles.StrippingVolSurface.Equals(s.StyleId.Handle.Value) == false)
                            {
                                e.SurfacesStyles.StrippingVolSurface = s.StyleId.Handle.Value;
                                e.MatchDefault = false;
                            }
                        }
                        break;
                    case Common.SurfaceParameterKeyNames.EarthworkSurface:
                        using (s = kvp.Value.GetObject(OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Surface)
                        {
                            if (e.SurfacesStyles.EarthworkSurface.Equals(s.StyleId.Handle.Value) == false)
                            {
                                e.SurfacesStyles.EarthworkSurface = s.StyleId.Handle.Value;
                                e.MatchDefault = false;
                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Returns true only when the surface carries XData of the expected properties type and
        /// that XData equals an object rebuilt from the surface's current state. Volume surfaces
        /// use SurfacePropertiesBase; all other surfaces use TINSurfaceProperties. Missing XData,
        /// any exception and any mismatch all give false.
        /// </summary>
        private static bool IsSurfaceEqualToCorrespondingSettings(Autodesk.Civil.DatabaseServices.Surface surface, string type)
        {
            try
            {
                if (surface.IsVolumeSurface)
                {
                    using (var transaction = AppHelper.Document.Database.TransactionManager.StartTransaction())
                    {
                        var xdata =
                                GetXData(transaction, surface.ObjectId, typeof(SurfacePropertiesBase)) as
                                    SurfacePropertiesBase;
                        if (xdata == null) return false;
                        // The rebuilt object is given the stored Id and the requested type, so the
                        // Equals call compares the properties for the same record.
                        var fromCivil3D = TINVolumeSurfaceProperties((surface as TinVolumeSurface), xdata.Id, type);
                        if (xdata.Equals(fromCivil3D)) return true;
                    }
                }
                else
                {
                    using (var transaction = AppHelper.Document.Database.TransactionManager.StartTransaction())
                    {
                        var xdata =
                            GetXData(transaction, surface.ObjectId, typeof(TINSurfaceProperties)) as
                                TINSurfaceProperties;
                        if (xdata == null) return false;
                        var fromCivil3D = TINSurfaceProperties((surface as TinSurface), xdata.Id, type);
                        if (xdata.Equals(fromCivil3D)) return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
        #region INSERT TABLE
        /// <summary>
        /// Shows the duplicate dialog through Common.DrawingWindow.ExecuteOnScreen and then inserts
        /// the table at the origin. The method returns true whenever the dialog was not cancelled,
        /// including the case where InsertTable finds no data.
        /// </summary>
        internal static bool DrawTable(List<EarthworkSetWrapper> sets)
        {
            Point3d insertionPoint = Point3d.Origin;

            bool canceled = false;
            Common.DrawingWindow.ExecuteOnScreen(() =>
                {
                    using (var dui = new DuplicateWindow(sets))
                    {
                        // ShowDialog returns a nullable bool, so only an explicit false counts as
                        // cancelled; a null result still goes on to insert.
                        canceled = dui.ShowDialog() == false;
                    }
                });

            if (!canceled) InsertTable(insertionPoint, sets);
            return !canceled;
        }
        /// <summary>
        /// Builds the table from the export settings in several steps. Only columns marked Show are
        /// used, ordered by Order. Rows and columns are sized by ExcelOrTableExport, and cells are
        /// filled by UpdateTable. The table is placed in the current space on the current layer and
        /// committed before its columns are sized.
        /// </summary>
        private static void InsertTable(Point3d insertionPoint, List<EarthworkSetWrapper> sets)
        {
            var exportSettings = UserSettings.Default.EarthworkProcessorSettings.ExcelOrTableExportSettings;

            //Get user selected or default dataColumns to be exported.
            List<DataColumn> myDataColumns = exportSettings.DataColumns.Where(dataColumn => dataColumn.Show == true).OrderBy(dataColumn => dataColumn.Order).ToList();

            //Determine size of the table
            int rows, columns;
            ExcelOrTableExport.DetermineRowAndColInfo(sets, exportSettings, myDataColumns, out rows, out columns);

            // If either count is zero, the product is zero, so a table with no rows or no columns
            // is never built and a message is shown instead.
            if (rows * columns > 0)
            {
                Database db = AppHelper.Document.Database;

                // The lock stays held until RefreshTable has finished, so the column-width
                // transaction also runs under it.
                using (AppHelper.Document.LockDocument())
                {
                    ObjectId createdTableId = ObjectId.Null;
                    using (Transaction t = db.TransactionManager.StartTransaction())
                    {
                        using (t.GetModelSpaceBundle(db, OpenMode.ForWrite, OpenMode.ForRead))
                        {

                            // Prepare the current space where we can add the table
                            BlockTableRecord ctr = t.GetObject<BlockTableRecord>(AppHelper.Document.Database.CurrentSpaceId, OpenMode.ForWrite);

                            //Deaw the table
                            using (Table table = new Table())
                            {
                                DBDictionary tableStyleDBict = t.GetObject(db.TableStyleDictionaryId, OpenMode.ForRead, false) as DBDictionary;
                                table.TableStyle = (ObjectId)tableStyleDBict[TELBEZO.CIM.EarthworkProcessor.UserSettings.Default.EarthworkProcessorSettings.ExcelOrTableExportSettings.TableStyle];
                                // New columns (width 5) and rows (height 1) are inserted before
                                // index 0. Any column or row already in the new table therefore
                                // ends up at index columns or rows, which the DeleteColumns and
                                // DeleteRows calls below then remove.
                                table.InsertColumns(0, 5, columns);
                                table.InsertRows(0, 1 /*Default row height*/, rows);

                                //Delete extra columns
                                table.DeleteColumns(columns, 1);

                                //Delete Extra rows
                                table.DeleteRows(rows, 1);

                                //Add table to database
                                ctr.AppendEntity(table);
                                // The table is made database-resident before its cells are filled
                                // and its layer is assigned.
                                t.AddNewlyCreatedDBObject(table, true);

                                //Insert values from sets to cells
                                UpdateTable(t, sets, exportSettings, myDataColumns, insertionPoint, table, rows, columns);

                                // The table takes the name of the current layer (Clayer), opened
                                // read-only just to read it.
                                using (LayerTableRecord ltr = t.GetObject<LayerTableRecord>(AppHelper.Document.Database.Clayer, OpenMode.ForRead))
                                {
                                    table.Layer = ltr.Name;
                                }
                                // The Id is kept because the Table object is disposed when its
                                // using block ends; RefreshTable opens the table again by this Id.
                                createdTableId = table.Id;
                            }
                            // The commit has to come first, because SetColumnWidth works on the
                            // table in a separate, later transaction.
                            t.Commit();
                        }
                    }
                    RefreshTable(createdTableId);
                }
            }
            else
            {
                System.Windows.MessageBox.Show("No data to export.", "Earthwork Processor", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Column widths are written first, then the screen is updated and regenerated so the
        /// resized table is shown.
        /// </summary>
        private static void RefreshTable(ObjectId tableObjectId)
        {
            SetColumnWidth(tableObjectId);

            AppHelper.Document.Editor.UpdateScreen();
            AppHelper.Document.Editor.Regen();
        }

        /// <summary>
        /// Sets each column to the widest width its text needs, measured with a temporary DBText.
        /// The DBText is placed at the origin with middle-left justification and given the cell's
        /// text style and height, and its Bounds MaxPoint.X is used as the text's width. A column
        /// whose cells are all empty, blank or unmeasurable stays at the 0.3 minimum.
        /// </summary>
        private static void SetColumnWidth(ObjectId tableObjectId)
        {
            using (Transaction t = AppHelper.Document.TransactionManager.StartTransaction())
            {
                using (Table table = (t.GetObject(tableObjectId, OpenMode.ForWrite)) as Table)
                {
                    foreach (Column cl in table.Columns)
                    {
                        Double width = 0.3;//min col width
                        // Each cell reference in the column is looked up by name; references that
                        // return no cell are skipped.
                        foreach (var cell in cl.Select(cl_cr => table.GetCellByReference(cl_cr.Name, false)).Where(cell => cell != null))
                        {
                            if (string.IsNullOrWhiteSpace(cell.TextString)) continue;
                            // The DBText is never added to the database; it exists only to measure
                            // the text and is disposed right away.
                            using (DBText dbtx = new DBText())
                            {
                                dbtx.TextString = cell.TextString.Trim();
                                dbtx.Normal = Vector3d.ZAxis;
                                dbtx.Position = Point3d.Origin;
                                dbtx.Justify = AttachmentPoint.MiddleLeft;
                                dbtx.TextStyleId = cell.TextStyleId ?? cl.TextStyleId ?? table.TableStyle;
                                // A cell with no text height leaves the DBText at its own default
                                // height.
                                dbtx.Height = cell.TextHeight ?? dbtx.Height;
                                if (dbtx.Bounds.HasValue)
                                {
                                    // Multiplication binds tighter than ??, so this is (2 *
                                    // margin) ?? 0, and a null margin adds nothing. Example: text
                                    // reaching X = 2.0 with a margin of 0.06 gives 2.12, then
                                    // 2.1412 after the 1 percent, which replaces 0.3 as the column
                                    // width.
                                    Double tempWidth = dbtx.Bounds.Value.MaxPoint.X + (2 * cell.Borders.Horizontal.Margin ?? 0);
                                    tempWidth *= 1.01; //1 percent added for margin error
                                    if (tempWidth > width) width = tempWidth;
                                }
                            }
                        }
                        cl.Width = width;
                    }
                }
                // Commits the new widths; without it the width changes would be discarded when the
                // transaction is disposed.
                t.Commit();
            }

        }

        #endregion
    }
}
