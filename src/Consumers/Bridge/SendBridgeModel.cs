/*
 * The send request and reply reuse the email models unchanged, adding only the bridge interfaces
 * and the api/bridge/v1/send route.
 */
using DRADANOR.LibDomain.Extensions;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public class SendBridgeModel {
        [Node("api/bridge/v1/send", RestType.Post)]
        public class Root : EmailModel.Root, IBridgeModel.Root {
        }
        public class Resp : EmailModel.Resp, IBridgeModel.Resp {
        }
    }
}
