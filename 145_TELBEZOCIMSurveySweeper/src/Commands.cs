/*
 * Registers the SDSW command, which runs a host version check and a licence check and then deletes
 * the selected COGO points and survey figures from the drawing and from the survey database of the
 * open survey project. SDSW guards the work and shows any failure in an exception dialog. Sweep
 * collects the objects from the pick-first set or from a filtered prompt, and opens each one for
 * write inside a single transaction. It then finds each object's survey database counterpart
 * through the COM survey API and asks the user to confirm. After confirmation it removes the
 * survey records and the drawing objects, and commits the transaction only if the start flag is
 * still set; otherwise it aborts.
 */
using System.Windows.Forms ;
using Autodesk.AutoCAD.Runtime ;
using Autodesk.AutoCAD.ApplicationServices ;
using Autodesk.AutoCAD.DatabaseServices ;
using Autodesk.AutoCAD.Geometry ;
using Autodesk.Civil ;
using Autodesk.Civil.DatabaseServices ;
using Autodesk.Civil.ApplicationServices ;
using Autodesk.AutoCAD.EditorInput ;
using Autodesk.AutoCAD.Interop.Common ;
using Autodesk.AutoCAD.Interop ;
using Autodesk.AutoCAD.GraphicsInterface ;
using Autodesk.AECC.Interop.Survey ;
using Autodesk.AECC.Interop.UiSurvey ;
using System.Collections.Generic ;
using System ;
using Application = Autodesk.AutoCAD.ApplicationServices.Application ;
namespace TELBEZO.CIM.SurveySweeper
{
    /// <summary>
    /// Loaded as an extension application. The license field is shared: SDSW fills it and disposes
    /// it, and Sweep checks it again before deleting anything.
    /// </summary>
    public class Commands : IExtensionApplication
    {
        #region Private Fields
        //global license object
        RET.AppLicensing.LicenseManager license = null ;
        #endregion
        #region Commannds

