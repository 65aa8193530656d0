/*
 * Holds a Guid plus machine name and user name strings, without validation.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Models
{
    using System;

    public class UniqueUserMachineNameCombination
    {
        public Guid Id { get; set; }

        public string MachineName { get; set; }

        public string UserName { get; set; }
    }
}
