using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil.ApplicationServices;
using US = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.Civil.DatabaseServices;
using SpreadsheetGear;
using Entity = Autodesk.Civil.DatabaseServices.Entity;
using TELBEZO.Authentication;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {
        #region Function: ClearAndLockRows()
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearAndLockRows(IWorkbook workbook, IRange cells)
        {
            try
            {
                // Each entry in ColumnIndexList is used as a row index. When the list is empty,
                // the sheet is left as it is.
                foreach (int row in ColumnIndexList)
                {
                    // Locked cells on a protected sheet can't be edited, so protection is lifted
                    // before this row's cells are changed.
                    workbook.ActiveWorksheet.Unprotect(StringResources.MenuStrings.GetString(3084));

                    cells[row, FirstLockedColumn].ClearContents();
                    cells[row, DepthColumn2].ClearContents();
                    cells[row, DepthColumn].ClearContents();

                    cells[row, FirstLockedColumn].Interior.Color = Colors.LightGray;
                    cells[row, DepthColumn].Interior.Color = Colors.LightGray;
                    cells[row, DepthColumn2].Interior.Color = Colors.LightGray;

                    // Locked only takes effect once the sheet is protected again below.
                    cells[row, DepthColumn].Locked = true;
                    cells[row, FirstLockedColumn].Locked = true;
                    cells[row, DepthColumn2].Locked = true;

                    // Protection is restored after every row, so the sheet is protected again
                    // between rows.
                    workbook.ActiveWorksheet.Protect(StringResources.MenuStrings.GetString(3084));
                }
            }
            catch (System.Exception ex)
            {
                Common.HandleException(ex, StringResources.MenuStrings.GetString(3832), null);
            }
            finally
            {
                // The list is emptied even after a failure, so a later call doesn't process these
                // rows again.
                ColumnIndexList.Clear();
            }
        }
        #endregion

        #region Function: Retrieve_Structure_Using_ObjectID()
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Structure GetStructure(PartProperties part)
        {
            Structure structure = null;

            // The part is opened in the caller's transaction, so it stays open while the caller
            // reads it; callers look it up inside a transaction of their own.
            // The cast gives null when the id refers to something that isn't a Structure, so
            // callers must check for null.
            structure = part.PartId.GetObject(OpenMode.ForRead) as Structure;
            return structure;
        }
        #endregion

        #region Function: Retrieve_Pipe_Using_ObjectID()
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Pipe GetPipe(PartProperties part)
        {
            Pipe pipe = null;

            // The part is opened in the caller's transaction, so it stays open while the caller
            // reads it; callers look it up inside a transaction of their own.
            // The cast gives null when the id refers to something that isn't a Pipe, so
            // callers must check for null.
            pipe = part.PartId.GetObject(OpenMode.ForRead) as Pipe;
            return pipe;
        }
        #endregion
    }
}
