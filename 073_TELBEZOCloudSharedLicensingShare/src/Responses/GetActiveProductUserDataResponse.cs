/*
 * Wraps a read-only collection of user and machine name pairs; nothing initialises it, so it
 * starts null.
 */
using TELBEZO.CloudSharedLicensing.Shared.Models;
using System.Collections.Generic;

namespace TELBEZO.CloudSharedLicensing.Shared.Responses
{
    public class GetActiveProductUserDataResponse
    {
        public IReadOnlyCollection<UniqueUserMachineNameCombination> UserAndMachineNames { get; set; }
    }
}
