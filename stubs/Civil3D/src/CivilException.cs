// Stand-in for Autodesk.Civil.CivilException.
namespace Autodesk.Civil
{
    public class CivilException : System.Exception
    {
        public CivilException(string message) : base(message) { }
    }
}
