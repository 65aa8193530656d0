/*
 * Business-layer wrappers for project path records and document-project queries, each passing the
 * connection string straight to a repository. Every method awaits its repository call
 * (UpsertProjectPath awaits up to two) inside a try block, logs only the exception message through
 * LogMessage, and returns a preset default. A caller therefore gets false or an empty list both
 * when nothing matched and when the call threw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TELBEZO.PAL.BLL;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using System.Linq.Expressions;
using TELBEZO.PAL.Utils;


namespace TELBEZO.PAL.BLL
{
	public partial class ProjectAdminBLL : IProjectAdminBLL
	{
		/// <summary>
		/// Wraps the single model in a one-element array so the bulk AddAsync serves both
		/// overloads. The cast to IGenericDataRepository&lt;ProjectPath&gt; happens inside the try,
		/// so a failed cast is logged and yields false.
		/// </summary>
		public async Task<bool> InsertAsync(string connectionString, ProjectPath projectModel)
		{
			bool recordsInserted = false;
			try
			{
				recordsInserted = await ((IGenericDataRepository<ProjectPath>)this.projectModelRepository).AddAsync(connectionString, new[] { projectModel });

			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return recordsInserted;
		}

		public async Task<bool> InsertAsync(string connectionString, List<ProjectPath> projectModels)
		{
			bool recordsInserted = false;
			try
			{
				// A null projectModels makes ToArray throw ArgumentNullException, which is caught
				// here, so the method returns false.
				recordsInserted = await ((IGenericDataRepository<ProjectPath>)this.projectModelRepository).AddAsync(connectionString, projectModels.ToArray());


			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return recordsInserted;
		}

		public async Task<bool> AddProjectPath(string connectionString, int id, string path, int userId)
		{
			bool wasAdded = false;
			try
			{
				wasAdded = await projectModelRepository.AddProjectPathAsync(connectionString, id, path, userId);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}

			return wasAdded;
		}

		/// <summary>
		/// Chooses insert or update from an in-use check for the path within the company. If the
		/// check throws, neither write runs and false is returned.
		/// </summary>
		public async Task<bool> UpsertProjectPath(string connectionString, int companyID, string path, int id, int userId)
		{
			bool wasInserted = false;
			try
			{
				var isInUse = await GetProjectModel_IsProjectPathInUseAsync(connectionString, companyID, path);
				if (!isInUse)
				{
					// The add call takes id but no companyID. The update call below locates the
					// row by companyID and path.
					wasInserted = await projectModelRepository.AddProjectPathAsync(connectionString, id, path, userId);
				}
				else
				{
					// The result variable keeps its name but holds the update result on this
					// branch.
					wasInserted = await projectModelRepository.UpdateProjectPathAsync(connectionString, companyID, path, id, userId);
				}
			}
			catch (Exception ex)
			{
				this.LogMessage(ex.Message);
			}

			return wasInserted;
		}

		public async Task<bool> RemoveById(string connectionString, int id)
		{
			bool recordsRemoved = false;
			try
			{
				recordsRemoved = await projectModelRepository.RemoveByIdAsync(connectionString, id);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return recordsRemoved;
		}


		/// <summary>
		/// The result starts as false, so a lookup error reads the same as "not in use".
		/// </summary>
		public async Task<bool> Get_IsProjectPathInUse(string connectionString, int companyID, string projectPath)
		{
			bool isProjectPathInUse = false;
			try
			{
				isProjectPathInUse = await projectModelRepository.Get_IsProjectPathInUseAsync(connectionString, companyID, projectPath);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return isProjectPathInUse;
		}

		public async Task<List<QryDocumentProject>> Get_NoProject(string connectionString, int companyID)
		{
			// The list is created empty before the call, so a thrown exception returns an empty
			// list rather than null.
			var conflictingProjects = new List<QryDocumentProject>();
			try
			{
				conflictingProjects = await qryDocumentProjectRepository.Get_NoProjectAsync(connectionString, companyID);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return conflictingProjects;
		}

		public async Task<List<QryDocumentProject>> Get_MappedProjectPathsFromLogDocSessions(string connectionString, int companyID)
		{
			var mappedPaths = new List<QryDocumentProject>();
			try
			{
				// Like the other query wrappers below, this forwards companyID unchanged and
				// returns the repository's list as is.
				mappedPaths = await qryDocumentProjectRepository.Get_MappedProjectPathsFromLogDocSessionsAsync(connectionString, companyID);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return mappedPaths;
		}

		public async Task<List<QryDocumentProject>> Get_UnmatchedProjectIds(string connectionString, int companyID)
		{
			var unmatchedProjectsIds = new List<QryDocumentProject>();
			try
			{
				unmatchedProjectsIds = await qryDocumentProjectRepository.Get_UnmatchedProjectIdsAsync(connectionString, companyID);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return unmatchedProjectsIds;
		}

		public async Task<List<QryDocumentProject>> Get_ConflictingProjectIds(string connectionString, int companyID)
		{
			var conflictingProjectIds = new List<QryDocumentProject>();
			try
			{
				conflictingProjectIds = await qryDocumentProjectRepository.Get_ConflictingProjectIdsAsync(connectionString, companyID);
			}
			catch (Exception ex)
			{

				this.LogMessage(ex.Message);
			}
			return conflictingProjectIds;
		}
	}

}
