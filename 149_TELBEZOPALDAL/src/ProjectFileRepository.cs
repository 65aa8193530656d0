/*
 * Reads and writes the ProjectFile table through raw SQL. Each method opens its own MyDbContext
 * from the connection string it is given and disposes it before returning, so no context or state
 * is shared between calls. Reads return lists, two bulk updates relink ProjectFile.ProjectID to
 * Project rows by matching the file name against CentralServerUserRevitFilePath, and create and
 * update either go through the generic base repository or run SQL directly. Most failures are
 * rethrown as a new Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using System.Management;

using TELBEZO.PAL.DOM;

namespace TELBEZO.PAL.DAL
{
   public class ProjectFileRepository : GenericDataRepository<ProjectFile>, IProjectFileRepository
  {
      /// <summary>
      /// Returns every ProjectFile row as a list; an empty table gives an empty list. A failure is
      /// rethrown with a message built by HandleException and the original error as its inner
      /// exception.
      /// </summary>
      public async System.Threading.Tasks.Task<IList<ProjectFile>> ProjectFile_ReadByAllAsync(string connectionString, Int32 companyID)
      {
        var result = new List<ProjectFile>();
        string v = "";
        try
        {
          using (var db = new MyDbContext(connectionString))
          {
            var res = await db.Database.SqlQuery<ProjectFile>(
                        "SELECT *  FROM ProjectFile " + v).ToListAsync();
            if (!object.ReferenceEquals(res, DBNull.Value)) { result = res.ToList(); }
          }
        }
        catch (Exception ex2)
        {
          throw new Exception(HandleException("ProjectFile_ReadByAll()", "", "", ex2), ex2);
        }

        return result;        
      }


		public async System.Threading.Tasks.Task< IList<ProjectFile>> ProjectFile_ReadByCentralOrSingleUserProjectFileNameAsync(string connectionString, Int32 companyID, string filename)
		{
			  var result = new List<ProjectFile>();
			  
			  try
			  {
					using (var db = new MyDbContext(connectionString))
					{
					// Change tracking is switched off because this context only runs raw SQL and
					// is disposed right after.
					db.Configuration.AutoDetectChangesEnabled = false;
				 
					var res= await db.Database.SqlQuery<ProjectFile>(
									"SELECT *  FROM ProjectFile where CentralOrSingleUserProjectFileName = @Name", new object[] { new System.Data.SqlClient.SqlParameter("Name", filename), }).ToListAsync();
					if (!object.ReferenceEquals(res, DBNull.Value)) { result = res.ToList(); }
				  }
			  }
			  catch (Exception ex2)
			  {
					throw new Exception(HandleException("ProjectFile_ReadByAll()", "", "", ex2), ex2);
			  }
    
			  return result;        
		}

		  
		  public async System.Threading.Tasks.Task< IList<ProjectFile>> ProjectFile_ReadByProjectIDAsync(string connectionString, Int32 projectId)
		  {
			  var result = new List<ProjectFile>();

			  try
			  {
					using (var db = new MyDbContext(connectionString))
					{
					db.Configuration.AutoDetectChangesEnabled = false;
				 
					var res= await db.Database.SqlQuery<ProjectFile>(
									"SELECT * FROM ProjectFile where ProjectID = @Name", new object[] { new System.Data.SqlClient.SqlParameter("Name", projectId.ToString()), }).ToListAsync();
					if (!object.ReferenceEquals(res, DBNull.Value)) { result = res.ToList(); }
				  }
			  }
			  catch (Exception ex2)
			  {
					throw new Exception(HandleException("ProjectFile_ReadByAll()", "", "", ex2), ex2);
			  }
    
			  return result;        
		  }
		  
		  
		  
		  
	  /// <summary>
	  /// For files that are workshared or have IsWorkshared NULL, sets ProjectID to the ID of the
	  /// Project whose CentralServerUserRevitFilePath equals the file's
	  /// CentralOrSingleUserProjectFileName, wherever the two IDs differ. It returns the number of
	  /// rows changed. Example: a file "A" with ProjectID 3 and a Project with ID 7 and path "A"
	  /// gets ProjectID 7. If the correlated subquery finds more than one Project, SQL Server
	  /// raises an error, which is rethrown wrapped.
	  /// </summary>
	  public async System.Threading.Tasks.Task<int> ProjectFile_AutoFixIncorrectProjectIdsAsync(string connectionString, Int32 companyID)
	  {
		  int result = 0;

		  try
		  {
			  using (var db = new MyDbContext(connectionString))
			  {
				  db.Configuration.AutoDetectChangesEnabled = false;
				  result = await db.Database.ExecuteSqlCommandAsync(
																	  @"UPDATE ProjectFile SET ProjectID = (SELECT ID from Project WHERE ctsFiles.CentralOrSingleUserProjectFileName=CentralServerUserRevitFilePath) FROM  ProjectFile INNER JOIN Project ctsFiles ON ProjectFile.CentralOrSingleUserProjectFileName = ctsFiles.CentralServerUserRevitFilePath
																		WHERE (ctsFiles.CentralOrSingleUserProjectFileName IS NOT NULL)
																		AND (ctsFiles.CentralServerUserRevitFilePath IS NOT NULL) 
																		AND ProjectFile.ProjectID <> ctsFiles.ID
																		AND (ProjectFile.IsWorkshared = 1 OR ProjectFile.IsWorkshared IS NULL)");
			  }
		  }
		  catch (Exception ex2)
		  {
			  throw new Exception(HandleException("Project_AutoFixIncorrectProjectIds()", "", "", ex2), ex2);
		  }
		  return result;
	  }


		/// <summary>
		/// Uses the same path matching, but only for files that are not workshared or have
		/// IsWorkshared NULL, and only when ProjectID is NULL, 0 or -1. Example: a file "B" with
		/// ProjectID 0 and a Project with ID 12 and path "B" gets ProjectID 12. A row with
		/// IsWorkshared NULL can qualify for both this update and the previous one.
		/// </summary>
		public async System.Threading.Tasks.Task<int> ProjectFile_AutoFixUnassignedProjectIdsAsync(string connectionString, Int32 companyID)
		{
			int result = 0;

			try
			{
				using (var db = new MyDbContext(connectionString))
				{
					db.Configuration.AutoDetectChangesEnabled = false;
					result = await db.Database.ExecuteSqlCommandAsync(
																	  @"UPDATE ProjectFile SET ProjectID = (SELECT ID from Project WHERE ctsFiles.CentralOrSingleUserProjectFileName=CentralServerUserRevitFilePath) FROM         ProjectFile INNER JOIN Project ctsFiles ON ProjectFile.CentralOrSingleUserProjectFileName = ctsFiles.CentralServerUserRevitFilePath
																		WHERE (ProjectFile.IsWorkshared = 0 OR ProjectFile.IsWorkshared IS NULL)
																		AND (ctsFiles.CentralOrSingleUserProjectFileName IS NOT NULL)
																		AND (ctsFiles.CentralServerUserRevitFilePath IS NOT NULL)
																		AND (ProjectFile.ProjectID IS NULL OR ProjectFile.ProjectID = 0 OR ProjectFile.ProjectID = -1)");


				}
			}
			catch (Exception ex2)
			{
				throw new Exception(HandleException("Project_AutoFixUnassignedProjectIds()", "", "", ex2), ex2);
			}
			return result;
					 
		}

			  
		  
	  /// <summary>
	  /// Adds the item through the base repository and returns the item that call gives back. A
	  /// null argument skips the database and returns a new, empty ProjectFile.
	  /// </summary>
	  public async System.Threading.Tasks.Task< ProjectFile>  ProjectFile_CreateAsync(string connectionString, ProjectFile ProjectFile)
	  {
		  ProjectFile q = new ProjectFile();
		  try
		  {

			if (ProjectFile != null)
			{
			  q = await base.AddAndReturnItemAsync(connectionString,ProjectFile); 
			}

		  }
		  catch (Exception ex)
		  {
			throw new Exception("ProjectFile_Create()", ex);
		  }

		return q;
	  }
	





	/// <summary>
	/// Updates the item through the base repository and returns the item that call gives back. A
	/// null argument returns a new, empty ProjectFile without running any query.
	/// </summary>
	public async System.Threading.Tasks.Task<ProjectFile> ProjectFile_Update2Async(string connectionString, ProjectFile ProjectFile)
		
	  {

		ProjectFile q = new ProjectFile();
		try
		{
		  if (ProjectFile != null)
		  {
			q = await base.UpdateAndReturnItemAsync(connectionString, ProjectFile);               
		  }

		}
		catch (Exception ex)
		{
		  throw new Exception("ProjectFile_Update2()", ex);
		}

		return q;

	  }


		  
	  /// <summary>
	  /// Overwrites the file name, ProjectID, ShortFileName and IsWorkshared of the row with ID =
	  /// id. If at least one row changed, it reads the row back and copies five fields into a new
	  /// ProjectFile. Otherwise it returns an empty ProjectFile, so callers never get null.
	  /// </summary>
	  public async System.Threading.Tasks.Task<ProjectFile> ProjectFile_UpdateAsync(string connectionString, string centralOrSingle, Int32 id, Int32 projectId, string shortFileName, bool isWorkshared)
	  {
		  try
		  {
				using (var db = new MyDbContext(connectionString))
				{
					db.Configuration.AutoDetectChangesEnabled = false;

					System.Data.SqlClient.SqlParameter param1 = new System.Data.SqlClient.SqlParameter("CentralOrSingleUserProjectFileName", System.Data.SqlDbType.NVarChar);
					System.Data.SqlClient.SqlParameter param2 = new System.Data.SqlClient.SqlParameter("Id", System.Data.SqlDbType.Int);
					System.Data.SqlClient.SqlParameter param3 = new System.Data.SqlClient.SqlParameter("ProjectId", System.Data.SqlDbType.Int);
					System.Data.SqlClient.SqlParameter param4 = new System.Data.SqlClient.SqlParameter("ShortFileName", System.Data.SqlDbType.NVarChar);
					System.Data.SqlClient.SqlParameter param5 = new System.Data.SqlClient.SqlParameter("IsWorkshared", System.Data.SqlDbType.Bit);
				  
					param1.Value = centralOrSingle;
					param2.Value = id;
					param3.Value = projectId;
					param4.Value = shortFileName;
					param5.Value = isWorkshared;

				 // SqlClient binds parameters by name, so the order of the array does not have to
				 // match the order in the SQL text.
				 int result = await db.Database.ExecuteSqlCommandAsync(@"UPDATE ProjectFile SET 
															  CentralOrSingleUserProjectFileName = @CentralOrSingleUserProjectFileName
															, ProjectID = @ProjectID
															, ShortFileName=@ShortFileName
															, IsWorkshared=@IsWorkshared
															WHERE ID = @Id", new object[] { param1, param2, param5, param3, param4 });

				   var item = new ProjectFile();
				  // See if anything got updated here
					if (result > 0)
					{

						// The row is read back by file name rather than by ID. When several rows
						// share that name, the first row returned is the one copied. If none is
						// found, the empty item is returned.
						TELBEZO.PAL.DOM.ProjectFile projectFile = await db.Database.SqlQuery<TELBEZO.PAL.DOM.ProjectFile>(
									"SELECT *  FROM ProjectFile where CentralOrSingleUserProjectFileName = @Name", new object[] { new System.Data.SqlClient.SqlParameter("Name", centralOrSingle), }).FirstOrDefaultAsync();

						if (projectFile != null)
						{
								item.CentralOrSingleUserProjectFileName = projectFile.CentralOrSingleUserProjectFileName;
								item.ID = projectFile.ID;
								item.ProjectID = projectFile.ProjectID;
								item.IsWorkshared = projectFile.IsWorkshared;
								item.ShortFileName = projectFile.ShortFileName;
						}
					}
		return item;
				}
			}
			catch (Exception ex2)
			{
				throw new Exception(HandleException("ProjectFile_Update()", "", "", ex2), ex2);
			}
	}

	   
	  /// <summary>
	  /// Deletes every row whose CentralOrSingleUserProjectFileName equals filename and returns the
	  /// number of rows removed, which is 0 when nothing matches. Errors are rethrown wrapped, like
	  /// the other methods.
	  /// </summary>
	  public async System.Threading.Tasks.Task<int>  ProjectFile_DeleteAsync(string connectionString, Int32 companyID, string filename)
	  {	
		try
		{
			using (var db = new MyDbContext(connectionString))
					{
						db.Configuration.AutoDetectChangesEnabled = false;
						System.Data.SqlClient.SqlParameter param1 = new System.Data.SqlClient.SqlParameter("CentralOrSingleUserProjectFileName", System.Data.SqlDbType.NVarChar);
						param1.Value = filename;
				int result = await db.Database.ExecuteSqlCommandAsync(@"DELETE FROM [ProjectFile] WHERE CentralOrSingleUserProjectFileName = @CentralOrSingleUserProjectFileName", new object[] { param1 });
				return result;
						}
				}
		catch (Exception ex2)
		{
		  throw new Exception(HandleException("ProjectFile_Delete()", "", "", ex2), ex2);
		}
      
			  
	  }





  }
}
