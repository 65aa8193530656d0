/*
 * Replaces parameters in an open Revit family document with definitions from a shared parameters
 * file, and forwards requests to change parameter metadata to ApplyParameterChanges.
 * ReplaceParamsWithSharedParams checks its inputs and resolves each requested current name to a
 * FamilyParameter. It drops requests whose new name is already used, then points the application
 * at the given shared parameters file for the duration of the work. It walks every group and
 * definition in that file and hands each match to ReplaceParameterDefinition, which swaps one
 * parameter inside a SubTransaction and reports failure only through its out message. Results go
 * into caller-supplied string lists and the event log, and the application's original shared
 * parameters file setting is restored in a finally block.
 */
#pragma warning disable 1591
/* file: ParameterFunctions.cs */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using TELBEZO.Revit.FamilyUtilsData;
using TELBEZO.Util.LoggingTools;
namespace TELBEZO.Revit.FamilyUtils
{
	/// <summary>
	/// Provides functions for replacing or updating parameter definition data.
	/// </summary>
	public partial class ParameterFunctions
	{
		/// <summary>
		/// Replaces the family parameters named in the ReplaceParams rows with same-named or
		/// renamed definitions from the shared parameters file, and optionally auto-replaces any
		/// family parameter whose name and type match a file definition. Outcomes are appended to
		/// the three caller-owned lists. No Transaction is opened here, so the modifying calls
		/// depend on one already being active on the family document.
		/// </summary>
		private void ReplaceParamsWithSharedParams(string sharedParametersFilePath, TELBEZO.Revit.FamilyUtilsData.ReplaceWithSharedParamsDS paramsToReplace, global::Autodesk.Revit.DB.Document familyDocument, List<string> parameterNamesReplaced, 
System.Collections.Generic.List<string> parameterNamesNotReplaced, 
List<string> parameterNamesNotInFamily, 
TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf = null, bool logOnlyErrors = false)
		{
			string message = string.Empty;
			// Every event logged by this method carries this source tag and, except in the final
			// catch, the family name.
			var eventSource = @"ReplaceParametersWithSharedParameterFile";
			if (elf == null)
			{
				// A missing logger is replaced by one that logs all events and shows a message box
				// whenever an event is posted.
				elf = new TELBEZO.Util.LoggingTools.EventLoggingDSFunctions(GetType().Assembly, logAllEvents: true, captureMessageBoxText: true, displayMessageBoxOnEventLogPost: true);
			}
			new ParameterFunctions().ValidateFamilyDocument(familyDocument, elf, logValidationStartEvent: true);
			// Only the file name without extension is kept, so an unsaved family with an empty
			// PathName yields an empty name.
			string familyName = Path.GetFileNameWithoutExtension(familyDocument.PathName);
			if (paramsToReplace == null)
			{
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, @"The parameter list to replace with a shared parameters file list is null.  No parameters will be replaced.", eventSource, familyName);
				throw new ArgumentNullException(@"The parameter list to replace with a shared parameters file list is null.");
			}
			// Returns quietly when there are no explicit rows and auto-replace is off. Because
			// this happens before the output lists are checked, null lists are accepted in that
			// case.
			if (paramsToReplace.ReplaceParams.Rows.Count == 0 && 
(paramsToReplace.Global.Rows.Count == 0 || !paramsToReplace.Global[0].AutoReplaceAll)
)
			{
				return;
			}
			if (parameterNamesReplaced == null)
			{
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, @"The parametersNamesReplaced list provided is null.  No parameter names that were replaced will be logged.", eventSource, familyName);
				throw new ArgumentNullException(@"The parametersNamesReplaced list provided is null.");
			}
			if (parameterNamesNotReplaced == null)
			{
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, @"The parametersNamesNotReplaced list provided is null.  No parameter names that were not replaced will be logged.", eventSource, familyName);
				throw new ArgumentNullException(@"The parametersNamesNotReplaced list provided is null.");
			}
			if (parameterNamesNotInFamily == null)
			{
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, @"The parametersNamesNotInFamily list provided is null.  No parameter names that were not found in the Revit family document will be logged.", eventSource, familyName);
				throw new ArgumentNullException(@"The parametersNamesNotInFamily list provided is null.");
			}
			// Only the first Global row decides auto-replace; further rows are ignored.
			bool autoReplaceAll = false;
			if (paramsToReplace.Global.Rows.Count > 0)
			{
				autoReplaceAll = paramsToReplace.Global[0].AutoReplaceAll;
			}
			Autodesk.Revit.DB.DefinitionFile definitionFile = null;
			global::Autodesk.Revit.ApplicationServices.Application application = familyDocument.Application;
			global::Autodesk.Revit.DB.FamilyManager familyManager = familyDocument.FamilyManager;
			string originalSharedParametersFile = string.Empty;
			bool isSameSharedParametersFile = false;
			// Keyed by the parameter's actual definition name. Two rows naming the same current
			// parameter make Add throw ArgumentException, which is not caught in this loop.
			SortedList<string, global::Autodesk.Revit.DB.FamilyParameter> parametersToReplace = new SortedList<string, global::Autodesk.Revit.DB.FamilyParameter>();
			global::Autodesk.Revit.DB.FamilyParameter familyParameter = null;
			foreach (var replaceRow in paramsToReplace.ReplaceParams)
			{
				try
				{
					familyParameter = familyManager.get_Parameter(replaceRow.CurrentName);
				}
				catch (Exception ex)
				{
					message = string.Format(@"Shared parameter for {0} could not be replaced with the shared parameter {1}, because {2} could not be accessed properly.  Detailed error: {3}", replaceRow.CurrentName, replaceRow.NewName, replaceRow.CurrentName, ex.Message);
					parameterNamesNotReplaced.Add(message);
					message = string.Format(@"Error while processing parameter {0}.  Detailed error: {1}", replaceRow.CurrentName, ex.Message);
					elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
				}
				// A name that get_Parameter does not resolve is recorded as not replaced, and is
				// logged as a warning only when not limited to errors.
				if (familyParameter != null)
				{
					parametersToReplace.Add(familyParameter.Definition.Name, familyParameter);
				}
				else
				{
					message = string.Format(@"Shared parameter for {0} could not be replaced with the shared parameter {1}, because {2} not find in the family document.", replaceRow.CurrentName, replaceRow.NewName, replaceRow.CurrentName);
					parameterNamesNotReplaced.Add(message);
					if (!logOnlyErrors)
					{
						message = string.Format(@"The parameter {0} was not found in the family document.", replaceRow.CurrentName);
						elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Warning, message, eventSource, familyName);
					}
				}
			}
			// Stops before the shared parameters file is touched when nothing was resolved and
			// auto-replace is off.
			if (parametersToReplace.Count == 0)
			{
				if (paramsToReplace.Global.Rows.Count == 0 || !paramsToReplace.Global[0].AutoReplaceAll)
				{
					return;
				}
			}
			// Walks backwards so that RemoveAt(i) only shifts entries already visited. With 3
			// entries, removing index 2 leaves indexes 0 and 1 unchanged for the next steps.
			for (int i = parametersToReplace.Count - 1; i >= 0; i--)
			{
				global::Autodesk.Revit.DB.FamilyParameter currentParameter = parametersToReplace.Values[i];
				var row = paramsToReplace.ReplaceParams.FindByCurrentParamName(currentParameter.Definition.Name);
				// A row that keeps the same name is not checked here; ReplaceParameterDefinition
				// handles that case with a temporary rename.
				if (row.CurrentName != row.NewName)
				{
					try
					{
						familyParameter = familyManager.get_Parameter(row.NewName);
					}
					catch (Exception ex)
					{
						message = string.Format(@"Shared parameter for {0} could not be replaced with the shared parameter {1}, because {2} could not be accessed properly.  Detailed error: {3}", row.CurrentName, row.NewName, row.NewName, ex.Message);
						parameterNamesNotReplaced.Add(message);
						message = string.Format(@"Error while processing parameter {0}.  Detailed error: {1}", row.NewName, ex.Message);
						elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
					}
					// The new name already belongs to another family parameter, so this request is
					// dropped and logged as an error.
					if (familyParameter != null)
					{
						message = string.Format(@"Shared parameter for {0} cannot be replaced with the shared parameter {1}, because the parameter already used in the family.", row.CurrentName, row.NewName, row.NewName);
						parameterNamesNotReplaced.Add(message);
						elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
						parametersToReplace.RemoveAt(i);
					}
				}
			}
			// Same early exit as before, now applied after the conflicting requests have been
			// pruned.
			if (parametersToReplace.Count == 0)
			{
				if (paramsToReplace.Global.Rows.Count == 0 || !paramsToReplace.Global[0].AutoReplaceAll)
				{
					return;
				}
			}
			// The path is validated only once there is confirmed work, so an empty path is
			// harmless when nothing needs replacing.
			if (string.IsNullOrEmpty(sharedParametersFilePath))
			{
				message = @"No path is specified to a shared parameters file.  The list of parameter definitions cannot be replaced.";
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
				throw new ArgumentNullException(@"Shared parameter file path is null or an empty string.");
			}
			if (!File.Exists(sharedParametersFilePath))
			{
				message = string.Format(@"The shared parameter file ""{0}"" does not exist.  The list of parameter definitions cannot be replaced.", sharedParametersFilePath);
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
				throw new FileNotFoundException(message, sharedParametersFilePath);
			}
			try
			{
				originalSharedParametersFile = application.SharedParametersFilename;
				// Paths are compared case-insensitively through ToLower, so the same file spelled
				// in a different case is not switched and is not restored later.
				if (originalSharedParametersFile.ToLower() == sharedParametersFilePath.ToLower())
				{
					isSameSharedParametersFile = true;
				}
				else
				{
					application.SharedParametersFilename = sharedParametersFilePath;
				}
				definitionFile = application.OpenSharedParameterFile();
				string errorMessage = string.Empty;
				List<TELBEZO.Revit.FamilyUtilsData.ReplaceWithSharedParamsDS.ReplaceParamsRow> matchingRows = new List<TELBEZO.Revit.FamilyUtilsData.ReplaceWithSharedParamsDS.ReplaceParamsRow>();
				List<ExternalDefinition> replacedDefinitions = new List<ExternalDefinition>();
				foreach (global::Autodesk.Revit.DB.DefinitionGroup group in definitionFile.Groups)
				{
					foreach (global::Autodesk.Revit.DB.ExternalDefinition definition in group.Definitions)
					{
						string definitionName = definition.Name;
						matchingRows.Clear();
						// Row matching on NewName is exact and case-sensitive, and several rows
						// may target the same definition.
						foreach (var candidateRow in paramsToReplace.ReplaceParams)
						{
							if (candidateRow.NewName == definitionName)
							{
								matchingRows.Add(candidateRow);
							}
						}
						foreach (var matchingRow in matchingRows)
						{
							// A row is acted on only while its current parameter is still pending.
							// Rows that were never resolved or were pruned are skipped here.
							if (parametersToReplace.ContainsKey(matchingRow.CurrentName))
							{
								global::Autodesk.Revit.DB.FamilyParameter parameterToReplace = parametersToReplace[matchingRow.CurrentName];
								ReplaceParameterDefinition(familyDocument, parameterToReplace, definition, out errorMessage);
								if (string.IsNullOrWhiteSpace(errorMessage))
								{
									replacedDefinitions.Add(definition);
									parameterNamesReplaced.Add(matchingRow.CurrentName + " to " + matchingRow.NewName);
									if (!logOnlyErrors)
									{
										message = string.Format(@"Parameter replacement:   {0} to {1}:  Parameter replacement succeeded.", matchingRow.CurrentName, matchingRow.NewName);
										elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Low, message, eventSource, familyName);
									}

								}
								else
								{
									parameterNamesNotReplaced.Add(matchingRow.CurrentName + " to " + matchingRow.NewName + "\n  ---  " + errorMessage);
									message = string.Format(@"Parameter replacement:   {0} to {1}:  Parameter replacement failed.  The detailed error was:  {2}", matchingRow.CurrentName, matchingRow.NewName, errorMessage);
									elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
								}
								// The entry is removed after both success and failure, so each
								// parameter is attempted at most once. Whatever remains afterwards
								// had no definition of its new name in the file.
								parametersToReplace.Remove(matchingRow.CurrentName);
							}
						}
					}
				}
				// Despite its name, parameterNamesNotInFamily receives the NewName of each request
				// whose definition was missing from the shared parameters file.
				if (parametersToReplace.Count > 0)
				{
					TELBEZO.Revit.FamilyUtilsData.ReplaceWithSharedParamsDS.ReplaceParamsRow notFoundRow = null;
					foreach (global::Autodesk.Revit.DB.FamilyParameter remainingParameter in parametersToReplace.Values)
					{
						notFoundRow = paramsToReplace.ReplaceParams.FindByCurrentParamName(remainingParameter.Definition.Name);
						if (notFoundRow != null)
						{
							parameterNamesNotInFamily.Add(notFoundRow.NewName);
							message = string.Format(@"Shared parameter of name {0} was not found in the shared parameter file", notFoundRow.NewName);
							elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
						}
					}
				}
				// The auto-replace pass compares every family and shared parameter against every
				// file definition. It requires an exact, case-sensitive name match and an equal
				// ParameterType.
				if (autoReplaceAll)
				{
					List<global::Autodesk.Revit.DB.FamilyParameter> familyParameters = new List<global::Autodesk.Revit.DB.FamilyParameter>();
					List<global::Autodesk.Revit.DB.FamilyParameter> replacedParameters = new List<global::Autodesk.Revit.DB.FamilyParameter>();
					new ParameterFunctions().GetParameters(familyDocument, ParameterDefinitionTypes.Family | ParameterDefinitionTypes.Shared, (List<string>)null, out familyParameters);
					foreach (global::Autodesk.Revit.DB.DefinitionGroup group in definitionFile.Groups)
					{
						// Stops early once every collected family parameter has been replaced.
						if (replacedParameters.Count == familyParameters.Count)
						{
							break;
						}
						foreach (global::Autodesk.Revit.DB.ExternalDefinition definition in group.Definitions)
						{
							if (replacedParameters.Count == familyParameters.Count)
							{
								break;
							}
							foreach (global::Autodesk.Revit.DB.FamilyParameter parameter in familyParameters)
							{
								// A definition already applied, either explicitly above or earlier
								// in this pass, ends the parameter loop so the next definition is
								// tried.
								if (replacedDefinitions.Contains(definition))
								{
									break;
								}
								if (!replacedParameters.Contains(parameter))
								{
									bool sameParameterType = false;
									if (definition.ParameterType == parameter.Definition.ParameterType)
									{
										sameParameterType = true;
									}
									// The single & evaluates both bools; the result is the same as
									// with &&.
									if (definition.Name.Equals(parameter.Definition.Name, StringComparison.InvariantCulture) & sameParameterType)
									{
										// A shared parameter whose GUID already equals the
										// definition's GUID is already bound to it and is left
										// alone.
										if (parameter.IsShared)
										{
											Guid guid = parameter.GUID;
											if (definition.GUID.ToString() == parameter.GUID.ToString())
											{
												continue;
											}
										}
										ReplaceParameterDefinition(familyDocument, parameter, definition, out errorMessage);
										if (string.IsNullOrWhiteSpace(errorMessage))
										{
											replacedDefinitions.Add(definition);
											replacedParameters.Add(parameter);
											parameterNamesReplaced.Add(definition.Name);
											if (!logOnlyErrors)
											{
												message = string.Format(@"Parameter replacement:   {0} to {1}:  Parameter replacement succeeded.", definition.Name, definition.Name);
												elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Low, message, eventSource, familyName);
											}
										}
										else
										{
											parameterNamesNotReplaced.Add(parameter.Definition.Name + " to " + definition.Name + "\n  ---  " + errorMessage);
											message = string.Format(@"Parameter replacement:   {0} to {1}:  Parameter replacement failed.  The detailed error was:  {2}", definition.Name, definition.Name, errorMessage);
											elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, familyName);
										}
									}
								}
							}
						}
					}
				}
				// Returning inside the try still runs the finally block that restores the original
				// shared parameters file.
				return;
			}
			catch (Exception ex)
			{
				// The stack trace is passed where the family name normally goes, and the exception
				// is then rethrown to the caller.
				message = string.Format(@"Error replacing currently opened family's parameters with shared parameters.  Detailed error is:  {0}", ex.Message);
				elf.AddEventForCurrentUserAndComputer((TELBEZO.Util.LoggingTools.SeverityLevel?)SeverityLevel.Error, message, eventSource, ex.StackTrace);
				throw ex;
			}
			finally
			{
				// Restores the application's file setting only if it was switched, and reopens
				// that file only if it still exists. Errors from reopening are discarded so they
				// cannot replace an exception already in flight.
				if (!isSameSharedParametersFile)
				{
					application.SharedParametersFilename = originalSharedParametersFile;
					try
					{
						if (File.Exists(originalSharedParametersFile))
						{
							application.OpenSharedParameterFile();
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Swaps one family parameter for an external definition and never throws. An empty
		/// errorMessage means success, which callers test with IsNullOrWhiteSpace.
		/// </summary>
		private void ReplaceParameterDefinition(global::Autodesk.Revit.DB.Document familyDocument, global::Autodesk.Revit.DB.FamilyParameter familyParameter, global::Autodesk.Revit.DB.ExternalDefinition newDefinition, out string errorMessage)
		{
			ParameterDefinitionTypes parameterDefinitionType = ParameterDefinitionTypes.Unknown;
			string temporaryName = string.Empty;
			errorMessage = string.Empty;
			global::Autodesk.Revit.DB.SubTransaction subTransaction = null;
			try
			{
				try
				{
					// If the kind cannot be determined it stays Unknown. A same-name swap then
					// ends in the default branch below.
					parameterDefinitionType = GetParameterDefinitionType(familyParameter);
				}
				catch (System.Exception)
				{
				}
				global::Autodesk.Revit.DB.FamilyParameter parameterToReplace = null;
				bool canReplace = true;
				subTransaction = null;
				// When the names are equal, the existing parameter is first moved to a
				// 32-character hex name built from a new GUID. This frees the name for the
				// incoming definition.
				if (familyParameter.Definition.Name == newDefinition.Name)
				{
					temporaryName = System.Guid.NewGuid().ToString().Replace(@"-", string.Empty);
					try
					{
						subTransaction = new global::Autodesk.Revit.DB.SubTransaction(familyDocument);
						subTransaction.Start();
						switch (parameterDefinitionType)
						{
							case TELBEZO.Revit.FamilyUtilsData.ParameterDefinitionTypes.Family:
								{
									// A plain family parameter is renamed in place and then
									// replaced itself.
									familyDocument.FamilyManager.RenameParameter(familyParameter, temporaryName);
									parameterToReplace = familyParameter;
									break;
								}
							case TELBEZO.Revit.FamilyUtilsData.ParameterDefinitionTypes.BuiltIn:
							case TELBEZO.Revit.FamilyUtilsData.ParameterDefinitionTypes.Shared:
								{
									// For built-in and shared kinds, the code replaces the
									// parameter with a family parameter under the temporary name,
									// keeping its group and instance setting. The returned
									// parameter is the one replaced next.
									parameterToReplace = familyDocument.FamilyManager.ReplaceParameter(familyParameter, temporaryName, familyParameter.Definition.ParameterGroup, familyParameter.IsInstance);
									break;
								}
							default:
								{
									// An unrecognised kind cancels the rename and skips the
									// replacement.
									errorMessage = "The parameter type \"" + parameterDefinitionType.ToString() + "\" is not valid for a family document parameter.";
									canReplace = false;
									subTransaction.RollBack();
									subTransaction = null;
									break;
								}
						}
					}
					catch (System.Exception ex)
					{
						errorMessage = "Error trying to rename the family parameter.  Detailed error:  " + ex.Message;
						canReplace = false;
						subTransaction.RollBack();
						subTransaction = null;
					}
				}
				else
				{
					// When the names differ, no SubTransaction is opened, so the replacement runs
					// directly under the caller's transaction.
					parameterToReplace = familyParameter;
				}
				if (canReplace)
				{
					try
					{
						// Keeps the group and instance or type setting of the parameter being
						// replaced.
						familyDocument.FamilyManager.ReplaceParameter(parameterToReplace, newDefinition, parameterToReplace.Definition.ParameterGroup, parameterToReplace.IsInstance);
						if (subTransaction != null)
						{
							// Commits only on the rename path. A failed replacement instead rolls
							// back, undoing the temporary rename so the parameter keeps its
							// original name.
							subTransaction.Commit();
							subTransaction = null;
						}
					}
					catch (System.Exception ex)
					{
						errorMessage = "Error trying to replace family parameter with parameter from shared parameter file.  Detailed error:  " + ex.Message;
						if (subTransaction != null)
						{
							subTransaction.RollBack();
							subTransaction = null;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// Catches anything else, such as a failing rollback, so the method still reports
				// through errorMessage.
				errorMessage = "Error trying to commit replace family parameter with parameter from shared parameter file.  Detailed error:  " + ex.Message;
			}
		}
		/// <summary>
		/// Change some metadata on Revit family document parameters, including Type parameters, Instance parameters, and Builtin paremeters.
		/// </summary>
		/// <param name="parametersToChange">The family document metadata changes to make.  the TargetParamName, LabelName, IsInstance, IsReportingParameter, DisplayUnits, 
		/// AllowVariesAcrossGroup and ParameterGroupName DataColumns determine which ParameterDefinition metadata items will be changed.</param>
		/// <param name="openedFamilyDocument">The open Revit family document to change parameter metadata in.</param>
		/// <param name="anyChangesMade">A reference boolean that will be set to true if any parameter changes are made.</param>
		/// <param name="elf">The logging component to use for logging.  Must not be null to log anything.</param>
		/// <param name="allowExceptions">If set to true, and an exception does occur, the exception is re-thrown.  If set to false, and an exception occurs, it is ignored.</param>
		/// <param name="logOnlyErrors">true if only parameter errors should be logged.  false if all parameter acions should be logged.  Defaults to false.</param>
		public void ChangeParameters(TELBEZO.Revit.FamilyUtilsData.ChangeParamsDS parametersToChange, global::Autodesk.Revit.DB.Document openedFamilyDocument, global::Autodesk.Revit.ApplicationServices.Application revitApplication, ref bool anyChangesMade, TELBEZO.Util.LoggingTools.EventLoggingDSFunctions elf, bool allowExceptions, bool logOnlyErrors = false)
		{
			// This overload requires a logger and throws when none is given, before any work is
			// done.
			if (elf == null)
			{
				throw new ArgumentNullException(@"The event logging component provided was null.");
			}
			try
			{
				List<string> namesChanged = new List<string>();
				List<string> namesNotChanged = new List<string>();
				// The name lists are local, so callers of this overload only learn whether
				// something changed, not which parameters changed.
				ApplyParameterChanges(parametersToChange, openedFamilyDocument, namesChanged, namesNotChanged, revitApplication, elf, logOnlyErrors);
				if (namesChanged.Count > 0)
				{
					// anyChangesMade is only ever set to true, never cleared, so the caller's
					// incoming value stands when nothing changed.
					anyChangesMade = true;
				}
			}
			catch (Exception)
			{
				// Any exception from ApplyParameterChanges, including invalid input, is discarded
				// unless allowExceptions is true.
				if (allowExceptions)
				{
					throw;
				}
			}
		}
		/// <summary>
		/// Change some meta data on Revit family document parameters.  This method is deprecated.  Use ChangeParameters(TELBEZO.Revit.FamilyUtilsData.ChangeParamsDS, Autodesk.Revit.DB.Document, Autodesk.Revit.ApplicationServices.Application)
		/// </summary>
		/// <param name="parametersToChange">The family document metadata changes to make.  the TargetParamName, LabelName, IsInstance, IsReportingParameter, DisplayUnits, 
		/// AllowVariesAcrossGroup and ParameterGroupName DataColumns determine which ParameterDefinition metadata items will be changed.</param>
		/// <param name="openedFamilyDocument">The open Revit family document to change parameter metadata in.</param>
		/// <param name="parameterNamesChanged">A reference to a System.Collections.Generic.List string object that will be populated with the names of parameters successfully changed.</param>
		/// <param name="parameterNamesNotChanged">A reference to a System.Collections.Generic.List string object that will be populated with the names of parameters not changed.</param>
		[Obsolete(@"This method is obsolete, and exists for backwards compatibility.  The overload requiring a logging component is preferred.", false)]
		public void ChangeParameters(TELBEZO.Revit.FamilyUtilsData.ChangeParamsDS parametersToChange, global::Autodesk.Revit.DB.Document openedFamilyDocument, List<string> parameterNamesChanged, List<string> parameterNamesNotChanged, global::Autodesk.Revit.ApplicationServices.Application revitApplication)
		{
			// Passes a null logger and logs all actions rather than errors only. The caller's
			// lists receive the changed and unchanged names.
			ApplyParameterChanges(parametersToChange, openedFamilyDocument, parameterNamesChanged, parameterNamesNotChanged, revitApplication, null, false);
		}
	}
}
