using TELBEZO.PAL.DOM;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
    /// <summary>
    /// Administrative operations on projects, project files, project paths and settings. Calls that
    /// return an int report a count, so 0 can mean the call succeeded but nothing matched.
    /// </summary>
    public interface IProjectAdminBLL
    {
        /// <summary>
        /// ProjectAdmin Window
        /// </summary>
        /// <returns></returns>
        Task<int> GetSchemaVersionAsync(string connectionString);

        /// <summary>
        /// Advanced Tab - This button will change the OUTER projectId of all project files to = the projectId of all other project files in the SAME PROJECT PATH.
        /// </summary>
        /// <returns></returns>
        Task<int> ProjectFile_AutoFixIncorrectProjectIdsAsync(string connectionString, int companyID);

        /// <summary>
        /// Advanced tab
        /// </summary>
        /// <returns></returns>
        Task<int> ProjectFile_AutoFixUnassignedProjectIdsAsync(string connectionString, int companyID);

        /// <summary>
        /// Project Files
        /// </summary>
        /// <returns></returns>
        Task<IList<ProjectFile>> ProjectFile_ReadByAllAsync(string connectionString, int companyID);

        /// <summary>
        /// Project files
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        Task<IList<ProjectFile>> ProjectFile_ReadByCentralOrSingleUserProjectFileNameAsync(string connectionString, int companyID, string filename);

        /// <summary>
        /// Project File
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        Task<IList<ProjectFile>> ProjectFile_ReadByProjectIDAsync(string connectionString, int projectId);

        /// <summary>
        /// ProjectAdmin WIndow
        /// </summary>
        /// <param name="projectFile"></param>
        /// <returns></returns>
        Task<ProjectFile> ProjectFile_CreateAsync(string connectionString, ProjectFile projectFile);

        /// <summary>
        /// Easier used then the ProjectFile_UpdateAsync Method.
        /// This Method just updates the ID number and the ProjectID. We just need this 2 fields.
        /// We don't have to provide: C/S and ShortFileName.
        /// </summary>
        /// <param name="projectFile"></param>
        /// <returns></returns>
        Task<ProjectFile> ProjectFile_Update2Async(string connectionString, ProjectFile projectFile);


        /// <summary>
        /// ProjectAdmin Window
        /// </summary>
        /// <param name="centralOrSingle"></param>
        /// <param name="id"></param>
        /// <param name="projectId"></param>
        /// <param name="shortFileName"></param>
        /// <returns></returns>
        Task<ProjectFile> ProjectFile_UpdateAsync(string connectionString, string centralOrSingle, int id, int projectId, string shortFileName, bool isWorkshared);

        /// <summary>
        /// ProjectAdmin Window
        /// </summary>
        /// <returns></returns>
        Task<int> ProjectFile_DeleteAsync(string connectionString, int companyID, string filename);

        /// <summary>
        /// Fast To Populate ProjectNumber Datagrids
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        Task<IList<QryProjectNumber>> GetProjectNumbersAndNamesAsync(string connectionString, int companyID);

        /// <summary>
        /// ProjectsHWindow
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        Task<bool> AddProjectAsync(string connectionString, Project project);

        /// <summary>
        /// Projects Window, add new and edit feature
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<IList<Project>> GetProjectsAsync(string connectionString, int companyId);

        /// <summary>
        /// Project Admin window saving
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="forBI"></param>
        /// <returns></returns>
        Task<IList<Project>> GetProjectsAsync(string connectionString, int companyID, bool forBI);

        /// <summary>
        /// ProjectsWindow
        /// </summary>
        /// <returns></returns>
        Task<bool> GetProjectExistsAsync(string connectionString, int companyID, string projNumber);

        /// <summary>
        /// ProjectsWindow
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="projectNumber"></param>
        /// <returns></returns>
        Task<Project> GetProject_ByProjectNumberAsync(string connectionString, int companyId, string projectNumber);

        /// <summary>
        /// ProjectsWindow - Delete feature
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        Task<Project> GetProject_ByIDAsync(string connectionString, int companyID, int ID);

        /// <summary>
        /// Projects Window, add new Feature - to check if project exist.
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="projNumber"></param>
        /// <returns></returns>
        Task<bool> ProjectExistsAsync(string connectionString, int companyId, string projNumber);

        /// <summary>
        /// This method is advanced function - for when the user opens a file with a different project path assigned to a project, then it will update all project ids with the same path to the one we want - for example after merging projects.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="projectId"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        Task<int> UpdateAllPreviousProjectIdsAsync(string connectionString, int companyId, int projectId, string user, string path);

        /// <summary>
        /// Used for ProjectsWindow
        /// Doesn't allow a name change.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        Task<bool> UpdateProjectAsync(string connectionString, Project project);

        /// <summary>
        /// Used for ProjectsWindow
        /// Updates only the nullable values in the project object (Name, CityState, State, Client, ProjectCategory, IsInternal, IsDisabled) It verifies the project number passed to it and throws an exception if it doesn't exist.
        /// </summary>
        /// <param name="project"></param>
        /// <returns></returns>
        Task<bool> Project_UpdateNonNullAsync(string connectionString, Project project);

        /// <summary>
        /// ProjectsWindow
        /// </summary>
        /// <param name="projects"></param>
        /// <returns></returns>
        Task<bool> RemoveProjectAsync(string connectionString, List<Project> projects);

        /// <summary>
        /// ProjectsWindow 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<bool> RemoveProject_ByIdAsync(string connectionString, int id);

        /// <summary>
        /// ProjectsWindow
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="projectNumber"></param>
        /// <returns></returns>
        Task<bool> RemoveProject_ByProjectNumberAsync(string connectionString, int companyId, string projectNumber);

        /// <summary>
        /// ProjectModelsWindow
        /// </summary>
        /// <param name="companyID"></param>
        /// <returns></returns>
        Task<IList<ProjectPath>> GetProjectModel_ByCompanyIdAsync(string connectionString, int companyID);

        /// <summary>
        /// ProjectModelsWindow
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="projectPath"></param>
        /// <returns></returns>
        Task<IList<ProjectPath>> GetProjectModel_ByProjectIdAndProjectPathAsync(string connectionString, int? projectId, string projectPath);

        /// <summary>
        /// ProjectModelsWindow
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        Task<IList<ProjectPath>> GetProjectModel_ByProjectIdAsync(string connectionString, int? projectId);

        /// <summary>
        /// ProjectModelsWindow
        /// </summary>
        /// <param name="ProjectModel"></param>
        /// <returns></returns>
        Task<bool> AddProjectModelAsync(string connectionString, ProjectPath ProjectModel);


        /// <summary>
        /// Bulk form of AddProjectModelAsync; whether a partial insert can happen on failure
        /// depends on the implementation.
        /// </summary>
        Task<bool> AddProjectModelsAsync(string connectionString, List<ProjectPath> projectModels);


        /// <summary>
        /// ProjectModelsWindow - Saving Process
        /// </summary>
        /// <param name="id"></param>
        /// <param name="path"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<bool> AddOrUpdateProjectPathAsync(string connectionString, int companyID, int id, string path, int userId);

        /// <summary>
        /// ProjectModelsWindow
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<bool> RemoveProjectModelByIdAsync(string connectionString, int id);

        /// <summary>
        /// ProjectModelsWindow - Deleting stuff
        /// </summary>
        /// <param name="projectPath"></param>
        /// <returns></returns>
        Task<bool> GetProjectModel_IsProjectPathInUseAsync(string connectionString, int companyID, string projectPath);


        /// <summary>
        /// ProjectModels - Deleting a Project Path
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<LogDocumentProjChange> GetLogDocProjChange_ByIdAsync(string connectionString, System.Guid id);

        /// <summary>
        /// The Class QryDocumentProject is a view class.
        /// </summary>
        /// <param name="qryRecords"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        Task<int> UpdateLogDocProjChangesAsync(string connectionString, List<QryDocumentProject> qryRecords, string user);

        /// <summary>
        /// ProjectModelsWindow - Like ProjectFile_AutoFixAndDeleteProjectIDsAsync but works on Logging Files.
        /// Advanced Tab - The Project combo would list all projects by name.Once a project is selected, all records could be updated as described above to that project.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="companyID"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        Task<int> UpdateAllLogDocProjChangesAsync(string connectionString, int companyID, string user, bool IsEmptyProject);


        /// <summary>
        /// Overlaps with ILogTableBLL.AddLogSettingAsync; both take the setting together with the
        /// companyID it belongs to.
        /// </summary>
        Task<bool> AddSettingAsync(string connectionString, LogSetting setting, int companyID);

        /// <summary>
        /// Same signature as ILogTableBLL.GetLogSettingsAsync.
        /// </summary>
        Task<LogSetting> GetLogSettingsAsync(string connectionString, int companyID);

        /// <summary>
        /// Updates the existing settings of the company; creating new settings goes through
        /// AddSettingAsync instead.
        /// </summary>
        Task<bool> UpdateSettingsAsync(string connectionString, LogSetting setting, int companyID);

        /// <summary>
        /// Advanced Tab - gets all, QryDocumentProject records having proj_id = 0 or NULL
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryDocumentProject>> GetDocs_NoProjectAsync(string connectionString, int companyId);

        /// <summary>
        /// Advanced Tab - gets all QryDocumentProject records for the Mapped Project Paths from LogDocuments
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryDocumentProject>> GetDocs_MappedProjectPathsFromLogDocSessionsAsync(string connectionString, int companyId);

        /// <summary>
        /// Advanced Tab - gets all QryDocumentProject records with unmatched project ids
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryDocumentProject>> GetDocs_UnmatchedProjectIdsAsync(string connectionString, int companyId);

        /// <summary>
        /// Advanced Tab - Gets QryDocumentProject records for project ids that no longer exist in the project table.
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryDocumentProject>> GetDocs_DeletedProjectIdsAsync(string connectionString, int companyId);

        /// <summary>
        /// Advanced Tab - gets all, QryDocumentProject records having proj_id = 0 or NULL
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryDocumentProject>> GetDocs_EmptyProjectIdsAsync(string connectionString, int companyId);

        /// <summary>
        /// Advanced Tab - runs store procedure to see what document project ids are conflicting with project file ids. These should only be close projects.
        /// </summary>
        /// <param name="connectionString"></param>
        /// <returns></returns>
        Task<List<QryDocumentProject>> GetDocs_ConflictingProjectIdsAsync(string connectionString, int companyID);

        /// <summary>
        /// PROJECTADMIN WINDOW
        /// Project Files Advanced Tab - gets all ProjectFile records that have selected different project ids than are stored or unassigned.
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryProjectFile>> ProjectFile_ReadWithUnassignedProjectIdsAsync(string connectionString, int companyID);

        /// <summary>
        /// PROJECTADMIN WINDOW
        /// Project Files Advanced Tab - gets all ProjectFile records that have selected different project ids than are stored or unassigned.
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryProjectFile>> ProjectFile_ReadWithUnmatchedProjectIdsAsync(string connectionString, int companyID);

        /// <summary>
        /// PROJECTADMIN WINDOW
        /// Gets the project ids for this subset of records that aren't assigned a real project
        /// </summary>
        /// <returns></returns>
        Task<List<QryProjectFile>> ProjectFile_ReadWithNoProjectsAsync(string connectionString, int companyID);

        /// <summary>
        /// Advanced Tab - This method gets all ProjectFile records stored under mapped Project Paths in Project Path table.We want to see any file that is in a project path area that the ProjectFile record says is a different project.
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        Task<List<QryProjectFile>> ProjectFile_ReadMappedProjectPathsAsync(string connectionString, int companyID);

        /// <summary>
        /// Advanced Tab - This method is used by any of the methods in the advanced tab above that change the ID of the project for each of these project files to a specific project id and does not change the file path. Each DataGrid has a context menu with a command to that allows you to change the project id that was previously selected by you with purpose.
        /// PROJECTADMIN WINDOW
        /// </summary>
        /// <param name="qryRecords"></param>
        /// <returns></returns>
        Task<int> ProjectFile_ReplaceProjectIdAsync(string connectionString, List<QryProjectFile> qryRecords, int companyID);

        /// <summary>
        /// Distinct paths of the company, used as candidates when mapping a folder to a project.
        /// </summary>
        Task<IList<DistinctPath>> GetDistinctPathAsync(string connectionString, int companyID);

        /// <summary>
        /// PROJECT PATH
        /// </summary>
        /// <param name="id"></param>
        /// <param name="path"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        Task<bool> AddProjectPathAsync(string connectionString, int id, string path, int userId);

    }
}
