/*
 * Classification codes for resources, licenses, license modes and checkout kinds. Each starts at
 * 100 and steps by 100, so a default zero matches no named member.
 */
namespace TELBEZO.CloudSharedLicensing.Shared.Enums
{
    public enum ResourceType
    {
        User = 100,
        Group = 200
    }

    public enum LicenseType
    {
        Trial = 100,
        Purchased = 200,
        Free = 300
    }

    public enum LicenseMode
    {
        Shared = 100,
        NamedUser = 200
    }

    public enum CheckoutLicenseType
    {
        Floating = 100,
        Borrowed = 200
    }
}
