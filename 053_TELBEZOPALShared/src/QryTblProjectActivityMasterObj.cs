using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared
{
	/// <summary>
	/// One row of the project activity summary; ProjectId matches the detail rows of the same
	/// project.
	/// </summary>
	public class QryTblProjectActivityMasterObj
	{
    #region Constructor

    public QryTblProjectActivityMasterObj() 

    {
    

			
    }
    #endregion

		#region Fields

		/// <summary>
		/// Id is a string rather than a Guid, in line with the detail row's Id.
		/// </summary>
		private string _Id;
		private Guid _ProjectId;
		/// <summary>
		/// ProjectNumber and ShortName are free strings that may be null; no uniqueness is enforced
		/// here.
		/// </summary>
		private string _ProjectNumber;
		private string _Name;
		private string _ShortName;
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

		public string ProjectNumber
		{
			get
			{
				// Set value to the column with assigned alias: ProjectNumber
				return _ProjectNumber;
			}
			set
			{
				_ProjectNumber = value;
			}
		}//ProjectNumber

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

		public string ShortName
		{
			get
			{
				// Set value to the column with assigned alias: ShortName
				return _ShortName;
			}
			set
			{
				_ShortName = value;
			}
		}//ShortName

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
		/// An int count that defaults to 0; nothing here checks that it matches the sum of the
		/// detail rows.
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

	}//QryTblProjectActivityMasterObj
}
