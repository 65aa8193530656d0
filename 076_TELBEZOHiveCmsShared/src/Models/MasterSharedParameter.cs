/*
 * Holds the name, GUID text, data type and four yes/no flags for one parameter as plain settable
 * properties. No logic ties these values together.
 */
namespace TELBEZO.Hive.Cms.Shared.Models
{
	using System;

	public class MasterSharedParameter
	{
		private String name;
		/// <summary>
		/// Held as a String rather than System.Guid, so no format check happens when it is set.
		/// </summary>
		private String guid;
		private Boolean isShared;
		private Boolean isFamily;
		private Boolean isFoundInFile;
		/// <summary>
		/// A stored flag only; the class never computes it from Name, GUID or DataType.
		/// </summary>
		private Boolean nameGuidAndTypeMatches;
		private String dataType;

		public String Name
		{
			get
			{
				return name;
			}

			set
			{
				name = value;
			}

		}

		public String GUID
		{
			get
			{
				return guid;
			}

			set
			{
				guid = value;
			}

		}

		public Boolean IsShared
		{
			get
			{
				return isShared;
			}

			set
			{
				isShared = value;
			}

		}

		public Boolean IsFamily
		{
			get
			{
				return isFamily;
			}

			set
			{
				isFamily = value;
			}

        }

		public Boolean IsFoundInFile
		{
			get
			{
				return isFoundInFile;
			}

			set
			{
				isFoundInFile = value;
			}

		}

		public Boolean NameGuidAndTypeMatches
		{
			get
			{
				return nameGuidAndTypeMatches;
			}

			set
			{
				nameGuidAndTypeMatches = value;
			}

		}

		public String DataType
		{
			get
			{
				return dataType;
			}

			set
			{
				dataType = value;
			}

		}
	}

}
