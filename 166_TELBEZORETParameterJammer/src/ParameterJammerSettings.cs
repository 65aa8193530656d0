/*
 * Holds a single public field with the path to a parameters file.
 */
namespace TELBEZO.RET.ParameterJammer
{
    public class ParameterJammerSettings
    {
        public string ParametersFilePath;
    }
}
