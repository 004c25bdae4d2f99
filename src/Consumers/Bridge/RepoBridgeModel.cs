/*
 * Request shape for the repo endpoint. The reply reuses ExecBridgeModel.Resp, so it exposes
 * statusCode and responseText.
 */
using DRADANOR.LibDomain.Models;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public class RepoBridgeModel {
        [Node("api/bridge/v1/repo", RestType.Post)]
        public class Root : IBridgeModel.Root {
            public string rest { get; set; }
            public string node { get; set; }
            public ValueModelStr authPars { get; set; }
            public string data { get; set; }
            public string dataType { get; set; }
        }

        public class Resp : ExecBridgeModel.Resp {
        }
    }
}
