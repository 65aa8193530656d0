/*
 * Thin business-layer wrappers that pass log settings, project-file queries and bulk project-ID
 * updates straight to the shared repository fields. Every method follows the same pattern: it
 * awaits one repository call inside a try block and returns that result. If the call throws, it
 * logs only the exception message through LogMessage and returns a fallback value instead: null,
 * false, an empty list or -1. Callers therefore never see exceptions from these methods and must
 * check the returned value.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.Utils;

namespace TELBEZO.PAL.BLL {
    public partial class ProjectAdminBLL : IProjectAdminBLL {

        #region Modify Single Project 
        /// <summary>
        /// The result is null if the repository throws, and it is also null whenever the repository
        /// itself returns null, so a null result alone does not show which case happened.
        /// </summary>
        public async Task<TELBEZO.PAL.DOM.LogSetting> ProjectAdminGetLogAsync(string connectionString, int companyID) {
            TELBEZO.PAL.DOM.LogSetting setting = null;
            try {
                setting = await logSettingRepository.GetAsync(connectionString, companyID);
            } catch (Exception ex) {
                // Only ex.Message is passed on, so the stack trace and any inner exception are not
                // included in what gets logged.
                LogMessage(ex.Message);
            }
            return setting;
        }
        /// <summary>
        /// The company ID is written onto the caller's setting object before the insert, so the
        /// caller's instance is changed. A null setting throws on that assignment; the exception is
        /// caught and false is returned.
        /// </summary>
        public async Task<bool> ProjectAdminAddLogAsync(string connectionString, TELBEZO.PAL.DOM.LogSetting setting, int companyID) {
            bool result = false;
            try {
                setting.CompanyID = companyID;
                result = await logSettingRepository.AddRecordAsync(connectionString, setting);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Unlike the add method, this leaves setting.CompanyID untouched and passes companyID to
        /// the repository as a separate argument.
        /// </summary>
        public async Task<bool> ProjectAdminSaveLogAsync(string connectionString, TELBEZO.PAL.DOM.LogSetting setting, int companyID) {
            bool result = false;
            try {
                result = await logSettingRepository.UpdateRecordAsync(connectionString, setting, companyID);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return result;
        }
        #endregion

        #region ProjectFile 
        public async Task<IList<TELBEZO.PAL.DOM.ProjectFile>> ProjectFile_ReadByCentralOrSingleUserProjectFileNameAsync(string connectionString, int companyID, string filename) {
            // The list starts out empty, so a repository exception gives the caller an empty list
            // rather than null, and callers can enumerate the result without a null check.
            IList<TELBEZO.PAL.DOM.ProjectFile> resultList = new List<TELBEZO.PAL.DOM.ProjectFile>();
            try {
                resultList = await projectFileRepository.ProjectFile_ReadByCentralOrSingleUserProjectFileNameAsync(connectionString, companyID, filename);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return resultList;
        }

        public async Task<IList<TELBEZO.PAL.DOM.ProjectFile>> ProjectFile_ReadByAllAsync(string connectionString, int companyID) {
            IList<TELBEZO.PAL.DOM.ProjectFile> resultList = new List<TELBEZO.PAL.DOM.ProjectFile>();
            try {
                resultList = await projectFileRepository.ProjectFile_ReadByAllAsync(connectionString, companyID);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return resultList;
        }

        public async Task<IList<TELBEZO.PAL.DOM.ProjectFile>> ProjectFile_ReadByProjectIDAsync(string connectionString, int projectID) {
            IList<TELBEZO.PAL.DOM.ProjectFile> resultList = new List<TELBEZO.PAL.DOM.ProjectFile>();
            try {
                resultList = await projectFileRepository.ProjectFile_ReadByProjectIDAsync(connectionString, projectID);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return resultList;
        }

        /// <summary>
        /// Returns the ProjectFile object produced by the repository, or null if creation throws.
        /// </summary>
        public async Task<TELBEZO.PAL.DOM.ProjectFile> ProjectFile_CreateAsync(string connectionString, TELBEZO.PAL.DOM.ProjectFile projectFile) {
            TELBEZO.PAL.DOM.ProjectFile result = null;
            try {
                result = await projectFileRepository.ProjectFile_CreateAsync(connectionString, projectFile);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return result;
        }

        public async Task<int> ProjectFile_AutoFixUnassignedProjectIdsAsync(string connectionString, int companyID) {
            // -1 is the failure value. Any other number is returned exactly as the repository
            // reports it.
            int result = -1;
            try {
                result = await projectFileRepository.ProjectFile_AutoFixUnassignedProjectIdsAsync(connectionString, companyID);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return result;
        }

        public async Task<int> ProjectFile_AutoFixIncorrectProjectIdsAsync(string connectionString, int companyID) {
            int result = -1;
            try {
                result = await projectFileRepository.ProjectFile_AutoFixIncorrectProjectIdsAsync(connectionString, companyID);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return result;
        }

        #endregion

        #region UpdateAll
        /// <summary>
        /// Despite the Insert name, this calls UpdateAllAsync on the log-document change repository
        /// and passes IsEmptyProject and user through unchanged. It returns -1 if that call throws.
        /// </summary>
        public async Task<int> ProjectAdmin_InsertAsync(string connectionString, int companyID, string user, bool IsEmptyProject) {

            int result = -1;

            try {
                result = await logDocumentProjChangeRepository.UpdateAllAsync(connectionString, companyID, user, IsEmptyProject);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Hands the company, project, user and path values straight to the project repository's
        /// bulk update. The result is -1 on an exception, otherwise the repository's own count.
        /// </summary>
        public async Task<int> ProjectAdmin_UpdateAllPreviousProjectIdsAsync(string connectionString, int companyID, int projectId, string user, string path) {

            int result = -1;

            try {
                result = await projectRepository.UpdateAllPreviousProjectIdsAsync(connectionString, companyID, projectId, user, path);
            } catch (Exception ex) {
                LogMessage(ex.Message);
            }

            return result;
        }

        #endregion

    }
}
