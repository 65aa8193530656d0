namespace TELBEZO.CIM.CorridorMapper
{
  /// <summary>
  /// This class is used to hold 1 Subassembly target's data.
  /// </summary>
  public class TargetData
  {
    /// <summary>
    /// Strings start empty rather than null, so callers can compare or display them without null
    /// checks.
    /// </summary>
    public TargetData()
    {
      TargetType = "";
      DisplayName = "";
      AssemblyGroupName = "";
      SubassemblyName = "";
      LayerName = "";
    }

    public string TargetType;
    public string DisplayName;
    public string AssemblyGroupName;
    public string SubassemblyName;
    public string LayerName;

    /// <summary>
    /// Both flags default to false, so nothing is renamed unless set.
    /// </summary>
    public bool RenameSubassembly;
    public bool RenameLayer;
  }
}
