/*
 * Converts spreadsheet cell text into the values needed for drawing objects: a Yes/No flag, a
 * rotation direction and a parameter number.
 */
using Autodesk.Civil;

namespace TELBEZO.CIM.SurveyTemplateManager.Classes
{
    internal class Utils
    {
        internal static bool GetCheckedStatus(string apply)
        {
            // The match ignores case, so "YES" gives true. Any other text, including No, gives
            // false.
            if (apply.Equals("Yes", System.StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal static RotationDirType RotationDirection(string rotationDirection)
        {
            // The match is exact and case-sensitive, so any other text gives Clockwise.
            if (rotationDirection.Equals("Counter Clockwise"))
            {
                return RotationDirType.CounterClockwise;
            }
            else
            {
                return RotationDirType.Clockwise;
            }
        }
   
        internal static int ReplaceString(string inputString, string toReplace="Parameter")
        {
            string newString = inputString.Replace(toReplace, "");
            int firstInt = 1; // Default value in case it fails to convert
            // On failure TryParse sets firstInt to 0, so the explicit 1 below supplies the
            // default. Parameter7 gives 7, and ParameterX gives 1.
            if (int.TryParse(newString, out firstInt))
            {
                return firstInt;
            }
            else
            {
                return 1;
            }
        }
    }
}
