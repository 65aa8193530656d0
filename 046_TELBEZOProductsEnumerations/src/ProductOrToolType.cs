/*
 * Internal flags whose numbers ProductType and ToolType copy, keeping them aligned.
 */
using System;

namespace TELBEZO.Products.Enumerations
{
  [Flags]
  internal enum ProductOrToolType
  {
    Client = 1,
    Web = 2,
    RevitAddin = 4,
    CivilAddin = 8,
    Ribbon = 16,
    Other = 1024
  }
}
