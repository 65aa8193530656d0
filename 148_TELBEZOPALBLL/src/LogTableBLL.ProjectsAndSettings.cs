/*
 * Wraps repository reads for schema version, projects, log sessions, settings and subscriptions in
 * async methods that catch any exception instead of passing it on. On failure each method returns
 * a fallback: -1 for the version, an empty list, null for settings, or a freshly constructed
 * subscription. Most failures are logged through WriteLogMessage, but GetProjectPathsAsync and the
 * BI overload of GetByDateRangeAsync discard the exception silently. Callers therefore cannot tell
 * a failed read from an empty result.
 */
using AutoMapper;
using TELBEZO.PAL.DAL;
using TELBEZO.PAL.DOM;
using TELBEZO.PAL.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TELBEZO.PAL.BLL
{
	public partial class LogTableBLL : ILogTableBLL
	{
		public async Task<int> GetSchemaVersionAsync(String connectionString)
		{
			int version = 0;
			try
			{
				version = await schemaDataRepository.GetSchemaVersionAsync(connectionString);
			}
			catch(Exception e)
			{
				WriteLogMessage(e.Message);
				// The repository's value is replaced by -1 only when the call throws.
				version = -1;
			}

			return version;
		}

		public async Task<IList<QryProjectNumber>> GetProjectNumberAndNameAsync(String connectionString, int companyID)
		{
			// The list starts empty, so a failed query returns an empty list rather than null.
			IList<QryProjectNumber> list = new List<QryProjectNumber>();
			try
			{
				list = await qryProjectNumberRepository.GetProjectNumberAndNameAsync(connectionString, companyID);
			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return list;
		}

		public async Task<IList<QryProjectNumber>> GetProjectNumbersAsync(String connectionString, int companyID)
		{
			IList<QryProjectNumber> list = new List<QryProjectNumber>();
			try
			{
				list = await qryProjectNumberRepository.GetProjectNumbersAsync(connectionString, companyID);
			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return list;
		}

		public async Task<IList<ProjectPath>> GetProjectPathsAsync(String connectionString, int companyID)
		{
			IList<ProjectPath> list = new List<ProjectPath>();
			try
			{
				list = await projectModelRepository.GetProjectPathsAsync(connectionString, companyID);
			}
			catch
			{
			}

			// An exception here is not logged; the caller just gets the empty list.
			return list;
		}

		public async Task<IList<LogDocSession>> GetByDateAndFileNameAsync(String connectionString,
		int companyID, DateTime date, String centralFileName)
		{
			IList<LogDocSession> list = new List<LogDocSession>();
			try
			{
				list = await logDocSessionRepository.GetByDateAndFileNameAsync(connectionString, companyID,
				date, centralFileName);
			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return list;
		}

		public async Task<IList<LogDocSession>> GetByDateRangeAsync(String connectionString,
		int companyID, String daterange)
		{
			IList<LogDocSession> list = new List<LogDocSession>();
			try
			{
				list = await logDocSessionRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return list;
		}

		/// <summary>
		/// This overload runs the same query as the one above, but it adjusts the rows when forBI
		/// is true and does not log failures.
		/// </summary>
		public async Task<IList<LogDocSession>> GetByDateRangeAsync(String connectionString,
		int companyID, String daterange, bool forBI)
		{
			IList<LogDocSession> list = new List<LogDocSession>();
			try
			{
				list = await logDocSessionRepository.GetByDateRangeAsync(connectionString, companyID, daterange);
				if(forBI)
				{
					// With no rows, two placeholder sessions are added, each with a new ID, the
					// given company and the current UTC time. A BI caller therefore never gets an
					// empty list after a successful query.
					if(list.Count == 0)
					{
						list.Add(new LogDocSession()
						{
							ID = Guid.NewGuid(),
							CompanyID = companyID,
							DocDateTime = DateTime.UtcNow
						});
						list.Add(new LogDocSession()
						{
							ID = Guid.NewGuid(),
							CompanyID = companyID,
							DocDateTime = DateTime.UtcNow
						});
					}

					// Any missing ProjectID is set to 0 so that BI consumers see a number instead
					// of null.
					for(int i = 0; i < list.Count(); i++)
					{
						if(!list[i].ProjectID.HasValue)
						{
							list[i].ProjectID = 0;
						}
					}
				}
			}
			catch
			{
			}
			// If the repository throws, the list stays empty and no placeholders are added, so
			// even a BI caller can get zero rows.
			return list;
		}

		public async Task<LogSetting> GetAsync(String connectionString, int companyID)
		{
			// The result is null both when the read fails and when the repository itself returns
			// null.
			LogSetting obj = null;
			try
			{
				obj = await logSettingRepository.GetAsync(connectionString, companyID);
			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return obj;
		}

		public async Task<QrySubscription> GetByIDAsync(String connectionString, Int32 id)
		{
			// A failed lookup returns this blank QrySubscription rather than null.
			QrySubscription obj = new QrySubscription();
			try
			{
				// A new repository is created on every call instead of using a shared field.
				IQrySubscriptionRepository repository = new QrySubscriptionRepository();
				obj = await repository.GetByIDAsync(connectionString, id);
			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return obj;
		}

		public async Task<QrySubscription> GetByGUIDAsync(String connectionString, Guid id)
		{
			QrySubscription obj = new QrySubscription();
			try
			{
				IQrySubscriptionRepository repository = new QrySubscriptionRepository();
				obj = await repository.GetByGUIDAsync(connectionString, id);

			}
			catch (Exception e)
			{
				WriteLogMessage(e.Message);
			}

			return obj;
		}
	}
}
