/*
 * Public tool flags cast from the shared internal values, including Ribbon, so matching members
 * equal those of ProductType.
 */
using System;
using TELBEZO.Products.Enumerations;

namespace TELBEZO.Products.Enumerations
{
  [Flags]
  public enum ToolType
  {
    Client = (int)ProductOrToolType.Client,
    Web = (int)ProductOrToolType.Web,
    RevitAddin = (int)ProductOrToolType.RevitAddin,
    CivilAddin = (int)ProductOrToolType.CivilAddin,
    Ribbon = (int)ProductOrToolType.Ribbon,
    Other = (int)ProductOrToolType.Other
  }

  public static class ToolTypeExtensions
  {
    public static string GetDisplayString(this ToolType toolType)
    {
      // Under [Flags], combined values print comma-separated: Client | Ribbon gives "Client,
      // Ribbon".
      return toolType.ToString();
    }
  }
}