        /// <summary>
        /// UsePickSet makes the objects selected before the command starts available to
        /// Editor.SelectImplied in Sweep.
        /// </summary>
        [CommandMethod("SDSW", CommandFlags.UsePickSet | CommandFlags.Redraw)]
        public void SDSW()
        {
            //check the host version
            try
            {
                // Any exception from the version check is shown here and ends the command before a
                // licence is requested.
                Common.VerifyHostVersion();
            }
            catch (System.Exception ex)
            {
                Common.ShowExceptionDialog(ex, ResourceStrings.StringLookup.GetString(862), null);
                return;
            }
            try
            {
                bool isLicensed = false ;
                // AcquireLicense fills the license field and the flag by reference. An unlicensed
                // result becomes an exception, so the outer handler shows it.
                Common.AcquireLicense(ref license, ref isLicensed);
                if (!isLicensed)
                {
                    throw new System.Exception(ResourceStrings.StringLookup.GetString(918));
                }
                Common.StartAnalyticsSession();

                // Sweep runs between the start and the end of the analytics session.
                Sweep();
                Common.EndAnalyticsSession();
                // The licence is released and the field is cleared after a sweep that returns
                // normally, so the next SDSW call acquires a fresh one.
                if (license != null)
                {
                    license.Dispose() ;
                    license = null ;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions from licensing and from Sweep are shown here.
                Common.ShowExceptionDialog(ex, ResourceStrings.StringLookup.GetString(1686), null);
            }
        }
        /// <summary>
        /// The work behind the host and licence checks of SDSW: takes the pick-first set or asks
        /// for survey figures and COGO points, and removes them from the drawing and the open
        /// survey project.
        /// </summary>
        internal void Sweep()
        {
                // civDoc is used only at the end, to remove COGO points through the document's
                // point collection.
                CivilDocument civDoc = CivilApplication.ActiveDocument ;
                Editor ed = Application.DocumentManager.MdiActiveDocument.Editor ;

                // Every drawing object is opened for write inside this one transaction. The Erase
                // and removal calls on those objects therefore take effect only if the transaction
                // is committed at the end.
                using (Transaction txn = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    // start decides the outcome. It stays true only while selection, the licence
                    // check and the confirmations succeed, and it chooses Commit or Abort at the
                    // end.
                    bool start = true ;

                    List<SurveyFigure> surveyFigures = new List<SurveyFigure>() ;
                    List<CogoPoint> cogoPoints = new List<CogoPoint>() ;

                    //first check if anything is preselected
                    PromptSelectionResult psr = ed.SelectImplied() ;
                    // Error status means there is no pick-first set. Otherwise the implied
                    // selection is cleared and its members are sorted by type; entities of any
                    // other type are skipped.
                    if (psr.Status != PromptStatus.Error)
                    {
                        ed.SetImpliedSelection(new ObjectId[] { }) ;
                        foreach (SelectedObject selObj in psr.Value)
                        {
                            // Objects are opened for write already at collection time because they
                            // may be erased later in the same transaction.
                            DBObject objt = txn.GetObject(selObj.ObjectId, OpenMode.ForWrite) ;
                            if (objt is SurveyFigure)
                            {
                                surveyFigures.Add((SurveyFigure)objt) ;
                            }
                            else if (objt is CogoPoint)
                            {
                                cogoPoints.Add((CogoPoint)objt) ;
                            }
                        }
                    }

                    //if nothing was selected let the user select survey figures or point objects.  Here we use a filter so they can
                    //only select a certain type of object.
                    if (cogoPoints.Count + surveyFigures.Count == 0)
                    {

                        // Reached only when the pick-first set held no COGO point and no survey
                        // figure.
                        PromptSelectionOptions selOptionsF = new PromptSelectionOptions() ;
                        selOptionsF.MessageForAdding = ResourceStrings.StringLookup.GetString(956) ;
                        selOptionsF.MessageForRemoval = ResourceStrings.StringLookup.GetString(1028) ;

                        // Let's only select the field survey entities we can work with
                        // Set filter to show RXCLASSES

                        SelectionFilter filter =
                            new SelectionFilter(
                                new TypedValue[]
                                {
                                    new TypedValue((int)DxfCode.Operator, ResourceStrings.StringLookup.GetString(1100)),
                                    new TypedValue((int)DxfCode.Start, Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(CogoPoint)).DxfName),
                                    new TypedValue((int)DxfCode.Start, Autodesk.AutoCAD.Runtime.RXObject.GetClass(typeof(SurveyFigure)).DxfName),
                                    new TypedValue((int)DxfCode.Operator, ResourceStrings.StringLookup.GetString(1110))
                                }
                                ) ;

                        // The filter limits picking to the DXF names of the CogoPoint and
                        // SurveyFigure classes, grouped between the two operator codes taken from
                        // the resource strings.
                        PromptSelectionResult selectionResult = ed.GetSelection(selOptionsF, filter) ;

                        // If the prompt status is OK, objects were selected
                        if (selectionResult.Status == PromptStatus.OK)
                        {
                            // Sorted the same way as the pick-first set.
                            foreach (SelectedObject selObj in selectionResult.Value)
                            {
                                DBObject objt = txn.GetObject(selObj.ObjectId, OpenMode.ForWrite) ;
                                if (objt is SurveyFigure)
                                {
                                    surveyFigures.Add((SurveyFigure)objt) ;
                                }
                                else if (objt is CogoPoint)
                                {
                                    cogoPoints.Add((CogoPoint)objt) ;
                                }
                            }
                        }
                        else
                        {
                            start = false ;  //Nothing was selected so abort the operation later on
                        }
                    }

                    //check license
                    if (start && !Common.IsLicenseValid(license))
                    {
                        // The licence is checked a second time through the shared field. An
                        // invalid licence aborts the transaction without deleting anything.
                        start = false  ;
                    }

                    // With both lists empty nothing is deleted and no message is shown. start
                    // stays true, so the unchanged transaction is committed.
                    if (start && cogoPoints.Count + surveyFigures.Count > 0)
                    {
                        // query becomes false when no survey project is open or its settings
                        // cannot be written back, and that shows the error message below.
                        bool query = true ;
                        //Get the Survey Project
                        SurveyProject currentprj = null ;
                        // Only the first open survey project is used.
                        foreach (SurveyProject prj in CivilApplication.SurveyProjects)
                        {
                            if (prj.IsOpen())
                            {
                                currentprj = prj ;
                                break ;
                            }
                        }    // We have the survey project

                        if (null != currentprj)
                        {
                            // The COM survey application is initialised against the running
                            // AutoCAD application so that the survey database of the active
                            // document can be reached.
                            AeccSurveyApplication srvyApp = new AeccSurveyApplication() ;
                            srvyApp.Init((AcadApplication)Application.AcadApplication) ;
                            var database = (AeccSurveyDatabase)srvyApp.ActiveDocument.Database ;

                            // The open project is looked up in the survey database by its name.
                            var project = database.Projects.FindItem(currentprj.ProjectName) ;
                            try
                            {
                                // The project's current settings are written back unchanged as a
                                // check. Any exception turns query false, and the sweep ends with
                                // the error message.
                                project.UpdateProjectSettings(project.GetProjectSettings()) ;
                            }
                            catch
                            {
                                query = false ;
                            }
                            if (query)
                            {
                                //we need to save the point numbers for the surveyfigures.  When erasing a surveyfigure,
                                //the actual points are not deleted anymore.  Thus we should always erase the points
                                //as well since they cannot be reused anyway.
                                List<long> pointNumbers = new List<long>() ;
                                // Holds the survey database figures that match the drawing's
                                // survey figures. They are removed from project.Figures only after
                                // confirmation.
                                List<AeccSurveyFigure> aeccSurveyFigures = new List<AeccSurveyFigure>() ;
                                // everythingOk drops to false when a point number or a figure has
                                // no match in the survey database. That adds a Yes/No warning
                                // before the summary question.
                                bool everythingOk = true ;


                                //save the point numbers
                                foreach (CogoPoint cgp in cogoPoints)
                                {
                                    try
                                    {
                                        // A point number missing from the project throws and is
                                        // recorded only through everythingOk. If the user goes on,
                                        // that point is still removed from the drawing, but no
                                        // survey point is deleted for it.
                                        pointNumbers.Add((long)project.GetPointByNumber((int)cgp.PointNumber).Number) ;
                                    }
                                    catch
                                    {
                                        everythingOk = false ;
                                    }
                                }
                                //find the matching figures in the survey database
                                foreach (SurveyFigure sf in surveyFigures)
                                {
                                    // Two resource strings are stripped from the figure's ObjectId
                                    // text, and the rest is parsed as a 64-bit integer. That
                                    // number is compared with the id the survey database reports
                                    // for each figure. Text that does not parse throws out of
                                    // Sweep to the SDSW handler.
                                    long pnt = Convert.ToInt64(sf.ObjectId.ToString().Replace(ResourceStrings.StringLookup.GetString(1196), "").Replace(ResourceStrings.StringLookup.GetString(122), "")) ;
                                    bool found = false ;
                                    // A linear scan over all project figures that stops at the
                                    // first match.
                                    foreach (AeccSurveyFigure aeccFig in project.Figures)
                                    {
                                        if (pnt == aeccFig.GetObjectId(null))
                                        {
                                            aeccSurveyFigures.Add(aeccFig) ;
                                            found = true ;
                                            break ;
                                        }
                                    }
                                    everythingOk &= found ;
                                }

                                //ask if this is really wanted
                                if (everythingOk ||
                                    MessageBox.Show(ResourceStrings.StringLookup.GetString(1202),
                                                        Common.GetApplicationName(),
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Exclamation) == DialogResult.Yes)
                                {
                                    // The question is built from resource fragments. Example: 2
                                    // points and 1 figure give the opening text, the point
                                    // fragment formatted with 2, fragment 1508 (added only for
                                    // counts above one), the joining fragment, the figure fragment
                                    // formatted with 1, no 1508, and then the closing text.
                                    string question = ResourceStrings.StringLookup.GetString(1454) ;

                                    if (cogoPoints.Count > 0)
                                    {
                                        question += string.Format(ResourceStrings.StringLookup.GetString(1470), cogoPoints.Count) ;
                                    }
                                    if (cogoPoints.Count > 1)
                                    {
                                        question += ResourceStrings.StringLookup.GetString(1508) ;
                                    }
                                    if (cogoPoints.Count > 0 && surveyFigures.Count > 0)
                                    {
                                        question += ResourceStrings.StringLookup.GetString(1514) ;
                                    }
                                    if (surveyFigures.Count > 0)
                                    {
                                        question += string.Format(ResourceStrings.StringLookup.GetString(1526), surveyFigures.Count) ;
                                    }
                                    if (surveyFigures.Count > 1)
                                    {
                                        question += ResourceStrings.StringLookup.GetString(1508) ;
                                    }
                                    question += ResourceStrings.StringLookup.GetString(1566) ;
                                    // Only a Yes here deletes anything. No sets start to false, so
                                    // the transaction is aborted.
                                    if (MessageBox.Show(question, Common.GetApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        foreach (AeccSurveyFigure aeccSf in aeccSurveyFigures)
                                        {
                                            // The survey database figures are removed before the
                                            // drawing entities are erased.
                                            project.Figures.Remove(aeccSf) ;
                                        }
                                        //surveyfigures need to be erased extra
                                        foreach (SurveyFigure sf in surveyFigures)
                                        {
                                            // Erase acts on the figures that were opened for write
                                            // when they were collected.
                                            sf.Erase() ;
                                        }
                                        foreach (CogoPoint cgp in cogoPoints)
                                        {
                                            // COGO points are removed by ObjectId through the
                                            // document's point collection.
                                            civDoc.CogoPoints.Remove(cgp.Id) ;
                                        }
                                        foreach (long pntNr in pointNumbers)
                                        {
                                            // Each number was read as an int and widened to long,
                                            // so this cast back loses no digits.
                                            int pnt = (int)pntNr ;
                                            try
                                            {
                                                // A point that fails to delete is ignored, so the
                                                // sweep can still commit.
                                                project.DeletePointByNumber(pnt) ;
                                            }
                                            catch { }
                                        }
                                    }
                                    else
                                    {
                                        start = false  ;
                                    }
                                }
                                else
                                {
                                    // The user declined the warning about unmatched points or
                                    // figures.
                                    start = false  ;
                                }
                            }
                        }
                        else
                        {
                            // No survey project is open.
                            query = false ;
                        }
                        if (!query)
                        {
                            // Shown when no project is open or the settings write failed. start
                            // becomes false, so the transaction is aborted.
                            MessageBox.Show(ResourceStrings.StringLookup.GetString(1572),
                                                Common.GetApplicationName(),
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error) ;
                            start = false  ;
                        }
                    }

                    //what has happened?
                    if (start)
                    {
                        // Commit keeps the erasures and removals made on the drawing objects in
                        // this transaction.
                        txn.Commit() ;
                    }
                    else
                    {
                        // Abort discards every change made to the drawing objects in this
                        // transaction.
                        txn.Abort() ;
                    }
                }
        }

        #endregion
        #region IExtensionApplication interface

        /// <summary>
        /// Initialize and Terminate have empty bodies, so loading and unloading the extension does
        /// no work.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Execute on AutoCAD Application close
        /// </summary>
        public void Terminate()
        {
        }

        #endregion
    }
}
