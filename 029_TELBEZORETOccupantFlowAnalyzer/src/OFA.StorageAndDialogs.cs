using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.DB.Plumbing;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using TELBEZO.Util.CommonDialogs;
using TELBEZO.Util.LoggingTools;
using SpreadsheetGear;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
	/// <summary>
	/// A class that instantiates globally for holding settings and other information used, and made reference to, throughout the assembly's code.
	/// </summary>
	internal static partial class OFA
	{
		// Methods

		/// <summary>
		/// Gets the Occupant-Flow-Analyzer data from an element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>An OFA Path Data object.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static OFAPathData GetOFADataFromElement(Element element)
		{
			// Stays null when the schema is missing or the element holds no valid entity, so
			// callers must check for null.
			OFAPathData curData = null;

			// Get the Schema using its name
			Schema schema = OFA.GetSchemaByName(Strings.OFA_SchemaName, element);

			// If it's found and has a valid GUID
			if (schema != null && schema.GUID != Guid.Empty)
			{
				// Get the data from the element
				Entity dataEntity = element.GetEntity(schema);

				// If the entity is found, set the Element ID
				if (dataEntity != null && dataEntity.IsValid())
				{
					// Only the ElementId field is read; the field name must match the one used
					// when the schema is built in GetSchema.
					curData = new OFAPathData()
					{
						ElementId = dataEntity.Get<ElementId>(schema.GetField(Strings.OFA_DataName))
					};
				}
			}

			return curData;
		}
		/// <summary>
		/// When needed, use this function for retrieving the Schema is used for storing data in the drawings; otherwise it is created.
		/// </summary>
		/// <returns>Schema</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Schema GetSchema()
		{
			// The schema is located by its name.
			Schema schema = OFA.GetSchemaByName(Strings.OFA_SchemaName);

			// If the schema is not found, then setup the schema.
			if (schema == null)
			{
				// A fresh random GUID is made each time the schema is created, so the schema is
				// found by name, never by GUID. Renaming Strings.OFA_SchemaName makes existing
				// data unreachable and leads to a new schema.
				SchemaBuilder builder = new SchemaBuilder(Guid.NewGuid());
				builder.SetReadAccessLevel(AccessLevel.Public);
				builder.SetWriteAccessLevel(AccessLevel.Public);

				builder.AddSimpleField(Strings.OFA_DataName, typeof(ElementId)).SetDocumentation(Strings.OFA_SchemaDescription);

				builder.SetSchemaName(Strings.OFA_SchemaName);

				// Schema creation changes the document's storage; callers may need to run this
				// inside whatever context the Revit API requires for that.
				schema = builder.Finish();
			}

			// If after the setup the schema is still not valid, hope that it will be in the next update to the add-in.
			if (schema == null)
			{
				throw new FieldAccessException(Strings.OFA_SchemaError);
			}
			return schema;
		}
		/// <summary>
		/// Gets a schema by its name.
		/// </summary>
		/// <param name="schemaName">Name of the schema.</param>
		/// <param name="element">The element whose data is read, or null for any.</param>
		/// <returns>A schema if found; <see langword="null"/> if not.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Schema GetSchemaByName(string schemaName, Element element = null)
		{
			Schema outSchema = null;
			// ListSchemas covers every schema in memory, including those from other add-ins, so
			// of the exact, case-sensitive name matches the one that has an entity on element is
			// preferred, else the first one.
			foreach (Schema schema in Schema.ListSchemas())
			{
				if (schema.SchemaName.Equals(schemaName, StringComparison.InvariantCulture))
				{
					if (outSchema == null)
					{
						outSchema = schema;
					}

					if (element == null || element.GetEntity(schema)?.IsValid() == true)
					{
						outSchema = schema;
						break;
					}
				}
			}
			return outSchema;
		}
		/// <summary>
		/// Show Task-Dialog
		/// </summary>
		/// <param name="severity">The severity.</param>
		/// <param name="title">The title.</param>
		/// <param name="instruction">The main instruction.</param>
		/// <param name="details">Any detailed information to be expanded a bit.</param>
		/// <param name="namedElements">If any named elements are involved, set them here so they're added to the ds.</param>
		/// <param name="surroundWithSpacers">If set to <see langword="true"/>, a command link for selecting the listed elements is added.</param>
		/// <returns>The result of the task-dialog result.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TaskDialogResult ShowTaskDialog(SeverityLevel severity, string title, string instruction, string details = "", IEnumerable<INamedElement> namedElements = null, bool surroundWithSpacers = false)
		{
			// A Yes/No question whose default is Yes; Yes is also returned without showing
			// anything once messages are turned off.
			TaskDialogResult result = ShowTaskDialog(severity, true, TaskDialogResult.Yes, title, instruction, Strings.Text_CancelChoice, details, TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No, namedElements, surroundWithSpacers);
			return result;
		}
		/// <summary>
		/// Show Task-Dialog
		/// </summary>
		/// <param name="title">The title.</param>
		/// <param name="instruction">The main instruction.</param>
		/// <param name="details">Any detailed information to be expanded a bit.</param>
		/// <param name="namedElements">If any named elements are involved, set them here so they're added to the ds.</param>
		/// <param name="surroundWithSpacers">If set to <see langword="true"/>, a command link for selecting the listed elements is added.</param>
		/// <returns>The result of the task-dialog result.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TaskDialogResult ShowTaskDialogWithoutLogging(string title, string instruction, string details = "", IEnumerable<INamedElement> namedElements = null, bool surroundWithSpacers = false)
		{
			// Always shown regardless of the user setting and without the "do not show" checkbox,
			// but still logged, at Error severity.
			TaskDialogResult result = ShowTaskDialog(SeverityLevel.Error, false, TaskDialogResult.Ok, title, instruction, String.Empty, details, TaskDialogCommonButtons.Ok, namedElements, surroundWithSpacers);
			return result;
		}
		/// <summary>
		/// Show Task-Dialog
		/// </summary>
		/// <param name="severity">The severity.</param>
		/// <param name="title">The title.</param>
		/// <param name="instruction">The main instruction.</param>
		/// <param name="details">Any detailed information to be expanded a bit.</param>
		/// <param name="namedElements">If any named elements are involved, set them here so they're added to the ds.</param>
		/// <param name="surroundWithSpacers">If set to <see langword="true"/>, a command link for selecting the listed elements is added.</param>
		/// <returns>The result of the task-dialog result.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TaskDialogResult ShowTaskDialogWithoutInstruction(SeverityLevel severity, string title, string instruction, string details = "", IEnumerable<INamedElement> namedElements = null, bool surroundWithSpacers = false)
		{
			// Ok-only message that the user may silence; once silenced it returns Ok.
			TaskDialogResult result = ShowTaskDialog(severity, true, TaskDialogResult.Ok, title, instruction, String.Empty, details, TaskDialogCommonButtons.Ok, namedElements, surroundWithSpacers);
			return result;
		}
		/// <summary>
		/// Show Task-Dialog
		/// </summary>
		/// <param name="severity">The severity.</param>
		/// <param name="questioningYes">If set to <see langword="true"/>, the dialog is only shown while messages during the process are allowed, and the user may turn them off.</param>
		/// <param name="defaultChoice">The default-choice.</param>
		/// <param name="title">The title.</param>
		/// <param name="instruction">The main instruction.</param>
		/// <param name="question">The question.</param>
		/// <param name="content">Any detailed information to be expanded a bit.</param>
		/// <param name="commonButtons">The common buttons.</param>
		/// <param name="namedElements">If any named elements are involved, set them here so they're added to the ds.</param>
		/// <param name="surroundWithSpacers">If set to <see langword="true"/>, a command link for selecting the listed elements is added.</param>
		/// <returns>The result of the task-dialog result.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static TaskDialogResult ShowTaskDialog(SeverityLevel severity, bool questioningYes, TaskDialogResult defaultChoice, string title, string instruction, string question, string content = "", TaskDialogCommonButtons commonButtons = TaskDialogCommonButtons.Ok, IEnumerable<INamedElement> namedElements = null, bool surroundWithSpacers = false)
		{
			TaskDialogResult result;
			if (namedElements != null && namedElements.Count() > 0)
			{
				foreach (INamedElement namedElement in namedElements)
				{
					// One log entry per named element, so a message about N elements adds N events
					// to the counts. With no elements it adds a single entry.
					EventLogFunctions?.AddEvent(severity, instruction + Strings.Text_For + namedElement.Name, String.Empty, content);
				}
			}
			else
			{
				EventLogFunctions?.AddEvent(severity, instruction, String.Empty, content);
			}

			result = defaultChoice;
			// With questioningYes false the dialog is always shown; with it true, it is shown only
			// while the user setting allows messages during the process. When skipped, the caller
			// gets defaultChoice as if the user had picked it.
			if (!questioningYes || UserSettings.Constants().ShowMessagesDuringProcess)
			{
				TaskDialog taskDialog = new TaskDialog(title)
				{
					MainInstruction = instruction + (String.IsNullOrWhiteSpace(question) ? String.Empty : Environment.NewLine + question),
					MainContent = content,
					CommonButtons = commonButtons,
					MainIcon = TaskDialogIcon.TaskDialogIconWarning,
				};

				// Showing some expanded content.
				if (namedElements != null && namedElements.Count() > 0)
				{
					taskDialog.ExpandedContent = Strings.Text_Details;
					int processedAmount = 0;
					foreach (INamedElement namedElement in namedElements)
					{
						// The check runs before the increment, so indexes 0 to 10 are listed (11
						// names) and the 12th triggers the summary. With 15 elements, 11 names are
						// shown, then the "and others" line with 15 - 11 = 4.
						if (processedAmount > 10)
						{
							// namedElements is enumerated several times (Count and foreach), so a
							// lazy sequence is re-evaluated each time and should give the same
							// items on each pass.
							taskDialog.ExpandedContent += Environment.NewLine + String.Format(Strings.Text_AndXOthers, namedElements.Count() - processedAmount);
							break;
						}
						else
						{
							taskDialog.ExpandedContent += Environment.NewLine + namedElement.Name;
						}
						processedAmount++;
					}

					if (surroundWithSpacers)
					{
						// Only a command link is added here; any selecting of the listed elements
						// depends on how the caller handles the returned result.
						taskDialog.AddCommandLink(TaskDialogCommandLinkId.CommandLink1, Strings.Button_SelectElements, Strings.Text_SelectElementsListedHere);
					}
				}

				if (questioningYes)
				{
					taskDialog.VerificationText = Strings.Text_DoNotShowMessageDuringProcess;
				}

				result = taskDialog.Show();
				// The "do not show" checkbox is honoured only when the user also chose the default
				// answer, so choosing the other answer leaves messages on. The setting then holds
				// for every later questioning dialog.
				if (questioningYes && result == defaultChoice && taskDialog.WasVerificationChecked())
				{
					UserSettings.Constants().ShowMessagesDuringProcess = false;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Begins the event logging.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginningEventLogging()
		{
			// Replaces any earlier logger, so counts and logged events start again from zero at
			// each call.
			EventLogFunctions = new EventLoggingDSFunctions(Common.GetAccountDataAccess(), true, false, false);
		}
		/// <summary>
		/// Shows the event log.
		/// </summary>
		/// <param name="owner">The owner.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DisplayEventLog(System.Windows.Forms.Form owner)
		{
			// Does nothing if logging was never begun.
			if (EventLogFunctions != null)
			{
				ReportViewerSettings reportSettings = new ReportViewerSettings(EventLogFunctions.EventLoggingDS, String.Empty, true, null, null, false);
				frmEventLoggingDSReport report = new frmEventLoggingDSReport(Common.GetAccountDataAccess(), reportSettings);
				report.ShowDialog(owner);
			}
		}
		/// <summary>
		/// Gets the count of errors.
		/// </summary>
		/// <value>The count of errors.</value>
		internal static int ErrorCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads 0 when logging has not begun or the data set is missing.
				return EventLogFunctions?.EventLoggingDS?.GetEventCount(SeverityLevel.Error) ?? 0;
			}
		}
		/// <summary>
		/// Gets the count of warnings.
		/// </summary>
		/// <value>The count of warnings.</value>
		internal static int WarningCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return EventLogFunctions?.EventLoggingDS?.GetEventCount(SeverityLevel.Warning) ?? 0;
			}
		}
    }
}
