/*
 * Business-layer facade over a set of data repositories for projects, project files, model paths,
 * distinct paths, project-number lookups, log settings and document-project change records. Each
 * public method passes its connection string and arguments to one repository call and returns that
 * result unchanged, except for the two existence checks, which turn a project lookup into a bool.
 * After or before that call it hands the repository's ErrMsg to LogMessage, which writes it to the
 * shared PALLogger only when it is non-empty. The repositories are created once per instance in
 * the constructor and are reused by every call, so each repository's ErrMsg persists between
 * calls.
 */
using AutoMapper;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Utils;
using TELBEZO.PAL.CommonSettings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    public partial class ProjectAdminBLL : IProjectAdminBLL
    {
        /// <summary>
        /// Only injected dependency; every repository error message in this class reaches the log
        /// through this logger via LogMessage.
        /// </summary>
        private readonly PALLogger logger;
        /// <summary>
        /// Each repository below is held for the life of this object, so an ErrMsg it sets during
        /// one call is still there when a later method reads it.
        /// </summary>
        private readonly ILogSettingRepository logSettingRepository;
        private readonly ISchemaDataRepository schemaDataRepository;
        private readonly IProjectRepository projectRepository;
        private readonly IProjectModelRepository projectModelRepository;
        private readonly ILogDocumentProjChangeRepository logDocumentProjChangeRepository;
        private readonly IQryDocumentProjectRepository qryDocumentProjectRepository;
        private readonly IQryProjectFileRepository qryProjectFileRepository;
        private readonly IProjectFileRepository projectFileRepository;
        private readonly IQrySnapshotOrLogDocSessionRepository qrySnapshotOrLogDocSessionRepository;
        private readonly IDistinctPathRepository distinctPathRepository;
        private readonly IQryProjectNumberRepository qryProjectNumberRepository;

        /// <summary>
        /// Builds every repository directly with new, so only the logger can be supplied by the
        /// caller; the repositories are not shared with other ProjectAdminBLL instances.
        /// </summary>
        public ProjectAdminBLL(PALLogger palLogger)
        {
            logger = palLogger;
            logSettingRepository = new LogSettingRepository();
            schemaDataRepository = new SchemaDataRepository();
            projectRepository = new ProjectRepository();
            projectModelRepository = new ProjectModelRepository();
            logDocumentProjChangeRepository = new LogDocumentProjChangeRepository();
            qryDocumentProjectRepository = new QryDocumentProjectRepository();
            projectFileRepository = new ProjectFileRepository();
            qryProjectFileRepository = new QryProjectFileRepository();
            qrySnapshotOrLogDocSessionRepository = new QrySnapshotOrLogDocSessionRepository();
            qryProjectNumberRepository = new QryProjectNumberRepository();
            distinctPathRepository = new DistinctPathRepository();
        }

        /// <summary>
        /// Null or empty messages are dropped, so a repository whose ErrMsg stays empty after a
        /// call adds nothing to the log.
        /// </summary>
        private void LogMessage(string o)
        {
            if (!string.IsNullOrEmpty(o))
            {
                logger.AddToLog(o, false, false);
            }
        }
        
        /// <summary>
        /// ErrMsg is read before the query is awaited, so the logged text is whatever the
        /// repository already held, for example from an earlier call on this instance, not an error
        /// raised by this query.
        /// </summary>
        public async Task<IList<QryProjectNumber>> GetProjectNumbersAndNamesAsync(string connectionString, int companyID)
        {
            LogMessage(qryProjectNumberRepository.ErrMsg);
            return await qryProjectNumberRepository.GetProjectNumbersAndNamesAsync(connectionString, companyID);
        }
        /// <summary>
        /// As in GetProjectNumbersAndNamesAsync, the message is taken before GetById_Async runs, so
        /// a failure in this lookup is not logged here.
        /// </summary>
        public async Task<LogDocumentProjChange> GetLogDocProjChange_ByIdAsync(string connectionString, System.Guid id)
        {
            LogMessage(logDocumentProjChangeRepository.ErrMsg);
            return await logDocumentProjChangeRepository.GetById_Async(connectionString, id);
        }
        /// <summary>
        /// Converts the query rows to change-log entities with the static AutoMapper Mapper, which
        /// throws if no map between these types has been configured; the repository's int result is
        /// returned as is.
        /// </summary>
        public async Task<int> UpdateLogDocProjChangesAsync(string connectionString, List<QryDocumentProject> qryRecords, string user)
        {
            List<LogDocumentProjChange> logDocRecords = Mapper.Map<List<LogDocumentProjChange>>(qryRecords);
            var res = await logDocumentProjChangeRepository.Update2_Async(connectionString, logDocRecords, user);
            LogMessage(logDocumentProjChangeRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Passes the IsEmptyProject flag straight through to UpdateAll_Async; its int result is
        /// returned unchanged and the message is logged after the update completes.
        /// </summary>
        public async Task<int> UpdateAllLogDocProjChangesAsync(string connectionString, int companyID, string user, bool IsEmptyProject)
        {
            var res = await logDocumentProjChangeRepository.UpdateAll_Async(connectionString, companyID, user, IsEmptyProject);
            LogMessage(logDocumentProjChangeRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Forwards the project id and path to the repository for a company-wide update, logging
        /// its message after the call.
        /// </summary>
        public async Task<int> UpdateAllPreviousProjectIdsAsync(string connectionString, int companyID, int projectId, string user, string path)
        {
            var res = await logDocumentProjChangeRepository.UpdateAllPreviousProjectId_Async(connectionString, companyID, projectId, user, path);
            LogMessage(logDocumentProjChangeRepository.ErrMsg);
            return res;
        }

        /// <summary>
        /// The message is logged before the read runs, and the repository method may return null
        /// when the company has no settings row.
        /// </summary>
        public async Task<LogSetting> GetLogSettingsAsync(string connectionString, int companyID)
        {
            LogMessage(logSettingRepository.ErrMsg);
            return await logSettingRepository.ReadByCompanyId_Or_NullAsync(connectionString, companyID);
        }
        /// <summary>
        /// Insert runs first and its message is logged afterwards, so an error from this insert is
        /// captured here.
        /// </summary>
        public async Task<bool> AddSettingAsync(string connectionString, LogSetting setting, int companyID)
        {
            var res = await logSettingRepository.InsertAsync(connectionString, setting, companyID);
            LogMessage(logSettingRepository.ErrMsg);
            return res;
        }
        public async Task<bool> UpdateSettingsAsync(string connectionString, LogSetting setting, int companyID)
        {
            var res = await logSettingRepository.UpdateAsync(connectionString, setting, companyID);
            LogMessage(logSettingRepository.ErrMsg);
            return res;
        }



        /// <summary>
        /// Returns all project files for the company from the plain project-file repository.
        /// </summary>
        public async Task<System.Collections.Generic.IList<DOM.ProjectFile>> ProjectFile_ReadByAllAsync(string connectionString, int companyID)
        {
            var res = await projectFileRepository.ReadByAll_Async(connectionString, companyID);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Unlike the other ProjectFile methods, this lookup goes through the query repository, so
        /// it is that repository's ErrMsg that gets logged.
        /// </summary>
        public async Task<System.Collections.Generic.IList<DOM.ProjectFile>> ProjectFile_ReadByCentralOrSingleUserProjectFileNameAsync(string connectionString, int companyID, string filename)
        {
            var resProjectFiles = await qryProjectFileRepository.ReadByCentralOrSingleUserProjectFileName_Async(connectionString, companyID, filename);
            LogMessage(qryProjectFileRepository.ErrMsg);
            return resProjectFiles;
        }
        public async Task<System.Collections.Generic.IList<DOM.ProjectFile>> ProjectFile_ReadByProjectIDAsync(string connectionString, int projectID)
        {
            var res = await projectFileRepository.ReadByProjectID_Async(connectionString, projectID);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Returns the repository's int result for the incorrect-id pass without interpreting it.
        /// </summary>
        public async Task<int> ProjectFile_AutoFixIncorrectProjectIdsAsync(string connectionString, int companyID)
        {
            var res = await projectFileRepository.AutoFixIncorrectProjectIds(connectionString, companyID);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Same pattern as the incorrect-id pass, for files whose project id is unassigned.
        /// </summary>
        public async Task<int> ProjectFile_AutoFixUnassignedProjectIdsAsync(string connectionString, int companyID)
        {
            var res = await projectFileRepository.AutoFixUnassignedProjectIds(connectionString, companyID);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Returns the ProjectFile produced by the repository rather than the argument passed in.
        /// </summary>
        public async Task<ProjectFile> ProjectFile_CreateAsync(string connectionString, ProjectFile projectFile)
        {
            
            var res = await projectFileRepository.CreateAsync(connectionString, projectFile);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }
        public async Task<ProjectFile> ProjectFile_Update2Async(string connectionString, ProjectFile projectFile)
        {
            var res = await projectFileRepository.Update2_Async(connectionString, projectFile);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }
        /// <summary>
        /// Takes individual field values instead of a ProjectFile and forwards them in the same
        /// order to the repository update.
        /// </summary>
        public async Task<ProjectFile> ProjectFile_UpdateAsync(string connectionString, string centralOrSingle, int id, int projectID, string shortFileName, bool isWorkshared)
        {
            var res = await projectFileRepository.UpdateAsync(connectionString, centralOrSingle, id, projectID, shortFileName, isWorkshared);
            LogMessage(projectFileRepository.ErrMsg); 
            return res;
        }
        /// <summary>
        /// Deletes by company and file name and returns the repository's int result.
        /// </summary>
        public async Task<int> ProjectFile_DeleteAsync(string connectionString, int companyID, string filename)
        {
            var res = await projectFileRepository.Delete_Async(connectionString, companyID, filename);
            LogMessage(projectFileRepository.ErrMsg);
            return res;
        }

        /// <summary>
        /// Reads projects for all companies, with no company filter.
        /// </summary>
        public async Task<IList<Project>> GetProjectsAsync(string connectionString)
        {
            var result = await projectRepository.Read_All_Async(connectionString);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        public async Task<IList<Project>> GetProjectsAsync(string connectionString, int companyID, bool forBI)
        {
            var result = await projectRepository.ReadByCompanyID_Async(connectionString, companyID, forBI);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// Adds a daterange string to the company filter; the string is passed through unparsed.
        /// </summary>
        public async Task<IList<Project>> GetProjectsAsync(string connectionString, int companyID, string daterange, bool forBI)
        {
            var result = await projectRepository.ReadByCompanyID_Async(connectionString, companyID, daterange, forBI);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// Shorthand for the company overload with forBI set to false.
        /// </summary>
        public async Task<IList<Project>> GetProjectsAsync(string connectionString, int companyID)
        {
            var result = await projectRepository.ReadByCompanyID_Async(connectionString, companyID, false);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        public async Task<Project> GetProject_ByProjectNumberAsync(string connectionString, int companyID, string projNumber)
        {
            var result = await projectRepository.ReadByProjectNumber_Async(connectionString, companyID, projNumber);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// True when the project-number lookup returns a project; logging happens inside
        /// GetProject_ByProjectNumberAsync.
        /// </summary>
        public async Task<bool> GetProjectExistsAsync(string connectionString, int companyID, string projNumber)
        {
            var result = await GetProject_ByProjectNumberAsync(connectionString, companyID, projNumber);
            if (result == null)
                return false;
            else
                return true;
        }
        public async Task<Project> GetProject_ByIDAsync(string connectionString, int companyID, int ID)
        {
            var result = await projectRepository.ReadByID_Async(connectionString, companyID, ID);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }

        /// <summary>
        /// Gives the same result as GetProjectExistsAsync by the same lookup: non-null means the
        /// project exists.
        /// </summary>
        public async Task<bool> ProjectExistsAsync(string connectionString, int companyID, string projNumber)
        {
            var result = await GetProject_ByProjectNumberAsync(connectionString, companyID, projNumber);
            if (result!=null)
                return true;
            else
                return false;
        }
        /// <summary>
        /// The project-file delete runs first and its count is not used; each of the two steps logs
        /// its own repository's message.
        /// </summary>
        public async Task<bool> RemoveProject_ByProjectNumberAsync(string connectionString, int companyID, string projectNumber)
        {
            var result = await projectFileRepository.Delete_Async(connectionString, companyID, projectNumber);
            LogMessage(projectFileRepository.ErrMsg);
            var result2 = await projectRepository.DeleteAsync_Async(connectionString, companyID, projectNumber);
            LogMessage(projectRepository.ErrMsg);
            // True when the project delete touched at least one row, whether or not any files
            // were removed.
            if (result2 <= 0) return false; else return true;
        }
        /// <summary>
        /// Sets ID to 0 on the caller's object before inserting, so any ID the caller supplied is
        /// overwritten and the caller sees the change.
        /// </summary>
        public async Task<bool> AddProjectAsync(string connectionString, Project Project)
        {
            Project.ID = 0;
            var result = await projectRepository.InsertAsync(connectionString, Project);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        public async Task<bool> UpdateProjectAsync(string connectionString, Project project)
        {
            var result = await projectRepository.UpdateAsync(connectionString, project);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// Removes a list of projects in one repository call and returns its bool result.
        /// </summary>
        public async Task<bool> RemoveProjectAsync(string connectionString, List<Project> projects)
        {
            var result = await projectRepository.DeleteAsync_Async(connectionString, projects);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// Deletes by the given id alone, with no company check in this layer.
        /// </summary>
        public async Task<bool> RemoveProject_ByIdAsync(string connectionString, int id)
        {
            var result = await projectRepository.DeleteAsync_Async(connectionString, id);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }





        /// <summary>
        /// Calls the repository's UpdateNonNullAsync rather than UpdateAsync, passing the whole
        /// project object through.
        /// </summary>
        public async Task<bool> Project_UpdateNonNullAsync(string connectionString, Project project)
        {
            var result = await projectRepository.UpdateNonNullAsync(connectionString, project);
            LogMessage(projectRepository.ErrMsg);
            return result;
        }



        /// <summary>
        /// Returns the company's DistinctPath records and logs the distinct-path repository
        /// message.
        /// </summary>
        public async Task<IList<DistinctPath>> GetDistinctPathAsync(string connectionString, int companyID)
        {
            var result = await distinctPathRepository.ReadByCompanyId_Async(connectionString, companyID);
            LogMessage(distinctPathRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// Reads model paths for the company through the project-model repository, returning
        /// ProjectPath items.
        /// </summary>
        public async Task<IList<ProjectPath>> GetProjectModel_ByCompanyIdAsync(string connectionString, int companyID)
        {
            var result = await projectModelRepository.ReadByCompanyId_Async(connectionString, companyID);
            LogMessage(projectModelRepository.ErrMsg);
            return result;
        }
        /// <summary>
        /// projectId is nullable and is forwarded as is, so a null id reaches the repository
        /// unchanged.
        /// </summary>
        public async Task<IList<ProjectPath>> GetProjectModel_ByProjectIdAsync(string connectionString, int? projectId)
        {
            var result = await projectModelRepository.ReadByProjectId_Async(connectionString, projectId);
            LogMessage(projectModelRepository.ErrMsg);
            return result;
        }



    }
}
