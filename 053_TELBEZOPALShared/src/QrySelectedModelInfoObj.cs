using System;
using System.ComponentModel.DataAnnotations;

namespace TELBEZO.PAL.Shared
{
	/// <summary>
	/// One row of the selected-model query; the Guids start as Guid.Empty and the strings as null
	/// until assigned.
	/// </summary>
	public class QrySelectedModelInfoObj
	{
    #region Constructor

    public QrySelectedModelInfoObj() 

    {
    

			
    }
    #endregion

		#region Fields

		private Guid _Id;
		private Guid _DocSessionId;
		private string _MachineName;
		private string _UserName;
		/// <summary>
		/// DateTimeOffset keeps the offset with the instant, so two rows from different zones still
		/// compare by absolute time.
		/// </summary>
		private DateTimeOffset _EventDate;
		private double _OpeningDuration;
		private double _STCDuration;
		private double _FileSizeMB;

		#endregion

		#region Properties

		public Guid Id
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

		public Guid DocSessionId
		{
			get
			{
				// Set value to the column with assigned alias: DocSessionId
				return _DocSessionId;
			}
			set
			{
				_DocSessionId = value;
			}
		}//DocSessionId

		public string MachineName
		{
			get
			{
				// Set value to the column with assigned alias: MachineName
				return _MachineName;
			}
			set
			{
				_MachineName = value;
			}
		}//MachineName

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

		public DateTimeOffset EventDate
		{
			get
			{
				// Set value to the column with assigned alias: EventDate
				return _EventDate;
			}
			set
			{
				_EventDate = value;
			}
		}//EventDate

		/// <summary>
		/// OpeningDuration and STCDuration share no unit guarantee here; neither value is checked
		/// for sign or range.
		/// </summary>
		public double OpeningDuration
		{
			get
			{
				// Set value to the column with assigned alias: OpeningDuration
				return _OpeningDuration;
			}
			set
			{
				_OpeningDuration = value;
			}
		}//OpeningDuration

		public double STCDuration
		{
			get
			{
				// Set value to the column with assigned alias: STCDuration
				return _STCDuration;
			}
			set
			{
				_STCDuration = value;
			}
		}//STCDuration

		/// <summary>
		/// Stored as a plain double, so any conversion to megabytes must happen before assignment.
		/// </summary>
		public double FileSizeMB
		{
			get
			{
				// Set value to the column with assigned alias: FileSizeMB
				return _FileSizeMB;
			}
			set
			{
				_FileSizeMB = value;
			}
		}//FileSizeMB

		#endregion

	}//QrySelectedModelInfoObj
}
