/*
 * Two run options; LocalSystem is zero and so the default value, NetworkService is one.
 */
namespace TELBEZO.PAL.BLL
{
    public enum ServiceRunEnum
    {
        LocalSystem,
        NetworkService
    };
}
