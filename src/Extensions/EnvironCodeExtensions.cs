/*
 * Reads a tenant type's environment code from the application settings file and uses it as a
 * folder prefix for file paths.
 */
using DRADANOR.LibDomain.Extensions;
using Microsoft.Extensions.Configuration;
using System.IO;
using DRADANOR.LibDomain.Types;

namespace DRADANOR.LibDomain.Extensions
{
    public static class EnvironCodeExtensions
    {
        public static string GetEnvironCode(TenantType tenantType = TenantType.Data)
        {
            IConfiguration config = DRADANOR.LibDomain.Types.ConfigFile.AppSett.GetXmlEnum().GetConfigBuild();
            // The key is environType:<enum name>, e.g. environType:Data for TenantType.Data; a
            // missing key returns null.
            return config[$"environType:{tenantType}"];
        }

        public static string GetEnvironPath(this string fileName)
        {
            var envir = GetEnvironCode();
            // Always uses the code configured for TenantType.Data.
            return Path.Combine(envir, fileName);
        }
    }
}
