/*
 * Places a file name under a folder named by the tenant's configured environment code, falling
 * back to the tenant type's XML enum name when no code is configured.
 */
using DRADANOR.LibDomain.Extensions;
using System.IO;
using DRADANOR.LibDomain.Types;

namespace DRADANOR.LibDomain.Extensions
{
    public static class DbContextFileExtensions
    {
        public static string SetFileName(TenantType tenantType, string fileName)
        {
            var environCode = EnvironCodeExtensions.GetEnvironCode(tenantType);
            if (environCode.NotEmpty())
            {
                // Example: environment code "prod" with "data.db" gives "prod/data.db", using the
                // platform's path separator.
                return Path.Combine(environCode, fileName);
            }

            return Path.Combine(tenantType.GetXmlEnum(), fileName);
        }
    }
}
