/*
 * Request and reply shapes for the exec endpoint. The request names the HTTP method, the full URL,
 * the auth pairs, the data type and the body or form pairs of a call for the bridge to make. The
 * reply returns that call's status and raw text.
 */
using DRADANOR.LibDomain.Models;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public class ExecBridgeModel {
        [Node("api/bridge/v1/exec", RestType.Post)]
        public class Root : IBridgeModel.Root {
            public string rest { get; set; }
            public string site { get; set; }
            public string node { get; set; }
            public ValueModelStr authPars { get; set; }
            public string dataType { get; set; } // null,json,text,xml,form
            public string data { get; set; }
            public ValueModelStr pars { get; set; }
        }

        public class Resp : IBridgeModel.Resp {
            public string statusCode { get; set; }
            public string responseText { get; set; }
        }
    }
}
