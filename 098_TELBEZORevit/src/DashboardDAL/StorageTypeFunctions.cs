/*
 * Maps a Revit ParameterType to the StorageType its value is kept in. It uses fixed groups of
 * types first and a unit lookup after that, and it throws when neither gives an answer.
 */
using Autodesk.Revit.DB;
using TELBEZO.Revit.DashboardData;
using System;

namespace TELBEZO.Revit.DashboardDAL
{
	///<summary>
	///StorageTypeFunctions
	/// </summary>
	public class StorageTypeFunctions
	{
		#region Methods
		/// <summary>
		/// GetStorageType
		/// </summary>
		/// <param name="parameterType"></param>
		/// <returns></returns>
		public static StorageType GetStorageType( ParameterType parameterType )
		{
			// Nullable, so a null left after the switch means no mapping was found.
			StorageType? storageType = null;
			switch ( parameterType )
			{
				case ParameterType.Integer:
				case ParameterType.YesNo:
				case ParameterType.NumberOfPoles:
					storageType = StorageType.Integer;
					break;
				case ParameterType.Number:
					storageType = StorageType.Double;
					break;
				case ParameterType.Invalid:
				case ParameterType.Material:
				case ParameterType.FamilyType:
				case ParameterType.LoadClassification:
				case ParameterType.Image:
					storageType = StorageType.ElementId;
					break;
				case ParameterType.Text:
				case ParameterType.URL:
				case ParameterType.FixtureUnit:
				case ParameterType.MultilineText:
					storageType = StorageType.String;
					break;
				default:
					// Any other type is looked up by its integer value through
					// Common.DS.ParameterType.FindByID. If that row has one or more unit type
					// rows, the type is treated as a measured value stored as Double. A missing
					// row or zero unit rows leaves the result null.
					if ( Common.DS.ParameterType.FindByID( ( int ) parameterType )?.GetUnitTypeRows().Length > 0 )
					{
						storageType = StorageType.Double;
					}
					break;
			}
			// Unmapped types, including unknown ones from the default branch, end here as an
			// exception instead of a guessed storage type.
			if ( storageType == null )
			{
				throw new Exception( string.Format( "Unexpected parameter type {0}.", parameterType.ToString() ) );
			}
			else
			{
				return ( StorageType )storageType;
			}
		}
		#endregion Methods
	}
}
