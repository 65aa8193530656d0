using Autodesk.Revit.DB;

using System.Windows.Forms;
using Parameter = Autodesk.Revit.DB.Parameter;
using System.IO;
using Autodesk.Revit.DB.ExtensibleStorage;

namespace TELBEZO.RET.SpreadsheetLink
{
	class SharedParameterFunctions
	 {
		 internal static string GetSharedParametersFilePath() {
			// Reads the path from the Revit application behind the active UI document.
			return Common.GetActiveUIDocument().Application.Application.SharedParametersFilename;
		 }
		 
		 	internal static bool IsSharedParametersFileSet()
		 {
			bool value = false; //assume not set

			string sharedParaFilePath = GetSharedParametersFilePath();

			// A blank or whitespace path is treated as not set, so File.Exists is never called
			// with it.
			if(!string.IsNullOrWhiteSpace(sharedParaFilePath))
				 if(File.Exists(sharedParaFilePath)) //when path is not null or empty, see if the file exists
					 value = true;

			return value;
		 }
		 
		 
	}

}
