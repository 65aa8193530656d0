/*
 * Lists every CmsRole member as an EnumValue pairing its integer value with its name passed
 * through AddSpacesToSentence(true), in the order Enum.GetValues returns, which is ascending by
 * underlying value.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TELBEZO.Hive.Cms.Shared.Extensions;
using TELBEZO.Hive.Cms.Shared.Models;
using TELBEZO.Accounts.Shared.Models;

namespace TELBEZO.Hive.Cms.Shared.Utils
{
  public static class RoleUtils
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<EnumValue> GetRoleKeyValuePairs()
    {
      var keyValuePairs = new List<EnumValue>();

      foreach (CmsRole cmsRole in Enum.GetValues(typeof(CmsRole)))
      {
        var keyValuePair = new EnumValue { Value = (int)cmsRole, Name = cmsRole.ToString().AddSpacesToSentence(true) };
        keyValuePairs.Add(keyValuePair);
      }

      return keyValuePairs;
    }
  }
}
