using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;

namespace DRADANOR.LibDomain.Servers
{
    /// <summary>
    /// This server's role, from the setting "ServHost:Type" (ServerType); only a Process server
    /// runs the cron processes.
    /// </summary>
    public class ServerHelperModel
    {
        public ServerType Type { get; set; }

        public bool IsActive => Type == ServerType.Process;
    }

    public static class ServerHelperExtensions
    {
        /// <summary>
        /// Read once, as the settings are; a missing key leaves ServerType.None.
        /// </summary>
        public static ServerHelperModel ServerHelper { get; } = new ServerHelperModel()
        {
            Type = ConfigUtil.GetConfigValue("ServHost:Type")?.ToValueType<ServerType>() ?? default
        };
    }
}
