/*
 * Public enum with three design choices: slopes matched on inverts or on crowns, or elevations.
 */
namespace TELBEZO.CIM.PipeDesigner
{
	public enum DesignMethod
	{
		SlopesMatchInverts,
		SlopesMatchCrowns,
		Elevations
	}
}
