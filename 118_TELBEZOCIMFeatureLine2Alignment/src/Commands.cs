/*
 * Registers the AutoCAD commands that turn a picked Civil 3D feature line into an alignment, and
 * optionally a profile, using choices made in a dialog. The FL2A command does all its work in one
 * transaction. It erases temporary dummy objects left by an earlier run, picks the feature line or
 * reopens the one it kept, shows the dialog and dispatches on the status the dialog returns. Most
 * statuses run a side task, such as picking a site or style or creating, copying or editing a
 * style, label set or design check set, and then queue a command string. The form and feature line
 * stay in fields between runs until ResetState clears them. m_transactionSuccess decides whether
 * the run commits or aborts.
 */
namespace TELBEZO.CIM.FeatureLine2Alignment
{
	/// <summary>
	/// The fields below keep their values from one command call to the next on the same instance,
	/// so one FL2A run can leave state for the next. Terminate clears the form and feature line
	/// when the extension unloads.
	/// </summary>
	public class Commands : Autodesk.AutoCAD.Runtime.IExtensionApplication
	{
		/// <summary>
		/// Tells the label-set and design-check-set helpers whether to create a new named entry,
		/// reuse the one selected in the form, or create a renamed copy of the selected one.
		/// </summary>
		public enum ProcessKind
		{
			New,
			Edit,
			Copy
		}

		/// <summary>
		/// Dialog kept between runs so its selections survive a side task. It is null before the
		/// first run and after ResetState, and CreateAlignment then builds a new one.
		/// </summary>
		private FL2AlignmentForm m_form;

		/// <summary>
		/// Feature line chosen for conversion. While it is non-null, FL2A reopens it from
		/// m_featurelineId instead of prompting again.
		/// </summary>
		private Autodesk.Civil.DatabaseServices.FeatureLine m_featureline;

		/// <summary>
		/// Id kept because an object opened in one transaction must not be used after that
		/// transaction ends, so each run reopens the feature line through this id.
		/// </summary>
		private Autodesk.AutoCAD.DatabaseServices.ObjectId m_featurelineId;

		/// <summary>
		/// Temporary alignment created only to host a style the user is editing. It is Null when
		/// there is none, and the next FL2A run erases it.
		/// </summary>
		private Autodesk.AutoCAD.DatabaseServices.ObjectId m_alignment_dummy;

		/// <summary>
		/// Temporary profile created on the dummy alignment so a profile style can be edited. It is
		/// erased at the start of the next FL2A run the same way.
		/// </summary>
		private Autodesk.AutoCAD.DatabaseServices.ObjectId m_profile_dummy;

		/// <summary>
		/// Set to true at the start of each run. Any label-set or design-check-set dialog the user
		/// cancels sets it to false, so the whole run's transaction is aborted instead of
		/// committed.
		/// </summary>
		private bool m_transactionSuccess;

