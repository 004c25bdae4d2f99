using DRADANOR.LibDomain.Consumers.Bridge;

namespace DRADANOR.LibDomain.Utils
{
    public static class ApiKeyUtil
    {
        /// <summary>
        /// The keys of the setting bridge:apikey, separated by commas; the first is the one sent
        /// to the bridge.
        /// </summary>
        public static string[] ApiKey => ConfigUtil.GetConfigValueDef(BridgeType.apiKey).Split(',');
    }
}
