/*
 * Holds the company name, organization id and function key read from the license JSON.
 */
using System;

namespace TELBEZO.PAL.CommonSettings
{
    public class LicenseData
    {
        public string CompanyName { get; set; }
        public Guid OrganizationId { get; set; }
        public string FunctionKey { get; set; }
    }
}
