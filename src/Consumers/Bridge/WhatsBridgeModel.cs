/*
 * Request and reply shapes for the whats endpoint at api/bridge/v1/whats. Every property is
 * skipped during serialization when it is null, so only supplied values reach the bridge.
 */
using System.Text.Json.Serialization;


namespace DRADANOR.LibDomain.Consumers.Bridge {
    public class WhatsBridgeModel {
        [Node("api/bridge/v1/whats", RestType.Post)]
        public class Root : IBridgeModel.Root {
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string site { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string auth { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public Data data { get; set; }
        }

        /// <summary>
        /// Nested under Root.data, beside the top-level site and auth; GetBridgeWhats fills to,
        /// msg, b64 and type straight from its arguments.
        /// </summary>
        public class Data {
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string to { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string msg { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string b64 { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string type { get; set; }
        }

        /// <summary>
        /// Holds the bridge's sts and msg values, which GetResponseBridge re-serializes to JSON for
        /// callers.
        /// </summary>
        public class Resp : IBridgeModel.Resp {
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string sts { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public string msg { get; set; }
        }
    }
}
