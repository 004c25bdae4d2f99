/*
 * Each helper reads one field from an object that implements IBridgeModel.Data; for any other
 * object, or null, it returns null.
 */
namespace DRADANOR.LibDomain.Consumers.Bridge {
    public static class IBridgeModelExtensions {
        public static string GetNodeBridge(this object obj) {
            return (obj as IBridgeModel.Data)?.node;
        }

        public static string GetDataBridge(this object obj) {
            return (obj as IBridgeModel.Data)?.data;
        }

        public static string GetDataTypeBridge(this object obj) {
            return (obj as IBridgeModel.Data)?.dataType;
        }
    }
}
