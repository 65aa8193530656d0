/*
 * Holds the shared parameters file path, by default a bare relative file name.
 */
namespace TELBEZO.RET.ParameterJammer
{
    public class ParameterJammerSettings
    {
        public string ParametersFilePath = @"SharedParameters.txt";
    }
}
