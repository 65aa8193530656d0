/*
 * Serves project-id consistency checks and session queries by passing each request, with its
 * connection string, to one of three query repositories and returning the result. Every method
 * wraps its single repository call in a try/catch that logs only the exception message through
 * LogMessage and returns a fallback instead of rethrowing. List methods fall back to an empty list
 * and the replace method to -1, so callers must treat those values as the failure signal. The
 * methods share only the repository fields and the logger, and need no call order among
 * themselves.
 */
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class ProjectAdminBLL : IProjectAdminBLL
    {
        #region DocumentProject
        /// <summary>
        /// Company-scoped read of DocumentProject rows the repository treats as deleted; companyID
        /// is passed through unchanged, so the repository does any filtering by company.
        /// </summary>
        public async Task<List<QryDocumentProject>> Get_DeletedProjectIdsAsync(string connectionString, int companyID)
        {
            // Starting with an empty list means a thrown exception leaves the caller an empty
            // list, so a failed query and a company with no matching rows look the same from
            // outside.
            List<QryDocumentProject> rtnList = new List<QryDocumentProject>();

            try
            {
                rtnList = await qryDocumentProjectRepository.Get_DeletedProjectIdsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging; only its message is kept, not the
                // stack trace or inner exceptions.
                LogMessage(ex.Message);
            }

            return rtnList;
        }

        /// <summary>
        /// Same pattern as the deleted-id read, but it calls the repository's empty-id query
        /// instead.
        /// </summary>
        public async Task<List<QryDocumentProject>> Get_EmptyProjectIdsAsync(string connectionString, int companyID)
        {
            List<QryDocumentProject> rtnList = new List<QryDocumentProject>();

            try
            {
                rtnList = await qryDocumentProjectRepository.Get_EmptyProjectIdsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }
        #endregion



        #region ProjectFile
        /// <summary>
        /// Returns QryProjectFile records, the same type ProjectFile_ReplaceProjectIdAsync accepts,
        /// so the output of this read or the next two can be passed to it directly.
        /// </summary>
        public async Task<List<QryProjectFile>> ProjectFile_ReadWithNoProjectsAsync(string connectionString, int companyID)
        {
            List<QryProjectFile> rtnList = new List<QryProjectFile>();

            try
            {
                //info: get records from the "tblProjectFile" where it is assigned to "Empty" ProjectId in "tblDocumentProject"
                rtnList = await qryProjectFileRepository.ProjectFile_ReadWithNoProjectsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }

        public async Task<List<QryProjectFile>> ProjectFile_ReadWithUnassignedProjectIdsAsync(string connectionString, int companyID)
        {
            List<QryProjectFile> rtnList = new List<QryProjectFile>();

            try
            {
                //info: get records from the "tblProjectFile" where it is assigned to "Deleted" ProjectId in "tblDocumentProject"
                rtnList = await qryProjectFileRepository.ProjectFile_ReadWithUnassignedProjectIdsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }

        public async Task<List<QryProjectFile>> ProjectFile_ReadWithUnmatchedProjectIdsAsync(string connectionString, int companyID)
        {
            List<QryProjectFile> rtnList = new List<QryProjectFile>();

            try
            {
                //info: get records from the "tblProjectFile" where it the ProjectId does not exist in "tblDocumentProject"
                rtnList = await qryProjectFileRepository.ProjectFile_ReadWithUnmatchedProjectIdsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }

        /// <summary>
        /// Hands the whole qryRecords list to the repository in one call; nothing here validates
        /// the records or checks for a null or empty list.
        /// </summary>
        public async Task<int> ProjectFile_ReplaceProjectIdAsync(string connectionString,
                                                            List<QryProjectFile> qryRecords,
                                                            int companyID)
        {
            // Starts at 0, so a successful call returns whatever the repository reports and only
            // the catch branch substitutes its own value.
            int rtnValue = 0;

            try
            {
                rtnValue = await qryProjectFileRepository.ProjectFile_ReplaceProjectIdAsync(connectionString, qryRecords, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
                // Unlike the read methods, a failure here can be told apart from a successful
                // call, because the caller gets -1 instead of the repository's result.
                rtnValue = -1;
            }

            return rtnValue;
        }

        /// <summary>
        /// Company-scoped read of project files the repository returns as mapped project paths;
        /// like the other reads, an exception yields an empty list.
        /// </summary>
        public async Task<List<QryProjectFile>> ProjectFile_ReadMappedProjectPathsAsync(string connectionString, int companyID)
        {
            List<QryProjectFile> rtnList = new List<QryProjectFile>();

            try
            {
                rtnList = await qryProjectFileRepository.ProjectFile_ReadMappedProjectPathsAsync(connectionString, companyID);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }
        #endregion



        #region SnapshotOrLogDocSession
        /// <summary>
        /// The date range and isSnapshot flag go to the repository untouched, so it decides whether
        /// the bounds are inclusive and what isSnapshot selects; nothing here checks that dateFrom
        /// precedes dateTo.
        /// </summary>
        public async Task<List<QrySnapshotOrLogDocSession>> SnapshotOrLogDocSession_ReadByDateAsync(string connectionString,
                                                                                                  int companyID,
                                                                                                  DateTime dateFrom,
                                                                                                  DateTime dateTo,
                                                                                                  bool isSnapshot)
        {
            List<QrySnapshotOrLogDocSession> rtnList = new List<QrySnapshotOrLogDocSession>();

            try
            {
                //info: get all the records for a company from the "tblSnapshotOrLogDocSession" using a given date and time range
                rtnList = await qrySnapshotOrLogDocSessionRepository.ReadByDateAsync(connectionString, companyID, dateFrom, dateTo, isSnapshot);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }

        /// <summary>
        /// Unlike the other reads, this one is keyed by projectId instead of companyID, so no
        /// company restriction is applied at this level.
        /// </summary>
        public async Task<List<QrySnapshotOrLogDocSession>> SnapshotOrLogDocSession_ReadByDateAndProjectIdAsync(string connectionString,
                                                                                                               int projectId,
                                                                                                               DateTime dateFrom,
                                                                                                               DateTime dateTo,
                                                                                                               bool isSnapshot)
        {
            List<QrySnapshotOrLogDocSession> rtnList = new List<QrySnapshotOrLogDocSession>();

            try
            {
                //info: get all the records by a projectId from the "tblSnapshotOrLogDocSession" using a given date and time range plus a project Id
                rtnList = await qrySnapshotOrLogDocSessionRepository.ReadByDateAndProjectIDAsync(connectionString, projectId, dateFrom, dateTo, isSnapshot);
            }
            catch (Exception ex)
            {
                LogMessage(ex.Message);
            }

            return rtnList;
        }

        /// <summary>
        /// Takes no date bounds, so the result covers every session row the repository returns for
        /// the company and flag.
        /// </summary>
        public async Task<List<QrySnapshotOrLogDocSession>> SnapshotOrLogDocSession_ReadAllAsync(string connectionString, int companyID, bool isSnapshot)
        {
            List<QrySnapshotOrLogDocSession> rtnList = new List<QrySnapshotOrLogDocSession>();

            try
            {
                //info: get all the records for a company from the "tblSnapshotOrLogDocSession"
                rtnList = await qrySnapshotOrLogDocSessionRepository.ReadAllAsync(connectionString, companyID, isSnapshot);
            }
            catch (Exception ex)
            {
                // As in the other reads, the caller gets an empty list on failure and cannot tell
                // it apart from a company with no sessions.
                LogMessage(ex.Message);
            }

            return rtnList;
        }
        #endregion
    }
}
