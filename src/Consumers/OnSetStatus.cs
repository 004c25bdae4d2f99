/*
 * Callback that receives a consumer response together with its request and returns a bool.
 */
namespace DRADANOR.LibDomain.Consumers
{
	public delegate bool OnSetStatus(IConsumerResp model, IConsumerReq consumer);
}
