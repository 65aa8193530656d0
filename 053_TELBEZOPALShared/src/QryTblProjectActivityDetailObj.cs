using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared
{
	/// <summary>
	/// One row of the per-user project activity query; ProjectId joins it to the master row of the
	/// same project.
	/// </summary>
	public class QryTblProjectActivityDetailObj
	{
    #region Constructor

    public QryTblProjectActivityDetailObj() 

    {
    

			
    }
    #endregion

		#region Fields

		/// <summary>
		/// Id is a string here while ProjectId is a Guid, so the two cannot be compared directly.
		/// </summary>
		private string _Id;
		private Guid _ProjectId;
		private string _Name;
		private string _UserName;
		private double _SessionHours;
		private int _EditedItems;

		#endregion

		#region Properties

		public string Id
		{
			get
			{
				// Set value to the column with assigned alias: Id
				return _Id;
			}
			set
			{
				_Id = value;
			}
		}//Id

		public Guid ProjectId
		{
			get
			{
				// Set value to the column with assigned alias: ProjectId
				return _ProjectId;
			}
			set
			{
				_ProjectId = value;
			}
		}//ProjectId

		public string Name
		{
			get
			{
				// Set value to the column with assigned alias: Name
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}//Name

		public string UserName
		{
			get
			{
				// Set value to the column with assigned alias: UserName
				return _UserName;
			}
			set
			{
				_UserName = value;
			}
		}//UserName

		/// <summary>
		/// SessionHours is a double, so a value such as 1.5 means one and a half hours.
		/// </summary>
		public double SessionHours
		{
			get
			{
				// Set value to the column with assigned alias: SessionHours
				return _SessionHours;
			}
			set
			{
				_SessionHours = value;
			}
		}//SessionHours

		/// <summary>
		/// An int count that defaults to 0 when the column gives nothing.
		/// </summary>
		public int EditedItems
		{
			get
			{
				// Set value to the column with assigned alias: EditedItems
				return _EditedItems;
			}
			set
			{
				_EditedItems = value;
			}
		}//EditedItems

		#endregion

	}//QryTblProjectActivityDetailObj
}
