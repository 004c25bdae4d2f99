/*
 * Request and reply shapes for the data endpoint at api/bridge/v1/data. Rows travel as a list of
 * dictionaries, each dictionary holding one row's named values, and sheetId is the only required
 * field. In the reply, null rows or a null processing date are left out when the object is
 * serialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace DRADANOR.LibDomain.Consumers.Bridge {
    public class DataBridgeModel {
        [Node("api/bridge/v1/data", RestType.Post)]
        public class Root : IBridgeModel.Root {
            public string method { get; set; }
            [Required]
            public string sheetId { get; set; }
            public string sheetName { get; set; }
            public string credentials { get; set; }
            public string flags { get; set; }
            public string range { get; set; }
            /// <summary>
            /// GetBridgeData fills this from the request's GetDictItem result.
            /// </summary>
            public List<Dictionary<string, object>> items { get; set; }
        }

        public class Resp : IBridgeModel.Resp {
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public List<Dictionary<string, object>> items { get; set; }
            [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
            public DateTime? procDate { get; set; }
        }
    }
}
