/*
 * Passes project path, document, project-file, snapshot and log-doc-session requests to the
 * data-access object _oIProjectAccDAL, handing over the caller's connection string with every
 * call. The class holds no other state here, and no call needs another to run first. Methods
 * follow one of two patterns. Unguarded ones, and the first lookup (which rethrows), let
 * data-layer exceptions reach the caller. Guarded ones catch the exception, format it and return
 * the value they were seeded with: an empty list, false or -1.
 */
using AutoMapper;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Models;
using TELBEZO.PAL.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class ProjectAdminBLL : IProjectAdminBLL
    {
        /// <summary>
        /// Rethrows when the data call throws, so callers can tell a failure from a path that
        /// matches nothing.
        /// </summary>
        public async Task<IList<ProjectPath>> GetProjectModel_ByProjectIdAndProjectPathAsync(string connectionString, int? projectId, string projectPath)
        {

            // Seeded empty before the data call.
            var result = new List<ProjectPath>();

            try
            {

                // The seeded list is replaced by whatever the data layer returns, so a null from
                // the data layer is returned as null.
                result = await _oIProjectAccDAL.GetProjectModel_ByProjectIdAndProjectPathAsync(connectionString, projectId, projectPath);

            }
            catch (Exception ex)
            {
                // The formatted text stays local; the exception is rethrown to the caller.
                string exceptionMessage = FormatException(ex);
                throw;
            }

            // Reached only when the data call completed, because the catch block always rethrows.
            return result;


        }

        /// <summary>
        /// Has no try block, so an exception from the data layer reaches the caller instead of
        /// becoming false.
        /// </summary>
        public async Task<bool> AddProjectModelAsync(string connectionString, ProjectPath projectModel)
        {
            var result = await _oIProjectAccDAL.AddProjectModelAsync(connectionString, projectModel);
            return result;

        }

        /// <summary>
        /// The whole list goes to the data layer in one call, and the single bool it returns stands
        /// for the entire batch.
        /// </summary>
        public async Task<bool> AddProjectModelsAsync(string connectionString, List<ProjectPath> projectModels)
        {
            var result = await _oIProjectAccDAL.AddProjectModelsAsync(connectionString, projectModels);
            return result;

        }

        public async Task<bool> AddProjectPathAsync(string connectionString, int id, string path, int userId)
        {
            // Seeded false so that a throwing data call gives the same answer as an add the data
            // layer refused.
            bool result = false;

            try
            {
                result = await _oIProjectAccDAL.AddProjectPathAsync(connectionString, id, path, userId);
            }
            catch (Exception ex)
            {
                // The exception is formatted and then dropped, and execution falls through to
                // return the seeded false.
                string exceptionMessage = FormatException(ex);
            }
            return result;
        }

        /// <summary>
        /// Unlike AddProjectPathAsync, this also forwards companyID, and the data layer decides
        /// between adding and updating.
        /// </summary>
        public async Task<bool> AddOrUpdateProjectPathAsync(string connectionString, int companyID, int id, string path, int userId)
        {
            bool result = false;

            try
            {
                result = await _oIProjectAccDAL.AddOrUpdateProjectPathAsync(connectionString, companyID, id, path, userId);
            }

            catch (Exception ex)
            {
                // Same handling as AddProjectPathAsync: the caller sees false and no exception.
                string exceptionMessage = FormatException(ex);
            }

            return result;

        }

        /// <summary>
        /// Unguarded, so a failed removal surfaces as an exception rather than as false.
        /// </summary>
        public async Task<bool> RemoveProjectModelByIdAsync(string connectionString, int id)
        {
            var result = await _oIProjectAccDAL.RemoveProjectModelByIdAsync(connectionString, id);
            return result;
        }

        /// <summary>
        /// With no try block, a false result is always an answer from the data layer and never a
        /// caught failure.
        /// </summary>
        public async Task<bool> GetProjectModel_IsProjectPathInUseAsync(string connectionString, int companyID, string projectPath)
        {
            bool result =  await _oIProjectAccDAL.GetProjectModel_IsProjectPathInUseAsync(connectionString,companyID, projectPath); ;

            
            return result;

        }

        public async Task<List<QryDocumentProject>> GetDocs_NoProjectAsync(string connectionString, int companyID)
        {
            // Seeded empty so that a throwing query hands back an empty list, which looks the same
            // as a company with no matching documents.
            var result = new List<QryDocumentProject>();
            try
            {
                result = await _oIProjectAccDAL.GetDocs_NoProjectAsync(connectionString, companyID);

            }
            catch (Exception ex)
            {
                // The formatted message is not passed on, and the seeded empty list is returned.
                string exceptionMessage = FormatException(ex);
            }

            return result;
        }
        /// <summary>
        /// Uses the same guarded pattern, scoped by companyID, and returns an empty list if the
        /// query throws.
        /// </summary>
        public async Task<List<QryDocumentProject>> GetDocs_MappedProjectPathsFromLogDocSessionsAsync(string connectionString, int companyID)
        {
            var result = new List<QryDocumentProject>();
            try
            {
               result = await _oIProjectAccDAL.GetDocs_MappedProjectPathsFromLogDocSessionsAsync(connectionString,companyID);



            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }
            return result;
        }

        /// <summary>
        /// Same guarded pattern: an empty list comes back both when nothing matches and when the
        /// data call fails.
        /// </summary>
        public async Task<List<QryDocumentProject>> GetDocs_UnmatchedProjectIdsAsync(string connectionString, int companyID)
        {
            var result = new List<QryDocumentProject>();

            try
            {
                result = await _oIProjectAccDAL.GetDocs_UnmatchedProjectIdsAsync(connectionString, companyID);
            }

            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }
        /// <summary>
        /// Passes companyID through unchanged and applies no filtering or sorting of its own to the
        /// returned list.
        /// </summary>
        public async Task<List<QryDocumentProject>> GetDocs_ConflictingProjectIdsAsync(string connectionString, int companyID)
        {
            var result = new List<QryDocumentProject>();
            try
            {

                result = await _oIProjectAccDAL.GetDocs_ConflictingProjectIdsAsync(connectionString,companyID);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }


            return result;
        }

        /// <summary>
        /// Returns an empty list on failure, so callers that need to tell errors apart must use an
        /// unguarded method.
        /// </summary>
        public async Task<List<QryDocumentProject>> GetDocs_DeletedProjectIdsAsync(string connectionString, int companyID)
        {
            var result = new List<QryDocumentProject>();
            try
            {
                result = await _oIProjectAccDAL.GetDocs_DeletedProjectIdsAsync(connectionString, companyID);

            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }

        /// <summary>
        /// Guarded like the other GetDocs_ queries, and hands back the data layer's list as is.
        /// </summary>
        public async Task<List<QryDocumentProject>> GetDocs_EmptyProjectIdsAsync(string connectionString, int companyID)
        {
            var result = new List<QryDocumentProject>();
            try
            {
                result =await _oIProjectAccDAL.GetDocs_EmptyProjectIdsAsync(connectionString, companyID);

            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }


        /// <summary>
        /// Returns QryProjectFile rows instead of document rows, with the same empty-list result on
        /// failure.
        /// </summary>
        public async Task<List<QryProjectFile>> ProjectFile_ReadWithNoProjectsAsync(string connectionString, int companyID)
        {
            var result = new List<QryProjectFile>();
            try
            {
                 result = await _oIProjectAccDAL.ProjectFile_ReadWithNoProjectsAsync(connectionString, companyID);
             }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }

        /// <summary>
        /// Guarded, and scoped only by companyID, which is forwarded unchanged.
        /// </summary>
        public async Task<List<QryProjectFile>> ProjectFile_ReadWithUnassignedProjectIdsAsync(string connectionString, int companyID )
        {
            var result = new List<QryProjectFile>();

            try
            {

                result = await _oIProjectAccDAL.ProjectFile_ReadWithUnassignedProjectIdsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }

        /// <summary>
        /// Returns an empty list if the data call throws, and otherwise whatever the data layer
        /// returns.
        /// </summary>
        public async Task<List<QryProjectFile>> ProjectFile_ReadWithUnmatchedProjectIdsAsync(string connectionString, int companyID)
        {
            var result = new List<QryProjectFile>();
            try
            {

                result = await _oIProjectAccDAL.ProjectFile_ReadWithUnmatchedProjectIdsAsync(connectionString, companyID);

            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }


            return result;
        }

        /// <summary>
        /// The qryRecords list is forwarded as is, with no null or empty check at this layer.
        /// </summary>
        public async Task<int> ProjectFile_ReplaceProjectIdAsync(string connectionString, List<QryProjectFile> qryRecords, int companyID)
        {
            // Starts at -1, so -1 is what the caller gets if the data call throws. Otherwise the
            // data layer's integer replaces it: for three records the data layer might report 3,
            // and that value is returned unchanged.
            var result = -1;

            try
            {
                result = await _oIProjectAccDAL.ProjectFile_ReplaceProjectIdAsync(connectionString, qryRecords, companyID);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }

        /// <summary>
        /// Uses the same guarded list pattern as the other ProjectFile_ reads.
        /// </summary>
        public async Task<List<QryProjectFile>> ProjectFile_ReadMappedProjectPathsAsync(string connectionString, int companyID)
        {
            var result = new List<QryProjectFile>();

            try
            {
                result = await _oIProjectAccDAL.ProjectFile_ReadMappedProjectPathsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }
            return result;
        }



        #region SnapshotOrLogDocSession

        /// <summary>
        /// dateFrom, dateTo and isSnapshot are forwarded unchanged. This layer neither checks that
        /// dateFrom precedes dateTo nor branches on isSnapshot.
        /// </summary>
        public async Task<List<QrySnapshotOrLogDocSession>> SnapshotOrLogDocSession_ReadByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            // An empty list is returned if the data call throws.
            var result = new List<QrySnapshotOrLogDocSession>();

            try
            {
                result = await _oIProjectAccDAL.SnapshotOrLogDocSession_ReadByDateAsync(connectionString, companyID, dateFrom, dateTo, isSnapshot);

            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }

        /// <summary>
        /// Keyed by projectId rather than companyID, and otherwise identical to the date-range read
        /// above.
        /// </summary>
        public async Task<List<QrySnapshotOrLogDocSession>> SnapshotOrLogDocSession_ReadByDateAndProjectIDAsync(string connectionString, int projectId, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            var result = new List<QrySnapshotOrLogDocSession>();
            try
            {

                result = await _oIProjectAccDAL.SnapshotOrLogDocSession_ReadByDateAndProjectIDAsync(connectionString, projectId, dateFrom, dateTo, isSnapshot);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }


            return result;
        }

        /// <summary>
        /// Has no date bounds, so the scope is set only by companyID and isSnapshot.
        /// </summary>
        public async Task<List<QrySnapshotOrLogDocSession>> SnapshotOrLogDocSession_ReadAllAsync(string connectionString, int companyID, bool isSnapshot)
        {
            var result = new List<QrySnapshotOrLogDocSession>();

            try
            {
                result = await _oIProjectAccDAL.SnapshotOrLogDocSession_ReadAllAsync(connectionString, companyID, isSnapshot);

            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;

        }

        /// <summary>
        /// item is forwarded unchanged as the argument after companyID, together with the date
        /// range.
        /// </summary>
        public async Task<int> LogDocSession_DeleteByDateAndCentralFileNameAsync(string connectionString, int companyID, string item, DateTime dateFrom, DateTime dateTo)
        {
            // Returns -1 if the data call throws. Otherwise it returns the data layer's integer.
            var result = -1;
            try
            {

                result = await _oIProjectAccDAL.LogDocSession_DeleteByDateAndCentralFileNameAsync(connectionString, companyID, item, dateFrom, dateTo);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }

            return result;
        }

        /// <summary>
        /// Returns -1 on a caught exception, like the other deletes here.
        /// </summary>
        public async Task<int> SnapshotOrLogDocSession_DeleteByDateAsync(string connectionString, int companyID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            var result = -1;

            try
            {
                result = await _oIProjectAccDAL.SnapshotOrLogDocSession_DeleteByDateAsync(connectionString,companyID,dateFrom,dateTo,isSnapshot);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }
            return result;
        }

        /// <summary>
        /// Scoped by projectID instead of companyID, and returns -1 if the data call throws.
        /// </summary>
        public async Task<int> SnapshotOrLogDocSession_DeleteByDateAndProjectIDAsync(string connectionString, int projectID, DateTime dateFrom, DateTime dateTo, bool isSnapshot)
        {
            var result = -1;
            try
            {
                result = await _oIProjectAccDAL.SnapshotOrLogDocSession_DeleteByDateAndProjectIDAsync(connectionString, projectID, dateFrom, dateTo, isSnapshot);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }


            return result;
        }

        /// <summary>
        /// Deletes by a Guid key, and returns -1 on a caught failure or else the data layer's
        /// result.
        /// </summary>
        public async Task<int> Snapshot_DeleteByIDAsync(string connectionString, Guid Id)
        {
            var result = -1;

            try
            {
                result = await _oIProjectAccDAL.Snapshot_DeleteByIDAsync(connectionString,Id);
            }
            catch (Exception ex)
            {
                string exceptionMessage = FormatException(ex);

            }
            return result;

        }

        /// <summary>
        /// Unguarded, so a failure throws to the caller rather than producing -1.
        /// </summary>
        public async Task<int> GetSchemaVersionAsync(string connectionString)
        {
            var result = await _oIProjectAccDAL.GetSchemaVersionAsync(connectionString);
            return result;
        }


        #endregion
    }
}
