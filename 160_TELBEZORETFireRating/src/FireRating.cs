namespace TELBEZO.RET.FireRating
{
    using TELBEZO.RET.FireRating.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Fire Rating class
    /// </summary>
    internal class FireRating
    {
        /// <summary>
        /// progress updated event handler
        /// </summary>
        public event GetProgressEventHandler Progress;

        /// <summary>
        /// Raises the progress event
        /// </summary>
        /// <param name="e">progress event arguments</param>
        protected virtual void OnProgress(GetProgressEventArgs e)
        {
            // Copying the delegate to a local before the null check means a subscriber removed
            // between the check and the call cannot turn the call into a null dereference. With no
            // subscribers the event is simply not raised.
            GetProgressEventHandler handler = this.Progress;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Export Fire Rating table
        /// </summary>
        /// <param name="dt">Fire Rating data table</param>
        /// <param name="outputFolder">output folder</param>
        internal void ExportTableWithDialog(FireRatingDataSet.FireRatingDataTable dt, string outputFolder)
        {
            // The table is checked before any dialog is shown, so a null table fails at once
            // rather than after the user has picked a file.
            if (dt == null)
            {
                throw new ArgumentNullException(nameof(dt));
            }

            // The dialog filters on .xml, adds the xml extension when the user types a name
            // without one, proposes the name FireRating and asks before overwriting an existing
            // file.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Xml file (*.xml)|*.xml";
            saveFileDialog.Title = "Export Fire Rating mappings";
            saveFileDialog.CheckPathExists = true;
            saveFileDialog.OverwritePrompt = true;

            // A null or empty folder leaves the dialog's own starting directory. RestoreDirectory
            // puts the process's current directory back after the dialog closes, so where the user
            // browsed does not change how later relative paths resolve.
            if (!string.IsNullOrEmpty(outputFolder))
            {
                saveFileDialog.InitialDirectory = outputFolder;
            }

            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.DefaultExt = "xml";
            saveFileDialog.FileName = "FireRating";

            // Cancelling writes nothing. Failures while writing are shown through
            // Common.ReportException and not rethrown, so the method returns normally whether or
            // not the file was written.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.WriteTableToFile(dt, saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    Common.ReportException(ex, "Export Fire Rating failed", null);
                }
            }
        }

        /// <summary>
        /// Export Fire Rating table
        /// </summary>
        /// <param name="dt">Fire Rating data table</param>
        /// <param name="fileName">output file</param>        
        internal void WriteTableToFile(FireRatingDataSet.FireRatingDataTable dt, string fileName)
        {
            if (dt == null)
            {
                throw new ArgumentNullException(nameof(dt));
            }

            // A blank or whitespace-only path is rejected the same way as a null one, before any
            // file is touched.
            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            // Copy yields a new table with the same schema and rows that belongs to no DataSet,
            // and WriteXml serializes that standalone copy, leaving the caller's table and its
            // DataSet untouched. An existing file is overwritten here without a prompt; only
            // ExportTableWithDialog asks first.
            DataTable newTable = dt.Copy();
            newTable.WriteXml(fileName);
        }

        /// <summary>
        /// Import Fire Rating table
        /// </summary>
        /// <param name="dt">Fire Rating data table</param>
        /// <param name="inputFolder">input folder</param>
        internal void ImportTableWithDialog(FireRatingDataSet.FireRatingDataTable dt, string inputFolder)
        {
            if (dt == null)
            {
                throw new ArgumentNullException(nameof(dt));
            }

            // Uses the same filter, extension and folder handling as the export dialog, but
            // proposes no default file name.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Xml file (*.xml)|*.xml";
            openFileDialog.Title = "Import Fire Rating mappings";
            openFileDialog.CheckPathExists = true;

            if (!string.IsNullOrEmpty(inputFolder))
            {
                openFileDialog.InitialDirectory = inputFolder;
            }

            openFileDialog.RestoreDirectory = true;
            openFileDialog.DefaultExt = "xml";

            // Cancelling leaves dt unchanged. Errors from ReadTableFromFile are reported and
            // swallowed, and because the whole file is parsed before dt is touched, a malformed
            // file leaves dt exactly as it was.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.ReadTableFromFile(dt, openFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    Common.ReportException(ex, "Import Fire Rating failed", null);
                }
            }
        }

        /// <summary>
        /// Import Fire Rating mappings table.
        /// </summary>
        /// <param name="dt">The DataTable from the DataSet to update.</param>
        /// <param name="fileName">input file</param>
        internal void ReadTableFromFile(FireRatingDataSet.FireRatingDataTable dt, string fileName)
        {
            if (dt == null)
            {
                throw new ArgumentNullException(nameof(dt));
            }

            if (string.IsNullOrWhiteSpace(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            // The file is read into a fresh table of the same typed schema rather than into dt. As
            // a result, only ratings whose key already exists in dt are merged, and rows present
            // only in the file are ignored.
            FireRatingDataSet.FireRatingDataTable inputTable = new FireRatingDataSet.FireRatingDataTable();
            inputTable.Clear();

            // DTD processing is prohibited and the resolver is null, so a file that declares a DTD
            // is rejected and no external resources are fetched while the XML is read.
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
            {
                inputTable.ReadXml(reader);
            }

            // dt must belong to a FireRatingDataSet: the cast throws for another DataSet type, and
            // a table with no DataSet fails on the next line. The lookup tables of that same
            // DataSet decide which imported names are accepted.
            FireRatingDataSet FireRatingDataSet = (FireRatingDataSet)dt.DataSet;
            FireRatingDataSet.DetailComponentFamilyDataTable detailComponentFamilyTable = FireRatingDataSet.DetailComponentFamily;
            FireRatingDataSet.LineStyleDataTable lineStyleTable = FireRatingDataSet.LineStyle;
            FireRatingDataSet.WallTagDataTable wallTagTable = FireRatingDataSet.WallTag;

            // Line style and wall tag are cleared on every row up front, so a rating missing from
            // the file, or mapped there to an unknown name, ends up with neither. The detail
            // component name is not cleared and keeps its current value unless the file supplies a
            // known one.
            foreach (FireRatingDataSet.FireRatingRow row in dt.Rows)
            {
                row.LineStyleName = string.Empty;
                row.WallTagName = string.Empty;

                // Rows are matched on the FireRating key; for example, a dt row keyed 60 takes its
                // names from the file row keyed 60 and from no other.
                FireRatingDataSet.FireRatingRow inputRow = inputTable.FindByFireRating(row.FireRating);
                if (inputRow != null)
                {
                    string detailComponentFamilyName = inputRow.DetailComponentFamilyName;
                    // Each imported name is copied only when the current DataSet has an entry of
                    // that name, so a file cannot introduce line styles, tags or families this
                    // model lacks. For example, a file naming line style FR-60 in a model without
                    // that style leaves the row's line style empty.
                    FireRatingDataSet.DetailComponentFamilyRow detailComponentFamilyRow = detailComponentFamilyTable.FindByName(detailComponentFamilyName);
                    if (detailComponentFamilyRow != null)
                    {
                        row.DetailComponentFamilyName = detailComponentFamilyName;
                    }

                    string lineStyleName = inputRow.LineStyleName;
                    FireRatingDataSet.LineStyleRow lineStyleRow = lineStyleTable.FindByName(lineStyleName);
                    if (lineStyleRow != null)
                    {
                        row.LineStyleName = lineStyleName;
                    }

                    string wallTagName = inputRow.WallTagName;
                    FireRatingDataSet.WallTagRow wallTagRow = wallTagTable.FindByName(wallTagName);
                    if (wallTagRow != null)
                    {
                        row.WallTagName = wallTagName;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the fire rating of the host wall type to the doors and optionally splits the door types by fire rating
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="fireRatingParam">fire rating parameter</param>
        /// <param name="formatParam">format parameter</param>
        /// <param name="bAdhereNaming">option to adhere type naming</param>
        internal void UpdateWallTypeNames(Autodesk.Revit.DB.Document doc, RevitParameter fireRatingParam, RevitParameter formatParam, bool bAdhereNaming)
        {
            // The work is on doors: each placed door gets the fire rating of the wall type that
            // hosts it. With bAdhereNaming, door types are then split so that the doors of one
            // type end up on types carrying their own rating.
            if (null == doc)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            // Door types are collected before anything changes, so types created later by the
            // split are never revisited by the loop over doorTypeIds.
            Autodesk.Revit.DB.FilteredElementCollector doorTypeCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
            doorTypeCollector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Doors);
            doorTypeCollector.WhereElementIsElementType();

            ICollection<Autodesk.Revit.DB.ElementId> doorTypeIds = doorTypeCollector.ToElementIds();

            Autodesk.Revit.DB.FilteredElementCollector doorCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
            doorCollector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Doors);
            doorCollector.WhereElementIsNotElementType();

            // fireRatings is indexed in parallel with doorElements. The entry at a door's index
            // holds its host wall type's rating, and it stays null for a door without a host
            // parameter, without a host element or whose host has no type. Later steps look
            // entries up with doorElements.IndexOf, so both must keep the same order.
            IList<Autodesk.Revit.DB.Element> doorElements = doorCollector.ToElements();
            string[] fireRatings = new string[doorElements.Count];

            using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc))
            {
                // All door instance updates happen in one transaction. If it fails to start, a
                // dialog is shown and nothing else runs, including the type split.
                if (trans.Start("Export Fire Ratings") == Autodesk.Revit.DB.TransactionStatus.Started)
                {
                    try
                    {
                        foreach (Autodesk.Revit.DB.Element doorElement in doorElements)
                        {
                            // HOST_ID_PARAM gives the id of the element the door is placed in; the
                            // rating is read from that element's type, not from the host instance.
                            Autodesk.Revit.DB.Parameter hostParam = doorElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.HOST_ID_PARAM);
                            if (hostParam != null)
                            {
                                Autodesk.Revit.DB.ElementId hostId = hostParam.AsElementId();
                                Autodesk.Revit.DB.Element hostElement = doc.GetElement(hostId);
                                if (hostElement != null)
                                {
                                    Autodesk.Revit.DB.ElementId hostTypeId = hostElement.GetTypeId();
                                    Autodesk.Revit.DB.ElementType hostType = doc.GetElement(hostTypeId) as Autodesk.Revit.DB.ElementType;
                                    if (hostType != null)
                                    {
                                        // hostType is an ElementType, so GetParameterValue ignores
                                        // formatParam here and reads only the type's fire-rating
                                        // parameter.
                                        string fireRatingValue = GetParameterValue(hostType, fireRatingParam, formatParam);
                                        fireRatings[doorElements.IndexOf(doorElement)] = fireRatingValue;

                                        Autodesk.Revit.DB.Parameter doorFireRatingParam = doorElement.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.DOOR_FIRE_RATING);

                                        // The door's own rating parameter is written only when it
                                        // exists, is writable and differs from the host's value,
                                        // so doors that already agree produce no change in the
                                        // transaction.
                                        if (doorFireRatingParam != null)
                                        {
                                            if (!doorFireRatingParam.IsReadOnly)
                                            {
                                                if (!string.Equals(doorFireRatingParam.AsString(), fireRatingValue))
                                                {
                                                    doorFireRatingParam.Set(fireRatingValue);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Any exception rolls back every door update made so far in this
                        // transaction and ends the method before the type split.
                        if (trans.HasStarted())
                        {
                            trans.RollBack();
                        }

                        Common.ReportException(ex, "Set Fire Rating Failed", null);
                        return;
                    }
                }
                else
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Revit Phase Naming", Common.TransactionErrorMessage, Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                    return;
                }
            }

            // The split is a second phase that reuses the ratings stored in fireRatings and runs
            // only after the first transaction has committed.
            if (bAdhereNaming)
            {
                foreach (Autodesk.Revit.DB.ElementId doorTypeId in doorTypeIds)
                {
                    // lstFireRating and lstFireRatingCount are parallel lists tallying how many
                    // doors of this type carry each rating, with null entries counted as a rating
                    // of their own. For example, five doors rated 60, 90, 60, 60, 90 give ["60",
                    // "90"] and [3, 2].
                    IList<string> lstFireRating = new List<string>();
                    IList<int> lstFireRatingCount = new List<int>();
                    foreach (Autodesk.Revit.DB.Element doorElement in doorElements)
                    {
                        if (doorElement.GetTypeId().Equals(doorTypeId))
                        {
                            if (lstFireRating.Contains(fireRatings[doorElements.IndexOf(doorElement)]))
                            {
                                lstFireRatingCount[lstFireRating.IndexOf(fireRatings[doorElements.IndexOf(doorElement)])] += 1;
                            }
                            else
                            {
                                lstFireRating.Add(fireRatings[doorElements.IndexOf(doorElement)]);
                                lstFireRatingCount.Add(1);
                            }
                        }
                    }

                    // A type with no placed doors is skipped. Max finds the highest count and
                    // IndexOf the first rating that reached it, so ties go to the rating met first
                    // in doorElements; in the example above, 60 wins.
                    if (lstFireRating.Count > 0)
                    {
                        int maxCountIndex = lstFireRatingCount.IndexOf(lstFireRatingCount.Max());
                        string maxCountStr = lstFireRating[maxCountIndex];
                        // orgFireRating is the type's rating before any change, and the suffix
                        // logic below builds names from it, not from the value written in the next
                        // step.
                        Autodesk.Revit.DB.ElementType doorType = doc.GetElement(doorTypeId) as Autodesk.Revit.DB.ElementType;
                        string orgFireRating = GetParameterValue(doorType, fireRatingParam, null);
                        // When the majority rating differs from the type's own, the type itself is
                        // re-rated so the most doors can stay on it, and that rating is dropped
                        // from the lists so no new type is made for it. When it already matches,
                        // the lists keep it and the loop below handles it like the others.
                        if (!maxCountStr.Equals(orgFireRating))
                        {
                            using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                if (trans.Start("Export Fire Ratings") == Autodesk.Revit.DB.TransactionStatus.Started)
                                {
                                    try
                                    {
                                        // The type is re-rated in its own committed transaction
                                        // before any new type is made, so Duplicate later copies
                                        // the majority rating and SetParameterValue then
                                        // overwrites it with the split rating.
                                        SetParameterValue(doorType, fireRatingParam, maxCountStr);
                                        trans.Commit();

                                        lstFireRating.RemoveAt(maxCountIndex);
                                        lstFireRatingCount.RemoveAt(maxCountIndex);
                                    }
                                    catch (Exception ex)
                                    {
                                        if (trans.HasStarted())
                                        {
                                            trans.RollBack();
                                        }

                                        Common.ReportException(ex, "Set Fire Rating Failed", null);
                                        return;
                                    }
                                }
                                else
                                {
                                    Autodesk.Revit.UI.TaskDialog.Show(
                                        "Revit Phase Naming",
                                        Common.TransactionErrorMessage,
                                        Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                                    return;
                                }
                            }
                        }

                        // Each rating left in the list gets a type of its own. A name is derived
                        // from the original type name, a same-family type with that name is reused
                        // when it matches, otherwise the original is duplicated; then the doors of
                        // the original type carrying this rating are moved.
                        foreach (string strFireRating in lstFireRating)
                        {
                            Autodesk.Revit.DB.ElementType newDoorType = null;
                            bool bNewDoorTypeFlag = true;
                            // The suffix comes from the SuffixFormat setting through FormatSuffix.
                            // With an existing rating, the old suffix is swapped for the new one,
                            // the new one is appended when the old is absent, or the old is
                            // stripped when the new rating is blank. Without an existing rating, a
                            // suffix is appended only for a non-blank rating. For example, with
                            // format " [$]", "Single [60]" becomes "Single [90]" for 90, and a
                            // plain "Single" becomes "Single [90]".
                            string strFireRatingDoorTypeName = doorType.Name;
                            string nameFormat = UserSettings.Default.SuffixFormat;
                            if (!string.IsNullOrWhiteSpace(orgFireRating))
                            {
                                string suffix = FormatSuffix(nameFormat, orgFireRating);

                                if (strFireRatingDoorTypeName.Contains(suffix) && !string.IsNullOrWhiteSpace(strFireRating))
                                {
                                    strFireRatingDoorTypeName = strFireRatingDoorTypeName.Replace(suffix, FormatSuffix(nameFormat, strFireRating));
                                }
                                else if (!string.IsNullOrWhiteSpace(strFireRating))
                                {
                                    strFireRatingDoorTypeName = strFireRatingDoorTypeName + FormatSuffix(nameFormat, strFireRating);
                                }
                                else if (strFireRatingDoorTypeName.Contains(suffix))
                                {
                                    strFireRatingDoorTypeName = strFireRatingDoorTypeName.Replace(suffix, string.Empty);
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(strFireRating))
                            {
                                strFireRatingDoorTypeName = strFireRatingDoorTypeName + FormatSuffix(nameFormat, strFireRating);
                            }

                            // Candidate names are tried as name, name (1), name (2) and so on. A
                            // same-family type already bearing the candidate name is reused when
                            // VerifyTypeNamingLink accepts it; otherwise the next counter is
                            // tried. For example, if "Single [90]" exists with a different width,
                            // the new type is named "Single [90] (1)".
                            string newDoorTypeName = strFireRatingDoorTypeName;
                            int counter = 0;
                            bool bUnique = false;
                            // Name clashes are checked only against types of the same family,
                            // through GetSimilarTypeIds, and that list is fetched once before the
                            // counter loop.
                            ICollection<Autodesk.Revit.DB.ElementId> lstSimilarTypes = this.GetSimilarTypeIds(doorType);
                            while (!bUnique)
                            {
                                bUnique = true;
                                newDoorTypeName = strFireRatingDoorTypeName;
                                if (counter > 0)
                                {
                                    newDoorTypeName += " (" + counter.ToString() + ")";
                                }

                                foreach (Autodesk.Revit.DB.ElementId similarTypeId in lstSimilarTypes)
                                {
                                    Autodesk.Revit.DB.ElementType similarType = doc.GetElement(similarTypeId) as Autodesk.Revit.DB.ElementType;
                                    if (similarType.Name.Equals(newDoorTypeName))
                                    {
                                        // Reuse requires the existing type to agree with the
                                        // original in every compared parameter and to carry this
                                        // rating, so a same-named type that differs in another
                                        // compared value pushes the counter on instead.
                                        if (VerifyTypeNamingLink(doorType, similarType, fireRatingParam, strFireRating))
                                        {
                                            bNewDoorTypeFlag = false;
                                            newDoorType = similarType;
                                        }
                                        else
                                        {
                                            bUnique = false;
                                        }

                                        break;
                                    }
                                }

                                counter++;
                            }

                            // A new type is created only when no existing type was reused.
                            // Duplicate copies the original type, and the rating parameter of the
                            // copy is then set to this rating.
                            if (bNewDoorTypeFlag)
                            {
                                // The transaction is declared outside the using block so that the
                                // outer catch can still see it and roll it back.
                                Autodesk.Revit.DB.Transaction duplicateTrans = null;
                                try
                                {
                                    string transactionName = string.Format("Duplicate {0} for {1}", doorType.Name, strFireRating);
                                    using (duplicateTrans = new Autodesk.Revit.DB.Transaction(doc))
                                    {
                                        if (duplicateTrans.Start(transactionName) == Autodesk.Revit.DB.TransactionStatus.Started)
                                        {
                                            try
                                            {
                                                Autodesk.Revit.DB.ElementType newType = doorType.Duplicate(newDoorTypeName);

                                                if (newType != null)
                                                {
                                                    SetParameterValue(newType, fireRatingParam, strFireRating);
                                                    duplicateTrans.Commit();
                                                    newDoorType = newType;
                                                }
                                                else
                                                {
                                                    duplicateTrans.RollBack();
                                                    newDoorType = null;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                // Any failure during duplication rolls back, reports
                                                // the type and rating, and ends the whole method;
                                                // ratings and types handled earlier stay committed.
                                                if (duplicateTrans.HasStarted())
                                                {
                                                    duplicateTrans.RollBack();
                                                }

                                                string message = string.Format("Update failed while duplicating type [{0}] for [{1}].", doorType.Name, strFireRating);
                                                Common.ReportException(ex, message, null);
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            newDoorType = null;
                                            return;
                                        }
                                    }
                                }
                                catch
                                {
                                    // This outer handler covers failures outside the inner try,
                                    // such as building the transaction name or creating the
                                    // transaction, and shows a dialog instead of the exception
                                    // report.
                                    if (duplicateTrans != null && duplicateTrans.HasStarted())
                                    {
                                        duplicateTrans.RollBack();
                                    }

                                    newDoorType = null;
                                    Autodesk.Revit.UI.TaskDialog.Show(
                                        string.Format("Failed to create type [{0}] by renaming with suffix [{1}]", doorType.Name, strFireRating),
                                        Common.TransactionErrorMessage,
                                        Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                                    return;
                                }
                            }

                            // One transaction per rating moves the matching doors. Only doors
                            // still on the original type whose stored rating equals this rating
                            // are moved, and only when the target type differs from the original.
                            using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc))
                            {
                                string transactionName = string.Format("Applying type [{0}]", newDoorType.Name);
                                if (trans.Start(transactionName) == Autodesk.Revit.DB.TransactionStatus.Started)
                                {
                                    try
                                    {
                                        foreach (Autodesk.Revit.DB.Element doorElement in doorElements)
                                        {
                                            if (doorElement.GetTypeId().Equals(doorType.Id) && newDoorType != null && !newDoorType.Id.Equals(doorType.Id))
                                            {
                                                if (fireRatings[doorElements.IndexOf(doorElement)].Equals(strFireRating))
                                                {
                                                    doorElement.ChangeTypeId(newDoorType.Id);
                                                }
                                            }
                                        }

                                        trans.Commit();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failure here rolls back the moves for this rating only
                                        // and ends the method; the type created for it stays.
                                        if (trans.HasStarted())
                                        {
                                            trans.RollBack();
                                        }

                                        string message = string.Format("Applying type [{0}] failed.", newDoorType.Name);
                                        Common.ReportException(ex, message, null);
                                        return;
                                    }
                                }
                                else
                                {
                                    Autodesk.Revit.UI.TaskDialog.Show(
                                        string.Format("Applying type [{0}] failed due to exceptions.", newDoorType.Name),
                                        Common.TransactionErrorMessage,
                                        Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verifies whether a similar type carries the same parameter values as the type and the requested fire rating
        /// </summary>
        /// <param name="type">source type</param>
        /// <param name="similarType">similar type</param>
        /// <param name="fireRatingParameter">fire rating parameter</param>
        /// <param name="fireRatingValue">fire rating value</param>
        /// <returns>returns true if the similar type can be used</returns>
        private static bool VerifyTypeNamingLink(Autodesk.Revit.DB.ElementType type, Autodesk.Revit.DB.ElementType similarType, RevitParameter fireRatingParameter, string fireRatingValue)
        {
            // Decides whether similarType can stand in for type at fireRatingValue. The parameters
            // of similarType are walked in order, and each non-fire-rating one must exist on type
            // with the same Id, the same HasValue and, for Double, ElementId, Integer and String
            // storage, an equal value. The first fire-rating parameter met is then checked and
            // ends the walk. Parameters that only type has are not examined, nor are those after
            // the fire-rating one.
            bool verifyTypeNamingLink = true;
            foreach (Autodesk.Revit.DB.Parameter parameter in similarType.Parameters)
            {
                // Once a mismatch has been found, this branch and the fire-rating check below are
                // both skipped, and the break ends the loop, so the result stays false.
                if (verifyTypeNamingLink && !Common.IsFireRating(parameter, fireRatingParameter))
                {
                    bool parameterMatch = false;
                    foreach (Autodesk.Revit.DB.Parameter parameterToMatch in type.Parameters)
                    {
                        if (parameter.Id.Equals(parameterToMatch.Id))
                        {
                            parameterMatch = true;
                            // Two unset parameters count as equal without looking at their
                            // storage, and one set and one unset count as a mismatch.
                            if (!parameter.HasValue && !parameterToMatch.HasValue)
                            {
                                break;
                            }

                            if (parameter.HasValue ^ parameterToMatch.HasValue)
                            {
                                verifyTypeNamingLink = false;
                                break;
                            }

                            // Doubles are compared exactly with Equals and no tolerance, so 1.0
                            // and 1.0000001 differ. StorageType.None takes no branch and counts as
                            // a match.
                            switch (parameter.StorageType)
                            {
                                case Autodesk.Revit.DB.StorageType.Double:
                                    double d = parameter.AsDouble();
                                    if (!d.Equals(parameterToMatch.AsDouble()))
                                    {
                                        verifyTypeNamingLink = false;
                                    }

                                    break;
                                case Autodesk.Revit.DB.StorageType.ElementId:
                                    if (!parameter.AsElementId().Equals(parameterToMatch.AsElementId()))
                                    {
                                        verifyTypeNamingLink = false;
                                    }

                                    break;
                                case Autodesk.Revit.DB.StorageType.Integer:
                                    int i = parameter.AsInteger();
                                    if (!i.Equals(parameterToMatch.AsInteger()))
                                    {
                                        verifyTypeNamingLink = false;
                                    }

                                    break;
                                case Autodesk.Revit.DB.StorageType.String:
                                    string s = parameter.AsString();
                                    if (!s.Equals(parameterToMatch.AsString()))
                                    {
                                        verifyTypeNamingLink = false;
                                    }

                                    break;
                            }

                            break;
                        }
                    }

                    // A parameter of similarType that type does not have makes the link fail.
                    verifyTypeNamingLink &= parameterMatch;
                    continue;
                }

                // The fire-rating parameter passes when the requested value and the parameter's
                // string are both blank, or when they are equal. For example, 60 against 60 passes
                // and an empty value against a null string passes, while an empty value against 60
                // or 60 against 90 fails.
                if (verifyTypeNamingLink && !((string.IsNullOrWhiteSpace(fireRatingValue) || fireRatingValue.Equals(parameter.AsString())) && !(string.IsNullOrWhiteSpace(fireRatingValue) ^ string.IsNullOrWhiteSpace(parameter.AsString()))))
                {
                    verifyTypeNamingLink = false;
                }

                break;
            }

            // A similarType without any fire-rating parameter is judged on its other parameters
            // alone.
            return verifyTypeNamingLink;
        }

        /// <summary>
        /// Retrieves the similar types that belong to the same family
        /// </summary>
        /// <param name="elementType">element type</param>
        /// <returns>ids of the similar types</returns>
        internal ICollection<Autodesk.Revit.DB.ElementId> GetSimilarTypeIds(Autodesk.Revit.DB.ElementType elementType)
        {
            if (null == elementType)
            {
                throw new ArgumentNullException(nameof(elementType));
            }

            // GetSimilarTypes returns the types this type can be swapped for. The list is then
            // narrowed to those whose family name parameter equals this type's, so name checks and
            // type reuse stay within one family.
            ICollection<Autodesk.Revit.DB.ElementId> similarTypeIds = elementType.GetSimilarTypes();

            string familyName = elementType.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM).AsString();

            // Walking from the end keeps the indices of elements not yet visited valid while items
            // are removed. The collection returned by GetSimilarTypes is changed in place and
            // returned.
            for (int i = similarTypeIds.Count - 1; i > -1; i--)
            {
                Autodesk.Revit.DB.ElementId similarTypeId = similarTypeIds.ElementAt(i);
                Autodesk.Revit.DB.ElementType similarType = elementType.Document.GetElement(similarTypeId) as Autodesk.Revit.DB.ElementType;
                string similarTypeFamilyName = similarType.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM).AsString();
                if (!familyName.Equals(similarTypeFamilyName))
                {
                    similarTypeIds.Remove(similarTypeIds.ElementAt(i));
                }
            }

            return similarTypeIds;
        }

        /// <summary>
        /// Verifies whether the parameter supplied is a valid string parameter
        /// </summary>
        /// <param name="p">parameter</param>
        /// <returns>returns true if valid string parameter</returns>
        internal static bool IsStringParameter(Autodesk.Revit.DB.Parameter p)
        {
            if (null == p)
            {
                throw new ArgumentNullException(nameof(p));
            }

            bool bIsStringParameter = false;
            // Only definitions of ParameterType.Text count; a parameter of any other ParameterType
            // returns false, even if its value is stored as a string.
            if (p.Definition.ParameterType == Autodesk.Revit.DB.ParameterType.Text)
            {
                bIsStringParameter = true;
            }

            return bIsStringParameter;
        }

        /// <summary>
        /// Retrieves the list of wall parameters of type string from the revit document supplied
        /// </summary>
        /// <param name="doc">Revit document from where revit parameters needs to be obtained</param>
        /// <returns>list of revit parameter of type string</returns>
        internal List<RevitParameter> GetWallParameters(Autodesk.Revit.DB.Document doc)
        {
            List<RevitParameter> lstParam = new List<RevitParameter>();
            // Parameters are taken from whichever wall instance the collector returns first, so
            // the list holds that one wall's instance parameters of Text type. A document without
            // walls yields an empty list.
            IList<Autodesk.Revit.DB.Element> wallElements = new Autodesk.Revit.DB.FilteredElementCollector(doc).OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Walls).WhereElementIsNotElementType().ToElements();
            if (wallElements.Count > 0)
            {
                Autodesk.Revit.DB.Element wallElement = wallElements.First();
                foreach (Autodesk.Revit.DB.Parameter paramWall in wallElement.Parameters)
                {
                    if (IsStringParameter(paramWall))
                    {
                        RevitParameter param = new RevitParameter();
                        param.ParameterName = paramWall.Definition.Name;
                        // ParameterId keeps the integer value of the parameter's element id.
                        param.ParameterId = paramWall.Id.IntegerValue;
                        lstParam.Add(param);
                    }
                }
            }

            return lstParam;
        }

        /// <summary>
        /// Retrieves the list of wall string parameters from the revit document supplied and its linked models
        /// </summary>
        /// <param name="doc">Revit document from where  parameters needs to be obtained</param>
        /// <returns>list of revit parameter of type string</returns>
        internal List<RevitParameter> GetWallParametersIncludingLinks(Autodesk.Revit.DB.Document doc)
        {
            // The recursion also reaches links nested inside links. Union drops duplicates by
            // RevitParameter's own equality, so whether same-named parameters from different
            // documents merge into one entry depends on how that type defines equality.
            List<RevitParameter> parameterList = this.GetWallParameters(doc);
            foreach (Autodesk.Revit.DB.Document linkedDoc in LinkProjectFunctions.GetLinkedDocuments(doc))
            {
                parameterList = parameterList.Union(this.GetWallParametersIncludingLinks(linkedDoc)).ToList();
            }

            return parameterList;
        }

        /// <summary>
        /// Retrieves a data set with the line based detail component families within the revit document supplied
        /// </summary>
        /// <param name="doc">Revit document from where detail component information needs to be obtained</param>
        /// <returns>returns a data set with detail component information</returns>
        internal FireRatingDataSet BuildDetailComponentData(Autodesk.Revit.DB.Document doc)
        {
            FireRatingDataSet ds = new FireRatingDataSet();
            Autodesk.Revit.DB.FilteredElementCollector Collector = new Autodesk.Revit.DB.FilteredElementCollector(doc);

            // Families are recognised as detail components by comparing their category id with
            // this one.
            Autodesk.Revit.DB.ElementId detailComponentsCategoryId = doc.Settings.Categories.get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_DetailComponents).Id;

            // Everything inside runs in a transaction that is rolled back at the end, so the plan
            // view possibly created, the symbol activations and the trial instances do not
            // persist; only the returned data set survives.
            Autodesk.Revit.DB.Transaction trans = null;
            try
            {
                using (trans = new Autodesk.Revit.DB.Transaction(doc))
                {
                    trans.Start("MakeFireRatingTable");
                    // Views.FindOrCreateFloorPlanView supplies a plan view to host the trial
                    // instances, and the rollback undoes anything it creates.
                    Autodesk.Revit.DB.ViewPlan viewPlan = Views.FindOrCreateFloorPlanView(doc);
                    // The probe line runs one unit along X at the elevation of the view's level.
                    // Placing an instance along a line is what line-based detail families accept,
                    // so a successful placement is what admits a type to the table.
                    Autodesk.Revit.DB.Line lineForFamilyActivation = Autodesk.Revit.DB.Line.CreateBound(new Autodesk.Revit.DB.XYZ(0, 0, viewPlan.GenLevel.ProjectElevation), new Autodesk.Revit.DB.XYZ(1, 0, viewPlan.GenLevel.ProjectElevation));
                    var fams = Collector.OfClass(typeof(Autodesk.Revit.DB.Family)).Cast<Autodesk.Revit.DB.Family>().Where(f => f.FamilyCategory.Id.Equals(detailComponentsCategoryId));
                    foreach (Autodesk.Revit.DB.Family f in fams)
                    {
                        // A failure on any type is swallowed and skips the remaining types of that
                        // family, because the try wraps the whole symbol loop.
                        try
                        {
                            foreach (Autodesk.Revit.DB.ElementId id in f.GetFamilySymbolIds())
                            {
                                Autodesk.Revit.DB.FamilySymbol sym = doc.GetElement(id) as Autodesk.Revit.DB.FamilySymbol;
                                // An inactive symbol is activated first, because placing an
                                // instance of a symbol requires it to be active.
                                if (!sym.IsActive)
                                {
                                    sym.Activate();
                                }

                                Autodesk.Revit.DB.FamilyInstance instance = doc.Create.NewFamilyInstance(lineForFamilyActivation, sym, viewPlan);
                                if (instance != null)
                                {
                                    // The row key is the symbol id and the name has the form
                                    // "Family: Type". ApplyFireRatingsToViews resolves mappings by
                                    // this name, and ApplyFireRatingsWithOptions rebuilds the same
                                    // shape to recognise placed instances.
                                    ds.DetailComponentFamily.AddDetailComponentFamilyRow(sym.Id.IntegerValue, f.Name + ": " + sym.Name);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }

                    // Rolling back instead of committing is what keeps this method from changing
                    // the model.
                    trans.RollBack();
                }
            }
            catch (Exception ex)
            {
                // Exceptions outside the per-family handler are reported, and the data set built
                // so far is still returned.
                Common.ReportException(ex, "Error retrieving phase information", null);
            }

            return ds;
        }

        /// <summary>
        /// Retrieves the list of phases with the revit document supplied
        /// </summary>
        /// <param name="document">Revit document information from where phase information needs to be obtained</param>
        /// <returns>returns a collection of phase</returns>
        internal IEnumerable<Autodesk.Revit.DB.Phase> GetPhases(Autodesk.Revit.DB.Document document)
        {
            // This is an iterator, so the collector runs only when the result is enumerated, and
            // each new enumeration builds and runs it again.
            Autodesk.Revit.DB.FilteredElementCollector Collector = new Autodesk.Revit.DB.FilteredElementCollector(document);
            Collector.WhereElementIsNotElementType().OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Phases);
            foreach (Autodesk.Revit.DB.Phase phase in Collector)
            {
                yield return phase;
            }
        }

        /// <summary>
        /// Retrieves a data table from the phases within the revit document supplied
        /// </summary>
        /// <param name="doc">Revit document from where phase information needs to be obtained</param>
        /// <returns>returns a data table with phase information</returns>        
        internal FireRatingDataSet BuildPhaseData(Autodesk.Revit.DB.Document doc)
        {
            // Each phase becomes a row of name and integer id in a fresh data set, in collector
            // order.
            FireRatingDataSet ds = new FireRatingDataSet();
            foreach (Autodesk.Revit.DB.Phase phase in this.GetPhases(doc))
            {
                ds.Phase.AddPhaseRow(phase.Name, phase.Id.IntegerValue);
            }

            return ds;
        }

        /// <summary>
        /// Creates the fire rating detail lines, detail components and wall tags in the views supplied
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="lstViews">views to process</param>
        /// <param name="phaseId">phase of the walls</param>
        /// <param name="lstConnectedLinkedModels">names of the linked models to include</param>
        /// <param name="fireRatingParam">fire rating parameter</param>
        /// <param name="formatParam">format parameter</param>
        /// <param name="fireRatinginfo">fire rating mappings</param>
        /// <param name="bExportWallTags">Option to create wall tags</param>
        /// <param name="deltaLength">distance between wall tags</param>
        /// <param name="wallMinLength">minimum distance of a wall tag from the wall end</param>
        /// <param name="wallTagOption">wall tag orientation</param>
        /// <returns>returns true when successful</returns>        
        internal bool ApplyFireRatingsToViews(Autodesk.Revit.DB.Document doc, List<Autodesk.Revit.DB.View> lstViews, Autodesk.Revit.DB.ElementId phaseId, List<string> lstConnectedLinkedModels, RevitParameter fireRatingParam, RevitParameter formatParam, FireRatingDataSet fireRatinginfo, bool bExportWallTags, double deltaLength, double wallMinLength, WallTagOrientation wallTagOption)
        {
            // lstConnectedLinkedModels may be null, and GetWalls then includes walls from every
            // link it finds for the view.
            if (null == doc)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            if (lstViews == null)
            {
                throw new ArgumentNullException(nameof(lstViews));
            }

            if (fireRatinginfo == null)
            {
                throw new ArgumentNullException(nameof(fireRatinginfo));
            }

            FireRatingDataSet.FireRatingDataTable fireRatingTable = fireRatinginfo.FireRating;
            FireRatingDataSet.LineStyleDataTable lineStyleTable = fireRatinginfo.LineStyle;
            FireRatingDataSet.WallTagDataTable wallTagTable = fireRatinginfo.WallTag;
            FireRatingDataSet.DetailComponentFamilyDataTable detailComponentFamilyTable = fireRatinginfo.DetailComponentFamily;

            bool bStatus = true;

            // A single event-args object is reused for every report in this run.
            GetProgressEventArgs eventArgs = new GetProgressEventArgs();
            eventArgs.SetProgressMessage("Creating Fire Rating doc Lines...");
            eventArgs.SetPercentComplete(0);
            this.OnProgress(eventArgs);

            int numViewsProcessed = 0;
            int createdFireRatingCount = 0;
            int createdWallTagsCount = 0;
            foreach (Autodesk.Revit.DB.View view in lstViews)
            {
                eventArgs.SetProgressMessage("Creating Fire Rating doc Lines for view - " + view.Name);
                // The percentage is computed before the view is processed, using integer division:
                // for four views the reports are 0, 25, 50 and 75, and the final report sets 100.
                // An empty list skips the loop, so no division by zero occurs.
                eventArgs.SetPercentComplete(numViewsProcessed++ * 100 / lstViews.Count);
                this.OnProgress(eventArgs);

                // Only walls that GetWalls keeps for this view are processed, with linked wall
                // curves moved into host coordinates. A view without walls gets no transaction at
                // all.
                List<RevitWall> walls = this.GetWalls(doc, null, view, phaseId, lstConnectedLinkedModels, Autodesk.Revit.DB.Transform.Identity);

                // Validate current view has walls
                if (walls.Count > 0)
                {
                    Autodesk.Revit.DB.Transaction trans = null;
                    using (trans = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        string viewName = string.Format("Creating detail line for view [{0}]", view.Name);
                        // Each view has its own transaction. If it fails to start or throws, the
                        // method reports, raises 100 percent and returns false, while views
                        // handled earlier stay committed.
                        if (trans.Start(viewName) == Autodesk.Revit.DB.TransactionStatus.Started)
                        {
                            try
                            {
                                foreach (RevitWall w in walls)
                                {
                                    // The wall's rating comes from the instance's format parameter
                                    // when that holds a value, and otherwise from the type's
                                    // fire-rating parameter.
                                    string fireRatingValue = GetParameterValue(w.Wall, fireRatingParam, formatParam);

                                    // -1 is the invalid element id, so GetElement below finds
                                    // nothing and nothing is drawn unless a row with a match
                                    // supplies a known line style or family.
                                    Autodesk.Revit.DB.ElementId lineStyleId = new Autodesk.Revit.DB.ElementId(-1);
                                    Autodesk.Revit.DB.ElementId detailComponentFamilyId = new Autodesk.Revit.DB.ElementId(-1);
                                    FireRatingDataSet.FireRatingRow fireRatingRow = fireRatingTable.FindByFireRating(fireRatingValue);
                                    // Line style and detail component come only from rows that
                                    // HasMatch accepts, while the wall tag below needs only an
                                    // existing row with a tag name.
                                    if (fireRatingRow != null && fireRatingRow.HasMatch())
                                    {
                                        FireRatingDataSet.LineStyleRow lineStyleRow = lineStyleTable.FindByName(fireRatingRow.LineStyleName);
                                        if (lineStyleRow != null)
                                        {
                                            lineStyleId = new Autodesk.Revit.DB.ElementId(lineStyleRow.ID);
                                        }

                                        FireRatingDataSet.DetailComponentFamilyRow detailComponentFamilyRow = detailComponentFamilyTable.FindByName(fireRatingRow.DetailComponentFamilyName);
                                        if (detailComponentFamilyRow != null)
                                        {
                                            detailComponentFamilyId = new Autodesk.Revit.DB.ElementId(detailComponentFamilyRow.ID);
                                        }
                                    }

                                    // Validate line style and detail component types
                                    Autodesk.Revit.DB.Element lineStyle = doc.GetElement(lineStyleId);
                                    Autodesk.Revit.DB.FamilySymbol detailComponentFamilyType = doc.GetElement(detailComponentFamilyId) as Autodesk.Revit.DB.FamilySymbol;
                                    // Drawing happens when at least one of the two resolves. The
                                    // detail component takes precedence, and the line style is the
                                    // fallback.
                                    if (lineStyle != null || detailComponentFamilyType != null)
                                    {
                                        Autodesk.Revit.DB.Curve lc = w.GetLine(view);

                                        // Create Detail Family if available
                                        bool FireRatingDetailLineCreated = false;
                                        // Placement expects a Line, and the cast yields null for a
                                        // wall curve of another kind. Any exception while placing
                                        // the component is swallowed and leaves
                                        // FireRatingDetailLineCreated false, so a detail line in
                                        // the mapped style is drawn instead when one is mapped.
                                        if (detailComponentFamilyType != null)
                                        {
                                            try
                                            {
                                                if (!detailComponentFamilyType.IsActive)
                                                {
                                                    detailComponentFamilyType.Activate();
                                                }

                                                // Each created element is marked with the view id
                                                // through FireRatingExtendedData, which is what
                                                // ApplyFireRatingsWithOptions checks when asked to
                                                // delete only marked elements.
                                                FireRatingExtendedData.AddExtendedData(doc.Create.NewFamilyInstance(lc as Autodesk.Revit.DB.Line, detailComponentFamilyType, view), view.Id);
                                                createdFireRatingCount++;
                                                FireRatingDetailLineCreated = true;
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        // Create Fire Rating detail line
                                        if (!FireRatingDetailLineCreated && lineStyle != null)
                                        {
                                            Autodesk.Revit.DB.DetailCurve l = doc.Create.NewDetailCurve(view, lc);
                                            FireRatingExtendedData.AddExtendedData(l, view.Id);
                                            // The line style is assigned after the curve is
                                            // created; the check above has already confirmed that
                                            // lineStyleId resolves to an element.
                                            l.LineStyle = doc.GetElement(lineStyleId);
                                            createdFireRatingCount++;
                                        }
                                    }

                                    if (bExportWallTags)
                                    {
                                        // Validate wall tag
                                        Autodesk.Revit.DB.ElementId wallTagTypeId = new Autodesk.Revit.DB.ElementId(-1);
                                        // The tag type comes from the row's WallTagName looked up
                                        // in the WallTag table. Without a row, a name or a lookup
                                        // entry, the id stays invalid and the ElementType test
                                        // below skips tagging this wall.
                                        if (fireRatingRow != null && !string.IsNullOrWhiteSpace(fireRatingRow.WallTagName))
                                        {
                                            FireRatingDataSet.WallTagRow wallTagRow = wallTagTable.FindByName(fireRatingRow.WallTagName);
                                            if (wallTagRow != null)
                                            {
                                                wallTagTypeId = new Autodesk.Revit.DB.ElementId(wallTagRow.ID);
                                            }
                                        }

                                        if (doc.GetElement(wallTagTypeId) is Autodesk.Revit.DB.ElementType)
                                        {
                                            Autodesk.Revit.DB.Curve lc = w.GetLine(view);
                                            // GetPointsOnWall places points deltaLength apart and
                                            // keeps at least wallMinLength from each end where it
                                            // can; otherwise it returns a single midpoint.
                                            IList<Autodesk.Revit.DB.XYZ> points = this.GetPointsOnWall(deltaLength, lc, wallMinLength);

                                            Autodesk.Revit.DB.TagOrientation tagOrientation;
                                            // For the approximately-normal option, the tangent at
                                            // parameter Length/2 decides. If its X part is at
                                            // least as large as its Y part the tag is horizontal,
                                            // otherwise vertical; for example, a tangent of (0.9,
                                            // 0.4) gives horizontal and (0.3, -0.95) gives
                                            // vertical.
                                            if (wallTagOption == WallTagOrientation.ApproximatelyNormal)
                                            {
                                                Autodesk.Revit.DB.Transform trans2 = lc.ComputeDerivatives(lc.Length / 2, false);
                                                if (Math.Abs(trans2.BasisX.X) >= Math.Abs(trans2.BasisX.Y))
                                                {
                                                    tagOrientation = Autodesk.Revit.DB.TagOrientation.Horizontal;
                                                }
                                                else
                                                {
                                                    tagOrientation = Autodesk.Revit.DB.TagOrientation.Vertical;
                                                }
                                            }
                                            else
                                            {
                                                // The other options are cast straight to
                                                // TagOrientation, so those WallTagOrientation
                                                // members must share numeric values with the
                                                // TagOrientation members they stand for.
                                                tagOrientation = (Autodesk.Revit.DB.TagOrientation)wallTagOption;
                                            }

                                            foreach (Autodesk.Revit.DB.XYZ point in points)
                                            {
                                                Autodesk.Revit.DB.IndependentTag tag = null;
                                                try
                                                {
                                                    // Tagging by category is tried first and by
                                                    // multi-category as the fallback. If both throw,
                                                    // that point gets no tag and the loop moves on.
                                                    tag = CreateIndependentTag(doc, view, w, tagOrientation, Autodesk.Revit.DB.TagMode.TM_ADDBY_CATEGORY, point);
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        tag = CreateIndependentTag(doc, view, w, tagOrientation, Autodesk.Revit.DB.TagMode.TM_ADDBY_MULTICATEGORY, point);
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }

                                                if (tag != null)
                                                {
                                                    FireRatingExtendedData.AddExtendedData(tag, view.Id);
                                                    // The tag is created with its default type and then
                                                    // switched to the mapped tag type.
                                                    tag.ChangeTypeId(wallTagTypeId);
                                                    createdWallTagsCount++;
                                                }
                                            }
                                        }
                                    }
                                }

                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                // Any exception aborts the whole run: this view's transaction is
                                // left uncommitted, the error is reported, progress jumps to 100
                                // and false is returned.
                                bStatus = false;
                                Common.ReportException(ex, "Error occurred while creating Fire Rating view element(s) for " + view.Name, null);
                                eventArgs.SetProgressMessage("Error occurred while creating Fire Rating view element(s)");
                                eventArgs.SetPercentComplete(100);
                                this.OnProgress(eventArgs);

                                return bStatus;
                            }
                        }
                        else
                        {
                            bStatus = false;
                            Autodesk.Revit.UI.TaskDialog.Show("Fire Rating", Common.TransactionErrorMessage, Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                            eventArgs.SetProgressMessage("Error occurred while creating Fire Rating view element(s)");
                            eventArgs.SetPercentComplete(100);
                            this.OnProgress(eventArgs);

                            return bStatus;
                        }
                    }
                }
            }

            // The line count covers detail components and detail lines together, across all views,
            // and the tag count is reported separately.
            eventArgs.SetProgressMessage("Created " + createdFireRatingCount.ToString() + " Fire Rating lines and " + createdWallTagsCount.ToString() + " Fire Rating wall tags.");
            eventArgs.SetPercentComplete(100);
            this.OnProgress(eventArgs);

            return bStatus;
        }

        /// <summary>
        /// Deletes the existing fire rating detail lines, detail components and wall tags in the views supplied
        /// </summary>
        /// <param name="doc">Revit document</param>
        /// <param name="lstViews">views to process</param>
        /// <param name="phaseId">phase of the walls</param>
        /// <param name="lstConnectedLinkedModels">names of the linked models to include</param>
        /// <param name="fireRatingParam">fire rating parameter</param>
        /// <param name="formatParam">format parameter</param>
        /// <param name="fireRatinginfo">fire rating mappings</param>
        /// <param name="bExportWallTags">Option to delete wall tags</param>
        /// <param name="bExportLineStyle">Option to filter detail lines on fire rating line styles</param>
        /// <param name="bExportDetailComponents">Option to filter elements on the wall geometry</param>
        /// <param name="bMatchLineStyleNaming">Option to keep only detail lines whose line style matches the wall fire rating</param>
        /// <param name="bOptionFilterOnVisibilityGraphicsSetting">Option to filter on the fire rating extended data</param>
        /// <param name="bMatchWallTagNaming">Option to keep only wall tags whose type matches the wall fire rating</param>
        /// <returns>returns true when successful</returns>        
        internal bool ApplyFireRatingsWithOptions(
            Autodesk.Revit.DB.Document doc,
            IList<Autodesk.Revit.DB.View> lstViews,
            Autodesk.Revit.DB.ElementId phaseId,
            List<string> lstConnectedLinkedModels,
            RevitParameter fireRatingParam,
            RevitParameter formatParam,
            FireRatingDataSet fireRatinginfo,
            bool bExportWallTags,
            bool bExportLineStyle,
            bool bExportDetailComponents,
            bool bMatchLineStyleNaming,
            bool bOptionFilterOnVisibilityGraphicsSetting,
            bool bMatchWallTagNaming)
        {
            // Works view by view: it gathers candidate detail curves, line-based detail components
            // and wall tags, narrows each list with the selected options, and deletes whatever
            // remains in one transaction per view. Anything no enabled option filters out is
            // deleted, so with every option false all bound detail curves and line-based detail
            // components in the view are removed.
            if (null == doc)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            if (lstViews == null)
            {
                throw new ArgumentNullException(nameof(lstViews));
            }

            if (fireRatinginfo == null)
            {
                throw new ArgumentNullException(nameof(fireRatinginfo));
            }

            FireRatingDataSet.FireRatingDataTable fireRatingTable = fireRatinginfo.FireRating;
            bool bStatus = true;
            GetProgressEventArgs eventArgs = new GetProgressEventArgs();
            eventArgs.SetProgressMessage("Deleting Fire Rating doc lines...");
            eventArgs.SetPercentComplete(0);
            this.OnProgress(eventArgs);

            int numViewsProcessed = 0;
            int deletedFireRatingCount = 0;
            int deletedWallTagsCount = 0;
            foreach (Autodesk.Revit.DB.View view in lstViews)
            {
                eventArgs.SetProgressMessage("Deleting Fire Rating doc lines for view - " + view.Name);
                // Progress is reported per view as in ApplyFireRatingsToViews: 0, 25, 50 and 75
                // for four views, then 100 at the end.
                eventArgs.SetPercentComplete(numViewsProcessed++ * 100 / lstViews.Count);
                this.OnProgress(eventArgs);

                Autodesk.Revit.DB.FilteredElementCollector fireRatingCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc, view.Id);
                // Only detail curves with a bound geometry curve become candidates; other curve
                // elements, such as model curves, are never deleted here.
                IList<Autodesk.Revit.DB.Element> doclist = fireRatingCollector.OfClass(typeof(Autodesk.Revit.DB.CurveElement)).ToElements();

                IList<Autodesk.Revit.DB.DetailCurve> detailCurvesInThisView = new List<Autodesk.Revit.DB.DetailCurve>();
                foreach (Autodesk.Revit.DB.Element el in doclist)
                {
                    Autodesk.Revit.DB.CurveElement curveElement = (Autodesk.Revit.DB.CurveElement)el;
                    if (curveElement is Autodesk.Revit.DB.DetailCurve)
                    {
                        Autodesk.Revit.DB.DetailCurve detailCurve = (Autodesk.Revit.DB.DetailCurve)curveElement;
                        if (detailCurve.GeometryCurve.IsBound)
                        {
                            detailCurvesInThisView.Add(detailCurve);
                        }
                    }
                }

                // A new collector is needed because filters applied to a collector accumulate, and
                // this one must not keep the CurveElement filter.
                fireRatingCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc, view.Id);

                Autodesk.Revit.DB.ElementId detailComponentCategoryId = doc.Settings.Categories.get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_DetailComponents).Id;

                // Candidates are detail component instances whose location curve is a straight
                // line, the same kind that ApplyFireRatingsToViews places.
                List<Autodesk.Revit.DB.FamilyInstance> lineBasedDetailComponentFamiliesInThisView = fireRatingCollector.OfClass(typeof(Autodesk.Revit.DB.FamilyInstance)).Cast<Autodesk.Revit.DB.FamilyInstance>().Where(i => i.Category.Id.Equals(detailComponentCategoryId) && i.Location is Autodesk.Revit.DB.LocationCurve && ((Autodesk.Revit.DB.LocationCurve)i.Location).Curve is Autodesk.Revit.DB.Line).ToList();

                // if using project view filters, filter elements based on the fire rating extended data
                if (bOptionFilterOnVisibilityGraphicsSetting)
                {
                    // With this option, only elements marked for this view by
                    // FireRatingExtendedData stay candidates. Walking backwards keeps RemoveAt
                    // from shifting the items not yet visited.
                    for (int j = detailCurvesInThisView.Count - 1; j > -1; j--)
                    {
                        if (!FireRatingExtendedData.HasExtendedData(detailCurvesInThisView[j], view.Id))
                        {
                            detailCurvesInThisView.RemoveAt(j);
                        }
                    }

                    for (int j = lineBasedDetailComponentFamiliesInThisView.Count - 1; j > -1; j--)
                    {
                        if (!FireRatingExtendedData.HasExtendedData(lineBasedDetailComponentFamiliesInThisView[j], view.Id))
                        {
                            lineBasedDetailComponentFamiliesInThisView.RemoveAt(j);
                        }
                    }
                }

                // Mapped line style and detail component names are gathered from every row of the
                // table, not only from ratings present in this view.
                IList<string> fireRatingsDetailComponentFamily = new List<string>();
                IList<string> fireRatingsLineStyle = new List<string>();

                foreach (FireRatingDataSet.FireRatingRow fireRatingRow in fireRatingTable)
                {
                    if (fireRatingRow.HasLineStyle())
                    {
                        fireRatingsLineStyle.Add(fireRatingRow.LineStyleName);
                    }

                    if (fireRatingRow.HasDetailComponentFamily())
                    {
                        fireRatingsDetailComponentFamily.Add(fireRatingRow.DetailComponentFamilyName);
                    }
                }

                // wallCurves and fireRatingValues are parallel lists: index i of both belongs to
                // walls[i], which the naming check below relies on.
                List<RevitWall> walls = this.GetWalls(doc, null, view, phaseId, lstConnectedLinkedModels, Autodesk.Revit.DB.Transform.Identity);
                IList<Autodesk.Revit.DB.Curve> wallCurves = new List<Autodesk.Revit.DB.Curve>();
                IList<string> fireRatingValues = new List<string>();
                foreach (RevitWall wall in walls)
                {
                    wallCurves.Add(wall.GetLine(view));
                    fireRatingValues.Add(GetParameterValue(wall.Wall, fireRatingParam, formatParam));
                }

                // Validate fire ratings line exists in fire rating line styles
                if (bExportLineStyle)
                {
                    if (UserSettings.Default.GraphicsRecognitionOption == 1 || UserSettings.Default.GraphicsRecognitionOption == 3)
                    {
                        foreach (FireRatingDataSet.LineStyleRow item in fireRatinginfo.LineStyle)
                        {
                            Autodesk.Revit.DB.DetailCurve x = detailCurvesInThisView.Where(c => string.Equals(c.Name, item.Name)).FirstOrDefault();
                            if (x == null)
                            {
                                detailCurvesInThisView.Remove(x);
                            }
                        }
                    }
                    else
                    {
                        // In this case, a detail curve stays a deletion candidate only when its
                        // line style name is one of the mapped line style names. For example, with
                        // mappings using FR-60 and FR-90, a curve in a style named Dashed is kept
                        // in the model.
                        for (int j = detailCurvesInThisView.Count - 1; j > -1; j--)
                        {
                            if (!fireRatingsLineStyle.Contains(detailCurvesInThisView[j].LineStyle.Name))
                            {
                                detailCurvesInThisView.RemoveAt(j);
                            }
                        }
                    }
                }

                {
                    // The geometry filter keeps only curves that coincide with a collected wall's
                    // curve once IsMatchingCurve has aligned their heights.
                    if (bExportDetailComponents)
                    {
                        for (int j = detailCurvesInThisView.Count - 1; j > -1; j--)
                        {
                            Autodesk.Revit.DB.Curve dc = detailCurvesInThisView[j].GeometryCurve;
                            if (!IsMatchingCurve(wallCurves, dc))
                            {
                                detailCurvesInThisView.RemoveAt(j);
                            }
                        }

                        for (int j = lineBasedDetailComponentFamiliesInThisView.Count - 1; j > -1; j--)
                        {
                            Autodesk.Revit.DB.Curve dc = ((Autodesk.Revit.DB.LocationCurve)lineBasedDetailComponentFamiliesInThisView[j].Location).Curve;

                            // When GraphicsRecognitionOption is 4, this geometry test is skipped
                            // and the name-and-geometry filter below decides instead.
                            if (!IsMatchingCurve(wallCurves, dc) && UserSettings.Default.GraphicsRecognitionOption != 4)
                            {
                                lineBasedDetailComponentFamiliesInThisView.RemoveAt(j);
                            }
                        }

                        if (UserSettings.Default.GraphicsRecognitionOption == 4)
                        {
                            // For that setting, an instance is kept only when its text, built from
                            // the family name, ": " and its Name, equals a mapped detail component
                            // name compared case-insensitively in the current culture, and when
                            // its line matches a wall curve.
                            List<Autodesk.Revit.DB.FamilyInstance> lineFamilyInstanceToRemove = new List<Autodesk.Revit.DB.FamilyInstance>();
                            foreach (FireRatingDataSet.FireRatingRow fireRatingRow in fireRatingTable)
                            {
                                if (fireRatingRow.HasDetailComponentFamily())
                                {
                                    var familyInstanceWithFireRating = lineBasedDetailComponentFamiliesInThisView.Where(x => string.Equals(x.Symbol.Family.Name + ": " + x.Name, fireRatingRow.DetailComponentFamilyName, StringComparison.CurrentCultureIgnoreCase)).ToList();

                                    for (int x = familyInstanceWithFireRating.Count - 1; x > -1; x--)
                                    {
                                        var line = ((Autodesk.Revit.DB.LocationCurve)familyInstanceWithFireRating[x].Location).Curve;
                                        if (IsMatchingCurve(wallCurves, line))
                                        {
                                            lineFamilyInstanceToRemove.Add(familyInstanceWithFireRating[x]);
                                        }
                                    }
                                }
                            }

                            // Every instance not collected above is dropped from the deletion
                            // list; the comparison is by object reference.
                            for (int i = lineBasedDetailComponentFamiliesInThisView.Count - 1; i > -1; i--)
                            {
                                var removeInstance = lineFamilyInstanceToRemove.Where(x => x == lineBasedDetailComponentFamiliesInThisView[i]).SingleOrDefault();
                                if (removeInstance == null)
                                {
                                    lineBasedDetailComponentFamiliesInThisView.Remove(lineBasedDetailComponentFamiliesInThisView[i]);
                                }
                            }
                        }
                    }

                    // The naming match needs all three options. A curve survives only when some
                    // wall's rating maps, through a row that HasMatch accepts, to the curve's own
                    // line style, and that wall curve is not disjoint from it; for example, a
                    // curve in the 60 style beside a wall rated 90 is kept.
                    if (bExportDetailComponents && bExportLineStyle && bMatchLineStyleNaming)
                    {
                        for (int j = detailCurvesInThisView.Count - 1; j > -1; j--)
                        {
                            Autodesk.Revit.DB.DetailCurve dc = detailCurvesInThisView[j];
                            bool matchNaming = false;
                            for (int i = 0; i < wallCurves.Count; i++)
                            {
                                FireRatingDataSet.FireRatingRow fireRatingRow = fireRatinginfo.FireRating.FindByFireRating(fireRatingValues[i]);
                                if (!(fireRatingRow == null || !fireRatingRow.HasMatch() || !string.Equals(fireRatingRow.LineStyleName, dc.LineStyle.Name)) && wallCurves[i].Intersect(dc.GeometryCurve) != Autodesk.Revit.DB.SetComparisonResult.Disjoint)
                                {
                                    matchNaming = true;
                                    break;
                                }
                            }

                            if (!matchNaming)
                            {
                                detailCurvesInThisView.RemoveAt(j);
                            }
                        }
                    }

                    // The list stays empty when bExportWallTags is false, so no tags are deleted
                    // in that case.
                    IList<Autodesk.Revit.DB.Element> independentTagsInThisView = new List<Autodesk.Revit.DB.Element>();

                    if (bExportWallTags)
                    {
                        // Get an element collector for this view
                        fireRatingCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc, view.Id);
                        independentTagsInThisView = fireRatingCollector.OfClass(typeof(Autodesk.Revit.DB.IndependentTag)).ToElements();

                        if (bOptionFilterOnVisibilityGraphicsSetting)
                        {
                            for (int i = independentTagsInThisView.Count - 1; i > -1; i--)
                            {
                                if (!FireRatingExtendedData.HasExtendedData(independentTagsInThisView[i], view.Id))
                                {
                                    independentTagsInThisView.RemoveAt(i);
                                }
                            }
                        }

                        // Create list of fire rating values that have fire rating wall tags
                        IList<Autodesk.Revit.DB.ElementId> fireRatingTypeIds = new List<Autodesk.Revit.DB.ElementId>();
                        // fireRatingTypeIds and fireRatingValuesHavingTags are parallel lists: for
                        // each rating with a tag name, the tag type id of the first row for that
                        // rating sits at the same index as the rating.
                        IList<string> fireRatingValuesHavingTags = new List<string>();
                        foreach (FireRatingDataSet.FireRatingRow fireRatingRow in fireRatingTable)
                        {
                            if (!string.IsNullOrWhiteSpace(fireRatingRow.WallTagName))
                            {
                                if (!fireRatingValuesHavingTags.Contains(fireRatingRow.FireRating))
                                {
                                    fireRatingTypeIds.Add(new Autodesk.Revit.DB.ElementId(fireRatingRow.WallTagRow.ID));
                                    fireRatingValuesHavingTags.Add(fireRatingRow.FireRating);
                                }
                            }
                        }

                        for (int i = independentTagsInThisView.Count - 1; i > -1; i--)
                        {
                            Autodesk.Revit.DB.IndependentTag tag = (Autodesk.Revit.DB.IndependentTag)independentTagsInThisView[i];

                            // TaggedElementId separates host and linked targets. An invalid
                            // HostElementId means the tag points into a link and is resolved
                            // through that link instance's document, while an unloaded link gives
                            // a null document and therefore a null element.
                            Autodesk.Revit.DB.LinkElementId linkElementId = null;

                            linkElementId = tag.TaggedElementId;

                            Autodesk.Revit.DB.Element taggedElement = null;
                            if (linkElementId.HostElementId == Autodesk.Revit.DB.ElementId.InvalidElementId)
                            {
                                Autodesk.Revit.DB.RevitLinkInstance linkedInstance = doc.GetElement(linkElementId.LinkInstanceId) as Autodesk.Revit.DB.RevitLinkInstance;
                                Autodesk.Revit.DB.Document linkedDoc = linkedInstance.GetLinkDocument();
                                taggedElement = linkedDoc?.GetElement(linkElementId.LinkedElementId);
                            }
                            else
                            {
                                taggedElement = doc.GetElement(linkElementId.HostElementId);
                            }

                            // A tag stays a candidate only when it tags a wall, its type is one of
                            // the mapped tag types, and the tagged element is among the walls
                            // collected for this view and phase, compared by LinkElementId.
                            if (taggedElement == null || !(taggedElement is Autodesk.Revit.DB.Wall) || !fireRatingTypeIds.Contains(independentTagsInThisView[i].GetTypeId()) || !walls.Any(w => w.LinkElementId.Equals(linkElementId)))
                            {
                                independentTagsInThisView.RemoveAt(i);
                            }
                            else if (bMatchWallTagNaming)
                            {
                                // With the naming match, the tag's type must also be the one
                                // mapped to the tagged wall's current rating; for example, a tag
                                // of the 60 type on a wall now rated 90 is kept.
                                string fireRatingValue = GetParameterValue(taggedElement, fireRatingParam, formatParam);
                                if (!fireRatingValuesHavingTags.Contains(fireRatingValue) || !fireRatingTypeIds[fireRatingValuesHavingTags.IndexOf(fireRatingValue)].Equals(independentTagsInThisView[i].GetTypeId()))
                                {
                                    independentTagsInThisView.RemoveAt(i);
                                }
                            }
                        }
                    }

                    // All deletions for the view happen in one transaction. A failure rolls back
                    // this view only and ends the method with false, while earlier views stay
                    // committed.
                    using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        string transactionComment = string.Format("Deleting Fire Rating lines for the view [{0}]", view.Name);
                        if (trans.Start(transactionComment) == Autodesk.Revit.DB.TransactionStatus.Started)
                        {
                            try
                            {
                                // Each element goes through Common.DeleteElement, and the counters
                                // keep running across views for the final summary.
                                foreach (Autodesk.Revit.DB.DetailCurve dc in detailCurvesInThisView)
                                {
                                    Common.DeleteElement(doc, dc);
                                    deletedFireRatingCount++;
                                }

                                foreach (Autodesk.Revit.DB.FamilyInstance lnDetailComponentFamily in lineBasedDetailComponentFamiliesInThisView)
                                {
                                    Common.DeleteElement(doc, lnDetailComponentFamily);
                                    deletedFireRatingCount++;
                                }

                                if (bExportWallTags)
                                {
                                    foreach (Autodesk.Revit.DB.Element element in independentTagsInThisView)
                                    {
                                        Common.DeleteElement(doc, element);
                                        deletedWallTagsCount++;
                                    }
                                }

                                trans.Commit();
                            }
                            catch (Exception ex)
                            {
                                if (trans.HasStarted())
                                {
                                    trans.RollBack();
                                }

                                bStatus = false;
                                Common.ReportException(ex, "Error occurred while deleting Fire Rating view element(s) for " + view.Name, null);
                                eventArgs.SetProgressMessage("Error occurred while deleting Fire Rating view element(s)");
                                eventArgs.SetPercentComplete(100);
                                this.OnProgress(eventArgs);

                                return bStatus;
                            }
                        }
                        else
                        {
                            bStatus = false;
                            Autodesk.Revit.UI.TaskDialog.Show(string.Format("Failed to delete Fire Rating on view [{0}]", view.Name), Common.TransactionErrorMessage, Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);

                            eventArgs.SetProgressMessage("Error occurred while deleting Fire Rating view element(s)");
                            eventArgs.SetPercentComplete(100);
                            this.OnProgress(eventArgs);
                            return bStatus;
                        }
                    }
                }
            }

            // The summary counts every deleted detail curve and detail component as a line, and
            // reports tags separately.
            eventArgs.SetProgressMessage("Deleted " + deletedFireRatingCount.ToString() + " Fire Rating lines and " + deletedWallTagsCount.ToString() + " Fire Rating wall tags.");
            eventArgs.SetPercentComplete(100);
            this.OnProgress(eventArgs);

            return bStatus;
        }

        /// <summary>
        /// Returns true when some wall curve, shifted vertically onto the checked curve's
        /// elevation, coincides with it. Intersect must report Equal, so overlapping or crossing
        /// curves do not count. For example, a wall curve at elevation 0 and a detail curve at 12
        /// are compared after the wall curve is moved up by 12, using the elevations
        /// Common.GetCurveElevation reports.
        /// </summary>
        private static bool IsMatchingCurve(IList<Autodesk.Revit.DB.Curve> wallCurves, Autodesk.Revit.DB.Curve dcToCheck)
        {
            bool isMatch = false;
            foreach (Autodesk.Revit.DB.Curve wallcurveToCheck in wallCurves)
            {
                Autodesk.Revit.DB.Transform transform = new Autodesk.Revit.DB.Transform(Common.CreateTranslation(new Autodesk.Revit.DB.XYZ(0, 0, Common.GetCurveElevation(dcToCheck) - Common.GetCurveElevation(wallcurveToCheck))));
                if (Common.TransformCurve(wallcurveToCheck, transform).Intersect(dcToCheck) == Autodesk.Revit.DB.SetComparisonResult.Equal)
                {
                    isMatch = true;
                    break;
                }
            }

            return isMatch;
        }

        /// <summary>
        /// Create Points On Wall
        /// </summary>
        /// <param name="deltaLength">delta Length</param>
        /// <param name="lc">model curve</param>
        /// <param name="wallMinLength">wall min length</param>
        /// <returns>point on wall</returns>
        private IList<Autodesk.Revit.DB.XYZ> GetPointsOnWall(double deltaLength, Autodesk.Revit.DB.Curve lc, double wallMinLength)
        {
            IList<Autodesk.Revit.DB.XYZ> pointsOnWall = new List<Autodesk.Revit.DB.XYZ>();
            // A zero spacing, or a curve shorter than the spacing, asks for spacing 0, which
            // GetSpacedCurvePoints answers with the midpoint; for example, an 8-unit wall with
            // spacing 10 gets one tag point at 4.
            if ((deltaLength == 0) || (lc.Length < deltaLength))
            {
                pointsOnWall = this.GetSpacedCurvePoints(lc, 0, wallMinLength);
            }
            else
            {
                pointsOnWall = this.GetSpacedCurvePoints(lc, deltaLength, wallMinLength);
            }

            return pointsOnWall;
        }

        /// <summary>
        /// Evaluates a curve at regular intervals; a single point in the middle when no valid interval is given.
        /// </summary>
        /// <param name="curve">curve</param>
        /// <param name="desireDistBetweenPoints">desire distance between points</param>
        /// <param name="minDistFromEnd">minimum distance from end</param>
        /// <returns>point on curve</returns>
        internal IList<Autodesk.Revit.DB.XYZ> GetSpacedCurvePoints(Autodesk.Revit.DB.Curve curve, double desireDistBetweenPoints, double minDistFromEnd)
        {
            if (null == curve)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            IList<Autodesk.Revit.DB.XYZ> list = new List<Autodesk.Revit.DB.XYZ>();
            double length = curve.Length;

            // The lower bound of 1e-8 also keeps the division below away from zero, and a spacing
            // longer than the curve gives one midpoint. Evaluate with normalized set to true takes
            // a fraction of the curve, so 0.5 is halfway.
            if ((desireDistBetweenPoints < 0.00000001) || (desireDistBetweenPoints > length))
            {
                // if only one point, return the middle point; ie, 50% along
                list.Add(curve.Evaluate(0.5, true));
            }
            else
            {
                // multiple points could be returned
                int numberOfPoints = System.Convert.ToInt32(Math.Ceiling(length / desireDistBetweenPoints));
                // actualDistBetweenPoints is the offset of the first point from the start: the
                // length left after numberOfPoints - 1 full gaps, split evenly between both ends.
                // For example, length 10 and spacing 3 give ceil(10 / 3) = 4 points and an end
                // offset of (10 - 3 * 3) / 2 = 0.5.
                double actualDistBetweenPoints = (length - (desireDistBetweenPoints * (numberOfPoints - 1))) / 2;

                // While the end offset is below minDistFromEnd, one point is dropped and the
                // offset recomputed, with the decrement applied before use. Continuing the example
                // with minDistFromEnd 1 gives 3 points and an offset of (10 - 3 * 2) / 2 = 2. At
                // one point the offset is length / 2, the midpoint, and the loop stops even if
                // that is still too close.
                while ((actualDistBetweenPoints < minDistFromEnd) && (numberOfPoints > 1))
                {
                    actualDistBetweenPoints = (length - (desireDistBetweenPoints * (--numberOfPoints - 1))) / 2;
                }

                // Points sit at offset + i * spacing, converted to a fraction of the length, so
                // the offsets 2, 5 and 8 on a length of 10 become 0.2, 0.5 and 0.8.
                for (int i = 0; i < numberOfPoints; ++i)
                {
                    double ptActualDist = actualDistBetweenPoints + (i * desireDistBetweenPoints);
                    list.Add(curve.Evaluate(ptActualDist / length, true));
                }
            }

            return list;
        }

        /// <summary>
        /// Set Wall Type naming convention
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="walltypes">wall types</param>
        /// <param name="parameter">parameter</param>
        /// <param name="suffix">suffix</param>        
        /// <param name="bDuplicateTypes">option to duplicate the types with the suffix; otherwise the types are renamed in place</param>
        /// <param name="suffixFormat">suffix format</param>
        internal void RenameWallTypes(Autodesk.Revit.DB.Document doc, IList<Autodesk.Revit.DB.WallType> walltypes, RevitParameter parameter, string suffix, bool bDuplicateTypes, string suffixFormat)
        {
            // suffix is the target fire-rating value, not a formatted suffix. With
            // bDuplicateTypes, each wall type not already at that rating gets a same-family type
            // carrying it, and its walls are moved there; otherwise each type is re-rated and
            // renamed in place.
            if (null == doc)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            if (null == walltypes)
            {
                throw new ArgumentNullException(nameof(walltypes));
            }

            // suffixFormat must be non-empty. It is used by the duplicate branch, while the rename
            // branch below formats with UserSettings.Default.SuffixFormat.
            if (string.IsNullOrEmpty(suffixFormat))
            {
                throw new ArgumentNullException(nameof(suffixFormat));
            }

            Autodesk.Revit.DB.WallType newType;
            if (bDuplicateTypes)
            {
                newType = null;
                // The host document's wall instances are collected once, before any type changes,
                // and reused for every type.
                Autodesk.Revit.DB.FilteredElementCollector wallCollector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
                wallCollector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Walls);
                IList<Autodesk.Revit.DB.Element> walls = wallCollector.OfClass(typeof(Autodesk.Revit.DB.Wall)).ToElements();
                foreach (Autodesk.Revit.DB.WallType wallType in walltypes)
                {
                    bool bNameUpdated = true;
                    // A type already carrying the target rating is left as it is and becomes its
                    // own target, so the move step below changes nothing for it. suffix must not
                    // be null at this point.
                    if (suffix.Equals(GetParameterValue(wallType, parameter, null)))
                    {
                        bNameUpdated = false;
                    }

                    if (bNameUpdated)
                    {
                        try
                        {
                            // Names follow the same swap, append or strip rules as the door split.
                            // For example, with format " ($)", a type "Generic 200 (60)" rated 60
                            // becomes "Generic 200 (120)" for suffix 120, and a type without a
                            // rating named "Generic 200" becomes "Generic 200 (120)".
                            string newname = wallType.Name;
                            string strFireRatingWallTypeName = GetParameterValue(wallType, parameter, null);
                            if (!string.IsNullOrWhiteSpace(strFireRatingWallTypeName))
                            {
                                string suffix_MOD = FormatSuffix(suffixFormat, strFireRatingWallTypeName);
                                if (newname.Contains(suffix_MOD) && !string.IsNullOrWhiteSpace(suffix))
                                {
                                    newname = newname.Replace(suffix_MOD, FormatSuffix(suffixFormat, suffix));
                                }
                                else if (!string.IsNullOrWhiteSpace(suffix))
                                {
                                    newname = newname + FormatSuffix(suffixFormat, suffix);
                                }
                                else if (newname.Contains(suffix_MOD))
                                {
                                    newname = newname.Replace(suffix_MOD, string.Empty);
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(suffix))
                            {
                                newname = newname + FormatSuffix(suffixFormat, suffix);
                            }

                            // This is the same counter search as for doors: an existing
                            // same-family type with the candidate name is reused when
                            // VerifyTypeNamingLink accepts it against the target rating; otherwise
                            // " (1)", " (2)" and so on are tried.
                            string uniqueName = newname;
                            int counter = 0;
                            bool unique = false;
                            ICollection<Autodesk.Revit.DB.ElementId> similarTypeIds = this.GetSimilarTypeIds(wallType);
                            while (!unique)
                            {
                                unique = true;
                                uniqueName = newname;
                                if (counter > 0)
                                {
                                    uniqueName = uniqueName + " (" + counter.ToString() + ")";
                                }

                                foreach (Autodesk.Revit.DB.ElementId typeId in similarTypeIds)
                                {
                                    Autodesk.Revit.DB.WallType type = doc.GetElement(typeId) as Autodesk.Revit.DB.WallType;
                                    if (type.Name.Equals(uniqueName))
                                    {
                                        if (VerifyTypeNamingLink(wallType, type, parameter, suffix))
                                        {
                                            bNameUpdated = false;
                                            newType = type;
                                        }
                                        else
                                        {
                                            unique = false;
                                        }

                                        break;
                                    }
                                }

                                counter++;
                            }

                            // Duplication and rating assignment share one transaction, and a
                            // failure rolls back, reports and ends the method.
                            if (bNameUpdated)
                            {
                                using (Autodesk.Revit.DB.Transaction trans = new Autodesk.Revit.DB.Transaction(doc))
                                {
                                    string transactionName = string.Format("Duplicating [{0}] for [{1}]", wallType.Name, suffix);
                                    if (trans.Start(transactionName) == Autodesk.Revit.DB.TransactionStatus.Started)
                                    {
                                        try
                                        {
                                            Autodesk.Revit.DB.WallType duplicatedType = (Autodesk.Revit.DB.WallType)wallType.Duplicate(uniqueName);
                                            if (duplicatedType != null)
                                            {
                                                SetParameterValue(duplicatedType, parameter, suffix);
                                                trans.Commit();
                                                newType = duplicatedType;
                                            }
                                            else
                                            {
                                                trans.RollBack();
                                                newType = null;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            if (trans.HasStarted())
                                            {
                                                trans.RollBack();
                                            }

                                            newType = null;
                                            Common.ReportException(ex, "Set Fire Rating Failed", null);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        newType = null;
                                        Autodesk.Revit.UI.TaskDialog.Show(
                                            "Fire rating type naming",
                                            Common.TransactionErrorMessage,
                                            Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                                        return;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors outside the duplication transaction, such as while building
                            // names, are reported here, and the loop then goes on to the move step
                            // for this type.
                            Common.ReportException(ex, "Update failed while reading Fire Rating orginal value", null);
                        }
                    }
                    else
                    {
                        newType = wallType;
                    }

                    // Move the walls to the fire rating type
                    using (Autodesk.Revit.DB.Transaction trans2 = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        // Walls still on the original type are switched to newType in a separate
                        // transaction, and nothing moves when newType is the original type. A
                        // failure rolls back the moves and ends the method.
                        string transactionName2 = string.Format("Setting walls to [{0}]", newType.Name);
                        if (trans2.Start(transactionName2) == Autodesk.Revit.DB.TransactionStatus.Started)
                        {
                            try
                            {
                                foreach (Autodesk.Revit.DB.Element wall in walls)
                                {
                                    if (((Autodesk.Revit.DB.Wall)wall).WallType.Id.Equals(wallType.Id) && newType != null && !newType.Id.Equals(wallType.Id))
                                    {
                                        ((Autodesk.Revit.DB.Wall)wall).WallType = newType;
                                    }
                                }

                                trans2.Commit();
                            }
                            catch (Exception ex)
                            {
                                if (trans2.HasStarted())
                                {
                                    trans2.RollBack();
                                }

                                string strErrorMsg = string.Format("Failed to update wall type to FireRating [{0}]", newType.Name);
                                Common.ReportException(ex, strErrorMsg, null);

                                return;
                            }
                        }
                        else
                        {
                            Autodesk.Revit.UI.TaskDialog.Show(
                                string.Format("Failed to change wall type to FireRating [{0}] due to exceptions.", newType.Name),
                                Common.TransactionErrorMessage,
                                Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                            return;
                        }
                    }
                }
            }
            else
            {
                // This is the rename branch; fireRatingTypeName is the formatted target suffix,
                // computed once from the user setting.
                string fireRatingTypeName = FormatSuffix(UserSettings.Default.SuffixFormat, suffix);
                foreach (Autodesk.Revit.DB.WallType walltype in walltypes)
                {
                    // Each type gets its own transaction. The rating parameter is set to suffix
                    // first, and the name changes only when it contains the suffix built from the
                    // old rating: that suffix is replaced by the new one, or removed when suffix
                    // is blank. A name without the old suffix is kept unchanged, unlike in the
                    // duplicate branch, which appends.
                    using (Autodesk.Revit.DB.Transaction trans2 = new Autodesk.Revit.DB.Transaction(doc))
                    {
                        string transactionName2 = string.Format("Removing FireRating naming from {0}", suffix);
                        if (trans2.Start(transactionName2) == Autodesk.Revit.DB.TransactionStatus.Started)
                        {
                            try
                            {
                                // For example, with the setting " ($)", a type "Generic 200 (60)"
                                // rated 60 and a suffix of 90 is re-rated to 90 and renamed
                                // "Generic 200 (90)"; with a blank suffix it becomes "Generic
                                // 200".
                                string orgFireRating = GetParameterValue(walltype, parameter, null);
                                string suffix_MOD = FormatSuffix(UserSettings.Default.SuffixFormat, orgFireRating);
                                SetParameterValue(walltype, parameter, suffix);
                                if (walltype.Name.Contains(suffix_MOD))
                                {
                                    string newname;
                                    if (string.IsNullOrWhiteSpace(suffix))
                                    {
                                        newname = walltype.Name.Replace(suffix_MOD, string.Empty);
                                    }
                                    else
                                    {
                                        newname = walltype.Name.Replace(suffix_MOD, fireRatingTypeName);
                                    }

                                    string uniqueName = newname;
                                    int counter = 0;
                                    bool unique = false;
                                    ICollection<Autodesk.Revit.DB.ElementId> similarTypeIds = this.GetSimilarTypeIds(walltype);
                                    // Unlike the duplicate branch, no type is ever reused: any
                                    // same-family type with the candidate name pushes the counter
                                    // on.
                                    while (!unique)
                                    {
                                        unique = true;
                                        uniqueName = newname;
                                        if (counter > 0)
                                        {
                                            uniqueName = uniqueName + " (" + counter.ToString() + ")";
                                        }

                                        foreach (Autodesk.Revit.DB.ElementId typeId in similarTypeIds)
                                        {
                                            Autodesk.Revit.DB.WallType type = doc.GetElement(typeId) as Autodesk.Revit.DB.WallType;
                                            if (type.Name.Equals(uniqueName))
                                            {
                                                unique = false;
                                                break;
                                            }
                                        }

                                        counter++;
                                    }

                                    walltype.Name = uniqueName;
                                }

                                trans2.Commit();
                                // continue skips the dialog below, which is reached only when the
                                // transaction fails to start.
                                continue;
                            }
                            catch (Exception ex)
                            {
                                if (trans2.HasStarted())
                                {
                                    trans2.RollBack();
                                }

                                string strErrorMsg = string.Format("Update failed to simplify FireRating type naming [{0}]", suffix);
                                Common.ReportException(ex, strErrorMsg, null);
                                return;
                            }
                        }

                        Autodesk.Revit.UI.TaskDialog.Show(
                            string.Format("Moving FireRating to type [{0}] failed due to exceptions.", suffix),
                            Common.TransactionErrorMessage,
                            Autodesk.Revit.UI.TaskDialogCommonButtons.Ok);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves a data set with the fire ratings and wall types within the revit document supplied
        /// </summary>
        /// <param name="doc">Revit document from where information needs to be obtained</param>
        /// <param name="fireRatingParam">fire rating parameter</param>
        /// <param name="formatParam">format parameter</param>
        /// <returns>returns a data set with types information</returns>        
        internal FireRatingDataSet BuildDataSet(Autodesk.Revit.DB.Document doc, RevitParameter fireRatingParam, RevitParameter formatParam)
        {
            if (doc == null)
            {
                throw new ArgumentNullException(nameof(doc));
            }

            // The row keyed by the empty string, with the display text (No Fire Rating), is added
            // first, so walls without a rating find it through FindByFireRating and no second
            // empty row is created.
            FireRatingDataSet fireRatingSet = new FireRatingDataSet();

            // add a (No Fire Rating) entry to the FireRatings
            fireRatingSet.FireRating.AddFireRatingRow(string.Empty, "(No Fire Rating)", null, null, null);

            // retrieves the list of walls from the document
            List<RevitWall> walls = this.GetWalls(doc, null, null, Autodesk.Revit.DB.ElementId.InvalidElementId, null, Autodesk.Revit.DB.Transform.Identity);

            // The wall list covers every wall of the document and of all loaded links, with no
            // view or phase limit, while the wall types gathered here are only the host
            // document's.
            Autodesk.Revit.DB.FilteredElementCollector Collector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
            Collector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Walls);
            IList<Autodesk.Revit.DB.Element> wallTypes = Collector.OfClass(typeof(Autodesk.Revit.DB.WallType)).ToElements();

            // add a new Fire Rating for each Fire Rating parameter value in the list
            foreach (RevitWall wall in walls)
            {
                // Each distinct rating value gets one row keyed by the raw value, so walls rated
                // 60, 60 and 90 add rows 60 and 90, and a blank value lands on the row added
                // first.
                string fireRating = GetParameterValue(wall.Wall, fireRatingParam, formatParam);
                string fireRatingString = fireRating;
                if (string.IsNullOrWhiteSpace(fireRatingString))
                {
                    fireRatingString = "(No Fire Rating)";
                }

                FireRatingDataSet.LineStyleRow lineStyleRow = fireRatingSet.LineStyle.FindByName(string.Empty);
                FireRatingDataSet.WallTagRow wallTagRow = fireRatingSet.WallTag.FindByName(string.Empty);
                FireRatingDataSet.DetailComponentFamilyRow detailComponentFamilyRow = fireRatingSet.DetailComponentFamily.FindByName(string.Empty);

                FireRatingDataSet.FireRatingRow fireRatingRow = fireRatingSet.FireRating.FindByFireRating(fireRating);

                if (fireRatingRow == null)
                {
                    fireRatingRow = fireRatingSet.FireRating.AddFireRatingRow(fireRating, fireRatingString, lineStyleRow, wallTagRow, detailComponentFamilyRow);
                }
            }

            // add each wall type of the document
            foreach (Autodesk.Revit.DB.Element element in wallTypes)
            {
                Autodesk.Revit.DB.WallType wallType = (Autodesk.Revit.DB.WallType)element;
                // Each wall type row records the family name, the id, the type name, how many
                // collected walls use this type and the rating row matching the type's own rating
                // parameter. formatParam is not consulted here, so a type whose rating never
                // appears among the wall values gets no rating row.
                string type = wallType.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.SYMBOL_FAMILY_NAME_PARAM).AsString();
                string fireRating = GetParameterValue(wallType, fireRatingParam, null);
                FireRatingDataSet.FireRatingRow fireRatingRow = fireRatingSet.FireRating.FindByFireRating(fireRating);
                fireRatingSet.WallType.AddWallTypeRow(type, wallType.Id.IntegerValue, wallType.Name, walls.Count(w => w.Wall.WallType.Id.Equals(wallType.Id)), fireRatingRow);
            }

            return fireRatingSet;
        }

        /// <summary>
        /// Create independent tag
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="view">project view</param>
        /// <param name="o">wall</param>
        /// <param name="tagOrientation">tag orientation</param>
        /// <param name="tagMode">tag mode</param>
        /// <param name="point">point</param>
        /// <returns>independent tag</returns>
        private static Autodesk.Revit.DB.IndependentTag CreateIndependentTag(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.View view, RevitWall o, Autodesk.Revit.DB.TagOrientation tagOrientation, Autodesk.Revit.DB.TagMode tagMode, Autodesk.Revit.DB.XYZ point)
        {
            // The tag has no leader; it references the wall through RevitWall.Reference and is
            // placed at point in the given view.
            return Autodesk.Revit.DB.IndependentTag.Create(doc, view.Id, o.Reference, false, tagMode, tagOrientation, point);
        }

        /// <summary>
        /// Formats the suffix
        /// </summary>
        /// <param name="suffixFormat">suffix format</param>
        /// <param name="suffix">suffix</param>
        /// <returns>returns a string with new suffix</returns>
        internal static string FormatSuffix(string suffixFormat, string suffix)
        {
            // A "$" in the format stands for the value, and formats with no "$" or with two or
            // more fall back to "-FR". For example, " ($)" with 60 gives " (60)", while "$-$"
            // splits into three parts and yields "-FR". The fallback does not contain the value.
            string newSuffix = "-FR";
            if (!string.IsNullOrWhiteSpace(suffixFormat) && suffixFormat.Contains('$') && suffixFormat.Split('$').Count() <= 2)
            {
                newSuffix = suffixFormat.Replace("$", suffix);
            }

            return newSuffix;
        }

        /// <summary>
        /// Returns the rating text for an element and never null. For an instance with a format
        /// parameter, the first instance parameter of that name wins when it is non-empty;
        /// otherwise, and always for types, the first parameter of the element's type that
        /// Common.IsFireRating matches is used. For example, a wall whose format parameter holds EI
        /// 60 returns that even if its type says 60.
        /// </summary>
        internal static string GetParameterValue(Autodesk.Revit.DB.Element e, RevitParameter parameter, RevitParameter formatParam)
        {
            if (null == e)
            {
                throw new ArgumentNullException(nameof(e));
            }

            string value = string.Empty;

            if (!(e is Autodesk.Revit.DB.ElementType) && formatParam != null)
            {
                foreach (Autodesk.Revit.DB.Parameter p in e.Parameters)
                {
                    if (string.Equals(p.Definition.Name, formatParam.ParameterName))
                    {
                        value = p.AsString() ?? string.Empty;
                        break;
                    }
                }
            }

            // An empty format value, like a missing format parameter, falls through to the type's
            // rating.
            if (string.IsNullOrEmpty(value))
            {
                Autodesk.Revit.DB.ElementType elementType;
                if (e is Autodesk.Revit.DB.ElementType)
                {
                    elementType = e as Autodesk.Revit.DB.ElementType;
                }
                else
                {
                    Autodesk.Revit.DB.ElementId id = e.GetTypeId();
                    elementType = e.Document.GetElement(id) as Autodesk.Revit.DB.ElementType;
                }

                foreach (Autodesk.Revit.DB.Parameter param in elementType.Parameters)
                {
                    if (Common.IsFireRating(param, parameter))
                    {
                        value = param.AsString() ?? string.Empty;
                        break;
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// Writes value, with null turned into an empty string, into the first parameter of the
        /// type that Common.IsFireRating matches; a type without such a parameter is left
        /// unchanged. Setting a parameter needs an open transaction, which every caller here
        /// provides.
        /// </summary>
        internal static void SetParameterValue(Autodesk.Revit.DB.ElementType e, RevitParameter parameter, string value)
        {
            if (null == e)
            {
                throw new ArgumentNullException(nameof(e));
            }

            foreach (Autodesk.Revit.DB.Parameter p in e.Parameters)
            {
                if (Common.IsFireRating(p, parameter))
                {
                    p.Set(value ?? string.Empty);
                    break;
                }
            }
        }

        /// <summary>
        /// Retrieves the walls of the document and its linked models, optionally limited to a view and a phase
        /// </summary>
        /// <param name="doc">document</param>
        /// <param name="linkInstance">link instance the document belongs to</param>
        /// <param name="view">view to limit the walls to</param>
        /// <param name="phaseId">phase the walls were created in</param>
        /// <param name="lstConnectedLinkedModels">names of the linked models to include; all when null</param>
        /// <param name="transform">transform of the document</param>
        /// <returns>list of walls</returns>
        private List<RevitWall> GetWalls(Autodesk.Revit.DB.Document doc, Autodesk.Revit.DB.RevitLinkInstance linkInstance, Autodesk.Revit.DB.View view, Autodesk.Revit.DB.ElementId phaseId, List<string> lstConnectedLinkedModels, Autodesk.Revit.DB.Transform transform)
        {
            List<RevitWall> walls = new List<RevitWall>();
            Autodesk.Revit.DB.FilteredElementCollector collector;
            // With a view, host walls come from that view's collector; without one, every wall of
            // doc is considered.
            if (view != null)
            {
                collector = new Autodesk.Revit.DB.FilteredElementCollector(doc, view.Id);
            }
            else
            {
                collector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
            }

            foreach (Autodesk.Revit.DB.Wall wall in collector.OfClass(typeof(Autodesk.Revit.DB.Wall)).Cast<Autodesk.Revit.DB.Wall>().ToList())
            {
                // Walls without a bounding box are skipped.
                if (wall.get_BoundingBox(null) != null)
                {
                    // An invalid phaseId turns the phase filter off; otherwise only walls created
                    // in that phase pass. phaseId must not be null.
                    if (phaseId.Equals(Autodesk.Revit.DB.ElementId.InvalidElementId) || phaseId.Equals(wall.CreatedPhaseId))
                    {
                        // The location curve is mapped through transform, so walls of a link come
                        // out in host coordinates, while host walls are passed Identity.
                        RevitWall revitWall = new RevitWall(wall, linkInstance, Common.TransformCurve((wall.Location as Autodesk.Revit.DB.LocationCurve).Curve, transform), transform);
                        // With a view, a wall whose GetLine for that view returns null is dropped.
                        if (view == null || revitWall.GetLine(view) != null)
                        {
                            walls.Add(revitWall);
                        }
                    }
                }
            }

            // Links come from LinkProjectFunctions.GetLinkInstances for doc and view. A null name
            // list admits every link, and nested calls pass null, so links inside links are always
            // included.
            foreach (Autodesk.Revit.DB.RevitLinkInstance linkedInstance in LinkProjectFunctions.GetLinkInstances(doc, view))
            {
                if (lstConnectedLinkedModels == null || lstConnectedLinkedModels.Contains(linkedInstance.Name))
                {
                    Autodesk.Revit.DB.Document linkedDoc = linkedInstance.GetLinkDocument();
                    if (linkedDoc != null)
                    {
                        Autodesk.Revit.DB.ElementId linkedPhaseId = Autodesk.Revit.DB.ElementId.InvalidElementId;
                        // A host phase is translated to the link's phase through the link type's
                        // phase map; a host phase without a mapped counterpart leaves the link's
                        // walls unfiltered by phase.
                        if (!phaseId.Equals(Autodesk.Revit.DB.ElementId.InvalidElementId))
                        {
                            IDictionary<Autodesk.Revit.DB.ElementId, Autodesk.Revit.DB.ElementId> phaseMap = (doc.GetElement(linkedInstance.GetTypeId()) as Autodesk.Revit.DB.RevitLinkType).GetPhaseMap();
                            if (phaseMap.ContainsKey(phaseId))
                            {
                                linkedPhaseId = phaseMap[phaseId];
                            }
                        }

                        // Linked walls are gathered without a view, using the instance's total
                        // transform, and filtered for visibility in the host view afterwards.
                        List<RevitWall> linkedWalls = this.GetWalls(linkedDoc, linkedInstance, null, linkedPhaseId, null, linkedInstance.GetTotalTransform());
                        if (view == null)
                        {
                            walls.AddRange(linkedWalls);
                        }
                        else if (!view.GetCategoryHidden(view.Document.Settings.Categories.get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_Walls).Id))
                        {
                            // When walls are hidden in the view, no linked wall is added at all.
                            // Otherwise the view's phase is matched by name in the linked
                            // document, and a linked wall counts as visible when its status in
                            // that phase is Existing, New or None, so statuses such as Demolished
                            // or Future are left out.
                            Autodesk.Revit.DB.ElementId viewPhaseId = Autodesk.Revit.DB.ElementId.InvalidElementId;
                            Autodesk.Revit.DB.Parameter viewPhaseParam = view.get_Parameter(Autodesk.Revit.DB.BuiltInParameter.VIEW_PHASE);
                            if (viewPhaseParam != null && viewPhaseParam.HasValue)
                            {
                                Autodesk.Revit.DB.ElementId viewPhaseElementId = viewPhaseParam.AsElementId();
                                Autodesk.Revit.DB.Phase viewPhase = doc.GetElement(viewPhaseElementId) as Autodesk.Revit.DB.Phase;
                                viewPhaseId = this.FindPhaseId(viewPhase.Name, linkedDoc);
                            }

                            foreach (RevitWall linkedWall in linkedWalls)
                            {
                                bool bVisible = true;
                                if (viewPhaseId != Autodesk.Revit.DB.ElementId.InvalidElementId)
                                {
                                    Autodesk.Revit.DB.ElementOnPhaseStatus phaseStatus = linkedWall.Wall.GetPhaseStatus(viewPhaseId);
                                    bVisible = phaseStatus == Autodesk.Revit.DB.ElementOnPhaseStatus.Existing
                                        || phaseStatus == Autodesk.Revit.DB.ElementOnPhaseStatus.New
                                        || phaseStatus == Autodesk.Revit.DB.ElementOnPhaseStatus.None;
                                }

                                // A linked wall must also yield a line in the host view to be
                                // kept.
                                if (bVisible && linkedWall.GetLine(view) != null)
                                {
                                    walls.Add(linkedWall);
                                }
                            }
                        }
                    }
                }
            }

            return walls;
        }

        /// <summary>
        /// Finds the phase with the name supplied in the document
        /// </summary>
        /// <param name="phaseName">phase name</param>
        /// <param name="doc">document</param>
        /// <returns>id of the phase, or the invalid element id when not found</returns>
        public Autodesk.Revit.DB.ElementId FindPhaseId(string phaseName, Autodesk.Revit.DB.Document doc)
        {
            // Phases are matched by exact, case-sensitive name, and the first match wins; the
            // invalid id signals that no phase was found, which GetWalls treats as no phase
            // filter.
            Autodesk.Revit.DB.ElementId phaseId = Autodesk.Revit.DB.ElementId.InvalidElementId;
            Autodesk.Revit.DB.FilteredElementCollector collector = new Autodesk.Revit.DB.FilteredElementCollector(doc);
            collector.OfClass(typeof(Autodesk.Revit.DB.Phase));
            IEnumerable<Autodesk.Revit.DB.Phase> phases = collector.Cast<Autodesk.Revit.DB.Phase>().Where(phase => phase.Name.Equals(phaseName));
            if (phases.Count() > 0)
            {
                phaseId = phases.First().Id;
            }

            return phaseId;
        }
    }
}
