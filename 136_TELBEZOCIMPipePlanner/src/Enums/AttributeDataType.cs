namespace TELBEZO.CIM.PipePlanner.Enums
{
}
