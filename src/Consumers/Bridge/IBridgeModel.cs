/*
 * Groups marker interfaces for bridge messages; only Data has members, which are a node, its data
 * and its data type.
 */
namespace DRADANOR.LibDomain.Consumers.Bridge
{
	public interface IBridgeModel
	{
		public interface Data
        {
			string node { get; set; }
			string data { get; set; }
			string dataType { get; set; }
		}

		public interface Root { }

		public interface Resp { }
    }
}
