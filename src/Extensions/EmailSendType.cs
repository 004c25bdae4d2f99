/*
 * Recipient field kinds for an email: TO, CC and CCO.
 */
namespace DRADANOR.LibDomain.Extensions
{
	public enum EmailSendType
	{
		TO, CC, CCO
	}
}
