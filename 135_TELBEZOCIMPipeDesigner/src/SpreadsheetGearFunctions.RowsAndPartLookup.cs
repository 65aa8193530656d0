/*
 * Resets spreadsheet rows and reads Civil 3D parts from the active drawing. RemoveFields walks the
 * row numbers held in the class's shared rows collection, then empties that collection.
 * ChangeToStructure and ChangeToPipe each open a part by its ObjectId, read-only, and cast it to
 * the wanted type.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Windows;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.ApplicationServices;
using Dbox = System.Windows.Forms.MessageBox;
using AecColors = Autodesk.AutoCAD.Colors;
using System.Windows;
using Autodesk.Civil.Land;
using SpreadsheetGear;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using DialogResult = System.Windows.Forms.DialogResult;
using Structure = Autodesk.Civil.DatabaseServices.Structure;

namespace TELBEZO.CIM.PipeDesigner
{
    partial class SpreadsheetGearFunctions
    {
        /// <summary>
        /// For each listed row, the template, data and inlet cells of wrk are emptied, shaded light
        /// gray and locked.
        /// </summary>
        static void RemoveFields(IWorkbook workbook, IRange wrk)
        {
            try
            {
                foreach(int row in rows)
                {
                    // Protection is lifted before each row's edits and restored after them, so the
                    // new Locked flags take effect once the sheet is protected again.
                    workbook.ActiveWorksheet.Unprotect("macro");
                    wrk[row, templateColumn].ClearContents();
                    wrk[row, dataCol].ClearContents();
                    wrk[row,  inletColumn].ClearContents();
                    wrk[row, templateColumn].Interior.Color = SpreadsheetGear.Colors.LightGray;
                    wrk[row, inletColumn].Interior.Color = SpreadsheetGear.Colors.LightGray;
                    wrk[row, dataCol].Interior.Color = SpreadsheetGear.Colors.LightGray;
                    wrk[row, inletColumn].Locked = true;
                    wrk[row, templateColumn].Locked = true;
                    wrk[row, dataCol].Locked = true;
                    workbook.ActiveWorksheet.Protect("macro");
                }
            }
            catch(Exception ex)
            {
                // An exception ends the loop, so later rows keep their contents; the error is
                // reported rather than rethrown.
                Common.ExceptionReporter(ex, "Feed network to Civil3d", null);
            }
            finally
            {
                // The rows are cleared even after a failure, so the next call starts empty and any
                // rows not reached are dropped.
                rows.Clear();
            }
        }

        static Structure ChangeToStructure(PartProperties pprop)
        {
            Structure structure = default(Structure);
            using (Transaction ts = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // The as cast yields null when the id is not a Structure.
                structure = ts.GetObject(pprop.ObjectId, OpenMode.ForRead) as Structure;
            }
            return structure;
        }

        internal static Pipe ChangeToPipe(PartProperties pprop)
        {

            Pipe pipe = null;
            using (Transaction ts = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                // The as cast yields null when the id refers to anything other than a Pipe.
                pipe = ts.GetObject(pprop.ObjectId, OpenMode.ForRead) as Pipe;
            }
            return pipe;
        }
    }
}
