/*
 * Marks methods as exported commands with a group name, command name and index, and uses
 * reflection to collect the marked methods in the calling assembly.
 */
using System;
using System.Linq;
using System.Reflection;

namespace TELBEZO.CIM.CorridorMapper {


  [System.AttributeUsage(System.AttributeTargets.Method)]
  public class ExportCommandAttribute : Attribute {
    #region Constructors and Destructors

    public ExportCommandAttribute(string groupName, string commandName, int Index) {
      this.GroupName = groupName;
      this.CommandName = commandName;
      this.MethodIndex = Index;
    }

    /// <summary>
    /// Same as the three-argument constructor, but it also stores the suspend flag, which otherwise
    /// keeps its default of false.
    /// </summary>
    public ExportCommandAttribute(
      string groupName, 
      string commandName, 
      int Index,
      bool suspendCommandInCive3dDocument)
    {
      this.GroupName = groupName;
      this.CommandName = commandName;
      this.MethodIndex = Index;
      this.SuspendCommandInCive3dDocument = suspendCommandInCive3dDocument;
    }

    #endregion

    #region Public Methods

    /// <summary>
    ///   Return list of all Methods in the calling assembly that have this attribute. 
    /// </summary>
    public static MethodInfo[] FindAllMethodsWithThisAttributeInCallingAssembly() {
      // GetCallingAssembly resolves to the assembly whose code called this method, so the scan
      // covers the caller's types, not necessarily this assembly. GetMethods without flags returns
      // only public methods, so marked non-public methods are skipped.
      MethodInfo[] methods = Assembly
                          .GetCallingAssembly()
                          .GetTypes()
                          .SelectMany(t => t.GetMethods().Where(m => m.GetCustomAttributes(typeof(ExportCommandAttribute),
                                                                                         false).Length > 0))
                          .ToArray();

      return methods;
    }

    #endregion
    #region Fields

    public string CommandName;
    public string GroupName;
    public int MethodIndex;
    private bool SuspendCommandInCive3dDocument;

    #endregion
  }
}
