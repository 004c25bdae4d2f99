namespace DRADANOR.LibDomain.Consumers
{
	/// <summary>
	/// Consumir modelo paginado de resposta
	/// </summary>
	public class ConsumerPageResp : ConsumerPageBase
	{
		public static ConsumerPageResp New() => new ConsumerPageResp();
	}
}