		/// <summary>
		/// Entry point for FL2A. The order matters: license check, then dummy cleanup, then
		/// feature-line selection, then the dialog, then dispatch, and finally commit or abort of
		/// everything done in between as one unit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Autodesk.AutoCAD.Runtime.CommandMethodAttribute("FL2A")]
		public void CreateAlignment()
		{
			Autodesk.Civil.ApplicationServices.CivilDocument civilDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			// The license check runs before any transaction starts. On failure it shows a message
			// and leaves the drawing untouched.
			try
			{
				Common.CheckLicense();
			}
			catch (System.Exception e)
			{
				Common.ShowError(e, StringTable.StringTable.GetStringFromIndex(940), null);
				
				return;
			}
			
			// One transaction covers the dummy erasure, the selection and every dispatched action,
			// so a single abort rolls all of them back together.
			using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			{
				// Reset on each run because the flag is a field, and a false value from an earlier
				// cancelled dialog would otherwise abort this run.
				m_transactionSuccess = true;
				// Copies of the old dummy ids are taken before they are erased. If the transaction
				// aborts, the erasure is undone and the fields must point at the objects again.
				Autodesk.AutoCAD.DatabaseServices.ObjectId alignmentDummy = m_alignment_dummy;
				Autodesk.AutoCAD.DatabaseServices.ObjectId profileDummy = m_profile_dummy;
				// EraseDummyObject writes Null back through the ref argument, so after these two
				// calls the fields hold Null unless an object could not be opened.
				EraseDummyObject(transaction, ref m_alignment_dummy);
				EraseDummyObject(transaction, ref m_profile_dummy);
				// The first run prompts the user. Later runs, entered after a side task kept the
				// state, reopen the same feature line by id.
				if (m_featureline == null)
				{
					// A cancelled prompt returns null here. The dialog is then skipped and the run
					// just commits the dummy erasure.
					m_featureline = SelectFeatureLine(editor, transaction);
					if (m_featureline != null)
					{
						m_featurelineId = m_featureline.ObjectId;
					}
				}
				else
				{
					// The 'as' cast yields null if the id no longer opens as a FeatureLine, and
					// the dialog block is then skipped.
					m_featureline = transaction.GetObject(m_featurelineId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine;
				}

				if (m_featureline != null)
				{
					// The form is built lazily, and only when there is a feature line to work on.
					if (m_form == null)
					{
						try
						{
						m_form = new FL2AlignmentForm();
					}
						catch (System.Exception e)
						{
						// The message is built from a table format string with the product name
						// and the exception text. The run is aborted and the dummy ids restored,
						// because their erasure is undone by the abort.
						System.Windows.Forms.MessageBox.Show(string.Format(StringTable.StringTable.GetStringFromIndex(994), Common.GetProductName(), e.Message), StringTable.StringTable.GetStringFromIndex(1096), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						transaction.Abort();
						m_alignment_dummy = alignmentDummy;
						m_profile_dummy = profileDummy;
						return;
					}
					}
					// The dialog returns a status naming the action the user chose. The
					// transaction is passed so the form can work with it while it is open.
					FL2AlignmentForm.status status2 = m_form.ShowAlignmentDialog(civilDocument, transaction);
					try
					{
						switch (status2)
						{
						// OK and DrawProfileView both create the alignment. DrawProfileView also
						// queues an extra command string once DrawAlignment has finished.
						case FL2AlignmentForm.status.OK:
						case FL2AlignmentForm.status.DrawProfileView:
							// The status is passed on so DrawAlignment can tell CreatePofile
							// whether a profile view was requested.
							DrawAlignment(civilDocument, transaction, status2);
							if (status2 == FL2AlignmentForm.status.DrawProfileView)
							{
								Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(1134), true, false, false);
							}
							break;
						// The site is created by a queued command. The form and feature line stay
						// in their fields, so a later FL2A reuses them.
						case FL2AlignmentForm.status.CreateNewSite:
							ExecuteCommand(StringTable.StringTable.GetStringFromIndex(1186));
							break;
						case FL2AlignmentForm.status.PickSiteFromDrawing:
							// Pick handlers update the form's selection and then queue a command
							// string. The state is not reset, so the dialog keeps the user's other
							// choices.
							SelectSiteByPick(transaction);
							break;
						// Style handlers can create dummy objects recorded in m_alignment_dummy or
						// m_profile_dummy. The next FL2A run erases them.
						case FL2AlignmentForm.status.CreateNewAlignmentStyle:
							CreateNewAlignmentStyle(transaction);
							break;
						case FL2AlignmentForm.status.CopyCurrentAlignmentStyle:
							CopyCurrenAlignmentStyle(transaction);
							break;
						case FL2AlignmentForm.status.EditCurrentAlignmentStyle:
							EditCurrenAlignmentStyle(transaction);
							break;
						case FL2AlignmentForm.status.PickAlignmentStyleFromDrawing:
							SelectAlignmentStyleByPick(transaction);
							break;
						case FL2AlignmentForm.status.CreateNewProfileStyle:
							ExecuteCommand(StringTable.StringTable.GetStringFromIndex(1210));
							break;
						case FL2AlignmentForm.status.CopyCurrentProfileStyle:
							CopyCurrentProfileStyle(transaction);
							break;
						case FL2AlignmentForm.status.EditCurrentProfileStyle:
							EditCurrentProfileStyle(transaction);
							break;
						case FL2AlignmentForm.status.PickProfileStyleFromDrawing:
							SelectProfileStyleByPick(transaction);
							break;
						// The design-check-set and label-set handlers show a modal editor, and
						// cancelling it clears m_transactionSuccess.
						case FL2AlignmentForm.status.CreateNewDesignCheckSetSet:
							ProcessDesignCheckSet(transaction, ProcessKind.New);
							break;
						case FL2AlignmentForm.status.CopyCurrentDesignCheckSet:
							ProcessDesignCheckSet(transaction, ProcessKind.Copy);
							break;
						case FL2AlignmentForm.status.EditCurrentDesignCheckSet:
							ProcessDesignCheckSet(transaction, ProcessKind.Edit);
							break;
						case FL2AlignmentForm.status.CreateNewProfileLabelSet:
							ProcessProfileLabelSet(transaction, ProcessKind.New);
							break;
						case FL2AlignmentForm.status.CopyCurrentProfileLabelSet:
							ProcessProfileLabelSet(transaction, ProcessKind.Copy);
							break;
						case FL2AlignmentForm.status.EditCurrentProfileLabelSet:
							ProcessProfileLabelSet(transaction, ProcessKind.Edit);
							break;
						case FL2AlignmentForm.status.CreateNewAlignmentLabelSet:
							ProcessAlignmentLabelSet(transaction, ProcessKind.New);
							break;
						case FL2AlignmentForm.status.CopyCurrentAlignmentLabelSet:
							ProcessAlignmentLabelSet(transaction, ProcessKind.Copy);
							break;
						case FL2AlignmentForm.status.EditCurrentAlignmentLabelSet:
							ProcessAlignmentLabelSet(transaction, ProcessKind.Edit);
							break;
						// Cancel clears the form and feature line, so the next FL2A run prompts
						// for a feature line and builds a new dialog.
						case FL2AlignmentForm.status.Cancel:
							ResetState();
							break;
						}
					}
					catch (System.Exception e)
					{
						// Any exception from a handler is shown with the form as owner and the
						// state is cleared. The transaction still commits if m_transactionSuccess
						// is true, keeping whatever the handler finished before the exception.
						Common.ShowError(e, "", m_form);
						ResetState();
					}
				}

				// Commit keeps the new alignment, profile, styles and dummy erasure. Abort rolls
				// them all back.
				if (m_transactionSuccess)
				{
					transaction.Commit();
				}
				else
				{
					transaction.Abort();
					// The abort has undone the dummy erasure, so the fields are pointed back at
					// the objects that still exist.
					m_alignment_dummy = alignmentDummy;
					m_profile_dummy = profileDummy;
				}
			}
		}

		/// <summary>
		/// Does nothing unless a dummy alignment exists. Otherwise it queues a command built from
		/// two table strings through ExecuteCommand.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Autodesk.AutoCAD.Runtime.CommandMethodAttribute("EditNewAlignmentStyle")]
		public void EditNewAlignmentStyle()
		{
			if (m_alignment_dummy.IsNull)
			{
				return;
			}

			ExecuteCommand(StringTable.StringTable.GetStringFromIndex(1250), StringTable.StringTable.GetStringFromIndex(1290));
		}

		/// <summary>
		/// Profile counterpart of EditNewAlignmentStyle. It acts only while m_profile_dummy holds
		/// an id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Autodesk.AutoCAD.Runtime.CommandMethodAttribute("FL2AEditProfileStyle")]
		public void EditProfileStyleCommand()
		{
			if (m_profile_dummy.IsNull)
			{
				return;
			}

			ExecuteCommand(StringTable.StringTable.GetStringFromIndex(1312), StringTable.StringTable.GetStringFromIndex(1348));
		}

		/// <summary>
		/// Looks up a block table entry by name. Any exception from the indexer, such as for a
		/// missing name, is swallowed and ObjectId.Null is returned instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetBlockId(Autodesk.AutoCAD.DatabaseServices.BlockTable blockTable, string text)
		{
			try
			{
				return blockTable[text];
			}
			catch
			{
				return Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			}
		}

		/// <summary>
		/// Reads the layer table in its own open-close transaction on the current document's
		/// database. Unlike GetBlockId, a failed lookup is not caught and the exception reaches the
		/// caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetLayerId(string text)
		{
			Autodesk.AutoCAD.DatabaseServices.Database database = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database;
			using (Autodesk.AutoCAD.DatabaseServices.Transaction transaction = database.TransactionManager.StartOpenCloseTransaction())
			{
				return (transaction.GetObject(database.LayerTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.LayerTable)[text];
			}
		}

		/// <summary>
		/// The collection's name indexer is used directly, so a failed lookup throws to the caller.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetAlignmentStyleId(Autodesk.Civil.ApplicationServices.CivilDocument civilDoc, string name)
		{
			return civilDoc.Styles.AlignmentStyles[name];
		}

		/// <summary>
		/// Same direct name lookup for alignment label set styles. Failures are not caught.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetAlignmentLabelSetStyleId(Autodesk.Civil.ApplicationServices.CivilDocument civilDoc, string name)
		{
			return civilDoc.Styles.LabelSetStyles.AlignmentLabelSetStyles[name];
		}

		/// <summary>
		/// Builds the alignment from the form's selections, fills its properties and geometry,
		/// optionally creates a profile and erases the source feature line, then clears the state.
		/// By Alignment.Create's parameter order (document, name, site, layer, style, label set),
		/// GetAlignmentNameSelection supplies the site name, GetElevationSelection the layer,
		/// GetLabelSelection the style and GetBaseStyleSelection the label set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void DrawAlignment(Autodesk.Civil.ApplicationServices.CivilDocument civilDoc, Autodesk.AutoCAD.DatabaseServices.Transaction transaction, FL2AlignmentForm.status status)
		{
			// The block table is opened for write in the command's transaction.
			Autodesk.AutoCAD.DatabaseServices.BlockTable blockTable = transaction.GetObject(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Database.BlockTableId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.AutoCAD.DatabaseServices.BlockTable;
			GetBlockId(blockTable, m_form.GetAlignmentNameSelection());
			GetLayerId(m_form.GetElevationSelection());
			GetAlignmentStyleId(civilDoc, m_form.GetLabelSelection());
			GetAlignmentLabelSetStyleId(civilDoc, m_form.GetBaseStyleSelection());
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Autodesk.Civil.DatabaseServices.Alignment.Create(civilDoc, m_form.GetUniqueAlignmentName(), m_form.GetAlignmentNameSelection(), m_form.GetElevationSelection(), m_form.GetLabelSelection(), m_form.GetBaseStyleSelection());
			// A Null id from Create skips all filling, but ResetState still runs.
			if (!(objectId == Autodesk.AutoCAD.DatabaseServices.ObjectId.Null))
			{
				Autodesk.Civil.DatabaseServices.Alignment alignment = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Alignment;
				// Properties are set before the geometry is added from the feature line.
				FillAlignment(civilDoc, alignment, m_form);
				// The helper is bound to the new alignment and the kept feature line. The same
				// helper later builds the profile, so both work from one source.
				TELBEZO.CIM.FeatureLine2Alignment.Helpers.FillAlignmentHelper fillAlignmentHelper = new TELBEZO.CIM.FeatureLine2Alignment.Helpers.FillAlignmentHelper(civilDoc, alignment, m_featureline);
				fillAlignmentHelper.AddEntitiesFromFeatureLine(m_form);
				// CreatePofile returns at once unless the form's second option is checked.
				CreatePofile(fillAlignmentHelper, m_form, status == FL2AlignmentForm.status.DrawProfileView);
				// When the first option is checked, the source feature line is erased. It is
				// reopened for write because this run holds it open only for read.
				if (m_form.IsFirstOptionChecked())
				{
					m_featureline = (transaction.GetObject(m_featureline.ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.FeatureLine);
					if (m_featureline != null)
					{
						m_featureline.Erase();
					}
				}
			}

			// Clears the form and feature line, so the next FL2A run starts with a fresh pick.
			ResetState();
		}

		/// <summary>
		/// Clears only the form and the feature line. m_featurelineId and the dummy ids stay as
		/// they are, and the null feature line is what makes the next run prompt again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ResetState()
		{
			m_form = null;
			m_featureline = null;
		}

		/// <summary>
		/// Fills a three-slot format string from the string table. A null middle part becomes an
		/// empty string, so a one-argument ExecuteCommand call leaves that slot empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string executeCommandString(string first, string second, string last)
		{
			string text = second == null ? "" : second;
			return string.Format(StringTable.StringTable.GetStringFromIndex(1376), first, text, last);
		}

		/// <summary>
		/// Builds the command text with a fixed trailing part from the string table and queues it
		/// on the active document. The queued text runs after the current command returns, not
		/// inside it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ExecuteCommand(string first, string second = null)
		{
			Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			string cmdString = executeCommandString(first, second, StringTable.StringTable.GetStringFromIndex(1548));
			mdiActiveDocument.SendStringToExecute(cmdString, true, false, false);
		}

		/// <summary>
		/// Prompts for one entity, limited to FeatureLine or its subclasses, since exact matching
		/// is off. A cancelled prompt gives a Null id, and the method returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.Civil.DatabaseServices.FeatureLine SelectFeatureLine(Autodesk.AutoCAD.EditorInput.Editor editor, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.Civil.DatabaseServices.FeatureLine featureLine = null;
			Autodesk.AutoCAD.EditorInput.PromptEntityOptions promptEntityOptions = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(StringTable.StringTable.GetStringFromIndex(1560));
			promptEntityOptions.SetRejectMessage(StringTable.StringTable.GetStringFromIndex(1606));
			promptEntityOptions.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine), false);
			// The result status is not checked. Any result that carries a Null id, such as a
			// cancel, leaves featureLine null.
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = editor.GetEntity(promptEntityOptions).ObjectId;
			if (!objectId.IsNull)
			{
				featureLine = (transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.FeatureLine);
			}

			return featureLine;
		}

		/// <summary>
		/// Accepts alignments, feature lines and parcels, returned as their common Feature base.
		/// SelectSiteByPick then maps the entity to its site.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.Civil.DatabaseServices.Feature SelectFeature(Autodesk.AutoCAD.EditorInput.Editor editor, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.Civil.DatabaseServices.Feature feature = null;
			Autodesk.AutoCAD.EditorInput.PromptEntityOptions promptEntityOptions = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(StringTable.StringTable.GetStringFromIndex(1674));
			promptEntityOptions.SetRejectMessage(StringTable.StringTable.GetStringFromIndex(1724));
			promptEntityOptions.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Alignment), false);
			promptEntityOptions.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.FeatureLine), false);
			promptEntityOptions.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Parcel), false);
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = editor.GetEntity(promptEntityOptions).ObjectId;
			if (!objectId.IsNull)
			{
				feature = (transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Feature);
			}

			return feature;
		}

		/// <summary>
		/// Prompts for an alignment only. Returns null when the pick gives a Null id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.Civil.DatabaseServices.Alignment SelectAlignment(Autodesk.AutoCAD.EditorInput.Editor editor, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.Civil.DatabaseServices.Alignment alignment = null;
			Autodesk.AutoCAD.EditorInput.PromptEntityOptions promptEntityOptions = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(StringTable.StringTable.GetStringFromIndex(1820));
			promptEntityOptions.SetRejectMessage(StringTable.StringTable.GetStringFromIndex(1860));
			promptEntityOptions.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Alignment), false);
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = editor.GetEntity(promptEntityOptions).ObjectId;
			if (!objectId.IsNull)
			{
				alignment = (transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Alignment);
			}

			return alignment;
		}

		/// <summary>
		/// Prompts for a profile only. Returns null when the pick gives a Null id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.Civil.DatabaseServices.Profile SelectProfile(Autodesk.AutoCAD.EditorInput.Editor editor, Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.Civil.DatabaseServices.Profile profile = null;
			Autodesk.AutoCAD.EditorInput.PromptEntityOptions promptEntityOptions = new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(StringTable.StringTable.GetStringFromIndex(1924));
			promptEntityOptions.SetRejectMessage(StringTable.StringTable.GetStringFromIndex(1960));
			promptEntityOptions.AddAllowedClass(typeof(Autodesk.Civil.DatabaseServices.Profile), false);
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = editor.GetEntity(promptEntityOptions).ObjectId;
			if (!objectId.IsNull)
			{
				profile = (transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Profile);
			}

			return profile;
		}

		/// <summary>
		/// Copies the dialog values onto a new alignment that is open for write. It returns without
		/// changes when either the alignment or the form is null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FillAlignment(Autodesk.Civil.ApplicationServices.CivilDocument civilDoc, Autodesk.Civil.DatabaseServices.Alignment alignment, FL2AlignmentForm form)
		{
			if (alignment == null || form == null)
			{
				return;
			}

			alignment.Description = form.GetAlignmentDescription();
			alignment.ReferencePointStation = form.GetStationValue();
			// One design speed entry is added at the reference point station, with its value taken
			// from GetElevationValue.
			alignment.DesignSpeeds.Add(alignment.ReferencePointStation, form.GetElevationValue());
			alignment.UseDesignSpeed = form.IsStyleOptionChecked();
			alignment.UseDesignCriteriaFile = form.ShouldUseTemplateFile();
			// The criteria file path is set only when use of a criteria file is turned on.
			if (alignment.UseDesignCriteriaFile)
			{
				alignment.CriteriaFileName = form.GetTemplateFilePath();
			}

			alignment.UseDesignCheckSet = form.IsTemplateOptionEnabled();
			// The design check set is looked up by the name from GetLabelStyleSelection, the same
			// getter FindCurrentDesignCheckSet uses. The indexer throws if that name is missing.
			if (alignment.UseDesignCheckSet)
			{
				Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection alignmentDesignCheckSets = civilDoc.Styles.AlignmentDesignCheckSets;
				alignment.DesignCheckSetId = alignmentDesignCheckSets[form.GetLabelStyleSelection()];
			}
		}

		/// <summary>
		/// Returns without changes unless the second option is checked. The drawProfileView
		/// argument is not read here.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreatePofile(TELBEZO.CIM.FeatureLine2Alignment.Helpers.FillAlignmentHelper helper, FL2AlignmentForm form, bool drawProfileView)
		{
			if (helper == null || form == null || !form.IsSecondOptionChecked())
			{
				return;
			}

			// The helper first creates the profile from the form's settings and then builds its
			// geometry from vertices, so the profile exists before it is filled.
			Autodesk.Civil.DatabaseServices.Profile profile = helper.CreateProfile(form);
			helper.BuildProfileFromVertices(profile, form);
		}

		/// <summary>
		/// Adds a new alignment style with a unique name and hands it to EditAlignmentStyle. It
		/// does nothing when no form exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CreateNewAlignmentStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			string text = StringTable.StringTable.GetStringFromIndex(2020);
			if (m_form == null)
			{
				return;
			}

			Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			Autodesk.Civil.DatabaseServices.Styles.AlignmentStyleCollection alignment_styles = activeDocument.Styles.AlignmentStyles;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			try
			{
				// A lookup of a missing name throws, and that exception is swallowed, so a Null id
				// here means the base name is free.
				objectId = alignment_styles[text];
			}
			catch
			{
			}
			string text2 = text;
			int num = alignment_styles.Count;
			// When the base name is taken, the current style count is appended. With 5 styles the
			// first try is the base name plus "5".
			if (!objectId.IsNull)
			{
				text2 = text + num;
			}

			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId2 = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			// Each failed Add bumps the counter and retries, up to 100 tries. If the base name was
			// free but Add still fails with 5 styles, the next try is the base name plus "6".
			for (int i = 0; i < 100; i++)
			{
				try
				{
					objectId2 = alignment_styles.Add(text2);
				}
				catch
				{
					num++;
					text2 = text + num;
					continue;
				}

				break;
			}

			// The new style is opened for write and then handed to EditAlignmentStyle, which
			// builds a dummy alignment that uses it.
			Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle alignmentStyle = transaction.GetObject(objectId2, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle;
			EditAlignmentStyle(transaction, alignmentStyle);
		}

		/// <summary>
		/// Opens the style named by GetLabelSelection, the style slot of Alignment.Create, and
		/// routes it through EditAlignmentStyle.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void EditCurrenAlignmentStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId id = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.AlignmentStyles[m_form.GetLabelSelection()];
			Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle style = transaction.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle;
			EditAlignmentStyle(transaction, style);
		}

		/// <summary>
		/// Creates a copy of the selected alignment style, named with the original name, a table
		/// string and the current long time string. If Add fails, the id stays Null and nothing
		/// more happens.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyCurrenAlignmentStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.Civil.DatabaseServices.Styles.AlignmentStyleCollection alignmentStyles = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.AlignmentStyles;
			Autodesk.AutoCAD.DatabaseServices.ObjectId id = alignmentStyles[m_form.GetLabelSelection()];
			Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle alignmentStyle = transaction.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle;
			string name = alignmentStyle.Name + StringTable.StringTable.GetStringFromIndex(2062) + System.DateTime.Now.ToLongTimeString();
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			try
			{
				objectId = alignmentStyles.Add(name);
			}
			catch
			{
			}
			if (objectId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
			{
				Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle alignmentStyle2 = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle;
				// Only the marker styles and EnableRadiusSnap listed here are copied from the
				// original. Other settings of the new style are not taken from it.
				alignmentStyle2.BeginPointMarkerStyle = alignmentStyle.BeginPointMarkerStyle;
				alignmentStyle2.CompoundCurveIntersectPointMarkerStyle = alignmentStyle.CompoundCurveIntersectPointMarkerStyle;
				alignmentStyle2.CurveLineIntersectPointMarkerStyle = alignmentStyle.CurveLineIntersectPointMarkerStyle;
				alignmentStyle2.CurveSpiralIntersectPointMarkerStyle = alignmentStyle.CurveSpiralIntersectPointMarkerStyle;
				alignmentStyle2.EnableRadiusSnap = alignmentStyle.EnableRadiusSnap;
				alignmentStyle2.EndPointMarkerStyle = alignmentStyle.EndPointMarkerStyle;
				alignmentStyle2.IntersectionPointMarkerStyle = alignmentStyle.IntersectionPointMarkerStyle;
				alignmentStyle2.LineCurveIntersectPointMarkerStyle = alignmentStyle.LineCurveIntersectPointMarkerStyle;
				alignmentStyle2.LineSpiralIntersectPointMarkerStyle = alignmentStyle.LineSpiralIntersectPointMarkerStyle;
				alignmentStyle2.MidPointMarkerStyle = alignmentStyle.MidPointMarkerStyle;
				alignmentStyle2.ReverseCurveIntersectPointMarkerStyle = alignmentStyle.ReverseCurveIntersectPointMarkerStyle;
				alignmentStyle2.ReverseSpiralIntersectPointMarkerStyle = alignmentStyle.ReverseSpiralIntersectPointMarkerStyle;
				alignmentStyle2.SpiralCurveIntersectPointMarkerStyle = alignmentStyle.SpiralCurveIntersectPointMarkerStyle;
				alignmentStyle2.SpiralLineIntersectPointMarkerStyle = alignmentStyle.SpiralLineIntersectPointMarkerStyle;
				alignmentStyle2.SpiralSpiralIntersectPointMarkerStyle = alignmentStyle.SpiralSpiralIntersectPointMarkerStyle;
				alignmentStyle2.StationReferencePointMarkerStyle = alignmentStyle.StationReferencePointMarkerStyle;
				alignmentStyle2.ThroughPointMarkerStyle = alignmentStyle.ThroughPointMarkerStyle;
				// The copy is then edited through a dummy alignment, just as a new style is.
				EditAlignmentStyle(transaction, alignmentStyle2);
			}
		}

		/// <summary>
		/// Creates a dummy alignment, named with a table string and the time, that uses the given
		/// style and the form's other selections. A failed Create is swallowed and leaves
		/// m_alignment_dummy unchanged. A command string is queued either way, and the next FL2A
		/// run erases the dummy.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void EditAlignmentStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Styles.AlignmentStyle style)
		{
			string text = StringTable.StringTable.GetStringFromIndex(2078);
			Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			string newObjectName = text + System.DateTime.Now.ToLongTimeString();
			try
			{
				m_alignment_dummy = Autodesk.Civil.DatabaseServices.Alignment.Create(activeDocument, newObjectName, m_form.GetAlignmentNameSelection(), m_form.GetElevationSelection(), style.Name, m_form.GetBaseStyleSelection());
			}
			catch
			{
			}
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2114), true, false, false);
		}

		/// <summary>
		/// Lets the user pick an alignment and copies its style name into the form's style
		/// selection. The command string is queued even when nothing was picked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SelectAlignmentStyleByPick(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			Autodesk.Civil.DatabaseServices.Alignment alignment = SelectAlignment(editor, transaction);
			if (alignment != null)
			{
				m_form.SetLabelSelection(alignment.StyleName);
			}

			mdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2162), true, false, false);
		}

		/// <summary>
		/// Opens the profile style named by GetProfileStyleSelection and routes it through
		/// EditProfileStyle.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void EditCurrentProfileStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId id = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.ProfileStyles[m_form.GetProfileStyleSelection()];
			Autodesk.Civil.DatabaseServices.Styles.ProfileStyle style = transaction.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ProfileStyle;
			EditProfileStyle(transaction, style);
		}

		/// <summary>
		/// Profile counterpart of CopyCurrenAlignmentStyle. It uses the same name pattern, and a
		/// failed Add makes it do nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CopyCurrentProfileStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.Civil.DatabaseServices.Styles.ProfileStyleCollection profileStyles = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.Styles.ProfileStyles;
			Autodesk.AutoCAD.DatabaseServices.ObjectId id = profileStyles[m_form.GetProfileStyleSelection()];
			Autodesk.Civil.DatabaseServices.Styles.ProfileStyle profileStyle = transaction.GetObject(id, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ProfileStyle;
			string name = profileStyle.Name + StringTable.StringTable.GetStringFromIndex(2062) + System.DateTime.Now.ToLongTimeString();
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			try
			{
				objectId = profileStyles.Add(name);
			}
			catch
			{
			}
			if (objectId != Autodesk.AutoCAD.DatabaseServices.ObjectId.Null)
			{
				Autodesk.Civil.DatabaseServices.Styles.ProfileStyle profileStyle2 = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.ProfileStyle;
				// Only these marker styles and the 3D tessellation distance are copied to the new
				// style.
				profileStyle2.BeginPointMarkerStyle = profileStyle.BeginPointMarkerStyle;
				profileStyle2.ChainTessellationDistance3D = profileStyle.ChainTessellationDistance3D;
				profileStyle2.EndPointMarkerStyle = profileStyle.EndPointMarkerStyle;
				profileStyle2.HighPointMarkerStyle = profileStyle.HighPointMarkerStyle;
				profileStyle2.LowPointMarkerStyle = profileStyle.LowPointMarkerStyle;
				profileStyle2.ProfileMarkerSectionViewMarkerStyle = profileStyle.ProfileMarkerSectionViewMarkerStyle;
				profileStyle2.VIntersectionPointMarkerStyle = profileStyle.VIntersectionPointMarkerStyle;
				profileStyle2.VReverseCurveIntersectPointMarkerStyle = profileStyle.VReverseCurveIntersectPointMarkerStyle;
				profileStyle2.VTangentCurveIntersectPointMarkerStyle = profileStyle.VTangentCurveIntersectPointMarkerStyle;
				EditProfileStyle(transaction, profileStyle2);
			}
		}

		/// <summary>
		/// Lets the user pick a profile and copies its style name into the form's profile style
		/// selection. The command string is queued even when nothing was picked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SelectProfileStyleByPick(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			Autodesk.Civil.DatabaseServices.Profile profile = SelectProfile(editor, transaction);
			if (profile != null)
			{
				m_form.SetProfileStyleSelection(profile.StyleName);
			}

			mdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2162), true, false, false);
		}

		/// <summary>
		/// A profile needs an alignment, so this first creates a dummy alignment from the form's
		/// selections and then a dummy profile on it that uses the given style. Both ids are stored
		/// so the next FL2A run erases both objects. It does nothing when no form exists.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void EditProfileStyle(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, Autodesk.Civil.DatabaseServices.Styles.ProfileStyle style)
		{
			string text = StringTable.StringTable.GetStringFromIndex(2078);
			string text2 = StringTable.StringTable.GetStringFromIndex(2176);
			if (m_form == null)
			{
				return;
			}

			Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			// The dummy alignment name is reused as the alignment argument of CreateByLayout,
			// which ties the profile to the alignment just created.
			string text3 = text + System.DateTime.Now.ToLongTimeString();
			try
			{
				m_alignment_dummy = Autodesk.Civil.DatabaseServices.Alignment.Create(activeDocument, text3, m_form.GetAlignmentNameSelection(), m_form.GetElevationSelection(), m_form.GetLabelSelection(), m_form.GetBaseStyleSelection());
			}
			catch
			{
			}
			try
			{
				// By CreateByLayout's parameter order, text2 is the profile name, the form's layer
				// and label set selections fill the other slots, and the style comes from the
				// passed profile style.
				m_profile_dummy = Autodesk.Civil.DatabaseServices.Profile.CreateByLayout(text2, activeDocument, text3, m_form.GetElevationSelection(), style.Name, m_form.GetLabelSetSelection());
				transaction.GetObject(m_profile_dummy, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
			}
			catch
			{
			}
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2208), true, false, false);
		}

		/// <summary>
		/// Erases the object behind a dummy id and writes Null back through the ref argument, so
		/// the caller's field is cleared. A Null id is a no-op, and an object that opens as null
		/// keeps its id.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected void EraseDummyObject(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ref Autodesk.AutoCAD.DatabaseServices.ObjectId dummyObjectId)
		{
			if (!dummyObjectId.IsNull)
			{
				Autodesk.AutoCAD.DatabaseServices.DBObject dBObject = transaction.GetObject(dummyObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite);
				if (dBObject != null)
				{
					dBObject.Erase();
					dummyObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
				}
			}
		}

		/// <summary>
		/// Maps a picked alignment, feature line or parcel to the name of the site that contains
		/// it, and writes that name into the form's site selection.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SelectSiteByPick(Autodesk.AutoCAD.DatabaseServices.Transaction transaction)
		{
			Autodesk.AutoCAD.ApplicationServices.Document mdiActiveDocument = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			Autodesk.AutoCAD.EditorInput.Editor editor = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor;
			Autodesk.Civil.DatabaseServices.Feature feature = SelectFeature(editor, transaction);
			if (feature != null)
			{
				Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection siteIds = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument.GetSiteIds();
				string siteName = "";
				// The first site that lists the picked object wins. A parcel matches neither
				// branch, so the name stays empty.
				foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId item in siteIds)
				{
					Autodesk.Civil.DatabaseServices.Site site = transaction.GetObject(item, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Site;
					// An alignment is checked only against alignment ids. The continue skips the
					// feature-line test, which cannot match an alignment anyway.
					if (feature is Autodesk.Civil.DatabaseServices.Alignment)
					{
						if (!site.GetAlignmentIds().Contains(feature.ObjectId))
						{
							continue;
						}

						siteName = site.Name;
						break;
					}

					if (feature is Autodesk.Civil.DatabaseServices.FeatureLine && site.GetFeatureLineIds().Contains(feature.ObjectId))
					{
						siteName = site.Name;
						break;
					}
				}

				// An empty name is written when no site was found, for example for a parcel or an
				// object that belongs to no site.
				m_form.SetAlignmentNameSelection(siteName);
			}

			mdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2162), true, false, false);
		}

		/// <summary>
		/// Gets a new, the current or a copied alignment label set according to kind, opens it for
		/// write and shows the label set editor on it. When no id comes back, the editor is
		/// skipped, but the command string is still queued.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ProcessAlignmentLabelSet(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ProcessKind kind)
		{
			Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection alignmentLabelSetStyles = activeDocument.Styles.LabelSetStyles.AlignmentLabelSetStyles;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = GetAlignmentLabelSetId(kind, alignmentLabelSetStyles);
			if (!objectId.IsNull)
			{
				Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle baseStyle = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle;
				// For Copy, the new set and the one selected in the form are passed to
				// Extenders.CopyItems before the editor opens.
				if (kind == ProcessKind.Copy)
				{
					Autodesk.AutoCAD.DatabaseServices.ObjectId objectId2 = FindCurrentAlignmentLabelSet(alignmentLabelSetStyles);
					if (!objectId2.IsNull)
					{
						// ObjectId.GetObject opens through the top transaction, which here is the
						// FL2A transaction.
						Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle alignmentLabelSetStyle = objectId2.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle;
						TELBEZO.CIM.FeatureLine2Alignment.Helpers.Extenders.CopyItems(baseStyle, alignmentLabelSetStyle);
					}
				}

				// Cancelling the editor marks the run as failed, so CreateAlignment aborts and the
				// set just created or copied is rolled back.
				if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new NewLabelSetForm(activeDocument, baseStyle)) == System.Windows.Forms.DialogResult.Cancel)
				{
					m_transactionSuccess = false;
				}
			}

			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2162), true, false, false);
		}

		/// <summary>
		/// Picks the create, find or copy helper for the given kind. Any other value returns Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetAlignmentLabelSetId(ProcessKind kind, Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			switch (kind)
			{
			case ProcessKind.New:
				result = CreateAlignmentLabelSet(list);
				break;
			case ProcessKind.Edit:
				result = FindCurrentAlignmentLabelSet(list);
				break;
			case ProcessKind.Copy:
				result = CopyAlignmentLabelSet(list);
				break;
			}

			return result;
		}

		/// <summary>
		/// Adds an alignment label set with a base name from the string table. If that name exists,
		/// the current count is appended once; for example, with 3 sets the name is the base plus
		/// "3". A single Add is tried, and its failure returns Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId CreateAlignmentLabelSet(Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			string text = StringTable.StringTable.GetStringFromIndex(2254);
			Autodesk.AutoCAD.DatabaseServices.ObjectId id = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			try
			{
				id = list[text];
			}
			catch
			{
			}
			if (!id.IsNull)
			{
				text += list.Count.ToString();
			}

			try
			{
				result = list.Add(text);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Looks up the set named by GetBaseStyleSelection, the label set slot of Alignment.Create.
		/// A missing name gives Null instead of an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId FindCurrentAlignmentLabelSet(Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			string name = m_form.GetBaseStyleSelection();
			try
			{
				result = list[name];
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Adds a copy named with the current set's name, a table string and the time. Null is
		/// returned if there is no current set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId CopyAlignmentLabelSet(Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = FindCurrentAlignmentLabelSet(list);
			if (objectId.IsNull)
			{
				return result;
			}

			Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle alignmentLabelSetStyle = objectId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.AlignmentLabelSetStyle;
			if (alignmentLabelSetStyle == null)
			{
				return result;
			}

			string text = alignmentLabelSetStyle.Name + StringTable.StringTable.GetStringFromIndex(2062) + System.DateTime.Now.ToLongTimeString();
			try
			{
				result = list.Add(text);
			}
			catch
			{
			}
			int num = 0;
			// If the first Add failed, it tries the same name with 1, 2 and so on appended, up to
			// 100, so there are at most 101 tries in all. The loop stops at the first success.
			while (result.IsNull && num < 100)
			{
				num++;
				try
				{
					result = list.Add(text + num);
					// The suffix is kept on text only after a successful Add, so each retry
					// appends one number to the unsuffixed name.
					text += num;
				}
				catch
				{
					continue;
				}

				break;
			}

			return result;
		}

		/// <summary>
		/// Profile label set counterpart of ProcessAlignmentLabelSet. Cancelling the editor clears
		/// m_transactionSuccess so the run is aborted, and the command string is queued either way.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ProcessProfileLabelSet(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ProcessKind kind)
		{
			Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection profileLabelSetStyles = activeDocument.Styles.LabelSetStyles.ProfileLabelSetStyles;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = GetProfileLabelSetId(kind, profileLabelSetStyles);
			if (!objectId.IsNull)
			{
				Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle baseStyle = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle;
				if (kind == ProcessKind.Copy)
				{
					Autodesk.AutoCAD.DatabaseServices.ObjectId objectId2 = FindCurrentProfileLabelSet(profileLabelSetStyles);
					if (!objectId2.IsNull)
					{
						Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle profileLabelSetStyle = objectId2.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle;
						// For Copy, the new set and the selected set are passed to
						// Extenders.CopyItems before the editor opens.
						TELBEZO.CIM.FeatureLine2Alignment.Helpers.Extenders.CopyItems(baseStyle, profileLabelSetStyle);
					}
				}

				if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new NewProfileLabelSetForm(activeDocument, baseStyle)) == System.Windows.Forms.DialogResult.Cancel)
				{
					m_transactionSuccess = false;
				}
			}

			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2162), true, false, false);
		}

		/// <summary>
		/// Picks the create, find or copy helper for profile label sets. Any other kind returns
		/// Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetProfileLabelSetId(ProcessKind kind, Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			switch (kind)
			{
			case ProcessKind.New:
				result = CreateProfileLabelSet(list);
				break;
			case ProcessKind.Edit:
				result = FindCurrentProfileLabelSet(list);
				break;
			case ProcessKind.Copy:
				result = CopyProfileLabelSet(list);
				break;
			}

			return result;
		}

		/// <summary>
		/// Same naming rule as CreateAlignmentLabelSet, with its own base name. If the name is
		/// taken, the count is appended once and a single Add is tried.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId CreateProfileLabelSet(Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			string text = StringTable.StringTable.GetStringFromIndex(2304);
			Autodesk.AutoCAD.DatabaseServices.ObjectId id = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			try
			{
				id = list[text];
			}
			catch
			{
			}
			if (!id.IsNull)
			{
				text += list.Count.ToString();
			}

			try
			{
				result = list.Add(text);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Looks up the set named by GetLabelSetSelection, the same value passed as the label set
		/// to Profile.CreateByLayout. A missing name gives Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId FindCurrentProfileLabelSet(Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			string name = m_form.GetLabelSetSelection();
			try
			{
				result = list[name];
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Copy with the name, table string and time pattern, then numbered retries from 1 to 100
		/// while Add keeps failing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId CopyProfileLabelSet(Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyleCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = FindCurrentProfileLabelSet(list);
			if (objectId.IsNull)
			{
				return result;
			}

			Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle profileLabelSetStyle = objectId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.ProfileLabelSetStyle;
			if (profileLabelSetStyle == null)
			{
				return result;
			}

			string text = profileLabelSetStyle.Name + StringTable.StringTable.GetStringFromIndex(2062) + System.DateTime.Now.ToLongTimeString();
			try
			{
				result = list.Add(text);
			}
			catch
			{
			}
			int num = 0;
			while (result.IsNull && num < 100)
			{
				num++;
				try
				{
					result = list.Add(text + num);
					text += num;
				}
				catch
				{
					continue;
				}

				break;
			}

			return result;
		}

		/// <summary>
		/// Design check set counterpart of the label-set flow. It creates, finds or copies a set,
		/// shows the design criteria editor on it, and marks the run failed if the editor is
		/// cancelled.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ProcessDesignCheckSet(Autodesk.AutoCAD.DatabaseServices.Transaction transaction, ProcessKind kind)
		{
			Autodesk.Civil.ApplicationServices.CivilDocument activeDocument = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
			Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection alignmentDesignCheckSets = activeDocument.Styles.AlignmentDesignCheckSets;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = GetDesignCheckSetId(kind, alignmentDesignCheckSets);
			if (!objectId.IsNull)
			{
				Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet baseStyle = transaction.GetObject(objectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForWrite) as Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet;
				if (kind == ProcessKind.Copy)
				{
					Autodesk.AutoCAD.DatabaseServices.ObjectId objectId2 = FindCurrentDesignCheckSet(alignmentDesignCheckSets);
					if (!objectId2.IsNull)
					{
						Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet alignmentDesignCheckSet = objectId2.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet;
						// For Copy, the new set and the selected set are passed to
						// Extenders.CopyItems before the editor opens.
						TELBEZO.CIM.FeatureLine2Alignment.Helpers.Extenders.CopyItems(baseStyle, alignmentDesignCheckSet);
					}
				}

				if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new NewDesignCriteriaSet(activeDocument, baseStyle)) == System.Windows.Forms.DialogResult.Cancel)
				{
					m_transactionSuccess = false;
				}
			}

			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(StringTable.StringTable.GetStringFromIndex(2162), true, false, false);
		}

		/// <summary>
		/// Picks the create, find or copy helper for design check sets. Any other kind returns
		/// Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId GetDesignCheckSetId(ProcessKind kind, Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			switch (kind)
			{
			case ProcessKind.New:
				result = CreateDesignCheckSet(list);
				break;
			case ProcessKind.Edit:
				result = FindCurrentDesignCheckSet(list);
				break;
			case ProcessKind.Copy:
				result = CopyDesignCheckSet(list);
				break;
			}

			return result;
		}

		/// <summary>
		/// Adds a design check set with a table base name. If the name is taken, the current count
		/// is appended once, and a failed Add returns Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId CreateDesignCheckSet(Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			string name = StringTable.StringTable.GetStringFromIndex(2350);
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			try
			{
				objectId = list[name];
			}
			catch
			{
			}
			if (!objectId.IsNull)
			{
				name += list.Count.ToString();
			}

			try
			{
				result = list.Add(name);
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Uses GetLabelStyleSelection, the same name FillAlignment assigns as the alignment's
		/// design check set. A missing name gives Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId FindCurrentDesignCheckSet(Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			string name = m_form.GetLabelStyleSelection();
			try
			{
				result = list[name];
			}
			catch
			{
			}
			return result;
		}

		/// <summary>
		/// Copy with the name, table string and time pattern. If Add fails, it retries with 1 to
		/// 100 appended and returns the first id that succeeds, or Null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Autodesk.AutoCAD.DatabaseServices.ObjectId CopyDesignCheckSet(Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSetCollection list)
		{
			Autodesk.AutoCAD.DatabaseServices.ObjectId result = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			Autodesk.AutoCAD.DatabaseServices.ObjectId objectId = FindCurrentDesignCheckSet(list);
			if (objectId.IsNull)
			{
				return result;
			}

			Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet alignmentDesignCheckSet = objectId.GetObject(Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead) as Autodesk.Civil.DatabaseServices.Styles.AlignmentDesignCheckSet;
			if (alignmentDesignCheckSet == null)
			{
				return result;
			}

			string text = alignmentDesignCheckSet.Name + StringTable.StringTable.GetStringFromIndex(2062) + System.DateTime.Now.ToLongTimeString();
			try
			{
				result = list.Add(text);
			}
			catch
			{
			}
			int num = 0;
			while (result.IsNull && num < 100)
			{
				num++;
				try
				{
					result = list.Add(text + num);
					text += num;
				}
				catch
				{
					continue;
				}

				break;
			}

			return result;
		}

		/// <summary>
		/// Nothing is prepared at load time. All state is set up by the constructor and by the
		/// first FL2A run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Initialize()
		{
		}

		/// <summary>
		/// Drops the kept form and feature line on unload. Dummy ids are left as they are.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Terminate()
		{
			ResetState();
		}

		/// <summary>
		/// Both dummy ids start as Null, so the first FL2A run has nothing to erase and the two
		/// edit commands do nothing.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Commands()
		{
			m_alignment_dummy = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
			m_profile_dummy = Autodesk.AutoCAD.DatabaseServices.ObjectId.Null;
		}
	}
}
