// Runs the bridge stand-in (BridgeStubServer.cs) by hand:
//   dotnet run --project stubs/BridgeStub -- [port|url] [apikey] [repoSite]
// Without arguments the port comes from the setting bridge:site, the key from bridge:apikey and
// the repo base address from bridge:repo (appsettings.json in the working folder); it always
// listens on 127.0.0.1.

using DRADANOR.LibDomain.Consumers.Bridge;
using DRADANOR.LibDomain.Extensions;
using DRADANOR.LibDomain.Utils;
using System;

namespace DRADANOR.LibDomain.Stubs
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var site = args.Length > 0 ? args[0] : ConfigUtil.GetConfigValueDef(BridgeType.site);
            var port = int.TryParse(site, out var value) ? value : new Uri(site).Port;
            var url = $"http://127.0.0.1:{port}/";
            var apiKey = args.Length > 1 ? args[1] : ApiKeyUtil.ApiKey[0];
            var repoSite = args.Length > 2 ? args[2] : "bridge:repo".GetConfigValue();
            using (var server = BridgeStubServer.Start(url, apiKey, repoSite))
            {
                Console.WriteLine($"Bridge stand-in (not the bridge service) on {url}; Ctrl+C stops it.");
                server.WaitForShutdown();
            }
        }
    }
}
