/*
 * License state; Expired is zero, so it is the default.
 */
namespace DRADANOR.LibDomain.Extensions
{
    public enum LicenseType
    {
        Expired,
        Active
    }
}
